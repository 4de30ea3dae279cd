/*
 * Slides this object right at 2.5 units per second without stopping. Six seconds after it enters a
 * collider tagged "Wall", it is put back where it stood at Start, so it keeps crossing the same
 * path. Each wall entry starts its own delayed reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoMove : MonoBehaviour
{
    private float Speed;
    private Vector3 initialPos;
    // Use this for initialization
    void Start()
    {
        Speed = 2.5f;
        initialPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.right * Time.deltaTime * Speed);
    }

     void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Wall")
        {
            StartCoroutine(SetPosition());
        }
    }
    IEnumerator SetPosition()
    {
        yield return new WaitForSeconds(6f);
        transform.position = initialPos;
    }
}
