/*
 * Drives a jeep once along the waysPoint route at 1 unit per second in the xy plane, switching to
 * the next waypoint when within 0.1 units; after the last one it stops. The SetAnim methods each
 * select one of six animator bools for a direction or a firing side.
 */
using UnityEngine;

public class TestJeep : MonoBehaviour {
	Animator anim;
	public Transform[] waysPoint;
	Transform currentPoint;
	int currentIndex;
	float minDistance;
	float Speed;
	bool ismove;
	void Start () {
		anim = this.gameObject.GetComponent<Animator> ();
		// Needs at least one waypoint.
		currentPoint = waysPoint [0];
		currentIndex = 0;
		minDistance = 0.1f;
		Speed = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		JeepMoveWayPoints ();

	}
	void JeepMoveToward(){
		Vector3 dis = currentPoint.transform.position- this.transform.position;
		dis.z =0f;

		// The step ignores z and has length Speed times deltaTime, about 0.017 at 60 fps; below
		// about 5 fps a step longer than 0.2 could jump over the 0.1 arrival radius.
		Vector3 vel = dis.normalized * Time.deltaTime * Speed;
		vel.z = 0f;
		this.transform.position += vel;
	}
	void JeepMoveWayPoints(){
		if(!ismove){
			JeepMoveToward ();
		}

		// This distance includes z, so a waypoint only counts as reached if its z is within 0.1 of
		// the jeep's.
		if (Vector3.Distance (currentPoint.position, this.transform.position) < minDistance) {
		
			currentIndex += 1;

			// Past the last waypoint, the index wraps to 0 and ismove turns true, which halts
			// JeepMoveToward; currentPoint stays on waypoint 0.
			if (currentIndex > waysPoint.Length - 1) {
				currentIndex = 0;
				ismove = true;
			}
			currentPoint = waysPoint [currentIndex];
		}
	}
	/// <summary>
	/// Each SetAnim method sets exactly one of the six jeep bools true and clears the other five.
	/// </summary>
	void SetAnimDown(){
		anim.SetBool ("jeepup", false);
		anim.SetBool ("jeepleft", false);
		anim.SetBool ("jeepright", false);
		anim.SetBool ("jeepdown", true);
		anim.SetBool ("jeepfireleft", false);
		anim.SetBool ("jeepfireright", false);
	}
	void SetAnimUp(){
		anim.SetBool ("jeepup", true);
		anim.SetBool ("jeepleft", false);
		anim.SetBool ("jeepright", false);
		anim.SetBool ("jeepdown", false);
		anim.SetBool ("jeepfireleft", false);
		anim.SetBool ("jeepfireright", false);
	}
	void SetAnimLeft(){
		anim.SetBool ("jeepup", false);
		anim.SetBool ("jeepleft", true);
		anim.SetBool ("jeepright", false);
		anim.SetBool ("jeepdown", false);
		anim.SetBool ("jeepfireleft", false);
		anim.SetBool ("jeepfireright", false);
	}
	void SetAnimRight(){
		anim.SetBool ("jeepup", false);
		anim.SetBool ("jeepleft", false);
		anim.SetBool ("jeepright", true);
		anim.SetBool ("jeepdown", false);
		anim.SetBool ("jeepfireleft", false);
		anim.SetBool ("jeepfireright", false);
	}
	void SetAnimFireRight(){
		anim.SetBool ("jeepup", false);
		anim.SetBool ("jeepleft", false);
		anim.SetBool ("jeepright", false);
		anim.SetBool ("jeepdown", false);
		anim.SetBool ("jeepfireleft", false);
		anim.SetBool ("jeepfireright", true);
	}
	void SetAnimFireLeft(){
		anim.SetBool ("jeepup", false);
		anim.SetBool ("jeepleft", false);
		anim.SetBool ("jeepright", false);
		anim.SetBool ("jeepdown", false);
		anim.SetBool ("jeepfireleft", true);
		anim.SetBool ("jeepfireright", false);
	}

}
