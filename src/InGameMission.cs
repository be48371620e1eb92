using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Counts the level's truck loads and stones from their notifications, and posts
/// "MissionComplete" once the loads reach allMissionNumber. Also gives the arrow its targets.
/// </summary>
public class InGameMission : MonoBehaviour
{
    public int nowmMissionNumber;
    public int allMissionNumber = 1;
    public int nowstoneMissionNumber;
    public int allStoneMissionNumber = 1;

    public List<Transform> targets = new List<Transform>();
    public List<Transform> otherTargets = new List<Transform>();

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "DumpTruckUnloadMissionOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "LoaderBeginStone");
    }

    public void InitData(GDELevelDataData levelData)
    {
        nowmMissionNumber = 0;
        nowstoneMissionNumber = 0;
    }

    void DumpTruckUnloadMissionOver(NotificationCenter.Notification note)
    {
        nowmMissionNumber++;
        if (nowmMissionNumber == allMissionNumber)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }

    void LoaderBeginStone(NotificationCenter.Notification note)
    {
        if (nowstoneMissionNumber < allStoneMissionNumber)
        {
            nowstoneMissionNumber++;
        }
    }

    /// <summary>
    /// The nearest live target of the main list, or of the other list; null when there is none.
    /// </summary>
    public Transform GetNearestTarget(Transform from, bool other)
    {
        Transform nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (Transform target in other ? otherTargets : targets)
        {
            if (target == null || !target.gameObject.activeInHierarchy)
            {
                continue;
            }
            float distance = Vector3.Distance(from.position, target.position);
            if (distance < nearestDistance)
            {
                nearest = target;
                nearestDistance = distance;
            }
        }
        return nearest;
    }
}
