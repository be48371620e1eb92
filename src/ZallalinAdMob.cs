/*
 * Shows an AdMob banner or interstitial each time the object is enabled. It shows only if a random
 * chance roll and a per-ID show counter in PlayerPrefs allow it, and only while the matching
 * ZallalinSDK switch is on. It records whether it loaded a banner, so OnDestroy and FreashData
 * remove only that banner. FreashData re-applies the banner switch after it changes.
 */
using UnityEngine;

/// <summary>
/// Admob ads.
/// </summary>
public class ZallalinAdMob : ZallalinComponent
{

    #region Value

    public	 enum AdType
    {
        Banner,
        Interstitial

    };

    /// <summary>
    /// the ad mob identifier.
    /// </summary>
    public string AdMobId = "ca-app-pub-0000000000000000/0000000000";
    
    /// <summary>
    /// 广告类型 Banner/Interstitial
    /// </summary>
    public AdType adType = AdType.Interstitial;
    /// <summary>
    /// Banner显示在哪个位置
    /// </summary>
    public TextAnchor bannerType = TextAnchor.UpperCenter;
   
    /// <summary>
    /// A roll above this value skips the ad without touching the counter; at 1 the roll never
    /// exceeds it.
    /// </summary>
    [Header("按概率出现:")]
    /// <summary>
    /// 概率显示0.0 - 1.0f 
    /// </summary>
    public float showChangce = 1f;
    /// <summary>
    /// Each entry is how many enables are skipped before one is shown; the last entry repeats from
    /// then on.
    /// </summary>
    [Header("按次数率出现:")]

    /// <summary>
    /// 按显示次数概率显示
    /// </summary>
    public int[] showCount;
    [Header("数据保存的key:")]

    /// <summary>
    /// 保存的key
    /// </summary>
    public string saveKey = "Ad";

    #endregion



    #region UnityEvent

    void OnEnable()
    {
        AdmobAd.Instance().Init(AdMobId);
			

        if (Random.Range(0f, 1f) > showChangce)
        {
            return;
        }
        // With showCount {2, 3}: enables 1 and 2 raise the counter to 2 and return. Enable 3
        // resets the counter, moves the index to 1 and shows the ad. The next three enables are
        // skipped before the fourth shows, and the index stays at 1 after that.
        if (showCount.Length > 0)
        {
            int timse = PlayerPrefs.GetInt(AdMobId + saveKey + "Timse", 0);
            int index = PlayerPrefs.GetInt(AdMobId + saveKey + "Index", 0);
            if (timse >= showCount[index])
            {
                PlayerPrefs.SetInt(AdMobId + saveKey + "Timse", 0);
                if (showCount.Length > index + 1)
                {
                    PlayerPrefs.SetInt(AdMobId + saveKey + "Index", index + 1);
                }

            }
            else
            {
                timse++;
                PlayerPrefs.SetInt(AdMobId + saveKey + "Timse", timse);
                return;
            }
        }
        Debug.Log("ShowAd");
        if (adType == AdType.Interstitial && ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            AdmobAd.Instance().LoadInterstitialAd();
        }
        if (adType == AdType.Banner && ZallalinSDK.Instance().isAdmobBannerOpen)
        {
            Debug.Log("show");
            isbanneron = true;
            AdmobAd.Instance().LoadBannerAd(new Vector2(300, 250), AdmobAd.AdLayout.BotCenter);  
       }

    }
    private bool isbanneron;
    void OnDestroy()
    {
        if (isbanneron)
            AdmobAd.Instance().DestroyBannerAd ();
        isbanneron = false;
    }

    // Update is called once per frame
    void Update()
    {

    }


    #endregion

    public override void FreashData()
    {
         
        if (adType == AdType.Banner)
        {
            if (ZallalinSDK.Instance().isAdmobBannerOpen)
            {
                if (!isbanneron)
                {
                    isbanneron = true;
                     AdmobAd.Instance().LoadBannerAd(new Vector2(300, 250),AdmobAd.AdLayout.BotCenter);  
                }	
            }
            else
            {
                
                AdmobAd.Instance().DestroyBannerAd ();
                isbanneron = false;
            }
        }
    }

}
