/*
 * Plays through the ingame scene. It covers the level's starting state, the loader's crank and
 * shovel, a full delivery that wins, failing on timeout and on a crash, pausing, leaving through
 * the menus, switching vehicles and camera views, the unload bay's parking checks and map-specific
 * looks. Most tests begin with StartLevel, which loads the level through Loading and waits past
 * the start panel. They then drive the game with click, touch, leave and wait commands.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void ALevelStartsWithItsTimeTruckLoaderCameraAndTips()
    {
        // Choosing car2 before the level starts makes the spawned loader car2(Clone).
        User.nowcar = "car2";
        var rule = StartLevel(1);
        Assert.InRange(rule.time, 230, 240);
        // The truck number falls somewhere in 1..4, so the test checks only the range and that the
        // truck's name matches it.
        Assert.InRange(rule.truckNum, 1, 4);
        Assert.Equal("truck" + rule.truckNum + "(Clone)", rule.userCar.name);
        Assert.Equal("car2(Clone)", rule.userLoader.name);
        // The level starts with the loader under control and the camera in view Camera1.
        Assert.True(rule.userLoader.canControl && !rule.userCar.canControl);
        Assert.Equal("Camera1", rule.followCamera.nowView);
        Run("wait 1");
        Assert.NotNull(GameObject.Find("LevelTip1_9"));
        Assert.Contains("text LevelText: LEVEL1", Screen());
        Assert.True(Logged("Ads: interstitial shown"));
    }

    [Fact]
    public void CrankAndShovelButtonsMoveTheLoadersParts()
    {
        var rule = StartLevel(4);
        var parts = rule.userLoader.GetComponentsInChildren<RotationItem>();
        // Holding the crank down for 1.5 s moves the first rotation part and starts clearing, and
        // crank up stops clearing.
        Run("click CarParkUICtrl.OnCrankDown", "wait 1.5");
        Assert.True(parts[0].percentValue > 0);
        Assert.True(rule.loaderSnowClearer.isClearing);
        Run("click CarParkUICtrl.OnCrankUp");
        Assert.False(rule.loaderSnowClearer.isClearing);
        // The shovel drives the second and third parts together, so their percentages match.
        Run("click CarParkUICtrl.ChangeToShovel", "click CarParkUICtrl.OnShovelDown", "wait 1");
        Assert.True(parts[1].percentValue > 0 && parts[1].percentValue == parts[2].percentValue);
    }

    [Fact]
    public void ALoadDumpedAtTheBayWinsTheLevel()
    {
        var rule = StartLevel(1);
        // Three and a half seconds of cranking fill the shovel. Entering the dump area takes
        // control from the loader, and tipping for 2.5 s fills the truck and gives control back.
        Run("click CarParkUICtrl.OnCrankDown", "wait 3.5");
        Assert.True(rule.loaderSnowClearer.shovelFull);
        Run("touch LoaderArea DumpTruckArea");
        Assert.False(rule.userLoader.canControl);
        Run("click CarParkUICtrl.OnShovelDown", "wait 2.5");
        Assert.True(rule.truckIsFull && rule.userLoader.canControl);
        // The truck parks in bay 1 for 2.5 s and unloads, which completes the only mission and
        // empties the truck.
        Run("leave LoaderArea DumpTruckArea", "click CarParkGameRule.ChangeToTruck", "touch ParkCube Bay1Center", "wait 2.5", "click CarParkGameRule.PressUnloadBtn", "wait 2.5");
        Assert.Contains("text MissionNumber: 1/1", Screen());
        Assert.False(rule.truckIsFull);
        Run("wait 4");
        // Four seconds later the win panel shows three stars and level 2 is unlocked.
        Assert.Contains("panel win: shown", Screen());
        Assert.Contains("panel Star3: shown", Screen());
        Assert.Equal(3, Main.Sington().GetNowLevelData(1).nowStars);
        Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
        // The payout is 2000 starting coins, plus 100 per star above the previous best (300 for
        // three), plus 30 per whole second left. For example, 200.6 s left gives 2000 + 300 + 6000
        // = 8300.
        int time = (int)rule.time;
        Assert.Equal(2000 + 300 + time * 30, User.money);
        Assert.Contains("text TimeBonus: " + time * 30, Screen());
    }

    [Fact]
    public void TimeRunningOutShowsTheFailScreen()
    {
        var rule = StartLevel(1);
        // With half a second left, two seconds bring the timeout: the fail panel shows "Time Out!"
        // and the game is paused through timeScale 0.
        rule.time = 0.5f;
        Run("wait 2");
        Assert.Contains("text InfoText: Time Out!", Screen());
        Assert.Contains("panel Fail: shown", Screen());
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ACrashShowsTheFailScreen()
    {
        var rule = StartLevel(1);
        // A crash switches the camera to the "Dead" view and shows the fail panel within six
        // seconds.
        Run("click CarParkGameRule.CarDead", "wait 6");
        Assert.Equal("Dead", rule.followCamera.nowView);
        Assert.Contains("text InfoText: Your truck crashed!", Screen());
        Assert.Contains("panel Fail: shown", Screen());
    }

    [Fact]
    public void PauseStopsTheClockAndResumeRestartsIt()
    {
        var rule = StartLevel(1);
        // While paused, the clock does not move. After resuming it runs down again, and the Pause
        // object is gone.
        Run("click CarParkGameRule.ShowPause");
        float time = rule.time;
        Run("wait 1");
        Assert.Equal(time, rule.time);
        Assert.Contains("panel Pause: shown", Screen());
        Run("click CarParkGameRule.HidePause", "wait 1.5");
        Assert.True(rule.time < time);
        Assert.False(GameObject.Find("Pause") != null);
    }

    [Fact]
    public void MenuLevelSelectRetryAndNextLeaveTheLevel()
    {
        StartLevel(1);
        // Reset reloads ingame. The extra 3.2 s wait then gets past the start panel, as StartLevel
        // does, before the pause menu is used again.
        Run("click CarParkGameRule.ShowPause", "wait 0.5", "click CarParkGameRule.OnReset", "wait 1.2");
        Assert.Contains("scene: ingame", Screen());
        Run("wait 3.2", "click CarParkGameRule.ShowPause", "wait 0.5", "click CarParkGameRule.OnLevelSelect", "wait 1.2");
        Assert.Contains("scene: Garage", Screen());
        // Next after a win moves nowlevel to 2 and leads to the garage. Menu leads to Cover.
        StartLevel(1).gameObject.SendMessage("ShowWinUI");
        Run("wait 0.5", "click CarParkGameRule.OnNextLevel", "wait 1.2");
        Assert.Equal(2, User.nowlevel);
        Assert.Contains("scene: Garage", Screen());
        StartLevel(1);
        Run("click CarParkGameRule.ShowPause", "wait 0.5", "click CarParkGameRule.OnMenu", "wait 1.2");
        Assert.Contains("scene: Cover", Screen());
    }

    [Fact]
    public void SwitchingVehiclesMovesControlAndTheCamera()
    {
        var rule = StartLevel(1);
        // Switching to the truck moves control and aims the follow camera at the truck's
        // CameraTarget child. The next camera view is then TruckFirst.
        Run("click CarParkGameRule.ChangeToTruck");
        Assert.True(rule.userCar.canControl && !rule.userLoader.canControl);
        Assert.Equal(rule.userCar.transform.Find("CameraTarget"), rule.followCamera.target);
        Run("click CarParkGameRule.CameraNextChange");
        Assert.Equal("TruckFirst", rule.followCamera.nowView);
        Run("click CarParkGameRule.ChangeToLoader");
        Assert.True(rule.userLoader.canControl && !rule.userCar.canControl);
        Assert.Equal(rule.userLoader.transform.Find("CameraTarget"), rule.followCamera.target);
        var ui = Find<CarParkUICtrl>();
        // Turning off the loader slider control hides the crank slider by scaling its mask to
        // zero.
        ui.ToggleLoaderSliderControl(false, false);
        Assert.False(ui.currentSliderControlState);
        Assert.Equal(Vector3.zero, ui.crankSliderMask.transform.localScale);
    }

    [Fact]
    public void TheBayFillsItsBarResetsOnASideAndChecksTheAngle()
    {
        var rule = StartLevel(1);
        // After one second in the bay centre the bar is between 0.4 and 0.55. Touching a side
        // resets the bay's timer to 0.
        Run("click CarParkGameRule.ChangeToTruck", "touch ParkCube Bay1Center", "wait 1");
        var bay = GameObject.Find("UnloadBay1").GetComponent<ParkArea>();
        Assert.InRange(Find<ParkInfo>().bar.fillAmount, 0.4f, 0.55f);
        Run("touch ParkCube Bay1Side0");
        Assert.Equal(0, bay.time);
        Run("leave ParkCube Bay1Side0");
        // Turned 90 degrees, the truck does not succeed even after 3 s. Turned 10 degrees, it
        // succeeds within 2.2 s and the UnLoadff panel shows.
        rule.userCar.transform.rotation = Quaternion.Euler(0, 90, 0);
        Run("wait 3");
        Assert.False(bay.succeed);
        rule.userCar.transform.rotation = Quaternion.Euler(0, 10, 0);
        Run("wait 2.2");
        Assert.True(bay.succeed);
        Assert.Contains("panel UnLoadff: shown", Screen());
    }

    [Fact]
    public void TheBayHoldsTheTruckWhileOneOfItsTwoCubesIsStillInside()
    {
        var rule = StartLevel(1);
        // A second ParkCube under the truck enters the bay centre. After the first cube leaves,
        // the bay still succeeds because one cube stays inside.
        var second = new GameObject("ParkCube");
        second.transform.parent = rule.userCar.transform;
        var bay = GameObject.Find("UnloadBay1").GetComponent<ParkArea>();
        Run("click CarParkGameRule.ChangeToTruck", "touch ParkCube Bay1Center");
        StandIn.Trigger(second.AddComponent<BoxCollider>(), bay.center.GetComponent<Collider>(), true);
        Run("leave ParkCube Bay1Center", "wait 2.5");
        Assert.True(bay.succeed);
    }

    [Fact]
    public void TheMapsTexturesLightAndTheCoinCounterFollowTheData()
    {
        // On map2 the road uses road2, the light intensity is 0.70 and the scene index is 1.
        User.nowScene = "map2";
        StartLevel(4);
        Assert.Contains("material road: SceneTex/road2", Screen());
        Assert.Contains("light: 0.70", Screen());
        Assert.Equal(1, SceneChanger.index);
        Open("Garage");
        // Money changed after the garage opens shows up in the coin counter within 0.6 s.
        User.money = 4321;
        Run("wait 0.6");
        Assert.Contains("text CoinsText: 4321", Screen());
    }
}
