/*
 * Stands in for the ad network's SDK (banner and interstitial ads). No ad network can be reached
 * here, so no banner ever loads and each call is only written to the log.
 */
using UnityEngine;

public static class AdService
{
    public static bool BannerLoaded
    {
        get { return false; }
    }

    public static void ShowBanner()
    {
        Debug.Log("Ads: show banner (none loaded)");
    }

    public static void HideBanner()
    {
        Debug.Log("Ads: hide banner");
    }

    public static void ShowInterstitial()
    {
        Debug.Log("Ads: show interstitial (none loaded)");
    }
}
