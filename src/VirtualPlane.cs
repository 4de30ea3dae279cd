using UnityEngine;
/// <summary>
/// Bomber plane that flies right until it hits a "Wall", then jumps back to its starting x.
/// </summary>
public class VirtualPlane : MonoBehaviour {
	public float Speed;
	public bool ismove;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		// The start position is taken once at Start, so later activations return to the same x.
		pos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// ismove true means stopped; TestManaget3 clears it to launch the plane.
		if(!ismove)
		{
			gameObject.transform.Translate(Vector3.right * Time.deltaTime * Speed);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Wall"){
			ismove = true;
			// With only x and y given, z becomes 0, and the plane stays parked until ismove is
			// cleared again.
			gameObject.transform.position = new Vector3(pos.x,this.transform.position.y);
		}
	}
}
