/*
 * Runs the rattle-drum toy. Pressing on the props collider named RattleDrum silences the other toy
 * sounds and animations, hides the dropped rattle, and starts a shaking sprite loop plus a looping
 * clapping animation on the character. Releasing after that press slides gameObjectParent back,
 * stops both loops and starts three character phases, each of which starts the next. LerpingObj
 * disables this object's collider, and only the end of phase 3 enables it again, so a new press on
 * the rattle is ignored until the whole sequence has played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RattleDrumController : MonoBehaviour {

    #region Variable Declarations

    public GameObject gameObjectParent;
    public GameObject droppedGameObject;
    public GameObject toyMode_Icon;
    public GameObject onDragGameObject_Animate;
    public GameObject characterGameObject;
    public GameObject heartWhole;

    public Sprite[] characterAnimate_Phase1;
    public Sprite[] characterAnimate_Phase2;
    public Sprite[] characterAnimate_Phase3;
    public Sprite[] onDragGameObject_SpritesForAnimation;

    /// <summary>
    /// Holds the running OnDragToy_Animate enumerator so that StopRattling can stop that exact
    /// instance.
    /// </summary>
    public IEnumerator onDrag_Animation;

    /// <summary>
    /// Loop flag for OnDragToy_Animate. It is only read between full sprite cycles, so an immediate
    /// stop depends on StopCoroutine with the stored enumerator.
    /// </summary>
    public bool controlToy;

    public float clappingAnimationDelay;
    public Sprite[] clappingSprites;
    public const float PHASE_1_ANIMATION_DELAY = 0.15f;
    public const float PHASE_2_ANIMATION_DELAY = 0.15f;
    public const float PHASE_3_ANIMATION_DELAY = 0.15f;
    public const float ON_DRAG_ANIMATION_DELAY = 0.1f;

    /// <summary>
    /// Kept across frames: the mouse-up branch tests the collider hit by the latest press, not
    /// whatever is under the pointer at release.
    /// </summary>
    RaycastHit2D hit;

    #endregion

    #region Unity Callbacks
    private void OnEnable()
    {
        heartWhole.SetActive (false);
        controlToy = false;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown (0)) {                     


            Vector3 mousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            hit = Physics2D.Raycast (mousePosition, Vector2.zero);

            if (hit.collider != null) {
                // The tag and the exact object name must both match before the rattle sequence
                // starts.
                if (hit.collider.tag == "props" && hit.collider.name == "RattleDrum") {


                    SoundManager.instance.StopShakingSound ();
                    IdleCharacterAnimation.instance.EnableDisableGameobject (false);


                    IdleCharacterAnimation.instance.StopAllCoroutines ();


                    IdleCharacterAnimation.instance.touchColliders.SetActive (false);
                    SoundManager.instance.toySceneLaugh_Source.Stop ();
                    SoundManager.instance.toySceneBunny_Source.Stop ();
                    SoundManager.instance.toySceneHappy_Source.Stop ();
                    SoundManager.instance.toySceneJoker_Source.Stop ();
                    SoundManager.instance.toySceneFrightened_Source.Stop ();
                    SoundManager.instance.toySceneKiss_Source.Stop ();
                    SoundManager.instance.toySceneDropRattle_Source.Stop ();
                    SoundManager.instance.toySceneBall_Source.Stop ();
                    SoundManager.instance.toySceneOpeningBox_Source.Stop ();
                    SoundManager.instance.toySceneClosingBox_Source.Stop ();





                    PlayingModeController.instance.controlBouncingBall = true;

                    BubbleGenerator.instance.controlBubbleGenerator = true;
                    StopCoroutine (BubbleGenerator.instance.StartStopBubbleAnimation ());
                    // Detaches each remaining bubble from its parent. Entries whose objects were
                    // destroyed compare equal to null and are skipped.
                    foreach (GameObject storedBubble in BubbleGenerator.instance.storeBubbleList) {
                        if (storedBubble != null) {
                            storedBubble.transform.parent = null;
                        }
                    }


                    // Stops coroutines on the IdleCharacterAnimation component attached to
                    // characterGameObject, which may not be the static instance stopped above.
                    characterGameObject.GetComponent<IdleCharacterAnimation> ().StopAllCoroutines ();

                    // Removes any spawned clown, found by its instantiated-clone name.
                    Destroy (GameObject.Find ("Clown(Clone)"));
                    toyMode_Icon.SetActive (false);
                    onDragGameObject_Animate.SetActive (true);

                    StartRattling ();
                    // Started by name so that StopCoroutine("ClappingAnimation") on release can
                    // stop it, because the string overload only stops coroutines that were started
                    // by string.
                    StartCoroutine ("ClappingAnimation");

                    droppedGameObject.SetActive (false);
                }
            }

        }

        // Fires on a release only if the latest press hit something. The rattle check below then
        // decides whether the drop sequence runs.
        if (Input.GetMouseButtonUp (0) && hit.collider != null) {
            if (hit.collider.tag == "props" && hit.collider.name == "RattleDrum") {

                // Slides the parent to the fixed rest point over 0.25 s, after LerpingObj's 0.1 s
                // pause.
                StartCoroutine (LerpingObj (gameObjectParent, new Vector3 (0.16f, -1.29f, 0), 0.25f));
                StopRattling ();
                StopCoroutine ("ClappingAnimation");
                StartCoroutine (Character_AnimationPhase1 ());
            }
        }
    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// Moves obj linearly from its current position to endPosition over time seconds, then hides
    /// the drag animation object. Vector3.Lerp clamps its factor at 1, so once elapsedTime reaches
    /// time the position equals endPosition exactly and the loop exits. With time 0.25 at 60 fps,
    /// that is about 15 frames after the delay.
    /// </summary>
    public IEnumerator LerpingObj(GameObject obj, Vector3 endPosition, float time){

        // This collider stays off until Character_AnimationPhase3 finishes and turns it back on.
        GetComponent<Collider2D> ().enabled = false;

        float elapsedTime = 0f;
        Vector3 startPos = obj.transform.position;


        yield return new WaitForSeconds (ON_DRAG_ANIMATION_DELAY);


        while(obj.transform.position != endPosition)
        {
            obj.transform.position = Vector3.Lerp (startPos, endPosition, elapsedTime/time);
            elapsedTime += Time.deltaTime;
            // Yielding 0 resumes the loop on the next frame, so elapsedTime grows by one frame's
            // deltaTime per pass.
            yield return 0;
        }

        onDragGameObject_Animate.SetActive (false);
    }

    /// <summary>
    /// Stops the laugh that ClappingAnimation started, waits 0.2 s, plays the drop sound, then
    /// shows each phase 1 frame 0.15 s apart before starting phase 2.
    /// </summary>
    public IEnumerator Character_AnimationPhase1(){

        SoundManager.instance.toySceneLaugh_Source.Stop ();

        yield return new WaitForSeconds (0.2f);

        SoundManager.instance.ToySceneDropRattleSound ();

        for (int i = 0; i < characterAnimate_Phase1.Length; i++) {
            yield return new WaitForSeconds (PHASE_1_ANIMATION_DELAY);
            characterGameObject.GetComponent<SpriteRenderer> ().sprite = characterAnimate_Phase1 [i];
        }

        StartCoroutine (Character_AnimationPhase2 ());
    }

    public IEnumerator Character_AnimationPhase2(){

        for (int i = 0; i < characterAnimate_Phase2.Length; i++) {
            yield return new WaitForSeconds (PHASE_2_ANIMATION_DELAY);
            characterGameObject.GetComponent<SpriteRenderer> ().sprite = characterAnimate_Phase2 [i];
        }


        // Parks the rattle parent at a fixed point and shows the dropped rattle again before phase
        // 3 starts.
        gameObjectParent.transform.position = new Vector3 (3.015f, -2.81f, 0f);
        droppedGameObject.SetActive (true);
        StartCoroutine (Character_AnimationPhase3 ());

    }

    public IEnumerator Character_AnimationPhase3(){

        SoundManager.instance.ToySceneKissSound ();
            for (int i = 0; i < characterAnimate_Phase3.Length; i++) {
                yield return new WaitForSeconds (PHASE_3_ANIMATION_DELAY);
                characterGameObject.GetComponent<SpriteRenderer> ().sprite = characterAnimate_Phase3 [i];
                // Shows the heart once the fifth frame (index 4) is displayed.
                // characterAnimate_Phase3 needs at least five entries, or this indexing throws on
                // the first pass.
                if(characterGameObject.GetComponent<SpriteRenderer> ().sprite == characterAnimate_Phase3 [4])
                {
                    heartWhole.SetActive(true);
                }
            }

        // Moves the parent onto the dropped rattle and re-enables the collider that LerpingObj
        // turned off, so the rattle can be pressed again. Then it restores the idle character.
        gameObjectParent.transform.position = droppedGameObject.transform.position;
        GetComponent<Collider2D> ().enabled = true;
        IdleCharacterAnimation.instance.EnableDisableGameobject (true);

    }

    /// <summary>
    /// Cycles the drag sprites 0.1 s apart for as long as controlToy stays false.
    /// </summary>
    public IEnumerator OnDragToy_Animate()
    {
        
        while (controlToy == false) {
            for (int i = 0; i < onDragGameObject_SpritesForAnimation.Length; i++) {
                yield return new WaitForSeconds (ON_DRAG_ANIMATION_DELAY);
                onDragGameObject_Animate.GetComponent<SpriteRenderer> ().sprite = onDragGameObject_SpritesForAnimation [i];
            }
        }
    }

    public void StartRattling()
    {
        controlToy = false;

        // A fresh enumerator is stored each time, so StopRattling stops the one that is actually
        // running.
        onDrag_Animation = OnDragToy_Animate ();

        StartCoroutine (onDrag_Animation);
    }

    public void StopRattling()
    {
        
        controlToy = true;

        // This stays null only if StartRattling has never run.
        if (onDrag_Animation != null) {
            StopCoroutine (onDrag_Animation);
        }
    }
        
    /// <summary>
    /// Plays the laugh, steps through the clapping frames, then restarts itself by name. It
    /// therefore loops, playing the laugh again each round, until StopCoroutine with that name runs
    /// on release.
    /// </summary>
    public IEnumerator ClappingAnimation(){
        SoundManager.instance.ToySceneLaughSound ();
        for (int i = 0; i < clappingSprites.Length; i++) {
            yield return new WaitForSeconds (clappingAnimationDelay);
            characterGameObject.GetComponent<SpriteRenderer> ().sprite = clappingSprites [i];
        }
        StartCoroutine ("ClappingAnimation");
    }
    #endregion
}
