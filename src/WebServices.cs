/*
 * Signs the device in to the game server, retrying until a reply arrives. It then copies the
 * player's saved progress into static fields of other classes and opens the Mainmenu scene. Awake
 * starts the Login coroutine only while login_status is false, so a successful login is not
 * repeated. The session cookie is kept in the static cookie field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.Text;
using SimpleJSON;
/// <summary>
/// Server sign-in web call
/// </summary>

public class WebServices : MonoBehaviour {

	public static string secretkey= "YOUR_SECRET_KEY";
	public static string cookie = "";
	JSONNode json_data;
	public static bool login_status=false;
	public GameObject loading;

	void Awake () {

		if (login_status == false) {
			StartCoroutine ("Login");

		}
	}


	IEnumerator Login () {

		WWWForm form = new WWWForm ();
		form.AddField ("Content-Type", "application/json");
		form.AddField ("deviceid", SystemInfo.deviceUniqueIdentifier);
		form.AddField ("platform", "" + Application.platform);
		// The counter is sent with each login and raised by one after every successful result.
		form.AddField ("checker", PlayerPrefs.GetInt ("checker", 0));
		string checkerr = SystemInfo.deviceUniqueIdentifier + secretkey;
		// The hash is the MD5 hex of the device id followed by secretkey.
		form.AddField ("hashId",Md5Sum(checkerr));

		WWW www = new WWW (WebURL.signin_url, form);


		yield return www;

		// On any network error, Login waits 2 s for one specific error text and 1 s otherwise,
		// then starts a fresh Login coroutine by name.
		if (www.error != null) {
		
			if (www.error == "Could not resolve host: game-server.example") {
				yield return new WaitForSeconds (2f);

				StartCoroutine ("Login");
			}
			else{
				yield return new WaitForSeconds (1f);
				StartCoroutine ("Login");
			}

		} else {

			json_data = JSON.Parse (www.text);

			if (json_data ["result"].ToString().Contains("success")) {
				PlayerPrefs.SetInt ("checker", PlayerPrefs.GetInt ("checker") + 1);
				if( www.responseHeaders.ContainsKey("SET-COOKIE")){
					// The cookie kept is the text before the first ';'. For example, "sid=abc;
					// Path=/" gives "sid=abc".
					var kAPIHeaders = www.responseHeaders["SET-COOKIE"].Split( ';' );
					if( kAPIHeaders.Length > 0 ){
						JSONNode serverMessage = json_data["ServerMessage"];
						int messageLenght= 2;

						// ServerMessage is read as [type, edit, text]. Types 1000, 1002 and 0
						// accept the login, 1004 rejects it and shows the text, and other types
						// leave login_status unchanged.
						int ServerMessageType = serverMessage[0].AsInt;
						int ServerMessageEdit = serverMessage[1].AsInt;
						switch(ServerMessageType){
						case 1000:
						case 1002:
						case 0:
							cookie = kAPIHeaders [0];
							// Text is shown only for type 1002 when the second element is not 2.
							if(ServerMessageType==1002 && ServerMessageEdit!=messageLenght){
								string serverStr = serverMessage[2];
								SHOWSERVERMESSAGE(serverStr);
							}
							// int.Parse throws on non-numeric text, which ends the coroutine
							// before login_status is set.
							MainmenuManager.xpLevel = int.Parse(json_data ["ExpLevel"]);
							MainmenuManager.xpPoint = int.Parse(json_data ["ExpPoint"]);
							StoryModeScript.runNo = int.Parse(json_data ["Run"]);
							MainmenuManager.chalengeComplete = int.Parse(json_data ["ChallengeCompleted"]);
							MainmenuManager.chalengerNumber = int.Parse(json_data ["ChallengerNo"]);
							MainmenuManager.cash = int.Parse(json_data ["Cash"]);
							MainmenuManager.coupen = int.Parse(json_data ["Coupon"]);
							MainmenuManager.outfitNum = int.Parse(json_data ["OutFitNum"]);
							MainmenuManager.helmetNum = int.Parse(json_data ["HelmetNo"]);
							MainmenuManager.ffAttachNum = int.Parse(json_data ["FFAttachNo"]);
							MainmenuManager.motoAttachNum = int.Parse(json_data ["MotorAttachNo"]);
							StoryModeScript.unlockListCount = int.Parse(json_data ["UnlockedItems"]);
							MainmenuManager.challengeLongestStoppie = int.Parse(json_data ["LongestStoppie"]);
							MainmenuManager.gyroValue = int.Parse(json_data ["GyroValue"]);
							MainmenuManager.adRemoved = int.Parse(json_data ["AdsRemove"]);

							if (json_data ["BikeDetails"] != null) {
								// Entries are appended to the existing list.
								for (int i = 0; i < json_data ["BikeDetails"].Count; i++) {
									MainmenuManager.bikePurchaseList.Add (JsonUtility.FromJson<BikeObject> (json_data ["BikeDetails"] [i].ToString ()));
								}
							}
							MainmenuManager.storyModeBike = PlayerPrefs.GetInt ("storyModeBike", 0);
							if (MainmenuManager.storyModeBike < 0) {
								MainmenuManager.storyModeBike = 0;
							}
							// Clamps the saved story bike index into the purchased list. For
							// example, a saved 5 with three bikes becomes 2 and is stored back.
							if (MainmenuManager.bikePurchaseList.Count > 0) {
								if (MainmenuManager.bikePurchaseList.Count - 1 < MainmenuManager.storyModeBike) {
									MainmenuManager.storyModeBike = MainmenuManager.bikePurchaseList.Count - 1;
									PlayerPrefs.SetInt ("storyModeBike", MainmenuManager.storyModeBike);
								}
							}

							login_status=true;
							break;
						case 1004:
							login_status=false;
							string serverStr1 = serverMessage[2];
							SHOWSERVERMESSAGE(serverStr1);
							break;
						default:


							break;
						}

						// Runs for every message type once the result succeeded and a cookie
						// header arrived.
						if (SceneManager.GetActiveScene ().name != "Mainmenu")
							SceneManager.LoadScene ("Mainmenu");
					}
				}
			}
		}
	}

	void SHOWSERVERMESSAGE(string msg ){
		CheckNotification.notiMsg =msg;
	}

	/// <summary>
	/// Hashes the UTF-8 bytes with MD5 and writes each of the 16 bytes as two lowercase hex digits,
	/// so 0x0a becomes "0a". The result is always 32 characters.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Convert the hash bytes to a string (base 16)
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}
}
