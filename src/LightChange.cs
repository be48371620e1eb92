using UnityEngine;
using DG.Tweening;

/// <summary>
/// Cycles the light through red, green and blue and back again.
/// </summary>
public class LightChange : MonoBehaviour 
{
    Light slight;

	// Use this for initialization
	void Start () 
    {
        slight = GetComponent<Light>();
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(slight.DOColor(Color.red, 0.5f));
        mySequence.Append(slight.DOColor(Color.green, 0.5f));
        mySequence.Append(slight.DOColor(Color.blue, 0.5f));
        // A loop count of -1 repeats without end; Yoyo plays blue back through green to red.
        mySequence.SetLoops(-1,LoopType.Yoyo);
	}

    // Update is called once per frame
    void Update()
    {

    }
}
