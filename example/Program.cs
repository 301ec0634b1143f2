// Plays the engine's part: opens the first scene, steps frames, presses what a player would press and
// prints what the player would see. Exits non-zero only if something threw.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main()
	{
		Scenes.Register();
		Host.Open("Start");
		Notification();
		CutScene();
		Console.WriteLine(Host.Errors.Count == 0 ? "done" : Host.Errors.Count + " script error(s)");
		return Host.Errors.Count == 0 ? 0 : 1;
	}

	static void Say(string part, string text) { Console.WriteLine("[" + part + "] " + text); }

	static void Notification()
	{
		GameObject panel = GameObject.Find("Notification").transform.GetChild(0).gameObject;
		WWWErrorHandler.InternetIssue("Could not resolve host: game-server.example");
		Host.Frame();
		Say("notification", "shown: " + panel.activeSelf + " \"" + panel.GetComponentInChildren<Text>().text + "\"");
		panel.GetComponent<DisableNoti>().DisableObj();
		Host.Frame();
		Say("notification", "after dismiss: shown " + panel.activeSelf + ", pending message \"" + CheckNotification.notiMsg + "\"");
	}

	static void CutScene()
	{
		Load("CutScene");
		GameObject.Find("CutScene").GetComponent<CutSceneManager>().CutSceneOver();
		Host.Frame();
		Say("cut scene", "over: storyStart " + MainmenuManager.storyStart + ", scene now " + Host.ActiveScene);
	}

	/// <summary>Loads a scene as the game's menus would, and lets it start.</summary>
	static void Load(string scene)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Host.Frame();
	}
}
