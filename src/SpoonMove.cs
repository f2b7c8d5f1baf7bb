/*
 * Runs the spoon-feeding step: dragging the spoon slides the bowl aside, touching the bowl food
 * loads a scoop and shrinks the bowl food, and touching the mouth while the baby is idle plays the
 * feeding animation. controlFoodEat alternates the two touches, so each scoop must be fed before
 * the next, and three feeds end the step. After each feed a delayed food smear appears on the
 * face, and the third feed hides the spoon and shows the tissue box.
 */
using UnityEngine;
using System.Collections;

public class SpoonMove : MonoBehaviour {
	private Vector3 defaultpos;
	private RaycastHit2D hit;	
	private float dist;
	private bool dragging;
	private Vector3 offset;
	private Transform toDrag;
	private Vector3 v3;
	private Vector3 noodleEndPos;

	public GameObject foodBowl;
	public Sprite[] spoonSprite;
	public GameObject mouth;
	public GameObject bowlfood;
	public GameObject spoonfood;
	public Vector3 foodbowlEndPos;

	/// <summary>
	/// Both stop at 3; foodCounter counts scoops and foodEatCounter counts feeds.
	/// </summary>
	public int foodCounter;
	public int foodEatCounter;
	public bool controlFoodEat;

	public GameObject facefood;
	public Sprite[] facefoodSprite;
	public GameObject tissuePaperBox;
	public GameObject spoon;
	void OnEnable()
	{
		BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.None;
		spoon.GetComponent<SpriteRenderer> ().enabled = true;
		tissuePaperBox.SetActive (false);
		mouth.GetComponent<Collider2D> ().enabled = false;
		foodCounter = 0;
		foodEatCounter = 0;
		controlFoodEat = false;

		spoonfood.SetActive (false);
		// Bowl food starts at 0.9 and loses 0.3 per scoop: 0.6, then 0.3, then 0 after the third.
		bowlfood.transform.localScale = new Vector3 (0.9f,0.9f,0.9f);
		foodBowl.transform.localPosition =new Vector3(0f,0f,0f);
		foodbowlEndPos = new Vector3 (1.5f, 0f, 0f);
		defaultpos =transform.localPosition;

		facefood.SetActive (false);
	}
	void Start () {
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition) ,Vector2.zero);	
            
			// Grabbing is refused once three feeds are done; a grab swaps to the held spoon
			// sprite, which the release check below depends on.
			if (hit.collider != null&& hit.collider.name == "Spoon" && foodEatCounter<3) 
			{
				GetComponent<SpriteRenderer> ().sprite = spoonSprite [1];
				StartCoroutine (LerpingPosition (foodBowl,foodbowlEndPos,0.2f));
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);
				offset = toDrag.position - v3;
				dragging = true;
				mouth.GetComponent<Collider2D> ().enabled = true;
			}
		}
		if(Input.GetMouseButton(0) && hit.collider != null && hit.collider.name == "Spoon" &&  dragging) 
		{
			offset = hit.transform.position - v3;

			v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
			v3 = Camera.main.ScreenToWorldPoint (v3);
			toDrag.transform.position = new Vector3 (Mathf.Clamp( v3.x+offset.x,-13.2f,13f), Mathf.Clamp(v3.y+offset.y,-14.5f,16f), toDrag.position.z);
		}
		if (Input.GetMouseButtonUp (0) && hit.collider != null && hit.collider.name == "Spoon" && dragging) 
		{
			// The spoon returns home only if it still shows the held sprite.
			if (GetComponent<SpriteRenderer> ().sprite == spoonSprite [1]) {
				StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));
			}
			mouth.GetComponent<Collider2D> ().enabled = false;
			dragging = false;
			toDrag = null;
		}
	}

	/// <summary>
	/// Lerp clamps its factor at 1, so after time seconds the position equals endPos and the loop
	/// exits; a 0.1 s wait precedes the motion.
	/// </summary>
	public IEnumerator LerpingPosition(GameObject obj, Vector3 endPos, float time)
	{
		float elapsedTime = 0.0f;
		Vector3 startPos = obj.transform.localPosition;

		yield return new WaitForSeconds (0.1f);

		while (obj.transform.localPosition!= endPos)
		{
			obj.transform.localPosition = Vector3.Lerp (startPos, endPos, elapsedTime / time);
			elapsedTime += Time.deltaTime;
			yield return 0;

		}
	}

	/// <summary>
	/// Same scheme as LerpingPosition, applied to localScale.
	/// </summary>
	public IEnumerator LerpingScale(GameObject obj, Vector3 endScale, float time)
	{
		float elapsedTime = 0.0f;
		Vector3 startScale = obj.transform.localScale;

		yield return new WaitForSeconds (0.1f);

		while (obj.transform.localScale!= endScale)
		{
			obj.transform.localScale = Vector3.Lerp (startScale, endScale, elapsedTime / time);
			elapsedTime += Time.deltaTime;
			yield return 0;
		}
	}

