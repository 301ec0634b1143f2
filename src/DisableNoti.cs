/*
 * Hides the notification popup and clears CheckNotification.notiMsg so it is not shown again,
 * except on an object named "item".
 */
using UnityEngine;

public class DisableNoti : MonoBehaviour {
	public void DisableObj()
	{
		if (transform.name != "item") {
			CheckNotification.notiMsg = string.Empty;
			gameObject.SetActive (false);
		}
	}
}
