/*
 * Cycles this renderer's material instance through half-intensity red, green and yellow, 0.3
 * seconds each, looping forever with linear easing.
 */
using DG.Tweening;
using UnityEngine;


public class ColorDoor : MonoBehaviour {
    private Material mat;

	// Use this for initialization
	void Start ()
    {
        mat = this.GetComponent<Renderer>().material;
        Sequence s=DOTween.Sequence();
        s.Append(mat.DOColor(Color.red*0.5f, 0.3f));
        s.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        s.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        s.SetLoops(-1).SetEase(Ease.Linear);
    }
}
