using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example component from the health bar package.
/// </summary>
public class Enemy : MonoBehaviour
{    
    public Image progressbar;
    public Texture2D txt;

    void Start()
    {
        // Adds a Slider at runtime starting full; value 1 is the slider's default maximum.
        gameObject.AddComponent<Slider>().value = 1;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
