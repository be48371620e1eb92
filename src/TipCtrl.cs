/*
 * Alternates two tips every four seconds, starting with a random one; each tip shows itself and
 * schedules the other.
 */
using UnityEngine;

public class TipCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Range excludes 100, so Tip1 starts 49 times in 100.
		if(Random.Range(0,100)>50){
			ShowTip1 ();
		}else{
			ShowTip2 ();
		}
	}
	

	void ShowTip1()
	{
		UITween.HideTween ("Tip2");
		UITween.ShowTween ("Tip1");
		Invoke ("ShowTip2", 4);
	}
	
	void ShowTip2()
	{
		UITween.HideTween ("Tip1");
		UITween.ShowTween ("Tip2");
		Invoke ("ShowTip1", 4);
	}


}
