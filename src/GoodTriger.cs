using UnityEngine;

/// <summary>
/// Counts the goods lying in the truck's bed and posts "GoodChange" when the count changes;
/// FenLi separates the goods from the truck.
/// </summary>
public class GoodTriger : MonoBehaviour
{
    public int totleGoods;

    void OnTriggerEnter(Collider other)
    {
        if (other.name.StartsWith("Good"))
        {
            SetGoods(totleGoods + 1);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.name.StartsWith("Good"))
        {
            SetGoods(totleGoods - 1);
        }
    }

    void SetGoods(int count)
    {
        if (count != totleGoods)
        {
            totleGoods = count;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }

    public void FenLi()
    {
        SetGoods(0);
    }
}
