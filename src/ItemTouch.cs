/*
 * Handles the item panel's buttons. Each food button calls ItemClick with an index into
 * ItemPanelController.foodItems: lemon 0, milk 1, noodles 2, baby food 3. PanelButtonClick slides
 * the panel out to x 229 and enables the buttons. ItemClick slides it back to x 110 and disables
 * them again.
 */
using UnityEngine;

public class ItemTouch : MonoBehaviour {

	public GameObject babyfood;
	public GameObject panelButton;
	public BabyAnimation babyanimation;
	public void BabyFoodClick ()
	{
		ItemClick (3);
    }
	public void BabyMilkClick ()
	{
		BabyAnimation.instance.controlwaterIdleAnimation = true;
		ItemClick (1);
	}
	public void NoodleClick ()
	{
		ItemClick (2);
    }
	public void LemonClick ()
	{
		ItemClick (0);
	}
	public void PanelButtonClick ()
	{
		StartCoroutine (ItemPanelController.instance.LerpingPosition (ItemPanelController.instance.itemPanel,new Vector3 (229, 0, 0), 0.5f));
		ItemPanelController.instance.DisableAllButtonInteractable (true);
		ItemPanelController.instance.panelButton.GetComponent<Animation> ().Stop ("PanelButtonAnimation");
    }

	/// <summary>
	/// Because LerpingPosition tracks the latest target, this 0.4 s slide stops any slide that is
	/// still running. Only the chosen item is left active.
	/// </summary>
	void ItemClick(int index)
	{
		babyanimation.StopBibAnimation ();
		babyanimation.StartIdleAnimation ();

		ItemPanelController.instance.panelButton.GetComponent<Animation> ().Play ("PanelButtonAnimation");
		babyfood.SetActive (false);
        StartCoroutine (ItemPanelController.instance.LerpingPosition (ItemPanelController.instance.itemPanel,new Vector3 (110, 0, 0), 0.4f));
		ItemPanelController.instance.DisableAllFoodItems ();

		ItemPanelController.instance.foodItems [index].SetActive (true);
		ItemPanelController.instance.DisableAllButtonInteractable (false);

		babyanimation. baby_Character.GetComponent<SpriteRenderer>(). sprite = BabyAnimation.instance.defaultBabySprite;

    }
}
