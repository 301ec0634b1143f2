/*
 * Tests the controls of Motorcycle_Controller during a ride: throttle, brakes, stoppie, trick
 * buttons and keys, combos, scraping, crash wear, checkpoints, restart per mode and the tutorial.
 * Ride stores the RidePhysics helper and its controller in fields that Trick and Lights read, so
 * each test calls Ride before using them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RideTests : GameTest
{
	RidePhysics ride;
	Motorcycle_Controller mc;

	void Ride(int mode)
	{
		ride = StartRide(mode);
		mc = ride.controller;
	}

	/// <summary>
	/// The animator's TrickNo: the tests see -1 on the ground, 0 in a wheelie, 6 in a stoppie and
	/// other numbers for tricks.
	/// </summary>
	int Trick { get { return mc.playerAnimator.GetInteger("TrickNo"); } }
	/// <summary>
	/// Counts lights in tlights showing the sprite leds[1]; half a second of throttle lights 3, top
	/// speed lights 5.
	/// </summary>
	int Lights { get { return mc.tlights.Count(l => l.sprite == mc.leds[1]); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }


	[Fact]
	public void ThrottleBrakesSpeedCapAndStoppie()
	{
		Ride(0);
		mc.ThrottleButtonPressed();
		ride.Run(0.5f);
		Assert.Equal(3, Lights);
		ride.Run(6);
		Assert.Equal(5, Lights);
		// Six more seconds of throttle reach the speed cap of 20.
		Assert.Equal(20, ride.Speed);
		Assert.True(GameObject.Find("speed_icon").GetComponent<Animator>().enabled);

		mc.ThrottleButtonReleased();
		ride.IntoStoppie();
		ride.Run(1);
		Assert.Equal(6, Trick);
		// The stoppie distance is read from the text after its label; one second near 20 gives 18
		// to 20, and after landing longStoppieText holds it, or one more, while stoppieText
		// clears.
		int distance = int.Parse(Text("stoppieText").Replace("Stoppie distance :", ""));
		Assert.InRange(distance, 18, 20);
		Host.Tilt(0);
		mc.FrontBreakButtonReleased();
		ride.angle = 0;
		ride.Run(0.1f);
		Assert.InRange(int.Parse(Text("longStoppieText")), distance, distance + 1);
		Assert.Equal("", Text("stoppieText"));

		// The brake in a wheelie slows the rear wheel; on both wheels it locks it.
		ride.angle = 70;
		ride.Run(0.04f);
		float spin = mc.rearWheel.angularVelocity.z;
		mc.BreakFunction(true);
		ride.Run(0.06f);
		Assert.False(mc.rearWheel.freezeRotation);
		// The spin is negative, so the range means the brake cut it to a quarter of its size or
		// less while the wheel still turns.
		Assert.InRange(mc.rearWheel.angularVelocity.z, spin / 4, -0.1f);
		ride.angle = 0;
		ride.Run(0.1f);
		Assert.True(mc.rearWheel.freezeRotation);
		Assert.True(mc.brake_smoke.activeSelf);
		Assert.Equal(0, ride.Speed);
		Assert.Equal(0, Lights);

		// At a desk the Vertical axis is the throttle and the brake.
		mc.BreakFunction(false);
		// With forMobile off the Vertical axis drives the bike; one second of it lights 4, and
		// with particlOff set, braking to a stop shows no smoke.
		mc.forMobile = false;
		Host.Axis("Vertical", 1);
		ride.Run(1);
		Assert.Equal(4, Lights);
		Host.Axis("Vertical", -1);
		MainmenuManager.particlOff = true;
		ride.Run(0.1f);
		Assert.Equal(0, ride.Speed);
		Assert.False(mc.brake_smoke.activeSelf);
	}

	[Fact]
	public void TricksJoinIntoAComboThatMultipliesTheScore()
	{
		Ride(10);
		mc.ThrottleButtonPressed();
		ride.Run(3);
		ride.Wheelie();
		Assert.Equal(0, Trick);
		mc.ActionTwoPressed();
		ride.Run(1);
		Assert.Equal(2, Trick);
		// A quick release and the next trick: only the last release's half second ends the combo.
		mc.ActionTwoReleased();
		ride.Run(0.2f);
		mc.ActionOnePressed();
		ride.Run(0.1f);
		Assert.Equal(12, Trick);
		Assert.True(mc.comboShowUi.enabled);
		Assert.Equal(mc.comboImgs[1], mc.comboShowUi.sprite);
		mc.ActionOneReleased();
		// Still trick 12 0.4 seconds after the release, back to 0 by 0.6, so the combo ends half a
		// second after the last release.
		ride.Run(0.4f);
		Assert.Equal(12, Trick);
		ride.Run(0.2f);
		Assert.Equal(0, Trick);
		int running = int.Parse(Text("TempScore"));
		Assert.Equal("0", Text("ScoreText"));
		ride.angle = 0;
		ride.Run(0.06f);
		Assert.Equal(-1, Trick);
		int earned = int.Parse(Text("ScoreText"));
		// Landing the two-trick combo doubles the running score: earned lies between 2 × running
		// and 2 × (running + 30) and is even.
		Assert.InRange(earned, 2 * running, 2 * (running + 30));
		Assert.Equal(0, earned % 2);
	}

	[Fact]
	public void TrickGatesKeysScrapingAndHighChair()
	{
		Ride(10);
		// With no challenges done and run 0 no button starts a trick; two challenges allow
		// ActionTwo then ActionOne for trick 12, and run 3 makes two ActionTwo presses give trick
		// 4.
		MainmenuManager.chalengeComplete = 0;
		StoryModeScript.runNo = 0;
		mc.ThrottleButtonPressed();
		ride.Run(3);
		ride.Wheelie();
		mc.ActionTwoPressed();
		mc.ActionOnePressed();
		Assert.Equal(0, Trick);
		MainmenuManager.chalengeComplete = 2;
		mc.ActionTwoPressed();
		mc.ActionOnePressed();
		Assert.Equal(12, Trick);
		mc.ActionOnePressed();
		mc.ActionTwoPressed();
		mc.ActionTwoPressed();
		Assert.Equal(0, Trick);
		StoryModeScript.runNo = 3;
		mc.ActionTwoPressed();
		mc.ActionTwoPressed();
		Assert.Equal(4, Trick);

		// At a desk the keys do the same while the bike is in a wheelie.
		mc.forMobile = false;
		Host.Axis("Vertical", 1);
		// With Vertical held, the L key gives trick 2 in the wheelie, and 0.6 seconds after its
		// release the trick is back to 0.
		Host.Press(KeyCode.L);
		ride.Run(0.02f);
		Assert.Equal(2, Trick);
		Host.Release(KeyCode.L);
		ride.Run(0.6f);
		Assert.Equal(0, Trick);

		// With 17 challenges done, the HighChairReached animation event leads to trick 18.
		MainmenuManager.chalengeComplete = 17;
		PlayerAnimatorEventSystem animationEvents = mc.Player.GetComponent<PlayerAnimatorEventSystem>();
		animationEvents.HighChairReached();
		ride.Run(0.04f);
		Assert.Equal(18, Trick);

		GameObject bar = ride.bike.GetComponentInChildren<SparkController>(true).gameObject, ground = GameObject.Find("Ground");
		// The spark bar scraping the ground: control is kept after the first two contacts and lost
		// on the third, which counts as a crash.
		for (int i = 0; i < 3; i++)
		{
			Host.Contact(bar, ground);
			ride.Run(0.04f);
			Assert.Equal(i < 2, Motorcycle_Controller.isControllable);
			Host.Separate(bar, ground);
		}
		Assert.True(Motorcycle_Controller.crash);
	}

	[Fact]
	public void CrashWearsTheOwnedBikeAndCheckpointsAndFinishEndTheRide()
	{
		Ride(10);
		// A career ride uses the first owned bike; it reaches the checkpoint at 100, and a crash
		// lets the rider fall, leaving the bike at 0.45 health, which the health bar shows.
		BikeObject bike = LoderClass.bikeObj;
		Assert.Same(MainmenuManager.bikePurchaseList[0], bike);
		mc.ThrottleButtonPressed();
		for (int i = 0; i < 40 && BodyTrigger.checkPointFineshed < 0; i++) ride.Run(0.5f);
		Assert.Equal(100, BodyTrigger.checkPointFineshed);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		ride.Run(0.04f);
		Assert.False(Motorcycle_Controller.isControllable);
		Assert.False(mc.playerAnimator.enabled);
		Assert.All(mc.Player.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.useGravity && r.detectCollisions));
		Assert.Equal(0.45f, bike.bikeHealth, 3);
		Assert.Equal(0.45f, GameObject.Find("healthFill").GetComponent<Image>().fillAmount, 3);

		// R restarts, and the new bike starts near x = 100, the checkpoint reached before.
		Host.Press(KeyCode.R);
		Host.Frames(2);
		ride = new RidePhysics();
		Assert.Equal(100, ride.X, 1);
		ride.controller.ThrottleButtonPressed();
		for (int i = 0; i < 80 && !BodyTrigger.finish; i++) ride.Run(0.5f);
		Assert.True(BodyTrigger.finish);
		Assert.True(GameObject.Find("FinishUI").activeSelf);
		Assert.Null(GameObject.Find("MainUI"));
		Assert.False(Motorcycle_Controller.isControllable);
		Assert.True(ride.controller.rearWheel.freezeRotation);
	}

	[Fact]
	public void WearOnlyOnAnOwnedBikeInCareerModes()
	{
		// On a rented bike the crash wears the loaded bike to 0 and leaves the owned bike at 0.2;
		// in mode 0 the loaded bike also reads 0 after a crash.
		MainmenuManager.rentedBike = 1;
		Ride(10);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		ride.Run(0.04f);
		Assert.Equal(0, LoderClass.bikeObj.bikeHealth);
		Assert.Equal(0.2f, MainmenuManager.bikePurchaseList[0].bikeHealth);

		MainmenuManager.rentedBike = 0;
		Ride(0);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		ride.Run(0.04f);
		Assert.True(Motorcycle_Controller.crashed);
		Assert.Equal(0, LoderClass.bikeObj.bikeHealth);
	}

	[Fact]
	public void RestartAfterACrashDependsOnTheMode()
	{
		// In mode 2 a tap after a crash keeps the same controller, while in mode 1 it ends the run
		// with the finish screen.
		Ride(2);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		Host.Tap();
		Host.Frames(3);
		Assert.Same(ride.controller, GameObject.Find("MCParent").GetComponentInChildren<Motorcycle_Controller>());

		Ride(1);
		Host.Contact(ride.trigger, GameObject.Find("Ground"));
		Host.Tap();
		Host.Frames(3);
		Assert.True(BodyTrigger.finish);
		Assert.True(GameObject.Find("FinishUI").activeSelf);

		// In a stoppie mode the run also ends after the first stoppie lands.
		Ride(1);
		BodyTrigger.stoppieModeCountr = 0;
		ride.controller.ThrottleButtonPressed();
		ride.Run(3);
		ride.IntoStoppie();
		ride.Run(1);
		Assert.False(BodyTrigger.finish);
		ride.angle = 0;
		Host.Tilt(0);
		ride.Run(0.1f);
		Assert.True(BodyTrigger.finish);
		Assert.True(Motorcycle_Controller.currentStoppieVal > 0);
	}

	[Fact]
	public void TutorialFollowsThePlayersInputs()
	{
		// Mode -1 runs the tutorial: after 1.1 seconds it asks for throttle, hides while speeding
		// up to 10, praises the first wheelie and then asks for a trick, which closes the panel.
		Ride(-1);
		GameObject panel = mc.tutorialPanel;
		ride.Run(1.1f);
		Assert.True(panel.activeSelf);
		Assert.Equal("Press the throttle button to attain speed", mc.tutorialText.text);
		Assert.True(mc.tutSubImages[0].activeSelf);
		mc.ThrottleButtonPressed();
		ride.Run(0.1f);
		Assert.False(panel.activeSelf);
		ride.Run(3);
		Assert.True(panel.activeSelf && mc.tutSubImages[1].activeSelf);
		Assert.Equal(10, ride.Speed);
		Host.Tilt(-1);
		ride.Run(0.2f);
		Assert.Equal("Well done you have done a wheelie", mc.tutorialText.text);
		Assert.False(mc.tutSubImages[1].activeSelf);
		Host.Tilt(0);
		ride.angle = 70;
		ride.Run(2);
		Assert.StartsWith("Try pressing", mc.tutorialText.text);
		Assert.True(panel.activeSelf && mc.tutSubImages[2].activeSelf);
		mc.ActionTwoPressed();
		Assert.False(panel.activeSelf);
		Assert.Equal(2, Trick);
	}
}
