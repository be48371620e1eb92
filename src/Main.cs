/*
 * Global access point to game data and user state. Sington creates a persistent Main object on
 * first use, whose Awake initialises the data manager. The getters then read records from its
 * dictionary into the level and data fields. Update also opens a single exit dialog on Escape,
 * except in the loading and game scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Main : MonoBehaviour 
{
    public int nowCoins;
    public GDELevelDataData level;
    public GDEUserDataData data;
    static Main mainSington;

    /// <summary>
    /// Forty entries, each 16; GoodsNum indexes the array directly, so levels 0 to 39 are valid.
    /// </summary>
    int[] goodsNum = new int[]
    { 16,16,16,16,16,16,16,16,16,16, 16,16,16,16,16,16,16,16,16,16, 16,16,16,16,16,16,16,16,16,16, 16,16,16,16,16,16,16,16,16,16 };

    void Awake()
    {
        GameDataEditor.GDEDataManager.Init("gde_data");
    }

    public Dictionary<string, object> GetGameDate()
    {
        return GameDataEditor.GDEDataManager.DataDictionary;
    }

    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> list;
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(schemaName, out list);
        return list;
    }

    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GetGameDate().TryGetCustom("level" + levelIndex, out level);
        return level;
    }

    [ContextMenu("GetUserData")]
    public GDEUserDataData GetUserData()
    {
        // Each call reloads the record into data, so SaveUserData and GetUserCarIndex work on the
        // most recently fetched copy.
        GetGameDate().TryGetCustom("UserData", out data);
        return data;
    }

    [ContextMenu("SaveUserData")]
    public void SaveUserData()
    {
        // Each field is set to another value and then back, so every property setter runs with a
        // change while the final values match the ones read.
        int money = data.money;
        string nowcar = data.nowcar;
        string nowScene = data.nowScene;
        int nowlevel = data.nowlevel ;

        data.money = 0;
        data.money = money;
        data.nowcar = string.Empty;
        data.nowcar = nowcar;
        data.nowScene = string.Empty;
        data.nowScene = nowScene;
        data.nowlevel = 1;
        data.nowlevel = nowlevel;
    }

    public int GetUserCarIndex()
    {
        GetGameDate().TryGetCustom("UserData", out data);
        // Only the last character of nowcar is read, as a one-based number; car3 gives index 2.
        return int.Parse(GetUserData().nowcar.Substring(data.nowcar.Length - 1)) -1;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
            {
                return;
            }

            if (GameObject.Find("ExitGame") == null)
            {
                // Naming the clone ExitGame lets the Find check above stop a second dialog from
                // opening.
                Object.Instantiate(Resources.Load("ExitGame") as GameObject).name = "ExitGame";
            }
        }
    }

    public static Main Sington()
    {
        if (mainSington == null)
        {
            GameObject gameObject = new GameObject();
            gameObject.name = "Main";
            GameObject.DontDestroyOnLoad(gameObject);
            mainSington = gameObject.AddComponent<Main>() as Main;
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }

    public int  GoodsNum(int level)
    {
        return goodsNum[level];
    }
}
