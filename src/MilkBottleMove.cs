/*
 * Moves the milk bottle by drag and tracks how full it looks. On release, controlMilkFeed chooses
 * the path: when set, the bottle hides and the baby's milk-feed animation plays; otherwise the
 * bottle returns home and its sprite and milklevel follow storeMilkLevelCount. Above 0.45, Update
 * locks the bottle, shows the empty sprite and sends it home. Other code reaches it through
 * instance.
 */
using UnityEngine;
using System.Collections;

public class MilkBottleMove : MonoBehaviour {

	Vector3 defaultpos;
	RaycastHit2D hit;
	float dist;
	public bool dragging = false;
	Vector3 offset;
	Transform toDrag;
	Vector3 v3;

	public bool controlMilkFeed;



	public enum MilkLevel
	{
		Full,
		Medium1,
		Medium2,
		Medium3,
		Empty
	}
	/// <summary>
	/// Read-only here; the thresholds below map it to bottle sprites.
	/// </summary>
	public float storeMilkLevelCount;

	public MilkLevel milklevel;
	public float milklevelCounter;

	public Sprite[] milkBottle;
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened bottle.
	/// </summary>
	public static MilkBottleMove instance;

	void Awake ()
	{
		instance = this;
	}

	void OnEnable ()
	{
		storeMilkLevelCount = 0;
		milklevel = MilkLevel.Full;
		milklevelCounter = 0;
		GetComponent<SpriteRenderer> ().sprite = milkBottle [0];
		GetComponent<Collider2D> ().enabled = true;
		GetComponent<SpriteRenderer> ().enabled = true;
		controlMilkFeed = false;
		defaultpos = transform.localPosition;
    }
	
	void Start ()
	{
	
	}

	void Update ()
	{

		// This runs on every frame while the count stays above 0.45, so the bottle can no longer
		// be grabbed and keeps showing milkBottle[4].
		if (storeMilkLevelCount > 0.45f) {
		    GetComponent<Collider2D>().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = true;
			GetComponent<SpriteRenderer> ().sprite = milkBottle [4];
			StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));

        }
		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.name == "BottleContainer") {
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				offset = toDrag.position - v3;

				dragging = true;
				// Grabbing a bottle that is ready to feed stops any running baby animation and
				// shows the bottle again.
				if (controlMilkFeed) {
					BabyAnimation.instance.controlmilkfeed = true;
					BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.None;
					StopCoroutine (BabyAnimation.instance.AnimationController ());
					GetComponent<SpriteRenderer> ().enabled = true;
				
                }
            }
        }
		if (Input.GetMouseButton (0)) {
			if (hit.collider != null && hit.collider.name == "BottleContainer" && dragging) {
				offset = hit.transform.position - v3;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				toDrag.transform.position = new Vector3 (Mathf.Clamp (v3.x + offset.x, -13.2f, 13), Mathf.Clamp (v3.y + offset.y, -14.5f, 16), toDrag.position.z);
            }

        }
        if (Input.GetMouseButtonUp (0)) {
			if (hit.collider != null && hit.collider.name == "BottleContainer" && dragging) {
				// The sprite is hidden here because the milk-feed animation plays in its place.
				if (controlMilkFeed) {
					BabyAnimation.instance.StopIdleAnimation ();
					instance.milklevelCounter = 0;


					GetComponent<SpriteRenderer> ().enabled = false;
					BabyAnimation.instance.controlmilkfeed = false;
					BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.MilkFeedAnimation;
					BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.MilkFeedAnimation);
					StartCoroutine (BabyAnimation.instance.AnimationController ());
            
                } else {
					StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));
					// Sprite bands use open intervals with gaps between them: 0.28 gives
					// milkBottle[2] and Medium2, while values such as 0.205, 0.15 or 0.4 leave the
					// sprite and level unchanged.
					if (storeMilkLevelCount > 0.15f && storeMilkLevelCount < 0.2f) {
						GetComponent<SpriteRenderer> ().sprite = milkBottle [0];
						milklevel = MilkLevel.Full;
                    }
					if (storeMilkLevelCount > 0.21f && storeMilkLevelCount < 0.25f) {
						GetComponent<SpriteRenderer> ().sprite = milkBottle [1];
						milklevel = MilkLevel.Medium1;
                    }
					if (storeMilkLevelCount > 0.26f && storeMilkLevelCount < 0.3f) {
						GetComponent<SpriteRenderer> ().sprite = milkBottle [2];
						milklevel = MilkLevel.Medium2;
					}
					if (storeMilkLevelCount > 0.31f && storeMilkLevelCount < 0.35f) {
						GetComponent<SpriteRenderer> ().sprite = milkBottle [3];
						milklevel = MilkLevel.Medium3;
					}
                }
				dragging = false;
				toDrag = null;
            }
        }
    }

	/// <summary>
	/// Sets sortingOrder to 5 only after arriving, because the loop ends only on an exact match,
	/// which the clamped Lerp reaches once elapsedTime reaches time.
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
		obj.GetComponent<SpriteRenderer> ().sortingOrder = 5;

	}
}
