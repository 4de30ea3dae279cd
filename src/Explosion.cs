/*
 * Each time the object is enabled, it resets to unit scale and shrinks over duration seconds to
 * one minus the curve value at the elapsed fraction, then recycles its game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public AnimationCurve animationCurve;
    public float duration;

    private void OnEnable()
    {
        StartCoroutine(Shrink());
    }

    private IEnumerator Shrink()
    {
        transform.localScale = Vector3.one;
        var elapsed = 0f;
        while (elapsed < duration)
        {
            var scale = 1 - animationCurve.Evaluate(elapsed / duration);
            transform.localScale = new Vector3(scale, scale, scale);

            elapsed += Time.deltaTime;
            yield return 0;
        }

        gameObject.Recycle();
    }
}
