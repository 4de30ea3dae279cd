/*
 * Fires once per second at enemies inside this object's 2D trigger. The trigger callbacks add and
 * remove objects tagged "enemy" in a list, and the repeating FireEnemy tick aims at the front
 * entry. Each tick turns the direction to that target into an angle, picks an animator pose and a
 * matching fire object, then deals damage or, once health is gone, removes and deletes the enemy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FireKillEnemy : MonoBehaviour {
	
	Animator anim;
	
	/// <summary>
	/// Enemies inside the trigger, in order of entry; changed only by the trigger callbacks and
	/// FireEnemy.
	/// </summary>
	List<GameObject> listEnemy;
	
	/// <summary>
	/// Never changed from 0, so the turret always targets the oldest enemy still listed.
	/// </summary>
	int index;
	
	float damage;
 	
	
	/// <summary>
	/// Four direction effects; SetFire1 to SetFire4 keep exactly one visible, HideFires none.
	/// </summary>
	public GameObject Fire1;
	public GameObject Fire2;
	public GameObject Fire3;
	public GameObject Fire4;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent <Animator> ();
		
		listEnemy = new List<GameObject> ();
		
		// Calls FireEnemy by name every second with no initial delay, so the string must match the
		// method name.
		InvokeRepeating ("FireEnemy",0,1f);
		
		index = 0;
		
		damage = 0.2f;
	}
	
	void FireEnemy(){
		
		if (listEnemy.Count > 0) {
			
			GameObject objEnemy = listEnemy [index].gameObject;
			
			// Unity's overloaded null check also catches an enemy destroyed while still listed.
			if (objEnemy != null) {
				EnemyMoveWayPoint enemyMove = objEnemy.GetComponent <EnemyMoveWayPoint> ();
				
				
				if(enemyMove != null){
					
					enemyMove.HealthBarParent.SetActive(true);
					
					Vector3 v3DistanceEnemy= objEnemy.gameObject.transform.position - gameObject.transform.position;
					
					float angle = Mathf.Atan2(v3DistanceEnemy.y,v3DistanceEnemy.x) * Mathf.Rad2Deg;
					
					SetAnim(angle);
									
					// A kill takes one extra tick: the tick that drops health to zero or below
					// only deals damage, and the next tick finds no health and removes the enemy.
					if(enemyMove.CurrentHealth() > 0){
				
						enemyMove.DecreaseHealth(damage);
					}
				
					else{
				
						listEnemy.Remove(listEnemy[index].gameObject);
						                  
						enemyMove.DeleteEnemy();
					
						HideFires ();         
					}
				}
				
				else{
				
					// An object without the enemy component is never shot; it leaves the list so
					// the next tick moves on to the next enemy in range.
					listEnemy.Remove (objEnemy);
				}
		   }
		   
		}
		
		else{
		
			return;
		}
	}
	
	
	/// <summary>
	/// Atan2 gives degrees in (-180, 180], with 0 pointing right and 90 up. An enemy at dx -1, dy 1
	/// gives 135, so leftup and Fire2. Angles between bands, such as 45 or exactly 0, only hide the
	/// fires and leave the animator bools unchanged.
	/// </summary>
	void SetAnim(float angle){
		
		if(angle > 0 && angle < 30){

			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",true);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire3();
		}
		
		else if(angle < 0 && angle > -30){

			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",true);
        	anim.SetBool ("isdle",false);
        	
        	SetFire4();
		}
		
		else if(angle > 138 && angle < 179){

			anim.SetBool ("leftup",true);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire2();
		}
		
		else if(angle > -170 && angle < -148){
	
			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",true);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire1();
		}
		
		else if(angle < 146 && angle > 90){
			
			anim.SetBool ("leftup",true);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire2();
		}
		
		else if(angle > 52 && angle < 90){

			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",true);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire3();
		}
		
		else if(angle > -146 && angle < -100){

			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",true);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",false);
        	anim.SetBool ("isdle",false);
        	
        	SetFire1();
		}
		
		else if(angle > -100 && angle < -54){

			anim.SetBool ("leftup",false);
        	anim.SetBool ("leftdown",false);
        	anim.SetBool ("rightup",false);
        	anim.SetBool ("rightdown",true);
        	anim.SetBool ("isdle",false);
        	
        	SetFire4();
		}
		
		else{
			
			HideFires();
		}
	}
	
		
	void AnimIdle(){
		
				
		anim.SetBool ("rightup",false);
        anim.SetBool ("rightdown",false);
        anim.SetBool ("leftup",false);
        anim.SetBool ("leftdown",false);
        anim.SetBool ("isdle",true);
	}
	
	void SetFire1(){
		
		Fire1.SetActive(true);
		Fire2.SetActive(false);
		Fire3.SetActive(false);
		Fire4.SetActive(false);
	}
	
	void SetFire2(){
		
		Fire1.SetActive(false);
		Fire2.SetActive(true);
		Fire3.SetActive(false);
		Fire4.SetActive(false);
	}
	
	void SetFire3(){
		
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(true);
		Fire4.SetActive(false);
	}
	
	void SetFire4(){
		
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(false);
		Fire4.SetActive(true);
	}
	
	void HideFires(){
		
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(false);
		Fire4.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
	
		if (other.gameObject.tag == "enemy") {
			
			listEnemy.Add (other.gameObject);
		}
	}
	
	/// <summary>
	/// Runs for any tagged enemy leaving, even while others remain; the next tick re-aims from the
	/// list.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
	
		if (other.gameObject.tag == "enemy") {
			
			listEnemy.Remove (other.gameObject);
	
			AnimIdle ();
			
			HideFires ();
		}
	
	}
	
	
}
