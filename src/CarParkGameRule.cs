/*
 * Runs one level of a truck-and-loader game. On load it fades in from black, spawns the level
 * prefab, a random dump truck and the player's chosen loader, and then reacts to named
 * notifications that move play between filling the loader's shovel, tipping into the truck and
 * unloading the truck. Update drives a countdown (or a count-up in editor levels) that triggers
 * the timeout fail. The fail, crash and win paths all end by changing Time.timeScale and opening a
 * panel through uiCtrl. The two vehicles' canControl flags are the shared state that decides which
 * vehicle drives, whether the clock runs, whether the camera may cycle and whether pause can open.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine.UI;

public class CarParkGameRule : MonoBehaviour
{
    public SmoothFollow followCamera;
    public string loadObjectCameraViewName;
    public string unloadObjectCameraViewName;

    public GameObject player;
    public RCCCarControllerV2 userCar;
    public MiniMapPoint userCarMapPoint;

    public DumpTruckArea userDumpArea;

    public RCCCarControllerV2 userLoader;
    public MiniMapPoint userLoaderMapPoint;
    public VehiclePositionAiControl userLoaderAi;
    public LoaderJointAnimator userJointAnimator;
    public LoaderAutoLoad loaderAutoLoad;
    public SnowClearer loaderSnowClearer;
    public LoaderArea loaderShovelArea;

    public string[] cameraList;

    public CarParkUICtrl uiCtrl;
    /// <summary>
    /// Index into cameraList; SetCameraView wraps it back to 0 when it reaches cameraList.Length.
    /// </summary>
    public int nowCameraIndex;

    public bool loadExcelData;


    public Text timeScale;

    /// <summary>
    /// In normal levels this holds the seconds left and is loaded from level data. In editor levels
    /// it starts at 1 and counts upward.
    /// </summary>
    public float time = 100;
    public float nowGoodsMass;
    public float hp = 3;
    public int truckNum;
    public bool loaderIsEmpty = true;
    public bool loaderIsTriggerTruck;

    /// <summary>
    /// Set by every fail path so the timeout branch in Update fires once, and so a later crash does
    /// not schedule a second crash message.
    /// </summary>
    public bool isFail;
    /// <summary>
    /// Raised by each finished truck unload and lowered by BusPeopleGoInOver. finalPoint appears
    /// only when it lands exactly on zero.
    /// </summary>
    public int missionCount;
    public GameObject finalPoint;
    public bool EditorLevel;
    public int nowGoods;
    /// <summary>
    /// Read from the saved user data on every access rather than cached, so it always matches
    /// nowlevel.
    /// </summary>
    public int level
    {
        get
        {
            return Main.Sington().GetUserData().nowlevel;
        }
    }
    public int currentLevelGoodsRation;
    public Button unloadBtn;
    public GameObject levelObjectParent;
    public LevelCreater_H levelCreator;
    public ManyPos manyPos;
    public GameObject EndFinalPointLoad;
    public GameObject targetLoadPosition;
    public GameObject targetUnLoadPosition;
    public ArrowTriger arrowTrigger;
    public Transform loaderStartPosition;

    public bool hasWin;
    public float currentDistance;
    public Vector3 currentTruckDistance;
    /// <summary>
    /// Awake assigns the same component to both this and single.
    /// </summary>
    public static CarParkGameRule instanse = null;

    public InGameMission ingameMission;
    public static CarParkGameRule single;
    public MissionArrow arrow;
    public bool arrowLookOther;

    public float dumpTruckPitAreaClearDuration = 2;
    public float roadSnowClearMaxHeighOffset = 0.2f;
    /// <summary>
    /// Used only on level 1, as the loader-to-truck distance below which tip 5 appears while the
    /// shovel is full.
    /// </summary>
    public float truckCloseDistance = 10;

    /// <summary>
    /// Indexed by tip number minus one and flipped to true by ShowLevelTip, so each tip spawns at
    /// most once. Each list needs as many entries as the highest tip index requested for its level,
    /// for example nine for level one because DelayShowTip asks for tip 9.
    /// </summary>
    public List<bool> hasShowLevelOneTipList = new List<bool>();
    public List<bool> hasShowLevelTwoTipList = new List<bool>();

    public Image startBlack;
    void Awake()
    {

        single = this;
        instanse = this;
        // Screens wider than 1280 pixels are switched to 1280x768 full screen; narrower screens
        // are left as they are.
        if (Screen.width > 1280)
        {
            Screen.SetResolution(1280, 768, true);
        }


        if (unloadBtn != null)
        {
            unloadBtn.gameObject.SetActive(false);
        }

        startBlack.gameObject.SetActive(true);
        // Fades the black overlay to transparent over 3 seconds. BlackPanelChangeOver then hides
        // it and restores normal time.
        startBlack.DOColor(new Color(0, 0, 0, 0), 3).OnComplete(BlackPanelChangeOver);

    }

    public void BlackPanelChangeOver()
    {
        startBlack.gameObject.SetActive(false);

        // Resets the stored previous time scale as well as the live one, so anything that later
        // restores the stored value gets 1.
        ZallalinSDK.preTimeScale = 1;
        Time.timeScale = 1;
    }
    private void PlayMusic()
    {
        MasterAudio.StartPlaylist("InGame");
    }

    /// <summary>
    /// One-shot guard: only the first call that finds time stopped restores it to 1. Once the flag
    /// clears, later calls do nothing.
    /// </summary>
    public void FixTimeScaleofStart()
    {
        if (fixTimeScaleofStartFlag && Time.timeScale == 0)
        {
            Time.timeScale = 1;
            fixTimeScaleofStartFlag = false;
        }
    }
    public bool fixTimeScaleofStartFlag = true;

    void Start()
    {

        // The interstitial ad request is wrapped so that a failure only logs and does not abort
        // the rest of Start.
        try
        {
            ZallalinSDK.Instance().change_priority(1);
            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }
        catch
        {
            Debug.Log("插入广告 Error");
        }
        // Raises DOTween's preallocated capacity to 1000 tweens and 1000 sequences.
        DOTween.SetTweensCapacity(1000, 1000);
        // Observers are registered before the level is built, and the arrow refresh is scheduled
        // at the end of DoAddObserver.
        DoAddObserver();

        Invoke("PlayMusic", 0.1f);
        Initialize_Start();
        uiCtrl.controlRoots.gameObject.SetActive(true);

        if (level == 2)
        {
            // Level 2 gets a guide marker placed at a fixed world position.
            var tip = Instantiate(Resources.Load("GuidePoint1")) as GameObject;
            tip.transform.position = new Vector3(-14.05f, 8.45f, -60.5f);
        }
    }


    public void Initialize_Start()
    {
        // Normal levels load the prefab "Level/Level" plus the level number and take their time
        // limit from level data. Editor levels also initialise ingameMission and start the clock
        // at 1 so it counts up.
        if (!EditorLevel)
        {
            levelObjectParent = Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel)) as GameObject;
            time = Main.Sington().GetNowLevelData(level).Time;

        }
        else
        {


            ingameMission.InitData(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel));
            levelObjectParent = Instantiate(Resources.Load("Level/Level" + level)) as GameObject;
            time = 1;
        }


        // The truck must exist first because InstantiateLoader sets userCar.canControl. Check and
        // the camera change then need the loader in place.
        InstantiateTruck();
        InstantiateLoader();
        Check();
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);


        Invoke("DelayShowTip", 3f);

        if (level == 3)
        {
            DOVirtual.DelayedCall(5f, () =>
            {
                Instantiate(Resources.Load("LevelTip3_1"));
            }, false);
        }
    }


    /// <summary>
    /// Posts "hideTips" only if the loader is controllable, which it is right after
    /// InstantiateLoader.
    /// </summary>
    public void Check()
    {
        if (userLoader.GetComponent<RCCCarControllerV2>().canControl)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "hideTips");

        }
    }

    /// <summary>
    /// Both calls are filtered by the current level inside ShowLevelTip, so at most one of the two
    /// tips ever spawns.
    /// </summary>
    public void DelayShowTip()
    {
        ShowLevelTip(1, 9, 1f);
        ShowLevelTip(2, 1, 1f);
    }

    public void InstantiateTruck()
    {
        // The integer Random.Range excludes its upper bound, so this picks 1 to 4 and loads prefab
        // Bus/truck1 to Bus/truck4.
        truckNum = Random.Range(1, 5);
        var vehicleTruck = Instantiate(Resources.Load("Bus/truck" + truckNum)) as GameObject;
        userCar = vehicleTruck.GetComponent<RCCCarControllerV2>();
        userCarMapPoint = vehicleTruck.GetComponent<MiniMapPoint>();
        userDumpArea = userCar.GetComponentInChildren<DumpTruckArea>();

        // The truck's pit area starts full or empty according to truckIsFull. Transfer stays off
        // until the loader's shovel is full.
        if (truckIsFull)
        {
            userDumpArea.pitArea.FreshValue(1);
        }
        else
        {
            userDumpArea.pitArea.FreshValue(0);
        }
        userDumpArea.ToggleTransfer(false);
    }

    public void InstantiateLoader()
    {
        // The loader prefab is chosen by the name stored in the user's nowcar.
        var vehicleLoader = Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar)) as GameObject;
        userLoader = vehicleLoader.GetComponent<RCCCarControllerV2>();
        loaderAutoLoad = userLoader.gameObject.GetComponent<LoaderAutoLoad>();
        loaderSnowClearer = userLoader.gameObject.GetComponent<SnowClearer>();
        loaderSnowClearer.gameRule = this;
        loaderShovelArea = userLoader.GetComponentInChildren<LoaderArea>();
        // Play starts with the loader driven and the truck parked.
        userLoader.canControl = true;
        userCar.canControl = false;

        userLoaderMapPoint = userLoader.gameObject.GetComponent<MiniMapPoint>();

        uiCtrl.InitLoaderSlider();

        // Called directly, with no notification, to start with an empty shovel.
        LoaderBeginClearMission(null);
    }

    public void DoAddObserver()
    {

        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
        NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");
        NotificationCenter.DefaultCenter.AddObserver(this, "TransmissionMove");
        NotificationCenter.DefaultCenter.AddObserver(this, "UnloadThings");
        NotificationCenter.DefaultCenter.AddObserver(this, "UnloadOres");
        
        NotificationCenter.DefaultCenter.AddObserver(this, "EndLoaderUnload");
        NotificationCenter.DefaultCenter.AddObserver(this, "EndLoaderLoad");
        NotificationCenter.DefaultCenter.AddObserver(this, "HideArrow");

        NotificationCenter.DefaultCenter.AddObserver(this, "AddGoodMass");
        NotificationCenter.DefaultCenter.AddObserver(this, ChangeVehicle);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderBeginClearMission);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderClearMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderUnloadMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, DumpTruckBeginUnloadMission);
        NotificationCenter.DefaultCenter.AddObserver(this, DumpTruckUnloadMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderBeginStone);
        // Starts refreshing the mission arrow after 0.1 s and then once per second.
        InvokeRepeating("FreashLookTarget", 0.1f, 1f);
    }


    /// <summary>
    /// Points the arrow at the mission target nearest the truck. In red "other" mode, if nothing is
    /// found, it falls back to green main mode.
    /// </summary>
    void FreashLookTarget()
    {
        arrow.lookTarget = ingameMission.GetNearestTarget(userCar.transform, arrowLookOther);

        if (arrowLookOther && arrow.lookTarget == null)
        {
            ChangeToLookMain();
        }
    }

    public void ChangeToLookOther()
    {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }
    public void ChangeToLookMain()
    {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }

    /// <summary>
    /// The camera follows the vehicle's child named "CameraTarget", and only the followed vehicle
    /// shows its minimap point. The view is then reapplied so that first-person views of the other
    /// vehicle get skipped.
    /// </summary>
    void SetCameraTarget(RCCCarControllerV2 carController)
    {
        followCamera.target = carController.transform.FindChild("CameraTarget");
        if (carController == userCar)
        {
            userCarMapPoint.enabled = true;
        }
        else
        {
            userCarMapPoint.enabled = false;
        }

        if (carController == userLoader)
        {
            userLoaderMapPoint.enabled = true;
        }
        else
        {
            userLoaderMapPoint.enabled = false;
        }
        SetCameraView(nowCameraIndex);
    }
    public void TargetChangeOver()
    {
    }

    /// <summary>
    /// Only levels 1 and 2 are tracked; any other level returns early. Example: on level 1,
    /// ShowLevelTip(1, 5) sets hasShowLevelOneTipList[4] and spawns "LevelTip1_5" named after its
    /// prefab. Later calls for the same tip return at the list check.
    /// </summary>
    public void ShowLevelTip(int targetLevel, int index)
    {
        if (targetLevel != level)
        {
            return;
        }

        if (targetLevel == 1)
        {
            if (hasShowLevelOneTipList[index - 1])
            {
                return;
            }
            else
            {
                hasShowLevelOneTipList[index - 1] = true;
            }
        }
        else if (targetLevel == 2)
        {
            if (hasShowLevelTwoTipList[index - 1])
            {
                return;
            }
            else
            {
                hasShowLevelTwoTipList[index - 1] = true;
            }
        }
        else
        {
            return;
        }

        var tipName = "LevelTip" + targetLevel + "_" + index;
        Debug.Log("Show " + tipName);
        if (Main.Sington().GetUserData().nowlevel == targetLevel)
        {
            var tip1 = Instantiate(Resources.Load(tipName)) as GameObject;
            tip1.name = tipName;
        }
    }

    /// <summary>
    /// With ignoreTimeScale false, the delay runs on scaled time, so a paused game holds it back.
    /// The level and once-only checks run when the delay ends, so repeated scheduling (Update does
    /// this every frame on level 1) still shows the tip once.
    /// </summary>
    public void ShowLevelTip(int targetLevel, int index,float delay)
    {
        DOVirtual.DelayedCall(delay, () =>{
            ShowLevelTip(targetLevel,index);
        }, false);
    }

    void Update()
    {



        // The countdown runs only while one of the vehicles is controllable, so frozen and
        // cut-scene moments cost no time. Editor levels always count up.
        if (!EditorLevel)
        {
            if (time > 0)
            {
                if (userCar.canControl || userLoader.canControl)
                {
                    time -= Time.deltaTime;
                }
            }
        }
        else
        {
            time += Time.deltaTime;
        }

        // Runs the timeout once: it shows the message, plays the sound and opens the fail panel
        // after a 1 s delay.
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1f, ShowFail);
            MasterAudio.PlaySound("TimeOut");
        }

        if (level == 1)
        {
            // Level 1 only. The tip fires when the loader, carrying a full shovel, comes within
            // truckCloseDistance of the truck.
            currentTruckDistance = userLoader.transform.position - userCar.transform.position;
            if (currentTruckDistance.magnitude <= truckCloseDistance && loaderSnowClearer.shovelFull)
            {
                ShowLevelTip(1, 5, 0.1f);
            }
        }
        // Hides the UI once the shovel's pit area has dropped below 0.1 while loaderIsTriggerTruck
        // is set.
        if (loaderShovelArea.pitArea.value < 0.1 && loaderIsTriggerTruck)
        {
            uiCtrl.Hide();
        }
        ResetButtonState();
    }

    /// <summary>
    /// Shows an interstitial ad, stops time entirely and opens the fail panel.
    /// </summary>
    void ShowFail()
    {
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);

        Time.timeScale = 0;
        uiCtrl.OpenFail();
    }

    /// <summary>
    /// Switches to "Camera2" and locks both vehicles in place.
    /// </summary>
    void ParkComplete(NotificationCenter.Notification note)
    {
        followCamera.ChangeCameraByName("Camera2");
        SetVehicleFreeze();
    }

    /// <summary>
    /// Taking control away alone would let physics keep moving the vehicles. Zeroing the velocity
    /// and freezing all rigidbody constraints holds both vehicles still, and speed is cleared on
    /// their controllers.
    /// </summary>
    public void SetVehicleFreeze()
    {
        Debug.Log("SetVehicleFreeze"+Time.time);
        userCar.canControl = false;
        var rigibody = userCar.GetComponent<Rigidbody>();
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        rigibody.constraints = RigidbodyConstraints.FreezeAll;
        userCar.GetComponent<RCCCarControllerV2>().speed = 0;

        userLoader.canControl = false;
        var rigibody2 = userLoader.GetComponent<Rigidbody>();
        userLoader.GetComponent<Rigidbody>().velocity = Vector3.zero;
        rigibody2.constraints = RigidbodyConstraints.FreezeAll;
        userLoader.GetComponent<RCCCarControllerV2>().speed = 0;
    }
    /// <summary>
    /// Crash path: it shows the "Dead" camera and halves game speed. Raising the centre of mass to
    /// 5 units up makes the truck tip. isFail is set after the check, so the crash message is
    /// scheduled only if no fail had happened yet.
    /// </summary>
    void OutSide(NotificationCenter.Notification note)
    {
        loaderShovelArea.isShowPartices();
        followCamera.ChangeCameraByName("Dead");
        userCar.canControl = false;
        if (!isFail)
        {
            Invoke("ShowOutSideOver",1.5f);
        }

        Time.timeScale = 0.5f;
        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        isFail = true;
    }

    /// <summary>
    /// The sender is cast to GoodTriger; any other sender type throws an InvalidCastException here.
    /// </summary>
    void GoodChange(NotificationCenter.Notification note)
    {
        nowGoods = ((GoodTriger)note.sender).totleGoods;
        uiCtrl.FreashGoodData(" " + ((GoodTriger)note.sender).totleGoods + " t");
    }

    void ShowGoodLoseOver()
    {
        if (nowGoods == 0)
        {
            isFail = true;
            uiCtrl.ShowInfo("All the goods lost!");
            DOVirtual.DelayedCall(2f, ShowFail);
            MasterAudio.PlaySound("TimeOut");
        }
    }

    /// <summary>
    /// Reached 1.5 s after a crash. It shows the crash text and opens the fail panel 2 s later.
    /// </summary>
    void ShowOutSideOver()
    {
        Time.timeScale = 0.5f;

        uiCtrl.ShowInfo("Your truck crashed!");
        DOVirtual.DelayedCall(2f, ShowFail);
        MasterAudio.PlaySound("TimeOut");
    }

    /// <summary>
    /// Hands control back to the truck and restores the chosen camera view. finalPoint is shown
    /// when missionCount reaches zero.
    /// </summary>
    void BusPeopleGoInOver(NotificationCenter.Notification note)
    {
        userCar.canControl = true;

        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);


        missionCount--;
        if (missionCount == 0)
        {
            finalPoint.SetActive(true);
        }
    }


    public void LoaderBeginClearMission(NotificationCenter.Notification note)
    {
        loaderSnowClearer.shovelFull = false;
    }

    public void OnTipButtonClick(NotificationCenter.Notification note)
    {
        
        uiCtrl.OnTriggerTipEvent(note.name);
    }

    /// <summary>
    /// Shovel filled: it sets the loader's pit area to full and locks the shovel slider. It also
    /// enables transfer into the truck and switches the UI to its hidden state.
    /// </summary>
    public void LoaderClearMissionOver(NotificationCenter.Notification note)
    {
        UITween.ShowTween("ShovelSliderMask");
        loaderShovelArea.pitArea.FreshValue(1f);
        loaderSnowClearer.shovelFull = true;
        uiCtrl.ToggleLoaderSliderControl(false);
        ShowLevelTip(1, 4, 1);
        userDumpArea.ToggleTransfer (true);
		uiCtrl.ChangeToHide ();
    }

    /// <summary>
    /// Parks the loader and hides its controls while switching the UI to shovel mode. On level 2 it
    /// also spawns tip 1_6 after 1 s.
    /// </summary>
    public void LoaderBeginUnloadMission(NotificationCenter.Notification note)
    {
        userLoader.canControl = false;
        uiCtrl.ToggleControlRoot(false);
        uiCtrl.ChangeToShovel();

        if (level == 2)
        {
            DOVirtual.DelayedCall(1f, () =>
            {
                Instantiate(Resources.Load("LevelTip1_6"));
            }, false);
        }
    }

    /// <summary>
    /// Undoes LoaderBeginUnloadMission. It empties the shovel flag, returns loader control, closes
    /// truck transfer and switches the UI back to crank mode.
    /// </summary>
    public void LoaderUnloadMissionOver(NotificationCenter.Notification note)
    {
        uiCtrl.ToggleControlRoot(true);
        loaderSnowClearer.shovelFull = false;
        userLoader.canControl = true;
        ShowLevelTip(1, 7, 1);
        userDumpArea.ToggleTransfer(false);
        uiCtrl.ChangeToCrank();
    }

    /// <summary>
    /// Hides the crank-down control and sets the crank slider to its maximum of 1 before refreshing
    /// both directions.
    /// </summary>
    public void LoaderBeginStone(NotificationCenter.Notification note)
    {
        ShowLevelTip(1, 8, 1);
        uiCtrl.CrankDown.SetActive(false);
        uiCtrl.crankSlider.value = 1;

        uiCtrl.freshCrankAndShovelDirection();
    }


    public void DumpTruckBeginUnloadMission(NotificationCenter.Notification note)
    {
        UnloadThings();
    }

    /// <summary>
    /// Each finished truck unload adds one to missionCount and refreshes the mission display.
    /// </summary>
    public void DumpTruckUnloadMissionOver(NotificationCenter.Notification note)
    {
        unLoadOver = true;
        missionCount++;
        uiCtrl.missionInfo.FreshInfo(missionCount);
    }

    /// <summary>
    /// A null note means switch to the truck, and any real notification means switch to the loader.
    /// ChangeToTruck calls this with null, and ChangeToLoader reaches it through a posted
    /// notification. The controllable vehicle, camera target, slider control and UI all follow the
    /// same flag, and "FreshAirCollider" is posted afterwards.
    /// </summary>
    public void ChangeVehicle(NotificationCenter.Notification note)
    {
        var cartype = note == null;

        uiCtrl.ChangeVehicle(cartype);

        userCar.canControl = cartype;
        userLoader.canControl = !cartype;
        SetCameraTarget(cartype ? userCar : userLoader);
        uiCtrl.ToggleLoaderSliderControl(!cartype);
        if (cartype)
        {
            SetCameraTarget(userCar);
        }
        else {
            SetCameraTarget(userLoader);
        }


        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
    }

    public void ChangeToLoader()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "ChangeVehicle");
    }

    public void ChangeToTruck()
    {
        ChangeVehicle(null);
    }

    /// <summary>
    /// Win path: it shows an ad and halves game speed. It then swaps the music for the completion
    /// sound and opens the win screen 2 s later.
    /// </summary>
    void MissionComplete(NotificationCenter.Notification note)
    {
        Debug.Log("begin SetVehicleFreeze" + Time.time);
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
		hasWin = true;
        Time.timeScale = 0.5f;
        
        
		MasterAudio.StopAllPlaylists();
		MasterAudio.PlaySound("LevelComplete");
       
       DOVirtual.DelayedCall (2f, ShowWinUI);
    }

    /// <summary>
    /// Finds "ArrowCube" and "GoodTriger" by object name in the scene; if either is absent,
    /// GetComponent is called on null and throws.
    /// </summary>
    void TransmissionMove()
    {
        TransmissionControl.GetInstance().inMoving = true;
        userCar.canControl = false;
        GameObject.Find("ArrowCube").GetComponent<ArrowTriger>().ChangeTargetToExit();
        GameObject.Find("GoodTriger").GetComponent<GoodTriger>().FenLi();
    }


    /// <summary>
    /// When an unload button exists, the player must press it. Otherwise the unload starts at once.
    /// </summary>
    void UnloadThings()
    {
        CheckGoodsCount();
        if(unloadBtn != null)
        {
            unloadBtn.gameObject.SetActive(true);
        }
        else
        {
            PressUnloadBtn();
        }
    }

    private void CheckGoodsCount()
    {
        userCar.canControl = false;
    }
    /// <summary>
    /// Stars are awarded for each threshold the remaining time exceeds. Example: with 40 s left and
    /// thresholds of 30, 45 and 60, only Star1 shows, and winTime becomes 1.3, which delays the
    /// winOver tween. The three star sounds are staggered by their last argument.
    /// </summary>
    void ShowWinUI()
    {
		Time.timeScale = 0;
         SetVehicleFreeze();
        uiCtrl.OpenWin();
        

        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");

        var starCount = 0;
        float winTime = 1;
        if (time > Main.Sington().GetNowLevelData(level).g1st)
        {
            winTime += 0.3f;
            UITween.ShowTween("Star1");
            MasterAudio.PlaySound("level_star1",1,1f,1);
            starCount++;
        }
        if (time > Main.Sington().GetNowLevelData(level).g2st)
        {
            UITween.ShowTween("Star2");
            winTime += 0.3f;
            MasterAudio.PlaySound("level_star2", 1, 1f, 1.5f);
            starCount++;
        }
        if (time > Main.Sington().GetNowLevelData(level).g3st)
        {
            UITween.ShowTween("Star3");
            winTime += 0.3f;
            MasterAudio.PlaySound("level_star3",1,1f,2);
            starCount++;
        }

        

        var moneyA = 0;

        var star = 0;
        // Coins are paid only for stars above the saved best. Example: best 1, stars now 3 gives
        // star = 2 and moneyA = 2 times the level's money, and the best becomes 3. A run with
        // fewer or equal stars adds no star coins and leaves the best unchanged.
        if (starCount > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            star = starCount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            moneyA = (starCount - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starCount;
        }
        currentLevelGoodsRation = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).itemBounsRatio;
        var nextLevelData = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1);
        // The next level is unlocked only if level data exists for it.
        if (nextLevelData != null)
        {
            nextLevelData.isunlcok = true;
        }
        uiCtrl.SetWinInfo(moneyA, (int)time * 30
            , "x" + star
            , "x" + (int)time
            , "x" + Main.Sington().GetNowLevelData(level).money
            , "x" + 30);
        // The time bonus is 30 coins per whole second left. The cast comes before the multiply, so
        // 12.9 s gives 360, and the display above shows the same value.
        Main.Sington().GetUserData().money += moneyA + (int)time * 30;

        // DOVirtual's default ignores time scale, so this still fires after time is set to 0 just
        // below.
        DOVirtual.DelayedCall(winTime, () =>
        {
            UITween.ShowTween("winOver");
        });
		Time.timeScale = 0;	
    }

    void HitSomeThing(NotificationCenter.Notification note)
    {
    }

    /// <summary>
    /// Camera cycling is blocked while neither vehicle is controllable, such as during freezes and
    /// cut-scenes.
    /// </summary>
    public void CameraNextChange()
    {
        if (!userCar.canControl && !userLoader.canControl)
        {
			return;
        }
        nowCameraIndex++;
        SetCameraView(nowCameraIndex);
    }

    /// <summary>
    /// The parameter is not read; everything works off nowCameraIndex. A missing view, or a
    /// first-person view of the vehicle not being driven, is skipped by advancing again through
    /// CameraNextChange. After a nested skip, the final ChangeCameraByName runs with the index the
    /// nested call settled on.
    /// </summary>
    void SetCameraView(int targetViewIndex)
    {
        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }

        var cameraInfo = followCamera.ReturnCamera(cameraList[nowCameraIndex]);
        if (cameraInfo == null)
        {
            CameraNextChange();
            return;
        }


        if (cameraInfo.isFirstPerson)
        {
            if (!userCar.canControl && cameraInfo.name.Contains("Truck"))
            {
                CameraNextChange();
            }

            if (!userLoader.canControl && cameraInfo.name.Contains("Loader"))
            {
                CameraNextChange();
            }
        }

        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
    }

    public void ShowPause()
    {
        
        // Pause is refused after a win, and while neither vehicle is controllable.
        if (!userCar.canControl && !userLoader.canControl || hasWin)
        {
            return;
        }
        Time.timeScale = 0;
        uiCtrl.OpenPause();
    }

    public void HidePause()
    {
        Time.timeScale = 1;
        uiCtrl.ClosePause();
    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so each navigation resets it to 1 first.
    /// </summary>
    public void OnMenu()
    {
        Time.timeScale = 1;
        Loading.LoadScene("Cover", "Loading");
    }

    public void OnLevelSelect()
    {
        Time.timeScale = 1;
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset()
    {
        Time.timeScale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    /// <summary>
    /// With no next level it returns to "Cover". If the next level lives in another scene, it goes
    /// to "SceneSelect" without advancing nowlevel. Otherwise it advances nowlevel and opens
    /// "Garage".
    /// </summary>
    public void OnNextLevel()
    {
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }

        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).belongscene != Main.Sington().GetUserData().nowScene)
        {
            Loading.LoadScene("SceneSelect", "Loading");
        }
        else
        {
            Main.Sington().GetUserData().nowlevel += 1;
            Loading.LoadScene("Garage", "Loading");
        }
    }

    /// <summary>
    /// Opens the truck's TruckAni, locks the unload button against repeat presses and moves to
    /// "Camera5".
    /// </summary>
    public void PressUnloadBtn()
    {
        UITween.SetTweenHide("UnLoadff");

        userCar.GetComponent<TruckAni>().Open();

        if (unloadBtn != null)
        {
            unloadBtn.interactable = false;
        }

        followCamera.ChangeCameraByName("Camera5");
    }

    public void ToggleActionCameraView(ActionFlags actionViewFlag)
    {
    }

    public void EndLoaderUnload(NotificationCenter.Notification note)
    {
    }

    /// <summary>
    /// Control goes to the loader, and the arrow, carried by the loader, points at the truck.
    /// Calling the arrow's Update directly refreshes it this frame instead of waiting for the next
    /// one.
    /// </summary>
    public void EndLoaderLoad(NotificationCenter.Notification note)
    {
        userLoader.canControl = true;
        userCar.canControl = false;
        SetCameraTarget(userLoader);
        arrowTrigger.GetArrowComponent.followtarget = userLoader.transform;
        arrowTrigger.GetArrowComponent.target = userCar.transform;
        arrowTrigger.GetArrowComponent.isloaderTarget = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");

        arrowTrigger.GetArrowComponent.Update();
    }

    /// <summary>
    /// Both delays ignore time scale. Ore instances are destroyed at 0.4 s and "Show" is posted at
    /// 0.5 s, during the 0.5 s fade.
    /// </summary>
    public void UnloadOres(NotificationCenter.Notification note)
    {
        DOVirtual.DelayedCall(0.4f, () =>
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "DestroyOreInstances");
            
        }, true);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "Show");

        }, true);
        FadeEffect.DoFade(0.5f, null, string.Empty, 0.5f);
    }

    /// <summary>
    /// Clearing both targets and the loader flag detaches the arrow from the vehicles.
    /// </summary>
    public void HideArrow(NotificationCenter.Notification noe)
    {
        arrowTrigger.GetArrowComponent.followtarget = null;
        arrowTrigger.GetArrowComponent.target = null;
        arrowTrigger.GetArrowComponent.isloaderTarget = false;
    }

    /// <summary>
    /// Each call adds a fixed 0.1 to nowGoodsMass.
    /// </summary>
    public void AddGoodMass()
    {
        nowGoodsMass += 0.1f;
    }


    public  Vector3 resetPosition = Vector3.zero;
    public  Vector3 resetAngle = Vector3.zero;
    public void ResetPosition()
    { 
    }



    /// <summary>
    /// Vector3.zero counts as "no position recorded", so a reset needs the truck to be controllable
    /// and some nonzero recorded position.
    /// </summary>
    public bool CanResetPosition()
    {
        if (!userCar.canControl)
        {
            return false;
        }
        else if (resetPosition == Vector3.zero)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public Color ResetButtondisableColor = Color.white;
    public void ResetButtonState()
    {
    }

    public Button resetButton;
    public bool truckIsFull;
    public bool unLoadOver;

    public Button resetPlayButton;
    bool isResetPosition;
    public RecordPosition NowRecordpos;

    /// <summary>
    /// Invoke runs on scaled time, so the 0.1 s delay stretches if the game is slowed.
    /// </summary>
    public void CarDead()
    {
        Invoke("DeadAndSetCameraFix", 0.1f);
    }

    /// <summary>
    /// Like OutSide but it stops both vehicles and raises both centres of mass. The crash message
    /// is scheduled only if no fail had already happened.
    /// </summary>
    void DeadAndSetCameraFix()
    {
        followCamera.ChangeCameraByName("Dead");

        userCar.canControl = false;
        userLoader.canControl = false;
        if (!isFail)
        {
            Invoke("ShowOutSideOver", 1.5f);
        }

        Time.timeScale = 0.5f;

        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        userLoader.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5, 0);
        isFail = true;
    }
}
