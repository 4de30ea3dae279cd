/*
 * Runs an ice turret that keeps a list of enemies inside its 2D trigger and damages them every
 * frame. OnTriggerEnter2D and OnTriggerExit2D add and remove tagged enemies from
 * listEnemyShootIce. OnTriggerStay2D shows soldier health bars and drops enemies whose health has
 * run out. Update walks the list to fire, play the sound, apply damage and react to deaths. The
 * Ice object and the Animator's isFire/isNormal bools are the visible state: they switch on while
 * an enemy is being handled, and off when the list is empty or a handled target is found dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootIceManager : MonoBehaviour
{
    /// <summary>
    /// Drives the isFire and isNormal bools through AnimShootIceFire and AnimShootIceNormal, which
    /// always set them together and opposite, so exactly one is true.
    /// </summary>
    private Animator anim_shootice;

    /// <summary>
    /// Enemies currently inside the trigger, in entry order. It is public but Start replaces it
    /// with a new empty list, so anything set in the Inspector is dropped.
    /// </summary>
    public List<GameObject> listEnemyShootIce;

    /// <summary>
    /// Effect object shown while a target is being handled; hidden when the list is empty or a
    /// target is found dead.
    /// </summary>
    public GameObject Ice;

    private AudioSource audio_shootice;

    /// <summary>
    /// These amounts are subtracted once per Update while the target lives, so they apply per
    /// frame, not per second: damageJeep 0.5 at 60 frames per second removes 30 health a second.
    /// The moto branch also uses damageJeep.
    /// </summary>
    public float damageJeep;
    public float damageTank;
    public float damageDoctor;
    public float damageTankm;
    public float damageCyberman;
    void Start()
    {
        anim_shootice = gameObject.GetComponent<Animator>();
        listEnemyShootIce=  new List<GameObject>();
        audio_shootice = gameObject.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // With nothing listed, this resets the animation and hides Ice on every frame.
        if(listEnemyShootIce.Count >0)
        {
            // Every live entry is handled each frame, so several enemies in range are damaged at
            // once. The loop stops early only when it finds a dead target.
            foreach(GameObject enemy in listEnemyShootIce)
        {
            // Unity's == reports destroyed objects as null, so enemies destroyed elsewhere are
            // skipped here but not removed from the list.
            if(enemy != null)
            {
                // Tags are tested with separate ifs, and a GameObject has one tag, so at most one
                // branch runs per entry. The soldier, soldiermap2 and soldier2 branches only read
                // health here and apply no damage.
                if(enemy.gameObject.tag == "soldier")
            {
                Ice.SetActive(true);
                 // PlayScheduled takes an absolute time on the audio DSP clock, so once that clock
                 // is past 2 seconds the clip starts at once. The isPlaying check keeps it from
                 // restarting every frame.
                 if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }

                 MoveEnemy controll = enemy.GetComponent<MoveEnemy>();
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                }else
                    {
                    // For a dead target, this hides its health bar, sets its ismove, activeMove
                    // and isDead flags as shown, and returns the turret to normal. The break then
                    // ends this frame's pass, so later entries wait for the next Update.
                    controll.HealthBarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }

            }

            if(enemy.gameObject.tag == "soldiermap2")
            {
                 Ice.SetActive(true);
                 if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
                 SoldierParentMap2 controll = enemy.GetComponent<SoldierParentMap2>();
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                }else
                    {
                    controll.HealthBarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }
            }

             if(enemy.gameObject.tag == "EnemyJeep")
            {

                Ice.SetActive(true);
                if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
              // Jeep, tankm and cyberman all use JeepMoveWayPoint and differ only in which damage
              // field they take. Each frame turns the health bar on before the health check.
              JeepMoveWayPoint controll = enemy.GetComponent<JeepMoveWayPoint>();
              controll.HealbarParent.SetActive(true);
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.DecreaseHealth(damageJeep);
                }else
                    {
                    controll.HealbarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }

            }

            if(enemy.gameObject.tag == "tankm")
            {
                 Ice.SetActive(true);
                if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
              JeepMoveWayPoint controll = enemy.GetComponent<JeepMoveWayPoint>();
              controll.HealbarParent.SetActive(true);
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.DecreaseHealth(damageTankm);
                }else
                    {
                    controll.HealbarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }
            }

            if(enemy.gameObject.tag == "cyberman")
            {
                Ice.SetActive(true);
                if(!audio_shootice.isPlaying)
               {
                               audio_shootice.PlayScheduled(2);
               }
              JeepMoveWayPoint controll = enemy.GetComponent<JeepMoveWayPoint>();
              controll.HealbarParent.SetActive(true);
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.DecreaseHealth(damageCyberman);
                }else
                    {
                    controll.HealbarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }
            }

            if(enemy.gameObject.tag == "soldier2")
            {
                 Ice.SetActive(true);
                 if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
                 Soldier2Parent controll = enemy.GetComponent<Soldier2Parent>();
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                }else
                    {
                    controll.HealthBarParent.SetActive(false);
                    controll.ismove = true;
                    controll.activeMove = true;
                    controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }
            }

             if(enemy.gameObject.tag == "moto")
            {
                Ice.SetActive(true);
                 if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
                // Moto damages through DecreasedHealth with damageJeep. In its death branch it
                // sets the same flags as the others but does not hide its health bar.
                MotoParent controll = enemy.GetComponent<MotoParent>();
                controll.HealthBarParent.SetActive(true);
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.DecreasedHealth(damageJeep);
                }else
                    {
                        controll.ismove = true;
                        controll.activeMove = true;
                        controll.isDead = false;
                    AnimShootIceNormal();
                    Ice.SetActive(false);
                    break;
                }

            }


             if(enemy.gameObject.tag == "tank")
            {
                 Ice.SetActive(true);
                if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
              // Tank re-reads health after dealing damage, so a hit that brings health to zero or
              // below is handled in the same frame.
              TankControll controll = enemy.GetComponent<TankControll>();
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.HealthBarParent.SetActive(true);
                    controll.DecreasedHealth(damageTank);

                }

                // Changing a List while foreach walks it makes the next step throw, so the break
                // must follow the Remove directly. Ice and the animation are left as they are here
                // and reset once the list is empty.
                if(controll.CurrentHealth() <= 0)
                {
                    listEnemyShootIce.Remove(enemy);
                    break;
                }

            }

            // Doctor follows the tank pattern: damage while alive, then a same-frame re-check that
            // removes it from the list and ends the loop.
            if(enemy.gameObject.tag == "doctor")
            {
                Ice.SetActive(true);
                 if(!audio_shootice.isPlaying)
               {
                   
                               audio_shootice.PlayScheduled(2);
               }
                DoctorEnemy controll = enemy.GetComponent<DoctorEnemy>();
                if(controll.CurrentHealth() >0)
                {
                    AnimShootIceFire();
                    controll.HealthBarParent.SetActive(true);
                    controll.DecreasedHealth(damageDoctor);

                }

                if(controll.CurrentHealth() <= 0)
                {
                    listEnemyShootIce.Remove(enemy);
                    break;
                }
            }

            }

            
        }
        }else
        {
            AnimShootIceNormal();
            Ice.SetActive(false);
        }
        
    }

    /// <summary>
    /// Waits 1.5 seconds, then hides Ice; it only runs if started through StartCoroutine.
    /// </summary>
    IEnumerator DisiableIce()
    {
        yield return new WaitForSeconds(1.5f);
        Ice.SetActive(false);
    }
    void AnimShootIceFire()
    {
        anim_shootice.SetBool("isFire",true);
        anim_shootice.SetBool("isNormal",false);
    }
    void AnimShootIceNormal()
    {
        anim_shootice.SetBool("isFire",false);
        anim_shootice.SetBool("isNormal",true);
    }
    /// <summary>
    /// Adds the entering object for any of the nine enemy tags. There is no duplicate check, so an
    /// object that enters twice without exiting is listed, and handled in Update, twice.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.tag == "tank")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

       if(other.gameObject.tag == "soldier")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

         if(other.gameObject.tag == "soldiermap2")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

         if(other.gameObject.tag == "EnemyJeep")
        {
            listEnemyShootIce.Add(other.gameObject);
        }
          if(other.gameObject.tag == "tankm")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

        if(other.gameObject.tag == "cyberman")
        {
            listEnemyShootIce.Add(other.gameObject);
        }
        if(other.gameObject.tag == "moto")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

        if(other.gameObject.tag == "soldier2")
        {
            listEnemyShootIce.Add(other.gameObject);
        }

        if(other.gameObject.tag == "doctor")
        {
            listEnemyShootIce.Add(other.gameObject);
        }
       
        

        
    }

    /// <summary>
    /// List.Remove deletes only the first matching entry. It changes nothing when the object was
    /// already dropped by Update or OnTriggerStay2D.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other){
     if(other.gameObject.tag == "tank")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }

        if(other.gameObject.tag == "soldier")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }

         if(other.gameObject.tag == "soldiermap2")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }

        if(other.gameObject.tag == "EnemyJeep")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }
          if(other.gameObject.tag == "tankm")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }

        if(other.gameObject.tag == "cyberman")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }
        if(other.gameObject.tag == "moto")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }

 if(other.gameObject.tag == "soldier2")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }
        if(other.gameObject.tag == "doctor")
        {
            listEnemyShootIce.Remove(other.gameObject);
        }
        

        
    }

    /// <summary>
    /// Runs each physics step for every collider still inside the trigger. Tank and doctor have no
    /// case here, so they leave the list only through Update or on exit.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other) {
       if(other.gameObject.tag == "soldier")
        {
            MoveEnemy enemy = other.GetComponent<MoveEnemy>();
            enemy.HealthBarParent.SetActive(true);
            if(enemy.CurrentHealth() <=0)
            {
                
                listEnemyShootIce.Remove(other.gameObject);
            }
        }

        // As with soldier, the health bar is shown while inside, and a target at zero or less
        // health is removed so Update stops handling it.
        if(other.gameObject.tag == "soldiermap2")
        {
            SoldierParentMap2 enemy = other.GetComponent<SoldierParentMap2>();
            enemy.HealthBarParent.SetActive(true);
            if(enemy.CurrentHealth() <=0)
            {
                
                listEnemyShootIce.Remove(other.gameObject);
            }
        }

        // The vehicle types get no health-bar change here; Update turns their bars on.
        if(other.gameObject.tag == "EnemyJeep")
        {
            JeepMoveWayPoint controll = other.GetComponent<JeepMoveWayPoint>();
            if(controll.CurrentHealth() <=0)
            {
                listEnemyShootIce.Remove(other.gameObject);
            }
        }
        if(other.gameObject.tag == "tankm")
        {
            JeepMoveWayPoint controll = other.GetComponent<JeepMoveWayPoint>();
            if(controll.CurrentHealth() <=0)
            {
                listEnemyShootIce.Remove(other.gameObject);
            }
        }

        if(other.gameObject.tag == "cyberman")
        {
            JeepMoveWayPoint controll = other.GetComponent<JeepMoveWayPoint>();
            if(controll.CurrentHealth() <=0)
            {
                listEnemyShootIce.Remove(other.gameObject);
            }
        }

         if(other.gameObject.tag == "moto")
        {
           MotoParent controll = other.GetComponent<MotoParent>();
           if(controll.CurrentHealth() <=0)
            {
                listEnemyShootIce.Remove(other.gameObject);
            }
        }

         // The soldier2 case matches the other soldier cases: show the health bar, and remove the
         // target once its health is zero or below.
         if(other.gameObject.tag == "soldier2")
        {
            Soldier2Parent enemy = other.GetComponent<Soldier2Parent>();
            enemy.HealthBarParent.SetActive(true);
            if(enemy.CurrentHealth() <=0)
            {
                listEnemyShootIce.Remove(other.gameObject);
            }
           
        }

        
    }
}
