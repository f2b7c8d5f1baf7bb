/*
 * When enabled, grows the object to scale 1.2, and on completion ScaleDown shrinks it back to 1
 * and destroys it 1.8 s later. Separately, the coroutine deactivates the object after 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class FlowerAnimation : MonoBehaviour {
	public float time;

	public IEnumerator FlowerDisable()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2, "y", 1.2, "easeType", "Linear",
			"time", time, "oncomplete", "ScaleDown", "oncompletetarget", gameObject));

		yield return new WaitForSeconds (1.5f);
		gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
	}

	void ScaleDown()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "easeType", "Linear", "time", time));
		Destroy (gameObject,1.8f);
	}

	void OnEnable()
	{
		StartCoroutine (FlowerDisable ());
	}

	void Start () {
	}

	void Update () {
	}

}
