/*
 * Each frame reads target coordinates from the PlayerPrefs keys "xx" and "yy", keeping the
 * previous values (zero at first) if a key is missing. It then moves this object toward a point
 * one unit below that target at 10 units per second.
 */
using UnityEngine;

public class BoomBice2 : MonoBehaviour
{
    float x;
    float y;
    Vector3 target;
    private bool ismove;
    private float Speed;
    // Use this for initialization
    void Start()
    {
        Speed = 10f;

    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.HasKey("xx"))
        {
            x = PlayerPrefs.GetFloat("xx");
        }
        if (PlayerPrefs.HasKey("yy"))
        {
            y = PlayerPrefs.GetFloat("yy");
        }
        target = new Vector3(x, y - 1f, 0f);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, target, Speed * Time.deltaTime);
    }
}
