/*
 * Runs the in-game HUD for the vehicle level: the pause, win and fail panels, the clock and
 * mission counters, and the loader's crank and shovel controls. Each frame Update rewrites the
 * clock and counters from gameRule and CarParkGameRule.single, then eases the crank and shovel
 * percentages toward their targets and pushes them into the RotationItem joints. The
 * OnCrank/OnShovel handlers snap a slider to 0 or 1. freshCrankAndShovelDirection then turns the
 * slider values into 0–100 targets, raises freshloaderSliderValue and switches the snow clearer.
 * FreshLoaderCrankAndShovel clears that flag once both values arrive, and
 * ToggleLoaderSliderControl copies the joints' current angles back into the sliders.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class CarParkUICtrl : MonoBehaviour
{
    /// <summary>
    /// Supplies the remaining time for the clock, and the userLoader whose RotationItem children
    /// fill rotations.
    /// </summary>
    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text goodText;
    public Text infoText;
    public GameObject pause;                                 //暂停界面
    public GameObject win;                                   //成功界面
    public GameObject fail;                                //失败界面
    //成功界面信息
    public Text starTotalBonue;
    public Text timeTotalBonus;
    public Text totalBonus;
    public Text starCountInfo;
    public Text starRatioInfo;
    public Text timeCountInfo;
    public Text timeRationInfo;
    //
    public GameObject blackmask;                           //游戏开始后的黑色遮罩
    /// <summary>
    /// Latched true by OpenFail so the fail sound and panel play only once; nothing in this class
    /// resets it.
    /// </summary>
    public bool isShowFail;
    //
    public bool freshloaderSliderValue;
    /// <summary>
    /// Units per second on the 0–100 percent scale; at 2, a full sweep from 0 to 100 takes 50
    /// seconds.
    /// </summary>
    public float shovelSliderMoveSpeed = 2;
    public float crankSliderMoveSpeed = 2;
    /// <summary>
    /// Targets are whole percentages taken from slider values; the current values are eased copies
    /// that are sent to the joints.
    /// </summary>
    public float shovelSliderTargetValue;
    public float shovelSliderCurrentValue;
    public float crankSliderTargetValue;
    public float crankSliderCurrentValue;
    public Slider shovelSlider;
    public Slider crankSlider;
    public GameObject crankSliderMask;
    public GameObject shovelSliderMask;
    public ImageSlot missionInfo;
    public GameObject controlRoots;

    public Text levelText;
    public Text missionNumber;
    public Text stoneMissionNumber;

    public GameObject ShovelObj;
    public GameObject CrankObj;
    public GameObject CrankDown;
    public GameObject ShovelDown;
    /// <summary>
    /// Index 0 is the crank and indices 1 and 2 are the shovel, so at least three entries are
    /// needed; InitRotations fills it if it is empty.
    /// </summary>
    public RotationItem[] rotations;

    /// <summary>
    /// Filled on first use by FreshControlState, inactive children included.
    /// </summary>
    public AxisTouchButton[] controlButtons;

    /// <summary>
    /// 当前装载机滑块控制状态
    /// </summary>
    public bool currentSliderControlState = true;
    /// <summary>
    /// 让装载机滑块恢复本来位置
    /// </summary>
    public UnityEvent hideLoaderSliderControl = new UnityEvent();
    public UnityEvent changeVehicleToTruckEvent = new UnityEvent();
    public UnityEvent changeVehicleToLoaderEvent = new UnityEvent();
    /// <summary>
    /// OnTriggerTipEvent matches entries by eventName.
    /// </summary>
    public List<TipEvent> tipEvents = new List<TipEvent>();

    void Start()
    {
        // The mask is destroyed after half a second; ChangeToCrank starts on the crank panel with
        // both arm sliders silently at 0.
        Destroy(this.blackmask, 0.5f);
        ChangeToCrank();
    }

    #region //UI相关切换
    private Tween closePauseCall;
    public void OpenPause()
    {
        // A reopen within the close's second cancels its pending deactivation.
        if (closePauseCall != null)
            closePauseCall.Kill();
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }
    public void ClosePause()
    {
     
        UITween.HideTween("Pause");
       
        // Deactivation waits one second so the hide tween can play out first.
        closePauseCall = DOVirtual.DelayedCall(1.0f, delegate ()
        {
            pause.SetActive(false);
        });
    }
    public void OpenFail()
    {
        // Only the first call plays the sound and opens the panel; later calls do nothing.
        if (isShowFail == false)
        {
            MasterAudio.PlaySound("Fail");
            fail.SetActive(true);
            //
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }
    /// <summary>
    /// Has no guard, so each call reactivates the panel and replays its tween.
    /// </summary>
    public void OpenWin()
    {
        win.SetActive(true);
        UITween.ShowTween("win");
    }
    /// <summary>
    /// The total is the sum of the two bonuses, e.g. starB 300 and timeB 150 show "450"; the info
    /// strings are displayed as given.
    /// </summary>
    public void SetWinInfo(int starB, int timeB, string starCountInfoB, string timeCountInfoB, string starRatioInfoB, string timeRatioInfoB)
    {
        starTotalBonue.text = "" + starB;
        timeTotalBonus.text = "" + timeB;
        totalBonus.text = "" + (starB + timeB);
        //
        starCountInfo.text = starCountInfoB;
        timeCountInfo.text = timeCountInfoB;
        //
        starRatioInfo.text = starRatioInfoB;
        timeRationInfo.text = timeRatioInfoB;
    }

    private void Update()
    {
        // The clock and counters refresh first, then the loader joints ease one step.
        FreashTime();
        FreshLoaderCrankAndShovel();
    }

    #endregion
    #region //展示信息
    public void ShowInfo(string info)
    {
        infoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void FreashGoodData(string info)
    {
        goodText.text = info;
    }

    #endregion

    private void FreashTime()
    {
        // Splits the time into minutes and seconds, e.g. 125.7 gives noww 2 and sss (int)5.7 = 5,
        // shown as "02:05".
        int noww = (int)(this.gameRule.time / 60);
        int sss = (int)(this.gameRule.time - noww * 60);
        this.gameTimeText.text = noww.ToString("00") + ":" + sss.ToString("00");
        // The level and both mission counters are read from singletons every frame.
        levelText.text = "LEVEL" + Main.Sington().GetUserData().nowlevel;
        
        missionNumber.text = CarParkGameRule.single.ingameMission.nowmMissionNumber + "/" + CarParkGameRule.single.ingameMission.allMissionNumber;
        stoneMissionNumber.text = CarParkGameRule.single.ingameMission.nowstoneMissionNumber + "/" + CarParkGameRule.single.ingameMission.allStoneMissionNumber;
    }

    #region
    /// <summary>
    /// 收起铲斗
    /// </summary>
    public void OnCrankUp(bool  playSound = true)
    {
        CrankDown.SetActive(true);
        crankSlider.value = 0;
        freshCrankAndShovelDirection();
        if (playSound)
        {
            MasterAudio.PlaySound("Servo_LargeRobot02");
        }
    }
    /// <summary>
    /// 铲斗落下
    /// </summary>
    public void OnCrankDown(bool playSound = true)
    {
        CrankDown.SetActive(false);
        crankSlider.value = 1;
        freshCrankAndShovelDirection();
        if (playSound)
        {
            MasterAudio.PlaySound("Servo_LargeRobot02");
        }
    }
    /// <summary>
    /// 铲子收起
    /// </summary>
    public void OnShovelUp(bool playSound = true)
    {
        ShovelDown.SetActive(true);
        shovelSlider.value = 0;
        freshCrankAndShovelDirection();
        if (playSound)
        {
            MasterAudio.PlaySound("Servo_LargeRobot02");
        }
    }
    /// <summary>
    /// 铲子落下
    /// </summary>
    public void OnShovelDown(bool playSound = true)
    {
        ShovelDown.SetActive(false);
        shovelSlider.value = 1;
        freshCrankAndShovelDirection();
        if (playSound)
        {
            MasterAudio.PlaySound("Servo_LargeRobot02");
        }
    }


    /// <summary>
    /// 切换到铲斗控制界面
    /// </summary>
    public void ChangeToCrank()
    {
        CrankObj.SetActive(true);
        ShovelObj.SetActive(false);
        OnShovelUp(false);
        OnCrankUp(false);
    }

    /// <summary>
    /// 切换到铲子控制界面
    /// </summary>
    public void ChangeToShovel()
    {
        CrankObj.SetActive(false);
        ShovelObj.SetActive(true);
        OnShovelUp(false);
        OnCrankUp(false);
    }
    /// <summary>
    /// 切换到隐藏装载机控制
    /// </summary>
    public void ChangeToHide()
    {
        CrankObj.SetActive(false);
        ShovelObj.SetActive(false);
        OnShovelUp(false);
        OnCrankUp(false);
    }
    /// <summary>
    /// 切换到隐藏装载机控制
    /// </summary>
    public void Hide()
    {
        CrankObj.SetActive(false);
        ShovelObj.SetActive(false);
       
    }
    /// <summary>
    /// 切换到显示装载机控制
    /// </summary>
    public void ChangeToShow()
    {
        CrankObj.SetActive(true);
    }
    /// <summary>
    /// 用于UI相关刷新
    /// </summary>
    public void freshCrankAndShovelDirection()
    {
        float crankV = crankSlider.value * 100;
        float shovelV = shovelSlider.value * 100;
        crankSliderTargetValue = (int)crankV;
        shovelSliderTargetValue = (int)shovelV;
        FreshLoaderCrankAndShovel();

        freshloaderSliderValue = true;

        if (crankSlider.value > 0.9)
        {
            CarParkGameRule.single.loaderSnowClearer.ToggleClearer(true);
            
        }
        else
        {
            CarParkGameRule.single.loaderSnowClearer.ToggleClearer(false);
        }

    }
    /// <summary>
    /// 刷新铲斗和铲子
    /// </summary>
    [ContextMenu("FreshLoaderCrankAndShovel")]
    void FreshLoaderCrankAndShovel()
    {
        if (freshloaderSliderValue)
        {
            crankSliderCurrentValue=Mathf.MoveTowards(crankSliderCurrentValue,crankSliderTargetValue, crankSliderMoveSpeed * Time.deltaTime);


            shovelSliderCurrentValue = Mathf.MoveTowards(shovelSliderCurrentValue, shovelSliderTargetValue, shovelSliderMoveSpeed * Time.deltaTime);

            InitRotations();
            rotations[0].SetPercentValue((int)crankSliderCurrentValue);
            rotations[1].SetPercentValue((int)shovelSliderCurrentValue);
            rotations[2].SetPercentValue((int)shovelSliderCurrentValue);

            // Easing stops only when both axes have arrived, per FloatEqule.
            if (ExtensityMethodLibrary.ExtensityMethod.FloatEqule(crankSliderCurrentValue, crankSliderTargetValue)
                  && ExtensityMethodLibrary.ExtensityMethod.FloatEqule(shovelSliderCurrentValue, shovelSliderTargetValue))
            {
                freshloaderSliderValue = false;
            }
        }
    }

    /// <summary>
    /// 初始化rotations
    /// </summary>
    [ContextMenu("InitRotations")]
    void InitRotations()
    {
        if (rotations.Length == 0)
        {
            rotations = gameRule.userLoader.GetComponentsInChildren<RotationItem>();
        }
    }
    /// <summary>
    /// 切换交通工具
    /// </summary>
    /// <param name="truckFlag">是否是卡车</param>
    public void ChangeVehicle(bool truckFlag)
    {
        if (truckFlag)
        {
            if (changeVehicleToTruckEvent != null)
            {
                changeVehicleToTruckEvent.Invoke();
            }

        }
        else
        {
            if (changeVehicleToLoaderEvent != null)
            {
                changeVehicleToLoaderEvent.Invoke();
            }
            
        }
        FreshControlState();
    }
    /// <summary>
    /// 切换操作界面
    /// </summary>
    public void FreshControlState()
    {
        // The true argument includes inactive children, so buttons on panels hidden at the time of
        // the first call are cached too.
        if (controlButtons.Length == 0)
        {
            controlButtons = controlRoots.gameObject.GetComponentsInChildren<AxisTouchButton>(true);

        }

        for (int j = 0; j < controlButtons.Length; j++)
        {
            //设置虚拟左右键为中心
            this.controlButtons[j].OnPointerUp(null);

        }

    }

        #endregion

        /// <summary>
        /// 切换loader的滑块控制交互
        /// </summary>
        /// <param name="flag"></param>
        public void ToggleLoaderSliderControl(bool flag)
    {
        ToggleLoaderSliderControl(flag, true);
        
    }
    /// <summary>
    /// 装载机滑块控制初始化
    /// </summary>

    public  void InitLoaderSlider()
    {
     
            freshCrankAndShovelDirection();
           
        crankSliderCurrentValue = crankSliderTargetValue;
              
        shovelSliderCurrentValue = shovelSliderTargetValue;
         FreshLoaderCrankAndShovel();


       

    }
    /// <summary>
    /// When enabling, it copies the joints' percentages into current and target so no easing
    /// follows, and sets the sliders to percent/100, e.g. 40 becomes 0.4. When disabling, it
    /// invokes hideLoaderSliderControl. The masks are scaled to 1 or 0 instead of being
    /// deactivated.
    /// </summary>
    public void ToggleLoaderSliderControl(bool flag,bool ignorePreState)
    {
        // Without ignorePreState, the call only acts when flag differs from the current state; a
        // call that repeats the stored state does nothing.
        if (currentSliderControlState != flag||ignorePreState)
        {
            currentSliderControlState = flag;
            InitRotations();
            if (flag)
            {
                float crankv = rotations[0].GetCurrentValuePercent();
                float shovelv = rotations[1].GetCurrentValuePercent();
                crankSliderCurrentValue = crankv;
                crankSliderTargetValue = crankv;
              
                shovelSliderCurrentValue = shovelv;
                shovelSliderTargetValue = shovelv;

              
                crankSlider.value = crankv/100;
                shovelSlider.value = shovelv/100;
            }
            else
            {
                if (hideLoaderSliderControl != null)
                {
                    hideLoaderSliderControl.Invoke();
                }

            }

            if (flag)
            {
                crankSliderMask.transform.localScale = new Vector3(1, 1, 1);
                shovelSliderMask.transform.localScale = new Vector3(1, 1, 1);
            }
            if (!flag)
            {
                crankSliderMask.transform.localScale = new Vector3(0, 0, 0);
                shovelSliderMask.transform.localScale = new Vector3(0, 0, 0);
            }




        }
    }

    /// <summary>
    /// 用来激活失活操作界面
    /// </summary>
    /// <param name="flag"></param>
    public void  ToggleControlRoot(bool flag)
    {
        // A missing controlRoots makes this a no-op.
        if (controlRoots != null)
        {
            controlRoots.SetActive(flag);
        }
     
    }

    /// <summary>
    /// 触发教学事件
    /// </summary>
    /// <param name="eventName"></param>
    public void OnTriggerTipEvent(string eventName)
    {
        for (int i = 0; i < tipEvents.Count; i++)
        {
            if (tipEvents[i].eventName == eventName)
            {
                tipEvents[i].Invoke();

            }
        }
    }




}
