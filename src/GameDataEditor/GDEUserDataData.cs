/*
 * Holds the player's own record, filled by LoadFromDict: money, current car, current scene and
 * current level. Each field first takes the file's value and is then replaced by any value saved
 * under the item key plus the field name. Each setter writes back under that name, but only when
 * the value has changed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One item of the game data; each field is the saved value over the file's, and a setter saves
    /// only a changed value.
    /// </summary>
    public class GDEUserDataData : IGDEData
    {
        int _money;
        public int money
        {
            get { return _money; }
            set
            {
                if (_money == value) return;
                _money = value;
                // Money is saved on every change, so spending and earning persist without a
                // separate save call.
                GDEDataManager.SetInt(_key + "_money", _money);
            }
        }

        string _nowcar;
        public string nowcar
        {
            get { return _nowcar; }
            set
            {
                // Strings compare by value here, so a change from null to a name, or from a name
                // to null, is saved.
                if (_nowcar == value) return;
                _nowcar = value;
                GDEDataManager.SetString(_key + "_nowcar", _nowcar);
            }
        }

        string _nowScene;
        public string nowScene
        {
            get { return _nowScene; }
            set
            {
                if (_nowScene == value) return;
                _nowScene = value;
                GDEDataManager.SetString(_key + "_nowScene", _nowScene);
            }
        }

        int _nowlevel;
        public int nowlevel
        {
            get { return _nowlevel; }
            set
            {
                if (_nowlevel == value) return;
                _nowlevel = value;
                GDEDataManager.SetInt(_key + "_nowlevel", _nowlevel);
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // The key is needed before the saved lookups, which build their names from it.
            _key = dataKey;
            dict.TryGetInt("money", out _money);
            // For a record keyed "user", the saved "user_money" wins over the file's starting
            // money.
            _money = GDEDataManager.GetInt(_key + "_money", _money);
            dict.TryGetString("nowcar", out _nowcar);
            _nowcar = GDEDataManager.GetString(_key + "_nowcar", _nowcar);
            dict.TryGetString("nowScene", out _nowScene);
            _nowScene = GDEDataManager.GetString(_key + "_nowScene", _nowScene);
            dict.TryGetInt("nowlevel", out _nowlevel);
            _nowlevel = GDEDataManager.GetInt(_key + "_nowlevel", _nowlevel);
        }
    }
}
