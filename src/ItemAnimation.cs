using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All three animations share isAnimationRunning. A start request made while another runs ends at
/// once without doing anything.
/// </summary>
public class ItemAnimation : MonoBehaviour
{
    //Animation Curves
    public AnimationCurve animationCurve;
    public AnimationCurve animationCurveX;
    public AnimationCurve animationCurveY;
    public AnimationCurve animationCurveZ;
    //Play animation at the start or not

    public bool playFromStart;
    //Base size for the object
    public Vector3 baseScale;
    //Base position for the object
    public Vector3 basePosition;
    public float animationTime;
    public bool isAnimationRunning = false;
    //To get the base size and position for the object (before playing animation)

    public void getBase()
    {
        baseScale = transform.localScale;
        basePosition = transform.localPosition;
    }
    //Runs coroutine 

    public void ShrinkNGrow()
    {
        // Started by name so that StopCoroutine with the same string can stop it.
        StartCoroutine("ShrinkNGrowCor");
    }
    //Stops coroutine

    public void StopShrinkNGrow()
    {
        StopCoroutine("ShrinkNGrowCor");
        isAnimationRunning = false;
    }

    public void Wobble()
    {
        StartCoroutine("WobbleCor");
    }
    //Stops coroutine

    public void StopWobble()
    {
        StopCoroutine("WobbleCor");
        isAnimationRunning = false;
    }

    public void Shake()
    {
        StartCoroutine("ShakeCor");
    }
    //Stops coroutine

    public void StopShake()
    {
        StopCoroutine("ShakeCor");
        isAnimationRunning = false;
    }

    IEnumerator ShrinkNGrowCor()
    {
        if (!isAnimationRunning)
        {
            isAnimationRunning = true;
            //Calculation For Current Size Of The Animation
            var i = 0.0f;
            var rate = 0.0f;
            Vector3 newScale = new Vector3();
            //Calculation For Start Time Of The Animation
            var currentTime = Time.time;
            // An animationTime of 0 leaves rate at 0, so i never grows and the loop runs until
            // stopped. For example, 0.5 gives a rate of 2, so the run ends after about half a
            // second.
            if (animationTime != 0.0f)
            {
                rate = 1.0f / animationTime;
            }
            while (i <= 1f || i == 0)
            {
                i += Time.deltaTime * rate;
                //Animation Curve Added To Base Scale And Setting New Scale
                newScale = new Vector3(
                baseScale.x + animationCurveX.Evaluate(Time.time - currentTime),
                baseScale.y + animationCurveY.Evaluate(Time.time - currentTime),
                baseScale.z + animationCurveZ.Evaluate(Time.time - currentTime));
                transform.localScale = newScale;
                yield return 0;
            }
            isAnimationRunning = false;
            i = 0;
        }
        yield return 0;
    }

    IEnumerator ShakeCor()
    {
        if (!isAnimationRunning)
        {
            isAnimationRunning = true;
            //Calculation For Current Progress Of The Animation
            var i = 0.0f;
            var rate = 0.0f;
            Vector3 newPosition = new Vector3();
            //Calculation For Start Time Of The Animation
            var currentTime = Time.time;
            if (animationTime != 0.0f)
            {
                rate = 1.0f / animationTime;
            }
            while (i <= 1f || i == 0)
            {
                i += Time.deltaTime * rate;
                //Animation Curve Added To Base Position And Setting New Position
                newPosition = new Vector3(
                basePosition.x + animationCurveX.Evaluate(Time.time - currentTime),
                basePosition.y + animationCurveY.Evaluate(Time.time - currentTime),
                basePosition.z + animationCurveZ.Evaluate(Time.time - currentTime));
                transform.localPosition = newPosition;
                yield return 0;
            }
            isAnimationRunning = false;
            i = 0;
        }
        yield return 0;
    }

    IEnumerator WobbleCor()
    {
        if (!isAnimationRunning)
        {
            isAnimationRunning = true;
            var i = 0.0f;
            var rate = 0.0f;
            var newRotation = new Vector3(0, 0, 1);
            var currentTime = Time.time;
            if (animationTime != 0.0f)
            {
                rate = 1.0f / animationTime;
            }
            while (i <= 1f || i == 0)
            {
                i += Time.deltaTime * rate;
                // Curve value times 25 gives degrees around local Z. A value of 1 tilts by 25
                // degrees.
                transform.localRotation = Quaternion.AngleAxis(animationCurve.Evaluate(Time.time - currentTime) * 25, newRotation);
                yield return 0;
            }
            isAnimationRunning = false;
            i = 0;
        }
        yield return 0;
    }
}

/// <summary>
/// Shake animation that can start itself when playFromStart is set.
/// </summary>
public class Shake : ItemAnimation
{
    void Start()
    {
        //Makes The Animation Curves Loop
        animationCurveX.postWrapMode = WrapMode.Loop;
        animationCurveY.postWrapMode = WrapMode.Loop;
        animationCurveZ.postWrapMode = WrapMode.Loop;
        //Calls getBase function
        getBase();
        //If playFromStart enabled run Shake animation curve in GameObject Start.
        if (playFromStart)
        {
            Shake();
        }
    }

    void Update()
    {

    }
}
