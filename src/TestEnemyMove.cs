/*
 * Slides the object vertically at speed units per second toward the world y of the last mouse
 * release, keeping its own x and z; it stays put until the first release.
 */
using UnityEngine;

public class TestEnemyMove : MonoBehaviour {
	Vector3 target;
	public float speed = 1.5f;
	void Start () {
		this.target = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			target.x = this.transform.position.x;
			target.z = this.transform.position.z;
		}
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
	}

}
