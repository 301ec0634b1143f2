// Plays the engine's part: opens the first scene, steps frames, presses what a player would press and
// prints what the player would see. Exits non-zero only if something threw.
using System;
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main()
	{
		using (GameServer server = new GameServer())
		{
			Scenes.Register();
			Scenes.PointAt(server);
			SignIn();
			Notification();
			CutScene();
		}
		Console.WriteLine(Host.Errors.Count == 0 ? "done" : Host.Errors.Count + " script error(s)");
		return Host.Errors.Count == 0 ? 0 : 1;
	}

	static void Say(string part, string text) { Console.WriteLine("[" + part + "] " + text); }

	static GameObject NotificationPanel { get { return GameObject.Find("Notification").transform.GetChild(0).gameObject; } }

	/// <summary>Loads a scene as the game's menus would, and lets it start.</summary>
	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Host.Frame();
	}

	static void SignIn()
	{
		Host.Open("Start");
		Say("sign-in", "scene " + Host.ActiveScene + ", signing in as device " + SystemInfo.deviceUniqueIdentifier.Substring(0, 8) + "...");
		Host.Frames(3);
		Say("sign-in", "signed in: " + WebServices.login_status + ", session " + WebServices.cookie + ", scene now " + Host.ActiveScene);
		Say("sign-in", "profile: cash " + MainmenuManager.cash + ", coupons " + MainmenuManager.coupen + ", XP level " + MainmenuManager.xpLevel
			+ " (" + MainmenuManager.xpPoint + " points), runs " + StoryModeScript.runNo + ", challenges won " + MainmenuManager.chalengeComplete
			+ ", longest stoppie " + MainmenuManager.challengeLongestStoppie);
		Say("sign-in", "owned bikes: " + string.Join(", ", MainmenuManager.bikePurchaseList.Select(b => "#" + b.bikeNo + " type " + b.bikeTypeNo
			+ " (speed " + b.bikeSpeed + ", wear " + b.bikeHealth + ")")));
		if (NotificationPanel.activeSelf)
		{
			Say("sign-in", "message of the day: \"" + NotificationPanel.GetComponentInChildren<Text>().text + "\"");
			NotificationPanel.GetComponent<DisableNoti>().DisableObj();
		}
	}

	static void Notification()
	{
		WWWErrorHandler.InternetIssue("Could not resolve host: game-server.example");
		Host.Frame();
		Say("notification", "shown: " + NotificationPanel.activeSelf + " \"" + NotificationPanel.GetComponentInChildren<Text>().text + "\"");
		NotificationPanel.GetComponent<DisableNoti>().DisableObj();
		Host.Frame();
		Say("notification", "after dismiss: shown " + NotificationPanel.activeSelf + ", pending message \"" + CheckNotification.notiMsg + "\"");
	}

	static void CutScene()
	{
		Load("CutScene");
		GameObject.Find("CutScene").GetComponent<CutSceneManager>().CutSceneOver();
		Host.Frame();
		Say("cut scene", "over: storyStart " + MainmenuManager.storyStart + ", scene now " + Host.ActiveScene);
	}
}
