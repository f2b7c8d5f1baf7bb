/*
 * Lets the player drag or tap the bib onto the baby. Update raycasts on mouse press, moves the bib
 * with the pointer within clamped bounds while the button is held, and on release either slides it
 * back to the position recorded in OnEnable or, for a tap, slides it to lerpingBibPos. Touching
 * the object named BabyBibTrigger, or the tap path, fades the bib, disables its collider, switches
 * BabyAnimation to the bib sequence and shows the item panel. controlBib, set by a tap or by the
 * trigger, is what keeps a release from sending the bib back.
 */
using UnityEngine;
using System.Collections;

public class BabyBibMove : MonoBehaviour {
    private Vector3 defaultpos;

    /// <summary>
    /// Kept from the press frame: the drag and release checks read this same hit, so a press that
    /// missed the bib leaves both doing nothing.
    /// </summary>
    private RaycastHit2D hit;
    private float dist;
    private bool dragging = false;
    private Vector3 offset;
    private Transform toDrag;
    private Vector3 v3;
    public GameObject babyBibOutline;
    public bool controlBib = false;
    public SpriteRenderer defaultbib;
    public float fade_Duration;
    public bool fadeBib = false;
    public GameObject babybib;
    public Vector3 startPos, endPos;
    public Vector3 lerpingBibPos;

    public GameObject itemPanelController;
	 void OnEnable ()
    {
        defaultbib.enabled = true;
        fadeBib = false;
        controlBib = false;
        babybib.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        babybib.GetComponent<Collider2D>().enabled = true;
        GetComponent<Animation>().Play("BabyBibAnimation");

        babyBibOutline.SetActive(true);
        babyBibOutline.GetComponent<Animation>().Play("BabyOutlineAnimation");

        defaultpos = transform.localPosition;
		// Hidden until the bib is placed, when both placing paths turn it back on.
		itemPanelController.SetActive(false);
	}

    void Start() {
		
	}



	void Update() {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-length ray from the pointer's world point returns whichever collider lies
            // under the pointer.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && hit.collider.name == "BabyBib")
            {
                GetComponent<Animation>().Stop("BabyBibAnimation");
                toDrag = hit.transform;

                // Depth from the camera to the bib, so ScreenToWorldPoint maps the pointer onto
                // the bib's plane.
                dist = toDrag.transform.position.z - Camera.main.transform.position.z;
                v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
                v3 = Camera.main.ScreenToWorldPoint(v3);
                offset = toDrag.position - v3;
                dragging = true;
                babyBibOutline.GetComponent<Collider2D>().enabled = true;
                startPos = hit.transform.localPosition;
            }
        }
        if (Input.GetMouseButton(0))
        {
            if (hit.collider != null && hit.collider.name == "BabyBib")
            {
                if (dragging)
                {
                    // The offset is taken against the previous pointer point before v3 is updated,
                    // so the bib follows the pointer's movement. For example, a bib at x = 2 with
                    // the pointer going from 1 to 3 ends at x = 4, then is clamped to x
                    // −13.2..13.0 and y −14.5..16.
                    offset = hit.transform.position - v3;
                    v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
                    v3 = Camera.main.ScreenToWorldPoint(v3);
                    toDrag.transform.position = new Vector3(Mathf.Clamp(v3.x + offset.x, -13.2f, 13.0f), Mathf.Clamp(v3.y + offset.y, -14.5f, 16f), toDrag.position.z);


                }
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            if (hit.collider != null && hit.collider.name == "BabyBib")
            {
                if (dragging)
                {
                    endPos = hit.transform.localPosition;
                    // An unchanged local position between press and release counts as a tap.
                    if(startPos== endPos)
                    {
                        controlBib = true;
                        dragging = false;
                        StartCoroutine(StartEndPositionSameCoroutine());
                    }
                    babyBibOutline.GetComponent<Collider2D>().enabled = false;
                    // controlBib is also true while the bib is inside the trigger, so only a drop
                    // elsewhere slides it back to defaultpos over 0.2 s.
                    if (!controlBib)
                    {
                        StartCoroutine(LerpingPosition(gameObject, defaultpos, 0.2f));
                    }
                    dragging = false;

                    toDrag = null;

                }
            }

        }
    }

	 public IEnumerator LerpingPosition(GameObject obj, Vector3 endPos, float time)
	{
        float elapsedTime = 0.0f;
		Vector3 startPos = obj.transform.localPosition;
        yield return new WaitForSeconds(0.1f);
        // Lerp clamps its fraction at 1, so the position reaches endPos exactly and the loop exits
        // about time seconds after the 0.1 s wait.
        while (obj.transform.localPosition != endPos)
        {
            obj.transform.localPosition = Vector3.Lerp(startPos, endPos, (elapsedTime / time));
            elapsedTime += Time.deltaTime;
            yield return 0;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.gameObject.name == "BabyBibTrigger")
        {
            controlBib = true;
            if (controlBib)
            {
                SoundManager.instance.FeedSceneBibDownSound();
                babybib.transform.localPosition = lerpingBibPos;
                dragging = false;
                babyBibOutline.SetActive(false); 
                GetComponent<Animation>().Play("BabyBibReduceAlphaAnimation");
                
                // Ends the pre-bib idle loop after its current pass; until then that loop and the
                // bib sequence both set frames.
                BabyAnimation.instance.controlIdleAnimation = true; 
                BabyAnimation.instance.baby_Character.GetComponent<SpriteRenderer>().sprite = BabyAnimation.instance.babyIdleBibSprite[0];
                // Disabling the collider stops the bib from being grabbed again.
                babybib.GetComponent<Collider2D>().enabled = false;
                BabyAnimation.instance.StartBibAnimation();
                itemPanelController.SetActive(true);
            }
        }

    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.name == "BabyBibTrigger")
        {
            controlBib = false;
        }

    }
    IEnumerator StartEndPositionSameCoroutine()
    {
        StartCoroutine(LerpingPosition(gameObject, lerpingBibPos, 0.5f));
        babyBibOutline.SetActive(false);
        // Covers the 0.1 s start delay plus the 0.5 s slide before the fade.
        yield return new WaitForSeconds(0.6f);
        GetComponent<Animation>().Play("BabyBibReduceAlphaAnimation");

        BabyAnimation.instance.controlIdleAnimation = true;
        BabyAnimation.instance.baby_Character.GetComponent<SpriteRenderer>().sprite = BabyAnimation.instance.babyIdleBibSprite[0];
        babybib.GetComponent<Collider2D>().enabled = false;
        BabyAnimation.instance.StartBibAnimation();
        itemPanelController.SetActive(true);
    }
}
