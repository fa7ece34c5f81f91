/*
 * Accepts item tiles dropped on an inventory panel and moves them there from their source. It
 * reads DragHandler's static drag state and the source details the UI manager recorded when the
 * drag began. Stacks of more than one item go through the transfer-amount dialogue. Single items
 * are reparented and added at once, and their source is updated. Shopping cart orders are
 * refreshed, and the character's weight is recalculated after every drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropHandler : MonoBehaviour,IDropHandler {

	public UIManagerScript uiManagerScript;
	public InventoryDisplayScript thisHandlerInventory;
	public Transform thisHandlerDisplayTransform;

	/// <summary>
	/// The UI manager is found by tag once, in Awake, so an object tagged UIManagerObject must
	/// exist when this panel loads.
	/// </summary>
	void Awake(){
		uiManagerScript = GameObject.FindGameObjectWithTag ("UIManagerObject").GetComponent<UIManagerScript> ();
	}

	public void OnDrop(PointerEventData eventData){
		Debug.Log ("DropHandler.OnDrop. Item dropped on " + this.gameObject.transform.gameObject.name);
		// A null value here means the drag was rejected in OnBeginDrag.
		if (DragHandler.itemBeingDragged == null) {
			Debug.Log ("DropHandler.OnDrop. Item being dragged is null");
		} else {
			Debug.Log ("DropHandler.OnDrop. Method called.");

			// A null result means the tile came from an item slot, since DragHandler treats only
			// Inventory-tagged parents as inventories.
			InventoryDisplayScript tempTransfereeInventoryDisplayScript = DragHandler.startParent.GetComponent<InventoryDisplayScript> ();

			bool canAllowItemDrop = true;

			if (canAllowItemDrop) {
				if (tempTransfereeInventoryDisplayScript != null) {
					// A drop back on the source inventory does nothing here; OnEndDrag then finds
					// the tile under the main canvas and returns it.
					if (tempTransfereeInventoryDisplayScript != thisHandlerInventory) {
						Debug.Log ("DropHandler.OnDrop. Method called. Item dropped inventory !Parent inventory. From inventory ID: " + tempTransfereeInventoryDisplayScript.thisInventoryType);
						Item tempItemRef = DragHandler.itemBeingDragged.GetComponent<ItemDisplayObjectScript> ().thisItem;


						// For example, a stack of 5 opens the amount dialogue, while a single item
						// or a non-stackable one moves directly.
						if (tempItemRef.isStackable && tempItemRef.numberOfItems > 1) {
							if (uiManagerScript.sceneName == "HomeScene") {
								if (uiManagerScript.activePanelNo == 1) {
									thisHandlerInventory.uiManagerScript.OpenItemTransferAmountDialogue (DragHandler.itemBeingDragged, tempTransfereeInventoryDisplayScript, thisHandlerInventory, false);//By using false here we can avoid refreshing the inventory list which we don't need to do on the home screen because everything is always there.
								} else {
									thisHandlerInventory.uiManagerScript.OpenItemTransferAmountDialogue (DragHandler.itemBeingDragged, tempTransfereeInventoryDisplayScript, thisHandlerInventory, true);
								}
							} else {
								thisHandlerInventory.uiManagerScript.OpenItemTransferAmountDialogue (DragHandler.itemBeingDragged, tempTransfereeInventoryDisplayScript, thisHandlerInventory, false);
							}
						} else {

							// OnEndDrag checks this new parent, so the move holds only if this
							// transform is tagged Inventory or Slot.
							DragHandler.itemBeingDragged.transform.SetParent (thisHandlerDisplayTransform);
							thisHandlerInventory.AddItemFromGameobject (DragHandler.itemBeingDragged);

							// A source of inventory type 6 keeps its game data; every other source
							// has the recorded item removed.
							if (tempTransfereeInventoryDisplayScript.thisInventoryType != 6 ) {
								uiManagerScript.gameDataScript.RemoveItemFromInventory (uiManagerScript.dragFromInventoryID, uiManagerScript.dragFromItemType, uiManagerScript.dragFromItem);
							}

						}

						// Sources of type 3 and type 4 both refresh the shopping cart order. This
						// also runs after a stack opens the dialogue.
						if (tempTransfereeInventoryDisplayScript.thisInventoryType == 3) {
							tempTransfereeInventoryDisplayScript.uiManagerScript.shoppingCartScript.UpdateOrder ();
						} else if (tempTransfereeInventoryDisplayScript.thisInventoryType == 4) {

							Debug.Log ("DropHandler.Removed item from sale area");
							tempTransfereeInventoryDisplayScript.uiManagerScript.shoppingCartScript.UpdateOrder ();

						}
					}
				} else {
					Debug.Log ("DropHandler.OnDrop. Item dragged from slot.");
					//Item came from slot
					ItemSlot itemSlotItemCameFrom = DragHandler.itemBeingDragged.GetComponent<ItemDisplayObjectScript> ().thisItemSlot;


					if (itemSlotItemCameFrom.isEquippedItemSlot) {//These checks restore the default item if it came from a primary slot (weapon slot etc)
						DragHandler.itemBeingDragged.GetComponent<ItemDisplayObjectScript> ().thisItemSlot.GenerateDefaultItem (); 
					}
					else if(itemSlotItemCameFrom.isUtilitySlot){
						if (uiManagerScript.sceneName == "HomeScene") {
							uiManagerScript.gameDataScript.allAlliesContainerList [uiManagerScript.selectedCharacterPosition].HandleAdditionOrRemovalOfUtilityItem ();
						} else {
							uiManagerScript.battleControlScript.currentCharacterScript.charContainer.HandleAdditionOrRemovalOfUtilityItem ();
						}
					}
							DragHandler.itemBeingDragged.transform.SetParent (thisHandlerDisplayTransform);
							thisHandlerInventory.AddItemFromGameobject (DragHandler.itemBeingDragged);
						Debug.Log ("DropHandler.OnDrop. Dropped item came from a slot.");

					// The utility slots are rebuilt after the tile has left its slot, so they show
					// the removal.
					if (itemSlotItemCameFrom.isUtilitySlot) {

						uiManagerScript.PopulateEquippedUtilityItemSlots ();
					}
				}
			}

			// This runs for every drop with an item, including drops back on the source inventory.
			uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI ();
		}
		// This is cleared even when nothing was being dragged; OnEndDrag clears it again
		// afterwards.
		DragHandler.isItemBeingDragged = false;
	}
}
