/*
 * When a boombice-tagged object enters its trigger, it hides that object at once, destroys it 1.5
 * seconds later, and holds ismove true for 5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class VirtualBoomBice : MonoBehaviour {


	public bool ismove;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "boombice"){

			other.gameObject.SetActive(false);
					ismove = true;
					StartCoroutine(ActiveIsdle());
					StartCoroutine(DeleteBoomBice(other.gameObject));
		}
	}
	/// <summary>
	/// Each pickup starts its own 5-second timer.
	/// </summary>
	IEnumerator ActiveIsdle(){
		yield return new WaitForSeconds(5f);
		ismove = false;
	}
	IEnumerator DeleteBoomBice(GameObject Boom){
		yield return new WaitForSeconds(1.5f);
		Destroy(Boom.gameObject);
	}
}
