using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; each field is the saved value over the file's, and a setter saves
    /// only a changed value.
    /// </summary>
    public class GDEItemData : IGDEData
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

        Color _paintcolor;
        public Color paintcolor { get { return _paintcolor; } }

        string _icon;
        public string icon
        {
            get { return _icon; }
            set
            {
                if (_icon == value) return;
                _icon = value;
                GDEDataManager.SetString(_key + "_icon", _icon);
            }
        }

        string _resouce;
        public string resouce
        {
            get { return _resouce; }
            set
            {
                if (_resouce == value) return;
                _resouce = value;
                GDEDataManager.SetString(_key + "_resouce", _resouce);
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            _money = GDEDataManager.GetInt(_key + "_money", _money);
            dict.TryGetColor("paintcolor", out _paintcolor);
            dict.TryGetString("icon", out _icon);
            _icon = GDEDataManager.GetString(_key + "_icon", _icon);
            dict.TryGetString("resouce", out _resouce);
            _resouce = GDEDataManager.GetString(_key + "_resouce", _resouce);
        }
    }
}
