/*
 * Holds references to the game's canvases. ClickedOnPlay activates the mode selection canvas on
 * the frame the left mouse button goes down.
 */
using UnityEngine;

public class CanvasController : MonoBehaviour
{

    public GameObject splashCanvas;
    public GameObject modeSelectionCanvas;
    public GameObject toyCanvas;
    public GameObject feedCanvas;
    public GameObject nappyCanvas;
    public GameObject sleepingCanvas;
    public GameObject onPlay;

	private void ClickedOnPlay()
    {
        if (Input.GetMouseButtonDown(0))
        {
            modeSelectionCanvas.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
