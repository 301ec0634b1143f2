/*
 * Watches what the rider's body collider touches and ends the run. The Finish tag finishes the
 * run, a Checkpoint records its x position, and any other contact counts as a crash. Other scripts
 * can request a finish through the static timerStop and runEnd flags, which Update consumes. After
 * a finish or crash, R or a new touch reloads the level in most modes. Start must run first,
 * because finishFunc uses the UI and parent objects it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BodyTrigger : MonoBehaviour {

	GameObject finishUI;
	bool nextLevel;
	public static bool finish;
	public static int stoppieModeCountr;
	public static bool timerStop=false;
	public static bool runEnd=false;
	Transform RootTrans;

	/// <summary>
	/// X position of the last checkpoint reached. It is only overwritten while the bike has not
	/// crashed.
	/// </summary>
	public static float checkPointFineshed=-92.5f;
	// Use this for initialization
	void Start () {
		finishUI = GameObject.Find("FinishUI");
		finishUI.SetActive (false);
		// In modes 2 and 13 this trigger is switched off, so body contact neither finishes nor
		// crashes the run.
		if (MainmenuManager.gameMode == 2 || MainmenuManager.gameMode == 13) {
			gameObject.SetActive (false);
		}
		finish = false;
		RootTrans = GameObject.Find ("MCParent").transform;
	}

	/// <summary>
	/// Shows the finish UI, hides its sibling MainUI, removes player control and locks the rear
	/// wheel's rotation.
	/// </summary>
	void finishFunc(){
		timerStop = false;
		finish= true;
		finishUI.SetActive(true);
		finishUI.transform.parent.Find ("MainUI").gameObject.SetActive (false);
		Motorcycle_Controller.isControllable = false;
		Motorcycle_Controller mMotorcycle_Controller = RootTrans.GetComponentInChildren<Motorcycle_Controller> ();
		mMotorcycle_Controller.rearWheel.freezeRotation = true;
	}

	void OnTriggerEnter(Collider obj) {

			if (obj.gameObject.tag == "Finish"  && !Motorcycle_Controller.crash) {
			finishFunc ();
		}
		else if(obj.gameObject.tag == "Checkpoint"){
			if (!Motorcycle_Controller.crash) {
				checkPointFineshed=obj.transform.position.x;
			}
		} 
		else if(!Motorcycle_Controller.crash) {
			Motorcycle_Controller.crash = true;
			if (MainmenuManager.gameMode == 12) {
				finishFunc ();
			}
		}
	}

	void Update(){
		// Both flags are cleared before finishing, so each request triggers finishFunc only once.
		if (timerStop || runEnd) {
			timerStop = false;
			runEnd = false;
			finishFunc ();
		}
		#region finishedReload

		if (finish || Motorcycle_Controller.crash) {

			if(Input.GetKeyDown(KeyCode.R) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)){
				if (MainmenuManager.gameMode == 1 || MainmenuManager.gameMode == 12	) {
					print ("stoppieModeCountr"+stoppieModeCountr);	
					stoppieModeCountr++;
					if (stoppieModeCountr >= 1) {
						finishFunc ();
					}
				}

				if (finish) {
					StartCoroutine (delayFunc ());
				}
				else if(MainmenuManager.gameMode!=13 && MainmenuManager.gameMode != 2){
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
		#endregion
	}

	IEnumerator delayFunc(){
		yield return new WaitForSeconds (3f);
	}

}
