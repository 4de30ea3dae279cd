/*
 * Runs a rocket turret that tracks enemies inside its 2D trigger, damages them and turns to face
 * them through animator flags. The trigger callbacks add and remove objects tagged helicopter,
 * ship, dron or airship in a shared list, and Update reads that list each frame. While the list
 * holds anything, FireEnemy hits the first entry once per frame, plays the shot sound and calls
 * CalDistance to pick the aim pose. When the list is empty, Update sets the idle pose. Start must
 * run before any of this, because it builds the list and fetches the Animator and AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;
public class RocketgunCotroller : MonoBehaviour
{
    /// <summary>
    /// Holds enemies in the order they entered the trigger, and index 0 is the only one fired at.
    /// Start replaces it with a new empty list, so anything assigned in the Inspector is dropped.
    /// </summary>
    public List<GameObject> listEnemyEocket;
    Animator anim_rocketgun;
    /// <summary>
    /// These four reference objects mark the turret's aim directions, and whichever is nearest the
    /// target picks the pose.
    /// </summary>
    public GameObject lefttop;
    public GameObject leftdown;
    public GameObject righttop;
    public GameObject rightdown;
    /// <summary>
    /// These cache the results of the last CalDistance call and are read only inside it.
    /// </summary>
    private float lefttopDistance;
    private float leftdownDistance;
    private float righttopDistance;
    private float rightdownDistance;
    /// <summary>
    /// Damage is applied once per frame while the target is first in the list. Ship and dron
    /// targets take damageShip, and airship targets take damageariship.
    /// </summary>
    public float damageShip;
    public float damageHelicopter;
    /// <summary>
    /// Update sets this true when the list is empty and false when it has a target. FireEnemy runs
    /// only while it is false.
    /// </summary>
    public bool isFire;
    public float damageariship;
    AudioSource _audio;
    // Use this for initialization
    void Start()
    {
        InitializationValues();
    }
    void InitializationValues(){
        listEnemyEocket = new List<GameObject>();
        anim_rocketgun = gameObject.GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();
    }
    void Update()
    {
        ///Animation Fire Enemy
        if (listEnemyEocket.Count <= 0)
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
    /// Debug key mapping: A, S, W, Z and N force the left-top, left-down, right-top, right-down and
    /// normal poses.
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
    /// Each SetAnim method sets exactly one of the five animator bools true and the rest false, so
    /// only one pose is requested at a time.
    /// </summary>
    void SetAnimLeftTop()
    {
        anim_rocketgun.SetBool("mnglefttop", true);
        anim_rocketgun.SetBool("mngleftdown", false);
        anim_rocketgun.SetBool("mngrighttop", false);
        anim_rocketgun.SetBool("mngrightdown", false);
        anim_rocketgun.SetBool("mngnormal", false);
    }
    void SetAnimLeftDown()
    {
        anim_rocketgun.SetBool("mnglefttop", false);
        anim_rocketgun.SetBool("mngleftdown", true);
        anim_rocketgun.SetBool("mngrighttop", false);
        anim_rocketgun.SetBool("mngrightdown", false);
        anim_rocketgun.SetBool("mngnormal", false);
    }
    void SetAnimRightTop()
    {
        anim_rocketgun.SetBool("mnglefttop", false);
        anim_rocketgun.SetBool("mngleftdown", false);
        anim_rocketgun.SetBool("mngrighttop", true);
        anim_rocketgun.SetBool("mngrightdown", false);
        anim_rocketgun.SetBool("mngnormal", false);
    }
    void SetAnimRightDown()
    {
        anim_rocketgun.SetBool("mnglefttop", false);
        anim_rocketgun.SetBool("mngleftdown", false);
        anim_rocketgun.SetBool("mngrighttop", false);
        anim_rocketgun.SetBool("mngrightdown", true);
        anim_rocketgun.SetBool("mngnormal", false);
    }
    void SetAnimNormal()
    {
        anim_rocketgun.SetBool("mnglefttop", false);
        anim_rocketgun.SetBool("mngleftdown", false);
        anim_rocketgun.SetBool("mngrighttop", false);
        anim_rocketgun.SetBool("mngrightdown", false);
        anim_rocketgun.SetBool("mngnormal", true);
    }
    /// <summary>
    /// Only listEnemyEocket[0] is handled each frame. The target leaves the list either here, once
    /// its health reads zero or less, or when it exits the trigger.
    /// </summary>
    void FireEnemy()
    {
        if (gameObject.activeInHierarchy && listEnemyEocket.Count > 0)
        {
            GameObject other = listEnemyEocket[0].gameObject;
            if (other != null)
            {
                // A GameObject has a single tag, so at most one of the four branches below runs
                // for a target.
                if (other.gameObject.tag == "helicopter")
                {
                    if (!_audio.isPlaying)
                    {
                        _audio.Play();
                    }
                    CalDistance(righttop, rightdown, lefttop, leftdown, other);
                    Helicopter helicopter = other.GetComponent<Helicopter>();
                    // For ShipParent targets, CurrentHealth returns the value cached in that
                    // object's own Update. The check after DecreaseHealth therefore sees the
                    // previous frame's health, and removal can happen one frame later.
                    if (helicopter.CurrentHealth() > 0)
                    {
                        helicopter.HealbarParent.SetActive(true);
                        helicopter.DecreaseHealth(damageHelicopter);
                    }
                    if (helicopter.CurrentHealth() <= 0)
                    {
                        listEnemyEocket.Remove(other);
                    }
                }
                if (other.gameObject.tag == "ship")
                {
                    if (!_audio.isPlaying)
                    {
                        _audio.Play();
                    }
                    CalDistance(righttop, rightdown, lefttop, leftdown, other);
                    ShipParent ship = other.GetComponent<ShipParent>();
                    if (ship.CurrentHealth() > 0)
                    {
                        ship.HealbarParent.SetActive(true);
                        ship.DecreaseHealth(damageShip);
                    }
                    if (ship.CurrentHealth() <= 0)
                    {
                        listEnemyEocket.Remove(other);
                    }
                }
                if (other.gameObject.tag == "dron")
                {
                    if (!_audio.isPlaying)
                    {
                        _audio.Play();
                    }
                    CalDistance(righttop, rightdown, lefttop, leftdown, other);
                    // Dron targets use the ShipParent component and the ship damage value.
                    ShipParent ship = other.GetComponent<ShipParent>();
                    if (ship.CurrentHealth() > 0)
                    {
                        ship.HealbarParent.SetActive(true);
                        ship.DecreaseHealth(damageShip);
                    }
                    if (ship.CurrentHealth() <= 0)
                    {
                        listEnemyEocket.Remove(other);
                    }
                }
                if (other.gameObject.tag == "airship")
                {
                    if (!_audio.isPlaying)
                    {
                        _audio.Play();
                    }
                    CalDistance(righttop, rightdown, lefttop, leftdown, other);
                    ShipParent airship = other.GetComponent<ShipParent>();
                    if (airship.CurrentHealth() > 0)
                    {
                        airship.HealbarParent.SetActive(true);
                        airship.DecreaseHealth(damageariship);
                    }
                    if (airship.CurrentHealth() <= 0)
                    {
                        listEnemyEocket.Remove(other);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Picks the pose whose reference point is strictly nearest the enemy. For example, distances
    /// of 2 (right-top), 5, 4 and 3 select SetAnimRightTop. If two points tie for nearest, none of
    /// the four conditions holds and the previous pose stays.
    /// </summary>
    void CalDistance(GameObject righttop, GameObject rightdown, GameObject lefttop, GameObject leftdown, GameObject enemy)
    {
        ///Calculator Distance Enemy
        rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
        righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
        lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
        leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);
        ///Check Position  Enemy
        ///Set Animation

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

    }

    /// <summary>
    /// Only the four enemy tags get into the list. Entering twice adds the object twice, because
    /// AddListEnemy does not check for duplicates.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        AddListEnemy(listEnemyEocket, other.gameObject, "helicopter");
        AddListEnemy(listEnemyEocket, other.gameObject, "ship");
        AddListEnemy(listEnemyEocket, other.gameObject, "dron");
        AddListEnemy(listEnemyEocket, other.gameObject, "airship");
    }
    void OnTriggerExit2D(Collider2D other)
    {
        RemoveFromListEnemy(listEnemyEocket, other.gameObject, "helicopter");
        RemoveFromListEnemy(listEnemyEocket, other.gameObject, "ship");
        RemoveFromListEnemy(listEnemyEocket, other.gameObject, "dron");
        RemoveFromListEnemy(listEnemyEocket, other.gameObject, "airship");
    }

    /// <summary>
    /// Compares the tag with nameEnemy and adds the object only on an exact match.
    /// </summary>
    void AddListEnemy(List<GameObject> lists, GameObject enemy, string nameEnemy)
    {
        if (enemy.gameObject.tag == nameEnemy)
        {
            lists.Add(enemy.gameObject);
        }
    }

    /// <summary>
    /// List.Remove drops only the first matching entry, and it does nothing if the object is not in
    /// the list.
    /// </summary>
    void RemoveFromListEnemy(List<GameObject> lists, GameObject enemy, string nameEnemy)
    {
        if (enemy.gameObject.tag == nameEnemy)
        {
            lists.Remove(enemy.gameObject);
        }
    }
}
