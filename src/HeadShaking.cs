/*
 * Each time the object is enabled, it plays a crying sound and a head animation while stepping the
 * head renderer through a sprite sequence at a fixed delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeadShaking : MonoBehaviour {

	public Sprite [] headShaking;
	public float headShakingTimeDelay;
	public SpriteRenderer headSprite;

	void Awake()
	{
		headSprite = GetComponent<SpriteRenderer> ();
	}

	void OnEnable()
	{
		StartCoroutine(HeadSpriteChange());
		SoundManager.instance.NappyChangeSmallCrySound ();
		GetComponent<Animation> ().Play ("HeadAnimation");
	}

	IEnumerator HeadSpriteChange()
	{
		SoundManager.instance.NappyChangeSmallCrySound ();
		for (int i = 0; i < headShaking.Length; i++) {
			// Waiting before each swap means 4 sprites at 0.25 s finish after 1 s.
			yield return new WaitForSeconds (headShakingTimeDelay);
			headSprite.sprite = headShaking [i];
		}
	}
}
