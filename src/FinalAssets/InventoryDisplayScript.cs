using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Displays one item list or several lists at once by instantiating one prefab per displayable
/// item. It also routes items dropped onto this panel into the inventory selected by
/// thisInventoryType.
/// </summary>
public class InventoryDisplayScript : MonoBehaviour
{
    // has the list of items for this inventory object
    public List<Item> activeItemList = new List<Item>();

    // for allowing this script to handle multiple inventory lists at the same time (ATM only needed for loot display)
    public List<List<Item>> activeAllItemList = new List<List<Item>>();

	public UIManagerScript uiManagerScript;
	
    // these are the individual buttons/displayable items that show the player their inventory
    public List<GameObject> itemDisplayList = new List<GameObject>();
    public GameObject itemPrefab;
    public List<ItemDisplayObjectScript> displayObjectScriptList = new List<ItemDisplayObjectScript>();

    // allows the item to be dropped onto this panel to change inventories
    public DropHandler thisDropHandler;
    
    // these allow the single and allItemList inventory to be displayed by the same method
    public bool isSingleInventory;
    public int currentInventoryItemType;
    
    // important states for the display type of this inventory
    public bool isInventoryScreen;
    public bool isShop;
    public bool isPlayerSellingGoods;
    public bool isHomeInventory;
    public bool isPersonalInventory;
    public bool isShopMainInventory;
    public bool isShopBuySellArea;
    

    // this is assigned at the start so that the displayed items always show in the same sorted way, no matter where
    public int thisInventoryType;    // 0 = home, 1 = personal, 2 = shop, 3 = shop shopping cart, 4 = ally deck personal, 5 = ally deck allies, 6 = loot inventory, 7 = character personal


	void Start ()
    {
		
	}

    /// <summary>
    /// Only the first matching flag counts, so isHomeInventory takes priority over the other flags.
    /// If none of the flags is set, thisInventoryType keeps its previous value.
    /// </summary>
    public void SetInventoryType()
    {
        if (isHomeInventory)
        {
            Debug.Log("InventoryDisplayScript.SetInventoryType. Home inventory, scene name is: " + uiManagerScript.sceneName);
            // A home inventory shown outside HomeScene is treated as the loot inventory (6).
            if (uiManagerScript.sceneName == "HomeScene")
            {
                Debug.Log("InventoryDisplayScript.SetInventoryType. Is a home inventory");
                thisInventoryType = 0;
            }
            else
            {
                Debug.Log("InventoryDisplayScript.SetInventoryType. Is a loot inventory");
                thisInventoryType = 6;
            }
        }
        else if (isPersonalInventory)
        {
            
            if (uiManagerScript.sceneName == "HomeScene")
            {
                if (uiManagerScript.gameDataScript == null)
                {
                    Debug.LogWarning("InventoryDisplayScript.SetInventoryType. GameDataScript is null");
                }

                // Position 0 is the player character (1). Any other position is an ally's
                // inventory (7).
                if (uiManagerScript.selectedCharacterPosition == 0)
                {
                    Debug.Log("InventoryDisplayScript.SetInventoryType. Is personal inventory. Selected ally position is: " + uiManagerScript.selectedCharacterPosition);
                    thisInventoryType = 1;
                }
                else
                {
                    Debug.Log("InventoryDisplayScript.SetInventoryType. Is a character inventory. Selected ally position is: " + uiManagerScript.selectedCharacterPosition);
                    thisInventoryType = 7;
                }
            }
            else // it is in battle
            {
                Debug.Log("InventoryDisplayScript.SetInventoryType. Is a character inventory");
                thisInventoryType = 7;

                // is a currentCharacter inventory, always

            }
        }
        else if (isShopMainInventory)
        {
            // When the player is selling, the shop's main panel shows the home inventory (0), so
            // that is where sold goods come from and return to.
            if (isPlayerSellingGoods)
            {
                thisInventoryType = 0;
            }
            else
            {
                thisInventoryType = 2;
            }
        }
        else if (isShopBuySellArea)
        {
            thisInventoryType = 3;
        }
    }

