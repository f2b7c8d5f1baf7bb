/*
 * Drives the baby's frame-by-frame sprite sequences for the bedtime scene. Other components pick a
 * state by setting animationType and then starting AnimationController, which reads that state
 * once and runs one case. The yawn and wake-up cases chain into the next state with a fresh
 * controller run, and also start the blanket and thought-bubble coroutines. Looping states end
 * only when their control flag is set from outside, and that flag is checked between cycles.
 */
using UnityEngine;
using System.Collections;

public class BabyCharacterAnimation : MonoBehaviour {

	public enum BabyAnimation {
		None,
		IdleSleepingAnimation,
		BabySleepingYawnAnimation,
		BabyColdAnimation,
		BabyBedAnimation,
		BabyWakeupAnimation,
		BabyWakeUpIdleAnimation,
		BabyRapidAnimation
	};
	
	public GameObject baby;
	public Sprite babySleepSprite;
	public Sprite babyWakeupSprite;
	public Sprite[] idleSleepAnimationSprite;
	public Sprite[] babyColdAnimationSprite;
	public Sprite[] babySleepingYawnSprite;
	public Sprite[] babyBedSleepingSprite;
	public Sprite[] babyWakeUpAnimationSprite;
	public Sprite[] babyWakeUpIdleAnimation;

	public Sprite rapidAnimation;
	public Sprite[] eyeAnimation;
	public Sprite[] starMOve;

	public bool controlIdleSleepingAnimation;
	public bool controlBabyColdAnimation;
	public bool controlBabyBedAnimation;
	public bool controlBabyWakeUpAnimation;
	public GameObject finger;
	public GameObject eye;
	public GameObject starMove;
	public BabyAnimation animationType;

	public float idleSleepAnimationSpriteDelay;
	public float babySleepingYawnDelay;
	public float babyColdAnimationDelay;
	public float babyBedAnimationDelay;
	public float babyWakeUpAnimationDealy;
	public float babyWakeUpIdleAnimationDelay;
	public float eyeAnimationDelay;
	public float starMoveAnimationDelay;
	public static BabyCharacterAnimation instance = null;
	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Each enable restarts the scene. The baby stays unclickable until DelayFingerTime re-enables
	/// it three seconds later, all loop flags are cleared, and the idle sleeping loop starts.
	/// </summary>
	void OnEnable()
	{

		eye.SetActive (false);
		starMove.SetActive (false);
		baby.GetComponent<Collider2D> ().enabled=false;

		StartCoroutine (DelayFingerTime ());
		animationType = BabyAnimation.IdleSleepingAnimation;
		controlIdleSleepingAnimation = false;
		controlBabyColdAnimation = false;
		controlBabyBedAnimation = false;
		controlBabyWakeUpAnimation = false;
		StartCoroutine (AnimationController ());

	}
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Only records the state. Nothing plays until AnimationController is next started, because the
	/// controller reads animationType just once, when it begins.
	/// </summary>
	public void Play(BabyAnimation animationtype)
	{
		animationType = animationtype;

	}

