/*
 * Drives a countdown label one step per call and hides itself when it finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {

    public Text countdown;

    /// <summary>
    /// Steps empty → "3" → "2" → "1" → empty; the last step also deactivates the object, and any
    /// other text is left unchanged.
    /// </summary>
    public void NextNumber()
    {
        if (countdown.text == string.Empty)
        {
            countdown.text = "3";
        }
        else if (countdown.text == "3")
        {
            countdown.text = "2";
        }
        else if (countdown.text == "2")
        {
            countdown.text = "1";
        }
        else if (countdown.text == "1")
        {
            countdown.text = string.Empty;
            gameObject.SetActive(false);
        }
    }
}
