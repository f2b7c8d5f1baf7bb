using UnityEngine;

/// <summary>
/// Ball toy: the first tap since the start or a reset shows and releases the ball; any tap on the
/// baby or another toy sets PlayingModeController.controlBouncingBall, which stops it again.
/// </summary>
public class BallModeController : MonoBehaviour
{
	public static BallModeController instance;
	public Rigidbody2D rigid;
	public GameObject toyMode_Icon;
	public GameObject ballObject;
	public bool onHitAtStart;

	RaycastHit2D hit;

	void Awake()
	{
		instance = this;
		rigid = GetComponent<Rigidbody2D>();
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// Matched on this object's own name, as the reset buttons match theirs.
			if (hit.collider != null && hit.collider.tag == "props" && hit.collider.name == gameObject.name && !onHitAtStart)
			{
				onHitAtStart = true;
				toyMode_Icon.SetActive(false);
				ballObject.SetActive(true);
				rigid.isKinematic = false;
				PlayingModeController.instance.controlBouncingBall = false;
				SoundManager.instance.ToySceneBallSound();
				IdleCharacterAnimation.instance.EnableDisableGameobject(true);
			}
		}
		// Every tap on the baby or on another toy sets controlBouncingBall: the ball stops there.
		if (onHitAtStart && PlayingModeController.instance.controlBouncingBall)
		{
			rigid.isKinematic = true;
		}
	}
}
