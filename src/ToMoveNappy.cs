using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets the player drag the dirty nappy into the bin; released elsewhere it tweens back. In the bin
/// it is hidden and the tissue box comes in.
/// </summary>
public class ToMoveNappy : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	private Vector3 defaultPos;

	public GameObject bin;

	public GameObject tissueBox;

	private bool isNappyInBin;

	private void OnEnable()
	{
		defaultPos = gameObject.transform.position;
		isNappyInBin = false;
	}

	private void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	private void OnMouseDrag()
	{
		if (!isNappyInBin)
		{
			Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			transform.position = Camera.main.ScreenToWorldPoint(position) + offset;
		}
	}

	private void OnMouseUp()
	{
		if (!isNappyInBin)
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", defaultPos, "easeType", "Linear", "time", 0.5f));
		}
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject == bin && !isNappyInBin)
		{
			isNappyInBin = true;
			SoundManager.instance.NappyToTrashSound();
			tissueBox.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
