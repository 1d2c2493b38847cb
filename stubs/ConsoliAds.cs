// Stand-in for the ConsoliAds ad plug-in, not its code: it shows no ad and never grants a
// reward; each call prints one line naming the ad asked for.
using UnityEngine;

namespace ConsoliDLL
{
}

public class ConsoliAds : MonoBehaviour
{
    static ConsoliAds instance;

    // made when first asked for, so every scene has it
    public static ConsoliAds Instance
    {
        get
        {
            if (!instance)
                instance = new GameObject("ConsoliAds").AddComponent<ConsoliAds>();
            return instance;
        }
    }

    public void ShowInterstitial(int sceneIndex)
    {
        print("Ad asked for: interstitial " + sceneIndex);
    }

    public void HideBanner()
    {
        print("Ad asked for: hide banner");
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        print("Ad asked for: rewarded video " + sceneIndex);
    }
}
