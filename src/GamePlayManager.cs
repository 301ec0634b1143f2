/*
 * Runs the in-game scene: on Start it reads static settings and the game mode from MainmenuManager
 * and StoryModeScript to choose which tutorials, cameras, canvases, checkpoints and panels are
 * active. UI buttons call its public methods to pause, resume, confirm a restart or give-up,
 * change audio and graphics flags, and leave the scene. Every exit path resets static run state on
 * BodyTrigger, Motorcycle_Controller, CrashColliders and TimerScript, because static fields keep
 * their values across scene loads. ScoreUpdate posts the score as JSON and copies the server's
 * reply into static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Text;
using System;
using System.Globalization;
using UnityEngine.UI;

using SimpleJSON;

public class GamePlayManager : MonoBehaviour {

		/// <summary>
		/// Holds the reply parsed by ScoreUpdate and is read only inside that coroutine.
		/// </summary>
		private JSONNode json_data;
  public GameObject controlUI;
	public GameObject pauseUI;
	public GameObject finishUI;
  public GameObject challengerCanvas;
  public GameObject mainCanvas;
  public GameObject ChangerSkipUi;
 public GameObject Challengercam;
 public GameObject mainCam;
 public GameObject tutorial;
 public Text confirmationText;
 public GameObject ConfirmWindow;
 public GameObject defaultWindow;
 /// <summary>
 /// 0 selects restart and 1 selects give-up; RetartConfirm and GiveUpConfirm set it, and ConfirmYes
 /// reads it.
 /// </summary>
 int confirmId = 0;
 public GameObject crashChallengeObj;
 public GameObject TimerForChallenge;
 public GameObject bailButton;
 public AudioSource bgmusic;
 public Toggle MusicToggle;
 public Toggle ShaowToggle;
 public Toggle ParticleToggle;
 public GameObject continue_loading;
 public GameObject stoppi_tutorial;
 public GameObject countdown;
 void Start()
 {
		// The music toggle is synced only when a BGMusic object exists; otherwise bgmusic keeps
		// its inspector value, which MusicOff then mutes.
		if(GameObject.Find("BGMusic")!=null)
	 {
		 bgmusic = GameObject.Find("BGMusic").GetComponent<AudioSource>();
		 MusicToggle.isOn = MainmenuManager.musicOn;
	 }

	 // The toggles show an "on" state while MainmenuManager stores "off" flags, so each value is
	 // inverted.
	 ShaowToggle.isOn = !MainmenuManager.shadowOff;
	 ParticleToggle.isOn = !MainmenuManager.particlOff;
 if(StoryModeScript.runNo == 0 && MainmenuManager.gameMode!=12 && MainmenuManager.gameMode!=-1 )
 {
  tutorial.SetActive(true);
}

 // challenge tutorial
 if(MainmenuManager.gameMode==12)
 {
		// The PlayerPrefs key defaults to 0, so the tutorial shows until DontShowStoppieTut stores
		// 1; after that the countdown starts at once.
		if(PlayerPrefs.GetInt("stoppie_tutorial",0)==0)
		{
			stoppi_tutorial.SetActive(true);
		}
		else
		{
			countdown.SetActive(true);
		}


	}
 if(MainmenuManager.gameMode==13)
 {
		if(PlayerPrefs.GetInt("crash_tutorial",0)==0)
		{
			crash_tutorial.SetActive(true);
		}
		else
		{
			countdown.SetActive(true);
		}
	}
 // GameObject.Find returns only active objects, so MCParent must be active when the scene starts
 // or this line throws.
 if(MainmenuManager.gameMode==GameMode.challenges || MainmenuManager.gameMode ==GameMode.quickMulti || MainmenuManager.gameMode==GameMode.verseMulti)
 {
  GameObject.Find("MCParent").SetActive(false);
  Challengercam.SetActive(true);
  mainCam.SetActive(false);
  mainCanvas.SetActive(false);
  if(MainmenuManager.gameMode==GameMode.challenges)
  {
  challengerCanvas.SetActive(true);
  }
 }
 if(MainmenuManager.gameMode==1 || MainmenuManager.gameMode ==2 || MainmenuManager.gameMode ==12 || MainmenuManager.gameMode==13 || MainmenuManager.gameMode==-1)
 {
   if(MainmenuManager.gameMode!=-1)
   {
  GameObject.Find("score_board").SetActive(false);
 }
// c2 is found before the switch. The switch leaves only checkpont1 active under CheckPoints, then
// checkpont4 is re-enabled and tagged Finish, so the run ends there.
if(MainmenuManager.gameMode!=12)
{
    GameObject checkpoints = GameObject.Find("CheckPoints");
    GameObject c2= checkpoints.transform.Find("checkpont4").gameObject;
    switchChildGameObjects(checkpoints,"checkpont1");
    c2.SetActive(true);
    c2.tag = "Finish";
}

 }
 // xp level

 if(MainmenuManager.gameMode<GameMode.career)
 {
   GameObject.Find("XP").SetActive(false);
 }
 if(MainmenuManager.gameMode ==2 || MainmenuManager.gameMode==13)
 {

  crashChallengeObj.SetActive(true);
GameObject.Find("stoppie_bord").SetActive(false);
 }

if(MainmenuManager.gameMode==11)
{
mapBg.SetActive(false);
 timerBg.SetActive(true);

}
 }

public GameObject timerBg;
public GameObject mapBg;
public void HideCrashTurt()
{
		crash_tutorial.SetActive(false);
		countdown.SetActive(true);
}
public void DontShowCrashTut()
{
		PlayerPrefs.SetInt("crash_tutorial",1);
		HideCrashTurt();

}
public GameObject crash_tutorial;
public void HideStoppieTurt()
{
	stoppi_tutorial.SetActive(false);
	countdown.SetActive(true);
}


public void DontShowStoppieTut()
{
	PlayerPrefs.SetInt("stoppie_tutorial",1);
	HideStoppieTurt();
}

 /// <summary>
 /// The toggle passes true for music on, so mute takes the negated value.
 /// </summary>
 public void MusicOff(bool status)
 {

	 bgmusic.mute = !status;

	  MainmenuManager.musicOn = status;
 }


 public void ShodowOff(bool status)
 {

	 MainmenuManager.shadowOff = !status;
 }


 public void ParticleOff(bool status)
 {

	 MainmenuManager.particlOff=!status;

 }


 /// <summary>
 /// Handles a two-page tutorial: the first press hides page 0 and shows page 1, and a press while
 /// page 1 is active closes the whole tutorial.
 /// </summary>
 public void TutNext()
 {
   tutorial.transform.GetChild(0).gameObject.SetActive(false);
   if(!tutorial.transform.GetChild(1).gameObject.activeInHierarchy)
   tutorial.transform.GetChild(1).gameObject.SetActive(true);
   else
   tutorial.SetActive(false);
 }
 /// <summary>
 /// chalengeComplete indexes challengerScores, so it must be within that array's range. The time
 /// scale is set to 0 while this panel is shown.
 /// </summary>
 public void skip()
 {
   ChangerSkipUi.SetActive(true);
   ChangerSkipUi.transform.Find("ChallengerScoreText").GetComponent<Text>().text = MainmenuManager.challengerScores[MainmenuManager.chalengeComplete ].ToString();
   Time.timeScale = 0;
 }
   /// <summary>
   /// LoadScene finishes loading in a later frame, so the mode and time scale set after it still
   /// apply before the reloaded scene starts.
   /// </summary>
   public void Run()
   {

     SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
      MainmenuManager.gameMode = 11;
    Time.timeScale = 1;
   }
	 /// <summary>
	 /// Modes 11, 12 and 13 are checked before the career comparison. Mode 12 returns to the
	 /// stoppie page and the other two return to story, and all three wait for continueStory. A
	 /// mode that matches no branch only shows the loading object.
	 /// </summary>
	 public void ContinueStory()
	 {
		 continue_loading.SetActive(true);
		 AdManager.refreshAdCount++;
     if(MainmenuManager.rentedBike>0)
     {
      MainmenuManager.rentedBike = 0;
     }

		 if(MainmenuManager.gameMode==11 || MainmenuManager.gameMode==13 || MainmenuManager.gameMode==12)
		 {
			 BodyTrigger.timerStop = false;
			 TimerScript.timeLeft  = 60;
       if(MainmenuManager.gameMode!=12)
       {
         MainmenuManager.willBackToStory = true;
       }
				else
		    MainmenuManager.willBackToStoppiePage = true;
				 StartCoroutine("LoadAfterScore");

		 }
		 else if(MainmenuManager.gameMode>=GameMode.career)
		 {
       		StartCoroutine("LoadAfterScoreToStory");
		 }
		 else if(MainmenuManager.gameMode<5)
		 {
			 LoadMainMenu();
		 }



	 }

	 /// <summary>
	 /// Polls once per frame until MainmenuManager.continueStory becomes true.
	 /// </summary>
	 IEnumerator LoadAfterScore()
	 {
		 while(!MainmenuManager.continueStory)
		 {
			 yield return null;
		 }
		 LoadMainMenu();
	 }

	 IEnumerator LoadAfterScoreToStory()
	 {
      while(!MainmenuManager.continueStory)
		 {
			 yield return null;
		 }
     Time.timeScale = 1;
    BodyTrigger.finish = false;
    Motorcycle_Controller.score = 0;
    CrashColliders.crashPoints = 0;
		Motorcycle_Controller.reward =0;
    // -92.5 is the reset value that every exit path in this file writes to this field.
    BodyTrigger.checkPointFineshed  = -92.5f;
    BodyTrigger.stoppieModeCountr =0;
     StoryModeScript.Story();
	 }

	 /// <summary>
	 /// All static run state is reset before the main menu loads, so the next run starts from zero.
	 /// </summary>
	 public void LoadMainMenu()
	 {
		 Time.timeScale=1;

	     BodyTrigger.finish = false;
	     Motorcycle_Controller.score = 0;
       CrashColliders.crashPoints = 0;
       CrashColliders.chalengeOver = false;
       TimerScript.timeLeft = 60;
			Motorcycle_Controller.reward =0;
       BodyTrigger.checkPointFineshed  = -92.5f;
	    BodyTrigger.stoppieModeCountr =0;
       if(MainmenuManager.rentedBike>0)
       {
         MainmenuManager.rentedBike = 0;
       }
	    SceneManager.LoadScene("Mainmenu");

	 }


   public void GiveUpConfirm()
   {

     ConfirmWindow.SetActive(true);
     defaultWindow.SetActive(false);
     confirmationText.text="DO YOU WANT GIVE UP AND TRY LATER?";
       confirmId = 1;
   }

    public void RetartConfirm()
   {

     ConfirmWindow.SetActive(true);
     defaultWindow.SetActive(false);
     confirmationText.text="DO YOU WANT TO RESTART?";

     confirmId = 0;
   }

   /// <summary>
   /// The resets after LoadScene still run before the new scene starts. The timer is reset here
   /// only for modes 11 and 13.
   /// </summary>
   public void RestartGame()
   {
     Time.timeScale=1;
     BodyTrigger.finish = false;
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
     Motorcycle_Controller.score = 0;
     CrashColliders.crashPoints = 0;
     CrashColliders.chalengeOver = false;
     BodyTrigger.checkPointFineshed  = -92.5f;

			 if(MainmenuManager.gameMode==11 || MainmenuManager.gameMode==13)
			 {
				 BodyTrigger.timerStop = false;
				 TimerScript.timeLeft  = 60;

			 }
   }


   // for pause ui start from here


   public void GamePause()
   {
		 Time.timeScale = 0;
		 controlUI.SetActive(false);
		 pauseUI.SetActive(true);
	 }


	 public void GameResume()
	 {
		Time.timeScale = 1;
		controlUI.SetActive(true);
		pauseUI.SetActive(false);
	}

	public void ToGarage()
	 {
		Time.timeScale=1;
		SceneManager.LoadScene("Garage");
		Motorcycle_Controller.score = 0;
		BodyTrigger.checkPointFineshed  = -92.5f;
		CrashColliders.chalengeOver = false;
		TimerScript.timeLeft = 60;
	}

   // finish here


   public void ConfirmYes()
   {

     // The default branch does nothing; the code sets confirmId only to 0 or 1.
     switch (confirmId) {
       case 0:
         RestartGame();
         break;
      case 1:
         LoadMainMenu();
         break;
       default:

       break;
     }

   }
   /// <summary>
   /// confirmId is left unchanged, so the next Yes acts on whichever confirm prompt was opened
   /// last.
   /// </summary>
   public void ConfirmNo()
   {

     ConfirmWindow.SetActive(false);
     defaultWindow.SetActive(true);
   }
	 /// <summary>
	 /// GetComponentsInChildren(true) includes inactive descendants and the parent itself, and the
	 /// name check skips the parent. Every descendant named activeChildName is activated, and all
	 /// others are deactivated, including the active child's own children. For example, with
	 /// checkpont1 to checkpont4, only checkpont1 stays active.
	 /// </summary>
	 public void switchChildGameObjects(GameObject parantObject, string activeChildName)
 {
	 Transform[] transforms = parantObject.transform.GetComponentsInChildren<Transform>(true);

	 foreach (Transform t in transforms)
	 {
		 if (t.gameObject.name == activeChildName)
		 {
			 t.gameObject.SetActive(true);
		 }
		 else
		 {
			 if(t.gameObject.name!=parantObject.name)
			 t.gameObject.SetActive(false);
		 }
	 }
 }

 string hashString;
 public IEnumerator ScoreUpdate(int score,string hashString){

		 // bikeHealth uses InvariantCulture so a decimal value is written with '.', which matches
		 // JSON number syntax. hashString goes in as a quoted string.
		 string encoded_string = "{\"rentedbikecoupon\":"+MainmenuManager.rentedBikeCoupon+",\"bikehealth\":"+LoderClass.bikeObj.bikeHealth.ToString(CultureInfo.InvariantCulture)+",\"score\":"+ score+",\"gamemode\":"+MainmenuManager.gameMode+",\"hashid\":\""+ hashString + "\"}";
		 Byte[] encoded_string_bytes= Encoding.ASCII.GetBytes(encoded_string.ToCharArray());

		 Dictionary<string, string> headers = new Dictionary<string, string>();
		 headers.Add("Content-Type", "application/json");
		 headers.Add("Cookie",WebServices.cookie);

		 // Supplying a body makes WWW send a POST; the headers declare a JSON body and pass the
		 // stored session cookie.
		 WWW www = new WWW( WebURL.score_update, encoded_string_bytes, headers );

		 yield return www;

		 // On a network error a notice is set and the coroutine stops, leaving all static values
		 // unchanged.
		 if (www.error != null)
		 {
		   // got error
		    	 		CheckNotification.notiMsg = "Can't connect to server please try again later";
		    WWWErrorHandler.InternetIssue(www.error);
		    www.Dispose();
		    yield break;
		 }

		else
		{

			 	 json_data = JSON.Parse(www.text);
			 	 www.Dispose();
		}



			// Success is detected by substring. Each field goes through int.Parse, so a missing or
			// non-numeric value throws and the fields after it are not assigned.
			if(json_data["result"].ToString().Contains("success"))
			{
				 MainmenuManager.cash = int.Parse(json_data["Cash"]);
				 StoryModeScript.runNo = int.Parse(json_data["Run"]);
				 MainmenuManager.coupen = int.Parse(json_data["Coupon"]);
         MainmenuManager.xpLevel = int.Parse(json_data["ExpLevel"]);
         MainmenuManager.xpPoint = int.Parse(json_data["ExpPoint"]);
         MainmenuManager.chalengeComplete = int.Parse(json_data["ChallengeCompleted"]);

			}
			else
			{
				    	 		CheckNotification.notiMsg = "Can't connect to server ";

			}

 }

 /// <summary>
 /// Escape toggles pause based on whether pauseUI is active. It also turns the main camera's
 /// Grayscale effect on while paused, so the main camera must carry that component.
 /// </summary>
 public void LateUpdate()
 {
   if (Input.GetKeyDown (KeyCode.Escape))
   {
     if (pauseUI.activeInHierarchy!=true) {
 			GamePause ();
       Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = true;

 		}
 		else {
 			GameResume ();
       Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = false;
 		}
   }

 }

}
