/*
 * A tile for one repairable item. Its button hands thisItem to the craft-and-repair manager's
 * RepairItem, and its labels show the base cost after a euro sign and the item count in brackets,
 * like "(3)".
 */
using UnityEngine;
using UnityEngine.UI;

public class MaintainItemDisplayScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;

	public Button thisButton;
	public Item thisItem;
	public Text costText;
	public Text quantityText;
	public Image itemDurabilityImage;

	public void PassItemForRepair(){
		uiManagerScript.craftAndRepairManager.RepairItem (thisItem);
	}

	public void SetItemCostText(){
		costText.text = "€" + thisItem.baseCost; 
	}

	public void SetItemQuantityText(){
		quantityText.text = "(" + thisItem.numberOfItems + ")";
	}
}
