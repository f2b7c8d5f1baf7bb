/*
 * When enabled, waits 0.3 s and snaps the scale to 1.5 with a zero-time tween. That tween's
 * completion callback, ScaleUp, starts a linear move to endPos and schedules the parent's
 * destruction after 5.2 s. Meanwhile the coroutine keeps flipping the wing sprites until the
 * object sits at endPos.
 */
using UnityEngine;
using System.Collections;

public class ButterflyAnimation : MonoBehaviour {

	public GameObject parent;
	public Sprite[] butterfly;
	public float butterflyAnimationDelay;

	public Vector3 endPos;
	public float timeForLerping;

	public IEnumerator ButterflyAnimate()
	{
		yield return new WaitForSeconds (0.3f);

		iTween.ScaleTo(gameObject, iTween.Hash("x",1.5, "y", 1.5, "time", 0f ,
			"oncomplete", "ScaleUp", "oncompletetarget", gameObject));

		int i = 0;
		while (gameObject.transform.position != endPos) {
			yield return new WaitForSeconds (butterflyAnimationDelay);
			gameObject.GetComponent<SpriteRenderer> ().sprite = butterfly [i];
			// The modulo wraps the index so the frames loop.
			i = (i + 1) % butterfly.Length;
		}
	}

	void ScaleUp()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", endPos,
			"easeType", "Linear", "time", timeForLerping));

		Destroy (parent, 5.2f);
	}

	void OnEnable () {
		StartCoroutine (ButterflyAnimate ());
	}

	void Start () {
	}

	void Update () {
	}
		
}
