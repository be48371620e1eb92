/*
 * Pulses this renderer's material colour between its start colour and half-bright white forever at
 * a constant rate, and marks the object in the editor with a large red sphere gizmo.
 */
using UnityEngine;
using DG.Tweening;

public class Pai : MonoBehaviour
{
    static bool show = true;
    public Material mat;
	// Use this for initialization
	void Start () 
    {
       mat = GetComponent<Renderer>().material;
       mat.DOColor(Color.white * 0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
	}

	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 5);
        }
    }
}
