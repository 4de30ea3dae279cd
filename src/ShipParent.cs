/*
 * Moves an enemy along its waypoints, keeps its health in a health-bar fill, and handles its
 * death. Health is the fill object's x-scale: DecreaseHealth shrinks it, and Update copies it into
 * currentHealth before DestroyShip checks it. After the last waypoint the ship stops moving. On
 * death it plays a sound, decrements the "number" PlayerPrefs value, adds Values to "gold", and
 * starts a one-second coroutine that recycles the object.
 */
using UnityEngine;
using System.Collections;

public class ShipParent : MonoBehaviour
{
    public Transform[] wayPoints;
    private Transform currentWayPoint;
    private int currentIndex;
    public float Speed;
    public float miDistance;
    private Animator _anim;
    public GameObject HealbarParent;
    public GameObject FillHealbar;
    public GameObject Ship;
    public GameObject Shadown;
    public bool activeMove;
    public bool ismove;
    public int saveanim;
    /// <summary>
    /// This mirrors FillHealbar's local x-scale and is refreshed at the start of every Update.
    /// </summary>
    private float currentHealth;
    public int Values;
    AudioSource[] _audio;
    /// <summary>
    /// Counts the frames spent dead, so the sound and the PlayerPrefs changes happen only on the
    /// first one.
    /// </summary>
    int dieukiengiamquan;
    int numberSoldier;
    int gold;
    // Use this for initialization
    void Start()
    {
        InitializationValues();
    }
    void InitializationValues()
    {
        HealbarParent.SetActive(false);
        currentWayPoint = wayPoints[0];
        currentIndex = 0;
        _anim = Ship.GetComponent<Animator>();
        _audio = GetComponents<AudioSource>();
        dieukiengiamquan = 0;
    }

    void Update()
    {
        // Health must be refreshed before DestroyShip, so that damage applied since the last frame
        // is seen.
        SetCurrentHealth();
        DestroyShip();
        ///Move
        if (!activeMove)
        {
            ShipMoveWayPoint();
        }
    }
    ///Current Health
    void DestroyShip()
    {
        if (currentHealth <= 0)
        {
            dieukiengiamquan++;
            if (dieukiengiamquan == 1)
            {
                _audio[0].Play();

                // The stored "number" goes down by exactly one per destroyed ship, because this
                // block runs only when the counter equals 1.
                numberSoldier = PlayerPrefs.GetInt("number");
                numberSoldier = numberSoldier - 1;
                PlayerPrefs.SetInt("number", numberSoldier);
                print( numberSoldier);

                // Gold is added only if a "gold" key already exists. Otherwise it is left unset.
                if (PlayerPrefs.HasKey("gold"))
                {
                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold + Values;
                    PlayerPrefs.SetInt("gold", gold);
                }
            }
            activeMove = true;
            HealbarParent.SetActive(false);
            Shadown.SetActive(false);


            SetAnim(_anim, false, true);
            StartCoroutine(DeleteShip());
        }
    }
    IEnumerator DeleteShip()
    {
        yield return new WaitForSeconds(1f);
        gameObject.Recycle();
    }
    void ShipMoveToward()
    {
        Vector3 dir = currentWayPoint.transform.position - transform.position;
        dir.z = 0;
        // The step is the direction normalized, times frame time, times Speed. For example, Speed
        // 2 at a deltaTime of 0.02 moves 0.04 units.
        var step = dir.normalized * Time.deltaTime * Speed;
        step.z = 0;
        transform.position += step;
    }

    void ShipMoveWayPoint()
    {
        if (!ismove)
        {
            ShipMoveToward();
        }
        // The arrival check runs even while ismove is true, but by then the ship no longer moves.
        if (Vector3.Distance(currentWayPoint.position, transform.position) < miDistance)
        {
            ChangeDirection();
            currentIndex++;
            // After the last waypoint the index wraps to 0 and ismove stops further movement.
            if (currentIndex > wayPoints.Length - 1)
            {
                currentIndex = 0;
                ismove = true;
            }
            currentWayPoint = wayPoints[currentIndex];
        }
    }
    void ChangeDirection()
    {
        // Sets the move animation only when the next leg is mostly horizontal and goes toward +x.
        // For example, from (0,0) to (3,1), 3 > 1 and 3 > 0, so move is set and saveanim becomes
        // 1.
        if (currentIndex < wayPoints.Length - 1)
        {
            var PosEnd = wayPoints[currentIndex].position;
            var Posnext = wayPoints[currentIndex + 1].position;
            if (Mathf.Abs(Posnext.x - PosEnd.x) > Mathf.Abs(Posnext.y - PosEnd.y))
            {
                if (Posnext.x > PosEnd.x)
                {
                    SetAnim(_anim, true, false);
                    saveanim = 1;
                }
               
            }
        }
    }
    void SetAnim(Animator a, bool b1, bool b2)
    {
        a.SetBool("move", b1);
        a.SetBool("die", b2);
    }

    ///Current Health
    void SetCurrentHealth()
    {
        currentHealth = FillHealbar.transform.localScale.x;

    }
    public void DecreaseHealth(float damage)
    {
        // Each call shrinks the fill's x-scale by damage. For example, 1.0 minus 0.1 gives 0.9,
        // and currentHealth shows the new value only after the next Update.
        if (currentHealth > 0)
        {
            FillHealbar.transform.localScale -= new Vector3(damage, 0, 0);
        }
    }
    public float CurrentHealth()
    {
        return currentHealth;
    }
}
