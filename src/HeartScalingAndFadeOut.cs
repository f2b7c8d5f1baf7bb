/*
 * Pops a heart sprite on each enable: reset to scale 0.5, grown to 3 over half a second, with a
 * named Animation clip started 0.1 s in. Update hides the heart once its alpha reads exactly 0, at
 * most once per enable.
 */
using UnityEngine;
using System.Collections;

public class HeartScalingAndFadeOut : MonoBehaviour
{
	public GameObject heart;
	public bool controlheartAnimate;

	void OnEnable()
	{
		controlheartAnimate=false;
		heart.GetComponent<SpriteRenderer>().color=new Color(255,255,255,255);
		heart.transform.localScale=new Vector3(0.5f,0.5f,0.5f);
		StartCoroutine(HeartAnimation());
	}
	void Update()
	{
		if(controlheartAnimate==false)
		{
			if(heart.GetComponent<SpriteRenderer>().color.a==0)
			{
				controlheartAnimate=true;
				heart.SetActive(false);
			}
		}
	}
	IEnumerator HeartAnimation()
	{
		StartCoroutine(ObjectScaling(heart,new Vector3(3f,3f,3f),0.5f));
		yield return new WaitForSeconds(0.1f);
		heart.GetComponent<Animation>().Play("PlayingModeKissAnimation");
	}
	IEnumerator ObjectScaling(GameObject obj, Vector3 endScale,float time)
	{
		float elapsedTime = 0.0f;
		Vector3 startScale = obj.transform.localScale;
		yield return new WaitForSeconds(0.1f);
		while (obj.transform.localScale != endScale) {
			// Lerp clamps t at 1, so once elapsedTime reaches time the scale equals endScale
			// exactly and the loop ends.
			obj.transform.localScale=Vector3.Lerp(startScale,endScale,elapsedTime/time);
			elapsedTime += Time.deltaTime;
			yield return 0;
		}
	}
} // class
