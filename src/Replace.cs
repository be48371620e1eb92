/*
 * On Awake, spawns replaceObj at this object's position and rotation under the same parent, then
 * destroys itself.
 */
using UnityEngine;

public class Replace : MonoBehaviour 
{
    public GameObject replaceObj;
	// Use this for initialization
	void Awake () 
    {
        GameObject nobj = (GameObject)Instantiate(replaceObj,this.transform.position,this.transform.rotation);
        nobj.transform.parent = this.transform.parent;
        Destroy(this.gameObject);
	}
}
