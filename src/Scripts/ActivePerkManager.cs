using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Builds one button per active perk the current character owns, in activePerkListPositions order.
/// The position in that list, not the perk ID, indexes activePerksSpriteList and the character's
/// activePerkCooldowns.
/// </summary>
public class ActivePerkManager : MonoBehaviour {


	public UIManagerScript uiManagerScript;

	public GameObject activePerkButtonGridPanel;

	public GameObject activePerkTooltipPanel;

	public Text activePerkTooltipText;

	public GameObject activePerkDisplayObjectPrefab;
	public Text activePerkAPCostText;
	public Text activePerkCooldownText;

	//This list holds the order or position that each char perk will appear on the displayed buttons.
	private List <int> activePerkListPositions = new List <int>()
	{
		8, //Adrenaline
		9, //Taunt
		27, //Controlled Breathing
		28, //Hunker Down
		29, //Bullseye
		36,//Full Auto
		40, //All Out Offence
		43, //Medical Emergency
		46, //Ballistic Mask
		48, //Berserk Charge
		55 // Weak spot
	};

	//This is used in the Inspector to show the gameObject that's instantiated each time a displayed perk is
	//checked.
	public List <GameObject> activePerkDisplayIconGameObjectList = new List <GameObject>();

	//This is used in the Inspector to show the currently configured equipped items.
	public List <ActivePerkDisplayIconScript> activePerkDisplayButtonScriptList;

	/// <summary>
	/// Indexed by position in activePerkListPositions, so its order and length must match that
	/// list.
	/// </summary>
	public List <Sprite> activePerksSpriteList = new List<Sprite>();

	public CharacterMainScript currentCharacterScript;

	/// <summary>
	/// Runs only for player-controlled characters. Old buttons are cleared and the character
	/// fetched before CheckForActivePerks, which reads currentCharacterScript.
	/// </summary>
	public void ShowActivePerkPanel ()
	{
		//So long as the current character is player controlled, display the panel.
		if (uiManagerScript.battleControlScript.currentCharacterScript.charContainer.isPlayerControlled)
		{
			activePerkButtonGridPanel.SetActive (true);
			ClearExistingActivePerkDisplayGameObjects ();
			ClearExistingActivePerkButtonScripts ();
			GetCurrentCharacterScript ();
			CheckForActivePerks ();
		}
	}

	public void HideActivePerkPanel ()
	{
		activePerkButtonGridPanel.SetActive (false);
	}


	public void ClearExistingActivePerkDisplayGameObjects ()
	{

		//First destroy all the old game objects
		for (int i = activePerkDisplayIconGameObjectList.Count - 1; i > -1; i--)
		{
			Destroy (activePerkDisplayIconGameObjectList[i]);
		}
	}


	public void ClearExistingActivePerkButtonScripts ()
	{
		//Clear out the list.
		activePerkDisplayButtonScriptList.Clear();
	}


	public void GetCurrentCharacterScript ()
	{
		currentCharacterScript = uiManagerScript.battleControlScript.currentCharacterScript;
	}
		

	/// <summary>
	/// charPerkList is indexed by perk ID, while i is passed on as the active-list position for the
	/// sprite and cooldown lookups.
	/// </summary>
	public void CheckForActivePerks ()
	{
		for (int i = 0; i < activePerkListPositions.Count; i++)
		{
            //Check whether the character has that perk or not, if so, instantiate the display object.
            if (currentCharacterScript.charContainer.charPerkList[activePerkListPositions [i]])
            {
                //For medical emergency check whether it would activate first, otherwise you can get the weird case
                //where toggling it on and immediately off would still cost an AP.
                if (activePerkListPositions[i] == 43)
                {
                    // Perk 43 gets a button only if some teammate qualifies at the moment the
                    // panel is shown.
                    if (CheckIfMedicalEmergencyCanBeActivated())
                    {
                        InstantiateActivePerkDisplayObject(activePerkListPositions[i], i);
                    }
                }
                else
                {
                    InstantiateActivePerkDisplayObject(activePerkListPositions[i], i);
                }
			}
		}
	}