    /// <summary>
    /// The passed list is stored by reference, not copied. Items later placed here with type 6 go
    /// straight into the caller's list.
    /// </summary>
    public void SetItemsList(List<Item> activeItemListIn, int inventoryItemTypeIn)
    {
        // set state of whether a single or an inventory of lists is being displayed
        isSingleInventory = true;
        currentInventoryItemType = inventoryItemTypeIn;

        // clear the display list if it is already populated
        ClearItemDisplayList();

        // clear the list of display object scripts, since we are re-populating it
        ClearItemDisplayScriptList();
        // set the list of items to the passed list of items
        activeItemList = activeItemListIn;

        DisplayCurrentInventory();
    }

    public void SetAllItemsList(List<List<Item>> activeAllItemListIn, int inventoryItemTypeIn)
    {
        // set state of whether a single or an inventory of lists is being displayed
        isSingleInventory = false;

        currentInventoryItemType = inventoryItemTypeIn;

        // clear the display list if it is already populated
        ClearItemDisplayList();

        // clear the list of display object scripts, since we are re-populating it
        ClearItemDisplayScriptList();

        // Like activeItemList, this is a reference to the caller's lists.
        activeAllItemList = activeAllItemListIn;

        DisplayCurrentInventory();

        // now clear it again, because we want single inventory opening to re-set the active items lists
        activeItemList = new List<Item>();
    }

    // removes the previously displayed items from the display area
    public void ClearItemDisplayList()
    {
        if (itemDisplayList.Count > 0)
        {
            // Destroy is deferred until the end of the frame, so the entries stay valid until
            // Clear runs.
            for(int i = itemDisplayList.Count - 1; i > -1; i--)
            {
                Destroy(itemDisplayList[i]);
            }

            // now clear the list
            itemDisplayList.Clear();
        }
    }

    // removes the previously displayed scripts from the list
    public void ClearItemDisplayScriptList()
    {
        if(displayObjectScriptList.Count > 0)
        {
            for (int i = displayObjectScriptList.Count - 1; i > -1; i--)
            {
                // Destroying the component separately from its GameObject does no harm, because
                // both are already queued for destruction.
                Destroy(displayObjectScriptList[i]);
            }

            displayObjectScriptList.Clear();
        }
    }

    public void RemoveZeroCountUnitsFromLootInventory()
    {
        // method called after the player performs the loot action, to clear out all the units of crates they
        // have already opened but not yet reorganized their inventory by
        Debug.Log("InventoryDisplayScript.RemoveZeroCountUnitsFromLootInventory. Method called. Number of items in list: " + activeItemList.Count);

        // The loop runs backwards so that RemoveAt does not shift the next unchecked item into an
        // index that was already visited. This only edits the data. Call RefreshInventory
        // afterwards to drop the stale display objects.
        for(int i = activeItemList.Count - 1; i > - 1; i--)
        {

            if (activeItemList[i].numberOfItems <= 0)
            {
                activeItemList.RemoveAt(i);
            }
        }
    }

    // step 1: display the correct inventory list items from the list(s) allItemsList/activeItemList
    public void DisplayCurrentInventory()
    {
        // handle displaying single or an inventory of item lists
        if(isSingleInventory == true)
        {
            // need to clear all item lists from the allItems list, then add this one back in
            Debug.Log("InventoryDisplayScript.DisplayCurrentInventory. Displaying Single inventory. Number of items in active items list: " + activeItemList.Count);
            // In single mode, activeAllItemList is rebuilt around activeItemList on every display,
            // so one loop below handles both modes.
            activeAllItemList = new List<List<Item>>();
            activeAllItemList.Add(activeItemList);
        }

        // now cycle through the rest of them, which, if only an single list was displayed, will just be that one list
        for(int i = 0; i < activeAllItemList.Count; i++)
        {
            for(int j = 0; j < activeAllItemList[i].Count; j++)
            {
                CreateIndividualDisplayObject(activeAllItemList[i][j]);
            }
        }
    }

    public void UpdateQuantityForAllItems()
    {
        Debug.Log("InventoryDisplayScript.UpdateQuantityForAllItems. Inv type: " + thisInventoryType);
        // call to each item display script to have it update its quantity display
        for(int i = 0; i < displayObjectScriptList.Count; i++)
        {
            // A destroyed Unity object compares equal to null, so entries destroyed elsewhere are
            // skipped.
            if (displayObjectScriptList[i] != null)
            {
                displayObjectScriptList[i].SetItemQuantityText();
            }
        }
    }
    
