using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; each field is the saved value over the file's, and a setter saves
    /// only a changed value.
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
                GDEDataManager.SetBool(_key + "_isunlcok", _isunlcok);
            }
        }

        int _money;
        public int money
        {
            get { return _money; }
            set
            {
                if (_money == value) return;
                _money = value;
                GDEDataManager.SetInt(_key + "_money", _money);
            }
        }

        string _usd;
        public string usd
        {
            get { return _usd; }
            set
            {
                if (_usd == value) return;
                _usd = value;
                GDEDataManager.SetString(_key + "_usd", _usd);
            }
        }

        string _paykey;
        public string paykey
        {
            get { return _paykey; }
            set
            {
                if (_paykey == value) return;
                _paykey = value;
                GDEDataManager.SetString(_key + "_paykey", _paykey);
            }
        }

        string _sceneShowName;
        public string sceneShowName
        {
            get { return _sceneShowName; }
            set
            {
                if (_sceneShowName == value) return;
                _sceneShowName = value;
                GDEDataManager.SetString(_key + "_sceneShowName", _sceneShowName);
            }
        }

        string _info;
        public string info
        {
            get { return _info; }
            set
            {
                if (_info == value) return;
                _info = value;
                GDEDataManager.SetString(_key + "_info", _info);
            }
        }

        string _viewImage;
        public string viewImage
        {
            get { return _viewImage; }
            set
            {
                if (_viewImage == value) return;
                _viewImage = value;
                GDEDataManager.SetString(_key + "_viewImage", _viewImage);
            }
        }

        int _itemSkin;
        public int itemSkin
        {
            get { return _itemSkin; }
            set
            {
                if (_itemSkin == value) return;
                _itemSkin = value;
                GDEDataManager.SetInt(_key + "_itemSkin", _itemSkin);
            }
        }

        string _roadTexture;
        public string roadTexture
        {
            get { return _roadTexture; }
            set
            {
                if (_roadTexture == value) return;
                _roadTexture = value;
                GDEDataManager.SetString(_key + "_roadTexture", _roadTexture);
            }
        }

        string _cliffTexture;
        public string cliffTexture
        {
            get { return _cliffTexture; }
            set
            {
                if (_cliffTexture == value) return;
                _cliffTexture = value;
                GDEDataManager.SetString(_key + "_cliffTexture", _cliffTexture);
            }
        }

        string _twoTexture;
        public string twoTexture
        {
            get { return _twoTexture; }
            set
            {
                if (_twoTexture == value) return;
                _twoTexture = value;
                GDEDataManager.SetString(_key + "_twoTexture", _twoTexture);
            }
        }

        string _groundTexture;
        public string groundTexture
        {
            get { return _groundTexture; }
            set
            {
                if (_groundTexture == value) return;
                _groundTexture = value;
                GDEDataManager.SetString(_key + "_groundTexture", _groundTexture);
            }
        }

        string _bottomTexture;
        public string bottomTexture
        {
            get { return _bottomTexture; }
            set
            {
                if (_bottomTexture == value) return;
                _bottomTexture = value;
                GDEDataManager.SetString(_key + "_bottomTexture", _bottomTexture);
            }
        }

        float _light;
        public float light
        {
            get { return _light; }
            set
            {
                if (_light == value) return;
                _light = value;
                GDEDataManager.SetFloat(_key + "_light", _light);
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            _money = GDEDataManager.GetInt(_key + "_money", _money);
            dict.TryGetString("usd", out _usd);
            _usd = GDEDataManager.GetString(_key + "_usd", _usd);
            dict.TryGetString("paykey", out _paykey);
            _paykey = GDEDataManager.GetString(_key + "_paykey", _paykey);
            dict.TryGetString("sceneShowName", out _sceneShowName);
            _sceneShowName = GDEDataManager.GetString(_key + "_sceneShowName", _sceneShowName);
            dict.TryGetString("info", out _info);
            _info = GDEDataManager.GetString(_key + "_info", _info);
            dict.TryGetString("viewImage", out _viewImage);
            _viewImage = GDEDataManager.GetString(_key + "_viewImage", _viewImage);
            dict.TryGetInt("itemSkin", out _itemSkin);
            _itemSkin = GDEDataManager.GetInt(_key + "_itemSkin", _itemSkin);
            dict.TryGetString("roadTexture", out _roadTexture);
            _roadTexture = GDEDataManager.GetString(_key + "_roadTexture", _roadTexture);
            dict.TryGetString("cliffTexture", out _cliffTexture);
            _cliffTexture = GDEDataManager.GetString(_key + "_cliffTexture", _cliffTexture);
            dict.TryGetString("twoTexture", out _twoTexture);
            _twoTexture = GDEDataManager.GetString(_key + "_twoTexture", _twoTexture);
            dict.TryGetString("groundTexture", out _groundTexture);
            _groundTexture = GDEDataManager.GetString(_key + "_groundTexture", _groundTexture);
            dict.TryGetString("bottomTexture", out _bottomTexture);
            _bottomTexture = GDEDataManager.GetString(_key + "_bottomTexture", _bottomTexture);
            dict.TryGetFloat("light", out _light);
            _light = GDEDataManager.GetFloat(_key + "_light", _light);
        }
    }
}
