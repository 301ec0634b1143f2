// The host's part: how each scene's objects are made, with the inspector values a scene would hold
// (as few as the scripts look up), and the game's real classes added to them.
using System.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each registered scene's objects by name, giving each game script only the fields and
/// children it looks up. The bike model and the rider are shared by the menu, garage and ride
/// scenes.
/// </summary>
public static class Scenes
{
	/// <summary>The build list; a scene's build index is its place here.</summary>
	public static void Register()
	{
		// A scene's position sets its build index: Start 0, Mainmenu 1, Ride 2, Ride Desert 3,
		// Garage 4, Ride Harbour 5, CutScene 6, Demo00 7, Demo01 8, TestBike 9. The three ride
		// scenes share the Ride builder, and Demo01 is registered with null in place of a builder.
		Host.Scene("Start", Start);
		Host.Scene("Mainmenu", Mainmenu);
		Host.Scene("Ride", Ride);
		Host.Scene("Ride Desert", Ride);
		Host.Scene("Garage", Garage);
		Host.Scene("Ride Harbour", Ride);
		Host.Scene("CutScene", CutScene);
		Host.Scene("GA FREE - Demo00", GuiDemo);
		Host.Scene("GA FREE - Demo01 (960x600px)", null);
		Host.Scene("TestBike", TestBike);
		// These are the layer numbers the code sets directly: Rider puts the limbs on 9 and
		// RideBike puts the body on 8.
		Host.Layers["Motorcycle"] = 8;
		Host.Layers["Ragdoll"] = 9;
	}

	/// <summary>Points the game's server address and the recorder's test server at the stand-in.</summary>
	public static void PointAt(GameServer server)
	{
		// The game's server and the recorder's test server are each mapped onto one of the
		// GameServer's URLs, the base and the record one.
		Host.UrlMap["https://game-server.example/"] = server.BaseUrl;
		Host.UrlMap["http://192.168.1.10:8081/"] = server.RecordUrl;
	}

