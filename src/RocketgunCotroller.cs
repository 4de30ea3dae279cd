using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Turret that fires on the first enemy in its trigger range each frame and turns its animation
/// toward the nearest of four corner markers.
/// </summary>
public class RocketgunCotroller : MonoBehaviour
{
    /// <summary>
    /// Enemies in range, in entry order; index 0 is always the one being fired on until it dies or
    /// leaves.
    /// </summary>
    public List<GameObject> listEnemyEocket;
    Animator anim_minigun;
    public GameObject lefttop;
    public GameObject leftdown;
    public GameObject righttop;
    public GameObject rightdown;
    private float lefttopDistance;
    private float leftdownDistance;
    private float righttopDistance;
    private float rightdownDistance;
    public float damageShip;
    public float damageHelicopter;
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
        anim_minigun = gameObject.GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();
    }
    void Update()
    {
        ///Animation Fire Enemy
        if (listEnemyEocket.Count <= 0)
        {
            // isFire is true when there is no target, so it means idle, not firing.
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
    void SetAnimLeftTop()
    {
        anim_minigun.SetBool("mnglefttop", true);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }
    void SetAnimLeftDown()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", true);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }
    void SetAnimRightTop()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", true);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", false);
    }
    void SetAnimRightDown()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", true);
        anim_minigun.SetBool("mngnormal", false);
    }
    void SetAnimNormal()
    {
        anim_minigun.SetBool("mnglefttop", false);
        anim_minigun.SetBool("mngleftdown", false);
        anim_minigun.SetBool("mngrighttop", false);
        anim_minigun.SetBool("mngrightdown", false);
        anim_minigun.SetBool("mngnormal", true);
    }
    void FireEnemy()
    {
        if (gameObject.activeInHierarchy && listEnemyEocket.Count > 0)
        {
            // Only the oldest target is hit; a destroyed entry reads as null here and is skipped,
            // and it stays at index 0 until its trigger exit removes it.
            GameObject other = listEnemyEocket[0].gameObject;
            if (other != null)
            {
                if (other.gameObject.tag == "helicopter")
                {
                    if (!_audio.isPlaying)
                    {
                        _audio.Play();
                    }
                    // Aim is recomputed every frame so the turret follows a moving target.
                    CalDistance(righttop, rightdown, lefttop, leftdown, other);
                    Helicopter hl = other.GetComponent<Helicopter>();
                    if (hl.CurrentHealth() > 0)
                    {
                        hl.HealbarParent.SetActive(true);
                        // Damage is applied once per frame, so the damage per second depends on
                        // frame rate.
                        hl.DecreaseHealth(damageHelicopter);
                    }
                    // Health is read again after the hit so an enemy killed by this shot is
                    // dropped in the same frame.
                    if (hl.CurrentHealth() <= 0)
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
                    ShipParent sp = other.GetComponent<ShipParent>();
                    if (sp.CurrentHealth() > 0)
                    {
                        sp.HealbarParent.SetActive(true);
                        sp.DecreaseHealth(damageShip);
                    }
                    if (sp.CurrentHealth() <= 0)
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
                    // Drones are handled through ShipParent and take the ship damage value.
                    ShipParent sp = other.GetComponent<ShipParent>();
                    if (sp.CurrentHealth() > 0)
                    {
                        sp.HealbarParent.SetActive(true);
                        sp.DecreaseHealth(damageShip);
                    }
                    if (sp.CurrentHealth() <= 0)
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
                    // Airships also use ShipParent but take their own damage value.
                    ShipParent ar = other.GetComponent<ShipParent>();
                    if (ar.CurrentHealth() > 0)
                    {
                        ar.HealbarParent.SetActive(true);
                        ar.DecreaseHealth(damageariship);
                    }
                    if (ar.CurrentHealth() <= 0)
                    {
                        listEnemyEocket.Remove(other);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Picks the corner marker closest to the enemy; on an exact tie no branch matches and the
    /// previous pose is kept.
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
    /// Each call checks one tag, so a collider is added at most once per entry; entering again
    /// after leaving adds it again.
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

    void AddListEnemy(List<GameObject> lists, GameObject enemy, string nameEnemy)
    {
        if (enemy.gameObject.tag == nameEnemy)
        {
            lists.Add(enemy.gameObject);
        }
    }

    void RemoveFromListEnemy(List<GameObject> lists, GameObject enemy, string nameEnemy)
    {
        if (enemy.gameObject.tag == nameEnemy)
        {
            // List.Remove takes out only the first match and does nothing when the object is
            // absent.
            lists.Remove(enemy.gameObject);
        }
    }
}
