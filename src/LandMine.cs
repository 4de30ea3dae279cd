/*
 * Acts as a mine on a trigger collider. Vehicle, doctor and tank tags set it off when they enter;
 * soldier tags set it off on every physics step while they stay inside. Every hit switches the
 * animator to its explosive state, may start the sound, schedules RecycleLandmine one second
 * later, and lowers the target's health by the damage field for its tag. The damage fields are
 * public and are set in InitializationValues, which Start calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LandMine : MonoBehaviour
{
    Animator anim_landmine;
    AudioSource _audio;
    public float damageSoldier;
    public float damageJeep;
    public float damageMoto;
    public float damageTank;
    public float damageDoctor;
    public float damageTankm;
    public float damageCyberman;
    /// <summary>
    /// Counts hits since InitializationValues ran. Only the hit that brings it to 1 may start the
    /// sound, so later hits in the same blast stay silent. No other method in this class resets it.
    /// </summary>
    int no1lan;
    // Use this for initialization
    void Start ()
    {
        InitializationValues();

    }
    private void InitializationValues()
    {
        anim_landmine = GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();
        // Each value is subtracted once per entry for the OnTriggerEnter2D tags. For the soldier
        // tags in OnTriggerStay2D it is subtracted once per physics step, so their damage adds up
        // the longer they stay.
        damageSoldier = 1.01f;

        damageJeep = 0.2f;
        damageMoto = 0.3f;
        damageTank =0.06f;
        damageDoctor = 1f;
        damageTankm = 0.02f;
        damageCyberman = 0.08f;
        no1lan = 0;
    }
    // Update is called once per frame
    void Update ()
    {
        
    }
    /// <summary>
    /// Destroys this object one second later, as an alternative to returning it through Recycle.
    /// </summary>
    private void DeleteLandmine()
    {
        Destroy(gameObject, 1f);
    }
    /// <summary>
    /// Each hit starts its own copy, so overlapping hits leave several pending; each one calls
    /// Recycle one second after the hit that started it.
    /// </summary>
    IEnumerator RecycleLandmine()
    {
        yield return new WaitForSeconds(1f);
        gameObject.Recycle();
    }
    /// <summary>
    /// Holding N shows the normal state and holding E the explosive one. E calls PlayScheduled(2)
    /// only while nothing is playing.
    /// </summary>
    private void TestAnim()
    {
        if (Input.GetKey(KeyCode.N))
        {
            anim_landmine.SetBool("normal", true);
            anim_landmine.SetBool("explosive", false);

        }
        if (Input.GetKey(KeyCode.E))
        {
            if(_audio.isPlaying ==false)
            {
                _audio.PlayScheduled(2);
            }
            anim_landmine.SetBool("normal", false);
            anim_landmine.SetBool("explosive", true);
           
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The EnemyJeep, tankm and cyberman branches all read a JeepMoveWayPoint and differ only
        // in damage: 0.2, 0.02 and 0.08. A missing component or a target already at zero health
        // takes no damage, but the mine still explodes.
        if(other.gameObject.tag=="EnemyJeep")
        {
            SetAnimExplosive();
            no1lan++;
            if(no1lan==1)
            {
                if(!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }  
            // Recycling is scheduled before damage is applied, so the mine goes away one second
            // later whether or not the target still had health.
            StartCoroutine(RecycleLandmine());
            JeepMoveWayPoint enemyJeep = other.GetComponent<JeepMoveWayPoint>();
            if (enemyJeep!=null )
            {
                if(enemyJeep.CurrentHealth()>0)
                {
                    enemyJeep.HealbarParent.SetActive(true);
                    enemyJeep.DecreaseHealth(damageJeep);
                }
                
            }
        }

        if(other.gameObject.tag=="tankm")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            JeepMoveWayPoint enemyTankm = other.GetComponent<JeepMoveWayPoint>();
            if (enemyTankm != null )
            {
                if(enemyTankm.CurrentHealth()>0)
                {
                    enemyTankm.HealbarParent.SetActive(true);
                    enemyTankm.DecreaseHealth(damageTankm);
                }
                
            }
        }

        if(other.gameObject.tag=="cyberman")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            JeepMoveWayPoint enemyCyberman = other.GetComponent<JeepMoveWayPoint>();
            if (enemyCyberman!=null)
            {
                if(enemyCyberman.CurrentHealth()>0)
                {
                    enemyCyberman.HealbarParent.SetActive(true);
                    enemyCyberman.DecreaseHealth(damageCyberman);
                }
            }
        }

        if (other.gameObject.tag=="moto")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            MotoParent motoenemy = other.GetComponent<MotoParent>();
            if (motoenemy != null)
            {
                if (motoenemy.CurrentHealth() > 0)
                {
                    motoenemy.DecreasedHealth(damageMoto);
                    motoenemy.HealthBarParent.SetActive(true);
                }
                else
                {
                    // A moto already at zero health gets ismove and activeMove set to true and
                    // isDead set to false. The soldiermap2 and soldier2 branches do the same and
                    // also set isFire.
                    motoenemy.ismove = true;
                    motoenemy.activeMove = true;
                    motoenemy.isDead = false;
                }
            }
        }

        if(other.gameObject.tag=="tank")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            TankControll tankenemy = other.GetComponent<TankControll>();
            // The null test and the health test are combined here, so a tank at zero health gets
            // no further handling, unlike the moto branch.
            if (tankenemy != null && tankenemy.CurrentHealth() > 0)
            {
                tankenemy.DecreasedHealth(damageTank);
                tankenemy.HealthBarParent.SetActive(true);
            }
        }
        if(other.gameObject.tag=="doctor")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            DoctorEnemy doctorenemy = other.GetComponent<DoctorEnemy>();
            // The doctor's health bar is shown before the hit, and damageDoctor, 1, is applied
            // once per entry.
            if (doctorenemy.CurrentHealth() > 0)
            {
                doctorenemy.HealthBarParent.SetActive(true);
                doctorenemy.DecreasedHealth(damageDoctor);
            }

        }
    }
    /// <summary>
    /// Soldier tags are handled here rather than on entry. On each physics step a soldier spends
    /// inside, the explosive animation is set again, no1lan grows, another RecycleLandmine starts,
    /// and damageSoldier (1.01) is subtracted again while the soldier's health stays above zero.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject.tag=="soldiermap2")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());   
            SoldierParentMap2 soldierenemy = other.GetComponent<SoldierParentMap2>();
            if (soldierenemy != null)
            {
                if (soldierenemy.CurrentHealth() > 0)
                {
                    soldierenemy.DecreaseHealth(damageSoldier);
                }
                else
                {
                    soldierenemy.ismove = true;
                    soldierenemy.activeMove = true;
                    soldierenemy.isFire = true;
                    soldierenemy.isDead = false;

                }
            }

        }

        if(other.gameObject.tag=="soldier")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            // The soldier tag reads MoveEnemy and has no zero-health branch, unlike soldiermap2
            // and soldier2.
            MoveEnemy soldierenemy = other.GetComponent<MoveEnemy>();
            if(soldierenemy!=null && soldierenemy.CurrentHealth()>0)
            {
                soldierenemy.DecreaseHealth(damageSoldier);
            }
        }

        if(other.gameObject.tag=="soldier2")
        {
            SetAnimExplosive();
            no1lan++;
            if (no1lan == 1)
            {
                if (!_audio.isPlaying)
                {
                    _audio.Play();
                }
            }
            StartCoroutine(RecycleLandmine());
            Soldier2Parent soldierenemynew = other.GetComponent<Soldier2Parent>();
            if(soldierenemynew!=null)
            {
                if (soldierenemynew.CurrentHealth() > 0)
                {
                    soldierenemynew.DecreasedHealth(damageSoldier);
                }
                else
                {
                    soldierenemynew.ismove = true;
                    soldierenemynew.activeMove = true;
                    soldierenemynew.isFire = true;
                    soldierenemynew.isDead = false;
                }
            }
        }
       
      
    }   
    /// <summary>
    /// The two animator flags are always set as an opposite pair, so after either method exactly
    /// one of normal and explosive is true.
    /// </summary>
    private void SetAnimNormal()
    {
        anim_landmine.SetBool("normal", true);
        anim_landmine.SetBool("explosive", false);
    }
    private void SetAnimExplosive()
    {
        anim_landmine.SetBool("normal", false);
        anim_landmine.SetBool("explosive", true);
    }
    
}
