using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button in the selected-item display; it stands either for the item in use or for a queued
/// item at selectedItemPosition.
/// </summary>
public class CombatSelectedItemScript : MonoBehaviour
{
    //-------------------PUBLIC VARIABLES ------------

    // Reference to main UI manager
    public UIManagerScript uiManagerScript;

    // UI components
    public Image itemImage;
    public Image aimingIcon;
    public Image selectedItemConditionFrame;
    public Image selectedItemConditionBar;
    public Image hotloadedIcon;
    public Image damageOverlay;
    public Text damageOverlayText;
    public Text apText;
    public Text ammoText;
    public Text attackCountText;

    // Item use icon
    public Sprite normalAttackSprite;
    public Sprite aimedAttackSprite;

    // Member of main item manager this script relates to
    public bool isCurrentlySelectedItem;
    public int selectedItemPosition; // If item is not currently being displayed, this is its position in display queue

    //---------------------- MY METHODS ------------------

    // Use this for initialization
    void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    // Called by pressing the button relating to this script
    public void HandleButtonPress()
    {
        Debug.Log("CombatSelectedItemScript.HandleButtonPress. Button pressed.");

        // Pressing the item already in use only closes the display. Any other item is switched to
        // first.
        if (isCurrentlySelectedItem)
        {
            Debug.Log("CombatSelectedItemScript.HandleButtonPress. Press on currently selected item.");
            // Stop selected item display mode, if it is the one displaying
            uiManagerScript.ToggleShowAllSelectedItems(false);

            // Show the correct screen legality status icon next to attack button 
            uiManagerScript.HideWeaponUseModeInformation();
        }
        else
        {
            // If character is current wielding shotgun in cone of fire mode, turn this off first
            if (uiManagerScript.battleControlScript.currentCharacterScript.selectedItem.rangedWeaponClass == 3)
            {
                Debug.Log("CombatSelectedItem.HandleButtonPress. Character wielding shotgun. turning off shotgun fire mode.");
                uiManagerScript.battleControlScript.currentCharacterScript.coneOfFireScript.DisableShotgunFiringMode();

                // Remove all multi-targets
                uiManagerScript.battleControlScript.currentCharacterScript.ClearMultiTargetList();
            }

            // The shotgun check above reads the item that is still selected. It must stay ahead of
            // this switch, so cone-of-fire mode and the multi-targets are cleared before the new
            // item takes over.
            uiManagerScript.SwitchToItemAtPos(selectedItemPosition);

            // Turn off selected weapon display mode
            uiManagerScript.ToggleShowAllSelectedItems(false);
        }

        // Update the combat ui
        uiManagerScript.HandleCombatUILeftSideButtons();
    }

    // This method is called by the battle manager, and shows the item or icon
    public void DisplayThisSelectedItem(CharacterMainScript thisCharScriptIn, Item thisItem, bool isActiveItemIn)
    {
        // Update the item image
        itemImage.sprite = thisItem.itemIcon;

        // If this is being requested by the currently equipped item, get the attack mode information
        if (isActiveItemIn)
        {
            // The use-mode index comes from the character selected in the battle control list, not
            // from thisCharScriptIn. It must be a valid index into this item's useModes.
            int useMode = uiManagerScript.battleControlScript.characterScriptList[uiManagerScript.battleControlScript.selectedCharacterListPosition].selectedEquippedItemUseMode;
            ItemUseMode thisUseMode = thisItem.useModes[useMode];

            // The aiming icon, attack text and AP cost are only refreshed for the active item.
            // Other items keep whatever these fields last showed.
            HandleAimingIcon(thisItem, thisUseMode);
            DisplayAttackDetail(thisItem, thisUseMode);

            // Display the AP cost
            apText.text = (thisCharScriptIn.ReturnAPNeededForPassedItemUseMode(thisItem, useMode).ToString()) + "AP";
        }

        // Check if it's damaged or jammed, and display the light overlay
        if (thisItem.isJammed)
        {
            // Display the jammed indicator
            damageOverlayText.text = "Jammed";
            // Jammed takes precedence over damaged. Condition is only checked when the item is not
            // jammed.
            damageOverlay.gameObject.SetActive(true);
        }
        else if (thisItem.ReturnItemConditionPercent() <= 0f)
        {
            // Display the damaged indicator
            damageOverlay.gameObject.SetActive(true);
            damageOverlayText.text = "Damaged";
        }
        else
        {
            // Ensure the effect is off
            damageOverlay.gameObject.SetActive(false);
        }

        // Check if this is the currently equipped ranged weapon, and display hotloaded icon if it is
        HandleHotLoadedIcon(thisItem);

        // Display the ammo
        ammoText.text = uiManagerScript.ReturnItemAmmoQuantityDetails(thisItem);

        // Show item condition only if this is a weapon or armour
        if (!thisItem.isStackable && thisItem.itemID != 0)
        {
            // itemID 0 and stackable items get no bar.
            ShowConditionBar(thisItem.itemCondition, thisItem.itemMaxCondition);
        }
        else
        {
            HideConditionBar();
        }
    }

    // This method turns off the condition bar
    public void HideConditionBar()
    {
        selectedItemConditionBar.gameObject.SetActive(false);
        selectedItemConditionFrame.gameObject.SetActive(false);
    }

    // This method sets the size of the condition bar
    public void ShowConditionBar(float itemConditionIn, float itemMaxConditionIn)
    {
        // Divide current condition to max condition
        selectedItemConditionBar.fillAmount = (itemConditionIn / itemMaxConditionIn);

        // fillAmount is condition over max, so 30 of 120 fills a quarter of the bar.
        selectedItemConditionBar.gameObject.SetActive(true);
        selectedItemConditionFrame.gameObject.SetActive(true);
    }

    // Called when item is equipped, and when use mode is changed
    public void DisplayAttackDetail(Item thisItemIn, ItemUseMode selectedItemUseModeIn)
    {
        attackCountText.text = selectedItemUseModeIn.useModeName;
    }

    /// <summary>
    /// Every path sets the icon's state, so a reused slot never keeps a stale hotloaded icon from a
    /// previous item.
    /// </summary>
    public void HandleHotLoadedIcon(Item thisItemIn)
    {
        // If this item is a ranged weapon, check if it is hotloaded
        if (thisItemIn.itemType == 1)
        {
            // Only itemType 1 can show the icon, and only while isHotLoaded is set.
            if (thisItemIn.isHotLoaded)
            {
                hotloadedIcon.gameObject.SetActive(true);
            }
            else
            {
                hotloadedIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            hotloadedIcon.gameObject.SetActive(false);
        }
    }

    // Called from 'DisplayThisSelectedItem'
    public void HandleAimingIcon(Item thisItemIn, ItemUseMode selectedUseModeIn)
    {
        // If not a weapon, hide the aiming icon
        if (thisItemIn.itemType == 1 || thisItemIn.itemType == 2) // Weapon and bow
        {
            // useModeType 1 shows the normal sprite and 2 the aimed sprite. Any other type hides
            // the icon.
            switch (selectedUseModeIn.useModeType)
            {
                case 1: // Normal attack
                    aimingIcon.sprite = normalAttackSprite;
                    aimingIcon.gameObject.SetActive(true);
                    break;
                case 2: // Aimed attack
                    aimingIcon.sprite = aimedAttackSprite;
                    aimingIcon.gameObject.SetActive(true);
                    break;
                default:
                    aimingIcon.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            aimingIcon.gameObject.SetActive(false);
        }
    }
}
