/*
 * Shows a repeating tap hint: after a pause, a finger and an indicator appear at one of the preset
 * positions while the indicator cycles its sprites, then both hide and the loop repeats.
 * StartFingerIndicationAnimation and StopFingerIndicationAnimation are the public switches. Both
 * loops are started and stopped by name and also check their bool flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FingerIndication : MonoBehaviour {

	/// <summary>
	/// Candidate anchored positions; RandomPosition picks one at random, so the array needs at
	/// least one entry.
	/// </summary>
	public Vector2[] pos;
	Vector3 randomPos;

	public GameObject indicator;
	public GameObject finger;
	public GameObject fingerIndication;

	public Sprite[] indicatorSprite;
    public float indicatorSpriteTimeDelay;

	public bool controlIndicatorSprite;
	public bool controlFingerIndicationAnimation;

	public IEnumerator indicatorAnimation;
	public IEnumerator fingerIndicationcoroutine;

	public static FingerIndication instance;

	void Awake(){
		instance = this;
	}

	void OnEnable(){
		finger.GetComponent<Image> ().enabled = false;
		indicator.GetComponent<Image> ().enabled = false;
		controlIndicatorSprite = false;
		controlFingerIndicationAnimation = false;
	}

	// Use this for initialization
	void Start () {





	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each cycle waits 3.5 seconds hidden and then shows the hint for 1.5 seconds, so it repeats
	/// every 5 seconds until controlFingerIndicationAnimation is set.
	/// </summary>
	public IEnumerator FingerIndicationAnimation(){
		while (controlFingerIndicationAnimation == false) {
			yield return new WaitForSeconds (3.5f);
			finger.GetComponent<Image> ().enabled = true;
			indicator.GetComponent<Image> ().enabled = true;
			RandomPosition ();
			fingerIndication.GetComponent<RectTransform> ().anchoredPosition = randomPos;
			StartIndicatorCoroutine ();
			yield return new WaitForSeconds (1.5f);
			finger.GetComponent<Image> ().enabled = false;
			indicator.GetComponent<Image> ().enabled = false;
			StopIndicatorCoroutine ();
		}
	}
	/// <summary>
	/// The frame changes after each wait, so the first sprite appears indicatorSpriteTimeDelay
	/// after start, and the flag is checked only after a full pass through the array.
	/// </summary>
	IEnumerator IndicatorSprite(){
		while (!controlIndicatorSprite) {
			for (int i = 0; i < indicatorSprite.Length; i++) {
				yield return new WaitForSeconds (indicatorSpriteTimeDelay);
				indicator.GetComponent<Image> ().overrideSprite = indicatorSprite [i];
			}
		}
	}
	//start Indicator_Coroutine
	void StartIndicatorCoroutine(){
		controlIndicatorSprite = false;
		StartCoroutine ("IndicatorSprite");
	}
	//stop Indicator_Coroutine
	void StopIndicatorCoroutine(){
		controlIndicatorSprite = true;
		StopCoroutine ("IndicatorSprite");
	}
	void RandomPosition(){
		randomPos = pos [Random.Range (0, pos.Length)];
	}

	/// <summary>
	/// Hides both images at once so that a hint cut off partway through a cycle does not stay on
	/// screen.
	/// </summary>
	public void StopFingerIndicationAnimation(){
		finger.GetComponent<Image> ().enabled = false;
		indicator.GetComponent<Image> ().enabled = false;
		controlFingerIndicationAnimation = true;

		StopCoroutine ("IndicatorSprite");
		StopCoroutine ("FingerIndicationAnimation");
	}

	public void StartFingerIndicationAnimation(){
		controlFingerIndicationAnimation = false;
		StartCoroutine ("FingerIndicationAnimation");
	}

}
