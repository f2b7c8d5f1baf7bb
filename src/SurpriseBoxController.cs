/*
 * Drives the surprise-box toy. A press on the object named SurpriseBox silences the other toy
 * sounds and character animations and starts a drag, holding moves it within clamped bounds, and
 * releasing glides gameObjectParent to a fixed spot and picks a random surprise. The lerp
 * coroutine then chains into opening the cover, scheduling its close and calling SurpriseControl,
 * which spawns a prefab and plays one of three character sprite sequences. controlDragging blocks
 * dragging from the end of the lerp until OnEnable or another script clears it, and the collider
 * stays off from the start of the lerp until the closing tween calls EnableCollider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurpriseBoxController : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so with several of these components the one awakened last is the one other
    /// scripts reach.
    /// </summary>
    public static SurpriseBoxController instance;

    RaycastHit2D hit;
    Transform toDrag;
    /// <summary>
    /// Distance along z from the camera to the dragged object, used as the z of screen points so
    /// ScreenToWorldPoint lands on the object's plane.
    /// </summary>
    float dist;
    Vector3 v3, offset;


    public GameObject surpriseBunny, surpriseBalloons, surpriseClown, surpriseButterflies, surpriseFlowers;
    public GameObject gameObjectParent, toyMode_Icon, onDragGameObject, characterGameObject, afterLerping, coverOfSurpriseBox, FrontOfSurpriseBox;
    public Sprite[] clap, frightened, surprised;
    public float clapDelay, frightenedDelay, surprisedDelay;
    public bool controlToy, dragging;
    /// <summary>
    /// controlDragging turns true when the release lerp finishes and stops further dragging;
    /// dragToy records whether the box has been pressed since it was last cleared.
    /// </summary>
    public bool controlDragging, dragToy;

    Vector3 defaultScaleBox;
 

    public int choice;
    public Animation boxIdle;

    public Animation boxIdleOnDrag;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Resets the flags each time the object is enabled and records the after-lerp sprite's scale,
    /// so a press can restore that scale after boxIdle has played.
    /// </summary>
    void OnEnable ()
    {
        dragToy = false;
        controlDragging = false;
        controlToy = false;

        boxIdleOnDrag = onDragGameObject.GetComponent<Animation>();
        boxIdleOnDrag.enabled = true;
        defaultScaleBox = afterLerping.transform.localScale;

    }

    void Start()
    {
        boxIdle = afterLerping.GetComponent<Animation>();
        boxIdle.playAutomatically = false;
    }

    // Update is called once per frame
    void Update()
    {



        if (Input.GetMouseButtonDown (0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            hit = Physics2D.Raycast(mousePos, Vector2.zero);
            // The press test checks only the name; the release test also requires the props tag.
            if (hit.collider != null && hit.collider.name== "SurpriseBox")
            {
                SoundManager.instance.StopShakingSound();
                IdleCharacterAnimation.instance.EnableDisableGameobject(false);

                SoundManager.instance.toySceneLaugh_Source.Stop();
                SoundManager.instance.toySceneBunny_Source.Stop();
                SoundManager.instance.toySceneHappy_Source.Stop();
                SoundManager.instance.toySceneJoker_Source.Stop();
                SoundManager.instance.toySceneFrightened_Source.Stop();
                SoundManager.instance.toySceneKiss_Source.Stop();
                SoundManager.instance.toySceneDropRattle_Source.Stop();
                SoundManager.instance.toySceneBall_Source.Stop();

                IdleCharacterAnimation.instance.StopAllCoroutines();  //Stops all Coroutings in One
                // These calls stop only coroutines started by name, which is how SurpriseControl
                // starts the reaction sequences.
                StopCoroutine("CharacterFrightened");
                StopCoroutine("CharacterClap");
                StopCoroutine("CharacterSurprised");
                IdleCharacterAnimation.instance.touchColliders.SetActive(false);
                boxIdle.enabled = false;
                afterLerping.transform.localScale = defaultScaleBox;

                characterGameObject.GetComponent<IdleCharacterAnimation>().StopAllCoroutines();
                PlayingModeController.instance.controlBouncingBall = true;
                BubbleGenerator.instance.controlBubbleGenerator = true;
                StopCoroutine(BubbleGenerator.instance.StartStopBubbleAnimation());

                // Detaches every stored bubble from its parent; destroyed entries compare equal to
                // null in Unity and are skipped.
                foreach (var item in BubbleGenerator.instance.storeBubbleList)
                {
                    if (item != null)
                        item.transform.parent = null;
                }
                
                toDrag = hit.transform;
                // offset keeps the grab point under the cursor, so the box does not jump to the
                // pointer when pressed.
                dist = toDrag.transform.position.z - Camera.main.transform.position.z;

                v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);

                v3 = Camera.main.ScreenToWorldPoint(v3);
                offset = toDrag.position - v3;
                dragging = true;
                toyMode_Icon.SetActive(false);

                // The first press after dragToy is cleared shows the drag sprite, and later
                // presses hide it.
                if (!dragToy)
                {
                    onDragGameObject.SetActive(true);
                }

                else
                {
                    onDragGameObject.SetActive(false);
                }
                dragToy = true;

           
                

            }
        }
        // hit still holds the raycast from the press, so the drag continues even if the pointer
        // leaves the box's collider.
        if (Input.GetMouseButton(0) &&  hit.collider != null && hit.collider.gameObject.name == "SurpriseBox" && controlDragging == false)
        {

            boxIdle.Stop();
            // offset is the box position minus last frame's cursor point, so adding it to the new
            // cursor point moves the box by the cursor's motion. For example, box x 2, old cursor
            // 1.5 and new cursor 1.8 give x 2.3. The result is then clamped to x -13.2..13 and y
            // -13.5..13, so 15 becomes 13.
            offset = hit.transform.position - v3;
            v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
            v3 = Camera.main.ScreenToWorldPoint(v3);

            toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x + offset.x, -13.2f, 13), Mathf.Clamp(v3.y + offset.y, -13.5f, 13), toDrag.position.z);
            afterLerping.SetActive(false);

            controlToy = true;


        }



        if (Input.GetMouseButtonUp(0))
        {

            if (hit.collider != null && hit.collider.tag == "props" && hit.collider.name == "SurpriseBox")
            {
                StartCoroutine(LerpingObj(gameObjectParent, new Vector3(0.11f, -3.2f, 0), 0.3f));
                // The integer overload of Random.Range excludes the upper bound, so choice is 1 to
                // 4, one for each branch of SurpriseControl.
                choice = Random.Range(1, 5);
                dragging = false;
                toDrag = null;


            }
         
        }
    }

    /// <summary>
    /// Turns this object's collider off first so presses cannot hit the box while it moves;
    /// EnableCollider turns it back on. Vector3.Lerp clamps t to 1, so once elapsedTime reaches
    /// time the position equals endPosition and the loop ends. With time 0.3 at 60 fps that is
    /// about 18 frames after the 0.1 s wait.
    /// </summary>
    public IEnumerator LerpingObj (GameObject obj,Vector3 endPosition, float time)
    {
        GetComponent<Collider2D>().enabled = false;
        float elapsedTime = 0;

        Vector3 startPos = obj.transform.position;
      
        yield return new WaitForSeconds(.1f);
        while(obj.transform.position!=endPosition)
        {
            obj.transform.position = Vector3.Lerp(startPos, endPosition, (elapsedTime / time));
            elapsedTime += Time.deltaTime;

            yield return 0;
        }

        afterLerping.SetActive(true);
        onDragGameObject.SetActive(false);
        controlDragging = true;
        boxIdleOnDrag.enabled = false;
        StartCoroutine(OpeningBoxCover());

    }

    /// <summary>
    /// Plays the opening sound, waits 0.1 s and starts a 0.75 s path tween of the cover.
    /// ClosingBoxCover starts in the same frame, and SurpriseControl runs 0.3 s later while the
    /// cover is still opening.
    /// </summary>
    public IEnumerator OpeningBoxCover()
    {
        SoundManager.instance.ToySceneOpeningBoxSound();
        yield return new WaitForSeconds(.1f);
        iTween.MoveTo(coverOfSurpriseBox,iTween.Hash("path",new Vector3[ ]{new Vector3(0.11f, -3.2f, -2),new Vector3(-1.72f, -2.75f, -2),new Vector3(-2.28f, -3.41f, -2),new Vector3(-2.39f, -4.15f, -2)},"time",0.75f,"easeType","easeInSine"));
        StartCoroutine("ClosingBoxCover");
        yield return new WaitForSeconds(0.3f);
        SurpriseControl();
    }

    /// <summary>
    /// The closing sound plays one frame after the opening tween starts. The return tween waits 2.5
    /// s and lasts 1.2 s, and then iTween calls EnableCollider on this object by name, so renaming
    /// that method stops the collider from coming back.
    /// </summary>
    public IEnumerator ClosingBoxCover()
    {
        yield return null;
        SoundManager.instance.ToySceneClosingBoxSound();
        iTween.MoveTo(coverOfSurpriseBox, iTween.Hash("path", new Vector3[] { new Vector3(-2.28f, -3.41f, -2), new Vector3(-1.72f, -2.75f, -2), new Vector3(0.11f, -3.2f, -2) }, "delay", 2.5f, "time", 1.2f, "easeType", "easeInSine", "oncomplete", "EnableCollider", "oncompletetarget", this.gameObject));

        yield return new WaitForSeconds(1);

    }

    void EnableCollider()
    {
        GetComponent<Collider2D>().enabled = true;
        boxIdle.enabled = true;
        boxIdle.Play();

        SoundManager.instance.StartShakingSound();
    }

    /// <summary>
    /// Stops the idle character coroutines so they do not overwrite the reaction sprites.
    /// </summary>
    void SurpriseControl()
    {
        characterGameObject.GetComponent<IdleCharacterAnimation>().StopAllCoroutines();

        // Choices 1 and 3 share the clap sequence, 2 plays the surprised one and 4 the frightened
        // one; each branch first stops a set of sound sources.
        if (choice==1)
        {
            SoundManager.instance.toySceneDropRattle_Source.Stop();
            SoundManager.instance.toySceneBunny_Source.Stop();
            SoundManager.instance.toySceneHappy_Source.Stop();
            SoundManager.instance.toySceneKiss_Source.Stop();


            Instantiate(surpriseButterflies, new Vector3(0.11f, -3.2f, -0.5f), Quaternion.identity);      //Butterfly SurpriseButterflies
            Instantiate(surpriseFlowers, new Vector3(0.11f, -2.34f, -0.5f), Quaternion.identity);      //Flowers
   
            StartCoroutine("CharacterClap");

        }


        else if (choice == 2)
        {
            SoundManager.instance.toySceneDropRattle_Source.Stop();
            SoundManager.instance.toySceneBunny_Source.Stop();
            SoundManager.instance.toySceneHappy_Source.Stop();
            SoundManager.instance.toySceneKiss_Source.Stop();

            Instantiate(surpriseBalloons, new Vector3(0.11f, -2.7f, -0.5f), Quaternion.identity);           //Balloons

            StartCoroutine("CharacterSurprised");

        }

        else if (choice == 3)
        {
            SoundManager.instance.toySceneDropRattle_Source.Stop();
            SoundManager.instance.toySceneBunny_Source.Stop();
            SoundManager.instance.toySceneHappy_Source.Stop();
            SoundManager.instance.toySceneKiss_Source.Stop();

            Instantiate(surpriseBunny, new Vector3(-0.09f, -1.8f, -0.5f), Quaternion.identity);           //Bunny

            StartCoroutine("CharacterClap");

        }

        else if (choice == 4)
        {
            SoundManager.instance.toySceneLaugh_Source.Stop();
            SoundManager.instance.toySceneDropRattle_Source.Stop();
            SoundManager.instance.toySceneBunny_Source.Stop();
            SoundManager.instance.toySceneHappy_Source.Stop();
            SoundManager.instance.toySceneKiss_Source.Stop();

            // Hides the box front while the clown appears, and Delay shows it again 2.8 s later.
            // ToyGunController later finds and destroys this instance by the name Clown(Clone).
            FrontOfSurpriseBox.SetActive(false);
            Instantiate(surpriseClown, new Vector3(-0.02f, -2.65f, -0.5f), Quaternion.identity);    //Clown
            StartCoroutine("CharacterFrightened");
            StartCoroutine(Delay());
   
        }
    }

    public IEnumerator Delay()
    {
        yield return new WaitForSeconds(2.8f);
        FrontOfSurpriseBox.SetActive(true);
    }

   /// <summary>
   /// Waits clapDelay before each frame, so the sequence lasts clap.Length times clapDelay (5
   /// frames at 0.2 s is 1 s) before the idle animation is re-enabled. An empty array re-enables it
   /// at once.
   /// </summary>
   public IEnumerator CharacterClap ()
    {
        SoundManager.instance.ToySceneLaughSound();

        for (int clapCount = 0; clapCount < clap.Length; clapCount++)
        {
            yield return new WaitForSeconds(clapDelay);
            characterGameObject.GetComponent<SpriteRenderer>().sprite = clap[clapCount];
        }
        IdleCharacterAnimation.instance.EnableDisableGameobject(true);


    }

    /// <summary>
    /// Follows the same pattern as CharacterClap with the frightened frames and delay, and starts
    /// with the frightened sound.
    /// </summary>
    public IEnumerator CharacterFrightened()
    {

        SoundManager.instance.ToySceneFrightenedSound();

        for (int frightenedCount = 0; frightenedCount < frightened.Length; frightenedCount++)
        {
            yield return new WaitForSeconds(frightenedDelay);
            characterGameObject.GetComponent<SpriteRenderer>().sprite = frightened[frightenedCount];
        }
        IdleCharacterAnimation.instance.EnableDisableGameobject(true);
    }

    /// <summary>
    /// Follows the same pattern with the surprised frames and plays no sound.
    /// </summary>
    public IEnumerator CharacterSurprised()
    {
        for (int surprisedCount = 0; surprisedCount < surprised.Length; surprisedCount++)
        {
            yield return new WaitForSeconds(surprisedDelay);
            characterGameObject.GetComponent<SpriteRenderer>().sprite = surprised[surprisedCount];
        }
        IdleCharacterAnimation.instance.EnableDisableGameobject(true);
    }





}
