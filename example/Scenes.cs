// The host's part, as Unity would do it: builds each scene and prefab the scripts load, wired as the
// inspector would, with blank art. Tests load scenes through this same registration.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Scenes
{
    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // With worldPositionStays false, the local position and scale stay at their defaults under
        // the parent.
        if (parent != null) g.transform.SetParent(parent, false);
        // Deactivation happens after parenting, so inactive templates still sit in their place in
        // the hierarchy.
        if (!active) g.SetActive(false);
        return g;
    }
    static GameObject Go(string name, GameObject parent, bool active = true) { return Go(name, parent.transform, active); }
    static Text Txt(string name, GameObject parent, string text = "") { var t = Go(name, parent).AddComponent<Text>(); t.text = text; return t; }
    /// <summary>
    /// Without art the sprite stays unset; Resources.Load gives null when nothing exists at that
    /// path.
    /// </summary>
    static Image Img(string name, GameObject parent, string art = null) { var i = Go(name, parent).AddComponent<Image>(); if (art != null) i.sprite = Art(art); return i; }
    static GameObject Panel(string name, GameObject parent, bool shown = false, bool active = true)
    {
        var g = Go(name, parent, active);
        // isShow sets the starting state that Host.Screen reports as "panel <name>: shown/hidden";
        // panels start hidden unless asked otherwise.
        g.AddComponent<UITween>().isShow = shown;
        return g;
    }
    static void Buttons(GameObject panel, MonoBehaviour target, params string[] methods)
    {
        // Each method gets its own child object named after it, for example "OnReset" becomes
        // "OnResetButton", wired to call that method on the target.
        foreach (var m in methods) StandIn.Wire(Go(m + "Button", panel), target, m);
    }
    static Collider Box(string name, GameObject parent) { return Go(name, parent).AddComponent<BoxCollider>(); }
    static Material Mat(string name) { return new Material { name = name }; }
    static Sprite Art(string name) { return Resources.Load<Sprite>(name); }

    public static void Register()
    {
        // Scene names are matched as written, so "ingame" stays lowercase while the others are
        // capitalised.
        StandIn.RegisterScene("Loading", Loading);
        StandIn.RegisterScene("Cover", Cover);
        StandIn.RegisterScene("Help", Help);
        StandIn.RegisterScene("SceneSelect", SceneSelect);
        StandIn.RegisterScene("Garage", Garage);
        StandIn.RegisterScene("LevelSelect", LevelSelect);
        StandIn.RegisterScene("ingame", Ingame);
        // The shop scene is only a canvas with a title text.
        StandIn.RegisterScene("Shop", () => Txt("ShopTitle", Go("Canvas"), "Shop"));

        // Each prefab is built fresh by its callback every time it is requested.
        StandIn.RegisterPrefab("ExitGame", () => { var g = Go("ExitGame"); g.AddComponent<ExitGame>(); Txt("Ask", g, "Quit the game?"); return g; });
        StandIn.RegisterPrefab("Unibill", () => { var g = Go("Unibill"); g.AddComponent<UnibillDemo>(); return g; });
        StandIn.RegisterPrefab("InfoWindows", InfoWindows);
        StandIn.RegisterPrefab("ParkInfo", () => { var g = Go("ParkInfo"); g.AddComponent<ParkInfo>().bar = Img("Bar", g); return g; });
        // Copying i into n gives each callback its own number. If the loop variable itself were
        // captured, every level callback would see its final value 7.
        for (int i = 1; i <= 6; i++) { int n = i; StandIn.RegisterPrefab("Level/Level" + n, () => Level(n)); }
        // This registers Bus/truck1 to Bus/truck4.
        for (int i = 1; i <= 4; i++) { int n = i; StandIn.RegisterPrefab("Bus/truck" + n, () => Truck(n)); }
        for (int i = 1; i <= 2; i++)
        {
            int n = i;
            // Loaders 1 and 2 are registered under two paths: a drivable one with controls and
            // triggers, and a show model that has only its paint.
            StandIn.RegisterPrefab("Bus/car" + n, () => Loader(n));
            StandIn.RegisterPrefab("ShowBus/loader" + n, () => ShowLoader(n));
        }
        foreach (var tip in new[] { "LevelTip1_1", "LevelTip1_4", "LevelTip1_5", "LevelTip1_6", "LevelTip1_7", "LevelTip1_8", "LevelTip1_9", "LevelTip2_1", "LevelTip3_1", "GuidePoint1" })
        {
            string name = tip;
            // Each tip's text is its own prefab name, so Host.Screen shows which tip appeared.
            StandIn.RegisterPrefab(name, () => { var g = Go(name); Txt("TipText", g, name); return g; });
        }
        // The rock carries only a renderer and is the object that Level's RockSpot loads.
        StandIn.RegisterPrefab("Props/Rock", () => { var g = Go("Rock"); g.AddComponent<MeshRenderer>(); return g; });
    }

    static GameObject InfoWindows()
    {
        var g = Go("InfoWindows");
        var w = g.AddComponent<InfoWindowsCtrl>();
        w.infoText = Txt("InfoText", g);
        w.priceText = Txt("PriceText", g);
        w.noButton = Go("NoButton", g);
        w.watchAdButton = Go("WatchAdButton", g);
        // YesButton is created but no field references it.
        Go("YesButton", g);
        return g;
    }

    static void Loading()
    {
        var canvas = Go("Canvas");
        // The global:: prefix is needed because inside Scenes the name Loading refers to this
        // method, not to the component type; the same applies to Cover, Garage, SceneSelect and
        // LevelSelect below.
        var loading = Go("Loading", canvas).AddComponent<global::Loading>();
        var animate = Go("LoadingAnimate", canvas).AddComponent<LoadingAnimate>();
        animate.loading = loading;
        animate.car = (RectTransform)Img("Car", canvas).transform;
        // Both tip panels start hidden.
        Panel("Tip1", canvas); Panel("Tip2", canvas);
        Go("Tips", canvas).AddComponent<TipCtrl>();
    }

    static void Cover()
    {
        var canvas = Go("Canvas");
        Panel("Cover", canvas);
        var setting = Panel("Setting", canvas);
        var cover = Go("CoverCtrl", canvas).AddComponent<global::Cover>();
        // The toggles sit under the hidden Setting panel, and tapping one calls OnSound or OnMusic
        // on the Cover component.
        cover.sound = StandIn.Wire(Go("SoundToggle", setting).AddComponent<Toggle>(), cover, "OnSound");
        cover.music = StandIn.Wire(Go("MusicToggle", setting).AddComponent<Toggle>(), cover, "OnMusic");
        // The ad, link and push objects live on the cover.
        Go("AdsHandler").AddComponent<AdsHandler>();
        Go("NativeGCMListener").AddComponent<NativeGCMListener>();
        Go("NativeNotificationListener").AddComponent<NativeNotificationListener>();
        var house = Go("HouseAd", canvas);
        house.AddComponent<Image>();
        // An empty showCount array is given to the house ad and the banner.
        house.AddComponent<houseadnew>().showCount = new int[0];
        Go("RemoveAdButton", canvas).AddComponent<Image>().gameObject.AddComponent<RemoveAdButton>();
        Go("FaceBookButton", canvas).AddComponent<FaceBookButton>();
        Go("MoreGameButton", canvas).AddComponent<MoreGameButton>();
        var banner = Go("AdMobBanner", canvas).AddComponent<ZallalinAdMob>();
        banner.adType = ZallalinAdMob.AdType.Banner;
        banner.showCount = new int[0];
        var interstitial = Go("AdMobInterstitial", canvas).AddComponent<ZallalinAdMob>();
        interstitial.saveKey = "CoverAd";
        // Only the interstitial has a save key, and its counts are 1 and 2, while the rate button
        // gets the single count 1.
        interstitial.showCount = new[] { 1, 2 };
        Go("RateButton", canvas).AddComponent<ZallalinItemShowCtrl>().showCount = new[] { 1 };
    }

    static void Help()
    {
        var canvas = Go("Canvas");
        Panel("Help", canvas);
        Go("HelpCtrl", canvas).AddComponent<HelpCtrl>();
        Go("CtrlChoose", canvas).AddComponent<CtrlChoose>();
    }

    /// <summary>
    /// The Coins component and its text are siblings under the canvas, not parent and child.
    /// </summary>
    static Coins CoinsText(GameObject canvas) { var c = Go("Coins", canvas).AddComponent<global::Coins>(); c.text = Txt("CoinsText", canvas); return c; }

    /// <summary>
    /// The pager and the list maker share one content RectTransform and one step. For example, the
    /// scene cards use 400 and the level icons 200, so each page is one item wide.
    /// </summary>
    static SelectType1 Pager(GameObject canvas, float step, out LevelListMaker maker, GameObject template)
    {
        var content = Go("Content", canvas);
        var page = Go("Pager", canvas).AddComponent<SelectType1>();
        // The cast holds because SetParent under the UI canvas is expected to give content a
        // RectTransform.
        page.content = (RectTransform)content.transform;
        page.pageWidth = step;
        maker = Go("ListMaker", canvas).AddComponent<LevelListMaker>();
        maker.template = template;
        maker.content = page.content;
        maker.step = step;
        return page;
    }

    static void SceneSelect()
    {
        var canvas = Go("Canvas");
        var select = canvas.AddComponent<global::SceneSelect>();
        var centre = (RectTransform)Go("ZoomIn", canvas).transform;
        var side = (RectTransform)Go("ZoomOut", canvas).transform;
        // The side position is offset by 400, the same as the scene pager's step.
        side.anchoredPosition = new Vector2(400, 0);
        // The card stays inactive as a template, and the list maker is given it to copy.
        var card = Go("SceneCard", canvas, false);
        var button = card.AddComponent<SceneButton>();
        button.sceneName = Txt("SceneName", card);
        button.view = Img("View", card);
        button.lockImage = Img("Lock", card, "UI/lock");
        button.outLine = Img("OutLine", card);
        // The two buy buttons are wired to the card's own methods, and their price texts are
        // children of them, so hiding a button also hides its price.
        button.buyButton = StandIn.Wire(Go("BuyButton", card), button, "OnBuy").gameObject;
        button.buyButton2 = StandIn.Wire(Go("BuyButton2", card), button, "OnBuyByRealMoney").gameObject;
        button.needCoin = Txt("NeedCoin", button.buyButton);
        button.needMoney = Txt("NeedMoney", button.buyButton2);
        button.tapToEnter = Img("TapToEnter", card);
        button.zoomInPosition = centre;
        button.zoomOutPosition = side;
        button.shakeDuration = 0.5f;
        button.shakeStrength = 0.3f;
        LevelListMaker maker;
        select.page = Pager(canvas, 400, out maker, card);
        select.sceneCreator = maker;
        select.info = Txt("Info", canvas);
        select.nextButton = Img("NextButton", canvas);
        // Page points follow the same pager, using on and off art spaced 30 apart.
        var points = Go("PagePoints", canvas).AddComponent<PagePoint1>();
        points.selector = select.page;
        points.choosePoint = Art("UI/point_on");
        points.noChoosePoint = Art("UI/point_off");
        points.xDistance = 30;
        CoinsText(canvas);
    }

    static void Garage()
    {
        var canvas = Go("Canvas");
        // The camera sits at the root, outside the canvas, and the garage turns its transform.
        var cam = Go("Main Camera").AddComponent<Camera>();
        Go("CameraPoint", canvas).AddComponent<ShowCarCameraInfo>().targetPosition = new Vector3(0, 2, -6);
        // CarLock and the banners and buttons that follow all start hidden.
        var carLock = Panel("CarLock", canvas);
        Panel("UpgradeButton", canvas);
        Panel("PaintBanner", canvas);
        Panel("WheelBanner", canvas);
        Panel("UpgradeBanner", canvas);
        Panel("BoardBanner", canvas);
        Panel("ShakeUnlockButtons", canvas);
        Txt("CarNeedRealMoneyText", canvas);
        var garage = Go("Garage", canvas).AddComponent<global::Garage>();
        // BusSpace is a root object, not under the canvas.
        garage.busSpace = Go("BusSpace").transform;
        garage.ccamera = cam.transform;
        garage.rightButton = StandIn.Wire(Img("RightButton", canvas, "UI/right").gameObject, garage, "OnRight").gameObject;
        garage.leftButton = StandIn.Wire(Img("LeftButton", canvas, "UI/left").gameObject, garage, "OnLeft").gameObject;
        garage.carNeedMoney = Txt("CarNeedMoney", carLock);
        garage.paints = Items(canvas, "Paint", ItemBuyButton.ItemType.paint);
        garage.wheels = Items(canvas, "Wheel", ItemBuyButton.ItemType.wheel);
        garage.borads = Items(canvas, "Board", ItemBuyButton.ItemType.board);
        garage.speedImageSlot = Go("SpeedSlot", canvas).AddComponent<ImageSlot>();
        // Both image slots start with no images.
        garage.speedImageSlot.images = new Image[0];
        garage.handingImageSlot = Go("HandlingSlot", canvas).AddComponent<ImageSlot>();
        garage.handingImageSlot.images = new Image[0];
        garage.speedImage = Img("SpeedBar", canvas);
        garage.handleImage = Img("HandlingBar", canvas);
        garage.fullspeed = Img("FullSpeedBar", canvas);
        garage.fullhandle = Img("FullHandlingBar", canvas);
        garage.upDateNeedMoney = Txt("UpgradeMoney", canvas);
        garage.fullDateNeedMoney = Txt("FullUpgradeMoney", canvas);
        garage.nowCarIndex_text = Txt("CarIndex", canvas);
        garage.upgradeReward = Go("UpgradeWatchAd", canvas).AddComponent<RewardWatchAdButton>();
        // The daily bonus window is built inactive.
        garage.daily = Daily(canvas);
        CoinsText(canvas);
    }

    static ItemListCtrl Items(GameObject canvas, string kind, ItemBuyButton.ItemType type)
    {
        var list = Go(kind + "List", canvas).AddComponent<ItemListCtrl>();
        list.plane = (RectTransform)Go(kind + "Plane", list.gameObject).transform;
        // The item template is inactive under its list and is handed to the list as copyobj. Only
        // paint items get swatch art.
        var item = Go(kind + "Item", list.gameObject, false);
        var button = item.AddComponent<ItemBuyButton>();
        button.type = type;
        button.paintColor = Img("Color", item, type == ItemBuyButton.ItemType.paint ? "UI/swatch" : null);
        button.button = item.AddComponent<Image>();
        button.carlock = Img("Lock", item, "UI/lock");
        // The price text sits under the lock image, so it follows the lock's visibility.
        button.needmoney = Txt("NeedMoney", button.carlock.gameObject);
        list.copyobj = item;
        return list;
    }

    static GameObject Daily(GameObject canvas)
    {
        var daily = Go("DailyBonus", canvas, false);
        var ctrl = daily.AddComponent<DailyBonusCtrl>();
        ctrl.closeButton = StandIn.Wire(Go("CloseButton", daily), ctrl, "Close").gameObject;
        // There are five days, and day i+1 pays 100 × (i+1) coins: day 1 pays 100 and day 5 pays
        // 500.
        ctrl.list = new DayItem[5];
        for (int i = 0; i < 5; i++)
        {
            var g = Go("Day" + (i + 1), daily);
            g.AddComponent<Animator>();
            var day = g.AddComponent<DayItem>();
            day.coins = 100 * (i + 1);
            // Only the fifth day has hideMoney set.
            day.hideMoney = i == 4;
            day.day = Txt("DayText", g, "DAY " + (i + 1));
            day.image = Img("Coin", g);
            day.money = Txt("Money", g);
            // The "got" mark starts disabled and the "today" marker inactive.
            day.hasImage = Img("Got", g, "UI/got");
            day.hasImage.enabled = false;
            day.today = Img("Today", g, "UI/today");
            day.today.gameObject.SetActive(false);
            day.sound = new AudioClip { name = "coins" };
            ctrl.list[i] = day;
        }
        return daily;
    }

    static void LevelSelect()
    {
        var canvas = Go("Canvas");
        // The icon is an inactive template with one lock pair and three separate star images.
        var icon = Go("LevelIcon", canvas, false);
        var li = icon.AddComponent<LevelIcon>();
        li.levelText = Txt("LevelText", icon);
        li.lockimage = Img("Lock", icon, "UI/lock");
        li.lockimage2 = Img("Lock2", icon, "UI/lock");
        li.star = Img("Stars", icon);
        li.stars = new[] { Img("Star1", icon), Img("Star2", icon), Img("Star3", icon) };
        li.lightStar = Art("UI/star_light");
        li.darkStar = Art("UI/star_dark");
        var select = Go("LevelSelect", canvas).AddComponent<global::LevelSelect>();
        LevelListMaker maker;
        // Level icons page in steps of 200.
        select.pageSelect = Pager(canvas, 200, out maker, icon);
        select.maker = maker;
        CoinsText(canvas);
    }

    static void Ingame()
    {
        var canvas = Go("Canvas");
        var rule = Go("GameRule").AddComponent<CarParkGameRule>();
        var cam = Go("Main Camera");
        cam.AddComponent<Camera>();
        var follow = cam.AddComponent<SmoothFollow>();
        // Views ending in "First" are first-person with offset (0, 2, 0.5); the others sit at (0,
        // 6, -10), above and behind. Camera5 and Dead exist as views but are not in cameraList.
        foreach (var v in new[] { "Camera1", "Camera2", "Camera3", "Camera5", "Dead", "TruckFirst", "LoaderFirst" })
            follow.views.Add(new SmoothFollow.CameraView { name = v, isFirstPerson = v.EndsWith("First"), offset = v.EndsWith("First") ? new Vector3(0, 2, 0.5f) : new Vector3(0, 6, -10) });
        rule.followCamera = follow;
        rule.cameraList = new[] { "Camera1", "TruckFirst", "LoaderFirst", "Camera3" };
        rule.startBlack = Img("StartBlack", canvas);
        rule.startBlack.color = Color.black;
        // Each tip list holds nine false flags, one per tip slot.
        rule.hasShowLevelOneTipList = Enumerable.Repeat(false, 9).ToList();
        rule.hasShowLevelTwoTipList = Enumerable.Repeat(false, 9).ToList();
        // The unload panel starts shown and is itself wired to PressUnloadBtn.
        var unload = Panel("UnLoadff", canvas, true);
        rule.unloadBtn = StandIn.Wire(unload, rule, "PressUnloadBtn");
        var mission = Go("InGameMission").AddComponent<InGameMission>();
        rule.ingameMission = mission;
        var arrowCube = Go("ArrowCube");
        rule.arrowTrigger = arrowCube.AddComponent<ArrowTriger>();
        rule.arrowTrigger.exit = Go("Exit").transform;
        rule.arrow = Go("Arrow", arrowCube).AddComponent<MissionArrow>();
        rule.arrow.arrowRenderer = rule.arrow.gameObject.AddComponent<MeshRenderer>();
        var unloadTarget = Go("UnloadTarget").transform;
        // z = 60 is where each level's UnloadBay1 sits (40 + 20 × 1).
        unloadTarget.position = new Vector3(0, 0, 60);
        mission.targets.Add(unloadTarget);
        var light = Go("Directional light").AddComponent<Light>();
        var changer = Go("SceneChanger").AddComponent<SceneChanger>();
        // Each material is named, and Host.Screen prints those names with their main textures.
        changer.road = Mat("road"); changer.cliff = Mat("cliff"); changer.two = Mat("two"); changer.ground = Mat("ground"); changer.bottom = Mat("bottom");

        var ui = Go("UICtrl", canvas).AddComponent<CarParkUICtrl>();
        rule.uiCtrl = ui;
        ui.gameRule = rule;
        ui.gameTimeText = Txt("GameTime", canvas);
        ui.goodText = Txt("Goods", canvas);
        ui.levelText = Txt("LevelText", canvas);
        ui.missionNumber = Txt("MissionNumber", canvas);
        ui.stoneMissionNumber = Txt("StoneMissionNumber", canvas);
        var info = Panel("ShowInfo", canvas);
        ui.infoText = Txt("InfoText", info);
        // The pause, fail and win panels are inactive and hidden at start.
        ui.pause = Panel("Pause", canvas, false, false);
        ui.fail = Panel("Fail", canvas, false, false);
        ui.win = Panel("win", canvas, false, false);
        ui.starTotalBonue = Txt("StarBonus", ui.win);
        ui.timeTotalBonus = Txt("TimeBonus", ui.win);
        ui.totalBonus = Txt("TotalBonus", ui.win);
        ui.starCountInfo = Txt("StarCount", ui.win);
        ui.starRatioInfo = Txt("StarRatio", ui.win);
        ui.timeCountInfo = Txt("TimeCount", ui.win);
        ui.timeRationInfo = Txt("TimeRatio", ui.win);
        // The three panels each get their own buttons, for example an OnResetButton under each
        // panel.
        Buttons(ui.win, rule, "OnNextLevel", "OnReset", "OnLevelSelect", "OnMenu");
        Buttons(ui.fail, rule, "OnReset", "OnLevelSelect", "OnMenu");
        Buttons(ui.pause, rule, "HidePause", "OnReset", "OnLevelSelect", "OnMenu");
        Panel("Star1", ui.win); Panel("Star2", ui.win); Panel("Star3", ui.win); Panel("winOver", ui.win);
        ui.blackmask = Img("BlackMask", canvas).gameObject;
        var sliders = Go("LoaderSliders", canvas);
        ui.crankSliderMask = Go("CrankSliderMask", sliders);
        // The shovel mask is a panel that starts shown; the crank mask is a plain object.
        ui.shovelSliderMask = Panel("ShovelSliderMask", sliders, true);
        ui.crankSlider = Go("CrankSlider", ui.crankSliderMask).AddComponent<Slider>();
        ui.shovelSlider = Go("ShovelSlider", ui.shovelSliderMask).AddComponent<Slider>();
        ui.CrankObj = Go("CrankButtons", canvas);
        // Only the Down buttons are kept in fields; the Up buttons are wired and not referenced.
        ui.CrankDown = StandIn.Wire(Go("CrankDown", ui.CrankObj), ui, "OnCrankDown").gameObject;
        StandIn.Wire(Go("CrankUp", ui.CrankObj), ui, "OnCrankUp");
        ui.ShovelObj = Go("ShovelButtons", canvas);
        ui.ShovelDown = StandIn.Wire(Go("ShovelDown", ui.ShovelObj), ui, "OnShovelDown").gameObject;
        StandIn.Wire(Go("ShovelUp", ui.ShovelObj), ui, "OnShovelUp");
        ui.missionInfo = Go("MissionInfo", canvas).AddComponent<ImageSlot>();
        ui.missionInfo.images = new[] { Img("Load1", ui.missionInfo.gameObject), Img("Load2", ui.missionInfo.gameObject) };
        // FreshInfo runs only after both load images exist.
        ui.missionInfo.FreshInfo(0);
        ui.controlRoots = Go("ControlRoots", canvas, false);
        foreach (var b in new[] { "Left", "Right", "Gas", "Brake" })
            Go(b, ui.controlRoots).AddComponent<AxisTouchButton>().axisValue = b == "Left" || b == "Brake" ? -1 : 1;
        // The rotation items and control buttons start as empty arrays.
        ui.rotations = new RotationItem[0];
        ui.controlButtons = new AxisTouchButton[0];
        var hint = Panel("FreeModHit", canvas);
        hint.AddComponent<FreeModHit>();
        Txt("HintText", hint);
    }

    static GameObject Truck(int n)
    {
        // The truck's name matches its prefab name, for example truck2 for Bus/truck2.
        var g = Go("truck" + n);
        g.AddComponent<RCCCarControllerV2>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<MiniMapPoint>();
        g.AddComponent<TruckAni>().bed = Go("Bed", g).transform;
        var paint = g.AddComponent<RandomPartyBus>();
        paint.CarName = "truck" + n;
        paint.body = Mat("truck_body");
        paint.wheel = Mat("truck_wheel");
        Go("CameraTarget", g);
        Box("ParkCube", g);
        var area = Box("DumpTruckArea", g).gameObject;
        // DumpTruckArea and its PitArea share one object, and Host.Screen reports that PitArea as
        // a "load" line.
        area.AddComponent<DumpTruckArea>().pitArea = area.AddComponent<PitArea>();
        // Trucks are placed at x = 10.
        g.transform.position = new Vector3(10, 0, 0);
        return g;
    }

    static GameObject Loader(int n)
    {
        var g = Go("car" + n);
        g.AddComponent<RCCCarControllerV2>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<MiniMapPoint>();
        g.AddComponent<LoaderAutoLoad>();
        // Unlike trucks, loaders carry auto-load and snow-clearing parts.
        g.AddComponent<SnowClearer>();
        Paint(g, n);
        Go("CameraTarget", g);
        var area = Box("LoaderArea", g).gameObject;
        var la = area.AddComponent<LoaderArea>();
        la.pitArea = area.AddComponent<PitArea>();
        // The particles start inactive under the loader area.
        la.partices = Go("Particles", area, false);
        var crank = Go("Crank", g);
        crank.AddComponent<RotationItem>();
        // The shovel nests under the crank, and the link is the crank's sibling child. Both get a
        // 90° limit, while the crank keeps its default.
        var shovel = Go("Shovel", crank);
        shovel.AddComponent<RotationItem>().maxAngle = 90;
        Go("ShovelLink", crank).AddComponent<RotationItem>().maxAngle = 90;
        return g;
    }

    static void Paint(GameObject g, int n)
    {
        var paint = g.AddComponent<PartyBus>();
        paint.CarName = "car" + n;
        // Material names carry the loader number, for example loader_body1 for car1.
        paint.body = Mat("loader_body" + n);
        paint.wheel = Mat("loader_wheel" + n);
    }

    static GameObject ShowLoader(int n) { var g = Go("ShowLoader" + n); Paint(g, n); return g; }

    static GameObject Level(int n)
    {
        var g = Go("Level" + n);
        for (int b = 1; b <= 2; b++)
        {
            // The bays sit at z = 40 + 20 × b, which gives 60 and 80.
            var bay = Go("UnloadBay" + b, g);
            bay.transform.position = new Vector3(0, 0, 40 + 20 * b);
            var park = bay.AddComponent<ParkArea>();
            park.ParkCompleteSendMessge = "DumpTruckBeginUnloadMission";
            park.center = Box("Bay" + b + "Center", bay).gameObject.AddComponent<ParkTriger>();
            // Each bay has one centre trigger and four side triggers named Bay<b>Side0 to Side3.
            // The lambda reads b before the iteration ends because ToArray runs immediately.
            park.Sides = Enumerable.Range(0, 4).Select(s => Box("Bay" + b + "Side" + s, bay).gameObject.AddComponent<ParkTriger>()).ToArray();
            Go("effect", bay);
        }
        // The scene effects, where such a level has them.
        var door = Go("ColorDoor", g);
        door.AddComponent<MeshRenderer>().sharedMaterial = Mat("door");
        door.AddComponent<ColorDoor>();
        Go("PartyLight", g).AddComponent<Light>().gameObject.AddComponent<LightChange>();
        var pai = Go("Pai", g);
        pai.AddComponent<MeshRenderer>().sharedMaterial = Mat("sign");
        pai.AddComponent<Pai>();
        var points = new[] { Go("WalkPoint1", g).transform, Go("WalkPoint2", g).transform };
        points[0].position = new Vector3(-20, 0, 0);
        points[1].position = new Vector3(-20, 0, 3);
        var dancer = Go("Dancer", g);
        dancer.transform.position = new Vector3(-22, 0, -2);
        dancer.AddComponent<Animator>();
        dancer.AddComponent<DancePeople>().danceArray = new[] { "dance" };
        var lamp = Go("Lamp", g);
        lamp.AddComponent<MeshRenderer>();
        lamp.AddComponent<LampCull>().light = lamp.AddComponent<Projector>();
        var wheel = Box("WheelCollider", g).gameObject;
        wheel.transform.position = new Vector3(5, 0.5f, 5);
        // The wheel mesh follows a WheelCollider placed at (5, 0.5, 5).
        Go("WheelMesh", g).AddComponent<WheelFollow>().wheel = wheel.AddComponent<WheelCollider>();
        var sign = Go("SignHolder", g);
        Go("Sign", sign).AddComponent<SetParent>();
        // The rock is loaded once, when the level is built.
        Go("RockSpot", g).AddComponent<Replace>().replaceObj = Resources.Load<GameObject>("Props/Rock");
        var car = Go("RideCar", g);
        car.AddComponent<VehicleController>();
        // One ride trigger a car: map1's levels have GoUpTriger, map2's RideTriger.
        if (n <= 3) Box("GoUpTriger", g).gameObject.AddComponent<GoUpTriger>().car = car;
        else Box("RideTriger", g).gameObject.AddComponent<RideTriger>().car = car;
        Box("StoneTrigger", g).gameObject.AddComponent<CubeTrriger>();
        Box("Cube 2", g);
        Go("MotorMissionPoint", g).AddComponent<MotorMissionPoint>();
        return g;
    }
}
