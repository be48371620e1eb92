/*
 * Tests the game's ads, promotion buttons, push messages and hidden debug text through helpers
 * inherited from Game. Run takes scripted steps such as clicks, waits, mouse taps and push
 * messages, and each test then checks the lines gathered in StandIn.Log, the current screen,
 * object state or PlayerPrefs. ZallalinSDK switches are flipped directly between steps, and a
 * Restart or a FreashZallalinComponents call follows before their effect is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : Game
{
    /// <summary>
    /// Counts every log line that contains the text anywhere, so a longer line holding it also
    /// counts.
    /// </summary>
    static int Count(string text) { return StandIn.Log.Count(l => l.Contains(text)); }

    [Fact]
    public void InterstitialsFollowTheirKeptSwitchAndTheRemoveAdsButton()
    {
        Run("click RemoveAdButton.OnPointerUp", "wait 2.5");
        // Before the switch is turned off, this click leads to the Shop scene; after the switch
        // and a Restart the button must be gray at half intensity, and the same click must lead to
        // Cover instead.
        Assert.Contains("scene: Shop", Screen());
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        Restart();
        Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), GameObject.Find("RemoveAdButton").GetComponent<Image>().color);
        Run("click RemoveAdButton.OnPointerUp", "wait 2.5");
        Assert.Contains("scene: Cover", Screen());
        StartLevel(1);
        Find<CarParkGameRule>().CarDead();
        // After CarDead the test waits six seconds and expects no log line at all containing "Ads:
        // interstitial shown".
        Run("wait 6");
        Assert.Equal(0, Count("Ads: interstitial shown"));
    }

    [Fact]
    public void ABoughtCarTurnsInterstitialsOff()
    {
        NoDailyBonus();
        Open("Garage");
        Run("click Garage.OnRight", "click Garage.OnRealMoneyBuy");
        Assert.False(Find<Garage>().GetNowCar().isunlcok);
        Assert.True(ZallalinSDK.Instance().isAdmobInterstitialOpen);
        ZallalinSDK.Instance().OnBuy();
        Assert.True(Find<Garage>().GetNowCar().isunlcok);
        Assert.False(ZallalinSDK.Instance().isAdmobInterstitialOpen);
        // The default of 1 makes this pass only when the key was really written as 0, not when it
        // is missing.
        Assert.Equal(0, PlayerPrefs.GetInt("IsZallalinSDKInterstitialOpen", 1));
    }

    [Fact]
    public void AdMobAndShowControlsFollowTheirChanceCountsAndSwitches()
    {
        // Opens Cover four times; over these opens two AdMob interstitials must appear and the
        // rate button must stay hidden at scale zero, then one more open must show it at full
        // scale.
        for (int visit = 2; visit <= 5; visit++) Open("Cover");
        Assert.Equal(2, Count("AdMob: interstitial shown"));
        Assert.Equal(Vector3.zero, GameObject.Find("RateButton").transform.localScale);
        Open("Cover");
        Assert.Equal(Vector3.one, GameObject.Find("RateButton").transform.localScale);

        var banner = GameObject.Find("AdMobBanner").GetComponent<ZallalinAdMob>();
        ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        ZallalinSDK.Instance().FreashZallalinComponents();
        Assert.False(AdmobAd.Instance().bannerShown);
        ZallalinSDK.Instance().OpenAdMobeBannerAllTheTime();
        ZallalinSDK.Instance().FreashZallalinComponents();
        Assert.True(AdmobAd.Instance().bannerShown);
        // With the banner disabled and its chance set to 0, enabling it again must not add a
        // "AdMob: banner shown" line.
        banner.enabled = false;
        banner.showChangce = 0;
        int shown = Count("AdMob: banner shown");
        banner.enabled = true;
        Assert.Equal(shown, Count("AdMob: banner shown"));
    }

    [Fact]
    public void ThirtyTapsInTheCornerOpenTheDebugText()
    {
        // Thirty taps at (20, 20) must leave the debug text unset; only the thirty-first tap sets
        // it.
        for (int i = 0; i < 30; i++) Run("mouse 20 20");
        Assert.Null(StandIn.GuiText);
        Run("mouse 20 20");
        Assert.StartsWith("-isloadFalse", StandIn.GuiText);
    }

    [Fact]
    public void TheHouseAdShowsTheServersBannerAndOpensItsLink()
    {
        Run("wait 0.2");
        Assert.EndsWith("/banner.png", GameObject.Find("housead").GetComponent<Image>().sprite.name);
        Run("click houseadnew.OnClick", "wait 0.2");
        Assert.True(Logged("OpenURL " + AdServer.StorePage));
        ZallalinSDK.Instance().CloseHouseAdAllTheTime();
        ZallalinSDK.Instance().FreashZallalinComponents();
        Assert.Equal(Vector3.zero, GameObject.Find("housead").transform.localScale);
    }

    [Fact]
    public void PushRegistersTheDeviceAndHandlesNotificationsAndClicks()
    {
        Run("wait 0.2");
        // Takes the text after "-> " in the first log line holding "registrationId -> " and
        // expects the server to have that code.
        var id = StandIn.Log.First(l => l.Contains("registrationId -> ")).Split("-> ")[1];
        Assert.Contains(id, AdServer.DeviceCodes);
        Run("push title=Hello body=Come_back");
        Assert.True(Logged("notification[\"title\"] -> Hello"));
        // An opengame click must open a market details page for the package in actioninfo, while
        // an openurl click opens actioninfo as given.
        Run("pushclick action=opengame actioninfo=com.example.next");
        Assert.True(Logged("OpenURL market://details?id=com.example.next"));
        Run("pushclick action=openurl actioninfo=https://example.com/news");
        Assert.True(Logged("OpenURL https://example.com/news"));
    }

    [Fact]
    public void TheFacebookAndMoreGamesButtonsOpenTheirPages()
    {
        Run("click FaceBookButton.OnPointerUp", "click MoreGameButton.OnPointerUp");
        Assert.True(Logged("OpenURL https://www.facebook.com/ExampleStudio"));
        Assert.True(Logged("OpenURL market://search?q=pub:ZallalinGames"));
    }
}
