using UnityEngine;

/// <summary>
/// Receives the rider's animation events.
/// </summary>
public class PlayerAnimatorEventSystem : MonoBehaviour {

	public static bool highChairSet;

	/// <summary>
	/// Event of the high-chair animation when the pose is reached.
	/// </summary>
	public void HighChairReached () {
		highChairSet = true;
	}
}
