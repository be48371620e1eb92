/*
 * Animates a crowd figure. It starts the dance clip at a random normalized time between 0 and 0.9
 * so figures move out of step. WalkToTarget switches it to following a list of points. Update then
 * turns the figure by yaw only toward the current point, at up to 300 degrees per second, and
 * moves it forward 1 unit per second. On the last leg it also rises 0.5 units per second. Within
 * 0.3 units horizontally the figure advances to the next point, cross-fades to UphillWalk for the
 * last one, and deactivates after passing it.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour 
{
    public string[] danceArray;
	// Use this for initialization
	void Start ()
    {
        PlayDance();
	
	}

    void PlayDance()
    {
        this.GetComponent<Animator>().Play("dance", -1, Random.Range(0f, 0.9f));
    }

    public Transform[] walkPoints;
    public int nowPoint=0;
    public bool walkToTarget=false;

    public void WalkToTarget(Transform[] points)
    {
        this.walkPoints = points;
        this.walkToTarget = true;
        this.GetComponent<Animator>().CrossFade("IdleWalk",0.1f);
        // The array needs at least two points. A figure on the positive local-x side of the last
        // point skips ahead to the second-to-last point. Otherwise it is placed at the first
        // point's x and z, dropped onto whatever a downward ray hits, and keeps its current
        // nowPoint.
        if(walkPoints[walkPoints.Length-1].InverseTransformPoint(this.transform.position).x>0)
        {
            nowPoint = walkPoints.Length-2;
        }
        else
        {
            this.transform.position = new Vector3(walkPoints[0].position.x,this.transform.position.y,walkPoints[0].position.z);

            RaycastHit hit;
            if(Physics.Raycast(this.transform.position,-this.transform.up,out hit))
            {
                this.transform.position = hit.point;
            }

        }
    }

    void SetSpeed()
    {
        this.GetComponent<Animator>().speed = 1;
    }



    // Update is called once per frame
    void Update ()
    {
        if (walkToTarget)
        {

            // Setting forward yields the heading toward the point; only its yaw is kept, and the
            // old rotation is restored before turning.
            Quaternion qtt = this.transform.rotation;
            this.transform.forward = walkPoints[nowPoint].position - this.transform.position;
            Vector3 targetV = new Vector3(0, this.transform.eulerAngles.y, 0);
            this.transform.rotation = qtt;
            this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Quaternion.Euler(targetV), 300 * Time.deltaTime);


            this.transform.Translate(0, 0, 1 * Time.deltaTime);
            if (nowPoint == walkPoints.Length - 1)
            {

                this.transform.Translate(0, 0.5f * Time.deltaTime, 0);
            }


            // The distance ignores height, so the rise on the final leg does not affect arrival.
            if (Vector2.Distance(new Vector2(this.transform.position.x, this.transform.position.z), new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.3f)
            {
                nowPoint += 1;
                if (nowPoint == walkPoints.Length - 1)
                {
                    this.GetComponent<Animator>().CrossFade("UphillWalk", 0.5f);

                }
                if (nowPoint == walkPoints.Length)
                {
                    walkToTarget = false;
                    this.gameObject.SetActive(false);
                }
            }
        }
    }

}
