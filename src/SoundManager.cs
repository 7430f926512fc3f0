/*
 * Keeps the last instance to run Awake in the static sm field.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
  public static SoundManager sm;
  public AudioSource BgSound;
  void Awake() {
    sm = this;
  }
}
