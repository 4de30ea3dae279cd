/*
 * Drives one selectable hero unit in a 2D Unity scene. A tap on its collider toggles a selection
 * state, and a later press on one of the listed tagged objects sends it walking toward the press
 * point. Enemies that stay inside its trigger collider are queued, up to three, in
 * listEnemyofHero, and the first one queued takes damage every frame. Update runs a fixed order
 * each frame: read input, step movement, reset to idle when the queue empties, refresh
 * currentHealth from the health bar's x scale, fire, and start the death sequence. The flags
 * isFire and isDead read inverted: isFire false means the hero is shooting, and isDead false means
 * it has died.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class HeroDesantParent : MonoBehaviour
{

    public float Speed;
    Vector3 worldPoint;
    /// <summary>
    /// True while the hero is alive. OnTriggerStay2D sets it false once CurrentHealth reaches zero,
    /// and Update then runs DeleteHero on every frame it stays false.
    /// </summary>
    public bool isDead;
    bool ismove, ismove2;
    bool heromove;
    public GameObject hero_other, hero_desant;
    /// <summary>
    /// Animator on the hero_desant object, not on this one. Every SetAnimHero method writes to it,
    /// so hero_desant must be assigned before Start runs.
    /// </summary>
    Animator _anim_hero;
    /// <summary>
    /// Engaged enemies, at most three and without duplicates. Only index 0 is shot at. Entries
    /// leave when they die or leave the trigger, and the list is emptied when the hero dies.
    /// </summary>
    public List<GameObject> listEnemyofHero;
    /// <summary>
    /// Every AudioSource on this object, in GetComponents order. Only index 1 is played, as the
    /// shot sound, so firing needs at least two sources on the object.
    /// </summary>
    AudioSource[] _audio;
    Vector3 dirFromEnemy;
    float angleWithEnemy;
    /// <summary>
    /// Damage dealt per frame to the enemy at the head of the queue. damageSoldier also serves
    /// soldiermap2 and moto targets. currentHealth is not stored on its own: SetCurrentHealth
    /// copies it from the health bar's x scale every frame.
    /// </summary>
    public float damageSoldier, currentHealth, damageJeep;
    public float damageTank, damageDoctor, damageTankm, damageCyberman;
    /// <summary>
    /// False while the hero is shooting. Trigger contact sets it false, and it turns true again
    /// when the queue empties, when the hero dies, or after the death delay.
    /// </summary>
    public bool isFire;
    /// <summary>
    /// Its localScale.x is the hero's health. DecreasedHealBarHero shrinks it, and SetCurrentHealth
    /// reads it back.
    /// </summary>
    public GameObject HealthBarHero;
    public GameObject HeadStone, HealthBarParent;
    public GameObject FillHealthBar;
    /// <summary>
    /// Target of the last press or release, with z forced to 0. Movement heads here and stops on
    /// exact equality with it.
    /// </summary>
    Vector3 worldPoint2;
    /// <summary>
    /// While true, Update turns the hero toward worldPoint2 and steps it there. It is cleared on
    /// arrival, on a press that hits no valid target, on death and by ClickImageHeroEndale.
    /// </summary>
    public bool movePlayer;
    /// <summary>
    /// Last walking direction: 0 before any move, 1 for right and 2 for left. SaveAnim and the
    /// arrival check use it to pick the matching idle pose.
    /// </summary>
    int saveanim;
    /// <summary>
    /// Selection counter for taps on the hero. It is 1 while selected, goes back to 0 on the second
    /// tap, and a press moves the hero only while it is 1, except for the mot tag.
    /// </summary>
    int clickHero;
    /// <summary>
    /// Shown while the hero is selected and hidden on deselect or death.
    /// </summary>
    public GameObject VirtualLandHero;
    public GameObject Hero_Other;
    public Button Button_Hero_Enable;
    // Use this for initialization
    void Start()
    {
        // Everything the frame loop needs, such as the list, the Animator and the audio array, is
        // set up here before the first Update.
        InitializationValues();
    }
    void ClearListHero()
    {
        listEnemyofHero.Clear();
    }
    void InitializationValues()
    {
        // The order of the array follows the component order on the object, and index 1 is the one
        // used when firing.
        _audio = GetComponents<AudioSource>();
        listEnemyofHero = new List<GameObject>();
        _anim_hero = hero_desant.GetComponent<Animator>();
        heromove = true;
        // Marks the hero as alive. Leaving this false would make the first Update start the death
        // sequence.
        isDead = true;
        // The headstone is parked on the hero's start position. DestroyHero later moves it to the
        // place of death.
        if (HeadStone != null)
        {
            HeadStone.transform.position = transform.position;
        }
        // Starts in the idle-left pose. saveanim stays 0 until the first move.
        SetAnimHeroNormal();
        clickHero = 0;
    }
    // Update is called once per frame
    void Update()
    {
       
        // A release on the hero's own collider counts as a selection tap. The first tap shows the
        // selection objects, and the second hides them and resets the counter.
        if (Input.GetMouseButtonUp(0))
        {
            //получаем основание луча 
            Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z is forced to 0 so the target lies on the 2D plane. MoveTowards also drives z
            // toward 0, which lets the exact-equality arrival check succeed.
            worldPoint2 = tapPoint;
            worldPoint2.z = 0f;
            // A raycast with a zero direction returns the collider lying under the point itself.
            RaycastHit2D hit = Physics2D.Raycast(tapPoint, Vector2.zero);
            if (hit.collider != null && hit.transform.tag == "herodesant")
            {
                Hero_Other.SetActive(true);
                VirtualLandHero.SetActive(true);
                clickHero++;
            }
            // The check sits outside the tag test, but clickHero only changes on a hero hit, so
            // the reset happens right on the second tap.
            if (clickHero == 2)
            {
                Hero_Other.SetActive(false);
                VirtualLandHero.SetActive(false);
                clickHero = 0;
            }

        }

        // A press picks the walk target. worldPoint2 is written before the tag test, so even a
        // press that doesn't move the hero changes the stored target.
        if (Input.GetMouseButtonDown(0))
        {
            //получаем основание луча 
            Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            worldPoint2 = tapPoint;
            worldPoint2.z = 0f;
            RaycastHit2D hit = Physics2D.Raycast(tapPoint, Vector2.zero);
            // && binds tighter than ||, so each tag test is its own clause, and each clause checks
            // collider first, which short-circuits a miss before hit.transform is read. Every
            // clause except the mot one also requires clickHero to be 1.
            if (hit.collider != null && hit.transform.tag == "mot"||   
                hit.collider != null && hit.transform.tag =="minigun1"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="minigun2"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="minigun3"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="minigun4"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="minigun5"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="minigun6"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="minigun7"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="minigun8"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="minigun9"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="minigun10"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="firegun1"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="firegun2"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="firegun3"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="firegun4"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="firegun5"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="firegun6"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="firegun7"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="firegun8"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="firegun9"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="firegun10"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="ShotIce1"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="ShotIce2"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="ShotIce3"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="ShotIce4"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="ShotIce5"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="ShotIce6"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="shootice7"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="shootice8"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="ShotIce9"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="ShotIce10"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="Desant"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="soldier"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="soldier2"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="moto"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="EnemyJeep"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="tank"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="doctor"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="rocketgun1"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="rocketgun2"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="rocketgun3"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="rocketgun4"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="rocketgun5"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="rocketgun6"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="rocketgun7"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="rocketgun8"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="rocketgun9"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="rocketgun10"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="lasergun1"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="lasergun2" && clickHero == 1|| hit.collider != null && hit.transform.tag =="lasergun3" && clickHero == 1
                || hit.collider != null && hit.transform.tag =="lasergun4"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="lasergun5"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="lasergun6"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="lasergun7"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="lasergun8"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="lasergun9"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="lasergun10"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="dynamite2"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="tankm"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="ship"&& clickHero == 1
                || hit.collider != null && hit.transform.tag =="cyberman"&& clickHero == 1|| hit.collider != null && hit.transform.tag =="airship"&& clickHero == 1
                || hit.collider != null && hit.transform.tag == "dron"&& clickHero == 1
                )
            {
                movePlayer = true;
            }
            else
            {
                // A press anywhere else halts the walk and settles into the idle pose that faces
                // the last walking direction.
                movePlayer = false;
                SaveAnim();
            }
        }

        // The step is a fixed 0.05 world units per frame. For example, a target 1 unit away is
        // reached after 20 frames.
        if (movePlayer)
        {
            ChangeDirection();
            transform.position = Vector3.MoveTowards(transform.position, worldPoint2, 0.05f);
        }
        // MoveTowards returns the target exactly once it is within one step, so this equality does
        // fire. The idle pose then follows the direction used for the walk.
        if (transform.position == worldPoint2 && saveanim == 1)
        {
            SetAnimHeroNormalRight();
            movePlayer = false;
        }
        else if (transform.position == worldPoint2 && saveanim == 2)
        {
            SetAnimHeroNormal();
            movePlayer = false;
        }
        // The idle reset runs once per empty spell: setting isFire to true keeps this branch and
        // FireEnemy from running again until new trigger contact clears it.
        if (listEnemyofHero.Count <= 0 && !isFire)
        {
            SetAnimHeroNormal();
            isFire = true;
        }
        // Health has to be refreshed before the death check below, because OnTriggerStay2D judges
        // death by CurrentHealth.
        SetCurrentHealth();
        if (!isFire)
        {
            FireEnemy();
        }
        // Runs on every frame from death until DestroyHero deactivates the object.
        if (!isDead)
        {
            DeleteHero();
        }
    }
    /// <summary>
    /// Chooses the walk pose from the horizontal side of the target only while the target also
    /// differs in y. For example, with the hero at (0,0), a target at (2,3) gives right and
    /// saveanim 1, and a target at (-2,-1) gives left and saveanim 2. A target with exactly equal x
    /// or y changes neither the pose nor saveanim.
    /// </summary>
    void ChangeDirection()
    {
        if (worldPoint2.x > transform.position.x)
        {
            if (worldPoint2.y > transform.position.y)
            {
                SetAnimHeroRight();
                saveanim = 1;
            }
        }
        if (worldPoint2.x > transform.position.x)
        {
            if (worldPoint2.y < transform.position.y)
            {
                SetAnimHeroRight();
                saveanim = 1;
            }

        }
        if (worldPoint2.y > transform.position.y)
        {
            if (worldPoint2.x < transform.position.x)
            {
                SetAnimHeroLeft();
                saveanim = 2;
            }

        }
        if (worldPoint2.y < transform.position.y)
        {
            if (worldPoint2.x < transform.position.x)
            {
                SetAnimHeroLeft();
                saveanim = 2;
            }

        }
    }
    /// <summary>
    /// The collider is disabled so that no trigger callbacks add enemies or repeat the death check
    /// while the dead pose plays. The selection marker is hidden and the actual removal waits in
    /// DestroyHero.
    /// </summary>
    void DeleteHero()
    {
        clickHero = 0;
        movePlayer = false;
        GetComponent<CircleCollider2D>().enabled = false;
        VirtualLandHero.SetActive(false);
        SetAnimHeroDead();
        StartCoroutine(DestroyHero());
    }
    /// <summary>
    /// Shrinks both the health bar and its fill by the same amount on x. For example, a scale of
    /// 1.0 with damage 0.25 becomes 0.75. Without a clamp, 0.1 minus 0.25 gives -0.15, which still
    /// counts as dead. Once currentHealth is 0 or less, further hits are ignored.
    /// </summary>
    public void DecreasedHealBarHero(float damage)
    {
        if (currentHealth > 0)
        {
            HealthBarHero.transform.localScale -= new Vector3(damage, 0, 0);
            FillHealthBar.transform.localScale -= new Vector3(damage, 0, 0);
        }
    }
    /// <summary>
    /// Without a bar, currentHealth keeps its last value, or its Inspector value.
    /// </summary>
    void SetCurrentHealth()
    {
        if (HealthBarHero != null)
        {
            currentHealth = HealthBarHero.transform.localScale.x;
        }
    }
    public float CurrentHealth()
    {
        return currentHealth;
    }

    IEnumerator SetMove()
    {
        yield return new WaitForSeconds(1f);
        ismove2 = true;
    }

    /// <summary>
    /// Keyboard mapping to each pose: N idle, L walk left, R walk right, D dead, A fire left, S
    /// fire right, T idle right.
    /// </summary>
    void TestAnimHero()
    {
        if (Input.GetKey(KeyCode.N))
        {
            SetAnimHeroNormal();
        }
        if (Input.GetKey(KeyCode.L))
        {
            SetAnimHeroLeft();
        }
        if (Input.GetKey(KeyCode.R))
        {
            SetAnimHeroRight();
        }
        if (Input.GetKey(KeyCode.D))
        {
            SetAnimHeroDead();
        }
        if (Input.GetKey(KeyCode.A))
        {
            SetAnimHeroFireLeft();
        }
        if (Input.GetKey(KeyCode.S))
        {
            SetAnimHeroFireRight();
        }
        if (Input.GetKey(KeyCode.T))
        {
            SetAnimHeroNormalRight();
        }
    }
    /// <summary>
    /// Each SetAnimHero method sets exactly one of the seven Animator bools true and the other six
    /// false, so the controller always sees a single active pose.
    /// </summary>
    public void SetAnimHeroNormal()
    {
        _anim_hero.SetBool("heronormal", true);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroRight()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", true);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroLeft()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", true);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroDead()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", true);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroFireLeft()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", true);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroFireRight()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", true);
        _anim_hero.SetBool("heronormalright", false);
    }

    public void SetAnimHeroNormalRight()
    {
        _anim_hero.SetBool("heronormal", false);
        _anim_hero.SetBool("heroleft", false);
        _anim_hero.SetBool("heroright", false);
        _anim_hero.SetBool("herodead", false);
        _anim_hero.SetBool("herofireleft", false);
        _anim_hero.SetBool("herofireright", false);
        _anim_hero.SetBool("heronormalright", true);
    }

    /// <summary>
    /// Called for every collider that stays in the hero's trigger. Each tag branch queues the enemy
    /// if there is room, drops it once its health is 0 or less, and for most types starts the
    /// hero's death once the hero's own health is gone.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "soldier2")
        {
            // Set on every stay, even when the queue is full, so the hero keeps shooting at
            // whatever heads the list.
            isFire = false;
            Soldier2Parent soldier = other.GetComponent<Soldier2Parent>();
            // Contains prevents duplicates, and the hero engages at most three enemies at once. A
            // fourth one in range is ignored until a slot frees, and a dead one is not taken again.
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3 && soldier.CurrentHealth() > 0)
            {
                // Hands this hero to the soldier and sets its flags only at the moment it is
                // queued, so later stays don't repeat the hookup.
                soldier.AddHero(this);
                listEnemyofHero.Add(other.gameObject);
                soldier.ismove = true;
                soldier.activeMove = true;
                soldier.isFire = false;
                soldier.isDead = true;
            }
            // A dead soldier is dropped from the list and stays out while it is still inside the
            // trigger.
            if (soldier.CurrentHealth() <= 0)
            {
                soldier.ismove = false;
                listEnemyofHero.Remove(other.gameObject);
            }
            // The hero stops firing and dies once its own health is gone.
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
        }

       
        // Unlike soldier2, firing is switched on here only when this enemy is actually queued.
        if (other.gameObject.tag == "soldiermap2")
        {
            SoldierParentMap2 solMap2 = other.GetComponent<SoldierParentMap2>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3 && solMap2.CurrentHealth() > 0)
            {
                isFire = false;
                solMap2.SetAttackHero(this);
                listEnemyofHero.Add(other.gameObject);
                solMap2.ismove = true;
                solMap2.activeMove = true;
                solMap2.isDead = true;
                solMap2.isFire = false;

            }
            if (solMap2.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(other.gameObject);
            }
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
        }

        // The add check has no health test. A dead bike can be queued and is taken off again by
        // the removal right below within the same call.
        if (other.gameObject.tag == "moto")
        {
            MotoParent moto = other.GetComponent<MotoParent>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3)
            {
                isFire = false;
                moto.SetAttackHero(this);
                listEnemyofHero.Add(other.gameObject);
                moto.ismove = true;
                moto.activeMove = true;
            }
            if (moto.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(other.gameObject);
                // A dead bike gets its health bar hidden and its flags set here as well as in
                // FireMoto, so this runs even when the bike is not at the head of the queue.
                moto.HealthBarParent.SetActive(false);
                moto.ismove = true;
                moto.activeMove = true;
                moto.isDead = false;
            }
            // When the last queued enemy is a dead bike, the hero goes straight back to the idle
            // pose of its last walking direction.
            if (moto.CurrentHealth() <= 0 && listEnemyofHero.Count <= 0)
            {
                SaveAnim();
            }
        }

        if (other.gameObject.tag == "EnemyJeep")
        {
            isFire = false;
            // The jeep, tankm and cyberman branches all read a JeepMoveWayPoint component and
            // behave the same way.
            JeepMoveWayPoint jeep = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3)
            {
                jeep.AddHero(this);
                listEnemyofHero.Add(other.gameObject);
                jeep.ismove = true;
                jeep.activeMove = true;
                jeep.isFire = false;
            }
            if (jeep.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(other.gameObject);
            }
            // A hit that empties the hero's bar while near a jeep, tankm, tank, cyberman or soldier
            // triggers death. Bikes mark the dead hero themselves.
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
        }

        if (other.gameObject.tag == "tankm")
        {
            isFire = false;
            JeepMoveWayPoint tankmPar = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3)
            {
                tankmPar.AddHero(this);
                listEnemyofHero.Add(other.gameObject);
                tankmPar.ismove = true;
                tankmPar.activeMove = true;
                tankmPar.isFire = false;
            }
            if (tankmPar.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(other.gameObject);
            }
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
        }

        if (other.gameObject.tag == "cyberman")
        {
            isFire = false;
            JeepMoveWayPoint cybermanPar = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3)
            {
                cybermanPar.AddHero(this);
                listEnemyofHero.Add(other.gameObject);
                cybermanPar.ismove = true;
                cybermanPar.activeMove = true;
                cybermanPar.isFire = false;
            }
            if (cybermanPar.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(other.gameObject);
            }
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
        }

        // A tank is queued only while its health is positive. Its removal on death happens in
        // FireTank or on trigger exit, not here.
        if (other.gameObject.tag == "tank")
        {
            TankControll tank = other.GetComponent<TankControll>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3 && tank.CurrentHealth() > 0)
            {
                isFire = false;
                tank.AddHero(this);
                listEnemyofHero.Add(other.gameObject);
                tank.activeMove = true;
                tank.isFire = false;

            }
            if (CurrentHealth() <= 0)
            {
                isFire = true;
                isDead = false;
            }
          
        }
        // A doctor is only queued: it gets no hero reference or flags. This branch also never
        // starts the hero's death.
        if (other.gameObject.tag == "doctor")
        {
            isFire = false;
            DoctorEnemy doctor = other.GetComponent<DoctorEnemy>();
            if (!listEnemyofHero.Contains(other.gameObject) && listEnemyofHero.Count < 3)
            {
                listEnemyofHero.Add(other.gameObject);
            }
            if (doctor.CurrentHealth() <= 0 && listEnemyofHero.Contains(other.gameObject))
            {
                listEnemyofHero.Remove(other.gameObject);
            }
            
        }
    }

    /// <summary>
    /// Leaving range removes the enemy from the list. Only soldier2 also resets isFire, once no
    /// enemy is left. Other types leave the idle reset to the empty-list check in Update.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "soldier2")
        {
            listEnemyofHero.Remove(other.gameObject);
            if (listEnemyofHero.Count <= 0)
            {
                isFire = true;
            }
        }
        if (other.gameObject.tag == "soldiermap2")
        {
            listEnemyofHero.Remove(other.gameObject);

        }
        if (other.gameObject.tag == "moto")
        {
            listEnemyofHero.Remove(other.gameObject);
        }

        if (other.gameObject.tag == "EnemyJeep")
        {

            listEnemyofHero.Remove(other.gameObject);

        }

        if (other.gameObject.tag == "cyberman")
        {

            listEnemyofHero.Remove(other.gameObject);

        }

        if (other.gameObject.tag == "tankm")
        {

            listEnemyofHero.Remove(other.gameObject);

        }

        if (other.gameObject.tag == "tank")
        {
           
            listEnemyofHero.Remove(other.gameObject);

        }
        if (other.gameObject.tag == "doctor")
        {
           
            listEnemyofHero.Remove(other.gameObject);

        }
    }

    /// <summary>
    /// Only the first queued enemy is attacked. All eight Fire methods are called, but each one
    /// acts only on its own tag, so exactly one of them does anything for a given enemy.
    /// </summary>
    void FireEnemy()
    {
        if (listEnemyofHero.Count > 0)
        {
            GameObject enemy = listEnemyofHero[0].gameObject;
            if (enemy != null)
            {
                FireSoldier2(enemy);
                FireSoldierMap2(enemy);
                FireMoto(enemy);
                FireJeep(enemy);
                FireTank(enemy);
                FireDoctor(enemy);
                FireTankm(enemy);
                FireCyberman(enemy);
            }
        }
        else
        {
            // An empty queue holds the idle pose, although Update's empty-list check normally
            // stops this call from happening.
            SetAnimHeroNormal();
        }
    }

    /// <summary>
    /// Each Fire method follows the same frame pattern: play the shot sound unless it is already
    /// playing, turn toward the enemy, deal one frame of damage while its health is positive, and
    /// otherwise take it out of the queue. Damage therefore scales with the frame count.
    /// </summary>
    void FireSoldier2(GameObject enemy)
    {
        if (enemy.gameObject.tag == "soldier2")
        {
            // The isPlaying guard keeps the sound from restarting on every frame of firing.
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            Soldier2Parent soldier2 = enemy.GetComponent<Soldier2Parent>();
            soldier2.HealthBarParent.SetActive(true);
            soldier2.ismove = true;
            // The vector points from the enemy to the hero, and Atan2 turns it into degrees in the
            // range -180 to 180. SetAnimFollowAngle maps this angle to a left or right firing
            // pose.
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (soldier2.CurrentHealth() > 0)
            {
                soldier2.HealthBarParent.SetActive(true);
                soldier2.DecreasedHealth(damageSoldier);
            }
            else
            {
                // The kill branch hides the bar, sets the enemy's flags and removes it, so on the
                // next frame index 0 is the next enemy or the list is empty.
                soldier2.HealthBarParent.SetActive(false);
                soldier2.ismove = true;
                soldier2.activeMove = true;
                soldier2.isFire = true;
                soldier2.isDead = false;
                listEnemyofHero.Remove(enemy);
            }
        }
    
    }

    void FireSoldierMap2(GameObject enemy)
    {
        if (enemy.gameObject.tag == "soldiermap2")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            SoldierParentMap2 soldierMap2 = enemy.GetComponent<SoldierParentMap2>();
            soldierMap2.HealthBarParent.SetActive(true);
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (soldierMap2.CurrentHealth() > 0)
            {
                soldierMap2.HealthBarParent.SetActive(true);
                soldierMap2.DecreaseHealth(damageSoldier);
                soldierMap2.isFire = false;
            }
            else
            {
                soldierMap2.HealthBarParent.SetActive(false);
                soldierMap2.isDead = false;
                soldierMap2.isFire = true;
                listEnemyofHero.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// Bikes take damageSoldier. No separate bike damage field is used.
    /// </summary>
    void FireMoto(GameObject enemy)
    {
        if (enemy.gameObject.tag == "moto")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            MotoParent motoPar = enemy.GetComponent<MotoParent>();
            motoPar.HealthBarParent.SetActive(true);
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (motoPar.CurrentHealth() > 0)
            {
                motoPar.HealthBarParent.SetActive(true);
                motoPar.DecreasedHealth(damageSoldier);
            }
            else
            {
                motoPar.activeMove = true;
                motoPar.HealthBarParent.SetActive(false);
                motoPar.isDead = false;
                listEnemyofHero.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// The jeep type names its bar field HealbarParent. The same field serves tankm and cyberman
    /// below.
    /// </summary>
    void FireJeep(GameObject enemy)
    {
        if (enemy.gameObject.tag == "EnemyJeep")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            JeepMoveWayPoint jeepPar = enemy.GetComponent<JeepMoveWayPoint>();
            jeepPar.HealbarParent.SetActive(true);
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (jeepPar.CurrentHealth() > 0)
            {
                jeepPar.HealbarParent.SetActive(true);
                jeepPar.DecreaseHealth(damageJeep);
            }
            else
            {
                jeepPar.ismove = true;
                jeepPar.activeMove = true;
                jeepPar.isFire = true;
                jeepPar.isDead = false;
                listEnemyofHero.Remove(enemy);
            }
        }
    }

    void FireTankm(GameObject enemy)
    {
        if (enemy.gameObject.tag == "tankm")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            JeepMoveWayPoint tankm = enemy.GetComponent<JeepMoveWayPoint>();
            tankm.HealbarParent.SetActive(true);
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (tankm.CurrentHealth() > 0)
            {
                tankm.HealbarParent.SetActive(true);
                // tankm and cyberman share the jeep component but take their own damage values.
                tankm.DecreaseHealth(damageTankm);
            }
            else
            {
                tankm.ismove = true;
                tankm.activeMove = true;
                tankm.isFire = true;
                tankm.isDead = false;
                listEnemyofHero.Remove(enemy);
            }
        }
    }
    void FireCyberman(GameObject enemy)
    {
        if (enemy.gameObject.tag == "cyberman")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            JeepMoveWayPoint cyberman = enemy.GetComponent<JeepMoveWayPoint>();
            cyberman.HealbarParent.SetActive(true);
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (cyberman.CurrentHealth() > 0)
            {
                cyberman.HealbarParent.SetActive(true);
                cyberman.DecreaseHealth(damageCyberman);
            }
            else
            {
                cyberman.ismove = true;
                cyberman.activeMove = true;
                cyberman.isFire = true;
                cyberman.isDead = false;
                listEnemyofHero.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// Health is checked again after the hit, so the blow that kills the tank also removes it in
    /// the same frame.
    /// </summary>
    void FireTank(GameObject enemy)
    {
        if (enemy.gameObject.tag == "tank")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            TankControll tank = enemy.GetComponent<TankControll>();
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (tank.CurrentHealth() > 0)
            {
                tank.HealthBarParent.SetActive(true);
                tank.DecreasedHealth(damageTank);
            }
            if(tank.CurrentHealth() <=0)
            {
                listEnemyofHero.Remove(enemy);
            }
        }
    }
    /// <summary>
    /// The doctor follows the same check-after-hit pattern as the tank, with no flag changes on
    /// death.
    /// </summary>
    void FireDoctor(GameObject enemy)
    {
        if (enemy.gameObject.tag == "doctor")
        {
            if (!_audio[1].isPlaying)
            {
                _audio[1].PlayScheduled(2);
            }
            DoctorEnemy doctor = enemy.GetComponent<DoctorEnemy>();
            dirFromEnemy = gameObject.transform.position - enemy.transform.position;
            angleWithEnemy = Mathf.Atan2(dirFromEnemy.y, dirFromEnemy.x) * Mathf.Rad2Deg;
            SetAnimFollowAngle(angleWithEnemy);
            if (doctor.CurrentHealth() > 0)
            {
                doctor.HealthBarParent.SetActive(true);
                doctor.DecreasedHealth(damageDoctor);
            }
            if (doctor.CurrentHealth() <= 0)
            {
                listEnemyofHero.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// Waits 0.8 s, presumably so the dead pose can play, then deactivates the hero. The queue is
    /// emptied and the jeep and soldier damage values are zeroed.
    /// </summary>
    IEnumerator DestroyHero()
    {
        yield return new WaitForSeconds(0.8f);
        isFire = true;
        listEnemyofHero.Clear();
        gameObject.SetActive(false);
        damageJeep = 0;
        damageSoldier = 0;
        // Unlike InitializationValues, this does not check HeadStone for null, so a hero that can
        // die needs it assigned.
        HeadStone.SetActive(true);
        HeadStone.transform.position = gameObject.transform.position;
        
    }

    /// <summary>
    /// The open ranges leave out exactly 0, ±90 and 180, which keep the previous pose. For example,
    /// with the hero at (0,0) and an enemy at (2,1), the vector is (-2,-1) and the angle is about
    /// -153.4, which gives fire right. An enemy at (-2,1) gives (2,-1) and about -26.6, which gives
    /// fire left.
    /// </summary>
    void SetAnimFollowAngle(float angle)
    {
        if (angle > 90 && angle < 180)
        {
            SetAnimHeroFireRight();
        }
        if (angle > 0 && angle < 90)
        {
            SetAnimHeroFireLeft();
        }
        if (angle > -180 && angle < -90)
        {
            SetAnimHeroFireRight();
        }
        if (angle > -90 && angle < 0)
        {
            SetAnimHeroFireLeft();
        }
    }
    /// <summary>
    /// Shows the same selection objects as a hero tap and the enable button, without changing
    /// clickHero.
    /// </summary>
    public void ClickButtonHero()
    {
        Button_Hero_Enable.gameObject.SetActive(true);
        Hero_Other.SetActive(true);
        VirtualLandHero.SetActive(true);
    }

    /// <summary>
    /// Hides the selection objects, stops any walk and settles into the idle pose of the last
    /// walking direction.
    /// </summary>
    public void ClickImageHeroEndale()
    {
        Button_Hero_Enable.gameObject.SetActive(false);
        Hero_Other.SetActive(false);
        VirtualLandHero.SetActive(false);
        movePlayer = false;
        SaveAnim();
    } 
    /// <summary>
    /// Maps saveanim to an idle pose: 1 gives idle right and 2 gives idle left. With 0, before the
    /// first move, the pose is left unchanged.
    /// </summary>
    public void SaveAnim()
    {
        if (saveanim == 1)
        {
            SetAnimHeroNormalRight();
        }
        if (saveanim == 2)
        {
            SetAnimHeroNormal();
        }
    }
}
