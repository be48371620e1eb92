using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of images of which the first n are lit.
/// </summary>
public class ImageSlot : MonoBehaviour
{
    public Image[] images;

    public void FreshInfo(int count)
    {
        for (int i = 0; i < images.Length; i++)
        {
            images[i].enabled = i < count;
        }
    }
}
