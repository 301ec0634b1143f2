using UnityEngine;

/// <summary>
/// On the 12s-bar collider: tells the controller while the bar scrapes the ground, and counts the
/// scrapes.
/// </summary>
public class SparkController : MonoBehaviour {

	public static int twelvcounter;
	public static bool retunForce;

	void OnTriggerEnter(Collider obj) {
		if (obj.tag == "Ground") {
			retunForce = true;
			twelvcounter++;
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.tag == "Ground") {
			retunForce = false;
		}
	}
}
