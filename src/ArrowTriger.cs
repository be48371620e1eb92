using UnityEngine;

/// <summary>
/// Holds the mission arrow; ChangeTargetToExit points it at the exit.
/// </summary>
public class ArrowTriger : MonoBehaviour
{
    public Transform exit;

    public MissionArrow GetArrowComponent
    {
        get { return GetComponentInChildren<MissionArrow>(true); }
    }

    public void ChangeTargetToExit()
    {
        GetArrowComponent.target = exit;
    }
}
