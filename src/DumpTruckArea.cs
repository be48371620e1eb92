using UnityEngine;

/// <summary>
/// The truck's bed trigger. The loader's shovel arriving marks loaderIsTriggerTruck and, with
/// transfer on, starts the unload; while the shovel is tipped the load moves from the shovel into
/// the bed, and an empty shovel posts "LoaderUnloadMissionOver".
/// </summary>
public class DumpTruckArea : MonoBehaviour
{
    public PitArea pitArea;
    public bool isTransfer;
    public bool loaderInside;
    public float transferTime = 2;

    CarParkGameRule gameRule
    {
        get { return CarParkGameRule.single; }
    }

    public void ToggleTransfer(bool flag)
    {
        isTransfer = flag;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<LoaderArea>() == null)
        {
            return;
        }
        loaderInside = true;
        gameRule.loaderIsTriggerTruck = true;
        if (isTransfer)
        {
            gameRule.LoaderBeginUnloadMission(null);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<LoaderArea>() == null)
        {
            return;
        }
        loaderInside = false;
        gameRule.loaderIsTriggerTruck = false;
    }

    void Update()
    {
        if (!isTransfer || !loaderInside || gameRule.uiCtrl.shovelSlider.value < 0.9f)
        {
            return;
        }
        PitArea shovel = gameRule.loaderShovelArea.pitArea;
        float amount = Mathf.Min(shovel.value, Time.deltaTime / transferTime);
        shovel.FreshValue(shovel.value - amount);
        pitArea.FreshValue(pitArea.value + amount);
        if (shovel.value <= 0)
        {
            gameRule.truckIsFull = true;
            NotificationCenter.DefaultCenter.PostNotification(this, "LoaderUnloadMissionOver");
        }
    }
}
