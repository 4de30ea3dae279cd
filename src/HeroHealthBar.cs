/*
 * Watches the hero's health bar each frame. When the bar is empty, it stops landmine charging and
 * hides Hero_Other. After a delay it refills this bar and HeroDesantParent's fill bar together.
 * When the bar is full, it reactivates HeroDesantParent with fixed damage values and restores
 * landmine speed. The increased flag is recomputed at the end of each Update and read at the start
 * of the next one. The click handlers show or hide the hero's buttons and placement objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HeroHealthBar : MonoBehaviour
{
    float Speed;
    float Persent;
    public GameObject VirtualLandHero;
    public GameObject HeroDesantParent;
    public GameObject HeroDesant;
    public GameObject HealthBarHero;
    public GameObject HeadStone;
    public GameObject Manager2;
    public GameObject Hero_Other;
    bool increased;
    public Button Button_Hero;
    public Button Button_Hero_Enable;
    bool movePlayer;
    Vector3 worldPoint2;
    // Use this for initialization
    void Start()
    {
        // The refill rate per second is Speed * Persent = 0.06 * 0.5 = 0.03 of full width, so an
        // empty bar takes about 33 seconds to reach 1.
        Speed = 0.06f;
        Persent = 0.5f;
        increased = false;

    }
    // Update is called once per frame
    void Update()
    {
        
        if(HealthBarHero.transform.localScale.x<=0)
        {
            // This runs on every frame the bar is empty, so a new two-second coroutine starts each
            // of those frames and several can be pending at once.
            StartCoroutine(IncreaseHealth());
            TestManager2 test = Manager2.GetComponent<TestManager2>();
            test.SpeedLandmine = 0f;
            test.Image_Landmine.fillAmount = 0f;
            Hero_Other.SetActive(false);
        }
        if(increased==true)
        {
            // The test uses >= because the per-frame step can pass 1 without landing on it; any
            // overshoot is kept.
            if(HealthBarHero.transform.localScale.x>=1)
            {
                increased = false;
                HeroDesantParent.SetActive(true);
                HeroDesantParent.GetComponent<CircleCollider2D>().enabled = true;
                HeroDesantParent.GetComponent<HeroDesantParent>().isDead = true;
                HeroDesantParent.GetComponent<HeroDesantParent>().damageSoldier = 0.006f;
                HeroDesantParent.GetComponent<HeroDesantParent>().damageJeep = 0.004f;
                HeadStone.SetActive(false);
                TestManager2 test = Manager2.GetComponent<TestManager2>();
                test.SpeedLandmine = 0.03f;

            }
            else
            {
                // Both bars get the same step so they stay matched; at a deltaTime of 0.02 each
                // grows by 0.02 * 0.06 * 0.5 = 0.0006.
                HealthBarHero.transform.localScale += new Vector3(Time.deltaTime * Speed * Persent, 0, 0);
                HeroDesantParent.GetComponent<HeroDesantParent>().FillHealthBar.transform.localScale += new Vector3(Time.deltaTime * Speed * Persent, 0, 0);
            }
            
        }
        // Any enemy in the hero's list sets increased back to false every frame, so the refill
        // pauses while enemies are near and resumes once the list is empty. An empty bar waits
        // for IncreaseHealth instead.
        if (HeroDesantParent.GetComponent<HeroDesantParent>().listEnemyofHero.Count==0 && HealthBarHero.transform.localScale.x>0)
        {
            increased = true;
        }
        else
        {
            increased = false;
        }

    }
    IEnumerator IncreaseHealth()
    {
        yield return new WaitForSeconds(2f);
        increased = true;
    }
    public void ClickButtonHero()
    {
        Button_Hero_Enable.gameObject.SetActive(true);
        Hero_Other.SetActive(true);
        VirtualLandHero.SetActive(true);
    }
    public void ClickImageHeroEndale()
    {
        Button_Hero_Enable.gameObject.SetActive(false);
        Hero_Other.SetActive(false);
        VirtualLandHero.SetActive(false);
        movePlayer = false;
    }
    
}
