/*
 * When a Passenger-tagged collider enters, this ends the take-off sequence and hands control to
 * the player, or ends the landing sequence and shows game completion.
 */
using UnityEngine;

public class CheckAnimationEnd : MonoBehaviour {
  void OnTriggerEnter(Collider col) {
    if (col.CompareTag("Passenger")) {
      if (StaticVariables.isTakeOff) {
        StaticVariables.takeOffAnimation = false;
        GameManager.gm.player.SetActive(true);
        UIManager.um.inGamePan.SetActive(true);
        StaticVariables.isStartEngine = true;
      } else if (StaticVariables.landingAnimation) {
        StaticVariables.landingAnimation = false;
        UIManager.um.GameCompleteFunction();
      }
    }
  }
}
