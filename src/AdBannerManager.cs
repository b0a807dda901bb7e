/*
 * Lazily created singleton that is the game's bridge to the ad network: a banner at the bottom of
 * the screen from the first splash screen on, and a full-screen ad after a won, lost or restarted
 * stage. Once UserManager.AdDisabled is set (bought with packs 3-6) no ad shows. WillDisplayAD
 * tells the layouts to make room for the banner.
 */
using UnityEngine;

public class AdBannerManager {
    static AdBannerManager _instance;

    public static AdBannerManager GetInstance() {
        if (_instance == null) {
            _instance = new AdBannerManager();
        }
        return _instance;
    }

    public static bool WillDisplayAD() {
        return !UserManager.GetInstance().AdDisabled && AdService.BannerLoaded;
    }

    public void NotifySplashViewShowed() {
        InitAdsBanner();
    }

    public void InitAdsBanner() {
        if (!UserManager.GetInstance().AdDisabled) {
            AdService.ShowBanner();
        }
    }

    public void ShowInterstitialAD() {
        if (!UserManager.GetInstance().AdDisabled) {
            AdService.ShowInterstitial();
        }
    }

    public void DisableAd() {
        AdService.HideBanner();
    }
}
