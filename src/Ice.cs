/*
 * Wears down any enemy-tagged object that stays in the trigger, and removes it once its health
 * runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ice : MonoBehaviour {
	private List<GameObject> listEnemy;
	public GameObject ShotIce;
	private Animator anim;
	// Use this for initialization
	void Start () {
		listEnemy = new List<GameObject> ();
		anim = ShotIce.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnTriggerStay2D (Collider2D other) {

		if (other.gameObject.tag == "enemy") {
			ManagerEnemy enemy =  other.gameObject.GetComponent<ManagerEnemy>();
			enemy.HealthBarParent.SetActive (true);
			// Damage is 0.1 per stay callback. With a health of 0.5, the enemy is removed on the
			// sixth call, after five hits bring it to zero.
			if (enemy.CurrentHealth() > 0) {

				enemy.DecreaseHealth(0.1f);
			}
			else {
				enemy.DeleteEnemy ();

				// After the kill, the ShotIce animator goes back to its idle state.
				anim.SetBool ("shotice",false);
				anim.SetBool ("isdle",true);
			}
		}
	}
}
