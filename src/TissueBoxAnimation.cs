/*
 * On enable the tissue box plays its jump-out sound and slides to destination in 0.5 s. When the
 * tween ends, Wiping starts a finger-wipe hint that shows for 1 s every 3 s. One tap disables the
 * box's collider and shows the napkin. On disable the box returns to its saved position, so the
 * next enable starts from the same spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TissueBoxAnimation : MonoBehaviour
{
	public static TissueBoxAnimation instance;

	private Vector3 defaultPos;

	public Vector3 destination;

	public GameObject fingerWipe;

	private RaycastHit2D hit;

	public GameObject tissueNapkin;

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		SoundManager.instance.NappyChangeJumpoutSound();
		defaultPos = gameObject.transform.position;
		GetComponent<Collider2D>().enabled = true;
		iTween.MoveTo(gameObject, iTween.Hash("position", destination, "easeType", "easeInSine", "time", 0.5f, "oncomplete", "Wiping", "oncompleteobject", gameObject));
	}

	public void OnMouseDown()
	{
		GetComponent<Collider2D>().enabled = false;
		tissueNapkin.SetActive(true);
	}

	private void Wiping()
	{
		StartCoroutine("StartStopFingerWipe");
	}

	private void OnDisable()
	{
		gameObject.transform.position = defaultPos;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private IEnumerator StartStopFingerWipe()
	{
		// Runs until this GameObject is deactivated, which ends its coroutines.
		while (true)
		{
			yield return new WaitForSeconds(2f);
			fingerWipe.SetActive(true);
			fingerWipe.GetComponent<Animation>().Play("FingerWipe");
			yield return new WaitForSeconds(1f);
			fingerWipe.SetActive(false);
			fingerWipe.GetComponent<Animation>().Stop("FingerWipe");
		}
	}
}
