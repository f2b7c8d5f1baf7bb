/*
 * Animates a baby character by swapping sprites on characterType[0]. An endless idle loop runs
 * until a tap on a named limb or belly collider, or a pointer drag, starts a one-shot sequence.
 * That sequence stops the idle loop, steps through its sprites, clears the busy flags and restarts
 * idle. hitcolliders is the shared busy flag: Update sets it, and the sequences or the idle cycle
 * clear it, so new input is ignored while a reaction runs. Idle and every sequence are started by
 * string name, which StopCoroutine by name needs. EnableDisableGameobject swaps this animated view
 * for the characterType[1] sprite and locks input.
 */
using UnityEngine;
using System.Collections;

public class IdleCharacterAnimation : MonoBehaviour
{

	public GameObject forTriggeringAnimation;
	public GameObject touchCollider;
	/// <summary>
	/// Index 0 is the renderer every sequence draws on; index 1 is the other sprite shown in its
	/// place while EnableDisableGameobject(false) is in effect.
	/// </summary>
	public GameObject[] characterType;
	public Sprite defaultSprite;
	/// <summary>
	/// BabyIdleAnimation reads indexes 0 to 5, so this needs at least six sprites.
	/// </summary>
	[Space(5)][Header("CharacterIdleSprite")]
	public Sprite[] characterIdleSprite;
	/// <summary>
	/// BabyLeftLegAnimation reads indexes 0 to 3.
	/// </summary>
	[Header("CharacterLeftLegSprite")][Space(5)]
	public Sprite[] characterLeftLegSprite;
	/// <summary>
	/// Played in full by BabyLefthandAnimation, so any length works, including empty.
	/// </summary>
	[Space(5)][Header("CharacterLeftHandSprite")]
	public Sprite[] characterLeftHandSprite;
	/// <summary>
	/// BabyRighthandAnimation reads indexes 0 to 4.
	/// </summary>
	[Space(5)][Header("CharacterRightHandSprite")]
	public Sprite[] characterRightHandSprite;
	/// <summary>
	/// BabyRightLegAnimation reads indexes 0 to 2.
	/// </summary>
	[Header("CharacterRightLegSprite")][Space(5)]
	public Sprite[]characterRightLegSprite;
	[Space(5)][Header("CharacterSwipeSprite")]
	public Sprite[]characterSwipeSprite;
	[Header("CharacterLaughSprite")][Space(5)]
	public Sprite[]characterLaughSprite;
	[Header("CharacterSummerSaultSprite")][Space(5)]
	public float touchAnimationDelay;
	public GameObject touchColliders;
	public GameObject rightLegColliders;
	public GameObject LeftLegColliders;
	public GameObject rightHandColliders;
	public GameObject LeftHandColliders;
	public Sprite[] idleAnimationOne;
	public Sprite[] idleAnimationTwo;
	public float idleAnimation1Delay;
	public float idleAnimation2Delay;
	RaycastHit2D hit;
	public int currentAnimationId; 
	public int previousAnimationId; 
	public AnimationType animationtype; 
	public float characterIdleSpriteDelay;
	public float characterLeftLegSpriteDelay;
	public float characterLeftHandSpriteDelay;
	public float characterRightHandSpriteDelay;
	public float characterRightLegSpriteDelay;
	public float characterSwipeSpriteDelay;
	public float characterLaughtSpriteDelay;
	public float characterSummerSaultSpriteDelay;
	public float characterHeadTouchSpriteDelay;
	public bool controlCharacterAnimation;
	public Sprite characterNormalSprite;
	public GameObject babyHand;
	/// <summary>
	/// Recorded on every press, including taps that start a limb sequence, and compared with the
	/// release point to measure a drag.
	/// </summary>
	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	public FingerIndication fingerindicationaccess;
	/// <summary>
	/// Set when a swipe starts and cleared when any sequence other than the laugh ends; while true,
	/// releases are ignored.
	/// </summary>
	public bool controlSwipe;
	/// <summary>
	/// Written by the sequences and EnableDisableGameobject; nothing in this class reads it.
	/// </summary>
	public  bool idleAnimationControl;
	/// <summary>
	/// Busy flag, true from the press or release that starts a sequence until that sequence ends or
	/// the idle cycle reaches its rest, and held true while the baby is switched off.
	/// </summary>
	public bool hitcolliders;

	public enum AnimationType
	{
		Idle, 
		LeftLeg, 
		LeftHand, 
		RightLeg, 
		RightHand,
		Swipe,
		LaughAnimation,
	}

