/*
 * Holds one level's entry of the game data, filled by LoadFromDict. Only the unlock state and the
 * stars earned can be changed by the game. Each of those two first takes the file's value and is
 * then replaced by the value saved under the item key plus the field name, and its setter saves a
 * change back under that same name. The time, the g1st to g3st values, the money and the bonus
 * ratio come only from the file.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; a field that the game sets is the saved value over the file's, and
    /// its setter saves only a changed value; the other fields are the file's.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        string _belongscene;
        public string belongscene { get { return _belongscene; } }

        bool _isunlcok;
        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                if (_isunlcok == value) return;
                _isunlcok = value;
                // This saves under the key plus "_isunlcok", which LoadFromDict reads back on the
                // next load.
                GDEDataManager.SetBool(_key + "_isunlcok", _isunlcok);
            }
        }

        float _Time;
        public float Time { get { return _Time; } }

        float _g1st;
        public float g1st { get { return _g1st; } }

        float _g2st;
        public float g2st { get { return _g2st; } }

        float _g3st;
        public float g3st { get { return _g3st; } }

        int _money;
        public int money { get { return _money; } }

        int _itemBounsRatio;
        public int itemBounsRatio { get { return _itemBounsRatio; } }

        int _nowStars;
        public int nowStars
        {
            get { return _nowStars; }
            set
            {
                // Setting the same star count again writes nothing.
                if (_nowStars == value) return;
                _nowStars = value;
                GDEDataManager.SetInt(_key + "_nowStars", _nowStars);
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // _key is needed before the saved lookups that follow.
            _key = dataKey;
            dict.TryGetString("belongscene", out _belongscene);
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetFloat("Time", out _Time);
            dict.TryGetFloat("g1st", out _g1st);
            dict.TryGetFloat("g2st", out _g2st);
            dict.TryGetFloat("g3st", out _g3st);
            dict.TryGetInt("money", out _money);
            dict.TryGetInt("itemBounsRatio", out _itemBounsRatio);
            dict.TryGetInt("nowStars", out _nowStars);
            // The saved star count, when present, replaces the file's nowStars.
            _nowStars = GDEDataManager.GetInt(_key + "_nowStars", _nowStars);
        }
    }
}
