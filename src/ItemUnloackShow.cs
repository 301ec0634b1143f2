using UnityEngine;

/// <summary>
/// Unlock notifications waiting to be shown in the menu.
/// </summary>
public class ItemUnloackShow : MonoBehaviour {

	public static int unlock_notification_trick;
}
