using UnityEngine;

/// <summary>
/// A loader part that turns about one axis between two angles; 0 percent is minAngle and 100
/// percent is maxAngle.
/// </summary>
public class RotationItem : MonoBehaviour
{
    public Vector3 axis = Vector3.right;
    public float minAngle;
    public float maxAngle = 60;
    public float percentValue;

    public void SetPercentValue(float percent)
    {
        percentValue = Mathf.Clamp(percent, 0, 100);
        transform.localRotation = Quaternion.AngleAxis(Mathf.Lerp(minAngle, maxAngle, percentValue / 100), axis);
    }

    public float GetCurrentValuePercent()
    {
        return percentValue;
    }
}
