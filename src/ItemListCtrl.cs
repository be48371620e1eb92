/*
 * Fills a horizontal strip of item buttons from item data. With a template object set, CreatList
 * destroys the previous copies, widens the panel to count times itemSize.x and clones one button
 * per item. Without a template, it feeds the data to buttons gathered beforehand by
 * GetChildrenItemList, matched by index.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class ItemListCtrl : MonoBehaviour 
{
    public RectTransform plane;
    public GameObject copyobj;

    public List<GameObject> list = new List<GameObject>();
    public Vector3 itemSize = Vector2.one * 100;
    public List<ItemBuyButton> itemButtonList = new List<ItemBuyButton>();

	void Start () 
    {
        if (copyobj != null)
        {
            copyobj.SetActive(false);
        }
	}

    public void CreatList(List<GDEItemData> datas)
    {
        if (copyobj != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject.Destroy(list[i]);
            }
            list = new List<GameObject>();

            // Example: 5 items with itemSize.x 100 give a 500-wide panel, while the clones are
            // placed at x = 50, 113, 176 and so on by the fixed 63 spacing.
            plane.sizeDelta = new Vector2(datas.Count * itemSize.x, itemSize.y);
            for (int i = 0; i < datas.Count; i++)
            {
                GameObject submit = GameObject.Instantiate(copyobj) as GameObject;
                submit.transform.SetParent(plane);
                submit.transform.localScale = Vector3.one;
                submit.SetActive(true);
                submit.GetComponent<RectTransform>().anchoredPosition = new Vector2(50 + i * 63, 0);
                submit.GetComponent<ItemBuyButton>().LoadData(datas[i]);

                list.Add(submit);
            }
        }
        else
        {
            // This path needs itemButtonList to hold at least datas.Count buttons.
            for (int i = 0; i < datas.Count; i++)
            {
                itemButtonList[i].LoadData(datas[i]);
            }
        }
    }


    [ContextMenu("GetChildrenItemList")]
    public void GetChildrenItemList()
    {
        itemButtonList.Clear();
        itemButtonList.AddRange(this.gameObject.GetComponentsInChildren<ItemBuyButton>());
        // Sorting by sibling index makes the list order follow the hierarchy order, which decides
        // which data each button receives.
        itemButtonList.Sort((a, b) => { return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex(); });
    }
}
