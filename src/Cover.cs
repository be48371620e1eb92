/*
 * Runs the title screen. It plays the cover tween and unticks the sound or music toggle when its
 * persisted volume is 0; the toggles write 1 or 0 back. OnSetting opens or closes the settings
 * panel. Play goes to SceneSelect, or to Help when CtrlChoose.GetButtonType(-1) returns -1.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class Cover : MonoBehaviour 
{
	public Toggle music;
	public Toggle sound;

	/// <summary>
	/// Tracks whether the settings tween is shown, so OnSetting alternates show and hide, while
	/// OnCloseSetting always hides it and resets the flag.
	/// </summary>
	bool isSettingOpen=false;
	// Use this for initialization
	void Start ()
	{
		Main.Sington();
		UITween.ShowTween ("Cover");

		if (PersistentAudioSettings.MixerVolume == 0)
		{
			sound.isOn = false;
		}

		if (PersistentAudioSettings.MusicVolume == 0)
		{
			music.isOn = false;
		}
	}

	public void OnSound(bool ison)
    {
        if(ison)
        {
			PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
			PersistentAudioSettings.MixerVolume = 0;
        }
    }
	public void OnMusic(bool ison)
    {
        if (ison)
        {
			PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
			PersistentAudioSettings.MusicVolume = 0;
        }
    }

	public  void OnSetting()
	{
		if(isSettingOpen==false)
		{
			isSettingOpen=true;
			UITween.ShowTween ("Setting");
		}
		else
		{
			isSettingOpen=false;
			UITween.HideTween ("Setting");
		}

	}
	public  void OnCloseSetting()
	{
		isSettingOpen=false;
		UITween.HideTween ("Setting");
	}

	public void OnHelp()
	{
		ChangeScene.StartChange ("Help", 2f);
	}

	public void OnPlayer()
	{



		if (CtrlChoose.GetButtonType(-1) != -1)
		{	
			ChangeScene.StartChange("SceneSelect",2f);	
		}
		else
		{
			OnHelp();
		}
	
	

	}

}