	/// <summary>The first scene: sign-in, and the notification panel, the music and the ads kept across scenes.</summary>
	public static void Start()
	{
		// Program later finds BGMusic and Notification again by name from other scenes.
		GameObject music = Host.Obj("BGMusic");
		// The menu theme plays first. The three clips below form the playlist, and Program waits
		// in the Ride scene for the clip to change.
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "Menu theme", length = 95 };
		BgMusicController playlist = music.AddComponent<BgMusicController>();
		playlist.audioClip = new[] { new AudioClip { name = "Wheelie Wind", length = 20 }, new AudioClip { name = "Stoppie Stomp", length = 25 }, new AudioClip { name = "Twelve O'Clock", length = 30 } };
		// One cover sprite per clip, named "cover 0" to "cover 2".
		playlist.playList = Sprites("cover ", 3);
		Host.Obj("AdManager").AddComponent<AdManager>();
		Host.Obj("WebServices").AddComponent<WebServices>().loading = Host.Obj("Loading");
		GameObject notification = Host.Obj("Notification");
		notification.AddComponent<CheckNotification>();
		// Created inactive as Notification's only child, which is what Program.NotificationPanel
		// reads with GetChild(0). The Message text under it is the Text that
		// GetComponentInChildren finds.
		GameObject panel = Host.Obj("NotificationPanel", notification, active: false);
		panel.AddComponent<DisableNoti>();
		Host.Obj("Message", panel).AddComponent<Text>();
	}

	/// <summary>The menu's bike stage: the loader with the three bike models and the opponent's cameras.</summary>
	public static void Mainmenu()
	{
		LoderClass loader = Add<LoderClass>("Loader");
		Textures(loader);
		GameObject models = Host.Obj("Bikes");
		// The index in bikeList is the bike type: 0 RC, 1 Ninja, 2 R6. Only the render camera
		// starts active.
		loader.bikeList = Enumerable.Range(0, 3).Select(t => BikeModel(t, models)).ToArray();
		loader.rendCam = Host.Obj("RenderCam");
		loader.oppCam = Host.Obj("OpponentCam", active: false);
		loader.oppBikernd = Host.Obj("OpponentBikeRender", active: false);
		loader.introCam = Host.Obj("IntroCam", active: false);
	}

	/// <summary>The GUI animation demo: the animation system and the panel it moves.</summary>
	public static void GuiDemo()
	{
		Host.Obj("GUIAnimSystemFREE").AddComponent<GUIAnimSystemFREE>();
		// Program finds the panel by this name and reads whether it is shown.
		Host.Obj("Panel (Middle Center)");
		Host.Obj("Demo").AddComponent<GA_FREE_Demo00>();
	}

	/// <summary>The test bike: two bikes with the fairing pieces the test script switches.</summary>
	public static void TestBike()
	{
		TestSaveBike test = Add<TestSaveBike>("TestSaveBike");
		test.bikeList = new System.Collections.Generic.List<GameObject>();
		foreach (string name in new[] { "Test bike A", "Test bike B" })
		{
			GameObject bike = Host.Obj(name);
			// The pieces are created inactive; Program prints which ones are on after each
			// changeFairing.
			foreach (string piece in new[] { "Fairing Bottom", "Fairing MID", "Faring TOP", "Visor" }) Host.Obj(piece, Host.Obj("Fairing", bike), false);
			test.bikeList.Add(bike);
		}
	}

	public static void CutScene()
	{
		// Named so that Program can reach CutSceneManager through GameObject.Find("CutScene").
		Host.Obj("CutScene").AddComponent<CutSceneManager>();
	}

	// ---- shared pieces: bike models, the rider, UI elements ----

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		// Creates a named object under parent, active or not, and returns the new component. Text,
		// Image, Button and the game's scripts all go through this one helper.
		return Host.Obj(name, parent, active).AddComponent<T>();
	}

	static GameObject Mesh(GameObject parent, string name, int materials = 1)
	{
		GameObject part = Host.Obj(name, parent);
		// Material names follow the part: Mesh(body, "Body_mesh", 9) makes Body_mesh_0 to
		// Body_mesh_8, of which slots 5 and 7 hold the frame colours.
		part.AddComponent<MeshRenderer>().sharedMaterials = Enumerable.Range(0, materials).Select(i => new Material(name + "_" + i)).ToArray();
		return part;
	}

	static GameObject Group(GameObject parent, string name, params string[] parts)
	{
		// Each part is a single mesh without children, so Program.Active's first active child
		// under a group is one of these parts.
		GameObject group = Host.Obj(name, parent);
		foreach (string part in parts) Mesh(group, part);
		return group;
	}

	/// <summary>
	/// Numbered("exhaust_", 3) gives exhaust_0, exhaust_1 and exhaust_2.
	/// </summary>
	static string[] Numbered(string prefix, int count) { return Enumerable.Range(0, count).Select(i => prefix + i).ToArray(); }

	/// <summary>Fills every texture array of a script with blank, named placeholders.</summary>
	public static void Textures(object script)
	{
		// GetFields() without flags returns only public fields, and the match is on Texture[]
		// exactly, so a field typed as an array of a Texture subclass is left unset. A field named
		// skins would get skins[0] to skins[15].
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Texture[])))
			field.SetValue(script, Enumerable.Range(0, 16).Select(i => new Texture { name = field.Name + "[" + i + "]" }).ToArray());
	}

	/// <summary>
	/// A type number indexes this array and every bikeList built here, so the order must match
	/// across them.
	/// </summary>
	public static readonly string[] BikeTypes = { "RC", "Ninja", "R6" };

	/// <summary>A bike model with the parts and material slots the garage and the loader look up by name.</summary>
	public static GameObject BikeModel(int type, GameObject parent = null)
	{
		GameObject bike = Host.Obj(BikeTypes[type] + " bike", parent);
		GameObject body = Host.Obj("Body", bike);
		// Nine materials, including the frame colour slots: 5 for R6 and 7 for the others.
		Mesh(body, "Body_mesh", 9);
		Group(body, "Cages", "Cage_0", "Cage_1", "Cage_2", "Cage_3", "Cage_4", "Cage_5", "Cage_Kevtek", "Cage_905", "Cage_Sickinnovation", "Cage_StunterX");
		Group(body, "Subcages", "sub_cage_stock", "stunt_sub_cage", "stunt_sub_cage_1", "sub_cage_sic");
		Group(body, "12sbar", Numbered("12s_bar_", 10));
		Host.Obj("12sbarCol", body);
		Group(body, "Exhaust", Numbered("exhaust_", 9));
		Group(body, "Handles", "handel_0", "handel_1");
		Group(body, "Tanks", "tank_0", "tank_1");
		Group(body, "sprocket", Numbered("sprocket_", 3));
		Group(body, "Chain", Numbered("chain_", 3));
		Group(body, "Frames", "Frame_0", "Frame_1", "Frame_2", "Frame_3", "Frame_4", "Frame_5", "Frame_6", "Frame_7", "Frame_8", "Frame_9",
			"Frame_10", "Frame_11", "Frame_badass", "Frame_stunterX", "Carbon_fiber_Frame", "Frame_boyd", "Frame_full_badass", "Frame_full_stunterx");
		foreach (string part in new[] { "Inner_body", "Frame_half", "Frame_rear", "radiator_1", "fairing_mid", "fairing_top", "fairing_visor",
			"turbo", "full_tail", "tail_tip", "swing_arm", "Disk_Rottor_Rear" })
			Mesh(body, part);
		Mesh(body, "fairing_bottom", 2);
		Group(body, "hos", Numbered("hos_", 3));
		Group(body, "bracket", Numbered("bracket_", 5));
		Group(body, "caliper", Numbered("caliper_", 6));
		// Needs Body_mesh to exist already; the smoke object starts inactive under it.
		Host.Obj("engine_damage_smoke", body.transform.Find("Body_mesh").gameObject, false);
		// The rider goes under Body, which is where RideBike looks for Player.
		Rider(body);
		body.transform.localPosition = new Vector3(0, 0.6f, 0);
		// These four parts plus Body are the five rigidbodies that RidePhysics.Step shifts along x
		// each frame.
		foreach (string part in new[] { "FrontFork", "RearFork", "FrontWheel", "RearWheel" })
		{
			GameObject rigid = Host.Obj(part, bike);
			rigid.AddComponent<Rigidbody>();
			rigid.AddComponent<BoxCollider>();
		}
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		body.AddComponent<AudioSource>();
		bike.transform.Find("FrontFork").localPosition = new Vector3(0.6f, 0.5f, 0);
		bike.transform.Find("RearFork").localPosition = new Vector3(-0.4f, 0.3f, 0);
		// Both wheels start at RidePhysics.WheelHeight, the height Lift puts a wheel back to when
		// it is not lifted.
		bike.transform.Find("FrontWheel").localPosition = new Vector3(0.8f, RidePhysics.WheelHeight, 0);
		bike.transform.Find("RearWheel").localPosition = new Vector3(-0.8f, RidePhysics.WheelHeight, 0);
		Mesh(bike.transform.Find("RearWheel").gameObject, "Rear_Wheel", 2);
		Host.Obj("tyre_burnout_smoke", bike.transform.Find("RearWheel").gameObject, false);
		Host.Obj("Tyre_skid_smoke", bike.transform.Find("RearFork").gameObject, false);
		return bike;
	}

	/// <summary>The rider with the helmets, attachments and outfit texture object that the scripts look up.</summary>
	public static GameObject Rider(GameObject parent)
	{
		GameObject player = Host.Obj("Player", parent);
		// TrickNo starts at -1, so any trick number set later shows up as a change.
		player.AddComponent<Animator>().SetInteger("TrickNo", -1);
		player.AddComponent<PlayerAnimatorEventSystem>();
		// Four limbs, each with a Rigidbody and BoxCollider on layer 9, the Ragdoll layer.
		// RideBike adds CrashColliders to each, and the crash challenge hits Head, Arms and Legs
		// by name.
		foreach (string limb in new[] { "Spine", "Head", "Arms", "Legs" }) { GameObject part = Host.Obj(limb, player); part.AddComponent<Rigidbody>(); part.AddComponent<BoxCollider>(); part.layer = 9; }
		GameObject helmets = Host.Obj("Helmets", player);
		// HelmetFF gets a glass mesh as its child. Program reads HelmetFF's texture in each mode.
		Mesh(Mesh(helmets, "HelmetFF"), "glass");
		Mesh(helmets, "HelmetMoto");
		Group(player, "FFAttachmets", "FF_1", "FF_2", "FF_3");
		Group(player, "MotoAttachmets", "Moto_1", "Moto_2", "Moto_3");
		Mesh(player, "PlayerTexture");
		return player;
	}

	/// <summary>A button with a "Locked" child, as the garage's unlockable buttons are.</summary>
	static GameObject LockedButton(string name, GameObject parent)
	{
		Button button = Add<Button>(name, parent);
		// Starts non-interactable, so a button Program.Garage lists as unlocked is one the game
		// has enabled.
		button.interactable = false;
		Host.Obj("Locked", button.gameObject);
		return button.gameObject;
	}

	public static void Garage()
	{
		// Tagged MainCamera so that it counts as the scene's main camera.
		Add<Camera>("Main Camera").tag = "MainCamera";
		GameObject models = Host.Obj("Bikes");
		GarageController garage = Add<GarageController>("GarageController");
		// The same three models as on the menu stage, by type index; playerObj is a separate rider
		// under Rider.
		garage.bikeList = Enumerable.Range(0, 3).Select(t => BikeModel(t, models)).ToArray();
		garage.playerObj = Rider(Host.Obj("Rider"));
		garage.button_cick = garage.gameObject.AddComponent<AudioSource>();
		garage.servicenow = Add<Animator>("ServiceNow");
		garage.servicenow.enabled = false;
		garage.instalation_loading = Host.Obj("InstallationLoading", active: false);
		garage.buyCoinPanel = Host.Obj("BuyCoinPanel", active: false);
		GameObject canvas = Host.Obj("Canvas", rect: true);
		garage.healthIncText = Add<Text>("HealthInc", canvas);
		garage.astheticIncText = Add<Text>("AstheticInc", canvas);
		garage.bikeNoText = Add<Text>("BikeNo", canvas);
		// Starts inactive; Program's service loop waits for it to appear and then go inactive
		// again.
		garage.serviceTimertext = Add<Text>("ServiceTimer", canvas, false);
		garage.bikeHealth = Add<Text>("Health", canvas);
		garage.bikeSpeed = Add<Text>("Speed", canvas);
		garage.bikeAsthetic = Add<Text>("Asthetic", canvas);
		garage.cashText = Add<Text>("Cash", canvas);
		garage.couponText = Add<Text>("Coupons", canvas);
		garage.purchaseBar = Host.Obj("PurchaseBar", canvas);
		garage.installButtonText = Add<Text>("InstallButton", garage.purchaseBar);
		garage.priceText = Add<Text>("Price", garage.purchaseBar);
		garage.paintMenu = Add<Image>("PaintMenu", canvas);
		garage.engineMenu = Add<Image>("EngineMenu", canvas);
		garage.extraMenu = Add<Image>("ExtraMenu", canvas);
		garage.gearMenu = Add<Image>("GearMenu", canvas);
		garage.bikeMenu = Add<Image>("BikeMenu", canvas);
		garage.leftRight = Host.Obj("LeftRight", canvas);
		// Inactive, holding one locked button for each name in StoryModeScript.unlockItemes.
		garage.upDown = Host.Obj("UpDown", canvas, false);
		foreach (string button in StoryModeScript.unlockItemes) LockedButton(button, garage.upDown);
		garage.paintSlide = Host.Obj("PaintSlide", canvas);
		garage.engineSlide = Host.Obj("EngineSlide", canvas);
		garage.extraSlide = Host.Obj("ExtraSlide", canvas);
		garage.gearSlide = Host.Obj("GearSlide", canvas);
		garage.bikeSlide = Host.Obj("BikeSlide", canvas);
		garage.optionPanel = Add<ScrollRect>("OptionPanel", canvas);
		// Each name must be the exact name of a public GarageController field, set by reflection
		// to a new child of OptionPanel. GetField returns null for an unknown name, and SetValue
		// then throws.
		foreach (string panel in new[] { "paintPanel", "graphicsPanel", "extraPanel", "enginePanel", "gearPanel" })
			typeof(GarageController).GetField(panel).SetValue(garage, Host.Obj(panel, garage.optionPanel.gameObject, rect: true).transform);
		garage.colorPicker = Add<ColorPicker>("ColorPicker", canvas, false).gameObject;
		garage.graphicSelecter = Host.Obj("GraphicSelecter", canvas, false);
		Group(garage.graphicSelecter, "Tank", "RCTank", "NinjaTank", "R6Tank");
		Group(garage.graphicSelecter, "Rim", "RcRim", "NinjaRim", "R6Rim");
		garage.engineParts = Host.Obj("EngineParts", canvas, false);
		foreach (string panel in new[] { "ECU", "EXHAUST", "SPROCKET DIAMETER" }) Host.Obj(panel, garage.engineParts);
		// AIT4 under AIR INTAKE is the part Program previews with AirIntakeSelect(4); TIRE1 sits
		// under TIRE in the same way.
		LockedButton("AIT4", Host.Obj("AIR INTAKE", garage.engineParts));
		LockedButton("TIRE1", Host.Obj("TIRE", garage.engineParts));
		garage.extraParts = Host.Obj("ExtraParts", canvas, false);
		foreach (string panel in new[] { "Cages", "12sBar", "SubCage", "HandBrake", "Handle", "Frame", "Tank", "DiskRotter", "Radiator", "Sprocket" })
			Host.Obj(panel, garage.extraParts);
		LockedButton("HALFTAIL", Host.Obj("TailCrop", garage.extraParts));
		GameObject fairing = Host.Obj("Fairing", garage.extraParts);
		foreach (string button in new[] { "Fairing Mid", "Fairing Bottom", "No Fairing" }) LockedButton(button, fairing);
		garage.gearParts = Host.Obj("GearParts", canvas, false);
		foreach (string panel in new[] { "HelmetFullFaceAttachment", "HelmetFullFaceDesign", "HelmetMotoAttachment", "HelmetMotDesign", "RidingGears" })
			Host.Obj(panel, garage.gearParts);
		Textures(garage);
	}

	static BoxCollider Box(string name, GameObject parent, string tag, float x, float y, Vector3 size, bool active = true)
	{
		// The tag is given at creation, and the position is local to parent.
		BoxCollider box = Host.Obj(name, parent, active, tag).AddComponent<BoxCollider>();
		box.transform.localPosition = new Vector3(x, y, 0);
		box.size = size;
		return box;
	}

	/// <summary>A bike model as a ride rig: the scripts that hand it to the controller, record and replay it,
	/// the rider's trigger and the 12s-bar collider.</summary>
	static GameObject RideBike(int type, GameObject parent, GameObject controller)
	{
		GameObject bike = BikeModel(type, parent);
		ConnectToMotorCycle connect = bike.AddComponent<ConnectToMotorCycle>();
		// The inspector values the ride's ConnectToMotorCycle works with.
		connect.groundedWeightFactor = 20;
		connect.wheelieStrength = 15;
		Transform body = bike.transform.Find("Body");
		JsonRecorder recorder = body.gameObject.AddComponent<JsonRecorder>();
		recorder.FrontWheel = bike.transform.Find("FrontWheel");
		recorder.BackWheel = bike.transform.Find("RearWheel");
		recorder.Frontfork = bike.transform.Find("FrontFork");
		recorder.Backfork = bike.transform.Find("RearFork");
		recorder.ScriptObject = controller;
		recorder.playerAnimator = body.Find("Player").GetComponent<Animator>();
		// Added disabled; in mode 14 Program checks whether the game turned the replay on.
		body.gameObject.AddComponent<ReadRecorder>().enabled = false;
		bike.transform.Find("FrontFork").gameObject.AddComponent<ConfigurableJoint>();
		recorder.FrontWheel.gameObject.AddComponent<ConfigurableJoint>();
		recorder.BackWheel.gameObject.AddComponent<ConfigurableJoint>();
		recorder.Backfork.gameObject.AddComponent<HingeJoint>();
		// A zero-size box tagged Player under the rider at y 0.8. Its touches come from
		// Host.Contact calls, in RidePhysics.Step and in Program's crash.
		Box("BodyTrigger", body.Find("Player").gameObject, "Player", 0, 0.8f, Vector3.zero).gameObject.AddComponent<BodyTrigger>();
		// Crash challenge: the rider's limbs score, the body only crashes, the wheels count once the bike is down.
		foreach (Rigidbody limb in body.Find("Player").GetComponentsInChildren<Rigidbody>()) limb.gameObject.AddComponent<CrashColliders>();
		// The body scores nothing and only crashes the bike; layer 8 is the Motorcycle layer from
		// Register.
		body.gameObject.AddComponent<CrashColliders>().forCrashOnly = true;
		body.gameObject.layer = 8;
		recorder.FrontWheel.gameObject.AddComponent<CrashColliders>().nonCrashedParts = true;
		recorder.BackWheel.gameObject.AddComponent<CrashColliders>().nonCrashedParts = true;
		// The spark box sits under 12sbarCol, offset to x -1.2, y -0.5.
		Box("SparkController", body.Find("12sbarCol").gameObject, "Untagged", -1.2f, -0.5f, Vector3.zero).gameObject.AddComponent<SparkController>();
		return bike;
	}

	static Text Label(string name, GameObject parent, bool active = true) { return Add<Text>(name, parent, active); }

	public static void Ride()
	{
		GameObject cam = Host.Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>();
		// Starts off; Program's pause check reads whether Escape turns it on.
		cam.AddComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = false;
		LoderClass loader = Add<LoderClass>("Loader");
		Textures(loader);
		loader.introCam = Host.Obj("IntroCam", active: false);
		// Created inactive under MCParent, and each RideBike passes it to its recorder as
		// ScriptObject.
		GameObject controller = Host.Obj("MotorcycleController", Host.Obj("MCParent"), false);
		Motorcycle_Controller mc = controller.AddComponent<Motorcycle_Controller>();
		mc.forMobile = true;
		mc.usingAccelerometer = true;
		GameObject bikes = Host.Obj("Bikes");
		loader.bikeList = Enumerable.Range(0, 3).Select(t => RideBike(t, bikes, controller)).ToArray();

		// The HUD: MainUI while riding, FinishUI (hidden by BodyTrigger at start) at the end.
		GameObject canvas = Host.Obj("Canvas");
		GameObject main = Host.Obj("MainUI", canvas);
		GameObject board = Host.Obj("score_board", main);
		Label("ScoreText", board);
		Label("TempScore", board);
		Add<Image>("XpProgress", Host.Obj("XP", main));
		GameObject stoppies = Host.Obj("stoppie_bord", main);
		Label("longStoppieText", stoppies);
		Label("stoppieText", stoppies);
		Add<Image>("gyroFill", Host.Obj("gyro", main));
		Add<Image>("speedFill", main);
		Add<Image>("healthFill", main);
		Add<Image>("engin_icon", main);
		Add<Animator>("speed_icon", main).gameObject.AddComponent<Image>();
		GameObject lights = Host.Obj("tlights", main);
		// Five lights, the count behind the "/5" in Program.Lights.
		for (int i = 0; i < 5; i++) Add<Image>("light" + i, lights);
		mc.comboShowUi = Add<Image>("Combo", main);
		mc.comboImgs = Sprites("combo x", 10);
		// Program counts a light as lit when its sprite is leds[1].
		mc.leds = Sprites("led ", 2);
		mc.enginLight = Sprites("engine light ", 2);
		mc.tutorialPanel = Host.Obj("TutorialPanel", main, false);
		mc.tutorialText = Label("TutorialText", mc.tutorialPanel);
		// Three hint objects, all hidden at the start.
		mc.tutSubImages = new[] { Host.Obj("ThrottleHint", main, false), Host.Obj("LeanHint", main, false), Host.Obj("TrickHint", main, false) };
		GameObject finish = Host.Obj("FinishUI", canvas);
		// The finish screen labels that Program reads through Text(...).
		foreach (string label in new[] { "TottalScoreLabel", "TottalScoreText", "BestComboLabel", "BestComboText", "LongestStoppieLabel", "LongestStoppieText", "Reward" })
			Label(label, finish);
		Add<Image>("XpProgress_Finish", finish);
		mc.victory = Host.Obj("Victory", finish);

		// The gameplay screen: pause and settings, confirmation, tutorials, countdown, timer, crash challenge.
		GamePlayManager screen = Add<GamePlayManager>("GamePlayManager");
		screen.bgmusic = screen.gameObject.AddComponent<AudioSource>();
		// The restart and quit script sits inside FinishUI, which Program searches with
		// GetComponentInChildren(true) so it is found while the screen is hidden.
		Host.Obj("SceneButtons", finish).AddComponent<scenemanger>();
		screen.mainCanvas = canvas;
		screen.finishUI = finish;
		screen.mainCam = cam;
		screen.controlUI = Host.Obj("Controls", main);
		screen.mapBg = Host.Obj("MapBg", main);
		Add<Image>("MapProgress", screen.mapBg);
		screen.timerBg = Host.Obj("TimerBg", main, false);
		// TimerScript sits on the Timer label inside TimerBg, which starts inactive.
		Label("Timer", screen.timerBg).gameObject.AddComponent<TimerScript>();
		screen.pauseUI = Host.Obj("Pause", canvas, false);
		screen.defaultWindow = Host.Obj("PauseMenu", screen.pauseUI);
		screen.MusicToggle = Add<Toggle>("Music", screen.defaultWindow);
		screen.ShaowToggle = Add<Toggle>("Shadows", screen.defaultWindow);
		screen.ParticleToggle = Add<Toggle>("Particles", screen.defaultWindow);
		screen.ConfirmWindow = Host.Obj("Confirm", screen.pauseUI, false);
		screen.confirmationText = Label("Question", screen.ConfirmWindow);
		screen.continue_loading = Host.Obj("ContinueLoading", finish, false);
		screen.tutorial = Host.Obj("Tutorial", canvas, false);
		Host.Obj("Page1", screen.tutorial);
		Host.Obj("Page2", screen.tutorial, false);
		screen.stoppi_tutorial = Host.Obj("StoppieTutorial", canvas, false);
		screen.crash_tutorial = Host.Obj("CrashTutorial", canvas, false);
		screen.countdown = Host.Obj("Countdown", canvas, false);
		// The CountDown's Text is on the same object, so the number shown and whether it is shown
		// come from one object.
		screen.countdown.AddComponent<CountDown>().countdown = screen.countdown.AddComponent<Text>();
		screen.Challengercam = Host.Obj("ChallengerCam", active: false);
		screen.challengerCanvas = Host.Obj("ChallengerCanvas", active: false);
		screen.ChangerSkipUi = Host.Obj("ChallengerSkip", screen.challengerCanvas, false);
		Label("ChallengerScoreText", screen.ChangerSkipUi);
		screen.crashChallengeObj = Host.Obj("CrashChallenge", canvas, false);
		CrashChallengerScript crash = screen.crashChallengeObj.AddComponent<CrashChallengerScript>();
		crash.mainUi = main;
		crash.CrashChallengeUI = screen.crashChallengeObj;
		// Starts inactive; Program keeps sliding the crashed bike until GameObject.Find can see
		// it.
		GameObject result = Host.Obj("CrashResult", canvas, false);
		crash.scoreText = Label("CrashPoints", result);
		crash.rewardText = Label("CrashReward", result);

		// The cover image is PlayList's first child and starts hidden; Program reads its sprite
		// once it shows.
		Add<Image>("NowPlaying", Host.Obj("PlayList"), false);

		// The world: the ground, checkpoints and the finish.
		Box("Ground", null, "Ground", 1000, -0.5f, new Vector3(4000, 1, 10));
		GameObject checkpoints = Host.Obj("CheckPoints");
		// Checkpoints stand at local x 100, 200, 300 and 400, one unit wide and four high. The
		// Finish gate is at x 500, and the Ground box spans x -1000 to 3000. RidePhysics.Step
		// reports a gate once the body's x passes it.
		for (int i = 1; i <= 4; i++) Box("checkpont" + i, checkpoints, "Checkpoint", 100 * i, 1, new Vector3(1, 4, 10));
		Box("Finish", null, "Finish", 500, 1, new Vector3(1, 4, 10));
	}

	/// <summary>
	/// Sprites("led ", 2) gives "led 0" and "led 1".
	/// </summary>
	static Sprite[] Sprites(string prefix, int count) { return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray(); }
}
