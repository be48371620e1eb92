/*
 * Base class for components that ZallalinSDK calls back on active instances. FreashData is called
 * from FreashZallalinComponents; BuySucceeded and OnUnityVideoAdCompleted go only to the component
 * that made the request. SetPX changes only an object's world X.
 */
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    
    public virtual void FreashData()
    {


    }

    public virtual void TwPostSucceeded()
    {
        
    }
    public virtual void FBPostSucceeded()
    {
        
    }
    public virtual void BuySucceeded()
    {
        
    }
    public virtual void OnUnityVideoAdCompleted()
    {
        
    }

}

public static class ZallalinComponentEx
{
    
    public static void SetPX(this ZallalinComponent t, float newX)
    {
        t.transform.position = new Vector3(newX, t.transform.position.y, t.transform.position.z);
    }

}
