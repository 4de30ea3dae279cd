/*
 * Moves one enemy soldier along a waypoint route, attacks targets handed to it by other scripts,
 * takes damage and slowing from ice triggers, heals while a doctor is near, and on death updates
 * PlayerPrefs counters. Health is not stored on its own: it is the x scale of Fill, copied into
 * currentHealth once per Update. Update runs a fixed order: heal, fire-block timer, health sync,
 * speed from VirtualBoomBice, movement, firing, end-of-combat reset, death check, and the doctor
 * check. The flags ismove, activeMove, isFire and isDead gate those steps and are changed by both
 * the trigger callbacks and the firing code.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SoldierParentMap2 : MonoBehaviour
{
    /// <summary>
    /// The route, visited in array order. InitializationValues reads wayPoints[0], so the array
    /// needs at least one element.
    /// </summary>
    public Transform[] wayPoints;
    /// <summary>
    /// The waypoint being walked to; after each arrival it is set to wayPoints[currentIndex].
    /// </summary>
    private Transform currentWayPoint;

    /// <summary>
    /// Overwritten every frame by CheckSpeed (0, 0.7 or 0.9), so an inspector value only lasts
    /// until the first Update.
    /// </summary>
    public float Speed;
    public float minDistance;
    private int currentIndex;

    /// <summary>
    /// While true, MoveToward is skipped but the arrival test still runs. It is set at the route's
    /// end and on death, and cleared when combat ends.
    /// </summary>
    public bool ismove;
    /// <summary>
    /// While true, SoldierMoveWayPoint is skipped entirely, arrival test included.
    /// </summary>
    public bool activeMove;
    /// <summary>
    /// True while inside a trigger with one of the ice tags. It makes CheckSpeed slow the soldier
    /// and apply damageIce every frame.
    /// </summary>
    private bool isShotIce;

    /// <summary>
    /// DeleteSoldier runs only while this is false; the code here only ever assigns false.
    /// </summary>
    public bool isDead;
    /// <summary>
    /// Firing runs only while this is false. Update sets it true once both target lists are empty,
    /// and nothing in this class sets it back.
    /// </summary>
    public bool isFire;

    /// <summary>
    /// Only element 0 of each target list is attacked. Entries come from SetAttack and
    /// SetAttackHero and leave through the trigger callbacks, FireHero or CancelAttack.
    /// </summary>
    private List<GameObject> listDesant;
    private List<GameObject> listHero;
    private List<GameObject> _listDoctor;


    public GameObject HealthBarParent;
    /// <summary>
    /// Fill's localScale.x is the health value: 1 is full, because IncreasedHealth stops at or
    /// above 1.
    /// </summary>
    public GameObject Fill;
    public GameObject Soldier;


    private Animator anim_soldier;

    /// <summary>
    /// Copy of Fill.localScale.x taken by SetCurrentHealth near the top of Update.
    /// </summary>
    public float currentHealth;
    /// <summary>
    /// Damage per Update frame, not scaled by deltaTime, so damage per second depends on frame
    /// rate.
    /// </summary>
    private float damageDesant;
    private float damageHero;

    private float angleWithDesant;
    private float damageFire;
    /// <summary>
    /// Ice damage per frame to this soldier's own Fill. From a full 1.0 it takes about 1429 frames,
    /// roughly 24 s at 60 fps, to drain.
    /// </summary>
    private float damageIce;

    private Vector3 dirToDesant;
    public GameObject Healing;

    public GameObject Ice_Block;
    public GameObject Fire_Block;
    public GameObject virtualBoomBice;

    /// <summary>
    /// Component on virtualBoomBice; while its ismove is true this soldier is frozen.
    /// </summary>
    VirtualBoomBice bb;

    /// <summary>
    /// Replaced in InitializationValues by every AudioSource on this object. Index 0 plays on death
    /// and index 1 while firing, so at least two sources are needed.
    /// </summary>
    public AudioSource[] audio_dead;
    public AudioClip dead;

    int gold; 
    int numberSoldier;
    /// <summary>
    /// Last walking facing chosen by ChangeDirection: 0 none, 1 right, 2 left, 3 up, 4 down. It is
    /// restored whenever a fight ends.
    /// </summary>
    int saveanim = 0;
    /// <summary>
    /// Counts Update frames spent at zero health. Only the frame where it equals 1 changes
    /// PlayerPrefs, so the reward is paid once.
    /// </summary>
    int dieukiengiamquan;
    /// <summary>
    /// Heal added to Fill per frame while _increasedHealth is true. Going from 0.5 to 1 takes 1000
    /// frames.
    /// </summary>
    public float _tangmau;
    public bool _increasedHealth;
   


    void Start()
    {
        InitializationValues();
    }

    /// <summary>
    /// Called once from Start. It needs wayPoints, HealthBarParent, Soldier and virtualBoomBice
    /// assigned, or the lookups here throw.
    /// </summary>
    private void InitializationValues()
    {
        dieukiengiamquan = 0;
        currentWayPoint = wayPoints[0];
        currentIndex = 0;
        minDistance = 0.01f;
        listDesant = new List<GameObject>();
        listHero = new List<GameObject>();
        _listDoctor = new List<GameObject>();

        HealthBarParent.SetActive(false);


        anim_soldier = Soldier.GetComponent<Animator>();
        damageDesant = 0.0008f;
        damageHero = 0.0007f;
        _tangmau = 0.0005f;

        // Creates the "number" key with 0 when it is absent, so later reads in DeleteSoldier find
        // a stored value.
        if (PlayerPrefs.HasKey("number"))
        {
            numberSoldier = PlayerPrefs.GetInt("number");
        }
        else
        {
            numberSoldier = 0;
            PlayerPrefs.SetInt("number", numberSoldier);
        }

        damageIce = 0.0007f;
        bb = virtualBoomBice.GetComponent<VirtualBoomBice>();
        audio_dead = gameObject.GetComponents<AudioSource>();

        // When "gold" is absent, gold stays 0 and DeleteSoldier also skips the reward.
        if (PlayerPrefs.HasKey("gold"))
        {
            gold = PlayerPrefs.GetInt("gold");
        }
        else
        {
            print("ko ton tai");
        }
    }

    private void MoveToward()
    {
        var movement = currentWayPoint.transform.position - gameObject.transform.position;
        movement.z = 0;
        // z is cleared before normalizing so depth does not shorten the step in the plane. It is
        // cleared again after, so the soldier never drifts in z. Each frame it moves Speed ×
        // deltaTime toward the waypoint, and no further than the waypoint itself.
        movement = movement.normalized * Mathf.Clamp(Time.deltaTime * Speed, 0, movement.magnitude);
        movement.z = 0;
        transform.position += movement;
    }

    /// <summary>
    /// Steps toward the current waypoint and advances the index when within minDistance.
    /// </summary>
    private void SoldierMoveWayPoint()
    {
        if (!ismove)
        {
            MoveToward();
        }

        // The arrival test also runs while movement is stopped. minDistance is reset to 0.01 in
        // InitializationValues; MoveToward never steps past the waypoint, so it still lands inside.
        if (Vector3.Distance(currentWayPoint.transform.position, transform.position) < minDistance)
        {
            // Called before the increment, so the facing is chosen for the leg from the waypoint
            // just reached to the next one.
            ChangeDirection();
            currentIndex++;
            // Past the last waypoint the index wraps to 0 and ismove stops the stepping.
            // currentWayPoint then points back at wayPoints[0].
            if (currentIndex > wayPoints.Length - 1)
            {
                currentIndex = 0;
                ismove = true;
            }
            currentWayPoint = wayPoints[currentIndex];
        }
    }

    /// <summary>
    /// Picks the dominant axis of the next leg. Example: from (0,0) to (3,-1), |3| &gt; |-1| and 3
    /// &gt; 0, so it faces right and saveanim becomes 1. Equal spans take the vertical branch. At
    /// the last index nothing changes.
    /// </summary>
    private void ChangeDirection()
    {
        if (currentIndex < wayPoints.Length - 1)
        {
            Vector3 pos = wayPoints[currentIndex].position;
            Vector3 nextPos = wayPoints[currentIndex + 1].position;
            if (Mathf.Abs(nextPos.x - pos.x) > Mathf.Abs(nextPos.y - pos.y))
            {
                if (nextPos.x > pos.x)
                {
                    SetAnimSoldierRight();
                    saveanim = 1;
                }
                else
                {
                    SetAnimSoldierLeft();
                    saveanim = 2;
                }
            }
            else
            {
                if (nextPos.y > pos.y)
                {
                    SetAnimSoldierUp();
                    saveanim = 3;
                }
                else
                {
                    SetAnimSoldierDown();
                    saveanim = 4;
                }
            }
        }
    }

    /// <summary>
    /// The angle is Atan2 of soldier minus target, in degrees. Angles with |angle| &gt; 90 mean the
    /// target is to the right, so fire right; angles between -90 and 90 mean fire left. Exactly 0,
    /// ±90 and 180 match no branch and leave the animator unchanged.
    /// </summary>
    public void SetAnimFollowAngle(float angle)
    {
        if (angle > 90 && angle < 180)
        {
            SetAnimSoldierFireRight();
        }

        if (angle < 90 && angle > 0)
        {
            SetAnimSoldierFireLeft();
        }
        if (angle < -90 && angle > -180)
        {
            SetAnimSoldierFireRight();
        }
        if (angle < 0 && angle > -90)
        {
            SetAnimSoldierFireLeft();
        }
    }

    /// <summary>
    /// Maps index values 1 to 11 to a walking facing; any other value leaves the animator as it is.
    /// </summary>
    void SetAnimFollowIndex(int index)
    {
        if (index == 1)
        {
            SetAnimSoldierDown();
        }
        if (index == 2)
        {
            SetAnimSoldierRight();
        }
        if (index == 3)
        {
            SetAnimSoldierDown();
        }
        if (index == 4)
        {
            SetAnimSoldierLeft();
        }
        if (index == 5)
        {
            SetAnimSoldierLeft();
        }
        if (index == 6)
        {
            SetAnimSoldierDown();
        }
        if (index == 7)
        {
            SetAnimSoldierDown();
        }
        if (index == 8)
        {
            SetAnimSoldierRight();
        }
        if (index == 9)
        {
            SetAnimSoldierRight();
        }
        if (index == 10)
        {
            SetAnimSoldierRight();
        }
        if (index == 11)
        {
            SetAnimSoldierRight();
        }
    }

    void Update()
    {
        if (_increasedHealth)
        {
            IncreasedHealth(_tangmau);
        }

        // Starts a new 4.5 s coroutine on every frame the block is active, so the block hides 4.5
        // s after the first such frame.
        if (Fire_Block.activeInHierarchy)
        {
            StartCoroutine(DisiableFireBlock());
        }

        // Syncs health before movement and firing. Ice damage applied later in CheckSpeed shows up
        // in currentHealth one frame later.
        SetCurrentHealth();

        CheckSpeed(bb);

        if (!activeMove)
        {
            SoldierMoveWayPoint();
        }

        // Both methods run in the same frame, so a Desant and a hero can each take a hit per
        // frame.
        if (!isFire)
        {
            FireDesant();
            FireHero();
        }

        // When the last target is gone, firing stops (isFire = true), movement resumes, and the
        // saved walk facing is restored, once, so a soldier stopped at its route's end stays there.
        if (listHero.Count <= 0 && listDesant.Count <= 0 && !isFire)
        {
            isFire = true;
            activeMove = false;
            ismove = false;
            if (saveanim == 1)
            {
                SetAnimSoldierRight();
            }
            if (saveanim == 2)
            {
                SetAnimSoldierLeft();
            }
            if (saveanim == 3)
            {
                SetAnimSoldierUp();
            }
            if (saveanim == 4)
            {
                SetAnimSoldierDown();
            }
        }

        // Runs every frame; DeleteSoldier checks health itself.
        if (!isDead)
        {
            DeleteSoldier();
        }

        StopBloodHealth();

    }

    /// <summary>
    /// Checks only the first registered doctor. Healing stops when that doctor's health is at or
    /// below 0.
    /// </summary>
    void StopBloodHealth()
    {
        if (_listDoctor.Count > 0)
        {
            GameObject doctor = _listDoctor[0].gameObject;
            if (doctor != null && doctor.gameObject.tag == "doctor")
            {
                DoctorEnemy doctorEnemy = doctor.GetComponent<DoctorEnemy>();
                if (doctorEnemy.CurrentHealth() <= 0)
                {
                    Healing.SetActive(false);
                    _increasedHealth = false;
                }
            }
        }


    }

    /// <summary>
    /// Adds health to Fill's x scale until it reaches 1, then turns healing off. The last step can
    /// overshoot: 0.9998 + 0.0005 gives 1.0003.
    /// </summary>
    public void IncreasedHealth(float health)
    {

        if (Fill.transform.localScale.x >= 1)
        {
            health = 0;
            _increasedHealth = false;
            Healing.SetActive(false);

        }
        else
        {
            Fill.transform.localScale += new Vector3(health, 0, 0);
            Healing.SetActive(true);

        }

    }


    IEnumerator DisiableFireBlock()
    {
        yield return new WaitForSeconds(4.5f);
        Fire_Block.SetActive(false);
    }

    /// <summary>
    /// Freezing takes priority over ice. When frozen, speed is 0 and no ice damage is applied. In
    /// ice, speed is 0.7 with damageIce every frame. Otherwise speed is 0.9.
    /// </summary>
    void CheckSpeed(VirtualBoomBice bb)
    {
        if (bb.ismove)
        {
            Ice_Block.SetActive(true);
            Speed = 0;
        }
        else
        {
            Ice_Block.SetActive(false);
            if (isShotIce)
            {
                Speed = 0.7f;
                DecreaseHealth(damageIce);
            }
            else
            {
                Speed = 0.9f;
            }
        }
    }

    /// <summary>
    /// Attacks only listDesant[0]. The target is not removed here even at zero health;
    /// OnTriggerStay2D and OnTriggerExit2D remove it.
    /// </summary>
    void FireDesant()
    {
        if (listDesant.Count > 0)
        {
            GameObject desant = listDesant[0].gameObject;
            if (desant.gameObject != null && desant.gameObject.tag == "Desant")
            {
                // Started only when not already playing, so the firing sound is not restarted
                // every frame.
                if (!audio_dead[1].isPlaying)
                {
                    audio_dead[1].PlayScheduled(2f);

                }
                // Example: soldier at (0,0), target at (2,1). dir is (-2,-1) and Atan2 gives about
                // -153°, which lies in (-180,-90), so SetAnimFollowAngle picks fire right.
                dirToDesant = gameObject.transform.position - desant.transform.position;
                angleWithDesant = Mathf.Atan2(dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;

                DesantParent4 desantparent = desant.GetComponent<DesantParent4>();
                SetAnimFollowAngle(angleWithDesant);

               
                if (desantparent.CurrentHealth() > 0)
                {
                    desantparent.DecreasedHealth(damageDesant); 
                }

            }

        }
    }

    /// <summary>
    /// Same aiming as FireDesant, but it also shows the hero's health bar and removes a dead hero
    /// itself.
    /// </summary>
    void FireHero()
    {
        if (listHero.Count > 0)
        {
            GameObject hero = listHero[0].gameObject;
            if (hero.gameObject != null && hero.gameObject.tag == "herodesant")
            {
                if (!audio_dead[1].isPlaying)
                {
                    audio_dead[1].PlayScheduled(2f);

                }
                dirToDesant = gameObject.transform.position - hero.transform.position;
                angleWithDesant = Mathf.Atan2(dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;

                HeroDesantParent heroparent = hero.GetComponent<HeroDesantParent>();
                SetAnimFollowAngle(angleWithDesant);
                if (heroparent.CurrentHealth() > 0)
                {
                    heroparent.HealthBarParent.SetActive(true);
                    heroparent.DecreasedHealBarHero(damageHero); 
                }
                else
                {
                    // A dead hero ends this soldier's stop: movement resumes, and the hero's
                    // isFire and isDead are set so it leaves combat.
                    ismove = false;
                    activeMove = false;
                    isDead = false;
                    heroparent.isFire = true;
                    heroparent.isDead = false;
                    heroparent.HealthBarParent.SetActive(false);
                    listHero.Remove(hero);

                }

            }

        }
    }

    void SetCurrentPos()
    {
    }

    /// <summary>
    /// Runs every frame while health is at or below 0. The counter guard keeps the PlayerPrefs
    /// changes to the first such frame.
    /// </summary>
    public void DeleteSoldier()
    {
        if (currentHealth <= 0)
        {
            dieukiengiamquan++;
            if (dieukiengiamquan == 1)
            {
                // Example: "number" 5 becomes 4, and "gold" 100 becomes 107 only if that key
                // already exists.
                numberSoldier = PlayerPrefs.GetInt("number");
                numberSoldier = numberSoldier - 1;
                PlayerPrefs.SetInt("number", numberSoldier);
                print(numberSoldier);

                if (PlayerPrefs.HasKey("gold"))
                {
                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold + 7;
                    PlayerPrefs.SetInt("gold", gold);
                }  
            }

            // Everything from here repeats each frame until the object is destroyed 1.1 s after
            // the Destroy call.
            SetAnimSoldierDead();
            if (!audio_dead[0].isPlaying)
            {
                audio_dead[0].PlayScheduled(2f);

            }
            Fire_Block.SetActive(false);
            ismove = true;
            activeMove = true;
            // Zeroing damage stops this soldier hurting targets during the death delay.
            damageDesant = 0;
            damageHero = 0;
            HealthBarParent.SetActive(false);
            Destroy(gameObject, 1.1f);
        }
    }

    /// <summary>
    /// Subtracts damage from Fill's x scale using the health from the last sync, so the scale can
    /// briefly go negative. Example: 0.0003 - 0.0007 gives -0.0004. The next call then sets the
    /// whole scale, y and z included, to zero.
    /// </summary>
    public void DecreaseHealth(float damage)
    {
        if (currentHealth > 0)
        {
            Fill.transform.localScale -= new Vector3(damage, 0, 0);
        }
        else
        {
            Fill.transform.localScale = new Vector3(0, 0, 0);
        }
    }

    private void SetCurrentHealth()
    {
        currentHealth = Fill.transform.localScale.x;
    }

    public float CurrentHealth()
    {
        return currentHealth;
    }

    /// <summary>
    /// Each SetAnim method sets exactly one of the seven animator bools true and the rest false, so
    /// the controller sees one state at a time.
    /// </summary>
    private void SetAnimSoldierDown()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", true);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }

    private void SetAnimSoldierUp()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", true);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);

    }

    private void SetAnimSoldierLeft()
    {
        anim_soldier.SetBool("soldierleft", true);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);

    }

    private void SetAnimSoldierRight()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", true);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);

    }

    public void SetAnimSoldierDead()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", true);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);

    }

    private void SetAnimSoldierFireLeft()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", true);
        anim_soldier.SetBool("soldierfireright", false);

    }

    private void SetAnimSoldierFireRight()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", true);

    }

    /// <summary>
    /// Appends without a duplicate check. List.Remove drops one occurrence, so an object added
    /// twice needs two removals.
    /// </summary>
    public void SetAttack(DesantParent4 player)
    {
        listDesant.Add(player.gameObject);
    }

    public void SetAttackHero(HeroDesantParent hero)
    {
        listHero.Add(hero.gameObject);
    }


    
    /// <summary>
    /// After 0.85 s, shows the fire block and the health bar.
    /// </summary>
    IEnumerator VisiableFireblock()
    {

        yield return new WaitForSeconds(.85f);
        Fire_Block.SetActive(true);
        HealthBarParent.SetActive(true);

    }

    /// <summary>
    /// Tag matching is exact and case-sensitive, so the mixed "ShotIce" and "shootice" spellings
    /// must match the scene's tags as written.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ShotIce1")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce2")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce3")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce4")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce5")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce6")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "shootice7")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "shootice8")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce9")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }

        if (other.gameObject.tag == "ShotIce10")
        {
            HealthBarParent.SetActive(true);
            isShotIce = true;
        }


    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Desant")
        {
            listDesant.Remove(other.gameObject);
        }

        // A hero leaving the trigger resumes movement and restores the saved walking facing.
        if (other.gameObject.tag == "herodesant")
        {
            ismove = false;
            activeMove = false;
            listHero.Remove(other.gameObject);
            if (saveanim == 1)
            {
                SetAnimSoldierRight();
            }
            if (saveanim == 2)
            {
                SetAnimSoldierLeft();
            }
            if (saveanim == 3)
            {
                SetAnimSoldierUp();
            }
            if (saveanim == 4)
            {
                SetAnimSoldierDown();
            }
        }

        // Hides the healing effect but leaves _increasedHealth as it is. While it stays true,
        // Update's IncreasedHealth call shows the effect again.
        if (other.gameObject.tag == "doctor")
        {
            Healing.SetActive(false);
            _listDoctor.Remove(other.gameObject);
        }


        // Leaving any ice trigger clears isShotIce, even if the soldier is still inside another
        // one.
        if (other.gameObject.tag == "ShotIce1")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce2")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce3")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce4")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce5")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce6")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "shootice7")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "shootice8")
        {
            isShotIce = false;
        }
        if (other.gameObject.tag == "ShotIce9")
        {
            isShotIce = false;
        }

        if (other.gameObject.tag == "ShotIce10")
        {
            isShotIce = false;
        }

    }

    /// <summary>
    /// Dead targets are removed on contact so this soldier stops firing at them.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "herodesant")
        {
            // Assumes the tagged object carries HeroDesantParent. DesantParent4 and DoctorEnemy
            // are assumed the same way below.
            HeroDesantParent hero = other.GetComponent<HeroDesantParent>();
            if (hero.CurrentHealth() <= 0)
            {
                listHero.Remove(other.gameObject);
                if (saveanim == 1)
                {
                    SetAnimSoldierRight();
                }
                if (saveanim == 2)
                {
                    SetAnimSoldierLeft();
                }
                if (saveanim == 3)
                {
                    SetAnimSoldierUp();
                }
                if (saveanim == 4)
                {
                    SetAnimSoldierDown();
                }
            }
            // While this soldier is dead and touching a target, movement stays stopped and isDead
            // stays false, so DeleteSoldier keeps running.
            if (currentHealth <= 0)
            {
                ismove = true;
                activeMove = true;
                isDead = false;
            }
        }

        if (other.gameObject.tag == "Desant")
        {
            DesantParent4 desant = other.GetComponent<DesantParent4>();
            if (desant.CurrentHealth() <= 0)
            {
                listDesant.Remove(other.gameObject);
                if (saveanim == 1)
                {
                    SetAnimSoldierRight();
                }
                if (saveanim == 2)
                {
                    SetAnimSoldierLeft();
                }
                if (saveanim == 3)
                {
                    SetAnimSoldierUp();
                }
                if (saveanim == 4)
                {
                    SetAnimSoldierDown();
                }
            }
            if (currentHealth <= 0)
            {
                ismove = true;
                activeMove = true;
                isDead = false;
            }
        }


        if (other.gameObject.tag == "doctor")
        {
            // Registers each doctor once, so StopBloodHealth checks the first doctor that came in
            // contact.
            if (!_listDoctor.Contains(other.gameObject))
            {
                _listDoctor.Add(other.gameObject);
            }

            DoctorEnemy doctors = other.GetComponent<DoctorEnemy>();

            if (doctors.CurrentHealth() <= 0)
            {
                _increasedHealth = false;
                Healing.SetActive(false);
            }

        }





    }


    /// <summary>
    /// After 4 s, hides the fire block.
    /// </summary>
    IEnumerator DisiableDecreased()
    {
        yield return new WaitForSeconds(4f);
        Fire_Block.SetActive(false);

    }

    /// <summary>
    /// Clears only listDesant; listHero is kept. Movement resumes and the saved walking facing is
    /// restored.
    /// </summary>
    public void CancelAttack()
    {
        ismove = false;
        activeMove = false;
        listDesant.Clear();
        if (saveanim == 1)
        {
            SetAnimSoldierRight();
        }
        if (saveanim == 2)
        {
            SetAnimSoldierLeft();
        }
        if (saveanim == 3)
        {
            SetAnimSoldierUp();
        }
        if (saveanim == 4)
        {
            SetAnimSoldierDown();
        }
  }


}
