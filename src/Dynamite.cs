/*
 * Runs a timed explosive that damages enemies whose trigger colliders touch it. Each frame Update
 * starts a delayed explosion coroutine and a delayed self-destroy coroutine. It then lowers the
 * health of every listed enemy by one, branching on tag to reach that enemy's health component.
 * OnTriggerEnter2D fills that list, switches the Animator to its explosion state, starts the sound
 * and shortens the object's lifetime to 0.9 seconds. The counter no1lan is shared by the timer
 * path and the trigger path, so the sound can start at most once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

public class Dynamite : MonoBehaviour
{
    private Animator anim;

    /// <summary>
    /// Enemies that entered the trigger. OnTriggerEnter2D fills it and Update reads it each frame,
    /// and it is never cleared. An object that enters twice is listed twice and so takes damage
    /// twice per frame.
    /// </summary>
    private List<GameObject> list;


    private AudioSource audio_dynamite;
    /// <summary>
    /// Counts explosion events from both the 3.6 second timer and the trigger handlers. The sound
    /// only starts when the count is exactly 1, so every later event leaves the audio alone.
    /// </summary>
    private int no1lan;

    /// <summary>
    /// Animator and AudioSource are taken from this same GameObject. If either is missing, the
    /// later SetBool or isPlaying calls throw.
    /// </summary>
    void Start()
    {

        anim = gameObject.GetComponent<Animator>();
        list = new List<GameObject>();
        audio_dynamite = gameObject.GetComponent<AudioSource>();
        no1lan = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // A new pair of coroutines is started on every frame, so the first pair sets the timing.
        // The explosion state comes about 3.6 seconds after the first frame, and the destroy at
        // about 4 seconds stops all coroutines still waiting.
        StartCoroutine(ActiveDynamiteExplosive());
        StartCoroutine(DeleteDynamite());
        if (list.Count > 0)
        {
            foreach (GameObject enemy in list)
            {
                // Destroyed enemies compare equal to null through Unity's overloaded equality, so
                // they are skipped instead of causing an exception.
                if (enemy != null)
                {
                    if (enemy.gameObject.tag == "soldier")
                    {
                        MoveEnemy move = enemy.GetComponent<MoveEnemy>();
                        if (move.CurrentHealth() > 0)
                        {
                            move.HealthBarParent.SetActive(true);
                            // Damage is a fixed 1.0 per frame, not scaled by Time.deltaTime. After
                            // a hit the object lives about 0.9 seconds, which at 60 frames per
                            // second is roughly 54 points per listed enemy.
                            move.DecreaseHealth(1.0f);
                        }
                        // This is checked again after the decrease, so the frame that takes health
                        // to zero also sets these flags.
                        if (move.CurrentHealth() <= 0)
                        {
                            move.ismove = true;
                            move.activeMove = true;
                            move.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "soldiermap2")
                    {
                        SoldierParentMap2 soldier = enemy.GetComponent<SoldierParentMap2>();
                        if (soldier.CurrentHealth() > 0)
                        {
                            soldier.HealthBarParent.SetActive(true);
                            soldier.DecreaseHealth(1.0f);
                        }
                        if (soldier.CurrentHealth() <= 0)
                        {
                            soldier.ismove = true;
                            soldier.activeMove = true;
                            soldier.isFire = true;
                            soldier.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "EnemyJeep")
                    {
                        JeepMoveWayPoint jeepmove = enemy.GetComponent<JeepMoveWayPoint>();
                        if (jeepmove.CurrentHealth() > 0)
                        {
                            jeepmove.HealbarParent.SetActive(true);
                            jeepmove.DecreaseHealth(1.0f);
                        }
                        else
                        {
                            // Here the flags sit in an else branch, so they are set on the frame
                            // after health reaches zero rather than the same frame.
                            jeepmove.ismove = true;
                            jeepmove.activeMove = true;
                            jeepmove.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "tankm")
                    {
                        // The tankm and cyberman tags are handled through the same
                        // JeepMoveWayPoint component as EnemyJeep.
                        JeepMoveWayPoint tankm = enemy.GetComponent<JeepMoveWayPoint>();
                        if (tankm.CurrentHealth() > 0)
                        {
                            tankm.HealbarParent.SetActive(true);
                            tankm.DecreaseHealth(1.0f);
                        }
                        else
                        {
                            tankm.ismove = true;
                            tankm.activeMove = true;
                            tankm.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "cyberman")
                    {
                        JeepMoveWayPoint cyberman = enemy.GetComponent<JeepMoveWayPoint>();
                        if (cyberman.CurrentHealth() > 0)
                        {
                            cyberman.HealbarParent.SetActive(true);
                            cyberman.DecreaseHealth(1.0f);
                        }

                        else
                        {
                            cyberman.ismove = true;
                            cyberman.activeMove = true;
                            cyberman.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "soldier2")
                    {
                        Soldier2Parent soldier2 = enemy.GetComponent<Soldier2Parent>();
                        if (soldier2.CurrentHealth() > 0)
                        {
                            soldier2.HealthBarParent.SetActive(true);
                            soldier2.DecreasedHealth(1.0f);
                        }
                        else
                        {
                            soldier2.ismove = true;
                            soldier2.activeMove = true;
                            soldier2.isFire = true;
                            soldier2.isDead = false;
                        }
                    }
                    if (enemy.gameObject.tag == "moto")
                    {
                        MotoParent moto = enemy.GetComponent<MotoParent>();
                        if (moto.CurrentHealth() > 0)
                        {
                            moto.HealthBarParent.SetActive(true);
                            moto.DecreasedHealth(1.0f);
                        }
                        else
                        {
                            moto.ismove = true;
                            moto.activeMove = true;
                            moto.isDead = false;
                        }
                    }
                    // Tank and doctor only lose health here. No flags change when their health
                    // runs out, and the doctor's health bar is not switched on.
                    if (enemy.gameObject.tag == "tank")
                    {
                        TankControll tankControll = enemy.GetComponent<TankControll>();
                        if (tankControll.CurrentHealth() > 0)
                        {
                            tankControll.HealthBarParent.SetActive(true);
                            tankControll.DecreasedHealth(1.0f);
                        }
                    }
                    if (enemy.gameObject.tag == "doctor")
                    {
                        DoctorEnemy doctor = enemy.GetComponent<DoctorEnemy>();
                        if (doctor.CurrentHealth() > 0)
                        {
                            doctor.DecreasedHealth(1.0f);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Default lifetime: destroys the whole GameObject 4 seconds after the coroutine starts, unless
    /// an earlier destroy or a deactivation stops it first.
    /// </summary>
    IEnumerator DeleteDynamite()
    {
        yield return new WaitForSeconds(4.0f);
        Destroy(gameObject);
    }
    /// <summary>
    /// Plays the sound only on the first counted event and only if it is not already playing, then
    /// forces the explosion animation. Because Update starts one of these every frame, this runs
    /// about once per frame from 3.6 seconds until the object is destroyed.
    /// </summary>
    IEnumerator ActiveDynamiteExplosive()
    {
        yield return new WaitForSeconds(3.6f);
        ++no1lan;
        if (no1lan == 1 && !audio_dynamite.isPlaying)
        {
            audio_dynamite.Play();
        }
        SetAnimExplosive();
    }
    /// <summary>
    /// After 1.5 seconds, leaves only isDynamiteIsdle true, which switches the Animator to the idle
    /// state.
    /// </summary>
    IEnumerator SetAnim()
    {
        yield return new WaitForSeconds(1.5f);
        anim.SetBool("isDynamite", false);
        anim.SetBool("isDynamiteIsdle", true);
        anim.SetBool("isExplosive", false);
    }
    /// <summary>
    /// Each tag has its own if, so an object is handled by whichever tag it carries. For every tag
    /// except enemy, the explosion starts at once and the object is destroyed 0.9 seconds later.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        // The enemy tag takes a different path: no counter and no sound, and the object is
        // deactivated after 1.2 seconds instead of being destroyed. Update has no branch for this
        // tag, so these entries take no damage.
        if(other.gameObject.tag == "enemy")
        {
            SetAnimExplosive();
            StartCoroutine(HideDynamite());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            // Each further hit starts another 0.9 second destroy, and the earliest one to finish
            // removes the object.
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "tankm")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "cyberman")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldier")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldiermap2")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldier2")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "moto")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if (other.gameObject.tag == "tank")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
        if(other.gameObject.tag == "doctor")
        {
            ++no1lan;
            if (no1lan == 1 && !audio_dynamite.isPlaying)
            {
                audio_dynamite.Play();
            }
            SetAnimExplosive();
            StartCoroutine(DeleteDynamite2());
            list.Add(other.gameObject);
        }
    }
    /// <summary>
    /// Removes the object 0.9 seconds after a hit. Until then, Update keeps damaging every listed
    /// enemy each frame.
    /// </summary>
    IEnumerator DeleteDynamite2()
    {
        yield return new WaitForSeconds(0.9f);
        Destroy(gameObject);
    }
    /// <summary>
    /// In this method and in SetAnim exactly one of the three Animator bools is left true;
    /// SetAnimFalse clears all three.
    /// </summary>
    void SetAnimExplosive()
    {
        anim.SetBool("isDynamite", false);
        anim.SetBool("isDynamiteIsdle", false);
        anim.SetBool("isExplosive", true);
    }
    void SetAnimFalse()
    {
        anim.SetBool("isDynamite", false);
        anim.SetBool("isDynamiteIsdle", false);
        anim.SetBool("isExplosive", false);
    }
    /// <summary>
    /// Deactivating the GameObject stops its Update, its trigger callbacks and its running
    /// coroutines. The pending 4 second destroy therefore never runs.
    /// </summary>
    IEnumerator HideDynamite()
    {
        yield return new WaitForSeconds(1.2f);
        gameObject.SetActive(false);
    }
}
