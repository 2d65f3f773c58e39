// Stand-in for the ad plugin's PluginManager: there is no ad network here, so no interstitial or
// rewarded video is shown and no reward is ever granted; each call says so in the log.
using UnityEngine;

public class PluginManager : MonoBehaviour
{
    public static PluginManager instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads: no ad network, interstitial not shown");
    }

    public void ShowRewardBasedVideo()
    {
        Debug.Log("Ads: no ad network, rewarded video not shown, no reward");
    }
}
