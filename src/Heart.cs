/*
 * Lets a heart object remove itself; Delay only waits ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Heart : MonoBehaviour {

	public void Destroy(){
		Destroy (this.gameObject);
	}

	public IEnumerator Delay(){
		yield return new WaitForSeconds (10f);
	}
}
