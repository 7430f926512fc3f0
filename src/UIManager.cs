/*
 * Publishes the last instance to run Awake through um and switches panels at the end of a round:
 * either function shows its own panel and hides the in-game one.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {
  public static UIManager um;
  public GameObject inGamePan, dangerPan, gameCompletePan, gameOverPan;
  public Text cautionText;
  void Awake() {
    um = this;
  }
  public void GameCompleteFunction() {
    gameCompletePan.SetActive(true);
    inGamePan.SetActive(false);
  }
  public void GameOverFunction() {
    gameOverPan.SetActive(true);
    inGamePan.SetActive(false);
  }
}
