// Plays the engine's part: opens the first scene, steps frames, presses what a player would press and
// prints what the player would see. Exits non-zero only if something threw.
using System;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using StandIns;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs each scenario in a fixed order against shared static game state. MainmenuManager's profile
/// and mode, LoderClass.bikeObj and CheckNotification.notiMsg carry over from one scenario to the
/// next, so a scenario may depend on what the earlier ones left behind.
/// </summary>
public static class Program
{
	/// <summary>
	/// Results loads no scene of its own: it reads the finish screen that Ride's last run left
	/// open, so it must follow Ride directly. The summary below is printed only after the server
	/// has been disposed.
	/// </summary>
	public static int Main()
	{
		using (GameServer server = new GameServer())
		{
			// Registration comes first because every Open and Load below names a scene from that
			// list. PointAt redirects the game's server addresses before the sign-in runs.
			Scenes.Register();
			Scenes.PointAt(server);
			SignIn();
			Notification();
			Menu();
			Garage();
			Ride();
			Results();
			StoppieChallenge();
			CrashChallenge();
			TimedRun();
			RidesPerMode();
			// Recording is the one scenario that reads what the server received, through
			// server.LastRide.
			Recording(server);
			SceneButtons();
			MusicAndAds();
			GuiDemo();
			TestBike();
			CutScene();
		}
		// Host.Errors holds the script errors collected over the whole run, and both the printed
		// summary and the exit code come from its count.
		Console.WriteLine(Host.Errors.Count == 0 ? "done" : Host.Errors.Count + " script error(s)");
		return Host.Errors.Count == 0 ? 0 : 1;
	}

	/// <summary>
	/// Every output line has the form "[part] text", e.g. Say("ride", "x 12") prints "[ride] x 12".
	/// </summary>
	static void Say(string part, string text) { Console.WriteLine("[" + part + "] " + text); }

	/// <summary>
	/// Looked up again on every use, through the "Notification" root and its first child.
	/// GetChild(0) relies on the inactive panel that Scenes.Start creates staying that first child.
	/// </summary>
	static GameObject NotificationPanel { get { return GameObject.Find("Notification").transform.GetChild(0).gameObject; } }

	/// <summary>Loads a scene as the game's menus would, and lets it start.</summary>
	static void Load(string scene)
	{
		// Callers look the new scene's objects up with GameObject.Find straight after this, so the
		// frame stepped here comes before any lookup.
		SceneManager.LoadScene(scene);
		Host.Frame();
	}

	static void SignIn()
	{
		Host.Open("Start");
		// Substring(0, 8) prints the first eight characters of the device identifier, so it needs
		// an identifier at least that long.
		Say("sign-in", "scene " + Host.ActiveScene + ", signing in as device " + SystemInfo.deviceUniqueIdentifier.Substring(0, 8) + "...");
		// Login status, session and scene are read only after these three frames. The sign-in's
		// reply, and any scene change it starts, must land within them to show up on the next
		// line.
		Host.Frames(3);
		Say("sign-in", "signed in: " + WebServices.login_status + ", session " + WebServices.cookie + ", scene now " + Host.ActiveScene);
		Say("sign-in", "profile: cash " + MainmenuManager.cash + ", coupons " + MainmenuManager.coupen + ", XP level " + MainmenuManager.xpLevel
			+ " (" + MainmenuManager.xpPoint + " points), runs " + StoryModeScript.runNo + ", challenges won " + MainmenuManager.chalengeComplete
			+ ", longest stoppie " + MainmenuManager.challengeLongestStoppie);
		// Each owned bike is printed as "#bikeNo type T (speed S, wear W)", and the entries are
		// joined with commas.
		Say("sign-in", "owned bikes: " + string.Join(", ", MainmenuManager.bikePurchaseList.Select(b => "#" + b.bikeNo + " type " + b.bikeTypeNo
			+ " (speed " + b.bikeSpeed + ", wear " + b.bikeHealth + ")")));
		// Only a panel that is already showing is read and dismissed, which leaves it hidden for
		// Notification below to show again.
		if (NotificationPanel.activeSelf)
		{
			Say("sign-in", "message of the day: \"" + NotificationPanel.GetComponentInChildren<Text>().text + "\"");
			NotificationPanel.GetComponent<DisableNoti>().DisableObj();
		}
	}

	static void Notification()
	{
		// A network error text goes to WWWErrorHandler, and the frame after it is when the next
		// line checks whether the panel shows the message.
		WWWErrorHandler.InternetIssue("Could not resolve host: game-server.example");
		Host.Frame();
		Say("notification", "shown: " + NotificationPanel.activeSelf + " \"" + NotificationPanel.GetComponentInChildren<Text>().text + "\"");
		// A frame is stepped after the dismiss, before both the panel and
		// CheckNotification.notiMsg are read, so a message still queued would show up here.
		NotificationPanel.GetComponent<DisableNoti>().DisableObj();
		Host.Frame();
		Say("notification", "after dismiss: shown " + NotificationPanel.activeSelf + ", pending message \"" + CheckNotification.notiMsg + "\"");
	}

