using UnityEngine;

/// <summary>
/// The level's conveyor; inMoving is set while it carries the truck.
/// </summary>
public class TransmissionControl : MonoBehaviour
{
    static TransmissionControl instance;
    public bool inMoving;

    void Awake()
    {
        instance = this;
    }

    public static TransmissionControl GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("TransmissionControl").AddComponent<TransmissionControl>();
        }
        return instance;
    }
}
