/*
 * Plays the box's sprite sequence once per enable.
 */
using UnityEngine;
using System.Collections;

public class TissuePaperBoxAnimation : MonoBehaviour {

	public Sprite[] tissuePaperBoxAnimation;

	void OnEnable()
	{
		transform.GetComponent<SpriteRenderer> ().sprite = tissuePaperBoxAnimation [0];
		StartCoroutine (TissuePaper());
	}

	IEnumerator TissuePaper()
	{
		// Frame 0 shows at once, then each frame, including 0 again, follows after 0.2 s.
		for(int i = 0;i<tissuePaperBoxAnimation.Length;i++)
		{
			yield return new WaitForSeconds (0.2f);
			transform.GetComponent<SpriteRenderer> ().sprite = tissuePaperBoxAnimation [i];
		}
	}
}