	static void CutScene()
	{
		Load("CutScene");
		// CutSceneOver is called directly as the end of the cut scene. The frame after it lets any
		// scene change it asks for take place before storyStart and the active scene are read.
		GameObject.Find("CutScene").GetComponent<CutSceneManager>().CutSceneOver();
		Host.Frame();
		Say("cut scene", "over: storyStart " + MainmenuManager.storyStart + ", scene now " + Host.ActiveScene);
	}

	/// <summary>
	/// GetComponentsInChildren&lt;Transform&gt;() lists the group itself first and leaves out
	/// inactive children. Skip(1).First() therefore names the first active child: a Cages group
	/// with only Cage_1 active gives "Cage_1". First throws if no child is active.
	/// </summary>
	static string Active(GameObject group) { return group.GetComponentsInChildren<Transform>().Skip(1).First().name; }

	/// <summary>
	/// The model index, the name from Scenes.BikeTypes and the material slot all come from
	/// bikeObj.bikeTypeNo. The frame colour is material 5 for type 2 and material 7 otherwise, out
	/// of the nine Body_mesh materials that BikeModel creates.
	/// </summary>
	static void ShowBike(GarageController garage)
	{
		int type = garage.bikeObj.bikeTypeNo;
		Say("garage", "bike #" + garage.bikeNoText.text + ", model " + Scenes.BikeTypes[type] + " (models shown: "
			+ string.Join(", ", garage.bikeList.Where(b => b.activeSelf).Select(b => b.name)) + "): health " + garage.bikeHealth.text
			+ ", speed " + garage.bikeSpeed.text + ", aesthetic " + garage.bikeAsthetic.text);
		GameObject model = garage.bikeList[type];
		// Prints one entry per part group, each the group's first active child as Active finds it.
		Say("garage", "  parts: " + string.Join(", ", new[] { "Cages", "Exhaust", "Subcages", "12sbar", "Frames" }
			.Select(g => Active(garage.getChildGameObject(model, g)))) + "; frame colour " + garage.getChildGameObject(model, "Body_mesh")
			.GetComponent<Renderer>().sharedMaterials[type == 2 ? 5 : 7].color);
	}

	static void Preview(GarageController garage, string what)
	{
		Say("garage", "preview " + what + ": price " + garage.priceText.text + ", caption " + garage.installButtonText.text
			+ ", purchase bar " + (garage.purchaseBar.activeSelf ? "shown" : "hidden"));
	}

	/// <summary>
	/// The first press either asks for confirmation, shown by the caption "ACCEPT INSTALL", or ends
	/// the method with whatever caption and notice it produced. notiMsg is cleared after each
	/// print, so the next print shows only a notice raised since then.
	/// </summary>
	static void Install(GarageController garage)
	{
		garage.InsallButton();
		Say("garage", "install pressed: caption " + garage.installButtonText.text + (CheckNotification.notiMsg != "" ? ", notice \"" + CheckNotification.notiMsg + "\"" : ""));
		CheckNotification.notiMsg = "";
		if (garage.installButtonText.text != "ACCEPT INSTALL") return;
		garage.InsallButton();
		// ToMainMenu comes straight after the confirming press, before any frame, and the server's
		// answer is read only after the Host.Frame below. The notice printed in between comes from
		// these two presses.
		garage.ToMainMenu();
		Say("garage", "sent to the server; leaving now: \"" + CheckNotification.notiMsg + "\"");
		CheckNotification.notiMsg = "";
		Host.Frame();
		Say("garage", "server replied: caption " + garage.installButtonText.text + ", price " + garage.priceText.text + ", cash " + garage.cashText.text);
	}

	static void Garage()
	{
		Load("Garage");
		GarageController garage = GameObject.Find("GarageController").GetComponent<GarageController>();
		// The unlock buttons are found even while UpDown is inactive (the true argument). Scenes
		// makes each one non-interactable, so only those the garage has since enabled are listed.
		Say("garage", "cash " + garage.cashText.text + ", coupons " + garage.couponText.text + ", unlocked buttons: "
			+ string.Join(", ", garage.upDown.GetComponentsInChildren<Button>(true).Where(b => b.interactable).Select(b => b.name)));
		ShowBike(garage);

		// Each part change below follows the same order: open a menu, pick a part slot, choose the
		// part, preview price and caption, then Install.
		garage.ExtraSelect();
		garage.ExtraPartsSelect(0);
		garage.changeCage(1);
		Preview(garage, "cage 1 (Cage_1 shown: " + garage.getChildGameObject(garage.bikeList[0], "Cage_1").activeSelf + ")");
		Install(garage);
		// Comparing garage.bikeObj.cageNo with the first owned bike's cageNo shows whether the
		// install also reached the profile's list.
		Say("garage", "bike #1 cage now " + garage.bikeObj.cageNo + " (in the owned list: " + MainmenuManager.bikePurchaseList[0].cageNo + ")");

		garage.PaintSelect();
		garage.PaintPartsSelect(0);
		garage.ColorPicker(new Color(0, 0.4f, 1));
		Preview(garage, "frame paint");
		Install(garage);
		Say("garage", "bike #1 frame colour now " + garage.bikeObj.frameClr);

		garage.EngineSelect();
		garage.EnginPartsSelect(1);
		// Scenes.Garage creates AIT4 as a locked button, so this preview shows the price and
		// caption the garage gives that part.
		garage.AirIntakeSelect(4);
		Preview(garage, "air intake 4 (turbo)");
		Install(garage);

		garage.BikeSelect();
		// Three presses of Next: the first two show the following bikes, and the third checks what
		// happens at the end of the owned list.
		garage.BikeSelectNext();
		ShowBike(garage);
		garage.BikeSelectNext();
		ShowBike(garage);
		garage.BikeSelectNext();
		Say("garage", "next at the last bike: still bike #" + garage.bikeNoText.text);
		Say("garage", "service light on: " + garage.servicenow.enabled);
		// The loop steps a frame roughly every 100 ms of real time until the service timer has
		// appeared and then gone inactive. shown starts empty, so the loop cannot stop before the
		// timer's first text is printed; each new text is printed once.
		garage.Service(2);
		for (string shown = ""; garage.serviceTimertext.gameObject.activeSelf || shown == ""; Thread.Sleep(100))
		{
			Host.Frame();
			if (garage.serviceTimertext.text != shown && garage.serviceTimertext.gameObject.activeSelf)
				Say("garage", "service: " + (shown = garage.serviceTimertext.text) + " left");
		}
		Say("garage", "serviced: wear " + garage.bikeObj.bikeHealth + ", health " + garage.bikeHealth.text);

		garage.BuyCoinButton();
		Say("garage", "coin panel open: " + garage.buyCoinPanel.activeSelf);
		// Escape is pressed while the coin panel is open, and the panel state and cash are read
		// one frame later.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Say("garage", "Escape: coin panel open " + garage.buyCoinPanel.activeSelf + ", cash " + garage.cashText.text);
		garage.ToMainMenu();
		Host.Frame();
		// LoderClass.bikeObj and the storyModeBike preference are read after leaving, to show
		// which bike the garage left selected.
		Say("garage", "left for " + Host.ActiveScene + " with bike #" + LoderClass.bikeObj.bikeNo + " (storyModeBike " + PlayerPrefs.GetInt("storyModeBike") + ")");
	}

