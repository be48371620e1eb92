using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows or hides the panel it sits on by scaling it; panels are found by their GameObject's name.
/// The animated calls ease the scale over showTime of real time, so they also run while paused.
/// </summary>
public class UITween : MonoBehaviour
{
    static List<UITween> tweens = new List<UITween>();

    public bool isShow;
    public float showTime = 0.3f;
    bool moving;

    void Awake()
    {
        tweens.Add(this);
        transform.localScale = isShow ? Vector3.one : Vector3.zero;
    }

    void OnDestroy()
    {
        tweens.Remove(this);
    }

    public void Show()
    {
        isShow = true;
        moving = true;
    }

    public void Hide()
    {
        isShow = false;
        moving = true;
    }

    void Update()
    {
        // Only a running show or hide sets the scale, so other scripts may scale the panel too.
        if (!moving)
        {
            return;
        }
        Vector3 target = isShow ? Vector3.one : Vector3.zero;
        transform.localScale = Vector3.MoveTowards(transform.localScale, target, Time.unscaledDeltaTime / showTime * 1.8f);
        moving = transform.localScale != target;
    }

    static List<UITween> Find(string name)
    {
        tweens.RemoveAll(t => t == null);
        return tweens.FindAll(t => t.gameObject.name == name);
    }

    public static void ShowTween(string name)
    {
        foreach (UITween t in Find(name))
        {
            t.Show();
        }
    }

    public static void HideTween(string name)
    {
        foreach (UITween t in Find(name))
        {
            t.Hide();
        }
    }

    public static void SetTweenShow(string name)
    {
        foreach (UITween t in Find(name))
        {
            t.isShow = true;
            t.moving = false;
            t.transform.localScale = Vector3.one;
        }
    }

    public static void SetTweenHide(string name)
    {
        foreach (UITween t in Find(name))
        {
            t.isShow = false;
            t.moving = false;
            t.transform.localScale = Vector3.zero;
        }
    }

}
