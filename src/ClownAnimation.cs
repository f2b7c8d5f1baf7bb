/*
 * When enabled, plays the joker sound and steps through the clown sprites 0.1 s apart, destroying
 * the object after 3 seconds however far the animation has got.
 */
using UnityEngine;
using System.Collections;

public class ClownAnimation : MonoBehaviour {

	public Sprite[] clown_Sprites;

	
	public IEnumerator Clown_Animation()
	{
        SoundManager.instance.ToySceneJokerSound();
        for (int i = 0; i < clown_Sprites.Length; i++)
		{
			yield return new WaitForSeconds (0.1f);
			gameObject.GetComponent<SpriteRenderer>().sprite = clown_Sprites[i];
		}
	}

	void OnEnable () {
		StartCoroutine (Clown_Animation ());
		Destroy (gameObject, 3.0f);
	}

	void Start () {
	}

	void Update () {
	}

}
