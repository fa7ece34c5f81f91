/*
 * Drives one button in the active perk grid: it shows the perk's sprite and a cooldown overlay,
 * and passes hover and press events to its ActivePerkManager using the stored perk ID. The manager
 * must set activePerkManager and thisPerkID before any hover or press, since every call goes
 * through them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivePerkDisplayIconScript : MonoBehaviour {


	public ActivePerkManager activePerkManager;

	public Image perkImage;
	public Image cooldownImage;

	public Text coolDownTurnsText;

	public int thisPerkID;


	public void HandleCooldownImage (int currentCoolDownTurnsIn, int perkCooldownTurnsIn)
	{
		//There are cooldown turns still left so display the indicator.
		if (currentCoolDownTurnsIn > 0)
		{
			cooldownImage.gameObject.SetActive (true);

			// The fill fraction is the share of turns remaining. For example, 2 of 4 turns gives
			// 0.5. The cast to float stops integer division from rounding this to 0.
			float cooldownModifier = (float)currentCoolDownTurnsIn / perkCooldownTurnsIn;
			cooldownImage.fillAmount = cooldownModifier;
			coolDownTurnsText.text = currentCoolDownTurnsIn.ToString();
		}

		else 
		{
			cooldownImage.gameObject.SetActive (false);
			coolDownTurnsText.text = string.Empty;
		}
	}

	public void SetActivePerkImage (Sprite perkImageIn)
	{
		perkImage.sprite = perkImageIn;
	}


	public void ShowPerkTooltip ()
	{
		//Display the tooltip with information about this perk.
		activePerkManager.ShowActivePerkTooltip (thisPerkID);
		// Hovering also previews the perk's AP cost as the current action cost.
		activePerkManager.uiManagerScript.battleControlScript.UpdatePlayerCharacterCurrentActionCost(activePerkManager.uiManagerScript.gameDataScript.perkDataScript.GetActivePerkAPCost (thisPerkID));

	}


	public void HidePerkTooltip ()
	{
		activePerkManager.HideActivePerkTooltip ();
	}


	public void HandlePerkButtonPress ()
	{
		activePerkManager.ActivateSelectedActivePerk (thisPerkID);

		//Update the reachable tiles if this action requires it.
		if ((thisPerkID == 8) || (thisPerkID == 9) || (thisPerkID == 28))
		{
			activePerkManager.uiManagerScript.battleControlScript.currentCharacterScript.UpdateReachableTiles();
		}
	}


}
