/*
 * Holds one car's entry of the game data, filled by LoadFromDict from a dictionary. Unlock state,
 * level and chosen paint and wheel start from the file, and a value saved under the item's key
 * plus the field name replaces each of them; their setters write that saved value back. The paint,
 * wheel and borad lists turn item keys into GDEItemData entries through
 * GDEDataManager.DataDictionary, and the other fields are read only from the file.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; a field that the game sets is the saved value over the file's, and
    /// its setter saves only a changed value; the other fields are the file's.
    /// </summary>
    public class GDECarData : IGDEData
    {
        string _toshow;
        public string toshow { get { return _toshow; } }

        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                if (_isunlcok == value) return;
                _isunlcok = value;
                // The save name is the item key plus "_isunlcok", the same name LoadFromDict reads
                // back.
                GDEDataManager.SetBool(_key + "_isunlcok", _isunlcok);
            }
        }

        int _money;
        public int money { get { return _money; } }

        string _buycarneedrealmoney;
        public string buycarneedrealmoney { get { return _buycarneedrealmoney; } }

        string _buycarkeykey;
        public string buycarkeykey { get { return _buycarkeykey; } }

        string _fullUpdatekey;
        public string fullUpdatekey { get { return _fullUpdatekey; } }

        int _upDateMoney;
        public int upDateMoney { get { return _upDateMoney; } }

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
        public float speed { get { return _speed; } }

        float _speedAdd;
        public float speedAdd { get { return _speedAdd; } }

        float _handl;
        public float handl { get { return _handl; } }

        float _handlAdd;
        public float handlAdd { get { return _handlAdd; } }

        GDEItemData _nowpaint;
        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            set
            {
                // Items are compared by Key, so assigning another object with the same key saves
                // nothing. Assigning null, or replacing null, always saves.
                if (_nowpaint != null && value != null && _nowpaint.Key == value.Key) return;
                _nowpaint = value;
                // A null item is saved as an empty string.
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

        public List<GDEItemData> paint_list;

        public List<GDEItemData> wheel_list;

        public List<GDEItemData> borad_list;

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // _key must be set first, because every saved-value lookup below builds its name from
            // it.
            _key = dataKey;
            dict.TryGetString("toshow", out _toshow);
            dict.TryGetBool("isunlcok", out _isunlcok);
            // For an item keyed "car1", this reads "car1_isunlcok" and falls back to the file's
            // value when nothing is saved.
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetInt("money", out _money);
            dict.TryGetString("buycarneedrealmoney", out _buycarneedrealmoney);
            dict.TryGetString("buycarkeykey", out _buycarkeykey);
            dict.TryGetString("fullUpdatekey", out _fullUpdatekey);
            dict.TryGetInt("upDateMoney", out _upDateMoney);
            dict.TryGetInt("nowLevel", out _nowLevel);
            // The level saved by the nowLevel setter replaces the file's starting level.
            _nowLevel = GDEDataManager.GetInt(_key + "_nowLevel", _nowLevel);
            dict.TryGetFloat("speed", out _speed);
            dict.TryGetFloat("speedAdd", out _speedAdd);
            dict.TryGetFloat("handl", out _handl);
            dict.TryGetFloat("handlAdd", out _handlAdd);
            string nowpaintKey;
            dict.TryGetString("nowpaint", out nowpaintKey);
            // The saved key, or else the file's key, is looked up as an item in the data
            // dictionary, so paint is stored by key rather than by value.
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowpaint", nowpaintKey), out _nowpaint);
            string nowwheelKey;
            dict.TryGetString("nowwheel", out nowwheelKey);
            // The wheel is resolved the same way as the paint.
            GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(_key + "_nowwheel", nowwheelKey), out _nowwheel);
            // The three lists are rebuilt fresh on each load rather than appended to.
            paint_list = ItemList(dict, "paint_list");
            wheel_list = ItemList(dict, "wheel_list");
            borad_list = ItemList(dict, "borad_list");
        }

        /// <summary>The items that a list field names by key, in its order.</summary>
        static List<GDEItemData> ItemList(Dictionary<string, object> dict, string field)
        {
            List<GDEItemData> list = new List<GDEItemData>();
            List<string> keys;
            dict.TryGetStringList(field, out keys);
            foreach (string itemKey in keys)
            {
                GDEItemData item;
                // Keys with no matching item are skipped, so the list can be shorter than the
                // file's key list, but it keeps the file's order.
                if (GDEDataManager.DataDictionary.TryGetCustom(itemKey, out item))
                    list.Add(item);
            }
            return list;
        }
    }
}
