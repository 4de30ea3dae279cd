/*
 * Walks an enemy soldier along a chain of waypoints, stops it to attack Desant targets it was
 * given and overlaps, and removes it when its health runs out. Health is the x scale of the Fill
 * object: it is read into currentHealth at the start of each Update and lowered by shrinking that
 * scale. The flags ismove and activeMove decide whether it moves, and they are set by attacks,
 * death and CancelAttack. saveanim keeps the walking direction so that the end of an attack can
 * restore it. A death lowers the stored number count in PlayerPrefs and adds 7 to the stored gold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveEnemy : MonoBehaviour
{
    public Transform[] wayPoints;
    /// <summary>
    /// Target of the current leg, reset to wayPoints[currentIndex] after each arrival.
    /// </summary>
    private Transform currentWayPoint;
    public float Speed;
    public float minDistance;
    private int currentIndex;
    /// <summary>
    /// True stops MoveToward only; the arrival check in SoldierMoveWayPoint still runs.
    /// </summary>
    public bool ismove;
    /// <summary>
    /// True skips SoldierMoveWayPoint altogether, so there is neither movement nor an arrival
    /// check.
    /// </summary>
    public bool activeMove;
    public bool isDecreased;
    private bool isShotIce;
    public bool isDead;
    /// <summary>
    /// Targets added by SetAttack; FireDesant always attacks the first entry.
    /// </summary>
    private List<GameObject> listDesant;
    public GameObject HealthBarParent;
    public GameObject Fill;
    public GameObject Soldier;
    private Animator anim_soldier;
    /// <summary>
    /// Copy of the Fill x scale, refreshed at the start of each Update; zero or less counts as
    /// dead.
    /// </summary>
    public float currentHealth;
    private float damageDesant;
    private float angleWithDesant;
    private float damageFire;
    private float damageIce;
    private Vector3 dirToDesant;

    public GameObject Ice_Block;
    public GameObject Fire_Block;

    public GameObject virtualBoomBice;
    private VirtualBoomBice bb;

    /// <summary>
    /// Replaced in InitializationValues by every AudioSource on this object; index 0 is played on
    /// death and index 1 while attacking.
    /// </summary>
    public AudioSource[] audio_dead;
    public AudioClip dead;
        
    private int gold;
    private int numberSoldier;
    /// <summary>
    /// Last walking direction from ChangeDirection: 1 right, 2 left, 3 up, 4 down, and 0 before any
    /// direction was chosen.
    /// </summary>
    private int saveanim;
    /// <summary>
    /// Counts DeleteSoldier calls made at zero health; the death rewards run only when it equals 1.
    /// </summary>
    private int dieukiengiamquan;
   

    void Start()
    {
        InitializationValues();
        dieukiengiamquan = 0;



    }

    /// <summary>
    /// Must run before the first Update, which reads the waypoint, list, animator and bb set here;
    /// values of minDistance and audio_dead set in the inspector are overwritten.
    /// </summary>
    void InitializationValues()
    {

        currentWayPoint = wayPoints[0];
        currentIndex = 0;
        minDistance = 0.01f;
        listDesant = new List<GameObject>();
        HealthBarParent.SetActive(false);
        anim_soldier = Soldier.GetComponent<Animator>();
        damageDesant = 0.001f;
        damageFire = 0.005f;

        if(PlayerPrefs.HasKey("number"))
        {
            numberSoldier = PlayerPrefs.GetInt("number");
        }
        else
        {
            numberSoldier = 0;
            PlayerPrefs.SetInt("number", numberSoldier);
        }
        damageIce = 0.0005f;

        bb = virtualBoomBice.GetComponent<VirtualBoomBice>();

        audio_dead = gameObject.GetComponents<AudioSource>();
        
        if(PlayerPrefs.HasKey("gold"))
        {
            gold = PlayerPrefs.GetInt("gold");
        }
        else
        {
            print("ko ton tai");
        }

        isShotIce = false;
    }

    void MoveToward()
    {
        Vector3 distance = currentWayPoint.transform.position - gameObject.transform.position;
        distance.z = 0;
        // The step is Speed * deltaTime along the direction, cut to the distance left so it never
        // goes past the waypoint and the arrival check always sees it.
        Vector3 positionVector = distance.normalized * Mathf.Clamp(Time.deltaTime * Speed, 0, distance.magnitude);
        positionVector.z = 0;
        transform.position += positionVector;
    }

    /// <summary>
    /// On arrival, ChangeDirection gets the index of the reached waypoint, so the soldier faces
    /// along the next leg. Example with three waypoints: reaching 0 compares 0 with 1 and moves the
    /// index to 1; reaching 2 changes no animation, wraps the index to 0 and sets ismove, so the
    /// soldier stays at the last waypoint.
    /// </summary>
    void SoldierMoveWayPoint()
    {
        
        if (!ismove)
        {
            MoveToward();
        }

       
        if (Vector3.Distance(currentWayPoint.transform.position, transform.position) < minDistance)
        {
            ChangeDirection();
            currentIndex++;
            if (currentIndex > wayPoints.Length-1 )
            {
                currentIndex = 0;
                ismove = true;
            }
            currentWayPoint = wayPoints[currentIndex];

        }

    }

    /// <summary>
    /// Picks the walking animation for the leg from wayPoints[currentIndex] to the next point by
    /// its larger axis; equal x and y changes go to the vertical branch. The last index has no next
    /// point, so the animation stays as it is.
    /// </summary>
    void ChangeDirection()
    {

        if(currentIndex < wayPoints.Length-1)
        {
            Vector3 currentPos = wayPoints[currentIndex].position;
            Vector3 nextPos = wayPoints[currentIndex + 1].position;

            if (Mathf.Abs(nextPos.x - currentPos.x) > Mathf.Abs(nextPos.y - currentPos.y))
            {

                if (nextPos.x > currentPos.x)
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
                if (nextPos.y > currentPos.y)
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
    /// angle is the direction from the target to this soldier in degrees, as Atan2 gives it. Above
    /// 90 or below -90 the soldier is left of the target and fires right; between -90 and 90 it
    /// fires left. Exactly 0, ±90 and ±180 match no range and leave the animator unchanged.
    /// Example: a target at (2, 0) and a soldier at (0, 1) give (-2, 1), about 153 degrees, so the
    /// soldier fires right.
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

    // Update is called once per frame
    void Update()
    {
        // Starts another 4.5-second timer on every frame the block is active; each timer hides the
        // block when it ends.
        if (Fire_Block.activeInHierarchy == true)
        {
            StartCoroutine(DisiableFireBlock());
        }

        // Health is refreshed before the death check below; damage that CheckSpeed applies at the
        // end of this frame is seen next frame.
        SetCurrentHealth();

        if (activeMove == false)
        {
            SoldierMoveWayPoint();
        }

        if (isDead == false)
        {
            DeleteSoldier();
        }


        CheckSpeed(bb);
    }

    IEnumerator DisiableFireBlock()
    {
        
        yield return new WaitForSeconds(4.5f);
        Fire_Block.SetActive(false);
    }

    /// <summary>
    /// Speed is rewritten every frame: 0 with the ice block shown while bb.ismove is true,
    /// otherwise 0.72 inside an ice trigger and 1 outside. Ice damage is per frame, not scaled by
    /// time: at 0.0005 a frame, a fill of x scale 1 lasts 2000 frames.
    /// </summary>
    void CheckSpeed(VirtualBoomBice bb)
    {
        

        if (bb.ismove == true)
        {
            Ice_Block.SetActive(true);
            Speed = 0f;
        }
        else
        {
            Ice_Block.SetActive(false);
            if (isShotIce)
            {
                Speed = 0.72f;
                DecreaseHealth(damageIce);
            }
           else
            {
                Speed = 1f;
            }

            
        }
    }

   
    /// <summary>
    /// Stops the walk and hits listDesant[0] by damageDesant on each call, which OnTriggerStay2D
    /// makes on every physics step while a living Desant overlaps. That target is the first listed
    /// one, not necessarily the overlapping collider. activeMove is set only while the target still
    /// has health.
    /// </summary>
    void FireDesant()
    {
        if (listDesant.Count > 0)
        {
            
            GameObject firetarget = listDesant[0].gameObject;
            ismove = true;

            if (firetarget.gameObject != null)
            {
               
                if (firetarget.gameObject.tag == "Desant")
                {
                    if(audio_dead[1].isPlaying == false)
                    {
                        audio_dead[1].PlayScheduled(2);
                    }
                    
                    dirToDesant = gameObject.transform.position - firetarget.transform.position;
                    angleWithDesant = Mathf.Atan2(dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;

                    SetAnimFollowAngle(angleWithDesant);
                    DesantParent4 playerscript = firetarget.GetComponent<DesantParent4>();

                    if (playerscript.CurrentHealth() > 0)
                    {
                        playerscript.DecreasedHealth(damageDesant);
                        activeMove = true;
                    }
                }
                
                
            }


        }
    }

    void SetCurrentPos()
    {
    }

    /// <summary>
    /// Runs every frame while isDead is false, so once health is zero or less the body repeats; the
    /// counter limits the sound, the number decrement and the 7 gold to the first call. Every call
    /// sets the dead animation, stops all movement, zeroes the attack damage, hides the bar and
    /// asks for destruction 1.1 seconds later.
    /// </summary>
    public void DeleteSoldier()
    {
        if (currentHealth <= 0)
        {
            dieukiengiamquan++;
            if (dieukiengiamquan == 1)
            {
                if (audio_dead[0].isPlaying == false)
                {
                    audio_dead[0].PlayScheduled(2);

                }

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

            SetAnimSoldierDead();
            Fire_Block.SetActive(false);
            ismove = true;
            activeMove = true;
            damageDesant = 0.0f;
            HealthBarParent.SetActive(false);
            Destroy(gameObject, 1.10f);
        }
    }

    /// <summary>
    /// The check uses currentHealth from the last Update, so one step can push the scale below
    /// zero: 0.0003 minus 0.0005 gives -0.0002, which DeleteSoldier still treats as dead.
    /// </summary>
    public void DecreaseHealth(float damage)
    {
        if (currentHealth > 0)
        {
            Fill.transform.localScale -= new Vector3(damage, 0f, 0f);
        }
    }

    void SetCurrentHealth()
    {
        currentHealth = Fill.transform.localScale.x;
    }

    public float CurrentHealth()
    {
        return currentHealth;
    }


    /// <summary>
    /// Each SetAnimSoldier method sets exactly one of the seven animator bools to true and the rest
    /// to false.
    /// </summary>
    void SetAnimSoldierDown()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", true);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }

    void SetAnimSoldierUp()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", true);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    
   

    void SetAnimSoldierLeft()
    {
        anim_soldier.SetBool("soldierleft", true);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }

    void SetAnimSoldierRight()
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

    void SetAnimSoldierFireLeft()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierup", false);
        anim_soldier.SetBool("soldierdown", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", true);
        anim_soldier.SetBool("soldierfireright", false);
    }

    void SetAnimSoldierFireRight()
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
    /// The list allows duplicates, and each Remove takes out one entry.
    /// </summary>
    public void SetAttack(DesantParent4 player)
    {
        listDesant.Add(player.gameObject);
    }

    IEnumerator VisiableFireblock()
    {

        yield return new WaitForSeconds(0.85f);
        Fire_Block.SetActive(true);
        HealthBarParent.SetActive(true);
        isDecreased = true;
    }

    /// <summary>
    /// Each of the six ShotIce tags shows the health bar and turns on the single ice flag that
    /// CheckSpeed reads.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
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
    }

    /// <summary>
    /// A departing Desant loses one list entry; all ice tags share one flag, so leaving any of them
    /// clears it.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Desant")
        {
            listDesant.Remove(other.gameObject);
        }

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

        if (other.gameObject.tag == "shootIce6")
        {
            isShotIce = false;
        }
    }

    /// <summary>
    /// While a Desant overlaps, a dead one is dropped and walking resumes with the animation saved
    /// in saveanim, while a living one triggers FireDesant. Either way, this soldier's own zero
    /// health then halts it and keeps isDead false so that Update keeps calling DeleteSoldier.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "Desant")
        {
            DesantParent4 playerscript = other.GetComponent<DesantParent4>();
            if(playerscript.CurrentHealth() <= 0)
            {
                ismove = false;
                activeMove = false;
                listDesant.Remove(other.gameObject);
                if(saveanim == 1)
                {
                    SetAnimSoldierRight();
                }
                if(saveanim == 2)
                {
                    SetAnimSoldierLeft();
                }
                if (saveanim == 3)
                {
                    SetAnimSoldierUp();
                }
                if(saveanim == 4)
                {
                    SetAnimSoldierDown();
                }
            }
            
            else
            {
                FireDesant();
            }
            if(CurrentHealth() <= 0)
            {
              
                ismove = true;
                activeMove = true;
                isDead = false;
            }
            
        }

      
    }

    

   


    IEnumerator DisiableDecreased()
    {
        yield return new WaitForSeconds(4f);
        Fire_Block.SetActive(false);
        isDecreased = false;
    }

    /// <summary>
    /// Resumes walking and forgets every target, then restores the walking animation from saveanim;
    /// with saveanim still 0 the animator keeps its current state.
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
