/*
 * Tower weapon that queues enemies entering its trigger by tag and strikes the first one every 1.6
 * seconds. Fire dispatches on the target's tag to the matching health component. It aims
 * Linghting1 at the target through CheckAngle1 and subtracts that type's damage. Dead or departed
 * enemies leave the queue through the Jeep, tankm, cyberman and moto helpers, OnTriggerStay2D,
 * OnTriggerExit2D and the two-second null sweep. Update returns the animator to idle whenever the
 * queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeslaGun : MonoBehaviour {
	private Animator _anim;
	/// <summary>
	/// Element 0 is the current target; entries arrive in trigger-enter order.
	/// </summary>
	public List<GameObject> _listEnemy;
	public GameObject Linghting1,Linghting2;
	/// <summary>
	/// moto and EnemyJeep both use damageMoto, and soldier, soldier2 and soldiermap2 all use
	/// damageSoldier.
	/// </summary>
	public float damageMoto,damageSoldier,damageDoctor,damageTank,damageTankm,damageCyberman;
	private Vector3 dir1;
	private float angle1;
	private Vector3 dir2;
	private float angle2;
	private AudioSource _audio;
	void Start () {
		InitializationValues ();	
	}
	void InitializationValues(){		
		_audio=GetComponent<AudioSource> ();		
		_anim = GetComponent<Animator> ();
		_listEnemy=new List<GameObject>();
		// Fire runs every 1.6 s, and every 2 s the list drops destroyed enemies.
		InvokeRepeating ("Fire", 0f, 1.6f);
		InvokeRepeating ("ClearList", 0, 2);

	}
	/// <summary>
	/// Idle is restored only when the queue is empty; between strikes the fire pose is held.
	/// </summary>
	void Update () {
		if (_listEnemy.Count <= 0) {
			SetAnimTestlaNormal ();
		}
	}
	/// <summary>
	/// The input angle is Atan2 of the vector from target to gun. Adding or subtracting 180
	/// reverses it to gun-to-target, so -30 becomes 150 and 30 becomes -150. The bolt is hidden
	/// again 0.5 s later, well before the next 1.6 s strike.
	/// </summary>
	void CheckAngle1(float angle){
		if (angle < 0) {
			Linghting1.SetActive (true);
			Linghting1.transform.localEulerAngles = new Vector3 (0, 0, (180+angle));
			StartCoroutine (DisiableLighting ());
		} else {
			Linghting1.SetActive (true);
			Linghting1.transform.localEulerAngles = new Vector3 (0, 0, angle-180);
			StartCoroutine (DisiableLighting ());
		}	
	}
	void CheckAngle2(float angle2){
		if (angle2 < 0) {
			Linghting2.SetActive (true);
			Linghting2.transform.localEulerAngles = new Vector3 (0, 0, (180 + angle2));
			StartCoroutine (DisiableLighting2 ());
		} else {
			Linghting2.SetActive (true);
			Linghting2.transform.localEulerAngles = new Vector3 (0, 0,  angle2-180);
			StartCoroutine (DisiableLighting2 ());
		} 
	}
	/// <summary>
	/// The moto leaves the queue here only if it was already at zero before this strike; a killing
	/// strike leaves it queued until a later check.
	/// </summary>
	void FireMoto(GameObject enemy){
		if (enemy.gameObject.tag == "moto") {
			MotoParent motoparent = enemy.GetComponent<MotoParent> ();
			dir1 = this.transform.position - enemy.transform.position;
			angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
			CheckAngle1 (angle1);
			if (motoparent.CurrentHealth () > 0) {							
				SetAnimTestlaFire ();
				motoparent.HealthBarParent.SetActive (true);
				motoparent.DecreasedHealth(damageMoto);
			} else {
				_listEnemy.Remove (enemy);
			}

		}
	}
	/// <summary>
	/// Strikes and then rechecks, so a jeep killed by this strike leaves the queue at once. tankm
	/// and cyberman follow the same pattern through the same JeepMoveWayPoint component.
	/// </summary>
	void FireJeep(GameObject enemy){
		if (enemy.gameObject.tag == "EnemyJeep") {
			JeepMoveWayPoint Jeepparent = enemy.GetComponent<JeepMoveWayPoint> ();
			dir1 = this.transform.position - enemy.transform.position;
			angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
			CheckAngle1 (angle1);
			if (Jeepparent.CurrentHealth () > 0) {
				SetAnimTestlaFire ();
				Jeepparent.DecreaseHealth (damageMoto);
				Jeepparent.HealbarParent.SetActive (true);
			}
			if (Jeepparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (enemy);
			}
		}
	}
	void FireTankm(GameObject enemy){
		if (enemy.gameObject.tag == "tankm") {
			JeepMoveWayPoint jeepParent = enemy.GetComponent<JeepMoveWayPoint> ();
			dir1 = this.transform.position - enemy.transform.position;
			angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
			CheckAngle1 (angle1);
			if (jeepParent.CurrentHealth () > 0) {
				SetAnimTestlaFire ();
				jeepParent.DecreaseHealth (damageTankm);
				jeepParent.HealbarParent.SetActive (true);
			}
			if (jeepParent.CurrentHealth() <= 0) {
				_listEnemy.Remove (enemy);
			}
		}
	}
	void FireCyberman(GameObject enemy){
		if (enemy.gameObject.tag == "cyberman") {
			JeepMoveWayPoint jeepParent = enemy.GetComponent<JeepMoveWayPoint> ();
			dir1 = this.transform.position - enemy.transform.position;
			angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
			CheckAngle1 (angle1);
			if (jeepParent.CurrentHealth () > 0) {
				SetAnimTestlaFire ();
				jeepParent.DecreaseHealth (damageCyberman);
				jeepParent.HealbarParent.SetActive (true);
			}
			if (jeepParent.CurrentHealth () <= 0) {
				_listEnemy.Remove (enemy);
			}
		}
	}
	/// <summary>
	/// Each branch matches a single tag, so at most one acts per call. The doctor, soldier,
	/// soldier2, soldiermap2 and tank branches never remove their target. OnTriggerStay2D,
	/// OnTriggerExit2D and ClearList do that.
	/// </summary>
	void Fire(){
		if (gameObject.activeInHierarchy) {
			if (_listEnemy.Count > 0) {
				GameObject enemy = _listEnemy [0].gameObject;

				if (enemy != null) {
					
					// Started only if silent, so a strike does not restart a sound still playing.
					if (!_audio.isPlaying) {
						_audio.PlayScheduled (2f);
					}

					FireMoto (enemy);

					FireJeep (enemy);

					FireTankm (enemy);

					FireCyberman (enemy);

					if (enemy.gameObject.tag == "doctor") {
						DoctorEnemy doctorparent = enemy.GetComponent<DoctorEnemy> ();
						dir1 = this.transform.position - enemy.transform.position;
						angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
						CheckAngle1 (angle1);
						if (doctorparent.CurrentHealth () > 0) {
							SetAnimTestlaFire ();
							doctorparent.HealthBarParent.SetActive (true);
							doctorparent.DecreasedHealth (damageDoctor);
						}
					}
					if (enemy.gameObject.tag == "soldier") {
						MoveEnemy soldierparent = enemy.GetComponent<MoveEnemy> ();
						dir1 = this.transform.position - enemy.transform.position;
						angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
						CheckAngle1 (angle1);
						if (soldierparent.CurrentHealth () > 0) {
							SetAnimTestlaFire ();
							soldierparent.HealthBarParent.SetActive (true);
							soldierparent.DecreaseHealth (damageSoldier);
						}
					}
					if (enemy.gameObject.tag == "soldier2") {
						Soldier2Parent soldier2parent = enemy.GetComponent<Soldier2Parent> ();
						dir1 = this.transform.position - enemy.transform.position;
						angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
						CheckAngle1 (angle1);
						if (soldier2parent.CurrentHealth () > 0) {
							SetAnimTestlaFire ();
							soldier2parent.HealthBarParent.SetActive (true);
							soldier2parent.DecreasedHealth (damageSoldier);
						}
					}
					if (enemy.gameObject.tag == "soldiermap2") {
						SoldierParentMap2 soldiermap2 = enemy.GetComponent<SoldierParentMap2> ();
						dir1 = this.transform.position - enemy.transform.position;
						angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
						CheckAngle1 (angle1);
						if (soldiermap2.CurrentHealth () > 0) {
							SetAnimTestlaFire ();
							soldiermap2.HealthBarParent.SetActive (true);
							soldiermap2.DecreaseHealth (damageSoldier);
						}
					}
					if (enemy.gameObject.tag == "tank") {
						TankControll tankparent = enemy.GetComponent<TankControll> ();
						dir1 = this.transform.position - enemy.transform.position;
						angle1 = Mathf.Atan2 (dir1.y, dir1.x) * Mathf.Rad2Deg;
						CheckAngle1 (angle1);
						if (tankparent.CurrentHealth () > 0) {
							SetAnimTestlaFire ();
							tankparent.HealthBarParent.SetActive (true);
							tankparent.DecreasedHealth (damageTank);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Unity's overloaded equality treats destroyed objects as null, so this clears enemies
	/// destroyed while still inside the trigger.
	/// </summary>
	void ClearList(){
		_listEnemy.RemoveAll (e => e == null);
	}
	IEnumerator DisiableLighting(){
		yield return new WaitForSeconds (0.5f);
		Linghting1.SetActive (false);
	}
	IEnumerator DisiableLighting2(){
		yield return new WaitForSeconds (0.5f);
		Linghting2.SetActive (false);
	}

	/// <summary>
	/// Only these nine tags are queued; any other collider is ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		AddList ("EnemyJeep", other, _listEnemy);
		AddList ("moto", other, _listEnemy);
		AddList ("doctor", other, _listEnemy);
		AddList ("soldier", other, _listEnemy);
		AddList ("soldier2", other, _listEnemy);
		AddList ("soldiermap2", other, _listEnemy);
		AddList ("tank", other, _listEnemy);
		AddList ("tankm", other, _listEnemy);
		AddList ("cyberman", other, _listEnemy);
	}
	/// <summary>
	/// Appends without a duplicate check.
	/// </summary>
	void AddList(string enemyTag, Collider2D other,List<GameObject> list){ 
		if (other.gameObject.tag == enemyTag) {
			list.Add (other.gameObject);
		}
	}
	void RemoveList(string enemyTag,Collider2D others,List<GameObject> list){
		if (others.gameObject.tag == enemyTag) {
			list.Remove (others.gameObject);
		}
	}
	/// <summary>
	/// Removes overlapping enemies whose health has reached zero, covering the types that Fire
	/// never removes itself.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "tank") {
			TankControll tankparent = other.GetComponent<TankControll> ();
			if (tankparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "soldiermap2") {
			SoldierParentMap2 soldierparent = other.GetComponent<SoldierParentMap2> ();
			if (soldierparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "soldier2") {
			Soldier2Parent soldierparent = other.GetComponent<Soldier2Parent> ();
			if (soldierparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "EnemyJeep") {
			JeepMoveWayPoint Jeepparent = other.GetComponent<JeepMoveWayPoint> ();
			if (Jeepparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "tankm") {
			JeepMoveWayPoint Jeepparent = other.GetComponent<JeepMoveWayPoint> ();
			if (Jeepparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "cyberman") {
			JeepMoveWayPoint Jeepparent = other.GetComponent<JeepMoveWayPoint> ();
			if (Jeepparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "moto") {
			MotoParent motoparent = other.GetComponent<MotoParent> ();
			if (motoparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "soldier") {
			MoveEnemy soldierparent = other.GetComponent<MoveEnemy> ();
			if (soldierparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "doctor") {
			DoctorEnemy doctorparent = other.GetComponent<DoctorEnemy> ();
			if (doctorparent.CurrentHealth () <= 0) {
				_listEnemy.Remove (other.gameObject);
			}
		}
	}
	/// <summary>
	/// Removes one occurrence of the departing enemy if its tag is one of the nine queued types.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		RemoveList("moto",other,_listEnemy);
		RemoveList("EnemyJeep",other,_listEnemy);
		RemoveList("soldier",other,_listEnemy);
		RemoveList("tank",other,_listEnemy);
		RemoveList("tankm",other,_listEnemy);
		RemoveList("doctor",other,_listEnemy);
		RemoveList("soldiermap2",other,_listEnemy);
		RemoveList("soldier2",other,_listEnemy);
		RemoveList("cyberman",other,_listEnemy);
	}
	/// <summary>
	/// Only one of the two animator bools is true at a time.
	/// </summary>
	void SetAnimTestlaNormal(){
		_anim.SetBool ("normal", true);
		_anim.SetBool ("fire", false);
	}
	void SetAnimTestlaFire(){
		_anim.SetBool ("normal", false);
		_anim.SetBool ("fire", true);
	}

}
