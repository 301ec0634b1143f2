using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests : GameTest
{
	/// <summary>
	/// Looked up again on each read, so after a scene load it returns whichever BGMusic object
	/// exists then.
	/// </summary>
	static AudioSource Music { get { return GameObject.Find("BGMusic").GetComponent<AudioSource>(); } }
	/// <summary>
	/// The first child of PlayList is the now-playing cover; its sprite name tells which track is
	/// current.
	/// </summary>
	static Image NowPlaying { get { return GameObject.Find("PlayList").transform.GetChild(0).GetComponent<Image>(); } }

	[Fact]
	public void MusicPlaysThePlaylistInRideScenes()
	{
		SignedIn();
		Assert.Equal("Menu theme", Music.clip.name);
		Load("Ride");
		Assert.Equal("Wheelie Wind", Music.clip.name);
		Assert.Equal(1, Music.plays);
		Assert.True(NowPlaying.gameObject.activeSelf);
		Assert.Equal("cover 0", NowPlaying.sprite.name);
		// After twenty seconds the first track has ended, and the second plays with its own cover.
		Host.Run(20);
		Assert.Equal("Stoppie Stomp", Music.clip.name);
		Assert.Equal("cover 1", NowPlaying.sprite.name);
		// Another 55 seconds brings the playlist round to the first track again.
		Host.Run(25 + 30);
		Assert.Equal("Wheelie Wind", Music.clip.name);
		Load("Ride Desert");
		// The count of four comes from one play at the Ride load, one for each of the two track
		// changes, and one more for Ride Desert, which also hides the cover.
		Assert.Equal(4, Music.plays);
		Assert.False(NowPlaying.gameObject.activeSelf);
	}

	[Fact]
	public void MusicIsMutedAtTheCutSceneAndFollowsTheSettingElsewhere()
	{
		SignedIn();
		// musicOn is the setting the player follows: with it off, the Garage is muted and keeps
		// the menu theme.
		MainmenuManager.musicOn = false;
		Load("Garage");
		Assert.True(Music.mute);
		Assert.Equal("Menu theme", Music.clip.name);
		MainmenuManager.musicOn = true;
		// CutScene mutes even with the setting on, and Mainmenu unmutes again.
		Load("CutScene");
		Assert.True(Music.mute);
		Load("Mainmenu");
		Assert.False(Music.mute);
		// A challenges ride keeps the menu theme; mode 0 switches the same scene to the playlist.
		MainmenuManager.gameMode = GameMode.challenges;
		Load("Ride Harbour");
		Assert.Equal("Menu theme", Music.clip.name);
		MainmenuManager.gameMode = 0;
		Load("Ride Harbour");
		Assert.Equal("Wheelie Wind", Music.clip.name);
		// After these loads there is still a single music player, ad manager and notification
		// checker, so each survives scene loads without being duplicated.
		Assert.Single(Object.FindObjectsOfType(typeof(BgMusicController)));
		Assert.Single(Object.FindObjectsOfType(typeof(AdManager)));
		Assert.Single(Object.FindObjectsOfType(typeof(CheckNotification)));

		// The first scene again: its music player goes, the one playing stays.
		AudioSource playing = Music;
		Load("Start");
		// The object that was playing before Start loaded is the one left, compared by reference.
		Assert.Same(playing, ((BgMusicController)Assert.Single(Object.FindObjectsOfType(typeof(BgMusicController)))).GetComponent<AudioSource>());
	}

	[Fact]
	public void AnAdAfterEveryThirdContinueUnlessAdsAreRemoved()
	{
		SignedIn();
		for (int i = 0; i < 3; i++)
		{
			// This is checked before each pass, so no ad has run after the first or second
			// continue.
			Assert.Equal(0, Advertisement.shown);
			StartRide(0);
			GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>().ContinueStory();
			Host.Frame();
		}
		// The third continue showed the one ad and set refreshAdCount back to zero.
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(0, AdManager.refreshAdCount);

		// With adRemoved set and the count at 2, the next continue raises the count to 3 but shows
		// no ad.
		MainmenuManager.adRemoved = 1;
		AdManager.refreshAdCount = 2;
		StartRide(0);
		GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>().ContinueStory();
		Host.Frames(2);
		Assert.Equal(1, Advertisement.shown);
		Assert.Equal(3, AdManager.refreshAdCount);
	}

	[Fact]
	public void GuiDemoMovesThePanelInAndOutThenLoadsTheNextScene()
	{
		// The first frame moves the middle panel in while the animation system's own auto
		// animation is off; moves logs each move as direction and panel name.
		Host.Open("GA FREE - Demo00");
		GameObject panel = GameObject.Find("Panel (Middle Center)");
		Host.Frame();
		Assert.False(GUIAnimSystemFREE.Instance.m_AutoAnimation);
		Assert.Equal(new[] { "in Panel (Middle Center)" }, GUIAnimSystemFREE.Instance.moves);
		Assert.True(panel.activeSelf);
		// The panel is still active at 2.9 seconds and gone after 3.1, once the out move is
		// logged; the scene switch comes within a further half second.
		Host.Run(2.9f);
		Assert.True(panel.activeSelf);
		Host.Run(0.2f);
		Assert.False(panel.activeSelf);
		Assert.Equal(new[] { "in Panel (Middle Center)", "out Panel (Middle Center)" }, GUIAnimSystemFREE.Instance.moves);
		Assert.Equal("GA FREE - Demo00", Host.ActiveScene);
		Host.Run(0.5f);
		Assert.Equal("GA FREE - Demo01 (960x600px)", Host.ActiveScene);

		// Without the panel the next scene still loads.
		UnityEngine.SceneManagement.SceneManager.LoadScene("GA FREE - Demo00");
		Host.Frame();
		// Destroying the panel one frame after the load still lets the next scene load, so the
		// change does not depend on the panel.
		Object.Destroy(GameObject.Find("Panel (Middle Center)"));
		Host.Run(3.6f);
		Assert.Equal("GA FREE - Demo01 (960x600px)", Host.ActiveScene);
	}

	[Fact]
	public void TestBikeShowsTheFairingLevelsAndSaves()
	{
		// In TestBike, changeBike picks a model and changeFairing sets which fairing pieces show.
		Host.Open("TestBike");
		Host.Frame();
		TestSaveBike test = GameObject.Find("TestSaveBike").GetComponent<TestSaveBike>();
		test.changeBike(1);
		// GetComponentsInChildren without includeInactive skips inactive objects, so this names
		// only the active leaves of bike 1, in hierarchy order.
		string Shown() { return string.Join(",", test.bikeList[1].GetComponentsInChildren<Transform>().Where(t => t.childCount == 0).Select(t => t.name)); }
		// Each level sets the pieces outright: 3 shows three, 0 shows none, 4 adds the visor, and
		// 2 leaves bottom and middle.
		test.changeFairing(3);
		Assert.Equal("Fairing Bottom,Fairing MID,Faring TOP", Shown());
		test.changeFairing(0);
		Assert.Equal("", Shown());
		test.changeFairing(4);
		Assert.Equal("Fairing Bottom,Fairing MID,Faring TOP,Visor", Shown());
		test.changeFairing(2);
		Assert.Equal("Fairing Bottom,Fairing MID", Shown());
		// Bike 0 has no active leaf at all.
		Assert.DoesNotContain(test.bikeList[0].GetComponentsInChildren<Transform>(), t => t.childCount == 0);

		// The file is deleted first, so the read below sees only what SaveBike writes.
		string file = Path.Combine(Application.persistentDataPath, SaveLoad.fileName);
		if (File.Exists(file)) File.Delete(file);
		test.SaveBike();
		BikeObject saved = JsonUtility.FromJson<BikeObject>(File.ReadAllText(file));
		// The saved record has bikeNo 0 and a null frameClr.
		Assert.Equal(0, saved.bikeNo);
		Assert.Null(saved.frameClr);
	}
}
