using UnityEngine;
using System.Collections;

public class ItemPanelController : MonoBehaviour
{
	public GameObject itemPanel;
	public GameObject panelButton;
	public GameObject[] foodItems;
	public GameObject[] foodItemButton;
	/// <summary>
	/// Item order here does not match the foodItems indices that ItemTouch passes.
	/// </summary>
	public enum ItemType
	{
		None,
		Food,
		Lemon,
		Milk,
		Noodles
	}
	public static ItemPanelController instance;
	public ItemType itemType;
	Vector3 panelTarget;
	void Awake ()
	{
		instance = this;
	}

	void OnEnable ()
	{
		itemType = ItemType.None;
		// On enable the panel slides to x 110, and its buttons stay off until the panel button
		// opens it.
		StartCoroutine (LerpingPosition (itemPanel,new Vector3 (110, 0, 0), 0.5f));
		panelButton.GetComponent<Animation> ().Play ("PanelButtonAnimation");
    }

	// Use this for initialization
	void Start ()
	{
		DisableAllButtonInteractable (false);
    }
	public void DisableAllFoodItems ()
	{
		for (int i = 0; i < foodItems.Length; i++) {
			foodItems [i].SetActive (false);
        }
    }
	public void DisableAllButtonInteractable (bool status)
	{
		for (int i = 0; i < foodItemButton.Length; i++) {
			foodItemButton [i].GetComponent<UnityEngine.UI.Button> ().interactable = status;
        }
    }
    /// <summary>
    /// Same step as the sprite movers, applied to the UI panel's local position; it ends on an
    /// exact match with endPos, or when a later slide to another target has started.
    /// </summary>
    public IEnumerator LerpingPosition (GameObject obj, Vector3 endPos, float time)
	{
		float elapsedTime = 0;
		Vector3 startPos = obj.GetComponent<RectTransform> ().transform.localPosition;
		panelTarget = endPos;

		yield return new WaitForSeconds (0.1f);

		while (panelTarget == endPos && obj.GetComponent<RectTransform> ().transform.localPosition != endPos) {
			obj.GetComponent<RectTransform> ().transform.localPosition = Vector3.Lerp (startPos, endPos, (elapsedTime / time));
			elapsedTime += Time.deltaTime;

			yield return 0;
        }
    }
}
