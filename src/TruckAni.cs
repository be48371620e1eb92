using UnityEngine;

/// <summary>
/// Tips the truck's bed: over the game rule's dumpTruckPitAreaClearDuration the bed rises and its
/// pit empties, then the truck is no longer full and "DumpTruckUnloadMissionOver" is posted.
/// </summary>
public class TruckAni : MonoBehaviour
{
    public Transform bed;
    public float bedAngle = 50;
    public bool isOpen;
    float openTime;
    float startValue;

    public void Open()
    {
        isOpen = true;
        openTime = 0;
        startValue = CarParkGameRule.single.userDumpArea.pitArea.value;
    }

    void Update()
    {
        if (!isOpen)
        {
            return;
        }
        CarParkGameRule gameRule = CarParkGameRule.single;
        float duration = gameRule.dumpTruckPitAreaClearDuration;
        openTime += Time.deltaTime;
        float percent = Mathf.Clamp01(openTime / duration);
        if (bed != null)
        {
            bed.localEulerAngles = new Vector3(-bedAngle * percent, 0, 0);
        }
        gameRule.userDumpArea.pitArea.FreshValue(startValue * (1 - percent));
        if (percent >= 1)
        {
            isOpen = false;
            if (bed != null)
            {
                bed.localEulerAngles = Vector3.zero;
            }
            gameRule.truckIsFull = false;
            NotificationCenter.DefaultCenter.PostNotification(this, "DumpTruckUnloadMissionOver");
        }
    }
}