	/// <summary>
	/// When another component starts this through its own StartCoroutine, that outer run belongs to
	/// the other component, but the nested StartCoroutine calls inside still run on this one.
	/// </summary>
	public IEnumerator AnimationController()
	{
		switch (animationType) {
		case BabyAnimation.IdleSleepingAnimation:
			// Needs at least four idle frames. The first is held for a fixed half second and the
			// rest for idleSleepAnimationSpriteDelay. Setting the flag ends the loop only after
			// the current four-frame cycle.
			while(!controlIdleSleepingAnimation)
			{
				GetComponent<SpriteRenderer>().sprite=idleSleepAnimationSprite[0];
				yield return new WaitForSeconds(0.5f);
				GetComponent<SpriteRenderer>().sprite=idleSleepAnimationSprite[1];
				yield return new WaitForSeconds(idleSleepAnimationSpriteDelay);
				GetComponent<SpriteRenderer>().sprite=idleSleepAnimationSprite[2];
				yield return new WaitForSeconds(idleSleepAnimationSpriteDelay);
				GetComponent<SpriteRenderer>().sprite=idleSleepAnimationSprite[3];
				yield return new WaitForSeconds(idleSleepAnimationSpriteDelay);
			}
			break;
		case BabyAnimation.BabySleepingYawnAnimation:

			for(int i=0;i<babySleepingYawnSprite.Length;i++)
			{
				yield return new WaitForSeconds(babySleepingYawnDelay);
				GetComponent<SpriteRenderer>().sprite=babySleepingYawnSprite[i];
			}
			// Chains into the cold loop and starts the blanket, which slides in one second later.
			animationType=BabyAnimation.BabyColdAnimation;
			StartCoroutine (AnimationController());
			StartCoroutine(BlanketComeAndMove.instance.BlanketCome());
			break;
		case BabyAnimation.BabyColdAnimation:

			// Replays the cold sound and frames until the blanket is placed on the baby. The reset
			// afterwards writes to the baby object's renderer.
			while(!controlBabyColdAnimation)
			{
				SoundManager.instance.SleepSceneColdSound();
				for(int i=0;i<babyColdAnimationSprite.Length;i++)
				{
					yield return new WaitForSeconds(babyColdAnimationDelay);
					GetComponent<SpriteRenderer>().sprite=babyColdAnimationSprite[i];}
			}
			baby.GetComponent<SpriteRenderer>().sprite=idleSleepAnimationSprite[0];
			break;
		case BabyAnimation.BabyBedAnimation:

			for(int i=0;i<babyBedSleepingSprite.Length;i++)
			{
				yield return new WaitForSeconds(babyBedAnimationDelay);
				GetComponent<SpriteRenderer>().sprite=babyBedSleepingSprite[i];
			}
			break;
		case BabyAnimation.BabyWakeupAnimation:
			SoundManager.instance.SleepSceneWakeUpSound();
			for(int i=0;i<babyWakeUpAnimationSprite.Length;i++)
			{
				yield return new WaitForSeconds(babyWakeUpAnimationDealy);
				GetComponent<SpriteRenderer>().sprite=babyWakeUpAnimationSprite[i];
			}
			// Chains into the wake-up idle loop and starts the endless thought-bubble cycle.
			animationType=BabyAnimation.BabyWakeUpIdleAnimation;
			StartCoroutine (AnimationController());
			StartCoroutine(BackgroundAnimate.instance.ThoughtAnimation());
			break;
		case BabyAnimation.BabyWakeUpIdleAnimation:
			while(!controlBabyWakeUpAnimation)
			{
				baby.GetComponent<SpriteRenderer>().sprite=babyWakeupSprite;
				yield return new WaitForSeconds(1f);

				for(int i=0;i<babyWakeUpIdleAnimation.Length;i++)
				{
					yield return new WaitForSeconds(babyWakeUpIdleAnimationDelay);
					GetComponent<SpriteRenderer>().sprite=babyWakeUpIdleAnimation[i];
				}
			}
			break;
		case BabyAnimation.BabyRapidAnimation:
			// One-shot reaction to a fast bed swipe. The eye and star overlays run their own timed
			// sequences and then hide themselves.
			baby.GetComponent<SpriteRenderer>().sprite=rapidAnimation;
			eye.SetActive(true);
			starMove.SetActive(true);
			StartCoroutine(EyeAnimation());
			StartCoroutine(StarMove());
			break;
		}


	}
	IEnumerator DelayFingerTime()
	{
					  yield return new WaitForSeconds (3f);
					  baby.GetComponent<Collider2D> ().enabled = true;
					  finger.SetActive (true);
					  finger.GetComponent<Animation> ().Play ("SleepingModeHandIndication");

	}
	IEnumerator EyeAnimation()
	{
		SoundManager.instance.SleepSceneDizzySound();
		yield return new WaitForSeconds(0.2f);
		for (int i=0; i<eyeAnimation.Length; i++) 
		{
			yield return new WaitForSeconds(eyeAnimationDelay);
			eye.GetComponent<SpriteRenderer>().sprite=eyeAnimation[i];
		}

		eye.SetActive (false);
	
		baby.GetComponent<SpriteRenderer> ().sprite = babyWakeupSprite;
	}
	IEnumerator StarMove()
	{
		yield return new WaitForSeconds (0.2f);
		for (int i=0; i<starMOve.Length; i++) 
		{
			yield return new WaitForSeconds(starMoveAnimationDelay);
			starMove.GetComponent<SpriteRenderer>().sprite=starMOve[i];
		}
		starMove.SetActive (false);

	}
	/// <summary>
	/// The idle loop sees this flag only at the top of its cycle, so it finishes the frames already
	/// under way.
	/// </summary>
	public void StopIdleSleepinAnimation()
	{
		controlIdleSleepingAnimation = true;
		animationType = BabyAnimation.None;
		StopCoroutine ("AnimationController");
		

	}

}
