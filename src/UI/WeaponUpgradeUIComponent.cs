using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponUpgradeUIComponent : MonoBehaviour {

	//A script that handles the functions of each of our weapon upgrade lists.

	//Script reference for the craft and repair management script.
	public CraftAndRepairManager craftAndRepairManager;

	//Game Object for this weapon upgrade panel.
	public GameObject thisWeaponUpgradePanel;

	//ID number for the upgrade.
	public int upgradeID;

	//For storing the crafting time for this upgrade.
	public int craftTimeInMinutes;

	//Text component for the upgrade name.
	public Text upgradeName;

	//Text component for this upgrade's tooltip.
	public Text weaponUpgradeTooltip;

	//Transform for the upgrade panel so new buttons can be instantiated into it.
	public Transform upgradeButtonPanel;

	//List of all currently spawned UI elements in each list.
	public List<GameObject> upgradeButtons;

	//START: Functions----------------------------------------------------------------------

	//The method that handles configuring the UI element.
	public void ConfigureElement(int currentUpgradesOfThisTypeIn, int maxUpgradesOfThisTypeIn) {

		//Destroys all existing buttons.
		DestroyButtons();

		//Sets the upgrade name of the element to be the new upgrade type.
		upgradeName.text = Enums.upgradeTypeStrings[upgradeID];

		//Makes this game object visible.
		thisWeaponUpgradePanel.SetActive (true);

		//A boolean for whether at least one upgrade has been configured as available.
		bool availableUpgradeAssigned = false;

		//Goes through and instantises the buttons following a set pattern of bought, available and no upgrades. 4 is the max upgrades atm.
		for (int i = 1; i < 4; i++) {
			
			//Checks if this upgrade level has been bought.
			if (currentUpgradesOfThisTypeIn >= i) {
				
				//Spawns the prefab for a bought upgrade level.
				GameObject tempBoughtUpgradeButton = GameObject.Instantiate (craftAndRepairManager.boughtUpgradeButtonPrefab);

				//Adds the game object to the upgrade buttons list.
				upgradeButtons.Add (tempBoughtUpgradeButton);

				//Sets the parent of the new button to the upgrade button panel.
				tempBoughtUpgradeButton.transform.SetParent (upgradeButtonPanel, false);

			} 
			//Next we check if this upgrade level can be bought.
			else if (maxUpgradesOfThisTypeIn >= i) {
				
				//Spawns the prefab for an available upgrade level.
				GameObject tempAvailableUpgradeButton = GameObject.Instantiate (craftAndRepairManager.availableUpgradePrefab);

				//Adds the game object to the upgrade buttons list.
				upgradeButtons.Add (tempAvailableUpgradeButton);

				//Calls our weapon upgrade button script.
				WeaponUpgradeButtonScript tempWeaponUpgradeButtonScript = tempAvailableUpgradeButton.GetComponent<WeaponUpgradeButtonScript>();

				//Assigns this button to be the active upgrade.
				tempWeaponUpgradeButtonScript.isUpgradeAvailable = true;

				//Sets the reference the WeaponUpgradeButtonScript has for this weapon upgrade UI component.
				tempWeaponUpgradeButtonScript.weaponUpgradeTypePanel = this;

				//Sets the level that this upgrade will take the item to.
				tempWeaponUpgradeButtonScript.upgradeLevel = i - 1;

				//Sets the parent of the new button to the upgrade button panel.
				tempAvailableUpgradeButton.transform.SetParent (upgradeButtonPanel, false);

				//Checks if this is the first available button.
				if (!availableUpgradeAssigned) {

					//Sets the available upgrade assigned bool to be true.
					availableUpgradeAssigned = true;

					//Calls the method to make this upgrade button responsive when the mouse is on it.
					tempWeaponUpgradeButtonScript.MakeButtonResponsive();

				}

			} 
			//Otherwise this upgrade level is not visible yet.
			else {

				//Spawns the prefab for an unavailable upgrade level.
				GameObject tempNoUpgradeButton = GameObject.Instantiate (craftAndRepairManager.noUpgradeButtonPrefab);

				//Adds the game object to the upgrade buttons list.
				upgradeButtons.Add (tempNoUpgradeButton);

				//Sets the parent of the new button to the upgrade button panel.
				tempNoUpgradeButton.transform.SetParent (upgradeButtonPanel, false);

			}
		}
	}

	//A method that shows the effect - and checks if the upgrade can be purchased - for each weapon upgrade button that the user hovers over.
	public void ShowWeaponUpgradeTooltipAndCheckIfCanUpgrade(int upgradeLevelIn) {

		//Resets the bool that checks if the upgrade can be bought to true.
		craftAndRepairManager.canUpgradeItemStat = true;
		
		//Sets the text of the tooltip object to match the actual upgrade that the player has picked.
		weaponUpgradeTooltip.text = craftAndRepairManager.GetStatUpgradeTooltip (upgradeID);

		//Makes the tooltip visible.
		weaponUpgradeTooltip.gameObject.SetActive (true);
				
		//Gets the workshop level required.
		int workshopLevelRequired = craftAndRepairManager.weaponUpgradeData.workshopLevelRequired [upgradeLevelIn];

		//Sets the workshop level text and checks if the player's facility is too low level.
		craftAndRepairManager.SetWorkshopSkillText(workshopLevelRequired);

		//Sets the crafting requirements panel as active.
		craftAndRepairManager.SetTooltipPanelState(true);

		//The position in the character array of the character with the highest crafting skill.
		int characterPosition = -1;

		//Gets the character with the highest crafting skill.
		characterPosition = (int) craftAndRepairManager.uiManagerScript.gameDataScript.GetHighestPartySkillLevelPositionAndValue (4, false, false).x;

		//Checks if the character position has not been overwritten.
		if (characterPosition == -1) {

			//Sets the character position to the player.
			characterPosition = 0;

		}

		//Gets the player character's level in crafting.
		int playerCraftingSkillLevel = craftAndRepairManager.uiManagerScript.gameDataScript.allAlliesContainerList [characterPosition].charSkillList [4].finalSkillValue;

		//Gets the minimum crafting skill required.
		int minCraftingSkillRequired = craftAndRepairManager.weaponUpgradeData.minCraftingSkillByTier[upgradeLevelIn];

		//Sets the crafting skill text and checks if the player's crafting skill is too low.
		craftAndRepairManager.SetCraftSkillTextAndCheckIfPreventsCrafting (playerCraftingSkillLevel, minCraftingSkillRequired);
				
		//A vector two for holding data for the total number of crafters and total crafting manpower in the player's party.
		Vector2 totalCraftingMenAndCrafters = craftAndRepairManager.uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();
		
		//Gets the total number of crafting men out of our total crafting men and crafter vector.
		int craftingMen = (int) totalCraftingMenAndCrafters.y;
		
		//Sets the character quantity text with our number of crafting men.
		craftAndRepairManager.SetCraftersText(craftingMen);

		//Gets the total available crafting manpower for crafting the required quantity of items.
		int totalCraftingManpower = (int) totalCraftingMenAndCrafters.x;
		
		//A floating point number for the base craft time for this upgrade.
		float baseCraftTime = 0.3f * (upgradeLevelIn + 1);

		//A floating point value for our crafting time calculation, breaking it down into a float for knowing modifiers individually.
		float craftTimeCalculation = baseCraftTime / totalCraftingManpower * Enums.craftingTimeMultiplier;

		//Sets the actual craft time to the final IP as an integer.
		craftTimeInMinutes = (int) (craftTimeCalculation * 60.0f);
		
		//Sets the crafting time variable in the crafting and repair manager for the confirm purchase process.
		craftAndRepairManager.upgradeTimeInMinute = craftTimeInMinutes;
		
		//Sets the crafting time value.
		craftAndRepairManager.invCraftingTime.text = "<color=White>" + craftTimeInMinutes + "</color> mins";

		//Sets the stat upgrade parts text appropriately.
		craftAndRepairManager.SetStatUpgradePartsText(upgradeLevelIn + 1);

	}

	//A method that shows the effect - and checks if the upgrade can be purchased - for each armour stat upgrade button that the user hovers over.
	public void ShowArmourUpgradeTooltipAndCheckIfCanUpgrade() {

		//Resets the bool that checks if the upgrade can be bought to true.
		craftAndRepairManager.canUpgradeItemStat = true;

		//The temp part id and number of parts required for this upgrade.
		int tempPartID = 0;
		// Each armour upgrade ID picks a part ID and the first quantity from one row of
		// upgradeComponentQuantityList. ID 10 uses row 0, 12 uses row 1, and any other ID uses row
		// 2.
		int tempPartQuantity = 0;

		//Checks if this is a soak upgrade.
		if (upgradeID == 10) {
			// The part ID and the quantity row must change together, since SetPartIDForStatUprade
			// receives them as a pair.
			tempPartID = 116;
			// Only the first column is read, so each row must hold at least one entry.
			tempPartQuantity = craftAndRepairManager.thisArmourToUpgrade.upgradeComponentQuantityList [0] [0]; //Temp test.
		}
		//Next we check if it's a defence upgrade.
		else if (upgradeID == 12) {
			tempPartID = 56;
			tempPartQuantity = craftAndRepairManager.thisArmourToUpgrade.upgradeComponentQuantityList [1] [0]; //Temp test.
		}
		//Otherwise it should be a mobility upgrade.
		else {
			// Reached for 11, 13 and any other ID that is not 10 or 12.
			tempPartID = 126;
			tempPartQuantity = craftAndRepairManager.thisArmourToUpgrade.upgradeComponentQuantityList [2] [0]; //Temp test.
		}

        //Sets the part ID for our upgrade based on the upgrade type.
        craftAndRepairManager.SetPartIDForStatUprade(tempPartID, tempPartQuantity);

		//Sets the text of the tooltip object to match the actual upgrade that the player has picked.
		weaponUpgradeTooltip.text = craftAndRepairManager.GetStatUpgradeTooltip (upgradeID);

		//Makes the tooltip visible.
		weaponUpgradeTooltip.gameObject.SetActive (true);

		//Sets the tooltip text of the next upgrade to the same stat upgrade.
		craftAndRepairManager.weaponUpgradeUIComponentList [upgradeID + 1].weaponUpgradeTooltip.text = craftAndRepairManager.GetStatUpgradeTooltip (upgradeID + 1);

		//Makes the next upgrade tooltip visible.
		craftAndRepairManager.weaponUpgradeUIComponentList[upgradeID + 1].weaponUpgradeTooltip.gameObject.SetActive(true);

		//A bool for whether the repair/upgrade parts prevent this upgrade from taking place.
		bool prevented = true;
		
		//Gets the workshop level required.
		int workshopLevelRequired = craftAndRepairManager.thisArmourToUpgrade.damageTypeUpgradeWorkshopLevel;
		
		//Sets the workshop skill text and works out if we can afford it.
		craftAndRepairManager.SetWorkshopSkillText(workshopLevelRequired);

		//The position in the character array of the character with the highest crafting skill.
		int characterPosition = -1;
		
		//Gets the character with the highest crafting skill.
		characterPosition = (int) craftAndRepairManager.uiManagerScript.gameDataScript.GetHighestPartySkillLevelPositionAndValue (4, false, false).x;
		
		//Checks if the character position has not been overwritten.
		if (characterPosition == -1) {
			
			//Sets the character position to the player.
			characterPosition = 0;
			
		}

		//Gets the player character's level in crafting.
		int playerCraftingSkillLevel = craftAndRepairManager.uiManagerScript.gameDataScript.allAlliesContainerList [characterPosition].charSkillList [4].finalSkillValue;

		//Gets the minimum crafting skill required.
		int minCraftingSkillRequired = craftAndRepairManager.thisArmourToUpgrade.damageTypeUpgradeCraftingSkill;

		//Sets the crafting level text, and works out if we can afford it.
		craftAndRepairManager.SetCraftSkillTextAndCheckIfPreventsCrafting(playerCraftingSkillLevel, minCraftingSkillRequired);

		//A vector two for holding data for the total number of crafters and total crafting manpower in the player's party.
		Vector2 totalCraftingMenAndCrafters = craftAndRepairManager.uiManagerScript.gameDataScript.GetTotalAvailableCraftingManpowerAndCrafters();

		//Gets the total number of crafting men out of our total crafting men and crafter vector.
		int craftingMen = (int) totalCraftingMenAndCrafters.y;

		//Sets the character quantity text with our number of crafting men.
		craftAndRepairManager.SetCraftersText(craftingMen);

		//Gets the total available crafting manpower for crafting the required quantity of items.
		int totalCraftingManpower = (int) totalCraftingMenAndCrafters.x;

		//A floating point number for the base craft time for this upgrade.
		float baseCraftTime = 0.2f + craftAndRepairManager.thisArmourToUpgrade.tier * 0.08f;
		
		//A floating point value for our crafting time calculation, breaking it down into a float for knowing modifiers individually.
		float craftTimeCalculation = baseCraftTime / totalCraftingManpower * Enums.craftingTimeMultiplier;

		//Sets the actual craft time to the final IP as an integer.
		craftTimeInMinutes = (int) (craftTimeCalculation * 60.0f);

		//Sets the crafting time variable in the crafting and repair manager for the confirm purchase process.
		craftAndRepairManager.upgradeTimeInMinute = craftTimeInMinutes;

		//Sets the crafting time value.
		craftAndRepairManager.invCraftingTime.text = "<color=White>" + craftTimeInMinutes + "</color> mins";

		//Sets the crafting requirements panel as active.
		craftAndRepairManager.SetTooltipPanelState(true);
	}

	//A method that hides the weapon upgrade tooltip.
	public void HideUpgradeTooltip() {

		//Hides the tooltip.
		weaponUpgradeTooltip.gameObject.SetActive (false);

		//Checks if this is a damage type righest upgrade, which has two tooltips that relate to it.
		if (upgradeID >= 10) {
			//Hides the second tooltip as well if it is involved in this highest upgrade (ie same upgrade type as highest).
			craftAndRepairManager.weaponUpgradeUIComponentList [upgradeID + 1].weaponUpgradeTooltip.gameObject.SetActive (false);
		}

		//Hides the text for the upgrade cost.
		craftAndRepairManager.craftingSkillText.text = string.Empty;
		// Clearing these texts and closing the requirements panel undoes what the show methods
		// set, for both the weapon and armour paths.
		craftAndRepairManager.craftTimeText.text = string.Empty;
		craftAndRepairManager.facilityRequirementsText.text = string.Empty;

		//Sets the crafting requirements panel as inactive.
		craftAndRepairManager.SetTooltipPanelState(false);
		
	}

	//A method for destroying all currently spawned buttons.
	public void DestroyButtons() {

		//Goes through the list and removes all spawned buttons.
		for (int i = upgradeButtons.Count - 1; i > -1; i--) {
			// Destroy is deferred to the end of the frame, so the old buttons still exist
			// alongside the new ones until then.
			Destroy (upgradeButtons [i]);
		}

	}

	//END: Functions----------------------------------------------------------------------

}
