/*
 * Checks game rules: the daily bonus streak, coins paid for a win, Next at the end of a map or of
 * the game, saving data only on change, number separators, dropping a destroyed notification
 * observer, the camera view cycle, refusing the unload button and the store's paid answer. Each
 * rule is set up by writing PlayerPrefs or user data directly, or by sending a message to the
 * level rule object.
 */
using System;
using GameDataEditor;
using UnityEngine;
using Xunit;

public class RulesTests : Game
{
    /// <summary>Opens the garage with the given streak saved and gives back the coins paid.</summary>
    int DailyBonus(int daysAgo, int streak)
    {
        // The saved bonus day is moved back by daysAgo so the garage sees that gap. The return
        // value is the coins added during the bonus wait.
        PlayerPrefs.SetInt("NowDay", DateTime.Now.DayOfYear - daysAgo);
        PlayerPrefs.SetInt("DailyBouns", streak);
        int before = User.money;
        Open("Garage");
        Run("wait 2.2");
        return User.money - before;
    }

    [Fact]
    public void TheDailyBonusStreakGoesOnBreaksAndWrapsAfterTheFifthDay()
    {
        // One day later, streak 1 pays 300 and saves streak 2. A three-day gap pays 100 and resets
        // the streak to 0.
        Assert.Equal(300, DailyBonus(1, 1));
        Assert.Equal(2, PlayerPrefs.GetInt("DailyBouns"));
        Assert.Equal(100, DailyBonus(3, 2));
        Assert.Equal(0, PlayerPrefs.GetInt("DailyBouns"));
        // After a streak of 4 the next day pays 100 and the streak goes back to 0.
        Assert.Equal(100, DailyBonus(1, 4));
        Assert.Equal(0, PlayerPrefs.GetInt("DailyBouns"));
    }

    [Fact]
    public void WinCoinsPayOnlyForStarsAboveTheBest()
    {
        var rule = StartLevel(1);
        // With a previous best of one star and 100.7 s left, the win gives two stars. It pays 100
        // for the one new star plus 100 × 30 = 3000 for time, since the fraction is dropped.
        Main.Sington().GetNowLevelData(1).nowStars = 1;
        rule.time = 100.7f;
        rule.gameObject.SendMessage("ShowWinUI");
        Assert.Equal(2000 + 100 + 3000, User.money);
        Assert.Equal(2, Main.Sington().GetNowLevelData(1).nowStars);
        Run("wait 0.5");
        Assert.Contains("text StarCount: x1", Screen());
        Assert.Contains("text TimeBonus: 3000", Screen());
        // A second win at 50 s pays 1500 for time and nothing for stars, since two is not above
        // the best of two: 5100 + 1500.
        rule.time = 50;
        rule.gameObject.SendMessage("ShowWinUI");
        Assert.Equal(5100 + 1500, User.money);
        Assert.Equal(2, Main.Sington().GetNowLevelData(1).nowStars);
    }

    [Fact]
    public void TheLastLevelHasNoNextAndANextOnAnotherMapGoesToTheMapSelect()
    {
        // Level 6 has no level 7, so Next goes to Cover.
        StartLevel(6).gameObject.SendMessage("ShowWinUI");
        Assert.Null(Main.Sington().GetNowLevelData(7));
        Run("wait 0.5", "click CarParkGameRule.OnNextLevel", "wait 1.2");
        Assert.Contains("scene: Cover", Screen());
        // Level 4 lies on another map, so Next from level 3 opens SceneSelect and leaves nowlevel
        // at 3.
        StartLevel(3).gameObject.SendMessage("ShowWinUI");
        Run("wait 0.5", "click CarParkGameRule.OnNextLevel", "wait 1.2");
        Assert.Contains("scene: SceneSelect", Screen());
        Assert.Equal(3, User.nowlevel);
    }

