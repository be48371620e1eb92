using UnityEngine;
using System.Collections;

/// <summary>
/// Watches its trigger for occupants and, on the V or C key while someone is inside, fades and
/// then boards or leaves the linked car by notification.
/// </summary>
public class GoUpTriger : MonoBehaviour
{
    public GameObject car;
    public bool havePeople;

    void Start () 
    {
	
	}

    void Update()
    {
        if (havePeople && Input.GetKeyDown(KeyCode.V))
        {
            // DoRide runs by name once the fade reaches full, so the method name must stay in step
            // with this string.
            FadeEffect.DoFade(1, this.gameObject, "DoRide", 0.5f);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
        }
        if (havePeople && Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1, this.gameObject, "DoUnRide", 0.5f);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
        }
    }
    void DoUnRide()
    {
        // Observers of "UnRideCar" read this trigger from the table under the key "RideCar".
        Hashtable table = new Hashtable();
        table.Add("RideCar", this);
        // Control is switched off before observers are told, so nothing they do can still drive
        // the car.
        car.GetComponent<VehicleController>().isCanUse = false;
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", table);
    }
    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable table = new Hashtable();
        table.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", table);
    }
    void OnTriggerEnter(Collider other)
    {
        // Any collider counts; the flag is not limited to the player.
        havePeople = true;
    }
    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
