/*
 * Shows the player's money in a Text, refreshed at start and then every half second. Also switches
 * to the Shop scene and offers a static helper for digit grouping.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour 
{
	public Text text;

	// Use this for initialization
	void Start () 
    {
	    FreashCoins();
        InvokeRepeating("FreashCoins", 0.01F, 0.5f);
      
	}	
    void FreashCoins()
    {
        this.text.text = "" + Main.Sington().GetUserData().money;

      
    }

	public void OnShop()
	{
		ChangeScene.StartChange("Shop",2.0f);
	}
	/// <summary>
	/// Walks left from the decimal point, or from the end if there is none, and inserts a separator
	/// before every third digit except at index 0. For example, "1234567.89" becomes
	/// "1,234,567.89", and "123456" becomes "123,456".
	/// </summary>
	public static  string ToSeparatedNumber(string targetString, int targetSeparatedCount = 3, string targetSeparatedString = ",")
	{
		string sourceString = targetString;
		int count = 0;
		int targetValue = targetString.LastIndexOf(".");
		if (targetValue == -1)
		{
			targetValue = targetString.Length;
		}
		for (int i = targetValue - 1; i >= 0; i--)
		{
			count += 1;
			if (count % targetSeparatedCount == 0 && count != 0 && i != 0)
			{
				sourceString = sourceString.Insert(i, targetSeparatedString);
			}
		}
		return sourceString;
		
	}
}
