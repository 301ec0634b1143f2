/*
 * Records the motion of this object and four part transforms, along with trick events, for about
 * 60 seconds, posts the recording as JSON, and later fetches and replays it. recordButtonPressed
 * samples every speedForrec seconds into the parallel iList and rotation lists; once past the time
 * budget, sendData posts [[events],[samples]]. Playback strips the physics components, then
 * GetJson loads that same layout, drives playRecord at the same interval and chains eventCall
 * through each trick's delay. Both sides share one sample layout: five positions, then five Euler
 * angles, ordered this object, FrontWheel, BackWheel, Backfork, Frontfork.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using SimpleJSON;
using UnityEngine.Networking;

public class JsonRecorder : MonoBehaviour {

	/// <summary>
	/// Nominal recorded seconds: it grows by speedForrec per sample rather than reading the clock,
	/// and recording stops once it passes 60.
	/// </summary>
	private float timeTorecord;
	private int traverseTolist;

	/// <summary>
	/// Seconds between samples. Playback repeats at the same interval, so changing this value
	/// between recording and playback changes the replay speed.
	/// </summary>
	public float speedForrec=0.04f;
	public Transform FrontWheel;
	public Transform BackWheel;
	public Transform Backfork;
	public Transform Frontfork;

	public GameObject ScriptObject;
	public Animator playerAnimator;


	// A new list to store the positions
	private List<Vector3> iList;
	/// <summary>
	/// Euler angles parallel to iList: the k-th entry of each list belongs to the same transform in
	/// the same sample.
	/// </summary>
	private List<Vector3> rotation;
	private List<recordInput> animationRecord;
	/// <summary>
	/// Static event list, cleared by Start and by each new recording; sendData serializes it as the
	/// events array.
	/// </summary>
	public static List<recordInput> recordInputList;

	public static bool recordtStarted = false;
	private List<tranformBikes> gettransformList;
	/// <summary>
	/// Cursor into json_data[1], shared by the GetJson decode loop and playRecord; it must be zero
	/// before playback begins.
	/// </summary>
	int readValue;


	/// <summary>
	/// Parsed download: index 0 holds the trick events, and index 1 holds the flat sample array
	/// with ten vectors per sample.
	/// </summary>
	JSONNode json_data;

	int eventcount = 0;
	int listplay=0;
	int listplay1=0;
	/// <summary>
	/// Index of the next trick in animationRecord that eventCall applies.
	/// </summary>
	int	eventNumber=0;
	float prevRectime;
	float startTime;
	public static float staticTime;

	// Initialize
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		recordtStarted = false;
		iList = new List<Vector3>();
		rotation = new List<Vector3>();
		recordInputList = new List<recordInput>();
		recordInputList.Clear ();
	}




	/// <summary>
	/// Resets all recording state, then samples immediately and every speedForrec seconds until
	/// recordToList stops itself.
	/// </summary>
	public void recordButtonPressed ()
	{
		recordtStarted = true;
		recordInputList.Clear ();
		timeTorecord = 0;
		iList.Clear ();
		rotation.Clear ();
		staticTime = Time.time;
		InvokeRepeating("recordToList", 0f, speedForrec);

	}



	/// <summary>
	/// Appends one sample. With the default 0.04 s step, the counter passes 60 after about 1500
	/// calls. StartCoroutine builds the JSON up to its first yield before this call's sample is
	/// appended, so that final sample stays out of the upload.
	/// </summary>
	private void recordToList()
	{
		timeTorecord += speedForrec;

		if (timeTorecord > 60) {
			CancelInvoke ("recordToList");
			StartCoroutine ("sendData");
		}

		iList.Add(transform.position);
		rotation.Add (transform.eulerAngles);


		iList.Add (FrontWheel.position);
		rotation.Add (FrontWheel.eulerAngles);

		iList.Add (BackWheel.position);
		rotation.Add (BackWheel.eulerAngles);

		iList.Add (Backfork.position);
		rotation.Add (Backfork.eulerAngles);

		iList.Add (Frontfork.position);
		rotation.Add (Frontfork.eulerAngles);
	}




	/// <summary>
	/// The loop writes every sample except the last with trailing commas, and the statement after
	/// it writes the last sample and closes the array. For 3 samples, iList holds 15 vectors: the
	/// loop runs at pos 0 and 5, then the tail writes entries 10 to 14. Events ride along one per
	/// loop pass and stop before the last event.
	/// </summary>
	IEnumerator sendData()
	{
		
		int pos= 0,pos1=0,eventCount=0;
		string listString = "[";
		
		
			string eventString = "[";
			string JsonArray = "[";

				while (pos < iList.Count-5) 
				{
					
					listString += JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," +
					JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + ",";

					if (eventCount < recordInputList.Count-1) 
					{
						eventString += JsonUtility.ToJson (recordInputList [eventCount++]) + ",";
					}

				}

				listString += JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," + JsonUtility.ToJson (iList[pos++]) + "," +
				JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "," + JsonUtility.ToJson (rotation[pos1++]) + "]";

				// With no events, the array closes empty as []. Otherwise the last event is
				// appended at eventCount without a trailing comma, so 3 events give [e0,e1,e2].
				if (recordInputList.Count != 0)
					JsonArray += eventString + JsonUtility.ToJson (recordInputList [eventCount]) +  "],"  + listString + "]";
				else
					JsonArray += eventString + "],"  + listString + "]";

		
				
			Dictionary<string,string> headers = new Dictionary<string,string>();	
			headers.Add("Content-Type", "application/json");
						
			byte[] data_to_send_bytes = System.Text.Encoding.ASCII.GetBytes(JsonArray.ToCharArray());	
			// Supplying body bytes makes WWW send a POST with the JSON content-type header;
			// failures are passed to WWWErrorHandler.
			WWW www = new WWW ("http://192.168.1.10:8081/test/", data_to_send_bytes, headers);
			yield return www;
			if (www.error != null) {
			WWWErrorHandler.InternetIssue (www.error);
			}
		

	}

	void saveData()
	{

		// Create the binary formatter

		BinaryFormatter bf = new BinaryFormatter();
		// Create the memory stream to store the serialized stream in

		MemoryStream ms = new MemoryStream();
		// Serialize the list into the memory stream

		bf.Serialize(ms, gettransformList);
		ms.Dispose ();
	}



	/// <summary>
	/// Physics is removed first so that the rigidbodies and joints do not override the replayed
	/// positions; the download and replay then run asynchronously.
	/// </summary>
	public void Playback()
	{
		DisableAllData ();
		StartCoroutine ("GetJson");

	}

	/// <summary>
	/// On success, rebuilds iList and rotation from json_data[1] ten entries at a time, advancing
	/// readValue. The sample array length must be a multiple of ten.
	/// </summary>
	IEnumerator GetJson()
	{
		string url = "http://192.168.1.10:8081/" ;
		WWW www = new WWW (url);
		float start = Time.time;
		yield return www;
		if (www.error != null)
		{
			WWWErrorHandler.InternetIssue (www.error);
		}
		else 
		{
				iList.Clear ();
				rotation.Clear ();

				animationRecord = new List<recordInput> ();

				json_data = JSON.Parse(www.text); 

				while (readValue < json_data [1].Count) {
					
					iList.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					iList.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					iList.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					iList.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					iList.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));

					rotation.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					rotation.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					rotation.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					rotation.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));
					rotation.Add (JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString()));

				}

				// The replay reads the samples again from the start, one per call, and the trick
				// events in order, each after its recorded delay.
				readValue = 0;
				for (int i = 0; i < json_data [0].Count; i++)
					animationRecord.Add (JsonUtility.FromJson<recordInput> (json_data [0] [i].ToString ()));
				InvokeRepeating ("playRecord", 0f, speedForrec);
				if (animationRecord.Count > 0)
					Invoke ("eventCall", animationRecord [0].time);


		}

	}







	/// <summary>
	/// Sets the animator's TrickNo to the current trick, then schedules the next trick after that
	/// trick's own time, so times act as gaps between tricks. For example, times 1.5 and 2.0 fire
	/// at 1.5 s and 3.5 s after playback starts. The chain ends after the last entry.
	/// </summary>
	void eventCall()
	{
			playerAnimator.SetInteger ("TrickNo", animationRecord[eventNumber].recordFun);
			eventNumber++;

			if (eventNumber < animationRecord.Count) 
				{
					startTime = animationRecord [eventNumber].time;
					Invoke ("eventCall", startTime);
					prevRectime = startTime;
				}
	}



	/// <summary>
	/// Applies one sample per call straight from json_data[1] rather than from iList: ten entries,
	/// positions then Euler angles, in recording order. When the cursor reaches the end, it cancels
	/// its own repetition.
	/// </summary>
	void playRecord()
	{
					if (readValue < json_data [1].Count) 
					{

						transform.position = JsonUtility.FromJson<Vector3> (json_data[1][readValue++].ToString ());
						FrontWheel.position = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						BackWheel.position = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						Backfork.position = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						Frontfork.position = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());


						transform.eulerAngles = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						FrontWheel.eulerAngles = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						BackWheel.eulerAngles = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						Backfork.eulerAngles = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());
						Frontfork.eulerAngles = JsonUtility.FromJson<Vector3> (json_data [1] [readValue++].ToString ());




			}

		else
			CancelInvoke ("playRecord");
	}


	/// <summary>
	/// Destroys the joints and rigidbodies on the five transforms, and the ScriptObject, ending
	/// physics control before replay; Unity removes them at the end of the frame.
	/// </summary>
	public void DisableAllData()
	{
		recordtStarted = false;
		Destroy (this.Frontfork.GetComponent<ConfigurableJoint> ());
		Destroy (this.FrontWheel.GetComponent<ConfigurableJoint> ());
		Destroy (this.BackWheel.GetComponent<ConfigurableJoint> ());
		Destroy (this.Backfork.GetComponent<HingeJoint> ());
		Destroy (this.Frontfork.GetComponent<Rigidbody> ());
		Destroy (this.FrontWheel.GetComponent<Rigidbody> ());
		Destroy (this.BackWheel.GetComponent<Rigidbody> ());
		Destroy (this.GetComponent<Rigidbody> ());
		Destroy (this.Backfork.GetComponent<Rigidbody> ());
		Destroy (ScriptObject);
	}




	string UTF8ByteArrayToString(byte[] characters) {
		
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);

	}

	byte[] StringToUTF8ByteArray(string pXmlString) {

		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;

	}




	/// <summary>
	/// XML path: writes iList to iList.xml on disk, serializes rotation as UTF-8 XML in memory and
	/// posts it as the form field data. The file writer closes only after the request finishes.
	/// </summary>
	IEnumerator serialize()
	{
		XmlSerializer serializer = new XmlSerializer(iList.GetType());
		System.IO.TextWriter tw = new System.IO.StreamWriter("iList.xml");
		serializer.Serialize(tw, iList);




		serializer = new XmlSerializer(rotation.GetType());


		MemoryStream memoryStream = new MemoryStream();
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

		serializer.Serialize(xmlTextWriter, rotation);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;

		string XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());





		Dictionary<string,string> headers = new Dictionary<string,string>();	
		headers.Add("Content-Type", "text/xml");

		WWWForm form = new WWWForm();
		form.AddField ("data", XmlizedString);

		WWW www = new WWW("http://192.168.1.10:8081/test/", form);
		yield return www;
		if (www.error != null)
		{
			WWWErrorHandler.InternetIssue (www.error);
		}


		tw.Close();
	}

	/// <summary>
	/// Reads the response as JSON, takes its data field as XML text and deserializes it into
	/// rotation. DTD processing is prohibited and no resolver is set, so no external definitions
	/// are loaded.
	/// </summary>
	IEnumerator GetXML()
	{
		string url = "http://192.168.1.10:8081/" ;
		WWW www = new WWW (url);
		float start = Time.time;
		yield return www;


		string myXml = www.text;

		rotation.Clear ();

		XmlSerializer serializer = new XmlSerializer(rotation.GetType());
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray((JSON.Parse(www.text)["data"])));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.DtdProcessing = DtdProcessing.Prohibit;
		readerSettings.XmlResolver = null;
		rotation = (List<Vector3>)serializer.Deserialize(XmlReader.Create(memoryStream, readerSettings));

	}
}

/// <summary>
/// One trick event: time is the delay in seconds after the previous trick fires, and recordFun is
/// the value written to TrickNo. It is Serializable so JsonUtility can write and read it.
/// </summary>
[Serializable]
public class recordInput {
	public float time;
	public int recordFun;

	public recordInput (float newTime, int newrecordFun)
	{
		time = newTime;
		recordFun = newrecordFun;
	}


}
