using UnityEngine;

public class GameManager : MonoBehaviour {
  public static GameManager gm;
  public GameObject player;
  public AudioClip landing, reduceSpeed;
  public int taskInLevel;
  /// <summary>
  /// Starts a new round with this level's task count.
  /// </summary>
  void Awake() {
    gm = this;
    StaticVariables.taskInLevel = taskInLevel;
    StaticVariables.taskCount = 0;
    StaticVariables.isWin = false;
  }
}
