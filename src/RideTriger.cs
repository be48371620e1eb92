/*
 * Lets a player inside this trigger get into or out of the linked car. While the flag is set, V
 * starts a 0.5 s fade that calls DoRide by name on this object, and C starts one that calls
 * DoUnRide, both with a sound. Each method sets the car's VehicleController use flag and posts
 * RideCar or UnRideCar.
 */
using UnityEngine;
using System.Collections;

public class RideTriger : MonoBehaviour 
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
        Hashtable table = new Hashtable();
        table.Add("RideCar", this);

        // Leaving still posts its notification when the car has no VehicleController, while DoRide
        // reads the component without this check.
        if (car.GetComponent<VehicleController>())
        {
            car.GetComponent<VehicleController>().isCanUse = false;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", table);
    }



    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable table = new Hashtable();
        // Listeners get this trigger under the RideCar key in both notifications.
        table.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", table);
    }




    /// <summary>
    /// Any collider sets the flag, and any exit clears it even if another collider is still inside.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        havePeople = true;
    }
    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
