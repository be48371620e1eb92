// Plain stand-in for the RCC car physics plug-in (RCCCarControllerV2): its fields only; no physics here.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
    public float steerAngle = 40;
    public float maxspeed = 180;
}
