/*
 * Lets the player drag the blanket onto the baby. On release, it snaps onto the baby if it
 * overlaps BlanketTrigger or was not moved; otherwise it slides back. Snapping ends the cold loop
 * and shows the bed-rocking hint.
 */
using UnityEngine;
using System.Collections;

public class BlanketComeAndMove : MonoBehaviour {
	Vector3 defaultpos;
	RaycastHit2D hit;
	public Vector3 startPos;
	public Vector3 endPos;
	float dist;
	public bool dragging=false;
	Vector3 offset;
	Transform toDrag; 
	Vector3 v3;
	public Sprite[] blanket;
	public bool controlBlanket;
	public GameObject indicaterFinger;
	public GameObject finger;
	public static BlanketComeAndMove instance = null;
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void OnEnable () {
		indicaterFinger.SetActive (false);
		controlBlanket = false;
		defaultpos = transform.localPosition;
		indicaterFinger.GetComponent<SpriteRenderer> ().enabled = true;
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			// The ray is cast only on the press, so the hold and release checks reuse that hit for
			// the whole drag.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null  && hit.collider.name == "Blanket")
			{
				startPos=hit.transform.localPosition; 
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				offset = toDrag.position - v3;
				dragging=true;
				GetComponent<SpriteRenderer>().sprite=blanket[0];
			}
		}
		if(Input.GetMouseButton(0) && hit.collider != null && hit.collider.gameObject.name=="Blanket" && dragging)
		{

			// The offset is the blanket position minus the previous pointer point, so the blanket
			// follows the pointer's change. At x 1, with the pointer moving from 0.5 to 0.8, it
			// goes to 1.3 before clamping.
			offset = hit.transform.position - v3;
			v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
			v3 = Camera.main.ScreenToWorldPoint(v3);
			toDrag.GetComponent<SpriteRenderer>().sortingOrder = 5;
			toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x+offset.x,-7.2f,7f),Mathf.Clamp(v3.y+offset.y,-14.5f,16f),toDrag.position.z);

		}
		if(Input.GetMouseButtonUp(0) && hit.collider != null && hit.collider.gameObject.name == "Blanket" && dragging)
		{
			endPos=hit.transform.localPosition;
			if (controlBlanket) 
			{
				HitBlanket ();
			}
			if(startPos == endPos)
			{
				HitBlanket();

			}
		   else if(!controlBlanket )
		    { 
						dragging=false;
						// Slides back to the same spot BlanketCome uses.
						StartCoroutine(ObjectLerping(transform.gameObject,new Vector3(-6f,0f,0f),0.2f));
						GetComponent<SpriteRenderer>().sprite=blanket[1];

			}
		}

	}
	/// <summary>
	/// Waits 0.1 seconds, then moves by elapsed/time each frame. Lerp clamps t at 1, landing
	/// exactly on endPos and ending the loop. At 60 frames per second, 0.2 seconds takes about 12
	/// frames.
	/// </summary>
	public IEnumerator ObjectLerping(GameObject obj, Vector3 endPos, float time)
	{
		float elapsedTime = 0f;
		Vector3 startPos = obj.transform.localPosition;
		yield return new WaitForSeconds(0.1f);
		while (obj.transform.localPosition != endPos)
		{
			obj.transform.localPosition = Vector3.Lerp(startPos, endPos, (elapsedTime / time));
			elapsedTime += Time.deltaTime;
			yield return 0;

		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{

		Debug.Log(coll.gameObject.name);
		if(coll.gameObject.name=="BlanketTrigger")
		{

			controlBlanket=true;
		}
		
	}
	
	void OnTriggerExit2D(Collider2D coll)
	{

		
		if(coll.gameObject.name=="BlanketTrigger")
		{
			
			controlBlanket=false;
		}
		
	}
	/// <summary>
	/// Disabling its own collider means later presses no longer hit the blanket.
	/// </summary>
	void HitBlanket()
	{
	    SoundManager.instance.sleepSceneCold_source.Stop();
		dragging=false;
		StartCoroutine(ObjectLerping(this.gameObject,new Vector3(0.19f,-4.36f,0f),0.2f));
		transform.gameObject.GetComponent<Collider2D>().enabled=false;
		BabyCharacterAnimation.instance.controlBabyColdAnimation=true;
		indicaterFinger.SetActive (true);
		indicaterFinger.GetComponent<SpriteRenderer> ().enabled = true;
		finger.SetActive (true);
		finger.GetComponent<Animation> ().Play ("BabyBedMovementIndication");
	}
	public IEnumerator BlanketCome()
	{
		yield return new WaitForSeconds (1f);
		StartCoroutine (ObjectLerping (transform.gameObject, new Vector3 (-6f, 0f, 0f), 0.2f));

	}
}
