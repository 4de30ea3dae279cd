/*
 * Drives a rocket toward the point TestManager stores in PlayerPrefs under "x", "y" and "z",
 * reading it every frame so a later tap changes the target mid-flight. On touching a "tower"
 * trigger, it plays its sound, switches to the explosion animation after 0.1 s, hides the tower
 * after 0.65 s and destroys itself after 1.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TestBoom : MonoBehaviour {
	float x;
	float y;
	float z;
	Vector3 target;
	public float Speed;
	Animator anim;
	public bool ismove;
	AudioSource audio_rocket;
	void Start () {
		anim = this.gameObject.GetComponent<Animator> ();
		this.audio_rocket = this.gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.HasKey ("x")) {
			x = PlayerPrefs.GetFloat ("x");
		}
		if (PlayerPrefs.HasKey ("y")) {
			y =PlayerPrefs.GetFloat ("y");
		}
		if(PlayerPrefs.HasKey("z")){
			z = PlayerPrefs.GetFloat("z");
		}
		target = new Vector3 (x, y, z);
		// While ismove is set, every frame starts a new RocketMove; each waits 1.2 s and then
		// takes one MoveTowards step, so motion begins 1.2 s after ismove turns on and then
		// continues one step per frame.
		if (ismove) {
			StartCoroutine (RocketMove ());
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "tower") {
			StartCoroutine (SetAnimExplosive1 ());
			StartCoroutine (DestroyRocket ());
			StartCoroutine (HideTower (other.gameObject));
		
			this.audio_rocket.Play ();
		}
	}
	IEnumerator HideTower(GameObject other){
		yield return new WaitForSeconds(0.65f);
		other.gameObject.SetActive (false);
	}
	IEnumerator RocketMove(){
		yield return new WaitForSeconds (1.2f);
		this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, target, Speed * Time.deltaTime);
	
	}
	IEnumerator DestroyRocket(){
		yield return new WaitForSeconds(1.2f);
		Destroy (this.gameObject);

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
