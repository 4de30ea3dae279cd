/*
 * Each frame it rotates itself and its Fire object about z to face Target. When an enemy-tagged
 * collider enters, it shows Fire and switches the animator from idle to fire.
 */
using UnityEngine;
public class TestTarget2 : MonoBehaviour {
	public GameObject Target;
	public float speed;

	public GameObject Fire;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = Fire.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 direction = Target.gameObject.transform.position  - gameObject.transform.position;
			float angle = Mathf.Atan2(direction.y,direction.x) * Mathf.Rad2Deg;
			transform.eulerAngles = new Vector3(0,0,angle);
			Fire.transform.eulerAngles = new Vector3(0,0,angle);
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="enemy"){
			Fire.SetActive(true);
			anim.SetBool("fire",true);
			anim.SetBool("isdle",false);
		}
	}
}
