/*
 * When enabled, plays a jump sound, then a bunny sound 0.2 s later, then cycles the bunny sprites
 * while nudging the object right, and finally destroys it.
 */
using UnityEngine;
using System.Collections;

public class BunnyAnimation : MonoBehaviour {

	public Sprite[] bunnyAnimate_Sprites;
	public float animationDelay;
    int count;

    public IEnumerator BunnyAnimate()
    {

        SoundManager.instance.ToySceneJumpSound();
        yield return new WaitForSeconds(0.2f);

        SoundManager.instance.ToySceneBunnySound ();
        count = 1;
		// count starts at 1 and the loop ends at 14, so the whole sprite array plays thirteen
		// times, and each sprite step starts a 3-unit MoveBy on x.
		while (count != 14) {
			for (int i = 0; i < bunnyAnimate_Sprites.Length; i++) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = bunnyAnimate_Sprites [i];
				iTween.MoveBy (gameObject, iTween.Hash ("x", 3, "time", 1, "easeType", "Linear"));
				yield return new WaitForSeconds (animationDelay);
			}
            count = count + 1;
		}
        DestroyAfterAnimation ();
    }

	void OnEnable () {
		StartCoroutine (BunnyAnimate ());
	}

    void DestroyAfterAnimation() {
        if(count == 14)
        Destroy(gameObject);
    }

	void Start () {
	}

	void Update () {
	}
}
