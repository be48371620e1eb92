/*
 * Decides when a car has parked in this area. The center trigger must hold the car's cube while
 * all four side triggers are empty and the car's horizontal speed is under 0.1. Time spent in that
 * state is counted up to completeTime and shown on a progress bar. On reaching it, the area sends
 * ParkOK, posts its completion notification, hides its effect and may disable itself; leaving the
 * state resets the timer.
 */
using UnityEngine;

public class ParkArea : MonoBehaviour 
{
    public ParkTriger[] Sides;
    public ParkTriger center;
    public float angle;
    public float time;
    public float progress;
    public bool succeed;
    private float targetSpeed;
    public string ParkCompleteSendMessge = "ParkComplete";
    public ParkInfo bar;
    public bool setActiveFalse;
    public float completeTime = 2f;
    public UnityEngine.Transform effectTransfrom;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (succeed == true)
        {
            return;
        }

        if (center.hitCount > 0 && succeed == false)
        {
            // Speed is read from the rigidbody on the parent of the cube that entered the center
            // trigger, with vertical motion ignored.
            Vector3 velocity = center.target.parent.GetComponent<Rigidbody>().velocity;
            velocity.y = 0;
            targetSpeed = velocity.magnitude;
            if (Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount ==0 && center.hitCount > 0 && targetSpeed <0.1f)
            {

                // Only areas whose message contains Unload also require the car to face within 20
                // degrees of the area's forward direction.
                if (Mathf.Abs(Vector3.Angle(this.transform.forward, center.target.forward)) > 20 &&this.ParkCompleteSendMessge.Contains("Unload"))
                {
                    return;
                }

                if (bar == null)
                {
                    bar = (Instantiate(Resources.Load("ParkInfo")) as GameObject).GetComponent<ParkInfo>();
                }

                time += Time.deltaTime;

                if (time >= completeTime)
                {
                    // Clamping keeps progress at exactly 1 once the park is finished.
                    time = completeTime;
                    succeed = true;
                    if (bar != null)
                    {
                        Destroy(bar.gameObject);
                    }
                    this.gameObject.SendMessage("ParkOK",this.center.target.gameObject,SendMessageOptions.DontRequireReceiver);
                    NotificationCenter.DefaultCenter.PostNotification(this, this.ParkCompleteSendMessge);
                    TogleEffect(false);
                    if (setActiveFalse)
                        this.gameObject.SetActive(false);
                }
                bar.SetBar(progress);
                
            }
            else
            {
                time = 0;
            }

            // With completeTime 2, holding still for 1 s gives progress 0.5.
            progress = time / completeTime;
        }
        else
        {
            if (bar != null)
            {
                Destroy(bar.gameObject);
            }
        }
    }

    public void TogleEffect(bool flag)
    {
        // Looks up a child named effect once and keeps it for later calls.
        if (effectTransfrom == null)
        {
            effectTransfrom = transform.Find("effect");
        }
        if (effectTransfrom != null)
        {
            effectTransfrom.gameObject.SetActive(flag);
        }
    }
}
