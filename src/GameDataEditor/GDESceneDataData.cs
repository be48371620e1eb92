/*
 * Holds one scene's entry of the game data, filled by LoadFromDict. Only the unlock state can
 * change at run time. It starts from the file's value, is replaced by the value saved under the
 * item key plus "_isunlcok", and its setter writes a change back under that name. Prices, pay key,
 * display name, info, preview image, skin index, the five texture names and light all come only
 * from the file, so they reset on each load.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; a field that the game sets is the saved value over the file's, and
    /// its setter saves only a changed value; the other fields are the file's.
    /// </summary>
    public class GDESceneDataData : IGDEData
    {
        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                if (_isunlcok == value) return;
                _isunlcok = value;
                // The write happens only after the value has changed, so repeated unlocks are not
                // saved again.
                GDEDataManager.SetBool(_key + "_isunlcok", _isunlcok);
            }
        }

        int _money;
        public int money { get { return _money; } }

        string _usd;
        public string usd { get { return _usd; } }

        string _paykey;
        public string paykey { get { return _paykey; } }

        string _sceneShowName;
        public string sceneShowName { get { return _sceneShowName; } }

        string _info;
        public string info { get { return _info; } }

        string _viewImage;
        public string viewImage { get { return _viewImage; } }

        int _itemSkin;
        public int itemSkin { get { return _itemSkin; } }

        string _roadTexture;
        public string roadTexture { get { return _roadTexture; } }

        string _cliffTexture;
        public string cliffTexture { get { return _cliffTexture; } }

        string _twoTexture;
        public string twoTexture { get { return _twoTexture; } }

        string _groundTexture;
        public string groundTexture { get { return _groundTexture; } }

        string _bottomTexture;
        public string bottomTexture { get { return _bottomTexture; } }

        float _light;
        public float light { get { return _light; } }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // The key is stored first, because the saved lookup on the next line builds its name
            // from it.
            _key = dataKey;
            dict.TryGetBool("isunlcok", out _isunlcok);
            // A saved unlock overrides the file, so a scene once unlocked stays unlocked across
            // loads.
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            dict.TryGetString("usd", out _usd);
            dict.TryGetString("paykey", out _paykey);
            dict.TryGetString("sceneShowName", out _sceneShowName);
            dict.TryGetString("info", out _info);
            dict.TryGetString("viewImage", out _viewImage);
            dict.TryGetInt("itemSkin", out _itemSkin);
            dict.TryGetString("roadTexture", out _roadTexture);
            dict.TryGetString("cliffTexture", out _cliffTexture);
            dict.TryGetString("twoTexture", out _twoTexture);
            dict.TryGetString("groundTexture", out _groundTexture);
            dict.TryGetString("bottomTexture", out _bottomTexture);
            dict.TryGetFloat("light", out _light);
        }
    }
}
