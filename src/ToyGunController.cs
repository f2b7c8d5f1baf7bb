/*
 * Handles the bubble gun prop. The first tap, while isGunSelected is false, hides the icon, shows
 * toyGun, starts the gun's sprite loop and the character's clapping loop and starts the bubble
 * animation; later taps instead stop the toy-scene sound sources and the idle coroutines. Holding
 * moves the bubble spawn point and detaches bubbles. Releasing moves this object to destination,
 * resets the spawn point, stops the loops and starts CharacterAnimation, which re-enables the
 * gun's collider after each pass, and DelayTime turns bubble generation back on 2.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ToyGunController : MonoBehaviour
{

    public GameObject toyGun, icon, character;
    public Sprite char_spr;

    public Sprite [] character_spr, toyGun_spr, characterOnDrag_spr;
    public float characterOnDragDelay,animationDelay, toyGunAnimationDelay;
    public Vector3 destination;
    public float timeForReaching;
    public IEnumerator toyGunAnimation, characterClap;
    public bool controlToy, controlClapping;

    RaycastHit2D hit;

    bool isGunSelected;
    int layerMask;

    public bool controlAnimation;
    /// <summary>
    /// Limits the start of the shaking and clapping loops to once per hold; cleared on release.
    /// </summary>
    bool playClapAnimation;

    void OnEnable ()
    {
        controlToy = false;
        controlAnimation = false;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            hit = Physics2D.Raycast(mousePos, Vector2.zero);

            // Only one of the two tap branches runs per press, because the second sets
            // isGunSelected only after the first has already been tested.
            if (hit.collider != null && hit.collider.tag == "props" && hit.collider.name == "BubbleGun" && isGunSelected == true )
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
               SoundManager.instance.toySceneOpeningBox_Source.Stop();
                SoundManager.instance.toySceneClosingBox_Source.Stop();

                IdleCharacterAnimation.instance.StopAllCoroutines();  //Stops all Coroutings in One
                IdleCharacterAnimation.instance.touchColliders.SetActive(false);

                character.GetComponent<IdleCharacterAnimation>().StopAllCoroutines();
                StopCoroutine("CharacterAnimation");
                // Disabling the tapped collider blocks further taps until CharacterAnimation
                // re-enables it after a full pass of character_spr.
                hit.collider.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                PlayingModeController.instance.controlBouncingBall = true;
                BubbleGenerator.instance.controlBubbleGenerator = false;
                StartCoroutine(BubbleGenerator.instance.StartStopBubbleAnimation());
                // Removes a clown spawned by the surprise box, found by its clone name.
                Destroy(GameObject.Find("Clown(Clone)"));


            }

            if(hit.collider != null && hit.collider.tag == "props" && hit.collider.name == "BubbleGun" && isGunSelected == false  )
            {
                SoundManager.instance.StopShakingSound();
                IdleCharacterAnimation.instance.EnableDisableGameobject(false);
                
                hit.collider.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                PlayingModeController.instance.controlBouncingBall = true;
                BubbleGenerator.instance.controlBubbleGenerator = false;

                character.GetComponent<IdleCharacterAnimation>().StopAllCoroutines();
          
                StartCoroutine(BubbleGenerator.instance.StartStopBubbleAnimation());

                Destroy(GameObject.Find("Clown(Clone)"));
                icon.SetActive(false);
                StartShaking();
                StartClapping();
                toyGun.SetActive(true);
                isGunSelected = true;

            }
        }

        if (Input.GetMouseButton(0) && hit.collider != null && hit.collider.tag == "props" && hit.collider.name == "BubbleGun")
        {
            // While the gun is selected and away from local position (1, -1.29, 0), the loops are
            // started once per hold; otherwise the character is set to its first sprite every
            // frame.
            if(isGunSelected == true && hit.collider.transform.localPosition != new Vector3(1,-1.29f,0))
            {
                StopCoroutine("CharacterAnimation");
                if (!playClapAnimation)
                {
                    StartShaking();
                    StartClapping();
                    playClapAnimation = true;
                }
                icon.SetActive(false);
                toyGun.SetActive(true);
             }

            else
                character.GetComponent<SpriteRenderer>().sprite = character_spr [0];


            // The spawn point moves while the gun is held and is set back to (-0.24, 0.37, 0) on
            // release.
            BubbleGenerator.instance.bubblePosition = new Vector3(1.05f, 0.37f, 0);
            BubbleGenerator.instance.controlBubbleGenerator = false;
            foreach (var item in BubbleGenerator.instance.storeBubbleList)
            {
                if (item != null)
                    item.transform.parent = null;
            }

       

        }

        if (Input.GetMouseButtonUp(0))
        {
            playClapAnimation = false;
            if (hit.collider != null && hit.collider.tag == "props" && hit.collider.name == "BubbleGun")
            {
                controlAnimation = true;

                LerpingToyGun();
                BubbleGenerator.instance.bubblePosition = new Vector3(-0.24f, 0.37f, 0);
                StopCoroutine(BubbleGenerator.instance.StartStopBubbleAnimation());
                StartCoroutine(DelayTime());
                StopShaking();
                StopClapping();
                if (character.GetComponent<SpriteRenderer>().sprite.name == "kiss_1")
                {
                    StartCoroutine("CharacterAnimation");
                }

            }
        }

    }

    /// <summary>
    /// When controlAnimation is true (set on release, cleared by OnEnable), shows the gun and
    /// restarts both loops; otherwise starts the character loop.
    /// </summary>
    public void ActivationControl()
    {
        if (controlAnimation == true)
        {
            toyGun.SetActive(true);
            StartShaking();
            StartClapping();
        }
        else if (controlAnimation == false)
        {
            StartCoroutine("CharacterAnimation");
        }


    }

    public void LerpingToyGun ()
    {
        // Places this object at destination in a single step.
        this.gameObject.transform.position = destination;
        icon.SetActive(false);
    }

    /// <summary>
    /// Runs until it is stopped by name. Each pass shows every character_spr frame after
    /// animationDelay, re-enables the BubbleGun collider found by name, waits 3 s and plays the
    /// laugh sound.
    /// </summary>
    public IEnumerator CharacterAnimation ()
    {
        toyGun.SetActive(false);

        while (true)
        {
            for (int  animCount= 0;  animCount < character_spr.Length;  animCount++)
            {
                yield return new WaitForSeconds(animationDelay);
                
                   character.GetComponent<SpriteRenderer>().sprite = character_spr[animCount];
                                   
              }
            GameObject.Find("BubbleGun").GetComponent<CircleCollider2D>().enabled = true;
            yield return new WaitForSeconds(3);
            SoundManager.instance.ToySceneLaughSound();

        }
    }

    /// <summary>
    /// Plays the laugh, shows each characterOnDrag_spr frame after characterOnDragDelay, then
    /// starts itself again by name. It therefore repeats until StopCoroutine("CharacterClapping"),
    /// and each repeat plays the laugh again.
    /// </summary>
    public IEnumerator CharacterClapping ()
    {
        SoundManager.instance.ToySceneLaughSound();

        for (int  toyGunCount= 0;  toyGunCount < characterOnDrag_spr.Length;  toyGunCount++)
        {
            yield return new WaitForSeconds(characterOnDragDelay);
            character.GetComponent<SpriteRenderer>().sprite = characterOnDrag_spr[toyGunCount];
        }
        StartCoroutine("CharacterClapping");
            
    }
        

    /// <summary>
    /// Cycles through toyGun_spr while controlToy is false; the flag is checked only between full
    /// passes, so setting it lets the current pass finish first.
    /// </summary>
    public IEnumerator OnDragToy_Animate ()
    {
        while(!controlToy)
        {
            
                for (int toyGunCount = 0; toyGunCount < toyGun_spr.Length; toyGunCount++)
                {

                    yield return new WaitForSeconds(toyGunAnimationDelay);
                    toyGun.GetComponent<SpriteRenderer>().sprite = toyGun_spr[toyGunCount];

                }

            
        }
    }


    public void StartShaking()
    {
        controlToy = false;
        toyGunAnimation = OnDragToy_Animate();
        StartCoroutine(toyGunAnimation);
    }

    /// <summary>
    /// Setting controlToy ends the gun loop after its current pass. CharacterAnimation is started
    /// by name so that StopCoroutine("CharacterAnimation") can cancel it.
    /// </summary>
    public void StopShaking ()
    {
        controlToy = true;
        toyGunAnimation = OnDragToy_Animate();
        StopCoroutine(toyGunAnimation);

        StartCoroutine("CharacterAnimation");
    }

    public void StartClapping()
    {
        // Stops the character loop first so that only the clapping sequence writes the character
        // sprite.
        StopCoroutine("CharacterAnimation");
        controlClapping = false;
        characterClap = CharacterClapping();
        StartCoroutine("CharacterClapping");
    }

    public void StopClapping()
    {
        controlClapping = true;
        characterClap = CharacterClapping();
        StopCoroutine("CharacterClapping");
    }

    /// <summary>
    /// Re-enables bubble generation 2.5 s after a release.
    /// </summary>
    public IEnumerator DelayTime ()
    {
        yield return new WaitForSeconds(2.5f);
        BubbleGenerator.instance.controlBubbleGenerator = true;
    }
}
