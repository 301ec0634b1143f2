// The host's part: how each scene's objects are made, with the inspector values a scene would hold
// (as few as the scripts look up), and the game's real classes added to them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The build list; a scene's build index is its place here.</summary>
	public static void Register()
	{
		Host.Scene("Start", Start);
		Host.Scene("Mainmenu", null);
		Host.Scene("CutScene", CutScene);
	}

	/// <summary>The first scene: the notification panel, kept across scenes.</summary>
	public static void Start()
	{
		GameObject notification = Host.Obj("Notification");
		notification.AddComponent<CheckNotification>();
		GameObject panel = Host.Obj("NotificationPanel", notification, active: false);
		panel.AddComponent<DisableNoti>();
		Host.Obj("Message", panel).AddComponent<Text>();
	}

	public static void CutScene()
	{
		Host.Obj("CutScene").AddComponent<CutSceneManager>();
	}
}
