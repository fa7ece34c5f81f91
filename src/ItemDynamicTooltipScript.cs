/*
 * Shows a delayed, context-dependent tooltip for a UI element. StartTooltipCountdown records a
 * numeric tooltip type and starts a coroutine that counts timeUntilTooltip down each frame. When
 * the timer reaches zero, HandleTooltipGeneration builds the text for that type and sends it to
 * the tooltip manager. HandleMouseOffTooltip stops a running countdown, restores the delay and
 * hides the tooltip. Most combat types read the currently selected character from
 * battleControlScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ItemDynamicTooltipScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public ItemDisplayObjectScript itemDisplayObjectScript;
    /// <summary>
    /// Remaining delay in seconds. It is decremented by the coroutine and restored from
    /// timeUntilTooltipReset only on mouse-off.
    /// </summary>
    public float timeUntilTooltip = 0.75f;
    public float timeUntilTooltipReset = 0.75f;
    /// <summary>
    /// Loop flag for the countdown coroutine. Clearing it ends the loop on the coroutine's next
    /// pass.
    /// </summary>
    public bool countingDownTooltip;
    /// <summary>
    /// Selects the branch in HandleTooltipGeneration: 0 repair time, 1 reload, 2 crouch, 3 combat
    /// mode, 4 item details, 5 grenade mode, 6 upgrade, 7 shotgun mode, 8 attack type, 9 flee, 10
    /// overwatch, 11 delay, 12 unload.
    /// </summary>
    public int currentTooltipType;
    public bool isItem = true;
    

    


    // Use this for initialization
    void Start()
    {
        // When attached to an item display object, the UI manager reference is taken from it, so
        // it need not be assigned separately.
        if (itemDisplayObjectScript != null)
        {
            uiManagerScript = itemDisplayObjectScript.uiManagerScript;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartTooltipCountdown(int tooltipTypeIn)
    {
        // For type 4, the item is handed to the tooltip manager at once, before the delay, so it
        // is already set when the item tooltip is generated.
        if(tooltipTypeIn == 4)
        {
            uiManagerScript.tooltipManagerScript.SetTooltipDisplayItem(itemDisplayObjectScript.thisItem);
        }
        currentTooltipType = tooltipTypeIn;
        countingDownTooltip = true;
        StartCoroutine(CountDownTooltip());
    }

    public void HandleMouseOffTooltip(int mouseOffTooltipTypeIn)
    {
        // Resetting the timer here means the next hover waits the full delay again.
        uiManagerScript.tooltipManagerScript.DisableDynamicTooltips(mouseOffTooltipTypeIn);
        countingDownTooltip = false;
        timeUntilTooltip = timeUntilTooltipReset;
    }

    IEnumerator CountDownTooltip()
    {
        while (countingDownTooltip == true)
        {
            // Example: with the 0.75 second default at 60 frames per second, the tooltip appears
            // after about 45 frames.
            timeUntilTooltip -= Time.deltaTime;
            if (timeUntilTooltip <= 0)
            {
                // The flag is cleared before generation, so the tooltip is built once and the loop
                // ends.
                countingDownTooltip = false;
                HandleTooltipGeneration();
            }
            yield return new WaitForEndOfFrame();
        }
        
    }

    public void HandleScroll()
    {
        Debug.Log("ItemDynamicTooltip.HandleScroll. Method called.");
    }

    public void SetToolTipType(int tooltipTypeIn)
    {
        currentTooltipType = tooltipTypeIn;
    }

    public void HandleTooltipGeneration()
    {
        //repair time tooltip
        if (currentTooltipType == 0)
        {
            string tooltipString = string.Empty;
            // Repair time in minutes comes from craftAndRepairManager, and is turned into a time
            // string by the utility script.
            int timeTaken = (itemDisplayObjectScript.uiManagerScript.craftAndRepairManager.GetRepairTime(itemDisplayObjectScript.thisItem, false, true));
            string timeTakenString = (itemDisplayObjectScript.uiManagerScript.utilityScript.ConvertMinutesToTimeString(timeTaken));
            tooltipString += " Repair time: <color=red>" + timeTakenString + "</color>";
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
            uiManagerScript.tooltipManagerScript.SetTooltipDisplayItem(itemDisplayObjectScript.thisItem);
        }
        //reload AP tooltip
        else if (currentTooltipType == 1)
        {
            string tooltipString = string.Empty;
            // A jammed weapon's tooltip reports reloadAP as the unjam cost. Free reloads from a
            // utility item take precedence over the computed reload cost.
            if (uiManagerScript.battleControlScript.currentCharacterScript.selectedItem.isJammed == true)
            {
                tooltipString = "Unjam for " + uiManagerScript.battleControlScript.currentCharacterScript.selectedItem.reloadAP + " AP";
            }
            else if (uiManagerScript.battleControlScript.currentCharacterScript.charContainer.utilityItemFreeReloads > 0)
            {
                tooltipString = "Free Reload (Speed Loader)";
            }

            else
            {
                int tempInt = uiManagerScript.battleControlScript.currentCharacterScript.GetReloadAP(uiManagerScript.battleControlScript.currentCharacterScript.charContainer, uiManagerScript.battleControlScript.currentCharacterScript.selectedItem);
                tooltipString = "Reload for " + tempInt + " AP";

            }
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
        }
        //crouch tooltip
        else if (currentTooltipType == 2)
        {
            string tooltipString = string.Empty;
            if (uiManagerScript.battleControlScript.currentCharacterScript.isCrouched == true)
            {
                tooltipString = "Stand for 1AP or 1 Move Point";
            }
            else
            {
                tooltipString = "Crouch for 1AP or 1 Move Point";
            }

            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
        }
        else if (currentTooltipType == 3)
        {
            string tooltipString = string.Empty;
            if (uiManagerScript.battleControlScript.currentCharacterScript.combatModeIsLethal == true)
            {
                tooltipString = "Click to Incapacitate opponents";
            }
            else
            {
                // The multiplier is shown as a percentage. Example: 0.25 shows "+25% Damage".
                tooltipString = "Click to Kill opponents (+" + (uiManagerScript.battleControlScript.currentCharacterScript.lethalCombatModeMultiplier * 100f + "% Damage)");
            }
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
        }
        else if (currentTooltipType == 4)
        {
            // Item tooltips are built by a coroutine on the tooltip manager, using the item that
            // was set when the countdown started.
            StartCoroutine(uiManagerScript.tooltipManagerScript.GenerateItemTooltipForDisplayObject());
        }
        else if (currentTooltipType == 5)
        {
            string tooltipString = string.Empty;
            if (uiManagerScript.battleControlScript.currentCharacterScript.charContainer.isInGrenadeThrowMode == true)
            {
                tooltipString = "Switch to Move Mode";
            }
            else
            {
                tooltipString = "Switch to Throw Mode";
            }

            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
        }
        //upgrade tooltip
        else if (currentTooltipType == 6)
        {
            // Type 6 needs an item display object. Armour is type 4; types 0 and 1 are weapons,
            // and their text depends on activePanelNo, where 1 marks the shop.
            if (itemDisplayObjectScript != null)
            {
                if (itemDisplayObjectScript.thisItem.itemType == 4)
                {
                    uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Upgrade This Armour", 0);
                }
                //if weapons
                else if (itemDisplayObjectScript.thisItem.itemType == 0 || itemDisplayObjectScript.thisItem.itemType == 1)
                {
                    //if shop
                    if (uiManagerScript.activePanelNo == 1)
                    {
                        uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Upgrade This Weapon", 0);
                    }
                    //if inv
                    else
                    {
                        uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Upgradable to improved weapon type", 0);
                    }

                }
            }
        }
        else if (currentTooltipType == 7)
        {
            string tooltipString = string.Empty;
            if (uiManagerScript.battleControlScript.currentCharacterScript.isInShotgunFireMode == true)
            {
                tooltipString = "Switch to Move Mode";
            }
            else
            {
                tooltipString = "Switch to Fire Mode";
            }

            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipString, 0);
        }
        else if (currentTooltipType == 8)
        {
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Switch to next attack type", 0);
        }
        else if (currentTooltipType == 9)
        {
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Flee the combat area", 0);
        }
        else if (currentTooltipType == 10)
        {
            // Overwatch cost is the AP needed for the selected item in its current use mode.
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Enter Overwatch for " + uiManagerScript.battleControlScript.currentCharacterScript.ReturnAPNeededForPassedItemUseMode(uiManagerScript.battleControlScript.currentCharacterScript.selectedItem, uiManagerScript.battleControlScript.currentCharacterScript.selectedEquippedItemUseMode) + "AP", 0);
        }
        else if (currentTooltipType == 11)
        {
            // The team-wide free-delay flag drops the delay cost from 1 AP to 0 AP.
            if (uiManagerScript.battleControlScript.playerTeamHasFreeDelays)
            {
                uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Delay turn 1 position for 0AP", 0);
            }
            else
            {
                uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Delay turn 1 position for 1AP", 0);
            }
        }
        else if (currentTooltipType == 12)
        {
            uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip("Unload this weapon", 0);
        }
    }

    
}
