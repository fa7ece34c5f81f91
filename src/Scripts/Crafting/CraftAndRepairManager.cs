/*
 * Runs the base screen for crafting, upgrading and repairing items. It shows recipe lists, lays
 * out one recipe's requirements, and applies crafts, weapon stat upgrades, armour resistance
 * upgrades, item type upgrades and repairs to the shared game data. SetCraftingUpgradeSessionType
 * is the entry point: it records the session kind in thisSessionCraftingType and switches the
 * panels, and CraftItem later branches on that same field. SetActiveReceipe checks skill, facility
 * level and component stock, and stores both canCraftCurrentReceipe and the component positions
 * that CraftItem deducts from, so it must run for the current recipe and batch size before
 * CraftItem. Stat upgrades go through the Return* helpers, which combine thisWeaponToUpgrade or
 * thisArmourToUpgrade with weaponUpgradeData, and canUpgradeItemStat gates the upgrades the player
 * asks for. Time costs are charged through uiManagerScript.PassTime, and most inventory calls pass
 * inventory index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CraftAndRepairManager : MonoBehaviour
{
    /// <summary>
    /// Every piece of game state this class reads or changes goes through this reference:
    /// gameDataScript for inventory, skills and facilities, uiInputAudioScript for feedback sounds,
    /// PassTime for the clock and RefreshInventory for redraws. It must be assigned before any
    /// public method runs.
    /// </summary>
    public UIManagerScript uiManagerScript;

    //UI
    public GameObject receipeListButtonPrefab;
    public GameObject craftingComponentPanelPrefab;
    public GameObject noUpgradeButtonPrefab;
    public GameObject boughtUpgradeButtonPrefab;
    public GameObject availableUpgradePrefab;

    public GameObject inventoryCraftPanel;
    public GameObject inventoryUpgradeItemTypeButton;
    public Text inventoryStatUpgradeItemName;
    public Image inventoryStatUpgradeItemImage;
    public Text invWorskshopLevel;
    public Text invCraftingTime;
    public Text invCraftingSkill;
    public Text invWorkers;

    public GameObject invTooltipPanel;
    public Image statUpgradePartImage;

    /// <summary>
    /// The inventory entry whose upgrade-level graphic is redrawn after a stat upgrade. It may stay
    /// null, and UpdateLevelGraphicOnCurrentlyStatUpgradedItem then does nothing.
    /// </summary>
    public ItemDisplayObjectScript currentlyUpgradedItemDisplayObjectScript;

    public GameObject baseItemParentPanel;
    public Image baseImage;

    public GameObject plusImageParentPanel;

    public GameObject craftedItemParentPanel;
    public GameObject craftedItemImagePanel;
    public GameObject craftQuantityPanel;
    public GameObject projectCreateReceipeList;
    public Text craftTimeText;
    public Text facilityRequirementsText;
    public Text craftingSkillText;
    public Text craftedItemDescriptionText;
    public Text availableCraftersText;
    public Text craftedItemQuantityText;
    public Text craftedItemNameText;
    public Text craftedItemQuantity;

    public Text armourUpgradeNotification;
    public Text weaponTypeUpgradeNotification;

    /// <summary>
    /// Owns the recipe buttons built by CreateAvailableReceipeButtons, so that the next rebuild can
    /// destroy them before making new ones.
    /// </summary>
    public List<GameObject> craftingReceipeDisplayObjectList = new List<GameObject>();
    /// <summary>
    /// Owns the component panels built by SetActiveReceipe. Each call destroys and clears them
    /// first, so the list only ever holds the panels of the recipe on screen.
    /// </summary>
    public List<GameObject> craftingComponentPanelList = new List<GameObject>();

    public GameObject projectCraftingComponentHoldingPanel;
    public Text projectAvailabilityTypeHeaderText;

    public GameObject craftButton;

    public GameObject craftUpgradeStatButton;
    public GameObject craftUpgradeTypeButton;
    public TextFx.TextFxUGUI craftSuccessText;

    public GameObject availableUnavailableReceipeParentPanel;
    public GameObject availableUnavailableToggleButtonPanel;

    /// <summary>
    /// Indexed by upgrade type, not by position. Weapon stat types index it directly through
    /// weaponUpgradeData.upgradeTypes, and entries 10 to 15 serve the three armour resistances in
    /// pairs, so the list must hold at least 16 elements for the armour view.
    /// </summary>
    public List<WeaponUpgradeUIComponent> weaponUpgradeUIComponentList = new List<WeaponUpgradeUIComponent>();

    public GameObject weaponPartsPanel;
    public Text weaponPartsText;
    public WeaponUpgradeData weaponUpgradeData; //The data of types/max levels of upgrade for the current weapon

    //CRAFTING AND REPAIR
    public bool canUpgradeItemStat = true;

    /// <summary>
    /// Minutes of game time charged through PassTime with mode 0 for each completed stat upgrade,
    /// for weapons and armour alike.
    /// </summary>
    public int upgradeTimeInMinute;

    public CraftingReceipe currentReceipe;
    /// <summary>
    /// Inventory positions of the current recipe's components, kept in the same order as
    /// componentsItemIdList. SetActiveReceipe rebuilds the list and CraftItem reduces stock at each
    /// entry's y and z, so the two must refer to the same recipe.
    /// </summary>
    public List<Vector3> currentReceipeComponentPositions;

    /// <summary>
    /// Reset to true at the start of each SetActiveReceipe and cleared by any failed check (skill,
    /// facility or component stock). CraftItem only crafts while it is true.
    /// </summary>
    public bool canCraftCurrentReceipe = true;
    public int thisSessionCraftingType = 0; //0 = no session, 1 = armour upgrade type, 2 = weapon upgrade stat, 3 = weapon type upgrade
    public bool isShowingAvailableReceipes = true;
    /// <summary>
    /// GetRepairTime overwrites this with the current crafting manpower total and then divides by
    /// it, so the starting value only matters until the first repair.
    /// </summary>
    public int totalAvailableTeamCraftSkill = 24; //Set to the most the team could possibly have at start of the game, will then reset in practice

    /// <summary>
    /// No method here assigns this. It must hold the armour before any armour session, armour
    /// tooltip string or armour craft runs, because those read it without a null check.
    /// </summary>
    public Item thisArmourToUpgrade;

    /// <summary>
    /// Target of every weapon stat helper. It is set through SetWeaponForStatUpgrades,
    /// PassWeaponForUpgrade or UpgradeSavedWeapon.
    /// </summary>
    public Item thisWeaponToUpgrade; //The weapon the player will use to accomplish a stat upgrade

    /// <summary>
    /// Stock of statUpgradePartID in inventory 0, refreshed by GetNumberOfStatUpgradeParts every
    /// time the parts text is drawn.
    /// </summary>
    public int availableStatUpgradeParts;
    /// <summary>
    /// Parts count last passed to SetStatUpgradePartsText. CompleteArmourStatUpgrade deducts this
    /// amount, so the text must be set for the chosen resistance before the upgrade is confirmed.
    /// </summary>
    public int requiredStatUpgradeParts;
    /// <summary>
    /// Item id of the part consumed by stat upgrades. The parts count, its image and the inventory
    /// deduction all read this one field, and the weapon stat session resets it to 6.
    /// </summary>
    public int statUpgradePartID = 6;
    /// <summary>
    /// Chooses the branch taken by DetermineItemTypeUpgradeSessionType: true opens a weapon type
    /// upgrade, false an armour type upgrade.
    /// </summary>
    public bool currentlyStatUpgradingWeapon = false;

    /// <summary>
    /// Number of recipe copies crafted together. IncreaseCraftQuantity and DecreaseCraftQuantity
    /// keep it between 1 and 9, and it multiplies the component needs, the crafted count and the
    /// time shown and charged.
    /// </summary>
    public int craftBatchQuantity = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Turns the single type-upgrade button into the right session using
    /// currentlyStatUpgradingWeapon, so the same UI hook serves both weapons and armour.
    /// </summary>
    public void DetermineItemTypeUpgradeSessionType()
    {
        if (currentlyStatUpgradingWeapon)
        {
            SetCraftingUpgradeSessionType((int)Enums.sessionCraftingType.WeaponTypeUpgrade);
        }
        else
        {
            SetCraftingUpgradeSessionType((int)Enums.sessionCraftingType.ArmourUpgrade);
        }
    }

    /// <summary>
    /// Stores the session kind first, because CraftItem later branches on thisSessionCraftingType.
    /// It then enables and disables the panels that kind needs. Any value outside the four upgrade
    /// kinds falls into the default branch, which rebuilds the general recipe list.
    /// </summary>
    public void SetCraftingUpgradeSessionType(int sessionTypeIn)
    {
        thisSessionCraftingType = sessionTypeIn;

        switch (thisSessionCraftingType)
        {
            // The armour type upgrade builds its recipe on the fly from the armour's own upgrade
            // data instead of reading the item database, and only opens the recipe when the armour
            // has an upgraded form.
            case (int)Enums.sessionCraftingType.ArmourUpgrade:

                SetEnabledStateOfQuantityPanel(false);
                uiManagerScript.HandleEnabledStateOfMainUIPanels(2);
                craftedItemParentPanel.SetActive(false);
                availableUnavailableReceipeParentPanel.SetActive(false);
                availableUnavailableToggleButtonPanel.SetActive(false);
                projectAvailabilityTypeHeaderText.gameObject.SetActive(false);
                weaponPartsPanel.SetActive(false);
                baseImage.sprite = Resources.Load<Sprite>("ItemImages/" + thisArmourToUpgrade.name);
                craftUpgradeStatButton.SetActive(false);
                craftUpgradeTypeButton.SetActive(false);
                craftButton.SetActive(false);
                projectCraftingComponentHoldingPanel.SetActive(true);

                // Returns null when thisArmourToUpgrade has no upgraded type. The recipe view is
                // then left unopened, and the craft button stays hidden from the steps above.
                CraftingReceipe craftingReceipe = ReturnArmourTypeUpgradeRecipe(thisArmourToUpgrade);

                if (craftingReceipe != null)
                {
                    SetActiveReceipe(craftingReceipe);
                }
                break;
            // The weapon type upgrade reads its recipe from the item database by the weapon's
            // upgradedItemID. It resets the batch to one and keeps both upgrade-mode buttons
            // visible so the player can switch between stat and type upgrades.
            case (int)Enums.sessionCraftingType.WeaponTypeUpgrade:
                SetEnabledStateOfQuantityPanel(false);
                uiManagerScript.HandleEnabledStateOfMainUIPanels(2);
                availableUnavailableReceipeParentPanel.SetActive(false);
                availableUnavailableToggleButtonPanel.SetActive(false);
                projectAvailabilityTypeHeaderText.gameObject.SetActive(false);
                baseImage.sprite = Resources.Load<Sprite>("ItemImages/" + thisWeaponToUpgrade.name);
                CraftingReceipe upgradeWeaponRecipe = uiManagerScript.gameDataScript.itemDataBase.ReturnUpgradeReciepeWithID(thisWeaponToUpgrade.upgradedItemID);

                weaponPartsPanel.SetActive(false);
                craftUpgradeStatButton.SetActive(true);
                craftUpgradeTypeButton.SetActive(true);
                craftButton.SetActive(false);
                projectCraftingComponentHoldingPanel.SetActive(true);

                if (upgradeWeaponRecipe != null)
                {
                    SetActiveReceipe(upgradeWeaponRecipe, true);
                }
                break;
            // The weapon stat upgrade uses the separate inventory craft panel. The type-upgrade
            // button and notification appear only when the weapon has an upgraded form, which
            // means upgradedItemID is not -1.
            case (int)Enums.sessionCraftingType.WeaponStatUpgrade:
                Debug.Log("CraftAndRepairManager.SetCraftingUpgradeSessionType. Weapon Stat Upgrade");
                SetInventoryPanelState(true);

                if (thisWeaponToUpgrade.upgradedItemID != -1)
                {
                    Debug.Log("CraftAndRepairManager.SetCraftingUpgradeSessionType. Weapon upgrade notification should be visible");
                    weaponTypeUpgradeNotification.gameObject.SetActive(true);
                    inventoryUpgradeItemTypeButton.SetActive(true);
                }
                else
                {
                    Debug.Log("CraftAndRepairManager.SetCraftingUpgradeSessionType. Weapon upgrade notification should NOT be visible");
                    weaponTypeUpgradeNotification.gameObject.SetActive(false);
                    inventoryUpgradeItemTypeButton.SetActive(false);
                }

                inventoryStatUpgradeItemName.text = thisWeaponToUpgrade.name.ToUpper();
                inventoryStatUpgradeItemImage.sprite = Resources.Load<Sprite>("ItemImages/" + thisWeaponToUpgrade.name);
                // The part id is reset before the image and count are drawn, because both of them
                // read statUpgradePartID. Passing 0 required parts draws the count without
                // clearing canUpgradeItemStat, since 0 is never more than the stock.
                statUpgradePartID = 6;
                SetStatUpgradeComponentImage();
                SetStatUpgradePartsText(0);
                SetStatUpgradePartsImageEnableState(true);
                GetWeaponCurrentAndPotentialStatUpgrades(true);
                break;
            // The armour stat upgrade hides the part image, parts text and tooltip until a
            // resistance is chosen. It then draws the three resistance bars from the armour's
            // upgrade flags.
            case (int)Enums.sessionCraftingType.ArmourStatUpgrade:
                SetInventoryPanelState(true);
                SetStatUpgradePartsImageEnableState(false);
                inventoryStatUpgradeItemName.text = thisArmourToUpgrade.name.ToUpper();
                inventoryStatUpgradeItemImage.sprite = Resources.Load<Sprite>("ItemImages/" + thisArmourToUpgrade.name);

                SetWeaponPartsTextEnabledState(false);
                SetTooltipPanelState(false);
                GetArmourCurrentAndPotentialStatUpgrades();
                break;
            // The general crafting view restores the quantity panel and the available/unavailable
            // toggle and resets the header to match a fresh available list. The craft button stays
            // hidden until a recipe is selected.
            default:
                craftButton.SetActive(false);
                SetEnabledStateOfQuantityPanel(true);
                ClearReciepeDisplayObjects();
                availableUnavailableReceipeParentPanel.SetActive(true);
                availableUnavailableToggleButtonPanel.SetActive(true);
                projectAvailabilityTypeHeaderText.gameObject.SetActive(true);
                projectAvailabilityTypeHeaderText.text = "AVAILABLE";

                craftedItemDescriptionText.gameObject.SetActive(true);
                weaponPartsPanel.SetActive(false);
                craftUpgradeStatButton.SetActive(false);
                craftUpgradeTypeButton.SetActive(false);
                projectCraftingComponentHoldingPanel.SetActive(true);

                CreateAvailableReceipeButtons();

                baseItemParentPanel.SetActive(false);
                plusImageParentPanel.SetActive(false);
                break;
        }
    }

    public void SetCurrentlyUpgradedItemDisplayObjectScript(ItemDisplayObjectScript iDosIn)
    {
        currentlyUpgradedItemDisplayObjectScript = iDosIn;
    }

    /// <summary>
    /// Called after each stat upgrade so that the inventory icon shows the new level. It is skipped
    /// while no display entry has been registered.
    /// </summary>
    public void UpdateLevelGraphicOnCurrentlyStatUpgradedItem()
    {
        if (currentlyUpgradedItemDisplayObjectScript != null)
        {
            currentlyUpgradedItemDisplayObjectScript.SetUpgradeLevelImage();
        }
    }

    public void SetInventoryPanelState(bool enabledStateIn)
    {
        inventoryCraftPanel.SetActive(enabledStateIn);
    }

    /// <summary>
    /// Hiding the tooltip, part image and parts text together clears every hover element the armour
    /// stat view shows.
    /// </summary>
    public void HandleMouseOffArmourUpgrade()
    {
        SetTooltipPanelState(false);
        SetStatUpgradePartsImageEnableState(false);
        SetWeaponPartsTextEnabledState(false);
    }

    public void SetTooltipPanelState(bool enabledStateIn)
    {
        invTooltipPanel.SetActive(enabledStateIn);
    }

    /// <summary>
    /// Sets the part id before drawing the text. SetStatUpgradePartsText counts stock by
    /// statUpgradePartID, so reversing the order would show the count of the previous part.
    /// </summary>
    public void SetPartIDForStatUprade(int idIn, int partsRequiredIn = 0)
    {
        Debug.Log("CraftAndRepairManager.SetPartIDForStatUpgrade. Part ID: " + idIn + " parts required: " + partsRequiredIn);
        statUpgradePartID = idIn;
        SetStatUpgradePartsText(partsRequiredIn);
        SetStatUpgradeComponentImage();
    }

    /// <summary>
    /// Resolves the part id to an item name through the item database and loads the sprite of that
    /// name from Resources/ItemImages.
    /// </summary>
    public void SetStatUpgradeComponentImage()
    {
        statUpgradePartImage.sprite = Resources.Load<Sprite>("ItemImages/" + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(statUpgradePartID));
        SetStatUpgradePartsImageEnableState(true);
    }

    public void SetStatUpgradePartsImageEnableState(bool enableStateIn)
    {
        statUpgradePartImage.gameObject.SetActive(enableStateIn);
    }

    //Stat Upgrade
    public void SetWeaponForStatUpgrades(Item thisWeaponIn)
    {
        thisWeaponToUpgrade = thisWeaponIn;
    }

    public void SetStatUpgradeWeaponImage()
    {
        craftedItemImagePanel.GetComponent<Image>().sprite = Resources.Load<Sprite>("ItemImages/" + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(thisWeaponToUpgrade.itemID));
        craftedItemDescriptionText.gameObject.SetActive(false);
        SetStatUpgradePartsText();
    }

    /// <summary>
    /// Counts only inventory 0, so parts held in any other inventory are not counted toward an
    /// upgrade.
    /// </summary>
    public void GetNumberOfStatUpgradeParts()
    {
        availableStatUpgradeParts = uiManagerScript.gameDataScript.GetNumberOfItemTypeInInventory(0, statUpgradePartID); //Using hardcoded inventory index, when multiple bases this will be an issue
    }

    /// <summary>
    /// Draws "required/available" and records the requirement. For example, 3 required with 2 in
    /// stock draws "3/2" in red and clears canUpgradeItemStat, while 2 required with 5 in stock
    /// draws "2/5" in white and leaves the flag as it is.
    /// </summary>
    public void SetStatUpgradePartsText(int partsRequired = 0)
    {
        Debug.Log("CraftAndRepairManager.SetStatUpgradePartsText. Req parts: " + partsRequired);
        GetNumberOfStatUpgradeParts();
        requiredStatUpgradeParts = partsRequired;


        if (partsRequired > availableStatUpgradeParts)
        {
            weaponPartsText.text = "<color=Red>" + partsRequired.ToString() + "/" + availableStatUpgradeParts.ToString() + "</color>";
            canUpgradeItemStat = false;
        }
        else
        {
            weaponPartsText.text = "<color=White>" + partsRequired.ToString() + "/" + availableStatUpgradeParts.ToString() + "</color>";
        }

        SetWeaponPartsTextEnabledState(true);
    }

    public void SetWeaponPartsTextEnabledState(bool enableStateIn)
    {
        weaponPartsText.gameObject.SetActive(enableStateIn);
    }

    /// <summary>
    /// Finds the first inventory-0 position that holds statUpgradePartID, reduces that stack by
    /// partsUsedIn, and then removes stacks left at zero. The final call redraws the count with 0
    /// required, so the text shows the new stock.
    /// </summary>
    public void ReduceNumberOfWeaponPartsInHomeInventory(int partsUsedIn)
    {
        Vector3 posOfPartsToUse = uiManagerScript.gameDataScript.GetPositionOfItemIdInInventory(0, statUpgradePartID);
        uiManagerScript.gameDataScript.ReduceInventoryItemAmount((int)posOfPartsToUse.x, (int)posOfPartsToUse.y, (int)posOfPartsToUse.z, partsUsedIn);
        Debug.Log("CraftAndRepairManager.ReduceNumberOfWeaponPartsInHomeInventory. Method called. Parts used: " + partsUsedIn + " / part id: " + statUpgradePartID);
        uiManagerScript.gameDataScript.ClearZeroCountItems(0);
        SetStatUpgradePartsText(0);
    }

    public void SetCraftersText(int numberOfCraftersIn)
    {
        invWorkers.text = numberOfCraftersIn + " Workers";
    }

    /// <summary>
    /// Shows the required crafting skill in white when the best available skill meets it and in red
    /// otherwise. A shortfall also clears canUpgradeItemStat, which blocks the next player stat
    /// upgrade.
    /// </summary>
    public void SetCraftSkillTextAndCheckIfPreventsCrafting(int maxPlayerCraftSkillIn, int requiredCraftSkillIn)
    {
        if (maxPlayerCraftSkillIn >= requiredCraftSkillIn)
        {
            invCraftingSkill.text = "<color=White>Crafting " + requiredCraftSkillIn + "</color>";
        }
        else
        {
            invCraftingSkill.text = "<color=Red>Crafting " + requiredCraftSkillIn + "</color>";
            canUpgradeItemStat = false;
        }
    }

    /// <summary>
    /// Compares against facilityLevels[0], the workshop entry used for stat upgrades. A level below
    /// the requirement turns the text red and clears canUpgradeItemStat.
    /// </summary>
    public void SetWorkshopSkillText(int reqWorkshopLevelIn)
    {
        if (uiManagerScript.gameDataScript.facilityDataScript.facilityLevels[0] < reqWorkshopLevelIn)
        {
            invWorskshopLevel.text = "<color=red>Workshop " + reqWorkshopLevelIn + "</color>";
            canUpgradeItemStat = false;
        }
        else
        {
            invWorskshopLevel.text = "<color=White>Workshop " + reqWorkshopLevelIn + "</color>";
        }
    }

    public void GetArmourCurrentAndPotentialStatUpgrades()
    {
        Debug.Log("GameDataScript.GetAvailableAndUnavailableCraftingReceipesForArmour. Method called");
        // The weapon-type notification is hidden because this view only shows armour. Every
        // upgrade element is hidden before the three resistance pairs are shown again, so no
        // weapon bars are left on screen.
        weaponTypeUpgradeNotification.gameObject.SetActive(false);

        for (int i = 0; i < weaponUpgradeUIComponentList.Count; i++)
        {
            weaponUpgradeUIComponentList[i].gameObject.SetActive(false);
        }

        // Counts down from three, once for each resistance whose flag in armourUpgradeList is set.
        // It reaches 0 only when all three are set, and only then can the type-upgrade button
        // appear.
        int numberOfResistancesMaxedOut = 3;

        //Determine full or low bars for each resistance type in the armour upgrade UI, also determine if all available resitances are maxed out to show the Armour Type Upgrade button
        if (thisArmourToUpgrade.armourUpgradeList[0])
        {
            weaponUpgradeUIComponentList[10].ConfigureElement(1, 1);
            weaponUpgradeUIComponentList[11].ConfigureElement(0, 0);
            numberOfResistancesMaxedOut -= 1;
        }
        else
        {
            weaponUpgradeUIComponentList[10].ConfigureElement(0, 1);
            weaponUpgradeUIComponentList[11].ConfigureElement(0, 0);
        }

        if (thisArmourToUpgrade.armourUpgradeList[1])
        {
            weaponUpgradeUIComponentList[12].ConfigureElement(1, 1);
            weaponUpgradeUIComponentList[13].ConfigureElement(0, 0);
            numberOfResistancesMaxedOut -= 1;
        }
        else
        {
            weaponUpgradeUIComponentList[12].ConfigureElement(0, 1);
            weaponUpgradeUIComponentList[13].ConfigureElement(0, 0);
        }

        if (thisArmourToUpgrade.armourUpgradeList[2])
        {
            weaponUpgradeUIComponentList[14].ConfigureElement(1, 1);
            weaponUpgradeUIComponentList[15].ConfigureElement(0, 0);
            numberOfResistancesMaxedOut -= 1;
        }
        else
        {
            weaponUpgradeUIComponentList[14].ConfigureElement(0, 1);
            weaponUpgradeUIComponentList[15].ConfigureElement(0, 0);
        }

        // For example, with two of three flags set the count ends at 1, so the button stays
        // hidden. The notification still shows if upgradedItemID is not -1, telling the player
        // that a type upgrade exists once every resistance is done.
        if (thisArmourToUpgrade.upgradedItemID != -1 && numberOfResistancesMaxedOut == 0)
        {
            inventoryUpgradeItemTypeButton.SetActive(true);
        }
        else
        {
            inventoryUpgradeItemTypeButton.SetActive(false);
            if (thisArmourToUpgrade.upgradedItemID == -1)
            {
                armourUpgradeNotification.gameObject.SetActive(false);
            }
            else
            {
                armourUpgradeNotification.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Uses the requiredStatUpgradeParts left by the last SetStatUpgradePartsText call. Parts, time
    /// and the display are only touched when canUpgradeItemStat is true, while the inventory is
    /// refreshed in both cases.
    /// </summary>
    public void CompleteArmourStatUpgrade(int upgradeTypeIn)
    {
        Debug.Log("CraftAndRepairManager.CompleteArmourStatUpgrade. " + thisArmourToUpgrade.name + " required stat upgrade parts: " + requiredStatUpgradeParts);
        if (canUpgradeItemStat)
        {
            uiManagerScript.uiInputAudioScript.PlayUIPositive();

            // The type codes 10, 12 and 14 are the same indices as the even UI elements and the
            // tooltip cases, and they map to resistances 0, 1 and 2.
            switch (upgradeTypeIn)
            {
                case 10:
                    thisArmourToUpgrade.UpgradeArmourDamageResistance(0);
                    break;
                case 12:
                    thisArmourToUpgrade.UpgradeArmourDamageResistance(1);
                    break;
                case 14:
                    thisArmourToUpgrade.UpgradeArmourDamageResistance(2);
                    break;
            }
            // Parts are deducted before the bars are redrawn, so the parts text and stock match
            // the upgraded armour.
            ReduceNumberOfWeaponPartsInHomeInventory(requiredStatUpgradeParts);
            GetArmourCurrentAndPotentialStatUpgrades();
            SetWeaponPartsTextEnabledState(false);
            SetStatUpgradePartsImageEnableState(false);

            UpdateLevelGraphicOnCurrentlyStatUpgradedItem();

            uiManagerScript.PassTime(upgradeTimeInMinute, 0);
        }
        else
        {
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }
        uiManagerScript.RefreshInventory(false);
    }

    //Armour Type Upgrade
    public CraftingReceipe ReturnArmourTypeUpgradeRecipe(Item thisArmourIn)
    {
        // Builds a one-off recipe for moving the armour to its upgraded type. It also writes the
        // skill, facility, worker and time texts and may clear canCraftCurrentReceipe, although
        // SetActiveReceipe later resets and rechecks all of these.
        Debug.Log("CratAndRepairManager.ReturnArmourTypeUpgradeRecipe. Method called");
        string upgradeDesc = string.Empty;

        int craftingSkillRequired = thisArmourIn.armourUpgradeCraftingSkill;
        int requiredWorkshopLevel = thisArmourIn.armourUpgradeWorkshopLevel;

        // Slot 3 selects the type-upgrade entry in the armour's component lists. CraftItem also
        // reads the recipe's activeIconNumber, where a value below 3 means a resistance upgrade
        // and 3 means a type change.
        int activeIconNumber = 3;

        int upgradedItemId = -1;

        if (thisArmourIn.upgradedItemID != -1)
        {
            upgradeDesc += "This will upgrade the armour to an improved version of the current type.";
            upgradedItemId = thisArmourIn.upgradedItemID;
            activeIconNumber = 3;

            CraftingReceipe currentCraftingReceipe;

            Item upgradedItemScript = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(upgradedItemId);
            // One of the arguments grows with the armour tier as 0.5 plus 0.5 per tier, so tier 2
            // gives 1.5. The component id and amount come from upgradeComponentIdList and
            // upgradeComponentQuantityList at index 3.
            currentCraftingReceipe = new CraftingReceipe(upgradedItemScript.name, -1, upgradedItemScript.itemID, activeIconNumber, 1, 1, craftingSkillRequired, 0, requiredWorkshopLevel, 0.5f + (thisArmourIn.tier * 0.5f), thisArmourIn.upgradeComponentIdList[activeIconNumber], thisArmourIn.upgradeComponentQuantityList[activeIconNumber], upgradeDesc, activeIconNumber);

            //Get the highest crafting skill available for reporting during rececipe
            int highestCraftSkillPositionIndex = -1;
            // The x component of the returned vector is the party index of the best crafter for
            // skill slot 4, the same slot read from charSkillList below.
            highestCraftSkillPositionIndex = (int)uiManagerScript.gameDataScript.GetHighestPartySkillLevelPositionAndValue(4, false, false).x;

            if (highestCraftSkillPositionIndex == -1) //If there were no available ally to check skill, check the player's own
            {
                highestCraftSkillPositionIndex = 0;
            }

            // The index may be 0 from the fallback above, so allAlliesContainerList must hold at
            // least one entry.
            int highestCraftSkill = uiManagerScript.gameDataScript.allAlliesContainerList[highestCraftSkillPositionIndex].charSkillList[4].finalSkillValue; //Get the highest final skill value, with dice rolling determining the roll for each ally

            //Check available manpower, using all members capable of crafting and pass it to totalManpowerMultiplier to alter the time taken

            Vector2 totalCraftingManpowerAndCount = uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();
            int totalAvailableManpower = (int)totalCraftingManpowerAndCount.x;
            availableCraftersText.text = (int)totalCraftingManpowerAndCount.y + " Workers";

            // The recipe time is divided by the manpower total and scaled by 150, giving hours.
            // For example, a time of 2 with 300 manpower gives 2 / 300 * 150 = 1 hour, which is 60
            // minutes; with a batch of 3 the text shows 180.
            float adjustedCraftingTime = currentCraftingReceipe.craftingTime / (float)totalAvailableManpower * 150f;

            int adjustedCraftedTimeInMinutes = (int)(adjustedCraftingTime * 60);
            craftTimeText.text = "<color=white>" + (adjustedCraftedTimeInMinutes * craftBatchQuantity).ToString() + " </color>mins";

            if (currentCraftingReceipe.craftingSkillRequired > highestCraftSkill)
            {
                canCraftCurrentReceipe = false;
                craftingSkillText.text = "Crafting <color=red>" + currentCraftingReceipe.craftingSkillRequired + "</color>";
            }
            else
            {
                craftingSkillText.text = "Crafting <color=white>" + currentCraftingReceipe.craftingSkillRequired + "</color>";
            }

            // requiredFacilityID indexes both facilityLevels and Enums.facilityTypeStrings, so it
            // must be valid for both arrays.
            if (uiManagerScript.gameDataScript.facilityDataScript.facilityLevels[currentCraftingReceipe.requiredFacilityID] < currentCraftingReceipe.requiredFacilityLevel)
            {
                facilityRequirementsText.text = "<color=red>" + Enums.facilityTypeStrings[currentCraftingReceipe.requiredFacilityID] + " " + currentCraftingReceipe.requiredFacilityLevel + "</color>";
                canCraftCurrentReceipe = false;
            }
            else
            {
                facilityRequirementsText.text = "<color=white>" + Enums.facilityTypeStrings[currentCraftingReceipe.requiredFacilityID] + " " + currentCraftingReceipe.requiredFacilityLevel + "</color>";
            }

            return currentCraftingReceipe;
        }

        return null; //If code gets this far there was no possible upgrade and this shouldn't have been called
    }

    //Weapon Stat Upgrade
    public void GetWeaponCurrentAndPotentialStatUpgrades(bool isPlayerRequestedIn)
    {
        armourUpgradeNotification.gameObject.SetActive(false);
        // Upgrade data is chosen by the weapon's weaponType, which must be a valid index into
        // weaponUpgradeDataList. Other helpers read weaponUpgradeData later, so this call must
        // come before them.
        weaponUpgradeData = uiManagerScript.gameDataScript.weaponUpgradeDataScript.weaponUpgradeDataList[thisWeaponToUpgrade.weaponType];

        // With false, only weaponUpgradeData is loaded and no UI is touched. UpgradeSavedWeapon
        // relies on this to reapply saved upgrades in the background.
        if (isPlayerRequestedIn)
        {
            for (int i = 0; i < weaponUpgradeUIComponentList.Count; i++)
            {
                weaponUpgradeUIComponentList[i].gameObject.SetActive(false);
            }

            // Position i in weaponUpgrades matches position i in upgradeTypes and maxUpgradeLevel,
            // while the UI element is chosen by the type code itself.
            for (int i = 0; i < weaponUpgradeData.upgradeTypes.Count; i++)
            {
                weaponUpgradeUIComponentList[weaponUpgradeData.upgradeTypes[i]].ConfigureElement(thisWeaponToUpgrade.weaponUpgrades[i], weaponUpgradeData.maxUpgradeLevel[i]);
               
            }
        }
    }

    /// <summary>
    /// Reapplies every stored upgrade count to the weapon's stats without any cost. CraftItem calls
    /// it right after a weapon changes type, so the new type's stats take on the upgrades already
    /// bought.
    /// </summary>
    public void UpgradeSavedWeapon(Item savedWeaponToUpgradeIn)
    {
        SetWeaponForStatUpgrades(savedWeaponToUpgradeIn);
        GetWeaponCurrentAndPotentialStatUpgrades(false);

        for (int i = 0; i < thisWeaponToUpgrade.weaponUpgrades.Count; i++)
        {
            if (thisWeaponToUpgrade.weaponUpgrades[i] > 0)
            {
                // Each stored count goes in as a single call with isPlayerRequestedIn false. This
                // charges no parts or time, plays no sounds and leaves the weaponUpgrades counts
                // unchanged.
                CompleteWeaponStatUpgrade(weaponUpgradeData.upgradeTypes[i], thisWeaponToUpgrade.weaponUpgrades[i], false);
            }

        }
    }

    /// <summary>
    /// Applies one stat change to thisWeaponToUpgrade. A player request needs canUpgradeItemStat
    /// and then pays in parts and time. A replay (isPlayerRequestedIn false) always applies and
    /// leaves the counts alone.
    /// </summary>
    public void CompleteWeaponStatUpgrade(int upgradeTypeIn, int numberOfUpgradesIn, bool isPlayerRequestedIn)
    {
        if ((canUpgradeItemStat && isPlayerRequestedIn) || !isPlayerRequestedIn)
        {
            if (isPlayerRequestedIn)
            {
                uiManagerScript.uiInputAudioScript.PlayUIPositive();
            }

            // Damage is worked out from baseDamage plus all earlier upgrades, not from the current
            // value. A replay therefore passes 0 extra upgrades, because the stored count already
            // covers them. The other stats add to their current value and so receive the full
            // count.
            if (upgradeTypeIn == 0)
            {
                if (isPlayerRequestedIn)
                {
                    UpgradeWeaponDamage(numberOfUpgradesIn);
                }
                else
                {
                    UpgradeWeaponDamage(0);
                }

            }
            else if (upgradeTypeIn == 1)
            {
                UpgradeWeaponRange(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 2)
            {
                UpgradeCTHBonus(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 3)
            {
                UpgradeCriticalChance(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 4)
            {
                UpgradeReloadAP(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 5)
            {
                UpgradeClipSize(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 7)
            {
                UpgradeSpreadAngle(numberOfUpgradesIn);
            }
            else if (upgradeTypeIn == 8)
            {
                UpgradeMeleeSpecialEffectChance(numberOfUpgradesIn);
            }
            else
            {
                // Every type code not matched above, 9 included, ends here.
                UpgradeArmourDamage(numberOfUpgradesIn);
            }

            if (isPlayerRequestedIn)
            {
                // The stat is applied before the count is incremented. ReturnUpgradedDamage reads
                // the count before the increment and adds numberOfUpgradesIn itself, so
                // incrementing first would count this upgrade twice.
                int weaponUpgradePosition = GetPositionOfUpgradeType(upgradeTypeIn);

                thisWeaponToUpgrade.weaponUpgrades[weaponUpgradePosition]++;

                // The cost equals the new level. Going from level 1 to level 2 consumes 2 parts,
                // so each later level costs more.
                int numberOfPartsToUse = thisWeaponToUpgrade.weaponUpgrades[weaponUpgradePosition];
                ReduceNumberOfWeaponPartsInHomeInventory(numberOfPartsToUse);
                GetWeaponCurrentAndPotentialStatUpgrades(true);
                uiManagerScript.PassTime(upgradeTimeInMinute, 0);

                UpdateLevelGraphicOnCurrentlyStatUpgradedItem();

                // Totals the maximum and current levels across every upgrade slot of this weapon
                // type. The achievement unlocks only when the current total reaches the maximum
                // total.
                if (SteamAchievements.instance != null)
                {
                    weaponUpgradeData = uiManagerScript.gameDataScript.weaponUpgradeDataScript.weaponUpgradeDataList[thisWeaponToUpgrade.weaponType];

                    int maxUpgradeTotal = 0;
                    int currentUpgradeAmount = 0;

                    for(int i = 0; i < weaponUpgradeData.upgradeTypes.Count; i++)
                    {
                        maxUpgradeTotal += weaponUpgradeData.maxUpgradeLevel[i];
                        currentUpgradeAmount += thisWeaponToUpgrade.weaponUpgrades[i];
                    }

                    Debug.Log("CraftAndRepairManager.CompleteWeaponStatUpgraded. Completed " + currentUpgradeAmount + " of " + maxUpgradeTotal);

                    if (currentUpgradeAmount >= maxUpgradeTotal)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_46);
                    }
                }
            }

        }
        else
        {
            if (isPlayerRequestedIn)
            {
                uiManagerScript.uiInputAudioScript.PlayUINegative();
            }
        }

        uiManagerScript.RefreshInventory(false);
    }

    /// <summary>
    /// The default of one upgrade is for callers that apply a single step.
    /// CompleteWeaponStatUpgrade always passes an explicit count.
    /// </summary>
    public void UpgradeWeaponDamage(int numberOfUpgradesIn = 1)
    {
        thisWeaponToUpgrade.damage = ReturnUpgradedDamage(numberOfUpgradesIn);
    }

    public void UpgradeWeaponRange(int numberOfUpgradesIn = 1)
    {
        thisWeaponToUpgrade.maxEffectiveRange = ReturnUpgradedRange(numberOfUpgradesIn);
    }

    public void UpgradeCTHBonus(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.cthUpgradeBonus = ReturnUpgradedCTHBonus(numberOfUpgradesToApplyNowIn);
    }

    public void UpgradeCriticalChance(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.criticalChance = ReturnUpgradedCriticalChance(numberOfUpgradesToApplyNowIn);
    }

    public void UpgradeReloadAP(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.reloadAP = ReturnUpgradedReloadAP(numberOfUpgradesToApplyNowIn);
    }

    public void UpgradeClipSize(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.clipCapacity = ReturnUpgradedClipSize(numberOfUpgradesToApplyNowIn);
    }

    public void UpgradeDurability(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.itemMaxCondition = ReturnUpgradeDurability(numberOfUpgradesToApplyNowIn);
    }

    public void UpgradeSpreadAngle(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.areaOfEffect = ReturnUpgradedSpreadAngle(numberOfUpgradesToApplyNowIn);
    }

    /// <summary>
    /// The result goes into maxEffectiveRange, the same field GetMeleeEffectChance reads, so the
    /// tooltip and the stored value agree.
    /// </summary>
    public void UpgradeMeleeSpecialEffectChance(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.maxEffectiveRange = ReturnUpgradedMeleeEffectChance(numberOfUpgradesToApplyNowIn);
    }

    /// <summary>
    /// The result goes into minimumRange, the field GetArmourDamage reads.
    /// </summary>
    public void UpgradeArmourDamage(int numberOfUpgradesToApplyNowIn = 1)
    {
        thisWeaponToUpgrade.minimumRange = ReturnUpgradedArmourDamage(numberOfUpgradesToApplyNowIn);
    }

    /// <summary>
    /// Linear search that maps a type code to its position in upgradeTypes, the position used to
    /// index weaponUpgrades. It returns -1 when the weapon data has no such type.
    /// </summary>
    public int GetPositionOfUpgradeType(int requestedUpgradeTypeIn)
    {
        for (int i = 0; i < weaponUpgradeData.upgradeTypes.Count; i++)
        {
            if (weaponUpgradeData.upgradeTypes[i] == requestedUpgradeTypeIn)
            {
                return i;
            }
        }

        return -1;
    }

    //STAT FUNCTIONS
    //Damage
    public float GetCurrentDamage()
    {
        return thisWeaponToUpgrade.damage;
    }

    /// <summary>
    /// weaponUpgrades[0] is read as the count of damage upgrades already bought.
    /// </summary>
    public float ReturnUpgradedDamage(int numberOfUpgradesIn = 1)
    {
        int numberOfPrevUpgrades = thisWeaponToUpgrade.weaponUpgrades[0];

        // For example, baseDamage 10, damageMultiplierPerTier 0.15, 1 earlier upgrade and 1 new
        // one give 10 + 10 * 0.15 * 2 = 13. The result is independent of the current damage value,
        // so repeated calls with the same counts always return the same number.
        float upgradedDamage = thisWeaponToUpgrade.baseDamage + (thisWeaponToUpgrade.baseDamage * (weaponUpgradeData.damageMultiplierPerTier * (numberOfPrevUpgrades + numberOfUpgradesIn)));
        return upgradedDamage;
    }

    //Range
    public int GetCurrentRange()
    {
        return thisWeaponToUpgrade.maxEffectiveRange;
    }

    /// <summary>
    /// Adds a fixed step per upgrade to the current value. For example, range 5, a step of 2 and 3
    /// upgrades give 11.
    /// </summary>
    public int ReturnUpgradedRange(int numberOfUpgradesToApplyNowIn = 1)
    {
        return thisWeaponToUpgrade.maxEffectiveRange + (weaponUpgradeData.effectiveRangeIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    //CTH
    public int GetCurrentCTHBonus()
    {
        return thisWeaponToUpgrade.cthUpgradeBonus;
    }

    public int ReturnUpgradedCTHBonus(int numberOfUpgradesToApplyNowIn = 1)
    {
        return thisWeaponToUpgrade.cthUpgradeBonus + (weaponUpgradeData.bonusCTHIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    public float GetCurrentCriticalChance()
    {
        Debug.Log("CraftAndRepair.GetCurrentCriticalChance. Method called. Current crit chance: " + thisWeaponToUpgrade.criticalChance);
        return thisWeaponToUpgrade.criticalChance;
    }

    public float ReturnUpgradedCriticalChance(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetCurrentCriticalChance() + (numberOfUpgradesToApplyNowIn * weaponUpgradeData.criticalHitBonusPerTier);
    }

    //AP to reload
    public int GetCurrentReloadAP()
    {
        return thisWeaponToUpgrade.reloadAP;
    }
    
    /// <summary>
    /// Reload cost goes down rather than up. For example, 4 AP with a reduction of 1 per tier and
    /// one upgrade gives 3 AP, and the ReturnReloadAPString tooltip shows "4AP &gt; 3AP".
    /// </summary>
    public int ReturnUpgradedReloadAP(int numberOfUpgradesToApplyNowIn = 1)
    {
        return thisWeaponToUpgrade.reloadAP - (weaponUpgradeData.reloadAPReductionPerTier * numberOfUpgradesToApplyNowIn);
    }

    //Clip size
    public int GetCurrentClipSize()
    {
        return thisWeaponToUpgrade.clipCapacity;
    }

    public int ReturnUpgradedClipSize(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetCurrentClipSize() + (weaponUpgradeData.clipSizeIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    //Durability
    public float GetCurrentDurability()
    {
        return thisWeaponToUpgrade.itemMaxCondition;
    }

    public float ReturnUpgradeDurability(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetCurrentDurability() + (weaponUpgradeData.durabilityBonusPerTier * numberOfUpgradesToApplyNowIn);
    }

    //Melee Spread
    public int GetSpreadAngle()
    {
        return thisWeaponToUpgrade.areaOfEffect;
    }

    public int ReturnUpgradedSpreadAngle(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetSpreadAngle() + (weaponUpgradeData.spreadAngleIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    //Melee Special
    public int GetMeleeEffectChance()
    {
        return thisWeaponToUpgrade.maxEffectiveRange;
    }

    public int ReturnUpgradedMeleeEffectChance(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetMeleeEffectChance() + (weaponUpgradeData.meleeSpecialIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    //Armour Damage
    public int GetArmourDamage()
    {
        return thisWeaponToUpgrade.minimumRange;
    }

    public int ReturnUpgradedArmourDamage(int numberOfUpgradesToApplyNowIn = 1)
    {
        return GetArmourDamage() + (weaponUpgradeData.armourDamageIncreasePerTier * numberOfUpgradesToApplyNowIn);
    }

    /// <summary>
    /// Type codes 0 to 9 describe weapon stats on thisWeaponToUpgrade, and 10 to 15 describe absorb
    /// and resist for thisArmourToUpgrade. Whichever item the code refers to must be set before the
    /// tooltip is asked for.
    /// </summary>
    public string GetStatUpgradeTooltip(int upgradeTypeIn)
    {
        Debug.Log("CraftAndRepairManager.GetStatUpgradeTooltip. Method called. UpgradeType.");
        switch(upgradeTypeIn)
        {
            case 0: //Damage
                return ReturnDamageUpgradeString();

            case 1: //Range
                return ReturnRangeUpgradeString();

            case 2: //CTH bonus
                return ReturnBonusCTHString();

            case 3:
                return ReturnCriticalChanceUpgradeString();
               
            case 4: //AP to reload
                return ReturnReloadAPString();
                
            case 5: //Clip Size
                return ReturnClipSizeUpgradeString();

            case 7: //Spread (melee weapons)
                return ReturnSpreadAngleUpgradeString();

            case 8: //Melee Special (melee weapons)
                return ReturnMeleeEffectUpgradeString();

            case 9: //Armour Damage (melee weapons)
                return ReturnArmourDamageUpgradString();

            case 10:
                return ReturnMeleeAbsorbString();

            case 11:
                return ReturnMeleeResistString();

            case 12:
                return ReturnFirearmAbsorbString();

            case 13:
                return ReturnFirearmsResistString();

            case 14:
                return ReturnExplosiveAbsorbString();

            // Any code not listed, 15 included, returns the explosive resistance string.
            default:
                return ReturnExplosiveResistString();

        }
    }

    /// <summary>
    /// Previews a single upgrade from the current value. For example, current damage 10 with an
    /// upgraded value of 11.5 reads "10.0 &gt; 11.5", since both values are formatted to one
    /// decimal place.
    /// </summary>
    public string ReturnDamageUpgradeString()
    {
        float currentDamage = GetCurrentDamage();
        float upgradedDamage = ReturnUpgradedDamage();

        string rangeStat1 = currentDamage.ToString("f1") + " > " + upgradedDamage.ToString("f1");
        return rangeStat1;
    }

    public string ReturnRangeUpgradeString()
    {
        int currentRange = GetCurrentRange();
        int upgradedRange = ReturnUpgradedRange();

        string rangeStat1 = currentRange + " > " + upgradedRange;
        return rangeStat1;
    }

    public string ReturnBonusCTHString()
    {
        int currentCTH = GetCurrentCTHBonus();
        int upgradedCTH = ReturnUpgradedCTHBonus();

        string cthStat = currentCTH + "% > " + upgradedCTH + "%";
        return cthStat;
    }

    public string ReturnCriticalChanceUpgradeString()
    {
        // Both values use "f0", so fractional crit chances are rounded to whole percentages in the
        // tooltip only, and the stored value is not changed.
        float currentCrit = GetCurrentCriticalChance();
        float upgradedCrit = ReturnUpgradedCriticalChance();

        string critString = currentCrit.ToString("f0") + "% > " + upgradedCrit.ToString("f0") + "%";
        return critString;
    }

    public string ReturnReloadAPString()
    {
        int currentReloadAP = GetCurrentReloadAP();
        int upgradedReloadAP = ReturnUpgradedReloadAP();

        string reloadAPString = currentReloadAP + "AP > " + upgradedReloadAP + "AP";

        return reloadAPString;
    }

    public string ReturnClipSizeUpgradeString()
    {
        int currentClipSize = GetCurrentClipSize();
        int upgradedClipSize = ReturnUpgradedClipSize();

        string rangeStat1 = currentClipSize + " > " + upgradedClipSize;
        return rangeStat1;
    }

    public string ReturnDurabilityUpgradeString()
    {
        float currentDurability = GetCurrentDurability();
        float upgradedDurability = ReturnUpgradeDurability();

        string rangeStat = currentDurability + " > " + upgradedDurability;
        return rangeStat;


    }

    public string ReturnSpreadAngleUpgradeString()
    {
        int currentSpread = GetSpreadAngle();
        int upgradedSpread = ReturnUpgradedSpreadAngle();

        string spreadString = currentSpread + " > " + upgradedSpread;
        return spreadString;


    }

    public string ReturnMeleeEffectUpgradeString()
    {
        int currentEffect = GetMeleeEffectChance();
        int upgradedEffect = ReturnUpgradedMeleeEffectChance();

        string effectString = currentEffect + "% > " + upgradedEffect +"%";
        return effectString;


    }

    public string ReturnArmourDamageUpgradString()
    {
        int currentDamage = GetArmourDamage();
        int upgradedDamage = ReturnUpgradedArmourDamage();

        // Both the current value and the upgraded value index Enums.armourDamageLevelStrings, so
        // an upgrade that goes past the last level would fall outside the array.
        string armourDamageString = Enums.armourDamageLevelStrings[currentDamage] + " > " + Enums.armourDamageLevelStrings[upgradedDamage];
        return armourDamageString;

    }

    /// <summary>
    /// The armour previews add the per-resistance bonus at index 0 for melee, 1 for firearms and 2
    /// for explosives, matching the resistance numbers used by UpgradeArmourDamageResistance.
    /// </summary>
    public string ReturnMeleeAbsorbString()
    {
        string absorbString = thisArmourToUpgrade.maxMeleeDR + " > " + (thisArmourToUpgrade.maxMeleeDR + thisArmourToUpgrade.armourUpgradeDRBonus[0]);
        return absorbString;
    }
    
    public string ReturnMeleeResistString()
    {
        string resistString = thisArmourToUpgrade.maxMeleeResistance + "% > " + (thisArmourToUpgrade.maxMeleeResistance + thisArmourToUpgrade.armourUpgradeResistanceBonus[0]) + "%";
        return resistString;
    }
    
    public string ReturnFirearmAbsorbString()
    {
        string absorbString = thisArmourToUpgrade.maxFirearmDR + " > " + (thisArmourToUpgrade.maxFirearmDR + thisArmourToUpgrade.armourUpgradeDRBonus[1]);
        return absorbString;
    }
    
    public string ReturnFirearmsResistString()
    {
        string resistString = thisArmourToUpgrade.maxFirearmResistance + "% > " + (thisArmourToUpgrade.maxFirearmResistance + thisArmourToUpgrade.armourUpgradeResistanceBonus[1]) + "%";
        return resistString;
    }
    
    public string ReturnExplosiveAbsorbString()
    {
        string absorbString = thisArmourToUpgrade.maxExplosiveDR + " > " + (thisArmourToUpgrade.maxExplosiveDR + thisArmourToUpgrade.armourUpgradeDRBonus[2]);
        return absorbString;
    }
    
    public string ReturnExplosiveResistString()
    {
        string resistString = thisArmourToUpgrade.maxExplosiveResistance + "% > " + (thisArmourToUpgrade.maxExplosiveResistance + thisArmourToUpgrade.armourUpgradeResistanceBonus[2]) + "%";
        return resistString;
    }

    //Recipe Display
    public void PassWeaponForUpgrade(Item thisWeaponIn)
    {
        Debug.Log("UIManagerScript.PassWeaponForUpgrade. Method called. This weapon: " + thisWeaponIn.name + " receipe: " + thisWeaponIn.upgradedItemID);
        SetWeaponForStatUpgrades(thisWeaponIn);
    }

    /// <summary>
    /// After setting the flag, the header text and the button list are both rebuilt from it, so
    /// they never show different lists.
    /// </summary>
    public void SwitchReceipeAvailabilityType(bool showAvailableReciepesIn)
    {
        Debug.Log("CraftAndRepairManager.SwitchAvailabilityType. Method called");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        if (showAvailableReciepesIn)
        {
            isShowingAvailableReceipes = showAvailableReciepesIn;
        }
        else
        {
            isShowingAvailableReceipes = showAvailableReciepesIn;
        }

        SetRecipeAvailabilityText();
        CreateAvailableReceipeButtons();
    }

    public void SetRecipeAvailabilityText()
    {
        if(isShowingAvailableReceipes)
        {
            projectAvailabilityTypeHeaderText.text = "AVAILABLE";
        }
        else
        {
            projectAvailabilityTypeHeaderText.text = "UNAVAILABLE";
        }
    }

    /// <summary>
    /// Shows the game data's available or unavailable recipe list according to
    /// isShowingAvailableReceipes. The old buttons are destroyed and the tracking list is cleared
    /// first, so repeated calls do not stack duplicate buttons.
    /// </summary>
    public void CreateAvailableReceipeButtons()
    {
        List<CraftingReceipe> tempReceipeList = new List<CraftingReceipe>();

        if (isShowingAvailableReceipes)
        {
            Debug.Log("HBS.PopulateAvailableReceipes. Method called. Number of available reciepes is: " + uiManagerScript.gameDataScript.availableCraftingReceipes.Count);
            tempReceipeList = uiManagerScript.gameDataScript.availableCraftingReceipes;
        }
        else
        {
            Debug.Log("HBS.PopulateAvailableReceipes. Method called. Number of unavailable reciepes is: " + uiManagerScript.gameDataScript.unavailableCraftingReceipes.Count);
            tempReceipeList = uiManagerScript.gameDataScript.unavailableCraftingReceipes;
        }

        //Destroy current receipes

        for (int i = 0; i < craftingReceipeDisplayObjectList.Count; i++)
        {
            Destroy(craftingReceipeDisplayObjectList[i]);
        }

        craftingReceipeDisplayObjectList.Clear();

        Debug.Log("UIManager.PopulateAvailableReceipes. (PRE) Number of receipes in display objects list is: " + craftingReceipeDisplayObjectList.Count);

        // Each button receives its recipe and the UI manager so it can open the recipe when
        // clicked. Its sprite is loaded by the crafted item's name, so the name must match an
        // asset in Resources/ItemImages.
        for (int i = 0; i < tempReceipeList.Count; i++)
        {
            GameObject newButtonInstance = Instantiate(receipeListButtonPrefab);
            craftingReceipeDisplayObjectList.Add(newButtonInstance); //Store all receipes displayed for destroying later
            ReceipeDisplayButtonScript thisButton = newButtonInstance.GetComponent<ReceipeDisplayButtonScript>();
            thisButton.thisReceipe = tempReceipeList[i];
            thisButton.uiManagerScript = uiManagerScript;
            thisButton.itemImage.sprite = Resources.Load<Sprite>("ItemImages/" + tempReceipeList[i].craftedItemName);
            thisButton.SetUpgradeIcon();
            newButtonInstance.transform.SetParent(projectCreateReceipeList.transform, false);

            // Integer division selects ammo with crafted ids 10 to 19. For example, 12 / 10 = 1
            // matches, while 21 / 10 = 2 does not. Those buttons are given
            // itemDetailAndLevelSprites[0] in place of the usual image.
            if (tempReceipeList[i].itemType == 5 && (tempReceipeList[i].craftedItemId / 10) == 1)
            {
                thisButton.SetItemImage(uiManagerScript.itemDetailAndLevelSprites[0]); //Turn the conatiner image off since the first ammo items are always bullets
            }

        }
        Debug.Log("UIManager.PopulateAvailableReceipes. (POST) Number of receipes in display objects list is: " + craftingReceipeDisplayObjectList.Count);

    }

    /// <summary>
    /// Makes the recipe current and re-evaluates it from scratch for the current batch size. The
    /// craft button is shown only when skill, facility and every component pass.
    /// IncreaseCraftQuantity, DecreaseCraftQuantity and CraftItem call it again to refresh the
    /// display.
    /// </summary>
    public void SetActiveReceipe(CraftingReceipe craftingReceipeIn, bool resetCraftQuantityToOne = false)
    {
        Debug.Log("UIManagerScript.SetActiveReceipe. Method called. Crafted item type is: " + craftingReceipeIn.itemType);

        if(resetCraftQuantityToOne)
        {
            craftBatchQuantity = 1;
        }

        // The quantity label is updated before the layout so that it shows the batch size the
        // checks below use.
        UpdateCraftBatchQuantity();

        //Destroy the old components
        for (int i = 0; i < craftingComponentPanelList.Count; i++)
        {
            Destroy(craftingComponentPanelList[i]);
        }

        craftingComponentPanelList.Clear();

        craftedItemParentPanel.SetActive(true);

        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        currentReceipe = craftingReceipeIn;

        craftedItemImagePanel.GetComponent<Image>().sprite = Resources.Load<Sprite>("ItemImages/" + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(currentReceipe.craftedItemId));

        craftedItemNameText.text = craftingReceipeIn.craftedItemName;

        // The multiplier label is empty for a single item. For example, 2 items per craft with a
        // batch of 3 shows "x6".
        if(currentReceipe.numberOfItemsCreated * craftBatchQuantity == 1)
        {
            craftedItemQuantityText.text = string.Empty;
        }
        else
        {
            craftedItemQuantityText.text = "x" + currentReceipe.numberOfItemsCreated * craftBatchQuantity;
        }
        

        craftedItemDescriptionText.text = craftingReceipeIn.craftedItemDescription;

        // The flag starts true on every call, and any later check below may clear it.
        canCraftCurrentReceipe = true;

        //Get the highest crafting skill available for reporting during rececipe
        int highestCraftSkillPositionIndex = -1;
        highestCraftSkillPositionIndex = (int)uiManagerScript.gameDataScript.GetHighestPartySkillLevelPositionAndValue(4, false, false).x;

        if (highestCraftSkillPositionIndex == -1) //If there were no available ally to check skill, check the player's own
        {
            highestCraftSkillPositionIndex = 0;
        }

        int highestCraftSkill = uiManagerScript.gameDataScript.allAlliesContainerList[highestCraftSkillPositionIndex].charSkillList[4].finalSkillValue; //Get the highest final skill value, with dice rolling determining the roll for each ally

        //Check available manpower, using all members capable of crafting and pass it to totalManpowerMultiplier to alter the time taken

        Vector2 totalCraftingManpowerAndCount = uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();
        int totalAvailableManpower = (int)totalCraftingManpowerAndCount.x;
        availableCraftersText.text = (int)totalCraftingManpowerAndCount.y + " Workers";

        float adjustedCraftingTime = currentReceipe.craftingTime / (float)totalAvailableManpower * 150f;

        int adjustedCraftedTimeInMinutes = (int)(adjustedCraftingTime * 60);
        craftTimeText.text = "<color=white>" + (adjustedCraftedTimeInMinutes * craftBatchQuantity).ToString() + " </color>mins";

        //Determine crafting skill on item craft receipe
        if (currentReceipe.craftingSkillRequired > highestCraftSkill)
        {
            canCraftCurrentReceipe = false;
            craftingSkillText.text = "Crafting <color=red>" + craftingReceipeIn.craftingSkillRequired + "</color>";
        }
        else
        {
            craftingSkillText.text = "Crafting <color=white>" + craftingReceipeIn.craftingSkillRequired + "</color>";
        }

        //Determine workshop text on item craft receipe
        if (uiManagerScript.gameDataScript.facilityDataScript.facilityLevels[craftingReceipeIn.requiredFacilityID] < craftingReceipeIn.requiredFacilityLevel)
        {
            facilityRequirementsText.text = "<color=red>" + Enums.facilityTypeStrings[craftingReceipeIn.requiredFacilityID] + " " + craftingReceipeIn.requiredFacilityLevel + "</color>";
            canCraftCurrentReceipe = false;
        }
        else
        {
            facilityRequirementsText.text = "<color=white>" + Enums.facilityTypeStrings[craftingReceipeIn.requiredFacilityID] + " " + craftingReceipeIn.requiredFacilityLevel + "</color>";
        }

        if (craftingReceipeIn.itemType == 5)
        {
            Debug.Log("UIManagerScript.SetActiveReceipe. The crafted item is ammo");
        }

        // A new list replaces the old positions so that they line up one to one with this recipe's
        // components for CraftItem.
        currentReceipeComponentPositions = new List<Vector3>();

        for (int i = 0; i < currentReceipe.componentsItemIdList.Count; i++)
        {
            GameObject newCraftingComponent = Instantiate(craftingComponentPanelPrefab);
            craftingComponentPanelList.Add(newCraftingComponent);
            CraftingComponentDisplayScript newCraftingComponentScript = newCraftingComponent.GetComponent<CraftingComponentDisplayScript>();
            newCraftingComponent.transform.SetParent(projectCraftingComponentHoldingPanel.transform, false);

            // A z value above -1 means the item was found. When it was not, the stored position
            // still has z -1 and the on-hand amount stays 0, which fails the stock check for any
            // positive requirement.
            Vector3 posOfItem = uiManagerScript.gameDataScript.GetPositionOfItemIdInInventory(0, currentReceipe.componentsItemIdList[i]);
            currentReceipeComponentPositions.Add(posOfItem);
            newCraftingComponentScript.componentImage.sprite = Resources.Load<Sprite>("ItemImages/" + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(currentReceipe.componentsItemIdList[i]));

            int currentAmountInInventory = 0;

            if (posOfItem.z > -1) //-1 indicates not present in the inventory
            {
                currentAmountInInventory = uiManagerScript.gameDataScript.GetNumberOfItemsAtPosition(0, (int)posOfItem.y, (int)posOfItem.z);
            }

            newCraftingComponentScript.SetRequiredAvailableComponentsText(currentReceipe.componentAmountRequiredList[i] * craftBatchQuantity, currentAmountInInventory);
            Debug.Log("CraftAndRepairManager.SetActiveReceipe. Number of item type: " + currentReceipe.componentsItemIdList[i] + " is: " + currentAmountInInventory);

            // The need grows with the batch. For example, 4 per craft with a batch of 3 needs 12,
            // so holding 10 blocks the craft.
            if (currentAmountInInventory < currentReceipe.componentAmountRequiredList[i] * craftBatchQuantity)
            {
                canCraftCurrentReceipe = false;
                Debug.Log("HBS.SetActiveReceipe. Not enought components to craft this receipe");
            }
        }

        if (!canCraftCurrentReceipe)
        {
            craftButton.SetActive(false);
        }
        else
        {
            craftButton.SetActive(true);
        }
    }

    /// <summary>
    /// The batch is capped at 9, and further presses only play the negative sound. A valid step
    /// rebuilds the recipe view so that costs, time and the craft button match the new size.
    /// </summary>
    public void IncreaseCraftQuantity()
    {
        if (craftBatchQuantity < 9)
        {
            craftBatchQuantity++;
            UpdateCraftBatchQuantity();
            SetActiveReceipe(currentReceipe);
        }
        else
        {
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }
    }

    /// <summary>
    /// The batch has a floor of 1, and a valid step rebuilds the recipe view in the same way as an
    /// increase.
    /// </summary>
    public void DecreaseCraftQuantity()
    {
        if (craftBatchQuantity > 1)
        {
            craftBatchQuantity--;
            UpdateCraftBatchQuantity();
            SetActiveReceipe(currentReceipe);
        }
        else
        {
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }
    }

    public void UpdateCraftBatchQuantity()
    {
        craftedItemQuantity.text = craftBatchQuantity.ToString();
    }

    public void SetEnabledStateOfQuantityPanel(bool enabledStateIn)
    {
        craftQuantityPanel.SetActive(enabledStateIn);
    }

    /// <summary>
    /// Runs the current recipe for the whole batch. The order is: raise crafting skill, pass time,
    /// apply the result for the session kind, deduct components at the positions SetActiveReceipe
    /// stored, and rebuild the recipe view. Without a recipe it only logs, and when the checks
    /// failed it plays the negative sound and shows a notification.
    /// </summary>
    public void CraftItem()
    {
        if (currentReceipe == null)
        {
            Debug.Log("HBS.CraftItem. Please select an item to craft.");

        }
        else if (canCraftCurrentReceipe)
        {
            // Skill gain grows with recipe time times batch size, so a batch of 3 gives three
            // times the gain of a single craft.
            uiManagerScript.gameDataScript.IncreaseCraftingSkill(currentReceipe.craftingTime * craftBatchQuantity);
            //Check available manpower, using all members capable of crafting and pass it to totalManpowerMultiplier to alter the time taken
            Vector2 totalCraftingManpowerAndCount = uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();
            int totalAvailableManpower = (int)totalCraftingManpowerAndCount.x;
            float adjustedCraftingTime = currentReceipe.craftingTime / (float)totalAvailableManpower * Enums.craftingTimeMultiplier;
            // Time passes in minutes. For example, an adjusted time of 0.5 hours with a batch of 4
            // passes 120 minutes through PassTime with mode 1.
            int timeToPass = (int)((adjustedCraftingTime * 60) * craftBatchQuantity);

            uiManagerScript.PassTime(timeToPass, 1);

            if (thisSessionCraftingType == (int)Enums.sessionCraftingType.Crafting)
            {
                Debug.Log("CraftAndRepairManager.CraftItem. Method called. Creating item with id: " + currentReceipe.craftedItemId);
                Item craftedItem = new Item(uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(currentReceipe.craftedItemId, currentReceipe.numberOfItemsCreated));

                // Stackable items become one stack of the per-craft count times the batch.
                // Non-stackable items are added one at a time: the first copy is set to a single
                // item and the loop adds the remaining batch minus one copies, so a batch of 3
                // yields 3 separate items.
                if (craftedItem.isStackable)
                {
                    craftedItem.numberOfItems = craftedItem.numberOfItems * craftBatchQuantity;
                    uiManagerScript.gameDataScript.AddItemToCorrectInventory(craftedItem, 0); //This will fall back to the player's inventory if there's no home inventory
                }
                else
                {
                    craftedItem.numberOfItems = 1;
                    uiManagerScript.gameDataScript.AddItemToCorrectInventory(craftedItem, 0); //This should only fire if the crafted item is not infinite stackable

                    for (int i = 1; i < craftBatchQuantity; i++)
                    {
                        Item craftedItemStack = new Item(uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(currentReceipe.craftedItemId, 1));
                        uiManagerScript.gameDataScript.AddItemToCorrectInventory(craftedItemStack, 0); //This will fall back to the player's inventory if there's no home inventory
                    }

                }

                craftSuccessText.text = "Item Crafted!";
                craftSuccessText.AnimationManager.PlayAnimation(0f, 0);

                // Some achievements are unlocked only for specific crafted item ids.
                if (SteamAchievements.instance != null)
                {
                    if (craftedItem.itemID == 62)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_42);
                    }
                    else if (craftedItem.itemID == 14)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_37);
                    }
                }
            }
            else if(thisSessionCraftingType == (int)Enums.sessionCraftingType.WeaponTypeUpgrade)
            {
                Debug.Log("CraftAndRepairManager.CraftItem. Upgrading weapon to : " + thisWeaponToUpgrade.itemID);
                // The weapon takes on its new type first. UpgradeSavedWeapon then reapplies the
                // counts stored in weaponUpgrades to the weapon's stats after the change.
                thisWeaponToUpgrade.UpgradeItemToNewType(uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(currentReceipe.craftedItemId));

                UpgradeSavedWeapon(thisWeaponToUpgrade);

                Debug.Log("CraftAndRepairManager.CraftItem. New weapon ID is: " + thisWeaponToUpgrade.itemID);

                craftSuccessText.text = "Weapon Upgraded!";
                craftSuccessText.AnimationManager.PlayAnimation(0f, 0);
            }
            else
            {
                Debug.Log("CraftAndRepairManager.CraftItem. Method called for armour.");

                // Recipes with an activeIconNumber below 3 upgrade the resistance of that number.
                // Number 3, which ReturnArmourTypeUpgradeRecipe uses, changes the armour type, but
                // only when upgradedItemID is not -1.
                if (currentReceipe.activeIconNumber < 3)
                {
                    Debug.Log("CraftAndRepairManager.CraftItem. Upgrading armour resistance to damage type: " + currentReceipe.activeIconNumber);
                    thisArmourToUpgrade.UpgradeArmourDamageResistance(currentReceipe.activeIconNumber); //Active icon number also returns the damage type the upgrade should provide, it explicitly tells the game what resistance to boost
                    craftSuccessText.text = "Resistance Upgraded!";
                    craftSuccessText.AnimationManager.PlayAnimation(0f, 0);
                }
                else if (thisArmourToUpgrade.upgradedItemID != -1)
                {
                    Debug.Log("CraftAndRepairManager.CraftItem. Upgrading armour to new type: " + thisArmourToUpgrade.upgradedItemID);
                    thisArmourToUpgrade.UpgradeItemToNewType(uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(thisArmourToUpgrade.upgradedItemID));

                    if (SteamAchievements.instance != null)
                    {
                        if (thisArmourToUpgrade.itemID == 24)
                        {
                            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_38);
                        }
                        else if (thisArmourToUpgrade.itemID == 34)
                        {
                            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_39);
                        }
                        else if (thisArmourToUpgrade.itemID == 44)
                        {
                            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_40);
                        }
                    }

                    Debug.Log("CraftAndRepairManager.CraftItem. New armour ID is: " + thisArmourToUpgrade.itemID);
                    craftSuccessText.text = "Armour Type Upgraded!";
                    craftSuccessText.AnimationManager.PlayAnimation(0f, 0);
                }
                // The recipe list is rebuilt after an armour change so that it reflects the
                // armour's new state.
                ClearReciepeDisplayObjects();
                CreateAvailableReceipeButtons();
            }

            // Each component stack is reduced at the stored position in inventory 0 by its amount
            // times the batch. The positions come from the last SetActiveReceipe call, so they
            // refer to the same recipe and batch that were checked.
            for (int i = 0; i < currentReceipeComponentPositions.Count; i++) //Reduce the stack sizes of the compnents
            {
                uiManagerScript.gameDataScript.ReduceInventoryItemAmount(0, (int)currentReceipeComponentPositions[i].y, (int)currentReceipeComponentPositions[i].z, currentReceipe.componentAmountRequiredList[i] * craftBatchQuantity);
            }

            // Stacks brought to zero by the deduction are removed before the view is rebuilt, so
            // the component counts read from the cleaned inventory.
            uiManagerScript.gameDataScript.ClearZeroCountItems(0);

            // Both paths reset the batch to one and recheck the recipe against the reduced stock.
            // Sessions other than 0 then hide the craft button, so an upgrade cannot be crafted
            // twice without being reopened.
            if (thisSessionCraftingType == 0)
            {
                SetActiveReceipe(currentReceipe, true);
            }
            else
            {
                SetActiveReceipe(currentReceipe, true);
                SetCraftButtonState(false);
            }
        }
        else
        {
            uiManagerScript.uiInputAudioScript.PlayUINegative();
            uiManagerScript.notificationManager.InstantiateCombatNotification("You don't have the required components to craft this item");
            Debug.Log("HBS.CraftItem. Not enough components to craft");
        }
    }

    /// <summary>
    /// Destroys the button objects from last to first but leaves the list itself as it is.
    /// CreateAvailableReceipeButtons clears the list when it rebuilds.
    /// </summary>
    public void ClearReciepeDisplayObjects()
    {
        Debug.Log("CraftAndRepairManager.ClearReciepeDisplayObjects. Number of display objects: " + craftingReceipeDisplayObjectList.Count);
        for (int i = craftingReceipeDisplayObjectList.Count - 1; i > -1; i--)
        {
            Destroy(craftingReceipeDisplayObjectList[i]);
        }
    }

    public void HideCraftItemPanel()
    {
        Debug.Log("CraftAndRepairManager.HideCraftedItemPanel. Method called.");
        craftedItemParentPanel.SetActive(false);
    }

    public void SetCraftButtonState(bool requestedStateIn)
    {
        if(requestedStateIn)
        {
            craftButton.SetActive(true);
        }
        else
        {
            craftButton.SetActive(false);
        }
    }

    /// <summary>
    /// Charges the repair time and restores the item to full condition, clearing its broken and
    /// jammed flags. The skill gain happens inside GetRepairTime, which is called first.
    /// </summary>
    public void RepairItem(Item itemToRepairIn)
    {
        Debug.Log("UIManagerScript.RepairItem. Method called. Item name is: " + itemToRepairIn.name);

        int repairTime = GetRepairTime(itemToRepairIn, true, true);
        uiManagerScript.PassTime(repairTime, 1);
        itemToRepairIn.itemCondition = itemToRepairIn.itemMaxCondition;
        itemToRepairIn.isBroken = false;
        itemToRepairIn.isJammed = false;

        uiManagerScript.RefreshInventory(true);
    }

    /// <summary>
    /// Works out the repair time in minutes from the missing condition. With increaseRepairSkillIn
    /// true it also grants repair skill and restores the item. With false it only estimates,
    /// although it still updates totalAvailableTeamCraftSkill.
    /// </summary>
    public int GetRepairTime(Item itemToRepairIn, bool increaseRepairSkillIn, bool calcTotalAvailableCraftSkillIn)
    {
        // The missing condition is taken before the item is restored. Restoring first would make
        // it 0, which would give no skill and no time.
        float skillGained = itemToRepairIn.itemMaxCondition - itemToRepairIn.itemCondition;
        if (increaseRepairSkillIn)
        {
            uiManagerScript.gameDataScript.IncreaseRepairSkill(skillGained);
            itemToRepairIn.itemCondition = itemToRepairIn.itemMaxCondition;
            itemToRepairIn.isBroken = false;
            itemToRepairIn.isJammed = false;
        }

        //Check available manpower, using all members capable of crafting and pass it to totalManpowerMultiplier to alter the time taken
        Vector2 totalCraftingManpowerAndCount = uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();
        totalAvailableTeamCraftSkill = (int)totalCraftingManpowerAndCount.x;
        // For example, 30 missing condition with a manpower total of 300 gives 30 / 300 *
        // Enums.craftingRepairTimeMultiplier hours, and the next line converts that to whole
        // minutes, dropping any fraction.
        float adjustedCraftingTime = skillGained / (float)totalAvailableTeamCraftSkill * Enums.craftingRepairTimeMultiplier;
        int timeToPass = (int)(adjustedCraftingTime * 60);

        return timeToPass;
    }


}
