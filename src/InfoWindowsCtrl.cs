/*
 * Opens a confirm dialog from the "InfoWindows" prefab in Resources and keeps it in a static list
 * of open dialogs. Each button closes the dialog before it calls back into the target by
 * SendMessage. The watch button instead asks the SDK for a reward video, and the completion
 * override closes the dialog and sends watchAdMethod. ClearInfo closes every dialog still listed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The confirm dialog opened from the "InfoWindows" prefab. Yes sends yesMethod to the target,
/// No closes (sending noMethod when one is given), and Watch plays a reward video and then sends
/// watchAdMethod.
/// </summary>
public class InfoWindowsCtrl : ZallalinComponent
{
    /// <summary>
    /// The list is static, so it outlives scenes; ClearInfo empties it.
    /// </summary>
    static List<InfoWindowsCtrl> windows = new List<InfoWindowsCtrl>();

    public Text infoText;
    public Text priceText;
    public GameObject noButton;
    public GameObject watchAdButton;

    GameObject target;
    string yesMethod;
    string noMethod;
    string watchAdMethod;

    public static InfoWindowsCtrl AddInfo(GameObject target, string info, string yesMethod, bool onlyYes)
    {
        // The short form has no No method, no watch button and a price of 0.
        return AddInfo(target, info, yesMethod, onlyYes, string.Empty, false, 0, string.Empty);
    }

    public static InfoWindowsCtrl AddInfo(GameObject target, string info, string yesMethod, bool onlyYes, string noMethod, bool showWatchAd, int price, string watchAdMethod)
    {
        // The prefab must carry an InfoWindowsCtrl with its texts and buttons assigned, or the
        // lines below fail.
        GameObject go = Instantiate(Resources.Load("InfoWindows")) as GameObject;
        go.name = "InfoWindows";
        InfoWindowsCtrl window = go.GetComponent<InfoWindowsCtrl>();
        window.target = target;
        window.yesMethod = yesMethod;
        window.noMethod = noMethod;
        window.watchAdMethod = watchAdMethod;
        window.infoText.text = info;
        // The price is shown only when the watch button is.
        window.priceText.text = showWatchAd ? "" + price : string.Empty;
        window.noButton.SetActive(!onlyYes);
        window.watchAdButton.SetActive(showWatchAd);
        windows.Add(window);
        return window;
    }

    public void OnYes()
    {
        // The dialog closes first, so the method it calls may open the next one.
        DestroyInfo();
        if (target != null && !string.IsNullOrEmpty(yesMethod))
        {
            target.SendMessage(yesMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnNo()
    {
        DestroyInfo();
        if (target != null && !string.IsNullOrEmpty(noMethod))
        {
            target.SendMessage(noMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnWatchAd()
    {
        // Nothing closes here; the dialog stays open until the video completes.
        ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
    }

    public override void OnUnityVideoAdCompleted()
    {
        DestroyInfo();
        if (target != null && !string.IsNullOrEmpty(watchAdMethod))
        {
            target.SendMessage(watchAdMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void DestroyInfo()
    {
        windows.Remove(this);
        // Deactivating hides the dialog at once, since Destroy takes effect only at the end of the
        // frame.
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public static void ClearInfo()
    {
        // The loop goes over a copy, because DestroyInfo removes each window from the list.
        foreach (InfoWindowsCtrl window in windows.ToArray())
        {
            if (window != null)
            {
                window.DestroyInfo();
            }
        }
        // Clearing also drops any entries whose windows were already destroyed.
        windows.Clear();
    }
}
