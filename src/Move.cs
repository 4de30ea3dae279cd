/*
 * Walks a soldier once through its waypoints at moveSpeed, with each step clamped so it lands
 * exactly on a waypoint instead of passing it. After the last waypoint the index wraps to 0 and
 * ismove is set, which here means stopped. The animation changes as the new target index becomes
 * 2, 3 or 4, and touching a Wall trigger plays the dead animation without halting movement.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public Transform[] waypoints;
	private Transform currentwayPoint;
	private int currentIndex;
	public float moveSpeed;
	public float minDistance ;
	public bool ismove;
	private Animator anim;

	// Use this for initialization
	void Start () {
		currentwayPoint = waypoints[0];
		currentIndex = 0;
		// Replaces any Inspector value; the clamped step can end exactly on a waypoint, so this
		// small radius is still reached.
		minDistance = 0.01f;
		anim = gameObject.GetComponent<Animator> ();
	}

	void MoveToward(){
		Vector3 dir = currentwayPoint.transform.position - transform.position;
		// The step ends on the waypoint when it is nearer than one frame's move.
		Vector3 velocity = dir.normalized*Mathf.Clamp(Time.deltaTime*moveSpeed, 0, dir.magnitude);
		
		            transform.position+=velocity ;	
	
	}
	// Update is called once per frame
	void Update () {
		if (!ismove) {
			MoveToward();
		}
		if (Vector3.Distance (currentwayPoint.transform.position, transform.position) < minDistance)
			{

			
			currentIndex++;

			if(currentIndex > waypoints.Length - 1)
			{
				currentIndex = 0 ;
				ismove = true;
			}

			currentwayPoint = waypoints[currentIndex];

			
			// These checks use the target just chosen: reaching waypoint 1 makes 2 the target and
			// turns the soldier left.
			if(currentIndex == 2){
				SetAnimLeft();
			}

			
			if(currentIndex == 3){
				SetAnimIsdle(); 
			}

			
			if(currentIndex == 4){
				SetAnimRight(); 
			}
		}


	}

	public void SetAnimLeft(){
		anim.SetBool ("soldier_left", true);
		anim.SetBool ("soldier_right", false);
		anim.SetBool ("soldier_dead", false);
		anim.SetBool ("soldier_isdle", false);
		
	}
	
	public void SetAnimIsdle(){
		anim.SetBool ("soldier_left", false);
		anim.SetBool ("soldier_right", false);
		anim.SetBool ("soldier_dead", false);
		anim.SetBool ("soldier_isdle", true);
		
	}
	
	public void SetAnimRight(){
		anim.SetBool ("soldier_left", false);
		anim.SetBool ("soldier_right", true);
		anim.SetBool ("soldier_dead", false);
		anim.SetBool ("soldier_isdle", false);
	}
	
	public void SetAnimDead(){
		anim.SetBool ("soldier_left", false);
		anim.SetBool ("soldier_right", false);
		anim.SetBool ("soldier_dead", true);
		anim.SetBool ("soldier_isdle", false);
		
	}

	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Wall"){
			SetAnimDead();
		}
	}

}
