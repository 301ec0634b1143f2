/*
 * Ends a crash challenge once the bike has stopped after a crash or the finish. It shows the score
 * and, in game mode 13, adds cash and XP locally and builds a hash input. ContinueAfterFinish then
 * hashes that input and posts the score, overwriting the local stats with the server's reply.
 * Update must have built hashString before ContinueAfterFinish is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;
using System.Collections.Generic;
using System;
using System.Globalization;

public class CrashChallengerScript : MonoBehaviour {

	public GameObject CrashChallengeUI;
	public Text scoreText;
	public GameObject mainUi;
	public Text rewardText;


	Transform body;

	private Vector3 Lastpos;
	private string hashString;

	private JSONNode json_data = "{}";

	void Start () {
		body=GameObject.Find ("Body").GetComponent<Transform> ();
	}

	// Update is called once per frame
	void Update () {
		
				// Lastpos is written in FixedUpdate, so equality means the body did not move
				// during the last physics step.
				if (CrashColliders.chalengeOver|| Motorcycle_Controller.crashed) {
						if (Lastpos == body.position) {
								// mainUi is switched off on the first pass, so the result screen
								// and the rewards are applied only once.
								if (mainUi.activeInHierarchy) {
										scoreText.transform.parent.gameObject.SetActive (true);
										mainUi.SetActive (false);
										scoreText.text = CrashColliders.crashPoints.ToString();
										if (MainmenuManager.gameMode == 13) {
												// Stays false until ScoreUpdate finishes, whether
												// the upload succeeds or fails.
												MainmenuManager.continueStory = false;
												// Seven dollars per crash point, for example 20
												// points give $140.
												Motorcycle_Controller.reward = CrashColliders.crashPoints * 7;
												MainmenuManager.cash = MainmenuManager.cash + Motorcycle_Controller.reward;
												rewardText.text = "$" + Motorcycle_Controller.reward;
												int xp_point = CrashColliders.crashPoints;
												// The XP gain uses integer division by the level
												// threshold, e.g. 150 points at level 2 add 150 /
												// 200 = 0.
												int temp = MainmenuManager.xpPoint + xp_point / (MainmenuManager.xpLevel * 100);
												MainmenuManager.xpPoint = temp;
												if (temp >= MainmenuManager.xpLevel * 100) {
														// Raises the level while temp reaches the current
														// threshold; the new level's threshold is subtracted
														// only when the result would not be negative.
														while (temp >= MainmenuManager.xpLevel * 100) {
																MainmenuManager.xpLevel = MainmenuManager.xpLevel + 1;
																if (temp - MainmenuManager.xpLevel * 100 >= 0)
																		MainmenuManager.xpPoint = temp - (MainmenuManager.xpLevel * 100);
																temp = MainmenuManager.xpPoint;
														}
												}
												// The parenthesised ints are added numerically
												// before any string is joined.
												// WebServices.secretkey, the invariant-culture
												// health and the coupon are then appended.
												hashString = (CrashColliders.crashPoints + MainmenuManager.cash + MainmenuManager.xpLevel
														+ MainmenuManager.xpPoint + MainmenuManager.gameMode) + WebServices.secretkey + LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture) + MainmenuManager.rentedBikeCoupon;
										}
								}
						}
				}
	}

	void FixedUpdate(){
		Lastpos = body.position;
	}

	public void ContinueAfterFinish(){
		if (MainmenuManager.gameMode == 13) {
			hashString=WebServices.Md5Sum(hashString);
			StartCoroutine (ScoreUpdate (CrashColliders.crashPoints,hashString));
				}

	}

	public IEnumerator ScoreUpdate(int score,string hashString)
	{
		// The JSON is built by hand; the invariant culture keeps a dot as the decimal separator in
		// bikehealth.
		string encoded_string = "{\"rentedbikecoupon\":"+MainmenuManager.rentedBikeCoupon+",\"bikehealth\":"+ LoderClass.bikeObj.bikeHealth.ToString (CultureInfo.InvariantCulture)+",\"score\":"+score+",\"gamemode\":"+MainmenuManager.gameMode+",\"hashid\":\""+hashString+"\"}";
		byte[] encoded_string_bytes = System.Text.Encoding.ASCII.GetBytes(encoded_string.ToCharArray());

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		headers.Add("Cookie",WebServices.cookie);
		// Supplying a body makes WWW send a POST with the JSON type and session cookie.
		WWW www = new WWW(WebURL.score_update,encoded_string_bytes,headers);
		yield return www;
		if(www.error != null)
		{
			CheckNotification.notiMsg = "Can't connect to server please try again later";
			WWWErrorHandler.InternetIssue(www.error);
		}
		else{
			json_data = JSON.Parse(www.text);
			// On success the server's values replace the local cash, run, coupon, XP and challenge
			// count.
			if(((json_data["result"]).ToString()).Contains("success"))
			{
				MainmenuManager.cash = int.Parse(json_data ["Cash"]);
				StoryModeScript.runNo =int.Parse(json_data ["Run"]);
				MainmenuManager.coupen=int.Parse(json_data ["Coupon"]);
				MainmenuManager.xpLevel =int.Parse(json_data ["ExpLevel"]);
				MainmenuManager.xpPoint=int.Parse(json_data ["ExpPoint"]);
				MainmenuManager.chalengeComplete=int.Parse(json_data ["ChallengeCompleted"]);
			}else{
				CheckNotification.notiMsg = "Can't connect to server";
			}
		}
		www.Dispose ();
		// Runs after both the error and the success path, so the story flow resumes either way.
		MainmenuManager.continueStory=true;
		
	}

}
