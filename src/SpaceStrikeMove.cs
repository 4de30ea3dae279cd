/*
 * Moves the object each frame toward the point SpaceStrike last stored in PlayerPrefs, 4.3 units
 * above it, at 60 units per second; if a key is absent, the previous value, initially 0, is kept.
 */
using UnityEngine;

public class SpaceStrikeMove : MonoBehaviour {
	float x;
	float y;
	Vector3 target;
	float Speed;
	void Start () {
		this.Speed = 60f;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.HasKey ("xxx")) {
			x = PlayerPrefs.GetFloat ("xxx");
		}
		if (PlayerPrefs.HasKey ("yyy")) {
			y = PlayerPrefs.GetFloat ("yyy");
		}
		this.target = new Vector3 (x, y+4.3f);

		this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position,this.target,Time.deltaTime * this.Speed);
	}
}
