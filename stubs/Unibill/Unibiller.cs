// Plain stand-in for the Unibill billing service: every purchase is answered unpaid. No key, setting or
// date changes that; a paid answer exists only as a test's own call of ZallalinSDK.OnBuy().
using UnityEngine;

public static class Unibiller
{
    public static bool Initialised { get; private set; }
    public static void Initialise() { Initialised = true; Debug.Log("Unibill initialised"); }
    public static void initiatePurchase(string purchasableId, string developerPayload)
    {
        Debug.Log("Unibill: purchase " + purchasableId + " answered: not paid");
    }
}

/// <summary>The "Unibill" prefab's component: it starts billing.</summary>
public class UnibillDemo : MonoBehaviour
{
    void Start() { if (!Unibiller.Initialised) Unibiller.Initialise(); }
}
