/*
 * Grows the object from zero to full size over one second each time it is enabled, by lerping its
 * RectTransform scale every frame.
 */
using UnityEngine;
using System.Collections;

public class SelectButtonAnimation : MonoBehaviour {

	void OnEnable(){
		gameObject.GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
		StartCoroutine (ScalingButton (new Vector3 (1f, 1f, 1f), 1f));
	}


	IEnumerator ScalingButton(Vector3 endScale,float time){
		float elapsedTime = 0;
		var startScale = gameObject.GetComponent<RectTransform> ().localScale;
		// Lerp clamps the fraction at 1, so the scale reaches endScale and the loop ends after
		// about one second.
		while (gameObject.GetComponent<RectTransform> ().localScale != endScale) {
			gameObject.GetComponent<RectTransform> ().localScale = Vector3.Lerp (startScale, endScale, elapsedTime / time);
			elapsedTime += Time.deltaTime;

			yield return 0;

			}
	}
}
