/*
 * Slides the dirty nappy down over 0.2 s. After 0.4 s it hides it and shows a second dirty-nappy
 * object in its place; that second object is hidden whenever this component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingDownDirtyNappy : MonoBehaviour {
	public GameObject dirtyNappyTwo;
	public GameObject bin;

	void OnEnable () {
		dirtyNappyTwo.SetActive (false);
	}
	public IEnumerator MoveDown()
	{
		iTween.MoveTo (gameObject,iTween.Hash("position",new Vector3 (0.03f, -2.53f, 0.01f),"easeType","Linear","time",0.2f));
		yield return new WaitForSeconds (0.4f);
		gameObject.SetActive (false);
		dirtyNappyTwo.SetActive (true);
		yield return new WaitForSeconds (2f);
	}
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
