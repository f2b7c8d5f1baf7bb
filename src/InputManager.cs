/*
 * Turns single swipes over named trigger colliders into the four steps of taking the nappy off, in
 * order: left, right, down, then down again to open it. On press, Update raycasts at the touch
 * point and keeps the hit. On release, it measures the swipe direction, and if both the collider
 * and the direction fit, it plays a sound and calls the matching AnimationSequence method. Each of
 * those stops the running finger hint, starts the baby animation for that step, disables the used
 * collider and starts the next hint.
 */
using UnityEngine;

public class InputManager : MonoBehaviour 
{
	RaycastHit2D hit;
	public FingerPointingDirection fingerPointingScript;
	public BabyAnimationForNappyScreen babyAnimationScript;
	public MovingDownDirtyNappy movingDownDirtyNappyScript;
	public ToMoveNappy toMoveNappyScript;
	public PottyFadeOut pottyFadeOutScript;
	public ToMoveCleanNappy toMoveCleanNappyScript;
	public GameObject leftCollider;
	public GameObject rightCollider;
	public GameObject bottomCollider;
	public GameObject colliderToOpenNappy;
	public GameObject tissueBox;
	public GameObject bin;
	public GameObject dirtyNappyOne;
	public GameObject dirtyNappyTwo;
	Collider2D collision;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	public bool controlOpenAndWear=false;
	public Sprite withoutNappy;
	/// <summary>
	/// Resets to the first stage each time the object is enabled: the NewAnimationController on
	/// this object is switched off, the dirty nappy is hidden and the left-swipe hint starts.
	/// </summary>
	public void OnEnable()
	{
		controlOpenAndWear = false;
		gameObject.GetComponent<NewAnimationController> ().enabled=false;
		dirtyNappyOne.SetActive (false);
		fingerPointingScript.StartCoroutine ("LeftDirection");
		babyAnimationScript = GetComponent<BabyAnimationForNappyScreen> ();
	}

	public void AnimationSequenceOne()
	{
		fingerPointingScript.StopCoroutine ("LeftDirection");
		babyAnimationScript.StartCoroutine ("AnimationOnFirstTouch");
		leftCollider.SetActive (false);
		fingerPointingScript.leftArrow.SetActive (false);
		fingerPointingScript.finger.SetActive (false);
		fingerPointingScript.StartCoroutine ("RightDirection");
	}
	public void AnimationSequenceTwo()
	{
		fingerPointingScript.StopCoroutine ("RightDirection");
		rightCollider.SetActive (false);
		babyAnimationScript.StartCoroutine ("AnimationOnSecondTouch");
		fingerPointingScript.rightArrow.SetActive (false);
		fingerPointingScript.finger.SetActive (false);
		fingerPointingScript.StartCoroutine ("BottomDirection");
	}
	public void AnimationSequenceThree()
	{
		fingerPointingScript.StopCoroutine ("BottomDirection");
		bottomCollider.SetActive (false);
		babyAnimationScript.StartCoroutine ("AnimationOnThirdTouch");
		fingerPointingScript.StartCoroutine ("OpenNappyBottomDirection");
	}
	/// <summary>
	/// Final stage: no further hint starts. Instead the dirty nappy is shown and slides down via
	/// MovingDownDirtyNappy.
	/// </summary>
	public void AnimationSequenceFour()
	{
		fingerPointingScript.StopCoroutine ("OpenNappyBottomDirection");
		babyAnimationScript.StartCoroutine ("AnmationOnFourthTouch");
		dirtyNappyOne.SetActive (true);
		movingDownDirtyNappyScript.StartCoroutine ("MoveDown");
		colliderToOpenNappy.SetActive (false);
	}
	void Start () {
		// Single touch only, so the mouse-button checks in Update follow one finger.
		Input.multiTouchEnabled = false;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// A zero-length ray from the touch point returns the 2D collider under it. The hit is
			// kept in a field, so the release check tests the collider that was pressed, not the
			// one under the release point.
			hit = Physics2D.Raycast(pos, Vector2.zero);
			firstPressPos = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);

			if(hit.collider!=null&& hit.collider.name=="ColliderLeft" && hit.collider.tag == "props1")
			{
				fingerPointingScript.leftArrow.SetActive (false);
				fingerPointingScript.finger.SetActive (false);
			}
			else if(hit.collider!=null&& hit.collider.tag == "props1"&& hit.collider.name=="ColliderRight" )
			{
				fingerPointingScript.rightArrow.SetActive (false);
				fingerPointingScript.finger.SetActive (false);
			}
			else if(hit.collider!=null&& hit.collider.tag == "props1"&& hit.collider.name=="ColliderBottom")
			{
				fingerPointingScript.finger.SetActive (false);
			}
			else if (hit.collider != null && hit.collider.tag == "props1" && hit.collider.name == "ColliderToOpenNappy")
			{
				fingerPointingScript.finger.SetActive (false);
			}
		}
		if(Input.GetMouseButtonUp(0)){
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

			currentSwipe = new Vector2( secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			// Normalizing makes the checks below depend on angle only: a left swipe needs negative
			// x and |y| under 0.5, which is within 30 degrees of horizontal. Example: press at
			// (500, 300) and release at (300, 250) gives (-200, -50), about (-0.97, -0.24), which
			// passes. A tap without movement normalizes to zero and matches no direction.
			currentSwipe.Normalize();
			if(hit.collider!=null && hit.collider.name=="ColliderLeft" && hit.collider.tag=="props1" ){
				if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					SoundManager.instance.NappyTakeOFFSound ();
					// Each successful swipe stops the baby coroutine of the previous stage before
					// the next sequence starts.
					babyAnimationScript.StopCoroutine ("BabyCryingInLoop");

					AnimationSequenceOne ();

				}
			}
			else if(hit.collider!=null && hit.collider.tag == "props1" && hit.collider.name=="ColliderRight"  )
			{
				if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y<0.5f)
				{
					SoundManager.instance.NappyTakeOFFSound ();
					babyAnimationScript.StopCoroutine("AnimationAfterFirstTouch");

					AnimationSequenceTwo ();
				}
			}
			else if(hit.collider!=null && hit.collider.tag=="props1"&& hit.collider.name=="ColliderBottom" )
			{
				if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x<0.5f)
				{
					SoundManager.instance.NappyTakeOFFSound ();
					babyAnimationScript.StopCoroutine("AnimationAfterSecondTouch");

					AnimationSequenceThree ();
				}
			}
			else if(hit.collider!=null && hit.collider.tag=="props1" && hit.collider.name=="ColliderToOpenNappy")
			{
				if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x<0.5f)
				{
					SoundManager.instance.NappyChangeDiaperOutSound ();
					gameObject.GetComponent<SpriteRenderer> ().sprite = withoutNappy;
					babyAnimationScript.StopCoroutine("AnimationAfterThirdTouch");
					AnimationSequenceFour ();
				}
			}
		}
	}
}