    // step 2: display this selected item from the list
    public void CreateIndividualDisplayObject(Item itemToCreateDisplayObjectFor)
    {
        
            // instantiate the new item prefab
            GameObject itemObjectToDisplay;
            // The prefab is created and given its item before the displayItem check. Hidden items
            // are destroyed again and never enter either list, so both lists hold only visible
            // items.
            itemObjectToDisplay = Instantiate(itemPrefab);

            // give the new item the reference to this inventory display script so it can remove itself when something is dropped upon it
            ItemDisplayObjectScript displayObjectScript = itemObjectToDisplay.GetComponent<ItemDisplayObjectScript>();
            displayObjectScript.thisItem = itemToCreateDisplayObjectFor;

            displayObjectScript.thisItemSlot = null; // make sure no inventory slot is assigned to the item

            displayObjectScript.thisInventoryDisplayScript = this;
            displayObjectScript.CheckIfShowHotloadedIcon();

            // only draw the items that are flagged for display
            if (displayObjectScript.thisItem.displayItem)
            {
                // If no sprite exists at that name, Resources.Load returns null and the image
                // shows no sprite.
                displayObjectScript.itemImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("ItemImages/" + displayObjectScript.thisItem.name);

                // give the UI manager script to the object so it can go running methods
                displayObjectScript.uiManagerScript = uiManagerScript;

                // check if this is the shop inventory, specifically
                if (isShop)
                {
                    if (!isPlayerSellingGoods)
                    {
                        // The bonus applies to every item type except 5. For example, baseCost 100
                        // with buyValueMultiplier 1.5 gives 150, and the bonus makes it 138. The
                        // int cast truncates, and the buy price has no lower bound.
                        if (displayObjectScript.thisItem.itemType != 5 && uiManagerScript.gameDataScript.hasWealthOfNations)
                        {
                            // finalValue is written onto the shared Item, so every other view of
                            // this item sees the same price.
                            displayObjectScript.thisItem.finalValue = (int)(displayObjectScript.thisItem.baseCost * uiManagerScript.gameDataScript.buyValueMultiplier * 0.92f);
                        }
                        else
                        {
                            displayObjectScript.thisItem.finalValue = (int)(displayObjectScript.thisItem.baseCost * uiManagerScript.gameDataScript.buyValueMultiplier);
                        }

                        displayObjectScript.SetupComponentsForShop(true, thisInventoryType);
                    }
                    else
                    {
                        // For example, baseCost 100 with sellValueMultiplier 0.5 gives 50, or 54
                        // with the 1.08 bonus.
                        int finalSaleValue = (int)(displayObjectScript.thisItem.baseCost * uiManagerScript.gameDataScript.sellValueMultiplier);
                        if (displayObjectScript.thisItem.itemType != 5 && uiManagerScript.gameDataScript.hasWealthOfNations)
                        {
                            finalSaleValue = (int)(displayObjectScript.thisItem.baseCost * uiManagerScript.gameDataScript.sellValueMultiplier * 1.08f);
                        }

                        // Truncation can reach 0 for cheap items. For example, baseCost 1 with a
                        // multiplier of 0.5 gives 0, so sales are clamped to at least 1.
                        if(finalSaleValue < 1)
                        {
                            finalSaleValue = 1;
                        }

                        displayObjectScript.thisItem.finalValue = finalSaleValue;
                        displayObjectScript.SetupComponentsForShop(false, thisInventoryType);
                    }
                }
                else if (isInventoryScreen)
                {
                    
                    // turn off the component script for checking the cost
                    
                    displayObjectScript.SetupComponentsForInventory(thisInventoryType);
                }

                // set the displayed item name
                displayObjectScript.name = displayObjectScript.thisItem.name;

                // display the item in the list
                itemObjectToDisplay.transform.SetParent(this.gameObject.transform, false);

                // finally, update the list of items displayed
                itemDisplayList.Add(itemObjectToDisplay);
                displayObjectScriptList.Add(displayObjectScript);
            }
            else
            {
                Destroy(itemObjectToDisplay);
            }
        
    }

