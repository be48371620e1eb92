using UnityEngine;

/// <summary>
/// The arrow over the vehicle: it rides on followtarget and points at target, or at lookTarget.
/// </summary>
public class MissionArrow : MonoBehaviour
{
    public Transform lookTarget;
    public Transform followtarget;
    public Transform target;
    public bool isloaderTarget;
    public Vector3 offset = new Vector3(0, 4, 0);
    public Renderer arrowRenderer;

    public void ChangeColor(Color color)
    {
        if (arrowRenderer != null)
        {
            arrowRenderer.material.color = color;
        }
    }

    public void Update()
    {
        if (followtarget != null)
        {
            transform.position = followtarget.position + offset;
        }
        Transform pointTo = target != null ? target : lookTarget;
        if (pointTo != null && pointTo.position != transform.position)
        {
            transform.forward = pointTo.position - transform.position;
        }
    }
}
