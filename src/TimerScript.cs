using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown of a timed run. While its object is active it counts down in game time and shows the
/// seconds left; at zero it ends the run through BodyTrigger.
/// </summary>
public class TimerScript : MonoBehaviour {

	public static float timeLeft = 60;
	Text timerText;

	void Start () {
		timerText = GetComponent<Text> ();
	}

	void Update () {
		if (timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			BodyTrigger.timerStop = true;
		}
		timerText.text = ((int)System.Math.Ceiling (timeLeft)).ToString ();
	}
}
