/*
 * Acts as a turret that keeps a list of targets tagged enemy, soldier or EnemyJeep in the order
 * they enter its trigger, and removes them when they exit. Each frame Fire looks at the entry at
 * index, turns the animator toward it and lowers its health. When its health reaches zero, Fire
 * drops it from the list and shows a short-lived copy of VirtualSoldier or VirtualJeep at its
 * spot. With an empty list the animator returns to idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillEnemy : MonoBehaviour
{
    Animator anim;
    List<GameObject> listEnemy;
    /// <summary>
    /// Index is set to 0 in Start and never changed, so Fire always works on the earliest-added
    /// target still in the list.
    /// </summary>
    int index;
    float damage;

    public GameObject VirtualJeep;
    GameObject jeepDead;

    public GameObject VirtualSoldier;
    GameObject soldierDead;
    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
        listEnemy = new List<GameObject>();
        index = 0;
        // Soldiers lose this amount per frame and jeeps lose 0.1, which is 25 times as much.
        // Neither uses deltaTime, so both rates depend on frame rate.
        damage = 0.004f;
    }
	
	// Update is called once per frame
	void Update ()
    {
        Fire();
	}
    private void Fire()
    {
        if (listEnemy.Count>0)
        {
            GameObject go = listEnemy[index].gameObject;
            if(go!=null)
            {
                // Only soldier and EnemyJeep targets are shot here. An object tagged enemy is never
                // shot or aimed at; it leaves the list below, so the next frame aims at the next
                // target.
                if(go.gameObject.tag=="soldier")
                {
                    SoldierParent soldier = go.GetComponent<SoldierParent>();
                    soldier.HealthBarParent.SetActive(true);
                    // Atan2 gives the direction from this object to the target in degrees, in
                    // (-180, 180]. For example, an offset of (-1, 1) gives 135, which SetAnim maps
                    // to leftup.
                    var offset = go.transform.position - gameObject.transform.position;
                    float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
                    SetAnim(angle);
                    if (soldier.CurrentHealth() > 0)
                    {
                        soldier.DecreaseHealth(damage);
                    }
                    else
                    {
                        // The target is removed first, so on the next frame index 0 refers to the
                        // next target in arrival order.
                        listEnemy.Remove(listEnemy[index].gameObject);
                        soldier.DeleteEnemy();
                        VirtualSoldier.SetActive(true);
                        // VirtualSoldier is activated before copying so the copy starts active.
                        // The copy appears at the soldier's position and rotation and is destroyed
                        // after 1.2 seconds.
                        soldierDead = Instantiate(VirtualSoldier, soldier.transform.position, soldier.transform.rotation);
                        Destroy(soldierDead, 1.2f);
                    }
                }
                if(go.gameObject.tag=="EnemyJeep")
                {
                    JeepMoveWayPoint jeep = go.GetComponent<JeepMoveWayPoint>();
                    print(jeep.CurrentHealth());
                    jeep.HealbarParent.SetActive(true);
                    var offset = jeep.transform.position - gameObject.transform.position;
                    float angle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
                    SetAnim(angle);
                    if (jeep.CurrentHealth()>0)
                    {
                        jeep.DecreaseHealth(0.1f);
                    }
                    else
                    {
                        // The jeep itself is not deleted here; it is only dropped from the list,
                        // and a VirtualJeep copy is shown at its position for 1.2 seconds.
                        listEnemy.Remove(listEnemy[index].gameObject);
                        VirtualJeep.SetActive(true);
                        jeepDead = Instantiate(VirtualJeep, jeep.transform.position, jeep.transform.rotation);
                        Destroy(jeepDead, 1.2f);
                    }
                }
                if(go.gameObject.tag=="enemy")
                {
                    listEnemy.Remove(go);
                }
                
            }
            
                     
        }
        else
        {
            AnimIdle();
        }
    }
    /// <summary>
    /// All four direction flags are cleared so that isdle alone drives the animator while no target
    /// is in range.
    /// </summary>
    private void AnimIdle()
    {
        anim.SetBool("rightup", false);
        anim.SetBool("rightdown", false);
        anim.SetBool("leftup", false);
        anim.SetBool("leftdown", false);
        anim.SetBool("isdle", true);
    }
    /// <summary>
    /// Picks one of four diagonal poses from the angle. (0,30) and (52,90) give rightup, (90,146)
    /// and (138,179) give leftup, (-30,0) and (-100,-54) give rightdown, and (-146,-100) and
    /// (-170,-148) give leftdown. An angle outside these open ranges, such as 45, exactly 90 or
    /// -40, matches no branch and leaves the previous pose set.
    /// </summary>
    private void SetAnim(float angle)
    {  
        #region RIGHT

        if (angle > 0 && angle < 30)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", true);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        if (angle < 0 && angle > -30)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", true);
            anim.SetBool("isdle", false);
        }
        #endregion

        #region LEFT
        if (angle >138 && angle < 179)
        {
            anim.SetBool("leftup", true);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        if (angle > -170 && angle<-148)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", true);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        #endregion

        #region UP
        if (angle < 146 && angle > 90)
        {
            anim.SetBool("leftup", true);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        if (angle > 52 && angle < 90)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", true);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        #endregion

        #region DOWN
        if (angle > -146 &&angle < -100)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", true);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", false);
            anim.SetBool("isdle", false);
        }
        if (angle > -100 && angle < -54)
        {
            anim.SetBool("leftup", false);
            anim.SetBool("leftdown", false);
            anim.SetBool("rightup", false);
            anim.SetBool("rightdown", true);
            anim.SetBool("isdle", false);
        }
        #endregion

    }
    /// <summary>
    /// Objects with any of the three tags are appended in arrival order, which decides which one
    /// Fire targets; other tags are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "enemy")
        {
            listEnemy.Add(other.gameObject);
        }
        if(other.gameObject.tag=="soldier")
        {
            listEnemy.Add(other.gameObject);
        }
        if(other.gameObject.tag =="EnemyJeep")
        {
            listEnemy.Add(other.gameObject);
        }
    }
    /// <summary>
    /// Remove drops only the first matching entry and returns quietly if the object was already
    /// removed by Fire.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            listEnemy.Remove(other.gameObject);
        }
        if(other.gameObject.tag=="soldier")
        {
            listEnemy.Remove(other.gameObject);
        }
        if(other.gameObject.tag=="EnemyJeep")
        {
            listEnemy.Remove(other.gameObject);
        }
    }
}
