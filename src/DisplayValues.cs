/*
 * Each physics step, this copies the plane controller's altitude, fuel, throttle and airspeed into
 * HUD text with unit suffixes and shows task totals. It also publishes altitude and speed to
 * StaticVariables for the caution checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
public class DisplayValues : MonoBehaviour {
  public Text altitudeText, totalTaskText, completedTaskText, fuelText, throttleText, airSpeedText;
  private AeroplaneController airControl;
  /// <summary>
  /// Suffixes are appended without a space, so an altitude of 12.5 shows as 12.5meters.
  /// </summary>
  private string altitudeString, fuelString, throttleString, speedString;
  private float throttlePercet;
  void Awake () {
    airControl = gameObject.GetComponent<AeroplaneController>();
    altitudeString = "meters";
    fuelString = "kg";
    throttleString = "%";
    speedString = "knots";

  }
  void FixedUpdate(){
    // Throttle is scaled by 100 for display, so 0.75 shows as 75.0%.
    throttlePercet = airControl.Throttle*100;
    altitudeText.text = airControl.Altitude.ToString("F1") + altitudeString;
    StaticVariables.planeAltitide = airControl.Altitude;
    totalTaskText.text = StaticVariables.taskInLevel.ToString();
	  completedTaskText.text = StaticVariables.taskCount.ToString();
    fuelText.text =  airControl.m_Fuel.ToString("F1") + fuelString;
    throttleText.text = throttlePercet.ToString("F1") + throttleString;
    airSpeedText.text = airControl.m_AirSpeed.ToString("F1") + speedString;
    StaticVariables.planeSpeed = airControl.m_AirSpeed;

  }
}
