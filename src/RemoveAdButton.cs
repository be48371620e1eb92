using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Opens the Shop when the ad SDK reports interstitials as on, setting timeScale back to 1 first;
/// otherwise the button is greyed out and presses do nothing.
/// </summary>
public class RemoveAdButton : MonoBehaviour, IPointerUpHandler
{
    void Start()
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen == false)
        {
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
    }
	public void OnPointerUp(PointerEventData eventData)
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen == true)
        {
            Time.timeScale = 1.0f;
            ChangeScene.StartChange("Shop",2.0f);
        }
    }
}
