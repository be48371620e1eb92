using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes a row of copies of a template under its content, a fixed step apart.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject template;
    public RectTransform content;
    public float step = 200;

    public List<GameObject> MakeList(int count)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(template) as GameObject;
            item.name = template.name + i;
            item.transform.SetParent(content, false);
            item.GetComponent<RectTransform>().anchoredPosition = new Vector2(i * step, 0);
            item.SetActive(true);
            list.Add(item);
        }
        return list;
    }
}
