/*
 * Drives one friendly unit that wanders in a random direction inside a box set by four marker
 * objects, and stops to shoot at enemies that stay inside its trigger collider. OnTriggerStay2D
 * and OnTriggerExit2D keep listEnemy, a list of at most three enemy objects, and clear isFire.
 * Update then calls FireEnemy, which damages only the first listed enemy through the handler
 * matching its tag. Health is read each frame from the x scale of the Fill bar. At zero the unit
 * plays its death sound and animation, tells its listed enemies to stop attacking and is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class DesantParent4 : MonoBehaviour
{
    /// <summary>
    /// Movement speed in units per second for DesantMove. The fire handlers set it to 0 while a
    /// target is alive, and set it back to 1 when the target dies or the list empties.
    /// </summary>
    private float Speed;
    /// <summary>
    /// When true, Update skips DesantMove. FireEnemy and DeleteDesant set it, and Update clears it
    /// once listEnemy is empty.
    /// </summary>
    public bool ismove;
    /// <summary>
    /// When false, Update calls FireEnemy. It starts true, and the trigger callbacks clear it for
    /// any tagged enemy in range.
    /// </summary>
    public bool isFire;
    /// <summary>
    /// Patrol limits copied from the Point objects in InitializationValues. Only y of posUp and
    /// posDown and x of posLeft and posRight are ever compared.
    /// </summary>
    Vector3 posUp;
    Vector3 posDown;
    Vector3 posRight;
    Vector3 posLeft;
    public GameObject PointUp;
    public GameObject PointDown;
    public GameObject PointLeft;
    public GameObject PointRight;
    /// <summary>
    /// Enemies in range, in arrival order. Only index 0 is attacked, and OnTriggerStay2D never adds
    /// a fourth.
    /// </summary>
    List<GameObject> listEnemy;
    public GameObject HealthBarParent;
    public GameObject Fill;
    public GameObject Desant;
    Animator anim;
    /// <summary>
    /// Each amount is taken from a target once per Update call while firing, not scaled by
    /// Time.deltaTime, so damage per second follows the frame rate. Moto targets also take
    /// damageJeep.
    /// </summary>
    public float damageSoldier;
    public float damageJeep;
    /// <summary>
    /// Copy of Fill's local x scale, refreshed at the start of every Update by SetHealthDesant.
    /// </summary>
    public float currentHealth;
    public float damageDoctor;
    public float damageTank;
    public float damageTankm;
    public float damageCyberman;
	Vector3 dirFromEnemy;
	float angleWithEnemy;
	AudioSource[] audio_desant;
	/// <summary>
	/// Current wander direction read by DesantMove: 1 up, 2 down, 3 left, 4 right.
	/// </summary>
	int move;
	public bool isRandom;
	/// <summary>
	/// Counts the frames spent dead, so the death sound starts only on the first one.
	/// </summary>
	int sound1lan;

	void Start ()
    {
        // Must run before the first Update, which reads listEnemy, anim, the audio sources and the
        // patrol limits.
        InitializationValues();
		// Picks a new direction at once and then every 1.2 seconds, even while the unit is firing
		// or frozen.
		InvokeRepeating("random",0f, 1.2f);
		isFire = true;
	}
	
	void Update ()
    {
        // With no targets left, wandering resumes at normal speed and firing stops. The trigger
        // handlers clear isFire again as soon as an enemy stays in range.
        if (listEnemy.Count <= 0)
        {
            isRandom = false;
            ismove = false;
            isFire = true;
            Speed = 1f;
        }
		// Health is refreshed before DeleteDesant checks it, so damage applied to Fill since the
		// last frame counts in this frame.
		SetHealthDesant ();
		DeleteDesant ();
		if (ismove == false)
        {
            DesantMove();
        }
        if (isFire == false)
        {
            FireEnemy();
        }
	}
	void DesantMove()
    {
		// Each branch moves only while the unit is short of its limit. Once the limit is reached,
		// the unit stands still and keeps its last animation until random picks another direction.
		// At Speed 1 and 60 frames per second, each step is about 0.0167 units.
		if(move == 1)
        {
			if (gameObject.transform.position.y < posUp.y)
            {
				// Upward movement stops at posUp's y or at y 4, whichever comes first.
				if (transform.position.y < 4)
                {
					// Translate moves along the object's local axes by default.
					transform.Translate (Vector3.up * Time.deltaTime * Speed);
                    SetAnimDesantUp ();
				}
			}
		}
		// Downward and leftward movement have only the marker limit, with no fixed bound.
		if(move == 2)
        {
			if (gameObject.transform.position.y > posDown.y)
            {
				transform.Translate (Vector3.down * Time.deltaTime * Speed);
				SetAnimDesantDown ();
			}
		}
		if(move == 3)
        {
			if (gameObject.transform.position.x > posLeft.x)
            {
				transform.Translate (Vector3.left * Time.deltaTime * Speed);
                SetAnimDesantLeft();
			}
		}
		if(move == 4)
        {
			if (gameObject.transform.position.x < posRight.x)
            {
				// Rightward movement stops at posRight's x or at x 8.3, whichever comes first.
				if (transform.position.x < 8.3f)
                {
					transform.Translate (Vector3.right * Time.deltaTime * Speed);
					SetAnimDesantRight ();
				}
			}
		}
	}
	void random()
    {
		// With int arguments Random.Range excludes the maximum, so move is 1 to 4 with equal
		// chance.
		move = Random.Range(1,5);
	}
    
	void InitializationValues()
    {
        Speed = 1f;
		sound1lan = 0;
		listEnemy = new List<GameObject>();
		// The unit's own bar stays hidden until it first shoots.
		HealthBarParent.SetActive(false);
		// The Animator is taken from the Desant object, not from this one.
		anim = Desant.GetComponent<Animator>();
		damageSoldier = 0.004f;
		damageJeep = 0.002f;	
		damageDoctor = 0.004f;
		damageTank = 0.001f;
		damageTankm = 0.0008f;
		damageCyberman = 0.0015f;
		// FireEnemy and DeleteDesant index entries 0 and 1, using 0 for the death sound and 1 for
		// firing. Two AudioSource components must therefore be on this object.
		audio_desant = gameObject.GetComponents<AudioSource>();	
		// Positions are copied here, so moving the point objects later doesn't change the limits.
		posUp=PointUp.transform.position;	
		posDown=PointDown.transform.position;	
		posLeft=PointLeft.transform.position;
		posRight=PointRight.transform.position;	
	}
	/// <summary>
	/// Every Fire method is called with listEnemy[0]. Each one acts only when the tag matches its
	/// own, so at most one of them acts per frame.
	/// </summary>
	private void FireEnemy()
    {	
		if(listEnemy.Count>0)
        {
			GameObject enemy = listEnemy[0].gameObject;
			if (enemy != null) {
				// Checking isPlaying keeps the firing sound from restarting every frame.
				if (!audio_desant [1].isPlaying) {
					audio_desant [1].PlayScheduled(2);
				}
				// Freezes wandering. Update clears this only once the list is empty.
				ismove = true;
				FireSoldier (enemy);
				FireSoldierMap2 (enemy);
				FireJeep (enemy);
				FireSoldier2 (enemy);
				FireMoto (enemy);
				FireDoctor (enemy);
				FireTank (enemy);
				FireTankm (enemy);
				FireCyberman (enemy);
			}
		}
	}
	/// <summary>
	/// Every Fire method shares this pattern: stop, show the health bars, face the target, then hit
	/// it while its health is positive. At zero the unit walks again. This handler leaves removal
	/// from listEnemy to the trigger callbacks.
	/// </summary>
	void FireSoldier(GameObject enemy)
    {
		if(enemy.gameObject.tag == "soldier")
        {
			// Zero speed keeps the unit in place even if ismove is later cleared while the target
			// lives.
			Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
			HealthBarParent.SetActive(true);
			
			MoveEnemy soldier=enemy.GetComponent<MoveEnemy>();
			soldier.HealthBarParent.SetActive(true);
			// The vector points from the enemy to this unit, and SetAnimFollowAngle depends on
			// that direction when choosing left or right.
			dirFromEnemy = transform.position - enemy.transform.position;
			angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (soldier.CurrentHealth () > 0)
            {
                soldier.DecreaseHealth(damageSoldier);
			}
			else
            {
				Speed = 1f;
				soldier.HealthBarParent.SetActive(false);
			}
		}
	}
	void FireSoldierMap2(GameObject enemy)
    {
		if(enemy.gameObject.tag == "soldiermap2")
        {
			Speed = 0f;
			if (!audio_desant [1].isPlaying)
            {
				audio_desant [1].PlayScheduled (2);
			}
			HealthBarParent.SetActive(true);
			
			SoldierParentMap2 soldier=enemy.GetComponent<SoldierParentMap2>();
			soldier.HealthBarParent.SetActive(true);
			dirFromEnemy = transform.position - enemy.transform.position;
			angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (soldier.CurrentHealth () > 0)
            {
				soldier.DecreaseHealth (damageSoldier);
			}
			else
            {
                Speed = 1f;
                soldier.HealthBarParent.SetActive(false);
				// Removing the dead target here makes the next listed enemy index 0 on the next
				// frame.
				listEnemy.Remove(enemy);
			}
		}
	}
    void FireSoldier2(GameObject enemy)
    {
        if (enemy.gameObject.tag == "soldier2")
        {
            Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
            HealthBarParent.SetActive(true);
            
            Soldier2Parent soldier = enemy.GetComponent<Soldier2Parent>();
            soldier.HealthBarParent.SetActive(true);
            dirFromEnemy = transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
            if (soldier.CurrentHealth() > 0)
            {
                soldier.DecreasedHealth(damageSoldier);
            }
            else
            {
                Speed = 1f;
                soldier.HealthBarParent.SetActive(false);               
            }
        }
    }
    void FireJeep(GameObject enemy)
    {
		// Jeep death also resets the jeep's own movement and fire flags, the same values
		// OnTriggerStay2D sets when it sees zero health.
		if(enemy.gameObject.tag == "EnemyJeep")
        {
			Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
			HealthBarParent.SetActive(true);
			
			JeepMoveWayPoint jeep=enemy.GetComponent<JeepMoveWayPoint>();
			jeep.HealbarParent.SetActive(true);
			dirFromEnemy = transform.position - enemy.transform.position;
			angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (jeep.CurrentHealth () > 0)
            {
				jeep.DecreaseHealth(damageJeep);
			}
			else
            {
				jeep.HealbarParent.SetActive(false);
				jeep.ismove = true;
				jeep.activeMove = true;
				jeep.isFire = true;
				Speed = 1f;
				listEnemy.Remove(enemy);
			}
		}
	}
	/// <summary>
	/// tankm and cyberman targets use the JeepMoveWayPoint component and the jeep handling, and
	/// differ only in damage amount.
	/// </summary>
	void FireTankm(GameObject enemy)
    {
        if (enemy.gameObject.tag == "tankm")
        {
            Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
            HealthBarParent.SetActive(true);

            JeepMoveWayPoint jeep = enemy.GetComponent<JeepMoveWayPoint>();
            jeep.HealbarParent.SetActive(true);
            dirFromEnemy = transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (jeep.CurrentHealth () > 0)
            {
				// At 0.0008 per frame, this is the smallest of the six damage values.
				jeep.DecreaseHealth(damageTankm);
            }
            else
            {
                jeep.HealbarParent.SetActive(false);
                jeep.ismove = true;
                jeep.activeMove = true;
                jeep.isFire = true;
                Speed = 1f;
                listEnemy.Remove(enemy);
            }
        }
    }
    void FireCyberman(GameObject enemy)
    {
        if (enemy.gameObject.tag == "cyberman")
        {

            Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
            HealthBarParent.SetActive(true);

            JeepMoveWayPoint jeep = enemy.GetComponent<JeepMoveWayPoint>();
            jeep.HealbarParent.SetActive(true);
            dirFromEnemy = transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (jeep.CurrentHealth () > 0)
            {
				jeep.DecreaseHealth(damageCyberman);
            }
            else
            {
                jeep.HealbarParent.SetActive(false);
                jeep.ismove = true;
                jeep.activeMove = true;
                jeep.isFire = true;
                Speed = 1f;
                listEnemy.Remove(enemy);
            }
        }
    }
    void FireMoto(GameObject enemy)
    {
        // Moto death resets the moto's flags and bar, and leaves list removal to the trigger
        // callbacks.
        if (enemy.gameObject.tag == "moto" )
        {
            Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
            HealthBarParent.SetActive(true);
            
            MotoParent moto = enemy.GetComponent<MotoParent>();
            moto.HealthBarParent.SetActive(true);
            dirFromEnemy = transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (moto.CurrentHealth() > 0)
            {
                moto.DecreasedHealth(damageJeep);
            }
            else
            {
                moto.isFire = true;
				moto.isDead = false;
                moto.HealthBarParent.SetActive(false);
                Speed = 1f;
            }
        }
    }
    void FireDoctor(GameObject enemy)
    {
		if(enemy.gameObject.tag == "doctor")
        {
			Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
			// This handler and FireTank don't show this unit's own health bar.
			DoctorEnemy doctor=enemy.GetComponent<DoctorEnemy>();
			doctor.HealthBarParent.SetActive(true);
			dirFromEnemy = transform.position - enemy.transform.position;
			angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (doctor.CurrentHealth () > 0)
            {
				doctor.DecreasedHealth(damageDoctor);
			}
			else
            {
				Speed = 1f;
				listEnemy.Remove(enemy);
			}
		}
	}
	void FireTank(GameObject enemy)
    {
		// The tank's bar is shown only while it still has health.
		if(enemy.gameObject.tag == "tank")
        {
			Speed = 0f;
			if (!audio_desant [1].isPlaying) {
				audio_desant [1].PlayScheduled (2);
			}
			TankControll tank=enemy.GetComponent<TankControll>();
			dirFromEnemy = transform.position - enemy.transform.position;
			angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
			SetAnimFollowAngle (angleWithEnemy);
			if (tank.CurrentHealth () > 0)
            {
				tank.HealthBarParent.SetActive(true);
				tank.DecreasedHealth(damageTank);
			}
			else
            {
				Speed = 1f;
				listEnemy.Remove(enemy);
			}
		}
	}
    void SetHealthDesant()
    {
        // Health is the bar's fill width, so any script that rescales Fill changes health too.
        currentHealth = Fill.transform.localScale.x;
    }
	public void DeleteDesant()
    {
		// Runs every frame while health is zero or less, until the delayed Destroy takes effect.
		if(CurrentHealth() <= 0)
        {
			Speed = 0f;
			// On the first dead frame sound1lan becomes 1 and the sound plays. Later frames make
			// it 2, 3 and so on, and skip the sound.
			sound1lan++;
			if(sound1lan == 1)
			{
            	if (!audio_desant [0].isPlaying)
            	{
                	audio_desant[0].Play();
            	}
			}
            // This runs after OnTriggerStay2D may have cleared isFire and before Update checks it,
            // so a dead unit never reaches FireEnemy.
            isFire = true;
            ismove = true;
            // Only the three soldier handlers use damageSoldier, so the other damage values keep
            // their amounts.
            damageSoldier = 0f;
            HealthBarParent.SetActive(false);
            SetAnimDesantDead();
			// Called on every dead frame, so the listed enemies are told to cancel repeatedly
			// until destruction.
			RemoveAttack ();
			// Destruction waits 1.1 seconds, and the dead animation stays set until then.
			Destroy(this.gameObject, 1.1f);
		}
	}
    /// <summary>
    /// Removes the unit at once with no sound or death animation, but still releases every listed
    /// enemy first.
    /// </summary>
    public void DeleteDesant2()
    {
		RemoveAttack ();
		Destroy(this.gameObject);
	}
    /// <summary>
    /// Returns the value cached by SetHealthDesant, not the live Fill scale.
    /// </summary>
    public float CurrentHealth()
    {
        return currentHealth;
    }
	
	/// <summary>
	/// Subtracts from the bar width, which becomes health at the next SetHealthDesant. The check
	/// uses the cached value, so the width can go below zero: with 0.003 left, a 0.004 hit leaves
	/// -0.001.
	/// </summary>
	public void DecreasedHealth(float damage)
    {
		if( CurrentHealth() > 0)
        {
			Fill.transform.localScale -= new Vector3(damage, 0f, 0f);	
		}	
	}
	public void RemoveAttack()
    {
		// Doctor entries get no call. Destroyed entries compare equal to null under Unity's
		// overloaded == and are skipped.
		foreach(GameObject i in listEnemy)
        {
            if (i != null && i.gameObject.tag == "soldier")
            {
                i.GetComponent<MoveEnemy>().CancelAttack();
            }
            if (i != null && i.gameObject.tag == "EnemyJeep")
            {
                i.GetComponent<JeepMoveWayPoint>().CancleAttackDesant();
            }
            if (i != null && i.gameObject.tag == "tankm")
            {
                i.GetComponent<JeepMoveWayPoint>().CancleAttackDesant();
            }
            if (i != null && i.gameObject.tag == "cyberman")
            {
                i.GetComponent<JeepMoveWayPoint>().CancleAttackDesant();
            }
            if (i != null && i.gameObject.tag == "soldier2")
            {
                i.GetComponent<Soldier2Parent>().CancelAttack();
            }
            if (i != null && i.gameObject.tag == "moto")
            {
                i.GetComponent<MotoParent>().CancleAttackDesant();
            }
            if (i != null && i.gameObject.tag == "soldiermap2")
            {
                i.GetComponent<SoldierParentMap2>().CancelAttack();
            }
            if (i != null && i.gameObject.tag == "tank")
            {
                i.GetComponent<TankControll>().CancleAttack();
            }
        }
		
	}
	/// <summary>
	/// Runs every physics step while an enemy overlaps, so each branch re-checks the enemy's health
	/// on every step.
	/// </summary>
	void OnTriggerStay2D(Collider2D other)
    {
		if(other.gameObject.tag == "soldier")
        {
			isFire = false;
			MoveEnemy soldier=other.GetComponent<MoveEnemy>();
			// Contains prevents duplicate entries and the Count check caps the list at three. A
			// fourth enemy still clears isFire but is neither tracked nor told it is being
			// attacked.
			if (!listEnemy.Contains(other.gameObject) && listEnemy.Count <3)
            {
				soldier.SetAttack(this);
				listEnemy.Add(other.gameObject);							
			}
			// A dead soldier is dropped here, since FireSoldier never removes it.
			if(soldier.CurrentHealth() <= 0)
            {
				listEnemy.Remove(other.gameObject);
			}
		}

		if(other.gameObject.tag == "soldiermap2")
        {
			isFire = false;
			SoldierParentMap2 soldiermap2=other.GetComponent<SoldierParentMap2>();
			if (!listEnemy.Contains(other.gameObject) && listEnemy.Count <3)
            {
				soldiermap2.SetAttack(this);
				listEnemy.Add(other.gameObject);
                // These flag changes on the enemy happen only once, when it is first added.
                soldiermap2.isFire = false;
                soldiermap2.ismove = true;
                soldiermap2.activeMove = true;
			}
			if(soldiermap2.CurrentHealth() <= 0)
            {
                soldiermap2.isFire = true;
                soldiermap2.ismove = true;
                soldiermap2.activeMove = true;
                soldiermap2.isDead = false;

                listEnemy.Remove(other.gameObject);
			}
		}

		// The jeep, tankm and cyberman branches register through AddDesant and reset the same four
		// enemy flags on death.
		if(other.gameObject.tag == "EnemyJeep")
        {
			isFire = false;
			JeepMoveWayPoint jeep=other.GetComponent<JeepMoveWayPoint>();
			
			if (!listEnemy.Contains(other.gameObject) && listEnemy.Count <3)
            {
				jeep.AddDesant(this);
				listEnemy.Add(other.gameObject);

                jeep.ismove = true;
                jeep.activeMove = true;
               jeep.isFire = false;
			}
			if(jeep.CurrentHealth() <= 0)
            {
                jeep.ismove = true;
                jeep.activeMove = true;
                jeep.isFire = true;
				jeep.isDead = false;
				listEnemy.Remove(other.gameObject);
				
			}
		}
        if (other.gameObject.tag == "tankm")
        {
            isFire = false;
            JeepMoveWayPoint tankm = other.GetComponent<JeepMoveWayPoint>();

            if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
            {
                tankm.AddDesant(this);
                listEnemy.Add(other.gameObject);

                tankm.ismove = true;
                tankm.activeMove = true;
                tankm.isFire = false;
            }
            if (tankm.CurrentHealth() <= 0)
            {
                // For tankm and cyberman, death seen here also restores this unit's speed.
                Speed = 1f;
                tankm.ismove = true;
                tankm.activeMove = true;
                tankm.isFire = true;
                tankm.isDead = false;
                listEnemy.Remove(other.gameObject);

            }
        }
        if (other.gameObject.tag == "cyberman")
        {
            isFire = false;
            JeepMoveWayPoint cyberman = other.GetComponent<JeepMoveWayPoint>();

            if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
            {
                cyberman.AddDesant(this);
                listEnemy.Add(other.gameObject);

                cyberman.ismove = true;
                cyberman.activeMove = true;
                cyberman.isFire = false;
            }
            if (cyberman.CurrentHealth() <= 0)
            {
                Speed = 1f;
                cyberman.ismove = true;
                cyberman.activeMove = true;
                cyberman.isFire = true;
                cyberman.isDead = false;
                listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "soldier2")
        {
            isFire = false;
            Soldier2Parent soldier2Par = other.GetComponent<Soldier2Parent>();
            if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
            {
                soldier2Par.AddDesant(this);
				listEnemy.Add(other.gameObject);
                soldier2Par.isFire = false;
                soldier2Par.ismove = true;
                soldier2Par.activeMove = true;
            }
            if (soldier2Par.CurrentHealth() <= 0)
            {
                // This true may be cleared again by another overlapping enemy's callback in the
                // same step.
                isFire = true;
                soldier2Par.isFire = true;
                soldier2Par.ismove = true;
                soldier2Par.activeMove = true;
                soldier2Par.isDead = false;
                listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "moto" )
        {
            isFire = false;
            MotoParent moto = other.GetComponent<MotoParent>();
            if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
            {
                moto.AddDesant(this);
				listEnemy.Add(other.gameObject);
            }                      
            if (moto.CurrentHealth() <= 0)
            {
                isFire = true;             
                moto.activeMove = true;
                moto.isFire = true;
                moto.isDead = false;
                listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "doctor")
        {
            isFire = false;
            DoctorEnemy doctor = other.GetComponent<DoctorEnemy>();
            if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
            {                                               
                listEnemy.Add(other.gameObject);
            }
            if (doctor.CurrentHealth() <= 0)
            {			
                isFire = true;                            
                listEnemy.Remove(other.gameObject);
            }
        }
		if(other.gameObject.tag == "tank")
		{                                
			isFire = false;
			TankControll tank = other.GetComponent<TankControll>();
			if (!listEnemy.Contains(other.gameObject) && listEnemy.Count < 3)
			{
				// Tanks are registered with AddDesant but get no death flag reset here.
				tank.AddDesant(this);
				listEnemy.Add(other.gameObject);
				tank.isFire = false;
				tank.activeMove = true;
			}
			if(tank.CurrentHealth() <= 0)
			{
				isFire = true;                                            
				listEnemy.Remove(other.gameObject);						
			}
		}
	}
	/// <summary>
	/// Atan2 gives an angle in -180 to 180. Beyond ±90 the enemy has the larger x and fire right is
	/// chosen; between -90 and 90 fire left is chosen. Example: unit at (0,0) and enemy at (3,1)
	/// give direction (-3,-1) and angle about -161.6, so fire right. Exactly 0, ±90 and 180 match
	/// no branch and keep the previous animation.
	/// </summary>
	void SetAnimFollowAngle(float angle)
	{
		if(angle >90 && angle <180)
		{
			SetAnimDesantFireRight ();
		}
		if(angle >0 && angle <90)
		{
			SetAnimDesantFireLeft ();
		}
		if(angle >-180 && angle <-90)
		{
			SetAnimDesantFireRight ();
		}
		if(angle >-90 && angle <0)
		{
			SetAnimDesantFireLeft ();
		}
	}
	void OnTriggerExit2D(Collider2D other)
    {
		// List.Remove does nothing for an enemy that was never added, such as a fourth one in
		// range.
		if(other.gameObject.tag == "soldier")
        {
			listEnemy.Remove(other.gameObject);          
		}
        if (other.gameObject.tag == "soldiermap2")
        {
            listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
			listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "tankm")
        {
            listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "cyberman")
        {
            listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "soldier2")
        {
            listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "moto" )
        {
            listEnemy.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "doctor")
        {
            listEnemy.Remove(other.gameObject);
        }
		if(other.gameObject.tag == "tank")
        {
            listEnemy.Remove(other.gameObject);   
        }
	}
	/// <summary>
	/// Each setter turns exactly one of the eight bools on and the rest off, so only one animator
	/// state is requested at a time.
	/// </summary>
	void SetAnimDesantFireLeft()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", true);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	void SetAnimDesantFireRight()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", true);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	void SetAnimDesantNothing()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", true);
		anim.SetBool ("desantright", false);
	}
	void SetAnimDesantLeft()
    {
		anim.SetBool ("desantleft", true);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	void SetAnimDesantRight()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", true);
	}
	void SetAnimDesantUp()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", true);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	void SetAnimDesantDown()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", false);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", true);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	/// <summary>
	/// Public so other scripts can switch this unit to the dead animation directly.
	/// </summary>
	public void SetAnimDesantDead()
    {
		anim.SetBool ("desantleft", false);
		anim.SetBool ("desantdead", true);
		anim.SetBool ("desantfireleft", false);
		anim.SetBool ("desantfireright", false);
		anim.SetBool ("desantup", false);
		anim.SetBool ("desantdown", false);
		anim.SetBool ("desantnothing", false);
		anim.SetBool ("desantright", false);
	}
	/// <summary>
	/// GetKeyUp is true only on the frame a key is released, so when called each frame this
	/// switches the walk animation once per press.
	/// </summary>
	void TestAnimDesant()
    {
		if(Input.GetKeyUp(KeyCode.U))
        {
			SetAnimDesantUp ();
		}
		if(Input.GetKeyUp(KeyCode.D))
        {
			SetAnimDesantDown ();
		}
		if(Input.GetKeyUp(KeyCode.L))
        {
			SetAnimDesantLeft ();
		}
		if(Input.GetKeyUp(KeyCode.R))
        {
			SetAnimDesantRight ();
		}
	}
}
