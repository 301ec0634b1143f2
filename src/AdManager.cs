/*
 * Keeps a single AdManager alive across scene loads and shows a Unity Ads video once the shared
 * counter refreshAdCount reaches 3, unless MainmenuManager.adRemoved is 1; showing an ad resets
 * the counter to 0.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour {

    public static int refreshAdCount;

    public void Awake()
    {
        DontDestroyOnLoad(this);

        // The first instance found no duplicate when it woke, so only a later copy from a reloaded
        // scene sees more than one and destroys itself.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    public void ShowAd()
    {
        if (MainmenuManager.adRemoved != 1)
        {
            if (Advertisement.IsReady())
            {
                refreshAdCount = 0;
                Advertisement.Show();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // If no ad is ready the counter stays at 3, so this check retries every frame until one
        // can be shown.
        if (refreshAdCount == 3 && MainmenuManager.adRemoved != 1)
        {
            ShowAd();
        }
	}
}
