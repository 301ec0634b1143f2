/*
 * Runs the garage screen, where the player previews bike parts, paint, wraps and rider gear on 3D
 * models and buys them through a web request. Picking an option (the change*, Select and
 * ColorPicker methods) applies it to the shared model and its materials at once. The same call
 * records the option in a preview field, sets selectedItemName and selectedItemPrice, and shows
 * the price bar. InsallButton reads that shared state to run a two-click confirm. It then starts
 * BikeUpdate, BikeUpdateString or RiderModification, which post the choice and, on success, copy
 * the reply's stats and cash into the bike record and mark the item installed. The Refresh methods
 * feed the saved values back through the same change methods to undo any preview that was not
 * bought, and Update counts down a running service and closes it when time runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every public field is wired in the Unity Inspector; the click handlers below are bound to UI
/// buttons and carry no caller in this class.
/// </summary>
public class GarageController : MonoBehaviour
{
	/// <summary>
	/// Overlay shown for as long as one of the three server coroutines is waiting for its reply.
	/// </summary>
	public GameObject instalation_loading;
	/// <summary>
	/// True while a purchase request is in flight; ToMainMenu refuses to leave the scene while it
	/// is set.
	/// </summary>
	bool updatingProgressed = false;
	/// <summary>
	/// Holds the most recently parsed server reply; each coroutine overwrites it before reading the
	/// result fields.
	/// </summary>
	JSONNode json_data;

	public Text healthIncText;
	public Text astheticIncText;
	public Text speedIncText;
	public Text bikeNoText;
	public AudioSource button_cick;
	public Text serviceTimertext;
	/// <summary>
	/// Stat bonuses that the option methods set for the current preview, for example a cage's
	/// healthInc; an option that has no bonus leaves the earlier value in place.
	/// </summary>
	int powerUp, basicPower, astheticInc, healthInc, speedInc, speedCapInc;
	public Animator servicenow;
	/// <summary>
	/// installButtonText doubles as the purchase state: "INSTALLED", "INSTALL NOW" or "ACCEPT
	/// INSTALL", and InsallButton branches on its exact text.
	/// </summary>
	public Text bikeHealth, bikeSpeed, bikeAsthetic, installButtonText, cashText, couponText;
	/// <summary>
	/// Price bar that holds priceText and the install button; each option method shows it when
	/// priceText is non-empty and hides it otherwise.
	/// </summary>
	public GameObject purchaseBar;
	public Text priceText;

	/// <summary>
	/// One slide object and one menu tab image per tab (bike, paint, engine, extra, gear); the tab
	/// methods switch slides and set the active tab's alpha to 1 and the others to 0.5.
	/// </summary>
	public GameObject leftRight, upDown, paintSlide, engineSlide, extraSlide, gearSlide, bikeSlide;
	public Image paintMenu, engineMenu, extraMenu, gearMenu, bikeMenu;

	/// <summary>
	/// The ScrollRect's content is swapped to the panel of the open tab so that scrolling moves the
	/// right list.
	/// </summary>
	public ScrollRect optionPanel;
	public RectTransform paintPanel, graphicsPanel, extraPanel, enginePanel, gearPanel;
	public GameObject colorPicker, graphicSelecter, engineParts, extraParts, gearParts;
	public GameObject framePanel, cagePanel, ecuPanel, airInTakePanel, exhaustPanel, tirePanel, GearPanel;
	/// <summary>
	/// Indexed by bikeTypeNo (0, 1 or 2); exactly one entry is made active at the end of
	/// LoadBikeObject.
	/// </summary>
	public GameObject[] bikeList;

	/// <summary>
	/// Paint target used by ColorPicker and PaintPartsSelect: 0 frame, 1 cage, 2 sub cage, 3
	/// spring, 4 handle, 5 12s bar, 6 mid fairing (type 0 only), 7 visor, 8 swing arm, 9 tank or
	/// body, 10 radiator (types 1 and 2).
	/// </summary>
	int partsSelectedNum;
	/// <summary>
	/// Chooses which branch GraphicsChange takes: 0 for body wraps, 1 for rim wraps.
	/// </summary>
	int graphicsPartsSelected;
	int extraPartsSelected;
	int gearSelect;

	/// <summary>
	/// Shared materials looked up in LoadBikeObject. Colour changes on them show on every renderer
	/// that uses the same material, and they persist across bikes of the same type.
	/// </summary>
	Material visorGlassMat, swingArmMat, frameMat, cageMat, subcageMat, springMat, handleMat, twelsbarMat, midfairingMat, radiatorMat;
	/// <summary>
	/// Hex string of the colour last passed to ColorPicker; BikeUpdateString sends it as the new
	/// value.
	/// </summary>
	string curruntColor;
	/// <summary>
	/// Colour each paintable material should return to when a preview is dropped: the saved colour
	/// if the bike has one, otherwise the material's base colour. A successful paint purchase
	/// overwrites the matching entry.
	/// </summary>
	Color prevvisorGlassColor, prevSwingArmColor, prevFrameColor, prevCageColor, prevSubCageColor, prevSpringColor, prevHandleColor, prevTwelsBarColor, prevMidFairingColor, prevRadiatorColor, prevTankColor;
	Texture prevTankTexture, prevRimTexture;
	/// <summary>
	/// tankMat is the body material on type 0 and the tank material on the other types; RimMat is
	/// the second material slot of the rear wheel.
	/// </summary>
	Material tankMat, RimMat;

	/// <summary>
	/// Texture tables indexed directly by option number, so each table must be at least as long as
	/// the highest option a button can pass, or the lookup throws.
	/// </summary>
	public Texture[] rcTextures, rcRimTexture, NinjaTextures, ninjaRimTexture, ArTextures, ArRimTexture, diskTextures, sprocketTextures, NinjatireTexture, NinjatireSpecTexture, NinjatireNormalTexture, RctireTexture, RctireSpectexture, RctireNormalTexture, FFTextures, MotoTextures, outFitTextures;
	/// <summary>
	/// Index into MainmenuManager.bikePurchaseList of the bike on show; changed by the next and
	/// previous buttons.
	/// </summary>
	int bikeNo;
	bool colorChange;
	public GameObject wantToApplyPanel;
	/// <summary>
	/// Option numbers currently previewed per part, which may differ from the bought values held in
	/// bikeObj; InsallButton sends these as the new value.
	/// </summary>
	int ecuNo, airIntakeNo, cageNo, fairNo, tankNo, frameNo, handleNo, tailNo, diskNo, subcageNo, twelsBarNo, brakeNo, sprocketNo, sprocketDiaNo, radiatorNo, tireNo, exhoustNo;
	int ffAttachmentNo, motoAttachmentNo, helmetNo, outfitNo;
	/// <summary>
	/// Previewed body and rim wrap numbers; bodyWrapsNO == 0 is what allows body paint in
	/// ColorPicker and RefreshColor.
	/// </summary>
	int bodyWrapsNO, rimWrapsTexNO;
	/// <summary>
	/// Component on colorPicker; PaintPartsSelect seeds its CurrentColor from the chosen part's
	/// material.
	/// </summary>
	ColorPicker hsvpicker;
	/// <summary>
	/// The bike record being edited. It is the entry from bikePurchaseList and is written back
	/// there after a service change or a successful purchase.
	/// </summary>
	public BikeObject bikeObj = new BikeObject();
	/// <summary>
	/// Key that InsallButton switches on. The option methods set it to their part, and the default
	/// cases and successful purchases clear it to empty, which makes InsallButton do nothing.
	/// </summary>
	string selectedItemName = string.Empty;
	/// <summary>
	/// Price of the previewed option, compared with MainmenuManager.cash before the confirm step.
	/// </summary>
	int selectedItemPrice;
	/// <summary>
	/// Local price table for display and the client-side cash check only; the charged amount and
	/// new cash total come from the server's reply. A key asked for here but missing throws
	/// KeyNotFoundException.
	/// </summary>
	Dictionary<string, int> priceList = new Dictionary<string, int>()
	{
		{"rc_Cage_0", 10},{"rc_Cage_1", 100},{"rc_Cage_2", 125},{"rc_Cage_3", 150},{"rc_Cage_4", 160},{"rc_Cage_5", 165},{"rc_Cage_Kevtek", 259},{"rc_Cage_905", 259},{"rc_Cage_Sickinnovation", 210},{"rc_Cage_StunterX", 210},
		{"nina_Cage_0", 10},{"nina_Cage_1", 210},{"nina_Cage_2", 240},{"nina_Cage_3", 250},{"nina_Cage_4", 255},{"nina_Cage_5", 260},{"nina_Cage_Kevtek", 335},{"nina_Cage_905", 335},{"nina_Cage_Sickinnovation", 360},{"nina_Cage_StunterX", 360},
		{"sub_cage_stock", 60},{"stunt_sub_cage", 90},{"stunt_sub_cage_1", 120},{"sub_cage_sic", 170},
		{"airInTake0", 60},{"airInTake1", 200},{"airInTake2", 500},{"airInTake3", 599},{"airInTake4", 3499},
		{"ecu0", 499},{"ecu1", 999},{"ecu2", 1499},{"ecu3", 2299},{"ecu4", 3599},{"ecu5", 5999},
		{"exhaust_0", 350},{"exhaust_1", 350},{"exhaust_2", 350},{"exhaust_3", 400},{"exhaust_4", 400},{"exhaust_5", 420},{"exhaust_6", 454},{"exhaust_7", 499},{"exhaust_8", 599},
		{"tireNo_0", 120},{"tireNo_1", 300},
		{"sprocket_tex_0", 100},{"sprocket_tex_1", 200},{"sprocket_tex_2", 300},{"sprocket_tex_3", 400},{"sprocket_tex_4", 500},{"sprocket_tex_5", 600},{"sprocket_tex_6", 700},{"sprocket_tex_7", 800},{"sprocket_tex_8", 900},{"sprocket_tex_9", 1500},{"sprocket_tex_10", 2000},{"sprocket_tex_11", 2500},{"sprocket_tex_12", 3000},{"sprocket_tex_13", 3500},{"sprocket_tex_14", 4000},
		{"sprocket_0", 55},{"sprocket_1", 59},{"sprocket_2", 63},
		{"handBrake_0", 10},{"handBrake_1", 560},{"handBrake_2", 661},{"handBrake_3", 803},{"handBrake_4", 906},{"handBrake_5", 1299},
		{"handel_0", 37},{"handel_1", 120},
		{"tail_0", 10},{"tail_1", 25},{"tail_2", 10},
		{"rz_tank_1", 50},{"nina_tank_1", 200},{"ar_tank_1", 230},{"nina_tank_0", 10},{"ar_tank_0", 10},
		{"remove_fairing", 150},{"reset_fairing", 200},{"visor_cut", 20},{"headlight_cut", 40},{"half_cut", 80},
		{"disk_0", 10},{"disk_1", 222},{"disk_2", 290},{"disk_3", 390},{"disk_4", 700},{"disk_5", 2000},{"disk_6", 3000},{"disk_7", 4000},	{"radiator_0", 10},{"radiator_1", 105},
		{"oufit_0", 150},{"oufit_1", 250},{"oufit_2", 350},{"oufit_3", 700},{"oufit_4", 1000},{"oufit_5", 1500},{"oufit_6", 1500},{"oufit_7", 2000},	
		{"oufit_8", 3000},{"oufit_9", 3000},{"oufit_10", 3000},{"oufit_11", 3000},{"oufit_12", 5000},{"ff_helmet_0", 150},{"ff_helmet_1", 250},
		{"ff_helmet_2", 350},{"ff_helmet_3", 500},{"ff_helmet_4", 700},{"ff_helmet_5", 1000},{"ff_helmet_6", 2000},{"ff_helmet_7", 3000},{"ff_helmet_8", 4000},
		{"ff_helmet_9", 5000},{"ff_helmet_10", 7000},{"ff_helmet_11", 20000},{"ff_helmet_12", 40000},{"moto_helmet_0", 150},{"moto_helmet_1", 250},
		{"moto_helmet_2", 350},{"moto_helmet_3", 500},{"moto_helmet_4", 700},{"moto_helmet_5", 1000},{"moto_helmet_6", 2000},{"moto_helmet_7", 3000},{"moto_helmet_8", 4000},
		{"ffAttach1", 500},{"ffAttach2", 1000},{"ffAttach3", 2000},{"motoAttach1", 500},{"motoAttach2", 1000},{"motoAttach3", 2000},
		{"rc_wraps0", 10},{"rc_wraps1", 350},{"rc_wraps2", 350},{"rc_wraps3", 450},{"rc_wraps4", 500},{"rc_wraps5", 500},{"rc_wraps6", 600},{"rc_wraps7", 800},
		{"rc_wraps8", 1500},{"rc_wraps9", 2000},{"rc_wraps10", 3000},{"rc_wraps11", 4000},{"rc_wraps12", 5000},{"rc_wraps13", 6000},
		{"rc_rim_wraps0", 10},{"rc_rim_wraps1", 200},{"rc_rim_wraps2", 300},{"rc_rim_wraps3", 400},{"rc_rim_wraps4", 500},{"rc_rim_wraps5", 500},{"rc_rim_wraps6", 500},
		{"rc_rim_wraps7", 300},{"rc_rim_wraps8", 500},{"rc_rim_wraps9", 700},{"rc_rim_wraps10", 500},{"rc_rim_wraps11", 1000},{"rc_rim_wraps12", 2000},{"rc_rim_wraps13", 3000},
		{"ninja_wraps0", 10},{"ninja_wraps1", 1000},{"ninja_wraps2", 1500},{"ninja_wraps3", 2000},{"ninja_wraps4", 2500},{"ninja_wraps5", 3000},{"ninja_wraps6", 4000},
		{"ninja_wraps7", 4500},{"ninja_wraps8", 5000},{"ninja_wraps9", 6000},{"ninja_wraps10", 7000},{"ninja_wraps11", 10000},{"ninja_wraps12", 15000},{"ninja_wraps13", 15000},{"ninja_wraps14", 18000},
		{"ninja_rim_wraps0", 10},{"ninja_rim_wraps1", 1000},{"ninja_rim_wraps2", 1500},{"ninja_rim_wraps3", 1000},{"ninja_rim_wraps4", 1000},{"ninja_rim_wraps5", 1500},
		{"ninja_rim_wraps6", 2000},{"ninja_rim_wraps7", 3000},{"ninja_rim_wraps8", 3000},{"ninja_rim_wraps9", 4000},{"ninja_rim_wraps10", 2000},{"ninja_rim_wraps11", 4000},{"ninja_rim_wraps12", 3000},{"ninja_rim_wraps13", 1000},
		{"ar_wraps0", 10},{"ar_wraps1", 3000},{"ar_wraps2", 3000},{"ar_wraps3", 4000},{"ar_wraps4", 5000},{"ar_wraps5", 7000},{"ar_wraps6", 10000},{"ar_wraps7", 20000},{"ar_wraps8", 30000},
		{"ar_rim_wraps0", 10},{"ar_rim_wraps1", 2000},{"ar_rim_wraps2", 2500},{"ar_rim_wraps3", 2500},{"ar_rim_wraps4", 3000},{"ar_rim_wraps5", 3000},{"ar_rim_wraps6", 3000},{"ar_rim_wraps7", 3000},{"ar_rim_wraps8", 5000},
		{"paint_frame", 500},{"paint_cage", 100},{"paint_subcage", 500},{"paint_spring", 500},{"paint_handle", 500},{"paint_twelsbar", 500},{"paint_mid_frame", 500},{"paint_visor", 500},{"paint_swingarm", 500},{"paint_body", 1000},{"paint_radiator", 500},
		{"12sbar0", 10},{"12sbar1", 100},{"12sbar2", 500},{"12sbar3", 300},{"12sbar4", 200},{"12sbar5", 250},{"12sbar6", 350},{"12sbar7", 400},{"12sbar8", 450},{"12sbar9", 150},
		{"nina_Frame_0", 10},{"nina_Frame_1", 1000},{"nina_Frame_2", 800},{"nina_Frame_3", 1000},{"nina_Frame_4", 1500},{"nina_Frame_5", 1700},{"nina_Frame_6", 2000},{"nina_Frame_7", 18000},{"nina_Frame_8", 3000},{"nina_Frame_9", 3500},{"nina_Frame_10", 3800},
		{"ar_Frame_0", 10},{"ar_Frame_1", 1000},{"ar_Frame_2", 1000},{"ar_Frame_3", 2000},{"ar_Frame_4", 2500},{"ar_Frame_5", 2700},{"ar_Frame_6", 3000},{"ar_Frame_7", 30000},{"ar_Frame_8", 3000},{"ar_Frame_9", 3500},{"ar_Frame_10", 4000},{"ar_Frame_11", 4000},{"ar_Frame_12", 5500},{"ar_Frame_13", 6500}
	};

	public GameObject buyCoinPanel;
	/// <summary>
	/// Rider model, shown only while the gear tab is open.
	/// </summary>
	public GameObject playerObj;
	/// <summary>
	/// Camera local position captured at Start; the tabs change only its y, 0.6 for gear and about
	/// zero for the rest.
	/// </summary>
	Vector3 camPos;

	/// <summary>
	/// Scene entry: fills the money labels, unlocks story items, loads the current bike, and may
	/// jump straight to the extra tab.
	/// </summary>
	void Start()
	{
		purchaseBar.SetActive(false);
		// Read once here so later tab switches keep the camera's original x and z.
		camPos = Camera.main.transform.localPosition;
		cashText.text = MainmenuManager.cash.ToString();
		couponText.text = MainmenuManager.coupen.ToString();
		// Clamps the unlock count to the list size so the loop below cannot index past the end of
		// unlockItemes.
		if (StoryModeScript.unlockItemes.Count < StoryModeScript.unlockListCount) {
			StoryModeScript.unlockListCount = StoryModeScript.unlockItemes.Count;
		}
		GameObject gameObj;
		// For each unlocked item name, finds a button of that name anywhere under upDown, enables
		// it, and hides its "Locked" child. Names that match nothing are skipped.
		for (int i = 0; i < StoryModeScript.unlockListCount; i++) {
			gameObj = getChildGameObject (upDown, StoryModeScript.unlockItemes[i]);
			if (gameObj != null) {
				gameObj.GetComponent<Button> ().interactable = true;
				Transform locked = gameObj.transform.Find("Locked");
				if (locked != null) {
					locked.gameObject.SetActive (false);
				}
			}
		}
		hsvpicker = colorPicker.GetComponent<ColorPicker>();
		// storyModeBike is the bikePurchaseList index to open on; LoadBikeObject later writes it
		// back from the bike's own number.
		bikeNo = MainmenuManager.storyModeBike;
		// Must run before ExtraSelect below, because the refresh calls there read bikeObj and the
		// materials looked up here.
		LoadBikeObject ();
		// A toGarage value of 1 opens the extra tab once; setting it to 2 stops a later Start from
		// doing it again until something sets 1 again.
		if(PlayerPrefs.GetInt("toGarage", 0) == 1)
		{
			ExtraSelect();
			PlayerPrefs.SetInt ("toGarage", 2);
		}
	}

	public void BuyCoinButton() {
		button_cick.Play ();
		buyCoinPanel.SetActive (true);
	}

	/// <summary>
	/// Closes the coin shop only when no store purchase is being sent to the server; the labels are
	/// refreshed because the purchase may have changed cash or coupons.
	/// </summary>
	public void BackFromBuyCoin() {
		button_cick.Play ();
		if(!CompleteProject.Purchaser.sendToServer)
		{
			buyCoinPanel.SetActive (false);
			cashText.text = MainmenuManager.cash.ToString ();
			couponText.text = MainmenuManager.coupen.ToString ();
		}
		else
		{
			CheckNotification.notiMsg = "Please wait while your purchase is being processed";
		}
	}

	#region Back
	/// <summary>
	/// Leaves for the main menu, carrying the story-mode bike record over through LoderClass and
	/// saving its index to PlayerPrefs.
	/// </summary>
	public void ToMainMenu()
	{
		button_cick.Play();
		// Blocked while a purchase coroutine is waiting, so the scene cannot unload mid-request.
		if (!updatingProgressed) {
			LoderClass.bikeObj = MainmenuManager.bikePurchaseList [MainmenuManager.storyModeBike];
			PlayerPrefs.SetInt ("storyModeBike", MainmenuManager.storyModeBike);
			SceneManager.LoadScene ("Mainmenu");			
		} else {
			CheckNotification.notiMsg = "Installation is in progress. Please wait";
		}
	}
	#endregion
	#region insallButton
	/// <summary>
	/// Install button handler, a two-click confirm keyed on the button text. On "INSTALL NOW" it
	/// checks cash against selectedItemPrice and switches to "ACCEPT INSTALL". On "ACCEPT INSTALL"
	/// (any text other than the two others) it resets the text and starts the server update. On
	/// "INSTALLED" it does nothing.
	/// </summary>
	public void InsallButton()
	{
		button_cick.Play();
		// Each case maps selectedItemName to the server column name and to the preview field and
		// saved field to send. An empty or unknown name matches no case.
		switch(selectedItemName)
		{

		// Worked path for a cage preview of 4 where the saved cage is 2 and cash is 500: the first
		// click sees "INSTALL NOW", 500 >= 160 holds, and the text becomes "ACCEPT INSTALL". The
		// second click sets "INSTALL NOW" and posts cageNo with value 4 and prevvalue 2.
		case "cageNo":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "cageNo", cageNo, bikeObj.cageNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "subCageNo":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "subcageNo", subcageNo, bikeObj.subcageNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "ecu":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "ecuNo", ecuNo, bikeObj.ecuNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "airInTake":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "airIntakeNo", airIntakeNo, bikeObj.airIntakeNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "exhaust":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "exhaustNo", exhoustNo, bikeObj.exhaustNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "tireNo":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "tireNo", tireNo, bikeObj.tireNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "sprocketNo":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "sprocketNo", sprocketNo, bikeObj.sprocketNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "sprocket":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					// The "sprocket" item is the sprocket and chain size and goes to column
					// sprocketsDiameterNo; the "sprocketNo" case above is the sprocket texture.
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "sprocketsDiameterNo", sprocketDiaNo, bikeObj.sprocketsDiameterNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "handBrake":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "handBrakeNo", brakeNo, bikeObj.handBrakeNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "handel":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "handleNo", handleNo, bikeObj.handleNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "tail":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "tailNo", tailNo, bikeObj.tailNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "tank":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "tankNo", tankNo, bikeObj.tankNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "fairing":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					// The fairing cut option is stored in the visorGlassNo column.
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "visorGlassNo", fairNo, bikeObj.visorGlassNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "disk":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "diskRoterNo", diskNo, bikeObj.diskRoterNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "radiator":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "radiatorNo", radiatorNo, bikeObj.radiatorNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "wraps":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					// Sends the previewed wrap number bodyWrapsNO; a successful reply sets
					// bikeObj.bodyWrapsTexNo.
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "bodyWrapsTexNo", bodyWrapsNO, bikeObj.bodyWrapsTexNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "rim_wraps":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "rimWrapsTexNo", rimWrapsTexNO, bikeObj.rimWrapsTexNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "12sbar":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "twelsBarNo", twelsBarNo, bikeObj.twelsBarNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "frame":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdate (bikeObj.bikeNo, bikeObj.bikeTypeNo, "frameNo", frameNo, bikeObj.frameNo, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_frame":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					// Paint cases post the hex string in curruntColor through BikeUpdateString,
					// which also makes the colour the new fallback used when previews are undone.
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "frameClr", curruntColor, bikeObj.frameClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_cage":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "cageClr", curruntColor, bikeObj.cageClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_subcage":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "subcageClr", curruntColor, bikeObj.subcageClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_spring":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "springClr", curruntColor, bikeObj.springClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_handle":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "handleClr", curruntColor, bikeObj.handleClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_12sbar":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "twelsBarClr", curruntColor, bikeObj.twelsBarClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_midfairing":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "midFairingClr", curruntColor, bikeObj.midFairingClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_visor":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "visorGlassClr", curruntColor, bikeObj.visorGlassClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_swingarm":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "swingArmColor", curruntColor, bikeObj.swingArmColor, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_body":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "bodyWrapClr", curruntColor, bikeObj.bodyWrapClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "paint_radiator":
			if (installButtonText.text != "INSTALLED") {
				if (installButtonText.text != "INSTALL NOW") {
					installButtonText.text = "INSTALL NOW";
					StartCoroutine (BikeUpdateString (bikeObj.bikeNo, bikeObj.bikeTypeNo, "radiatorClr", curruntColor, bikeObj.radiatorClr, bikeObj.healthDecRate));
				} else if (installButtonText.text == "INSTALL NOW") {
					if (MainmenuManager.cash >= selectedItemPrice) {
						installButtonText.text = "ACCEPT INSTALL";
					} else {
						CheckNotification.notiMsg = "No enough cash";
					}
				}
			}
			break;
		case "helmetFFAttachment":
				if (installButtonText.text != "INSTALLED") {
					if (installButtonText.text != "INSTALL NOW") {
						installButtonText.text = "INSTALL NOW";
						// Rider gear is not tied to a bike, so only the column and value are sent,
						// and the saved values live in MainmenuManager.
						StartCoroutine (RiderModification ("FFAttachNo", ffAttachmentNo));
					} else if (installButtonText.text == "INSTALL NOW") {
						if (MainmenuManager.cash >= selectedItemPrice) {
							installButtonText.text = "ACCEPT INSTALL";
						} else {
							CheckNotification.notiMsg = "No enough cash";
						}
					}
				}
			break;
		case "helmetMotoAttachment":
				if (installButtonText.text != "INSTALLED") {
					if (installButtonText.text != "INSTALL NOW") {
						installButtonText.text = "INSTALL NOW";
						StartCoroutine (RiderModification ("MotorAttachNo", motoAttachmentNo));
					} else if (installButtonText.text == "INSTALL NOW") {
						if (MainmenuManager.cash >= selectedItemPrice) {
							installButtonText.text = "ACCEPT INSTALL";
						} else {
							CheckNotification.notiMsg = "No enough cash";
						}
					}
				}
			break;
		case "helmetNo":
				if (installButtonText.text != "INSTALLED") {
					if (installButtonText.text != "INSTALL NOW") {
						installButtonText.text = "INSTALL NOW";
						StartCoroutine (RiderModification ("HelmetNo", helmetNo));
					} else if (installButtonText.text == "INSTALL NOW") {
						if (MainmenuManager.cash >= selectedItemPrice) {
							installButtonText.text = "ACCEPT INSTALL";
						} else {
							CheckNotification.notiMsg = "No enough cash";
						}
					}
				}
			break;
		case "outfit":
				if (installButtonText.text != "INSTALLED") {
					if (installButtonText.text != "INSTALL NOW") {
						installButtonText.text = "INSTALL NOW";
						StartCoroutine (RiderModification ("OutFitNum", outfitNo));
					} else if (installButtonText.text == "INSTALL NOW") {
						if (MainmenuManager.cash >= selectedItemPrice) {
							installButtonText.text = "ACCEPT INSTALL";
						} else {
							CheckNotification.notiMsg = "No enough cash";
						}
					}
				}
			break;
		}
	}
	#endregion
	#region BikeSlide
	/// <summary>
	/// Bike tab: shows the bike navigation, hides every part selector and the rider, and reverts
	/// all previews to the saved bike and rider state.
	/// </summary>
	public void BikeSelect()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		leftRight.SetActive (true);
		upDown.SetActive (false);
		paintSlide.SetActive (false);
		engineSlide.SetActive (false);
		extraSlide.SetActive (false);
		gearSlide.SetActive (false);
		bikeSlide.SetActive (true);
		// Alpha 0.5 dims inactive tabs and 1 marks the open one; the same pattern appears in each
		// tab method.
		paintMenu.color = new Color(1f, 1f, 1f, 0.5f);
		engineMenu.color = new Color(1f, 1f, 1f, 0.5f);
		extraMenu.color = new Color(1f, 1f, 1f, 0.5f);
		gearMenu.color = new Color(1f, 1f, 1f, 0.5f);
		bikeMenu.color = new Color(1f, 1f, 1f, 1f);

		colorPicker.SetActive(false);
		graphicSelecter.SetActive(false);
		engineParts.SetActive(false);
		extraParts.SetActive(false);
		gearParts.SetActive(false);
		camPos.y = -0.001000047f;
		Camera.main.transform.localPosition = camPos;
		playerObj.SetActive (false);
		// Each refresh replays saved values through the option methods and then hides the price
		// bar, so nothing stays previewed or offered for sale.
		RefreshColor ();
		RefreshGraphics ();
		RefreshEngine ();
		RefreshExtra ();
		RefreshGears ();
	}

	/// <summary>
	/// Moves to the next owned bike. At the last index it does nothing; with 3 bikes and bikeNo 1,
	/// it hides the model for bike 1's type, sets bikeNo to 2 and loads that bike.
	/// </summary>
	public void BikeSelectNext()
	{
		button_cick.Play();
		if (bikeNo < MainmenuManager.bikePurchaseList.Count - 1)
		{
			// The post-increment reads the current bike's type before bikeNo advances, so the
			// model hidden is the one being left.
			bikeList[MainmenuManager.bikePurchaseList[bikeNo++].bikeTypeNo].SetActive(false);
			LoadBikeObject();
		}
	}

	/// <summary>
	/// Mirror of BikeSelectNext: stops at index 0 and hides the current model before bikeNo goes
	/// down by one.
	/// </summary>
	public void BikeSelectPrev()
	{
		button_cick.Play();
		if (bikeNo > 0 )
		{
			bikeList[MainmenuManager.bikePurchaseList[bikeNo--].bikeTypeNo].SetActive(false);
			LoadBikeObject();
		}
	}

	/// <summary>
	/// The colour a shared material had when the garage or the bike loader first met it, before
	/// any bike's paint changed it.
	/// </summary>
	public static Color BaseColor(Material mat)
	{
		// First sight of a material stores its colour at that moment; later calls return the
		// stored colour even after paint has changed the material.
		if (!baseColors.ContainsKey (mat)) {
			baseColors [mat] = mat.color;
		}
		return baseColors [mat];
	}
	/// <summary>
	/// Static, so the cache lasts for the whole run and is shared by every instance and scene that
	/// calls BaseColor.
	/// </summary>
	static Dictionary<Material, Color> baseColors = new Dictionary<Material, Color> ();

	/// <summary>
	/// Loads bikePurchaseList[bikeNo] into the garage. It fills the stat labels and finds the
	/// paintable materials, then resets them to base colours and reapplies saved paint, wraps,
	/// parts and rider gear. Last, it sets which buttons suit this bike type and shows only its
	/// model. Selection state and the price bar are left as the last option call here set them.
	/// </summary>
	public void LoadBikeObject()
	{
		bikeObj = MainmenuManager.bikePurchaseList[bikeNo];
		// storyModeBike is derived from the bike's own number minus one, not from bikeNo.
		MainmenuManager.storyModeBike = bikeObj.bikeNo - 1;
		bikeNoText.text = bikeObj.bikeNo.ToString();
		// A floor of 0.01 keeps the health ratio below finite; the same guard appears before every
		// such division in this class.
		if (bikeObj.healthDecRate <= 0) {
			bikeObj.healthDecRate = 0.01f;
		}
		// Health shown is (1 - bikeHealth) * 100 * (0.25 / healthDecRate), cut to an int. For
		// example bikeHealth 0.5 and rate 0.25 give 0.5 * 100 * 1 = 50, so "50%"; the same health
		// at rate 0.125 shows "100%".
		bikeHealth.text = ((int)((1 - bikeObj.bikeHealth) * 100 * (0.25 / bikeObj.healthDecRate))) + "%";
		bikeSpeed.text = bikeObj.bikeSpeed.ToString();
		bikeAsthetic.text = bikeObj.bikeAstetic.ToString();
		// The service animation is turned on only when bikeHealth is exactly 1 and no service time
		// is left.
		if(bikeObj.bikeHealth == 1f && bikeObj.bikeServiceTime <= 0)
		{
			servicenow.enabled = true;
		}
		// Type 0 carries its body texture on Body_mesh's main material; types 1 and 2 use tank_0.
		// The later wrap and body-paint code uses whichever one is found here.
		if (bikeObj.bikeTypeNo == 0) {
			tankMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer> ().sharedMaterial;
		} else {
			tankMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer> ().sharedMaterial;
		}
		// prev colours are each material's own colour, from before any bike's paint, put back on
		// the material here and then overwritten below by the saved colours. RefreshColor puts
		// them back to undo an unbought preview.
		prevTankTexture = tankMat.mainTexture;
		prevTankColor = BaseColor (tankMat);
		// Slot 1 of the rear wheel is the rim; slot 0 is the tyre, which changeTire uses.
		RimMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer> ().sharedMaterials [1];
		prevRimTexture = RimMat.mainTexture;
		swingArmMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "swing_arm").GetComponent<Renderer> ().sharedMaterial;
		prevSwingArmColor = swingArmMat.color = BaseColor (swingArmMat);
		// The frame and spring are submeshes of Body_mesh at slots that differ by type: frame 7 or
		// 5, spring 8, 5 or 0. Reordering the model's materials breaks these lookups.
		if(bikeObj.bikeTypeNo != 2)
		{
			frameMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer> ().sharedMaterials [7];
		}
		else
		{
			frameMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer> ().sharedMaterials [5];
		}
		prevFrameColor = frameMat.color = BaseColor (frameMat);
		cageMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Cage_1").GetComponent<Renderer> ().sharedMaterial;
		prevCageColor = cageMat.color = BaseColor (cageMat);
		if (bikeObj.bikeTypeNo == 0) {
			springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[8];
		} else if (bikeObj.bikeTypeNo == 1) {
			springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[5];
		} else {
			springMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer>().sharedMaterials[0];
		}
		prevSpringColor = springMat.color = BaseColor (springMat);
		handleMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "handel_0").GetComponent<Renderer>().sharedMaterials[0];
		prevHandleColor = handleMat.color = BaseColor (handleMat);
		twelsbarMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "12s_bar_1").GetComponent<Renderer>().sharedMaterial;
		prevTwelsBarColor = twelsbarMat.color = BaseColor (twelsbarMat);
		subcageMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "stunt_sub_cage").GetComponent<Renderer>().sharedMaterial;
		prevSubCageColor = subcageMat.color = BaseColor (subcageMat);
		// Type 1 paints fairing_top as its visor, while the other types paint fairing_visor.
		if (bikeObj.bikeTypeNo == 1) {
			visorGlassMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "fairing_top").GetComponent<Renderer> ().sharedMaterial;
		} else {
			visorGlassMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "fairing_visor").GetComponent<Renderer> ().sharedMaterial;
		}
		prevvisorGlassColor = visorGlassMat.color = BaseColor (visorGlassMat);
		// Only type 0 has a paintable mid fairing and only types 1 and 2 have a radiator material;
		// the material fields for the other part keep whatever a previous bike set.
		if (bikeObj.bikeTypeNo == 0) {
			midfairingMat = getChildGameObject (bikeList[0], "fairing_bottom").GetComponent<Renderer> ().sharedMaterials [1];
			prevMidFairingColor = midfairingMat.color = BaseColor (midfairingMat);
		} else {
			radiatorMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "radiator_1").GetComponent<Renderer> ().sharedMaterial;
			prevRadiatorColor = radiatorMat.color = BaseColor (radiatorMat);
		}


		// Wraps are applied before any paint because GraphicsChange sets bodyWrapsNO, which
		// decides below whether saved body paint applies, and it sets the tank tint that body
		// paint may then replace.
		graphicsPartsSelected = 0;
		GraphicsChange (bikeObj.bodyWrapsTexNo);

		graphicsPartsSelected = 1;
		GraphicsChange (bikeObj.rimWrapsTexNo);

		// A saved colour is skipped if it is null, empty or the text "null". Otherwise it becomes
		// the fallback colour and is applied through ColorPicker, which needs partsSelectedNum set
		// first.
		if(bikeObj.frameClr != "null" && bikeObj.frameClr != null && bikeObj.frameClr != string.Empty)
		{
			partsSelectedNum = 0;
			prevFrameColor = HexToColor (bikeObj.frameClr);
			ColorPicker (prevFrameColor);
		}
		if(bikeObj.cageClr != "null" && bikeObj.cageClr != null && bikeObj.cageClr != string.Empty)
		{
			partsSelectedNum = 1;
			prevCageColor = HexToColor (bikeObj.cageClr);
			ColorPicker (prevCageColor);
		}
		if(bikeObj.subcageClr != "null" && bikeObj.subcageClr != null && bikeObj.subcageClr != string.Empty)
		{
			partsSelectedNum = 2;
			prevSubCageColor = HexToColor (bikeObj.subcageClr);
			ColorPicker (prevSubCageColor);
		}
		if(bikeObj.springClr != "null" && bikeObj.springClr != null && bikeObj.springClr != string.Empty)
		{
			partsSelectedNum = 3;
			prevSpringColor = HexToColor (bikeObj.springClr);
			ColorPicker (prevSpringColor);
		}
		if(bikeObj.handleClr != "null" && bikeObj.handleClr != null && bikeObj.handleClr != string.Empty)
		{
			partsSelectedNum = 4;
			prevHandleColor = HexToColor (bikeObj.handleClr);
			ColorPicker (prevHandleColor);
		}
		if(bikeObj.twelsBarClr != "null" && bikeObj.twelsBarClr != null && bikeObj.twelsBarClr != string.Empty)
		{
			partsSelectedNum = 5;
			prevTwelsBarColor = HexToColor (bikeObj.twelsBarClr);
			ColorPicker (prevTwelsBarColor);
		}
		if(bikeObj.visorGlassClr != "null" && bikeObj.visorGlassClr != null && bikeObj.visorGlassClr != string.Empty)
		{
			partsSelectedNum = 7;
			prevvisorGlassColor = HexToColor (bikeObj.visorGlassClr);
			ColorPicker (prevvisorGlassColor);
		}
		if(bikeObj.swingArmColor != "null" && bikeObj.swingArmColor != null && bikeObj.swingArmColor != string.Empty)
		{
			partsSelectedNum = 8;
			prevSwingArmColor = HexToColor (bikeObj.swingArmColor);
			ColorPicker (prevSwingArmColor);
		}
		// Saved body paint only shows on a bike with no body wrap; with a wrap the tank keeps the
		// tint GraphicsChange gave it.
		if(bodyWrapsNO == 0 && bikeObj.bodyWrapClr != "null" && bikeObj.bodyWrapClr != null && bikeObj.bodyWrapClr != string.Empty)
		{
			partsSelectedNum = 9;
			prevTankColor = HexToColor (bikeObj.bodyWrapClr);
			ColorPicker (prevTankColor);
		}

		if (bikeObj.bikeTypeNo == 0) {
			if(bikeObj.midFairingClr != "null" && bikeObj.midFairingClr != null && bikeObj.midFairingClr != string.Empty)
			{
				partsSelectedNum = 6;
				prevMidFairingColor = HexToColor (bikeObj.midFairingClr);
				ColorPicker (prevMidFairingColor);
			}
		} else {
			if(bikeObj.radiatorClr != "null" && bikeObj.radiatorClr != null && bikeObj.radiatorClr != string.Empty)
			{
				partsSelectedNum = 10;
				prevRadiatorColor = HexToColor (bikeObj.radiatorClr);
				ColorPicker (prevRadiatorColor);
			}
		}

		// Frame, tank and radiator options exist only on types 1 and 2, so type 0 skips them,
		// which matches RefreshExtra.
		if (bikeObj.bikeTypeNo != 0) {
		changeFrame (bikeObj.frameNo);
		changeTank (bikeObj.tankNo);
		changeRadiator (bikeObj.radiatorNo);
		}
		changeFairing (bikeObj.visorGlassNo);
		changeTail (bikeObj.tailNo);
		changeHandle (bikeObj.handleNo);
		changeCage (bikeObj.cageNo);
		changeDisk (bikeObj.diskRoterNo);
		changeSubCage (bikeObj.subcageNo);
		changeTwelsBar (bikeObj.twelsBarNo);
		changeHandBrake (bikeObj.handBrakeNo);
		changeSprocket (bikeObj.sprocketNo);
		changeSprocketDiameter (bikeObj.sprocketsDiameterNo);
		changeExhoust (bikeObj.exhaustNo);
		changeTire (bikeObj.tireNo);
		AirIntakeSelect (bikeObj.airIntakeNo);
		EcuSelect (bikeObj.ecuNo);
		// Rider gear comes from MainmenuManager, not from the bike record, so it is the same for
		// every bike.
		ChangeHelmet (MainmenuManager.helmetNum);
		ChangeOutFit (MainmenuManager.outfitNum);
		ChangeHelmetFFAttachment (MainmenuManager.ffAttachNum);
		ChangeHelmetMotoAttachment (MainmenuManager.motoAttachNum);

		// Buttons found by name under the option panels; each one must exist, since a missing name
		// gives null and the SetActive calls below would throw.
		GameObject ecuEngineButton = getChildGameObject (engineParts, "AIT4");
		GameObject midFairingPaintButton = getChildGameObject (upDown, "MID FAIRING_PAINT");
		GameObject framePaintButton = getChildGameObject (upDown, "FRAME");
		GameObject halfTailExtraButton = getChildGameObject (extraParts, "HALFTAIL");
		GameObject tankEngineButton = getChildGameObject (upDown, "TANK");
		GameObject radiatorEngineButton = getChildGameObject (upDown, "RADIATOR");
		GameObject fairingMidExtraButton = getChildGameObject (extraParts, "Fairing Mid");
		GameObject fairingBottomExtraButton = getChildGameObject (extraParts, "Fairing Bottom");
		GameObject noFairingExtraButton = getChildGameObject (extraParts, "No Fairing");
		GameObject tireExtraButton = getChildGameObject (engineParts, "TIRE1");
		GameObject radiatorPaintButton = getChildGameObject (upDown, "RADIATOR_PAINT");
		GameObject frame11PaintButton = getChildGameObject (upDown, "FRAME11");
		GameObject frame12PaintButton = getChildGameObject (upDown, "FRAME12");
		GameObject frame13PaintButton = getChildGameObject (upDown, "FRAME13");
		GameObject frame14PaintButton = getChildGameObject (upDown, "FRAME14");
		GameObject twelsBar9Button = getChildGameObject (upDown, "12sBar9");
		GameObject subcageSICPaintButton = getChildGameObject (upDown, "SUBCAGESIC");
		GameObject tirePaintButton = getChildGameObject (upDown, "TIRE");
		// The FRAME14 button is hidden for every bike type.
		frame14PaintButton.SetActive (false);


		// Type 0 hides the options it lacks (frame, tank, radiator, fairing cuts, tyre, radiator
		// paint, sub cage SIC, tyre paint) and shows mid fairing paint and 12s bar 9. Types 1 and
		// 2 reverse this.
		if (bikeObj.bikeTypeNo == 0) {
			ecuEngineButton.SetActive (false);
			midFairingPaintButton.SetActive (true);
			framePaintButton.SetActive (false);
			halfTailExtraButton.SetActive (false);
			tankEngineButton.SetActive (false);
			radiatorEngineButton.SetActive (false);
			fairingMidExtraButton.SetActive (false);
			fairingBottomExtraButton.SetActive (false);
			noFairingExtraButton.SetActive (false);
			tireExtraButton.SetActive (false);
			radiatorPaintButton.SetActive (false);
			twelsBar9Button.SetActive (true);
			subcageSICPaintButton.SetActive (false);
			tirePaintButton.SetActive (false);
		} else {
			ecuEngineButton.SetActive (true);
			midFairingPaintButton.SetActive (false);
			framePaintButton.SetActive (true);
			halfTailExtraButton.SetActive (true);
			tankEngineButton.SetActive (true);
			radiatorEngineButton.SetActive (true);
			fairingMidExtraButton.SetActive (true);
			fairingBottomExtraButton.SetActive (true);
			noFairingExtraButton.SetActive (true);
			tireExtraButton.SetActive (true);
			radiatorPaintButton.SetActive (true);
			// Type 1 also hides frame paint buttons 11 to 13, which go with frame options 11 to 13
			// that only type 2 prices.
			if (bikeObj.bikeTypeNo == 1) {
				frame11PaintButton.SetActive (false);
				frame12PaintButton.SetActive (false);
				frame13PaintButton.SetActive (false);
			} else {
				frame11PaintButton.SetActive (true);
				frame12PaintButton.SetActive (true);
				frame13PaintButton.SetActive (true);
			}
			twelsBar9Button.SetActive (false);
			subcageSICPaintButton.SetActive (true);
			tirePaintButton.SetActive (true);
		}


		healthIncText.gameObject.SetActive (false);
		astheticIncText.gameObject.SetActive (false);

		// A bikeTypeNo outside 0 to 2 matches no case and leaves the models' active state as it
		// was.
		switch (bikeObj.bikeTypeNo) {
		case 0:
			bikeList [0].SetActive (true);
			bikeList [1].SetActive (false);
			bikeList [2].SetActive (false);
			break;
		case 1:
			bikeList [0].SetActive (false);
			bikeList [1].SetActive (true);
			bikeList [2].SetActive (false);
			break;
		case 2:
			bikeList [0].SetActive (false);
			bikeList [1].SetActive (false);
			bikeList [2].SetActive (true);
			break;
		}
	}
	#endregion
	#region paintSlide
	/// <summary>
	/// Paint tab: opens the paint colour panel through paintSubSelect and reverts engine, extra and
	/// gear previews. Colour and wrap previews are reverted by paintSubSelect itself.
	/// </summary>
	public void PaintSelect()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		upDown.SetActive (true);
		leftRight.SetActive (false);
		paintSlide.SetActive (true);
		engineSlide.SetActive (false);
		extraSlide.SetActive (false);
		gearSlide.SetActive (false);
		bikeSlide.SetActive (false);
		paintMenu.color = new Color(1f, 1f, 1f, 1f);
		engineMenu.color = new Color(1f, 1f, 1f, 0.5f);
		extraMenu.color = new Color(1f, 1f, 1f, 0.5f);
		gearMenu.color = new Color(1f, 1f, 1f, 0.5f);
		bikeMenu.color = new Color(1f, 1f, 1f, 0.5f);
		// Called before the other panels are hidden; it also plays the click sound a second time.
		paintSubSelect ();
		enginePanel.gameObject.SetActive(false);
		extraPanel.gameObject.SetActive(false);
		gearPanel.gameObject.SetActive(false);
		engineParts.SetActive(false);
		extraParts.SetActive(false);
		gearParts.SetActive(false);
		camPos.y = -0.001000047f;
		Camera.main.transform.localPosition = camPos;
		playerObj.SetActive (false);
		RefreshEngine ();
		RefreshExtra ();
		RefreshGears ();
	}

	/// <summary>
	/// Paint sub-tab: shows the colour part list, hides the wrap selector, and reverts colour and
	/// wrap previews.
	/// </summary>
	public void paintSubSelect()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		paintPanel.gameObject.SetActive (true);
		graphicsPanel.gameObject.SetActive (false);
		// Setting the ScrollRect content makes the option list scroll this panel.
		optionPanel.content = paintPanel;
		graphicSelecter.SetActive (false);
		RefreshColor ();
		RefreshGraphics ();
	}

	/// <summary>
	/// Wrap sub-tab: shows the graphics list and wrap selector and hides the colour picker.
	/// Previews are reverted so that switching sub-tabs drops an unbought colour.
	/// </summary>
	public void GraphicsSelect()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		graphicsPanel.gameObject.SetActive (true);
		paintPanel.gameObject.SetActive (false);
		optionPanel.content = graphicsPanel;
		colorPicker.SetActive(false);
		graphicSelecter.SetActive (true);
		RefreshColor ();
		RefreshGraphics ();
	}
	#endregion
	#region EngineSlide
	/// <summary>
	/// Engine tab: shows engine parts, keeps the camera low and the rider hidden, and reverts every
	/// preview.
	/// </summary>
	public void EngineSelect()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		upDown.SetActive (true);
		leftRight.SetActive (false);
		paintSlide.SetActive (false);
		engineSlide.SetActive (true);
		extraSlide.SetActive (false);
		gearSlide.SetActive (false);
		bikeSlide.SetActive (false);
		paintMenu.color = new Color(1f, 1f, 1f, 0.5f);
		engineMenu.color = new Color(1f, 1f, 1f, 1f);
		extraMenu.color = new Color(1f, 1f, 1f, 0.5f);
		gearMenu.color = new Color(1f, 1f, 1f, 0.5f);
		bikeMenu.color = new Color(1f, 1f, 1f, 0.5f);
		paintPanel.gameObject.SetActive (false);
		graphicsPanel.gameObject.SetActive (false);
		enginePanel.gameObject.SetActive(true);
		extraPanel.gameObject.SetActive(false);
		gearPanel.gameObject.SetActive(false);
		optionPanel.content = enginePanel;
		engineParts.SetActive (true);
		colorPicker.SetActive(false);
		graphicSelecter.SetActive (false);
		extraParts.SetActive(false);
		gearParts.SetActive(false);
		camPos.y = -0.001000047f;
		Camera.main.transform.localPosition = camPos;
		playerObj.SetActive (false);
		RefreshColor ();
		RefreshGraphics ();
		RefreshEngine ();
		RefreshExtra ();
		RefreshGears ();
	}

	/// <summary>
	/// Reverts engine previews, then opens the child group of engineParts whose name matches
	/// engineNo 0 to 4. Other numbers only revert.
	/// </summary>
	public void EnginPartsSelect(int engineNo)
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		RefreshEngine ();
		switch(engineNo)
		{
		case 0:
			switchChildGameObjects (engineParts, "ECU");
			break;
		case 1:
			switchChildGameObjects (engineParts, "AIR INTAKE");
			break;
		case 2:
			switchChildGameObjects (engineParts, "EXHAUST");
			break;
		case 3:
			switchChildGameObjects (engineParts, "TIRE");
			break;
		case 4:
			switchChildGameObjects (engineParts, "SPROCKET DIAMETER");
			break;
		}
	}


	#endregion
	#region ExtraSlide
	/// <summary>
	/// Extra tab, also opened from Start when toGarage is 1; shows extra parts and reverts every
	/// preview.
	/// </summary>
	public void ExtraSelect ()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		upDown.SetActive (true);
		leftRight.SetActive (false);
		paintSlide.SetActive (false);
		engineSlide.SetActive (false);
		extraSlide.SetActive (true);
		gearSlide.SetActive (false);
		bikeSlide.SetActive (false);
		paintMenu.color = new Color (1f, 1f, 1f, 0.5f);
		engineMenu.color = new Color (1f, 1f, 1f, 0.5f);
		extraMenu.color = new Color (1f, 1f, 1f, 1f);
		gearMenu.color = new Color (1f, 1f, 1f, 0.5f);
		bikeMenu.color = new Color (1f, 1f, 1f, 0.5f);
		paintPanel.gameObject.SetActive (false);
		graphicsPanel.gameObject.SetActive (false);
		enginePanel.gameObject.SetActive (false);
		extraPanel.gameObject.SetActive (true);
		gearPanel.gameObject.SetActive (false);
		optionPanel.content = extraPanel;
		extraParts.SetActive (true);
		colorPicker.SetActive (false);
		graphicSelecter.SetActive (false);
		engineParts.SetActive (false);
		gearParts.SetActive (false);
		camPos.y = -0.001000047f;
		Camera.main.transform.localPosition = camPos;
		playerObj.SetActive (false);
		RefreshColor ();
		RefreshGraphics ();
		RefreshEngine ();
		RefreshExtra ();
		RefreshGears ();
	}

	/// <summary>
	/// Reverts extra-part previews and opens one named group under extraParts for extraNO 0 to 11;
	/// other numbers only revert.
	/// </summary>
	public void ExtraPartsSelect(int extraNO)
	{
		button_cick.Play();
		extraPartsSelected = extraNO;
		purchaseBar.SetActive(false);
		RefreshExtra ();
		switch(extraNO)
		{
		case 0:
			switchChildGameObjects (extraParts, "Cages");
			break;
		case 1:
			switchChildGameObjects (extraParts, "12sBar");
			break;
		case 2:
			switchChildGameObjects (extraParts, "SubCage");
			break;
		case 3:
			switchChildGameObjects (extraParts, "HandBrake");
			break;
		case 4:
			switchChildGameObjects (extraParts, "Handle");
			break;
		case 5:
			switchChildGameObjects (extraParts, "TailCrop");
			break;
		case 6:
			switchChildGameObjects (extraParts, "Frame");
			break;
		case 7:
			switchChildGameObjects (extraParts, "Tank");
			break;
		case 8:
			switchChildGameObjects (extraParts, "Fairing");
			break;
		case 9:
			switchChildGameObjects (extraParts, "DiskRotter");
			break;
		case 10:
			switchChildGameObjects (extraParts, "Radiator");
			break;
		case 11:
			switchChildGameObjects (extraParts, "Sprocket");
			break;
		}
	}

	#endregion
	#region GearSlide
	/// <summary>
	/// Gear tab: raises the camera to y 0.6 and shows the rider before reverting, so the reverted
	/// gear is visible at once.
	/// </summary>
	public void GearSelect ()
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		upDown.SetActive (true);
		leftRight.SetActive (false);
		paintSlide.SetActive (false);
		engineSlide.SetActive (false);
		extraSlide.SetActive (false);
		gearSlide.SetActive (true);
		bikeSlide.SetActive (false);
		paintMenu.color = new Color (1f, 1f, 1f, 0.5f);
		engineMenu.color = new Color (1f, 1f, 1f, 0.5f);
		extraMenu.color = new Color (1f, 1f, 1f, 0.5f);
		gearMenu.color = new Color (1f, 1f, 1f, 1f);
		bikeMenu.color = new Color (1f, 1f, 1f, 0.5f);
		paintPanel.gameObject.SetActive (false);
		graphicsPanel.gameObject.SetActive (false);
		enginePanel.gameObject.SetActive (false);
		extraPanel.gameObject.SetActive (false);
		gearPanel.gameObject.SetActive (true);
		optionPanel.content = gearPanel;
		gearParts.SetActive (true);
		extraParts.SetActive (false);
		colorPicker.SetActive (false);
		graphicSelecter.SetActive (false);
		engineParts.SetActive (false);
		camPos.y = 0.6f;
		Camera.main.transform.localPosition = camPos;
		playerObj.SetActive (true);
		RefreshColor ();
		RefreshGraphics ();
		RefreshEngine ();
		RefreshExtra ();
		RefreshGears ();
	}

	/// <summary>
	/// Opens a gear list and, for helmet lists, shows the matching helmet model under playerObj's
	/// "Helmets". Number 4, riding gear, leaves the helmet as it was.
	/// </summary>
	public void GearPartsSelect(int gearNO)
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		RefreshGears ();
		// Looked up before the switch; a playerObj with no "Helmets" child gives null and cases 0
		// to 3 would throw.
		GameObject helmets = getChildGameObject (playerObj, "Helmets");
		gearSelect = gearNO;
		switch(gearNO)
		{
		case 0:
			switchChildGameObjects (gearParts, "HelmetFullFaceAttachment");
			switchChildGameObjects (helmets, "HelmetFF");
			break;
		case 1:
			switchChildGameObjects (gearParts, "HelmetFullFaceDesign");
			switchChildGameObjects (helmets, "HelmetFF");
			break;
		case 2:
			switchChildGameObjects (gearParts, "HelmetMotoAttachment");
			switchChildGameObjects (helmets, "HelmetMoto");
			break;
		case 3:
			switchChildGameObjects (gearParts, "HelmetMotDesign");
			switchChildGameObjects (helmets, "HelmetMoto");
			break;
		case 4:
			switchChildGameObjects(gearParts, "RidingGears");
			break;
		}
	}

	/// <summary>
	/// Previews a full-face helmet attachment. Numbers 1 to 3 show FF_1 to FF_3 and a price; any
	/// other number clears the selection and hides the price bar without changing which attachment
	/// model is shown.
	/// </summary>
	public void ChangeHelmetFFAttachment(int ffAttachmentNO)
	{
		button_cick.Play();
		ffAttachmentNo = ffAttachmentNO;
		// Compared with MainmenuManager, where RiderModification stores bought rider gear.
		if (MainmenuManager.ffAttachNum == ffAttachmentNO) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		// The attachment group is made active for every number, including ones that show no price.
		GameObject FFAttachment = getChildGameObject(playerObj, "FFAttachmets");
		FFAttachment.SetActive(true);
		selectedItemName = "helmetFFAttachment";
		switch (ffAttachmentNO) {
		case 1:
			switchChildGameObjects (FFAttachment, "FF_1");
			selectedItemPrice = priceList ["ffAttach1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			switchChildGameObjects (FFAttachment, "FF_2");
			selectedItemPrice = priceList ["ffAttach2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			switchChildGameObjects (FFAttachment, "FF_3");
			selectedItemPrice = priceList ["ffAttach3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}
		// The same closing pattern ends every option method: a price, "FREE" included, shows the
		// bar, and an empty price hides it.
		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Same scheme as the full-face attachment, for Moto_1 to Moto_3 under "MotoAttachmets" and the
	/// motoAttach prices.
	/// </summary>
	public void ChangeHelmetMotoAttachment(int motoAttachmentNO)
	{
		button_cick.Play();
		motoAttachmentNo = motoAttachmentNO;
		if (MainmenuManager.motoAttachNum == motoAttachmentNO) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		GameObject motoAttachment = getChildGameObject(playerObj, "MotoAttachmets");
		selectedItemName = "helmetMotoAttachment";
		motoAttachment.SetActive(true);
		switch (motoAttachmentNO) {
		case 1:
			switchChildGameObjects (motoAttachment, "Moto_1");
			selectedItemPrice = priceList ["motoAttach1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			switchChildGameObjects (motoAttachment, "Moto_2");
			selectedItemPrice = priceList ["motoAttach2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			switchChildGameObjects (motoAttachment, "Moto_3");
			selectedItemPrice = priceList ["motoAttach3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Helmet numbers below 20 are full-face designs; 20 and up are moto designs offset by 20. For
	/// example 23 shows the moto helmet with MotoTextures[3] at the moto_helmet_3 price of 500.
	/// </summary>
	public void ChangeHelmet(int helmetNO)
	{
		button_cick.Play();
		helmetNo = helmetNO;
		if (MainmenuManager.helmetNum == helmetNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		GameObject helmets = getChildGameObject(playerObj, "Helmets");
		selectedItemName = "helmetNo";
		// The texture index is the helmet number itself, so FFTextures must hold entries up to the
		// highest full-face number a button sends.
		if (helmetNO < 20) {
			switchChildGameObjects(helmets, "HelmetFF");
			getChildGameObject(helmets, "glass").SetActive(true);
			Material helmetFF = getChildGameObject(playerObj, "HelmetFF").GetComponent<Renderer>().sharedMaterial;
			helmetFF.mainTexture = FFTextures[helmetNO];

			switch (helmetNO) {
			case 1:
				selectedItemPrice = priceList ["ff_helmet_1"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 2:
				selectedItemPrice = priceList ["ff_helmet_2"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 3:
				selectedItemPrice = priceList ["ff_helmet_3"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 4:
				selectedItemPrice = priceList ["ff_helmet_4"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 5:
				selectedItemPrice = priceList ["ff_helmet_5"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 6:
				selectedItemPrice = priceList ["ff_helmet_6"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 7:
				selectedItemPrice = priceList ["ff_helmet_7"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 8:
				selectedItemPrice = priceList ["ff_helmet_8"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 9:
				selectedItemPrice = priceList ["ff_helmet_9"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 10:
				selectedItemPrice = priceList ["ff_helmet_10"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 11:
				selectedItemPrice = priceList ["ff_helmet_11"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 12:
				selectedItemPrice = priceList ["ff_helmet_12"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			// Full-face 0 and moto 20 get no price here, so choosing them clears the selection and
			// hides the bar.
			default:
				selectedItemName = string.Empty;
				priceText.text = string.Empty;
				break;
			}
		} else {
			switchChildGameObjects (helmets, "HelmetMoto");
			Material helmetMoto = getChildGameObject (playerObj, "HelmetMoto").GetComponent<Renderer> ().sharedMaterial;
			// Offset of 20 as above; MotoTextures needs entries up to the highest moto number
			// minus 20.
			helmetMoto.mainTexture = MotoTextures [helmetNO - 20];
			switch (helmetNO - 20) {
			case 1:
				selectedItemPrice = priceList ["moto_helmet_1"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 2:
				selectedItemPrice = priceList ["moto_helmet_2"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 3:
				selectedItemPrice = priceList ["moto_helmet_3"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 4:
				selectedItemPrice = priceList ["moto_helmet_4"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 5:
				selectedItemPrice = priceList ["moto_helmet_5"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 6:
				selectedItemPrice = priceList ["moto_helmet_6"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 7:
				selectedItemPrice = priceList ["moto_helmet_7"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			case 8:
				selectedItemPrice = priceList ["moto_helmet_8"];
				priceText.text = selectedItemPrice.ToString ();
				break;
			default:
				selectedItemName = string.Empty;
				priceText.text = string.Empty;
				break;
			}
		}
		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the rider texture to outFitTextures[outFitNO]. Outfits 0 to 12, outfit 0 included, all
	/// carry a price.
	/// </summary>
	public void ChangeOutFit(int outFitNO)
	{
		button_cick.Play();
		outfitNo = outFitNO;
		if (MainmenuManager.outfitNum == outFitNO) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "outfit";
		Material player = getChildGameObject(playerObj, "PlayerTexture").GetComponent<Renderer>().sharedMaterial;
		player.mainTexture = outFitTextures[outFitNO];
		switch(outFitNO) {
		case 0:
			selectedItemPrice = priceList ["oufit_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			selectedItemPrice = priceList ["oufit_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			selectedItemPrice = priceList ["oufit_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			selectedItemPrice = priceList ["oufit_3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			selectedItemPrice = priceList ["oufit_4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			selectedItemPrice = priceList ["oufit_5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			selectedItemPrice = priceList ["oufit_6"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			selectedItemPrice = priceList ["oufit_7"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			selectedItemPrice = priceList ["oufit_8"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 9:
			selectedItemPrice = priceList ["oufit_9"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 10:
			selectedItemPrice = priceList ["oufit_10"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 11:
			selectedItemPrice = priceList ["oufit_11"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 12:
			selectedItemPrice = priceList ["oufit_12"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	#endregion
	#region option_select
	/// <summary>
	/// Previews an ECU; numbers 1 to 6 use prices ecu0 to ecu5, one below the option number. For
	/// example ECU 3 costs 1499.
	/// </summary>
	public void EcuSelect(int ecuNO)
	{
		button_cick.Play();
		ecuNo = ecuNO;
		if (bikeObj.ecuNo == ecuNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "ecu";
		switch(ecuNO)
		{
		case 1:
			powerUp = 5;
			selectedItemPrice = priceList ["ecu0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			powerUp = 7;
			selectedItemPrice = priceList ["ecu1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			powerUp = 10;
			selectedItemPrice = priceList ["ecu2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			powerUp = 15;
			selectedItemPrice = priceList ["ecu3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			powerUp = 25;
			selectedItemPrice = priceList ["ecu4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		// ECU 6 has a price but sets no powerUp, so the value from the last option stays.
		case 6:
			selectedItemPrice = priceList ["ecu5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Previews an air intake. Option 4 hides the bottom fairing renderer and shows the turbo;
	/// every other option first restores the fairing renderer.
	/// </summary>
	public void AirIntakeSelect(int airInTakeNO)
	{
		// Both children must exist on the bike model, since the calls below use them without a
		// null check.
		Renderer fairingBottomRenderer = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "fairing_bottom").GetComponent<MeshRenderer> ();
		GameObject turbo = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "turbo");
		// For types 1 and 2 the turbo is first hidden and only option 4 shows it again; type 0
		// skips this.
		if (bikeObj.bikeTypeNo != 0) {
			turbo.SetActive (false);
		}
		fairingBottomRenderer.enabled = true;
		button_cick.Play();
		airIntakeNo = airInTakeNO;
		if (bikeObj.airIntakeNo == airIntakeNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "airInTake";
		switch(airIntakeNo)
		{
		case 0:
			selectedItemPrice = priceList ["airInTake0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			selectedItemPrice = priceList ["airInTake1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			selectedItemPrice = priceList ["airInTake2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			selectedItemPrice = priceList ["airInTake3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			selectedItemPrice = priceList ["airInTake4"];
			priceText.text = selectedItemPrice.ToString ();
			fairingBottomRenderer.enabled = false;
			turbo.SetActive (true);
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Picks a part to paint. It first restores all saved colours so a preview on another part is
	/// dropped, then loads the part's current colour into the picker and shows its price.
	/// selectedItemName is set later by ColorPicker.
	/// </summary>
	public void PaintPartsSelect(int partsNo)
	{
		button_cick.Play();
		colorPicker.SetActive(true);
		RefreshColor ();
		partsSelectedNum = partsNo;
		switch(partsSelectedNum)
		{
		case 0:
			hsvpicker.CurrentColor = frameMat.color;
			selectedItemPrice = priceList ["paint_frame"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			hsvpicker.CurrentColor = cageMat.color;
			selectedItemPrice = priceList ["paint_cage"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			hsvpicker.CurrentColor = subcageMat.color;
			selectedItemPrice = priceList ["paint_subcage"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			hsvpicker.CurrentColor = springMat.color;
			selectedItemPrice = priceList ["paint_spring"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			hsvpicker.CurrentColor = handleMat.color;
			selectedItemPrice = priceList ["paint_handle"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			hsvpicker.CurrentColor = twelsbarMat.color;
			selectedItemPrice = priceList ["paint_twelsbar"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		// Part 6 reads midfairingMat, which LoadBikeObject sets only for type 0; its paint button
		// is shown only for type 0.
		case 6:
			hsvpicker.CurrentColor = midfairingMat.color;
			selectedItemPrice = priceList ["paint_mid_frame"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			hsvpicker.CurrentColor = visorGlassMat.color;
			selectedItemPrice = priceList ["paint_visor"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			hsvpicker.CurrentColor = swingArmMat.color;
			selectedItemPrice = priceList ["paint_swingarm"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 9:
			hsvpicker.CurrentColor = tankMat.color;
			selectedItemPrice = priceList ["paint_body"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		// Part 10 reads radiatorMat, set only for types 1 and 2, where its button is shown.
		case 10:
			hsvpicker.CurrentColor = radiatorMat.color;
			selectedItemPrice = priceList ["paint_radiator"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		// Unknown part numbers clear the selection and hide the bar.
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Reverts both wrap previews, then opens the tank or rim wrap list that fits the current bike
	/// type. Any other partsNo only reverts.
	/// </summary>
	public void GraphicsPartsSelect(int partsNo)
	{
		button_cick.Play();
		purchaseBar.SetActive(false);
		RefreshGraphics ();
		graphicsPartsSelected = partsNo;
		switch(partsNo)
		{
		case 0:
			switchChildGameObjects (graphicSelecter, "Tank");
			if (bikeObj.bikeTypeNo == 0) {
				// The selector holds one child list per bike type, chosen here by name.
				switchChildGameObjects (graphicSelecter.transform.Find ("Tank").gameObject, "RCTank");
			} else if (bikeObj.bikeTypeNo == 1) {
				switchChildGameObjects (graphicSelecter.transform.Find ("Tank").gameObject, "NinjaTank");
			} else if (bikeObj.bikeTypeNo == 2) {
				switchChildGameObjects (graphicSelecter.transform.Find ("Tank").gameObject, "R6Tank");
			}
			break;
		case 1:
			switchChildGameObjects (graphicSelecter, "Rim");
			if (bikeObj.bikeTypeNo == 0) {
				switchChildGameObjects (graphicSelecter.transform.Find ("Rim").gameObject, "RcRim");
			} else if (bikeObj.bikeTypeNo == 1) {
				switchChildGameObjects (graphicSelecter.transform.Find ("Rim").gameObject, "NinjaRim");
			} else if (bikeObj.bikeTypeNo == 2) {
				switchChildGameObjects (graphicSelecter.transform.Find ("Rim").gameObject, "R6Rim");
			}
			break;
		}
	}

	/// <summary>
	/// Applies a wrap texture to the body (graphicsPartsSelected 0) or the rim (1). It sets the
	/// install state and price from the bike type's price keys and records the previewed number.
	/// Other graphicsPartsSelected values do nothing except the closing price-bar check.
	/// </summary>
	public void GraphicsChange(int textureNo)
	{
		button_cick.Play();
		switch(graphicsPartsSelected)
		{
		case 0:
			selectedItemName = "wraps";
			if (bikeObj.bikeTypeNo == 0) {
				// The body material is fetched again here instead of reusing tankMat, so the wrap
				// goes on whichever material the current model actually carries.
				tankMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "Body_mesh").GetComponent<Renderer> ().sharedMaterial;
				tankMat.mainTexture = rcTextures [textureNo];
				if (bikeObj.bodyWrapsTexNo == textureNo) {
					installButtonText.text = "INSTALLED";
				} else {
					installButtonText.text = "INSTALL NOW";
				}
				switch(textureNo)
				{
				case 0:
					selectedItemPrice = priceList ["rc_wraps0"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 1:
					selectedItemPrice = priceList ["rc_wraps1"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 2:
					selectedItemPrice = priceList ["rc_wraps2"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 3:
					selectedItemPrice = priceList ["rc_wraps3"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 4:
					selectedItemPrice = priceList ["rc_wraps4"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 5:
					selectedItemPrice = priceList ["rc_wraps5"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 6:
					selectedItemPrice = priceList ["rc_wraps6"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 7:
					selectedItemPrice = priceList ["rc_wraps7"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 8:
					selectedItemPrice = priceList ["rc_wraps8"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 9:
					selectedItemPrice = priceList ["rc_wraps9"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 10:
					selectedItemPrice = priceList ["rc_wraps10"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 11:
					selectedItemPrice = priceList ["rc_wraps11"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 12:
					selectedItemPrice = priceList ["rc_wraps12"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 13:
					selectedItemPrice = priceList ["rc_wraps13"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				default:
					selectedItemName = string.Empty;
					priceText.text = string.Empty;
					break;
				}
			} else {
				if(bikeObj.bikeTypeNo == 1)
				{
					tankMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer> ().sharedMaterial;
					tankMat.mainTexture = NinjaTextures [textureNo];
					if (bikeObj.bodyWrapsTexNo == textureNo) {
						installButtonText.text = "INSTALLED";
					} else {
						installButtonText.text = "INSTALL NOW";
					}
					switch (textureNo) {
					case 0:
						selectedItemPrice = priceList ["ninja_wraps0"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 1:
						selectedItemPrice = priceList ["ninja_wraps1"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 2:
						selectedItemPrice = priceList ["ninja_wraps2"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 3:
						selectedItemPrice = priceList ["ninja_wraps3"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 4:
						selectedItemPrice = priceList ["ninja_wraps4"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 5:
						selectedItemPrice = priceList ["ninja_wraps5"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 6:
						selectedItemPrice = priceList ["ninja_wraps6"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 7:
						selectedItemPrice = priceList ["ninja_wraps7"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 8:
						selectedItemPrice = priceList ["ninja_wraps8"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 9:
						selectedItemPrice = priceList ["ninja_wraps9"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 10:
						selectedItemPrice = priceList ["ninja_wraps10"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 11:
						selectedItemPrice = priceList ["ninja_wraps11"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 12:
						selectedItemPrice = priceList ["ninja_wraps12"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 13:
						selectedItemPrice = priceList ["ninja_wraps13"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					// Type 1 wrap 14 has no table price: it is shown as FREE and costs 0, which
					// always passes the cash check in InsallButton.
					case 14:
						selectedItemPrice = 0;
						priceText.text = "FREE";
						break;
					default:
						selectedItemName = string.Empty;
						priceText.text = string.Empty;
						break;
					}
				}
				else if(bikeObj.bikeTypeNo == 2)
				{
					tankMat = getChildGameObject (bikeList[bikeObj.bikeTypeNo], "tank_0").GetComponent<Renderer> ().sharedMaterial;
					tankMat.mainTexture = ArTextures [textureNo];
					if (bikeObj.bodyWrapsTexNo == textureNo) {
						installButtonText.text = "INSTALLED";
					} else {
						installButtonText.text = "INSTALL NOW";
					}
					switch (textureNo) {
					case 0:
						selectedItemPrice = priceList ["ar_wraps0"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 1:
						selectedItemPrice = priceList ["ar_wraps1"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 2:
						selectedItemPrice = priceList ["ar_wraps2"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 3:
						selectedItemPrice = priceList ["ar_wraps3"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 4:
						selectedItemPrice = priceList ["ar_wraps4"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 5:
						selectedItemPrice = priceList ["ar_wraps5"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 6:
						selectedItemPrice = priceList ["ar_wraps6"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 7:
						selectedItemPrice = priceList ["ar_wraps7"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					case 8:
						selectedItemPrice = priceList ["ar_wraps8"];
						priceText.text = selectedItemPrice.ToString ();
						break;
					default:
						selectedItemName = string.Empty;
						priceText.text = string.Empty;
						break;
					}
				}
			}
			// Any wrap tints the body with a fixed colour so the texture is not altered by body
			// paint, while wrap 0 puts the fallback colour back. This is why body paint is refused
			// while a wrap is previewed.
			if (textureNo != 0) {
				if (tankMat.color != HexToColor("727272FF")) {
					tankMat.color = HexToColor ("727272FF");
				}
			} else {
				tankMat.color = prevTankColor;
			}
			// Recorded even when unbought, so ColorPicker and RefreshColor follow the previewed
			// wrap.
			bodyWrapsNO = textureNo;
			break;
		case 1:
			selectedItemName = "rim_wraps";
			// Slot 1 of the rear wheel renderer is the rim, the same slot LoadBikeObject reads.
			RimMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer>().sharedMaterials[1];
			if (bikeObj.bikeTypeNo == 0) {
				RimMat.mainTexture = rcRimTexture[textureNo];
				if(bikeObj.rimWrapsTexNo == textureNo)
				{
					installButtonText.text = "INSTALLED";
				}
				else
				{
					installButtonText.text = "INSTALL NOW";
				}
				switch(textureNo)
				{
				case 0:
					selectedItemPrice = priceList ["rc_rim_wraps0"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 1:
					selectedItemPrice = priceList ["rc_rim_wraps1"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 2:
					selectedItemPrice = priceList ["rc_rim_wraps2"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 3:
					selectedItemPrice = priceList ["rc_rim_wraps3"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 4:
					selectedItemPrice = priceList ["rc_rim_wraps4"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 5:
					selectedItemPrice = priceList ["rc_rim_wraps5"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 6:
					selectedItemPrice = priceList ["rc_rim_wraps6"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 7:
					selectedItemPrice = priceList ["rc_rim_wraps7"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 8:
					selectedItemPrice = priceList ["rc_rim_wraps8"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 9:
					selectedItemPrice = priceList ["rc_rim_wraps9"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 10:
					selectedItemPrice = priceList ["rc_rim_wraps10"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 11:
					selectedItemPrice = priceList ["rc_rim_wraps11"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 12:
					selectedItemPrice = priceList ["rc_rim_wraps12"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 13:
					selectedItemPrice = priceList ["rc_rim_wraps13"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				default:
					selectedItemName = string.Empty;
					priceText.text = string.Empty;
					break;
				}
			} else if(bikeObj.bikeTypeNo == 1)
			{
				RimMat.mainTexture = ninjaRimTexture[textureNo];
				if(bikeObj.rimWrapsTexNo == textureNo)
				{
					installButtonText.text = "INSTALLED";
				}
				else
				{
					installButtonText.text = "INSTALL NOW";
				}
				switch(textureNo)
				{
				case 0:
					selectedItemPrice = priceList ["ninja_rim_wraps0"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 1:
					selectedItemPrice = priceList ["ninja_rim_wraps1"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 2:
					selectedItemPrice = priceList ["ninja_rim_wraps2"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 3:
					selectedItemPrice = priceList ["ninja_rim_wraps3"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 4:
					selectedItemPrice = priceList ["ninja_rim_wraps4"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 5:
					selectedItemPrice = priceList ["ninja_rim_wraps5"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 6:
					selectedItemPrice = priceList ["ninja_rim_wraps6"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 7:
					selectedItemPrice = priceList ["ninja_rim_wraps7"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 8:
					selectedItemPrice = priceList ["ninja_rim_wraps8"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 9:
					selectedItemPrice = priceList ["ninja_rim_wraps9"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 10:
					selectedItemPrice = priceList ["ninja_rim_wraps10"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 11:
					selectedItemPrice = priceList ["ninja_rim_wraps11"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 12:
					selectedItemPrice = priceList ["ninja_rim_wraps12"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 13:
					selectedItemPrice = priceList ["ninja_rim_wraps13"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				default:
					selectedItemName = string.Empty;
					priceText.text = string.Empty;
					break;
				}
			} else if(bikeObj.bikeTypeNo == 2)
			{
				RimMat.mainTexture = ArRimTexture[textureNo];
				if(bikeObj.rimWrapsTexNo == textureNo)
				{
					installButtonText.text = "INSTALLED";
				}
				else
				{
					installButtonText.text = "INSTALL NOW";
				}
				switch(textureNo)
				{
				case 0:
					selectedItemPrice = priceList ["ar_rim_wraps0"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 1:
					selectedItemPrice = priceList ["ar_rim_wraps1"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 2:
					selectedItemPrice = priceList ["ar_rim_wraps2"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 3:
					selectedItemPrice = priceList ["ar_rim_wraps3"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 4:
					selectedItemPrice = priceList ["ar_rim_wraps4"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 5:
					selectedItemPrice = priceList ["ar_rim_wraps5"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 6:
					selectedItemPrice = priceList ["ar_rim_wraps6"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 7:
					selectedItemPrice = priceList ["ar_rim_wraps7"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				case 8:
					selectedItemPrice = priceList ["ar_rim_wraps8"];
					priceText.text = selectedItemPrice.ToString ();
					break;
				default:
					selectedItemName = string.Empty;
					priceText.text = string.Empty;
					break;
				}
			}
			// Previewed rim wrap, sent by InsallButton under rimWrapsTexNo.
			rimWrapsTexNO = textureNo;
			break;
		}
		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Previews a tyre by setting the main, specular and normal textures on the rear wheel's first
	/// material; type 0 uses the Rc tables and the other types the Ninja tables.
	/// </summary>
	public void changeTire(int tireNO)
	{
		button_cick.Play();
		tireNo = tireNO;
		// The tyre is the renderer's first material and the rim its second, so the tyre and rim
		// wrap options never overwrite each other.
		Material tire = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Rear_Wheel").GetComponent<Renderer>().sharedMaterial;
		if (bikeObj.tireNo == tireNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "tireNo";
		if (bikeObj.bikeTypeNo == 0) {
			tire.SetTexture("_MainTex", RctireTexture[tireNO]);
			tire.SetTexture("_SpecMap", RctireSpectexture[tireNO]);
			tire.SetTexture("_BumpMap", RctireNormalTexture[tireNO]);
		} else {
			tire.SetTexture("_MainTex", NinjatireTexture[tireNO]);
			tire.SetTexture("_SpecMap", NinjatireSpecTexture[tireNO]);
			tire.SetTexture("_BumpMap", NinjatireNormalTexture[tireNO]);
		}
		switch(tireNO)
		{
		case 0:
			astheticInc = 5;
			speedInc = 10;
			selectedItemPrice = priceList ["tireNo_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 10;
			speedInc = 20;
			selectedItemPrice = priceList ["tireNo_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Previews a rear disk rotor texture; options 0 to 7 are priced and others clear the
	/// selection.
	/// </summary>
	public void changeDisk(int diskNO)
	{
		button_cick.Play();
		selectedItemName = "disk";
		diskNo = diskNO;
		if (bikeObj.diskRoterNo == diskNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		Material diskMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Disk_Rottor_Rear").GetComponent<Renderer>().sharedMaterial;
		diskMat.mainTexture = diskTextures[diskNO];
		switch(diskNO)
		{
		case 0:
			selectedItemPrice = priceList ["disk_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			selectedItemPrice = priceList ["disk_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			selectedItemPrice = priceList ["disk_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			selectedItemPrice = priceList ["disk_3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			selectedItemPrice = priceList ["disk_4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			selectedItemPrice = priceList ["disk_5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			selectedItemPrice = priceList ["disk_6"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			selectedItemPrice = priceList ["disk_7"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Sprocket texture preview, sold under column sprocketNo; options 0 to 6 give health 1 and 7
	/// to 14 give health 4.
	/// </summary>
	public void changeSprocket(int sprocketNO)
	{
		button_cick.Play();
		sprocketNo = sprocketNO;
		selectedItemName = "sprocketNo";
		if (bikeObj.sprocketNo == sprocketNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		Material sprocketMat = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "sprocket_0").GetComponent<Renderer>().sharedMaterial;
		sprocketMat.mainTexture = sprocketTextures[sprocketNO];
		switch(sprocketNO) {
		case 0:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			astheticInc = 1;
			healthInc = 1;
			selectedItemPrice = priceList ["sprocket_tex_6"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_7"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_8"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 9:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_9"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 10:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_10"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 11:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_11"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 12:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_12"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 13:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_13"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 14:
			astheticInc = 1;
			healthInc = 4;
			selectedItemPrice = priceList ["sprocket_tex_14"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Previews a cage by activating one named child of "Cages". Type 0 uses the rc prices and
	/// types 1 and 2 both use the nina prices.
	/// </summary>
	public void changeCage(int cageNO)
	{
		button_cick.Play();
		cageNo = cageNO;
		if (bikeObj.cageNo == cageNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		GameObject cages = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Cages");
		selectedItemName = "cageNo";
		switch(cageNO) {
		case 0:
			switchChildGameObjects(cages, "Cage_0");
			// Option 0 leaves astheticInc and healthInc as earlier calls set them.
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_0"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_0"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 0;
			healthInc = 25;
			switchChildGameObjects(cages, "Cage_1");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_1"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_1"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			astheticInc = 1;
			healthInc = 40;
			switchChildGameObjects(cages, "Cage_2");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_2"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_2"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			astheticInc = 1;
			healthInc = 60;
			switchChildGameObjects(cages, "Cage_3");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_3"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_3"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			astheticInc = 2;
			healthInc = 75;
			switchChildGameObjects(cages, "Cage_4");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_4"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_4"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			astheticInc = 2;
			healthInc = 100;
			switchChildGameObjects(cages, "Cage_5");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_5"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_5"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			astheticInc = 4;
			healthInc = 140;
			switchChildGameObjects(cages, "Cage_Kevtek");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_Kevtek"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_Kevtek"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			astheticInc = 4;
			healthInc = 150;
			switchChildGameObjects(cages, "Cage_905");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_905"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_905"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			astheticInc = 4;
			healthInc = 200;
			switchChildGameObjects(cages, "Cage_Sickinnovation");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_Sickinnovation"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_Sickinnovation"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 9:
			astheticInc = 4;
			healthInc = 200;
			switchChildGameObjects(cages, "Cage_StunterX");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rc_Cage_StunterX"];
			} else {
				selectedItemPrice = priceList ["nina_Cage_StunterX"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Fairing cuts: 0 shows all four fairing pieces, 1 removes the visor, 2 also the top, and 3
	/// keeps only the bottom. 4 hides the bottom alone and leaves the other pieces as they were.
	/// </summary>
	public void changeFairing(int fairNO)
	{
		button_cick.Play();
		fairNo = fairNO;
		if (bikeObj.visorGlassNo == fairNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "fairing";
		switch(fairNO) {
		case 4:
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(false);
			selectedItemPrice = priceList ["remove_fairing"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 0:
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
			selectedItemPrice = priceList ["reset_fairing"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
			selectedItemPrice = priceList ["visor_cut"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(false);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
			selectedItemPrice = priceList ["headlight_cut"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_bottom").SetActive(true);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_mid").SetActive(false);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_top").SetActive(false);
			getChildGameObject(bikeList[bikeObj.bikeTypeNo], "fairing_visor").SetActive(false);
			selectedItemPrice = priceList ["half_cut"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Previews one of two tanks under "Tanks". The price key comes from the bike type, with each
	/// type having its own tank_0 and tank_1 keys.
	/// </summary>
	public void changeTank(int tankNO)
	{
		button_cick.Play();
		tankNo = tankNO;
		GameObject tanks = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Tanks");
		switch(tankNO) {
		case 0:
			if (bikeObj.tankNo == tankNo) {
				installButtonText.text = "INSTALLED";
			} else {
				installButtonText.text = "INSTALL NOW";
			}
			selectedItemName = "tank";
			switchChildGameObjects(tanks, "tank_0");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rz_tank_0"];
			} else if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_tank_0"];
			} else if (bikeObj.bikeTypeNo == 2) {
				selectedItemPrice = priceList ["ar_tank_0"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			if (bikeObj.tankNo == tankNo) {
				installButtonText.text = "INSTALLED";
			} else {
				installButtonText.text = "INSTALL NOW";
			}
			selectedItemName = "tank";
			switchChildGameObjects(tanks, "tank_1");
			if (bikeObj.bikeTypeNo == 0) {
				selectedItemPrice = priceList ["rz_tank_1"];
			} else if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_tank_1"];
			} else if (bikeObj.bikeTypeNo == 2) {
				selectedItemPrice = priceList ["ar_tank_1"];
			}
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Sprocket and chain size: each option activates the matching sprocket_N and chain_N pair, so
	/// the sprocket and chain always agree.
	/// </summary>
	public void changeSprocketDiameter(int sprocketDiaNO)
	{
		button_cick.Play();
		sprocketDiaNo = sprocketDiaNO;
		if (bikeObj.sprocketsDiameterNo == sprocketDiaNO) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "sprocket";
		GameObject sprocket = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "sprocket");
		GameObject chain = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Chain");
		switch(sprocketDiaNO)
		{
		case 0:
			speedCapInc = 0;
			switchChildGameObjects(sprocket, "sprocket_0");
			switchChildGameObjects(chain, "chain_0");
			selectedItemPrice = priceList ["sprocket_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			speedCapInc = 15;
			switchChildGameObjects(sprocket, "sprocket_1");
			switchChildGameObjects(chain, "chain_1");
			selectedItemPrice = priceList ["sprocket_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			speedCapInc = 20;
			switchChildGameObjects(sprocket, "sprocket_2");
			switchChildGameObjects(chain, "chain_2");
			selectedItemPrice = priceList ["sprocket_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Handle preview; both options give health 25 and differ only in the aesthetic bonus and
	/// model.
	/// </summary>
	public void changeHandle(int handleNO)
	{
		button_cick.Play();
		handleNo = handleNO;
		if (bikeObj.handleNo == handleNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "handel";
		GameObject handel = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Handles");
		switch(handleNO) {
		case 0:
			astheticInc = 2;
			healthInc = 25;
			switchChildGameObjects(handel, "handel_0");
			selectedItemPrice = priceList ["handel_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 1;
			healthInc = 25;
			switchChildGameObjects(handel, "handel_1");
			selectedItemPrice = priceList ["handel_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Radiator 0 hides radiator_1 and radiator 1 shows it; selectedItemName is set only in these
	/// two cases.
	/// </summary>
	public void changeRadiator(int radiatorNO)
	{
		button_cick.Play();
		radiatorNo = radiatorNO;
		if (bikeObj.radiatorNo == radiatorNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		GameObject radiator_1 = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "radiator_1");
		switch(radiatorNO) {
		case 0:
			radiator_1.SetActive(false);
			selectedItemName = "radiator";
			selectedItemPrice = priceList ["radiator_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			radiator_1.SetActive(true);
			selectedItemName = "radiator";
			selectedItemPrice = priceList ["radiator_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Exhaust preview; each option activates exhaust_N and sets power, aesthetic and health
	/// bonuses, while option 0 sets no bonus.
	/// </summary>
	public void changeExhoust(int exhoustNO)
	{
		button_cick.Play();
		exhoustNo = exhoustNO;
		if (bikeObj.exhaustNo == exhoustNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "exhaust";
		GameObject exhaust = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Exhaust");
		switch(exhoustNO) {
		case 0:
			switchChildGameObjects(exhaust, "exhaust_0");
			selectedItemPrice = priceList ["exhaust_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			powerUp = 10;
			astheticInc = 3;
			healthInc = 3;
			switchChildGameObjects(exhaust, "exhaust_1");
			selectedItemPrice = priceList ["exhaust_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			powerUp = 10;
			astheticInc = 4;
			healthInc = 4;
			switchChildGameObjects(exhaust, "exhaust_2");
			selectedItemPrice = priceList ["exhaust_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			powerUp = 10;
			astheticInc = 5;
			healthInc = 5;
			switchChildGameObjects(exhaust, "exhaust_3");
			selectedItemPrice = priceList ["exhaust_3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			powerUp = 10;
			astheticInc = 4;
			healthInc = 12;
			switchChildGameObjects(exhaust, "exhaust_4");
			selectedItemPrice = priceList ["exhaust_4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			powerUp = 12;
			astheticInc = 20;
			healthInc = 0;
			switchChildGameObjects(exhaust, "exhaust_5");
			selectedItemPrice = priceList ["exhaust_5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			powerUp = 12;
			astheticInc = 6;
			healthInc = 8;
			switchChildGameObjects(exhaust, "exhaust_6");
			selectedItemPrice = priceList ["exhaust_6"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			powerUp = 12;
			astheticInc = 10;
			healthInc = 9;
			switchChildGameObjects(exhaust, "exhaust_7");
			selectedItemPrice = priceList ["exhaust_7"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			powerUp = 17;
			astheticInc = 20;
			healthInc = 8;
			switchChildGameObjects(exhaust, "exhaust_8");
			selectedItemPrice = priceList ["exhaust_8"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Sub cage preview; option N activates one named child of "Subcages" with a price under the
	/// same name.
	/// </summary>
	public void changeSubCage(int subcageNO)
	{
		button_cick.Play();
		subcageNo = subcageNO;
		if (bikeObj.subcageNo == subcageNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "subCageNo";
		GameObject subcage = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Subcages");
		switch (subcageNO) {
		case 0:
			astheticInc = 0;
			healthInc = 25;
			switchChildGameObjects(subcage, "sub_cage_stock");
			selectedItemPrice = priceList ["sub_cage_stock"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 1;
			healthInc = 25;
			switchChildGameObjects(subcage, "stunt_sub_cage");
			selectedItemPrice = priceList ["stunt_sub_cage"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			astheticInc = 2;
			healthInc = 25;
			switchChildGameObjects(subcage, "stunt_sub_cage_1");
			selectedItemPrice = priceList ["stunt_sub_cage_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			astheticInc = 3;
			healthInc = 50;
			switchChildGameObjects(subcage, "sub_cage_sic");
			selectedItemPrice = priceList ["sub_cage_sic"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// 12s bar preview; options 0 to 9 map to children 12s_bar_0 to 12s_bar_9 and keys 12sbar0 to
	/// 12sbar9.
	/// </summary>
	public void changeTwelsBar(int twelsBarNO)
	{
		button_cick.Play();
		twelsBarNo = twelsBarNO;
		if (bikeObj.twelsBarNo == twelsBarNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "12sbar";
		GameObject twelsBar = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "12sbar");
		switch (twelsBarNO) {
		case 0:
			switchChildGameObjects(twelsBar, "12s_bar_0");
			selectedItemPrice = priceList ["12sbar0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			switchChildGameObjects(twelsBar, "12s_bar_1");
			selectedItemPrice = priceList ["12sbar1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			switchChildGameObjects(twelsBar, "12s_bar_2");
			selectedItemPrice = priceList ["12sbar2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			switchChildGameObjects(twelsBar, "12s_bar_3");
			selectedItemPrice = priceList ["12sbar3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			switchChildGameObjects(twelsBar, "12s_bar_4");
			selectedItemPrice = priceList ["12sbar4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			switchChildGameObjects(twelsBar, "12s_bar_5");
			selectedItemPrice = priceList ["12sbar5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 6:
			switchChildGameObjects(twelsBar, "12s_bar_6");
			selectedItemPrice = priceList ["12sbar6"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 7:
			switchChildGameObjects(twelsBar, "12s_bar_7");
			selectedItemPrice = priceList ["12sbar7"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 8:
			switchChildGameObjects(twelsBar, "12s_bar_8");
			selectedItemPrice = priceList ["12sbar8"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 9:
			switchChildGameObjects(twelsBar, "12s_bar_9");
			selectedItemPrice = priceList ["12sbar9"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Tail options: 0 keeps full_tail and tail_tip, 1 drops the tip, and 2 drops both.
	/// </summary>
	public void changeTail(int tailNO)
	{
		button_cick.Play();
		selectedItemName = "tail";
		tailNo = tailNO;
		if (bikeObj.tailNo == tailNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		GameObject full_tail = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "full_tail");
		GameObject tail_tip = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "tail_tip");
		switch (tailNO) {
		case 0:
			astheticInc = 0;
			healthInc = 0;
			full_tail.SetActive(true);
			tail_tip.SetActive(true);
			selectedItemPrice = priceList ["tail_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			astheticInc = 4;
			healthInc = 7;
			full_tail.SetActive(true);
			tail_tip.SetActive(false);
			selectedItemPrice = priceList ["tail_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			astheticInc = 1;
			healthInc = 9;
			full_tail.SetActive(false);
			tail_tip.SetActive(false);
			selectedItemPrice = priceList ["tail_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Frame preview for types 1 and 2. It first restores the inner body, half frame and sub cages
	/// that some frames hide, then activates the chosen frame and prices it by type.
	/// </summary>
	public void changeFrame(int frameNO)
	{
		button_cick.Play();
		frameNo = frameNO;
		GameObject frames = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Frames");
		GameObject inner_body = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Inner_body");
		inner_body.SetActive(true);
		GameObject frame_half = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Frame_half");
		frame_half.SetActive(true);
		GameObject subcages = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "Subcages");
		subcages.SetActive(true);
		selectedItemName = "frame";
		if (bikeObj.frameNo == frameNO) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		// Frame_rear is always looked up on the type 1 model and is hidden for type 1 unless
		// option 9 or 10 shows it again.
		GameObject Frame_rear = getChildGameObject(bikeList[1], "Frame_rear");
		if (bikeObj.bikeTypeNo == 1) {
			Frame_rear.SetActive(false);
		}
		switch(frameNO) {
		case 0:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_0"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_0"];
			}
			switchChildGameObjects(frames, "Frame_0");
			if (bikeObj.bikeTypeNo == 1) {
				frame_half.SetActive (false);
			}
			break;
		case 1:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_1"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_1"];
			}
			switchChildGameObjects(frames, "Frame_1");
			break;
		case 2:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_2"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_2"];
			}
			switchChildGameObjects(frames, "Frame_2");
			break;
		case 3:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_3"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_3"];
			}
			switchChildGameObjects(frames, "Frame_3");
			break;
		case 4:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_4"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_4"];
			}
			switchChildGameObjects(frames, "Frame_4");
			break;
		case 5:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_5"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_5"];
			}
			switchChildGameObjects(frames, "Frame_badass");
			break;
		case 6:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_6"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_6"];
			}
			switchChildGameObjects(frames, "Frame_stunterX");
			break;
		case 7:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_7"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_7"];
			}
			switchChildGameObjects(frames, "Carbon_fiber_Frame");
			// The carbon fibre frame replaces the inner body, half frame and sub cages, so all
			// three are hidden.
			inner_body.SetActive(false);
			frame_half.SetActive(false);
			subcages.SetActive(false);
			break;
		case 8:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_8"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_8"];
			}
			if (bikeObj.bikeTypeNo == 1) {
				switchChildGameObjects (frames, "Frame_boyd");
			} else {
				switchChildGameObjects (frames, "Frame_5");
			}
			break;
		case 9:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_9"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_9"];
			}
			if (bikeObj.bikeTypeNo == 1) {
				switchChildGameObjects (frames, "Frame_full_badass");
				frame_half.SetActive (false);
				Frame_rear.SetActive (true);
			} else {
				switchChildGameObjects (frames, "Frame_6");
			}
			break;
		case 10:
			if (bikeObj.bikeTypeNo == 1) {
				selectedItemPrice = priceList ["nina_Frame_10"];
			} else {
				selectedItemPrice = priceList ["ar_Frame_10"];
			}
			if (bikeObj.bikeTypeNo == 1) {
				switchChildGameObjects (frames, "Frame_full_stunterx");
				frame_half.SetActive (false);
				Frame_rear.SetActive (true);
			} else {
				switchChildGameObjects (frames, "Frame_7");
			}
			break;
		// Options 11 to 13 only have type 2 prices; their buttons are hidden on type 1.
		case 11:
			selectedItemPrice = priceList ["ar_Frame_11"];
			switchChildGameObjects(frames, "Frame_8");
			break;
		case 12:
			selectedItemPrice = priceList ["ar_Frame_12"];
			switchChildGameObjects(frames, "Frame_9");
			break;
		case 13:
			selectedItemPrice = priceList ["ar_Frame_13"];
			switchChildGameObjects(frames, "Frame_10");
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}
		// The cases above set only selectedItemPrice, and the text is written once here from it.
		priceText.text = selectedItemPrice.ToString ();

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}

	/// <summary>
	/// Hand brake preview: each option turns on a fixed mix of hose, bracket and caliper models,
	/// and every named child must exist since Find results are used without a check.
	/// </summary>
	public void changeHandBrake(int brakeNO)
	{
		button_cick.Play();
		brakeNo = brakeNO;
		if (bikeObj.handBrakeNo == brakeNo) {
			installButtonText.text = "INSTALLED";
		} else {
			installButtonText.text = "INSTALL NOW";
		}
		selectedItemName = "handBrake";
		Transform hos = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "hos").transform;
		Transform bracket = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "bracket").transform;
		Transform caliper = getChildGameObject(bikeList[bikeObj.bikeTypeNo], "caliper").transform;

		GameObject hos_0 = hos.Find("hos_0").gameObject;
		GameObject hos_1 = hos.Find("hos_1").gameObject;
		GameObject hos_2 = hos.Find("hos_2").gameObject;

		GameObject bracket_0 = bracket.Find("bracket_0").gameObject;
		GameObject bracket_1 = bracket.Find("bracket_1").gameObject;
		GameObject bracket_2 = bracket.Find("bracket_2").gameObject;
		GameObject bracket_3 = bracket.Find("bracket_3").gameObject;
		GameObject bracket_4 = bracket.Find("bracket_4").gameObject;

		GameObject caliper_0 = caliper.Find("caliper_0").gameObject;
		GameObject caliper_1 = caliper.Find("caliper_1").gameObject;
		GameObject caliper_2 = caliper.Find("caliper_2").gameObject;
		GameObject caliper_3 = caliper.Find("caliper_3").gameObject;
		GameObject caliper_4 = caliper.Find("caliper_4").gameObject;
		GameObject caliper_5 = caliper.Find("caliper_5").gameObject;

		// Each case sets all 14 pieces explicitly, so the result does not depend on what was shown
		// before.
		switch(brakeNO)
		{
		case 0:
			hos_0.SetActive(true);
			hos_1.SetActive(false);
			hos_2.SetActive(false);

			bracket_0.SetActive(true);
			bracket_1.SetActive(false);
			bracket_2.SetActive(false);
			bracket_3.SetActive(false);
			bracket_4.SetActive(false);

			caliper_0.SetActive(true);
			caliper_1.SetActive(false);
			caliper_2.SetActive(false);
			caliper_3.SetActive(false);
			caliper_4.SetActive(false);
			caliper_5.SetActive(false);
			astheticInc = 0;
			healthInc = 0;
			selectedItemPrice = priceList ["handBrake_0"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 1:
			hos_0.SetActive(true);
			hos_1.SetActive(true);
			hos_2.SetActive(false);

			bracket_0.SetActive(true);
			bracket_1.SetActive(true);
			bracket_2.SetActive(false);
			bracket_3.SetActive(false);
			bracket_4.SetActive(false);

			caliper_0.SetActive(true);
			caliper_1.SetActive(true);
			caliper_2.SetActive(false);
			caliper_3.SetActive(false);
			caliper_4.SetActive(false);
			caliper_5.SetActive(false);
			astheticInc = 1;
			healthInc = 5;
			selectedItemPrice = priceList ["handBrake_1"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 2:
			hos_0.SetActive(true);
			hos_1.SetActive(true);
			hos_2.SetActive(false);

			bracket_0.SetActive(false);
			bracket_1.SetActive(false);
			bracket_2.SetActive(true);
			bracket_3.SetActive(false);
			bracket_4.SetActive(false);

			caliper_0.SetActive(true);
			caliper_1.SetActive(true);
			caliper_2.SetActive(false);
			caliper_3.SetActive(false);
			caliper_4.SetActive(false);
			caliper_5.SetActive(false);
			astheticInc = 2;
			healthInc = 10;
			selectedItemPrice = priceList ["handBrake_2"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 3:
			hos_0.SetActive(true);
			hos_1.SetActive(true);
			hos_2.SetActive(true);

			bracket_0.SetActive(false);
			bracket_1.SetActive(false);
			bracket_2.SetActive(true);
			bracket_3.SetActive(true);
			bracket_4.SetActive(false);

			caliper_0.SetActive(true);
			caliper_1.SetActive(true);
			caliper_2.SetActive(true);
			caliper_3.SetActive(false);
			caliper_4.SetActive(false);
			caliper_5.SetActive(false);
			astheticInc = 3;
			healthInc = 15;
			selectedItemPrice = priceList ["handBrake_3"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 4:
			hos_0.SetActive(true);
			hos_1.SetActive(true);
			hos_2.SetActive(false);

			bracket_0.SetActive(false);
			bracket_1.SetActive(false);
			bracket_2.SetActive(true);
			bracket_3.SetActive(false);
			bracket_4.SetActive(false);

			caliper_0.SetActive(false);
			caliper_1.SetActive(false);
			caliper_2.SetActive(false);
			caliper_3.SetActive(true);
			caliper_4.SetActive(true);
			caliper_5.SetActive(false);
			astheticInc = 4;
			healthInc = 20;
			selectedItemPrice = priceList ["handBrake_4"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		case 5:
			hos_0.SetActive(true);
			hos_1.SetActive(true);
			hos_2.SetActive(true);

			bracket_0.SetActive(false);
			bracket_1.SetActive(false);
			bracket_2.SetActive(false);
			bracket_3.SetActive(false);
			bracket_4.SetActive(true);

			caliper_0.SetActive(false);
			caliper_1.SetActive(false);
			caliper_2.SetActive(false);
			caliper_3.SetActive(true);
			caliper_4.SetActive(true);
			caliper_5.SetActive(true);
			astheticInc = 5;
			healthInc = 25;
			selectedItemPrice = priceList ["handBrake_5"];
			priceText.text = selectedItemPrice.ToString ();
			break;
		default:
			selectedItemName = string.Empty;
			priceText.text = string.Empty;
			break;
		}

		if(priceText.text != string.Empty)
		{
			purchaseBar.SetActive(true);
		}
		else
		{
			purchaseBar.SetActive(false);
		}
	}
	#endregion
	#region Refresh
	/// <summary>
	/// Reapplies the saved body and rim wraps, leaving graphicsPartsSelected at 1, bodyWrapsNO and
	/// rimWrapsTexNO back at the saved values, and the bar hidden.
	/// </summary>
	void RefreshGraphics()
	{
		graphicsPartsSelected = 0;
		GraphicsChange (bikeObj.bodyWrapsTexNo);
		graphicsPartsSelected = 1;
		GraphicsChange (bikeObj.rimWrapsTexNo);
		purchaseBar.SetActive(false);
	}

	/// <summary>
	/// Reapplies the saved engine parts; each call overwrites the selection, so only the bar hide
	/// at the end matters for the UI.
	/// </summary>
	void RefreshEngine()
	{
		changeSprocketDiameter (bikeObj.sprocketsDiameterNo);
		changeExhoust (bikeObj.exhaustNo);
		changeTire (bikeObj.tireNo);
		AirIntakeSelect (bikeObj.airIntakeNo);
		EcuSelect (bikeObj.ecuNo);
		purchaseBar.SetActive(false);
	}

	/// <summary>
	/// Reapplies the saved extra parts, skipping frame, tank and radiator on type 0 as
	/// LoadBikeObject does.
	/// </summary>
	void RefreshExtra()
	{
		if (bikeObj.bikeTypeNo != 0) {
			changeFrame (bikeObj.frameNo);
			changeTank (bikeObj.tankNo);
			changeRadiator (bikeObj.radiatorNo);
		}
		changeFairing (bikeObj.visorGlassNo);
		changeTail (bikeObj.tailNo);
		changeHandle (bikeObj.handleNo);
		changeCage (bikeObj.cageNo);
		changeDisk (bikeObj.diskRoterNo);
		changeSubCage (bikeObj.subcageNo);
		changeTwelsBar (bikeObj.twelsBarNo);
		changeHandBrake (bikeObj.handBrakeNo);
		changeSprocket (bikeObj.sprocketNo);
		purchaseBar.SetActive(false);
	}

	/// <summary>
	/// Reapplies saved rider gear from MainmenuManager.
	/// </summary>
	void RefreshGears()
	{
		ChangeHelmet (MainmenuManager.helmetNum);
		ChangeOutFit (MainmenuManager.outfitNum);
		ChangeHelmetFFAttachment (MainmenuManager.ffAttachNum);
		ChangeHelmetMotoAttachment (MainmenuManager.motoAttachNum);
		purchaseBar.SetActive(false);
	}

	/// <summary>
	/// Puts every paintable material back to its fallback colour, which drops colour previews but
	/// keeps bought paint.
	/// </summary>
	void RefreshColor()
	{
		frameMat.color = prevFrameColor;
		cageMat.color = prevCageColor;
		subcageMat.color = prevSubCageColor;
		springMat.color = prevSpringColor;
		handleMat.color = prevHandleColor;
		twelsbarMat.color = prevTwelsBarColor;
		// The body colour is restored only when no wrap is previewed; with a wrap, the tint set by
		// GraphicsChange stays.
		if (bodyWrapsNO == 0) {
			tankMat.color = prevTankColor;
		}
		visorGlassMat.color = prevvisorGlassColor;
		swingArmMat.color = prevSwingArmColor;
		if (bikeObj.bikeTypeNo == 0) {
			midfairingMat.color = prevMidFairingColor;
		} else {
			radiatorMat.color = prevRadiatorColor;
		}
		purchaseBar.SetActive(false);
	}
	#endregion
	#region Color		
	/// <summary>
	/// Applies a picked colour to the part in partsSelectedNum and marks it installed when its hex
	/// matches the saved colour. Called from LoadBikeObject with saved colours and with picker
	/// colours; partsSelectedNum must be set first.
	/// </summary>
	public void ColorPicker(Color color)
	{
		colorChange = true;
		// Comparison is on the eight-digit hex, so a picked colour matches the saved one only if
		// all four channels match as bytes.
		curruntColor = ColorToHex (color);
		switch(partsSelectedNum)
		{
		case 0:
			selectedItemName = "paint_frame";
			frameMat.color = color;
			if(bikeObj.frameClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 1:
			selectedItemName = "paint_cage";
			cageMat.color = color;
			if(bikeObj.cageClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 2:
			selectedItemName = "paint_subcage";
			subcageMat.color = color;
			if(bikeObj.subcageClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 3:
			selectedItemName = "paint_spring";
			springMat.color = color;
			if(bikeObj.springClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 4:
			selectedItemName = "paint_handle";
			handleMat.color = color;
			if(bikeObj.handleClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 5:
			selectedItemName = "paint_12sbar";
			twelsbarMat.color = color;
			if(bikeObj.twelsBarClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 6:
			selectedItemName = "paint_midfairing";
			midfairingMat.color = color;
			if(bikeObj.midFairingClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 7:
			selectedItemName = "paint_visor";
			visorGlassMat.color = color;
			if(bikeObj.visorGlassClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 8:
			selectedItemName = "paint_swingarm";
			swingArmMat.color = color;
			if(bikeObj.swingArmColor == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		case 9:
			// Body paint is refused while a wrap is previewed; the material and selectedItemName
			// are left unchanged and a notice is shown.
			if (bodyWrapsNO == 0) {
				tankMat.color = color;
				selectedItemName = "paint_body";
				if (bikeObj.bodyWrapClr == curruntColor) {
					installButtonText.text = "INSTALLED";
				} else {
					installButtonText.text = "INSTALL NOW";
				}
			} else {
				CheckNotification.notiMsg = "Paint cannot be applied to bike's with body wraps";
			}
			break;
		case 10:
			selectedItemName = "paint_radiator";
			radiatorMat.color = color;
			if(bikeObj.radiatorClr == curruntColor)
			{
				installButtonText.text = "INSTALLED";
			}
			else
			{
				installButtonText.text = "INSTALL NOW";
			}
			break;
		}
	}

	/// <summary>
	/// Color converts to Color32, so each channel becomes one byte written as two uppercase hex
	/// digits in RGBA order. For example 255, 0, 128, 255 gives "FF0080FF".
	/// </summary>
	string ColorToHex(Color32 color)
	{
		string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
		return hex;
	}

	/// <summary>
	/// Reads only the first six hex digits and always sets alpha to 255, so a saved colour's alpha
	/// digits are ignored. "FF0080FF" gives 255, 0, 128, 255. A string shorter than six characters
	/// throws.
	/// </summary>
	Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
		return new Color32(r,g,b, 255);
	}
	#endregion
	#region child object stuffs
	/// <summary>
	/// Searches the object and all its descendants, inactive ones too, depth first, and returns the
	/// first with the exact name or null. Passing the root's own name returns the root.
	/// </summary>
	public GameObject getChildGameObject(GameObject fromGameObject, string withName) {
		Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
		return null;
	}

	/// <summary>
	/// Activates every descendant with the given name at any depth, and deactivates the other
	/// direct children of the parent. Deeper objects with other names keep their state.
	/// </summary>
	public void switchChildGameObjects(GameObject parantObject, string activeChildName) {
		Transform[] ts = parantObject.transform.GetComponentsInChildren<Transform>(true);
		foreach (Transform t in ts) {
			// The name check against the parent skips the parent itself, which
			// GetComponentsInChildren lists first.
			if (t.gameObject.name == activeChildName)
				t.gameObject.SetActive(true);
			else if (t.gameObject.name != parantObject.name && t.parent == parantObject.transform)
				t.gameObject.SetActive(false);
		}
	}
	#endregion
	#region bike_service
	/// <summary>
	/// Starts a service only when bikeServiceTime is exactly zero, and stops the service animation.
	/// </summary>
	public void ServiceButton()
	{
		button_cick.Play ();
		if(bikeObj.bikeServiceTime == 0)
		{
			if (bikeObj.healthDecRate <= 0) {
				bikeObj.healthDecRate = 0.01f;
			}
			// Service length is 20 seconds times the whole part of 0.25 / healthDecRate. For
			// example a rate of 0.125 gives 0.25 / 0.125 = 2, so 40 seconds.
			Service(20 * ((int)(0.25f / bikeObj.healthDecRate)));
			if(servicenow.enabled)
			{
				servicenow.enabled = false;
			}
		}
	}

	/// <summary>
	/// Starts a service of TotalTime seconds if none is running: it marks the bike on service,
	/// stores the end time and remaining seconds, and writes the record back to the bike list.
	/// </summary>
	public void Service(double TotalTime)
	{
		if(bikeObj.bikeServiceTime <= 0)
		{
			bikeObj.onService = 1;
			// The end time uses the local clock, and Update measures the time left against the
			// same clock every frame.
			bikeObj.expectedTimeToEndService = DateTime.Now.AddSeconds(TotalTime);
			bikeObj.bikeServiceTime = bikeObj.expectedTimeToEndService.Subtract (DateTime.Now).TotalSeconds;
			// Written at index bikeNo - 1 of the bike's own number, the same index Update uses.
			MainmenuManager.bikePurchaseList [bikeObj.bikeNo - 1] = bikeObj;
			serviceTimertext.gameObject.SetActive (true);
		}
	}
	#endregion

	/// <summary>
	/// Every frame: Escape closes the coin shop or else leaves the garage, and a running service is
	/// counted down and finished.
	/// </summary>
	public void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (buyCoinPanel.activeInHierarchy) {
				BackFromBuyCoin ();
			} else {
				ToMainMenu ();
			}
		}
		if(bikeObj.onService == 1)
		{
			// Once the time runs out, the service ends: remaining time and end time are reset,
			// bikeHealth goes to 0 (the best value on the health display), and the record is
			// stored.
			if(bikeObj.bikeServiceTime <= 0)
			{
				bikeObj.bikeServiceTime = 0;
				bikeObj.expectedTimeToEndService = new DateTime();
				bikeObj.bikeHealth = 0f;
				if (bikeObj.healthDecRate <= 0) {
					bikeObj.healthDecRate = 0.01f;
				}
				bikeHealth.text = ((int)((1 - bikeObj.bikeHealth) * 100 * (0.25 / bikeObj.healthDecRate))) + "%";
				serviceTimertext.gameObject.SetActive(false);
				bikeObj.onService = 0;
				MainmenuManager.bikePurchaseList [bikeObj.bikeNo - 1] = bikeObj;
			}
			else if(bikeObj.bikeServiceTime > 0)
			{
				if(!serviceTimertext.gameObject.activeInHierarchy)
				{
					serviceTimertext.gameObject.SetActive(true);
				}
				// Remaining seconds are recomputed from the stored end time each frame, not
				// counted down by frame time.
				TimeSpan timeLeft = bikeObj.expectedTimeToEndService.Subtract (DateTime.Now);
				bikeObj.bikeServiceTime = timeLeft.TotalSeconds;
				// Shows only the hours, minutes and seconds parts of the span. For example 3725
				// seconds left shows "01:02:05"; whole days are not shown.
				string serviceTimeString = String.Format("{0:D2}:{1:D2}:{2:D2}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
				serviceTimertext.text = serviceTimeString;
			}
		}
		else
		{
			serviceTimertext.gameObject.SetActive(false);
		}	
	}

	#region slider_button
	/// <summary>
	/// Scroll buttons only play the click sound.
	/// </summary>
	public void UpButton()
	{
		button_cick.Play ();
	}

	public void DownButton()
	{
		button_cick.Play ();
	}
	#endregion
	#region BikeService
	/// <summary>
	/// Posts one numeric part change to the bike update URL and waits for the reply. On success it
	/// adds the returned aesthetic and speed to the bike, replaces its health rate and cash, and
	/// marks the part installed. A "low balance" reply or any other failure only shows a notice,
	/// leaving the bike as it was.
	/// </summary>
	public IEnumerator BikeUpdate(int bikeno, int bikeType, string col, int value, int prevVal, float healthdecrate) {
		instalation_loading.SetActive (true);
		updatingProgressed = true;
		// JSON is built by hand. For example bike 3, type 1, cage 4 over 2 at rate 0.25 gives
		// {"bikeno":3,"biketypeno":1,"column":"cageNo","value":4,"prevvalue":2,"healthdecrate":0.25}.
		// The invariant culture keeps the decimal point a dot on any device locale.
		string encoded_string = "{\"bikeno\":" + bikeno + ",\"biketypeno\":" + bikeType + ",\"column\":\"" + col + "\",\"value\":" + value + ",\"prevvalue\":" + prevVal + ",\"healthdecrate\":" + healthdecrate.ToString (CultureInfo.InvariantCulture) + "}";
		// ASCII is enough here because every value is a number or a fixed column name.
		byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());		

		Dictionary<string,string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		headers.Add ("Cookie", WebServices.cookie);
		// The session cookie from WebServices authenticates the request; a body plus headers makes
		// WWW send a POST.
		WWW www = new WWW(WebURL.bike_update, encoded_string_bytes, headers);
		yield return www;
		// A transport or HTTP error releases the install lock and leaves bikeObj unchanged.
		if (www.error != null) {			
			updatingProgressed = false;
			CheckNotification.notiMsg = "Can't connect to server please try again later";
			WWWErrorHandler.InternetIssue (www.error);
		} else {
			json_data = JSON.Parse(www.text);
			updatingProgressed = false;		
			// Contains matches the word anywhere in the node's text, so quotes that SimpleJSON may
			// put around a string value do not matter.
			if(json_data["result"].ToString().Contains("success")) {
				// Aesthetic and speed are returned as increments and added, while the health rate
				// and cash are absolute and replace the old values.
				bikeObj.bikeAstetic += int.Parse(json_data["bikeAstetic"]);
				bikeObj.bikeSpeed += int.Parse(json_data["bikeSpeed"]);
				bikeObj.healthDecRate = float.Parse(json_data["healthDecRate"], CultureInfo.InvariantCulture);
				MainmenuManager.cash = int.Parse(json_data["Cash"]);
				cashText.text = MainmenuManager.cash.ToString();
				couponText.text = MainmenuManager.coupen.ToString ();
				if (col != null) {
					switch (col) 
					{
					case "cageNo":
						installButtonText.text = "INSTALLED";
						bikeObj.cageNo = value;
						selectedItemName = string.Empty;
						break;
					case "subcageNo":
						installButtonText.text = "INSTALLED";
						bikeObj.subcageNo = value;
						selectedItemName = string.Empty;
						break;
					case "ecuNo":
						installButtonText.text = "INSTALLED";
						bikeObj.ecuNo = value;
						selectedItemName = string.Empty;
						break;
					case "airIntakeNo":
						installButtonText.text = "INSTALLED";
						bikeObj.airIntakeNo = value;
						selectedItemName = string.Empty;
						break;
					case "exhaustNo":
						installButtonText.text = "INSTALLED";
						bikeObj.exhaustNo = value;
						selectedItemName = string.Empty;
						break;
					case "tireNo":
						installButtonText.text = "INSTALLED";
						bikeObj.tireNo = value;
						selectedItemName = string.Empty;
						break;
					case "sprocketNo":
						installButtonText.text = "INSTALLED";
						bikeObj.sprocketNo = value;
						selectedItemName = string.Empty;
						break;
					case "sprocketsDiameterNo":
						installButtonText.text = "INSTALLED";
						bikeObj.sprocketsDiameterNo = value;
						selectedItemName = string.Empty;
						break;
					case "handBrakeNo":
						installButtonText.text = "INSTALLED";
						bikeObj.handBrakeNo = value;
						selectedItemName = string.Empty;
						break;
					case "handleNo":
						installButtonText.text = "INSTALLED";
						bikeObj.handleNo = value;
						selectedItemName = string.Empty;
						break;
					case "tailNo":
						installButtonText.text = "INSTALLED";
						bikeObj.tailNo = value;
						selectedItemName = string.Empty;
						break;
					case "tankNo":
						installButtonText.text = "INSTALLED";
						bikeObj.tankNo = value;
						selectedItemName = string.Empty;
						break;
					case "visorGlassNo":
						installButtonText.text = "INSTALLED";
						bikeObj.visorGlassNo = value;
						selectedItemName = string.Empty;
						break;
					case "diskRoterNo":
						installButtonText.text = "INSTALLED";
						bikeObj.diskRoterNo = value;
						selectedItemName = string.Empty;
						break;
					case "radiatorNo":
						installButtonText.text = "INSTALLED";
						bikeObj.radiatorNo = value;
						selectedItemName = string.Empty;
						break;
					case "bodyWrapsTexNo":
						installButtonText.text = "INSTALLED";
						bikeObj.bodyWrapsTexNo = value;
						selectedItemName = string.Empty;
						break;
					case "rimWrapsTexNo":
						installButtonText.text = "INSTALLED";
						bikeObj.rimWrapsTexNo = value;
						selectedItemName = string.Empty;
						break;
					case "twelsBarNo":
						installButtonText.text = "INSTALLED";
						bikeObj.twelsBarNo = value;
						selectedItemName = string.Empty;
						break;
					case "frameNo":
						installButtonText.text = "INSTALLED";
						bikeObj.frameNo = value;
						selectedItemName = string.Empty;
						break;
					}
				}
				// Stored at the garage's bikeNo index; a column with no case still applied the
				// stat and cash changes above.
				MainmenuManager.bikePurchaseList[bikeNo] = bikeObj;
				if(bikeObj.healthDecRate <= 0)
				{
					bikeObj.healthDecRate = 0.01f;
				}
				bikeHealth.text = ((int)((1 - bikeObj.bikeHealth) * 100 * (0.25 / bikeObj.healthDecRate))) + "%";
				bikeSpeed.text = bikeObj.bikeSpeed.ToString();
				bikeAsthetic.text = bikeObj.bikeAstetic.ToString();
				// The price label shows the installed state until the next option call rewrites
				// it.
				priceText.text = "INSTALLED";
			} else if(json_data["result"].ToString().Contains("low balance")) {
				CheckNotification.notiMsg = "No enough cash";
			} else {
				CheckNotification.notiMsg = "Can't connect to server please try again later";
			}
		}
		// Runs after both the error path and the reply path, so the request is released and the
		// loading overlay closes either way.
		www.Dispose ();
		instalation_loading.SetActive (false);
	}

	/// <summary>
	/// Same request and reply handling as BikeUpdate, but the value and previous value are sent as
	/// quoted hex colour strings. A successful reply also updates the matching fallback colour.
	/// </summary>
	IEnumerator BikeUpdateString(int bikeno, int bikeType, string col, string value, string prevVal, float healthdecrate) {
		instalation_loading.SetActive (true);
		updatingProgressed = true;
		// Colour strings go inside quotes, for example "value":"FF0080FF"; they are hex digits
		// only, so no escaping is needed.
		string encoded_string = "{\"bikeno\":" + bikeno + ",\"biketypeno\":" + bikeType + ",\"column\":\"" + col + "\",\"value\":\"" + value + "\",\"prevvalue\":\"" + prevVal + "\",\"healthdecrate\":" + healthdecrate.ToString (CultureInfo.InvariantCulture) + "}";
		byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());		
		Dictionary<string,string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		headers.Add ("Cookie", WebServices.cookie);
		WWW www = new WWW(WebURL.bike_update, encoded_string_bytes, headers);
		yield return www;
		if (www.error != null) {			
			updatingProgressed = false;
			CheckNotification.notiMsg = "Can't connect to server please try again later";
			WWWErrorHandler.InternetIssue (www.error);
		} else {
			json_data = JSON.Parse(www.text);
			updatingProgressed = false;		
			if(json_data["result"].ToString().Contains("success")) {
				bikeObj.bikeAstetic += int.Parse(json_data["bikeAstetic"]);
				bikeObj.bikeSpeed += int.Parse(json_data["bikeSpeed"]);
				bikeObj.healthDecRate = float.Parse(json_data["healthDecRate"], CultureInfo.InvariantCulture);
				MainmenuManager.cash = int.Parse(json_data["Cash"]);
				cashText.text = MainmenuManager.cash.ToString();
				couponText.text = MainmenuManager.coupen.ToString ();
				if (col != null) {
					switch (col) {
					// Updating the fallback colour makes later RefreshColor calls keep the bought
					// colour instead of restoring the old one.
					case "frameClr":
						installButtonText.text = "INSTALLED";
						bikeObj.frameClr = value;
						prevFrameColor = HexToColor (bikeObj.frameClr);
						selectedItemName = string.Empty;
						break;
					case "cageClr":
						installButtonText.text = "INSTALLED";
						bikeObj.cageClr = value;
						prevCageColor = HexToColor (bikeObj.cageClr);
						selectedItemName = string.Empty;
						break;
					case "subcageClr":
						installButtonText.text = "INSTALLED";
						bikeObj.subcageClr = value;
						prevSubCageColor = HexToColor (bikeObj.subcageClr);
						selectedItemName = string.Empty;
						break;
					case "springClr":
						installButtonText.text = "INSTALLED";
						bikeObj.springClr = value;
						prevSpringColor = HexToColor (bikeObj.springClr);
						selectedItemName = string.Empty;
						break;
					case "handleClr":
						installButtonText.text = "INSTALLED";
						bikeObj.handleClr = value;
						prevHandleColor = HexToColor (bikeObj.handleClr);
						selectedItemName = string.Empty;
						break;
					case "twelsBarClr":
						installButtonText.text = "INSTALLED";
						bikeObj.twelsBarClr = value;
						prevTwelsBarColor = HexToColor (bikeObj.twelsBarClr);
						selectedItemName = string.Empty;
						break;
					case "midFairingClr":
						installButtonText.text = "INSTALLED";
						bikeObj.midFairingClr = value;
						prevMidFairingColor = HexToColor (bikeObj.midFairingClr);
						selectedItemName = string.Empty;
						break;
					case "visorGlassClr":
						installButtonText.text = "INSTALLED";
						bikeObj.visorGlassClr = value;
						prevvisorGlassColor = HexToColor (bikeObj.visorGlassClr);
						selectedItemName = string.Empty;
						break;
					case "swingArmColor":
						installButtonText.text = "INSTALLED";
						bikeObj.swingArmColor = value;
						prevSwingArmColor = HexToColor (bikeObj.swingArmColor);
						selectedItemName = string.Empty;
						break;
					case "bodyWrapClr":
						installButtonText.text = "INSTALLED";
						bikeObj.bodyWrapClr = value;
						prevTankColor = HexToColor (bikeObj.bodyWrapClr);
						selectedItemName = string.Empty;
						break;
					case "radiatorClr":
						installButtonText.text = "INSTALLED";
						bikeObj.radiatorClr = value;
						prevRadiatorColor = HexToColor (bikeObj.radiatorClr);
						selectedItemName = string.Empty;
						break;
					}
				}
				MainmenuManager.bikePurchaseList[bikeNo] = bikeObj;
				if(bikeObj.healthDecRate <= 0)
				{
					bikeObj.healthDecRate = 0.01f;
				}
				bikeHealth.text = ((int)((1 - bikeObj.bikeHealth) * 100 * (0.25 / bikeObj.healthDecRate))) + "%";
				bikeSpeed.text = bikeObj.bikeSpeed.ToString();
				bikeAsthetic.text = bikeObj.bikeAstetic.ToString();
				priceText.text = "INSTALLED";
			} else if(json_data["result"].ToString().Contains("low balance")) {
				CheckNotification.notiMsg = "No enough cash";
			} else {
				CheckNotification.notiMsg = "Can't connect to server please try again later";
			}
		}
		www.Dispose ();
		instalation_loading.SetActive (false);
	}

	/// <summary>
	/// Posts a rider gear change to the rider update URL. On success it takes the new cash and
	/// stores the bought number in MainmenuManager, which the gear option methods compare against.
	/// </summary>
	IEnumerator RiderModification(string col, int value) {
		instalation_loading.SetActive (true);
		updatingProgressed = true;
		// Only the column and a numeric value are sent, for example
		// {"column":"HelmetNo","value":23}.
		string encoded_string = "{\"column\":\"" + col + "\",\"value\":" + value + "}";
		byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());		
		Dictionary<string,string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		headers.Add ("Cookie", WebServices.cookie);
		WWW www = new WWW(WebURL.rider_update, encoded_string_bytes, headers);
		yield return www;
		if (www.error != null) {			
			updatingProgressed = false;
			CheckNotification.notiMsg = "Can't connect to server please try again later";
			WWWErrorHandler.InternetIssue (www.error);
		} else {
			json_data = JSON.Parse(www.text);
			updatingProgressed = false;		
			if(json_data["result"].ToString().Contains("success")) {
				// No bike stats change for rider gear, so only cash and the money labels are
				// updated.
				MainmenuManager.cash = int.Parse(json_data["Cash"]);
				cashText.text = MainmenuManager.cash.ToString();
				couponText.text = MainmenuManager.coupen.ToString ();
				if (col != null) {
					switch (col) {
					case "FFAttachNo":
						installButtonText.text = "INSTALLED";
						MainmenuManager.ffAttachNum = value;
						selectedItemName = string.Empty;
						break;
					case "MotorAttachNo":
						installButtonText.text = "INSTALLED";
						MainmenuManager.motoAttachNum = value;
						selectedItemName = string.Empty;
						break;
					case "HelmetNo":
						installButtonText.text = "INSTALLED";
						MainmenuManager.helmetNum = value;
						selectedItemName = string.Empty;
						break;
					case "OutFitNum":
						installButtonText.text = "INSTALLED";
						MainmenuManager.outfitNum = value;
						selectedItemName = string.Empty;
						break;
					}
				}
				priceText.text = "INSTALLED";
			} else if(json_data["result"].ToString().Contains("low balance")) {
				CheckNotification.notiMsg = "No enough cash";
			} else {
				CheckNotification.notiMsg = "Can't connect to server please try again later";
			}
		}
		www.Dispose ();
		instalation_loading.SetActive (false);
	}
	#endregion
}
