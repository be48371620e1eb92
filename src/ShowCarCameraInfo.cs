/*
 * When enabled, tweens the main camera to targetPosition over half a second; a context-menu
 * command records the camera's current position as that target.
 */
using UnityEngine;
using DG.Tweening;

public class ShowCarCameraInfo : MonoBehaviour {

	public Vector3 targetPosition;

	void Start () {
	
	}
	
	void OnEnable()
	{
		Camera.main.transform.DOMove (targetPosition, 0.5f);
	}

	[ContextMenu("ReadTarget")]
	void ReadTargetCamera()
	{
		targetPosition = Camera.main.transform.position;
	}
}
