/*
 * Delivers named notifications to registered components through one shared instance,
 * DefaultCenter. Observers sit in lists keyed by notification name. Posting builds one
 * Notification and hands it to each live observer, either through its delegate or by SendMessage
 * of the name to the observer's GameObject. An observer must be added before a post to receive it,
 * and posts go out synchronously, in the order observers were added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Posts named notifications to the components that observe them. An observer added by name gets
/// the method of that name by SendMessage; one added by delegate is registered under its method's
/// name. Destroyed observers are dropped.
/// </summary>
public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;

        public Notification(Component aSender, string aName, Hashtable aData)
        {
            sender = aSender;
            name = aName;
            data = aData;
        }
    }

    class Observer
    {
        public Component target;
        public System.Action<Notification> handler;
    }

    /// <summary>
    /// The instance is created on first use and then shared by every caller.
    /// </summary>
    static NotificationCenter defaultCenter;
    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    Dictionary<string, List<Observer>> notifications = new Dictionary<string, List<Observer>>();

    public void AddObserver(Component observer, string name)
    {
        Add(name, new Observer { target = observer });
    }

    public void AddObserver(Component observer, System.Action<Notification> handler)
    {
        // A delegate is filed under its method's name, so it fires only for a notification of
        // exactly that name.
        Add(handler.Method.Name, new Observer { target = observer, handler = handler });
    }

    void Add(string name, Observer observer)
    {
        if (!notifications.ContainsKey(name))
        {
            notifications[name] = new List<Observer>();
        }
        // Duplicates are not checked, so adding the same observer twice delivers each post to it
        // twice.
        notifications[name].Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }

    public void PostNotification(Component aSender, string aName, Hashtable aData)
    {
        List<Observer> observers;
        // A name nobody observes is ignored.
        if (!notifications.TryGetValue(aName, out observers))
        {
            return;
        }
        Notification note = new Notification(aSender, aName, aData);
        // Destroyed observers are dropped before the others are told.
        observers.RemoveAll(o => o.target == null);
        // The copy lets a handler add observers during a post without breaking the loop.
        foreach (Observer observer in observers.ToArray())
        {
            // An observer destroyed by an earlier handler in this same post is skipped.
            if (observer.target == null)
            {
                continue;
            }
            if (observer.handler != null)
            {
                observer.handler(note);
            }
            else
            {
                // Every component on the observer's GameObject with a method of this name receives
                // the message, not only the registered one.
                observer.target.gameObject.SendMessage(aName, note, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
