/*
 * Mirrors this object's active state into the animator's isActive flag.
 */
using UnityEngine;

public class PanelAnimationPlay : MonoBehaviour
{
    public Animator anim;
    void OnEnable()
    {
        anim.SetBool("isActive", true);
    }
    void OnDisable()
    {
        anim.SetBool("isActive", false);
    }
}
