using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button for one upgrade level. Upgrade IDs below 10 go to the weapon path with this button's
/// level. IDs of 10 and above go to the armour path, which takes no level.
/// </summary>
public class WeaponUpgradeButtonScript : MonoBehaviour {

	//A script for buttons on the Weapon Upgrade UI panel.

	//References to the parent panel component.
	public WeaponUpgradeUIComponent weaponUpgradeTypePanel;

	//A reference to the highest level upgrade button. If this button exists, then we make this button inactive until the highest level button is made.
	public CanvasGroup makeButtonInactive;

	//An integer for the level of the upgrade this button represents
	public int upgradeLevel;

	//A boolean for whether this is the available upgrade button.
	public bool isUpgradeAvailable;

	//START: Functions-------------------------------------------------------------------------

	//A method called by the actual Unity button - it attempts to purchase the given upgrade.
	public void AttemptToPurchaseUpgrade() {

		//Debug message.
		Debug.Log("WeaponUpgradeButtonScript.AttemptToPurchaseUpdate. Required parts: " + weaponUpgradeTypePanel.craftAndRepairManager.requiredStatUpgradeParts + " part id: " + weaponUpgradeTypePanel.craftAndRepairManager.statUpgradePartID);

		//Hides the upgrade tooltip.
		weaponUpgradeTypePanel.HideUpgradeTooltip ();

		//Checks if it's a weapon stat upgrade.
		if (weaponUpgradeTypePanel.upgradeID < 10) {

			//Completes the weapon stat upgrade.
			weaponUpgradeTypePanel.craftAndRepairManager.CompleteWeaponStatUpgrade(weaponUpgradeTypePanel.upgradeID, 1, true);

		}
		//Otherwise it's an armour stat upgrade.
		else {

			//Complets the armour stat upgrade.
			weaponUpgradeTypePanel.craftAndRepairManager.CompleteArmourStatUpgrade(weaponUpgradeTypePanel.upgradeID);

		}

	}

	//A method called by the actual Unity button - it shows the effect of the upgrade as a tooltip and checks if the upgrade can be purchased.
	public void ShowUpgradeResultTooltip() {

		//Debug message.
		Debug.Log ("WeaponUpgradeButtonScript.AttemptToPurchaseUpgrade. upgrade: " + weaponUpgradeTypePanel.upgradeID);

		//Checks whether the upgrade is an armour or weapon upgrade. Weapon upgrade ID's are 0 - 9, armour upgrade ID's are 10 - 13
		if (weaponUpgradeTypePanel.upgradeID < 10) {
			// upgradeLevel is zero-based and indexes the per-tier data arrays in the weapon
			// upgrade data.
			weaponUpgradeTypePanel.ShowWeaponUpgradeTooltipAndCheckIfCanUpgrade (upgradeLevel);
		} else {
			weaponUpgradeTypePanel.ShowArmourUpgradeTooltipAndCheckIfCanUpgrade ();
		}

	}

	//Hides the tooltip the was displaying the result of the upgrade process.
	public void HideUpgradeResultToolip() {

		//Checks whether the upgrade is an armour or weapon upgrade. Weapon upgrade ID's are 0 - 9, armour upgrade ID's are 10 - 13
		if (weaponUpgradeTypePanel.upgradeID < 10) {
			weaponUpgradeTypePanel.HideUpgradeTooltip ();
		} else {
			// Armour upgrades also notify the manager when the mouse leaves; weapon upgrades only
			// hide the tooltip.
			weaponUpgradeTypePanel.HideUpgradeTooltip ();
			weaponUpgradeTypePanel.craftAndRepairManager.HandleMouseOffArmourUpgrade ();
		}
			
	}

	//Makes this button non-responsive so that it cannot be selected.
	public void MakeButtonNonResponsive() {

		// With blocksRaycasts off, pointer events pass through this canvas group, so its button
		// can't be hovered or clicked. makeButtonInactive must be assigned.
		makeButtonInactive.blocksRaycasts = false;

	}

	//Makes this button responsive again so that it can be selected by the player.
	public void MakeButtonResponsive() {

		// ConfigureElement makes only the first available button responsive through this call.
		makeButtonInactive.blocksRaycasts = true;

	}

	//END: Functions---------------------------------------------------------------------------


}
