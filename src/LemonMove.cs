/*
 * Lets the player drag the lemon, which glides back to its rest spot on release. Touching "Mouth"
 * plays the baby's lemon animation, and a two-second lockout keeps repeat touches from restarting
 * it. The mouth collider is enabled on each enable, and the rest position is captured then.
 */
using UnityEngine;
using System.Collections;

public class LemonMove : MonoBehaviour
{
	Vector3 defaultpos;
	RaycastHit2D hit;
	float dist;
	bool dragging = false;
	Vector3 offset;
	Transform toDrag;
	Vector3 v3;

	public bool controlTrigger;

	public GameObject mouth;

	void OnEnable ()
	{
		mouth.GetComponent<Collider2D> ().enabled = true;

		defaultpos = transform.localPosition;
		controlTrigger = false;

	}

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// The raycast uses a zero direction, so it only picks the collider under the cursor point.
		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hit.collider != null && hit.collider.name == "Lemon") {
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				offset = toDrag.position - v3;

				dragging = true;
            }
        }
		if (Input.GetMouseButton (0)) {
			if (hit.collider != null && hit.collider.name == "Lemon" && dragging) {
				// The new position is the old one plus the cursor's movement since last frame,
				// clamped to the same x and y bounds as the other draggable items.
				offset = hit.transform.position - v3;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);

				toDrag.transform.position = new Vector3 (Mathf.Clamp (v3.x + offset.x, -13.2f, 13), Mathf.Clamp (v3.y + offset.y, -14.5f, 16), toDrag.position.z);
            }

        }
        if (Input.GetMouseButtonUp (0)) {
			if (hit.collider != null && hit.collider.name == "Lemon" && dragging) {
				// The return slide runs from wherever the lemon was dropped, so every drag ends
				// back at defaultpos.
				StartCoroutine (LerpingPosition (gameObject, defaultpos, 0.2f));
				dragging = false;
				toDrag = null;
            }

        }
    }

	/// <summary>
	/// Vector3.Lerp clamps t at 1, so the position reaches endPos exactly and the loop stops once
	/// elapsedTime reaches time.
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

	void OnTriggerEnter2D (Collider2D coll)
	{

		Debug.Log ("collision obj:..............." + coll.gameObject.name);
		// controlTrigger stays set until DelayTime clears it two seconds later, so touches in
		// between are ignored.
		if (coll.gameObject.name == "Mouth" && controlTrigger == false) {
			controlTrigger = true;

			Debug.Log ("collision obj:..............." + coll.gameObject.name);


			BabyAnimation.instance.StopIdleAnimation ();
			BabyAnimation.instance.controlIdleBibAnimation = true;
			BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.LemonFeedAnimation;
			BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.LemonFeedAnimation);
			StartCoroutine (BabyAnimation.instance.AnimationController ());
			StartCoroutine (DelayTime ());
		}
	}
	IEnumerator DelayTime ()
	{
		yield return new WaitForSeconds (2f);
		controlTrigger = false;

    }
}
