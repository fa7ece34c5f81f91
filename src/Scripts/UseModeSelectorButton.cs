using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Describes one weapon use mode and, on click, selects that mode by the panel position stored when
/// it was configured. Modifiers are shown as percentages, so a chance to hit modifier of 0.5 reads
/// "ACC:50%".
/// </summary>
public class UseModeSelectorButton : MonoBehaviour {

	//A script for each button allowing the player to select a new use mode for their weapon.

	//The UI Manager object in the scene that handles UI-related tasks.
	public UIManagerScript uiManagerScript;

	//A game object reference for this particular object.
	public GameObject thisObject;

	//The UI text component for the description of the use mode at this button.
	public Text useModeDescriptionText;

	//The number position in the panel that this button is.
	public int useModePosition;

	//START: Functions-------------------------------------------------------------------------

	//A method that sets the description of the use mode at this button.
	public void SetUseModeDescription(ItemUseMode useModeIn, int useModePositionIn) {

		//Sets the use mode position to the passed in position.
		useModePosition = useModePositionIn;

		//A temporary string value that holds what effect this use mode has on application (Burning, Smoke)
		string tempEffectString = "None";

		//Checks what kind of effect the use mode has and changes the temp effect string to match.
		switch (useModeIn.itemEffect.effectType) {
		// Effect type 0 keeps "None" and 1 shows "Burning". Every other value, including
		// negatives, shows "Smoke".
		case 0: {
				break;
			}
		case 1: {
				tempEffectString = "Burning";
				break;
			}
		default: {
				tempEffectString = "Smoke";
				break;
			}
		}

		//If the item use mode has a status effect, then it overrides the main effect.
		if (useModeIn.statusEffect != -1) {
				
			// Any status effect other than -1 replaces the effect text. It indexes
			// Enums.statusEffectStrings, so it must be a valid index there.
			tempEffectString = Enums.statusEffectStrings[useModeIn.statusEffect];

		}
		
		//Sets the use mode description to the details of the use mode.
		useModeDescriptionText.text = " " + useModeIn.useModeName + " / AP:" + useModeIn.apCost + " / ACC:" + useModeIn.chanceToHitModifier*100.0f + "% / DAM:" + useModeIn.damageModifier*100.0f + "% (x" + useModeIn.numberOfUses + ") / CRIT:+" + useModeIn.criticalAdjustment + "% / EFF: " + tempEffectString;

		//Makes this button visible after it has been configured.
		thisObject.SetActive (true);

	}

	//A method called by the button that selects this use mode for the player's weapon.
	public void SelectUseMode() {

		//Calls a method in the UI manager to select this use mode for the player's target weapon.
		uiManagerScript.SelectUseModeAtPassedPosition (useModePosition);

		//Hides the modifier information UI element.
		uiManagerScript.HideWeaponUseModeInformation ();

	}

	//A method called by the button that disables this button from being chosen.
	public void DisableUseModeButton() {

		//Makes this button invisible so the player cannot select it.
		thisObject.SetActive (false);

	}

	//END: Functions---------------------------------------------------------------------------

}
