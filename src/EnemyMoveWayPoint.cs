/*
 * Moves an enemy along a waypoint path at a speed that trigger zones change, and stops to fire at
 * troops tagged Desant that enter its trigger. Health is the x scale of HealthBar, read each
 * Update. Firing runs on a 0.5 second InvokeRepeating timer started in Start that damages the
 * first troop in listOurTroops. Trigger enter and exit keep that list and the ismove and isFiring
 * flags in step, and FireDesant clears both flags once the list is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class EnemyMoveWayPoint : MonoBehaviour
{
    public GameObject HealthBarParent;
    public GameObject HealthBar;
    public GameObject Enemy;
    float Speed;
    bool ismove;
    Animator anim;
    public Transform[] waypoints;
    Transform currWaypoint;
    int currIndex;
    float minDistance = 0.1f;
    float currenthealth;
    bool isFiring;
    /// <summary>
    /// Stays 0 in this class, so FireDesant always hits the first troop in the list.
    /// </summary>
    int index;
    float damage;
    List<GameObject> listOurTroops;
    public GameObject Ice_Block;
    public GameObject virtualBoomBice;
    // Start is called before the first frame update
    void Start()
    {
        HealthBarParent.gameObject.SetActive(false);
        anim = gameObject.GetComponent<Animator>();
        currWaypoint = waypoints[0];
        currIndex = 0;
        listOurTroops = new List<GameObject>();
        index = 0;
        damage = 0.03f;
        Speed = 0.2f;
        // FireDesant runs from the first frame every 0.5 seconds, so a targeted troop gets
        // DecreaseHealth(0.03) twice a second.
        InvokeRepeating("FireDesant",0,0.5f);
         
       
       
    }
    
    void SetAnimDown()
    {
        anim.SetBool("isDown",true);
        anim.SetBool("isLeft",false);
        anim.SetBool("isRight",false);
        anim.SetBool("isFire",false);
    }

    void SetAnimLeft()
    {
        anim.SetBool("isDown",false);
        anim.SetBool("isLeft",true);
        anim.SetBool("isRight",false);
        anim.SetBool("isFire",false);
    }

    void SetAnimRight()
    {
        anim.SetBool("isDown",false);
        anim.SetBool("isLeft",false);
        anim.SetBool("isFire",false);
        anim.SetBool("isRight",true);
    }

    void SetAnimFire()
    {
        anim.SetBool("isDown",false);
        anim.SetBool("isLeft",false);
        anim.SetBool("isFire",true);
        anim.SetBool("isRight",false);
    }
    /// <summary>
    /// The pose comes from the index of the waypoint being headed to: 1 and 3 face down, 2 left, 4
    /// right, and 0 or any index above 4 leaves the pose unchanged.
    /// </summary>
    void SetAnim(int currIndex)
    {
         if(currIndex == 1 )
       {
           SetAnimDown();
       }
       if(currIndex == 2)
       {
           SetAnimLeft();
       }
       if(currIndex == 3)
       {
           SetAnimDown();
       }
       if(currIndex == 4)
       {
           SetAnimRight();
       }
    }
    public void movewaypoint()
    {
       if(!ismove)
       {
       MoveTowardWaypoint();
       }
      
      // Distance is measured from the Enemy object, while MoveTowardWaypoint moves this object's
      // own transform.
      if(Vector2.Distance(currWaypoint.transform.position, Enemy.transform.position)< minDistance)
      {
       
        currIndex++;
        // Past the last waypoint the index wraps to 0 and ismove stops further walking.
        if(currIndex > waypoints.Length-1)
        {
            currIndex = 0;
            ismove = true;
            
        }
        currWaypoint = waypoints[currIndex];
      }
       // isFiring is set while firing, so walking animations do not override the fire animation.
       if(!isFiring)
       {
       SetAnim(currIndex);
       }
       
    }

    void Update()
    {
        movewaypoint();
        // Health at zero or below collapses the whole bar scale to zero, so the stored health
        // reads 0 from the next frame.
        currenthealth = HealthBar.transform.localScale.x;
        if(currenthealth <= 0)
        {
            HealthBar.transform.localScale = new Vector3(0,0,0);
        }
       
    }
    /// <summary>
    /// Five seconds after being started, deletes every PlayerPrefs key, resumes walking and hides
    /// the ice block.
    /// </summary>
    IEnumerator ActiveIce()
    {
        yield return new WaitForSeconds(5);
        PlayerPrefs.DeleteAll();
        ismove = false;
        Ice_Block.SetActive(false);
    }
    public float CurrentHealth()
    {
        return currenthealth;
    }
    public void DecreaseHealth(float damage)
     {
         // Damage only shrinks the bar while the health read in the last Update is above zero.
         if(currenthealth > 0 )
         {
        HealthBar.transform.localScale -= new Vector3(damage,0,0);
         }
     }
    
    public void DeleteEnemy()
    {
         if(currenthealth <= 0 )
          {
             Destroy(gameObject);
          }
     
      }
     public float MoveSpeed()
    {
        return Speed;
    }
     public void MoveTowardWaypoint()
    {
      Vector3 dir =  currWaypoint.transform.position - Enemy.transform.position;
      // z is zeroed before and after normalizing, so the step stays in the 2D plane at Speed units
      // per second.
      dir.z = 0;
      Vector3 velocity = dir.normalized*Time.deltaTime * Speed;
                 velocity.z = 0;
      gameObject.transform.position += velocity;
    }
    void OnTriggerEnter2D(Collider2D other) 
    {
        // Wall destroys the enemy and sell raises Speed from 0.2 to 0.5. A Desant troop with
        // numberenemy above 2 lets the enemy keep walking; otherwise the enemy stops to fire. The
        // troop joins listOurTroops either way.
        if(other.gameObject.tag =="Wall")
        {
          Destroy(gameObject);
        }
        if(other.gameObject.tag == "sell")
        {
           Speed = 0.5f;
        }

        if(other.gameObject.tag == "Desant")
        {
           DesantOurTroop dp = other.GetComponent<DesantOurTroop>();
           if(dp != null)
           {
                 dp.HealthBarParent.SetActive(true);
         if(dp.numberenemy > 2 )
             {
                 ismove = false;
                isFiring = false ;
            }
         else
             {
             SetAnimFire();
             ismove = true;
                 isFiring = true;
            }
                listOurTroops.Add(other.gameObject);
               
           }
            
            
           
           
        }
        
        
    }
    void OnTriggerExit2D(Collider2D other) 
    {
         if(other.gameObject.tag =="sell")
        {
        }
      // Only ShotIce1 is handled here, setting Speed to 1.
      if(other.gameObject.tag == "ShotIce1")
       {
          Speed = 1f;
       }
      if(other.gameObject.tag == "Desant")
       {
          listOurTroops.Remove(other.gameObject);
       }
       
      
    }
    void FireDesant()
    {
        if(listOurTroops.Count > 0)
        {
            GameObject other = listOurTroops[index].gameObject;
            DesantOurTroop dp = other.GetComponent<DesantOurTroop>();
              if(dp != null)
           {
                 dp.HealthBarParent.SetActive(true);
               // A troop with health left takes damage; one at zero or below is passed to
               // DeleteDesant and removed, so the next tick targets the next troop.
               if(dp.CurrentHealth() > 0 )
               {
                dp.DecreaseHealth(damage);
               }
               else
               {
                  dp.DeleteDesant();
                   listOurTroops.Remove(listOurTroops[index].gameObject);
               }
               
           }
            
        }
         // With no troops left, walking resumes and movewaypoint sets the walking poses again.
         if(listOurTroops.Count == 0)
         {
           ismove = false;
           isFiring = false ;
         }
    }
    void OnTriggerStay2D(Collider2D other) 
    {
    }
}
