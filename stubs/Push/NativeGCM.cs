// Plain stand-in for the push notification plug-in (NativeGCM and its agents): a device registers with a new id;
// the host delivers notifications and clicks through Deliver and Click.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeGCM
{
    static NativeGCM instance;
    public static NativeGCM Instance() { return instance ?? (instance = new NativeGCM()); }
    public string[] senderIds;
    public void Init(string[] senderIds, bool showWhenForeground, string serverLink) { this.senderIds = senderIds; }
    public void RegisterDevice() { NativeGCMAgent.Raise(NativeGCMAgent.OnDeviceRegistered, Guid.NewGuid().ToString("N")); }
}

public static class NativeGCMAgent
{
    public static Action<string> OnDeviceRegistered, OnFailedToRegisterDevice, OnFailedToUnregisterDevice, OnMessageSentToCloud;
    public static Action OnDeviceUnregistered;
    public static Action<string, string> OnFailedToSendMessageToCloud, OnDeviceRegistrationIdPosted, OnFailedToPostDeviceRegistrationId;
    public static Action<Dictionary<string, string>> OnNotificationReceived;

    internal static void Raise(Action<string> e, string arg) { if (e != null) e(arg); }
    /// <summary>Keeps the first object across scenes and destroys later ones.</summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject go)
    {
        if (instanceFound) { UnityEngine.Object.Destroy(go); return; }
        instanceFound = true;
        UnityEngine.Object.DontDestroyOnLoad(go);
    }
    /// <summary>The host delivers a push notification.</summary>
    public static void Deliver(Dictionary<string, string> notification) { if (OnNotificationReceived != null) OnNotificationReceived(notification); }
}

public static class NativeNotificationAgent
{
    public static Action<Dictionary<string, string>> OnNotificationClicked;
    public static void RetainGameObject(ref bool instanceFound, GameObject go) { NativeGCMAgent.RetainGameObject(ref instanceFound, go); }
    /// <summary>The host delivers a click on a notification.</summary>
    public static void Click(Dictionary<string, string> notification) { if (OnNotificationClicked != null) OnNotificationClicked(notification); }
}
