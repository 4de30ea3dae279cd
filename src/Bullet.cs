/*
 * Moves a bullet along its forward axis at shootSpeed from the moment it is enabled; once the
 * summed per-frame steps reach shootDistance, it spawns the explosion prefab where it stopped and
 * recycles its own game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Explosion explosionPrefab;
    public float shootDistance;
    public float shootSpeed;

    private void OnEnable()
    {
        StartCoroutine(Shoot());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private IEnumerator Shoot()
    {
        var travelledDistance = 0f;
        while (travelledDistance < shootDistance)
        {
            travelledDistance += shootSpeed * Time.deltaTime;
            transform.position += transform.forward * (shootSpeed * Time.deltaTime);
            yield return 0;
        }

        explosionPrefab.Spawn(transform.position);
        gameObject.Recycle();
    }
}
