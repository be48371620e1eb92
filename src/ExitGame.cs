using UnityEngine;

public class ExitGame : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		// Only the dialog object is removed; the game keeps running.
		Destroy (this.gameObject);
	}	
}
