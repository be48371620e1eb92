using UnityEngine;

/// <summary>
/// The control type chosen on the Help screen, kept in PlayerPrefs.
/// </summary>
public class CtrlChoose : MonoBehaviour
{
    const string saveKey = "ButtonType";

    public static int GetButtonType(int defaultType)
    {
        return PlayerPrefs.GetInt(saveKey, defaultType);
    }

    /// <summary>
    /// The Help screen's choice: 0 for the touch buttons, 1 for the steering wheel.
    /// </summary>
    public void OnChoose(int buttonType)
    {
        PlayerPrefs.SetInt(saveKey, buttonType);
        PlayerPrefs.Save();
        Debug.Log("Control type " + buttonType);
    }
}
