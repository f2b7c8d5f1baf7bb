/*
 * Turns drags across the Indicator collider into bed-rocking steps. While the button is held
 * there, CheckPos measures each segment of at least min_Distance pixels. A slow sideways segment
 * sways the bed and counts one rock, while a fast one plays the rapid shake without counting. Five
 * counted rocks bring in the curtain and start the snore loop.
 */
using UnityEngine;
using System.Collections;

public class BedMove : MonoBehaviour {
	public GameObject babyBed;
	public GameObject curtain;
	 Vector2 firstPressPos ;
	  Vector2 secondPressPos ;
	   Vector2 currentSwipe ;
	float startTime;
    float distance;
	float endTime;
	     float duration ;
		  float speed;
	public float min_Speed_Normal;
	public float min_Speed_Rappid;
	public bool controlSwipe;
	public float  min_Distance;
   	public int bedCounter;
	public bool controlAnimation;
	public bool is_BedComplete;
	private bool isMouseDown;
	Vector3 v3;
	RaycastHit2D hit;
	public Collider2D swipeBound;
	public GameObject zzzGameObj;
	public Sprite[] zzzAnimationSprite;
	public float zzzAnimationDelay;
	public static BedMove instance = null;
	public bool controlzzzAnimation;
	public BabyCharacterAnimation babyanimation;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void OnEnable()
	{
		bedCounter = 0;
		controlAnimation = false;
		is_BedComplete = false;
		curtain.SetActive (false);
		controlzzzAnimation = false;
	}
	// Update is called once per frame
	void Update () {
		// Checked before input each frame. is_BedComplete then latches, so no further swipes are
		// processed until OnEnable clears it.
		if (bedCounter == 5) 
		{
						bedCounter = 0;
						is_BedComplete = true;
						StopCoroutine (BabyCharacterAnimation.instance.AnimationController());
			            curtain.SetActive(true);
			            curtain.GetComponent<Animation>().Play("BabyCurtainRopeComeAnimation");
						StartCoroutine (ZZZAnimationSprite ());

			

		}
		
		hit= Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition),Vector2.zero);

		if (Input.GetMouseButtonDown (0) && !is_BedComplete ) 
		{
						BlanketComeAndMove.instance.finger.SetActive(false);
				BlanketComeAndMove.instance.indicaterFinger.GetComponent<SpriteRenderer>().enabled=false;
						BlanketComeAndMove.instance.finger.GetComponent<Animation> ().Stop("BabyBedMovementIndication");

						firstPressPos= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
						startTime = Time.time;
						isMouseDown=true;

		}

		if (Input.GetMouseButtonUp(0))
		{
			isMouseDown=false;
		}
		
		if(hit.collider!=null&& hit.collider.name=="Indicator" && !is_BedComplete && isMouseDown && !is_BedComplete)
		{
			CheckPos();
		}



	}
	 
	void CheckPos()
		{

						 secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

						     // Distance is in screen pixels from the last reference point. Shorter
						     // moves leave the reference in place, so they add up until
						     // min_Distance is reached.
						     distance =Vector3.Distance(secondPressPos, firstPressPos);
						if(distance>=min_Distance)
						{
							     endTime = Time.time;
	                          currentSwipe =   new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

           					 	currentSwipe.Normalize();
				    	     duration = endTime - startTime;
	                         // Speed is screen pixels per second since the press or the last
	                         // segment, e.g. 120 pixels over 0.4 seconds gives 300.
	                         speed = distance / duration;

				   		    // Moving the reference forward makes each step measure one segment.
				   		    // One long drag can therefore give several sways, once
				   		    // AnimationComplete clears controlAnimation each time.
				   		    firstPressPos=secondPressPos;
				   		    startTime=endTime;
				    	     Debug.Log("Speed:..............."+speed);
					    // A normalised y lies strictly between -1 and 1 whenever x is nonzero, so
					    // this is a left-or-right test. For example, a (-50, 20) move becomes
					    // about (-0.93, 0.37) and sways left.
					    if (currentSwipe.x < 0 && currentSwipe.y > -1.0f && currentSwipe.y < 1.0f && !controlAnimation && speed<min_Speed_Normal)
							{
							  			controlAnimation=true;
										babyBed.GetComponent<Animation>().Play("BabyBedLeftAnimation");
										SoundManager.instance.SleepSceneSwayOneSound();
										BabyCharacterAnimation.instance.animationType=BabyCharacterAnimation.BabyAnimation.BabyBedAnimation;
										StartCoroutine(BabyCharacterAnimation.instance.AnimationController());
										bedCounter=bedCounter+1;
							}
					    if (currentSwipe.x > 0 && currentSwipe.y > -1.0f && currentSwipe.y < 1.0f && !controlAnimation && speed<min_Speed_Normal)
						    {
					        controlAnimation=true;
									babyBed.GetComponent<Animation>().Play("BabyBedAnimation");
									SoundManager.instance.SleepSceneSwayOneSound();
									BabyCharacterAnimation.instance.animationType=BabyCharacterAnimation.BabyAnimation.BabyBedAnimation;
									StartCoroutine(BabyCharacterAnimation.instance.AnimationController());
									bedCounter=bedCounter+1;
						    }
			
					   
					// A segment at or above min_Speed_Normal but below min_Speed_Rappid starts
					// nothing, and the shake does not add to bedCounter.
					if(!controlAnimation && speed>= min_Speed_Rappid)
					{
						controlAnimation=true;
						controlSwipe=false;
						babyBed.GetComponent<Animation>().Play("BabyBedRapidAnimation");

						BabyCharacterAnimation.instance.animationType=BabyCharacterAnimation.BabyAnimation.BabyRapidAnimation;
						StartCoroutine(BabyCharacterAnimation.instance.AnimationController());

					}
				}

		}

		/// <summary>
		/// Releases the lock set by a sway or shake. Until this runs, CheckPos still advances the
		/// reference point but starts nothing.
		/// </summary>
		public void AnimationComplete()
		{
			controlSwipe=false;
			controlAnimation=false;
		}

	/// <summary>
	/// Waits four seconds after the fifth rock, shows the sleep sprite and zzz, then cycles the zzz
	/// frames until the clock click sets controlzzzAnimation.
	/// </summary>
	public IEnumerator ZZZAnimationSprite()
	{
		yield return new WaitForSeconds(4f);
		SoundManager.instance.SleepSceneSnoreSound();
		zzzGameObj.SetActive (true);
		babyanimation.baby.GetComponent<SpriteRenderer> ().sprite = babyanimation.babySleepSprite;
		while(!controlzzzAnimation)
		{
			for(int i=0;i<zzzAnimationSprite.Length;i++)
			{
				yield return new WaitForSeconds (zzzAnimationDelay);
				zzzGameObj.GetComponent<SpriteRenderer>().sprite=zzzAnimationSprite[i];
				
			}
		}
		
	}
}
