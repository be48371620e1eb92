using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; each field is the saved value over the file's, and a setter saves
    /// only a changed value.
    /// </summary>
    public class GDECarData : IGDEData
    {
        string _toshow;
        public string toshow
        {
            get { return _toshow; }
            set
            {
                if (_toshow == value) return;
                _toshow = value;
                GDEDataManager.SetString(_key + "_toshow", _toshow);
            }
        }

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

        string _buycarneedrealmoney;
        public string buycarneedrealmoney
        {
            get { return _buycarneedrealmoney; }
            set
            {
                if (_buycarneedrealmoney == value) return;
                _buycarneedrealmoney = value;
                GDEDataManager.SetString(_key + "_buycarneedrealmoney", _buycarneedrealmoney);
            }
        }

        string _buycarkeykey;
        public string buycarkeykey
        {
            get { return _buycarkeykey; }
            set
            {
                if (_buycarkeykey == value) return;
                _buycarkeykey = value;
                GDEDataManager.SetString(_key + "_buycarkeykey", _buycarkeykey);
            }
        }

        string _fullUpdatekey;
        public string fullUpdatekey
        {
            get { return _fullUpdatekey; }
            set
            {
                if (_fullUpdatekey == value) return;
                _fullUpdatekey = value;
                GDEDataManager.SetString(_key + "_fullUpdatekey", _fullUpdatekey);
            }
        }

        int _upDateMoney;
        public int upDateMoney
        {
            get { return _upDateMoney; }
            set
            {
                if (_upDateMoney == value) return;
                _upDateMoney = value;
                GDEDataManager.SetInt(_key + "_upDateMoney", _upDateMoney);
            }
        }

        int _nowLevel;
        public int nowLevel
        {
            get { return _nowLevel; }
            set
            {
                if (_nowLevel == value) return;
                _nowLevel = value;
                GDEDataManager.SetInt(_key + "_nowLevel", _nowLevel);
            }
        }

        float _speed;
        public float speed
        {
            get { return _speed; }
            set
            {
                if (_speed == value) return;
                _speed = value;
                GDEDataManager.SetFloat(_key + "_speed", _speed);
            }
        }

        float _speedAdd;
        public float speedAdd
        {
            get { return _speedAdd; }
            set
            {
                if (_speedAdd == value) return;
                _speedAdd = value;
                GDEDataManager.SetFloat(_key + "_speedAdd", _speedAdd);
            }
        }

        float _handl;
        public float handl
        {
            get { return _handl; }
            set
            {
                if (_handl == value) return;
                _handl = value;
                GDEDataManager.SetFloat(_key + "_handl", _handl);
            }
        }

        float _handlAdd;
        public float handlAdd
        {
            get { return _handlAdd; }
            set
            {
                if (_handlAdd == value) return;
                _handlAdd = value;
                GDEDataManager.SetFloat(_key + "_handlAdd", _handlAdd);
            }
        }

        GDEItemData _nowpaint;
        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            set
            {
                if (_nowpaint != null && value != null && _nowpaint.Key == value.Key) return;
                _nowpaint = value;
                GDEDataManager.SetString(_key + "_nowpaint", value == null ? string.Empty : value.Key);
            }
        }

        GDEItemData _nowwheel;
        public GDEItemData nowwheel
        {
            get { return _nowwheel; }
            set
            {
                if (_nowwheel != null && value != null && _nowwheel.Key == value.Key) return;
                _nowwheel = value;
                GDEDataManager.SetString(_key + "_nowwheel", value == null ? string.Empty : value.Key);
            }
        }

        public List<GDEItemData> paint_list = new List<GDEItemData>();

        public List<GDEItemData> wheel_list = new List<GDEItemData>();

        public List<GDEItemData> borad_list = new List<GDEItemData>();

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetString("toshow", out _toshow);
            _toshow = GDEDataManager.GetString(_key + "_toshow", _toshow);
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            _money = GDEDataManager.GetInt(_key + "_money", _money);
            dict.TryGetString("buycarneedrealmoney", out _buycarneedrealmoney);
            _buycarneedrealmoney = GDEDataManager.GetString(_key + "_buycarneedrealmoney", _buycarneedrealmoney);
            dict.TryGetString("buycarkeykey", out _buycarkeykey);
            _buycarkeykey = GDEDataManager.GetString(_key + "_buycarkeykey", _buycarkeykey);
            dict.TryGetString("fullUpdatekey", out _fullUpdatekey);
            _fullUpdatekey = GDEDataManager.GetString(_key + "_fullUpdatekey", _fullUpdatekey);
            dict.TryGetInt("upDateMoney", out _upDateMoney);
            _upDateMoney = GDEDataManager.GetInt(_key + "_upDateMoney", _upDateMoney);
            dict.TryGetInt("nowLevel", out _nowLevel);
            _nowLevel = GDEDataManager.GetInt(_key + "_nowLevel", _nowLevel);
            dict.TryGetFloat("speed", out _speed);
            _speed = GDEDataManager.GetFloat(_key + "_speed", _speed);
            dict.TryGetFloat("speedAdd", out _speedAdd);
            _speedAdd = GDEDataManager.GetFloat(_key + "_speedAdd", _speedAdd);
            dict.TryGetFloat("handl", out _handl);
            _handl = GDEDataManager.GetFloat(_key + "_handl", _handl);
            dict.TryGetFloat("handlAdd", out _handlAdd);
            _handlAdd = GDEDataManager.GetFloat(_key + "_handlAdd", _handlAdd);
            string nowpaintKey;
            dict.TryGetString("nowpaint", out nowpaintKey);
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowpaint", nowpaintKey), out _nowpaint);
            string nowwheelKey;
            dict.TryGetString("nowwheel", out nowwheelKey);
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowwheel", nowwheelKey), out _nowwheel);
            List<string> paint_listKeys;
            dict.TryGetStringList("paint_list", out paint_listKeys);
            foreach (string itemKey in paint_listKeys)
            {
                GDEItemData item;
                if (GDEDataManager.DataDictionary.TryGetCustom(itemKey, out item))
                    paint_list.Add(item);
            }
            List<string> wheel_listKeys;
            dict.TryGetStringList("wheel_list", out wheel_listKeys);
            foreach (string itemKey in wheel_listKeys)
            {
                GDEItemData item;
                if (GDEDataManager.DataDictionary.TryGetCustom(itemKey, out item))
                    wheel_list.Add(item);
            }
            List<string> borad_listKeys;
            dict.TryGetStringList("borad_list", out borad_listKeys);
            foreach (string itemKey in borad_listKeys)
            {
                GDEItemData item;
                if (GDEDataManager.DataDictionary.TryGetCustom(itemKey, out item))
                    borad_list.Add(item);
            }
        }
    }
}