    [Fact]
    public void DataIsSavedOnlyOnChangeAndReadBackAfterAReload()
    {
        // Writing the value money already holds stores nothing. A different value creates the key.
        User.money = 2000;
        Assert.False(PlayerPrefs.HasKey("UserData_money"));
        User.money = 2500;
        Assert.True(PlayerPrefs.HasKey("UserData_money"));
        GDECarData car;
        Main.Sington().GetGameDate().TryGetCustom("car1", out car);
        GDEItemData paint;
        Main.Sington().GetGameDate().TryGetCustom("paint3", out paint);
        // The paint change is persisted and still there after the data manager reloads.
        car.nowpaint = paint;
        GDEDataManager.Init("gde_data");
        Main.Sington().GetGameDate().TryGetCustom("car1", out car);
        Assert.Equal("paint3", car.nowpaint.Key);
        Assert.Equal(2500, User.money);
        Main.Sington().SaveUserData();
        Assert.True(PlayerPrefs.HasKey("UserData_nowScene"));
    }

    [Fact]
    public void NumbersGetSeparatorsLeftOfTheDecimalPoint()
    {
        // Digits left of the decimal point are grouped in threes by default. The extra arguments
        // give groups of 4 with a space.
        Assert.Equal("1,234,567.89", Coins.ToSeparatedNumber("1234567.89"));
        Assert.Equal("123,456", Coins.ToSeparatedNumber("123456"));
        Assert.Equal("12", Coins.ToSeparatedNumber("12"));
        Assert.Equal("1 0000", Coins.ToSeparatedNumber("10000", 4, " "));
    }

    [Fact]
    public void ADestroyedObserverIsDroppedAndTheOthersStillHear()
    {
        var gone = new GameObject("Gone").AddComponent<InGameMission>();
        var kept = new GameObject("Kept").AddComponent<InGameMission>();
        StandIn.Step();
        // Destroying one observer before a post must not break delivery: the other still counts
        // its stone, and no exception is logged.
        UnityEngine.Object.DestroyImmediate(gone.gameObject);
        NotificationCenter.DefaultCenter.PostNotification(kept, "LoaderBeginStone");
        Assert.Equal(1, kept.nowstoneMissionNumber);
        Assert.False(Logged("Exception"));
    }

    [Fact]
    public void TheCameraCycleSkipsViewsOfTheVehicleNotDriven()
    {
        var rule = StartLevel(1);
        // Driving the loader, the cycle goes Camera1, then LoaderFirst, then back to Camera1 two
        // presses later, skipping the truck views. While vehicles are frozen the view does not
        // change.
        Run("click CarParkGameRule.CameraNextChange");
        Assert.Equal("LoaderFirst", rule.followCamera.nowView);
        Run("click CarParkGameRule.CameraNextChange", "click CarParkGameRule.CameraNextChange");
        Assert.Equal("Camera1", rule.followCamera.nowView);
        rule.SetVehicleFreeze();
        Run("click CarParkGameRule.CameraNextChange");
        Assert.Equal("Camera1", rule.followCamera.nowView);
    }

    [Fact]
    public void TheUnloadButtonIsRefusedBeforeParkingAndAfterItsPressAtASecondBay()
    {
        var rule = StartLevel(1);
        // Two missions keep the level running after the first delivery, so bay 2 can still be
        // tried.
        rule.ingameMission.allMissionNumber = 2;
        Run("click CarParkGameRule.ChangeToTruck");
        // Unload is refused before parking. After a delivery at bay 1 it is refused again at bay
        // 2, although the button is active.
        Assert.Throws<ArgumentException>(() => Run("click CarParkGameRule.PressUnloadBtn"));
        DeliverLoad(1);
        Assert.Contains("text MissionNumber: 1/2", Screen());
        Run("click CarParkGameRule.ChangeToTruck", "leave ParkCube Bay1Center", "touch ParkCube Bay2Center", "wait 2.5");
        Assert.True(rule.unloadBtn.gameObject.activeInHierarchy);
        Assert.Throws<ArgumentException>(() => Run("click CarParkGameRule.PressUnloadBtn"));
    }

    [Fact]
    public void TheStoresPaidAnswerIsNoButton()
    {
        Open("SceneSelect");
        Run("click SceneCard1/SceneButton.OnClick", "wait 0.5", "click SceneCard1/SceneButton.OnBuyByRealMoney");
        // The store's buy button is refused, and map2 stays locked.
        Assert.Throws<ArgumentException>(() => Run("click ZallalinSDK.OnBuy"));
        Assert.False(Map("map2").isunlcok);
    }
}
