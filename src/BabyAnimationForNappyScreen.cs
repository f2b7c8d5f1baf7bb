using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The baby's frames while the dirty nappy comes off: a crying loop from the start, then for each
/// of the four swipes a step animation followed by its idle loop. InputManager and
/// ToMoveCleanNappy stop these by name, so each one is started by name.
/// </summary>
public class BabyAnimationForNappyScreen : MonoBehaviour
{
	public Sprite[] babyCrying;

	public Sprite[] babyFirstTouch;

	public Sprite[] babyAfterFirstTouch;

	public Sprite[] babySecondTouch;

	public Sprite[] babyAfterSecondTouch;

	public Sprite[] babyThirdTouch;

	public Sprite[] babyAfterThirdTouch;

	public Sprite[] babyFourthTouch;

	public float babyTouchDelay;

	private SpriteRenderer thisRenderer;

	private void OnEnable()
	{
		thisRenderer = GetComponent<SpriteRenderer>();
		StartCoroutine("BabyCryingInLoop");
	}

	public IEnumerator BabyCryingInLoop()
	{
		while (true)
		{
			SoundManager.instance.NappyChangeCrySound();
			foreach (object step in PlayFrames(babyCrying)) yield return step;
			yield return null;
		}
	}

	public IEnumerator AnimationOnFirstTouch()
	{
		foreach (object step in PlayFrames(babyFirstTouch)) yield return step;
		StartCoroutine("AnimationAfterFirstTouch");
	}

	public IEnumerator AnimationAfterFirstTouch()
	{
		return LoopFrames(babyAfterFirstTouch);
	}

	public IEnumerator AnimationOnSecondTouch()
	{
		foreach (object step in PlayFrames(babySecondTouch)) yield return step;
		StartCoroutine("AnimationAfterSecondTouch");
	}

	public IEnumerator AnimationAfterSecondTouch()
	{
		return LoopFrames(babyAfterSecondTouch);
	}

	public IEnumerator AnimationOnThirdTouch()
	{
		foreach (object step in PlayFrames(babyThirdTouch)) yield return step;
		StartCoroutine("AnimationAfterThirdTouch");
	}

	public IEnumerator AnimationAfterThirdTouch()
	{
		return LoopFrames(babyAfterThirdTouch);
	}

	/// <summary>
	/// The baby without nappy, until ToMoveCleanNappy.HeadActivation stops it.
	/// </summary>
	public IEnumerator AnmationOnFourthTouch()
	{
		return LoopFrames(babyFourthTouch);
	}

	private IEnumerable PlayFrames(Sprite[] frames)
	{
		for (int i = 0; i < frames.Length; i++)
		{
			yield return new WaitForSeconds(babyTouchDelay);
			thisRenderer.sprite = frames[i];
		}
	}

	private IEnumerator LoopFrames(Sprite[] frames)
	{
		while (true)
		{
			foreach (object step in PlayFrames(frames)) yield return step;
			yield return null;
		}
	}
}
