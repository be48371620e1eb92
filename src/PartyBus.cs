/*
 * Skins the car from its saved record on Awake and again whenever FreashPartyBusSurface is posted.
 * It looks up the record named by CarName and loads the current paint and wheel textures from
 * CarTex into the body and wheel materials. If a car controller is present, it also sets steering
 * and top speed from the upgrade level.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour 
{
    public string CarName = "car1";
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
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
    }

    public void FreashPartyBusSurface()
    {
        GDECarData data = null;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out data);

        // A missing record leaves the materials and the controller untouched.
        if (data != null)
        {
            Texture tex = Resources.Load(("CarTex/" + data.nowpaint.resouce)) as Texture;
            body.SetTexture("_MainTex", tex);

            Debug.Log("CarTex/" + data.nowwheel.resouce);
            tex = Resources.Load(("CarTex/" + data.nowwheel.resouce)) as Texture;
            Debug.Log("CarTex/" + data.nowpaint.resouce);
            wheel.SetTexture("_MainTex", tex);

            if (GetComponent<RCCCarControllerV2>() != null)
            {
                // Both values grow linearly with nowLevel: handl 30, nowLevel 2 and handlAdd 5
                // give a steer angle of 40.
                GetComponent<RCCCarControllerV2>().steerAngle = data.handl + data.nowLevel * data.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = data.speed + data.nowLevel * data.speedAdd;
            }
        }
    }
}
