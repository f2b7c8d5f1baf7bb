/*
 * Runs the room around the baby and the clicks that move the scene forward. Clicking the curtain
 * rope turns the room to night with an angel, stars and a clock. Clicking the clock turns it to
 * morning and wakes the baby. Clicking the rattle, nappy or milk item sets the game mode and loads
 * the Preloader scene. The control flags let each of the first two clicks work once per enable,
 * and they end looping coroutines between cycles.
 */
using UnityEngine;
using System.Collections;

public class BackgroundAnimate : MonoBehaviour {
	RaycastHit2D hit;

	public GameObject blanket;
	public Sprite[] night_background;
	public Sprite[] morning_background;
	public Sprite[] clock_Animation;
	public Sprite[] angel_Animation;
	public Sprite[] thought_Animation;
    public Sprite default_background;
	public GameObject starAnimate;
	public GameObject angelAnimate;
	public GameObject clock;
	public GameObject thought;
	public GameObject[] item;
	public GameObject[] thoughtItem;
	public GameObject curtainRopeClick;

	public float night_BackgroundDelay;
	public float morning_BackgroundDelay;
	public float clock_AnimationDelay;
	public float angel_AnimationDelay;
	public float thoughtAnimation_Delay;
	public bool controlClockAnimation;
	public bool controlAngelAnimation;
	public bool controlThoughtAnimation;
	public bool controlnightbackground;
	public bool controlMorningBackground;
	public int randomValue;
	public static BackgroundAnimate instance = null;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void OnEnable()
	{

		// Resets to daytime on each enable. BedMove.instance must already exist, because its zzz
		// object is hidden first.
		BedMove.instance.zzzGameObj.SetActive (false);
		clock.SetActive (false);
		angelAnimate.SetActive (false);
		controlnightbackground = false;
		controlClockAnimation = false;
		controlMorningBackground = false;
		controlAngelAnimation = false;
		controlThoughtAnimation = false;
		thought.SetActive (false);
		thought.GetComponent<SpriteRenderer> ().sprite = thought_Animation [0];
	}
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		// A zero-length ray reports only the 2D collider under the pointer. It is cast every frame
		// but read only on a press.
		hit=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
		if(Input.GetMouseButtonDown(0))
		{
			if(hit.collider!=null&&hit.collider.name=="BabySleepButton_Click"&&!controlnightbackground)
			{
				controlnightbackground=true;
				curtainRopeClick.GetComponent<Animation>().Stop("BabyCurtainRopeAnimation");
				StartCoroutine(NightBackGroundAnimate());
			}
			if(hit.collider!=null&&hit.collider.name=="Clock"&&!controlMorningBackground)
			{
				SoundManager.instance.SleepSceneClockSound();
				clock.GetComponent<Animation>().Stop("ClockAnimation");
				// Stops the zzz and angel loops at their next cycle and runs the morning change
				// alongside the baby's wake-up. That wake-up run belongs to this component.
				BedMove.instance.controlzzzAnimation=true;
				blanket.SetActive(false);
				controlAngelAnimation=true;
				controlMorningBackground=true;
				starAnimate.SetActive(false);
				angelAnimate.SetActive(false);
				StartCoroutine(MorningBackgroundAnimate());
				BabyCharacterAnimation.instance.animationType=BabyCharacterAnimation.BabyAnimation.BabyWakeupAnimation;
				StartCoroutine(BabyCharacterAnimation.instance.AnimationController());
			}
			if(hit.collider!=null&&hit.collider.name=="Rattle")
			{
				// Disabling the item's collider at once means repeat clicks during the load delay
				// no longer hit it.
				hit.collider.enabled=false;
				SoundManager.instance.ChangeBackgroundAudio(1);
                GameManager.instance.modeSelection = GameManager.ModeSelection.PlayingMode;
				StartCoroutine("LoadFeedScreen");

			}
			if(hit.collider!=null&&hit.collider.name=="Nappy")
			{
				hit.collider.enabled=false;
				SoundManager.instance.ChangeBackgroundAudio(1);
                GameManager.instance.modeSelection = GameManager.ModeSelection.NappyMode;
				StartCoroutine("LoadFeedScreen");
				
			}
			if(hit.collider!=null&&hit.collider.name=="Milk")
			{
				hit.collider.enabled=false;
				SoundManager.instance.ChangeBackgroundAudio(1);
                GameManager.instance.modeSelection = GameManager.ModeSelection.FeedingMode;
				StartCoroutine("LoadFeedScreen");
				
			}

		}
	
	
	}
	
	/// <summary>
	/// Order of events: the rope swings back, then one second, then the night frames, then one
	/// second, then the angel, stars and clock. The clock's entrance clip gets half a second before
	/// its idle clip replaces it.
	/// </summary>
	IEnumerator NightBackGroundAnimate()
	{
		curtainRopeClick.GetComponent<Animation>().Play("CurtainRopeBackAnimation");

		yield return new WaitForSeconds(1f);
		for(int i=0;i<night_background.Length;i++)
		{
			yield return new WaitForSeconds (night_BackgroundDelay);
			GetComponent<SpriteRenderer>().sprite=night_background[i];
		}
		yield return new WaitForSeconds(1f);

		StartCoroutine (AngelAnimation ());
		starAnimate.SetActive (true);
		clock.SetActive (true);
		clock.GetComponent<Animation> ().Play ("ClockComeAnimation");
		yield return new WaitForSeconds (0.5f);
		clock.GetComponent<Animation> ().Stop ("ClockComeAnimation");
		clock.GetComponent<Animation> ().Play ("ClockAnimation");
		starAnimate.GetComponent<Animation> ().Play ("NightSleepAnimation");
	}
	/// <summary>
	/// ClockAnimate checks its flag only between full passes, so after 0.9 seconds it still
	/// finishes its current pass. The clock is hidden after the morning frames.
	/// </summary>
	IEnumerator MorningBackgroundAnimate()
	{
		controlClockAnimation = false;
		StartCoroutine (ClockAnimate ());
		yield return new WaitForSeconds(0.9f);
		BedMove.instance.zzzGameObj.SetActive(false);
		controlClockAnimation = true;
		for(int i=0;i<morning_background.Length;i++)
		{
			yield return new WaitForSeconds (morning_BackgroundDelay);
			GetComponent<SpriteRenderer>().sprite=morning_background[i];
		}
		clock.SetActive (false);

	}
	IEnumerator ClockAnimate()
	{
		clock.SetActive (true);
		while(!controlClockAnimation)
		{
			for(int i=0;i<clock_Animation.Length;i++)
			{
				yield return new WaitForSeconds (clock_AnimationDelay);
				clock.GetComponent<SpriteRenderer>().sprite=clock_Animation[i];
			}
		}

	}
	IEnumerator AngelAnimation()
	{
		SoundManager.instance.SleepSceneParticleSound();
		angelAnimate.SetActive(true);
		angelAnimate.GetComponent<Animation> ().Play ("AngelAnimation");
		while(!controlAngelAnimation)
		{
			for(int i=0;i<angel_Animation.Length;i++)
			{
				yield return new WaitForSeconds (angel_AnimationDelay);
				angelAnimate.GetComponent<SpriteRenderer>().sprite=angel_Animation[i];
			}
		}
	}
	/// <summary>
	/// Never returns, so it cycles until its owner stops: bubble frames, then a random item shown
	/// and its button pulsed for two seconds, then the bubble hidden and the pulse stopped, then a
	/// two-second pause.
	/// </summary>
	public IEnumerator ThoughtAnimation()
	{
		while (true) {
						thought.GetComponent<SpriteRenderer> ().sprite = thought_Animation [0];
						thought.SetActive (true);
						DisableAllThoughtItem ();
						for (int i=0; i<thought_Animation.Length; i++) {
								yield return new WaitForSeconds (thoughtAnimation_Delay);
								thought.GetComponent<SpriteRenderer> ().sprite = thought_Animation [i];
						}
						Randomvalue ();
						yield return new WaitForSeconds (2f);
						thought.SetActive (false);
						// Uses this pass's randomValue, so the button that was started is the one
						// that gets stopped.
						item [randomValue].GetComponent<Animation> ().Stop ("PlayingModeButton");
						yield return new WaitForSeconds (2f);
				}
	}
	void Randomvalue()
	{
		// The integer Range excludes its upper bound, giving 0, 1 or 2. Both item and thoughtItem
		// therefore need at least three entries, and the same index picks from each.
		randomValue = Random.Range (0, 3);
		DisableAllThoughtItem ();
		thoughtItem [randomValue].SetActive (true);
		item [randomValue].GetComponent<Animation> ().Play ("PlayingModeButton");

	}
	void DisableAllThoughtItem()
	{
		for (int i=0; i<thoughtItem.Length; i++) {
			thoughtItem[i].SetActive(false);
		}
	}
   /// <summary>
   /// After a 0.01 second wait, starts loading the Preloader scene asynchronously.
   /// </summary>
   IEnumerator LoadFeedScreen()
	{ 
		yield return new WaitForSeconds(0.01f);   
		Application.LoadLevelAsync("Preloader");
	}
}