	public void InstantiateActivePerkDisplayObject (int perkNumberIn, int positionInActivePerkList)
	{
		GameObject newDisplayObject = Instantiate (activePerkDisplayObjectPrefab) as GameObject;
		newDisplayObject.transform.SetParent(activePerkButtonGridPanel.transform, false);

		activePerkDisplayIconGameObjectList.Add(newDisplayObject);
		ActivePerkDisplayIconScript newScript = newDisplayObject.GetComponent<ActivePerkDisplayIconScript>();

		activePerkDisplayButtonScriptList.Add(newScript);

		//Set the perk image
		newScript.SetActivePerkImage (activePerksSpriteList[positionInActivePerkList]);
		newScript.thisPerkID = perkNumberIn;
		newScript.activePerkManager = this;


		// Remaining turns come from the active-list position, while the full cooldown comes from
		// the perk ID.
		newScript.HandleCooldownImage(currentCharacterScript.charContainer.activePerkCooldowns[positionInActivePerkList], currentCharacterScript.battleControlScript.gameDataScript.perkDataScript.perkList[perkNumberIn].activePerkCooldownTurns);

	}


	public void ShowActivePerkTooltip (int perkNumberIn)
	{
		activePerkTooltipText.text = uiManagerScript.gameDataScript.perkDataScript.perkList[perkNumberIn].perkEffect;
		activePerkAPCostText.text = uiManagerScript.gameDataScript.perkDataScript.perkList[perkNumberIn].activePerkAPCost + "AP";
		activePerkCooldownText.text = uiManagerScript.gameDataScript.perkDataScript.perkList[perkNumberIn].activePerkCooldownTurns + " Turn Cooldown";
		activePerkTooltipPanel.SetActive (true);
	}


	public void HideActivePerkTooltip ()
	{
		activePerkTooltipPanel.SetActive (false);
	}


	/// <summary>
	/// Keys map to displayed buttons, which skip perks the character lacks. Key n therefore
	/// triggers the nth shown perk, not the nth entry of activePerkListPositions.
	/// </summary>
	public void HandleKeyboardInputForActivePerk (int activePerkKeyPressedIn)
	{

		//Check if the activePerkDisplayButtonScriptList is not null, before anything below it, since it may not be showing. Rather than fuss
		//around with creating a new canvas to handle it, just return the method if it doesn't exist.
		if (activePerkDisplayButtonScriptList != null)
		{
			if (activePerkKeyPressedIn < activePerkDisplayButtonScriptList.Count)
			{
				activePerkDisplayButtonScriptList [activePerkKeyPressedIn].HandlePerkButtonPress ();
			}

			//No active Perk exists yet, so act accordingly.
			else
			{
				uiManagerScript.uiInputAudioScript.PlayUINegative();
				uiManagerScript.notificationManager.InstantiateCombatNotification ("No corresponding active perk");
			}
		}

		else
		{
			Debug.Log ("ActivePerkManager.HandleKeyboardInputForActivePerk. Perk Button Script list is null!");
		}
	}




