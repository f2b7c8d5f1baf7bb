/*
 * Resets the ball, rattle and gun toys when this object is disabled, or when the props collider
 * named like this GameObject is pressed. Start records the parents' starting positions. OnDisable
 * restores them, re-enables colliders, hides each toy, shows its icon, stops its controller's
 * coroutines and restores the character sprite. GunReset leaves the gun controller disabled until
 * the next mouse release in Update turns it back on.
 */
using UnityEngine;

public class ResettingOtherModes : MonoBehaviour {
	public GameObject character;
	public Sprite character_spr;

	public GameObject ballParent;
	public GameObject rattleParent;
	public GameObject gunParent;

	public GameObject ballIcon;
	public GameObject rattleIcon;
	public GameObject gunIcon;

	public GameObject ballObject;
	public GameObject rattleObject;
	public GameObject rattleObjectTwo;
	public GameObject gunObject;

	Vector3 defaultBallPos;
	Vector3 defaultRattlePos;
	Vector3 defaultRattleTwoPos;
	Vector3 defaultGunPos;

	RaycastHit2D hit;

	void BallReset()
	{
		ballIcon.SetActive (true);
		ballObject.SetActive (false);
		ballParent.GetComponent<BallModeController>().StopAllCoroutines ();
	}

	void RattleReset()
	{
		rattleIcon.SetActive (true);
		rattleObject.SetActive (false);
		rattleObjectTwo.SetActive (false);
		// Stopping every coroutine on RattleDrumController ends its clapping loop and character
		// phases wherever they are.
		rattleParent.GetComponent<RattleDrumController>().StopAllCoroutines ();
	}

	void GunReset()
	{
		gunIcon.SetActive (true);
		gunObject.SetActive (false);
		gunParent.GetComponent<ToyGunController>().StopAllCoroutines ();
		gunParent.GetComponent<ToyGunController> ().enabled = false;
	}

	void Start()
	{
		defaultBallPos = ballParent.transform.position;
		defaultRattlePos = rattleParent.transform.position;
		defaultRattleTwoPos = rattleObjectTwo.transform.position;
		defaultGunPos = gunParent.transform.position;
	}

	private void OnDisable()
	{
		ballParent.transform.position = defaultBallPos;
		rattleParent.transform.position = defaultRattlePos;
		rattleObjectTwo.transform.position = defaultRattleTwoPos;
		gunParent.transform.position = defaultGunPos;

		ballParent.GetComponent<Collider2D> ().enabled = true;
		// Needed because RattleDrumController turns this collider off during its drop sequence,
		// and RattleReset can cut that sequence short before it re-enables the collider.
		rattleParent.GetComponent<Collider2D> ().enabled = true;
		ballParent.GetComponent<BallModeController> ().onHitAtStart = false;

		BallReset ();
		RattleReset ();
		GunReset ();
		character.GetComponent<SpriteRenderer> ().sprite = character_spr;
	}
		

	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) {                   
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			hit = Physics2D.Raycast (mousePosition, Vector2.zero);

			if (hit.collider != null) {
				if (hit.collider.tag == "props" && hit.collider.name == gameObject.name) {
					// Called as a plain method so the full reset runs while this object stays
					// active.
					OnDisable ();
					// A kinematic rigidbody is not moved by physics, so the ball stays at its
					// restored position.
					ballParent.GetComponent<BallModeController> ().rigid.isKinematic = true;
				}
			}
		}

		// Runs on every release, not only after a press on this prop.
		if (Input.GetMouseButtonUp (0)) {
			gunParent.GetComponent<ToyGunController> ().enabled = true;
		}
	}
}
