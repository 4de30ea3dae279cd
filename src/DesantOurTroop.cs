/*
 * Makes this unit fight the tagged colliders inside its 2D trigger. The trigger handlers keep
 * listEnemy and the numberenemy counter in step, and each Update has FireEnemy damage the first
 * listed "EnemyJeep" or "soldier" and turn both sides' firing animations by that target's angle.
 * This unit's own health is the x scale of HealthBar, read back at the start of every Update, so
 * damage from other scripts shows up one frame later. The animator is driven by eight bools, and
 * each SetAnim method sets exactly one of them true. With no targets, the unit idles and its
 * health bar follows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DesantOurTroop : MonoBehaviour
{
    /// <summary>
    /// Targets in range, in the order they entered.
    /// </summary>
    private List<GameObject> listEnemy;
    private Animator anim;
    /// <summary>
    /// Never changes from 0, so FireEnemy always works on the earliest entered target.
    /// </summary>
    private int index;
    /// <summary>
    /// Health taken from the target each frame: at 60 fps that is 0.3 per second.
    /// </summary>
    private float damage;
    private float currentHealth;
    public GameObject HealthBar;
    public GameObject HealthBarParent;
    public GameObject Desant;
    /// <summary>
    /// Goes up on each tagged entry and down on each tagged exit.
    /// </summary>
    public int numberenemy;
    private bool isFire;

    private float Speed = 5.0f;

    // Use this for initialization
    void Start()
    {
        // Hidden until a jeep or soldier enters the trigger.
        HealthBarParent.SetActive(false);
        listEnemy = new List<GameObject>();
        anim = Desant.GetComponent<Animator>();
        index = 0;
        damage = 0.005f;
    }

    // Update is called once per frame
    void Update()
    {
        currentHealth = this.HealthBar.transform.localScale.x;
        if (currentHealth <= 0)
        {
            // Sets both axes to zero so the bar disappears instead of being drawn with a negative
            // width.
            this.HealthBar.transform.localScale = new Vector2(0.0f, 0.0f);
        }
        FireEnemy();
    }

    /// <summary>
    /// Moves one frame's step per key press, because GetKeyDown is true only on the frame the key
    /// goes down: at 60 fps one press moves about 0.083 units.
    /// </summary>
    private void TestArrowKeys()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * Speed);
            SetAnimDesantUp();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            gameObject.transform.Translate(Vector3.down * Time.deltaTime * Speed);
            SetAnimDesantDown();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            gameObject.transform.Translate(Vector3.left * Time.deltaTime * Speed);
            SetAnimDesantLeft();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            gameObject.transform.Translate(Vector3.right * Time.deltaTime * Speed);
            SetAnimDesantRight();
        }
    }

    /// <summary>
    /// Returns the value cached at the start of this frame's Update.
    /// </summary>
    public float CurrentHealth()
    {
        return currentHealth;
    }

    public void DecreaseHealth(float damage)
    {
        if (currentHealth > 0)
        {
            // The guard uses the cached value, so the scale can go below zero within a frame. For
            // example, 0.003 minus 0.005 gives -0.002, which Update then clamps to 0.
            HealthBar.transform.localScale -= new Vector3(damage, 0, 0);
        }
    }

    /// <summary>
    /// Has no effect until the cached health has reached zero, and then it removes both the unit
    /// and its health bar.
    /// </summary>
    public void DeleteDesant()
    {
        if (currentHealth <= 0)
        {
            Destroy(gameObject);
            Destroy(HealthBarParent.gameObject);
        }
    }

     IEnumerator DeleteLater()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
        numberenemy = 0;
    }

    private void FireEnemy()
    {
        if (listEnemy.Count > 0)
        {
            // Only the front target is handled, so later entries wait until it dies or leaves.
            GameObject enemy = listEnemy[index].gameObject;
            // A destroyed object compares equal to null, so its entry is skipped rather than used.
            if (enemy != null)
            {
                // Both calls run, and each checks the tag, so only the one matching the target
                // acts.
                FireJeep(enemy);
                FireSoldier(enemy);
            }
        }
        if (listEnemy.Count == 0)
        {
            SetAnimDesantNothing();
            // Keeps the bar 0.4 above the unit only while idle; during a fight its place is set by
            // SetPositionHealthBarParent.
            HealthBarParent.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.4f, 0f);
        }
    }

    /// <summary>
    /// Turns the soldier and this unit toward each other, shows the soldier's bar, and drains it.
    /// At zero, the soldier is removed from the list before DeleteEnemy, so the next target moves
    /// to the front.
    /// </summary>
    private void FireSoldier(GameObject enemy)
    {
        if (enemy.gameObject.tag == "soldier")
        {
            SoldierParent soldier = enemy.GetComponent<SoldierParent>();
            soldier.SetAnimFollowAngle(soldier.angle);
            soldier.HealthBarParent.SetActive(true);
            SetAnimFollowAngle(soldier.angle);
            if (soldier.CurrentHealth() > 0)
            {
                soldier.DecreaseHealth(damage);
            }
            else
            {
                listEnemy.Remove(listEnemy[index].gameObject);
                soldier.DeleteEnemy();
            }
        }
    }

    /// <summary>
    /// Works like FireSoldier, but at zero it only drops the jeep from the list and sets isFire,
    /// without deleting the jeep.
    /// </summary>
    private void FireJeep(GameObject enemy)
    {
        if (enemy.gameObject.tag == "EnemyJeep")
        {
            JeepMoveWayPoint jeep = enemy.GetComponent<JeepMoveWayPoint>();
            jeep.SetAnimFollowAngle(jeep.angle);
            SetAnimFollowAngle(jeep.angle);
            jeep.HealbarParent.SetActive(true);
            if (jeep.CurrentHealth() > 0.0f)
            {
                jeep.DecreaseHealth(damage);
            }
            else
            {
                listEnemy.Remove(listEnemy[index].gameObject);
                isFire = true;
            }
        }
    }
    /// <summary>
    /// Maps keys to the animation states, so each state can be triggered by hand.
    /// </summary>
    private void TestAnimDesant()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            SetAnimDesantLeft();
            print("a");
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            SetAnimDesantRight();
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            SetAnimDesantUp();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            SetAnimDesantDown();
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            SetAnimDesantFireRight();
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            SetAnimDesantFireLeft();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            SetAnimDesantDead();
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            SetAnimDesantNothing();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            numberenemy++;
            listEnemy.Add(other.gameObject);
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            numberenemy++;
            listEnemy.Add(other.gameObject);
            HealthBarParent.SetActive(true);
            // The vector points from the other collider to this unit, and Atan2 gives its angle in
            // degrees. For example, a unit at (0,0) with an enemy at (-1,-1) gives p=(1,1) and an
            // angle of 45.
            Vector3 p = gameObject.transform.position - other.transform.position;
            float angle = Mathf.Atan2(p.y, p.x) * Mathf.Rad2Deg;
            SetPositionHealthBarParent(angle);
        }
        if (other.gameObject.tag == "soldier")
        {
            numberenemy++;
            listEnemy.Add(other.gameObject);
            HealthBarParent.SetActive(true);
            Vector3 p = gameObject.transform.position - other.transform.position;
            float angle = Mathf.Atan2(p.y, p.x) * Mathf.Rad2Deg;
            SetPositionHealthBarParent(angle);
        }

    }

    /// <summary>
    /// Shifts the bar only when the new target is the only one, moving it left or right from where
    /// it is according to the angle's quadrant. Exact angles of 0, ±90 and 180 match no branch, so
    /// an enemy directly to the right (angle 180) leaves the bar in place.
    /// </summary>
    private void SetPositionHealthBarParent(float angle)
    {
        if (listEnemy.Count == 1)
        {
            if (angle > 90f && angle < 180f)
            {
                // The two-argument Vector3 sets z to 0.
                HealthBarParent.transform.position = new Vector3(HealthBarParent.transform.position.x - 0.4f, HealthBarParent.transform.position.y);
            }
            if (angle < 90f && angle > 0f)
            {
                HealthBarParent.transform.position = new Vector3(HealthBarParent.transform.position.x + 0.2f, HealthBarParent.transform.position.y);
            }
            if (angle < -90f && angle > -180f)
            {
                HealthBarParent.transform.position = new Vector3(HealthBarParent.transform.position.x - 0.38f, HealthBarParent.transform.position.y);
            }
            if (angle < 0f && angle > -90f)
            {
                HealthBarParent.transform.position = new Vector3(HealthBarParent.transform.position.x + 0.2f, HealthBarParent.transform.position.y);
            }
        }

    }

    /// <summary>
    /// Angles between 90 and 180 or between -180 and -90 give a fire-left animation, and those
    /// between -90 and 90 give fire-right. The exact angles 0, ±90 and 180 leave the animator
    /// unchanged.
    /// </summary>
    private void SetAnimFollowAngle(float angle)
    {
        if (angle > 90f && angle < 180f)
        {
            SetAnimDesantFireLeft();
        }
        if (angle > 0f && angle < 90f)
        {
            SetAnimDesantFireRight();
        }
        if (angle > -180f && angle < -90f)
        {
            SetAnimDesantFireLeft();
        }
        if (angle > -90f && angle < 0f)
        {
            SetAnimDesantFireRight();
        }
    }

    /// <summary>
    /// Each tag is removed and uncounted separately, matching the three increments in
    /// OnTriggerEnter2D.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            listEnemy.Remove(other.gameObject);
            numberenemy--;
        }
        if(other.gameObject.tag == "soldier")
        {
            listEnemy.Remove(other.gameObject);
            numberenemy--;
        }
        if (other.gameObject.tag == "EnemyJeep")
        {
            listEnemy.Remove(other.gameObject);
            numberenemy--;
        }
      
    }

    /// <summary>
    /// Clears the other seven flags so the animator sees only one active state.
    /// </summary>
    private void SetAnimDesantFireLeft()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", true);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }

    private void SetAnimDesantFireRight()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", true);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }

    private void SetAnimDesantNothing()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", true);
        anim.SetBool("desantright", false);
    }

    private void SetAnimDesantLeft()
    {
        anim.SetBool("desantleft", true);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }
    private void SetAnimDesantRight()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", true);
    }
    private void SetAnimDesantUp()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", true);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }
    private void SetAnimDesantDown()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", false);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", true);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }
    /// <summary>
    /// Public, unlike the other state setters, so it can be called from other scripts.
    /// </summary>
    public void SetAnimDesantDead()
    {
        anim.SetBool("desantleft", false);
        anim.SetBool("desantdead", true);
        anim.SetBool("desantfireleft", false);
        anim.SetBool("desantfireright", false);
        anim.SetBool("desantup", false);
        anim.SetBool("desantdown", false);
        anim.SetBool("desantnothing", false);
        anim.SetBool("desantright", false);
    }
}
