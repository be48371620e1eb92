/*
 * Gives the truck a random look. The body texture combines the rule's truckNum with a random paint
 * number, and the wheel texture uses a random wheel number. The controller gets a fixed steering
 * angle of 30 and a top speed of 50.
 */
using UnityEngine;
using GameDataEditor;

public class RandomPartyBus : MonoBehaviour
{
    public string CarName = "truck1";
    public Material body;
    public Material wheel;
    public GameObject[] borads;
    public GameObject[] boradHolders;
    public GameObject[] boradItems;
    public Transform lan;
    // Use this for initialization
    void Awake()
    {
        FreashPartyBusSurface();
    }

    public void FreashPartyBusSurface()
    {

        int Type = CarParkGameRule.single.truckNum;
        // The integer Random.Range excludes its upper bound, so paint and wheel numbers run from 1
        // to 4.
        int paint = Random.Range(1,5);
        int wheelNum = Random.Range(1, 5);

        // Example: truckNum 2 and paint 3 load CarTex/truck_02_03, since a 0 is always written
        // before each number.
        Texture tex = Resources.Load(("CarTex/truck_0" + Type + "_0" + paint)) as Texture;
        body.SetTexture("_MainTex", tex);

        tex = Resources.Load(("CarTex/truck_wheel0" + wheelNum)) as Texture;
        wheel.SetTexture("_MainTex", tex);
        if (GetComponent<RCCCarControllerV2>() != null)
        {
            GetComponent<RCCCarControllerV2>().steerAngle = 30;
            GetComponent<RCCCarControllerV2>().maxspeed = 50;
        }
    }
}
