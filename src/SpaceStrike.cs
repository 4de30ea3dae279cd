/*
 * Runs a limited-use air strike. A call to ActiveVirtualLandSpaceStrike arms it and shows a ground
 * marker. While armed, FireLaser in Update waits for the second mouse release; if that release
 * lands on one of the listed tags, it spawns spaceStrike above the point, flashes a marker, hides
 * the shop UI and spends one charge. The tap point also goes to PlayerPrefs under "xxx" and "yyy",
 * which SpaceStrikeMove reads every frame as its destination.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpaceStrike : MonoBehaviour {
	Vector3 pos;
	float Speed;
	public bool ismove;
	public GameObject spaceStrike;
	public GameObject VirtualSpaceStrike;
	public GameObject VirtualLandSpaceStrike;
	/// <summary>
	/// click counts arming presses: 1 arms, 2 disarms, and a successful strike resets it to 0.
	/// </summary>
	int click;
	/// <summary>
	/// click2 counts mouse releases while armed; coroutines and misses move it back.
	/// </summary>
	int click2;
	Animator anim_button_laser;
	public Button Button_Laser;
	public Image imgparent;
	public Button Button_ItemShop;
	public Button Button_BoxOpen;
	bool isLaser;
	public Text txtLaser;
	/// <summary>
	/// Remaining charges; starts at 2 in Start and is shown in txtLaser after each strike.
	/// </summary>
	int laser;
	void Start () {
		Speed = 10f;
		click = 0;
		click2 = 0;
		laser = 2;
		anim_button_laser = Button_Laser.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (isLaser) {
			FireLaser ();
		}

	}
	void FireLaser(){
		if (Input.GetMouseButtonUp (0)) {
			click2 = click2 + 1;
			// Only the second release after arming is used; on a miss click2 drops back to 1, so
			// each later release is another aim attempt.
			if (click2 == 2) {
				pos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
				pos.z = 0f;

				// Written before the hit test, so a release that misses still moves the stored
				// target.
				PlayerPrefs.SetFloat ("xxx", pos.x);
				PlayerPrefs.SetFloat ("yyy", pos.y);
				// A zero direction makes this a point test of whatever collider lies under pos.
				RaycastHit2D hit = Physics2D.Raycast (pos, Vector3.zero);
				if ((hit.collider != null && hit.transform.tag == "VirtualLandSpaceStrike") ||
					(hit.collider != null && hit.transform.tag == "soldier") ||
					(hit.collider != null && hit.transform.tag == "ShotIce1") ||
					(hit.collider != null && hit.transform.tag == "ShotIce2") ||
					(hit.collider != null && hit.transform.tag == "ShotIce3") ||
					(hit.collider != null && hit.transform.tag == "ShotIce4") ||
					(hit.collider != null && hit.transform.tag == "ShotIce5") ||
					(hit.collider != null && hit.transform.tag == "ShotIce6") ||
					(hit.collider != null && hit.transform.tag == "minigun1") ||
					(hit.collider != null && hit.transform.tag == "minigun2") ||
					(hit.collider != null && hit.transform.tag == "minigun3") ||
					(hit.collider != null && hit.transform.tag == "minigun4") ||
					(hit.collider != null && hit.transform.tag == "minigun5") ||
					(hit.collider != null && hit.transform.tag == "minigun6") ||
					(hit.collider != null && hit.transform.tag == "firegun1") ||
					(hit.collider != null && hit.transform.tag == "firegun2") ||
					(hit.collider != null && hit.transform.tag == "firegun3") ||
					(hit.collider != null && hit.transform.tag == "firegun4") ||
					(hit.collider != null && hit.transform.tag == "firegun5") ||
					(hit.collider != null && hit.transform.tag == "firegun6") ||
					(hit.collider != null && hit.transform.tag == "EnemyJeep") ||
					(hit.collider != null && hit.transform.tag == "soldier2") ||
					(hit.collider != null && hit.transform.tag == "moto")) {
					this.VirtualSpaceStrike.transform.position = pos;
					this.VirtualSpaceStrike.SetActive (true);

	
					// The strike is spawned 20 units above the tap, using the hit object's
					// rotation.
					pos.y = pos.y + 20f;
					Instantiate (spaceStrike, pos, hit.transform.rotation);
				
				
					// The flashed marker hides after 1.8 s and the ground marker after 1.2 s.
					StartCoroutine (DisiableVirtualSpaceStrike ());
					StartCoroutine (DisiableVirtualLandSpaceStrike ());
					click = 0;
					// click2 stays 2 until SetClick clears it 2 s later; FireLaser is not reached
					// meanwhile because isLaser is false.
					StartCoroutine (SetClick ());
					imgparent.gameObject.SetActive (false);
					Button_ItemShop.gameObject.SetActive (false);
					Button_BoxOpen.gameObject.SetActive (false);
					isLaser = false;
	
					// With 2 charges, two strikes bring laser to 0, and the next call to
					// ActiveVirtualLandSpaceStrike takes the else branch and only hides the UI.
					laser = laser - 1;
					txtLaser.text = laser + "";
				} else {
					click2 = 1;
				}
			
			}

		}
	}
	IEnumerator SetClick(){
		yield return new WaitForSeconds (2f);
		click2 = 0;
	}
	public void ActiveVirtualLandSpaceStrike(){
		if (laser > 0) {
			click = click + 1;
			if (click == 1) {
				isLaser = true;
				// The ground marker appears 0.5 s after arming.
				StartCoroutine (VisiableVirtualLandSpaceStrike ());
				anim_button_laser.SetBool ("laserclick", true);
				anim_button_laser.SetBool ("lasernormal", false);
				
			}
			if (click == 2) {
				isLaser = false;
				imgparent.gameObject.SetActive (false);
				Button_ItemShop.gameObject.SetActive (false);
				Button_BoxOpen.gameObject.SetActive (false);
				VirtualLandSpaceStrike.SetActive (false);
				click = 0;
			}
		} else {
			isLaser = false;
			imgparent.gameObject.SetActive (false);
			Button_ItemShop.gameObject.SetActive (false);
			Button_BoxOpen.gameObject.SetActive (false);
			VirtualLandSpaceStrike.SetActive (false);
			click = 0;
		}
	}
	IEnumerator VisiableVirtualLandSpaceStrike(){
		yield return new WaitForSeconds(0.5f);
		VirtualLandSpaceStrike.SetActive (true);

	}
	IEnumerator DisiableVirtualLandSpaceStrike(){
		yield return new WaitForSeconds(1.2f);
		VirtualLandSpaceStrike.SetActive (false);

	}
	IEnumerator DisiableVirtualSpaceStrike(){
		yield return new WaitForSeconds(1.8f);
		this.VirtualSpaceStrike.SetActive (false);
	}
}
