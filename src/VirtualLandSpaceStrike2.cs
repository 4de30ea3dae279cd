/*
 * Damages every enemy of thirteen tags that enters its 2D trigger, at a fixed amount per frame,
 * for as long as the list holds anything. Start resolves eighteen weapon components from the
 * assigned GameObjects, three each of six kinds. After handling each non-null enemy, FireEnemy
 * empties the target lists of all eighteen, so those weapons hold no targets at the end of each
 * such frame. Entries are only added, on trigger entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualLandSpaceStrike2 : MonoBehaviour {
	List<GameObject> listEnemy;
	/// <summary>
	/// Set to 1.05 in Start and applied once per frame. An enemy with 10 health has 0.55 left after
	/// 9 frames and runs out on the 10th.
	/// </summary>
	float damage;

	public GameObject minigunManager;
	private MinigunManager minigun;
	public GameObject minigunManager2;
	private MinigunManager minigun2;
	public GameObject minigunManager3;
	private MinigunManager minigun3;

	public GameObject firegunManager;
	Firegun firegun;
	public GameObject firegunManager2;
	Firegun firegun2;
	public GameObject firegunManager3;
	Firegun firegun3;

	public GameObject shooiceManager;
	ShootIceManager shootice;
	public GameObject shooiceManager2;
	ShootIceManager shootice2;
	public GameObject shooiceManager3;
	ShootIceManager shootice3;

	public GameObject rocketgunManager;
	RocketgunCotroller rocketgun1;
	public GameObject rocketgunManager2;
	RocketgunCotroller rocketgun2;
	public GameObject rocketgunManager3;
	RocketgunCotroller rocketgun3;

	public GameObject laserManager;
	LaserGun laser;
	public GameObject laserManager2;
	LaserGun laser2;
	public GameObject laserManager3;
	LaserGun laser3;

	public GameObject testlagunManager;
	TeslaGun testla;
	public GameObject testlagunManager2;
	TeslaGun testla2;
	public GameObject testlagunManager3;
	TeslaGun testla3;
	// Use this for initialization
	void Start () {
		listEnemy = new List<GameObject>();
		damage = 1.05f;

		// Each manager object needs the matching component. Otherwise the reference stays null and
		// the Clear calls in FireEnemy fail.
		minigun = minigunManager.GetComponent<MinigunManager>();
		minigun2 = minigunManager2.GetComponent<MinigunManager>();
		minigun3 = minigunManager3.GetComponent<MinigunManager>();

		firegun = firegunManager.GetComponent<Firegun>();
		firegun2 = firegunManager2.GetComponent<Firegun>();
		firegun3 = firegunManager3.GetComponent<Firegun>();

		shootice = shooiceManager.GetComponent<ShootIceManager>();
		shootice2 = shooiceManager2.GetComponent<ShootIceManager>();
		shootice3 = shooiceManager3.GetComponent<ShootIceManager>();

		rocketgun1 = rocketgunManager.GetComponent<RocketgunCotroller>();
		rocketgun2 = rocketgunManager2.GetComponent<RocketgunCotroller>();
		rocketgun3 = rocketgunManager3.GetComponent<RocketgunCotroller>();

		laser = laserManager.GetComponent<LaserGun>();
		laser2 = laserManager2.GetComponent<LaserGun>();
		laser3 = laserManager3.GetComponent<LaserGun>();

		testla = testlagunManager.GetComponent<TeslaGun>();
		testla2 = testlagunManager2.GetComponent<TeslaGun>();
		testla3 = testlagunManager3.GetComponent<TeslaGun>();
	}
	
	// Update is called once per frame
	void Update () {
		// FireEnemy runs only while at least one entry is present, so the weapon lists are left
		// alone until something has entered.
		if(listEnemy.Count>0){
			FireEnemy();
		}
	}
	void FireEnemy(){
		foreach(GameObject go in listEnemy){
			// Destroyed enemies compare equal to null and are skipped, and so is the weapon-list
			// clearing for that entry.
			if(go != null){
				//Enemy Map 1
			if(go.gameObject.tag == "soldier"){
				// Soldiers are damaged here but get no flags at zero health.
				MoveEnemy me = go.GetComponent<MoveEnemy>();
				if(me.CurrentHealth() > 0){
					me.DecreaseHealth(damage);
				}
			}
			if(go.gameObject.tag == "soldiermap2"){
				SoldierParentMap2 sp = go.GetComponent<SoldierParentMap2>();
				if(sp.CurrentHealth() > 0){
					sp.DecreaseHealth(damage);
				}
				else{
					// At zero health, this branch and the EnemyJeep, tankm, cyberman and soldier2
					// branches set the movement, fire and death flags. This repeats on every frame
					// the enemy stays in the list.
					sp.ismove = true;
					sp.activeMove = true;
					sp.isFire = true;
					sp.isDead = false;
				}
			}
			if(go.gameObject.tag == "EnemyJeep"){
				JeepMoveWayPoint jm = go.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.DecreaseHealth(damage);
				}
				else{
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
					jm.isFire = true;
				}
			}
			if(go.gameObject.tag == "tankm"){
				JeepMoveWayPoint jm = go.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.DecreaseHealth(damage);
				}
				else{
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
					jm.isFire = true;
				}
			}
			if(go.gameObject.tag == "cyberman"){
				JeepMoveWayPoint jm = go.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.DecreaseHealth(damage);
				}
				else{
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
					jm.isFire = true;
				}
			}

				if(go.gameObject.tag == "soldier2"){
					Soldier2Parent s2 = go.GetComponent<Soldier2Parent>();
					if(s2.CurrentHealth() > 0){
						s2.DecreasedHealth(damage);
					}
					else{
						s2.ismove = true;
						s2.activeMove = true;
						s2.isFire = true;
						s2.isDead = false;
					}
				}
				if(go.gameObject.tag == "moto"){
					MotoParent mot = go.GetComponent<MotoParent>();
					if(mot.CurrentHealth() > 0){
						mot.DecreasedHealth(damage);
					}
					else{
						// A moto at zero only has isDead cleared.
						mot.isDead = false;
					}
				}
				if(go.gameObject.tag == "tank"){
					TankControll tanken = go.GetComponent<TankControll>();
					if(tanken.CurrentHealth() > 0){
						tanken.DecreasedHealth(damage);
					}
				}
				if(go.gameObject.tag == "doctor"){
					DoctorEnemy doctor = go.GetComponent<DoctorEnemy>();
					if(doctor.CurrentHealth() > 0){
						doctor.DecreasedHealth(damage);
					}
				}
				if(go.gameObject.tag == "helicopter"){
					Helicopter he = go.GetComponent<Helicopter>();
					if(he.CurrentHealth() >0){
						he.DecreaseHealth(damage);
					}
				}
				if(go.gameObject.tag == "airship"){
					// The airship, dron and ship tags all share the ShipParent component and take
					// the same damage.
					ShipParent sp = go.GetComponent<ShipParent>();
					if(sp.CurrentHealth() > 0){
						sp.DecreaseHealth(damage);
					}
				}
				if(go.gameObject.tag == "dron"){
					ShipParent sp = go.GetComponent<ShipParent>();
					if(sp.CurrentHealth() > 0){
						sp.DecreaseHealth(damage);
					}
				}
				if(go.gameObject.tag =="ship"){
					ShipParent sp = go.GetComponent<ShipParent>();
					if(sp.CurrentHealth() > 0){
						sp.DecreaseHealth(damage);
					}
				}
			
			// This runs once per non-null enemy inside the loop. With three enemies present, the
			// eighteen lists are cleared three times in one frame, which ends the same as clearing
			// them once.
			minigun.listEnemyMinigun.Clear();
			firegun.listEnemyFiregun.Clear();
			shootice.listEnemyShootIce.Clear();
			rocketgun1.listEnemyEocket.Clear();
				laser._listEnemy.Clear();
				testla._listEnemy.Clear();

			minigun2.listEnemyMinigun.Clear();
			firegun2.listEnemyFiregun.Clear();
			shootice2.listEnemyShootIce.Clear();
			rocketgun2.listEnemyEocket.Clear();
				laser2._listEnemy.Clear();
				testla2._listEnemy.Clear();

			minigun3.listEnemyMinigun.Clear();
			firegun3.listEnemyFiregun.Clear();
			shootice3.listEnemyShootIce.Clear();
			rocketgun3.listEnemyEocket.Clear();
				laser3._listEnemy.Clear();
				testla3._listEnemy.Clear();
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// Only these thirteen tags are collected, and anything else entering the trigger is
		// ignored.
		if(other.gameObject.tag == "soldier"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "soldiermap2"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "EnemyJeep"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "tankm"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "cyberman"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "moto"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "soldier2"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "tank"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "doctor"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "helicopter"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "airship"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag == "dron"){
			listEnemy.Add(other.gameObject);
		}
		if(other.gameObject.tag =="ship"){
			listEnemy.Add(other.gameObject);
		}
		
	}
}
