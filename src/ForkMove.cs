/*
 * Runs the noodle-feeding step: the player drags the fork to the noodles and then to the baby's
 * mouth, and after three bites a heart is spawned. OnEnable resets the bite counters, stores the
 * fork's rest position and puts the bowl and noodle back to their start state. Pressing on "Fork"
 * starts a drag, slides the bowl over and turns on the mouth collider. OnTriggerEnter2D loads the
 * fork at "Noodle" and counts a bite at "Mouth", switching the fork sprite between forkSprite[2]
 * (loaded) and forkSprite[1] (empty). On release, Update uses that sprite to pick where the fork
 * returns.
 */
using UnityEngine;
using System.Collections;

public class ForkMove : MonoBehaviour
{
	/// <summary>
	/// Local position captured on each enable; the fork slides back here when it is released
	/// showing the empty sprite.
	/// </summary>
	Vector3 defaultpos;
	/// <summary>
	/// Set only on mouse-down; the hold and release branches reuse this stored result, so they act
	/// on whatever was under the cursor when the press began.
	/// </summary>
	RaycastHit2D hit;
	float dist;
	bool dragging = false;
	Vector3 offset;
	Transform toDrag;
	Vector3 v3;

	Vector3 noodleEndPos;



	public GameObject noodleBowl;
	public Sprite[] forkSprite;

	public GameObject mouth;
	public GameObject noodle;
	public int noodleCounter;
	public int noodleEatCounter;
	public bool controlNoodleEat;
	public bool controlHeartinstantiate;
	public GameObject heart;
	public GameObject storeHeart;

	void OnEnable ()
	{
		BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.None;
		mouth.GetComponent<Collider2D> ().enabled = false;

		noodleCounter = 0;
		noodleEatCounter = 0;

		defaultpos = transform.localPosition;

		noodleBowl.transform.localPosition = Vector3.zero;

		noodle.transform.localScale = new Vector3(0.9f,0.9f,0.9f);

		// On each enable the bowl starts at the origin; every press on the fork slides it to this
		// point.
		noodleEndPos = new Vector3 (1.93f, 0, 1);

		controlNoodleEat = false;
		controlHeartinstantiate = false;

	}

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{

		// The flag latches after the third bite, so only one heart coroutine starts per enable;
		// OnEnable clears it for the next round.
		if (!controlHeartinstantiate) {
			if (noodleEatCounter == 3) {
				controlHeartinstantiate = true;
			

				StartCoroutine ("HeartInstantiateDelay");
            }
		}


		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			// Once three bites are counted, presses on the fork no longer start a drag.
			if (hit.collider != null && hit.collider.name == "Fork" && noodleEatCounter < 3) {
				StartCoroutine(LerpingPosition(noodleBowl, noodleEndPos, 0.2f));
				toDrag = hit.transform;
				// dist is the fork's depth from the camera, so ScreenToWorldPoint maps the cursor
				// onto the fork's own plane.
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				offset = toDrag.position - v3;

				dragging = true;

				mouth.GetComponent<Collider2D> ().enabled = true;
            }
		}
		if (Input.GetMouseButton (0)) {
			if (hit.collider != null && hit.collider.name == "Fork" && dragging) {
				// offset is the fork position minus the previous cursor point, so the fork moves
				// by the cursor's delta: fork at (2,1), cursor from (0,0) to (1,0.5) gives
				// (3,1.5). The result is then clamped to x in [-13.2,13] and y in [-14.5,16], and
				// z is kept.
				offset = hit.transform.position - v3;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				toDrag.transform.position = new Vector3 (Mathf.Clamp (v3.x + offset.x, -13.2f, 13), Mathf.Clamp (v3.y + offset.y, -14.5f, 16), toDrag.position.z);

				
            }

        }
        if (Input.GetMouseButtonUp (0))
		{
			if (hit.collider != null && hit.collider.name == "Fork" && dragging) {


				// Empty fork goes back to its rest spot, a loaded fork goes to (1.87,1.09,0), and
				// any other sprite leaves it where it was dropped.
				if (GetComponent<SpriteRenderer> ().sprite == forkSprite [1]) {
					StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));

                }
				if (GetComponent<SpriteRenderer> ().sprite == forkSprite [2]) {
					StartCoroutine (LerpingPosition (gameObject, new Vector3 (1.87f, 1.09f, 0), 0.2f));

                }
				mouth.GetComponent<Collider2D> ().enabled = false;

