/*
 * Starts the baby's yawn when the Character collider is clicked, once per enable, by hiding the
 * hint, stopping the idle loop and starting the yawn case.
 */
using UnityEngine;

public class CharacterClick : MonoBehaviour {

	RaycastHit2D hit;
	public GameObject finger;
	public bool controlbabyYawnAnimation;
	// Use this for initialization
	void OnEnable () 
	{
		controlbabyYawnAnimation = false;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null && hit.collider.name == "Character" && !controlbabyYawnAnimation)
			{
				controlbabyYawnAnimation=true;
				finger.SetActive(false);
				finger.GetComponent<Animation>().Stop("SleepingModeHandIndication");
				BabyCharacterAnimation.instance.StopIdleSleepinAnimation();
				BabyCharacterAnimation.instance.animationType=BabyCharacterAnimation.BabyAnimation.BabySleepingYawnAnimation;
				// This component owns the yawn run, so deactivating its object stops that run.
				StartCoroutine(BabyCharacterAnimation.instance.AnimationController());
			}

		}
	}
}
