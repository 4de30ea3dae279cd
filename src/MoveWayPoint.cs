/*
 * Moves an object along its waypoints while ismove is true, stopping after the last one, and
 * switches from the run to the kill animation when it meets an object named OurTroops.
 */
using UnityEngine;

public class MoveWayPoint : MonoBehaviour {
	public float moveSpeed = 10f;
	public float minDistance = 0.1f;
	public Transform[] waypoints;
	private Transform currentWaypoint;
	private int currentIndex;
	public Animator anim;
	public int number ;
	public bool ismove = true;
	// Use this for initialization
	void Start () {
		currentWaypoint = waypoints[0];
		currentIndex = 0;
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (ismove) {
			MoveTowardWaypoint();
		}
		if (Vector3.Distance (currentWaypoint.transform.position, transform.position) < minDistance)
		{
			currentIndex ++;

			if(currentIndex > waypoints.Length - 1)
			{
				currentIndex = 0 ;
				ismove = false;
			}

			currentWaypoint = waypoints[currentIndex];
		}
	}

	void MoveTowardWaypoint(){
		// move the game object
		Vector3 dir = currentWaypoint.transform.position - transform.position;
		// Not clamped: at the default 10 units/s and 60 fps one step is about 0.167 units, against
		// a 0.1 reach radius.
		Vector3 velocity = dir.normalized * moveSpeed * Time.deltaTime;
		transform.position += velocity;
	}

	void OnCollisionEnter2D(Collision2D col){

		if (col.gameObject.name == "OurTroops") {
			print("Cham!"); 
			anim.SetBool ("isKill", true);
			anim.SetBool ("isRun", false);
			ismove = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.name == "OurTroops") {
			anim.SetBool ("isKill", true);
			anim.SetBool ("isRun", false);
			ismove = false;
			// At number 2 or more the same call restores running, so only lower numbers stop here;
			// the collision handler stops in every case.
			if(number >= 2){
				ismove = true;
				anim.SetBool ("isKill", false);
				anim.SetBool ("isRun", true);

			}

		}

	
	
	}


}
