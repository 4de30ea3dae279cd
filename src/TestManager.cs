/*
 * On each mouse release, stores the tap point in PlayerPrefs for TestBoom. If the tap lands on a
 * "Virtual" collider, it spawns a Rocket at the tap's x and height 6, shows the Virtual marker 0.8
 * below the tap, and hides Virtual and VirtualLand after 2.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestManager : MonoBehaviour {
	public Vector3 point;
	public GameObject Rocket;
	public GameObject Virtual;
	public GameObject VirtualLand;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector3 tapPoint = point;
			// Saved before the hit test, so even a tap elsewhere retargets rockets already in
			// flight.
			PlayerPrefs.SetFloat ("x", point.x);
			PlayerPrefs.SetFloat ("y", point.y);
			PlayerPrefs.SetFloat ("z", 0f);
			RaycastHit2D hit = Physics2D.Raycast (point, Vector3.zero);
			point = new Vector3(point.x,6f,0f);
			if (hit.collider != null && hit.transform.tag == "Virtual") {
				print (hit.collider.name);
				Instantiate (Rocket, point, Rocket.transform.rotation);
				Virtual.SetActive (true);
				Virtual.transform.position = new Vector3 (tapPoint.x, tapPoint.y - 0.8f, 0f);
				StartCoroutine (ActiveVirtual ());
				StartCoroutine (ActiveVirtualLand ());
			}
		}

	}
	IEnumerator ActiveVirtual(){
		yield return new WaitForSeconds(2.5f);
		Virtual.SetActive (false);
	}
	IEnumerator ActiveVirtualLand(){
		yield return new WaitForSeconds(2.5f);
		VirtualLand.SetActive (false);
	}
}
