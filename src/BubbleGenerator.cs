using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes bubbles under this object at bubblePosition while controlBubbleGenerator is false; each
/// bubble is destroyed after bubbleLifeTime and stays in storeBubbleList as null.
/// </summary>
public class BubbleGenerator : MonoBehaviour
{
	public static BubbleGenerator instance;
	public GameObject bubble;
	public Vector3 bubblePosition;
	public float bubbleDelay = 0.3f;
	public float bubbleLifeTime = 3f;
	public bool controlBubbleGenerator;
	public List<GameObject> storeBubbleList = new List<GameObject>();

	void Awake()
	{
		instance = this;
	}

	public IEnumerator StartStopBubbleAnimation()
	{
		while (!controlBubbleGenerator)
		{
			GameObject newBubble = Instantiate(bubble, transform.position, Quaternion.identity);
			newBubble.transform.parent = transform;
			newBubble.transform.localPosition = bubblePosition;
			storeBubbleList.Add(newBubble);
			Destroy(newBubble, bubbleLifeTime);
			yield return new WaitForSeconds(bubbleDelay);
		}
	}
}
