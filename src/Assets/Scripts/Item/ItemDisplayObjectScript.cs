/*
 * Drives one item tile in an inventory, shop or crafting view. The setup methods choose which
 * repair, reload, unload and upgrade controls, condition bar and quantity label to show, based on
 * the item's type and on the scene and active panel read from the UI manager. Drops on the tile go
 * to its inventory display's drop handler, or to its item slot when it has no display. Clicks move
 * quantities between paired inventory displays, with source and destination chosen from the scene,
 * the inventory type and the shop flags, and the source entry is removed once its stack is
 * emptied. Unloading turns the clip into a new ammo stack, and in combat both moving and unloading
 * spend the character's action points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class ItemDisplayObjectScript : MonoBehaviour, IDropHandler {

    /// <summary>
    /// Supplies the scene name, the active panel number and every shared manager this tile calls
    /// into, so it must be assigned before any setup or click method runs.
    /// </summary>
    public UIManagerScript uiManagerScript;

    /// <summary>
    /// Receives drops only when the tile has no owning inventory display.
    /// </summary>
    public ItemSlot thisItemSlot;
    /// <summary>
    /// When set, this owning display takes drops and clicks, and its inventory type and shop flags
    /// decide where a clicked item goes; clicks do nothing while it is null.
    /// </summary>
    public InventoryDisplayScript thisInventoryDisplayScript;

    /// <summary>
    /// The setup, click and unload methods read and change this item directly, so its counts and
    /// clip are updated in place.
    /// </summary>
    public Item thisItem;
    public Image itemImage;
    public Image damageOverlayImage;
    public Text damageOverlayText;
    public Text quantityText;
    public Button repairButton;
    public Button reloadButton;
    public GameObject unloadButton;

    public GameObject upgradeButton;
    public GameObject upgradeImageGameobject;
    public Image upgradeImage;

    public Image itemConditionFrame;
    public Image itemConditionBar;
    public Image hotloadedIcon;
    public Image itemLevelIcon;
    /// <summary>
    /// Indexed by ReturnUpgradeCount, so it needs a sprite for every count from zero up to the
    /// highest count that can be returned.
    /// </summary>
    public List<Sprite> upgradeLevelImages = new List<Sprite>();
    /// <summary>
    /// Indexed by ReturnNumberOfArmourUpgrades, so it needs a sprite for every possible armour
    /// upgrade count starting at zero.
    /// </summary>
    public List<Sprite> armourUpgradeLevelImages = new List<Sprite>();

    public bool isBuyingItem;
    public bool isItemDraggable = true;

    //This is just a current inventory location. Characters have a number of different storage locations, this deliniates between the main haul area (0) and backpack (inventoryLocation,1)
    public int currentInventoryLocationNumber;

    /// <summary>
    /// Unity calls this when a dragged object is released over the tile. The drop goes to the
    /// owning display's handler first, and to the item slot only when there is no display; with
    /// neither set, the drop is ignored.
    /// </summary>
    public void OnDrop(PointerEventData eventData) {
        Debug.Log("ItemDisplayObjectScript.OnDrop. Method called. THis item is: " + thisItem.name + "/" + quantityText);

        if (thisInventoryDisplayScript != null) {
            thisInventoryDisplayScript.thisDropHandler.OnDrop(eventData);

        } else {
            if (thisItemSlot != null) {
                thisItemSlot.OnDrop(eventData);
            }
        }
    }

    /// <summary>
    /// Configures the controls for an inventory view. In the home scene, firearms only ever have
    /// unload and reload switched on here, never off, so those buttons keep any earlier state.
    /// Outside it, repair and upgrade are hidden and unload follows the clip. The location number
    /// is stored last.
    /// </summary>
    public void SetupComponentsForInventory(int inventoryLocationNumberIn) {

        if (uiManagerScript.sceneName == "HomeScene") {

            // EnableRepairButton repeats these condition checks and further limits the button to
            // weapons and explosives.
            if ((uiManagerScript.activePanelNo == 1) && !thisItem.isStackable && thisItem.itemCondition < thisItem.itemMaxCondition) {
                EnableRepairButton();
            } else {
                DisableRepairButton();
            }

            SetUpgradeLevelImage();

            if (thisItem.itemType == (int)Enums.itemTypeEnum.Firearm) {

                // Example: a firearm with 0 of 12 rounds gets reload but not unload; with 12 of 12
                // it gets unload but not reload.
                if (thisItem.currentClip > 0) {
                    unloadButton.SetActive(true);
                }
                if (thisItem.currentClip < thisItem.clipCapacity) {
                    reloadButton.gameObject.SetActive(true);
                }

            } else {
                unloadButton.SetActive(false);
            }

        } else {
            // Outside the home scene, reload is not switched on here, whatever the clip holds.
            DisableRepairButton();
            upgradeButton.SetActive(false);

            if (thisItem.itemType == (int)Enums.itemTypeEnum.Firearm) {

                if (thisItem.currentClip > 0) {
                    unloadButton.SetActive(true);
                } else {
                    unloadButton.SetActive(false);
                }
            } else {
                unloadButton.SetActive(false);
            }

        }


        // The condition bar and quantity label are set for every inventory tile after the
        // branch-specific buttons.
        EnableItemConditionImage();
        EnableQuantityText();
        SetItemQuantityText();

        // In the home scene, UnloadWeapon adds the unloaded ammo to the inventory with this
        // number.
        currentInventoryLocationNumber = inventoryLocationNumberIn;

    }

    /// <summary>
    /// Repair, upgrade and unload are hidden first. SetUpgradeLevelImage runs afterwards, so it can
    /// show upgrade controls again depending on the active panel. The clip-based unload and reload
    /// then follow.
    /// </summary>
    public void SetupComponentsForShop(bool isBuyingItemIn, int inventoryLocationNumberIn) {

        isBuyingItem = isBuyingItemIn;

        EnableItemConditionImage();
        EnableQuantityText();
        SetItemQuantityText();
        DisableRepairButton();
        upgradeButton.SetActive(false);
        unloadButton.SetActive(false);
        currentInventoryLocationNumber = inventoryLocationNumberIn;

        SetUpgradeLevelImage();

        // Reload and unload are offered only while the shop panel is active.
        if (thisItem.itemType == (int)Enums.itemTypeEnum.Firearm && uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.SHOP) {

            if (thisItem.currentClip > 0) {
                unloadButton.SetActive(true);
            }
            if (thisItem.currentClip < thisItem.clipCapacity) {
                reloadButton.gameObject.SetActive(true);
            }

        }

    }

    /// <summary>
    /// Acts only on the inventory-and-stats, shop and crafting panels, and leaves the upgrade
    /// controls untouched on any other panel. Non-explosive weapons get the upgrade button on
    /// inventory-and-stats, or on crafting when upgradedItemID is not -1. Their level icon shows on
    /// inventory-and-stats and shop. Armour other than item 4 gets the button off the shop panel
    /// plus its icon. All other items hide the icon.
    /// </summary>
    public void SetUpgradeLevelImage() {

        if (uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.INVENTORY_AND_STATS || uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.SHOP || uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.CRAFTING) {

            if (thisItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Weapon) {

                // Explosive weapons get no upgrade controls, and their icon state is left
                // unchanged.
                if (thisItem.itemType != (int)Enums.itemTypeEnum.Explosive) {
                    if (uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.INVENTORY_AND_STATS) {
                        upgradeButton.SetActive(true);
                    } else {
                        if (uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.CRAFTING) {

                            // An upgradedItemID of -1 keeps the button hidden on the crafting
                            // panel.
                            if (thisItem.upgradedItemID != -1) {
                                upgradeButton.SetActive(true);
                            }

                        }
                    }

                    if (uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.INVENTORY_AND_STATS || uiManagerScript.activePanelNo == (int)UIManagerScript.AllPanelTypes.SHOP) {
                        upgradeImageGameobject.SetActive(true);
                    }

                    // The sprite is set even on crafting, where the icon object is not switched on
                    // here. Example: an upgrade count of 2 picks upgradeLevelImages[2].
                    upgradeImage.sprite = upgradeLevelImages[thisItem.ReturnUpgradeCount()];
                }
            } else {
                if (thisItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Armor) {
                    if (thisItem.itemID != 4) {//If not a personal suite
                        if (uiManagerScript.activePanelNo != (int)UIManagerScript.AllPanelTypes.SHOP) {
                            upgradeButton.SetActive(true);
                        }
                        upgradeImageGameobject.SetActive(true);
                        upgradeImage.sprite = armourUpgradeLevelImages[thisItem.ReturnNumberOfArmourUpgrades()];
                    } else {
                        upgradeImageGameobject.SetActive(false);
                    }
                } else {
                    upgradeImageGameobject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// This method can only show the button, never hide it. It needs a non-stackable item below max
    /// condition that is a weapon or an explosive, so callers that need the button hidden use
    /// DisableRepairButton.
    /// </summary>
    public void EnableRepairButton() {
        if (thisItem.isStackable == false) {
            if (thisItem.itemCondition < thisItem.itemMaxCondition) {
                if (thisItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Weapon || thisItem.itemType == (int)Enums.itemTypeEnum.Explosive) { //This is only activated if the item is a weapon type. Armour is not "repaired"
                    repairButton.gameObject.SetActive(true);
                }
            }
        }
    }

    public void DisableRepairButton() {
        repairButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the item and upgrade tooltips, plays a positive sound and registers this tile as the
    /// currently upgraded display object before handing the item over. Armour goes through the UI
    /// manager into an armour stat-upgrade session. Every other item goes to the craft-and-repair
    /// manager as a weapon stat upgrade, and currentlyStatUpgradingWeapon records which kind of
    /// session it is.
    /// </summary>
    public void PassItemForUpgrade() {

        // Assumes an ItemDynamicTooltipScript on the same GameObject.
        ItemDynamicTooltipScript itemDynamicTooltipScript = gameObject.GetComponent<ItemDynamicTooltipScript>();
        itemDynamicTooltipScript.HandleMouseOffTooltip((int)TooltipManagerScript.TooltipType.ITEM);
        itemDynamicTooltipScript.HandleMouseOffTooltip((int)TooltipManagerScript.TooltipType.ITEM_UPGRADE);

        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        uiManagerScript.craftAndRepairManager.SetCurrentlyUpgradedItemDisplayObjectScript(this);

        if (thisItem.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Armor) {
            uiManagerScript.PassArmourForUpgrade(thisItem);
            uiManagerScript.craftAndRepairManager.SetCraftingUpgradeSessionType((int)Enums.sessionCraftingType.ArmourStatUpgrade);
            uiManagerScript.craftAndRepairManager.currentlyStatUpgradingWeapon = false;
        } else {
            uiManagerScript.craftAndRepairManager.PassWeaponForUpgrade(thisItem);
            uiManagerScript.craftAndRepairManager.SetCraftingUpgradeSessionType((int)Enums.sessionCraftingType.WeaponStatUpgrade);
            uiManagerScript.craftAndRepairManager.currentlyStatUpgradingWeapon = true;
        }
    }

    /// <summary>
    /// Hides the repair button before asking the craft-and-repair manager to repair the item. It
    /// then hides the overlay by passing false for both the broken and jammed flags, and closes
    /// both tooltips.
    /// </summary>
    public void PassItemForRepair() {
        Debug.Log("ItemDisplayObjectScript.PassItemForRepair. Repair button press detected");
        DisableRepairButton();
        uiManagerScript.craftAndRepairManager.RepairItem(thisItem);
        SetItemBrokenImageOverlayEnableState(false, false);

        ItemDynamicTooltipScript itemDynamicTooltipScript = gameObject.GetComponent<ItemDynamicTooltipScript>();
        itemDynamicTooltipScript.HandleMouseOffTooltip((int)TooltipManagerScript.TooltipType.ITEM);
        itemDynamicTooltipScript.HandleMouseOffTooltip((int)TooltipManagerScript.TooltipType.ITEM_UPGRADE);
    }

    /// <summary>
    /// Turns the loaded rounds into a new ammo stack of currentClip items. In the home scene the
    /// stack goes to the inventory recorded at setup. Elsewhere, ground items are refused, and any
    /// other unload costs the selected character one action point and adds the stack to inventory
    /// 1. With no AP left, a negative sound plays and nothing changes.
    /// </summary>
    public void UnloadWeapon() {

        int currentClip = thisItem.currentClip;

        int ammoType = thisItem.ammoType;

        // The ammo item ID is looked up in the item database by the weapon's ammo type.
        int ammoId = uiManagerScript.gameDataScript.itemDataBase.GetItemIDFromAmmoType(ammoType);
        // Example: an ammo ID of 20 becomes 30 when the weapon is hot-loaded.
        if (thisItem.isHotLoaded) {
            ammoId = ammoId + 10;
        }

        // This is set only when a stack was actually added. Emptying the clip and refreshing the
        // UI happen only in that case, so a refused unload leaves the weapon loaded.
        bool addedItem = false;

        if (uiManagerScript.sceneName == "HomeScene") {

            Item newItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(ammoId);
            newItem.numberOfItems = currentClip;
            Debug.Log("ItemDisplayObjectScript.UnloadWeapon. In Homescene. Creating new object of id: " + newItem.itemID + " with " + newItem.numberOfItems + " bullets in stack");

            uiManagerScript.gameDataScript.AddItemToCorrectInventory(newItem, currentInventoryLocationNumber);

            addedItem = true;

        } else {

            // A refused ground item only shows a notification and spends no AP.
            if (currentInventoryLocationNumber == 6) { //Items on ground
                uiManagerScript.notificationManager.InstantiateCombatNotification("You can't unload a dropped item");
            } else {//In combat scene
                // The AP check and the spend both use the selected character in the battle
                // controller's list.
                if (uiManagerScript.battleControlScript.characterScriptList[uiManagerScript.battleControlScript.selectedCharacterListPosition].charContainer.actionPointsCurrent > 0) {
                    //Subtract to AP 
                    uiManagerScript.battleControlScript.characterScriptList[uiManagerScript.battleControlScript.selectedCharacterListPosition].charContainer.actionPointsCurrent--;
                    uiManagerScript.UpdateCombatSceneCharacterCharacterAP();


                    Item newItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(ammoId);
                    newItem.numberOfItems = currentClip;
                    Debug.Log("ItemDisplayObjectScript.UnloadWeapon. NOT in Homescene. Creating new object of id: " + ammoId + " with " + newItem.numberOfItems + " bullets in stack");

                    // Combat unloads go to inventory 1 rather than the tile's recorded location.
                    uiManagerScript.gameDataScript.AddItemToCorrectInventory(newItem, 1);

                    addedItem = true;
                } else {
                    //No AP AVAILABLE
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                }
            }
        }

        // Clearing the clip, hiding the unload button and hot-loaded icon, and refreshing the
        // inventory all wait for a successful add.
        if (addedItem == true) {
            thisItem.currentClip = 0;
            unloadButton.SetActive(false);
            uiManagerScript.tooltipManagerScript.DisableDynamicTooltips((int)TooltipManagerScript.TooltipType.ITEM);
            uiManagerScript.RefreshInventory(true);
            hotloadedIcon.gameObject.SetActive(false);
        }
    }

    public void ReloadWeapon() {
        // The reload is done entirely by the game data, using the UI manager's current character
        // container.
        uiManagerScript.gameDataScript.AttemptWeaponReload(thisItem, uiManagerScript.thisCharacterContainer, true);
    }

    /// <summary>
    /// Explosives show the icon when they are craft-only and firearms when they are hot-loaded; the
    /// icon is only hidden for other item types.
    /// </summary>
    public void CheckIfShowHotloadedIcon() {
        if (thisItem.itemType == (int)Enums.itemTypeEnum.Explosive) {
            if (thisItem.isCraftOnly) {
                hotloadedIcon.gameObject.SetActive(true);
            }
        } else if (thisItem.itemType == (int)Enums.itemTypeEnum.Firearm) {
            if (thisItem.isHotLoaded) {
                hotloadedIcon.gameObject.SetActive(true);
            }
        } else {
            hotloadedIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the condition frame and bar only for non-stackable items that are not ammo and not
    /// item 0 or 4, and then fills the bar; all other items hide both parts.
    /// </summary>
    public void EnableItemConditionImage() {
        if (thisItem.isStackable == false) {
            if (thisItem.itemID == 0 || thisItem.itemID == 4) { //Doesn't have a condition (unarmed OR a suit of personal items)
                itemConditionFrame.gameObject.SetActive(false);
                itemConditionBar.gameObject.SetActive(false);
            } else {
                if (thisItem.itemType == (int)Enums.itemTypeEnum.Ammo) { //Ammo doesn't have a condition
                    itemConditionFrame.gameObject.SetActive(false);
                    itemConditionBar.gameObject.SetActive(false);
                } else {
                    itemConditionFrame.gameObject.SetActive(true);
                    itemConditionBar.gameObject.SetActive(true);

                    UpdateItemConditionImage();
                }
            }
        } else {//Stackables don't have a condition
            itemConditionFrame.gameObject.SetActive(false);
            itemConditionBar.gameObject.SetActive(false);
        }
    }

    public void UpdateItemConditionImage() {
        // Image.fillAmount is clamped to the 0 to 1 range.
        itemConditionBar.fillAmount = thisItem.ReturnItemConditionPercent();
        // The overlay is synced with the item's broken and jammed flags every time the bar is
        // refreshed.
        SetItemBrokenImageOverlayEnableState(thisItem.isBroken, thisItem.isJammed);
    }

    /// <summary>
    /// Jammed takes precedence. When isJammedIn is true, the overlay shows "Jammed" even if
    /// requiredStateIn is false; otherwise visibility follows requiredStateIn and the label reads
    /// "Broken". Example: (false, true) shows "Jammed", while (false, false) hides the overlay.
    /// </summary>
    public void SetItemBrokenImageOverlayEnableState(bool requiredStateIn, bool isJammedIn) {
        damageOverlayImage.gameObject.SetActive(requiredStateIn);
        if (isJammedIn == false) {
            damageOverlayText.text = "Broken";
        } else {
            damageOverlayText.text = "Jammed";
            damageOverlayImage.gameObject.SetActive(true);
        }
    }

    public void EnableQuantityText() {
        quantityText.gameObject.SetActive(true);
    }

    /// <summary>
    /// A stackable item with a positive count shows, for example, "x12". A non-stackable firearm
    /// shows clip over capacity, such as "5/12". Any other item hides the label. A stackable with
    /// zero items matches no branch, so its label keeps its previous text and visibility.
    /// </summary>
    public void SetItemQuantityText() {
        if (thisItem.isStackable == true && thisItem.numberOfItems > 0) {
            quantityText.text = "x" + thisItem.numberOfItems;
        } else if (!(thisItem.isStackable == true && thisItem.numberOfItems == 0)) {
            //Check if weapon, set to normal text and show ammo
            if (thisItem.isStackable == false && thisItem.itemType == (int)Enums.itemTypeEnum.Firearm) {
                quantityText.text = thisItem.currentClip + "/" + thisItem.clipCapacity;
            } else {
                quantityText.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Works out how many items one click moves, then routes to the shop or inventory handler. A
    /// plain click moves 1, Shift moves 5 of a stackable, and Ctrl moves the whole stack. A request
    /// larger than the stack is cut to the stack size, and removeIndividualItem is set when the
    /// whole stack leaves. Example: Shift on a stack of 3 asks for 5, is cut to 3 and removes the
    /// source entry.
    /// </summary>
    public void HandleClickOnDisplayObject() {

        if (thisInventoryDisplayScript != null) {

            //Disable any item tooltips being visible
            uiManagerScript.tooltipManagerScript.DisableDynamicTooltips((int)TooltipManagerScript.TooltipType.ITEM_UPGRADE);

            int numberOfItemsToMove = 1;
            bool removeIndividualItem = false;

            //Check if shift or ctrl are held down
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                Debug.Log("ItemDisplayObjectScript.HandleClickOnDisplayObject. Holding down shift, increasing quantity");
                if (thisItem.isStackable == true) {
                    numberOfItemsToMove = 5;
                }
            } else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
                // For a non-stackable item, this count is reset to 1 further down.
                numberOfItemsToMove = thisItem.numberOfItems;
            }

            if (thisItem.isStackable == true) {

                if (thisItem.numberOfItems == numberOfItemsToMove) {
                    //Means all items in stack are being moved 
                    removeIndividualItem = true;
                } else {
                    if (thisItem.numberOfItems < numberOfItemsToMove) {
                        numberOfItemsToMove = thisItem.numberOfItems;
                        removeIndividualItem = true;
                    }
                }

            } else {

                // A non-stackable item always moves as one and is always removed from the source.
                removeIndividualItem = true;
                numberOfItemsToMove = 1;
            }

            if (thisInventoryDisplayScript.isShop == true) {
                HandleClickOnShopItem(numberOfItemsToMove, removeIndividualItem);
            } else {
                // Outside the home scene, a move needs at least one AP on the battle controller's
                // current character; the home scene has no AP check. Weight is recalculated
                // afterwards whether or not the move happened.
                if (uiManagerScript.sceneName == "HomeScene" || uiManagerScript.battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent > 0) {
                    HandleClickOnInventoryItem(numberOfItemsToMove, removeIndividualItem);
                } else {
                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                    uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough AP to move item!");
                }

                //Update character attributes and weight
                uiManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI();


            }
        }
    }

    /// <summary>
    /// Moves the clicked quantity to the paired display. In the home scene, inventory type 0 goes
    /// to the personal display and any other type to the home display. Elsewhere one AP is spent
    /// first; type 1 goes to the home display, and anything else goes to the personal display and
    /// is marked as loot.
    /// </summary>
    public void HandleClickOnInventoryItem(int moveQuantityIn, bool removeItemIn) {
        //Get the destination inventory script
        InventoryDisplayScript newInventoryDisplayScript;
        bool addedItemBool = false;
        bool isHomeScene = false;
        bool isLootItem = false;

        if (uiManagerScript.sceneName == "HomeScene") {
            isHomeScene = true;

            //If it's here then it's either in the home inventory or the players backpack. Flick between the two
            if (thisInventoryDisplayScript.thisInventoryType == 0) {
                newInventoryDisplayScript = uiManagerScript.personalInventoryDisplayScript;
            } else {
                newInventoryDisplayScript = uiManagerScript.homeInventoryDisplayScript;
            }
        } else {
            //Subtract an AP
            uiManagerScript.battleControlScript.SubtractInventoryManagementAP();

            //If it's here then it's either in the main inventory or the loot inventory . Flick between the two
            if (thisInventoryDisplayScript.thisInventoryType == 1) {
                newInventoryDisplayScript = uiManagerScript.homeInventoryDisplayScript;
            } else {
                newInventoryDisplayScript = uiManagerScript.personalInventoryDisplayScript;
                isLootItem = true;
            }
        }

        //From here the process is the same but all destinaitonInventoryDisplayScript variables now refer to the new, destinaton inventory display script
        if (thisItem.isStackable == true) { //Clone the item and place it into the specific location
            // Example: moving 5 from a stack of 12 creates a copy of 5 and leaves 7 on this tile.
            Item newItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(thisItem.itemID, moveQuantityIn);
            // A false result leads to a new display object for the copy, while a true result only
            // refreshes the destination's quantities.
            addedItemBool = newInventoryDisplayScript.PlaceItemInCorrectInventory(newItem);

            thisItem.numberOfItems = thisItem.numberOfItems - moveQuantityIn;
            if (thisItem != null) {
                SetItemQuantityText();
            }

            if (addedItemBool == false) { //If we dpn't have the item, we add it to the variant inventory list and create the object
                newInventoryDisplayScript.CreateIndividualDisplayObject(newItem);
            } else {
                if (thisItem != null) {
                    newInventoryDisplayScript.UpdateQuantityForAllItems();
                }
            }

        } else { //If it's not stackable then just move the original object by transferring values to the important lists
            // The same Item object, not a copy, is added to the destination and gets a new tile
            // there.
            newInventoryDisplayScript.PlaceItemInCorrectInventory(thisItem);
            newInventoryDisplayScript.CreateIndividualDisplayObject(thisItem);

            //We don't remove items from a loot inventory
            if ((isHomeScene != true && thisInventoryDisplayScript.thisInventoryType != 1)) {
                thisInventoryDisplayScript.activeItemList.Remove(thisItem);
            }
        }

        //Remove the old item (aka this one)
        if (removeItemIn == true) {
            //This removes item regardless of clone or source. Deletes the item from source location
            if (isHomeScene == true || isLootItem == false) {
                uiManagerScript.gameDataScript.RemoveItemFromInventory(thisInventoryDisplayScript.thisInventoryType, thisItem.inventoryItemType, thisItem);
            } else {
                //Remove empty items from Loot inventory
                thisInventoryDisplayScript.RemoveZeroCountUnitsFromLootInventory();
            }

            //Refresh the home scene inventory (don't want to refresh itemSlot inventories)
            thisInventoryDisplayScript.RefreshInventory();
        }

        // The positive sound plays whether or not the source entry was removed.
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

    }

    /// <summary>
    /// Moves items between the shop's main area and the buy/sell cart. In both selling and buying
    /// mode, a tile in the main inventory goes to the cart and any other tile goes to the main
    /// area. Stackables are split by copying as in the inventory handler, and removal uses this
    /// display's inventory type.
    /// </summary>
    public void HandleClickOnShopItem(int moveQuantityIn, bool removeItemIn) {
        Debug.Log("ItemDisplayObjectScript.HandleClickOnShopItem. Method called. Number of items to move: " + moveQuantityIn);
        //Find out which inventory display we're in and which inventory list were in
        InventoryDisplayScript newInventoryDisplayScript;
        bool addedItemBool = false;

        if (thisInventoryDisplayScript.isPlayerSellingGoods == true) { //either the player inventory or the player side buy/sell cart
            Debug.Log("ItemDisplayObjectScript.HandleClickOnDisplayObject. Player selling goods. Remove: " + removeItemIn);
            if (thisInventoryDisplayScript.isShopMainInventory == true) { //If its the main inventory then its coming form the cart
                newInventoryDisplayScript = uiManagerScript.shopBuySellCartDisplayScript;
            } else { //it's comign from the player inventory, simple transaction and move
                newInventoryDisplayScript = uiManagerScript.shopMainAreaDisplayScript;
            }


        } else { //Player buying goods
            Debug.Log("ItemDisplayObjectScript.HandleClickOnDisplayObject. Player buyings goods.");
            if (thisInventoryDisplayScript.isShopMainInventory == true) {
                Debug.Log("ItemDisplayObjectScript.HandleClickOnDisplayObject. Item is in shop main inventory. Remove: " + removeItemIn);
                //If its the main inventory then its coming form the shop
                newInventoryDisplayScript = uiManagerScript.shopBuySellCartDisplayScript;
            } else {
                newInventoryDisplayScript = uiManagerScript.shopMainAreaDisplayScript;
            }
        }

        //From here the process is the same but all destinaitonInventoryDisplayScript variables now refer to the new, destinaton inventory display script
        if (thisItem.isStackable == true) { //Clone the item and place it into the specific location
            // Example: Ctrl on a shop stack of 8 copies all 8 into the destination, leaves 0 here
            // and removes this entry.
            Item newItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(thisItem.itemID, moveQuantityIn);
            addedItemBool = newInventoryDisplayScript.PlaceItemInCorrectInventory(newItem);

            Debug.Log("ItemDisplayObjectScript.HandleClickOnShopItem. Method called.");
            thisItem.numberOfItems = thisItem.numberOfItems - moveQuantityIn;
            SetItemQuantityText();

            if (addedItemBool == false) { //If we dpn't have the item, we add it to the variant inventory list and create the object
                newInventoryDisplayScript.CreateIndividualDisplayObject(newItem);
            } else {
                newInventoryDisplayScript.UpdateQuantityForAllItems();
            }

        } else { //If it's not stackable then just move the original object by transferring values to the important lists
            // A non-stackable item moves as the same Item object and gets a new tile in the
            // destination.
            newInventoryDisplayScript.PlaceItemInCorrectInventory(thisItem);
            newInventoryDisplayScript.CreateIndividualDisplayObject(thisItem);
        }

        //Remove the old item (aka this one)
        if (removeItemIn == true) {
            //This removes item regardless of clone or source. Deletes the item from source location
            uiManagerScript.gameDataScript.RemoveItemFromInventory(thisInventoryDisplayScript.thisInventoryType, thisItem.inventoryItemType, thisItem);

            //Refresh the shopmain area inventory
            thisInventoryDisplayScript.RefreshInventory();
        }

        // The cart order is updated after every move, including partial stack moves that keep the
        // source entry.
        uiManagerScript.shoppingCartScript.UpdateOrder();

        uiManagerScript.uiInputAudioScript.PlayUIPositive();

    }

}
