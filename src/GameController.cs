/*
 * Spawns one enemy and steers it through a waypoint array at a fixed speed each frame. Start must
 * run first, because Update reads the spawned instance's transform.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GameObject enemy;
	public Vector3 spawn;
	public GameObject[] waypoints;
	private int currentWaypoint = 0;
	public float speed;

    // Use this for initialization
    public void Start () { 
		SpawnEnemy();
	}
	

   private void SpawnEnemy () { 
		// The field is overwritten with the new instance, so from here on it names the spawned
		// enemy, not the template.
		enemy = Instantiate(enemy, spawn , Quaternion.identity);
	}

	void Update () {
		Vector3 positionNow = enemy.transform.position;
		Vector3 dirToGo = waypoints[currentWaypoint].transform.position - positionNow;
		float distanceWithWayPoint = dirToGo.magnitude;
		dirToGo.Normalize ();
		enemy.transform.Translate(dirToGo.x * speed * Time.deltaTime, dirToGo.y * speed * Time.deltaTime , dirToGo.z * speed * Time.deltaTime,Space.World);


		// The distance was measured before this frame's move, so the index advances once the enemy
		// starts a frame within 0.5 units.
		if (distanceWithWayPoint < 0.5f) {
			currentWaypoint++;
		}

		if (currentWaypoint == 11) {
			// This destroys the object holding this controller, not the enemy.
			Destroy(gameObject);
		}
	}
}
