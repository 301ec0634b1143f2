/*
 * Shows CheckNotification.notiMsg in a persistent popup: any code sets the static text, and the
 * popup's first child is activated to display it.
 */
using UnityEngine;
using UnityEngine.UI;


public class CheckNotification : MonoBehaviour {

	private Text msgText;

	public static string notiMsg = string.Empty;


	public void Awake()
	{
		DontDestroyOnLoad(this);
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}

	}

	// Use this for initialization
	void Start () {
		msgText = GetComponentInChildren<Text> (true);
	}
	
	// Update is called once per frame
	void Update () {
		// The message is copied only while the panel is hidden, so a visible popup is not
		// rewritten each frame until DisableNoti clears the text.
		if (notiMsg != string.Empty && !transform.GetChild (0).gameObject.activeInHierarchy) {
			msgText.text = notiMsg;
			transform.GetChild (0).gameObject.SetActive (true);

		}
	}
}
