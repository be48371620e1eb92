/*
 * Each frame, copies the wheel collider's world position and rotation onto this visual object.
 */
using UnityEngine;

public class WheelFollow : MonoBehaviour {
	public WheelCollider wheel;
	
	private Vector3 pos;
	private Quaternion rot;
	
	void Start () {
		
	}
	
	void Update () 
	{
		wheel.GetWorldPose( out pos, out rot );
		
		transform.position = pos;
		transform.rotation = rot;
	}
	
}
