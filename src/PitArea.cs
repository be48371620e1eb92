using UnityEngine;

/// <summary>
/// How full a shovel or a dump bed is, from 0 to 1; the pile is scaled to match.
/// </summary>
public class PitArea : MonoBehaviour
{
    public float value;
    public Transform pile;

    public void FreshValue(float newValue)
    {
        value = Mathf.Clamp01(newValue);
        if (pile != null)
        {
            pile.localScale = new Vector3(1, value, 1);
        }
    }
}
