/*
 * Covers the menus around play. It checks that saved progress survives Restart over the same
 * PlayerPrefs file and that Escape opens an exit prompt only outside levels. It also checks that
 * sound settings persist and mute sounds, that the Cover Play button leads to Help and later to
 * map select, and that maps and levels are chosen, unlocked and entered only when open. Restart
 * builds a fresh program start on the prefs file the Game base created for the test.
 */
using System.Linq;
using UnityEngine;
using DarkTonic.MasterAudio;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SavedProgressSurvivesARestart()
    {
        // These values are set, Restart reloads everything from the saved prefs, and each value is
        // read back. Level 6 was never unlocked, so it stays locked.
        User.money = 1234;
        User.nowcar = "car2";
        User.nowScene = "map2";
        User.nowlevel = 4;
        Main.Sington().GetNowLevelData(4).nowStars = 2;
        Main.Sington().GetNowLevelData(5).isunlcok = true;
        Restart();
        Assert.Contains("money: 1234", Screen());
        Assert.Equal(new[] { "car2", "map2" }, new[] { User.nowcar, User.nowScene });
        Assert.Equal(4, User.nowlevel);
        Assert.Equal(2, Main.Sington().GetNowLevelData(4).nowStars);
        Assert.True(Main.Sington().GetNowLevelData(5).isunlcok);
        Assert.False(Main.Sington().GetNowLevelData(6).isunlcok);
    }

    [Fact]
    public void EscapeOpensOneExitPromptThatNoClosesAndYesQuits()
    {
        // A second Escape does not add a second prompt. No closes the prompt and Yes requests
        // quitting.
        Run("key Escape", "key Escape");
        Assert.Single(StandIn.Objects, o => o.name == "ExitGame");
        Run("click ExitGame.No");
        Assert.Null(GameObject.Find("ExitGame"));
        Run("key Escape", "click ExitGame.Yes");
        Assert.True(StandIn.QuitRequested);
    }

    [Fact]
    public void EscapeDoesNothingInALevel()
    {
        StartLevel(1);
        Run("key Escape");
        Assert.Null(GameObject.Find("ExitGame"));
    }

    [Fact]
    public void CoverSwitchesSettingsAndPlayThroughHelp()
    {
        // Both toggles are turned off, and a second OnSetting closes the panel. After Restart they
        // are still off.
        Run("click Cover.OnSetting", "wait 0.5", "tap SoundToggle", "tap MusicToggle");
        Assert.Contains("panel Setting: shown", Screen());
        Assert.Contains("toggle SoundToggle: off", Screen());
        Run("click Cover.OnSetting");
        Assert.Contains("panel Setting: hidden", Screen());
        Restart();
        Run("click Cover.OnSetting", "wait 0.5");
        Assert.Contains("toggle SoundToggle: off", Screen());
        Assert.Contains("toggle MusicToggle: off", Screen());
        // With sound off, playing Buy logs nothing.
        MasterAudio.PlaySound("Buy");
        Assert.False(Logged("Sound Buy"));

        // The first Play opens Help. Once a control is chosen there, Play goes straight to
        // SceneSelect.
        Run("click Cover.OnPlayer", "wait 2.5");
        Assert.Contains("scene: Help", Screen());
        Run("click CtrlChoose.OnChoose 1", "click HelpCtrl.OnBack", "wait 2.5", "click Cover.OnPlayer", "wait 2.5");
        Assert.Contains("scene: SceneSelect", Screen());
    }

    [Fact]
    public void MapSelectPagesShowsInfoAndEntersAnUnlockedMap()
    {
        Open("SceneSelect");
        Run("wait 0.2");
        // The first card describes the quarry and the first page dot is lit. Clicking card 1 pages
        // to it.
        Assert.Contains("text Info: A quarry", Screen());
        Assert.Contains("image point0: UI/point_on", Screen());
        Run("click SceneCard1/SceneButton.OnClick", "wait 0.5");
        Assert.Equal(1, Find<SelectType1>().nowPage);
        Assert.Contains("text Info: A snowy mine", Screen());
        Assert.Contains("image point1: UI/point_on", Screen());
        // Next on the locked second map stays in SceneSelect and leaves its buy button scaled
        // differently from one.
        Run("click SceneSelect.OnNext", "wait 0.2");
        Assert.Contains("scene: SceneSelect", Screen());
        Assert.NotEqual(Vector3.one, GameObject.Find("SceneCard1").transform.Find("BuyButton2").localScale);
        // On a card not in front, the first click pages to it and the second enters the map. Here
        // that opens the garage with map1 chosen.
        Run("click SceneCard0/SceneButton.OnClick", "wait 0.5", "click SceneCard0/SceneButton.OnClick", "wait 1.5");
        Assert.Contains("scene: Garage", Screen());
        Assert.Equal("map1", User.nowScene);
    }

    [Fact]
    public void MapUnlocksWithCoinsOnlyAndRealMoneyIsUnpaid()
    {
        Open("SceneSelect");
        // Paying real money is answered "not paid". 2000 coins are not enough, and the map stays
        // locked.
        Run("click SceneCard1/SceneButton.OnClick", "wait 0.5", "click SceneCard1/SceneButton.OnBuyByRealMoney");
        Assert.True(Logged("purchase unlockmap2 answered: not paid"));
        Run("click SceneCard1/SceneButton.OnBuy", "click InfoWindowsCtrl.OnYes");
        Assert.Contains("text InfoText: Not enough cash!", Screen());
        Run("click InfoWindowsCtrl.OnNo");
        Assert.False(Map("map2").isunlcok);
        User.money = 6000;
        // With 6000 coins the unlock costs 5000, leaving 1000, and map2 becomes the current map.
        Run("click SceneCard1/SceneButton.OnBuy", "click InfoWindowsCtrl.OnYes");
        Assert.Equal(1000, User.money);
        Assert.Equal("map2", User.nowScene);
        Run("click SceneSelect.OnBack", "wait 2.5");
        Assert.Contains("scene: Cover", Screen());
    }

    [Fact]
    public void LevelSelectListsTheMapsLevelsAndStartsOnlyUnlockedOnes()
    {
        // Level 1 is given two stars, so its icon shows two lit stars and one dark.
        Main.Sington().GetNowLevelData(1).nowStars = 2;
        Open("LevelSelect");
        var icons = Object.FindObjectsOfType<LevelIcon>().OrderBy(i => i.level).ToList();
        Assert.Equal(new[] { 1, 2, 3 }, icons.Select(i => i.level));
        // Only level 1 of the map's three levels is open. Clicking the locked level 2 icon stays
        // in LevelSelect, while level 1 starts ingame and sets nowlevel to 1.
        Assert.Equal(new[] { false, true, true }, icons.Select(i => i.islock));
        Assert.Equal(new[] { "UI/star_light", "UI/star_light", "UI/star_dark" }, icons[0].stars.Select(s => s.sprite.name));
        Run("click LevelIcon1/LevelIcon.OnClick", "wait 1.5");
        Assert.Contains("scene: LevelSelect", Screen());
        Run("click LevelSelect.Back", "wait 1.5");
        Assert.Contains("scene: Garage", Screen());
        Open("LevelSelect");
        Run("click LevelIcon0/LevelIcon.OnClick", "wait 1.5");
        Assert.Contains("scene: ingame", Screen());
        Assert.Equal(1, User.nowlevel);
    }
}
