/*
 * Wobbles the object's scale every frame while it is active.
 */
using UnityEngine;

public class JellyEffect : MonoBehaviour {

	float counterforAnimation;
	float xvalue;
	float yvalue;
	void Start () {
	}
	void Update ()
	{
		if (gameObject.activeInHierarchy)
		{
			counterforAnimation += Time.deltaTime/1.5f;
			// (sin+1)/2 maps to 0..1, so the scale ranges from 1 to 1.1; cosine on y offsets the
			// phase so the axes swell alternately.
			xvalue = (float)((Mathf.Sin (counterforAnimation * 5)+1)/2d*0.1+1);
			yvalue = (float)((Mathf.Cos (counterforAnimation * 5)+1)/2d*0.1+1);
			transform.localScale = new Vector3(xvalue,yvalue,1);
		}
	}
}
