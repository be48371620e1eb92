using UnityEngine;

/// <summary>
/// Holds references to the loading screen and its car image.
/// </summary>
public class LoadingAnimate : MonoBehaviour 
{
    public Loading loading;
    public RectTransform car;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
