/*
 * Plays looping hint animations in which a finger sprite, sometimes with an arrow, slides across
 * the screen to show which swipe to make next. Each hint is a coroutine that resets the finger,
 * waits, shows and tweens it with iTween, hides it again, then starts itself again by name.
 * InputManager can therefore end a hint with StopCoroutine on the same string and start the next
 * one. The hints get InputManager from this same GameObject to switch its swipe colliders on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FingerPointingDirection : MonoBehaviour {
	public GameObject finger;
	public GameObject rightArrow;
	public GameObject leftArrow;
	public Vector3 defaultFingerPos;
	Vector3 pos;
	public Vector3 finalFingerPos;
	/// <summary>
	/// Set in Awake, so it refers to the last instance that woke.
	/// </summary>
	public static FingerPointingDirection inst;
	Vector3 newPos;
	void Awake()
	{
		inst = this;
	}
	public void OnEnable()
	{
		// LeftDirection, RightDirection and BottomDirection snap the finger back to this position
		// on each pass; OpenNappyBottomDirection and Wipe keep their own start points.
		defaultFingerPos = finger.transform.position;			
	}
	public IEnumerator LeftDirection(){
		finger.transform.position = defaultFingerPos;
		yield return new WaitForSeconds (2f);
		GetComponent<InputManager> ().leftCollider.SetActive (false);
		finger.SetActive (true);
		leftArrow.SetActive (true);
		GetComponent<InputManager> ().leftCollider.SetActive (true);
		// The path's x runs from -0.2 to -2.1 and mirrors the one in RightDirection. The 0.5 s
		// tween ends inside the 0.7 s wait, so the finger is hidden only after it arrives.
		iTween.MoveTo (finger, iTween.Hash ("path",new Vector3[]{new Vector3 (-0.2f, -0.86f, -0.5f),new Vector3 (-0.52f, -0.72f, -0.5f), new Vector3 (-1.06f, -0.66f, -0.5f), new Vector3 (-1.74f, -0.8f, -0.5f), new Vector3 (-2.1f, -1f, -0.5f)},"time", 0.5f,"easeType","easeInOutSine"));
		yield return new WaitForSeconds (.7f);
		finger.SetActive (false);
		leftArrow.SetActive (false);
		finger.transform.position = defaultFingerPos;
		// Starting the next pass by string name, rather than looping, keeps every pass stoppable
		// with StopCoroutine("LeftDirection").
		StartCoroutine ("LeftDirection");
	}
	public IEnumerator RightDirection()
	{
		finger.transform.position = defaultFingerPos;
		yield return new WaitForSeconds (3f);
		GetComponent<InputManager> ().rightCollider.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		finger.SetActive (true);
		rightArrow.SetActive (true);
		iTween.MoveTo (finger,iTween.Hash("path",new Vector3[]
			{
				new Vector3 (0.2f, -0.86f, -0.5f),
				new Vector3 (0.52f, -0.72f, -0.5f),
				new Vector3 (1.06f, -0.66f, -0.5f),
				new Vector3 (1.74f, -0.8f, -0.5f),
				new Vector3(2.1f , -1f, -0.5f)
			},"time",0.5f,"easeType","easeInOutSine"));
		yield return new WaitForSeconds (0.7f);
		finger.SetActive (false);
		rightArrow.SetActive (false);
		finger.transform.position = defaultFingerPos;
		yield return new WaitForSeconds (0.2f);
		GetComponent<InputManager> ().rightCollider.SetActive (true);
		StartCoroutine ("RightDirection");
	} 
	public IEnumerator BottomDirection()
	{
		finger.transform.position = defaultFingerPos;
		yield return new WaitForSeconds (2f);
		finger.SetActive (true);
		iTween.MoveTo (finger,iTween.Hash("position",new Vector3 (0.05f, -2.83f, -0.2f),"easeType","Linear","time",0.5f));
		yield return new WaitForSeconds (.7f);
		finger.SetActive (false);
		finger.transform.position = defaultFingerPos;
		yield return new WaitForSeconds (0.2f);
		GetComponent<InputManager> ().bottomCollider.SetActive (true);
		StartCoroutine ("BottomDirection");
	}
	public IEnumerator OpenNappyBottomDirection()
	{
		yield return new WaitForSeconds (2f);
		pos = new Vector3 (0.05f, -2.15f, -0.2f);
		// The finger's current position is remembered and restored after the pass, so this hint
		// starts wherever the previous stage left the finger.
		pos = finger.transform.position;
		finger.SetActive (true);
		iTween.MoveTo (finger,iTween.Hash("position",new Vector3 (0.05f, -3.5f, -0.2f),"easeType","Linear","time",0.5f));
		yield return new WaitForSeconds (.7f);
		finger.SetActive (false);
		finger.transform.position = pos;
		yield return new WaitForSeconds (0.2f);
		GetComponent<InputManager> ().colliderToOpenNappy.SetActive (true);
		StartCoroutine ("OpenNappyBottomDirection");
	}
	public IEnumerator Wipe()
	{
		newPos = new Vector3 (-1f, -2.4f, 0f);
		newPos = finger.transform.position;
		finger.SetActive (true);
		iTween.MoveFrom (finger,iTween.Hash("position",finalFingerPos,"time",0.3f,"easeType","Linear"));
		yield return new WaitForSeconds (0.1f);
		// Started 0.1 s into the first tween, which it replaces; it ends before the finger hides,
		// and the finger goes back to where this pass began.
		iTween.MoveFrom (finger,iTween.Hash("position",newPos,"time",0.3f,"easeType","Linear"));
		yield return new WaitForSeconds (0.3f);
		finger.SetActive (false);
		finger.transform.position = newPos;
		yield return new WaitForSeconds (2f);
		StartCoroutine ("Wipe");
	}
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}
}
