/*
 * Runs the game from level 1 and a few other scenes to check visible effects and small behaviours.
 * These include colour cycles, the dancer's walk, the lamp projector, boarding the ride car with V
 * and C, the stone mission trigger, the garage camera, the loading tips and the hint queue. Time
 * moves on through Run("wait …") commands from the Game base, or one frame at a time in Sample,
 * and the results are read back through Screen, Logged and scene lookups.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : Game
{
    /// <summary>The colours a getter shows, frame by frame, over some seconds.</summary>
    static List<Color> Sample(System.Func<Color> color, float seconds)
    {
        // Each pass advances one Host.Frame and then reads the getter, so every sample shows the
        // state after that frame. The list holds about seconds / Frame entries.
        var seen = new List<Color>();
        for (float t = 0; t < seconds; t += Host.Frame) { StandIn.Step(Host.Frame); seen.Add(color()); }
        return seen;
    }
    /// <summary>
    /// A sample matches when the summed absolute difference over r, g and b is below 0.08, and
    /// alpha is ignored. For example, (0.52, 0.03, 0) matches half red (0.5, 0, 0) with a
    /// difference of 0.05.
    /// </summary>
    static bool Near(List<Color> seen, Color c) { return seen.Any(s => Mathf.Abs(s.r - c.r) + Mathf.Abs(s.g - c.g) + Mathf.Abs(s.b - c.b) < 0.08f); }

    [Fact]
    public void ColourLoopsRunOnTheirOwnMaterialsAndLight()
    {
        StartLevel(1);
        var door = GameObject.Find("ColorDoor").GetComponent<Renderer>();
        // Over two seconds the door must pass near half-intensity red, green and yellow.
        var doorColors = Sample(() => door.sharedMaterial.color, 2);
        Assert.True(Near(doorColors, Color.red * 0.5f) && Near(doorColors, Color.green * 0.5f) && Near(doorColors, Color.yellow * 0.5f));
        // The "(Instance)" suffix is the name Unity gives a per-renderer material copy, so the
        // colour loop runs on its own material rather than the shared asset.
        Assert.Equal("door (Instance)", door.sharedMaterial.name);
        var light = GameObject.Find("PartyLight").GetComponent<Light>();
        // The party light needs three seconds to show red, green and blue.
        var lightColors = Sample(() => light.color, 3);
        Assert.True(Near(lightColors, Color.red) && Near(lightColors, Color.green) && Near(lightColors, Color.blue));
        var pai = GameObject.Find("Pai").GetComponent<Renderer>();
        var paiColors = Sample(() => pai.sharedMaterial.color, 2);
        // The Pai renderer pulses between half white and full white.
        Assert.True(Near(paiColors, Color.white * 0.5f) && Near(paiColors, Color.white));
    }

    [Fact]
    public void DancersDanceThenWalkTheirPointsAndLeave()
    {
        StartLevel(1);
        var dancer = Find<DancePeople>();
        Assert.Equal("dance", dancer.GetComponent<Animator>().state);
        // The dancer starts in the "dance" state. After WalkToTarget it stands at (-20, 0, 0) at
        // once, walks uphill a second later and is deactivated three seconds after that.
        dancer.WalkToTarget(new[] { GameObject.Find("WalkPoint1").transform, GameObject.Find("WalkPoint2").transform });
        Assert.Equal(new Vector3(-20, 0, 0), dancer.transform.position);
        Run("wait 1");
        Assert.Equal("UphillWalk", dancer.GetComponent<Animator>().state);
        Run("wait 3");
        Assert.False(dancer.gameObject.activeSelf);
    }

    [Fact]
    public void WheelsLampsParentsAndReplacementsTakeTheirPlaces()
    {
        StartLevel(1);
        Assert.Equal(new Vector3(5, 0.5f, 5), GameObject.Find("WheelMesh").transform.position);
        var lamp = GameObject.Find("Lamp");
        // The lamp's projector follows its renderer's visibility: it is off while the renderer is
        // unseen and on while it is seen.
        Assert.False(lamp.GetComponent<Projector>().enabled);
        StandIn.Visible(lamp.GetComponent<Renderer>(), true);
        Assert.True(lamp.GetComponent<Projector>().enabled);
        StandIn.Visible(lamp.GetComponent<Renderer>(), false);
        Assert.False(lamp.GetComponent<Projector>().enabled);
        // Sign ends up with no parent. RockSpot is gone and a Rock clone exists in its place.
        Assert.Null(GameObject.Find("Sign").transform.parent);
        Assert.NotNull(GameObject.Find("Rock(Clone)"));
        Assert.Null(GameObject.Find("RockSpot"));
    }

    [Fact]
    public void VAndCRideAndLeaveTheCarThroughTheFade()
    {
        StartLevel(1);
        var car = GameObject.Find("RideCar").GetComponent<VehicleController>();
        // Pressing V away from a boarding trigger does nothing: the car stays unusable and no ride
        // sound is logged.
        Run("key V", "wait 1.1");
        Assert.False(car.isCanUse);
        Assert.False(Logged("Sound Ride"));
        // After touching GoUpTriger, V starts boarding. The car is still unusable at 0.5 s and
        // usable by 1.1 s, so boarding completes somewhere in that window.
        Run("touch ParkCube GoUpTriger", "key V", "wait 0.5");
        Assert.False(car.isCanUse);
        Run("wait 0.6");
        Assert.True(car.isCanUse);
        // Pressing C after riding leaves the car within 1.1 s. By then the Ride sound has been
        // logged.
        Run("wait 2", "key C", "wait 1.1");
        Assert.False(car.isCanUse);
        Assert.True(Logged("Sound Ride"));
    }

    [Fact]
    public void TheRideTriggerOfMap2BoardsOnlyWithSomeoneInside()
    {
        StartLevel(4);
        var car = GameObject.Find("RideCar").GetComponent<VehicleController>();
        Run("key V", "wait 1.1");
        Assert.False(car.isCanUse);
        // On level 4 the boarding trigger is RideTriger, and V boards only once the ParkCube is
        // inside it.
        Run("touch ParkCube RideTriger", "key V", "wait 1.1");
        Assert.True(car.isCanUse);
    }

    [Fact]
    public void AStoneInTheTriggerCountsForTheMission()
    {
        StartLevel(1);
        // A stone in GoUpTriger does not count toward the mission, which stays at 0/1. The quotes
        // keep the name "Cube 2" as one argument.
        Run("touch StoneTrigger GoUpTriger");
        Assert.Contains("text StoneMissionNumber: 0/1", Screen());
        Run("touch StoneTrigger \"Cube 2\"");
        Assert.Contains("text StoneMissionNumber: 1/1", Screen());
        // Once the stone counts, the mission shows 1/1 and the crank slider reads 1.
        Assert.Equal(1, Find<CarParkUICtrl>().crankSlider.value);
    }

    [Fact]
    public void TheGarageCameraMovesToTheCar()
    {
        // NoDailyBonus keeps the bonus window from opening, so 0.6 s after the garage opens the
        // camera has reached (0, 2, -6).
        NoDailyBonus();
        Open("Garage");
        Run("wait 0.6");
        Assert.Equal(new Vector3(0, 2, -6), Camera.main.transform.position);
    }

    [Fact]
    public void LoadingTipsAlternate()
    {
        Application.LoadLevel("Loading");
        StandIn.Step();
        Find<global::Loading>().loadTime = 100;
        Run("wait 0.5");
        // Which tip shows first is not fixed. The test reads it from the screen, expects the other
        // one hidden, and four seconds later expects the other one shown.
        bool firstIsTip1 = Screen().Contains("panel Tip1: shown");
        Assert.Contains(firstIsTip1 ? "panel Tip2: hidden" : "panel Tip1: hidden", Screen());
        Run("wait 4");
        Assert.Contains(firstIsTip1 ? "panel Tip2: shown" : "panel Tip1: shown", Screen());
    }

    [Fact]
    public void HintsShowOneAtATimeInTheirOrder()
    {
        StartLevel(1);
        // Two hints are queued together with a repeat of the first. The first is shown by 0.5 s
        // and hidden by 2.6 s, the second appears by 3.2 s, and the panel is hidden again by 4.8
        // s.
        FreeModHit.ShowHit("Load the truck");
        FreeModHit.ShowHit("Drive to the bay", 1);
        FreeModHit.ShowHit("Load the truck");
        Run("wait 0.5");
        Assert.Contains("text HintText: Load the truck", Screen());
        Assert.Contains("panel FreeModHit: shown", Screen());
        Run("wait 2.1");
        Assert.Contains("panel FreeModHit: hidden", Screen());
        Run("wait 0.6");
        Assert.Contains("text HintText: Drive to the bay", Screen());
        Run("wait 1.6");
        Assert.Contains("panel FreeModHit: hidden", Screen());
    }
}
