using UnityEngine;

/// <summary>
/// On the replayed bike's body: once enabled, it plays back the recorded ride.
/// </summary>
public class ReadRecorder : MonoBehaviour {

	void OnEnable () {
		GetComponent<JsonRecorder> ().Playback ();
	}
}
