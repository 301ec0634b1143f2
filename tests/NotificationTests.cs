/*
 * Exercises the in-game notification panel and the end of the cut scene through the test host:
 * each test opens a scene, calls the game's own handlers, advances frames and then checks the
 * panel, the active scene and stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NotificationTests : GameTest
{
	[Fact]
	public void ServerIssueShowsAMessageThatTheButtonDismisses()
	{
		Host.Open("Start");
		GameObject panel = GameObject.Find("Notification").transform.GetChild(0).gameObject;
		Host.Frame();
		Assert.False(panel.activeSelf);

		// The panel is expected inactive until an issue is reported, and it only shows after a
		// frame passes; dismissing it also empties the stored message.
		WWWErrorHandler.InternetIssue("Could not resolve host: game-server.example");
		Host.Frame();
		Assert.True(panel.activeSelf);
		Assert.Contains("Could not resolve host", panel.GetComponentInChildren<Text>().text);

		panel.GetComponent<DisableNoti>().DisableObj();
		Host.Frame();
		Assert.False(panel.activeSelf);
		Assert.Equal("", CheckNotification.notiMsg);
	}

	[Fact]
	public void CutSceneEndStartsTheStoryAndOpensTheMenu()
	{
		Host.Open("CutScene");
		GameObject.Find("CutScene").GetComponent<CutSceneManager>().CutSceneOver();
		Assert.Equal("CutScene", Host.ActiveScene);
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);
		Assert.Equal(2, MainmenuManager.storyStart);
		Assert.Equal(2, PlayerPrefs.GetInt("storyStart"));
	}
}
