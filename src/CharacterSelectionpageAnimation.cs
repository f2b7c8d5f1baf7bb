/*
 * Plays frame-by-frame sprite animations on a character image in response to UI buttons and mouse
 * or touch swipes. Each button handler and each detected swipe sets the locking flags, stops the
 * finger hint through Play, stores the requested AnimationType and starts the AnimationController
 * coroutine, which swaps the Image overrideSprite through a set frame sequence. At the end of a
 * non-idle sequence the coroutine clears the locks, sets animationtype back to Idle, starts itself
 * again by name and restarts the finger hint. controlCharacterAnimation keeps a second sequence
 * from playing while one is running, and controlSwipe blocks new swipes until the Idle sequence
 * clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterSelectionpageAnimation : MonoBehaviour {

	/// <summary>
	/// AnimationController replaces this object's Image overrideSprite for every frame, calling
	/// GetComponent&lt;Image&gt; on it each time.
	/// </summary>
	public GameObject character;
	/// <summary>
	/// Overlay shown only by the HeadTouch button, and hidden in OnEnable and at the end of the
	/// HeadTouch sequence.
	/// </summary>
	public GameObject head;

	/// <summary>
	/// AnimationController reads indices 0 to 5 of this array directly, so it needs at least six
	/// sprites.
	/// </summary>
	[Space(5)]
	[Header("CharacterIdleSprite")]
	public Sprite[] characterIdleSprite;


	/// <summary>
	/// Indices 0 to 3 are read directly, so at least four sprites are needed.
	/// </summary>
	[Space(5)]
	[Header("CharacterLeftLegSprite")]
	public Sprite[] characterLeftLegSprite;

	/// <summary>
	/// Played in array order at any length; with an empty array the sequence goes straight to
	/// characterNormalSprite.
	/// </summary>
	[Space(5)]
	[Header("CharacterLeftHandSprite")]
	public Sprite[] characterLeftHandSprite;

	/// <summary>
	/// Indices 0 to 4 are read directly, so at least five sprites are needed.
	/// </summary>
	[Space(5)]
	[Header("CharacterRightHandSprite")]
	public Sprite[] characterRightHandSprite;

	/// <summary>
	/// Indices 0 to 2 are read directly, so at least three sprites are needed.
	/// </summary>
	[Space(5)]
	[Header("CharacterRightLegSprite")]
	public Sprite[] characterRightLegSprite;

	/// <summary>
	/// This array and the laugh, summersault and head-touch arrays below are played in order at any
	/// length.
	/// </summary>
	[Space(5)]
	[Header("CharacterSwipeSprite")]
	public Sprite[] characterSwipeSprite;

	[Space(5)]
	[Header("CharacterLaughSprite")]
	public Sprite[] characterLaughSprite;

	[Space(5)]
	[Header("CharacterSummerSaultSprite")]
	public Sprite[] characterSummerSaultSprite;

	[Space(5)]
	[Header("CharacterHeadTouchSprite")]
	public Sprite[] characterHeadTouchSprite;

	/// <summary>
	/// Seconds between frames for each sequence. The Idle, RightHand and RightLeg sequences also
	/// hold some frames for a fixed 1, 1.2 or 2 seconds in place of these values.
	/// </summary>
	[Space(5)]
	[Header("CharacterAnimationCoroutineDelay")]
	public float characterIdleSpriteDelay;
	public float characterLeftLegSpriteDelay;
	public float characterLeftHandSpriteDelay;
	public float characterRightHandSpriteDelay;
	public float characterRightLegSpriteDelay;
	public float characterSwipeSpriteDelay;
	public float characterLaughtSpriteDelay;
	public float characterSummerSaultSpriteDelay;
	public float characterHeadTouchSpriteDelay;
	/// <summary>
	/// Reset to 2 in OnEnable, so the Inspector value is overwritten. A drag of this many pixels or
	/// fewer is a click, not a swipe.
	/// </summary>
	public float swipeLimit;
	/// <summary>
	/// While true, every non-idle case of AnimationController skips its whole body, so a press that
	/// arrives during a running sequence plays nothing and makes no sound.
	/// </summary>
	public bool controlCharacterAnimation;

	/// <summary>
	/// Set only when the LeftHand sequence ends; the other sequences stop on one of their own
	/// frames.
	/// </summary>
	public Sprite characterNormalSprite;
	/// <summary>
	/// Shown at full opacity partway through the RightHand sequence and hidden at its end and in
	/// OnEnable.
	/// </summary>
	public GameObject babyHand;

	/// <summary>
	/// Set on mouse-down; Update subtracts it from the mouse-up position to get the drag vector.
	/// </summary>
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	/// <summary>
	/// Finger hint that is stopped whenever a sequence starts and restarted when a non-idle
	/// sequence finishes.
	/// </summary>
	public FingerIndication fingerindicationaccess;



	/// <summary>
	/// Set by every trigger and cleared only in OnEnable or when the Idle sequence actually runs;
	/// while it is set, Update ignores mouse-up.
	/// </summary>
	public bool controlSwipe;
	/// <summary>
	/// Set by every trigger; the Idle case reads it once on entry and skips all its frames if it is
	/// true.
	/// </summary>
	public bool idleAnimationControl;


	/// <summary>
	/// Chooses the case of AnimationController that runs. Play stores it, and each non-idle case
	/// sets it back to Idle when done.
	/// </summary>
	public AnimationType animationtype;
	public enum AnimationType{
		Idle,
		LeftLeg,
		LeftHand,
		RightLeg,
		RightHand,
		Swipe,
		LaughAnimation,
		SummerSaultAnimation,
		HeadTouch
	}

	IEnumerator characterIdleAnimation;

	/// <summary>
	/// Static handle set in Awake; if more than one instance exists, the last one to wake is the
	/// one kept.
	/// </summary>
	public static CharacterSelectionpageAnimation instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Each time the page is shown, the head overlay and the hand are hidden, input is unlocked and
	/// the finger hint starts again.
	/// </summary>
	void OnEnable(){
		head.SetActive (false);
		babyHand.SetActive (false);
		idleAnimationControl = false;
		controlSwipe = false;
		controlCharacterAnimation = false;
		fingerindicationaccess.StartFingerIndicationAnimation ();
		swipeLimit = 2f;
	}

	void Start(){

	}

	/// <summary>
	/// Measures a press-and-release drag in screen pixels. If the drag is long enough and swipes
	/// are unlocked, it starts the Swipe sequence.
	/// </summary>
	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			// Recorded even while controlSwipe is set, so the next release always measures from
			// the latest press.
			firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		}
		if (Input.GetMouseButtonUp (0)) {
			if (controlSwipe == false) { 
				secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				// For example, a release 1 pixel right of the press has magnitude 1, so it counts
				// as a tap and returns without changing anything.
				if (currentSwipe.magnitude <= swipeLimit)
					return;
				// After normalising, each component lies in -1..1. With swipeLimit 2 the range
				// tests always pass, so only the signs matter. For example, a drag of (30, 40)
				// becomes (0.6, 0.8) and fires both the "up" and "right" branches.
				currentSwipe.Normalize ();
				// Each direction runs the same steps as the button handlers, and all four start
				// the same Swipe sequence.
				if (currentSwipe.y > 0 && currentSwipe.x > -swipeLimit && currentSwipe.x < swipeLimit) {
					idleAnimationControl = true;
					controlSwipe = true;
					StopCoroutine ("AnimationController");
					Play (AnimationType.Swipe);
					StartCoroutine (AnimationController ());
				}

				if (currentSwipe.y < 0 && currentSwipe.x > -swipeLimit && currentSwipe.x < swipeLimit) {
					idleAnimationControl = true;
					controlSwipe = true;
					StopCoroutine ("AnimationController");
					Play (AnimationType.Swipe);
					StartCoroutine (AnimationController ());
				}

				if (currentSwipe.x < 0 && currentSwipe.y > -swipeLimit && currentSwipe.y < swipeLimit) {
					idleAnimationControl = true;
					controlSwipe = true;
					StopCoroutine ("AnimationController");
					Play (AnimationType.Swipe);
					StartCoroutine (AnimationController ());
				}

				if (currentSwipe.x > 0 && currentSwipe.y > -swipeLimit && currentSwipe.y < swipeLimit) {
					idleAnimationControl = true;
					controlSwipe = true;
					StopCoroutine ("AnimationController");
					Play (AnimationType.Swipe);
					StartCoroutine (AnimationController ());
				}
			}
		}
	}

	/// <summary>
	/// Only stops the hint and stores the type. The caller must start AnimationController
	/// afterwards, because the coroutine reads animationtype once, at its switch.
	/// </summary>
	void Play(AnimationType animationtype){
		fingerindicationaccess.StopFingerIndicationAnimation ();
		this.animationtype = animationtype;
	}
		
	/// <summary>
	/// Plays the sequence chosen by animationtype. The Idle case plays once per call and does not
	/// start itself again; the other cases return to idle by restarting in Idle mode.
	/// </summary>
	IEnumerator AnimationController(){
		switch (animationtype) {
		case AnimationType.Idle:
			fingerindicationaccess.StopFingerIndicationAnimation ();

			// Triggers set idleAnimationControl before starting, so this branch runs only for the
			// Idle restart made by a finished sequence, or when Idle is selected while the flag is
			// false.
			if(idleAnimationControl == false){
				// Swipes are unlocked here, once idle begins, and not at the end of each sequence.
				controlSwipe = false;
				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [0];
				// Frames step 0, 1, 2, 3, then alternate 4 and 5 three times and return to 0. That
				// is nine waits of characterIdleSpriteDelay plus 3 fixed seconds; with a delay of
				// 0.1 the pass lasts 3.9 seconds.
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [1];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [2];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [3];
				yield return new WaitForSeconds (1f);
				
				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [4];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [5];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [4];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [5];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [4];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [5];
				yield return new WaitForSeconds (characterIdleSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterIdleSprite [0];
				yield return new WaitForSeconds (2f);
			}
			break;
		case AnimationType.LeftHand:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			// The sound plays only after this check passes, so a press dropped by the lock makes
			// no sound.
			if(controlCharacterAnimation == false){
				SoundManager.instance.LeftHandSound ();
				controlCharacterAnimation = true;
				// For example, eight sprites with a delay of 0.1 play for 0.8 seconds before the
				// normal sprite is set.
				for (int i = 0; i < characterLeftHandSprite.Length; i++) {
					character.GetComponent<Image> ().overrideSprite = characterLeftHandSprite [i];
					yield return new WaitForSeconds (characterLeftHandSpriteDelay);
				}
				character.GetComponent<Image> ().overrideSprite = characterNormalSprite;
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				// All sequences end this way. Setting Idle and clearing idleAnimationControl
				// before the restart by name makes the new coroutine run the Idle case once.
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		case AnimationType.LeftLeg:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				SoundManager.instance.LeftFootSound ();
				controlCharacterAnimation = true;

				// Frames go 0, 1, 2, 3, then 2 and 3 three more times, then 2, 1, 0. The last
				// frame has no wait, so the Idle restart follows at once.
				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [0];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [1];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [2];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [3];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [2];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [3];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [2];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [3];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [2];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [3];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [2];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [1];
				yield return new WaitForSeconds (characterLeftLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterLeftLegSprite [0];

				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		case AnimationType.RightHand:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				SoundManager.instance.RightHandSound ();
				controlCharacterAnimation = true;
				// Frames rise from 0 to 4, the baby hand appears, then frames fall from 3 to 0,
				// with a 1.2 second hold before the hand is hidden.
				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [0];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [1];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [2];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [3];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [4];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				// Alpha is set to 1 before showing, so the hand is fully opaque each time it
				// appears.
				babyHand.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				babyHand.SetActive (true);
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [3];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [2];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [1];
				yield return new WaitForSeconds (characterRightHandSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightHandSprite [0];
				yield return new WaitForSeconds (1.2f);

				// The hand is hidden at the end; if this coroutine is stopped early, OnEnable hides it
				// when the page is shown again.
				babyHand.SetActive (false);
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;

		case AnimationType.RightLeg:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				SoundManager.instance.RightFootSound ();
				controlCharacterAnimation = true;
				// Frames go 0, 1, 2, then 1, 0, with frame 2 held for a fixed second.
				character.GetComponent<Image> ().overrideSprite = characterRightLegSprite [0];
				yield return new WaitForSeconds (characterRightLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightLegSprite [1];
				yield return new WaitForSeconds (characterRightLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightLegSprite [2];
				yield return new WaitForSeconds (1f);
				
				character.GetComponent<Image> ().overrideSprite = characterRightLegSprite [1];
				yield return new WaitForSeconds (characterRightLegSpriteDelay);

				character.GetComponent<Image> ().overrideSprite = characterRightLegSprite [0];

				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		case AnimationType.Swipe:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			// Swipe and SummerSault are the only non-idle sequences that play no sound.
			if(controlCharacterAnimation == false){
				controlCharacterAnimation = true;
				for (int i = 0; i < characterSwipeSprite.Length; i++) {
					character.GetComponent<Image> ().overrideSprite = characterSwipeSprite [i];
					yield return new WaitForSeconds (characterSwipeSpriteDelay);
				}
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;

		case AnimationType.LaughAnimation:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				SoundManager.instance.NappyChangeLaughSound ();
				controlCharacterAnimation = true;
				for (int i = 0; i < characterLaughSprite.Length; i++) {
					character.GetComponent<Image> ().overrideSprite = characterLaughSprite [i];
					yield return new WaitForSeconds (characterLaughtSpriteDelay);
				}
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		case AnimationType.SummerSaultAnimation:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				controlCharacterAnimation = true;
				for (int i = 0; i < characterSummerSaultSprite.Length; i++) {
					character.GetComponent<Image> ().overrideSprite = characterSummerSaultSprite [i];
					yield return new WaitForSeconds (characterSummerSaultSpriteDelay);
				}
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		case AnimationType.HeadTouch:
			fingerindicationaccess.StopFingerIndicationAnimation ();
			if(controlCharacterAnimation == false){
				SoundManager.instance.SleepSceneDizzySound ();
				controlCharacterAnimation = true;
				for (int i = 0; i < characterHeadTouchSprite.Length; i++) {
					character.GetComponent<Image> ().overrideSprite = characterHeadTouchSprite [i];
					yield return new WaitForSeconds (characterHeadTouchSpriteDelay);
				}
				// The head overlay that the HeadTouch button showed is hidden only after the last
				// frame.
				head.SetActive (false);
				controlCharacterAnimation = false;
				idleAnimationControl = false;
				animationtype = AnimationType.Idle;
				StartCoroutine ("AnimationController");
				fingerindicationaccess.StartFingerIndicationAnimation ();
			}
			break;
		}
	}

	/// <summary>
	/// Button entry point: locks swipes and idle, stops the controller by name, selects LeftLeg
	/// through Play and starts a new controller. The handlers below follow the same steps and
	/// differ only in the type they select.
	/// </summary>
	public void CharacterLeftLegAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		Play (AnimationType.LeftLeg);
		StartCoroutine (AnimationController ());
	}

	public void CharacterRightLegAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		Play (AnimationType.RightLeg);
		StartCoroutine (AnimationController ());
	}

	public void CharacterRightHandAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		Play (AnimationType.RightHand);
		StartCoroutine (AnimationController ());
	}

	public void CharacterLeftHandAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		Play (AnimationType.LeftHand);
		StartCoroutine (AnimationController ());
	}

	/// <summary>
	/// The belly button plays the LaughAnimation sequence.
	/// </summary>
	public void CharacterBellyAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		Play (AnimationType.LaughAnimation);
		StartCoroutine (AnimationController ());
	}
	public void CharacterHeadTouchAnimation_Button(){
		idleAnimationControl = true;
		controlSwipe = true;
		StopCoroutine ("AnimationController");
		// The head must be visible before the HeadTouch frames play, but not while another
		// sequence ignores this press. It is hidden again in OnEnable and at the end of the sequence.
		if (!controlCharacterAnimation)
			head.SetActive (true);
		Play (AnimationType.HeadTouch);
		StartCoroutine (AnimationController ());
	}



}
