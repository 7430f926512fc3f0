/*
 * Counts down from timeToDisable each time the object is enabled, then deactivates it.
 */
using UnityEngine;

public class AutomaticTurnOffObject : MonoBehaviour {

	public float timeToDisable;

	float timeLeft;

	public bool isEnable;

	void OnEnable() {
		timeLeft = timeToDisable;
		isEnable = true;
	}



	void Update() {
		if (isEnable) {
			timeLeft -= Time.deltaTime;
			// Non-positive timeToDisable disables on the first Update.
			if (timeLeft <= 0f) {
				isEnable = false;
				gameObject.SetActive (false);
				timeLeft = 0f;
			}
		}
	}

}
