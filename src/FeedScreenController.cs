using UnityEngine;


/// <summary>
/// Currently has no behaviour: Start and Update are empty.
/// </summary>
public class FeedScreenController : MonoBehaviour {

	

	// Use this for initialization
	void Start () {
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
