/*
 * On enable, tweens the object to endPos with sine ease-in and destroys parent 4.1 seconds later.
 */
using UnityEngine;

public class BalloonsAnimation : MonoBehaviour {

	public Vector3 endPos;
	public float timeTaken;
	public GameObject parent;

	void OnEnable () {
		iTween.MoveTo (gameObject, iTween.Hash("position", endPos, 
			"easeType", "easeInSine", "time", timeTaken));

		Destroy (parent, 4.1f);
	}
	
	void Start () {
		

	}

    void Update() {
    }
}
