/*
 * At Start, moves this object to the scene's top level, because the hierarchy root has no parent.
 */
using UnityEngine;

public class SetParent : MonoBehaviour {

	void Start () {
		Init ();
	}
	
	void Init()
	{
		transform.parent = transform.root.parent;
	}
}
