/*
 * Button handlers that clear Motorcycle_Controller.score, then load build index 1, reload the
 * current level, or quit.
 */
using UnityEngine;

public class scenemanger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    public void backbutton()
    {
        Motorcycle_Controller.score = 0;
        Application.LoadLevel(1);
    }
    public void Garage()
    {
        Motorcycle_Controller.score = 0;
        // Garage and Restart set timeScale back to 1 so a paused game does not load frozen;
        // backbutton leaves it unchanged.
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }
    public void Restart()
    {
        Motorcycle_Controller.score = 0;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Quite()
    {
        Motorcycle_Controller.score = 0;
        Application.Quit();
    }
}
