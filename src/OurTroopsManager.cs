/*
 * Update handles movement and OnTriggerStay2D handles combat, and the two share the ismove flag:
 * the trigger clears it while in contact and sets it again when the enemy's bar is empty.
 */
using UnityEngine;

/// <summary>
/// Follows wayPoints in a loop and, while touching an "enemy"-tagged collider, stops and drains its
/// own health fill until it is disabled; it walks on once that enemy's bar is empty.
/// </summary>
public class OurTroopsManager : MonoBehaviour
{
    public GameObject HealthBarParent;
    public GameObject HealthFill;
    public GameObject OurTroop;
    public Transform[] wayPoints;
    public Transform currwayPoints;
    int currentIndex;

    Animator anim;
    public float Speed = 0.05f;
    /// <summary>
    /// One step is Speed × deltaTime, for example 0.05 × 0.02 = 0.001, which is far below this
    /// radius. A step is not clamped to the distance left, but it still lands inside the radius.
    /// </summary>
    public float minDistance = 0.1f;
    public bool ismove = true;

private void Start()
    {
        HealthBarParent.gameObject.SetActive(false);
        anim = OurTroop.GetComponent<Animator>();

        currwayPoints = wayPoints[0];
        currentIndex = 0;
    }

    private void Update()
    {

        if (ismove)
        {
            MoveTowardWaypoint();

        }

        // This runs even while halted. After the last waypoint the index wraps to 0, so the route
        // loops.
        if (Vector3.Distance(currwayPoints.transform.position, transform.position) < minDistance)
        {

            currentIndex++;
            if (currentIndex > wayPoints.Length - 1)
            {
                currentIndex = 0;
            }


            currwayPoints = wayPoints[currentIndex];
        }

    }

    void MoveTowardWaypoint()

    {

        Vector3 dir = currwayPoints.transform.position - transform.position;
        Vector3 pos = dir.normalized * Speed * Time.deltaTime;
        transform.position += pos;

}

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            ismove = false;
            HealthBarParent.gameObject.SetActive(true);
            // Takes 0.001 off the x scale for each physics step the contact lasts, so a full scale
            // of 1 is gone after 1000 steps.
            HealthFill.transform.localScale -= new Vector3(0.001f, 0, 0);
            anim.SetBool("isKill", true);
            anim.SetBool("isRun", false);
            // The other object must carry ManagerEnemy. If the contact goes on, the next call
            // clears ismove again.
            if (other.gameObject.GetComponent<ManagerEnemy>().HealthBar.transform.localScale.x <= 0)
            {
                anim.SetBool("isKill", false);
                anim.SetBool("isRun", true);
                ismove = true;


            }
            // Disabling the object stops both Update and these trigger calls.
            if (HealthFill.transform.localScale.x <= 0)
            {
                this.gameObject.SetActive(false);
            }
                
        }
    }
}
