/*
 * Runs the vehicle garage screen. Start loads every "Car" record from the game data dictionary,
 * instantiates one preview per car under busSpace and selects the user's current car. FreashPage
 * then redraws the page for cars[nowCar]. Paint, wheel and board picks arrive as
 * NotificationCenter messages; the handlers store the choice on the car and post
 * FreashPartyBusSurface. Soft-currency purchases go through InfoWindowsCtrl confirmations, which
 * name callbacks such as "UpgradeYes", "BuyCarYes" and "GoShop". Real-money purchases go through
 * the SDK, whose BuySucceeded either unlocks the car or maxes its level. Swipes and the arrow
 * buttons page between cars.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using ExtensityMethodLibrary;
using GameDataEditor;

public class Garage : ZallalinComponent
{
    /// <summary>
    /// Indexes both cars and carShows; OnLeft and OnRight keep it within 0 to Count−1.
    /// </summary>
    public int nowCar = 0;
    public Transform busSpace;
    public Transform ccamera;
    public GameObject rightButton;
    public GameObject leftButton;
    public Text carNeedMoney;
    public ItemListCtrl paints;
    public ItemListCtrl wheels;
    public ItemListCtrl borads;
    public ImageSlot speedImageSlot;
    public ImageSlot handingImageSlot;
    public Image speedImage;
    public Image handleImage;
    public Image fullspeed;
    public Image fullhandle;


    public Text upDateNeedMoney;
    public Text fullDateNeedMoney;
    /// <summary>
    /// Records whether the CarLock tween is showing, so FreashPage only shows or hides it when the
    /// lock state changes.
    /// </summary>
    bool isnowPageLock = false;
    /// <summary>
    /// Parallel to carShows: entry i of each belongs to the same car.
    /// </summary>
    public List<GDECarData> cars = new List<GDECarData>();
    public List<GameObject> carShows = new List<GameObject>();
    public GameObject daily;
    public float maxSpeedValue = 70;
    public float maxHandingValue = 60;
    public Text nowCarIndex_text;
    public RewardWatchAdButton upgradeReward;
    string buyType = string.Empty;
    /// <summary>
    /// Set in Awake to the most recently awakened Garage.
    /// </summary>
    public static Garage instanse = null;
    private void Awake()
    {
        instanse = this;
    }

    /// <summary>
    ///  Initialize
    /// </summary>
    void Start()
    {
        List<string> keys = Main.Sington().GetKeysBySchema("Car");

        // Records are added in the order of the returned keys, which fixes the page order.
        for (int i = 0; i < keys.Count; i++)
        {
            GameDataEditor.GDECarData cardata;
            GameDataEditor.DictionaryExtensions.TryGetCustom<string, object, GDECarData>(GameDataEditor.GDEDataManager.DataDictionary, keys[i], out cardata);
            this.cars.Add(cardata);
        }

        for (int i = 0; i < cars.Count; i++)
        {
            GameObject go = (GameObject)Instantiate(                    
            (GameObject)Resources.Load ("ShowBus/" + cars [i].toshow));
			// Passing false keeps the prefab's local transform under busSpace.
			go.transform.SetParent (busSpace, false);
            carShows.Add(go);
            // If no key matches the user's current car, nowCar stays 0.
            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }
        }

        FreashPage();

        this.PaintClick();
        // Registers for the three notification names that the methods of the same name below
        // handle.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        if (DailyBonusCtrl.IsGot() == false)
        {
            daily.SetActive(true);
        }

        if(upgradeReward != null)
        {           
            // A finished rewarded ad maxes the car just as a bought full upgrade does.
            upgradeReward.finishWatchAdAction = SuccessFullyUpgradeCars;
            upgradeReward.availableActionButton = OnClickWatchVideo;         
        }
    }

    /// <summary>
    /// 进入场景
    /// </summary>
    public void Play()
    {
        // The chosen car's key is saved to user data before the scene changes.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        ChangeScene.StartChange("LevelSelect", 2.0f);
    }

    /// <summary>
    /// 颜色切换
    /// </summary>
    void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender is cast to ItemBuyButton and its data becomes the car's paint.
        GetNowCar().nowpaint = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");

        MasterAudio.PlaySound("Paint");
    }

    void ChangeWheel(NotificationCenter.Notification note)
    {
        GetNowCar().nowwheel = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    /// <summary>
    /// Stores nothing on the car; it only posts the surface refresh and plays the sound.
    /// </summary>
    void ChangeBoard(NotificationCenter.Notification note)
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    public GDECarData GetNowCar()
    {
        return this.cars[this.nowCar];
    }

    public void OnBack()
    {
        ChangeScene.StartChange("SceneSelect", 2.0f);
    }

    int curPage = 1;
    /// <summary>
    /// 刷新UI
    /// </summary>
    void FreashPage()
    {
		// Shown 1-based.
		this.nowCarIndex_text.text = ""+(this.nowCar+1);
        if (nowCar == 0)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }

        if (nowCar == cars.Count - 1)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }

        for (int i = 0; i < carShows.Count; i++)
        {
            carShows[i].gameObject.SetActive(false);
        }

        carShows[nowCar].gameObject.SetActive(true);

        if (cars[nowCar].isunlcok)
        {
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
        }
        else
        {
            if (isnowPageLock == false)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
        }

        paints.CreatList(cars[nowCar].paint_list);
        wheels.CreatList(cars[nowCar].wheel_list);
        borads.CreatList(cars[nowCar].borad_list);

        upDateNeedMoney.text = "" + cars[nowCar].upDateMoney;
        fullDateNeedMoney.text = "$0.99";

        // Level 5 is the top level, so the upgrade button is hidden from 5 up.
        if(cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeButton");
        }
        else
        {
            UITween.ShowTween("UpgradeButton");
        }
      

        //
        float speedValue = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
        float fullSpeedValue = cars[nowCar].speed + 5*cars[nowCar].speedAdd;

        float handValue = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
        float fullHandValue = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;

        fullspeed.GetComponent<Image>().fillAmount = fullSpeedValue / 100;
        fullhandle.GetComponent<Image>().fillAmount = fullHandValue / 100;
        speedImage.fillAmount = speedValue / 100;
        handleImage.fillAmount = handValue / 100;

        carNeedMoney.text = "" + cars[nowCar].money;

        // Looks up the price text by object name on every refresh.
        GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text = "$" + GetNowCar().buycarneedrealmoney;
    }

    public void OnFullUpdate()
    {
        Debug.Log(GetNowCar().fullUpdatekey);
        buyType = "FullUpdate";
        // A successful purchase comes back through BuySucceeded.
        ZallalinSDK.Instance().BillItem(this, GetNowCar().fullUpdatekey);
    }

    public void OnClickUpdate()
    {
        // The confirm dialog names UpgradeYes as its accept action on this object.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna upgrade this vehicle?", "UpgradeYes",false,string.Empty, false,0,string.Empty);
    }

    /// <summary>
    /// With enough money, the cost is deducted and the level rises by one, e.g. 1000 cash and a
    /// cost of 300 leave 700. Otherwise the player is offered the shop.
    /// </summary>
    void UpgradeYes()
    {
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
            cars[nowCar].nowLevel += 1;
            FreashPage();

            MasterAudio.PlaySound("upgrade");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop",false,string.Empty, false,0,string.Empty);

        }
    }

    /// <summary>
    /// 买车
    /// </summary>
    public void BuyCar()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this vehicle?", "BuyCarYes", false, string.Empty, false, 0, string.Empty);
    }

    /// <summary>
    /// Same check as UpgradeYes, using the car's purchase price, then unlocks the car.
    /// </summary>
    void BuyCarYes()
    {
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].money;
            cars[nowCar].isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop",false,string.Empty,false,0,string.Empty);

        }
    }


    void GoShop()
    {
        ChangeScene.StartChange("Shop", 2.0f);
    }
    public void OnLeft()
    {
        // At the first car the index stays 0, but the page still redraws and pending info windows
        // are cleared.
        this.nowCar -= 1;
        if (this.nowCar < 0)
        {
            this.nowCar = 0;
        }

        FreashPage();
        InfoWindowsCtrl.ClearInfo();
    }

    public void OnRight()
    {
        // Stepping past the last car undoes the increment.
        this.nowCar += 1;
        if (this.nowCar == this.cars.Count)
        {
            this.nowCar -= 1;
        }
        FreashPage();
       InfoWindowsCtrl.ClearInfo();
    }

    public void OnMoveBtn()
    {
    }

    /// <summary>
    /// 定制
    /// </summary>
    public void PaintClick()
    {
        UITween.ShowTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("UpgradeBanner");
        UITween.HideTween("BoardBanner");
        InfoWindowsCtrl.ClearInfo();

    }

    /// <summary>
    /// 轮子
    /// </summary>
    public void WheelClick()
    {
		InfoWindowsCtrl.ClearInfo();

        UITween.HideTween("PaintBanner");
        UITween.ShowTween("WheelBanner");
        UITween.HideTween("UpgradeBanner");
        UITween.HideTween("BoardBanner");

    }

    /// <summary>
    /// 升级
    /// </summary>
    public void UpgradeClick()
    {
        InfoWindowsCtrl.ClearInfo();

        UITween.HideTween("PaintBanner");
        UITween.ShowTween("UpgradeBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("BoardBanner");
    }

    /// <summary>
    /// 定制
    /// </summary>
    public void BoardClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("UpgradeBanner");
        UITween.ShowTween("BoardBanner");
        InfoWindowsCtrl.ClearInfo();
    }

    /// <summary>
    /// 真钱购买
    /// </summary>
    public void OnRealMoneyBuy()
    {       
        ZallalinSDK.Instance().BillItem(this, GetNowCar().buycarkeykey);
    }

    /// <summary>
    /// Both billing paths share this callback and are told apart by lock state. A locked car gets
    /// unlocked and interstitial ads are closed; an already unlocked car is treated as a full
    /// upgrade.
    /// </summary>
    public override void BuySucceeded()
    {
        if (GetNowCar().isunlcok == false)
        {
            GetNowCar().isunlcok = true;
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            SuccessFullyUpgradeCars();   
        }
        FreashPage();
    }

    void SuccessFullyUpgradeCars()
    {
        // Jumps straight to the top level rather than adding one.
        GetNowCar().nowLevel = 5;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    void OnClickWatchVideo(RewardWatchAdButton target)
    {
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(target);
    }

    /// <summary>
    /// True while a press is being tracked and no page turn has happened yet in this gesture.
    /// </summary>
    bool flag = false;
    Vector3 lastTouchPos;
    bool isMove = false;
    void Update()
    {
        TouchMove();
    }
    void TouchMove()
    {
        // A press starts a gesture; a horizontal drag of more than 0.5 world units turns one page
        // per gesture.
        if (Input.GetMouseButtonDown(0))
        {
            flag = true;
        }
        if (flag == true)
        {
            if (Input.GetMouseButtonDown(0))
                this.lastTouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The value is press position minus current position, so moving toward smaller world x
            // gives a positive value and calls OnLeft, e.g. a press at x 2.0 now at 1.4 gives 0.6.
            Vector3 sddd = this.lastTouchPos - Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (sddd.x > 0.5f)
            {
                flag = false;
                this.OnLeft();
                return;
            }
            else if (sddd.x < -0.5f)
            {
                flag = false;
                this.OnRight();
                return;
            }
        }
        // Releasing ends the gesture without turning a page.
        if (Input.GetMouseButtonUp(0))
        {
            this.flag = false;
        }
    }

    public void ShakeUnlockButtons()
    {
        UITween.SetTweenShow("ShakeUnlockButtons");
        UITween.ShowTween("ShakeUnlockButtons");
    }

}
