using UnityEngine;

/// <summary>
/// A horizontal pager: one page per child of its content, and the content slides so that page
/// nowPage sits at the centre. The card that comes to the centre posts "FreashInfo".
/// </summary>
public class SelectType1 : PageSelect
{
    public RectTransform content;
    public float pageWidth = 200;
    public float moveSpeed = 2000;
    int infoPage = -1;

    public void SetNowPage(int page)
    {
        nowPage = Mathf.Clamp(page, 0, System.Math.Max(maxPage - 1, 0));
    }

    void Update()
    {
        maxPage = content.childCount;
        if (maxPage == 0)
        {
            return;
        }
        nowPage = Mathf.Clamp(nowPage, 0, maxPage - 1);
        Vector2 position = content.anchoredPosition;
        position.x = Mathf.MoveTowards(position.x, -nowPage * pageWidth, moveSpeed * Time.unscaledDeltaTime);
        content.anchoredPosition = position;

        if (infoPage != nowPage)
        {
            infoPage = nowPage;
            NotificationCenter.DefaultCenter.PostNotification(content.GetChild(nowPage), "FreashInfo");
        }
    }
}
