/*
 * Damages every object tagged enemy for as long as it stays inside this trigger and shows its
 * health bar. Once its health is no longer positive, it deletes the enemy and switches the ShotIce
 * animator to idle. Leaving the trigger only prints a message.
 */
using System.Collections.Generic;
using UnityEngine;

public class IceManager : MonoBehaviour
{
    List<GameObject> listEnemy;
    public GameObject ShotIce;
    float damage;
    Animator anim;
    // Use this for initialization
	void Start ()
    {
        listEnemy = new List<GameObject>();
        // This amount is applied on each OnTriggerStay2D call, so total damage grows with the
        // number of physics steps an enemy spends inside.
        damage = 0.003f;
        anim = ShotIce.GetComponent<Animator>();
    }
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            EnemyMoveWayPoint enemy = other.gameObject.GetComponent<EnemyMoveWayPoint>();
            enemy.HealthBarParent.SetActive(true);
            if (enemy.CurrentHealth() > 0)
            {
                enemy.DecreaseHealth(damage);
            }
            else
            {
                enemy.DeleteEnemy();
                anim.SetBool("shotice", false);
                anim.SetBool("isdle", true);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag=="enemy")
        {
            print("da thoat");
        }
    }
}
