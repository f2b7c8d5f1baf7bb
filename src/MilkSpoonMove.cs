/*
 * Drives the powder-spoon step. The player drags the spoon to "MilkContainer" to fill it
 * (spoonMilk shown), then to "BottleContainer". A filled spoon at the bottle ends the drag and
 * starts two coroutines that run together. One plays the powder-drop frames and then hides the
 * spoon and container. The other starts the baby's milk-pouring animation after one second.
 * OnEnable restores the spoon, container and powder sprite.
 */
using UnityEngine;
using System.Collections;

public class MilkSpoonMove : MonoBehaviour
{
	Vector3 defaultpos;
	RaycastHit2D hit;
	float dist;
	bool dragging = false;
	Vector3 offset;
	Transform toDrag;
	Vector3 v3;
	public GameObject spoonMilk;
	public GameObject milkContainer;
	public GameObject spoon;
	public GameObject bottleContainer;
	public Sprite[] powderDropAnimate;
	public GameObject powderDrop;

	void OnEnable ()
	{
		powderDrop.GetComponent<SpriteRenderer> ().sprite = powderDropAnimate [0];
		powderDrop.SetActive (false);
		spoon.GetComponent<SpriteRenderer> ().enabled = true;
		spoon.GetComponent<Collider2D> ().enabled = true;
		milkContainer.GetComponent<Collider2D> ().enabled = true;
		milkContainer.GetComponent<SpriteRenderer> ().enabled = true;
		spoonMilk.SetActive (false);
		spoon.GetComponent<Collider2D> ().enabled = true;
		// Every slide back and the spoon reset in DelayTime use this position.
		defaultpos = transform.localPosition;
    }
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.name == "MilkSpoon") {
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				offset = toDrag.position - v3;

				dragging = true;
            }
        }
		if (Input.GetMouseButton (0)) {
			if (hit.collider != null && hit.collider.name == "MilkSpoon" && dragging) {
				offset = hit.transform.position - v3;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				toDrag.transform.position = new Vector3 (Mathf.Clamp (v3.x + offset.x, -13.2f, 13), Mathf.Clamp (v3.y + offset.y, -14.5f, 16), toDrag.position.z);
            }

        }
		if (Input.GetMouseButtonUp (0)) {
			if (hit.collider != null && hit.collider.name == "MilkSpoon" && dragging) {

				// Runs only while dragging is still true; a successful pour clears it first, so
				// the spoon stays at the pour spot instead.
				StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));

				dragging = false;
				toDrag = null;

            }
        }
    }

	/// <summary>
	/// Vector3.Lerp clamps t at 1, so endPos is reached exactly and the loop ends. The sortingOrder
	/// change happens only after arrival.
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

	void OnTriggerEnter2D (Collider2D coll)
	{
		// Touching the container only fills the spoon; nothing goes to the bottle until a filled
		// spoon touches BottleContainer.
		if (coll.gameObject.name == "MilkContainer") {
			spoonMilk.SetActive (true);
        }
		if (coll.gameObject.name == "BottleContainer" && spoonMilk.activeSelf) {

			// Clearing dragging stops the hold branch from moving the spoon and the release branch
			// from sending it home.
			dragging = false;
			StartCoroutine (PowerDropAnimation ());
			StartCoroutine (StartBabyAnimation ());


        }
    }
	/// <summary>
	/// Runs last in the pour sequence. It hides the spoon and milk container, turns off their
	/// colliders and moves the spoon back to defaultpos.
	/// </summary>
	IEnumerator DelayTime ()
	{
		yield return new WaitForSeconds (0.1f);
		spoon.GetComponent<SpriteRenderer> ().enabled = false;
		spoon.transform.localPosition = defaultpos;
		spoon.GetComponent<Collider2D> ().enabled = false;
		milkContainer.GetComponent<SpriteRenderer> ().enabled = false;
		milkContainer.GetComponent<Collider2D>().enabled = false;
    }
	/// <summary>
	/// Timeline from the bottle touch: slide to (12,-1,0) at once, powder shown at 0.5 s, then one
	/// frame every 0.2 s. With four frames the powder hides at 1.3 s and DelayTime finishes at 1.4
	/// s. The loop waits before each frame, so frame 0, already set in OnEnable, shows for the
	/// first 0.2 s.
	/// </summary>
	IEnumerator PowerDropAnimation ()
	{
		SoundManager.instance.FeedSceneAddPowderSound ();
		StartCoroutine (LerpingPosition (gameObject, new Vector3 (12, -1, 0), 0.2f));
		spoon.GetComponent<Collider2D> ().enabled = false;
		BabyAnimation.instance.controlwaterIdleAnimation = true;
		yield return new WaitForSeconds (0.5f);
		spoonMilk.SetActive (false);
		powderDrop.SetActive (true);
		for (int i = 0; i < powderDropAnimate.Length; i++) {
			yield return new WaitForSeconds (0.2f);
			powderDrop.GetComponent<SpriteRenderer> ().sprite = powderDropAnimate [i];
        }
		powderDrop.SetActive (false);
		StartCoroutine (DelayTime ());
    }
	IEnumerator StartBabyAnimation ()
	{
		// The one-second delay starts the pouring animation while the powder frames are still
		// playing.
		yield return new WaitForSeconds (1);
		BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.MilkBottleMilkPouringAnimation;
		BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.MilkBottleMilkPouringAnimation);
		StartCoroutine (BabyAnimation.instance.AnimationController ());
    }
}
