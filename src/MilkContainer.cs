/*
 * On each enable, turns on the mouth collider, flags the baby's water idle animation, puts the
 * water and bottle containers at fixed start positions, and shows only the water container.
 */
using UnityEngine;

public class MilkContainer : MonoBehaviour
{


	public GameObject milkContainer;
	public GameObject waterContainer;
	public GameObject bottleContainer;
	public Sprite defaultWaterSprite;

	public GameObject mouth;

	void OnEnable ()
	{
		mouth.GetComponent<Collider2D> ().enabled = true;

		BabyAnimation.instance.controlwaterIdleAnimation = true;
		waterContainer.transform.localPosition = new Vector3 (14.69f, -1.92f, 0);
		bottleContainer.transform.localPosition = new Vector3 (12.01f, -2.27f, 0);
		milkContainer.SetActive (false);
		waterContainer.SetActive (true);
    }
}
