/*
 * Moves a rocket toward a point stored in PlayerPrefs and explodes it when it touches a tower.
 * Update rebuilds the target every frame and, while ismove is set, starts RocketMove. A tower hit
 * starts the explosion animation, plays the sound and destroys the object after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TestBoom3 : MonoBehaviour
{
    private float x;
    private float y;
    private float z;
    private Vector3 target;
    public float Speed;
    private Animator anim;
    public bool ismove;

    private AudioSource audio_rocket;
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        audio_rocket = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.HasKey("x"))
        {
            x = PlayerPrefs.GetFloat("x");
        }


         if(PlayerPrefs.HasKey("y"))
        {
            y = PlayerPrefs.GetFloat("y");
        }


         if(PlayerPrefs.HasKey("z"))
        {
            z = PlayerPrefs.GetFloat("z");
        }

        // A missing key keeps the previous value, which starts at 0. The target sits 0.65 right of
        // the stored x, so a stored x of 2 gives a target x of 2.65.
        target = new Vector3(x+0.65f,y,z);
        if(ismove)
        {
             // A new coroutine starts every frame while ismove is true. Each one waits 1.2 seconds
             // and then moves one step, so motion begins 1.2 seconds after ismove turns on.
             StartCoroutine(RocketMove());
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
       
       if(other.gameObject.tag == "tower")
       {
           StartCoroutine(SetAnimExplosive1());
           StartCoroutine(DestroyRocket());
           audio_rocket.Play();
       }
    }
    IEnumerator RocketMove()
    {
        yield return new WaitForSeconds(1.2f);
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, target, Speed*Time.deltaTime);
    }

    /// <summary>
    /// Destroying the object after 1.2 seconds also stops any RocketMove coroutines still waiting.
    /// </summary>
    IEnumerator DestroyRocket()
    {
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }

    IEnumerator SetAnimExplosive1()
    {
        yield return new WaitForSeconds(.1f);
        SetAnimExplosive();
    }
    void SetAnimExplosive()
    {
        anim.SetBool("isRocket",false);
        anim.SetBool("isExplosive",true);
    }
}
