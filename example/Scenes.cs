// The host's part: how each scene's objects are made, with the inspector values a scene would hold
// (as few as the scripts look up), and the game's real classes added to them.
using StandIns;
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

	/// <summary>Points the game's server address and the recorder's test server at the stand-in.</summary>
	public static void PointAt(GameServer server)
	{
		Host.UrlMap["https://game-server.example/"] = server.BaseUrl;
		Host.UrlMap["http://192.168.1.10:8081/"] = server.RecordUrl;
	}

	/// <summary>The first scene: sign-in, and the notification panel kept across scenes.</summary>
	public static void Start()
	{
		Host.Obj("WebServices").AddComponent<WebServices>().loading = Host.Obj("Loading");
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
