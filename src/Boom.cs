/*
 * Drains health from objects tagged "enemy" while they stay inside this object's 2D trigger, and
 * deletes each one whose health reaches zero. OnTriggerEnter2D adds such objects to listEnemy1 and
 * OnTriggerExit2D removes them, while Update walks the list every frame, so Start must create the
 * list before any trigger fires. A collider tagged "Virtual" or "VirtualRocket" switches the
 * animator from isBoom to isExplosive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boom : MonoBehaviour
{
    private Animator anim;
    private List<GameObject> listEnemy1;
    public GameObject BoomParent;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();    
        listEnemy1 = new List<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        if (listEnemy1.Count > 0)
        {
            // Loops over a ToArray copy because dead enemies are removed from listEnemy1 inside
            // the loop, which would throw if the list itself were being enumerated.
            foreach (GameObject enemy in listEnemy1.ToArray())
            {
                if (enemy != null)
                {
                    EnemyMoveWayPoint enemyMove = enemy.GetComponent<EnemyMoveWayPoint>();
                    if (enemyMove != null)
                    {
                        if (enemyMove.CurrentHealth() > 0)
                        {
                            // Damage is a fixed 0.1 per frame, so it scales with frame rate: at 60
                            // fps an enemy loses 6 health per second.
                            enemyMove.DecreaseHealth(0.1f);
                        }
                        else
                        {
                            listEnemy1.Remove(enemy.gameObject);
                            enemyMove.DeleteEnemy();
                        }
                    }
                }
            }
        }
        if (listEnemy1.Count == 0)
        {
            return;
        }
    }
        IEnumerator ActiveBoom()
    {
        yield return new WaitForSeconds(3f);
    }

     void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Virtual")
        {
            anim.SetBool("isBoom", false);
            anim.SetBool("isExplosive", true);
            StartCoroutine(ActiveBoom());
        }
        if (other.gameObject.tag == "VirtualRocket")
        {
            anim.SetBool("isBoom", false);
            anim.SetBool("isExplosive", true);
            StartCoroutine(ActiveBoom());
        }
        if (other.gameObject.tag == "enemy")
        {
            listEnemy1.Add(other.gameObject);
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemy")
        {
            listEnemy1.Remove(other.gameObject);
        }
    }
}
