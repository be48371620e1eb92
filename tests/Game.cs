using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameDataEditor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh at Cover, with PlayerPrefs of its own.</summary>
public abstract class Game : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "carpark-" + Guid.NewGuid().ToString("N") + ".prefs");

    static Game()
    {
        // Every web request of the scripts goes to the ad and push server stand-in, as the start command sets it.
        int port = AdServer.Start(0);
        System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + port);
    }

    protected Game()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        Restart();
    }

    /// <summary>A new start of the program over the same saved PlayerPrefs.</summary>
    protected void Restart()
    {
        StandIn.Reset();
        foreach (var t in new[] { typeof(NativeGCMListener), typeof(NativeNotificationListener) })
            t.GetField("_instanceFound", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        Host.Start();
    }

    public void Dispose() { File.Delete(prefs); }

    protected static void Run(params string[] commands) { foreach (var c in commands) Host.Run(c); }
    protected static string Screen() { return Host.Run("screen"); }
    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    protected static bool Logged(string text) { return StandIn.Log.Any(l => l.Contains(text)); }
    protected static GDESceneDataData Map(string key) { GDESceneDataData d; Main.Sington().GetGameDate().TryGetCustom(key, out d); return d; }
    protected static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }

    protected static void Open(string scene) { Application.LoadLevel(scene); Run("wait 0.1"); }
    protected static void NoDailyBonus() { PlayerPrefs.SetInt("NowDay", DateTime.Now.DayOfYear); }

    /// <summary>Through Loading into the level that nowlevel names, past the start's black panel.</summary>
    protected static CarParkGameRule StartLevel(int level)
    {
        User.nowlevel = level;
        global::Loading.LoadScene("ingame", "Loading");
        Run("wait 1.2", "wait 3.2");
        return CarParkGameRule.single;
    }

    /// <summary>One truck load: fill the shovel, tip it into the truck, unload at the given bay.</summary>
    protected static void DeliverLoad(int bay)
    {
        Run("click CarParkGameRule.ChangeToLoader", "click CarParkUICtrl.OnCrankDown", "wait 3.5",
            "touch LoaderArea DumpTruckArea", "click CarParkUICtrl.OnShovelDown", "wait 2.5", "leave LoaderArea DumpTruckArea",
            "click CarParkGameRule.ChangeToTruck", "touch ParkCube Bay" + bay + "Center", "wait 2.5",
            "click CarParkGameRule.PressUnloadBtn", "wait 2.5");
    }
}
