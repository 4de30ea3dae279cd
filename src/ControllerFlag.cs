/*
 * Sets the flag Animator from "isFlag" to "isFlagNormal" 0.4 seconds after start. If the "map1"
 * PlayerPrefs key exists, it does this at once, and the coroutine later sets the same values
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControllerFlag : MonoBehaviour
{
    private Animator anim_flag1;
    void Start()
    {
        anim_flag1 = gameObject.GetComponent<Animator>();
        StartCoroutine(SetAnimFlagNormal());
        if (PlayerPrefs.HasKey("map1"))
        {
            anim_flag1.SetBool("isFlag", false);
            anim_flag1.SetBool("isFlagNormal", true);
        }
    }
    void Update()
    {

    }
    IEnumerator SetAnimFlagNormal()
    {
        yield return new WaitForSeconds(0.4f);
        anim_flag1.SetBool("isFlag", false);
        anim_flag1.SetBool("isFlagNormal", true);
    }
}
