/*
 * Builds the level grid for the scene the user is in. It collects every LevelData key whose
 * belongscene matches, asks the maker for that many icons, and fills each icon from the matching
 * record in the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class LevelSelect : MonoBehaviour 
{
    public LevelListMaker maker;
    public SelectType1 pageSelect;
    public bool debugVersion;

	// Use this for initialization
	void Start () 
    {
        if (ChangeScene.lastSceneName == "Garage")
        {
            Debug.Log("Showad");
        }
        List<string> tlist = new List<string>();

        List<string> keylist = Main.Sington().GetKeysBySchema("LevelData");
        foreach (string key in keylist)
        {
            GDELevelDataData nowData;
            Main.Sington().GetGameDate().TryGetCustom(key,out nowData);
            if (nowData.belongscene == Main.Sington().GetUserData().nowScene)
            {
                tlist.Add(key);
            }
        }

        List<GameObject> list = maker.MakeList(tlist.Count);

        for (int i = 0; i < list.Count; i++)
        {
            GDELevelDataData data;
            Main.Sington().GetGameDate().TryGetCustom(tlist[i], out data);
            // Drops the first five characters of the key and parses the rest as the level number,
            // so a key like level12 gives 12.
            list[i].GetComponent<LevelIcon>().level = int.Parse(data.Key.Remove(0, 5));
            list[i].GetComponent<LevelIcon>().starCount = data.nowStars;
            if (!data.isunlcok)
            {
                list[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                list[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
	}

    public void Back()
    {
        // Goes back to the Garage scene through the loading scene.
        Loading.LoadScene("Garage", "Loading");
    }
}
