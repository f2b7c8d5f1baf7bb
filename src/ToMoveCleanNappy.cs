/*
 * Lets the player drag the clean nappy onto the baby. While the nappy is idle a finger hint loops,
 * and a drop outside the target tweens the nappy back to its start. Touching ColliderToOpenNappy
 * locks the nappy and tweens it to finalPos. HeadActivation then hands control to the character's
 * NewAnimationController for the take-off swipes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToMoveCleanNappy : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	private Vector3 defaultPos;

	public GameObject fingerUp;

	public GameObject character;

	public GameObject secondFinger;

	public GameObject nappyPosition;

	public Sprite characterSpr;

	public Vector3 finalPos;

	public GameObject colliderToCollide;

	/// <summary>
	/// Set once the nappy reaches its target. From then on, dragging and the return on release are
	/// ignored.
	/// </summary>
	private bool isNappySelected;

	private void OnEnable()
	{
		secondFinger.SetActive(true);
		nappyPosition.SetActive(true);
		StartCoroutine("StartStopFingerPosition");
		defaultPos = gameObject.transform.position;
		colliderToCollide.SetActive(true);
		gameObject.GetComponent<Collider2D>().enabled = true;
	}

	private void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The offset between the nappy and the pointer, both taken at the nappy's screen depth,
		// keeps the grab point under the finger. Without it the nappy would jump to the cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		secondFinger.SetActive(false);
		StopCoroutine("StartStopFingerPosition");
	}

	private void OnMouseDrag()
	{
		if (!isNappySelected)
		{
			Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			transform.position = Camera.main.ScreenToWorldPoint(position) + offset;
		}
	}

	private void OnMouseUp()
	{
		if (!isNappySelected)
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", defaultPos, "easeType", "Linear", "time", 0.5f));
		}
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "ColliderToOpenNappy")
		{
			// Disabling the target collider makes this branch run only once.
			col.GetComponent<Collider2D>().enabled = false;
			isNappySelected = true;
			StartCoroutine("ChangeSprite");
		}
		// These run on any trigger entry, not only on the target's.
		secondFinger.SetActive(false);
		StopCoroutine("StartStopFingerPosition");
		nappyPosition.SetActive(false);
	}

	public IEnumerator ChangeSprite()
	{
		// HeadActivation is called when this 0.5 s tween completes.
		iTween.MoveTo(gameObject, iTween.Hash("position", finalPos, "time", 0.5f, "easeType", "easeInSine", "oncomplete", "HeadActivation", "oncompletetarget", gameObject));
		yield return null;
	}

	public void HeadActivation()
	{
		// Enabled first: its OnEnable hides the head and hints that are shown below. The take-off
		// swipes stop here, so a wrong-way swipe cannot rerun a take-off step.
		character.GetComponent<NewAnimationController>().enabled = true;
		character.GetComponent<InputManager>().enabled = false;
		NewAnimationController.instance.head.SetActive(true);
		fingerUp.SetActive(true);
		// Started on NewAnimationController.instance, because that is the behaviour that stops it
		// by name on an up swipe.
		NewAnimationController.instance.StartCoroutine("StartStopFingerUp");
		colliderToCollide.SetActive(false);
		// The nappy is hidden and its collider disabled so it cannot be picked up again.
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		character.GetComponent<BabyAnimationForNappyScreen>().StopCoroutine("AnmationOnFourthTouch");
		character.GetComponent<SpriteRenderer>().sprite = characterSpr;
		character.GetComponent<NewAnimationController>().ActivateBottomCollider();
		gameObject.GetComponent<Collider2D>().enabled = false;
	}

	private IEnumerator StartStopFingerPosition()
	{
		while (true)
		{
			// Hint cycle: 3 s hidden, then 2 s playing FingerIndicatingNappyPosition.
			yield return new WaitForSeconds(3f);
			secondFinger.SetActive(true);
			secondFinger.GetComponent<Animation>().Play("FingerIndicatingNappyPosition");
			yield return new WaitForSeconds(2f);
			secondFinger.SetActive(false);
			secondFinger.GetComponent<Animation>().Stop("FingerIndicatingNappyPosition");
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
