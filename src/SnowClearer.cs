using UnityEngine;

/// <summary>
/// The loader's clearer: while it is lowered and the shovel is not full, the shovel's pit fills
/// over fillTime seconds; a full shovel posts "LoaderClearMissionOver".
/// </summary>
public class SnowClearer : MonoBehaviour
{
    public bool shovelFull;
    public CarParkGameRule gameRule;
    public bool isClearing;
    public float fillTime = 3;

    public void ToggleClearer(bool flag)
    {
        isClearing = flag;
    }

    void Update()
    {
        if (!isClearing || shovelFull || gameRule == null || gameRule.loaderShovelArea == null)
        {
            return;
        }
        PitArea pit = gameRule.loaderShovelArea.pitArea;
        pit.FreshValue(pit.value + Time.deltaTime / fillTime);
        if (pit.value >= 1)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "LoaderClearMissionOver");
        }
    }
}
