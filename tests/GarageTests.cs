using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// Set by Open; the install tests read its stored profile back.
	/// </summary>
	StandIns.GameServer server;

	/// <summary>
	/// Runs a single frame after the load, not Load's two, before taking the controller by name.
	/// </summary>
	GarageController Open()
	{
		server = SignedIn();
		CheckNotification.notiMsg = "";
		UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
		Host.Frame();
		return GameObject.Find("GarageController").GetComponent<GarageController>();
	}

	/// <summary>
	/// Whether the named part is active on the model of the bike being shown, which is found in
	/// bikeList by bikeTypeNo.
	/// </summary>
	static bool Shown(GarageController garage, string part) { return garage.getChildGameObject(garage.bikeList[garage.bikeObj.bikeTypeNo], part).activeSelf; }

	[Fact]
	public void OpeningShowsTheOwnedBikeAndBrowsingStopsAtTheEnds()
	{
		// The garage changes this from 1 to 2 on opening, which is checked below.
		PlayerPrefs.SetInt("toGarage", 1);
		SignedIn();
		// Set before Open, so it is in place when bike 0 is first shown; it appears as the body
		// material's main colour when browsing back to this bike.
		MainmenuManager.bikePurchaseList[0].bodyWrapClr = "0066FFFF";
		GarageController garage = Open();
		Assert.Equal(new[] { "1", "80%", "160", "12" }, new[] { garage.bikeNoText.text, garage.bikeHealth.text, garage.bikeSpeed.text, garage.bikeAsthetic.text });
		Assert.Equal(new[] { true, false, false }, garage.bikeList.Select(b => b.activeSelf));
		Assert.True(Shown(garage, "Cage_2") && Shown(garage, "exhaust_1") && !Shown(garage, "Cage_1") && !Shown(garage, "exhaust_0"));
		// Material slot 7 of Body_mesh carries the frame colour.
		Assert.Equal((Color)new Color32(0xFF, 0x64, 0, 255), garage.getChildGameObject(garage.bikeList[0], "Body_mesh").GetComponent<Renderer>().sharedMaterials[7].color);
		Button[] unlock = garage.upDown.GetComponentsInChildren<Button>(true);
		// Only the first four unlock buttons are interactable, their names follow the first four
		// of StoryModeScript.unlockItemes in order, and none of them shows its Locked overlay.
		Assert.Equal(StoryModeScript.unlockItemes.Take(4), unlock.Where(b => b.interactable).Select(b => b.name));
		Assert.All(unlock.Take(4), b => Assert.False(b.transform.Find("Locked").gameObject.activeSelf));
		Assert.True(garage.getChildGameObject(garage.upDown, "MID FAIRING_PAINT").activeSelf);
		Assert.False(garage.getChildGameObject(garage.upDown, "FRAME").activeSelf);
		Assert.True(garage.extraParts.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("toGarage"));

		// A bike of the same model with no saved frame or body colour shows the materials' own colours.
		BikeObject plain = MainmenuManager.bikePurchaseList[1];
		// Both an empty string and the text "null" count as no saved colour, so both materials
		// show white, then take bike 0's colours again on the way back.
		plain.bikeTypeNo = 0;
		plain.frameClr = "";
		plain.bodyWrapsTexNo = 0;
		plain.bodyWrapClr = "null";
		garage.BikeSelectNext();
		Renderer body = garage.getChildGameObject(garage.bikeList[0], "Body_mesh").GetComponent<Renderer>();
		Assert.Equal(new Color(1, 1, 1, 1), body.sharedMaterials[7].color);
		Assert.Equal(new Color(1, 1, 1, 1), body.sharedMaterial.color);
		garage.BikeSelectPrev();
		Assert.Equal((Color)new Color32(0xFF, 0x64, 0, 255), body.sharedMaterials[7].color);
		Assert.Equal((Color)new Color32(0, 0x66, 0xFF, 255), body.sharedMaterial.color);
		// Prev at the first bike stays on bike 1, and three Nexts from there stop at bike 3, the
		// third model, whose FRAME13 unlock shows.
		garage.BikeSelectPrev();
		Assert.Equal("1", garage.bikeNoText.text);
		garage.BikeSelectNext();
		garage.BikeSelectNext();
		garage.BikeSelectNext();
		Assert.Equal("3", garage.bikeNoText.text);
		Assert.Equal(new[] { false, false, true }, garage.bikeList.Select(b => b.activeSelf));
		Assert.True(garage.getChildGameObject(garage.upDown, "FRAME13").activeSelf);
	}

	[Fact]
	public void TabsPreviewPartsPaintAndWrapsAndDropUnboughtPreviews()
	{
		GarageController garage = Open();
		// The engine tab shows engine parts and the up/down list; part group 2 has a single
		// EXHAUST child.
		garage.EngineSelect();
		Assert.True(garage.engineParts.activeSelf && garage.upDown.activeSelf && !garage.gearParts.activeSelf);
		garage.EnginPartsSelect(2);
		Assert.Equal(new[] { "EXHAUST" }, garage.engineParts.GetComponentsInChildren<Transform>().Where(t => t.parent == garage.engineParts.transform).Select(t => t.name));
		// Previewing exhaust 4 swaps the visible exhaust and shows its price, while exhaust 1, the
		// one on the bike, shows INSTALLED.
		garage.changeExhoust(4);
		Assert.True(Shown(garage, "exhaust_4") && !Shown(garage, "exhaust_1"));
		Assert.Equal(new[] { "400", "INSTALL NOW" }, new[] { garage.priceText.text, garage.installButtonText.text });
		Assert.True(garage.purchaseBar.activeSelf);
		garage.changeExhoust(1);
		Assert.Equal("INSTALLED", garage.installButtonText.text);
		garage.changeExhoust(4);
		// Leaving for the gear tab drops the unbought exhaust 4, restores exhaust 1 and hides the
		// purchase bar.
		garage.GearSelect();
		Assert.True(Shown(garage, "exhaust_1") && !Shown(garage, "exhaust_4"));
		Assert.False(garage.purchaseBar.activeSelf);

		// The cage material is shared, so the colour picks are read off it directly; the grey
		// already on the cage counts as installed.
		Material cage = garage.getChildGameObject(garage.bikeList[0], "Cage_1").GetComponent<Renderer>().sharedMaterial;
		garage.PaintSelect();
		garage.PaintPartsSelect(1);
		garage.ColorPicker(new Color(1, 0, 0));
		Assert.Equal(new Color(1, 0, 0), cage.color);
		Assert.Equal(new[] { "100", "INSTALL NOW" }, new[] { garage.priceText.text, garage.installButtonText.text });
		garage.ColorPicker(new Color32(0x4E, 0x4E, 0x4E, 255));
		Assert.Equal("INSTALLED", garage.installButtonText.text);

		garage.ColorPicker(new Color(1, 0, 0));
		// Switching tabs restores the cage grey in place of the unbought red; in the same way the
		// wrap preview rcTextures[3] reverts to rcTextures[0] when the bike tab opens.
		garage.GraphicsSelect();
		Assert.Equal((Color)new Color32(0x4E, 0x4E, 0x4E, 255), cage.color);
		garage.GraphicsPartsSelect(0);
		garage.GraphicsChange(3);
		Material tank = garage.getChildGameObject(garage.bikeList[0], "Body_mesh").GetComponent<Renderer>().sharedMaterial;
		Assert.Equal("rcTextures[3]", tank.mainTexture.name);
		Assert.Equal(new[] { "450", "INSTALL NOW" }, new[] { garage.priceText.text, garage.installButtonText.text });
		garage.BikeSelect();
		Assert.Equal("rcTextures[0]", tank.mainTexture.name);
	}

	[Fact]
	public void InstallTakesTwoPressesAndTheServersReply()
	{
		GarageController garage = Open();
		garage.changeCage(1);
		// The first press only arms the install, shown as ACCEPT INSTALL; the second press sends
		// it.
		garage.InsallButton();
		Assert.Equal("ACCEPT INSTALL", garage.installButtonText.text);
		// On a device whose locale writes decimals with a comma, the decay rate goes and comes back whole.
		InLocale("de-DE", () =>
		{
			garage.InsallButton();
			// Leaving while the request is out is refused with a wait notice and the scene stays
			// Garage; the frame lets the reply land while the comma locale is still current.
			garage.ToMainMenu();
			Assert.Equal("Installation is in progress. Please wait", CheckNotification.notiMsg);
			Host.Frame();
		});
		Assert.Equal("Garage", Host.ActiveScene);
		Assert.Equal(0.25, (double)server.Profile["BikeDetails"][0]["healthDecRate"], 3);
		Assert.Equal(0.25f, garage.bikeObj.healthDecRate);
		Assert.Equal(1, MainmenuManager.bikePurchaseList[0].cageNo);
		Assert.Equal(1, (int)server.Profile["BikeDetails"][0]["cageNo"]);
		// The cage install leaves 2400 cash and raises bikeAsthetic from 12 at opening to 13.
		Assert.Equal(2400, MainmenuManager.cash);
		Assert.Equal(new[] { "INSTALLED", "INSTALLED", "2400", "13" }, new[] { garage.installButtonText.text, garage.priceText.text, garage.cashText.text, garage.bikeAsthetic.text });

		garage.GearSelect();
		garage.GearPartsSelect(1);
		garage.ChangeHelmet(3);
		// The helmet takes the same two presses and one frame; another 500 goes, leaving 1900, and
		// the server's HelmetNo becomes 3.
		garage.InsallButton();
		garage.InsallButton();
		Host.Frame();
		Assert.Equal(3, MainmenuManager.helmetNum);
		Assert.Equal(3, (int)server.Profile["HelmetNo"]);
		Assert.Equal(1900, MainmenuManager.cash);
	}

	[Fact]
	public void RefusedInstalls()
	{
		GarageController garage = Open();
		// Air intake 4 is refused by the local cash check at the first press, so the button stays
		// at INSTALL NOW.
		garage.AirIntakeSelect(4);
		garage.InsallButton();
		Assert.Equal("No enough cash", CheckNotification.notiMsg);
		Assert.Equal("INSTALL NOW", garage.installButtonText.text);

		// The local check passes but the server holds less cash.
		MainmenuManager.cash = 5000;
		// With 5000 locally the two presses reach the server, whose refusal leaves airIntakeNo at
		// 0.
		garage.InsallButton();
		garage.InsallButton();
		Host.Frame();
		Assert.Equal("No enough cash", CheckNotification.notiMsg);
		Assert.Equal(0, garage.bikeObj.airIntakeNo);

		Host.UrlMap.Clear();
		CheckNotification.notiMsg = "";
		garage.InsallButton();
		garage.InsallButton();
		Host.Frame();
		Assert.Contains("Could not resolve host: game-server.example", CheckNotification.notiMsg);
		Assert.Equal(0, garage.bikeObj.airIntakeNo);
		Assert.Equal("INSTALL NOW", garage.installButtonText.text);
		garage.ToMainMenu();
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);
	}

	[Fact]
	public void ServiceRestoresAWornBike()
	{
		GarageController garage = Open();
		// Bike 3 is at 0% with the service button enabled; a service disables it and starts a
		// timer of about 40 seconds, shown as 39 left after a frame.
		garage.BikeSelectNext();
		garage.BikeSelectNext();
		Assert.Equal("0%", garage.bikeHealth.text);
		Assert.True(garage.servicenow.enabled);
		garage.ServiceButton();
		Host.Frame();
		Assert.False(garage.servicenow.enabled);
		Assert.InRange(garage.bikeObj.bikeServiceTime, 39, 40);
		Assert.Equal("00:00:39", garage.serviceTimertext.text);

		garage.BikeSelectPrev();
		// After Service(0.05), a 100 ms sleep and two frames, the timer text is hidden and health
		// reads 100%; the list entry for this bike, index 1, has bikeHealth and onService both 0.
		garage.Service(0.05);
		Thread.Sleep(100);
		Host.Frames(2);
		Assert.False(garage.serviceTimertext.gameObject.activeSelf);
		Assert.Equal("100%", garage.bikeHealth.text);
		Assert.Equal(0, MainmenuManager.bikePurchaseList[1].bikeHealth);
		Assert.Equal(0, MainmenuManager.bikePurchaseList[1].onService);
	}

	[Fact]
	public void CoinsPanelAndLeavingTheGarage()
	{
		GarageController garage = Open();
		garage.BuyCoinButton();
		CompleteProject.Purchaser.sendToServer = true;
		MainmenuManager.cash = 9999;
		// Escape with the coin panel open and a purchase being sent keeps the panel and shows the
		// wait notice instead of leaving.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.True(garage.buyCoinPanel.activeSelf);
		Assert.Equal("Please wait while your purchase is being processed", CheckNotification.notiMsg);
		CompleteProject.Purchaser.sendToServer = false;
		// Going back redraws cash from MainmenuManager.cash, which was set to 9999 meanwhile.
		garage.BackFromBuyCoin();
		Assert.False(garage.buyCoinPanel.activeSelf);
		Assert.Equal("9999", garage.cashText.text);

		garage.BikeSelectNext();
		// With the panel closed, Escape reaches Mainmenu after two frames and makes the browsed
		// bike, index 1, the story bike, stored in PlayerPrefs as well.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Host.Frame();
		Assert.Equal("Mainmenu", Host.ActiveScene);
		Assert.Same(MainmenuManager.bikePurchaseList[1], LoderClass.bikeObj);
		Assert.Equal(1, PlayerPrefs.GetInt("storyModeBike"));
	}
}
