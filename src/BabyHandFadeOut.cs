/*
 * Fades this object's UI Image to transparent each time it is enabled, using a coroutine that
 * lowers its alpha once every 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BabyHandFadeOut : MonoBehaviour
{
    private Color colorStart;
    private Color colorEnd;

    void OnEnable()
    {
        StartCoroutine(ReduceAlpha(gameObject));
    }

    void Start()
    {

    }

    void Update()
    {

    }

    IEnumerator ReduceAlpha(GameObject obj)
    {
        float fadeduration = 1f;
        float duration = 0.2f;
        colorStart = gameObject.GetComponent<Image>().color;
        colorEnd = new Color(colorStart.r, colorStart.g, colorStart.b, 0);
        float t = 0.0f;
        while (t < fadeduration)
        {
            yield return new WaitForSeconds(.2f);
            // Color.Lerp clamps the factor t / 0.2, so t = 0.1 gives half the starting alpha, and
            // t of 0.2 or more gives zero.
            obj.GetComponent<Image>().color = Color.Lerp(colorStart, colorEnd, t / duration);
            t += Time.deltaTime;
        }

    }
}
