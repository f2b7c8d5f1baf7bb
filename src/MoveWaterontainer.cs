/*
 * Runs the water-pouring step of feeding. The player drags the water container, and release
 * springs this object back to its position at enable. Touching the bottle sets controlTrigger and
 * tilts and parks the container; a position lerp that finishes with the flag set starts the baby's
 * pouring animation, the water sprites and, 1.8 s later, the swap to the milk container. OnEnable
 * resets each piece for a replay.
 */
using UnityEngine;
using System.Collections;

public class MoveWaterontainer : MonoBehaviour {

	private Vector3 defaultpos;
	private RaycastHit2D hit;	
	private float dist;
	private bool dragging;
	private Vector3 offset;
	private Transform toDrag;
	private Vector3 v3;

	public GameObject waterContainer;
	public Vector3 waterContainerEndPos;
	public GameObject waterAnimation;
	public GameObject milkContainer;
	public GameObject bottleContainer;
	public Sprite[] waterAnimateSprite;
	public Sprite defaultWaterSprite;
	/// <summary>
	/// Set by touching the bottle and cleared only on enable; LerpingPosition checks it after every
	/// finished lerp.
	/// </summary>
	public bool controlTrigger;
	void OnEnable()
	{
		controlTrigger = false;
		waterAnimation.GetComponent<SpriteRenderer> ().sprite = waterAnimateSprite [0];
		bottleContainer.GetComponent<MilkBottleMove> ().enabled = false;
		waterContainer.GetComponent<Collider2D> ().enabled = true;
		waterContainer.SetActive (true);
		waterContainer.transform.localRotation = Quaternion.identity;
		defaultpos = transform.localPosition;
		waterAnimation.SetActive (false);
		bottleContainer.GetComponent<SpriteRenderer> ().sprite = defaultWaterSprite;
	}

	void Start () {
	}

	void Update () {

		if (Input.GetMouseButtonDown (0)) 
		{
			// A zero-direction ray only returns a collider lying under the pointer's world
			// position.
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition) ,Vector2.zero);	           
			if (hit.collider != null && hit.collider.name == "WaterContainer") 
			{
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				toDrag.GetComponent<SpriteRenderer> ().sortingOrder = 10;
				v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint (v3);
				offset = toDrag.position - v3;
				dragging = true;
			}
		}
		if(Input.GetMouseButton(0) && hit.collider != null && hit.collider.name == "WaterContainer" &&  dragging) 
		{
			// The offset is taken against last frame's pointer position, so the container follows
			// pointer movement without jumping to it.
			offset = hit.transform.position - v3;

			v3 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, dist);
			v3 = Camera.main.ScreenToWorldPoint (v3);
			// Clamping keeps the dragged object inside x −13.2..13 and y −14.5..16.
			toDrag.transform.position = new Vector3 (Mathf.Clamp( v3.x+offset.x,-13.2f,13f), Mathf.Clamp(v3.y+offset.y,-14.5f,16f), toDrag.position.z);
		}
		if (Input.GetMouseButtonUp (0) && hit.collider != null && hit.collider.name == "WaterContainer" && dragging) 
		{
			StartCoroutine (LerpingPosition (gameObject,defaultpos,0.2f));
			dragging = false;
			toDrag = null;
		}
	}
	/// <summary>
	/// Lerp clamps its factor at 1, so after time seconds the position equals endPos and the loop
	/// ends; a 0.1 s wait comes first.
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

		obj.GetComponent<SpriteRenderer> ().sortingOrder = 5;

		if(controlTrigger)
		{
			waterAnimation.SetActive (true);
			BabyAnimation.instance.controlwaterIdleAnimation = false;
			BabyAnimation.instance.animationType = BabyAnimation.BabyCharacterAnimationType.MilkBottleWaterPouringAnimation;
			BabyAnimation.instance.Play (BabyAnimation.BabyCharacterAnimationType.MilkBottleWaterPouringAnimation);
			StartCoroutine(BabyAnimation.instance.AnimationController ());
			StartCoroutine (WaterAnimate ());
			StartCoroutine (DelayTime ());
		}
		
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.name == "BottleContainer") 
		{
			controlTrigger = true;
			Debug.Log ("Collision Gameobj:..............." + coll.gameObject.name);
			// Bottle pose after pouring water 
			waterContainer.GetComponent<Collider2D> ().enabled = false ;
			dragging = false;
			// Tilts the container 45 degrees and slides it over 0.4 s to the pouring spot; its
			// collider was disabled just above, so it cannot be grabbed again.
			waterContainer.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 45));
			StartCoroutine (LerpingPosition (waterContainer, new Vector3 (13.42f, -1.19f, 0),0.4f));
		}
	}
	IEnumerator WaterAnimate()
	{
		SoundManager.instance.FeedScenePourWaterSound ();
		// One sprite per 0.2 s; DelayTime hides the water at 1.8 s.
		for(int i = 0;i<waterAnimateSprite.Length;i++)
		{
			yield return new WaitForSeconds (0.2f);
			waterAnimation.GetComponent<SpriteRenderer>().sprite = waterAnimateSprite [i];
		}
	}

	IEnumerator DelayTime()
	{
		yield return new WaitForSeconds (1.8f);
		waterAnimation.SetActive (false);
		waterContainer.SetActive (false);
		milkContainer.SetActive (true);
	}
}
