using UnityEngine;

/// <summary>
/// The loader's shovel: its pit and the particles shown while it holds a load.
/// </summary>
public class LoaderArea : MonoBehaviour
{
    public PitArea pitArea;
    public GameObject partices;

    void Update()
    {
        isShowPartices();
    }

    public void isShowPartices()
    {
        if (partices != null)
        {
            partices.SetActive(pitArea.value > 0);
        }
    }
}
