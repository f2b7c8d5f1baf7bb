/*
 * Lets the player pull a tissue from the box: pressing on the box spawns a tissue copy, holding
 * moves it with the pointer, and releasing destroys it.
 */
using UnityEngine;

public class TissueMove : MonoBehaviour { 

	private Vector3 touchPosition;
	private RaycastHit2D hit;
	public GameObject tissuePaper;
	public GameObject storetissuePaper;
	private bool tissueBack;

	void Update () {
		// tissueBack is set on release and checked at the top of the next Update, so the tissue
		// vanishes one frame later.
		if (tissueBack)
		{
			Destroy (storetissuePaper);
		}
		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition) ,Vector2.zero);
			if (hit.collider != null&& hit.collider.gameObject.name == "Tissue_Box") {
				storetissuePaper = Instantiate (tissuePaper, transform.position,
					Quaternion.identity);
				storetissuePaper.transform.localScale = new Vector3 (0.5f, 0.5f, 0f);
				storetissuePaper.GetComponent<SpriteRenderer>().sortingOrder = 10;
				tissueBack = false;
			}
		}
		if (Input.GetMouseButton (0) && hit.collider != null && hit.collider.gameObject.name == "Tissue_Box") {
			touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			touchPosition.z = 0;

			Vector2 tpsize = storetissuePaper.transform.localScale;
			// Shifts by half the scale: at 0.5 the tissue sits 0.25 left of and 0.25 above the
			// pointer.
			storetissuePaper.transform.localPosition = touchPosition + new Vector3 (-tpsize.x / 2, tpsize.y / 2, 0);
		}
		if (Input.GetMouseButtonUp(0) && hit.collider != null && hit.collider.gameObject.name == "Tissue_Box") 
		{
			tissueBack = true;
			GetComponent<SpriteRenderer> ().sortingOrder = 9;
		}
	}
}