	/// <summary>
	/// Nothing happens unless the cooldown is 0 or below and current AP covers the cost.
	/// costsActionsAndCooldown governs the cooldown. alreadyFinishedAction governs AP deduction and
	/// the follow-up checks.
	/// </summary>
	public void ActivateSelectedActivePerk (int activePerkNumberIn)
	{
		//Get the perk AP cost, and the cooldown information.
		int perkAPCost = uiManagerScript.gameDataScript.perkDataScript.GetActivePerkAPCost(activePerkNumberIn);

		// Cooldowns are stored by active-list position, so the perk ID is converted first.
		int activePerkPositionInActiveList = Enums.GetActivePerkListPosition (activePerkNumberIn);
		int perkCooldownTurns = currentCharacterScript.charContainer.activePerkCooldowns [activePerkPositionInActiveList];
		int perkDefaultCooldownTurns = uiManagerScript.gameDataScript.perkDataScript.GetActivePerkCooldownTurns (activePerkNumberIn);

		Debug.Log ("ActivePerkManager.ActivateSelectedActivePerk. Number: " + activePerkNumberIn + " cool down turns: " + perkCooldownTurns + " perk AP: " + perkAPCost);
		//Boolean used to finalize the performance of the action.
		bool alreadyFinishedAction = true;

		//Boolean used to determine whether the cooldown, current AP, and current move should be applied.
		bool costsActionsAndCooldown = true;

		//No cooldown is present, so the perk can be used.
		if (perkCooldownTurns < 1)
		{
			//Check the character's current AP, if no problems then move forward with the process.
			if (currentCharacterScript.charContainer.actionPointsCurrent >= perkAPCost)
			{
				//Run the various perk activations here.

				//ADRENALINE
				if (activePerkNumberIn == 8)
				{
					currentCharacterScript.charContainer.ActivateAdrenalinePerk ();
				}

				//Taunt
				else if (activePerkNumberIn == 9)
				{
					currentCharacterScript.charContainer.ActivateTauntPerk ();
				}

				//Controlled Breathing
				else if (activePerkNumberIn == 27)
				{
					currentCharacterScript.charContainer.ActivateControlledBreathing ();
				}

				//Hunker Down
				else if (activePerkNumberIn == 28)
				{
					currentCharacterScript.charContainer.ActivateHunkeredDown ();
				}

				//Bullseye
				else if (activePerkNumberIn == 29)
				{
					// Perks 29, 36 and 46 only register the pending perk here and show instruction
					// text. This method applies no cooldown or AP for them.
					uiManagerScript.battleControlScript.SetActivePerkToApply(29);
					//Flip this boolean so that the action performance isn't finalized.
					alreadyFinishedAction = false;
					costsActionsAndCooldown = false;

					uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(true);
				}

                //FULL AUTO
                else if (activePerkNumberIn == 36)
                {
                    uiManagerScript.battleControlScript.SetActivePerkToApply(36);
                    //Flip this boolean so that the action performance isn't finalized.
                    alreadyFinishedAction = false;
                    costsActionsAndCooldown = false;

                    uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(true);
                }

                //All Out Offence
                else if (activePerkNumberIn == 40)
				{
					uiManagerScript.battleControlScript.HandleAllOutOffensiveActivation(0);

					alreadyFinishedAction = true;
					costsActionsAndCooldown = true;
				}

				//Medical Emergency
				else if (activePerkNumberIn == 43)
				{
					// alreadyFinishedAction keeps its initial true here, so AP is still deducted.
					currentCharacterScript.charContainer.ActivateMedicalEmergency ();

					costsActionsAndCooldown = true;
				}

				//Rigged Expolosives
				else if (activePerkNumberIn == 46)
				{
					//Flip this boolean so that the action performance isn't finalized.
					alreadyFinishedAction = false;
					costsActionsAndCooldown = false;
					//Set up the logic for the perk
					uiManagerScript.battleControlScript.SetActivePerkToApply(46);

					//Flip this boolean so that the action performance isn't finalized.
					alreadyFinishedAction = false;
					costsActionsAndCooldown = false;

					uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(true);
				}

				//Berserk Charge
				else if (activePerkNumberIn == 48)
				{
					currentCharacterScript.charContainer.ActiveBersekerCharge ();

					costsActionsAndCooldown = true;
					alreadyFinishedAction = true;

					//Finally update the move tiles on the grid.
					int activeMoveCost = currentCharacterScript.selectedEquippedItemAPCost;
					// Reachable tiles are recomputed from the current tile using the selected
					// item's AP cost.
					StartCoroutine(uiManagerScript.battleControlScript.reachableTileScript.SearchForReachableTiles(currentCharacterScript.currentTile, currentCharacterScript, activeMoveCost, 0f, false, 0));
				}

				//Weak spot
				else if (activePerkNumberIn == 55)
				{
					currentCharacterScript.charContainer.ActivateWeakSpot ();
					costsActionsAndCooldown = true;
					alreadyFinishedAction = true;

					//Finally update the move tiles on the grid.
					int activeMoveCost = currentCharacterScript.selectedEquippedItemAPCost;
					StartCoroutine(uiManagerScript.battleControlScript.reachableTileScript.SearchForReachableTiles(currentCharacterScript.currentTile, currentCharacterScript, activeMoveCost, 0f, false, 0));
				
                }

                //Only implement the cool down and AP reduction if the perk requires it.
                if (costsActionsAndCooldown)
                {
                    //Set the cooldown on the character in question
                    Debug.Log("ActivePerkManager.ActivateSelectedActivePerk. Applying cooldown now.");
                    // The new cooldown equals the full default, so the button overlay starts fully
                    // filled.
                    currentCharacterScript.charContainer.SetCooldownAtPassedActivePerkPosition(activePerkPositionInActiveList, perkDefaultCooldownTurns);

                    //Find the display icon object with the corresponding perk number, then set the transparent image to cover it up.
                    SetCooldownImageOnPerkButton(activePerkNumberIn, perkDefaultCooldownTurns);
                }

                //Only reduce the AP and refresh the reachabel tiles if the action is being finalized.
                if (alreadyFinishedAction)
				{
					//First remove the APs
					Debug.Log ("ActivePerkManager.ActivateSelectedActivePerk. Reducing AP now.");
					// Runs only for finalized actions, so never for perks 29, 36 or 46.
					currentCharacterScript.charContainer.actionPointsCurrent -= perkAPCost;

					//Update the character's AP display.
					uiManagerScript.UpdateCombatSceneCharacterCharacterAP();

					//First perform an Auto-end turn check not caused by a normal player action, to see if it seems necessary to carry it out.

					//Don't end the turn if the player is on the exit tile.
					//If auto-end turn is true
					//and the player doesn't have any AP left
					//and the player doesn't have any movement left
					//and the player isn't on the exit tile
					if (uiManagerScript.gameOptionsScript.autoEndTurnBool == true && currentCharacterScript.charContainer.actionPointsCurrent == 0 && currentCharacterScript.charContainer.currentMoveAP == 0 && currentCharacterScript.currentTile.isPlayerFleeTile == false)
					{
						//EITHER: The game options allow auto-end turning and the player has no AP and no move left, 
						//so we want to end the turn.
                        StartCoroutine(uiManagerScript.battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
					}

					//If All Out Offence was just used, we need to refresh their reachable tiles at current movement but 0 AP (because their equipped item
					//will cost 0 AP).
					else if (activePerkNumberIn == 40)
					{
						//Update the move tiles on the grid.
						int activeMoveCost = currentCharacterScript.selectedEquippedItemAPCost;
						// Perk 40's tile refresh and AP redraw happen only when the turn was not
						// auto-ended above.
						StartCoroutine(uiManagerScript.battleControlScript.reachableTileScript.SearchForReachableTiles(currentCharacterScript.currentTile, currentCharacterScript, activeMoveCost, 0f, false, 0));

						//Update the display because it's now 0.
						uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, currentCharacterScript.charContainer);
					}
				}

                //Show the perk button indicator even if it costs nothing.
                currentCharacterScript.InstantiateFloatingTextObject(uiManagerScript.gameDataScript.perkDataScript.GetPerkName(activePerkNumberIn), 2);


				//Perform common steps that should take place after an action has been performed here.
				uiManagerScript.UpdateCurrentCharacterEffects();


			}
				
			//The character doesn't have enough AP to carry out the action, so inform the player with a notification and take no further action.
			else
			{
				// No state has changed at this point; the AP check fails before any perk logic
				// runs.
				uiManagerScript.notificationManager.InstantiateCombatNotification ("Not Enough AP");
			}
		}

		else 
		{
			uiManagerScript.notificationManager.InstantiateCombatNotification ("This perk is on cooldown");
		}
	}


