/*
 * Walks an enemy to the right and keeps its health slider over it until it touches an OurTroops
 * object. While the overlap lasts, OnTriggerStay2D drains the slider and clears ismove, which
 * freezes both the walking and the bar placement in Update. At zero it returns the other object to
 * its running animation and destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyKill2 : MonoBehaviour
{
    private Vector3 pos;
    public float xOffset;
    public float yOffset;
    public Slider HealthBar;
    public bool ismove = true;

    private Animator anim;
    void Start()
    {
        HealthBar.gameObject.SetActive(false);
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Screen position of the offset point, which is where the bar is placed.
        pos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x + xOffset, transform.position.y + yOffset, transform.position.z));
        if (ismove)
        {
            HealthBar.transform.position = pos;
            gameObject.transform.Translate(Vector3.right * Time.deltaTime);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "OurTroops")
        {
            HealthBar.gameObject.SetActive(true);
            // Each call subtracts 0.01, so a full bar of 1 empties after about 100 calls.
            HealthBar.value -= 0.01f ;
            ismove = false;
            anim.SetBool("isKill", true);
            anim.SetBool("isRun", false);
            if (HealthBar.value <= 0)
            {
                other.gameObject.GetComponent<Animator>().SetBool("isKill", false);
                other.gameObject.GetComponent<Animator>().SetBool("isRun", true);
                Destroy(gameObject);
                HealthBar.value = 1;
            }
        }
    }

}
