using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is an example class that shows how to listen and read native local notifications.
/// On this example, if the user clicks the notification, user is redirected to store page where the application resides
/// </summary>
public class NativeNotificationListener : MonoBehaviour
{
    /// <summary>
    /// prints log info if set
    /// </summary>
    public bool debug = true;
    /// <summary>
    /// Shared by all instances and passed by reference to the agent in Awake.
    /// </summary>
    private static Boolean _instanceFound = false;

    void Awake()
    {
        NativeNotificationAgent.RetainGameObject(ref _instanceFound, gameObject);
    }

    #region Event Listener

    /// <summary>
    /// Paired with OnDisable so a disabled listener gets no click events.
    /// </summary>
    void OnEnable()
    {
        //Register for listened notification events
        NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
    }

    void OnDisable()
    {
        //Unregister for listened notification events
        NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;

    }

    #endregion

    #region Event Handlers
    /// <summary>
    /// The notification must contain "action", because the Dictionary indexer throws
    /// KeyNotFoundException for a missing key. For "opengame", actioninfo is used as the store
    /// package id. For "openurl", it is opened as given. Any other action is ignored.
    /// </summary>
    private void OnNotificationClicked(Dictionary<string, string> notification)
    {
        if (notification["action"] == "opengame")
        {
            Application.OpenURL("market://details?id="+notification["actioninfo"]);
        }
        else if (notification["action"] == "openurl")
        {
            Application.OpenURL(notification["actioninfo"]);
        }
    }
    #endregion
}
