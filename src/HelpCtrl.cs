/*
 * Plays the Help tween each time it is enabled, and the back button returns to the Cover scene.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour 
{
    void OnEnable()
    {
        UITween.ShowTween("Help");
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2f);
    }
}
