/*
 * Resets the box, gun and ball toy modes when the props collider named like this GameObject is
 * pressed. Start records the parents' starting positions, and the cover's local position.
 * OnDisable puts them back and resets colliders and flags. On that press, Update calls OnDisable
 * directly, then hides each toy, shows its icon, stops its controller's coroutines and restores
 * the character sprite. BallReset disables the gun controller, and any mouse release enables it
 * and its collider again.
 */
using UnityEngine;

public class ResettingModes4 : MonoBehaviour {
	public GameObject character;
	public Sprite character_spr;

	public GameObject boxParent;
	public GameObject gunParent;
	public GameObject ballParent;

	public GameObject boxIcon;
	public GameObject gunIcon;
	public GameObject ballIcon;

	public GameObject boxObject;
	public GameObject boxAfterLerp;
	public GameObject gunObject;
	public GameObject ballObject;

	Vector3 defaultBoxPos;
	Vector3 defaultBoxLerpPos;
	Vector3 defaultGunPos;
	Vector3 defaultBallPos;
	Vector3 defaultCoverPos;

	public GameObject cover;

	public GameObject front;

	RaycastHit2D hit;

	void ActiveFront()
	{
		if (!front.activeSelf) {
			front.SetActive (true);
		}
	}

	void BoxReset()
	{
		boxIcon.SetActive (true);
		boxObject.SetActive (false);
		boxAfterLerp.SetActive (false);
		boxParent.GetComponent<SurpriseBoxController>().StopAllCoroutines ();
	}

	void GunReset()
	{
		gunIcon.SetActive (true);
		gunObject.SetActive (false);
		gunParent.GetComponent<ToyGunController>().StopAllCoroutines ();
	}

	void BallReset()
	{
		ballIcon.SetActive (true);
		ballObject.SetActive (false);
		ballParent.GetComponent<BallModeController>().StopAllCoroutines ();
		// The gun controller stays disabled until the next mouse-up in Update enables it again.
		gunParent.GetComponent<ToyGunController> ().enabled = false;
	}

	void Start()
	{
		defaultBoxPos = boxParent.transform.position;
		defaultBoxLerpPos = boxAfterLerp.transform.position;
		defaultGunPos = gunParent.transform.position;
		defaultBallPos = ballParent.transform.position;
		// The cover is stored by local position, relative to its parent, unlike the world
		// positions above.
		defaultCoverPos  = cover.transform.localPosition;
	}

	private void OnDisable()
	{
		boxParent.transform.position = defaultBoxPos;
		boxAfterLerp.transform.position = defaultBoxLerpPos;
		gunParent.transform.position = defaultGunPos;
		ballParent.transform.position = defaultBallPos;
		cover.transform.localPosition = defaultCoverPos;

		boxParent.GetComponent<Collider2D> ().enabled = true;
		ballParent.GetComponent<Collider2D> ().enabled = true;
		boxParent.GetComponent<SurpriseBoxController> ().controlDragging = false;
		ballParent.GetComponent<BallModeController> ().onHitAtStart = false;
	}


	void Update () {

		if (Input.GetMouseButtonDown (0)) {                   
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			hit = Physics2D.Raycast (mousePosition, Vector2.zero);

			if (hit.collider != null) {
				// Only a props-tagged collider whose name equals this GameObject's own name
				// triggers the reset.
				if (hit.collider.tag == "props" && hit.collider.name == gameObject.name) {
					SurpriseBoxController.instance.dragToy = false;
					ActiveFront ();
					// Called as a plain method so positions and flags are restored while this
					// object stays active.
					OnDisable ();
					BoxReset ();
					GunReset ();
					BallReset ();
					// A kinematic rigidbody is not moved by physics, so the ball stays at its
					// restored position.
					ballParent.GetComponent<BallModeController> ().rigid.isKinematic = true;
					character.GetComponent<SpriteRenderer> ().sprite = character_spr;

				}
			}
		}

		// Runs on every release, not only after a press on this prop.
		if (Input.GetMouseButtonUp (0)) {
			gunParent.GetComponent<ToyGunController> ().enabled = true;
			gunParent.GetComponent<Collider2D> ().enabled = true;
		}
	}


}