// Collision detection between spoon and bowl_food
	void OnTriggerEnter2D(Collider2D coll)
	{
		// controlFoodEat blocks a second scoop until this one is fed.
		if (coll.gameObject.name == "Bowl_Food" && foodCounter < 3 && !controlFoodEat) {
			SoundManager.instance.FeedSceneGetFoodSound ();
			controlFoodEat = true;
			foodCounter += 1;
			Debug.Log ("collision obj:" + coll.gameObject.name);
			spoonfood.SetActive (true);
			mouth.GetComponent<Collider2D> ().enabled = true;
			StartCoroutine (
				LerpingScale (bowlfood, new Vector3 (bowlfood.transform.localScale.x - 0.3f, bowlfood.transform.localScale.y - 0.3f, bowlfood.transform.localScale.z), 0.2f));

		}
		if (coll.gameObject.name == "Mouth" && foodEatCounter < 3 && controlFoodEat) {
			// A feed only counts when the baby is in one of these three states; otherwise the
			// spoon stays loaded.
			if (BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.TapIdleAnimationAfterBib || 
				BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.None ||
				BabyAnimation.instance.animationType == BabyAnimation.BabyCharacterAnimationType.IdleAnimation) 
			{
				foodEatCounter = foodEatCounter+ 1; 
				BabyAnimation.instance.controlIdleBibAnimation = true;
				BabyAnimation.instance.StopIdleAnimation ();
				BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.FoodFeedAnimation;
				BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.FoodFeedAnimation);
				StartCoroutine(BabyAnimation.instance.AnimationController ());
				Debug.Log ("collision obj:" + coll.gameObject.name);
				// Disables the mouth collider so one touch counts as a single feed; the next spoon
				// grab enables it again.
				coll.GetComponent<Collider2D> ().enabled = false;
				spoonfood.SetActive (false);
				controlFoodEat = false;
				// The first feed shows face smear 0, and the second and third show smear 1.
				if (foodEatCounter == 1) {
					StartCoroutine (EnableFoodFace (0));
				} 
				if (foodEatCounter == 2 || foodEatCounter == 3) {
					StartCoroutine (EnableFoodFace (1));
				}
			}
		}
	}

	/// <summary>
	/// Steps i with two backward jumps, printing 0,1,0,1,0,1,2,3,4,5,1,2,3,4,5: at i=1 it drops to
	/// -1 twice, and at i=5 it drops to 0 once.
	/// </summary>
	void PatternGenerate()
	{
		int counter1 = 0;
		int counter2 = 0;
		for (int i = 0; i < 6; i++) {
			print ("Value of I:..........." + i);

			if (i == 1 && counter1 < 2) 
			{
				counter1 = counter1 + 1;
				i = i - 2;
			}
			if(i == 5 && counter2 < 1)
			{
				counter2 = counter2 + 1;
				i = i - 5;
			}
		}
	}

	IEnumerator EnableFoodFace(int index)
	{
		// The smear appears 4.2 s after the feed; on the third feed this call also hides the spoon
		// and shows the tissue box.
		yield return new WaitForSeconds (4.2f);
		facefood.SetActive (true);
		facefood.GetComponent<SpriteRenderer> ().sprite = facefoodSprite [index];
		if (foodEatCounter == 3) {
			spoon.GetComponent<SpriteRenderer> ().enabled = false;
			tissuePaperBox.SetActive (true);
		}
			
	}
	 
}
