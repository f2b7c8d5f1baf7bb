/*
 * Lets the player drag this object. A press whose point raycast hits a GameObject named like this
 * one scales it to tapScale. Each held frame then moves it with the pointer, clamped to x -13.2 to
 * 13 and y -13.5 to 13, at its own z. Release restores the scale captured on the last enable.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayingItemMOve : MonoBehaviour 
{
	RaycastHit2D hit;
	Transform toDrag;
	float dist;
	Vector3 v3;
	Vector3 offset;
	int defaultSortingOrder;
	public Vector3 defaultScale;
	public Vector3 tapScale;
	public bool dragging;

	void OnEnable()
	{	
		gameObject.SetActive(true);
		defaultScale=transform.localScale;
		dragging=false;
	}
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 mousePos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
			hit=Physics2D.Raycast(mousePos,Vector2.zero);
			if(hit.collider!=null && hit.collider.gameObject.name==transform.name)
			{
				gameObject.SetActive(true);
				toDrag = hit.transform;
				dist = toDrag.transform.position.z - Camera.main.transform.position.z;
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				offset = toDrag.position - v3; 
				hit.transform.localScale=tapScale;
				dragging=true;
			}
		}
		if(Input.GetMouseButton(0) )
		{
			if(hit.collider!=null && hit.collider.gameObject.name==transform.name && dragging)
			{
				// The offset is taken against last frame's pointer point, so the object moves by
				// the pointer's movement since then; e.g. a 0.5 shift right moves it 0.5 right
				// unless the clamp stops it.
				offset=hit.transform.position-v3;
				v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
				v3 = Camera.main.ScreenToWorldPoint(v3);
				toDrag.transform.position=new Vector3(Mathf.Clamp(v3.x +offset.x,-13.2f,13f),Mathf.Clamp(v3.y +offset.y,-13.5f,13f),toDrag.position.z); 
			}
		}
		if(Input.GetMouseButtonUp(0) )
		{
			if(hit.collider!=null && hit.collider.gameObject.name==transform.name && dragging)
			{
				dragging=false;
				hit.transform.localScale=defaultScale;
				toDrag=null;
			}
		}
	}
} // class
