using UnityEngine.Events;

/// <summary>
/// A tutorial event, run by name from CarParkUICtrl.OnTriggerTipEvent.
/// </summary>
[System.Serializable]
public class TipEvent : UnityEvent
{
    public string eventName;
}
