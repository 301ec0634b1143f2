/*
 * Drives a physics motorcycle and its rider: Update reads touch, accelerometer or keyboard input
 * and handles braking and crashes, and FixedUpdate applies wheelie and stoppie torques, throttle
 * and speed limits. Tricks live in the Animator integer "TrickNo". The action-button handlers move
 * it along a transition table gated by progress counters, grow the combo list and log each change
 * to JsonRecorder. FixedUpdate turns trick changes and distance travelled into score. Two wheel
 * raycasts set the ground flags, and on landing Update resets the combo and stoppie state. At the
 * finish it fills the result UI, computes reward and xp and builds a hash string, which
 * ContinueAfterFinish posts to the server before copying the returned totals into MainmenuManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Globalization;
using SimpleJSON;

public class Motorcycle_Controller : MonoBehaviour
{
    /// <summary>
    /// Static and reset to true in Start; the crash block clears it, after which Update skips input
    /// and FixedUpdate skips all bike physics.
    /// </summary>
    public static bool isControllable = true;
    public GameObject engine_smoke;
    public GameObject burnout_smoke;
    public GameObject brake_smoke;
    /// <summary>
    /// Holds the last parsed server reply from either score-update coroutine.
    /// </summary>
    private JSONNode json_data;
    /// <summary>
    /// Cash reward set at the finish: score / 250 in the career branch, or longStoppie * 2 in mode
    /// 12.
    /// </summary>
    public static int reward;
    public GameObject victory;
    private float startTime;

    /// <summary>
    /// Distinct trick numbers chained in the current combo. Its Count, not comboNo, picks the combo
    /// sprite and the best-combo multiplier.
    /// </summary>
    List<int> trickTree = new List<int> ();
	public bool forMobile;
	public bool usingAccelerometer;
	/// <summary>
	/// Divisor in the nose-up torque scaling in FixedUpdate; Start sets it to 65 for bike type 0
	/// and to 45 otherwise.
	/// </summary>
	private int baseup = 65;
    public float speed = 60;
    /// <summary>
    /// Rear wheel x velocity is clamped to speedCap / 10 outside mode -1, so 160 gives a top speed
    /// of 16.
    /// </summary>
    private float speedCap = 160;
	public float groundedWeightFactor = 20f;
    public float inAirRotationSpeed = 10f;
    public float wheelieStrength = 15f;
	/// <summary>
	/// crash asks for a crash; crashed makes Update's crash block run only once per run.
	/// </summary>
	public static bool crash;
	public static bool crashed;
	private bool finishYet;

    private string currentState = "idle";
    private int lastTrick = -1;
    /// <summary>
    /// Divides body x for the map bar: x = 1100 adds 1100 / 2200 = 0.5 on top of lastMapProgress.
    /// </summary>
    private int mapLength = 2200;
	public int accel = 50;

	public static int score;
    public Rigidbody body;
    public Rigidbody frontFork;
    public Rigidbody rearFork;
    public Rigidbody frontWheel;
    public Rigidbody rearWheel;

    private RaycastHit hit;
    private RaycastHit hit1;

    private bool onGround;
    private bool frontWheelDown;
    private bool inAir;
	public bool breakAssist = true;

    private AudioSource audioSource;
    private float pitch;
    private bool accelerate;
    private bool brake;
    private bool left;
    private bool right;
	private bool leftORright;

	public GameObject Player;
	private Rigidbody[] playerRigid;
	public Animator playerAnimator;
	private bool pullOn;
	
	private float bodyZRot;
	private bool hosOn;
	private bool seatStander;
	
	/// <summary>
	/// Set once throttle tilts the body into 10–100 degrees; it decides whether a reset trick goes
	/// to 0 (true) or -1 (false).
	/// </summary>
	private bool onPos;
	/// <summary>
	/// Set while the right input is held with no wheelie active, and cleared when the rear wheel is
	/// grounded and right is released.
	/// </summary>
	private bool onStoppie;
	private bool stateChange;
	/// <summary>
	/// trickStratPoint and tempStartPoint hold the x position (minus 1) where the current trick's
	/// score started; tempStartPoint moves on every 100-unit halving step.
	/// </summary>
	private int trickStratPoint;
	private int tempStartPoint;
	private bool negativeForceApply;
	private int trickToPoint;
	/// <summary>
	/// TrickNo as read at the top of each controllable FixedUpdate, then compared with lastTrick to
	/// detect a change.
	/// </summary>
	private int trickChange;
	private int trickNo;
	private bool buttonPressed;
    /// <summary>
    /// Cleared when either wheel raycast newly hits ground; Update's landing block runs when both
    /// wheels are down and sets it back, so it fires once per landing.
    /// </summary>
    private bool onetime = true;
	int comboNo;
	public Image comboShowUi;
	public Sprite[] comboImgs;
	private Rigidbody rearRB;
    private Rigidbody frontRB;
	private float rbVel;
	private bool frontBreakON;
	private bool throttleON;
	/// <summary>
	/// throttleVal ramps toward speed while throttle is held; throttleOut is the stepped value
	/// actually applied as wheel torque.
	/// </summary>
	private float throttleVal;
	private float throttleOut;
	private float maxThrottleVal;
	GameObject gyro;
	Image gyroFill;
	float gyroValue;
	public Sprite[] leds;
	public Sprite[] enginLight;
	public Image[] tlights;
	Image speedFill;
	Image healthFill;
	/// <summary>
	/// Rises by healthDecRate on each crash in the career branch and is capped at 1; the value 1
	/// switches on the engine-fault sprite and smoke.
	/// </summary>
	float bikeHealth;
	float bikeAsthetic;
	float healthDecRate;
	Text stoppieText;
	/// <summary>
	/// Start and end body x of the current nose-down run; stoppieTempVal is their difference and is
	/// shown as the stoppie distance.
	/// </summary>
	int stoppieStartVal;
	int stoppieEndVal;
	int stoppieTempVal;
	Text scoreText;
	Text temScoreText;
	/// <summary>
	/// tempScore is the trick score not yet banked, distScore the part fixed at the last rate
	/// change, and incScore the points per x unit.
	/// </summary>
	float tempScore;
	float distScore;
	float incScore;
	Image mapProgress;
	/// <summary>
	/// Static, so it keeps its value across reloads of this component; Start seeds it from the
	/// bike's start x and the finish resets it to 0.
	/// </summary>
	static float lastMapProgress;
	Image xpProgress;
	Image engine;
	Animator speedLight;
	/// <summary>
	/// Static best stoppie distance of this run, zeroed in Start and read by the finish screens.
	/// </summary>
	public static int longStoppie;
	public static int currentStoppieVal;
	Text longStoppieText;
	private bool wheeliCanStart;
	private bool firstTimeFromGround;
	private bool cancelForce;
	private float rotVal;
	private float stopierotVal;
	/// <summary>
	/// Set when ActionOne moves trick 7 to 3; ActionFour from trick 3 then goes to trick 2 with a
	/// 50-point bonus instead of trick 16.
	/// </summary>
	private bool highChairToFamingo;
	private int cashForSend;
	private int xpLevelForSend;
	private int xpPointForSend;
	public GameObject tutorialPanel;
	public Text tutorialText;
	int msgCounter;
	int tutSteps;
	public GameObject[] tutSubImages;
	/// <summary>
	/// Indexed by msgCounter, which TutorialMsgs advances by one per call.
	/// </summary>
	string[] turorialMsgs = {"Press the throttle button to attain speed","Well done you have done a wheelie", "Let go of the throttle till bike comes down to an average height","Try pressing and one of these buttons to do a trick,\n you can connect the trick to get a multiplier for the combo", "Scraping for too long might make you lose your balance and crash"};
	float timer;
	/// <summary>
	/// lastComboNo is the size of the combo on screen, temphighCombo the largest combo since the
	/// last banked score (used as its multiplier), and highCombo the run's best.
	/// </summary>
	int lastComboNo;
	int temphighCombo;
	int highCombo;
	float FrontTimer;
	float FrontLimitFact = 5;
	float limitFact = 5;
	/// <summary>
	/// Stays empty until the finish fills it; ContinueAfterFinish posts only when it is not empty.
	/// </summary>
	string hashString = string.Empty;

	/// <summary>
	/// Hides the tutorial panel, its three hint images and the message text.
	/// </summary>
	void DisableGrayPanel(){
		tutorialPanel.SetActive (false);
		tutSubImages [0].SetActive (false);
		tutSubImages [1].SetActive (false);
		tutSubImages [2].SetActive (false);
		DisableMsg ();
	}

	void DisableMsg(){
		tutorialText.gameObject.SetActive (false);
	}

	/// <summary>
	/// Acts on tutSteps. Step 0 turns off the accelerometer, shows the first message and moves to
	/// step 1. Step 2 turns the accelerometer back on and shows hint 1. Step 3 shows the next
	/// message. Step 4 sets step 5, shows a message after 0.1 s, and after 1 s hides the panel,
	/// re-enters here and shows another message. Every call ends by showing the panel.
	/// </summary>
	void EnableTutorial(){
		if (tutSteps == 0) {
			usingAccelerometer = false;
			tutSteps = 1;
			TutorialMsgs ();
			tutSubImages [0].SetActive (true);
		}
		if (tutSteps == 2) {
			usingAccelerometer = true;
			tutSubImages [1].SetActive (true);
		}
		if (tutSteps == 3) {
			TutorialMsgs ();
		}
		if (tutSteps == 4) {
			Invoke ("TutorialMsgs", 0.1f);
			tutSteps = 5;
			Invoke ("DisableGrayPanel", 1f);
			Invoke ("EnableTutorial", 1f);
			Invoke ("TutorialMsgs", 1);
		}
		tutorialPanel.SetActive (true);
	}

	/// <summary>
	/// Post-increments msgCounter, so the call that shows index 3 leaves it at 4, which shows hint
	/// image 2 and sets step 6, where a trick press or a landing ends the tutorial.
	/// </summary>
	void TutorialMsgs(){
		tutorialText.gameObject.SetActive (true);
			tutorialText.text = turorialMsgs [msgCounter++];
			if (msgCounter==4)
			{ 
				tutSubImages [2].SetActive (true);
				tutSteps = 6;
			}
	}

	public void BreakAssistToggle(bool val){
		breakAssist = val;
	}

	/// <summary>
	/// Also called every frame from the keyboard path; in mode -1 the first press moves tutorial
	/// step 1 to 2 and hides the panel.
	/// </summary>
	public void ThrottleButtonPressed(){
		throttleON = true;
	if (MainmenuManager.gameMode == -1 && tutSteps == 1) {
			tutSteps = 2;
			DisableGrayPanel ();
		}
	}
	
	public void ThrottleButtonReleased(){
		throttleON = false;
	}
	
	public void FrontBreakButtonPressed(){
		frontBreakON  = true;
	}
	
	public void FrontBreakButtonReleased(){
		frontBreakON = false;
	}

    /// <summary>
    /// Reads the current TrickNo and moves it along ActionOne's column of the trick table. Each
    /// branch is gated by StoryModeScript.runNo or MainmenuManager.chalengeComplete, and most of
    /// them bump comboNo and add the new trick to trickTree once. A state with no matching branch
    /// ends the combo and drops to 0 or -1. For example, from 0 it goes to 3 with comboNo 1 and
    /// trickTree [3].
    /// </summary>
    public void ActionOnePressed()
    {
		buttonPressed = true;
		// Cancels a pending release wait so that a quick re-press does not reset the combo 0.5 s
		// later.
		if (actionRelease != null)
			StopCoroutine (actionRelease);
		trickNo = playerAnimator.GetInteger ("TrickNo");
		if (MainmenuManager.gameMode == -1 && tutSteps == 6) {
			tutSteps = 7;
			DisableGrayPanel ();
		}
		if (trickNo == 0 || (trickNo == 1 && StoryModeScript.runNo>1)) {
			comboNo++;
			if (!trickTree.Contains (3)) {
				trickTree.Add (3);
			}
			playerAnimator.SetInteger ("TrickNo", 3);
		} else if (trickNo == 4 && MainmenuManager.chalengeComplete > 0) {
			comboNo++;
			if (!trickTree.Contains (5)) {
				trickTree.Add (5);
			}
			playerAnimator.SetInteger ("TrickNo", 5);
		} else if (trickNo == 7 && MainmenuManager.chalengeComplete > 3) {
			comboNo++;

			if (!trickTree.Contains (3)) {
				trickTree.Add (3);
			}
			highChairToFamingo = true;
			playerAnimator.SetInteger ("TrickNo", 3);
		} else if (trickNo == 10 && MainmenuManager.chalengeComplete >18) {
			playerAnimator.SetInteger ("TrickNo", 11);
		} else if (trickNo == 2 && MainmenuManager.chalengeComplete > 1) {
			comboNo++;

			if (!trickTree.Contains (12)) {
				trickTree.Add (12);
			}
			playerAnimator.SetInteger ("TrickNo", 12);
		} else if (trickNo == 3 && StoryModeScript.runNo >3) {
			comboNo++;
			if (!trickTree.Contains (14)) {
				trickTree.Add (14);
			}
			playerAnimator.SetInteger ("TrickNo", 14);
		} else if (trickNo == 14 && MainmenuManager.chalengeComplete > 2) {
			playerAnimator.SetInteger ("TrickNo", 15);
		} else if (trickNo == 15 && MainmenuManager.chalengeComplete > 2) {
			playerAnimator.SetInteger ("TrickNo", 14);
		} else {
			comboNo = 0;
			trickTree.Clear ();
			highChairToFamingo = false;
			if (onPos) {
				playerAnimator.SetInteger ("TrickNo", 0);
			} else {
				playerAnimator.SetInteger ("TrickNo", -1);
			}
		}

		// Logs the time since the previous recorded input together with the new TrickNo, then
		// moves staticTime so the next entry again stores a gap.
		if (JsonRecorder.recordtStarted) {
			startTime = Time.time - JsonRecorder.staticTime;
			JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
			JsonRecorder.staticTime = Time.time;
		}
    }

	/// <summary>
	/// ActionTwo's column of the trick table, with the same cancel, tutorial, reset and logging
	/// steps as ActionOnePressed. The 4→2 and 6→10 moves do not raise comboNo.
	/// </summary>
	public void ActionTwoPressed()
	{
		buttonPressed = true;
		if (actionRelease != null)
			StopCoroutine (actionRelease);
		trickNo = playerAnimator.GetInteger ("TrickNo");
		if (MainmenuManager.gameMode == -1 && tutSteps == 6) {
			tutSteps = 7;
			DisableGrayPanel ();
		}
		if (trickNo == 0) {
			comboNo++;
			if (!trickTree.Contains (2)) {
				trickTree.Add (2);
			}
			playerAnimator.SetInteger ("TrickNo", 2);
		} else if (trickNo == 1 && MainmenuManager.chalengeComplete>15) {
			comboNo++;

			if (!trickTree.Contains (17)) {
				trickTree.Add (17);
			}
			playerAnimator.SetInteger ("TrickNo", 17);
		} else if (trickNo == 2 && StoryModeScript.runNo >2) {
			comboNo++;
			if (!trickTree.Contains (4)) {
				trickTree.Add (4);
			}
			playerAnimator.SetInteger ("TrickNo", 4);
		} else if (trickNo == 3 && StoryModeScript.runNo >2) {
			comboNo++;
			highChairToFamingo = false;
			if (!trickTree.Contains (4)) {
				trickTree.Add (4);
			}
			playerAnimator.SetInteger ("TrickNo", 4);
		} else if (trickNo == 4 && StoryModeScript.runNo >2) {
			if (!trickTree.Contains (2)) {
				trickTree.Add (2);
			}
			playerAnimator.SetInteger ("TrickNo", 2);
		} else if (trickNo == 6 && MainmenuManager.chalengeComplete > 14) {
			playerAnimator.SetInteger ("TrickNo", 10);
		} else if (trickNo == 12 && MainmenuManager.chalengeComplete > 12) {
			comboNo++;

			if (!trickTree.Contains (13)) {
				trickTree.Add (13);
			}
			playerAnimator.SetInteger ("TrickNo", 13);
		} else if (trickNo == 15 && MainmenuManager.chalengeComplete > 9) {
			comboNo++;
			if (!trickTree.Contains (2)) {
				trickTree.Add (2);
			}
			playerAnimator.SetInteger ("TrickNo", 2);
		} else {
			comboNo = 0;
			trickTree.Clear ();
			highChairToFamingo = false;
			if (onPos) {
				playerAnimator.SetInteger ("TrickNo", 0);
			} else {
				playerAnimator.SetInteger ("TrickNo", -1);
			}
		}

		if (JsonRecorder.recordtStarted) {
			startTime = Time.time - JsonRecorder.staticTime;
			JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
			JsonRecorder.staticTime = Time.time;
		}
	}

	/// <summary>
	/// ActionFour's column of the trick table. Here -1 can move to 22, and trick 3 splits on
	/// highChairToFamingo. If neither trick-3 condition holds, TrickNo and the combo stay as they
	/// are instead of resetting.
	/// </summary>
	public void ActionFourPressed()
	{
		buttonPressed = true;
		if (actionRelease != null)
			StopCoroutine (actionRelease);
		trickNo = playerAnimator.GetInteger ("TrickNo");
		if (MainmenuManager.gameMode == -1 && tutSteps == 6) {
			tutSteps = 7;
			DisableGrayPanel ();
		}
		if (trickNo == -1 && MainmenuManager.chalengeComplete > 18) {
			playerAnimator.SetInteger ("TrickNo", 22);
		} else if (trickNo == 0) {
			comboNo++;
			if (!trickTree.Contains (1)) {
				trickTree.Add (1);
			}
			playerAnimator.SetInteger ("TrickNo", 1);
		} else if (trickNo == 5 && MainmenuManager.chalengeComplete>3) {
			comboNo++;

			if (!trickTree.Contains (7)) {
				trickTree.Add (7);
			}
			playerAnimator.SetInteger ("TrickNo", 7);
		} else if (trickNo == 2 && MainmenuManager.chalengeComplete>3) {
			comboNo++;

			if (!trickTree.Contains (7)) {
				trickTree.Add (7);
			}
			playerAnimator.SetInteger ("TrickNo", 7);
		} else if (trickNo == 1 && MainmenuManager.chalengeComplete > 7) {
			comboNo++;
			if (!trickTree.Contains (8)) {
				trickTree.Add (8);
			}
			playerAnimator.SetInteger ("TrickNo", 8);
		}else if (trickNo == 3) {
			if (highChairToFamingo && MainmenuManager.chalengeComplete > 5) {
				comboNo++;
				highChairToFamingo = false;
				if (!trickTree.Contains (2)) {
					trickTree.Add (2);
				}
				score += 50;
				playerAnimator.SetInteger ("TrickNo", 2);
			} else if (MainmenuManager.chalengeComplete > 6) {
				comboNo++;
				if (!trickTree.Contains (16)) {
					trickTree.Add (16);
				}
				playerAnimator.SetInteger ("TrickNo", 16);
			}
		} else {
			comboNo = 0;
			trickTree.Clear ();
			highChairToFamingo = false;
			if (onPos) {
				playerAnimator.SetInteger ("TrickNo", 0);
			} else {
				playerAnimator.SetInteger ("TrickNo", -1);
			}
		}

		if (JsonRecorder.recordtStarted) {
			startTime = Time.time - JsonRecorder.staticTime;
			JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
			JsonRecorder.staticTime = Time.time;
		}
	}


	/// <summary>
	/// Bound to a button but does nothing, so that button never changes the trick.
	/// </summary>
	public void ActionThreePressed()
	{
	}

	/// <summary>
	/// Starts the 0.5 s wait after which the combo ends unless another action button has been
	/// pressed meanwhile.
	/// </summary>
	public void ActionOneReleased()
    {
		buttonPressed = false;
		StartCoroutine (actionRelease = ActionReleaseCorout());
    }

	// The release wait that is running, so that the next press stops that one.
	IEnumerator actionRelease;

	/// <summary>
	/// A later press sets buttonPressed and stops this coroutine, so the reset below runs only if
	/// nothing was pressed during the wait.
	/// </summary>
	private IEnumerator ActionReleaseCorout(){
		yield return new WaitForSeconds (0.5f);

		if (!buttonPressed) {
			comboNo = 0;
			trickTree.Clear ();
			if (onPos) {
				playerAnimator.SetInteger ("TrickNo", 0);
			} else {
				playerAnimator.SetInteger ("TrickNo", -1);
			}
			if (JsonRecorder.recordtStarted) {
				startTime = Time.time - JsonRecorder.staticTime;
				JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
				JsonRecorder.staticTime = Time.time;
			}
		}
	}

	public void ActionTwoReleased()
	{
		buttonPressed = false;
		StartCoroutine (actionRelease = ActionReleaseCorout ());
	}

	/// <summary>
	/// While the body is between 60 and 103 degrees and highChairSet is on, release keeps
	/// buttonPressed as it is. After 0.5 s it drops only trick 7, leaving the combo list intact;
	/// otherwise it behaves like the other releases.
	/// </summary>
	public void ActionFourReleased()
	{
		if (bodyZRot > 60 && bodyZRot < 103 && PlayerAnimatorEventSystem.highChairSet) {
			StartCoroutine (ActionFourReleaseCorout ());
		} else {
			buttonPressed = false;
			StartCoroutine (actionRelease = ActionReleaseCorout ());	
		}
	}

	private IEnumerator ActionFourReleaseCorout(){
		yield return new WaitForSeconds (0.5f);
		if (playerAnimator.GetInteger ("TrickNo") == 7) {
			if (onPos) {
				playerAnimator.SetInteger ("TrickNo", 0);
			} else {
				playerAnimator.SetInteger ("TrickNo", -1);
			}
		}
			
	}
	
	/// <summary>
	/// Sets the rear brake flag from a UI control; on desktop Update overwrites it every frame from
	/// the Vertical axis.
	/// </summary>
	public void BreakFunction(bool brakeStatus){
		brake = brakeStatus;
	}
	
	/// <summary>
	/// Caches the rider's child rigidbodies for EnableRagdoll and turns off their gravity and
	/// collisions so the animated rider rides along; Start calls it, so the cache exists before any
	/// crash.
	/// </summary>
	void DisableRagdoll(){
		playerRigid = Player.GetComponentsInChildren <Rigidbody>();
		foreach(Rigidbody r in playerRigid){
			r.useGravity = false;
			r.detectCollisions = false;
		}
	}
	
	public void CrashBike(){
		crash = true;
	}
	
	/// <summary>
	/// Stops the Animator and hands the rider to physics using the rigidbodies cached by
	/// DisableRagdoll.
	/// </summary>
	void EnableRagdoll(){
		Player.GetComponent<Animator> ().enabled = false;
		foreach(Rigidbody r in playerRigid){
			r.useGravity = true;
			r.detectCollisions = true;
		}
	}
	

    // Use this for initialization
    void Start()
    {
		// Mode -1 runs the tutorial, starting after 1 s so the scene is in place.
		if (MainmenuManager.gameMode == -1) {
			Invoke ("EnableTutorial", 1);
		}
		
		if (Application.isEditor) {
			forMobile = false;
		}
		
		// A negative parent x is moved to 0, so the map-progress seed below is never negative.
		if (body.transform.parent.localPosition.x < 0) {
			body.transform.parent.localPosition = new Vector3 (
					0, 
					body.transform.parent.localPosition.y, 
					body.transform.parent.localPosition.z
				);
		}
		
		victory.SetActive (false);
		longStoppie = 0;
		// The stoppie texts are looked up only outside modes 2 and 13; mode 12 shows the stored
		// challenge record instead of 0.
		if (MainmenuManager.gameMode != 2 && MainmenuManager.gameMode!=13) {
			longStoppieText = GameObject.Find ("longStoppieText").GetComponent<Text> ();
			if (MainmenuManager.gameMode == 12) {
				longStoppieText.text = MainmenuManager.challengeLongestStoppie.ToString ();
			} else {
				longStoppieText.text = longStoppie.ToString ();
			}
			stoppieText = GameObject.Find ("stoppieText").GetComponent<Text> ();
		}
        gyro = GameObject.Find("gyro");
		// Mode 12 shows the gyro bar from the saved gyro value (0–100 mapped to fill 0–1); other
		// modes hide it.
		if (MainmenuManager.gameMode == 12) {
			gyroValue = MainmenuManager.gyroValue;
			gyroFill = GameObject.Find ("gyroFill").GetComponent<Image> ();
			gyroFill.fillAmount = gyroValue/100;
			gyro.SetActive (true);

		} else {
			gyro.SetActive (false);
		}
	

		speedFill = GameObject.Find ("speedFill").GetComponent<Image> ();
         healthFill = GameObject.Find ("healthFill").GetComponent<Image> ();

		// The score labels exist only for mode -1, or for career-or-higher modes and mode 0 other
		// than 12 and 13; the same test guards every later write to them.
		if (MainmenuManager.gameMode == -1 || ((MainmenuManager.gameMode >= GameMode.career || MainmenuManager.gameMode == 0) && MainmenuManager.gameMode!=13 && MainmenuManager.gameMode!=12)) {
			scoreText = GameObject.Find ("ScoreText").GetComponent<Text> ();
			temScoreText = GameObject.Find ("TempScore").GetComponent<Text> ();
			scoreText.text = "0";
			temScoreText.text = "0";
		}
		if (MainmenuManager.gameMode != 11) {
			// For example, a parent x of 440 gives 440 / 2200 = 0.2 of the map already covered.
			lastMapProgress = body.transform.parent.localPosition.x / (float)mapLength;
			mapProgress = GameObject.Find ("MapProgress").GetComponent<Image> ();
		}
		if (MainmenuManager.gameMode >= GameMode.career) {
			xpProgress = GameObject.Find ("XpProgress").GetComponent<Image> ();
			// Level needs level * 100 points, so 150 points at level 3 fills 150 / 300 = 0.5.
			xpProgress.fillAmount = (float)MainmenuManager.xpPoint / (float)(MainmenuManager.xpLevel * 100);
		}
		bikeHealth = LoderClass.bikeObj.bikeHealth;
		bikeAsthetic = ((float)LoderClass.bikeObj.bikeAstetic) / 100;
		healthDecRate = LoderClass.bikeObj.healthDecRate;
		engine = GameObject.Find ("engin_icon").GetComponent<Image> ();
		speedLight = GameObject.Find ("speed_icon").GetComponent<Animator> ();
		// A bike already at health 1 starts with the engine-fault sprite and smoke on.
		if (bikeHealth == 1) {
			engine.sprite = enginLight [1];
			engine_smoke.SetActive (true);
		} else if (engine_smoke.activeInHierarchy) {
			engine_smoke.SetActive (false);
		}

		speed = LoderClass.bikeObj.bikeSpeed;
		speedCap = LoderClass.bikeObj.speedCap;
		if (LoderClass.bikeObj.bikeTypeNo == 0)
			baseup = 65;
		else
			baseup = 45;

		healthFill.fillAmount = bikeHealth;
		tlights = GameObject.Find ("tlights").GetComponentsInChildren<Image> ();
		// Must run before any crash, because EnableRagdoll iterates the array cached here.
		DisableRagdoll ();
		
		Input.multiTouchEnabled = true;
		crash = false;
		crashed = false;
		isControllable = true;
		Camera.main.GetComponent<SmoothFollow>().target = body.transform;
		Physics.IgnoreCollision(frontWheel.GetComponent<Collider>(), body.GetComponent<Collider>());
		Physics.IgnoreCollision(rearWheel.GetComponent<Collider>(), body.GetComponent<Collider>());
		// Bike and ragdoll ignore each other until the crash block turns collisions back on, so
		// the rider does not knock the bike while riding.
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Motorcycle"), LayerMask.NameToLayer ("Ragdoll"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Motorcycle"), LayerMask.NameToLayer ("Motorcycle"), true);
		audioSource = body.GetComponent<AudioSource> ();
		rearRB = rearWheel.GetComponent <Rigidbody>();
		// Wheel spin is capped at the bike's speed value, which also sets the throttle target.
		rearRB.maxAngularVelocity = speed;
		frontRB = frontWheel.GetComponent <Rigidbody>();
		frontRB.maxAngularVelocity = speed;
	}
    // Update is called once per frame
    void Update()
    {
		// Input and braking run only while controllable; the crash block below and the pitch
		// assignment run in every frame.
		if (isControllable) {
			// With the nose up (40–120 degrees) braking halves rear spin each frame instead of
			// locking it; otherwise the rear wheel is locked and brake smoke shows, except when
			// particles are off or on a stoppie.
			if (brake) {
				throttleOut = 0f;
				if (bodyZRot > 40 && bodyZRot < 120) {
						rearWheel.angularVelocity=rearWheel.angularVelocity * 0.5f;
				}
				else {
					rearWheel.freezeRotation = true;
					if (!MainmenuManager.particlOff && !onStoppie) {
						brake_smoke.SetActive (true);
					}
				}
			} else {
				rearWheel.freezeRotation = false;
				brake_smoke.SetActive (false);
			}

			// Front brake (UI or "Jump"): below 1.5 x velocity it keeps 1% of front spin, above
			// that it reverses and halves it; with throttle, strong rear spin and no wheelie it
			// shows burnout smoke.
			if (frontBreakON || Input.GetButton ("Jump")) {
				if (rearWheel.angularVelocity.z < -10 && throttleON && !wheeliCanStart && !onStoppie) {
					burnout_smoke.SetActive (true);
				}
				if (!onStoppie) {
						if (body.velocity.x < 1.5f) {
							frontWheel.angularVelocity -= frontWheel.angularVelocity * 0.99f;
						} else {
							frontWheel.angularVelocity = -frontWheel.angularVelocity * 0.5f;
						}
				}
			} else {
				if (burnout_smoke.activeInHierarchy) {
					burnout_smoke.SetActive (false);
				}
			}

			// Local z angle in 0–360; the bands used below are roughly 58–120 for the nose-up hold
			// and 250–350 for nose-down runs.
			bodyZRot = body.transform.localEulerAngles.z;
			if (onGround && !right) {
				onStoppie = false;
				if (trickChange == 6)
					playerAnimator.SetInteger ("TrickNo", -1);
			}
			if (frontWheelDown && !left)
				wheeliCanStart = false;
			
			// Runs once per landing with both wheels down, ending the tutorial at step 6, clearing
			// the spark counter, combo, press flag and wheelie force flags, and dropping any trick
			// below 20 to -1.
			if (onGround && frontWheelDown && !onetime) {
					if (MainmenuManager.gameMode == -1 && tutSteps == 6)
					{
						tutSteps = 7;
						DisableGrayPanel ();
				}
				onetime = true;
				SparkController.twelvcounter= 0;
				firstTimeFromGround = false;
				cancelForce = false;
				comboNo = 0;
				trickTree.Clear ();
				buttonPressed = false;
				if (playerAnimator.GetInteger ("TrickNo") != -1 && playerAnimator.GetInteger ("TrickNo")<20) {
					playerAnimator.SetInteger ("TrickNo", -1);
					if (JsonRecorder.recordtStarted) {
						startTime = Time.time - JsonRecorder.staticTime;
						JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
						JsonRecorder.staticTime = Time.time;
					}
				}
					// In modes 1 and 12 a stoppie that ends on the front wheel is counted, and
					// since the counter is at least 1 after the increment, it ends the run.
					if (frontWheelDown && stoppieTempVal>0) {
						if (MainmenuManager.gameMode == 1 || MainmenuManager.gameMode == 12) {
							BodyTrigger.stoppieModeCountr++;
							currentStoppieVal = stoppieTempVal;
							if (BodyTrigger.stoppieModeCountr >= 1) {
								BodyTrigger.runEnd = true;
							}
						}
					}
				
				{
					body.angularDrag = 0.05f;
				}

					stoppieStartVal = 0;
					stoppieEndVal = 0;
					// stoppieTempVal is zeroed only when it sets a new record; otherwise it keeps
					// its value.
					if (longStoppie < stoppieTempVal) {
						longStoppie = stoppieTempVal;
						longStoppieText.text = longStoppie.ToString ();
						stoppieTempVal = 0;
					}

					if (MainmenuManager.gameMode >= GameMode.career && MainmenuManager.gameMode != 13) {
						stoppieText.text =  string.Empty;
					}
				frontWheel.freezeRotation = false;

				onPos = false;
				lastTrick = -1;

			}
			// Outside modes 2, 13 and the challenge range, a nose-down body (250–350) forces
			// TrickNo 6 and measures distance from the first x: starting at 100 and now at 112
			// shows 12.
			if (MainmenuManager.gameMode != 2 && MainmenuManager.gameMode != 13 && MainmenuManager.gameMode<GameMode.challenges) {
				if (bodyZRot < 350 && bodyZRot > 250) {
					if (stoppieStartVal == 0) {
						if (playerAnimator.GetInteger ("TrickNo") != 6) {
							playerAnimator.SetInteger ("TrickNo", 6);
							if (JsonRecorder.recordtStarted) {
								startTime = Time.time - JsonRecorder.staticTime;
								JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
								JsonRecorder.staticTime = Time.time;
							}
						}
						stoppieStartVal = (int)body.transform.localPosition.x;
					}
					stoppieEndVal = (int)body.transform.localPosition.x;
					
					stoppieTempVal = stoppieEndVal - stoppieStartVal;
					stoppieText.text = "Stoppie distance :" + stoppieTempVal;
				} else {
					stoppieStartVal = 0;
					stoppieEndVal = 0;
					stoppieText.text = string.Empty;
				}
			}
			// Mobile input flags are cleared every frame; tilt past ±0.3 sets right or left unless
			// the body is already in the target band (300–330 for right, 58–120 for left), so a
			// held tilt stops pushing once there.
			if (forMobile) {
				Touch[] tch = Input.touches;
				accelerate = false;
				left = false;
				right = false;
				leftORright = false;
				
				if (usingAccelerometer) {
					if (Input.acceleration.x > 0.3f) {
						if (bodyZRot < 330 && bodyZRot > 300) {
							right = false;
						} else {
							right = true;
						}

					} else if (Input.acceleration.x < -0.3f) {
						// In the tutorial, the first left tilt at step 2 moves to step 3 and shows
						// the next message.
						if (MainmenuManager.gameMode == -1  && tutSteps==2) {
							tutSteps = 3;
							Invoke ("TutorialMsgs", 0.1f);
							tutSubImages [1].SetActive (false);
						}
						if (bodyZRot > 58f && bodyZRot < 120) {
							left = false;
						} else {
							left = true;
						}
					}
					if (left || right) {
						leftORright = true;
					}
				}
			
						
				if(Input.touchCount == 0)
				{
				}
				
			} else {
				// Keyboard trick keys are read only while the body is at 35–120 degrees; key-down
				// calls the press handler and key-up the release, as the UI buttons would.
				if (bodyZRot > 35 && bodyZRot < 120) {
					if (Input.GetKeyDown (KeyCode.I)|| Input.GetKeyDown (KeyCode.Alpha2)) {
						ActionOnePressed ();
					} else if (Input.GetKeyUp (KeyCode.I)|| Input.GetKeyUp (KeyCode.Alpha2)) {
						ActionOneReleased ();
					}

					if (Input.GetKeyDown (KeyCode.L)|| Input.GetKeyDown (KeyCode.Alpha1)) {
						ActionTwoPressed ();
					} else if (Input.GetKeyUp (KeyCode.L)|| Input.GetKeyUp (KeyCode.Alpha1)) {
						ActionTwoReleased ();
					}

					if (Input.GetKeyDown (KeyCode.J)|| Input.GetKeyDown (KeyCode.Alpha4)) {
						ActionFourPressed ();
					} else if (Input.GetKeyUp (KeyCode.J)|| Input.GetKeyUp (KeyCode.Alpha4)) {
						ActionFourReleased ();
					}
				}

				// Right is refused while already at 300–330 degrees and left at 58–100 degrees,
				// which limits how far input alone tips the bike.
				if (Input.GetAxisRaw ("Horizontal") > 0) {
					if (bodyZRot < 330 && bodyZRot > 300) {
						right = false;
					} else {
						right = true;
					}

				} else {
					right = false;
				}
				if (Input.GetAxisRaw ("Horizontal") < 0) {
					if (MainmenuManager.gameMode == -1  && tutSteps==2) {
						tutSteps = 3;
						DisableGrayPanel ();
						EnableTutorial ();
					}
					if (bodyZRot > 58 && bodyZRot < 100) {
						left = false;
					} else {
						left = true;
					}

				} else {
					left = false;
				}
				// Throttle and brake follow the Vertical axis or joystick buttons 2 and 1 every
				// frame, so they overwrite UI presses on desktop.
				if (Input.GetAxisRaw ("Vertical") > 0 || Input.GetKey (KeyCode.Joystick1Button2)) {
					ThrottleButtonPressed ();
				} else {
					ThrottleButtonReleased ();
				}
				if (Input.GetAxisRaw ("Vertical") < 0 || Input.GetKey (KeyCode.Joystick1Button1)) {
					brake = true;
				} else {
					brake = false;
				}
			}
			// Pitch follows rear spin: spin squared 3600 with speed 60 and frame time 0.02 gives
			// 60 * 0.04 = 2.4, +1 = 3.4, clamped to 1.8; without throttle it eases down by twice
			// the frame time to 0.5.
			if (throttleVal > 0) {
				pitch = rearWheel.angularVelocity.sqrMagnitude / speed;

						pitch *= Time.deltaTime * 2;
				pitch = Mathf.Clamp (pitch + 1, 0.5f, 1.8f);
			} else {
				pitch = Mathf.Clamp (pitch - Time.deltaTime * 2, 0.5f, 1.8f);
			}
		}
		// Crash handling runs once. In the career branch on an owned bike it adds wear (capped at
		// 1) and stores it on the bike, then frees the rider and all bike constraints and ends
		// control.
		if (crash && !crashed) {
			if (MainmenuManager.gameMode >= GameMode.career && MainmenuManager.gameMode!=13 && MainmenuManager.rentedBike == 0) {
				bikeHealth += healthDecRate;
				if (bikeHealth > 1)
					bikeHealth = 1;
				healthFill.fillAmount = bikeHealth;
				LoderClass.bikeObj.bikeHealth = bikeHealth;
				if (bikeHealth == 1) {
					engine.sprite = enginLight [1];
					engine_smoke.SetActive (true);
				} else if (engine_smoke.activeInHierarchy) {
					engine_smoke.SetActive (false);
				}
			}
			EnableRagdoll ();
			Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Motorcycle"), LayerMask.NameToLayer ("Ragdoll"), false);
			body.constraints = RigidbodyConstraints.None;
			frontFork.constraints = RigidbodyConstraints.None;
			frontWheel.constraints = RigidbodyConstraints.None;
			rearFork.constraints = RigidbodyConstraints.None;
			rearWheel.constraints = RigidbodyConstraints.None;
			isControllable = false;
			crashed = true;
		}
        // Applied every frame, so the engine sound keeps its last pitch after a crash.
        audioSource.pitch = pitch;
    }
    /// <summary>
    /// Handles the finish once, then, while controllable, runs combo display, wheelie and stoppie
    /// torques, speed clamps, throttle stepping, trick scoring and the wheel ground checks in that
    /// order; when not controllable it only empties the speed bar.
    /// </summary>
    void FixedUpdate()
    {
		if (BodyTrigger.finish && !finishYet) {
			finishYet = true;
			lastMapProgress = 0;
			playerAnimator.SetInteger ("TrickNo", -1);
			MainmenuManager.continueStory = false;
			if (MainmenuManager.gameMode == 11) {
				// Mode 11 is won only with a score above challengerScore; a loss lets the story
				// continue at once, since nothing is posted.
				if (MainmenuManager.challengerScore < score) {
					victory.SetActive (true);
					ItemUnloackShow.unlock_notification_trick++;
				} else {
					MainmenuManager.continueStory = true;
					GameObject.Find ("TottalScoreText").GetComponent<Text> ().text = "Not Enough";
				}
			}
				// Mode 12 shows a new or existing longest-stoppie record; a new one is stored and
				// reported to the leaderboard before the reward is computed.
				if (MainmenuManager.gameMode == 12) {
					GameObject.Find ("LongestStoppieText").SetActive (false);
					GameObject.Find ("LongestStoppieLabel").SetActive (false);
					if (MainmenuManager.challengeLongestStoppie < longStoppie) {
						MainmenuManager.challengeLongestStoppie = longStoppie;
						LeaderBoard.ReportScore (MainmenuManager.challengeLongestStoppie);
						GameObject.Find ("TottalScoreLabel").GetComponent<Text> ().text = "NEW LONGEST STOPPIE";
						GameObject.Find ("TottalScoreText").GetComponent<Text> ().text = MainmenuManager.challengeLongestStoppie.ToString ();
						GameObject.Find ("BestComboLabel").SetActive (false);
						GameObject.Find ("BestComboText").SetActive (false);
						LeaderBoard.ShowLeaderboard ();
					} else {
						GameObject.Find ("TottalScoreLabel").GetComponent<Text> ().text = "LONGEST STOPPIE";
						GameObject.Find ("TottalScoreText").GetComponent<Text> ().text = longStoppie.ToString ();
						GameObject.Find ("BestComboLabel").GetComponent<Text> ().text = "YOUR RECORD IS";
						GameObject.Find ("BestComboText").GetComponent<Text> ().text = MainmenuManager.challengeLongestStoppie.ToString ();
					}
					// For example, a 40-unit longest stoppie pays 80 cash.
					reward = longStoppie * 2;
					cashForSend = MainmenuManager.cash + reward;
					GameObject.Find ("Reward").GetComponent<Text> ().text = "$" + reward;
					// The numeric values are added together before being turned into text, then
					// the WebServices key, bike health in invariant culture, coupon, record and
					// gyro value are appended; ContinueAfterFinish hashes the result.
					hashString = (longStoppie + cashForSend + MainmenuManager.xpLevel + MainmenuManager.xpPoint + MainmenuManager.gameMode).ToString () + WebServices.secretkey + LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture) + MainmenuManager.rentedBikeCoupon + MainmenuManager.challengeLongestStoppie + MainmenuManager.gyroValue;
				}
				if (MainmenuManager.gameMode >= GameMode.career) {
					if (MainmenuManager.gameMode == GameMode.career || (MainmenuManager.gameMode == 11 && MainmenuManager.challengerScore < score)) {
						// Any unbanked trick score is multiplied by the best combo before it is
						// added to the final score.
						if (temphighCombo > 0) {
							tempScore *= temphighCombo;
							temphighCombo = 0;
						}
						score += (int)tempScore;
						GameObject.Find ("TottalScoreText").GetComponent<Text> ().text = score.ToString ();
						GameObject.Find ("BestComboText").GetComponent<Text> ().text = highCombo.ToString ();
						GameObject.Find ("LongestStoppieText").GetComponent<Text> ().text = longStoppie.ToString ();
						// For example, a score of 5000 pays 20 cash.
						reward = score / 250;
						cashForSend = MainmenuManager.cash + reward;
						xpLevelForSend = MainmenuManager.xpLevel;
						xpPointForSend = MainmenuManager.xpPoint;
						GameObject.Find ("Reward").GetComponent<Text> ().text = "$" + reward;
						// Adds score / (level * 100) points, then raises the level while points
						// reach level * 100, subtracting the new level's cost when that stays
						// non-negative. Example: 250 points at level 2 gives level 3 with 250
						// points; 700 at level 2 gives level 4 with 0.
						int xpPoint = xpPointForSend + score / (xpLevelForSend * 100);
						xpPointForSend = xpPoint;
						if (xpPoint >= xpLevelForSend * 100) {
							while (xpPoint >= xpLevelForSend * 100) {

								xpLevelForSend++;
								if (xpPoint - xpLevelForSend * 100 >= 0)
									xpPointForSend = xpPoint - xpLevelForSend * 100;
								xpPoint = xpPointForSend;
							}
						}
						GameObject.Find ("XpProgress_Finish").GetComponent<Image> ().fillAmount = ((float)xpPointForSend) / ((float)(xpLevelForSend * 100));
						hashString = (score + cashForSend + xpLevelForSend + xpPointForSend + MainmenuManager.gameMode).ToString () + WebServices.secretkey + LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture) + MainmenuManager.rentedBikeCoupon;
					}
				}
				if (MainmenuManager.gameMode < GameMode.career) {
				
					GameObject.Find ("TottalScoreText").GetComponent<Text> ().text = score.ToString ();
					GameObject.Find ("BestComboText").GetComponent<Text> ().text = highCombo.ToString ();
					GameObject.Find ("LongestStoppieText").GetComponent<Text> ().text = longStoppie.ToString ();
				}
		}
		// Everything below needs control; after a crash only the speed bar is emptied.
		if (isControllable) {
		
			trickChange = playerAnimator.GetInteger ("TrickNo");
			// Combo sizes 1–9 use sprites 0–8 and record that size; 10 or more reuse sprite 8 and
			// record 8.
			if (trickTree.Count > 0) {
				if (trickTree.Count < 10)
				{
					comboShowUi.sprite = comboImgs [trickTree.Count - 1];
					lastComboNo = trickTree.Count;
				} else {
					comboShowUi.sprite = comboImgs [8];
					lastComboNo = 8;
				}
				comboShowUi.enabled = true;
			} else {
				// When the combo ends its size becomes the pending multiplier if larger, and
				// highCombo keeps the run's best.
				if (lastComboNo > temphighCombo) {
					temphighCombo = lastComboNo;
					lastComboNo = 0;
					if (temphighCombo > highCombo) {
						highCombo = temphighCombo;
					}
				}
				comboShowUi.enabled = false;
			}
			// Wheelie branch: with throttle, it holds the nose-up band (58–120) and lifts the nose
			// otherwise; without throttle, it lowers the nose from 30–60 degrees.
			if (wheeliCanStart) {
				if (MainmenuManager.gameMode == -1 && tutSteps == 3 && bodyZRot>58 && bodyZRot<120)
				{
					tutSteps = 4;
					Invoke ("EnableTutorial", 0.5f);
				}
				// On first entering the band the spin is zeroed once; extra lift is added only
				// while the top-speed light is on, and angular drag 50 holds the angle.
				if (throttleOut > 0) {
					if (bodyZRot > 58 && bodyZRot < 120) {
						if (!firstTimeFromGround) {
							body.angularVelocity = Vector3.zero;
							firstTimeFromGround = true;
						}
						if (speedLight.enabled) {
							body.AddTorque (new Vector3 (
									0,
									0,
									1f * groundedWeightFactor * 120 * Time.deltaTime
								));
						}
						body.angularDrag = 50;
						// While the spark flag is set, a spark count above 2 crashes the bike, and
						// the rear wheel is locked.
						if (SparkController.retunForce) {
							if(SparkController.twelvcounter>2)
								CrashBike();
							rearWheel.freezeRotation = true;
						}

					} else {
						// Lift target: 200 above 300 degrees, 140 - z below 20 (10 → 130), else
						// 200 - z (40 → 160). Scaled by speedCap / (baseup * x speed), so 160 /
						// (65 * 4) ≈ 0.62 at speed 4; no lift at or below speed 2.
						body.angularDrag = 0.05f;
						if (bodyZRot > 300) {
							rotVal = 200;
						} else if (bodyZRot < 20) {
							rotVal = 140 - bodyZRot;
						} else 
							rotVal = 200 - bodyZRot;

						if (rearRB.velocity.x > 2)
							body.AddTorque (new Vector3 (
									0,
									0,
									1f * groundedWeightFactor * rotVal * (speedCap / (baseup * rearRB.velocity.x)) * Time.deltaTime
								));
					}

				} else {
					// Without throttle, from 30 to 60 degrees the spin is cleared, and below 58 a
					// downward torque proportional to z - 30 is added (50 gives -0.5 * 20 * 20 *
					// frame time).
					if (bodyZRot > 30 && bodyZRot < 60) {
						SparkController.twelvcounter = 0;
						body.angularVelocity = Vector3.zero;
						if (bodyZRot > 30 && bodyZRot < 58) {
							body.AddTorque (new Vector3 (
									0,
									0,
									-0.5f * groundedWeightFactor * (bodyZRot-30) * Time.deltaTime
								));
						}
					}
					if (!(bodyZRot > 55 && bodyZRot < 90))
						body.angularDrag = 0.05f;
				}

				// Inside 60–103 degrees a set high-chair flag turns trick 0 into 18 once it is
				// unlocked. Outside that band, trick 8 steps back to 1 (only below 55 or above
				// 103), 13 to 12, and 18 ends the combo.
				if (bodyZRot>60 && bodyZRot<103) {
					if (PlayerAnimatorEventSystem.highChairSet && trickChange == 0 && MainmenuManager.chalengeComplete > 16) {
						PlayerAnimatorEventSystem.highChairSet = false;
						comboNo++;
						if (!trickTree.Contains (18)) {
							trickTree.Add (18);
						}
						playerAnimator.SetInteger ("TrickNo", 18);
					}
				} else if (trickChange == 8 || trickChange == 13 || trickChange == 18) {
					if (trickChange == 8) {
						if (bodyZRot < 55 || bodyZRot > 103) {
							if (!trickTree.Contains (1)) {
								trickTree.Add (1);
							}
							playerAnimator.SetInteger ("TrickNo", 1);
						}
					} else if (trickChange == 13) {
						if (!trickTree.Contains (12)) {
							trickTree.Add (12);
						}
						playerAnimator.SetInteger ("TrickNo", 12);
					} else if (trickChange == 18) {
						trickTree.Clear ();
						if (onPos) {
							playerAnimator.SetInteger ("TrickNo", 0);
						} else {
							playerAnimator.SetInteger ("TrickNo", -1);
						}
					}
				}

				// Logs the TrickNo on every physics step of the wheelie branch, not only on
				// change.
				if (JsonRecorder.recordtStarted) {
					startTime = Time.time - JsonRecorder.staticTime;
					JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
					JsonRecorder.staticTime = Time.time;
				}
			} else if (onStoppie) {
				// A stoppie forces TrickNo 6 unless it is already 6, 10 or 11, or below 1.
				if (trickChange != 6 && trickChange != 10 && trickChange != 11 && trickChange >= 1) {
					
				playerAnimator.SetInteger ("TrickNo", 6);
				trickChange = 6;
			}

				// With the front brake above 1 x velocity: at 295–330 degrees, drag 20 holds the
				// angle and the front spin loses 30%. Otherwise torque pushes toward 330 by z -
				// 330 (345 gives 15), using 30 for 0–60 degrees and never below 0.
				if ((Input.GetButton ("Jump") || frontBreakON) && frontRB.velocity.x > 1f) {
							if (bodyZRot < 330 && bodyZRot > 295) {
								body.angularDrag = 20;

								frontWheel.angularVelocity -= frontWheel.angularVelocity*0.3f;
							} else {
								body.angularDrag = 0.05f;
								if (bodyZRot<60 && bodyZRot>0) {
									stopierotVal = 30;
								} else {
									stopierotVal = bodyZRot - 330;
								}
							if (stopierotVal < 0)
								stopierotVal = 0;
							
								body.AddTorque (new Vector3 (
										0,
										0,
										-1.1f * groundedWeightFactor * stopierotVal *  Time.deltaTime
									));

									frontWheel.angularVelocity = frontWheel.angularVelocity*0.6f;

							}
				} else {
						// Throttle at 260–295 degrees pushes the nose back up while gyro remains;
						// in mode 12 each step spends 0.2 gyro and saves it.
						if (throttleON && gyroValue > 0 && bodyZRot < 295 && bodyZRot > 260) {
							body.AddTorque (new Vector3 (
									0,
									0,
									1f * groundedWeightFactor * 5 * Time.deltaTime
								));
							if (MainmenuManager.gameMode == 12) {
								gyroValue -= 0.2f;
								if (gyroValue < 0)
									gyroValue = 0;
								gyroFill.fillAmount = gyroValue / 100;
								MainmenuManager.gyroValue = (int)gyroValue;
							}
						}

						if (frontRB.velocity.x < 1f) {
							body.angularDrag = 0.05f;

						} else if (bodyZRot < 353 && bodyZRot > 300) {
							body.angularDrag = 0.05f;
							if (frontRB.velocity.x < 1f) {
								frontWheel.freezeRotation = true;
								body.AddTorque (new Vector3 (
										0,
										0,
										-1f * groundedWeightFactor * (300 - bodyZRot) * Time.deltaTime
									));
							}
						} else {
							body.angularVelocity = Vector3.zero;
						}
				}
			
				brake_smoke.SetActive (false);
				burnout_smoke.SetActive (false);
			}

			// Outside the challenge mode the speed bar shows x speed / 30. The tutorial caps speed
			// at 10 once the bar passes 0.29 (about 8.7) and may advance step 2; other modes clamp
			// to speedCap / 10 and light the speed icon only at exactly that cap.
			if (MainmenuManager.gameMode !=GameMode.challenges) {
				if (MainmenuManager.gameMode == -1) {
					speedFill.fillAmount = rearRB.velocity.x / 30f;
					if (speedFill.fillAmount > 0.29f) {
						rearRB.velocity=new Vector3(Mathf.Clamp(rearRB.velocity.x,0,10),rearRB.velocity.y,rearRB.velocity.z);
						if (tutSteps == 2) {
							EnableTutorial ();
						}
					}
				} else {
					rearRB.velocity = new Vector3 (Mathf.Clamp (rearRB.velocity.x, 0, speedCap / 10f), rearRB.velocity.y, rearRB.velocity.z);
					if (rearRB.velocity.x == (speedCap / 10f)) {
						if (!speedLight.enabled) {
							speedLight.enabled = true;
						}

					} else {
						if (speedLight.enabled) {
							speedLight.GetComponent<Image> ().sprite = leds [0];
							speedLight.enabled = false;
						}

					}
					speedFill.fillAmount = rearRB.velocity.x / 30f;
				}
			}
			if (MainmenuManager.gameMode != 11) {
				// Adds the current local x share of mapLength to the seeded offset.
				mapProgress.fillAmount = lastMapProgress + body.transform.localPosition.x / (float)mapLength;
			}

			// Throttle ramps toward speed at speed / 2 per second (full in 2 s) and drops to 0
			// under braking. It then steps: above 90% gives 0.45 * speed (full with front brake),
			// 45–90% full, 20–45% 0.45, 5–20% 0.2, above 0 0.05, lighting 5 to 1 LEDs. With speed
			// 60, a value of 30 gives 60.
			if (throttleON) {
				if (!brake)
					throttleVal = Mathf.MoveTowards (throttleVal, speed, (speed/2) * Time.deltaTime);
				else
					throttleVal =0;
					if (throttleVal > speed * 0.9f) {
						if (frontBreakON || Input.GetButton ("Jump")) {
							throttleOut = speed;
						}  else {
							throttleOut = speed * 0.45f;
						}
						tlights [1].sprite = leds [1];
						tlights [2].sprite = leds [1];
						tlights [3].sprite = leds [1];
						tlights [4].sprite = leds [1];
						tlights [0].sprite = leds [1];
					} else if (throttleVal > speed * 0.45f) {
						throttleOut = speed;
						tlights [0].sprite = leds [1];
						tlights [1].sprite = leds [1];
						tlights [2].sprite = leds [1];
						tlights [3].sprite = leds [1];
						tlights [4].sprite = leds [0];
					} else if (throttleVal > speed * 0.2f) {
						throttleOut = speed * 0.45f;
						tlights [0].sprite = leds [1];
						tlights [1].sprite = leds [1];
						tlights [2].sprite = leds [1];
						tlights [3].sprite = leds [0];
						tlights [4].sprite = leds [0];
					} else if (throttleVal > speed * 0.05f) {
						throttleOut = speed * 0.2f;
						tlights [0].sprite = leds [1];
						tlights [1].sprite = leds [1];
						tlights [2].sprite = leds [0];
						tlights [3].sprite = leds [0];
						tlights [4].sprite = leds [0];
					} else if (throttleVal > 0) {
						throttleOut = speed * 0.05f;
						tlights [0].sprite = leds [1];
						tlights [1].sprite = leds [0];
						tlights [2].sprite = leds [0];
						tlights [3].sprite = leds [0];
						tlights [4].sprite = leds [0];
					} else {
						throttleOut = 0;
						tlights [1].sprite = leds [0];
						tlights [2].sprite = leds [0];
						tlights [3].sprite = leds [0];
						tlights [4].sprite = leds [0];
						tlights [0].sprite = leds [0];
					}
			} else {
				throttleVal = 0;
				throttleOut = 0;
				tlights [1].sprite = leds[0];
				tlights [2].sprite = leds[0];
				tlights [3].sprite = leds[0];
				tlights [4].sprite = leds[0];
				tlights [0].sprite = leds[0];
			}

			// A new TrickNo starts a scoring segment at body x - 1, freezes the current score as
			// the base and sets points per unit from the table; numbers not listed keep the
			// previous rate.
			if (trickChange != -1) {
				if (lastTrick != trickChange) {
					lastTrick = trickChange;
					trickStratPoint = (int)(body.position.x - 1);
					tempStartPoint = trickStratPoint;
					distScore = tempScore;
					switch (trickChange) {
					case 0:
						incScore = 1;
						break;
					case 1:
						incScore = 4;
						break;
					case 2:
						incScore = 5;
						break;
					case 3:
						incScore = 3;
						break;
					case 4:
						incScore = 12;
						break;
					case 5:
						incScore = 15;
						break;
					case 6:
						incScore = 30;
						break;
					case 7:
						incScore = 20;
						break;
					case 8:
						incScore = 25;
						break;
					case 10:
						incScore = 45;
						break;
					case 11:
						incScore = 54;
						break;
					case 12:
						incScore = 13;
						break;
					case 13:
						incScore = 30;
						break;
					case 14:
						incScore = 10;
						break;
					case 16:
						incScore = 27;
						break;
					case 17:
						incScore = 12;
						break;
					case 18:
						incScore = 35;
						break;  
					}
				}
			} else {
				// TrickNo -1 banks the pending trick score, multiplied by the best combo if any,
				// and clears the segment.
				if (temphighCombo > 0) {
					tempScore *= temphighCombo;
					temphighCombo = 0;
				}
				score += (int)tempScore;
				if (MainmenuManager.gameMode == -1 || (MainmenuManager.gameMode >= GameMode.career || MainmenuManager.gameMode == 0) && MainmenuManager.gameMode!=13 && MainmenuManager.gameMode!=12)
					scoreText.text = score.ToString ();
				incScore = 0;
				tempScore = 0;
				distScore = 0;
			}
			
			// Every exact 100 units past tempStartPoint the rate halves and the base is refrozen.
			// Example: rate 4 starting at 99, at x 150 the score is 51 * 4 = 204, and at x 199 it
			// halves to 2 from a new start of 198. The step is missed if a frame skips that
			// integer.
			trickToPoint = (int)body.position.x;
			if ((trickToPoint - tempStartPoint) % 100 == 0 && tempStartPoint != 0) {
				incScore /= 2;
				distScore = tempScore;
				tempStartPoint = trickToPoint - 1;
			}
			tempScore = distScore + (float)(trickToPoint - tempStartPoint) * incScore;

			if (MainmenuManager.gameMode == -1 || (MainmenuManager.gameMode >= GameMode.career || MainmenuManager.gameMode == 0) && MainmenuManager.gameMode!=13 && MainmenuManager.gameMode!=12)
				temScoreText.text = ((int)tempScore).ToString ();
			// Throttle spins the rear wheel with an impulse of -throttleOut / 5 * frame time (60
			// gives 12 * frame time). The first tilt to 10–100 degrees sets onPos and lifts trick
			// -1 to 0.
			if (throttleOut > 0 || accelerate) {
				if (bodyZRot > 10 && bodyZRot < 100 && !onPos) {

					onPos = true;
					if (playerAnimator.GetInteger ("TrickNo") == -1 && playerAnimator.GetInteger ("TrickNo") != 0) {
						playerAnimator.SetInteger ("TrickNo", 0);
						if (JsonRecorder.recordtStarted) {
							startTime = Time.time - JsonRecorder.staticTime;
							JsonRecorder.recordInputList.Add (new recordInput (startTime, playerAnimator.GetInteger ("TrickNo")));
							JsonRecorder.staticTime = Time.time;
						}
					}
				}
				rearWheel.freezeRotation = false;

				rearWheel.AddTorque (new Vector3 (0,
						0, -throttleOut/5 * Time.deltaTime), ForceMode.Impulse
					);
			} 
			// Left arms the wheelie branch unless on a stoppie; right starts a stoppie only when
			// no wheelie is armed, so the two exclude each other.
			if (left ) {

				if (!pullOn) {
					pullOn = true;
				}	

				if (!onStoppie) {
					wheeliCanStart = true;
				} 
			} else if (right) {
				if (!wheeliCanStart) {
					onStoppie = true;
				}
			}
			// Each wheel casts 0.4 units along the body's down axis. Newly hitting a "Ground"
			// collider sets its flag and arms the landing block in Update, and a miss clears the
			// flag.
			if (Physics.Raycast (rearWheel.position, -body.transform.up, out hit, 0.4f)) {
				if (hit.collider.tag == "Ground" && !onGround) {
					onGround = true;
					onetime = false;
				}
			} else {
				if (onGround) {
					onGround = false;
				}
			}
			if (Physics.Raycast (frontWheel.position, -body.transform.up, out hit1, 0.4f)) {
				if (hit1.collider.tag == "Ground" && !frontWheelDown) {
					frontWheelDown = true;
					onetime = false;
				}
			} else {
				if (frontWheelDown) {
					frontWheelDown = false;
				}
			}
		} else {
			speedFill.fillAmount = 0;
		}
    }

	/// <summary>
	/// Hashes the finish string with Md5Sum and posts the longest stoppie in mode 12, or the score
	/// for a career run or a won mode-11 run; nothing is sent before the finish fills hashString.
	/// </summary>
	public void ContinueAfterFinish(){
		if (hashString != string.Empty) {
			if (MainmenuManager.gameMode == 12) {
				hashString = WebServices.Md5Sum (hashString);
				StartCoroutine (ScoreUpdateNew (longStoppie, hashString));
			}
			if (MainmenuManager.gameMode == GameMode.career || (MainmenuManager.gameMode == 11 && MainmenuManager.challengerScore < score)) {
				hashString = WebServices.Md5Sum (hashString);
				StartCoroutine (ScoreUpdate (score, hashString));
			}
		}
	}

	/// <summary>
	/// Posts the score as hand-built JSON in ASCII with the session cookie. On a reply containing
	/// "success" it copies cash, run, coupons, xp and challenge count from the reply with
	/// int.Parse. Continuing the story is allowed on error too.
	/// </summary>
	public IEnumerator ScoreUpdate(int score,string hashString){
		string encoded_string = "{\"rentedbikecoupon\":"+MainmenuManager.rentedBikeCoupon+",\"bikehealth\":"+LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture)+",\"score\":"+score+",\"gamemode\":"+MainmenuManager.gameMode+",\"hashid\":\""+hashString+"\"}";
		byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");

		headers.Add("Cookie", WebServices.cookie);

		WWW www = new WWW (WebURL.score_update,encoded_string_bytes,headers);

		yield return www;

		if (www.error != null) {
			WWWErrorHandler.InternetIssue (www.error);
		} else {
			json_data = JSON.Parse(www.text);
			if (json_data["result"].ToString().Contains("success")) {
				MainmenuManager.cash = int.Parse (json_data["Cash"].Value);
				StoryModeScript.runNo = int.Parse (json_data["Run"].Value);
				MainmenuManager.coupen = int.Parse (json_data["Coupon"].Value);
				MainmenuManager.xpLevel = int.Parse (json_data["ExpLevel"].Value);
				MainmenuManager.xpPoint = int.Parse (json_data["ExpPoint"].Value);
				MainmenuManager.chalengeComplete = int.Parse (json_data["ChallengeCompleted"].Value);
			}
		}
		www.Dispose ();
		MainmenuManager.continueStory = true;
	}

	/// <summary>
	/// Same flow as ScoreUpdate for mode 12, also sending gyro value and record, to the separate
	/// score endpoint.
	/// </summary>
	public IEnumerator ScoreUpdateNew(int longScore, string hashString){
		string encoded_string = "{\"gyrovalue\":"+MainmenuManager.gyroValue+",\"longeststoppie\":"+MainmenuManager.challengeLongestStoppie+",\"rentedbikecoupon\":"+MainmenuManager.rentedBikeCoupon+",\"bikehealth\":"+LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture)+",\"score\":"+longScore+",\"gamemode\":"+MainmenuManager.gameMode+",\"hashid\":\""+hashString+"\"}";
		byte[] encoded_string_bytes = Encoding.ASCII.GetBytes(encoded_string.ToCharArray());

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");

		headers.Add("Cookie", WebServices.cookie);

		WWW www = new WWW (WebURL.scoreupdate_new,encoded_string_bytes,headers);

		yield return www;


		if (www.error != null) {
			WWWErrorHandler.InternetIssue (www.error);
		} else {
				json_data = JSON.Parse(www.text);
				if (json_data["result"].ToString().Contains("success")) {
					MainmenuManager.cash = int.Parse (json_data["Cash"].Value);
					StoryModeScript.runNo = int.Parse (json_data["Run"].Value);
					MainmenuManager.coupen = int.Parse (json_data["Coupon"].Value);
					MainmenuManager.xpLevel = int.Parse (json_data["ExpLevel"].Value);
					MainmenuManager.xpPoint = int.Parse (json_data["ExpPoint"].Value);
					MainmenuManager.chalengeComplete = int.Parse (json_data["ChallengeCompleted"].Value);
				}
		}
		www.Dispose ();
		MainmenuManager.continueStory = true;
	}
}
