/*
 * Drives the nappy take-off sequence on the baby sprite once it is enabled. A press records the 2D
 * collider under the pointer and the release measures the swipe. A matching swipe on
 * ColliderBottom (up), then ColliderRight (left), then ColliderLeft (right) runs three sprite
 * phases in turn, and each phase reveals the next collider and its looping finger hint. After the
 * third phase a heart appears and the baby smiles, and taps on CharacterCollider are then counted
 * until CharacterReset reloads the Nappy scene. Coroutines are started and stopped by string name,
 * so those names must not change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewAnimationController : MonoBehaviour
{
	public Sprite[] babyWearPhaseOne;

	public float babyWearPhaseOneDelay;

	public Sprite[] babyWearPhaseTwo;

	public float babyWearPhaseTwoDelay;

	public Sprite[] babyWearPhaseThree;

	public float babyWearPhaseThreeDelay;

	public Sprite[] babySmiling;

	public float babySmilingDelay;

	public Sprite[] babyNormal;

	public float babyNormalDelay;

	public GameObject finger;

	public GameObject leftCollider;

	public GameObject bottomCollider;

	public GameObject rightCollider;

	public GameObject fingerUp;

	public GameObject fingerRight;

	public GameObject fingerLeft;

	private Vector3 defaultPos;

	private SpriteRenderer thisRenderer;

	public InputManager inputManagerScript;

	public GameObject head;

	public GameObject characterCollider;

	public Sprite resetCharacterprite;

	public GameObject mouth_Red;

	public GameObject smokeFadeFromNappy;

	private RaycastHit2D hit;

	/// <summary>
	/// Counts taps on CharacterCollider since the last OnEnable. A count of 1 replays the smile and
	/// a count of 2 starts the reset.
	/// </summary>
	public int characterClickCounter;

	public bool controlCharacterReset;

	public GameObject heart;

	private Vector2 firstPressPos;

	private Vector2 secondPressPos;

	private Vector2 currentSwipe;

	/// <summary>
	/// Set in Awake to this component. ToMoveCleanNappy uses it to reach the head and to start the
	/// up-swipe hint.
	/// </summary>
	public static NewAnimationController instance;

	private void Awake()
	{
		instance = this;
	}

	public void ActivateBottomCollider()
	{
		bottomCollider.SetActive(true);
	}

	private void OnEnable()
	{
		characterClickCounter = 0;
		smokeFadeFromNappy.SetActive(false);
		head.SetActive(false);
		characterCollider.SetActive(false);
		controlCharacterReset = false;
		mouth_Red.SetActive(false);
		fingerUp.SetActive(false);
		fingerLeft.SetActive(false);
		fingerRight.SetActive(false);
	}

	private void Start()
	{
		thisRenderer = GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		// Flips to true once two taps have been counted and stays true until OnEnable clears it.
		if (!controlCharacterReset && characterClickCounter >= 2)
		{
			controlCharacterReset = true;
		}
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero-direction ray at the touch point returns the collider under it. The result is
			// kept in hit until release, so a swipe only counts if it starts on the collider.
			hit = Physics2D.Raycast(point, Vector2.zero);
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		if (Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			// After normalizing, a swipe counts as up when y > 0 and |x| < 0.5, which is within 30
			// degrees of vertical. A drag of (30, 100) pixels gives about (0.29, 0.96) and passes,
			// while (100, 100) gives (0.71, 0.71) and is rejected. A tap with no movement stays
			// (0, 0) and matches no direction.
			currentSwipe.Normalize();
			if (hit.collider != null && hit.collider.tag == "props1" && hit.collider.name == "ColliderBottom")
			{
				print(hit.collider.name);
				if (currentSwipe.y > 0f && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					SoundManager.instance.NappyTakeONSound();
					Debug.Log("up swipe");
					// The up-hint coroutine was started on instance by ToMoveCleanNappy, and a
					// stop by name only affects the behaviour that started it.
					instance.StopCoroutine("StartStopFingerUp");
					fingerUp.SetActive(false);
					StartCoroutine("BabyAnimationPhaseOne");
				}
			}
			else if (hit.collider != null && hit.collider.tag == "props1" && hit.collider.name == "ColliderRight")
			{
				print(hit.collider.name);
				if (currentSwipe.x < 0f && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					SoundManager.instance.NappyTakeONSound();
					Debug.Log("left swipe");
					StopCoroutine("StartStopFingerRight");
					fingerRight.SetActive(false);
					StartCoroutine("BabyAnimationPhaseTwo");
				}
			}
			else if (hit.collider != null && hit.collider.tag == "props1" && hit.collider.name == "ColliderLeft")
			{
				print(hit.collider.name);
				if (currentSwipe.x > 0f && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					SoundManager.instance.NappyTakeONSound();
					Debug.Log("right swipe");
					StopCoroutine("StartStopFingerLeft");
					fingerLeft.SetActive(false);
					StartCoroutine("BabyAnimationPhaseThree");
				}
			}
			// This check is separate from the swipe branches, so a plain tap is enough. The
			// collider is switched off after each tap, and BabySmilingAnimation turns it back on
			// when it finishes.
			if (hit.collider != null && hit.collider.name == "CharacterCollider")
			{
				SoundManager.instance.NappyChangeLaughSound();
				characterClickCounter++;
				if (characterClickCounter <= 1)
				{
					StartCoroutine("BabySmilingAnimation");
				}
				if (characterClickCounter == 2)
				{
					StartCoroutine("CharacterReset");
				}
				characterCollider.SetActive(false);
			}
		}
	}

	public IEnumerator BabyAnimationPhaseOne()
	{
		bottomCollider.SetActive(false);
		fingerUp.SetActive(false);
		SoundManager.instance.NappyChangeSmallCrySound();
		// Each sprite is shown after its delay rather than before, so a phase of n sprites takes n
		// × babyWearPhaseOneDelay before the 0.5 s pause.
		for (int i = 0; i < babyWearPhaseOne.Length; i++)
		{
			yield return new WaitForSeconds(babyWearPhaseOneDelay);
			thisRenderer.sprite = babyWearPhaseOne[i];
		}
		yield return new WaitForSeconds(0.5f);
		fingerRight.SetActive(true);
		StartCoroutine("StartStopFingerRight");
		rightCollider.SetActive(true);
	}

	public IEnumerator BabyAnimationPhaseTwo()
	{
		rightCollider.SetActive(false);
		SoundManager.instance.NappyChangeSmallCrySound();
		for (int i = 0; i < babyWearPhaseTwo.Length; i++)
		{
			yield return new WaitForSeconds(babyWearPhaseTwoDelay);
			thisRenderer.sprite = babyWearPhaseTwo[i];
		}
		yield return new WaitForSeconds(0.5f);
		fingerLeft.SetActive(true);
		StartCoroutine("StartStopFingerLeft");
		leftCollider.SetActive(true);
	}

	public IEnumerator BabyAnimationPhaseThree()
	{
		leftCollider.SetActive(false);
		SoundManager.instance.NappyChangeSmallCrySound();
		for (int i = 0; i < babyWearPhaseThree.Length; i++)
		{
			yield return new WaitForSeconds(babyWearPhaseThreeDelay);
			thisRenderer.sprite = babyWearPhaseThree[i];
		}
		yield return new WaitForSeconds(0.1f);
		SoundManager.instance.NappyHeartSound();
		Instantiate(heart, new Vector3(0.05f, -0.1f, 1f), Quaternion.identity);
		StartCoroutine("BabySmilingAnimation");
	}

	public IEnumerator BabySmilingAnimation()
	{
		StopCoroutine("BabyNormalAnimation");
		SoundManager.instance.nappyChangeSmallCry_Source.Stop();
		head.SetActive(false);
		// The smile sequence plays twice. With, say, 5 sprites and a 0.1 s delay, that holds the
		// smile for 1 s before the collider reopens.
		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < babySmiling.Length; i++)
			{
				thisRenderer.sprite = babySmiling[i];
				yield return new WaitForSeconds(babySmilingDelay);
			}
		}
		characterCollider.SetActive(true);
		StartCoroutine("BabyNormalAnimation");
	}

	public IEnumerator BabyNormalAnimation()
	{
		while (true)
		{
			for (int i = 0; i < babyNormal.Length; i++)
			{
				yield return new WaitForSeconds(babyNormalDelay);
				thisRenderer.sprite = babyNormal[i];
				// After the first sprite of each cycle there is an extra 1.2 s hold. The loop
				// never ends on its own and is stopped by name in BabySmilingAnimation and
				// CharacterReset.
				if (i == 0)
				{
					yield return new WaitForSeconds(1.2f);
				}
			}
		}
	}

	public IEnumerator CharacterReset()
	{
		StopCoroutine("BabyNormalAnimation");
		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < babySmiling.Length; i++)
			{
				yield return new WaitForSeconds(babySmilingDelay);
				thisRenderer.sprite = babySmiling[i];
			}
		}
		// The idle loop runs for 1.5 s before it is stopped and the reset sprite and red mouth
		// appear. The fart and smoke follow 0.5 s later, and the Nappy scene reloads after 2 more
		// seconds, about 4 s after the smile ends.
		StartCoroutine("BabyNormalAnimation");
		yield return new WaitForSeconds(1.5f);
		StopCoroutine("BabyNormalAnimation");
		thisRenderer.sprite = resetCharacterprite;
		mouth_Red.SetActive(true);
		characterCollider.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		SoundManager.instance.NappyChangeFartSound();
		smokeFadeFromNappy.SetActive(true);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Nappy");
	}

	private IEnumerator StartStopFingerUp()
	{
		while (true)
		{
			yield return new WaitForSeconds(2f);
			fingerUp.SetActive(true);
			fingerUp.GetComponent<Animation>().Play("FingerSwipeUp");
			yield return new WaitForSeconds(1f);
			fingerUp.SetActive(false);
			fingerUp.GetComponent<Animation>().Stop("FingerSwipeUp");
		}
	}

	private IEnumerator StartStopFingerRight()
	{
		while (true)
		{
			yield return new WaitForSeconds(2f);
			fingerRight.SetActive(true);
			fingerRight.GetComponent<Animation>().Play("FingerRight");
			yield return new WaitForSeconds(1f);
			fingerRight.SetActive(false);
			fingerRight.GetComponent<Animation>().Stop("FingerRight");
		}
	}

	private IEnumerator StartStopFingerLeft()
	{
		yield return new WaitForSeconds(2f);
		fingerLeft.SetActive(true);
		fingerLeft.GetComponent<Animation>().Play("FingerLeft");
		yield return new WaitForSeconds(1f);
		fingerLeft.SetActive(false);
		fingerLeft.GetComponent<Animation>().Stop("FingerLeft");
		// Loops by starting a fresh copy of itself instead of using a while loop. A stop by this
		// name halts whichever copy is waiting, which ends the chain.
		StartCoroutine("StartStopFingerLeft");
	}
}
