/*
 * Animates a smoke puff while enabled. One coroutine cycles through the smoke sprites without end,
 * showing each for animationDelay seconds. The other moves the puff down to y -3.65 over 1.5 s,
 * starts shrinking it to 0.8 at 0.1 s and starts fading it out over 1 s at 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NappySmokeFadeAnimation : MonoBehaviour {
	public Sprite[] smokeSprites;
	public float animationDelay;
	void OnEnable()
	{
		StartCoroutine ("SmokeAnimation");
		StartCoroutine ("Fading");
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator SmokeAnimation()
	{
		for(int i = 0; i <smokeSprites.Length;i++)
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = smokeSprites [i];
			yield return new WaitForSeconds (animationDelay);
		}
		StartCoroutine ("SmokeAnimation");
	}
	IEnumerator Fading()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y",-3.65,"time", 1.5, "easeType", "Linear"));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (gameObject,iTween.Hash("x",0.8,"y",0.8,"time",1.5,"easeType","Linear"));
		yield return new WaitForSeconds (0.1f);
		iTween.FadeTo (gameObject,iTween.Hash("alpha",0f,"time",1f,"easeType","Linear"));
	}
}