				dragging = false;
				toDrag = null;


			}
        }
    }


	void OnTriggerEnter2D (Collider2D coll)
	{
		Debug.Log ("coll.gameobj.name:" + coll.gameObject.name);
		// controlNoodleEat blocks a second pickup until a bite clears it. Each pickup shrinks the
		// noodle's x and y by 0.3 from their current values, so 0.9 goes to 0.6, then 0.3, then 0,
		// while z stays at 0.9.
		if (coll.gameObject.name == "Noodle" && noodleCounter < 3 && !controlNoodleEat) {
			SoundManager.instance.FeedSceneGetFoodSound ();

			controlNoodleEat = true;
			noodleCounter = noodleCounter + 1;
			mouth.GetComponent<Collider2D> ().enabled = true;
			GetComponent<SpriteRenderer> ().sprite = forkSprite [2];

			StartCoroutine (LerpingScale (noodle, new Vector3 (noodle.transform.localScale.x - 0.3f, noodle.transform.localScale.y - 0.3f, noodle.transform.localScale.z), 0.2f));
        }
		if (coll.gameObject.name == "Mouth" && noodleEatCounter < 3) {
            if (controlNoodleEat == true) {
                // A bite counts only while the baby is idle or not animating, so touching the
                // mouth during another animation keeps the fork loaded.
                if (BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.TapIdleAnimationAfterBib
					|| BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.None
					|| BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.IdleAnimation) {
					noodleEatCounter = noodleEatCounter + 1;
					BabyAnimation.instance.StopIdleAnimation ();
					BabyAnimation.instance.controlIdleBibAnimation = true;
					BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.NoodleFeedAnimation;
					BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.NoodleFeedAnimation);
					StartCoroutine (BabyAnimation.instance.AnimationController ());
					// Turns off the mouth's collider so it cannot trigger again; the next press on
					// the fork turns it back on.
					coll.GetComponent<Collider2D> ().enabled = false;


					GetComponent<SpriteRenderer> ().sprite = forkSprite [1];
					controlNoodleEat = false;
                }


            }
        }
    }

    /// <summary>
    /// Waits 0.1 s, then lerps the local position each frame. Vector3.Lerp clamps t at 1, so once
    /// the elapsed time reaches the given time the position equals endPos exactly and the loop
    /// ends.
    /// </summary>
    public IEnumerator LerpingPosition (GameObject obj, Vector3 endPos, float time)
	{
		float elapsedTime = 0;
		Vector3 startPos = obj.transform.localPosition;


		yield return new WaitForSeconds (0.1f);

		while (obj.transform.localPosition != endPos) {
			obj.transform.localPosition = Vector3.Lerp (startPos, endPos, (elapsedTime / time));
			elapsedTime += Time.deltaTime;

			yield return 0;
        }
    }

	/// <summary>
	/// Works like LerpingPosition but on local scale.
	/// </summary>
	public IEnumerator LerpingScale (GameObject obj, Vector3 endScale, float time)
	{
		float elapsedTime = 0;
		Vector3 startScale = obj.transform.localScale;


		yield return new WaitForSeconds (0.1f);

		while (obj.transform.localScale != endScale) {
			obj.transform.localScale = Vector3.Lerp (startScale, endScale, (elapsedTime / time));
			elapsedTime += Time.deltaTime;

			yield return 0;
        }
    }

	/// <summary>
	/// Pauses dragging for one second, then shows the loaded sprite and lets dragging resume.
	/// </summary>
	public IEnumerator ForkNoodleDelay ()
	{
		dragging = false;
		yield return new WaitForSeconds (1f);
		GetComponent<SpriteRenderer> ().sprite = forkSprite [2];
		dragging = true;


    }

	public IEnumerator HeartInstantiateDelay()
	{
		yield return new WaitForSeconds (1.2f);
		// Spawns the heart at a fixed world point, rotated 270 degrees about x.
		storeHeart = Instantiate (heart, new Vector3 (0, -2.07f, 0), Quaternion.Euler (new Vector3 (270, 0, 0)));

    }
}
