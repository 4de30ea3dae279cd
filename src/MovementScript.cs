/*
 * Slides the object along x by the horizontal input axis until game over, and drains the health
 * bar slider by 0.011 on each physics step spent inside a collider named Fire.
 */
using UnityEngine.UI;
using UnityEngine;

public class MovementScript : MonoBehaviour {

    public Slider healthBarSlider;
    public Text gameOverText;
    bool isGameOver;

    // Use this for initialization
    void Start () {
        gameOverText.enabled = false;    
	}
	
	// Update is called once per frame
	void Update () {

        if (!isGameOver)
        {
            transform.Translate(Input.GetAxis("Horizontal") * Time.deltaTime, 0, 0);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == ("Fire") && healthBarSlider.value > 0)
        {
            healthBarSlider.value -= 0.011f;

        }
        
        else
        {
            // Any other overlapping collider, or Fire once the slider is at 0, ends the game.
            isGameOver = true;
            gameOverText.enabled = true;
            print("game over");

        }

        
            
        }
}
