// Plain stand-ins for the ad services (AdMob, the ads mediation handler, Unity Ads, the reward video):
// each logs what it would show; a reward video finishes after a short unscaled wait.
using System;
using UnityEngine;

public class AdmobAd
{
    public enum AdLayout { BotCenter }
    static AdmobAd instance;
    public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }
    public bool bannerShown;
    public void Init(string adUnitId) { }
    public void LoadInterstitialAd() { Debug.Log("AdMob: interstitial shown"); }
    public void LoadBannerAd(Vector2 size, AdLayout layout) { bannerShown = true; Debug.Log("AdMob: banner shown at " + layout); }
    public void DestroyBannerAd() { if (bannerShown) Debug.Log("AdMob: banner removed"); bannerShown = false; }
}

public class AdsHandler : MonoBehaviour
{
    public static AdsHandler Instance;
    public int priority;
    void Awake()
    {
        if (Instance != null) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void change_priority(int num) { priority = num; }
    public void LoadAd() { Debug.Log("Ads: interstitial shown (priority " + priority + ")"); }
}

public static class UnityAdsHelper
{
    public static bool IsReady(string zone) { return true; }
}

public class VideoAdHandler : MonoBehaviour
{
    public static VideoAdHandler instance;
    public float videoSeconds = 1;
    Action finished;
    float left;

    public void ShowAdvertisement(Action onFinished)
    {
        Debug.Log("Video ad playing");
        finished = onFinished;
        left = videoSeconds;
    }

    void Update()
    {
        if (finished == null) return;
        left -= Time.unscaledDeltaTime;
        if (left > 0) return;
        var call = finished;
        finished = null;
        Debug.Log("Video ad finished");
        call();
    }
}

/// <summary>The house-ad and push settings; the server is reached by its name (through http_proxy here).</summary>
public static class vg_interstitial
{
    public static string GAndroidPushNotId = "000000000000";
    public static string houseadslink = "http://ads.example";
    public static string GBundleId = "com.example.carpark";
}
