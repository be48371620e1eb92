using UnityEngine;

/// <summary>
/// The current page of a pager and how many pages it has.
/// </summary>
public class PageSelect : MonoBehaviour
{
    public int nowPage;
    public int maxPage;
}
