/*
 * Runs a turret that fires at up to four enemies inside its 2D trigger area. OnTriggerStay2D fills
 * listEnemyFiregun with overlapping enemies by tag and drops dead ones, and OnTriggerExit2D drops
 * those that leave. FireEnemy runs every 3 seconds from Start and hits every listed enemy in turn.
 * For each hit it finds which of four reference points is nearest the enemy, sets the matching
 * animator pose, shows the matching fire object, then lowers the enemy's health through the
 * component that goes with its tag. When the list is empty, the gun returns to its normal pose and
 * the fire objects are hidden after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs an Animator and an AudioSource on the same GameObject: Start reads both with GetComponent,
/// and FireEnemy and the Anim methods call them directly.
/// </summary>
public class Firegun : MonoBehaviour {

    /// <summary>
    /// Cached in Start. The Anim methods drive it through five bool parameters and leave exactly
    /// one of them true.
    /// </summary>
    private Animator anim_firegun;
    /// <summary>
    /// Holds the enemies currently targeted, at most four, because OnTriggerStay2D adds only while
    /// Count is below 4. It is public, but Start replaces it with a new empty list, so entries set
    /// in the Inspector do not survive. An enemy destroyed while listed stays in the list and
    /// compares equal to null through Unity's operator.
    /// </summary>
    public List<GameObject> listEnemyFiregun;

    /// <summary>
    /// Four corner markers. For most enemy tags, FireEnemy measures the distance from each marker
    /// to the target and picks the strictly nearest one as the firing direction.
    /// </summary>
    public GameObject LeftTop;
    public GameObject LeftDown;
    public GameObject RightTop;
    public GameObject RightDown;

    /// <summary>
    /// Fire effect objects, one per direction. The ActiveFire methods keep exactly one of them
    /// active. The tank and doctor branches measure distance from these objects instead of from the
    /// corner markers.
    /// </summary>
    public GameObject FireLeftTop;
    public GameObject FireLeftDown;
    public GameObject FireRightTop;
    public GameObject FireRightDown;

    /// <summary>
    /// Scratch values shared by every branch of FireEnemy and by CalDistance. Each target
    /// overwrites them, so they only hold the distances of the last enemy measured.
    /// </summary>
    private float lefttopDistance;
    private float leftdownDistance;
    private float righttopDistance;
    private float rightdownDistance;

    /// <summary>
    /// Damage per hit for each enemy kind, set in the Inspector. The soldier, soldiermap2 and
    /// soldier2 tags all use damageSoldier, and moto uses damagerJeep. damageTank, damageDoctor,
    /// damageTankm and damagecyberman each serve one tag.
    /// </summary>
    public float damageSoldier;
    public float damagerJeep;
    public float damageTank;
    public float damageDoctor;
    public float damageTankm;
    public float damagecyberman;

    /// <summary>
    /// Cached in Start. It is played on a hit only if it is not already playing, so several hits in
    /// one volley do not restart the clip.
    /// </summary>
    AudioSource audio_firegun;
    // Use this for initialization
    void Start () {
        anim_firegun = gameObject.GetComponent<Animator>();
        listEnemyFiregun = new List<GameObject>();
        audio_firegun = gameObject.GetComponent<AudioSource>();
        // FireEnemy runs at once and then every 3 seconds, so each listed enemy is hit at most
        // once per 3 seconds rather than once per frame.
        InvokeRepeating("FireEnemy", 0f, 3f);
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Hits every enemy in listEnemyFiregun once per call. Each item's tag picks a branch. The
    /// branch plays the sound, turns the gun toward the nearest reference point, and then either
    /// damages the enemy or, if its health is already zero or below, removes it and stops the loop.
    /// The direction is set per enemy, so the pose left at the end belongs to the last enemy
    /// processed. Apart from the doctor, an enemy killed by a hit is not removed here until a later
    /// call, though OnTriggerStay2D may drop it first.
    /// </summary>
    void FireEnemy()
    {
        // Skips the whole volley while the turret is inactive in the hierarchy, including the
        // empty-list cleanup at the end.
        if (gameObject.activeInHierarchy)
        {
            if (listEnemyFiregun.Count > 0)
            {
                // Every Remove inside this loop is followed by break. A List enumerator throws
                // InvalidOperationException on its next step after the list is modified. As a
                // result, one dead enemy ends the volley, and enemies after it in the list are not
                // hit this call.
                foreach (var item in listEnemyFiregun)
                {
                    // Destroyed enemies still in the list fail this test through Unity's null
                    // comparison and are skipped without being removed.
                    if (item != null)
                    {
                        // The tag tests run one after another with no else. Each object has a
                        // single tag, so at most one branch acts on an item.
                        if (item.gameObject.tag == "soldier") // bat solider 1
                        {
                            // PlayScheduled takes an absolute time on the audio DSP clock, so once
                            // AudioSettings.dspTime is past 2 the clip starts immediately. The
                            // isPlaying check keeps a multi-hit volley from restarting it.
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }

                            // Distances from this enemy to the four corner markers. The nearest
                            // marker decides the gun's direction for this hit.
                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            // Each test requires its marker to be strictly nearer than all three
                            // others, so at most one of the four blocks runs. Example: righttop 3,
                            // rightdown 5, lefttop 4 and leftdown 6 select right top. On a tie for
                            // nearest, such as righttop 3 and lefttop 3, no block runs and the gun
                            // keeps its previous pose and fire object.
                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                // Pose and fire object are switched together, and each call leaves
                                // only the chosen direction on.
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            // The soldier, soldier2 and doctor branches hand the fire block to a
                            // coroutine, which shows it 0.6 seconds after the hit applied here.
                            MoveEnemy soldier = item.GetComponent<MoveEnemy>();
                            // An enemy tagged soldier without a MoveEnemy component is aimed at
                            // but takes no damage and is never removed here.
                            if (soldier != null)
                            {

                                // Health is checked before damage, so the hit that takes it to
                                // zero or below is still dealt, and removal waits for a later call
                                // or for OnTriggerStay2D. Example: health 10 and damageSoldier 10
                                // leave 0 now, and the next call takes the else branch.
                                if (soldier.CurrentHealth() > 0)
                                {
                                    StartCoroutine(VisiableFireBlockSoldier(soldier));
                                    soldier.DecreaseHealth(damageSoldier);
                                }
                                else
                                {
                                    // The dead soldier's health bar is hidden before it leaves the
                                    // list. The break that follows is required because the list
                                    // was just changed.
                                    soldier.HealthBarParent.SetActive(false);
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Enemies tagged soldiermap2 use SoldierParentMap2 and damageSoldier, with
                        // the same aiming as the soldier branch.
                        if (item.gameObject.tag == "soldiermap2") // bat soldier map 2
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }

                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            SoldierParentMap2 soldiermap2 = item.GetComponent<SoldierParentMap2>();
                            if (soldiermap2 != null)
                            {
                                if (soldiermap2.CurrentHealth() > 0)
                                {
                                    // Unlike soldier and soldier2, the fire block and health bar
                                    // appear at once, in the same call as the damage, with no
                                    // coroutine delay.
                                    soldiermap2.Fire_Block.SetActive(true);
                                    soldiermap2.HealthBarParent.SetActive(true);
                                    soldiermap2.DecreaseHealth(damageSoldier);
                                }
                                else
                                {
                                    soldiermap2.HealthBarParent.SetActive(false);
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // The jeep, tankm and cyberman branches share JeepMoveWayPoint as their
                        // health component. They differ only in the damage field passed:
                        // damagerJeep, damageTankm and damagecyberman.
                        if (item.gameObject.tag == "EnemyJeep") // bat jeep
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }
                            
                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            JeepMoveWayPoint jeep = item.GetComponent<JeepMoveWayPoint>();
                            // The test reads jeep.gameObject, so GetComponent must find a
                            // JeepMoveWayPoint. The health bar is turned on every volley,
                            // including the one that finds the jeep dead and removes it.
                            if(jeep.gameObject != null)
                            {
                                jeep.HealbarParent.SetActive(true);
                                if (jeep.CurrentHealth() > 0)
                                {
                                    jeep.DecreaseHealth(damagerJeep);
                                }
                                else
                                {
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Uses the same JeepMoveWayPoint steps as the jeep branch. Only
                        // damageTankm differs.
                        if (item.gameObject.tag == "tankm") // bat tankm
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }
                           
                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            JeepMoveWayPoint jeep = item.GetComponent<JeepMoveWayPoint>();
                            if (jeep.gameObject != null)
                            {
                                jeep.HealbarParent.SetActive(true);
                                if (jeep.CurrentHealth() > 0)
                                {
                                    jeep.DecreaseHealth(damageTankm);
                                }
                                else
                                {
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Cybermen also carry JeepMoveWayPoint. Only damagecyberman differs from
                        // the jeep branch.
                        if (item.gameObject.tag == "cyberman") // bat cyberman
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }
                            
                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            JeepMoveWayPoint jeep = item.GetComponent<JeepMoveWayPoint>();
                            if (jeep.gameObject != null)
                            {
                                jeep.HealbarParent.SetActive(true);
                                if (jeep.CurrentHealth() > 0)
                                {
                                    jeep.DecreaseHealth(damagecyberman);
                                }
                                else
                                {
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Like the soldier branch, but with Soldier2Parent, whose damage method is
                        // DecreasedHealth, and with the soldier2 coroutine for the delayed fire
                        // block.
                        if (item.gameObject.tag == "soldier2") // bat solider 2
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }

                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            Soldier2Parent soldier2 = item.GetComponent<Soldier2Parent>();
                            if (soldier2 != null)
                            {
                                if (soldier2.CurrentHealth() > 0)
                                {
                                    StartCoroutine(VisiableFireBlockSoldier2(soldier2));
                                    soldier2.DecreasedHealth(damageSoldier);
                                }
                                else
                                {
                                    // The health bar is hidden and the item removed as in the
                                    // soldier branch. The break is needed because the list was
                                    // modified.
                                    soldier2.HealthBarParent.SetActive(false);
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Motorbikes use MotoParent and take damagerJeep, the same per-hit damage
                        // as jeeps.
                        if (item.gameObject.tag == "moto") // bat moto
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(2);
                            }

                            righttopDistance = Vector3.Distance(RightTop.transform.position, item.transform.position);
                            rightdownDistance = Vector3.Distance(RightDown.transform.position, item.transform.position);
                            lefttopDistance = Vector3.Distance(LeftTop.transform.position, item.transform.position);
                            leftdownDistance = Vector3.Distance(LeftDown.transform.position, item.transform.position);

                            if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
                            {
                                AnimFireRightTop();
                                ActiveFireRightTop();
                            }
                            if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
                            {
                                AnimFireRightDown();
                                ActiveFireRightDown();
                            }
                            if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
                            {
                                AnimFireLeftTop();
                                ActiveFireLeftTop();
                            }
                            if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
                            {
                                AnimFireLeftDown();
                                ActiveFireLeftDown();
                            }

                            MotoParent moto = item.GetComponent<MotoParent>();
                            if (moto.gameObject != null)
                            {
                                // As with jeeps, the health bar is turned on before the health
                                // check, so it is also shown on the call that removes a dead
                                // motorbike.
                                moto.HealthBarParent.SetActive(true);
                                if (moto.CurrentHealth() > 0)
                                {
                                    moto.DecreasedHealth(damagerJeep);
                                }
                                else
                                {
                                    listEnemyFiregun.Remove(item);
                                    break;
                                }
                            }
                        }

                        // Tanks schedule the sound at DSP time 3 instead of 2. They aim through
                        // CalDistance, which measures from the four fire objects rather than the
                        // corner markers.
                        if (item.gameObject.tag == "tank") // bat tank
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(3);
                            }
                            
                            CalDistance(FireRightTop, FireRightDown, FireLeftTop, FireLeftDown, item);

                            TankControll tank = item.GetComponent<TankControll>();
                            // TankControll is read without a null test, so every object tagged
                            // tank needs one. Tanks have no fire block step.
                            if (tank.CurrentHealth() > 0)
                            {
                                tank.HealthBarParent.SetActive(true);
                                tank.DecreasedHealth(damageTank);
                            }
                            else
                            {
                                // A dead tank is removed here without its health bar being hidden.
                                listEnemyFiregun.Remove(item);
                                break;
                            }
                        }

                        // Doctors aim like tanks, through the fire objects. Like soldiers, they
                        // show the fire block 0.6 seconds after the hit through a coroutine.
                        if (item.gameObject.tag == "doctor") // bat doctor
                        {
                            if (!audio_firegun.isPlaying)
                            {
                                audio_firegun.PlayScheduled(3);
                            }

                            CalDistance(FireRightTop, FireRightDown, FireLeftTop, FireLeftDown, item);

                            DoctorEnemy doctor = item.GetComponent<DoctorEnemy>();
                            if (doctor.CurrentHealth() > 0)
                            {
                                StartCoroutine(VisiableFireBlockDoctor(doctor));
                                doctor.HealthBarParent.SetActive(true);
                                doctor.DecreasedHealth(damageDoctor);
                            }
                            // Health is read again after the damage, so a doctor killed by this
                            // hit leaves the list in the same call. Example: health 5 and
                            // damageDoctor 5 give 0; the block above deals the hit and this one
                            // removes the doctor and ends the loop. A doctor already dead skips
                            // the block above and is removed here.
                            if (doctor.CurrentHealth() <= 0)
                            {
                                listEnemyFiregun.Remove(item);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached only when the list was empty at the start of the call. The gun returns
                // to its normal pose and the fire objects are hidden 0.5 seconds later.
                AnimFireNormal();
                StartCoroutine(DisiableActiveFire());               
            }
            // Also true when this call emptied the list by removing its last enemy. When the list
            // was empty from the start, both this block and the one above run, so the fire objects
            // are cleared at 0.2 and again at 0.5 seconds.
            if (listEnemyFiregun.Count <= 0)
            {
                AnimFireNormal();
                StartCoroutine(DisiableFireDelayed());
            }
        }
    }

    /// <summary>
    /// Makes the same strictly-nearest choice as the inline code in FireEnemy, but with the four
    /// reference objects passed in. It writes the shared distance fields, then sets the pose and
    /// fire object for the nearest one. On a tie it changes nothing.
    /// </summary>
    private void CalDistance(GameObject righttop,GameObject rightdown, GameObject lefttop, GameObject leftdown, GameObject enemy)
    {
       
        righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
        rightdownDistance = Vector3.Distance(rightdown.transform.position,enemy.transform.position);
        lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
        leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);

        if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance)
        {
            AnimFireRightTop();
            ActiveFireRightTop();
        }
        if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance)
        {
            AnimFireRightDown();
            ActiveFireRightDown();
        }
        if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance)
        {
            AnimFireLeftTop();
            ActiveFireLeftTop();
        }
        if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance)
        {
            AnimFireLeftDown();
            ActiveFireLeftDown();
        }
    }

    /// <summary>
    /// A delayed call to DisiableFire, started by FireEnemy when it finds the list empty.
    /// </summary>
    IEnumerator DisiableActiveFire()
    {
        yield return new WaitForSeconds(0.5f);
        DisiableFire();
    }

    /// <summary>
    /// After 0.6 seconds this turns on the fire block and health bar; damage is applied directly by
    /// FireEnemy. It does not check for null, so the soldier must still exist when the wait ends.
    /// </summary>
    IEnumerator VisiableFireBlockSoldier(MoveEnemy soldier)
    {
        yield return new WaitForSeconds(0.6f);
        soldier.Fire_Block.SetActive(true);
        soldier.HealthBarParent.SetActive(true);
    }

    /// <summary>
    /// Shows the block 0.6 s later and applies damageSoldier, for the map 2 soldier component; the
    /// soldier and soldier2 versions only show theirs.
    /// </summary>
    IEnumerator VisiableFireBlockSoldierMap2(SoldierParentMap2 soldier)
    {
        yield return new WaitForSeconds(0.6f);
        soldier.Fire_Block.SetActive(true);
        soldier.HealthBarParent.SetActive(true);
        soldier.DecreaseHealth(damageSoldier);
    }


    /// <summary>
    /// Waits 5 seconds after a soldier leaves the trigger, then hides its fire block. The null test
    /// uses Unity's operator, so a soldier destroyed during the wait, or one passed in as null
    /// because it had no MoveEnemy, is skipped.
    /// </summary>
    IEnumerator DisiableFireBlockSoldier(MoveEnemy soldier)
    {
        yield return new WaitForSeconds(5);
        if(soldier != null)
        { soldier.Fire_Block.SetActive(false); }
    }

    /// <summary>
    /// Doctor version of the 5 second fire block hide, started from OnTriggerExit2D.
    /// </summary>
    IEnumerator DisiableFireBlockDoctor(DoctorEnemy doctor)
    {
        yield return new WaitForSeconds(5);
        if (doctor != null)
        { doctor.Fire_Block.SetActive(false); }
    }

    /// <summary>
    /// Map 2 soldier version of the 5 second hide, with the same null test after the wait.
    /// </summary>
    IEnumerator DisiableFireBlockSoldierMap2(SoldierParentMap2 soldier)
    {
        yield return new WaitForSeconds(5);
        if (soldier != null)
        { soldier.Fire_Block.SetActive(false); }
    }

    /// <summary>
    /// Soldier2 version of the 5 second hide, with the same null test after the wait.
    /// </summary>
    IEnumerator DisiableFireBlockSoldier2(Soldier2Parent soldier2)
    {
        yield return new WaitForSeconds(5);
        if (soldier2 != null)
        { soldier2.Fire_Block.SetActive(false); }
    }

    /// <summary>
    /// Shows the fire block and health bar 0.6 seconds after a hit. This is the soldier2 version;
    /// damage is applied directly by FireEnemy.
    /// </summary>
    IEnumerator VisiableFireBlockSoldier2(Soldier2Parent soldier)
    {
        yield return new WaitForSeconds(0.6f);
        soldier.Fire_Block.SetActive(true);
        soldier.HealthBarParent.SetActive(true);
    }

    /// <summary>
    /// Doctor version of the delayed show. Like the soldier versions it has no null test, so the
    /// doctor must still exist 0.6 seconds after the hit.
    /// </summary>
    IEnumerator VisiableFireBlockDoctor(DoctorEnemy doctor)
    {
        yield return new WaitForSeconds(0.6f);
        doctor.Fire_Block.SetActive(true);
        doctor.HealthBarParent.SetActive(true);
    }

    /// <summary>
    /// Shows only the left top fire object. Each ActiveFire method turns its own object on and the
    /// other three off, so one flash shows at a time.
    /// </summary>
    void ActiveFireLeftTop()
    {
        FireLeftTop.SetActive(true);
        FireLeftDown.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }
    /// <summary>
    /// After 0.5 seconds, hides the three fire objects other than left top and leaves left top in
    /// whatever state it has then.
    /// </summary>
    IEnumerator DisiableFireExceptLeftTop()
    {
        yield return new WaitForSeconds(0.5f);
        FireLeftDown.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }

    void ActiveFireLeftDown()
    {
        FireLeftDown.SetActive(true);
        FireLeftTop.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }
    /// <summary>
    /// After 0.5 seconds, hides every fire object except left down.
    /// </summary>
    IEnumerator DisiableFireExceptLeftDown()
    {
        yield return new WaitForSeconds(0.5f);
        FireLeftTop.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }

    /// <summary>
    /// Same exclusive pattern for right top. The order of the SetActive calls has no effect on the
    /// result.
    /// </summary>
    void ActiveFireRightTop()
    {
        FireLeftTop.SetActive(false);
        FireLeftDown.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(true);
    }
    /// <summary>
    /// After 0.5 seconds, hides every fire object except right top.
    /// </summary>
    IEnumerator DisiableFireExceptRightTop()
    {
        yield return new WaitForSeconds(0.5f);
        FireLeftTop.SetActive(false);
        FireLeftDown.SetActive(false);
        FireRightDown.SetActive(false);
    }

    void ActiveFireRightDown()
    {
        FireRightDown.SetActive(true);
        FireLeftTop.SetActive(false);
        FireLeftDown.SetActive(false);
        FireRightTop.SetActive(false);
    }
    /// <summary>
    /// After 0.5 seconds, hides every fire object except right down.
    /// </summary>
    IEnumerator DisiableFireExceptRightDown()
    {
        yield return new WaitForSeconds(0.5f);
        FireLeftTop.SetActive(false);
        FireLeftDown.SetActive(false);
        FireRightTop.SetActive(false);
    }

    /// <summary>
    /// Hides all four fire objects at once. DisiableActiveFire calls it after its delay.
    /// </summary>
    void DisiableFire()
    {
        FireLeftTop.SetActive(false);
        FireLeftDown.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }

    /// <summary>
    /// Maps keys to poses for trying out the animator: A left top, S left down, W right top, Z
    /// right down, N normal. GetKeyDown is true only in the frame the key goes down, so this only
    /// reacts if it is called every frame.
    /// </summary>
    void TestAnim()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            AnimFireLeftTop();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            AnimFireLeftDown();
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            AnimFireRightTop();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            AnimFireRightDown();
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            AnimFireNormal();
        }
    }
    /// <summary>
    /// Each Anim method writes all five animator bools so that only its own is true. The strings
    /// must match bool parameters in the gun's Animator Controller.
    /// </summary>
    private void AnimFireLeftTop()
    {
        anim_firegun.SetBool("fglefttop", true);
        anim_firegun.SetBool("fgleftdown", false);
        anim_firegun.SetBool("fgrighttop", false);
        anim_firegun.SetBool("fgrightdown", false);
        anim_firegun.SetBool("fgnormal", false);
    }

    private void AnimFireLeftDown()
    {
        anim_firegun.SetBool("fglefttop", false);
        anim_firegun.SetBool("fgleftdown", true);
        anim_firegun.SetBool("fgrighttop", false);
        anim_firegun.SetBool("fgrightdown", false);
        anim_firegun.SetBool("fgnormal", false);
    }
    private void AnimFireRightTop()
    {
        anim_firegun.SetBool("fglefttop", false);
        anim_firegun.SetBool("fgleftdown", false);
        anim_firegun.SetBool("fgrighttop", true);
        anim_firegun.SetBool("fgrightdown", false);
        anim_firegun.SetBool("fgnormal", false);
    }
    private void AnimFireRightDown()
    {
        anim_firegun.SetBool("fglefttop", false);
        anim_firegun.SetBool("fgleftdown", false);
        anim_firegun.SetBool("fgrighttop", false);
        anim_firegun.SetBool("fgrightdown", true);
        anim_firegun.SetBool("fgnormal", false);
    }
    /// <summary>
    /// Neutral pose, set whenever the target list is found empty.
    /// </summary>
    private void AnimFireNormal()
    {
        anim_firegun.SetBool("fglefttop", false);
        anim_firegun.SetBool("fgleftdown", false);
        anim_firegun.SetBool("fgrighttop", false);
        anim_firegun.SetBool("fgrightdown", false);
        anim_firegun.SetBool("fgnormal", true);
    }


    /// <summary>
    /// Targets are collected by OnTriggerStay2D, so entering the trigger does nothing by itself
    /// here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
    }

    /// <summary>
    /// Clears every fire object 0.2 seconds after the list is found empty. Both FireEnemy and
    /// OnTriggerStay2D start it, and OnTriggerStay2D can start it many times while the list stays
    /// empty.
    /// </summary>
    IEnumerator DisiableFireDelayed()
    {
        yield return new WaitForSeconds(0.2f);
        FireLeftDown.SetActive(false);
        FireLeftTop.SetActive(false);
        FireRightDown.SetActive(false);
        FireRightTop.SetActive(false);
    }

    /// <summary>
    /// Drops an enemy that leaves the trigger, matched by tag. Remove does nothing when the object
    /// is not listed. For the soldier, soldiermap2, soldier2 and doctor tags it also starts a
    /// coroutine that hides the enemy's fire block 5 seconds later.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag == "soldier")
        {
            listEnemyFiregun.Remove(other.gameObject);
            StartCoroutine(DisiableFireBlockSoldier(other.GetComponent<MoveEnemy>()));
        }
        if (other.gameObject.tag == "soldiermap2")
        {
            listEnemyFiregun.Remove(other.gameObject);
            StartCoroutine(DisiableFireBlockSoldierMap2(other.GetComponent<SoldierParentMap2>()));
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            listEnemyFiregun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "tankm")
        {
            listEnemyFiregun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "cyberman")
        {
            listEnemyFiregun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "moto")
        {
            listEnemyFiregun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "tank")
        {
            listEnemyFiregun.Remove(other.gameObject);
        }
        if (other.gameObject.tag == "soldier2")
        {
            listEnemyFiregun.Remove(other.gameObject);
            StartCoroutine(DisiableFireBlockSoldier2(other.GetComponent<Soldier2Parent>()));
        }
        if (other.gameObject.tag == "doctor")
        {
            listEnemyFiregun.Remove(other.gameObject);
            StartCoroutine(DisiableFireBlockDoctor(other.GetComponent<DoctorEnemy>()));
        }
    }

    /// <summary>
    /// Runs for each overlapping collider on every physics step, so it is both how enemies join the
    /// list and how dead ones leave it. An enemy is added only if absent and only while fewer than
    /// four are listed. Example: three are listed and two new soldiers overlap. The first to get a
    /// callback takes the fourth slot, and the other is refused until one leaves or dies.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject.tag == "soldier")
        {
            MoveEnemy soldier = other.GetComponent<MoveEnemy>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            // Because this runs every physics step, a soldier whose health reached zero is dropped
            // shortly after the killing hit, often well before FireEnemy's next call. An enemy
            // already dead when it arrives is added above and removed here in the same call.
            if ((soldier != null) && (soldier.CurrentHealth() <= 0))
            {
                soldier.HealthBarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                soldier.ismove = true;
                soldier.activeMove = true;
                soldier.isDead = false;
            }
        }

        if (other.gameObject.tag == "soldiermap2")
        {
            SoldierParentMap2 soldier_m2 = other.GetComponent<SoldierParentMap2>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            // Besides the flags set for the soldier tag, a dead map 2 soldier also gets isFire set
            // to true.
            if ((soldier_m2 != null) && (soldier_m2.CurrentHealth() <= 0))
            {
                soldier_m2.HealthBarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                soldier_m2.ismove = true;
                soldier_m2.activeMove = true;
                soldier_m2.isDead = false;
                soldier_m2.isFire = true;
            }
        }

        // Jeep, tankm and cyberman all read JeepMoveWayPoint and its HealbarParent field, and each
        // is reset the same way once its health is gone.
        if (other.gameObject.tag == "EnemyJeep")
        {
            JeepMoveWayPoint jeep = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((jeep != null) && (jeep.CurrentHealth() <= 0))
            {
                jeep.HealbarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                jeep.ismove = true;
                jeep.activeMove = true;
                jeep.isDead = false;
            }
        }
        if (other.gameObject.tag == "tankm")
        {
            JeepMoveWayPoint tankm = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((tankm != null) && (tankm.CurrentHealth() <= 0))
            {
                tankm.HealbarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                tankm.ismove = true;
                tankm.activeMove = true;
                tankm.isDead = false;
            }
        }
        if (other.gameObject.tag == "cyberman")
        {
            JeepMoveWayPoint cyberman = other.GetComponent<JeepMoveWayPoint>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((cyberman != null) && (cyberman.CurrentHealth() <= 0))
            {
                cyberman.HealbarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                cyberman.ismove = true;
                cyberman.activeMove = true;
                cyberman.isDead = false;
            }
        }

        if (other.gameObject.tag == "moto")
        {
            MotoParent moto = other.GetComponent<MotoParent>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((moto != null) && (moto.CurrentHealth() <= 0))
            {
                moto.HealthBarParent.SetActive(false);
                listEnemyFiregun.Remove(other.gameObject);
                moto.ismove = true;
                moto.activeMove = true;
                moto.isDead = false;
            }
        }
        // Soldier2 also gets isFire set. It is removed after its flags are set, and that order has
        // no effect on the list.
        if (other.gameObject.tag == "soldier2")
        {
            Soldier2Parent soldier2 = other.GetComponent<Soldier2Parent>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((soldier2 != null) && (soldier2.CurrentHealth() <= 0))
            {
                soldier2.HealthBarParent.SetActive(false);
                soldier2.ismove = true;
                soldier2.activeMove = true;
                soldier2.isFire = true;
                soldier2.isDead = false;
                listEnemyFiregun.Remove(other.gameObject);              
            }
        }
        // Tanks and doctors are only dropped from the list when dead. No health bar or flag
        // changes happen for them here.
        if (other.gameObject.tag == "tank")
        {
            TankControll tank = other.GetComponent<TankControll>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((tank != null) && (tank.CurrentHealth() <= 0))
            {
                listEnemyFiregun.Remove(other.gameObject);
            }
        }

        if (other.gameObject.tag == "doctor")
        {
            DoctorEnemy doctor = other.GetComponent<DoctorEnemy>();
            if (!listEnemyFiregun.Contains(other.gameObject) && listEnemyFiregun.Count < 4)
            {
                listEnemyFiregun.Add(other.gameObject);
            }
            if ((doctor != null) && (doctor.CurrentHealth() <= 0))
            {
                listEnemyFiregun.Remove(other.gameObject);
            }
        }
        // Checked after every overlapping collider's callback, whatever its tag. Any overlap while
        // the list is empty resets the pose and schedules another 0.2 second clear.
        if (listEnemyFiregun.Count <= 0)
        {
            AnimFireNormal();
            StartCoroutine(DisiableFireDelayed());
        }
    }
}
