/*
 * Registers the device for push messages and logs every push event while the listener is enabled.
 * Start initialises the push agent with the sender ID and the house-ads server address, then
 * requests registration. When registration succeeds, the registration ID is posted to that server
 * together with the bundle ID and the device identifier. OnEnable and OnDisable attach and detach
 * the same nine handlers on the agent's static events; all except the registration handler only
 * write debug logs.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This is an example class that shows how to listen and read native notifications (register/unregister device events, cloud communication events, push notification, etc.)
/// </summary>
public class NativeGCMListener : MonoBehaviour
{
    /// <summary>
    /// Starts true and nothing here changes it, so every handler writes its log lines.
    /// </summary>
    private bool _debug = true;
    /// <summary>
    /// Static, so every instance shares it; it is passed by reference so RetainGameObject can read
    /// and update it.
    /// </summary>
    private static Boolean _instanceFound = false;

    void Awake()
    {
        NativeGCMAgent.RetainGameObject(ref _instanceFound, gameObject);

        //Instantiate NativeGCM to listen for push notification
        NativeGCM nativeGcm = NativeGCM.Instance();
    }

    void Start()
    {
        //Initialize with the GCM project numbers of the devices for which you want to 
        //send push notifications.
		string[] senderIds = new  string[]{vg_interstitial.GAndroidPushNotId};
		Debug.Log ("startup " + senderIds [0]);
       // The sender array is built before Init, and RegisterDevice is called only after Init has
       // received it.
       NativeGCM.Instance().Init(senderIds, true,vg_interstitial.houseadslink);

        //register device to send push messages
        NativeGCM.Instance().RegisterDevice();
    }

    /// <summary>
    /// Subscribing here and removing the same handlers in OnDisable stops the static events from
    /// holding this object once it is disabled or destroyed. It also prevents double subscriptions
    /// when the object is re-enabled.
    /// </summary>
    void OnEnable()
    {
        ////Register for listened notification events
        NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
        NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
        NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
        NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;
        NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
        NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;
        NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
        NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
        NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;
    }

    void OnDisable()
    {
        //Unregister for listened notification events
        NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
        NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
        NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
        NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;
        NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
        NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;
        NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
        NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
        NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
    }

	private 	IEnumerator savecodenow(string code)
	{
		// The query values are concatenated as given. The yield waits for the request to finish,
		// and the response is never read.
		WWW www = new WWW(vg_interstitial.houseadslink+"/androidpush.php?savedevicecode="+code +"&bid="+vg_interstitial.GBundleId
			+"&deviceid="+SystemInfo.deviceUniqueIdentifier);
		yield return www;
	}

    private void OnDeviceRegistered(string registrationId)
    {
        // This is the only handler with an effect beyond logging: the new registration ID is sent
        // to the server before the log line is written.
        StartCoroutine(savecodenow(registrationId));
        if (_debug)
        {
            Debug.Log(GetType() + "::OnDeviceRegistered fired. registrationId -> " + registrationId);
        }
    }

    private void OnFailedToRegisterDevice(string err)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnFailedToRegisterDevice fired. Error -> " + err);
        }
    }

    private void OnDeviceUnregistered()
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnDeviceUnregistered fired.");
        }
    }

    private void OnFailedToUnregisterDevice(string err)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnFailedToUnregisterDevice fired. Error -> " + err);
        }
    }

    private void OnMessageSentToCloud(string msgId)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnMessageSentToCloud fired. msgId -> " + msgId);
        }
    }

    private void OnFailedToSendMessageToCloud(string msgId, string err)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err);
        }
    }

    private void OnDeviceRegistrationIdPosted(string registrationId, string response)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response);
        }
    }

    private void OnFailedToPostDeviceRegistrationId(string registrationId, string err)
    {
        if (_debug)
        {
            Debug.Log(GetType() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err);
        }
    }

    private void OnNotificationReceived(Dictionary<string, string> notification)
    {
        if (_debug)
        {
            // Logs the field count and then each field. The keys are copied to a list first, so
            // the loop walks a fixed snapshot.
            Debug.Log(GetType() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count);

            List<string> keysList = new List<string>(notification.Keys);

            for (int i = 0; i < keysList.Count; i++)
            {
                string key = keysList[i];
                // Pairs with a null key or a null value are skipped.
                if (key != null)
                {
                    string value = notification[key];
                    if (value != null)
                    {
                        Debug.Log("notification[\"" + key + "\"] -> " + value);
                    }
                }
            }
        }
    }
}