	/// <summary>
	/// Throws if no active object has the name, because GameObject.Find returns null then.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	/// <summary>
	/// Counts the HUD lights whose sprite is leds[1]. Scenes.Ride makes five lights, hence "/5";
	/// three lit prints "3/5 lights".
	/// </summary>
	static string Lights(Motorcycle_Controller mc) { return mc.tlights.Count(l => l.sprite == mc.leds[1]) + "/5 lights"; }

	static void Ride()
	{
		MainmenuManager.gameMode = GameMode.career;
		Load("Ride");
		// The extra frame comes before RidePhysics is built, because RidePhysics looks for the
		// controller under MCParent and Scenes.Ride creates that controller inactive.
		Host.Frame();
		RidePhysics ride = new RidePhysics();
		Motorcycle_Controller mc = ride.controller;
		BikeObject bike = LoderClass.bikeObj;
		Say("ride", "career run (mode 10) on bike #" + bike.bikeNo + " (" + ride.bike.name + "), speed cap " + bike.speedCap + ", wear " + bike.bikeHealth + ", start x " + ride.X);
		mc.ThrottleButtonPressed();
		// Four half-second steps with the throttle held, printing the lit lights, the rear wheel's
		// speed and the speed bar after each step.
		for (int i = 0; i < 4; i++)
		{
			ride.Run(0.5f);
			Say("ride", "throttle: " + Lights(mc) + ", speed " + ride.Speed.ToString("0.0") + " m/s, speed bar " + GameObject.Find("speedFill").GetComponent<Image>().fillAmount.ToString("0.00"));
		}
		ride.Run(4);
		Say("ride", "capped at " + ride.Speed.ToString("0.0") + " m/s (speedCap/10), speed light " + (GameObject.Find("speed_icon").GetComponent<Animator>().enabled ? "on" : "off") + ", x " + ride.X.ToString("0"));

		ride.Wheelie();
		ride.Run(0.8f);
		Say("ride", "wheelie: trick " + mc.playerAnimator.GetInteger("TrickNo") + ", running score " + Text("TempScore"));
		mc.ActionTwoPressed();
		ride.Run(1);
		Say("ride", "trick button 2: trick " + mc.playerAnimator.GetInteger("TrickNo") + ", running score " + Text("TempScore"));
		mc.ActionOnePressed();
		ride.Run(1);
		Say("ride", "trick button 1: trick " + mc.playerAnimator.GetInteger("TrickNo") + ", combo image " + mc.comboShowUi.sprite.name + " shown " + mc.comboShowUi.enabled + ", running score " + Text("TempScore"));
		mc.ActionOneReleased();
		ride.Run(1);
		Say("ride", "released: trick " + mc.playerAnimator.GetInteger("TrickNo") + ", running score " + Text("TempScore"));
		// Setting angle back to 0 lowers the front wheel in the next physics step, since
		// RidePhysics.Step lifts it only between 10 and 180 degrees. That drop is the landing.
		ride.angle = 0;
		ride.Run(0.2f);
		Say("ride", "landed: score " + Text("ScoreText") + " (running " + Text("TempScore") + ")");

		mc.ThrottleButtonReleased();
		// IntoStoppie sets angle to 340, which is above the 250 that RidePhysics.Step treats as a
		// stoppie, so the rear wheel stays lifted to 1 from here on.
		ride.IntoStoppie();
		ride.Run(1);
		Say("ride", "stoppie: trick " + mc.playerAnimator.GetInteger("TrickNo") + ", \"" + Text("stoppieText") + "\"");
		ride.Run(0.5f);
		Say("ride", "stoppie: \"" + Text("stoppieText") + "\"");
		// Undoes IntoStoppie's forward lean, then releases the front brake and levels the body to
		// end the stoppie.
		Host.Tilt(0);
		mc.FrontBreakButtonReleased();
		ride.angle = 0;
		ride.Run(0.2f);
		Say("ride", "landed: longest stoppie " + Text("longStoppieText") + ", score " + Text("ScoreText") + ", x " + ride.X.ToString("0"));

		// The rider's trigger touching the ground object is the crash; the next line reads
		// control, ragdoll, wear, the health bar and the restart point.
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		ride.Run(0.1f);
		Say("ride", "crash: control " + Motorcycle_Controller.isControllable + ", ragdoll " + !mc.playerAnimator.enabled + ", wear " + bike.bikeHealth
			+ " (health bar " + GameObject.Find("healthFill").GetComponent<Image>().fillAmount + "), restart point x " + BodyTrigger.checkPointFineshed);
		Host.Tap();
		ride.Run(0.1f);
		Host.Frame();
		// A new RidePhysics is built after the tap so that it finds the controller and bike again
		// and takes over Host.PhysicsStep. The old one still points at the objects it found
		// earlier.
		ride = new RidePhysics();
		mc = ride.controller;
		Say("ride", "tap: the ride restarts at x " + ride.X.ToString("0") + ", score " + Text("ScoreText"));
		mc.ThrottleButtonPressed();
		// from holds the restart point as it was at the start, and the ride goes on in half-second
		// steps until a checkpoint changes it. Scenes.Ride places the checkpoints at local x 100,
		// 200, 300 and 400.
		for (float from = BodyTrigger.checkPointFineshed; BodyTrigger.checkPointFineshed == from; ) ride.Run(0.5f);
		Say("ride", "checkpoint reached: the next ride would start at x " + BodyTrigger.checkPointFineshed);
		ride.Wheelie();
		mc.ActionFourPressed();
		ride.Run(1);
		Say("ride", "wheelie with trick " + mc.playerAnimator.GetInteger("TrickNo") + ", running score " + Text("TempScore"));
		mc.ActionFourReleased();
		ride.Run(0.6f);
		ride.angle = 0;
		while (!BodyTrigger.finish) ride.Run(0.5f);
		Say("ride", "finish reached at x " + ride.X.ToString("0")
			+ ": finish screen " + GameObject.Find("Canvas").transform.Find("FinishUI").gameObject.activeSelf + ", ride screen "
			+ GameObject.Find("Canvas").transform.Find("MainUI").gameObject.activeSelf + ", control " + Motorcycle_Controller.isControllable);
	}

