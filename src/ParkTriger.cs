/*
 * Counts how many objects named ParkCube are inside this trigger and remembers the last one to
 * enter; ParkArea reads both to judge parking.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour 
{
    public int hitCount;
    public Transform target;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            // target stays while another cube is still inside.
            if (hitCount == 0)
                target = null;
        }
    }
}
