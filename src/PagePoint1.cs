/*
 * Draws page indicator dots for a PageSelect. Start clears the list and defers Creat by 0.1 s;
 * Creat replaces any existing dots with one per page. Each frame, all dots are reset to the
 * unselected sprite and the current page's dot gets the chosen sprite, and positions are refreshed
 * too when freashPositionInRuntime is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour
{
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public List<Image> points = new List<Image>();
    public float xDistance = 10;
    public float yDistance;
    public Vector2 positionOffset;
    public PageSelect selector;
    public bool freashPositionInRuntime;
    // Use this for initialization
    void Start()
    {
        points.Clear();
        // Until this delayed call runs the list is empty, so FreashPoint draws nothing.
        Invoke("Creat", 0.1f);
    }

    public void Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }

        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject sele = new GameObject();
            Image image = sele.AddComponent<Image>();
            image.rectTransform.sizeDelta = Vector2.zero;
            sele.name = "point" + i;
            sele.transform.SetParent(this.transform);
            sele.transform.localScale = Vector3.one;
            points.Add(sele.GetComponent<Image>());
        }

        FreashPosition();
    }

    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dots step by xDistance and yDistance from positionOffset; with xDistance 10 and
            // yDistance 0, the third dot sits at the offset plus (20, 0).
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i * xDistance, i * yDistance) + positionOffset;
        }
    }

    void FreashPoint()
    {
        if (points.Count != 0)
        {
            for (int i = 0; i < points.Count; i++)
            {
                points[i].sprite = noChoosePoint;
                // SetNativeSize resizes each dot to its sprite, replacing the zero size set at
                // creation.
                points[i].SetNativeSize();
            }

            points[selector.nowPage].sprite = choosePoint;
            points[selector.nowPage].SetNativeSize();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (freashPositionInRuntime)
        {
            FreashPosition();
        }
        FreashPoint();
    }
}
