/*
 * Keeps one persistent SDK object. It loads the banner, interstitial and house-ad switches from
 * PlayerPrefs, starts purchases and rewarded videos, and calls back the ZallalinComponent that
 * made the request once they finish. Instance creates the object on first use, and a duplicate
 * destroys itself in Awake. FreashZallalinComponents pushes switch changes to live components, and
 * a hidden corner-tap gesture turns on an on-screen debug box.
 */
using UnityEngine;

/// <summary>
/// SDK_I os.
/// </summary>
public class ZallalinSDK : MonoBehaviour
{
    private string InterstitialAdID = "ca-app-pub-0000000000000000/0000000000";//全屏广告ID

    private static ZallalinSDK instance;

    /// <summary>
    /// The component waiting for the next purchase or video result. Both flows share this field, so
    /// starting one replaces the target of any request still pending.
    /// </summary>
    private ZallalinComponent messTarget;
    private string messInfo;
    private static bool _instanceFound;
    public bool isAdmobBannerOpen = true;
    public bool isAdmobInterstitialOpen = true;
    public bool isHouseadOpen = true;
    private string info = string.Empty;



    #region MonoEvent

    void Awake()
    {
        // The first instance to wake keeps the slot and survives scene loads. Later copies,
        // including those in newly loaded scenes, are destroyed at once before any setup runs.
        if (instance != null)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            InitAd();
            InitGoogleAnalytics();
            InitBill();
            CheckRequireItems();
            

        }
    }

    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Screen coordinates start at the bottom-left, so this counts presses inside the 100-pixel
        // corner there. Any press outside it resets the count, and the 31st press in a row turns
        // on the debug box.
        if (Input.GetMouseButtonDown(0))
        {
            if (Input.mousePosition.x < 100)
            {
                if (Input.mousePosition.y < 100)
                {
                    showDebugTime++;
                    if (showDebugTime > 30)
                    {
                        showDebug = true;
                    }
                }
                else
                {
                    showDebugTime = 0;
                }
            }
            else
            {
                showDebugTime = 0;
            }
        }

    }

   
    private void OnFocusChanged(bool focus)
    {

    }


    #endregion

    #region System

    /// <summary>
    /// Inits the google analytics!
    /// </summary>
    private void InitGoogleAnalytics()
    {

    }
    #endregion

    #region Bill

    private void InitBill()
    {

    }
    /// <summary>
    /// The target is stored before the purchase starts, so OnBuy knows which component to notify.
    /// </summary>
    public void BillItem(ZallalinComponent target, string id)
    {
        messTarget = target;
        Unibiller.initiatePurchase(id, string.Empty);

    }

    public void OnBuy()
    {
        // The target is notified only if it is still among the active ZallalinComponent objects,
        // so a destroyed or deactivated target gets no callback.
        ZallalinComponent[] myComponents = FindObjectsOfType<ZallalinComponent>();
        foreach (ZallalinComponent soundItem in myComponents)
        {
            if ((soundItem == messTarget) )
            {
                messTarget.BuySucceeded();
            }
        }
    }

    #endregion

    #region UnityVideoAd 奖励视频
    public static float preTimeScale=1;
    public	bool IsDefaultUnityVideoAdReady()
    {
        // Creating the handler first ensures no query runs without it; the zone name selects which
        // placement is checked.
        InitUnityVideoAd();
        return UnityAdsHelper.IsReady("defaultZone");
    }

    public	bool IsRewardUnityVideoAdReady()
    {
        InitUnityVideoAd();
        return UnityAdsHelper.IsReady("rewardedVideoZone");
    }

    public void WatchRewardUnityVideoAd(ZallalinComponent target)
    {
        messTarget = target;
        InitUnityVideoAd();
        // The completion callback is WatchRewardUnityVideoAdComplete, which notifies the stored
        // target in the same way OnBuy does.
        VideoAdHandler.instance.ShowAdvertisement(WatchRewardUnityVideoAdComplete);
    }

    private void InitUnityVideoAd()
    {
        // The handler is built only once, kept across scenes and placed under the SDK object; a
        // failure during creation is logged instead of thrown.
        if (VideoAdHandler.instance == null)
        {
            try
            {
                VideoAdHandler.instance=(new GameObject("VideoAdHandler")).AddComponent<VideoAdHandler>();
                DontDestroyOnLoad(VideoAdHandler.instance.gameObject);
                VideoAdHandler.instance.transform.parent=this.transform;
            }catch
			{
				Debug.Log("InitUnityVideoAd : Error");
			}
	
	   }
    }

    public void WatchRewardUnityVideoAdComplete()
    {
        ZallalinComponent[] myComponents = (ZallalinComponent[])FindObjectsOfType(typeof(ZallalinComponent));

        foreach (ZallalinComponent soundItem in myComponents)
        {
            if (soundItem == messTarget)
            {
                messTarget.OnUnityVideoAdCompleted();

            }
        }
    }

    public void CheckRequireItems()
    {

        // The Unibill prefab is loaded from Resources only when billing is not yet initialised and
        // no UnibillDemo exists in the scene.
        if (Unibiller.Initialised == false && FindObjectOfType<UnibillDemo>() == null)
        {

            var obj = Instantiate(Resources.Load("Unibill"));

        }

    }


    /// <summary>
    /// admob code
    /// </summary>
    /// <param name="num"></param>
    public void change_priority(int num)
    {
        try
        {
            // A missing handler is reported as an error, and any exception from the call is logged
            // with the current time instead of propagating.
            if (AdsHandler.Instance == null)
            {
                Debug.LogError("Ads Handler is Null!");
            }
            else
            {
                AdsHandler.Instance.change_priority(num);
                Debug.Log("change_priority to :" + num);
            }
        }
        catch
        {
            Debug.Log("change_priority Exception" + Time.time);
        }
    }


    private void InitAd()
    {
        // Each switch is stored as an int with 1 as the default, so only a stored 0 turns it off.
        if (PlayerPrefs.GetInt("IsZallalinSDKBannerOpen", 1) == 0)
        {
            isAdmobBannerOpen = false;
        }

        if (PlayerPrefs.GetInt("IsZallalinSDKInterstitialOpen", 1) == 0)
        {
            isAdmobInterstitialOpen = false;
        }
        if (PlayerPrefs.GetInt("IsZallalinSDKHouseAdOpen", 1) == 0)
        {
            isHouseadOpen = false;
        }


    }
    #endregion

    #region AdEventListener

    void OnReceiveAdInterstitial()
    {
    }
    void OnFailedToReceiveAdInterstitial(string err)
    {
    }
    void OnDismissScreenInterstitial()
    {
    }
    #endregion


    //Interstitial Ads!
    private bool isloadInterstitialSucceed = false;
    private int showDebugTime = 0;
    private bool showDebug = false;
    void OnGUI()
    {
        if (showDebug)
            GUI.TextArea(new Rect(10, 10, 200, 200), info + "-isload" + isloadInterstitialSucceed.ToString());
    }


    /// <summary>
    /// Closes the ad mobe banner all the time.
    /// </summary>
    public void CloseAdMobeBannerAllTheTime()
    {
        // The choice is saved for later launches, but components already on screen keep their
        // state until FreashZallalinComponents runs.
        PlayerPrefs.SetInt("IsZallalinSDKBannerOpen", 0);
        isAdmobBannerOpen = false;
    }

    /// <summary>
    /// Opens the ad mobe banner all the time.
    /// </summary>
    public void OpenAdMobeBannerAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKBannerOpen", 1);
        isAdmobBannerOpen = true;
    }


    /// <summary>
    /// Closes the ad mobe interstitial all the time.
    /// </summary>
    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 0);
        isAdmobInterstitialOpen = false;
    }

    /// <summary>
    /// Opens the ad mobe interstitial all the time.
    /// </summary>
    public void OpenAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKInterstitialOpen", 1);
        isAdmobInterstitialOpen = true;
    }


    /// <summary>
    /// 关闭房间广告
    /// </summary>
    public void CloseHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 0);
        isHouseadOpen = false;
    }
    /// <summary>
    /// 打开房间广告
    /// </summary>
    public void OpenHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt("IsZallalinSDKHouseAdOpen", 1);
        isHouseadOpen = true;
    }


    /// <summary>
    /// Freashs the zallalin components.
    /// </summary>
    public void FreashZallalinComponents()
    {
        // Calls FreashData on every active ZallalinComponent, so banner and house-ad objects
        // follow the current switches.
        ZallalinComponent[] myComponents = FindObjectsOfType<ZallalinComponent>();
        foreach (ZallalinComponent soundItem in myComponents)
        {
            soundItem.FreashData();
        }
    }
    /// <summary>
    /// Shows the interstisial admob.
    /// </summary>
    public void ShowInterstisialAdmob(string id)
    {
        Debug.Log("ShowInterstisialAdmob : "+isAdmobInterstitialOpen+"--> Time :"+Time.time);
        // Does nothing when interstitials are switched off; errors from the ads handler are logged
        // rather than thrown.
        if (isAdmobInterstitialOpen)
        {
			try
			{
            if (AdsHandler.Instance != null)
            {
                AdsHandler.Instance.LoadAd();
            }
				
			}
			catch
			{
            Debug.Log("Show Interstisial Error");
			}
        }
    }


    public static ZallalinSDK Instance()
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, and Awake already stores this instance; the lookup
            // below returns the same component.
            GameObject go = new GameObject();
            go.AddComponent<ZallalinSDK>();
            instance = go.GetComponent<ZallalinSDK>();
            instance.name = ("ZallalinSDK");
            return instance;
        }else
        return instance;

    }
    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log(" On Application Pause : "+pauseStatus+" -->PreTimeScale :"+preTimeScale+" --> Now Time Scale:"+Time.timeScale);
		if (pauseStatus)
        {
            // The pre-pause time scale is recorded only once the scene has run for more than three
            // seconds, so earlier pauses leave the stored value unchanged. Resuming schedules
            // ReSetTimeScale half a second later.
            if (Time.timeSinceLevelLoad > 3)
			{
				preTimeScale = Time.timeScale;

			}
        }
        else
        {
            Invoke("ReSetTimeScale", 0.5f);
        }
    }

    public void ReSetTimeScale()
    {
    }
}
