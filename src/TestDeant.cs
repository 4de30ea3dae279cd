/*
 * Manages a reloading troop drop. The fill of btnDesant's image counts up at Speed per second.
 * Once it is full, a mouse release on a "Virtual" collider, or on a "soldier" after
 * ClickButtonDesant armed it, spawns Desant there and restarts the fill from 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TestDeant : MonoBehaviour {
	public Button btnDesant;
	public Button btnDesantEnable;
	Image imgDesant;
	public float Speed;
	public GameObject Desant;
	GameObject droppedDesant;
	public GameObject VirtualLand;
	Vector3 worldPoint;
	RaycastHit2D hit;
	public bool isDead;
	bool isFull;
	void Start () {
		imgDesant = this.btnDesant.GetComponent<Image> ();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Unity clamps fillAmount to 1, so the exact comparison is reached; while full and the
		// last dropped instance still exists, filling stops and DeleteDesant2 is called on it
		// every frame.
		if (imgDesant.fillAmount == 1 && droppedDesant != null) {
			droppedDesant.GetComponent<DesantParent4> ().DeleteDesant2 ();
		} else {
			// With Speed 0.2, a full reload takes 5 s.
			imgDesant.fillAmount += this.Speed*Time.deltaTime;
		}
		if (Input.GetMouseButtonUp (0)) {

			worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			hit = Physics2D.Raycast (worldPoint, Vector3.zero);
			worldPoint.z = 0f;

			if (imgDesant.fillAmount == 1) {

				if ((hit.collider != null && hit.transform.tag == "Virtual") || (hit.collider != null && hit.transform.tag == "soldier" && isFull)) {

					// The reference is kept so a later full reload can find this instance; a
					// destroyed instance compares equal to null.
					droppedDesant = Instantiate (Desant, worldPoint, hit.transform.rotation);
					this.VirtualLand.SetActive (false);
					
					imgDesant.fillAmount = 0f;
					btnDesantEnable.gameObject.SetActive (false);
					isFull = false;


				}
			}
		}
	}
	IEnumerator DisableBtnDesantEnable(){
		yield return new WaitForSeconds (2f);
		btnDesantEnable.gameObject.SetActive (false);
	}
	public void clickButtonDesantEnable(){
	}
	public void ClickButtonDesant(){
		if(imgDesant.fillAmount == 1){
			btnDesantEnable.gameObject.SetActive (true);
			this.VirtualLand.SetActive (true);
			isFull = true;
		}
	
	}
}
