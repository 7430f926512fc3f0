/*
 * Drives level progress from the plane's trigger contacts. Checkpoints raise a shared task count,
 * and danger or untagged colliders end the game. Caution and airport zones toggle shared flags and
 * a warning panel. Reaching the finish with enough tasks marks the win and records license and
 * unlock progress in PlayerPrefs. The speed and altitude read here come from StaticVariables,
 * which DisplayValues updates every physics step.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

public class CheckPointChecker : MonoBehaviour
{
  public GameObject colPart, flare;
  /// <summary>
  /// Read for altitude and airspeed when deciding whether to show the landing flare; fetched in
  /// Start from the same object.
  /// </summary>
  private AeroplaneController controler;
  void Start()
  {
    controler = gameObject.GetComponent<AeroplaneController>();
  }
  void OnLevelCompleteSetValues()
  {
    // Raises the stored unlock count by one only while it is 10 or less, so it stops at 11: 10
    // becomes 11, and 11 stays 11. A missing key reads as 0.
    int previusLevel = PlayerPrefs.GetInt("UnlockLevels");
    if (previusLevel <= 10)
    {
      PlayerPrefs.SetInt("UnlockLevels", previusLevel + 1);
    }
  }
  void OnTriggerEnter(Collider col)
  {
    if (col.CompareTag("Landing"))
    {
      SoundManager.sm.BgSound.Stop();
      SoundManager.sm.BgSound.PlayOneShot(GameManager.gm.landing);
      SoundManager.sm.BgSound.volume = 1f;
      // The voice-over plays as a one-shot, then the background clip restarts after 1.5 seconds.
      SoundManager.sm.BgSound.PlayDelayed(1.5f);
	    Debug.Log("Landing Voice Over Played");
      // The flare appears only if altitude is at most 30 and airspeed at most 100 at the moment of
      // entry.
      if(controler.Altitude <= 30 && controler.m_AirSpeed <=100){
		     flare.SetActive(true);	
      }
    }
    if (col.CompareTag("Airport")){
      StaticVariables.isOnAirPort = true;
    }
    if(col.CompareTag("CheckPoints"))
    {
	  Debug.Log ("Collides Me");
      // Deactivating the checkpoint stops it from being counted twice; the spawned effect is
      // destroyed after 2 seconds.
      col.gameObject.SetActive(false);
	   StaticVariables.taskCount++;
      Destroy(Instantiate(colPart,col.transform.position,transform.rotation),2f);
    }
    // Crashes are ignored after a win or while inside the airport zone, whose flag is set on entry
    // and cleared on exit.
    if ( col.CompareTag("Danger") && !StaticVariables.isWin && !StaticVariables.isOnAirPort)
    {
      Debug.Log("Collide with Danger");
      UIManager.um.GameOverFunction();
    }
    // Any collider left untagged counts as a crash under the same conditions.
    if (col.CompareTag("Untagged") && !StaticVariables.isWin && !StaticVariables.isOnAirPort)
    {
      Debug.Log("Collide with Danger");
      UIManager.um.GameOverFunction();
    }
    if (col.CompareTag("Cuation"))
    {
      SoundManager.sm.BgSound.Stop();
      StaticVariables.isInLandingZine = false;
      SoundManager.sm.BgSound.PlayOneShot(GameManager.gm.reduceSpeed);
      SoundManager.sm.BgSound.PlayDelayed(1.5f);
    }
    // The finish counts as the last task: with taskInLevel 5, four checkpoints suffice, and this
    // branch raises the count to 5.
    if (col.CompareTag("FinishPoint") && StaticVariables.taskCount >= StaticVariables.taskInLevel - 1)
    {
	    StaticVariables.taskCount++;
      StaticVariables.isWin = true;
      OnLevelCompleteSetValues();
      // Each license branch runs only while its key still holds the in-progress value, then
      // overwrites it so a repeat finish skips it, and marks completion for the selected player
      // slot.
      if (PlayerPrefs.GetString("Liecence1") == "TakeOff")
      {
        UIManager.um.GameCompleteFunction();
        PlayerPrefs.SetInt("Liecense", 1);
        PlayerPrefs.SetString("Liecence1", "Complpeted");
        if (PlayerPrefs.GetString("PlayerSelect") == "Player1")
        {
          PlayerPrefs.SetString("TakeOffLic4P1", "Completed");
        }
        else if (PlayerPrefs.GetString("PlayerSelect") == "Player2")
        {
          PlayerPrefs.SetString("TakeOffLic4P2", "Completed");
        }
        else if (PlayerPrefs.GetString("PlayerSelect") == "Player3")
        {
          PlayerPrefs.SetString("TakeOffLic4P3", "Completed");
        }
      }
      if (PlayerPrefs.GetString("Liecence2") == "Landing")
      {
        PlayerPrefs.SetInt("Liecense", 2);
        UIManager.um.GameCompleteFunction();
        PlayerPrefs.SetString("Liecence2", "Complpeted");
        if (PlayerPrefs.GetString("PlayerSelect") == "Player1")
        {
          PlayerPrefs.SetString("LandingLic4P1", "Completed");
        }
        else if (PlayerPrefs.GetString("PlayerSelect") == "Player2")
        {
          PlayerPrefs.SetString("LandingLic4P2", "Completed");
        }
        else if (PlayerPrefs.GetString("PlayerSelect") == "Player3")
        {
          PlayerPrefs.SetString("LandingLic4P3", "Completed");
        }
      }
      if (PlayerPrefs.GetInt("UnlockLevels") >= 1 ||
         PlayerPrefs.GetInt("UnlockLevels") >=2 ||
         PlayerPrefs.GetInt("UnlockLevels") >=3 ||
         PlayerPrefs.GetInt("UnlockLevels") >=4 ||
		     PlayerPrefs.GetInt("UnlockLevels") >=5 ||
		     PlayerPrefs.GetInt("UnlockLevels") >=6 ||
		     PlayerPrefs.GetInt("UnlockLevels") >=7 ||
		     PlayerPrefs.GetInt("UnlockLevels") >=8 ||
		     PlayerPrefs.GetInt("UnlockLevels") >=9||
		     PlayerPrefs.GetInt("UnlockLevels") >=10)
      {
        UIManager.um.GameCompleteFunction();
      }
    }
  }
  void OnTriggerStay(Collider col)
  {
    if (col.CompareTag("Cuation"))
    {
      StaticVariables.isInLandingZine = true;
      // Re-evaluated every physics step inside the zone: speed 90 with altitude 45 still shows the
      // warning, since either limit alone triggers it.
      if ((StaticVariables.planeSpeed >= 100) || (StaticVariables.planeAltitide >= 40))
      {
        UIManager.um.dangerPan.SetActive(true);
        UIManager.um.cautionText.text = "Please Reduce your speed and Land to Airport";
      }
      else
      {
        UIManager.um.dangerPan.SetActive(false);
      }
    }
  }
  void OnTriggerExit(Collider col)
  {
    if (col.CompareTag("Airport"))
    {
      StaticVariables.isOnAirPort = false;
    }
    if (col.CompareTag("Cuation"))
    {
      StaticVariables.isInLandingZine = false;
      // Leaving the zone always hides the warning, whatever the speed.
      UIManager.um.dangerPan.SetActive(false);
    }
  }
}