	/// <summary>
	/// Updates only the first button showing perkID. If no button matches, nothing changes.
	/// </summary>
	public void SetCooldownImageOnPerkButton (int perkID, int currentperkCooldownTurnsIn)
	{
		//Get the perk's active stat cooldown status from the perkDatascript.
		int activePerkCooldownStat = uiManagerScript.gameDataScript.perkDataScript.perkList[perkID].activePerkCooldownTurns;

		//Find the display icon object with the corresponding perk number in the display button script list, then set the cooldown fill image onto it.
		for (int i = 0; i < activePerkDisplayButtonScriptList.Count; i++)
		{
			//Perk id matches then set the cooldown.
			if (activePerkDisplayButtonScriptList[i].thisPerkID == perkID)
			{
                activePerkDisplayButtonScriptList[i].HandleCooldownImage(currentperkCooldownTurnsIn, activePerkCooldownStat);
				break;
			}
		}
	}


	//Checks to see if any of the units are hurt enough to allow medical emergency to be activated and if so, pass back true.
	public bool CheckIfMedicalEmergencyCanBeActivated ()
	{
		//Iterate through the active team list
		for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
		{
			//If this character is conscious and has low health enough to activate Medical Emergency, return true.
            if (uiManagerScript.battleControlScript.playerTeamList [i].isCombatCapable &&
                uiManagerScript.battleControlScript.playerTeamList [i].healthPercent <= Enums.medicalEmergencyActivationMinCharHealth)
			{
				// Returns on the first combat-capable teammate at or below the threshold. An empty
				// team, or one with nobody qualifying, falls through to false.
				Debug.Log ("ActivePerkManager.CheckIfMedicalEmergencyCanBeActivated. Allowed by " + uiManagerScript.battleControlScript.playerTeamList [i].charContainer.characterName);
				return true;
			}
		}

		//Otherwise return false.
		return false;
	}


}
