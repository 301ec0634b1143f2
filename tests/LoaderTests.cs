using System.Linq;
using UnityEngine;
using Xunit;

public class LoaderTests : GameTest
{
	static LoderClass Loader { get { return GameObject.Find("Loader").GetComponent<LoderClass>(); } }

	static GameObject[] Shown(LoderClass loader) { return loader.bikeList.Where(b => b.activeSelf).ToArray(); }

	static Color Frame(LoderClass loader, int type)
	{
		return loader.getChildGameObject(loader.bikeList[type], "Body_mesh").GetComponent<Renderer>().sharedMaterials[type == 2 ? 5 : 7].color;
	}

	static string Texture(GameObject player, string part) { return player.GetComponentsInChildren<Renderer>(true).First(r => r.name == part).sharedMaterial.mainTexture.name; }

	[Fact]
	public void CareerRideGetsTheOwnedBikeAndTheSavedGearAtTheCheckpoint()
	{
		SignedIn();
		// storyModeBike 1 selects list entry 1, and checkPointFineshed 200 places the bike at x
		// 200.
		MainmenuManager.storyModeBike = 1;
		BodyTrigger.checkPointFineshed = 200;
		MainmenuManager.gameMode = GameMode.career;
		Load("Ride");
		LoderClass loader = Loader;
		Assert.Same(MainmenuManager.bikePurchaseList[1], LoderClass.bikeObj);
		Assert.Equal(new[] { loader.bikeList[1] }, Shown(loader));
		Assert.True(loader.getChildGameObject(loader.bikeList[1], "Cage_4").activeSelf);
		Assert.False(loader.getChildGameObject(loader.bikeList[1], "Cage_0").activeSelf);
		// The saved gear shows up: cage 4, the grey frame, NinjaTextures[2] on the tank, outfit 1
		// and helmet FF 2 with FF_1, and speed 210 reaches the controller.
		Assert.Equal((Color)new Color32(0x90, 0x90, 0x90, 255), Frame(loader, 1));
		Assert.Equal("NinjaTextures[2]", loader.getChildGameObject(loader.bikeList[1], "tank_0").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
		Assert.Equal(200, loader.bikeList[1].transform.position.x);
		GameObject player = loader.getChildGameObject(loader.bikeList[1], "Player");
		Assert.Equal("outFitTextures[1]", Texture(player, "PlayerTexture"));
		Assert.Equal("FFTextures[2]", Texture(player, "HelmetFF"));
		Assert.True(loader.getChildGameObject(player, "FF_1").activeSelf);
		Assert.Equal(210, GameObject.Find("MCParent").GetComponentInChildren<Motorcycle_Controller>().speed);
	}

	[Fact]
	public void TheBikeComesFromTheModesSource()
	{
		// Mode 0 without sign-in uses a preset with speed 200; bikeSelected 2 gives model 2 at
		// 210.
		MainmenuManager.gameMode = 0;
		Load("Ride");
		Assert.Equal(200, LoderClass.bikeObj.bikeSpeed);
		MainmenuManager.bikeSelected = 2;
		Load("Ride");
		Assert.Equal(new[] { 2, 210 }, new[] { LoderClass.bikeObj.bikeTypeNo, LoderClass.bikeObj.bikeSpeed });

		SignedIn();
		// An index of 7 is past the three owned bikes, so career takes entry 2 and writes 2 back
		// to PlayerPrefs.
		MainmenuManager.storyModeBike = 7;
		MainmenuManager.gameMode = GameMode.career;
		Load("Ride");
		Assert.Same(MainmenuManager.bikePurchaseList[2], LoderClass.bikeObj);
		Assert.Equal(2, PlayerPrefs.GetInt("storyModeBike"));
		// A set rentedBike replaces the career bike with model 1 at 260 and frame 8, while rent
		// mode uses owned entry 2 again.
		MainmenuManager.rentedBike = 1;
		Load("Ride");
		Assert.Equal(new[] { 1, 260, 8 }, new[] { LoderClass.bikeObj.bikeTypeNo, LoderClass.bikeObj.bikeSpeed, LoderClass.bikeObj.frameNo });
		MainmenuManager.gameMode = GameMode.rent;
		Load("Ride");
		Assert.Same(MainmenuManager.bikePurchaseList[2], LoderClass.bikeObj);

		// A challenger's replay: his bike and gear, the intro camera, then the replay.
		MainmenuManager.gameMode = GameMode.challenges;
		// chalengeComplete picks the challenger whose cage, subcage, wrap, green frame and helmet
		// 6 are loaded.
		MainmenuManager.chalengeComplete = 3;
		Load("Ride");
		LoderClass loader = Loader;
		Assert.Equal(new[] { 4, 1, 11 }, new[] { LoderClass.bikeObj.cageNo, LoderClass.bikeObj.subcageNo, LoderClass.bikeObj.bodyWrapsTexNo });
		Assert.Equal((Color)new Color32(0x0F, 0xCE, 0x00, 255), Frame(loader, 0));
		GameObject player = loader.getChildGameObject(loader.bikeList[0], "Player");
		Assert.Equal("FFTextures[6]", Texture(player, "HelmetFF"));
		// The intro camera comes first, with no BodyTrigger or SparkController and ReadRecorder
		// disabled; five seconds later the camera goes and ReadRecorder is enabled.
		Assert.True(loader.introCam.activeSelf);
		Assert.Null(GameObject.Find("BodyTrigger"));
		Assert.Null(GameObject.Find("SparkController"));
		Assert.False(GameObject.Find("Body").GetComponent<ReadRecorder>().enabled);
		Host.Run(5);
		Assert.False(loader.introCam.activeSelf);
		Assert.True(GameObject.Find("Body").GetComponent<ReadRecorder>().enabled);

		MainmenuManager.gameMode = GameMode.quickMulti;
		// quickMulti enables ReadRecorder at once and has no BodyTrigger either.
		Load("Ride");
		Assert.True(GameObject.Find("Body").GetComponent<ReadRecorder>().enabled);
		Assert.Null(GameObject.Find("BodyTrigger"));
	}

	[Fact]
	public void MenuBrowsingStopsAtTheEndsAndShowsOneModel()
	{
		SignedIn();
		LoderClass loader = Loader;
		// At first the menu shows only model 0, with its saved frame colour.
		Assert.Equal(new[] { loader.bikeList[0] }, Shown(loader));
		Assert.Equal((Color)new Color32(0xFF, 0x64, 0x00, 255), Frame(loader, 0));
		// Quick-ride browsing stays within 0 to 2; QuickPanelBikes resets the pick to 0 with the
		// preset speed 200, and ShopBike(3) recolours model 0's frame.
		loader.DownQuickBike();
		Assert.Equal(0, MainmenuManager.bikeSelected);
		loader.UpQuickBike();
		loader.UpQuickBike();
		loader.UpQuickBike();
		Assert.Equal(2, MainmenuManager.bikeSelected);
		Assert.Equal(new[] { loader.bikeList[2] }, Shown(loader));
		loader.QuickPanelBikes();
		Assert.Equal(new[] { 0, 200 }, new[] { MainmenuManager.bikeSelected, LoderClass.bikeObj.bikeSpeed });
		loader.ShopBike(3);
		Assert.Equal((Color)new Color32(0x00, 0xE9, 0xFF, 255), Frame(loader, 0));

		// MultiPanelBikes switches to the owned list, again clamped at both ends; stepping down
		// from entry 2 shows model 1, whose cage takes the picker's red.
		loader.MultiPanelBikes();
		Assert.Same(MainmenuManager.bikePurchaseList[0], LoderClass.bikeObj);
		loader.DownMyBike();
		Assert.Equal(0, MainmenuManager.storyModeBike);
		for (int i = 0; i < 4; i++) loader.UpMyBike();
		Assert.Equal(2, MainmenuManager.storyModeBike);
		Assert.Equal(new[] { loader.bikeList[2] }, Shown(loader));
		loader.DownMyBike();
		Assert.Equal(new[] { loader.bikeList[1] }, Shown(loader));
		loader.PaintPartsSelect(1);
		loader.ColorPicker(new Color(1, 0, 0));
		Assert.Equal(new Color(1, 0, 0), loader.getChildGameObject(loader.bikeList[1], "Cage_1").GetComponent<Renderer>().sharedMaterial.color);

		// A fourth owned bike of a type already seen, with no saved frame colour: the material's own.
		BikeObject fourth = JsonUtility.FromJson<BikeObject>(JsonUtility.ToJson(MainmenuManager.bikePurchaseList[0]));
		// The JSON round trip makes a separate object, so clearing its frame colour leaves entry 0
		// as it was; two Ups reach index 3 and show model 0 in white.
		fourth.frameClr = null;
		MainmenuManager.bikePurchaseList.Add(fourth);
		loader.UpMyBike();
		loader.UpMyBike();
		Assert.Equal(3, MainmenuManager.storyModeBike);
		Assert.Equal(new[] { loader.bikeList[0] }, Shown(loader));
		Assert.Equal(new Color(1, 1, 1, 1), Frame(loader, 0));
	}

	[Fact]
	public void OpponentsBikeComesFromTheServer()
	{
		SignedIn();
		LoderClass loader = Loader;
		// MultiDataCall asks for an opponent and needs a frame for the reply; the default mode
		// gives bike 7 of model 1, shown through the opponent camera and renderer rather than
		// rendCam.
		loader.MultiDataCall();
		Host.Frame();
		Assert.Equal(new[] { 7, 1, 280 }, new[] { LoderClass.bikeObj.bikeNo, LoderClass.bikeObj.bikeTypeNo, LoderClass.bikeObj.bikeSpeed });
		Assert.Equal(new[] { loader.bikeList[1] }, Shown(loader));
		Assert.True(loader.oppCam.activeSelf && loader.oppBikernd.activeSelf);
		Assert.False(loader.rendCam.activeSelf);

		// The longest-stoppie rider's bike.
		MainmenuManager.multiplayerMode = 1;
		// multiplayerMode 1 fetches another rider, here bike 5 of model 2.
		loader.MultiDataCall();
		Host.Frame();
		Assert.Equal(new[] { 5, 2, 270 }, new[] { LoderClass.bikeObj.bikeNo, LoderClass.bikeObj.bikeTypeNo, LoderClass.bikeObj.bikeSpeed });
		Assert.Equal(new[] { loader.bikeList[2] }, Shown(loader));

		// With UrlMap cleared the request fails before sending; the error reaches the notification
		// and the last fetched bike stays.
		Host.UrlMap.Clear();
		CheckNotification.notiMsg = "";
		loader.MultiDataCall();
		Host.Frame();
		Assert.Contains("Could not resolve host", CheckNotification.notiMsg);
		Assert.Equal(5, LoderClass.bikeObj.bikeNo);
	}
}
