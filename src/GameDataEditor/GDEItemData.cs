using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; a field that the game sets is the saved value over the file's, and
    /// its setter saves only a changed value; the other fields are the file's.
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
        public int money { get { return _money; } }

        Color _paintcolor;
        public Color paintcolor { get { return _paintcolor; } }

        string _icon;
        public string icon { get { return _icon; } }

        string _resouce;
        public string resouce { get { return _resouce; } }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            dict.TryGetColor("paintcolor", out _paintcolor);
            dict.TryGetString("icon", out _icon);
            dict.TryGetString("resouce", out _resouce);
        }
    }
}
