using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; each field is the saved value over the file's, and a setter saves
    /// only a changed value.
    /// </summary>
    public class GDELevelDataData : IGDEData
    {
        string _belongscene;
        public string belongscene
        {
            get { return _belongscene; }
            set
            {
                if (_belongscene == value) return;
                _belongscene = value;
                GDEDataManager.SetString(_key + "_belongscene", _belongscene);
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

        float _Time;
        public float Time
        {
            get { return _Time; }
            set
            {
                if (_Time == value) return;
                _Time = value;
                GDEDataManager.SetFloat(_key + "_Time", _Time);
            }
        }

        float _g1st;
        public float g1st
        {
            get { return _g1st; }
            set
            {
                if (_g1st == value) return;
                _g1st = value;
                GDEDataManager.SetFloat(_key + "_g1st", _g1st);
            }
        }

        float _g2st;
        public float g2st
        {
            get { return _g2st; }
            set
            {
                if (_g2st == value) return;
                _g2st = value;
                GDEDataManager.SetFloat(_key + "_g2st", _g2st);
            }
        }

        float _g3st;
        public float g3st
        {
            get { return _g3st; }
            set
            {
                if (_g3st == value) return;
                _g3st = value;
                GDEDataManager.SetFloat(_key + "_g3st", _g3st);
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

        int _itemBounsRatio;
        public int itemBounsRatio
        {
            get { return _itemBounsRatio; }
            set
            {
                if (_itemBounsRatio == value) return;
                _itemBounsRatio = value;
                GDEDataManager.SetInt(_key + "_itemBounsRatio", _itemBounsRatio);
            }
        }

        int _nowStars;
        public int nowStars
        {
            get { return _nowStars; }
            set
            {
                if (_nowStars == value) return;
                _nowStars = value;
                GDEDataManager.SetInt(_key + "_nowStars", _nowStars);
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            dict.TryGetString("belongscene", out _belongscene);
            _belongscene = GDEDataManager.GetString(_key + "_belongscene", _belongscene);
            dict.TryGetBool("isunlcok", out _isunlcok);
            _isunlcok = GDEDataManager.GetBool(_key + "_isunlcok", _isunlcok);
            dict.TryGetFloat("Time", out _Time);
            _Time = GDEDataManager.GetFloat(_key + "_Time", _Time);
            dict.TryGetFloat("g1st", out _g1st);
            _g1st = GDEDataManager.GetFloat(_key + "_g1st", _g1st);
            dict.TryGetFloat("g2st", out _g2st);
            _g2st = GDEDataManager.GetFloat(_key + "_g2st", _g2st);
            dict.TryGetFloat("g3st", out _g3st);
            _g3st = GDEDataManager.GetFloat(_key + "_g3st", _g3st);
            dict.TryGetInt("money", out _money);
            _money = GDEDataManager.GetInt(_key + "_money", _money);
            dict.TryGetInt("itemBounsRatio", out _itemBounsRatio);
            _itemBounsRatio = GDEDataManager.GetInt(_key + "_itemBounsRatio", _itemBounsRatio);
            dict.TryGetInt("nowStars", out _nowStars);
            _nowStars = GDEDataManager.GetInt(_key + "_nowStars", _nowStars);
        }
    }
}
