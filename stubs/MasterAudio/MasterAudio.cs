// Plain stand-in for MasterAudio (DarkTonic.MasterAudio): audio is a device, so it logs what would sound,
// and nothing while the mixer volume is 0. The volumes are kept in PlayerPrefs.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static void PlaySound(string sType, float volumePercentage = 1, float? pitch = null, float delaySoundTime = 0)
        {
            if (PersistentAudioSettings.MixerVolume == 0) return;
            Debug.Log("Sound " + sType + (delaySoundTime > 0 ? " after " + delaySoundTime + "s" : ""));
        }
        public static void StartPlaylist(string playlistName)
        {
            if (PersistentAudioSettings.MixerVolume == 0 || PersistentAudioSettings.MusicVolume == 0) return;
            Debug.Log("Music " + playlistName);
        }
        public static void StopAllPlaylists() { Debug.Log("Music stopped"); }
    }

    public static class PersistentAudioSettings
    {
        static float? Get(string key) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : (float?)null; }
        static void Set(string key, float? value) { if (value.HasValue) PlayerPrefs.SetFloat(key, value.Value); else PlayerPrefs.DeleteKey(key); }
        public static float? MixerVolume { get { return Get("MA_mixerVolume"); } set { Set("MA_mixerVolume", value); } }
        public static float? MusicVolume { get { return Get("MA_musicVolume"); } set { Set("MA_musicVolume", value); } }
    }
}
