/*
 * When an object tagged "spacestrike" enters this trigger, this plays a sound, stops the manager's
 * SpaceStrike from moving, shows VirtualLandSpaceStrike2 and switches the intruder's Animator to
 * its laser state. Two one-second coroutines then destroy the intruder and hide
 * VirtualLandSpaceStrike2 again.
 */
using UnityEngine;
using System.Collections;

public class VirtualSpaceStrike : MonoBehaviour {

	private Animator _anim;

	public GameObject ManagerSpaceStrike;
	public GameObject VirtualLandSpaceStrike2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag=="spacestrike")
		{
			// Needs an AudioSource on this object.
			GetComponent<AudioSource>().Play();
			if(ManagerSpaceStrike!=null)
			{
				SpaceStrike ss =ManagerSpaceStrike.GetComponent<SpaceStrike>();
				ss.ismove=false;
			}
			VirtualLandSpaceStrike2.SetActive(true);
			
			// The Animator comes from the colliding object, not from this one, so that object has
			// to carry one.
			_anim=other.GetComponent<Animator>();
			_anim.SetBool("laseractive",true);
			_anim.SetBool("laserisdle",false);

			StartCoroutine(DeleteSpaceStrike(other.gameObject));
			StartCoroutine(HideVirtualLandSpaceStrike2());

		}
	}

	IEnumerator DeleteSpaceStrike(GameObject other)
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(other.gameObject);
	}

	IEnumerator HideVirtualLandSpaceStrike2()
	{
		yield return new WaitForSeconds(1.0f);
		VirtualLandSpaceStrike2.SetActive(false);
	}
}