	public static IdleCharacterAnimation instance;
	/// <summary>
	/// BallModeController.instance must already be set when this runs.
	/// </summary>
	void Awake()
	{
		instance=this;
		BallModeController.instance.rigid.isKinematic=true;
	}
	void OnEnable()
	{
		// Clears the swipe lock and starts idle by name so the sequences' StopCoroutine calls can
		// find it; hitcolliders keeps whatever value it had.
		characterType[0].GetComponent<SpriteRenderer>().enabled=true;
		touchCollider.SetActive(true);
		forTriggeringAnimation.SetActive(false);
		characterType[1].GetComponent<SpriteRenderer>().enabled=false;
		idleAnimationControl=false;
		controlSwipe=false;
		controlCharacterAnimation=false;
        StartCoroutine("BabyIdleAnimation");
    }
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			firstPressPos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			Vector3 mousePos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
			 // A zero direction makes the cast a point test that returns the collider under the
			 // pointer, if any.
			 hit = Physics2D.Raycast(mousePos,Vector2.zero);
				// A press that hits a collider sets the flag at once, so its own release is not
				// also taken as a swipe.
				if(hitcolliders==false)
				{
    			// Matching is by exact GameObject name, so a renamed collider no longer triggers
    			// its reaction.
    			if(hit.collider!=null && hit.collider.name=="RightLegCollider")
                {
				PlayingModeController.instance.controlBouncingBall=true;
					hitcolliders=true;
					StartCoroutine("BabyRightLegAnimation");
				}
				else if(hit.collider!=null && hit.collider.name=="LeftLegCollider")	           
				{
					PlayingModeController.instance.controlBouncingBall=true;
					hitcolliders=true;
					StartCoroutine("BabyLeftLegAnimation");
				}
				else if(hit.collider!=null && hit.collider.name=="RightHandCollider")
				{
					PlayingModeController.instance.controlBouncingBall=true;
					hitcolliders=true;
					StartCoroutine("BabyRighthandAnimation");
				}
				else if(hit.collider!=null && hit.collider.name=="LeftHandCollider")
				{
					PlayingModeController.instance.controlBouncingBall=true;
				hitcolliders=true;
					StartCoroutine("BabyLefthandAnimation");
				}
				else if(hit.collider!=null && hit.collider.name=="BellyCollider")
				{
					PlayingModeController.instance.controlBouncingBall=true;
					hitcolliders=true;
					StartCoroutine("BabyLaughAnimation");
				}
				}
		}
		if(Input.GetMouseButtonUp(0))
		{
			// Skipped while a swipe or any sequence is running, and after a limb tap, whose press
			// has already set hitcolliders.
			if(controlSwipe==false && hitcolliders==false)
			{
				secondPressPos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				// A release at the press point gives (0, 0), which Normalize leaves at zero, so no
				// branch matches and a plain tap does nothing.
				currentSwipe=new Vector2 (secondPressPos.x-firstPressPos.x,secondPressPos.y-firstPressPos.y);
				// After Normalize both components lie in [-1, 1], so the ±10 bounds always pass
				// and only the signs matter. Any movement at all counts as a swipe, e.g. (3, 4)
				// becomes (0.6, 0.8) and matches the up branch.
				currentSwipe.Normalize();
				// One release starts one BabySwipeAnimation at most, even for a diagonal drag.
				if(currentSwipe.y>0 && currentSwipe.x>-10 && currentSwipe.x<10)
				{
					hitcolliders=true;
					controlSwipe=true;
				PlayingModeController.instance.controlBouncingBall=true;
					StartCoroutine("BabySwipeAnimation");

				}
				else if(currentSwipe.y<0 && currentSwipe.x>-10 && currentSwipe.x<10)
				{

					hitcolliders=true;
					controlSwipe=true;
				PlayingModeController.instance.controlBouncingBall=true;
					StartCoroutine("BabySwipeAnimation");
				}
				else if(currentSwipe.x<0 && currentSwipe.y>-10 && currentSwipe.y<10)
				{
					hitcolliders=true;
					controlSwipe=true;
				PlayingModeController.instance.controlBouncingBall=true;
					StartCoroutine("BabySwipeAnimation");
				}
				else if(currentSwipe.x>0 && currentSwipe.y>-10 && currentSwipe.y<10)
				{
					hitcolliders=true;
					controlSwipe=true;
				PlayingModeController.instance.controlBouncingBall=true;
					StartCoroutine("BabySwipeAnimation");
				}
			}
		}
	}
	/// <summary>
	/// Laugh sound, then every laugh sprite for characterLaughtSpriteDelay each, e.g. 8 sprites at
	/// 0.15 s take 1.2 s. Unlike the other sequences it leaves controlSwipe untouched.
	/// </summary>
	IEnumerator BabyLaughAnimation()
	{
		SoundManager.instance.NappyChangeLaughSound();
		idleAnimationControl=true;
		// Stopping by name ends the running idle loop so it stops overwriting the sprite; the loop
		// restarts from its first frame at the end.
		StopCoroutine("BabyIdleAnimation");
		for (int i = 0; i <characterLaughSprite.Length; i++)
		{
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterLaughSprite[i];
			yield return new WaitForSeconds(characterLaughtSpriteDelay);
		}
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");

	}
	/// <summary>
	/// One cycle is nine steps of characterIdleSpriteDelay plus a 1 s hold on sprite 3 and a 2 s
	/// rest on sprite 0. With a 0.2 s delay a cycle lasts 1.8 + 3 = 4.8 s. Sprites 4 and 5
	/// alternate three times.
	/// </summary>
	IEnumerator BabyIdleAnimation()
	{
		while(true)
		{
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[0];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[1];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[2];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[3];
			yield return new WaitForSeconds(1.0f);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[4];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[5];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[4];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[5];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[4];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[5];
			yield return new WaitForSeconds(characterIdleSpriteDelay);
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterIdleSprite[0];
			// Also clears the busy flag every cycle.
			hitcolliders=false;

			yield return new WaitForSeconds(2.0f);
		}
	}
	/// <summary>
	/// Silent; plays every swipe sprite at characterSwipeSpriteDelay each, then clears both the
	/// swipe lock and the busy flag.
	/// </summary>
	IEnumerator BabySwipeAnimation()
	{
		idleAnimationControl=true;
		StopCoroutine("BabyIdleAnimation");
		for (int i = 0; i <characterSwipeSprite.Length; i++)
		{
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterSwipeSprite[i];
			yield return new WaitForSeconds(characterSwipeSpriteDelay);
		}
		controlSwipe=false;
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");
	}
	/// <summary>
	/// Same shape as the swipe sequence plus a left-hand sound; the whole array plays, so its
	/// length sets the duration.
	/// </summary>
	IEnumerator BabyLefthandAnimation()
	{
		SoundManager.instance.LeftHandSound();
		idleAnimationControl=true;
		StopCoroutine("BabyIdleAnimation");
		for (int i = 0; i <characterLeftHandSprite.Length; i++)
		{
			characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftHandSprite[i];
			yield return new WaitForSeconds(characterLeftHandSpriteDelay);
		}
		controlSwipe=false;
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");
	}
	/// <summary>
	/// Frames 0 to 4 and back down take eight waits of characterRightHandSpriteDelay, e.g. 0.8 s at
	/// 0.1 s. The final frame 0 gets no wait, and the restarted idle loop draws over it at once.
	/// </summary>
	IEnumerator BabyRighthandAnimation()
	{
		SoundManager.instance.RightHandSound();
		idleAnimationControl=true;
		StopCoroutine("BabyIdleAnimation");
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[0];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[1];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[2];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[3];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[4];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[3];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[2];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[1];
		yield return new WaitForSeconds(characterRightHandSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightHandSprite[0];
		controlSwipe=false;
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");
	}
	/// <summary>
	/// Frames 0, 1, 2, 1, 0 with 1 s holds on frame 2 and on the last frame 0, so a 0.1 s delay
	/// gives 0.3 + 2 = 2.3 s.
	/// </summary>
	IEnumerator BabyRightLegAnimation()
	{
		SoundManager.instance.RightFootSound();
		idleAnimationControl=true;
		StopCoroutine("BabyIdleAnimation");
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightLegSprite[0];
		yield return new WaitForSeconds(characterRightLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightLegSprite[1];
		yield return new WaitForSeconds(characterRightLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightLegSprite[2];
		yield return new WaitForSeconds(1.0f);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightLegSprite[1];
		yield return new WaitForSeconds(characterRightLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterRightLegSprite[0];
		yield return new WaitForSeconds(1.0f);
		controlSwipe=false;
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");
	}
	/// <summary>
	/// Frames 0, 1, 2, then 3 and 2 alternating, then down through 1 to 0: thirteen waits of
	/// characterLeftLegSpriteDelay, e.g. 1.3 s at 0.1 s.
	/// </summary>
	IEnumerator BabyLeftLegAnimation()
	{
		SoundManager.instance.LeftFootSound();
		idleAnimationControl=true;
		StopCoroutine("BabyIdleAnimation");
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[0];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[1];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[2];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[3];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[2];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[3];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[2];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[3];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[2];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[3];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[2];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[1];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		characterType[0].GetComponent<SpriteRenderer>().sprite=characterLeftLegSprite[0];
		yield return new WaitForSeconds(characterLeftLegSpriteDelay);
		controlSwipe=false;
		hitcolliders=false;
		idleAnimationControl=false;
		StartCoroutine("BabyIdleAnimation");
	}
	/// <summary>
	/// Switches between the animated baby (status true) and the characterType[1] sprite (false).
	/// True clears the busy and swipe flags and restarts idle. False leaves hitcolliders and
	/// controlSwipe true, so Update ignores all input until the next true call.
	/// </summary>
	public void EnableDisableGameobject(bool status)
	{
		idleAnimationControl=!status;
		// Whatever writes the sprite stops first, so one idle loop at most runs, and only while the
		// animated baby is shown.
		StopAllCoroutines();
		controlSwipe=!status;
		if(status)
			StartCoroutine("BabyIdleAnimation");
		characterType[0].GetComponent<SpriteRenderer>().enabled=status;
        touchCollider.SetActive(status);
        forTriggeringAnimation.SetActive(!status);
        characterType[1].GetComponent<SpriteRenderer>().enabled =!status;
        hitcolliders=!status;
		idleAnimationControl=!status;
		// When status is true, StartCoroutine above has already run idle to its first wait and
		// drawn idle sprite 0; this replaces it with defaultSprite until that wait ends.
		characterType[0].GetComponent<SpriteRenderer>().sprite=defaultSprite;
	}
} // class
