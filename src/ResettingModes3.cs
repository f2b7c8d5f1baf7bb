/*
 * Restores the toy scene when the object carrying this component is tapped. Start records where
 * the box, rattle and ball pieces and the cover sit, and OnDisable puts them back, re-enables the
 * three toy colliders and clears two controller flags. Update calls OnDisable directly on a
 * matching tap and then runs the three reset helpers, so the same restore runs both when the
 * component is disabled and on each such tap.
 */
using UnityEngine;

public class ResettingModes3 : MonoBehaviour
{
    public GameObject character;
    public Sprite character_spr;

    public GameObject boxParent, rattleParent, ballParent;

    public GameObject boxIcon, rattleIcon, ballIcon;

    public GameObject boxObject, boxAfterLerp, rattleObject, rattleObjectTwo, ballObject;

    /// <summary>
    /// Captured in Start: the cover's value is a local position and the others are world positions,
    /// and OnDisable restores each one in the same space.
    /// </summary>
    Vector3 defaultBoxPos, defaultBoxLerpPos, defaultRattlePos,defaultRattleTwoPos, defaultBallPos,defaultCoverPos;

    public GameObject cover, front;

    RaycastHit2D hit;

    void ActiveFront ()
    {
        if (!front.activeSelf)
        {
            front.SetActive(true);
        }  

    }

    /// <summary>
    /// Shows the box icon, hides both box sprites and stops every coroutine on the box controller,
    /// which halts any sequence that controller had running.
    /// </summary>
    void BoxReset()
    {
        boxIcon.SetActive(true);
        boxObject.SetActive(false);
        boxAfterLerp.SetActive(false);
        boxParent.GetComponent<SurpriseBoxController>().StopAllCoroutines();
    }

    void RattleReset()
    {

        rattleIcon.SetActive(true);
        rattleObject.SetActive(false);
        rattleObjectTwo.SetActive(false);
        rattleParent.GetComponent<RattleDrumController>().StopAllCoroutines();
    }

    void BallReset()
    {

        ballIcon.SetActive(true);
        ballObject.SetActive(false);
        ballParent.GetComponent<BallModeController>().StopAllCoroutines();
    }



    void Start()
    {
        defaultBoxPos = boxParent.transform.position;       //Store the Default Position of the Show Icons
        defaultBoxLerpPos = boxAfterLerp.transform.position;     //Store the Default Position of the Show Icons
        defaultRattlePos = rattleParent.transform.position;
        defaultRattleTwoPos = rattleObjectTwo.transform.position;
        defaultBallPos = ballParent.transform.position;
        defaultCoverPos = cover.transform.localPosition;

    }

    /// <summary>
    /// Start must have run first, otherwise the default fields still hold Vector3.zero and the
    /// objects are moved to the origin.
    /// </summary>
    void OnDisable()
    {
        boxParent.transform.position = defaultBoxPos;       //Assign them back to default position
        boxAfterLerp.transform.position = defaultBoxLerpPos;     //Assign them back to default position
        rattleParent.transform.position = defaultRattlePos;
        rattleObjectTwo.transform.position = defaultRattleTwoPos;
        ballParent.transform.position = defaultBallPos;
        cover.transform.localPosition = defaultCoverPos;

       boxParent.GetComponent<Collider2D>().enabled = true;
       rattleParent.GetComponent<Collider2D>().enabled = true;
       ballParent.GetComponent<Collider2D>().enabled = true;

        boxParent.GetComponent<SurpriseBoxController>().controlDragging = false;
        ballParent.GetComponent<BallModeController>().onHitAtStart = false;

    }

    // Update is called once per frame
    void Update()
    {

       
        

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            hit = Physics2D.Raycast(mousePos, Vector2.zero);

            // Only a tap on an object tagged props whose name equals this object's name triggers
            // the reset.
            if (hit.collider != null && hit.collider.tag == "props" && hit.collider.name == this.name)
            {
                // Clearing dragToy makes the next press on the surprise box show its drag sprite
                // again.
                SurpriseBoxController.instance.dragToy = false;
 

                ActiveFront();

                OnDisable();
                BoxReset();
                RattleReset();
                BallReset();
                // A kinematic body is not moved by physics forces, so the ball stays where its
                // parent was just put back.
                ballParent.GetComponent<BallModeController>().rigid.isKinematic = true;

                character.GetComponent<SpriteRenderer>().sprite = character_spr;


            }
        }
                
    }
}
