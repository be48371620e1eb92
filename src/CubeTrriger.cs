/*
 * Posts the LoaderBeginStone notification when an object named "Cube 2" enters this trigger.
 */
using UnityEngine;

public class CubeTrriger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals("Cube 2"))
		NotificationCenter.DefaultCenter.PostNotification(this,"LoaderBeginStone");
	}

	void OnTriggerExit(Collider other)
	{

	}
}
