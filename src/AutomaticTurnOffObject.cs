using UnityEngine;

public class AutomaticTurnOffObject : MonoBehaviour {

	public float timeToDisable;

	float temp;

	public bool isEnable;

	/// <summary>
	/// Restarts the countdown on every activation.
	/// </summary>
	void OnEnable() {
		temp = timeToDisable;
		isEnable = true;
	}



	void Update() {
		if (isEnable) {
			// Scaled time, so a zero timeScale pauses it.
			temp -= Time.deltaTime;
			if (temp <= 0f) {
				isEnable = false;
				gameObject.SetActive (false);
				temp = 0f;
			}
		}
	}

}
