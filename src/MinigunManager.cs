/*
 * Aims a turret at enemies that overlap its 2D trigger and damages the first one in range on every
 * frame. The trigger callbacks keep listEnemyMinigun as the shared target queue: enter appends
 * tagged enemies, exit removes them, and stay drops any whose health is zero or below. Each Update
 * reads that list. When it is empty the turret returns to its normal pose. Otherwise FireEnemy
 * works on element 0: it turns the Animator toward the nearest of four corner markers, damages the
 * target through the component that matches its tag, and removes it once its health is no longer
 * positive. The list, Animator and AudioSource are created or fetched in Start, and every other
 * method depends on them.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Needs an Animator and an AudioSource on the same GameObject, because both are fetched with
/// GetComponent. It also needs a 2D collider whose trigger events reach this script, since those
/// events are the only thing that fills the target list.
/// </summary>
public class MinigunManager : MonoBehaviour
{
    /// <summary>
    /// Holds the targets in range, in the order they arrived, and only element 0 is fired at. The
    /// field is public, but Start replaces it with a new empty list, so anything assigned in the
    /// Inspector is discarded. List.Add does not check for duplicates.
    /// </summary>
    public List<GameObject> listEnemyMinigun;
    /// <summary>
    /// Fetched from the same GameObject at start-up and driven only through the five SetAnim
    /// methods.
    /// </summary>
    private Animator anim_minigun;

    /// <summary>
    /// These four markers are reference points around the turret. Only their world positions are
    /// used, to pick which of the four aim poses faces the current target.
    /// </summary>
    public GameObject lefttop;
    public GameObject leftdown;
    public GameObject righttop;
    public GameObject rightdown;

    /// <summary>
    /// These are scratch values rewritten on every aim, written both by the inline blocks in
    /// FireEnemy and by CalDistance. Nothing reads them across frames.
    /// </summary>
    private float lefttopDistance;
    private float leftdownDistance;
    private float righttopDistance;
    private float rightdownDistance;

    /// <summary>
    /// Each damage value is applied once per Update frame while a target with the matching tag is
    /// at the front of the list, and it is not scaled by Time.deltaTime. For example, damageSoldier
    /// = 0.5 at 60 frames per second removes 30 health per second. damageSoldier serves both the
    /// "soldier" and "soldiermap2" tags.
    /// </summary>
    public float damageSoldier;
    public float damageJeep;
    public float damageMoto;
    public float damageSoldier2;
    public float damageTank;
    public float damageDoctor;
    public float damageTankm;
    public float damagecyberman;
    private AudioSource sound_minigun;
    /// <summary>
    /// True while the list is empty and false while there is a target. It is recomputed from the
    /// list count every frame, and FireEnemy is only called while it is false.
    /// </summary>
    bool isFire;
    void Start()
    {
        InitializationValues();
    }

    private void InitializationValues()
    {
        listEnemyMinigun = new List<GameObject>();
        // GetComponent gives null when the component is missing, and the later SetBool or
        // isPlaying calls would then throw.
        anim_minigun = gameObject.GetComponent<Animator>();
        sound_minigun = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The count is checked every frame, so the pose switches back to normal in the same frame
        // that the last target leaves or is removed.
        if (listEnemyMinigun.Count <= 0)
        {
            isFire = true;
            SetAnimNormal();
        }
        else
        {
            isFire = false;
        }
        if (!isFire)
        {
            FireEnemy();
        }

    }

    /// <summary>
    /// Handles only the front target; later entries wait until it is removed. The tag checks are
    /// separate if statements, but an object has a single tag, so at most one block runs per call.
    /// Each block starts the sound if it is silent, aims at the closest corner, shows the target's
    /// health bar, and then either applies damage or, if health is already zero or below, removes
    /// the target. Because health is checked before damage for most tags, removal happens one frame
    /// after the hit that empties it.
    /// </summary>
    void FireEnemy()
    {
        if (listEnemyMinigun.Count > 0)
        {
            // The entries are GameObjects, so .gameObject yields the same object stored at index
            // 0.
            GameObject enemy = listEnemyMinigun[0].gameObject;
            if (enemy != null)
            {
                if (enemy.gameObject.tag == "soldier")
                {
                    // The isPlaying check stops the clip from being restarted on each frame while
                    // firing continues.
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    // A corner wins only when its distance is strictly smaller than all three
                    // others. Example: righttop 1.2, rightdown 2.0, lefttop 3.1 and leftdown 3.5
                    // give SetAnimRightTop. If two corners tie for the smallest distance, no
                    // branch runs and the previous pose stays.
                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }


                    MoveEnemy move = enemy.GetComponent<MoveEnemy>();
                    // The bar is switched on in every frame the target is fired at, including the
                    // frame it is found dead, where the else branch hides it again.
                    move.HealthBarParent.SetActive(true);
                    if (move.CurrentHealth() > 0)
                    {
                        move.DecreaseHealth(damageSoldier);
                    }
                    else
                    {
                        move.HealthBarParent.SetActive(false);

                        // Removes the first occurrence of the front object, which is this enemy.
                        // The next entry becomes the target on the following Update.
                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                // Follows the same steps as "soldier", using SoldierParentMap2 and damageSoldier.
                if (enemy.gameObject.tag == "soldiermap2")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }
                    SoldierParentMap2 soldier = enemy.GetComponent<SoldierParentMap2>();
                    soldier.HealthBarParent.SetActive(true);
                    if (soldier.CurrentHealth() > 0)
                    {
                        soldier.DecreaseHealth(damageSoldier);
                    }
                    else
                    {
                        soldier.HealthBarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                // Jeeps use JeepMoveWayPoint, whose health bar field is named HealbarParent.
                if (enemy.gameObject.tag == "EnemyJeep")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }

                    JeepMoveWayPoint jeepmove = enemy.GetComponent<JeepMoveWayPoint>();
                    jeepmove.HealbarParent.SetActive(true);
                    if (jeepmove.CurrentHealth() > 0)
                    {
                        jeepmove.DecreaseHealth(damageJeep);
                    }
                    else
                    {
                        jeepmove.HealbarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                // Objects tagged "tankm" are read through JeepMoveWayPoint rather than
                // TankControll, so they share the jeep health calls but take damageTankm.
                if (enemy.gameObject.tag == "tankm")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }

                    JeepMoveWayPoint jeepmove = enemy.GetComponent<JeepMoveWayPoint>();
                    jeepmove.HealbarParent.SetActive(true);
                    if (jeepmove.CurrentHealth() > 0)
                    {
                        jeepmove.HealbarParent.SetActive(true);

                        jeepmove.DecreaseHealth(damageTankm);
                    }
                    else
                    {
                        jeepmove.HealbarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                // Objects tagged "cyberman" are also read through JeepMoveWayPoint and take
                // damagecyberman.
                if (enemy.gameObject.tag == "cyberman")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }

                    JeepMoveWayPoint jeepmove = enemy.GetComponent<JeepMoveWayPoint>();
                    jeepmove.HealbarParent.SetActive(true);
                    if (jeepmove.CurrentHealth() > 0)
                    {
                        jeepmove.DecreaseHealth(damagecyberman);
                    }
                    else
                    {
                        jeepmove.HealbarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                // Motos use MotoParent, whose damage method is DecreasedHealth rather than
                // DecreaseHealth.
                if (enemy.gameObject.tag == "moto")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }
                    MotoParent moto = enemy.GetComponent<MotoParent>();
                    moto.HealthBarParent.SetActive(true);
                    if (moto.CurrentHealth() > 0)
                    {
                        moto.DecreasedHealth(damageMoto);
                    }
                    else
                    {
                        moto.HealthBarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);
                        // When a moto is removed, these three flags on it are set as well.
                        // OnTriggerStay2D removes a dead moto without touching them.
                        moto.isDead = false;
                        moto.ismove = true;
                        moto.activeMove = true;
                    }
                }
                // Objects tagged "soldier2" use Soldier2Parent and damageSoldier2, with the same
                // check-then-damage order as the blocks above.
                if (enemy.gameObject.tag == "soldier2")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
                    rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
                    lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
                    leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


                    if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                    {
                        SetAnimRightTop();
                    }
                    if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                    {
                        SetAnimRightDown();
                    }
                    if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                    {
                        SetAnimLeftTop();
                    }
                    if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                    {
                        SetAnimLeftDown();
                    }

                    Soldier2Parent soldier2 = enemy.GetComponent<Soldier2Parent>();
                    soldier2.HealthBarParent.SetActive(true);
                    if (soldier2.CurrentHealth() > 0)
                    {
                        soldier2.DecreasedHealth(damageSoldier2);
                    }
                    else
                    {
                        soldier2.HealthBarParent.SetActive(false);

                        listEnemyMinigun.Remove(listEnemyMinigun[0].gameObject);

                    }
                }
                if (enemy.gameObject.tag == "tank")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    // Aiming goes through CalDistance instead of an inline block; see that method
                    // for how its argument order maps to the poses.
                    CalDistance(rightdown, righttop, lefttop, leftdown, enemy);

                    TankControll tank = enemy.GetComponent<TankControll>();
                    // Unlike the earlier tags, the health bar is turned on only while health is
                    // positive, and nothing here hides it.
                    if (tank.CurrentHealth() > 0)
                    {
                        tank.HealthBarParent.SetActive(true);
                        tank.DecreasedHealth(damageTank);
                    }
                    // Health is read again after the hit, so a tank emptied by this frame's damage
                    // is removed in the same frame. enemy is the same object as element 0.
                    if (tank.CurrentHealth() <= 0)
                    {
                        listEnemyMinigun.Remove(enemy);
                    }
                }
                // Follows the same pattern as "tank", using DoctorEnemy and damageDoctor, with
                // removal in the same frame as the emptying hit.
                if (enemy.gameObject.tag == "doctor")
                {
                    if (!sound_minigun.isPlaying)
                    {
                        sound_minigun.PlayScheduled(2);
                    }

                    CalDistance(rightdown, righttop, lefttop, leftdown, enemy);
                    DoctorEnemy doctor = enemy.GetComponent<DoctorEnemy>();
                    if (doctor.CurrentHealth() > 0)
                    {
                        doctor.HealthBarParent.SetActive(true);
                        doctor.DecreasedHealth(damageDoctor);
                    }
                    if (doctor.CurrentHealth() <= 0)
                    {
                        listEnemyMinigun.Remove(enemy);
                    }
                }
            }
        }
        else
        {
            SetAnimNormal();
        }
    }

    /// <summary>
    /// Writes the four distance fields and sets the pose of the strictly closest corner. The
    /// parameters shadow the fields of the same names. Callers pass rightdown as the righttop
    /// parameter and righttop as rightdown, and the first two branches swap back. The result
    /// therefore matches the inline blocks: an enemy nearest the rightdown field object makes
    /// righttopDistance smallest here, which calls SetAnimRightDown. Afterward, righttopDistance
    /// holds the distance to the rightdown object and rightdownDistance holds the distance to the
    /// righttop object.
    /// </summary>
    private void CalDistance(GameObject righttop, GameObject rightdown, GameObject lefttop, GameObject leftdown, GameObject enemy)
    {
        righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
        rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
        lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
        leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);


        // The righttop parameter holds the rightdown marker when called from FireEnemy, which is
        // why this branch picks the right-down pose.
        if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
        {
            SetAnimRightDown();
        }
        if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
        {
            SetAnimRightTop();
        }
        if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
        {
            SetAnimLeftTop();
        }
        if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
        {
            SetAnimLeftDown();
        }
    }

    /// <summary>
    /// Forces each pose from the keyboard: A is left top, S is left down, W is right top, Z is
    /// right down and N is normal. It reads Input.GetKeyDown, so it only sees presses when called
    /// once per frame.
    /// </summary>
    void TestAnim()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            SetAnimLeftTop();
        }


        if (Input.GetKeyDown(KeyCode.S))
        {
            SetAnimLeftDown();
        }


        if (Input.GetKeyDown(KeyCode.W))
        {
            SetAnimRightTop();
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            SetAnimRightDown();
        }

        if (Input.GetKeyDown(KeyCode.N))
        {
            SetAnimNormal();
        }
    }


    /// <summary>
    /// Appends the other collider's GameObject when its tag is one of the nine enemy tags that
    /// FireEnemy handles; other tags are ignored. Each enter event adds one entry, so an object
    /// that enters twice without leaving is listed twice, and each copy needs its own removal.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "tank")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldier")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldiermap2")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "cyberman")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "moto")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "soldier2")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "doctor")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
        if (other.gameObject.tag == "tankm")
        {
            listEnemyMinigun.Add(other.gameObject);
        }
    }
    /// <summary>
    /// Drops an enemy when it leaves the trigger. List.Remove takes out one occurrence only, and it
    /// returns false with no change if FireEnemy or OnTriggerStay2D already removed the entry, so
    /// repeated removal has no further effect.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "tank")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "cyberman")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "soldier")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "soldier2")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }


        if (other.gameObject.tag == "soldiermap2")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "moto")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "doctor")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "tankm")
        {
            listEnemyMinigun.Remove(other.gameObject);
        }

    }

    /// <summary>
    /// Runs for each collider that stays inside the trigger. It prunes entries whose health is zero
    /// or below wherever they sit in the list, not only at index 0, where FireEnemy does its own
    /// check. Each tag is read through the same component type that FireEnemy uses for it.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "soldier")
        {
            MoveEnemy soldier = other.GetComponent<MoveEnemy>();
            if (soldier.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            JeepMoveWayPoint jeep = other.GetComponent<JeepMoveWayPoint>();
            if (jeep.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "cyberman")
        {
            JeepMoveWayPoint jeep = other.GetComponent<JeepMoveWayPoint>();
            if (jeep.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "tankm")
        {
            JeepMoveWayPoint jeep = other.GetComponent<JeepMoveWayPoint>();
            if (jeep.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "moto")
        {
            MotoParent moto = other.GetComponent<MotoParent>();
            if (moto.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "soldier2")
        {
            Soldier2Parent soldier2 = other.GetComponent<Soldier2Parent>();
            if (soldier2.CurrentHealth() <= 0)
            {
                // For dead "soldier2" and "soldiermap2" targets, this also sets ismove, activeMove
                // and isFire to true and isDead to false before removal. It repeats on every stay
                // event while their health remains at zero or below. FireEnemy's removal path for
                // these tags does not set these flags.
                soldier2.ismove = true;
                soldier2.activeMove = true;
                soldier2.isDead = false;
                soldier2.isFire = true;
                listEnemyMinigun.Remove(other.gameObject);

            }
        }


        if (other.gameObject.tag == "soldiermap2")
        {
            SoldierParentMap2 soldiermap2 = other.GetComponent<SoldierParentMap2>();
            if (soldiermap2.CurrentHealth() <= 0)
            {
                soldiermap2.ismove = true;
                soldiermap2.activeMove = true;
                soldiermap2.isDead = false;
                soldiermap2.isFire = true;
                listEnemyMinigun.Remove(other.gameObject);
            }
        }

        if (other.gameObject.tag == "doctor")
        {
            DoctorEnemy doctor = other.GetComponent<DoctorEnemy>();
            if (doctor.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "tank")
        {
            TankControll tank = other.GetComponent<TankControll>();
            if (tank.CurrentHealth() <= 0)
            {
                listEnemyMinigun.Remove(other.gameObject);
            }
        }
    }

    /// <summary>
    /// Each pose method sets all five Animator booleans so that exactly one of them is true.
    /// Setting only the new flag would leave the previous pose's flag on as well.
    /// </summary>
    private void SetAnimLeftTop()
    {
        anim_minigun.SetBool("mnglefttop", true);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }
    private void SetAnimLeftDown()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", true);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }

    private void SetAnimRightTop()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", true);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }

    private void SetAnimRightDown()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", true);
        anim_minigun.SetBool("mngnormal", false);
    }

    /// <summary>
    /// Update calls this on every frame that the target list is empty, so the turret holds the
    /// normal pose whenever nothing is in range.
    /// </summary>
    private void SetAnimNormal()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", true);
    }
}
