/*
 * Tracks enemy-tagged objects that enter its 2D trigger. Every half second it damages the first
 * one in the list and turns the animator and one of four fire objects toward it. When that enemy's
 * health is no longer positive, it is removed and told to delete itself, and the fire objects are
 * hidden. An exit from the trigger removes the enemy and returns the animator to idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class TestTarget : MonoBehaviour {
	Animator anim;
	List<GameObject> listEnemy;
	/// <summary>
	/// index stays 0, so the target is always the oldest enemy still in the list.
	/// </summary>
	int index;


	public GameObject Fire1,Fire2,Fire3,Fire4;

	 /// <summary>
	 /// Applied once per 0.5-second tick, this comes to 0.2 health per second.
	 /// </summary>
	 float damage = 0.1f;
	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<Animator>();
		listEnemy = new List<GameObject>();
		// Calls FireEnemy by name at once and then every 0.5 seconds.
		InvokeRepeating("FireEnemy",0f,0.5f);
		index = 0;
	}
	IEnumerator ActiveFire(ManagerEnemy me){
        yield return new WaitForSeconds(4);
        me.Fire2.SetActive(false);
    }

	void FireEnemy(){
		if(listEnemy.Count > 0){
			GameObject enemy = listEnemy[index].gameObject;
            ManagerEnemy me = enemy.GetComponent<ManagerEnemy>();
            me.HealthBarParent.SetActive(true);
			Vector2 direction = enemy.transform.position - gameObject.transform.position;
			// Atan2 gives degrees in (-180, 180], measured from +x. An enemy straight below, with
			// direction (0,-1), gives -90, which picks rightdown and Fire4.
			float angle = Mathf.Atan2(direction.y,direction.x) * Mathf.Rad2Deg;
			SetAnim(angle);
			// Damage and removal never happen in the same tick. The tick whose hit empties the
			// health only damages, and removal follows on a later tick once CurrentHealth reports
			// zero or less.
			if(me.CurrentHealth() > 0){
				me.DecreaseHealth(damage);
			}
			else{
				listEnemy.Remove(listEnemy[index].gameObject);
				me.DeleteEnemy();
				SetFireNone();
			}
		}
		else{
			AnimIdle();
			return;
		}
		
	}
	void AnimIdle(){
		anim.SetBool("rightup",false);
		anim.SetBool("rightdown",false);
		anim.SetBool("leftup",false);
		anim.SetBool("leftdown",false);
		anim.SetBool("isdle",true);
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

	void SetFireNone(){
		Fire1.SetActive(false);
		Fire2.SetActive(false);
		Fire3.SetActive(false);
		Fire4.SetActive(false);
	}
	/// <summary>
	/// Maps the angle to one animator direction and one fire object. Angles between the ranges,
	/// such as 45 or exactly 90, fall to the last branch, which hides every fire object but leaves
	/// the animator bools as they were.
	/// </summary>
	void SetAnim(float angle){
		//Phai
		if(angle >0  && angle <30 ){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",true);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire3();
		}
		else if(angle <0 && angle >-30){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",true);
			anim.SetBool("isdle",false);
			SetFire4();
		}
		//Trai
		else if(angle >138 && angle <179){
			anim.SetBool("leftup",true);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire2();
		}
		else if(angle >-170 && angle <-148){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",true);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire1();
		}
		else if (angle <146 && angle >90){
			anim.SetBool("leftup",true);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire2();
		}
		else if(angle >52 && angle <90){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",true);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire3();
		}
		else if(angle >- 146 && angle <-100){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",true);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",false);
			anim.SetBool("isdle",false);
			SetFire1();
		}
		else if(angle >-100 && angle < -54){
			anim.SetBool("leftup",false);
			anim.SetBool("leftdown",false);
			anim.SetBool("rightup",false);
			anim.SetBool("rightdown",true);
			anim.SetBool("isdle",false);
			SetFire4();
		}
		else {
			SetFireNone();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="enemy"){
			listEnemy.Add(other.gameObject);
			
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag =="enemy"){
			listEnemy.Remove(other.gameObject);
			AnimIdle();
			SetFireNone();
		}
	}
}
