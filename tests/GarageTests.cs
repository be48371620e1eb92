/*
 * Tests the garage scene: paging between cars, buying and upgrading with coins, real-money buttons
 * that get a "not paid" answer, buying paints, wheels and boards, and the daily bonus on a repeat
 * day. The tests call NoDailyBonus before opening the garage so the bonus window does not get in
 * the way. Money starts at 2000, and the purchase asserts are traced from that figure.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Game
{
    [Fact]
    public void CarsPageWithButtonsAndSwipeShowingStatsPricesAndLock()
    {
        NoDailyBonus();
        Open("Garage");
        // The first car is unlocked and its speed bar fills to 0.40.
        Assert.Contains("image SpeedBar: fill 0.40", Screen());
        Assert.Contains("panel CarLock: hidden", Screen());
        // The second car shows a price of 3000 coins or $1.99 and a 0.50 speed bar, and it is
        // locked. Its RightButton is gone, so it is the last car.
        Run("click Garage.OnRight", "wait 0.5");
        Assert.Contains("text CarNeedMoney: 3000", Screen());
        Assert.Contains("text CarNeedRealMoneyText: $1.99", Screen());
        Assert.Contains("image SpeedBar: fill 0.50", Screen());
        Assert.Contains("panel CarLock: shown", Screen());
        Assert.False(GameObject.Find("RightButton") != null);
        // Dragging from x 600 to x 300 returns to car 0, and dragging the other way goes back to
        // car 1.
        Run("drag 600 300 300 300");
        Assert.Equal(0, Find<Garage>().nowCar);
        Run("drag 300 300 600 300");
        Assert.Equal(1, Find<Garage>().nowCar);
    }

    [Fact]
    public void BuyAndUpgradeWithCoinsWhileRealMoneyIsUnpaid()
    {
        NoDailyBonus();
        Open("Garage");
        // The 2000 starting coins cannot cover 3000, so the info window shows "Not enough cash!".
        Run("click Garage.OnRight", "click Garage.BuyCar", "click InfoWindowsCtrl.OnYes");
        Assert.Contains("text InfoText: Not enough cash!", Screen());
        // Both real-money buttons are answered "not paid", and the car stays locked.
        Run("click InfoWindowsCtrl.OnNo", "click Garage.OnRealMoneyBuy", "click Garage.OnFullUpdate");
        Assert.True(Logged("buycar2 answered: not paid"));
        Assert.True(Logged("fullupdatecar2 answered: not paid"));
        Assert.False(Find<Garage>().GetNowCar().isunlcok);
        User.money = 4000;
        // With 4000 coins, buying for 3000 and one coin upgrade leave 200, so that upgrade costs
        // 800. The car reaches level 1 and its speed bar fills to 0.54.
        Run("click Garage.BuyCar", "click InfoWindowsCtrl.OnYes", "click Garage.OnClickUpdate", "click InfoWindowsCtrl.OnYes");
        Assert.Equal(200, User.money);
        Assert.True(Find<Garage>().GetNowCar().isunlcok);
        Assert.Equal(1, Find<Garage>().GetNowCar().nowLevel);
        Assert.Contains("image SpeedBar: fill 0.54", Screen());
        // Watching the reward ad raises the car straight to level 5 and hides the upgrade button.
        Run("click RewardWatchAdButton.OnClick", "wait 1.2");
        Assert.Equal(5, Find<Garage>().GetNowCar().nowLevel);
        Assert.Contains("panel UpgradeButton: hidden", Screen());
        // Play stores car2 as the current car and leads to LevelSelect.
        Run("click Garage.Play", "wait 2.5");
        Assert.Equal("car2", User.nowcar);
        Assert.Contains("scene: LevelSelect", Screen());
    }

    [Fact]
    public void PaintsWheelsAndBoardsAreListedBoughtAndApplied()
    {
        NoDailyBonus();
        Open("Garage");
        Assert.Equal(3, Object.FindObjectsOfType<ItemListCtrl>()[0].list.Count);
        // The second paint costs 300, so 2000 becomes 1700. It is applied both to the car's data
        // and to the showcase loader's body texture.
        Run("click PaintItem(Clone)#2/ItemBuyButton.OnClick");
        Assert.Contains("text PriceText: 300", Screen());
        Run("click InfoWindowsCtrl.OnYes");
        Assert.Equal(1700, User.money);
        Assert.Equal("paint2", Find<Garage>().GetNowCar().nowpaint.Key);
        Assert.Equal("CarTex/loader_paint2", GameObject.Find("ShowLoader1(Clone)").GetComponent<PartyBus>().body.GetTexture("_MainTex").name);
        // The second wheel is taken by watching an ad, so money stays at 1700 and the wheel
        // texture changes.
        Run("click WheelItem(Clone)#2/ItemBuyButton.OnClick", "click InfoWindowsCtrl.OnWatchAd", "wait 1.2");
        Assert.Equal(1700, User.money);
        Assert.Equal("wheel2", Find<Garage>().GetNowCar().nowwheel.Key);
        Assert.Equal("CarTex/loader_wheel2", GameObject.Find("ShowLoader1(Clone)").GetComponent<PartyBus>().wheel.GetTexture("_MainTex").name);
        // Unlocking the second board asks for confirmation and takes 500, so 1700 becomes 1200.
        Run("click BoardItem(Clone)#2/ItemBuyButton.OnClick");
        Assert.Contains("text InfoText: Do you wanna unlock this breast board?", Screen());
        Run("click InfoWindowsCtrl.OnYes");
        Assert.Equal(1200, User.money);
        Assert.DoesNotContain("text NeedMoney: 500", Screen());
        Assert.True(Logged("Sound WheelUpdate"));
    }

    [Fact]
    public void TheDailyBonusIsNotOfferedAgainOnTheSameDay()
    {
        // With today saved as the bonus day, the garage adds nothing to the 2000 coins and no
        // DailyBonus object appears.
        PlayerPrefs.SetInt("NowDay", System.DateTime.Now.DayOfYear);
        PlayerPrefs.SetInt("DailyBouns", 2);
        Open("Garage");
        Run("wait 2.2");
        Assert.Equal(2000, User.money);
        Assert.False(GameObject.Find("DailyBonus") != null);
    }
}
