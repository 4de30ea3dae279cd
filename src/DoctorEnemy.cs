/*
 * Drives a walking enemy unit that follows a waypoint path, stops to attack one nearby target at a
 * time, and dies when its health bar runs out. Each frame Update sets the speed from a freeze flag
 * on a VirtualBoomBice and from an ice-slow flag. It then copies health from the health bar's x
 * scale, handles death, and walks and attacks unless the activeMove and isFire flags block them.
 * Trigger callbacks fill a one-entry target list that BloodPump reads, and the per-tag Fire
 * methods pick a fire pose from the angle, pause walking and switch the target's _increasedHealth
 * on or off. Poses are Animator bools set by small methods, and the last walking direction is
 * stored so it can be restored after an attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DoctorEnemy : MonoBehaviour
{
    /// <summary>
    /// Path points visited in array order; Start reads element 0, so at least one is required.
    /// </summary>
    public Transform[] wayPoints;
    Transform currentWayPoint;
    /// <summary>
    /// Arrival radius: once the doctor is closer than this to the current waypoint, that waypoint
    /// counts as reached.
    /// </summary>
    public float minDistance;
    /// <summary>
    /// Overwritten every frame by CheckSpeed, so a value set in the Inspector does not last past
    /// the first Update.
    /// </summary>
    public float Speed;
    int currentIndex;
    public GameObject Ice_Block;
    public GameObject HealthBarParent;
    public GameObject FillHealthBar;
    public GameObject Fire_Block;
    /// <summary>
    /// Its VirtualBoomBice component's ismove flag freezes this doctor in CheckSpeed.
    /// </summary>
    public GameObject virtualBoomBice;
    VirtualBoomBice bb;

    /// <summary>
    /// Becomes true after the last waypoint is reached and stops MoveToWardDoctor from being
    /// called; within this class it is never set back to false.
    /// </summary>
    public bool ismove;
    /// <summary>
    /// True pauses waypoint walking; set while a target's health is below 1 and on death, cleared
    /// when a target leaves range or is dropped.
    /// </summary>
    public bool activeMove;
    /// <summary>
    /// True stops Update from calling BloodPump; set when a target's health reaches zero and on
    /// death.
    /// </summary>
    public bool isFire;
    /// <summary>
    /// Set by entering an ice-shot trigger and cleared on leaving one; CheckSpeed uses it to pick
    /// the slower speed.
    /// </summary>
    public bool isShotIce;
    public GameObject Doctor;
    private Animator _anim_doctor;
    /// <summary>
    /// Current targets; entries are only added while the list is empty, so it holds at most one
    /// object and BloodPump works on index 0.
    /// </summary>
    List<GameObject> _list;
    /// <summary>
    /// Last walking direction chosen by ChangeDirection: 1 right, 2 left, 3 up, 4 down, and 0 until
    /// the first waypoint is passed.
    /// </summary>
    int _saveanim;
    private Vector3 dirToTarget;
    private float angleWithTarget;
    /// <summary>
    /// Copied from the health bar fill's x scale each frame; zero or below means dead.
    /// </summary>
    public float currentHealth;
    /// <summary>
    /// Counts frames spent dead, so the soldier count and gold change only on the first one.
    /// </summary>
    int dieukiengiamquan;
    int numberSoldier;
    int gold;
    AudioSource[] _audio;
void Start()
{
    
    InitializationValues();
    
}
void InitializationValues()
{
    _anim_doctor = Doctor.GetComponent<Animator>();
    _list = new List<GameObject>();
    dieukiengiamquan = 0;
    // Start needs Doctor to carry an Animator and virtualBoomBice to carry a VirtualBoomBice, or
    // CheckSpeed throws on its first call.
    currentWayPoint = wayPoints[0];
    currentIndex = 0;
    // The death sound is taken from index 0 of the AudioSources on this object.
    _audio = GetComponents<AudioSource>();
    bb = virtualBoomBice.GetComponent<VirtualBoomBice>();
    isShotIce = false ;
}
    void Update()
    {

        
        // Order matters: health is read from the bar before DestroyDoctor checks it, and death
        // sets activeMove and isFire in the same frame, so neither walking nor firing runs after
        // it.
        CheckSpeed(bb);
        SetCurrentHealth();
        DestroyDoctor();
        if (!activeMove)
       {
        DoctorMoveWayPoint();
       }
       if(!isFire)
       {
        BloodPump();
       }
      
        
    }
      //* Kiểm tra tình trạng hiện giờ có bị đóng bằng không nếu có thì dừng đi nếu không thì cho đi chậm hơn
    void CheckSpeed(VirtualBoomBice bb)
      {
        // A frozen doctor shows its ice block and stops; otherwise an ice hit gives speed 0.7 and
        // the normal speed is 0.9.
        if (bb.ismove)
        {
            Ice_Block.SetActive(true);
            Speed = 0;

        }
        else 
        {
            Ice_Block.SetActive(false);
            if(isShotIce == true)
            {
                Speed = 0.7f;
            }
            else
            {
                Speed = 0.9f;
            }
        }
      }
       // Tiêu diệt bác sỹ , giảm số lượng quân , thêm vàng
      void DestroyDoctor()
      {
        // Runs on every frame the health is at or below zero, not just once, which is why the
        // counter check guards the saved values.
        if(currentHealth <= 0)
        {
            dieukiengiamquan++;
            // Only the first dead frame gets past this check. The sound starts two seconds late,
            // and the saved number count drops by one, so 5 becomes 4 and a missing key reads as 0
            // and becomes -1. If a gold key exists, 6 is added, so 10 becomes 16; without one
            // there is no reward.
            if(dieukiengiamquan == 1)
            {
                if(! _audio[0].isPlaying)
               {
                 _audio[0].PlayDelayed(2f);
                }
                 numberSoldier = PlayerPrefs.GetInt("number") ;
                 numberSoldier = numberSoldier -1 ;
                 PlayerPrefs.SetInt("number", numberSoldier);


               if(PlayerPrefs.HasKey("gold"))
               {
                 gold = PlayerPrefs.GetInt("gold");
                 gold = gold + 6;
                 PlayerPrefs.SetInt("gold", gold);
               }
           
            }
           
            // These lines run on every dead frame, so the pose, the hidden bar and the halted
            // flags are reapplied and another RecycleDoctor coroutine starts each frame until the
            // object is recycled.
            HealthBarParent.SetActive(false);
            activeMove = true;
            isFire = true;
             Dead();
            StartCoroutine(RecycleDoctor());
          
            
        }
      }
      IEnumerator RecycleDoctor()
      {
        // Waits 0.7 seconds after death before handing the object to Recycle.
        yield return new WaitForSeconds(0.7f);
         
                this.gameObject.Recycle();
          
         
      }

      
      
    // Hàm bắn bác sỹ 
     void BloodPump()
     { 
       
       // Only the first list entry is attacked; each Fire method checks the tag itself, so only
       // the one matching the target's tag does anything.
       if(_list.Count > 0 )
       {
        GameObject other = _list[0].gameObject;

        if(other!=null)
        {  
            FireTank(other); 
            FireSoldier2(other)  ;
            FireSoldierParentMap2(other);
            FireJeep(other);                                             
            FireMoto(other) ; 
            FireTankm(other) ;     
        }
        
    
       }
    }

    /// <summary>
    /// Faces the tank, then compares its health with 1 in three steps. Below 1 pauses walking and
    /// sets the tank's _increasedHealth. At 1 or more walking resumes, the target is dropped and
    /// the walking pose comes back. At 0 or below, checked last, isFire is set, _increasedHealth is
    /// cleared and the target is dropped. For example, health 0.4 ends with walking paused and the
    /// target kept, while health 0 ends with walking resumed and BloodPump switched off.
    /// </summary>
    void FireTank(GameObject other)
    {
        if(other.gameObject.tag =="tank")
            {
                TankControll tk = other.GetComponent<TankControll>();
                // The vector points from the target to the doctor, so the angle gives the doctor's
                // side of the target, which SetAnimFollowAngle turns into a left or right fire
                // pose.
                dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
              if(tk.CurrentHealth() < 1)
                {
                    activeMove = true;
                         tk._increasedHealth = true;
                               
                }
             if(tk.CurrentHealth() >= 1)
                 {
                    activeMove = false;
                     _list.Remove(other.gameObject);
                       SaveAnim();
                }
            if(tk.CurrentHealth() <= 0)
                  {
                       SaveAnim();
                       activeMove = false;
                       isFire = true;
                       tk._increasedHealth = false;
                       _list.Remove(other.gameObject);
                }
                        
           }

    }

    /// <summary>
    /// Same health steps as FireTank, applied to a Soldier2Parent target tagged soldier2.
    /// </summary>
    void FireSoldier2(GameObject other)
    {
    if(other.gameObject.tag =="soldier2")
            {
                Soldier2Parent sp = other.GetComponent<Soldier2Parent>();
              dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
              if(sp.CurrentHealth() < 1)
                {
                    activeMove = true;
                         sp._increasedHealth = true;
                               
                }
             if(sp.CurrentHealth() >= 1)
                 {
                    activeMove = false;
                     _list.Remove(other.gameObject);
                       SaveAnim();
                }
            if(sp.CurrentHealth() <= 0)
                  {
                       SaveAnim();
                       activeMove = false;
                       isFire = true;
                       sp._increasedHealth = false;
                       _list.Remove(other.gameObject);
                }
                        
           }
          

    }

    /// <summary>
    /// Same health steps as FireTank for targets tagged EnemyJeep, read through JeepMoveWayPoint.
    /// </summary>
    void FireJeep(GameObject other)
    {
        if(other.gameObject.tag =="EnemyJeep")
            {
                JeepMoveWayPoint jp = other.GetComponent<JeepMoveWayPoint>();
              dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
            if(jp.CurrentHealth() < 1)
                {
                    activeMove = true;
                         jp._increasedHealth = true;
                               
                }
            if(jp.CurrentHealth() >= 1)
                  {
                         activeMove = false;
                        _list.Remove(other.gameObject);
                        SaveAnim();
                }
             if(jp.CurrentHealth() <= 0)
                 {
                      SaveAnim();
                      activeMove = false;
                      isFire = true;
                      jp._increasedHealth = false;
                      _list.Remove(other.gameObject);
                }
                        
            }

    }

     /// <summary>
     /// Targets tagged tankm are also read through JeepMoveWayPoint, so a tankm object must carry
     /// that component for the health checks to work.
     /// </summary>
     void FireTankm(GameObject other)
    {
        if(other.gameObject.tag =="tankm")
            {
                JeepMoveWayPoint jp = other.GetComponent<JeepMoveWayPoint>();
              dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
            if(jp.CurrentHealth() < 1)
                {
                    activeMove = true;
                         jp._increasedHealth = true;
                               
                }
            if(jp.CurrentHealth() >= 1)
                  {
                         activeMove = false;
                        _list.Remove(other.gameObject);
                        SaveAnim();
                }
             if(jp.CurrentHealth() <= 0)
                 {
                      SaveAnim();
                      activeMove = false;
                      isFire = true;
                      jp._increasedHealth = false;
                      _list.Remove(other.gameObject);
                }
                        
            }

    }

    /// <summary>
    /// Same health steps as FireTank for MotoParent targets tagged moto.
    /// </summary>
    void FireMoto(GameObject other)
    {
        if(other.gameObject.tag =="moto")
            {
                 MotoParent mt = other.GetComponent<MotoParent>();
                dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
            if(mt.CurrentHealth() < 1)
                {
                    activeMove = true;
                         mt._increasedHealth = true;
                               
                }
            if(mt.CurrentHealth() >= 1)
                  {
                         activeMove = false;
                        _list.Remove(other.gameObject);
                        SaveAnim();
                }
            if(mt.CurrentHealth() <= 0)
                 {
                      SaveAnim();
                      activeMove = false;
                      isFire = true;
                      mt._increasedHealth = false;
                      _list.Remove(other.gameObject);
                }
                        
            }

    }

    /// <summary>
    /// Same health steps as FireTank for SoldierParentMap2 targets tagged soldiermap2.
    /// </summary>
    void FireSoldierParentMap2(GameObject other)
    {
        if(other.gameObject.tag =="soldiermap2")
            {
                 SoldierParentMap2 sd = other.GetComponent<SoldierParentMap2>();
                dirToTarget = this.gameObject.transform.position - other.transform.position ;
                angleWithTarget = Mathf.Atan2(dirToTarget.y, dirToTarget.x)*Mathf.Rad2Deg;
                SetAnimFollowAngle(angleWithTarget);
               if(sd.CurrentHealth() < 1)
                {
                    activeMove = true;
                         sd._increasedHealth = true;
                               
                }
             if(sd.CurrentHealth() >= 1)
                 {
                    activeMove = false;
                     _list.Remove(other.gameObject);
                       SaveAnim();
                }
            if(sd.CurrentHealth() <= 0)
                  {
                       SaveAnim();
                       activeMove = false;
                       isFire = true;
                       sd._increasedHealth = false;
                       _list.Remove(other.gameObject);
                }
                        
           }

    }
    
   
   void SetCurrentHealth()
    {
      // Health is whatever x scale the fill bar has, so shrinking the bar is how damage is
      // recorded.
      currentHealth = FillHealthBar.transform.localScale.x;
    }
   public float CurrentHealth()
    {
        return currentHealth ;
    }
    /// <summary>
    /// Shrinks the bar's x scale by damage only while health is above zero, and one hit can push it
    /// below zero: 0.05 minus 0.1 gives -0.05, which still counts as dead. currentHealth is only
    /// refreshed in Update, so several hits in one frame all pass the check.
    /// </summary>
    public void DecreasedHealth(float damage)
    {
        if(currentHealth > 0)
        {
             FillHealthBar.transform.localScale -= new Vector3(damage,0,0);
        }
       
    }

    /// <summary>
    /// A target to the doctor's left gives an angle between -90 and 90 and the left fire pose; one
    /// to the right gives 90 to 180 or -180 to -90 and the right pose. For example, a doctor at
    /// (2,1) and a target at (0,0) give about 26.6 degrees, so FireLeft. Exactly 0, 90, -90 or 180
    /// match no branch and leave the pose as it was.
    /// </summary>
    public void SetAnimFollowAngle(float angle)
    {
        if(angle > 90 && angle < 180 )
        {
            FireRight();
        }
        if(angle < 90 && angle > 0)
        {
            FireLeft();
        }
        if(angle < -90 && angle > -180)
       {
        FireRight();
       }
       if(angle < 0 && angle > -90)
       {
        FireLeft();
       }
    }
     
     // Hàm chuyển động của bác sỹ 

void MoveToWardDoctor()
{
    Vector3 dir = currentWayPoint.position - transform.position;
    // Moves a fixed Speed units per second toward the waypoint whatever the distance; Speed 0.9
    // and a 0.02 s frame give 0.018 units per frame.
    Vector3 velocity = dir.normalized*Time.deltaTime*Speed;
    transform.position += velocity;

}

void DoctorMoveWayPoint()
{
    if(!ismove)
    {
        MoveToWardDoctor();
    }


    // Arrival is checked even after ismove has stopped walking. On reaching waypoint i, the pose
    // is set from the leg from i to i+1 and then the index advances. After the last waypoint the
    // index wraps to 0 and ismove is set, so with three waypoints the doctor stands near waypoint
    // 2 while currentWayPoint becomes waypoint 0.
    if(Vector3.Distance(currentWayPoint.transform.position, transform.position) < minDistance)
    {
        ChangeDirection();
        currentIndex++;
        if(currentIndex > wayPoints.Length-1)
        {
            currentIndex = 0;
            ismove = true;

            
        }
        currentWayPoint = wayPoints[currentIndex];
    }
}

void ChangeDirection()
{
    if(currentIndex < wayPoints.Length-1)
    {
        Vector3 currentPos = wayPoints[currentIndex].position;
        Vector3 nextPos = wayPoints[currentIndex+1].position;
        // The pose follows the larger axis of the next leg: from (0,0) to (3,1), 3 beats 1 and x
        // grows, so Right and code 1; a tie goes to the vertical branch. At the last waypoint
        // there is no next leg and the pose is left unchanged.
        if(Mathf.Abs(nextPos.x - currentPos.x) > Mathf.Abs(nextPos.y - currentPos.y))
        {
            if(nextPos.x > currentPos.x)
            {
               Right();
               _saveanim = 1 ;
            }
            else
            {
             Left();
             _saveanim = 2 ;
            }
            
        }
        else
        {
            if(nextPos.y > currentPos.y)
            {
              Up();
              _saveanim = 3 ;
            
            }
            else
            {
              Down();
              _saveanim = 4 ;
            
             
            }
            
        }
        
        
    }
     
}
  /// <summary>
  /// Restores the walking pose recorded by ChangeDirection once firing ends; with code 0, before
  /// any waypoint has been reached, the animator is left as it is.
  /// </summary>
  void SaveAnim()
  {
    if(_saveanim == 1)
    {
        Right();
    }
    if(_saveanim == 2)
    {
        Left();
    }
    if(_saveanim == 3)
    {
        Up();
    }
    if(_saveanim == 4)
    {
        Down();
    }
  }




// Chuyển động của bác sỹ 
void TestAnimDoctor()
{
        // Holding U, D, L, R, O, F or G forces a pose; when several keys are held each call
        // overrides the one before, so the last matching key in this order wins.
        if(Input.GetKey(KeyCode.U))
    {
         Up();
    }
    if(Input.GetKey(KeyCode.D))
    {
         Down();
    }
    if(Input.GetKey(KeyCode.L))
    {
         Left();
    }
    if(Input.GetKey(KeyCode.R))
    {
         Right();
    }
    if(Input.GetKey(KeyCode.O))
    {
         Dead();
    }
    if(Input.GetKey(KeyCode.F))
    {
        FireLeft();
    }
    if(Input.GetKey(KeyCode.G))
    {
        FireRight();
    }

}

/// <summary>
/// Each pose method writes all seven Animator bools so that exactly one is true; a new pose
/// parameter has to be added to every one of these methods.
/// </summary>
void Left()
{
    _anim_doctor.SetBool("left",true );
    _anim_doctor.SetBool("right",false );
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",false );

}
void Right()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",true );
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",false );

}
void Up()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",false);
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",true );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",false );

}
void Down()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",false );
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",true );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",false );

}
void Dead()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",false );
    _anim_doctor.SetBool("dead",true );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",false );

}
void FireLeft()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",false );
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",true );
    _anim_doctor.SetBool("fireright",false );
}

void FireRight()
{
    _anim_doctor.SetBool("left",false );
    _anim_doctor.SetBool("right",false );
    _anim_doctor.SetBool("dead",false );
    _anim_doctor.SetBool("up",false );
    _anim_doctor.SetBool("down",false );
    _anim_doctor.SetBool("fire",false );
    _anim_doctor.SetBool("fireright",true );
}



     /// <summary>
     /// Any ice shot tag slows the doctor, and leaving any of them clears the slow again.
     /// </summary>
     void OnTriggerEnter2D(Collider2D other) 
     {
        // The tags differ in spelling and case (ShotIce1 to 6, shootice7 and 8, ShotIce9 and 10)
        // and must match the scene tags exactly.
        if(other.gameObject.tag == "ShotIce1")
       {
          isShotIce = true;
       }

        if(other.gameObject.tag == "ShotIce2")
       {
          isShotIce = true;
       }

        if(other.gameObject.tag == "ShotIce3")
       {
         isShotIce = true;
       }
        if(other.gameObject.tag == "ShotIce4")
       {
          isShotIce =true;
       }
        if(other.gameObject.tag == "ShotIce5")
       {
          isShotIce = true;
       }
        if(other.gameObject.tag == "ShotIce6")
       {
          isShotIce = true;
       }

        if(other.gameObject.tag == "shootice7")
       {
          isShotIce = true;
       }
         if(other.gameObject.tag == "shootice8")
       {
          isShotIce = true;
       }
        if(other.gameObject.tag == "ShotIce9")
       {
          isShotIce = true;
       }
        if(other.gameObject.tag == "ShotIce10")
       {
         isShotIce = true;
       }

        
        
      }
      void OnTriggerStay2D(Collider2D other) 
      {
        // A tank is taken as the target only while the list is empty and the tank's activeMove is
        // true, and it is also registered through AddDoctor, which none of the other target types
        // get.
        if(other.gameObject.tag == "tank")
        {
                TankControll tk = other.GetComponent<TankControll>();
                 if(_list.Count<1 && tk.activeMove)
               {
                    tk.AddDoctor(this);
                    _list.Add(other.gameObject);
                    
               }

               // A dead tank is dropped here as well as in FireTank, so whichever runs first
               // removes it; removing an entry that is no longer in the list does nothing.
               if(tk.CurrentHealth() <= 0)
                {
                     if(_list.Contains(tk.gameObject)) 
                       {
                        _list.Remove(other.gameObject);
                       }
                    
                }

                   // If the doctor has died while targeting this tank, the tank's _increasedHealth
                   // and Healing object are switched off.
                   if(CurrentHealth() <= 0)
                  {
                     if(_list.Contains(other.gameObject))
                       { 
                         tk._increasedHealth = false;
                         tk.Healing.SetActive(false);
                        }
                    
                  }
              
             }

            // The other tags follow the same rule: join only an empty list and only while the
            // target's activeMove is true, and leave once its health is 0 or below.
            if(other.gameObject.tag == "moto")
             {
                   MotoParent mp = other.GetComponent<MotoParent>();
                  if(_list.Count<1 && mp.activeMove)
               {
                  _list.Add(other.gameObject);
                  
               }
            
                 if(mp.CurrentHealth() <= 0)
                 {
                     _list.Remove(other.gameObject);
                 }
 
            }

            if(other.gameObject.tag == "soldier2")
             {
                 Soldier2Parent sp = other.GetComponent<Soldier2Parent>();
                   if(_list.Count<1 && sp.activeMove)
               {
                   _list.Add(other.gameObject);
                   
               }

               if(sp.CurrentHealth() <= 0)
               {
                 _list.Remove(other.gameObject);
               }

             }

            if(other.gameObject.tag == "soldiermap2")
             {
                SoldierParentMap2 sp = other.GetComponent<SoldierParentMap2>();
                 if(_list.Count<1 && sp.activeMove)
               {
                    _list.Add(other.gameObject);
                    
               }
               if(sp.CurrentHealth() <= 0)
               {
                 _list.Remove(other.gameObject);
                } 

            }

            if(other.gameObject.tag == "EnemyJeep")
             {
                JeepMoveWayPoint jep = other.GetComponent<JeepMoveWayPoint>();
                 if(_list.Count<1 && jep.activeMove)
               {
                    _list.Add(other.gameObject);
                   
               }

                if(jep.CurrentHealth() <= 0)
               {
                 _list.Remove(other.gameObject);
               }    
              
            }

         // tankm targets are read through JeepMoveWayPoint, as in FireTankm.
         if(other.gameObject.tag == "tankm")
             {
                JeepMoveWayPoint jep = other.GetComponent<JeepMoveWayPoint>();
                 if(_list.Count<1 && jep.activeMove)
               {
                    _list.Add(other.gameObject);
                   
               }

                if(jep.CurrentHealth() <= 0)
               {
                 _list.Remove(other.gameObject);
               }    
              
            }

                     
      }

      void OnTriggerExit2D(Collider2D other) 
      {
         // Leaving range resets the target's Healing object and _increasedHealth, drops it,
         // resumes walking and restores the stored walking pose; each tag repeats these steps with
         // its own component.
         if(other.gameObject.tag == "tank")
        {
            TankControll tk = other.GetComponent<TankControll>();
            tk.Healing.SetActive(false);
            tk._increasedHealth = false; 
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
            
        }
      
        if(other.gameObject.tag == "soldier2")
        {
            Soldier2Parent sp = other.GetComponent<Soldier2Parent>();
            sp.Healing.SetActive(false);
            sp._increasedHealth = false;
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
        }

         if(other.gameObject.tag == "soldiermap2")
        {
           SoldierParentMap2 sp = other.GetComponent<SoldierParentMap2>();
            sp.Healing.SetActive(false);
            sp._increasedHealth = false;
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
        }

            if(other.gameObject.tag == "EnemyJeep")
        {
           JeepMoveWayPoint jp = other.GetComponent<JeepMoveWayPoint>();
            jp.Healing.SetActive(false);
            jp._increasedHealth = false;
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
        }
         if(other.gameObject.tag == "tankm")
        {
           JeepMoveWayPoint jp = other.GetComponent<JeepMoveWayPoint>();
            jp.Healing.SetActive(false);
            jp._increasedHealth = false;
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
        }
        if(other.gameObject.tag == "moto")
        {
            MotoParent mp = other.GetComponent<MotoParent>();
            mp.Healing.SetActive(false);
            mp._increasedHealth = false;
            _list.Remove(other.gameObject);
            activeMove = false;
            SaveAnim();
        }
        if(other.gameObject.tag == "ShotIce1" || other.gameObject.tag == "ShotIce2" || other.gameObject.tag == "ShotIce3" || other.gameObject.tag == "ShotIce4" ||
           other.gameObject.tag == "ShotIce5" || other.gameObject.tag == "ShotIce6" || other.gameObject.tag == "shootice7" || other.gameObject.tag == "shootice8" ||
           other.gameObject.tag == "ShotIce9" || other.gameObject.tag == "ShotIce10")
        {
            isShotIce = false;
        }
      }
}
