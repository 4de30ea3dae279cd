/*
 * Walks right at one unit per second and keeps a UI Slider over the object by projecting an offset
 * point to screen space. Entering a trigger named "Enemy" stops the walk and switches the
 * animation. Staying in it drains the slider until the enemy's slider falls to 0.03.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerKill : MonoBehaviour
{
    Animator anim;

    public Vector3 pos;
    public float xOffset;
    public float yOffset;
    public Slider HealthBar;
    bool ismove = true;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        HealthBar.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        pos = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x + xOffset , transform.position.y + yOffset, transform.position.z));
        if (ismove)
        {
            // The bar follows only while walking; once stopped it stays where it was last placed.
            HealthBar.transform.position = pos;
            gameObject.transform.Translate(Vector3.right * Time.deltaTime);
        }
        else
        {

        }
           
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if( other.gameObject.name == "Enemy")
        {
            ismove = false;
            anim.SetBool("isKill", true);
            anim.SetBool("isRun", false);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "Enemy")
        {
            HealthBar.gameObject.SetActive(true);
            // Drains 0.001 for each physics step of contact; 1000 steps empty a full slider.
            HealthBar.value -= 0.001f;
            // Needs a GuiHealth on the other object, and it resumes at 0.03 rather than at zero.
            if (other.gameObject.GetComponent<GuiHealth>().slider.value <= 0.03)
            {
                ismove = true;
            }
        }
    }
}
