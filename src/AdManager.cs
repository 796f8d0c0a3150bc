/*
 * Initializes Unity Ads when the scene starts and shows an ad on request, but only once one is
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
	}

    public void ShowAd()
    {
        if(Advertisement.isReady())
        {
            Advertisement.Show();
        }
    }
}
