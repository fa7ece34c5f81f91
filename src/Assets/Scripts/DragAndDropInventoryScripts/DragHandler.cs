/*
 * Lets an item tile be dragged out of an inventory panel or an item slot. The dragged object, its
 * starting parent and the drag flag are static, so the DropHandler on the target reads them during
 * OnDrop. OnBeginDrag checks the drag, removes the item from its source's lists and records the
 * source on the UI manager. Unity then calls OnDrag on each move, OnDrop on the target, and
 * OnEndDrag last. OnEndDrag puts the item back and restores the source data unless the drop
 * reparented it under an object tagged Inventory or Slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler{

	/// <summary>
	/// Shared by every DragHandler, and null whenever no accepted drag is in progress.
	/// </summary>
	public static GameObject itemBeingDragged = null;
	public UIManagerScript uiManagerScript;
	public Vector3 startPosition;
	public static Transform startParent;
	public static bool isItemBeingDragged;
	public ItemDisplayObjectScript draggedItemDisplayObjectScript;

	/// <summary>
	/// If the window loses focus mid-drag, the floating tile is destroyed instead of returned, and
	/// the UI manager is asked to refresh the inventory.
	/// </summary>
	private void OnApplicationFocus(bool hasFocusIn){
		if (!hasFocusIn && isItemBeingDragged && itemBeingDragged!=null) {
			draggedItemDisplayObjectScript = itemBeingDragged.GetComponent<ItemDisplayObjectScript> ();
			uiManagerScript = draggedItemDisplayObjectScript.uiManagerScript;
			Destroy (itemBeingDragged);
			if (uiManagerScript != null) {
				uiManagerScript.RefreshInventory (false);
			}
		}
	}

	public void OnBeginDrag(PointerEventData eventData){
		
		Debug.Log ("DragHandler.OnBeginDrag. Method called");

		// This is set before validation because DetermineIfDragIsValid reads the dragged object's
		// parent through this static.
		itemBeingDragged = this.gameObject;
		draggedItemDisplayObjectScript = itemBeingDragged.GetComponent<ItemDisplayObjectScript> ();
		uiManagerScript = draggedItemDisplayObjectScript.uiManagerScript;
		uiManagerScript.activeDragHandler = this;

		bool canProcessDrag = DetermineIfDragIsValid ( eventData);

		if (!draggedItemDisplayObjectScript.isItemDraggable) {
			Debug.Log ("DragHandler.OnBeginDrag. This item isn't draggable.");
			canProcessDrag = false;
		}

		// Outside HomeScene, the current battle character needs at least 1 current action point to
		// drag; with 0 the drag is rejected.
		if (uiManagerScript.sceneName != "HomeScene" && uiManagerScript.battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent < 1) {
			Debug.Log ("DragHandler.OnBeginDrag. Not enough AP, cancelling drag");
			canProcessDrag = false;
		}

		if (canProcessDrag) {

			isItemBeingDragged = true;
			itemBeingDragged = this.gameObject;
			startPosition = this.transform.position;
			startParent = this.transform.parent;
			Debug.Log ("DragHandler.OnBeginDrag. Can process drag. Start parent tag is: " + startParent.tag);
			if (startParent.tag == "Inventory") {
				//If the start parent is the inventory, we can't simply remove it. We need to remove it from both the
				// inventory and the item list.
				Debug.Log ("DragHandler.OnBeginDrag. Dragging from inventory. Removing item from inventory");
				InventoryDisplayScript temp = startParent.gameObject.GetComponent<InventoryDisplayScript> ();

				// Both the data entry and the display entry are removed; OnEndDrag adds them back
				// if the drop does not take.
				temp.activeItemList.Remove (this.gameObject.GetComponent<ItemDisplayObjectScript> ().thisItem);
				temp.itemDisplayList.Remove (this.gameObject);

				// DropHandler later passes these three values to RemoveItemFromInventory.
				uiManagerScript.dragFromInventoryID = temp.thisInventoryType;
				uiManagerScript.dragFromItemType = draggedItemDisplayObjectScript.thisItem.inventoryItemType;
				uiManagerScript.dragFromItem = draggedItemDisplayObjectScript.thisItem;

			} else {
				// Any parent not tagged Inventory is treated as an ItemSlot. Slot drags record
				// source ID 5 and leave dragFromItemType and dragFromItem unchanged.
				ItemSlot temp = startParent.gameObject.GetComponent<ItemSlot> ();
				temp.RemoveItemFromInventoryList ();
				temp.thisSlotItem = null;

				uiManagerScript.dragFromInventoryID = 5;
			}

			// Letting raycasts pass through the tile lets the pointer reach the drop target
			// beneath it. Reparenting to the MainCanvas object lifts the tile out of its source
			// container.
			this.GetComponent<CanvasGroup>().blocksRaycasts = false;
			this.transform.SetParent (GameObject.FindGameObjectWithTag ("MainCanvas").transform, false);
		} else {
			// Unity still sends OnDrag and OnEndDrag for a rejected drag. With itemBeingDragged
			// cleared and the tile still under its original parent, those calls change nothing.
			itemBeingDragged = null;
			isItemBeingDragged = false;
		}

	}

	public void OnDrag(PointerEventData eventData){
		
		if (isItemBeingDragged && itemBeingDragged == this.gameObject) {
			this.transform.position = Input.mousePosition;
		}
	}

	public void OnEndDrag(PointerEventData eventData){

		// Unity calls OnEndDrag after any OnDrop, so the parent seen here is whatever the drop
		// target chose.
		Debug.Log ("DragHandler.OnEndDrag. New parent name is: " + this.transform.parent.name);

		itemBeingDragged = null;
		this.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		// Only a parent tagged Inventory or Slot counts as a drop. Anything else, including the
		// MainCanvas parent left when no drop target took the tile, sends it back where it
		// started.
		if (this.transform.parent.tag != "Inventory" && this.transform.parent.tag != "Slot") {
			Debug.Log ("DragHandler.OnEndDrag. This item has not been dropped in a valid location. Transform tag is: " + this.transform.tag + " Transform parent: " + this.transform.parent.tag + " Start parent is: " + startParent.tag);
			this.transform.SetParent (startParent);
			this.transform.position = startPosition;

			if (startParent.tag == "Inventory") {
				
				InventoryDisplayScript temp = startParent.gameObject.GetComponent<InventoryDisplayScript> ();

				// Only a single inventory gets the item back in its activeItemList; in every case
				// the tile returns to the display list.
				if(temp.isSingleInventory){
					Debug.Log ("DragHandler.OnEndDrag. Dragged to self. Single Inventory");
					temp.activeItemList.Add (this.gameObject.GetComponent<ItemDisplayObjectScript> ().thisItem);
				}else{
					Debug.Log ("DragHandler.OnEndDrag. Dragged to self. All Inventory");
				}
				temp.itemDisplayList.Add (this.gameObject);
				uiManagerScript.RefreshInventory (false);
				Debug.Log("DragHandler.OnEndDrag. Code in inventory start parent block. Item type is: "+ uiManagerScript.dragFromItemType+ " ammo type: "+ 3);
			} else if (startParent.tag == "Slot" ) {
				
				ItemSlot ss = startParent.gameObject.GetComponent<ItemSlot> ();
				ss.thisSlotItem = this.gameObject.GetComponent<ItemDisplayObjectScript> ().thisItem;
				Debug.Log ("DragHandler.OnEndDrag. Item dragged from slot to invalid location");
				// In HomeScene the item goes back to the selected ally in game data; in battle it
				// goes to the current character. Utility slots use equippedUtilityItems, and other
				// slots use charSelectedItemsList.
				if (uiManagerScript.sceneName == "HomeScene") {
					if (ss.isUtilitySlot) {
						uiManagerScript.gameDataScript.allAlliesContainerList [uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Add (ss.thisSlotItem);
					} else {
						uiManagerScript.gameDataScript.allAlliesContainerList [uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Add (ss.thisSlotItem);
					} 
				} else {	
					if (ss.isUtilitySlot) {
						uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Add (ss.thisSlotItem);
					} else {
						uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Add (ss.thisSlotItem);
					}
				}
			}
		}

		// These are reset here so the next OnBeginDrag starts from a clean state.
		isItemBeingDragged = false;
		startParent = null;
	}

	/// <summary>
	/// Dragging from an armour slot is refused: OnEndDrag is called at once, which clears the
	/// statics, and false is returned. Every other source is valid.
	/// </summary>
	public bool DetermineIfDragIsValid(PointerEventData eventDataIn){

		bool moveIsValid = true;

		if (itemBeingDragged.transform.parent.tag == "Slot" && itemBeingDragged.transform.parent.GetComponent <ItemSlot>().isArmourSlot) {
			moveIsValid = false;
			OnEndDrag (eventDataIn);
		}
		return moveIsValid;
	}

}
