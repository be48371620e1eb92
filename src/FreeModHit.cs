/*
 * Queues hint strings in static lists that every instance shares, and shows them one at a time.
 * While idle, FixedUpdate starts the entry at the head of the queue on every fifth frame. That
 * entry stays visible for its duration and then hides; half a second later it is dequeued, which
 * lets the next one show.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI ;

public class FreeModHit : MonoBehaviour {
	private static List<string> showinfos = new List<string>();
	private static List<float> showtime = new List<float>();

	public static void ShowHit(string info, float duration = 2)
	{
		// A message that is already waiting is not queued again, so the duration passed with the
		// repeat is dropped.
		if (!showinfos.Contains(info)) {
			showinfos.Add(info);
			showtime.Add(duration);
		}
	}

	private float nowtime;
	public string info;
	private UITween showanim;
	private bool isShowing = false;
	private Text showtext;

	// Use this for initialization
	void Start () {
		showanim = GetComponent<UITween>();
		showtext = GetComponentInChildren<Text>();
	}
	
	void FixedUpdate () {
		if (Time.frameCount % 5 == 0 && isShowing == false && showinfos.Count>0) {
			StartShowHit();
		}
	}

	void StartShowHit()
	{
		isShowing = true;

		info = showinfos[0];
		nowtime = showtime[0];
		showtext.text = info;

		showanim.Show();
		Invoke ("HideHit", nowtime);
	}

	void HideHit()
	{
		showanim.Hide();
		Invoke ("RecoverHit", 0.5f);
	}

	void RecoverHit()
	{
		showinfos.Remove (showinfos [0]);
		showtime.Remove (showtime [0]);
		isShowing = false;
	}

}
