/*
 * Acts as a drop target in the Unity inventory UI. When an item icon is released over the slot,
 * OnDrop reads the slot's flags and the dragged Item's type, then moves that Item between the
 * character's lists and the inventories in gameDataScript. In "HomeScene" it edits the ally at
 * uiManagerScript.selectedCharacterPosition; in any other scene it edits battleControlScript's
 * current character and may charge inventory-management AP. Most branches destroy the dragged icon
 * and ask uiManagerScript to repopulate slots or refresh the inventory. The slot's own icon is its
 * first child, built by CreateDisplayObject or GenerateDefaultItem, and OnDrop always ends by
 * clearing DragHandler.isItemBeingDragged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ItemSlot : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Starts at NONE (-1), the value the enum comment gives for an equipped slot, which belongs to
    /// no inventory.
    /// </summary>
    public int thisInventoryType = (int)ItemStorageType.NONE;

    public enum ItemStorageType { NONE = -1 }                  //An equipped slot is in none of the inventories (Enums.inventoryMainTypeEnum)
    public enum SideMenu { BACKPACK = -1, ALLY_INVENTORY = -2, STORAGE_INVENTORY = 1 }   //The inventory panel (ChangeActivePanel(1)) shows the backpack and the storage together; no panel shows one alone
    public enum Armour { NO_ARMOUR = 4 }                       //Item id of "No Armour" (ItemDataBase.InitialiseArmour)
    public enum EquipmentType { HEADGEAR = 4 }                 //No equipment sub type (Enums.equipmentSubTypeEnum 0-3) is headgear
    //Item id 8 is the "Empty" utility item; the others are not in ItemDataBase, so they get ids that no item has
    public enum UtilityItems { NO_UTILITY_ITEM = 8, CAMO_FACE_PAINT = 1000, AN_PVS_17, AN_PVS_17_AMMO_49, COAR_15, COAR_15_XSPA01_MAGNIFIER, ELBIT_EYE_III_V2,
        /// <summary>
        /// Members after CAMO_FACE_PAINT count up from 1000, so AN_PVS_17 is 1001, EST is 1007 and
        /// RIFLE_GRENADE is 1012. CheckIfUtilityItemCanBeAdded compares item ids against these
        /// values.
        /// </summary>
        ELBIT_EYE_III_V2_AXIS7_CLIP, EST, SMOKE_BOMB, EXPLOSIVE_BOMB, RIFLE_PATCH, SR25_MAGNIFIER, RIFLE_GRENADE }

    public bool isSlotAccessible = false;
    public bool isDraggable = false;
    /// <summary>
    /// OnDrop tests isEquippedItemSlot first, then isArmourSlot, then isUtilitySlot. If more than
    /// one flag is set, only the first one is acted on. A slot with none of the three set does
    /// nothing with a drop except clear the drag flag.
    /// </summary>
    public bool isArmourSlot = false;
    public bool isEquippedItemSlot = false;
    public bool isUtilitySlot = false;

    /// <summary>
    /// The Item this slot shows. It is null after ClearSlotContents, and OnDrop on an equipped slot
    /// treats a null value as a drop back onto the origin slot.
    /// </summary>
    public Item thisSlotItem;
    /// <summary>
    /// One-based. The swap helpers read list[slotNumber - 1], so slot 1 maps to index 0 of
    /// charSelectedItemsList or equippedUtilityItems.
    /// </summary>
    public int slotNumber = 0;

    /// <summary>
    /// Instantiated by CreateDisplayObject and GenerateDefaultItem. The prefab must carry an
    /// ItemDisplayObjectScript, because both methods call GetComponent and use the result at once.
    /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// Supplies the scene name, the recorded drag origin, gameDataScript, battleControlScript,
    /// notifications and audio. Every handler here dereferences it, so it must be assigned before
    /// any drop.
    /// </summary>
    public UIManagerScript uiManagerScript;

    /// <summary>
    /// The slot's icon is taken to be child 0. The property returns null when the slot has no
    /// children, which is how the ammo branch and AddDraggedStackToSlotStack find the displayed
    /// object.
    /// </summary>
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

    /// <summary>
    /// Unity calls this through IDropHandler when a drag ends over this object. The dragged icon
    /// and its origin are read from DragHandler's static fields, not from eventData.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        // Set true and never changed in this method, so the block below always runs. The same flag
        // name in HandleAmmoDraggedIntoSlot does gate the reload.
        bool activeTransactionIn = true;

        UnityEngine.Debug.Log("ItemSlot.OnDrop. Method called. Drag from inventory ID: " + uiManagerScript.dragFromInventoryID);

        if (activeTransactionIn)
        {
            UnityEngine.Debug.Log("ItemSlot.OnDrop. Can process drop request");

            //Process for equipped items, weapons & equipment
            if (isEquippedItemSlot)
            {
                UnityEngine.Debug.Log("ItemSlot.OnDrop. Is equipped item slot.");

                // With nothing being dragged, the branches are skipped, but zero-count cleanup and
                // the inventory refresh below still run.
                if (DragHandler.itemBeingDragged != null)
                {
                    // The dragged GameObject must carry ItemDisplayObjectScript. Its thisItem is
                    // the data Item that gets moved, while the icon itself is only destroyed.
                    ItemDisplayObjectScript tempItemDisplayObjectScript = DragHandler.itemBeingDragged.gameObject.GetComponent<ItemDisplayObjectScript>();
                    Item tempDraggedItem = tempItemDisplayObjectScript.thisItem;

                    // Branch order for an equipped slot: an empty slot only logs; a utility item
                    // on an occupied slot is ignored; a weapon or non-headgear equipment item is
                    // stacked, swapped or replaced; ammo goes to the reload path; anything else
                    // has its icon destroyed with no data change.
                    if (thisSlotItem == null)
                    {
                        HandleItemDroppedOnOriginSlot(tempDraggedItem);
                    }
                    else if (tempDraggedItem.itemType == (int)Enums.itemTypeEnum.UtilityItem)
                    {
                    }
                    else if (tempDraggedItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Weapon || (tempDraggedItem.itemType == (int)Enums.itemTypeEnum.Equipment && tempDraggedItem.equipmentSubType != (int)EquipmentType.HEADGEAR))
                    {
                        //Process for weapons dragged into the slot
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Is weapon or equipment dropped in equipped items");

                        // Stacking needs both a stackable slot item and the same itemID. Two
                        // stackable items with different ids fall through to swap or replace.
                        if (thisSlotItem.isStackable && thisSlotItem.itemID == tempDraggedItem.itemID)
                        {
                            AddDraggedStackToSlotStack(tempDraggedItem);
                            ApplyInventoryAPCostIfNecessary();
                        }
                        else
                        {
                            UnityEngine.Debug.Log("ItemSlot.OnDrop. Item dragged into slot containing item not is stackable, or is stackable and is a different type to current slot ");

                            // A dragged icon that records a source slot holds an item already in
                            // the equipped list, so SwapSlotItems only reorders the list and
                            // charges no AP. Without a source slot, the item comes from an
                            // inventory, and taking it costs AP outside HomeScene.
                            if (tempItemDisplayObjectScript.thisItemSlot != null)
                            {
                                SwapSlotItems(tempItemDisplayObjectScript, tempDraggedItem);
                            }
                            else
                            {
                                ReplaceExistingSlotItemWithInventoryItem(tempDraggedItem);
                                ApplyInventoryAPCostIfNecessary();
                            }

                            // Must run after the swap or replace helper, because those read
                            // thisSlotItem as the outgoing item. Afterwards thisSlotItem is null
                            // and the old icon is queued for destruction, and only then is the
                            // dragged item assigned.
                            ClearSlotContents();

                            thisSlotItem = tempDraggedItem;

                            //Destroy dragged icon and refresh other slot args
                            tempItemDisplayObjectScript.thisItemSlot = this;
                            tempItemDisplayObjectScript.thisInventoryDisplayScript = null;

                            // The dragged icon is destroyed rather than reparented, so this slot
                            // gets its new icon only through uiManagerScript's repopulation of the
                            // equipped slots.
                            Destroy(DragHandler.itemBeingDragged.gameObject);
                            uiManagerScript.PopulateEquippedItemSlots();
                        }
                    }
                    else if (tempDraggedItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Ammo)
                    {
                        //Process for ammo/magazines dragged into the slot
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Ammo dropped on slot" + slotNumber);

                        // Ammo is handled only when the slot shows an icon. If it has no child,
                        // nothing in this branch runs and the dragged icon is left alone here.
                        if (item)
                        {
                            UnityEngine.Debug.Log("ItemSlot.OnDrop. Ammo dropped on slot. Item in slot");

                            // Only a Firearm can be reloaded. Ammo dropped on any other equipped
                            // item just loses its dragged icon, and the ammo Item's count is
                            // untouched.
                            if (thisSlotItem.itemType == (int)Enums.itemTypeEnum.Firearm)
                            {
                                HandleAmmoDraggedIntoSlot(tempDraggedItem);
                            }
                            else
                            {
                                UnityEngine.Debug.Log("ItemSlot.OnDrop. Ammo dropped on slot. No item in slot");
                                Destroy(DragHandler.itemBeingDragged.gameObject);
                            }
                        }
                    }
                    else
                    {
                        // Components and other unmatched types change no data; only the dragged
                        // icon is removed.
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Component dragged into a slot. Destroying");
                        Destroy(DragHandler.itemBeingDragged.gameObject);
                    }
                }

                // Runs after every equipped-slot drop. Among other things, it removes stacks
                // emptied to zero, such as the dragged stack that AddDraggedStackToSlotStack
                // zeroes after merging.
                ClearInventoryZeroCountItems();

                //Inventory load params
                uiManagerScript.RefreshInventory(false);
            }
            //Process for for equipped armour
            else if (isArmourSlot)
            {
                // Only items whose inventoryItemType is Armor are equipped. Any other type leaves
                // the dragged icon and the armour unchanged.
                if (DragHandler.itemBeingDragged.gameObject.GetComponent<ItemDisplayObjectScript>().thisItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Armor)
                {
                    HandleArmourDraggedIntoSlot();
                    uiManagerScript.RefreshInventory(true);
                }
            }
            else if (isUtilitySlot)
            {
                // Utility loadouts can be changed only in HomeScene. In any other scene the drop
                // is refused with a negative sound and a combat notification, and no data changes.
                if (uiManagerScript.sceneName == "HomeScene")
                {
                    // Collects the ids already equipped by the selected home ally. These are used
                    // for the duplicate-group test just below.
                    List<int> tempEquippedUtilityItemIDs = GetIDsOfExistingUtilityItems();

                    UnityEngine.Debug.Log("ItemSlot.OnDrop. " + tempEquippedUtilityItemIDs.Count + " Utility items equipped");

                    ItemDisplayObjectScript tempItemDisplayObjectScript = DragHandler.itemBeingDragged.gameObject.GetComponent<ItemDisplayObjectScript>();
                    Item tempDraggedItem = tempItemDisplayObjectScript.thisItem;

                    // The duplicate check runs before the type test. Its notification and negative
                    // sound can therefore fire for any dragged item whose id clashes with an
                    // equipped utility id, even one that is not a utility item.
                    if (CheckIfUtilityItemCanBeAdded(tempDraggedItem.itemID, tempEquippedUtilityItemIDs) && tempDraggedItem.itemType == (int)Enums.itemTypeEnum.UtilityItem)
                    {
                        // Same split as for equipped slots. An icon with a source slot is
                        // reordered within equippedUtilityItems; one from an inventory replaces
                        // this slot's item, and AP is charged outside HomeScene, though this
                        // branch is only reached inside it.
                        if (tempItemDisplayObjectScript.thisItemSlot != null)
                        {
                            SwapUtilitySlotItems(tempItemDisplayObjectScript, tempDraggedItem);
                        }
                        else
                        {
                            ReplaceExistingUtilitySlotItemWithInventoryItem(tempDraggedItem);
                            ApplyInventoryAPCostIfNecessary();
                        }

                        // Cleared only after the helper has read the outgoing thisSlotItem. It is
                        // then reassigned to the dragged item, as in the equipped-slot branch.
                        ClearSlotContents();

                        ItemSlot tempItemSlot = tempItemDisplayObjectScript.thisItemSlot;

                        thisSlotItem = tempDraggedItem;

                        //Destroy dragged icon and refresh other slot args
                        tempItemDisplayObjectScript.thisItemSlot = this;
                        tempItemDisplayObjectScript.thisInventoryDisplayScript = null;

                        Destroy(DragHandler.itemBeingDragged.gameObject);
                        // The dragged icon is destroyed, and the utility slots are rebuilt from
                        // uiManagerScript before the inventory refresh.
                        uiManagerScript.PopulateEquippedUtilityItemSlots();

                        uiManagerScript.RefreshInventory(false);
                    }
                }
                else
                {
                    uiManagerScript.uiInputAudioScript.PlayUINegative();

                    uiManagerScript.notificationManager.InstantiateCombatNotification("Utility items can not be equipped during combat.");
                }
            }
        }

        // Cleared on every drop, whether the drop succeeded, was refused, or did nothing.
        DragHandler.isItemBeingDragged = false;
    }

    /// <summary>
    /// Moves an inventory item into the equipped list and sends the slot's outgoing item back to an
    /// inventory. In HomeScene the removal uses the drag origin recorded on uiManagerScript
    /// (inventory id, item type and item), not the parameter; in other scenes it removes the
    /// parameter from charInventoryList at its inventoryItemType. Item id 0 is never returned to an
    /// inventory or removed from the list. Carry weight is recalculated at the end.
    /// </summary>
    public void ReplaceExistingSlotItemWithInventoryItem(Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.ReplaceExistingSlotItemWithInventoryItem. Method called.");

        if (uiManagerScript.sceneName == "HomeScene")
        {
            UnityEngine.Debug.Log("ItemSlot.OnDrop. (HOME) Adding " + thisSlotItem.name + " to inventory: " + uiManagerScript.dragFromInventoryID);
            uiManagerScript.gameDataScript.RemoveItemFromInventory(uiManagerScript.dragFromInventoryID, uiManagerScript.dragFromItemType, uiManagerScript.dragFromItem);
            // List Add appends, so the incoming item lands at the end of charSelectedItemsList
            // rather than at this slot's index.
            uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Add(tempDraggedItemIn);

            //No need to add slot to inventory if is a fist item as all other weapon slots - as fists would not be removed in replace method
            if (thisSlotItem.itemID != 0)
            {
                // The outgoing item goes back to the inventory the dragged item came from
                // (dragFromInventoryID), not necessarily the backpack.
                uiManagerScript.gameDataScript.AddItemToCorrectInventory(thisSlotItem, uiManagerScript.dragFromInventoryID);
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Remove(thisSlotItem);
            }
        }
        else
        {
            // In battle, each inventory bucket is chosen by the item's own inventoryItemType. For
            // example, a weapon is removed from its bucket and the outgoing weapon is added back
            // to the same kind of bucket.
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[tempDraggedItemIn.inventoryItemType].Remove(tempDraggedItemIn);
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Add(tempDraggedItemIn);

            //No need to add slot to inventory if is a fist item as all other weapon slots - as fists would not be removed in replace method
            if (thisSlotItem.itemID != 0)
            {
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[thisSlotItem.inventoryItemType].Add(thisSlotItem);
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Remove(thisSlotItem);
            }
        }

        uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();
    }

    /// <summary>
    /// Utility counterpart of the method above. It edits equippedUtilityItems instead of
    /// charSelectedItemsList, and the placeholder NO_UTILITY_ITEM (id 8) is never returned to an
    /// inventory.
    /// </summary>
    public void ReplaceExistingUtilitySlotItemWithInventoryItem(Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.ReplaceExistingUtilitySlotItemWithInventoryItem. Method called.");

        if (uiManagerScript.sceneName == "HomeScene")
        {
            UnityEngine.Debug.Log("ItemSlot.OnDrop. (HOME) Adding " + thisSlotItem.name + " to inventory: " + uiManagerScript.dragFromInventoryID);
            uiManagerScript.gameDataScript.RemoveItemFromInventory(uiManagerScript.dragFromInventoryID, uiManagerScript.dragFromItemType, uiManagerScript.dragFromItem);

            uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Add(tempDraggedItemIn);

            if (thisSlotItem.itemID != (int) UtilityItems.NO_UTILITY_ITEM)
            {
                uiManagerScript.gameDataScript.AddItemToCorrectInventory(thisSlotItem, uiManagerScript.dragFromInventoryID);
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Remove(thisSlotItem);
            }

            // Called only after both list changes, so the container reacts to the final set of
            // equipped utility items.
            uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].HandleAdditionOrRemovalOfUtilityItem();
        }
        else
        {
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[tempDraggedItemIn.inventoryItemType].Remove(tempDraggedItemIn);
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Add(tempDraggedItemIn);

            if (thisSlotItem.itemID != (int)UtilityItems.NO_UTILITY_ITEM)
            {
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[thisSlotItem.inventoryItemType].Add(thisSlotItem);
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Remove(thisSlotItem);
            }

            // Battle-scene counterpart of the call above, on the current character's container.
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.HandleAdditionOrRemovalOfUtilityItem();
        }

        uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();
    }

    /// <summary>
    /// Reorders charSelectedItemsList when an icon moves from one equipped slot to another, using
    /// only Remove and appending Add. If the source slot number is higher, this slot's item is
    /// removed, then the dragged item and this slot's item are appended in that order. Otherwise
    /// the dragged item is simply appended. Item id 0 is never removed or re-added.
    /// </summary>
    public void SwapSlotItems(ItemDisplayObjectScript tempDraggedItemDisplayScriptIn, Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Copying item from slot: " + slotNumber + " number of items in " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].characterName + " is: " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Count);

        if (uiManagerScript.sceneName == "HomeScene")
        {
            if (tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber > this.slotNumber)
            {
                // Indexing by slotNumber - 1 needs the list to hold at least slotNumber entries,
                // or List throws ArgumentOutOfRangeException. In HomeScene, a null entry there
                // skips the reorder.
                Item tempItemToSwap = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList[this.slotNumber - 1];
                UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. At Home. Item being dragged is in a higher slot number than the dragged to slot: " + this.slotNumber);

                if (tempItemToSwap != null)
                {
                    if (thisSlotItem.itemID != 0)
                    {
                        uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Remove(thisSlotItem);
                    }

                    // Example, for a list [A, B] from which the source slot's item C is already
                    // absent, dropping C on slot 2: B is removed giving [A], C is appended giving
                    // [A, C], then B is appended giving [A, C, B].
                    uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Add(tempDraggedItemIn);

                    if (thisSlotItem.itemID != 0)
                    {
                        uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Add(thisSlotItem);
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. At Home. Item in dragged to slot is null");
                }
            }
            else
            {
                // A drop from a lower or equal slot number leaves this slot's item in place and
                // just appends the dragged item.
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Add(tempDraggedItemIn);
            }
        }
        else
        {
            UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Swapping item in slot " + this.slotNumber + " with " + tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber);

            //Remove current item and add new one in its place
            if (tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber > this.slotNumber)
            {
                UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Replacing this item slot, with an item from a higher slot number");
                // Read by index for the same bounds requirement as the HomeScene branch; this
                // branch performs no null test on the value.
                Item tempItemToSwap = uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[this.slotNumber - 1];

                if (thisSlotItem.itemID != 0)
                {
                    uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Remove(thisSlotItem);
                }

                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Add(tempDraggedItemIn);

                if (thisSlotItem.itemID != 0)
                {
                    uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Add(thisSlotItem);
                }
            }
            else
            {
                UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Replacing this item slot, with an item from a lower slot number");
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Add(tempDraggedItemIn);
            }
        }

        UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Is swap. Number of items in character inventory: " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Count);
    }

    /// <summary>
    /// Same append-based reorder as SwapSlotItems, applied to equippedUtilityItems. Here this
    /// slot's item is removed and re-added even when it is the NO_UTILITY_ITEM placeholder.
    /// </summary>
    public void SwapUtilitySlotItems(ItemDisplayObjectScript tempDraggedItemDisplayScriptIn, Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.SwapUtilitySlotItems. Copying item from slot: " + slotNumber + " number of items in " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].characterName + " is: " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Count);

        if (uiManagerScript.sceneName == "HomeScene")
        {
            if (tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber > this.slotNumber)
            {
                // Needs equippedUtilityItems to hold at least slotNumber entries, or the indexer
                // throws.
                Item tempItemToSwap = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems[this.slotNumber - 1];

                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Remove(thisSlotItem);

                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Add(tempDraggedItemIn);

                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Add(thisSlotItem);
            }
            else
            {
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Add(tempDraggedItemIn);
            }
        }
        else
        {
            UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Swapping item in slot " + this.slotNumber + " with " + tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber);

            //Remove current item and add new one in its place
            if (tempDraggedItemDisplayScriptIn.thisItemSlot.slotNumber > this.slotNumber)
            {
                UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Replacing this item slot, with an item from a higher slot number");
                Item tempItemToSwap = uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems[this.slotNumber - 1];

                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Remove(thisSlotItem);

                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Add(tempDraggedItemIn);

                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Add(thisSlotItem);
            }
            else
            {
                UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Replacing this item slot, with an item from a lower slot number");
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Add(tempDraggedItemIn);
            }
        }

        UnityEngine.Debug.Log("ItemSlot.SwapSlotItems. Is swap. Number of items in character inventory: " + uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Count);
    }

    /// <summary>
    /// Returns the itemIDs in list order from the home ally's equippedUtilityItems, even outside
    /// HomeScene. OnDrop calls it only from the HomeScene branch. An empty list yields an empty
    /// result.
    /// </summary>
    public List<int> GetIDsOfExistingUtilityItems()
    {
        List<int> tempUtilityItemIDList = new List<int>();

        for(int i=0; i<uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Count; i++)
        {
            tempUtilityItemIDList.Add(uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems[i].itemID);
        }

        return tempUtilityItemIDList;
    }

    /// <summary>
    /// Returns false, after a notification and a negative sound, when the new id clashes with an
    /// equipped one. CAMO_FACE_PAINT never clashes. AN_PVS_17 with its AMMO_49 variant, COAR_15
    /// with its magnifier, and ELBIT_EYE_III_V2 with its clip variant each form a group of which
    /// only one may be equipped. EST, SMOKE_BOMB and EXPLOSIVE_BOMB share one group. Any other id
    /// only clashes with itself. An empty equipped list always returns true.
    /// </summary>
    public bool CheckIfUtilityItemCanBeAdded(int utilityItemIDIn, List<int> equippedUtilityItemsIn)
    {
        bool tempCanBeAdded = true;

        if (utilityItemIDIn == (int)UtilityItems.CAMO_FACE_PAINT)
        {
            //Allows multiple coloured face paint to be equipped
            return true;
        }
        else if (utilityItemIDIn == (int)UtilityItems.AN_PVS_17 || utilityItemIDIn == (int) UtilityItems.AN_PVS_17_AMMO_49)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int)UtilityItems.AN_PVS_17 || equippedUtilityItemsIn[j] == (int) UtilityItems.AN_PVS_17_AMMO_49)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.COAR_15 || utilityItemIDIn == (int) UtilityItems.COAR_15_XSPA01_MAGNIFIER)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.COAR_15 || equippedUtilityItemsIn[j] == (int) UtilityItems.COAR_15_XSPA01_MAGNIFIER)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.ELBIT_EYE_III_V2 || utilityItemIDIn == (int) UtilityItems.ELBIT_EYE_III_V2_AXIS7_CLIP)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.ELBIT_EYE_III_V2 || equippedUtilityItemsIn[j] == (int) UtilityItems.ELBIT_EYE_III_V2_AXIS7_CLIP)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.EST || utilityItemIDIn == (int) UtilityItems.SMOKE_BOMB || utilityItemIDIn == (int) UtilityItems.EXPLOSIVE_BOMB)
        {
            // Example: with equipped ids [1008] (SMOKE_BOMB) and an incoming 1009
            // (EXPLOSIVE_BOMB), the loop matches 1008 and returns false.
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.EST || equippedUtilityItemsIn[j] == (int) UtilityItems.SMOKE_BOMB ||
                    equippedUtilityItemsIn[j] == (int) UtilityItems.EXPLOSIVE_BOMB)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.RIFLE_PATCH)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.RIFLE_PATCH)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.SR25_MAGNIFIER)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.SR25_MAGNIFIER)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else if (utilityItemIDIn == (int) UtilityItems.RIFLE_GRENADE)
        {
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                if (equippedUtilityItemsIn[j] == (int) UtilityItems.RIFLE_GRENADE)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }
        }
        else
        {
            //All other utility items can only be added once
            for (int j = 0; j < equippedUtilityItemsIn.Count; j++)
            {
                // Any other id, such as a real item id from ItemDataBase, is rejected only if the
                // same id is already equipped.
                if (equippedUtilityItemsIn[j] == utilityItemIDIn)
                {
                    uiManagerScript.notificationManager.InstantiateCombatNotification("You can not equip two of the same item type.");
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    tempCanBeAdded = false;
                    return false;
                }
            }

        }

        // tempCanBeAdded is set to false only just before a return false, so reaching this line
        // means true.
        return tempCanBeAdded;
    }

    /// <summary>
    /// Merges the dragged stack into the slot's stack. Example: a slot holding 30 and a dragged
    /// stack of 20 give a slot of 50, a dragged count of 0 and a label of "(50)". The emptied
    /// dragged Item is later removed by ClearInventoryZeroCountItems in OnDrop. The slot must have
    /// an icon child, since the label is set through item.
    /// </summary>
    public void AddDraggedStackToSlotStack(Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.AddDraggedStackToSlotStack. Item dragged into slot containing item is stackable, and of same type as the item");

        int tempHolder = tempDraggedItemIn.numberOfItems;
        thisSlotItem.numberOfItems += tempHolder;
        tempDraggedItemIn.numberOfItems = 0;

        //Update the number text field
        item.GetComponent<ItemDisplayObjectScript>().quantityText.text = "(" + thisSlotItem.numberOfItems + ")";
        Destroy(DragHandler.itemBeingDragged.gameObject);
        uiManagerScript.PopulateEquippedItemSlots();

        uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();
    }

    /// <summary>
    /// Only logs. A drop onto an empty equipped slot moves no data.
    /// </summary>
    public void HandleItemDroppedOnOriginSlot(Item tempDraggedItemIn)
    {
        UnityEngine.Debug.Log("ItemSlot.OnDrop. This item slot is null. Dropped on origin.");
    }

    /// <summary>
    /// Equips the dragged armour. tempNewArmour holds the armour that was in the slot before the
    /// drop, and unless it is NO_ARMOUR (id 4) it goes back into charArmorList. In HomeScene the
    /// new armour is removed from the source display's list, or through gameDataScript when that
    /// display is not a single inventory. In battle it is removed from charInventoryList, and AP is
    /// charged only when a real armour was swapped out.
    /// </summary>
    public void HandleArmourDraggedIntoSlot()
    {
        UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Method called.");

        Item tempNewArmour = thisSlotItem;

        UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Method called. Item currently in slot is: " + tempNewArmour.name + " scene name: " + uiManagerScript.sceneName);

        thisSlotItem = DragHandler.itemBeingDragged.GetComponent<ItemDisplayObjectScript>().thisItem;
        
        // The drag's start parent must carry InventoryDisplayScript, because the HomeScene branch
        // dereferences it to find where the armour came from.
        InventoryDisplayScript tempInventoryDisplayScript = DragHandler.startParent.gameObject.GetComponent<InventoryDisplayScript>();

        if (uiManagerScript.sceneName == "HomeScene")
        {
            CharacterContainer tempCharacterContainer = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition];

            if (tempNewArmour.itemID != (int) Armour.NO_ARMOUR)
            {
                UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Old armour item is not NO ARMOUR. ");

                tempCharacterContainer.charArmorList.Add(tempNewArmour);
            }

            // A single inventory display holds its own list and is edited directly; otherwise the
            // item is removed from gameDataScript's inventory of the display's type.
            if (tempInventoryDisplayScript.isSingleInventory)
            {
                if (GameOptionsScript.playerLogEnabled)
                {
                    UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Single Inventory. Pre Count: " + tempInventoryDisplayScript.activeItemList.Count);
                }

                tempInventoryDisplayScript.activeItemList.Remove(thisSlotItem);

                if (GameOptionsScript.playerLogEnabled)
                {
                    UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Single Inventory. Post Count: " + tempInventoryDisplayScript.activeItemList.Count);
                }
            }
            else
            {
                if (GameOptionsScript.playerLogEnabled)
                {
                    UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Multi Inventory. Pre Count: " + tempInventoryDisplayScript.activeAllItemList[thisSlotItem.itemType].Count);
                }

                uiManagerScript.gameDataScript.RemoveItemFromInventory(tempInventoryDisplayScript.thisInventoryType, thisSlotItem.inventoryItemType, thisSlotItem);

                if (GameOptionsScript.playerLogEnabled)
                {
                    UnityEngine.Debug.Log("ItemSlot.HandleArmourDraggedIntoSlot. Multi Inventory. Post Count: " + tempInventoryDisplayScript.activeAllItemList[thisSlotItem.itemType].Count);
                }
            }

            //Equip armour and remove it from the armour list
            tempCharacterContainer.equippedArmor = thisSlotItem;
            // Called after equippedArmor is assigned, so the protection update acts on the newly
            // equipped item.
            tempCharacterContainer.equippedArmor.UpdateArmourCurrentProtection();

            uiManagerScript.CalculatePassedCharacterCarryWeight(tempCharacterContainer);

            uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();
            Destroy(DragHandler.itemBeingDragged);
        }
        else
        {
            if (tempNewArmour.itemID != (int) Armour.NO_ARMOUR)
            {
                UnityEngine.Debug.Log ("ItemSlot.HandleArmourDraggedIntoSlot. Old armour item is not NO ARMOUR. ");

                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charArmorList.Add(tempNewArmour);
                // Swapping out real armour costs inventory AP, while replacing NO_ARMOUR is free.
                uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
            }
                
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedArmor = thisSlotItem;
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedArmor.UpdateArmourCurrentProtection();
            // The armour is equipped before it is removed from the inventory bucket chosen by its
            // inventoryItemType.
            uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[thisSlotItem.inventoryItemType].Remove(thisSlotItem);

            Destroy(DragHandler.itemBeingDragged);

            uiManagerScript.CalculatePassedCharacterCarryWeight(uiManagerScript.battleControlScript.currentCharacterScript.charContainer);
        }
    }

    /// <summary>
    /// Charges inventory-management AP in any scene other than HomeScene. In HomeScene inventory
    /// moves cost nothing.
    /// </summary>
    public void ApplyInventoryAPCostIfNecessary()
    {
        if(uiManagerScript.sceneName != "HomeScene")
        {
            uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
        }
    }

    /// <summary>
    /// Removes this slot's item from the equipped list of the current scene's character:
    /// charSelectedItemsList for equipped slots, equippedUtilityItems for utility slots. Armour
    /// slots and unflagged slots change nothing. It is not called in the code shown here.
    /// </summary>
    public void RemoveItemFromInventoryList()
    {
        if (isEquippedItemSlot)
        {
            if (uiManagerScript.sceneName == "HomeScene")
            {
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList.Remove(thisSlotItem);
            }
            else
            {
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Remove(thisSlotItem);
            }
        }
        else if (isUtilitySlot)
        {
            if (uiManagerScript.sceneName == "HomeScene")
            {
                uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].equippedUtilityItems.Remove(thisSlotItem);
            }
            else
            {
                uiManagerScript.battleControlScript.currentCharacterScript.charContainer.equippedUtilityItems.Remove(thisSlotItem);
            }
        }
    }

    /// <summary>
    /// Rebuilds this slot's icon from thisSlotItem, so thisSlotItem must be set. Unity's Destroy
    /// takes effect at the end of the frame, so the old icon still counts as child 0 until then,
    /// and the new icon is parented after it.
    /// </summary>
    public void CreateDisplayObject(bool isUtilitySlotIn, bool isUsableUtilitySlotIn = true)
    {
        if (item != null)
        {
            Destroy(item);
        }

        GameObject itemObject = Instantiate(itemPrefab) as GameObject;

        ItemDisplayObjectScript itemDisplayObjectScript = itemObject.GetComponent<ItemDisplayObjectScript>();
        itemDisplayObjectScript.thisItem = thisSlotItem;
        itemDisplayObjectScript.thisItemSlot = this;
        itemDisplayObjectScript.thisInventoryDisplayScript = null;

        itemDisplayObjectScript.CheckIfShowHotloadedIcon();

        // Item id 0 gets an icon that cannot be dragged, matching the rule elsewhere that id 0
        // never leaves the equipped list.
        if (thisSlotItem.itemID == 0)
        {
            itemDisplayObjectScript.isItemDraggable = false;
            UnityEngine.Debug.Log("ItemSlot.CreateDisplayObject. Display object is fists, setting to not draggable");
        }

        // The sprite is looked up as Resources/ItemImages/<item name>. Resources.Load returns null
        // if no sprite has that name.
        itemDisplayObjectScript.itemImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("ItemImages/" + itemDisplayObjectScript.thisItem.name);

        itemDisplayObjectScript.uiManagerScript = uiManagerScript;
        itemDisplayObjectScript.SetupComponentsForInventory(0);

        itemObject.name = itemDisplayObjectScript.thisItem.name;
        // Passing false keeps the prefab's local layout values instead of its world position, so
        // the icon fits the slot.
        itemObject.transform.SetParent(this.gameObject.transform, false);

        if (isUtilitySlotIn)
        {
            // An unusable utility slot shows the damage overlay without its text, hides the
            // condition bar and frame, and blocks dragging. The NO_UTILITY_ITEM placeholder only
            // hides the bar and frame and blocks dragging.
            if (!isUsableUtilitySlotIn)
            {
                UnityEngine.Debug.Log ("ItemSlot.CreateDisplayObject. Method called. Activating damage overlay");
                itemDisplayObjectScript.damageOverlayImage.gameObject.SetActive(true);
                itemDisplayObjectScript.damageOverlayText.gameObject.SetActive(false);
                itemDisplayObjectScript.isItemDraggable = false;

                itemDisplayObjectScript.itemConditionBar.gameObject.SetActive(false);
                itemDisplayObjectScript.itemConditionFrame.gameObject.SetActive(false);
            }
            else if (thisSlotItem.itemID == (int) UtilityItems.NO_UTILITY_ITEM)
            {
                itemDisplayObjectScript.isItemDraggable = false;

                itemDisplayObjectScript.itemConditionBar.gameObject.SetActive(false);
                itemDisplayObjectScript.itemConditionFrame.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows entry 0 of the home ally's charSelectedItemsList as a non-draggable icon, whatever the
    /// scene. The list must not be empty, or the indexer throws. Unlike CreateDisplayObject, it
    /// leaves any existing child icon in place.
    /// </summary>
    public void GenerateDefaultItem()
    {
        thisSlotItem = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charSelectedItemsList[0];

        GameObject itemObject = Instantiate(itemPrefab) as GameObject;

        ItemDisplayObjectScript itemDisplayObjectScript = itemObject.GetComponent<ItemDisplayObjectScript>();
        itemDisplayObjectScript.thisItem = thisSlotItem;
        itemDisplayObjectScript.thisItemSlot = this;
        itemDisplayObjectScript.thisInventoryDisplayScript = null;
        itemDisplayObjectScript.isItemDraggable = false;

        itemDisplayObjectScript.itemImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("ItemImages/" + itemDisplayObjectScript.thisItem.name);

        itemDisplayObjectScript.uiManagerScript = uiManagerScript;
        itemDisplayObjectScript.SetupComponentsForInventory(0);

        itemObject.name = itemDisplayObjectScript.thisItem.name;
        itemObject.transform.SetParent(this.gameObject.transform, false);
    }

    /// <summary>
    /// Resets the slot to empty. Callers in OnDrop run this after the swap or replace helpers and
    /// before assigning the new item.
    /// </summary>
    public void ClearSlotContents()
    {
        thisSlotItem = null;
        Destroy(item);
    }

    /// <summary>
    /// Chooses which inventories to purge of zero-count items. Outside HomeScene, and for the
    /// BACKPACK (-1) and ALLY_INVENTORY (-2) panels, both calls pass personalInventory. For the
    /// STORAGE_INVENTORY panel (1) both the personal and home inventories are purged. Any other
    /// activePanelNo purges nothing.
    /// </summary>
    public void ClearInventoryZeroCountItems()
    {
        if (uiManagerScript.sceneName != "HomeScene")
        {
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
        }
        else if (uiManagerScript.activePanelNo == (int)SideMenu.BACKPACK)
        {
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
        }
        else if (uiManagerScript.activePanelNo == (int)SideMenu.ALLY_INVENTORY)
        {
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
        }
        else if (uiManagerScript.activePanelNo == (int) SideMenu.STORAGE_INVENTORY)
        {
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.personalInventory);
            uiManagerScript.gameDataScript.ClearZeroCountItems((int)Enums.inventoryMainTypeEnum.homeInventory);
        }
    }

    /// <summary>
    /// Reloads the firearm in this slot from a dragged ammo stack. In scenes other than HomeScene
    /// the reload is refused when reloadAP exceeds current AP or when the ammo was dragged from the
    /// loot inventory, and then nothing below runs and the dragged icon is not destroyed here. The
    /// ammo's basic type is ammoType % 10, and a value of 10 or more marks the hotloaded variant.
    /// </summary>
    public void HandleAmmoDraggedIntoSlot(Item tempDraggedItemIn)
    {
        bool activeTransactionIn = true;

        if(uiManagerScript.sceneName != "HomeScene")
        {
            // The character is taken from characterScriptList at selectedCharacterListPosition,
            // not from currentCharacterScript as in the other battle paths.
            CharacterContainer tempCharacterContainer = uiManagerScript.battleControlScript.characterScriptList[uiManagerScript.battleControlScript.selectedCharacterListPosition].charContainer;

            // Equal AP is enough. With reloadAP 4, 3 AP is refused and 4 AP is allowed.
            if (thisSlotItem.reloadAP > tempCharacterContainer.actionPointsCurrent)
            {
                activeTransactionIn = false;
                uiManagerScript.notificationManager.InstantiateNotification ("Not enough AP to reload", tempCharacterContainer.smallPortait);
            }

            if (DragHandler.startParent != null)
            {
                InventoryDisplayScript tempInventoryDisplayScript = DragHandler.startParent.gameObject.GetComponent<InventoryDisplayScript>();

                if (tempInventoryDisplayScript != null && tempInventoryDisplayScript.thisInventoryType == (int)Enums.inventoryMainTypeEnum.lootInventory)
                {
                    activeTransactionIn = false;
                    uiManagerScript.notificationManager.InstantiateNotification ("Move ammo to personal inventory first!", tempCharacterContainer.smallPortait);
                }
            }

        }

        if (activeTransactionIn)
        {
            // In this block the drag's start parent is dereferenced unchecked. Its display
            // decides, through isSingleInventory, whether leftover ammo is handed back with
            // AddItemObject.
            InventoryDisplayScript tempInventoryDisplayScript = DragHandler.startParent.gameObject.GetComponent<InventoryDisplayScript>();

            UnityEngine.Debug.Log("ItemSlot.OnDrop. Slot item is a firearm");

            bool processSuccessful = false;

            //Get current ammo type
            int tempCurrentAmmoType = thisSlotItem.ammoType;
            UnityEngine.Debug.Log("ItemSlot.OnDrop. Current ammo type is: " + tempCurrentAmmoType);

            if (thisSlotItem.isHotLoaded)
            {
                UnityEngine.Debug.Log("ItemSlot.OnDrop. This weapon is hotloaded.");
                // A hotloaded weapon's type is shifted into the 10+ range so it matches the
                // hotloaded ammo variants. Example: ammoType 3 with isHotLoaded gives 13.
                tempCurrentAmmoType = tempCurrentAmmoType + 10;
            }

            //Get type ammo type
            int tempDraggedAmmoType = tempDraggedItemIn.ammoType;

            //Get the number of bullets needed to fill the weapon
            int tempNumberOfBulletsNeeded = thisSlotItem.GetNumberOfBulletsNeededToFillWeapon();

            //Get number of bullets dragged into the weapon
            int tempNumberOfBulletsDragged = tempDraggedItemIn.numberOfItems;

            int tempNumberOfBulletsInClip = thisSlotItem.GetNumberOfBulletsInClip();

            UnityEngine.Debug.Log("ItemSlot.OnDrop. Number of bullets currently loaded in weapon is: " + tempNumberOfBulletsInClip);

            processSuccessful = true;

            UnityEngine.Debug.Log("ItemSlot.OnDrop. Current ammo type: " + tempCurrentAmmoType + " dragged ammo type: " + tempDraggedAmmoType);

            // Compares basic types only. Example: current 13 and dragged 3 give 13 % 10 == 3 % 10,
            // which is the same basic type but a different variant, so the swap path below is
            // taken.
            if (tempCurrentAmmoType % 10 == tempDraggedAmmoType % 10)
            {
                UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is of correct basic type.");

                if (tempDraggedAmmoType == tempCurrentAmmoType)
                {
                    UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is same variant");

                    // With a full clip nothing is loaded. processSuccessful becomes false, so no
                    // AP is charged, and the stack is handed back to a single inventory display.
                    if (tempNumberOfBulletsNeeded > 0)
                    {
                        // Example: capacity 30, 20 bullets needed and a stack of 50 set the clip
                        // to 30 and leave 30 in the stack. With a stack of 12 instead, the clip
                        // grows by 12 and the stack drops to 0.
                        if (tempNumberOfBulletsDragged >= tempNumberOfBulletsNeeded)
                        {
                            thisSlotItem.currentClip = thisSlotItem.clipCapacity;
                            tempDraggedItemIn.numberOfItems -= tempNumberOfBulletsNeeded;

                            if (tempInventoryDisplayScript.isSingleInventory && tempDraggedItemIn.numberOfItems > 0)
                            {
                                tempInventoryDisplayScript.AddItemObject (tempDraggedItemIn);
                            }

                            UnityEngine.Debug.Log ("ItemSlot.OnDrop. Enough bullets for full reload. Loading " + tempNumberOfBulletsNeeded + 
                                " bullets. Number of bullets left in stack: " + tempDraggedItemIn.numberOfItems);
                        }
                        else
                        {
                            thisSlotItem.currentClip = thisSlotItem.currentClip + tempDraggedItemIn.numberOfItems;
                            tempDraggedItemIn.numberOfItems -= tempNumberOfBulletsDragged;
                            UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is of same variant as currently loaded. NOT enough bullets for full reload. Loading " + tempNumberOfBulletsNeeded + " bullets. Number of bullets left in stack: "
                            + tempDraggedItemIn.numberOfItems);
                        }

                        uiManagerScript.uiInputAudioScript.PlayReloadSoundEffect();
                    }
                    else
                    {
                        processSuccessful = false;
                        uiManagerScript.uiInputAudioScript.PlayUINegative();

                        if (tempInventoryDisplayScript.isSingleInventory && tempDraggedItemIn.numberOfItems > 0)
                        {
                            tempInventoryDisplayScript.AddItemObject (tempDraggedItemIn);
                        }
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is different variant");

                    //Record if ammo should hotload or not
                    if (tempDraggedAmmoType < 10)
                    {
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is not hotload");
                        thisSlotItem.isHotLoaded = false;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is hotloaded");
                        thisSlotItem.isHotLoaded = true;
                    }
                        
                    // Example: capacity 30 and a stack of 45 give a full clip and 15 left. A stack
                    // of 10 gives a clip of 10 and 0 left. An empty stack loads nothing and marks
                    // the process unsuccessful.
                    if (tempNumberOfBulletsDragged >= thisSlotItem.clipCapacity)
                    {
                        thisSlotItem.currentClip = thisSlotItem.clipCapacity;
                        tempDraggedItemIn.numberOfItems -= thisSlotItem.clipCapacity;
                        if (tempInventoryDisplayScript.isSingleInventory && tempDraggedItemIn.numberOfItems > 0)
                        {
                            tempInventoryDisplayScript.AddItemObject (tempDraggedItemIn);
                        }

                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Differnt ammo variant. Enough bullets for full reload. Loading " + thisSlotItem.clipCapacity + " bullets. Number of bullets left in stack: "
                        + tempDraggedItemIn.numberOfItems);
                    }
                    else if (tempNumberOfBulletsDragged == 0)
                    {
                        processSuccessful = false;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is of different variant as currently loaded. NOT enough bullets for full reload. Loading " + tempNumberOfBulletsNeeded + " bullets.");
                        thisSlotItem.currentClip = tempDraggedItemIn.numberOfItems;
                        tempDraggedItemIn.numberOfItems = 0;
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. Number of bullets left in stack: " + tempDraggedItemIn.numberOfItems);
                    }

                    //Get index of ammo to return to inventory
                    ItemDisplayObjectScript tempItemDisplayObjectScript = DragHandler.itemBeingDragged.gameObject.GetComponent<ItemDisplayObjectScript>();

                    // The bullets that were in the clip go back as a new stack whose item id comes
                    // from the old ammo type, including the +10 hotload shift, with a count of
                    // tempNumberOfBulletsInClip.
                    int ammoItemIDToReturn = uiManagerScript.gameDataScript.itemDataBase.GetItemIDFromAmmoType(tempCurrentAmmoType);

                    if (uiManagerScript.sceneName == "HomeScene")
                    {
                        Item tempReturnAmmoItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(ammoItemIDToReturn);
                        tempReturnAmmoItem.numberOfItems = tempNumberOfBulletsInClip;

                        UnityEngine.Debug.Log("ItemSlot.OnDrop. In Homescene. Creating new object of id: " + tempReturnAmmoItem.itemID + " with " + tempReturnAmmoItem.numberOfItems + " bullets in stack");

                        // In HomeScene the returned stack goes to the inventory recorded on the
                        // dragged icon; in battle it always goes to the personal inventory.
                        uiManagerScript.gameDataScript.AddItemToCorrectInventory(tempReturnAmmoItem, tempItemDisplayObjectScript.currentInventoryLocationNumber);
                    }
                    else
                    {
                        Item tempReturnAmmoItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(ammoItemIDToReturn);
                        tempReturnAmmoItem.numberOfItems = tempNumberOfBulletsInClip;

                        UnityEngine.Debug.Log("ItemSlot.OnDrop. NOT in Homescene. Creating new object of id: " + tempReturnAmmoItem.itemID + " with " + tempReturnAmmoItem.numberOfItems + " bullets in stack");

                        uiManagerScript.gameDataScript.AddItemToCorrectInventory(tempReturnAmmoItem, (int) Enums.inventoryMainTypeEnum.personalInventory);
                    }
                }

                //Delete ammo item clip is fully loaded with whats left of the ammo pile or destroy it from inventory
                if(tempDraggedItemIn.numberOfItems <= 0)
                {
                    // The dragged icon is destroyed whether or not bullets remain. Any remainder
                    // lives on in the ammo Item's reduced count, or through AddItemObject for a
                    // single inventory display.
                    if(uiManagerScript.sceneName == "HomeScene")
                    {
                        UnityEngine.Debug.Log("ItemSlot.OnDrop. No items left in stack. Attempting to destroy in homescene");
                        Destroy(DragHandler.itemBeingDragged.gameObject);
                    }
                    else
                    {
                        Destroy(DragHandler.itemBeingDragged.gameObject);
                    }
                }

                else
                {
                    //Release ammo item back to inventory
                    Destroy(DragHandler.itemBeingDragged.gameObject);
                }

                // Reload AP is charged only outside HomeScene, only in combat, and only when
                // bullets were actually loaded.
                if (uiManagerScript.sceneName != "HomeScene" && processSuccessful && uiManagerScript.battleControlScript.isInCombat)
                {
                    UnityEngine.Debug.Log("ItemSlot.OnDrop. Reducing character Ap for reload");
                    uiManagerScript.battleControlScript.characterScriptList[uiManagerScript.battleControlScript.selectedCharacterListPosition].ReduceAP(thisSlotItem.reloadAP);
                    uiManagerScript.UpdateCombatSceneCharacterCharacterAP();
                }

                // Rebuilds this slot's icon so it reflects the new clip and hotload state.
                CreateDisplayObject(false, true);
            }
            else
            {
                // Ammo of a different basic type is refused: its dragged icon is destroyed and the
                // weapon is unchanged.
                Destroy(DragHandler.itemBeingDragged.gameObject);
                UnityEngine.Debug.Log("ItemSlot.OnDrop. Dragged ammo is of wrong basic type");
            }
        }

    }
}
