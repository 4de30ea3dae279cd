/*
 * Collects enemies of nine tags that enter its 2D trigger and damages each of them every frame
 * through its type's health component. A rocket entering the trigger plays a sound and starts a
 * camera shake instead. Each Fire method checks the tag itself, so Update calls all nine on every
 * object and only the matching one acts. At zero health most types get their health bar hidden and
 * their movement and death flags set. Leaving the trigger removes the object from the list.
 */
using UnityEngine;
using System.Collections.Generic;
public class VirtualKillEnemy : MonoBehaviour {
	public List<GameObject> list;

	private AudioSource audio_rocket; 
	public bool isShake;
	public Transform mCamera;
	   Vector3 originalPos;
	   /// <summary>
	   /// Countdown for the shake. It starts at 1 and drops by decreaseFactor per second, so the
	   /// default shake lasts 1 / 2.5 = 0.4 seconds.
	   /// </summary>
	   public float shake = 1f;
	 
	    public float shakeAmount = 0.1f;
	    public float decreaseFactor = 2.5f;

	void Awake()
	{
	    // With no camera assigned, the shake moves this object's own transform.
	    if(mCamera == null)
	    {
	        mCamera = GetComponent(typeof(Transform)) as Transform;

	    }
	}
	 void OnEnable()
	    {
	        // The rest position is captured on each enable and restored when a shake ends.
	        originalPos = mCamera.transform.localPosition;
	    }
	// Use this for initialization
	void Start () {
		list = new List<GameObject>();
		audio_rocket = gameObject.GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		CheckShake(shake);
		if(list.Count >0){
			foreach(GameObject go in list){
				// Destroyed enemies still in the list compare equal to null in Unity and are
				// skipped.
				if(go != null){
					FireSoldier(go);
					FireSoldierMap2(go);
					FireJeep(go);
					FireSoldier2(go);
					FireMoto(go);
					FireTank(go);
					FireDoctor(go);
					FireTankm(go);
					FireCyberman(go);
				}
			}
		}
	}
	void FireSoldier(GameObject enemy){
		if(enemy.gameObject.tag == "soldier"){
				MoveEnemy me = enemy.GetComponent<MoveEnemy>();
				if(me.CurrentHealth() > 0){
					me.HealthBarParent.SetActive(true);
					// Damage is per frame and not scaled by time. At 60 frames per second, a
					// soldier loses 60 health per second.
					me.DecreaseHealth(1f);
				}
				else{
					me.HealthBarParent.SetActive(false);
					me.ismove = true;
					me.activeMove = true;
					me.isDead = false;
				}
			}
	}
	void FireSoldierMap2(GameObject enemy){
		if(enemy.gameObject.tag == "soldiermap2"){
				SoldierParentMap2 sp = enemy.GetComponent<SoldierParentMap2>();
				if(sp.CurrentHealth() > 0){
					sp.HealthBarParent.SetActive(true);
					sp.DecreaseHealth(1f);
				}
				else{
					sp.HealthBarParent.SetActive(false);
					sp.ismove = true;
					sp.activeMove = true;
					sp.isDead = false;
				}
			}
	}
	void FireJeep(GameObject enemy){
		if(enemy.gameObject.tag ==  "EnemyJeep"){
				JeepMoveWayPoint jm = enemy.gameObject.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.HealbarParent.SetActive(true);
					jm.DecreaseHealth(1f);
				}
				else{
					jm.HealbarParent.SetActive(false);
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
				}
			}
	}
	void FireTankm(GameObject enemy){
		if(enemy.gameObject.tag ==  "tankm"){
				JeepMoveWayPoint jm = enemy.gameObject.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.HealbarParent.SetActive(true);
					// At 0.006 per frame, a tankm with 1 health lasts 167 frames, about 2.8
					// seconds at 60 frames per second.
					jm.DecreaseHealth(0.006f);
				}
				else{
					jm.HealbarParent.SetActive(false);
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
				}
			}
	}
	void FireCyberman(GameObject enemy){
		if(enemy.gameObject.tag ==  "cyberman"){
				JeepMoveWayPoint jm = enemy.gameObject.GetComponent<JeepMoveWayPoint>();
				if(jm.CurrentHealth() > 0){
					jm.HealbarParent.SetActive(true);
					jm.DecreaseHealth(0.01f);
				}
				else{
					jm.HealbarParent.SetActive(false);
					jm.ismove = true;
					jm.activeMove = true;
					jm.isDead = false;
				}
			}
	}
	void FireSoldier2(GameObject enemy){
		if(enemy.gameObject.tag == "soldier2"){
			Soldier2Parent s2 = enemy.gameObject.GetComponent<Soldier2Parent>();
			if(s2.CurrentHealth() > 0){
				s2.HealthBarParent.SetActive(true);
				s2.DecreasedHealth(1f);
			}
			// Health is checked again after the hit. If the hit leaves it at zero or below, the
			// flags are set in that same frame rather than the next one.
			if(s2.CurrentHealth()<=0){
				s2.ismove = true;
				s2.activeMove = true;
				s2.isDead = false;
				s2.HealthBarParent.SetActive(false);
			}
		}
	}

	void FireMoto(GameObject enemy){
		if(enemy.gameObject.tag == "moto"){
			MotoParent mot = enemy.gameObject.GetComponent<MotoParent>();
			if(mot.CurrentHealth()>0){
				mot.HealthBarParent.SetActive(true);
				mot.DecreasedHealth(1f);
			}
			else{
				mot.HealthBarParent.SetActive(false);
				mot.ismove = true;
				mot.activeMove = true;
				mot.isDead = false;
			}
		}
	}
	void FireTank(GameObject enemy){
		if(enemy.gameObject.tag == "tank"){
			TankControll tanken = enemy.GetComponent<TankControll>();
			if(tanken.CurrentHealth() > 0){
				tanken.HealthBarParent.SetActive(true);
				tanken.DecreasedHealth(0.008f);
			}
			else{
				// A tank at zero only gets activeMove set, and its health bar is left as it was.
				tanken.activeMove = true;
			}


		}
	}
	void FireDoctor(GameObject enemy){
		if(enemy.gameObject.tag == "doctor"){
			DoctorEnemy doctor = enemy.GetComponent<DoctorEnemy>();
			if(doctor.CurrentHealth() > 0){
				// Doctors only take damage. Nothing else happens here when their health runs out.
				doctor.DecreasedHealth(1f);
			}
		}
	}
	private void CheckShake(float shake)
    {

        if (isShake == true)
        {

            // Reads the countdown passed in from Update but writes the field. Once the countdown
            // is no longer positive, the shake stops and the countdown resets to 1 for the next
            // rocket.
            if (shake > 0)
            {
                // Each frame picks a fresh random offset inside a sphere of radius shakeAmount, so
                // the camera jitters around originalPos instead of drifting away from it.
                mCamera.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
                this.shake -= Time.deltaTime * decreaseFactor;
            }
            else
            {
                isShake = false;
                this.shake = 1f;
                mCamera.localPosition = originalPos;
            }
        }
    }
	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject.tag == "soldier"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "soldiermap2"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "EnemyJeep"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "tankm"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "cyberman"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "moto"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "soldier2"){
			list.Add(other.gameObject);
		}
		if(other.gameObject.tag == "tank"){
			list.Add(other.gameObject);
		}
		// A rocket is not added to the list. It only starts the shake and plays the AudioSource
		// fetched in Start.
		if(other.gameObject.tag == "rocket"){
			isShake = true;
			audio_rocket.Play();
			
		}
		if(other.gameObject.tag == "doctor"){
			list.Add(other.gameObject);
		}
		
	}
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "enemy"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "soldier"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "soldiermap2"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "EnemyJeep"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "tank"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "cyberman"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "moto"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "soldier2"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "tankm"){
			list.Remove(other.gameObject);
		}
		if(other.gameObject.tag == "doctor"){
			list.Remove(other.gameObject);
		}
	}
}
