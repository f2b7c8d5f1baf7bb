/*
 * Fades this object's sprite each time the tissue paper enters its trigger. When the alpha reaches
 * zero it hides the tissue box, the paper and the wipe hint, plays the new-diaper sound and shows
 * the clean nappy.
 */
using UnityEngine;

public class PottyFadeOut : MonoBehaviour
{
	private Color colorStart;

	private Color colorEnd;

	public GameObject objectToFade;

	public GameObject tissueBox;

	public GameObject tissuePaper;

	public GameObject cleanNappy;

	public float alpha;

	private void OnEnable()
	{
		objectToFade.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 1f);
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.name == "tissue_paper")
		{
			colorStart = GetComponent<SpriteRenderer>().color;
			// Each entry lowers alpha by 7.5 × deltaTime. At 60 fps that is about 0.125 per entry,
			// so roughly 8 wipes take a full alpha of 1 down to 0.
			alpha = GetComponent<SpriteRenderer>().color.a - Time.deltaTime * 7.5f;
			colorEnd = new Color(colorStart.r, colorStart.g, colorStart.b, alpha);
			ReduceBabyFoodAlpha();
			if (alpha <= 0f)
			{
				tissueBox.SetActive(false);
				tissuePaper.SetActive(false);
				TissueBoxAnimation.instance.fingerWipe.SetActive(false);
				SoundManager.instance.NappyChangeNewDiaperSound();
				cleanNappy.SetActive(true);
			}
		}
	}

	private void ReduceBabyFoodAlpha()
	{
		float duration = 5f;
		float lerpTime = 1f;
		// The whole loop finishes within this one call, and Color.Lerp clamps its factor at 1, so
		// the renderer ends at colorEnd.
		for (float elapsed = 0f; elapsed < duration; elapsed += Time.deltaTime)
		{
			GetComponent<SpriteRenderer>().color = Color.Lerp(colorStart, colorEnd, elapsed / lerpTime);
		}
	}
}