    // step 3: place it in the correct inventory
    public bool PlaceItemInCorrectInventory(Item itemToAdd)
    {
        bool addedToInventorySuccessfully = false;

        // Loot (6) goes into the displayed list itself. The player's inventory (1) goes into the
        // character's sub-list indexed by the item's inventoryItemType. Every other type,
        // including 7, is handed to AddItemToCorrectInventory.
        if (thisInventoryType == 6)
        {
            // call the method on the game data script
            Debug.Log("InvDisplayScript.PlaceItemInCorrectInventory. Passing item to loot inventory");
            addedToInventorySuccessfully = uiManagerScript.gameDataScript.AddItemToPassedInventory(itemToAdd, activeItemList);

        }
        else if(thisInventoryType == 1) // it is the character inventory screen
        {
            int itemInvType = itemToAdd.inventoryItemType;
            if (uiManagerScript.sceneName != "HomeScene") // it is in battle
            {
                // In battle the item goes to the current character's container. In HomeScene it
                // goes to the selected ally's container.
                List<Item> passedInventory = uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[itemInvType];
                addedToInventorySuccessfully = uiManagerScript.gameDataScript.AddItemToPassedInventory(itemToAdd, passedInventory);
            }
            else
            {
                List<Item> passedInventory = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charInventoryList[itemInvType];
                addedToInventorySuccessfully = uiManagerScript.gameDataScript.AddItemToPassedInventory(itemToAdd, passedInventory);
            }
        }
        else
        {
            if (uiManagerScript == null)
            {
                Debug.Log("InventoryDisplayScript.PlaceItemInCorrectInventory. UI Manager script is null");
            }
            addedToInventorySuccessfully = uiManagerScript.gameDataScript.AddItemToCorrectInventory(itemToAdd, thisInventoryType);
        }

        return addedToInventorySuccessfully;
    }
    
    public void AddItemFromGameobject(GameObject itemToAdd)
    {
        Debug.Log("InventoryDisplayScript.AddItem. Method called");
        // The dragged object must carry an ItemDisplayObjectScript.
        Item thisItem = itemToAdd.GetComponent<ItemDisplayObjectScript>().thisItem;

        // place the new item in the correct inventory
        PlaceItemInCorrectInventory(thisItem);


        // if it is the shop and selling, need to update the display
        if (isShopBuySellArea)
        {
            if (isPlayerSellingGoods)
            {
                // need to update the sell price display of the whole cart, now that the item has changed
                uiManagerScript.shoppingCartScript.UpdateOrder();
            }
            else
            {
                uiManagerScript.shoppingCartScript.UpdateOrder();
            }
        }

        // remove the item gameObject from the scene
        Destroy(itemToAdd);

        // clear the display list if it is already populated
        ClearItemDisplayList();

        // clear the list of display object scripts, since we are re-populating it
        ClearItemDisplayScriptList();

        // now redisplay the list
        DisplayCurrentInventory();

        // if it is not the home scene, we need to subtract AP for the management action
        if(uiManagerScript.sceneName != "HomeScene")
        {
            // Every drop outside HomeScene costs action points, even if placing the item failed.
            uiManagerScript.battleControlScript.SubtractInventoryManagementAP();
        }
    }

    public void AddItemObject(Item itemToAdd)
    {
        // this method is called by other scripts that need to pass Items back to this inventory without making a prefab display list
        Debug.Log("InventoryDisplayScript.AddItemObject. Method called.");

        // Like AddItemFromGameobject, this ignores the success flag but never charges action
        // points.
        PlaceItemInCorrectInventory(itemToAdd);

        // if it is the shop and selling, need to update the display
        if (isShopBuySellArea)
        {
            if (!isPlayerSellingGoods)
            {
                
                // need to update the price display of the whole cart, now that the item has changed
                uiManagerScript.shoppingCartScript.UpdateOrder();
            }
            else
            {
                uiManagerScript.shoppingCartScript.UpdateOrder();
            }
        }

        // refresh the display, now that the items have changed
        RefreshInventory();
    }

    /// <summary>
    /// The two clears must run before DisplayCurrentInventory. Otherwise the old display objects
    /// stay alongside the new ones.
    /// </summary>
    public void RefreshInventory()
    {
        // clear the display list if it is already populated
        ClearItemDisplayList();

        // clear the list of display object scripts, since we are re-populating it
        ClearItemDisplayScriptList();

        // now redisplay the list
        DisplayCurrentInventory();
    }
}
