/*
 * Rocket that flies toward a point stored in PlayerPrefs and explodes on touching a tower. Each
 * frame Update reloads x, y and z and shifts x by -0.65. While ismove is set, it also starts a
 * coroutine that steps toward that target after 1.2 s. A tower contact plays the sound, switches
 * the animator to the explosion after 0.1 s and destroys the rocket after 1.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class TestBoom2 : MonoBehaviour {
	private float x, y, z;
	private Vector3 target;
	public float Speed;
	private Animator anim;
	public bool ismove;
	private AudioSource audio_rocket;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		audio_rocket = gameObject.GetComponent<AudioSource> ();
	}
	// Update is called once per frame
	void Update () {
		// A missing key keeps the last value read, initially 0.
		if (PlayerPrefs.HasKey ("x")) {
			x = PlayerPrefs.GetFloat ("x");
		} 
		if (PlayerPrefs.HasKey ("y")) {
			y = PlayerPrefs.GetFloat ("y");
		}
		if (PlayerPrefs.HasKey ("z")) {
			z=PlayerPrefs.GetFloat ("z");
		}

		target = new Vector3 (x-0.65f , y, z);	
		if (ismove) {
			
			StartCoroutine (RocketMove ());
		}

	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "tower") {
			StartCoroutine (SetAnimExplosive1 ());			
			StartCoroutine (DestroyRocket ());
			audio_rocket.Play ();
		}

	}
	IEnumerator RocketMove(){
		yield return new WaitForSeconds(1.2f);
		gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, target, Speed * Time.deltaTime);
	}
	IEnumerator DestroyRocket(){
		yield return new WaitForSeconds (1.2f);
		Destroy (gameObject);
	}
	IEnumerator SetAnimExplosive1(){
		yield return new WaitForSeconds (0.1f);
		SetAnimExplosive ();
	}
	void SetAnimExplosive(){
			anim.SetBool ("isRocket", false);
			anim.SetBool ("isExplosive", true);
	}
}
