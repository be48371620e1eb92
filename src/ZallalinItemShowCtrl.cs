/*
 * Hides its object in Awake by scaling it to zero, unless the object passes a random chance roll
 * and the show-count gate. The counter keys are built from saveKey alone, so every object with the
 * same saveKey shares one count. A failed chance roll leaves the count untouched.
 */
using UnityEngine;

public class ZallalinItemShowCtrl : MonoBehaviour {
    [Header("按概率出现:")]
    /// <summary>
    /// 概率显示0.0 - 1.0f 
    /// </summary>
    public  float showChangce=1f;

    [Header("按次数率出现:")]

    /// <summary>
    /// 按显示次数概率显示
    /// </summary>
    public int[] showCount;
    [Header("数据保存的key:")]

    /// <summary>
    /// 保存的key
    /// </summary>
    public string saveKey = "Ad";

	// Use this for initialization
	void Awake () {
        if (Random.Range(0f, 1f) > showChangce)
        {
            transform.localScale=Vector3.zero;
            return;
          }
        if (showCount.Length > 0)
        {
            int timse =PlayerPrefs.GetInt(saveKey+"Timse", 0);
            int index = PlayerPrefs.GetInt(saveKey+"Index", 0);
            // Once the last showCount entry is reached the index stops advancing, so that entry
            // repeats.
            if (timse>= showCount[index])
            {
                PlayerPrefs.SetInt(saveKey+"Timse", 0);
                if (showCount.Length > index + 1)
                {
                    PlayerPrefs.SetInt(saveKey + "Index", index + 1);
                }

            }
            else
            {
                timse++;
                PlayerPrefs.SetInt(saveKey+"Timse", timse);
                transform.localScale = Vector3.zero;
                return;
            }
        }
	}
}
