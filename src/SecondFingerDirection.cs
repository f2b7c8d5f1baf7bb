/*
 * Repeats a hint animation every 2.5 s: the finger sprite appears, slides to finalPosition over
 * 0.5 s, then hides and snaps back to where it was when enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SecondFingerDirection : MonoBehaviour
{
	private Vector3 defaultFingerPos;

	public Vector3 finalPosition;

	public GameObject nappyClean;

	private void OnEnable()
	{
		nappyClean.SetActive(true);
		defaultFingerPos = gameObject.transform.position;
		StartCoroutine("Lerping");
	}

	public IEnumerator Lerping()
	{
		yield return new WaitForSeconds(2f);
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		iTween.MoveTo(gameObject, iTween.Hash("position", finalPosition, "easeType", "Linear", "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.transform.position = defaultFingerPos;
		// Restarts itself by name to loop. The 0.5 s wait matches the tween time, so the snap back
		// happens as the slide ends.
		StartCoroutine("Lerping");
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
