/*
 * Shows a panel that lets the player split a stack of items between two inventory displays.
 * PassItemAndInventoryDisplays must run first: it reads the item from the dragged display object,
 * opens the panel and starts the slider at the full stack. Each slider move goes through
 * UpdateSliderChange, which keeps stackMoveAmount plus stackLeaveAmount equal to stackTotal and
 * redraws the count and cost through SetTransactionCostAmount. TransferItemStack then moves either
 * the whole item object or a copied partial stack, refreshes the UI and closes the panel through
 * CancelItemTransfer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemStackTransferScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;
	public InventoryDisplayScript fromInventory;
	public InventoryDisplayScript toInventory;
	public GameObject gameObjectToTransfer;
	public Item thisTransferItem;
	public Text itemStackMoveText;
	public GameObject cashAmountPanel;
	public Text cashAmountText;
	public Text itemNameText;
	public Slider itemStackSlider;
	
	public int stackMoveAmount;
	public int stackLeaveAmount;
	public int stackTotal;
	public float costPerItem;

	public bool showCostForThisTransfer;

	public void PassItemAndInventoryDisplays(GameObject transferAmountGOIn, InventoryDisplayScript fromInventoryIn, InventoryDisplayScript toInventoryIn, bool showCostIn) {
		Debug.Log("ItemStackTransferScript.PassItemAndInventoryDisplays. Method called. From inventory ID: " + fromInventoryIn.thisInventoryType + " From inventory ID: " + toInventoryIn.thisInventoryType);
		gameObjectToTransfer = transferAmountGOIn;
		fromInventory = fromInventoryIn;
		toInventory = toInventoryIn;
		if (gameObjectToTransfer == null) {
			Debug.Log("PassItemAndIventoryDisplays. Game object to transfer is null.");
		}
		// The item is read from the ItemDisplayObjectScript on the passed display object, so the
		// panel works on that same Item instance rather than a copy.
		thisTransferItem = gameObjectToTransfer.GetComponent<ItemDisplayObjectScript>().thisItem;
		showCostForThisTransfer = showCostIn;
		costPerItem = thisTransferItem.finalValue;
		itemNameText.text = thisTransferItem.name;
		this.gameObject.SetActive(true);
		stackTotal = thisTransferItem.numberOfItems;
		// The panel opens with the whole stack selected, so stackLeaveAmount is 0 and confirming
		// straight away takes the whole-item branch of TransferItemStack.
		stackMoveAmount = stackTotal;
		stackLeaveAmount = 0;
		SetTransactionCostAmount();
		itemStackSlider.minValue = 0;
		itemStackSlider.maxValue = stackTotal;
		// The range is set before the value, so the value lands on the new maximum.
		itemStackSlider.value = itemStackSlider.maxValue;
	}

	public void UpdateSliderChange() {
		Debug.Log("ItemStackTransferScript.UpdateSliderChange: Slider moved, value is: " + itemStackSlider.value);

		// The slider value is a float and the cast drops any fraction. Example: a stack of 10 with
		// the slider at 7 gives 7 to move and 3 to leave.
		stackMoveAmount = (int) itemStackSlider.value;
		stackLeaveAmount = stackTotal - stackMoveAmount;

		SetTransactionCostAmount();


	}

	public void SetTransactionCostAmount() {
		itemStackMoveText.text = "" + stackMoveAmount;

		if (showCostForThisTransfer) {
			// Example: 7 items with a final value of 2.5 each show €17.5.
			cashAmountText.text = "€" + stackMoveAmount * costPerItem;
			cashAmountPanel.SetActive(true);
		}
		else {
			cashAmountPanel.SetActive(false);
		}
	}

	public void TransferItemStack() {
		Debug.Log("ItemTransferStack.TransferItemStack. Method called.");
		//Move the items if move stack is greater than zero
		if (stackMoveAmount != 0) {
			// If move stack amount is equal to the full stack then transfer the whole item
			if (stackLeaveAmount == 0) {
				Debug.Log("ItemStackTransfer.TransferItemStack. Transferring all items to to inventory. To inventory ID is: " + toInventory.thisInventoryType);
				// The same Item object goes to the destination. It is then taken off the source by
				// a path chosen by the source's inventory type and by the scene.
				toInventory.AddItemObject(thisTransferItem);
				if (fromInventory.thisInventoryType != 6) {
					if (uiManagerScript.sceneName == "HomeScene") {
						uiManagerScript.gameDataScript.RemoveItemFromInventory(uiManagerScript.dragFromInventoryID, uiManagerScript.dragFromItemType, uiManagerScript.dragFromItem);
					}
					else {
						uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[thisTransferItem.inventoryItemType].Remove(thisTransferItem);
						uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
					}
				}
				else {
					uiManagerScript.homeInventoryDisplayScript.activeItemList.Remove(thisTransferItem);
					TileScript tileScript = uiManagerScript.battleControlScript.currentCharacterScript.currentTile;
					uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
				}

				uiManagerScript.RefreshInventory(false);
			}
			// Else if move stack amount < total stack then reduce the number of current stack stack, copy the current stack and add the move stack and active inventory
			else {
				Debug.Log("ItemStackTransfer.TransferItemStack. Transferring partial stack.");
				// The source item keeps the remainder in place, and a fresh database copy of the
				// same ID carries the moved amount.
				thisTransferItem.numberOfItems = stackLeaveAmount;

				Item newItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(thisTransferItem.itemID);
				newItem.finalValue = thisTransferItem.finalValue; //Transfer final value of stack, to stop's value resetting and changing values!
				newItem.numberOfItems = stackMoveAmount;
				toInventory.AddItemObject(newItem);
				if (uiManagerScript.sceneName != "HomeScene") {
					uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
				}
				uiManagerScript.RefreshInventory(false);

				
			}
		}

		// This also runs when nothing was moved.
		if (uiManagerScript.activePanelNo == 5 || uiManagerScript.activePanelNo == 6) {
			uiManagerScript.shoppingCartScript.UpdateOrder();
		}
		else {
			uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();
		}

		//Turn off the stack transfer display object.
		CancelItemTransfer();
	}

	public void CancelItemTransfer () {
		// Every transfer ends here as well, so -1 is passed to SwitchShopItemType before the panel
		// hides, whether or not anything was moved.
		uiManagerScript.SwitchShopItemType (-1);
		this.gameObject.SetActive(false);
	}
}
