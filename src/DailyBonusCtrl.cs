/*
 * Runs a daily login reward window. It keeps a streak index and the day of year of the last claim
 * in PlayerPrefs, and on the first open of a new day it advances or restarts the streak. It then
 * marks earlier DayItem entries as collected and has today's entry animate and pay out. IsGot
 * reports whether today's claim has already been recorded.
 */
using System;
using UnityEngine;

public class DailyBonusCtrl : MonoBehaviour {
	
	public DayItem[] list;
	public GameObject closeButton;
    public int days = 5;
	// Use this for initialization
	void Start () {

        // The window waits off-screen for one second; ShowWindow then refreshes it and moves it
        // back to the origin.
        Invoke("ShowWindow", 1);
        transform.localPosition = new Vector3(0,-10000, 0);
	}
	
    private void ShowWindow()
    {
        FreashData();
        transform.localPosition = new Vector3(0, 0, 0);
    }
    public void Close () {
		Destroy (gameObject);
	}
	
	void FreashData()
	{
        // Worked case with days = 5: stored index 2 and day 100, opened on day 101, gives index 3,
        // marks items 0–2 and animates item 3. If opened on day 103 instead, the day is not
        // consecutive and the streak restarts at 0.
        int index = PlayerPrefs.GetInt("DailyBouns", -1);


        int nowTime= PlayerPrefs.GetInt("NowDay", 0);
	    if (DateTime.Now.DayOfYear != nowTime)
	    {


            // After the last reward (index 4 when days is 5), the streak wraps to -1, so the
            // increment below lands on item 0.
            if (index == days-1) { index = -1;
                 PlayerPrefs.SetInt("DailyBouns", -1);
             }
            if (DateTime.Now.AddDays(-1).DayOfYear == nowTime)
            {
                PlayerPrefs.SetInt("NowDay", DateTime.Now.DayOfYear);
                index++; 
                PlayerPrefs.SetInt("DailyBouns", index);
            }
            else
            {
                index = 0; PlayerPrefs.SetInt("DailyBouns", index);
                PlayerPrefs.SetInt("NowDay", DateTime.Now.DayOfYear);
		    }


            for (int i = 0; i < list.Length; i++)
            {
                if (i < index)
                {
                    list[i].SetToHasGet();
                }
            }
	        list[index].ShowAnimate();
	        closeButton.SetActive(false);
            Invoke("ShowCloseButton", 1);

	    }else
        {
            // On a second open the same day, today's item is also shown as collected, because it
            // was paid on the first open.
            for (int i = 0; i < list.Length; i++)
            {
                if (i <= index)
                {
                    list[i].SetToHasGet();
                }
            }

         }


	}
	private void ShowCloseButton()
	{
		closeButton.SetActive(true);
	}
    public static bool IsGot()
    {
        int index = PlayerPrefs.GetInt("DailyBouns", -1);

        int nowTime = PlayerPrefs.GetInt("NowDay", 0);
        if (DateTime.Now.DayOfYear != nowTime)
        {
            return false;
        }
        else
        {
            return true;
        }
    }


		
}
