using UnityEngine;

/// <summary>
/// A car that can be ridden; isCanUse is on while someone drives it.
/// </summary>
public class VehicleController : MonoBehaviour
{
    public bool isCanUse;
}
