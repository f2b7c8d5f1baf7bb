/*
 * Puts this object's SpriteRenderer on the "TopLayer" sorting layer at Start, with the
 * inspector-set order.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {
    public const string LAYER_NAME = "TopLayer";
	SpriteRenderer sprite;
	public int sortingOrder = 10 ;

    void Start()
    {
		sprite = GetComponent<SpriteRenderer> ();
		sprite.sortingOrder = sortingOrder;
        sprite.sortingLayerName = LAYER_NAME;
    }
}
