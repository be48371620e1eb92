using UnityEngine;

public class ParkTriger : MonoBehaviour 
{
    public int hitCount;
    public Transform target;

    /// <summary>
    /// Only colliders named "ParkCube" count; the count allows for several overlapping cubes.
    /// </summary>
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
            // Clearing target leaves it empty even if another cube is still inside.
            target = null;
        }
    }
}
