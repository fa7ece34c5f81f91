/*
 * Turns mouse hover and right-clicks over an interactable environment object into previews and
 * attacks for the current player character. Both methods branch on the kind of equipped item: 1
 * means a firearm, 0 means hand-to-hand and 2 means explosives.
 * DetermineEnvironmentObjectMouseOverAction computes AP and move costs, line of sight,
 * attack-of-opportunity chance and chance to hit, and shows them in the info panels. It also finds
 * melee paths and flags attack-after-move. DetermineEnvironmentObjectRightClickAction repeats the
 * checks and starts the attack, melee, movement or throw. When an attack of opportunity is
 * possible, it hands the attack data to overwatchManager, which resolves that attack first.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class BattleControlScript : MonoBehaviour {

	public void DetermineEnvironmentObjectMouseOverAction (InteractableEnvironmentObject ieoScriptIn, bool isAnimationTriggerIn, bool drawPathIn, bool shotgunFireModeUpdateCoverAndCharInfoIn) {
		Debug.Log ("BattleControlScript.DetermineEnvironmentObjectMouseOverAction. Method called");
		// Only on the player's turn while input is accepted; otherwise hovering does nothing at
		// all.
		if (isPlayerTurn && userGameInputAccepted) {
			// Ranged preview: no movement is involved, so the move cost is zeroed and any drawn
			// path is cleared before the action cost is set.
			if (currentCharacterScript.selectedItem.itemType == 1) {
				UpdatePlayerCharacterCurrentMoveCost (0);
				drawPathScript.ResetPathRenderer ();
				allowUseModeChange = true;
				UpdatePlayerCharacterCurrentActionCost (currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
				currentCharacterScript.playerCharacterHasLOSForAttack = CheckIfClearLOSBetweenTiles (currentCharacterScript.currentTilePosition, ieoScriptIn.tileGridPosition);
				if (currentCharacterScript.playerCharacterHasLOSForAttack == false) {
					// With no direct line of sight, a firing solution from full cover may still
					// allow the shot. The else branch resets the full-cover strafe position to -1,
					// which the right-click handler reads as a plain shot with no strafe.
					currentCharacterScript.playerCharacterHasLOSForAttack = CheckForFullCoverFiringSolutionAgainstEnvironmentObject (currentCharacterScript, ieoScriptIn.tileGridPosition);
				} else {
					currentCharacterScript.SetFullCoverMovementTilePosition (-1);
				}
				// The character turns to face the object only while not mid-shot, or while
				// switching weapons, so an attack already playing is not interrupted.
				if ((currentCharacterScript.isFiring == false) || (currentCharacterScript.isChangingWeapons == true)) {
					currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(ieoScriptIn.tileGridPosition);
					if (isAnimationTriggerIn == true) {
						currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0.05f);
					}
				}
				// The AP check comes before the LOS check, so with too little AP the panel shows
				// "No AP" even when there is no line of sight.
				if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode)) { //Character has enough AP to attack. Draw CTH Box and pass data.
					if (currentCharacterScript.playerCharacterHasLOSForAttack == true) {
						int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
						if (aooChanceT > 0) {
							uiManagerScript.SetAOOTextAndDisplay(aooChanceT, false);
						} else {
							uiManagerScript.HideAOOText ();
						}
						float chanceToHit = GetRangedChanceToHitInteractableObject (ieoScriptIn, currentCharacterScript, 0, currentCharacterScript.selectedEquippedItemUseMode);
						bool crowded = false;
						// The panel gets a crowded flag when enemies crowd the shooter or the
						// target is under the weapon's minimum range.
						if (currentCharacterScript.charContainer.isCrowded == true || currentCharacterScript.currentTargetIsUnderMinimumFirearmRange == true) {
							crowded = true;
						}
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, chanceToHit.ToString ()+"%", crowded);
					} else {
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "No LOS", false);
					}
				} else {
					charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "No AP", false);
					allowUseModeChange = true;
					Debug.Log ("BattleControlScript.DetermineMouseOverAction. Not enough AP for pistol attack");
				}
			} else if (currentCharacterScript.selectedEquippedItemType == 0) { // If it's 0 ... i.e. hand-to-hand...
				allowUseModeChange = true;
				// Adjacency means both axis gaps are under 2, which includes diagonals. For
				// example, a character at (3,4) and an object at (4,5) give gaps of 1 and 1, so
				// the object is adjacent. An object at (5,4) gives an x gap of 2, so the code asks
				// for a path instead.
				if ((Mathf.Abs (ieoScriptIn.tileGridPosition.x - currentCharacterScript.currentTilePosition.x) < 2) && (Mathf.Abs (ieoScriptIn.tileGridPosition.y - currentCharacterScript.currentTilePosition.y) < 2)) {
					UpdatePlayerCharacterCurrentActionCost (currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
					UpdatePlayerCharacterCurrentMoveCost (0);
					uiManagerScript.HideAOOText ();
					drawPathScript.ResetPathRenderer ();
					// Compares against the cost field that UpdatePlayerCharacterCurrentActionCost
					// set just above.
					if (currentCharacterScript.charContainer.actionPointsCurrent >= playerCharacterCurrentActionAPCost) {
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "100%", false);
					} else {
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "No AP", false);
					}
				} else {
					// Not adjacent: a path toward the object is requested, and drawPathIn decides
					// whether it is rendered. A non-null path afterwards is what the right-click
					// handler uses to start moving.
					HandlePlayerPathFindingRequest (true, drawPathIn, false);
					if (currentCharacterScript.characterMovementScript.path != null) { // If there IS a path...
						// The object is stored on the AI script so the melee strike can target it
						// once movement ends.
						currentCharacterScript.characterAIScript.SetTargetIEOScript (ieoScriptIn);
						int mCost = currentCharacterScript.characterMovementScript.GetPathMoveCost ();
						UpdatePlayerCharacterCurrentMoveCost (mCost);
						UpdatePlayerCharacterCurrentActionCost (currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "100%", false);
						// The strike is queued after the move only if the item's AP cost plus the
						// path cost fits in current AP. For example, 10 AP, an item cost of 4 and
						// a path cost of 5 give 9 ≤ 10, so it is set. This code only ever sets the
						// flag to true.
						if ((currentCharacterScript.selectedEquippedItemAPCost + mCost) <= currentCharacterScript.charContainer.actionPointsCurrent) {
							currentCharacterScript.characterAIScript.attackAfterMove = true;
						}
					}
				}
			} else if (currentCharacterScript.selectedEquippedItemType == 2) {
				allowUseModeChange = true;
				TileScript t_scr = ieoScriptIn.tileScript;
				currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(ieoScriptIn.tileGridPosition);
				// Throw mode measures range to the object's own tile, and reports results on both
				// the character panel and the free-aim panel at the mouse tile.
				if (currentCharacterScript.charContainer.isInGrenadeThrowMode == true) {
					int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
					Debug.Log ("BattleControlScript.DetermineEnvironmentObjectMouseOverAction. [Explosives - Throw] - AOO chance: " + aooChanceT);
					if (aooChanceT > 0) {
						uiManagerScript.SetAOOTextAndDisplay(aooChanceT, false);
					} else {
						uiManagerScript.HideAOOText ();
					}
					if (GetTileDistance (currentCharacterScript.currentTilePosition, ieoScriptIn.tileGridPosition) <= currentCharacterScript.charContainer.maxThrowRange) {
						if (isAnimationTriggerIn == true) {
							currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0f);
						}
						mouseTrackerScript.cthDisplayObjectScript.ShowGrenadeSplashArea ();
						UpdatePlayerCharacterCurrentActionCost (currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
						if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode)) {
							// Both panels are cleared before the character panel is filled again,
							// so a stale free-aim "X AP" or "X Range" label does not stay beside
							// the new chance to hit.
							thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel ();
							charInfoPanelScript.DeactivateCharacterInfoPanel ();
							// The throw chance uses the mouse grid tile as the target, not the
							// object's tile.
							int cth = GetThrowingChanceToHit (currentCharacterScript, currentCharacterScript.currentTilePosition, new Vector2 (mouseGridPosX, mouseGridPosY), 0, currentCharacterScript.selectedEquippedItemUseMode);
							charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, cth.ToString ()+"%", false);
						} else {
							Debug.Log ("BattleControlScript.DetermineMouseOverAction. Not enough AP to use this explosive.");
							// In range but short of AP: the free-aim panel shows "X AP" at the
							// mouse tile, and the character panel is filled with "X Range" and the
							// flag set to true.
							thrownWeaponFreeAimCTHPanelScript.ShowFreeAimThrownWeaponCTH (mapDataScript.tileDataArray [mouseGridPosX, mouseGridPosY].tilePhysicalPosition, "X AP", 1);
							charInfoPanelScript.DeactivateCharacterInfoPanel ();
							charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "X Range", true);
						}
					} else {
						thrownWeaponFreeAimCTHPanelScript.ShowFreeAimThrownWeaponCTH (mapDataScript.tileDataArray [mouseGridPosX, mouseGridPosY].tilePhysicalPosition, "X Range", 1);
					}
				} else { // If the explosive is not in throw mode, i.e. for a wall bomb, break, breach or doorway bomb...
					if (isAnimationTriggerIn == true) {
						currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0f);
					}
					mouseTrackerScript.cthDisplayObjectScript.ShowGrenadeSplashArea ();
					int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
					Debug.Log ("BattleControlScript.DetermineEnvironmentObjectMouseOverAction. [Explosives - Move] - AOO chance: " + aooChanceT);
					if (aooChanceT > 0) {
						uiManagerScript.SetAOOTextAndDisplay(aooChanceT, false);
					} else {
						uiManagerScript.HideAOOText ();
					}
					// Range here uses the tile from the object's tileScript. When in range but
					// short of AP, no panel is updated.
					if (GetTileDistance (currentCharacterScript.currentTilePosition, t_scr.tileGridPosition) <= currentCharacterScript.charContainer.maxThrowRange) {
						UpdatePlayerCharacterCurrentActionCost (currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
						if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode)) {
							int cth = GetThrowingChanceToHit (currentCharacterScript, currentCharacterScript.currentTilePosition, new Vector2 (mouseGridPosX, mouseGridPosY), 0, currentCharacterScript.selectedEquippedItemUseMode);
							charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, cth.ToString ()+"%", false);
							Debug.Log ("BattleControlScript.DetermineMouseOverAction. Chance to throw is: " + cth);
						}
					} else {
						Debug.Log ("BattleControlScript.DetermineMouseOverAction. Not enough AP to use this explosive.");
						charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData (ieoScriptIn, ieoScriptIn.gameObject.transform.position, "X Range", true);
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs without the turn and input gate used by the mouse-over method. It relies on state that
	/// hovering left behind, such as the path and the full-cover move position.
	/// </summary>
	public void DetermineEnvironmentObjectRightClickAction (InteractableEnvironmentObject ieoScriptIn) {
		if (currentCharacterScript.selectedEquippedItemType == 1) {
			// A class-3 weapon that is not yet in shotgun fire mode uses the first right-click to
			// switch modes. The next right-click fires.
			if ((currentCharacterScript.selectedItem.rangedWeaponClass == 3) && currentCharacterScript.isInShotgunFireMode == false){
				currentCharacterScript.ToggleShotgunFiringMode ();
			} else {
				Debug.Log ("BattleControlScript.DetermineEnvironmentObjectRightClickAction. CHARACTER HAS A FIREARMS");
				uiManagerScript.HideAOOText ();
				int aPAmount = currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
				bool enoughAP = currentCharacterScript.CheckIfEnoughAP (aPAmount, false);
				bool enoughAmmo = false;
				// Ammo is enough when the clip holds at least the number of uses of the current
				// mode. For example, a clip of 2 against a mode that uses 3 rounds fails.
				if (currentCharacterScript.selectedItem.currentClip >= currentCharacterScript.selectedItem.useModes [currentCharacterScript.selectedEquippedItemUseMode].numberOfUses) {
					enoughAmmo = true;
				}
				// If both AP and ammo are short, only the ammo message is shown, because the ammo
				// branch is tested first.
				if (enoughAP == true && enoughAmmo == true) {
					bool i_have_a_clean_shot = CheckIfClearLOSBetweenTiles (currentCharacterScript.currentTilePosition, ieoScriptIn.tileGridPosition);
					if (i_have_a_clean_shot == false) {
						i_have_a_clean_shot = CheckForFullCoverFiringSolutionAgainstEnvironmentObject (currentCharacterScript, ieoScriptIn.tileGridPosition);
					}
					if (i_have_a_clean_shot == true) { // If LOS is true...
						DisablePlayerInput ();
						// A position of -1 means no full-cover strafe was chosen, so the shot is
						// taken from the current tile.
						if (currentCharacterScript.selectedFullCoverMovePosition == -1) {
							Debug.Log ("BattleControlScript.DetermineRightClickAction. Setting up ranged attack. No strafe. Use mode position is: "+currentCharacterScript.selectedEquippedItemUseMode);
							int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
							if (aooChanceT > 0) {
								// With an attack-of-opportunity chance above zero, the shot is
								// packed up and handed to overwatchManager. That coroutine starts
								// after 0.5 seconds with code 8, and the player's shot is not set
								// up here.
								AooVSIEO aData = new AooVSIEO(ieoScriptIn, currentCharacterScript.selectedEquippedItemUseMode, false);
								overwatchManager.PassRangedVersusIEOData (aData);
								StartCoroutine (overwatchManager.StartNextAttackOfOpportunity (0.5f, 8));
								UpdatePlayerCharacterCurrentActionCost (0);
							} else {
								currentCharacterScript.SetupRangedAttackAgainstEnvironmentObject (ieoScriptIn, currentCharacterScript.selectedEquippedItemUseMode, false);
								UpdatePlayerCharacterCurrentActionCost (0);
							}
						} else { // ...or if the character is strafing: therefore, full cover is true...
							if (currentCharacterScript.selectedItem.isJammed == false) {
								currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0f);
								LockUserInput ();
								int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
								if (aooChanceT > 0) {
									// The strafe version also records the start tile and the
									// chosen adjacent cover tile, so the deferred attack can
									// strafe out before firing. It uses code 9.
									AooVSIEO aData = new AooVSIEO(ieoScriptIn, currentCharacterScript.selectedEquippedItemUseMode, false, currentCharacterScript.currentTile, currentCharacterScript.fullCoverAdjacentMovementTiles [currentCharacterScript.selectedFullCoverMovePosition], false);
									overwatchManager.PassRangedVersusIEOData (aData);
									StartCoroutine (overwatchManager.StartNextAttackOfOpportunity (0.5f, 9));
								} else {
									currentCharacterScript.characterMovementScript.SetupStrafeAgainstEnvironmentObject (currentCharacterScript.currentTile, currentCharacterScript.fullCoverAdjacentMovementTiles [currentCharacterScript.selectedFullCoverMovePosition], false, ieoScriptIn, currentCharacterScript.selectedEquippedItemUseMode);
								}
							} else {
								uiManagerScript.notificationManager.InstantiateCombatNotification ("Weapon is jammed.");
								// Input was disabled above, so it must be re-enabled here, or a
								// jammed weapon would leave the player locked out.
								EnablePlayerInput ();
							}
						}
					} else {
						Debug.Log ("BCS.DetermineSecondInputAction. No LOS to target");
					}
				} else if (enoughAmmo == false) {
					currentCharacterScript.NotifyNotEnoughAmmo ();
					Debug.Log ("BCS.DetermineSecondClickAction. Insufficient Ammo for ranged attack");
				} else if (enoughAP == false) {
					currentCharacterScript.NotifyNotEnoughAP();
					Debug.Log ("BCS.DetermineSecondClickAction. Insufficient AP for pistol attack");
				}
			}
		} else if (currentCharacterScript.selectedEquippedItemType == 0) {
			// Same adjacency rule as the hover preview: both axis gaps under 2.
			if (currentCharacterScript.selectedEquippedItemType == 0) {
				if ((Mathf.Abs (ieoScriptIn.tileGridPosition.x - currentCharacterScript.currentTilePosition.x) < 2) && (Mathf.Abs (ieoScriptIn.tileGridPosition.y - currentCharacterScript.currentTilePosition.y) < 2)) {
					int aPAmount = currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
					if (currentCharacterScript.CheckIfEnoughAP (aPAmount, false) == true) { //If the character DOES have enough AP...
						// Diagonal melee is refused when the diagonal clips cover. Orthogonal
						// attacks skip that test.
						bool its_orthagonal = IsOrthagonalMelee (currentCharacterScript.currentTilePosition, ieoScriptIn.tileGridPosition);
						bool could_clip = false;
						if (its_orthagonal == false) {
							could_clip = IsDiagonalAttackClippingCover (currentCharacterScript.currentTilePosition, ieoScriptIn.tileGridPosition);
						}
						if (could_clip == false) {
							DisablePlayerInput ();
							currentCharacterScript.SetupMeleeAttackAgainstEnvironmentObject (ieoScriptIn, currentCharacterScript.selectedEquippedItemPos);
							UpdatePlayerCharacterCurrentActionCost (0);
						} else {
							uiManagerScript.notificationManager.InstantiateCombatNotification ("You cannot attack through cover.");
							StartCoroutine (currentCharacterScript.characterVoiceScript.PlayVoiceClip(0, 0f));
							Debug.Log ("BCS.DetermineSecondClickInputAction: this diagonal attack clips an obstruction. Aborted");
						}
					} else {
						Debug.Log ("BattleControlScript.DetermineRelevantInputAction: Not enough AP for melee attack");
						uiManagerScript.uiInputAudioScript.PlayUINegative ();
					}
				} else if (currentCharacterScript.characterMovementScript.path != null) {
					DisablePlayerInput ();
					currentCharacterScript.characterMovementScript.SetupMovement ();
					selectedTile = null;
				} else {
					// No path exists yet, so the hover logic runs again with path drawing on. A
					// later right-click can then use the path it finds.
					DetermineEnvironmentObjectMouseOverAction (ieoScriptIn, false, true, false);
				}
			}
		} else if (currentCharacterScript.selectedEquippedItemType == 2) {
			Debug.Log ("BattleControlScript.DetermineEnvironmentObjectRightClickAction. Character is using explosives.");
			// Explosives ignore throw mode here and always aim at the object's tile. The AOO text
			// is hidden before anything else.
			TileScript t_scr = ieoScriptIn.tileScript;
			Debug.Log ("BattleControlScript.DetermineRightClickAction. Character in throw mode.");
			uiManagerScript.HideAOOText ();
			// Out of range or short of AP, nothing happens in this method.
			if (GetTileDistance (currentCharacterScript.currentTilePosition, t_scr.tileGridPosition) <= currentCharacterScript.charContainer.maxThrowRange) {
				if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode (currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode)) {
					bool clean_shot_exists = true;
					// Only interior levels require line of sight. Elsewhere a throw that is in
					// range and affordable always goes ahead.
					if (isInteriorLevel == true) {
						clean_shot_exists = false;
						if (CheckIfClearLOSBetweenTiles (currentCharacterScript.currentTilePosition, t_scr.tileGridPosition) == true) {
							clean_shot_exists = true;
						}
					}
					if (clean_shot_exists == true) {
						DisablePlayerInput ();
						int aooChanceT = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
						if (aooChanceT > 0) {
							// The throw is deferred behind the attack of opportunity with code 10.
							// Unlike the other branches, the action cost shown is not reset here.
							AooThrownAttack thrownAttack = new AooThrownAttack (t_scr.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
							overwatchManager.PassThrownPostAooAttack (thrownAttack);
							StartCoroutine (overwatchManager.StartNextAttackOfOpportunity (0.5f, 10));
						} else {
							currentCharacterScript.SetupThrownAttack (t_scr.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
							UpdatePlayerCharacterCurrentActionCost (0);
						}
					} else {
						Debug.Log ("CharMainScript.SetupThrownAttack. Can't throw. Blocked by wall");
						uiManagerScript.uiInputAudioScript.PlayUINegative ();
						uiManagerScript.notificationManager.InstantiateCombatNotification("Can't throw through walls!");
					}
				}
			}
		}
	}
}
