/*
 * Defines a component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class HeartAnimate : MonoBehaviour {
	
	void Start () {
	}

	void Update () {
	}
}
