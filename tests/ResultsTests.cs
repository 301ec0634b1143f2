/*
 * Tests the result screens and the gameplay screen's buttons for each game mode number. Each test
 * starts a ride with StartRide, drives it with the RidePhysics helper and the host's contacts,
 * frames and key presses, then reads on-screen texts by object name and the game's static state.
 * The helpers share one path: RideToTheFinish or Stoppie reaches a result, and Continue runs the
 * screen's upload callback, then ContinueStory and three frames, after which the tests check the
 * server profile and the scene that opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultsTests : GameTest
{
	/// <summary>
	/// GameObject.Find only returns active objects, so this throws when the named text object is
	/// hidden or gone; tests use Find directly when they expect absence.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// Looked up anew on each use, so after a restart it returns the new scene's GamePlayManager,
	/// which tests tell apart from the old one with NotSame.
	/// </summary>
	static GamePlayManager Screen { get { return GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>(); } }

	/// <summary>Throttle, a wheelie with two tricks in a combo, landing, then the finish line.</summary>
	static void RideToTheFinish(RidePhysics ride)
	{
		ride.controller.ThrottleButtonPressed();
		ride.Run(3);
		ride.Wheelie();
		ride.controller.ActionTwoPressed();
		ride.controller.ActionOnePressed();
		ride.Run(1);
		ride.angle = 0;
		ride.Run(0.2f);
		// The rider's trigger touching the Finish object, followed by one frame, brings up the
		// finish screen.
		Host.Contact(ride.trigger, GameObject.Find("Finish"));
		Host.Frame();
	}

	/// <summary>A stoppie of about one second at full speed; in the stoppie modes it ends the run.</summary>
	static void Stoppie(RidePhysics ride)
	{
		ride.controller.ThrottleButtonPressed();
		ride.Run(4);
		ride.IntoStoppie();
		ride.Run(1);
		// Levelling both the tilt and the angle puts the front wheel back down, which ends and
		// measures the stoppie.
		Host.Tilt(0);
		ride.angle = 0;
		ride.Run(0.1f);
	}

	/// <summary>The continue button: the run's upload, then the screen's way on.</summary>
	static void Continue(System.Action upload)
	{
		// The upload runs before ContinueStory, and the three frames give the scene change time to
		// happen before the caller checks it.
		upload();
		Screen.ContinueStory();
		Host.Frames(3);
	}

	[Fact]
	public void CareerFinishShowsTheRunAndUploadsIt()
	{
		RidePhysics ride = StartRide(10);
		RideToTheFinish(ride);
		// The score must exceed 250 so that the integer reward score / 250 is at least 1; a score
		// of 600 shows "$2".
		int score = Motorcycle_Controller.score;
		Assert.True(score > 250);
		Assert.Equal(score.ToString(), Text("TottalScoreText"));
		Assert.Equal("2", Text("BestComboText"));
		Assert.Equal("0", Text("LongestStoppieText"));
		Assert.Equal("$" + score / 250, Text("Reward"));
		// The run's XP (score / (level * 100)) adds to the 50 points the player has.
		Assert.Equal((50 + score / 200) / 200f, GameObject.Find("XpProgress_Finish").GetComponent<Image>().fillAmount);
		Assert.False(MainmenuManager.continueStory);

		// A device whose locale writes decimals with a comma still sends valid JSON.
		InLocale("de-DE", () => Continue(ride.controller.ContinueAfterFinish));
		Assert.Equal(0.2, (double)SignedIn().Profile["LastBikeHealth"], 3);
		Assert.Equal(4, (int)SignedIn().Profile["Run"]);
		// Finishing a career run raises the run count to 4, adds the reward to the starting 2500
		// cash and sets score back to 0 on the way to Mainmenu.
		Assert.Equal(2500 + score / 250, MainmenuManager.cash);
		Assert.Equal(4, StoryModeScript.runNo);
		Assert.Equal("Mainmenu", Host.ActiveScene);
		Assert.True(MainmenuManager.willBackToStory);
		Assert.Equal(0, Motorcycle_Controller.score);
	}

	[Fact]
	public void FinishScreensOfQuickRunsAndStoppieChallenges()
	{
		// Two completed challenges enable the second trick, so the two-trick combo in
		// RideToTheFinish shows as 2.
		MainmenuManager.chalengeComplete = 2;
		RidePhysics ride = StartRide(0);
		RideToTheFinish(ride);
		Assert.Equal(Motorcycle_Controller.score.ToString(), Text("TottalScoreText"));
		Assert.Equal("2", Text("BestComboText"));

		// Mode 12 is a stoppie challenge: one stoppie ends the run, and the finish screen relabels
		// its fields with the stoppie length and twice that length as cash, so 19 shows "$38".
		ride = StartRide(12);
		Stoppie(ride);
		Assert.True(BodyTrigger.finish);
		int stoppie = Motorcycle_Controller.longStoppie;
		Assert.Equal(new[] { "NEW LONGEST STOPPIE", stoppie.ToString(), "$" + stoppie * 2 }, new[] { Text("TottalScoreLabel"), Text("TottalScoreText"), Text("Reward") });
		Assert.Null(GameObject.Find("BestComboText"));
		// A new record goes to the longest-stoppie leaderboard, which is shown once; after
		// continuing it is stored in the profile and the menu returns to the stoppie page.
		Assert.Equal(stoppie, Social.scores[LeaderBoardResourses.leaderboard_longeststoppie]);
		Assert.Equal(1, Social.leaderboardShown);
		Continue(ride.controller.ContinueAfterFinish);
		Assert.Equal(stoppie, (int)SignedIn().Profile["LongestStoppie"]);
		Assert.Equal(2500 + stoppie * 2, MainmenuManager.cash);
		Assert.True(MainmenuManager.willBackToStoppiePage);

		// A record of 999 is not beaten, so the labels read "LONGEST STOPPIE" and "YOUR RECORD IS
		// 999" and the leaderboard is not shown again.
		MainmenuManager.challengeLongestStoppie = 999;
		ride = StartRide(12);
		Stoppie(ride);
		Assert.Equal(new[] { "LONGEST STOPPIE", "YOUR RECORD IS", "999" }, new[] { Text("TottalScoreLabel"), Text("BestComboLabel"), Text("BestComboText") });
		Assert.Equal(1, Social.leaderboardShown);
	}

	[Fact]
	public void ChallengerBeatenOrNot()
	{
		// Mode 11 against a challenger: a run that falls short shows "Not Enough" with no victory
		// panel, sets continueStory, and leaves the run count at 3.
		RidePhysics ride = StartRide(11);
		MainmenuManager.chalengeComplete = 0;
		RideToTheFinish(ride);
		Assert.Equal("Not Enough", Text("TottalScoreText"));
		Assert.False(ride.controller.victory.activeSelf);
		Assert.True(MainmenuManager.continueStory);
		ride.controller.ContinueAfterFinish();
		Host.Frame();
		Assert.Equal(3, (int)SignedIn().Profile["Run"]);

		ride = StartRide(11);
		// Starting from the challenger's score makes the finished run beat it: the victory panel
		// and a trick unlock notice show, and continuing raises chalengeComplete to 3.
		Motorcycle_Controller.score = MainmenuManager.challengerScore;
		RideToTheFinish(ride);
		Assert.True(ride.controller.victory.activeSelf);
		Assert.Equal(1, ItemUnloackShow.unlock_notification_trick);
		Assert.Equal(Motorcycle_Controller.score.ToString(), Text("TottalScoreText"));
		Continue(ride.controller.ContinueAfterFinish);
		Assert.Equal(3, MainmenuManager.chalengeComplete);
		Assert.True(MainmenuManager.willBackToStory);

		// With the host's URL map cleared the server can't be reached, so the upload ends in a
		// "Could not resolve host" notice and continueStory stays true.
		Host.UrlMap.Clear();
		ride = StartRide(11);
		Motorcycle_Controller.score = MainmenuManager.challengerScore;
		RideToTheFinish(ride);
		ride.controller.ContinueAfterFinish();
		Host.Frame();
		Assert.Contains("Could not resolve host", CheckNotification.notiMsg);
		Assert.True(MainmenuManager.continueStory);
	}

	[Fact]
	public void GameplayScreenSettingsPauseAndConfirmations()
	{
		// Run number 0 shows the tutorial; the first TutNext turns to its second page and the
		// second closes it.
		StoryModeScript.runNo = 0;
		RidePhysics ride = StartRide(0);
		GamePlayManager screen = Screen;
		Assert.True(screen.tutorial.activeSelf);
		screen.TutNext();
		Assert.True(screen.tutorial.transform.GetChild(1).gameObject.activeSelf);
		screen.TutNext();
		Assert.False(screen.tutorial.activeSelf);

		// The arguments read as the new on-states: music off mutes the background music, shadows
		// off, particles on, as the three flags confirm.
		screen.MusicOff(false);
		screen.ShodowOff(false);
		screen.ParticleOff(true);
		Assert.True(screen.bgmusic.mute);
		Assert.Equal(new[] { false, true, false }, new[] { MainmenuManager.musicOn, MainmenuManager.shadowOff, MainmenuManager.particlOff });

		screen.GamePause();
		// Pause freezes time and hides the controls; Escape resumes, and a second Escape pauses
		// again with the grayscale effect on.
		Assert.Equal(0, Time.timeScale);
		Assert.False(screen.controlUI.activeSelf);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(screen.pauseUI.activeSelf);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(screen.pauseUI.activeSelf);
		Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled);
		screen.GameResume();
		Assert.True(screen.controlUI.activeSelf);

		screen.GiveUpConfirm();
		Assert.Equal("DO YOU WANT GIVE UP AND TRY LATER?", screen.confirmationText.text);
		screen.ConfirmNo();
		Assert.False(screen.ConfirmWindow.activeSelf);
		Assert.True(screen.defaultWindow.activeSelf);
		// A confirmed restart loads a new scene within two frames, with a new GamePlayManager and
		// the score of 300 back at 0.
		Motorcycle_Controller.score = 300;
		screen.RetartConfirm();
		screen.ConfirmYes();
		Host.Frames(2);
		Assert.NotSame(screen, Screen);
		Assert.Equal(0, Motorcycle_Controller.score);
		Screen.GiveUpConfirm();
		Screen.ConfirmYes();
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);

		// The garage button of the pause menu: the garage does not open frozen.
		StartRide(10);
		Screen.GamePause();
		// Leaving for the garage from the pause menu has to put timeScale back to 1, since the
		// pause set it to 0.
		Screen.ToGarage();
		Host.Frame();
		Assert.Equal("Garage", Host.ActiveScene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScreenSetUpPerMode()
	{
		// The first mode 12 ride shows the stoppie tutorial and no score board; DontShowStoppieTut
		// starts the countdown and is remembered, so the next ride goes straight to it.
		StartRide(12);
		Assert.True(Screen.stoppi_tutorial.activeSelf);
		Assert.Null(GameObject.Find("score_board"));
		Screen.DontShowStoppieTut();
		Assert.True(Screen.countdown.activeSelf);
		StartRide(12);
		Assert.False(Screen.stoppi_tutorial.activeSelf);
		Assert.True(Screen.countdown.activeSelf);

		// Mode 13 shows the crash tutorial and challenge panel, drops the stoppie board and
		// BodyTrigger, tags checkpont4 as the finish and removes checkpont2 while checkpont1
		// stays.
		StartRide(13);
		Assert.True(Screen.crash_tutorial.activeSelf);
		Assert.True(Screen.crashChallengeObj.activeSelf);
		Assert.Null(GameObject.Find("stoppie_bord"));
		Assert.Null(GameObject.Find("BodyTrigger"));
		Assert.Equal("Finish", GameObject.Find("checkpont4").tag);
		Assert.Null(GameObject.Find("checkpont2"));
		Assert.NotNull(GameObject.Find("checkpont1"));
		Screen.HideCrashTurt();
		Assert.True(Screen.countdown.activeSelf);

		// Mode 1 hides the XP display and score board; mode 11 shows the timer instead of the map
		// and keeps the XP display.
		StartRide(1);
		Assert.Null(GameObject.Find("XP"));
		Assert.Null(GameObject.Find("score_board"));

		StartRide(11);
		Assert.True(Screen.timerBg.activeSelf);
		Assert.False(Screen.mapBg.activeSelf);
		Assert.NotNull(GameObject.Find("XP"));

		// Mode 14 with four challenges done opens on the challenger's camera and canvas; skip
		// shows challengerScores[4] with time frozen, and Run switches to mode 11, restores time
		// and spawns the bike.
		MainmenuManager.chalengeComplete = 4;
		StartRide(14);
		Assert.Null(GameObject.Find("MCParent"));
		Assert.True(Screen.Challengercam.activeSelf && Screen.challengerCanvas.activeSelf);
		Assert.False(Screen.mainCam.activeSelf || Screen.mainCanvas.activeSelf);
		Screen.skip();
		Assert.Equal(MainmenuManager.challengerScores[4].ToString(), Text("ChallengerScoreText"));
		Assert.Equal(0, Time.timeScale);
		Screen.Run();
		Host.Frames(2);
		Assert.Equal(11, MainmenuManager.gameMode);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("MCParent"));
	}

	[Fact]
	public void ContinueGoesOnPerMode()
	{
		StartRide(0);
		// In mode 0, continuing goes straight to Mainmenu, sets checkPointFineshed back to -92.5
		// and counts one ad refresh.
		BodyTrigger.checkPointFineshed = 300;
		Screen.ContinueStory();
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);
		Assert.Equal(-92.5f, BodyTrigger.checkPointFineshed);
		Assert.Equal(1, AdManager.refreshAdCount);

		// Modes 10 and 13 wait for continueStory: five frames with it false keep the ride scene,
		// and two frames after setting it true reach Mainmenu with the score reset.
		foreach (int mode in new[] { 10, 13 })
		{
			StartRide(mode);
			Motorcycle_Controller.score = 700;
			MainmenuManager.continueStory = false;
			Screen.ContinueStory();
			Host.Frames(5);
			Assert.NotEqual("Mainmenu", Host.ActiveScene);
			MainmenuManager.continueStory = true;
			Host.Frames(2);
			Assert.Equal("Mainmenu", Host.ActiveScene);
			Assert.True(MainmenuManager.willBackToStory);
			Assert.Equal(0, Motorcycle_Controller.score);
			MainmenuManager.willBackToStory = false;
		}
		Assert.Equal(60, TimerScript.timeLeft);
	}

	[Fact]
	public void CountdownAndTimedRun()
	{
		RidePhysics ride = StartRide(11);
		// The test adds CountDown itself; four NextNumber calls show 3, 2, 1 and then empty text,
		// and the last one hides the countdown.
		CountDown countdown = Screen.countdown.AddComponent<CountDown>();
		countdown.countdown = Screen.countdown.GetComponent<Text>();
		Screen.countdown.SetActive(true);
		string shown = "";
		for (int i = 0; i < 4; i++)
		{
			countdown.NextNumber();
			shown += "[" + countdown.countdown.text + "]";
		}
		Assert.Equal("[3][2][1][]", shown);
		Assert.False(Screen.countdown.activeSelf);

		Assert.Equal("60", Text("Timer"));
		// The timer shows whole seconds left: 60, then 30 after 30 seconds; 60.1 seconds in all
		// bring it to 0, which ends the run with the finish screen.
		ride.Run(30);
		Assert.Equal("30", Text("Timer"));
		ride.Run(30.1f);
		Assert.Equal(0, TimerScript.timeLeft);
		Assert.True(BodyTrigger.finish);
		Assert.True(Screen.finishUI.activeSelf);
		Assert.Equal("Not Enough", Text("TottalScoreText"));
	}

	[Fact]
	public void CrashChallengeScoresThePartsThatHit()
	{
		RidePhysics ride = StartRide(13);
		GameObject ground = GameObject.Find("Ground");
		ride.controller.ThrottleButtonPressed();
		ride.Run(2);
		// Neither the rear wheel on the ground nor the body on checkpont1 crashes or scores; the
		// body on the ground crashes without points, and the three contacts after it bring the
		// total to 5.
		Host.Contact(Part(ride, "RearWheel"), ground);
		Host.Contact(Part(ride, "Body"), GameObject.Find("checkpont1"));
		Assert.Equal(new object[] { false, 0 }, new object[] { Motorcycle_Controller.crash, CrashColliders.crashPoints });
		Host.Contact(Part(ride, "Body"), ground);
		Assert.Equal(new object[] { true, 0 }, new object[] { Motorcycle_Controller.crash, CrashColliders.crashPoints });
		Host.Contact(Part(ride, "Head"), ground);
		Host.Contact(Part(ride, "Head"), Part(ride, "Spine"));
		Host.Contact(Part(ride, "RearWheel"), ground);
		Assert.Equal(5, CrashColliders.crashPoints);

		// No result while the fallen bike still slides; the parts that hit meanwhile count.
		ride.Run(0.1f);
		// The result waits while the fallen bike still moves faster than 5, and one more contact
		// in that time raises the points to 10.
		Assert.True(ride.Speed > 5);
		Assert.Null(GameObject.Find("CrashResult"));
		Assert.NotNull(GameObject.Find("MainUI"));
		Host.Contact(Part(ride, "RearWheel"), ground);
		Assert.Equal(10, CrashColliders.crashPoints);

		// Runs in 0.1 second steps, at most 20, until the result screen shows.
		for (int i = 0; i < 20 && !GameObject.Find("CrashResult"); i++) ride.Run(0.1f);
		Assert.Equal(0, ride.Speed);
		// Crash cash is 7 per point, so 10 points give $70 and cash becomes 2500 + 70 = 2570; the
		// XP stays at 50.
		Assert.Equal(new[] { "10", "$70" }, new[] { Text("CrashPoints"), Text("CrashReward") });
		Assert.Null(GameObject.Find("MainUI"));
		Assert.Equal(2570, MainmenuManager.cash);
		Assert.Equal(50, MainmenuManager.xpPoint);
		Continue(Screen.crashChallengeObj.GetComponent<CrashChallengerScript>().ContinueAfterFinish);
		Assert.Equal(2570, (int)SignedIn().Profile["Cash"]);
		Assert.Equal(4, StoryModeScript.runNo);
		Assert.Equal("Mainmenu", Host.ActiveScene);
	}

	[Fact]
	public void ReachingTheFinishEndsACrashChallengeAndTheNextOneStartsClean()
	{
		RidePhysics ride = StartRide(13);
		ride.controller.ThrottleButtonPressed();
		ride.Run(1);
		// Reaching checkpont4 ends the challenge with the rear wheel locked and 0 points; the next
		// mode 13 ride must start without the result screen and score 5 points for $35.
		Host.Contact(Part(ride, "Body"), GameObject.Find("checkpont4"));
		Assert.True(ride.controller.rearWheel.freezeRotation);
		ride.Run(0.1f);
		Assert.Equal(new[] { "0", "$0" }, new[] { Text("CrashPoints"), Text("CrashReward") });
		Continue(Screen.crashChallengeObj.GetComponent<CrashChallengerScript>().ContinueAfterFinish);
		Assert.Equal("Mainmenu", Host.ActiveScene);

		ride = StartRide(13);
		ride.Run(1);
		Assert.Null(GameObject.Find("CrashResult"));
		Assert.NotNull(GameObject.Find("MainUI"));
		Host.Contact(Part(ride, "Body"), GameObject.Find("Ground"));
		Host.Contact(Part(ride, "Head"), GameObject.Find("Ground"));
		ride.Run(0.1f);
		Assert.Equal(new[] { "5", "$35" }, new[] { Text("CrashPoints"), Text("CrashReward") });
	}

	[Fact]
	public void ANewTimedRunStartsAtSixtyAndACrashRestartKeepsTheClock()
	{
		// Giving up or leaving for the garage makes the next timed run start at 60, while a crash
		// followed by a tap restarts with a new controller and keeps 48 seconds.
		RidePhysics ride = StartRide(11);
		ride.Run(12);
		Assert.Equal("48", Text("Timer"));
		Screen.GiveUpConfirm();
		Screen.ConfirmYes();
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);
		StartRide(11);
		Assert.Equal("60", Text("Timer"));

		Host.Run(12);
		Screen.ToGarage();
		Host.Frame();
		Assert.Equal("Garage", Host.ActiveScene);
		ride = StartRide(11);
		Assert.Equal("60", Text("Timer"));

		ride.Run(12);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		Host.Tap();
		Host.Frames(3);
		Assert.NotSame(ride.controller, GameObject.Find("MCParent").GetComponentInChildren<Motorcycle_Controller>());
		Assert.Equal("48", Text("Timer"));
	}

	/// <summary>
	/// Finds the first transform in the bike with this name; First throws when there is none.
	/// </summary>
	static GameObject Part(RidePhysics ride, string name) { return ride.bike.GetComponentsInChildren<Transform>().First(t => t.name == name).gameObject; }

	[Fact]
	public void SceneButtons()
	{
		StartRide(0);
		// The finish screen's buttons are found with includeInactive set, since the finish UI is
		// hidden during the ride; each sets score back to 0 and timeScale to 1 before its scene
		// change, and Quite asks the host to quit.
		scenemanger buttons = Screen.finishUI.GetComponentInChildren<scenemanger>(true);
		Motorcycle_Controller.score = 50;
		Time.timeScale = 0;
		buttons.Garage();
		Host.Frame();
		Assert.Equal(new object[] { "Mainmenu", 1f, 0 }, new object[] { Host.ActiveScene, Time.timeScale, Motorcycle_Controller.score });
		StartRide(0);
		Motorcycle_Controller.score = 50;
		Time.timeScale = 0;
		GamePlayManager screen = Screen;
		screen.finishUI.GetComponentInChildren<scenemanger>(true).Restart();
		Host.Frame();
		Assert.Equal(new object[] { "Ride", 1f, 0 }, new object[] { Host.ActiveScene, Time.timeScale, Motorcycle_Controller.score });
		Assert.NotSame(screen, Screen);
		StartRide(0);
		Motorcycle_Controller.score = 50;
		Screen.finishUI.GetComponentInChildren<scenemanger>(true).backbutton();
		Host.Frame();
		Assert.Equal(new object[] { "Mainmenu", 0 }, new object[] { Host.ActiveScene, Motorcycle_Controller.score });
		StartRide(0);
		Screen.finishUI.GetComponentInChildren<scenemanger>(true).Quite();
		Assert.True(Host.QuitCalled);
	}
}
