/*
 * Holds the server endpoint addresses as static strings, each built from one base address plus a
 * path ending in a slash. WebServices posts sign-in requests to signin_url. Static field
 * initializers run in text order, so globalurl is set before the other fields read it.
 */
using UnityEngine;

public class  WebURL : MonoBehaviour {

	static string globalurl = "https://game-server.example/bike_freestyle/";

	public static string signin_url =  globalurl +"signin/";
	public static string buy_bike = globalurl+ "bikebuy/";
	public static string score_update = globalurl + "scoreupdate/";
	public static string bike_update = globalurl + "bikemodification/";
	public static string rider_update = globalurl + "ridermodification/";
	public static string rideSave = globalurl + "saveride/";
	public static string getRide = globalurl + "getride/";
	public static string getRiders = globalurl + "getriders/";
	public static string wipedata = globalurl + "wipedata/";
	public static string priceupdate = globalurl + "priceupdate/";
	public static string adremove = globalurl+"adremove/";
	public static string refillgyro = globalurl + "refillgyro/";
	public static string scoreupdate_new = globalurl + "scoreupdate_new/";




}