	/// <summary>
	/// Converting Color to Color32 scales each channel from 0..1 to 0..255, and alpha is dropped.
	/// Color(0, 0.4f, 1) gives 0, 102, 255, printed as "0066FF".
	/// </summary>
	static string Hex(Color color) { Color32 c = color; return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2"); }

	/// <summary>The bike the loader shows: the active model, its cage and its frame colour.</summary>
	static string Shown(LoderClass loader)
	{
		// Anything other than exactly one active model is reported as a count instead, e.g. "0
		// models shown" or "2 models shown".
		GameObject[] shown = loader.bikeList.Where(b => b.activeSelf).ToArray();
		if (shown.Length != 1) return shown.Length + " models shown";
		GameObject model = shown[0];
		// The frame colour slot follows the model name: "R6 bike" uses material 5 and the others
		// material 7. This matches ShowBike's type 2 rule, because Scenes.BikeTypes[2] is "R6".
		return model.name + ", " + Active(loader.getChildGameObject(model, "Cages")) + ", frame #"
			+ Hex(loader.getChildGameObject(model, "Body_mesh").GetComponent<Renderer>().sharedMaterials[model.name.StartsWith("R6") ? 5 : 7].color);
	}

	static void Menu()
	{
		// No scene is loaded here: the Loader comes from whichever scene the sign-in flow ended
		// on, so this must run after SignIn.
		LoderClass loader = GameObject.Find("Loader").GetComponent<LoderClass>();
		Say("menu", "bike on the stage: " + Shown(loader));
		// Up is pressed three times and down once, printing the quick-bike slot and the shown
		// model after each press.
		for (int i = 0; i < 3; i++)
		{
			loader.UpQuickBike();
			Say("menu", "quick bikes, up: slot " + MainmenuManager.bikeSelected + " - " + Shown(loader));
		}
		loader.DownQuickBike();
		Say("menu", "quick bikes, down: slot " + MainmenuManager.bikeSelected + " - " + Shown(loader));
		loader.ShopBike(5);
		Say("menu", "shop bike 5 (challenger 2's): " + Shown(loader));
		loader.MultiPanelBikes();
		Say("menu", "my bikes: #" + LoderClass.bikeObj.bikeNo + " - " + Shown(loader));
		for (int i = 0; i < 3; i++)
		{
			loader.UpMyBike();
			Say("menu", "my bikes, up: #" + LoderClass.bikeObj.bikeNo + " - " + Shown(loader));
		}
		loader.DownMyBike();
		loader.DownMyBike();
		Say("menu", "my bikes, down twice: #" + LoderClass.bikeObj.bikeNo + " - " + Shown(loader));
		loader.PaintPartsSelect(0);
		loader.ColorPicker(new Color(0, 0.4f, 1));
		Say("menu", "frame painted: " + Shown(loader));
		MainmenuManager.multiplayerMode = 1;
		// With multiplayerMode set to 1, LoderClass.bikeObj is read after MultiDataCall and one
		// frame as the opponent's bike, together with the opponent and own render cameras.
		loader.MultiDataCall();
		Host.Frame();
		Say("menu", "opponent (longest stoppie): bike #" + LoderClass.bikeObj.bikeNo + " - " + Shown(loader) + "; opponent camera " + loader.oppCam.activeSelf
			+ ", own render camera " + loader.rendCam.activeSelf);
		// Puts the story-mode bike from the owned list back into LoderClass.bikeObj, which the
		// later scenarios read.
		LoderClass.bikeObj = MainmenuManager.bikePurchaseList[MainmenuManager.storyModeBike];
	}

	static void RidesPerMode()
	{
		// Modes 0, 10 and 14 each load the Ride scene. Outfit, helmet and start x come from the
		// model at LoderClass.bikeObj.bikeTypeNo, and the loop leaves the mode 14 scene loaded for
		// the checks after it.
		foreach (int mode in new[] { 0, 10, 14 })
		{
			MainmenuManager.gameMode = mode;
			Load("Ride");
			LoderClass loader = GameObject.Find("Loader").GetComponent<LoderClass>();
			GameObject player = loader.getChildGameObject(loader.bikeList[LoderClass.bikeObj.bikeTypeNo], "Player");
			Say("loader", "mode " + mode + ": bike #" + LoderClass.bikeObj.bikeNo + " " + Shown(loader) + ", speed " + LoderClass.bikeObj.bikeSpeed
				+ "; outfit " + loader.getChildGameObject(player, "PlayerTexture").GetComponent<Renderer>().sharedMaterial.mainTexture.name
				+ ", helmet " + loader.getChildGameObject(player, "HelmetFF").GetComponent<Renderer>().sharedMaterial.mainTexture.name
				+ "; starts at x " + player.transform.position.x);
		}
		Say("loader", "mode 14: intro camera " + GameObject.Find("Loader").GetComponent<LoderClass>().introCam.activeSelf + ", rider's trigger "
			+ (GameObject.Find("BodyTrigger") != null) + ", replay " + GameObject.Find("Body").GetComponent<ReadRecorder>().enabled);
		// Five seconds of frames pass before the intro camera and the replay are read again.
		Host.Run(5);
		Say("loader", "mode 14 after 5 s: intro camera " + GameObject.Find("Loader").GetComponent<LoderClass>().introCam.activeSelf + ", replay "
			+ GameObject.Find("Body").GetComponent<ReadRecorder>().enabled);
		// The mode goes back to career for the scenarios that follow.
		MainmenuManager.gameMode = GameMode.career;
	}

	/// <summary>
	/// Found again on each use, because each Load replaces the scene and a kept reference would
	/// belong to the previous one.
	/// </summary>
	static GamePlayManager Screen { get { return GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>(); } }

	static string Profile()
	{
		return "cash " + MainmenuManager.cash + ", runs " + StoryModeScript.runNo + ", XP level " + MainmenuManager.xpLevel + " (" + MainmenuManager.xpPoint
			+ " points), challenges won " + MainmenuManager.chalengeComplete;
	}

	/// <summary>The continue button: the run's upload and the screen's way on, then frames until a scene loads.</summary>
	static void Continue(System.Action upload)
	{
		// The scene and the ad counter are noted before the continue, so a scene change and a
		// newly shown ad can be detected afterwards.
		string scene = Host.ActiveScene;
		int ads = UnityEngine.Advertisements.Advertisement.shown;
		upload();
		Screen.ContinueStory();
		// Steps at most ten frames, stopping at the first one where the active scene differs. If
		// no scene loads in that time, the report shows the old scene.
		for (int i = 0; i < 10 && Host.ActiveScene == scene; i++) Host.Frame();
		Say("results", "after continue: " + Profile() + "; scene " + Host.ActiveScene + " (story page " + MainmenuManager.willBackToStory
			+ ", stoppie page " + MainmenuManager.willBackToStoppiePage + ")");
		// Both page flags are cleared after the print, so the next continue's report shows only
		// what that continue set.
		MainmenuManager.willBackToStory = MainmenuManager.willBackToStoppiePage = false;
		if (UnityEngine.Advertisements.Advertisement.shown > ads) Say("ads", "an ad was shown after this continue (continues are counted to 3)");
	}

	static void Results()
	{
		Host.Frame();
		Say("results", "finish screen: total " + Text("TottalScoreText") + ", best combo " + Text("BestComboText") + ", longest stoppie "
			+ Text("LongestStoppieText") + ", reward " + Text("Reward") + ", XP bar " + GameObject.Find("XpProgress_Finish").GetComponent<Image>().fillAmount.ToString("0.00"));
		Motorcycle_Controller mc = GameObject.Find("MCParent").GetComponentInChildren<Motorcycle_Controller>();
		// mc.ContinueAfterFinish is passed as the upload step, which Continue runs before
		// ContinueStory.
		Continue(mc.ContinueAfterFinish);
	}

	static void StoppieChallenge()
	{
		// Mode 12 loads the ride as the stoppie challenge; the printout reads the tutorial, the
		// record, the gyro fill and whether the score board exists.
		MainmenuManager.gameMode = 12;
		Load("Ride");
		Host.Frame();
		GamePlayManager screen = Screen;
		Say("stoppie", "stoppie challenge: tutorial " + screen.stoppi_tutorial.activeSelf + ", record " + Text("longStoppieText") + ", gyro "
			+ GameObject.Find("gyroFill").GetComponent<Image>().fillAmount + ", score board " + (GameObject.Find("score_board") != null));
		screen.DontShowStoppieTut();
		CountDown countdown = screen.countdown.GetComponent<CountDown>();
		// Four countdown steps, printing the number after each one and whether the countdown is
		// still shown.
		for (int i = 0; i < 4; i++)
		{
			countdown.NextNumber();
			Say("stoppie", "countdown: \"" + countdown.countdown.text + "\" shown " + screen.countdown.activeSelf);
		}
		RidePhysics ride = new RidePhysics();
		Motorcycle_Controller mc = ride.controller;
		mc.ThrottleButtonPressed();
		// Four seconds of throttle, then a 1.5 s stoppie; the tilt and angle are levelled before
		// the landing step.
		ride.Run(4);
		mc.ThrottleButtonReleased();
		ride.IntoStoppie();
		ride.Run(1.5f);
		Host.Tilt(0);
		ride.angle = 0;
		ride.Run(0.2f);
		// Social.scores is indexed by the longest-stoppie leaderboard id, so this shows the score
		// reported to that board.
		Say("stoppie", "landed: run over " + BodyTrigger.finish + "; " + Text("TottalScoreLabel") + " " + Text("TottalScoreText") + ", reward " + Text("Reward")
			+ "; leaderboard " + LeaderBoardResourses.leaderboard_longeststoppie + " got " + Social.scores[LeaderBoardResourses.leaderboard_longeststoppie]
			+ ", shown " + Social.leaderboardShown + " time(s)");
		Continue(mc.ContinueAfterFinish);
		// Printed after Continue, so it shows the record that the continue left in
		// MainmenuManager.
		Say("stoppie", "the record is now " + MainmenuManager.challengeLongestStoppie);
	}

	static void CrashChallenge()
	{
		MainmenuManager.gameMode = 13;
		Load("Ride");
		Host.Frame();
		GamePlayManager screen = Screen;
		Say("crash", "crash challenge: tutorial " + screen.crash_tutorial.activeSelf + ", challenge panel " + screen.crashChallengeObj.activeSelf
			+ ", stoppie board " + (GameObject.Find("stoppie_bord") != null) + ", rider's trigger " + (GameObject.Find("BodyTrigger") != null));
		screen.HideCrashTurt();
		RidePhysics ride = new RidePhysics();
		ride.controller.ThrottleButtonPressed();
		ride.Run(3);
		GameObject ground = GameObject.Find("Ground");
		// The front wheel hits twice. Scenes.RideBike marks the wheels as parts that count only
		// once the bike is down, so the first wheel contact comes before the limbs crash the bike
		// and the second comes after. The crash points printed after each hit show the difference.
		foreach (string part in new[] { "FrontWheel", "Head", "Arms", "FrontWheel", "Legs" })
		{
			// The part is found by name among all transforms of the bike, and First throws if none
			// matches. Head, Arms and Legs are the limbs that Scenes.Rider creates.
			Host.Contact(ride.bike.GetComponentsInChildren<Transform>().First(t => t.name == part).gameObject, ground);
			Say("crash", part + " hits the ground: crashed " + Motorcycle_Controller.crash + ", crash points " + CrashColliders.crashPoints);
		}
		ride.Run(0.1f);
		// GameObject.Find returns only active objects, and Scenes.Ride creates CrashResult
		// inactive, so this prints false until the result shows. The loop below slides the bike on
		// in 0.1 s steps until then.
		Say("crash", "sliding at " + ride.Speed.ToString("0.0") + " m/s: result shown " + (GameObject.Find("CrashResult") != null));
		while (!GameObject.Find("CrashResult")) ride.Run(0.1f);
		Say("crash", "the bike has stopped: points " + Text("CrashPoints") + ", reward " + Text("CrashReward") + ", cash shown as " + MainmenuManager.cash);
		CrashChallengerScript crash = screen.crashChallengeObj.GetComponent<CrashChallengerScript>();
		Continue(crash.ContinueAfterFinish);
	}

	static void TimedRun()
	{
		// Mode 11 is the timed run against the challenger numbered by chalengeComplete.
		MainmenuManager.gameMode = 11;
		Load("Ride");
		Host.Frame();
		RidePhysics ride = new RidePhysics();
		Say("timed", "challenger run against challenger " + MainmenuManager.chalengeComplete + " (score to beat " + MainmenuManager.challengerScore
			+ "): timer " + Text("Timer") + ", map " + (GameObject.Find("MapBg") != null));
		ride.controller.ThrottleButtonPressed();
		ride.Run(10);
		ride.controller.ThrottleButtonReleased();
		// After ten seconds of throttle, BreakFunction(true) applies the brake and the bike runs
		// twenty more seconds.
		ride.controller.BreakFunction(true);
		ride.Run(20);
		Say("timed", "stopped at x " + ride.X.ToString("0") + ": timer " + Text("Timer") + ", score " + Text("ScoreText"));
		// After the first Escape, one second of frames passes before time scale, timer, pause menu
		// and grayscale are read. After the second Escape they are read again after one frame.
		Host.Press(KeyCode.Escape);
		Host.Run(1);
		Say("timed", "Escape: time scale " + Time.timeScale + ", timer " + Text("Timer") + ", pause menu " + Screen.pauseUI.activeSelf + ", grayscale "
			+ Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Say("timed", "Escape: time scale " + Time.timeScale + ", pause menu " + Screen.pauseUI.activeSelf + ", grayscale " + Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled);
		while (!BodyTrigger.finish) ride.Run(1);
		Host.Frame();
		Say("timed", "time is up (" + TimerScript.timeLeft + " s left): total " + Text("TottalScoreText") + ", victory " + ride.controller.victory.activeSelf);
		Continue(ride.controller.ContinueAfterFinish);
	}

	static void Recording(GameServer server)
	{
		MainmenuManager.gameMode = GameMode.career;
		Load("Ride");
		RidePhysics ride = new RidePhysics();
		Motorcycle_Controller mc = ride.controller;
		// The JsonRecorder sits on the bike's body. Its speedForrec is the sampling interval
		// printed below, and it is used later to turn a sample index into seconds.
		JsonRecorder recorder = mc.body.GetComponent<JsonRecorder>();
		float started = Time.time;
		recorder.recordButtonPressed();
		Say("record", "recording every " + recorder.speedForrec + " s from x " + ride.X.ToString("0"));
		mc.ThrottleButtonPressed();
		ride.Run(3);
		ride.Wheelie();
		ride.Run(0.3f);
		mc.ActionTwoPressed();
		ride.Run(1);
		mc.ActionOnePressed();
		ride.Run(1);
		mc.ActionOneReleased();
		ride.Run(1);
		ride.angle = 0;
		ride.Run(1);
		mc.ThrottleButtonReleased();
		mc.BreakFunction(true);
		while (server.LastRide == "[[],[]]") ride.Run(1);
		// upload[0] holds the trick events and upload[1] the samples, at ten entries per sample.
		JArray upload = JArray.Parse(server.LastRide), samples = (JArray)upload[1];
		float at = 0;
		string changes = "";
		foreach (JToken e in upload[0])
		{
			// Each event's "time" is added to at, so it counts as the time since the previous
			// event. A trick is appended only when it differs from the last one appended: times
			// 0.5, 0.2, 0.3 with tricks A, A, B give ", 0.50 s: A, 1.00 s: B".
			at += (float)e["time"];
			if (!changes.EndsWith(" " + e["recordFun"])) changes += ", " + at.ToString("0.00") + " s: " + e["recordFun"];
		}
		// samples.Count / 10 is integer division. changes.Substring(2) drops the leading ", " and
		// needs at least one event.
		Say("record", "uploaded " + (Time.time - started).ToString("0") + " s later: " + samples.Count / 10 + " samples of 5 positions and 5 rotations, "
			+ ((JArray)upload[0]).Count + " trick events (" + changes.Substring(2) + ")");

		// The quickMulti mode loads the ride with the replay bike. The printout counts the
		// rigidbodies left under the body's parent and checks whether the controller object
		// exists.
		MainmenuManager.gameMode = GameMode.quickMulti;
		Load("Ride");
		GameObject body = GameObject.Find("Body");
		Say("replay", "replay bike: rigidbodies left " + body.transform.parent.GetComponentsInChildren<Rigidbody>().Length + " (the ragdoll), controller "
			+ (GameObject.Find("MotorcycleController") != null) + ", body at " + body.transform.position);
		Animator rider = body.GetComponentInChildren<Animator>();
		int trick = rider.GetInteger("TrickNo");
		float start = Time.time;
		// Steps 3100 frames. Every TrickNo change is printed with its time, and at frames 100,
		// 200, 300 and 400 the body position is matched to a recorded sample.
		for (int frame = 1; frame <= 3100; frame++)
		{
			Host.Frame();
			float t = Time.time - start;
			if (rider.GetInteger("TrickNo") != trick)
				Say("replay", t.ToString("0.00") + " s: trick " + (trick = rider.GetInteger("TrickNo")));
			if (frame % 100 == 0 && frame <= 400)
			{
				// The match compares formatted Vector3 text, the body position against each
				// sample's first entry, so it holds only to Vector3.ToString's precision; First
				// throws if nothing matches. Sample index times speedForrec gives its time: sample
				// 20 at a 0.1 s interval is 2.00 s.
				int sample = Enumerable.Range(0, samples.Count / 10).First(i => ToVector(samples[i * 10]) == body.transform.position.ToString());
				Say("replay", t.ToString("0.00") + " s: body at " + body.transform.position + " = recorded sample " + sample + " (" + (sample * recorder.speedForrec).ToString("0.00") + " s)");
			}
		}
		// samples.Count - 10 is the start of the last ten-entry block, whose first entry is that
		// sample's body position.
		Say("replay", "after the data ends the body stays at " + body.transform.position + ", the last sample " + ToVector(samples[samples.Count - 10]));
	}

	/// <summary>
	/// Formats a recorded {x, y, z} object the same way a Vector3 is formatted, so it can be
	/// compared as text with a transform's position.
	/// </summary>
	static string ToVector(JToken v) { return new Vector3((float)v["x"], (float)v["y"], (float)v["z"]).ToString(); }

	static void SceneButtons()
	{
		MainmenuManager.gameMode = 0;
		Load("Ride");
		scenemanger buttons = Screen.finishUI.GetComponentInChildren<scenemanger>(true);
		// Time.timeScale is set to 0 before Restart, so the printout shows whether a restart sets
		// it back.
		Time.timeScale = 0;
		buttons.Restart();
		Host.Frame();
		Say("buttons", "restart: scene " + Host.ActiveScene + ", time scale " + Time.timeScale + ", score " + Motorcycle_Controller.score);
		Load("Ride");
		// The scene is loaded again before the quit button is pressed, and Host.QuitCalled shows
		// whether the game asked to quit.
		Screen.finishUI.GetComponentInChildren<scenemanger>(true).Quite();
		Say("buttons", "quit asked: " + Host.QuitCalled);
	}

	static void MusicAndAds()
	{
		// The BGMusic source that Scenes.Start creates is found once, and the same reference is
		// read after every load below.
		AudioSource music = GameObject.Find("BGMusic").GetComponent<AudioSource>();
		foreach (string scene in new[] { "Ride", "Garage", "CutScene" })
		{
			Load(scene);
			GameObject playlist = GameObject.Find("PlayList");
			// Only the Ride scene creates PlayList. Elsewhere playlist is null, and Unity's bool
			// conversion of the object makes those scenes print "none".
			Say("music", scene + " (build index " + SceneManager.GetActiveScene().buildIndex + "): song \"" + music.clip.name + "\", image "
				+ (playlist && playlist.transform.GetChild(0).gameObject.activeSelf ? playlist.transform.GetChild(0).GetComponent<Image>().sprite.name : "none") + ", muted " + music.mute);
			if (scene == "Ride")
			{
				float start = Time.time;
				// Frames are stepped until the clip changes; the wait in game seconds is then
				// printed with the new song and its cover.
				for (AudioClip song = music.clip; music.clip == song; ) Host.Frame();
				Say("music", (Time.time - start).ToString("0.0") + " s later the next song: \"" + music.clip.name + "\" (" + music.clip.length + " s), image "
					+ playlist.transform.GetChild(0).GetComponent<Image>().sprite.name);
			}
		}
		// Counts the BgMusicController instances left after all the loads.
		Say("music", "one music player across the loads: " + UnityEngine.Object.FindObjectsOfType(typeof(BgMusicController)).Length);

		// With adRemoved set, three continues are made in freshly loaded mode 0 rides. The
		// printout gives AdManager.refreshAdCount and the number of ads shown during them.
		MainmenuManager.adRemoved = 1;
		int shown = UnityEngine.Advertisements.Advertisement.shown;
		for (int i = 0; i < 3; i++)
		{
			MainmenuManager.gameMode = 0;
			Load("Ride");
			Screen.ContinueStory();
			Host.Frames(2);
		}
		Say("ads", "ads removed: 3 more continues (count " + AdManager.refreshAdCount + "), ads shown " + (UnityEngine.Advertisements.Advertisement.shown - shown));
	}

	static void GuiDemo()
	{
		Load("GA FREE - Demo00");
		GameObject panel = GameObject.Find("Panel (Middle Center)");
		Say("gui demo", "panel moved in: shown " + panel.activeSelf + " (moves asked: " + string.Join(", ", GUIAnimSystemFREE.Instance.moves) + ")");
		// After three seconds, and again after another 0.6 s, the panel, the moves asked and the
		// active scene are read.
		Host.Run(3);
		Say("gui demo", "after 3 s: panel shown " + panel.activeSelf + " (moves asked: " + string.Join(", ", GUIAnimSystemFREE.Instance.moves) + "), scene " + Host.ActiveScene);
		Host.Run(0.6f);
		Say("gui demo", "half a second later: scene " + Host.ActiveScene);
	}

	static void TestBike()
	{
		Load("TestBike");
		TestSaveBike test = GameObject.Find("TestSaveBike").GetComponent<TestSaveBike>();
		// changeBike(1) picks the second test bike, and both fairing levels are applied to it.
		// Each printout lists every leaf object under that bike, inactive ones included, marked on
		// or off.
		test.changeBike(1);
		foreach (int level in new[] { 2, 4 })
		{
			test.changeFairing(level);
			Say("test bike", "fairing level " + level + " on " + test.bikeList[1].name + ": " + string.Join(", ", test.bikeList[1].GetComponentsInChildren<Transform>(true)
				.Where(t => t.childCount == 0).Select(t => t.name + (t.gameObject.activeSelf ? " on" : " off"))));
		}
		test.SaveBike();
		// Reads the saved file from Application.persistentDataPath under SaveLoad.fileName.
		// Substring(0, 80) prints its first 80 characters and needs a file at least that long.
		Say("test bike", "saved " + SaveLoad.fileName + ": " + System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, SaveLoad.fileName)).Substring(0, 80) + "...");
	}
}
