using UnityEngine;
using System;
using System.IO;

public partial class BattleControlScript : MonoBehaviour
{
	/**
     * Handles the behaviour for when the player mouses over a tile.
     */
	public void DetermineMouseOverAction(bool isAnimationTrigger, bool drawPathIn, bool shotgunFireModeUpdateCoverAndCharInfoIn)
	{
		// Runs on the player's turn while input is accepted, and also during tactical
		// repositioning whatever the turn state. isAnimationTrigger decides whether the aiming
		// animation is started and whether selectedTile survives the firearm block. drawPathIn is
		// only passed on to the melee pathfinding request. shotgunFireModeUpdateCoverAndCharInfoIn
		// only controls the info panel refresh in shotgun cone mode.
		if ((isPlayerTurn && userGameInputAccepted) || uiManagerScript.tacticalRepositionManager.isRepositioning)
		{
			// Starts at 0 on every call. The closing check hides the AoO text only if this is
			// still 0, so every branch that calls CheckIfFiringWeaponCausesAttackOfOpportunity
			// must write its result here, not into a local.
			int potentialAOOAPCost = 0;

			// If player character is NOT using an AP:
			if (usingActivePerk == false)
			{
				// All Ranged Weapons
				if (currentCharacterScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Firearm)
				{
					// Use-mode switching is re-enabled on every firearm hover, and again for
					// explosives below.
					allowUseModeChange = true;

					uiManagerScript.UpdateCurrentCharacterEffects();

					// Cone mode takes the AP cost straight from
					// useModes[selectedEquippedItemUseMode].apCost instead of
					// ReturnAPNeededForPassedItemUseMode. The blank-tile branch does the same, so
					// the cone cost shown stays the same whether or not a tile is occupied.
					if (currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun &&
					   currentCharacterScript.isInShotgunFireMode)
					{
						//Get potential AoO if the current character were to fire their weapon right now.
						potentialAOOAPCost = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);

						//Update the player character's AP blocks
						UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.selectedItem.useModes[currentCharacterScript.selectedEquippedItemUseMode].apCost);

						if (potentialAOOAPCost > 0)
						{
							uiManagerScript.SetAOOTextAndDisplay(potentialAOOAPCost, false);
						}
						else
						{
							uiManagerScript.HideAOOText();
						}

						//Show the initial direction that the selected gun will fire, regardless if LoS or not.
						Ray mouseClickedRay = Camera.main.ScreenPointToRay(Input.mousePosition);
						RaycastHit hit;
						// The ray is tested against the mouse tracker's own collider, not the
						// scene, so a facing point is found even over empty ground or without line
						// of sight.
						if (mouseTrackerScript.GetComponent<Collider>().Raycast(mouseClickedRay, out hit, Mathf.Infinity))
						{
							// Y is zeroed so the stationary rotation only turns the character
							// around the vertical axis.
							Vector3 firingStationaryOrientation = new Vector3(hit.point.x,
								0.0f,
								hit.point.z);

							//Face Where the Player Would Fire
							currentCharacterScript.characterMovementScript.StartStationaryRotationToPhysicalPosition(firingStationaryOrientation);
						}

						//Update the character info panel anyway
						if (shotgunFireModeUpdateCoverAndCharInfoIn == true)
						{
							// The lookup may return null on an empty tile. Characters that are not
							// combat capable are skipped so they get no panel.
							CharacterMainScript gridPosChar = GetGridPosCharacterScript(mouseTrackerScript.selectionGridPosition);
							if (gridPosChar != null && gridPosChar.isCombatCapable)
							{
								//Determine if LoS or not.
								currentCharacterScript.playerCharacterHasLOSForAttack =
									CheckIfClearLOS(currentCharacterScript.currentTile.tileGridPosition, gridPosChar);

								// Only the line-of-sight case gets a critical chance. The no-LOS
								// panel passes string.Empty in that slot.
								if (currentCharacterScript.playerCharacterHasLOSForAttack)
								{
									float criticalChance = currentCharacterScript.GetCriticalChance(gridPosChar, (int)Enums.charSkillsEnum.Firearms);

									charInfoPanelScript.PopulateCharacterInfoPanel(gridPosChar.charContainer,
										gridPosChar.currentTile.tilePhysicalPosition,
										gridPosChar.characterID,
										gridPosChar.charContainer.smallPortait,
										gridPosChar.charContainer.characterName,
										"Cone",
										false,
										criticalChance.ToString("F0") + "%",
										gridPosChar.healthPercentCurrentMax,
										gridPosChar.charContainer.hitPointsCurrent,
										gridPosChar.charContainer.GetCurrentMaxHP());
								}
								else
								{
									Debug.Log("BattleControlScript.DetermineMouseOverAction. Using Shotgun no LOS.");

									charInfoPanelScript.PopulateCharacterInfoPanel(gridPosChar.charContainer,
									gridPosChar.currentTile.tilePhysicalPosition,
									gridPosChar.characterID,
									gridPosChar.charContainer.smallPortait,
									gridPosChar.charContainer.characterName,
									"No LOS",
									false,
									string.Empty,
									gridPosChar.healthPercentCurrentMax,
									gridPosChar.charContainer.hitPointsCurrent,
									gridPosChar.charContainer.GetCurrentMaxHP());
								}
							}
						}
					}

					// In the firearm branch, selectedTile is cleared on plain mouse moves but kept
					// on animation-trigger calls. The occupied-tile branch below sets it again, so
					// it stays null only for a firearm over a blank tile.
					if (isAnimationTrigger == false)
					{
						selectedTile = null;
					}
				}
				else
				{
					// For any item other than a firearm, the additional target CTH markers are
					// turned off on every hover.
					DisableAllAdditionalTargetCTHObjects();
				}

				// Reset on every call so a value from an earlier hover never carries over. It is
				// read further down (showCharacterCrowdedWeapon) only after GetRangedChanceToHit
				// has run for this hover.
				currentCharacterScript.currentTargetIsUnderMinimumFirearmRange = false;

				// Cache the tile clicked on:
				TileScript tileClickedOn = mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY];

				// Throwing Grenade
				if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Explosive)
				{
					// Explosives are handled before the occupied and blank tile checks, so a
					// grenade never reaches the melee, firearm or equipment branches.
					allowUseModeChange = true;

					if (currentCharacterScript.charContainer.isInGrenadeThrowMode == true)
					{
						//Get potential AoO
						potentialAOOAPCost = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
						Debug.Log("BCS.DetermineMouseOver [Explosive -  Throw] : " + potentialAOOAPCost);

						if (potentialAOOAPCost > 0)
						{
							uiManagerScript.SetAOOTextAndDisplay(potentialAOOAPCost, false);
						}
						else
						{
							uiManagerScript.HideAOOText();
						}

						//Update the player character's AP blocks
						UpdatePlayerCharacterCurrentMoveCost(0);
						// A throw involves no movement, so the move cost is zeroed and any drawn
						// path is cleared.
						drawPathScript.ResetPathRenderer();

						// Grenades can target empty tiles, so selectedTile is set whether or not
						// the tile is occupied.
						selectedTile = tileClickedOn;

						// The range check is inclusive. With maxThrowRange 5, a tile at distance 5
						// is throwable and one at distance 6 shows "X Range".
						if (GetTileDistance(currentCharacterScript.currentTilePosition, tileClickedOn.tileGridPosition) <=
							currentCharacterScript.charContainer.maxThrowRange)
						{
							// Rotate the Character Towards the Target
							currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(tileClickedOn.tileGridPosition);

							// On Animation Trigger?
							if (isAnimationTrigger == true)
							{
								// The aiming pose is only raised on animation-trigger calls, so
								// ordinary mouse moves do not restart it.
								currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0);
							}

							// The Grenade Throw has a chance to hit calculation
							mouseTrackerScript.cthDisplayObjectScript.ShowGrenadeSplashArea();



							// Update the AP Cost
							UpdatePlayerCharacterCurrentActionCost(
								currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));

							// The full-AP rule: exactly enough current AP (for example 4 needed, 4
							// held) still counts as affordable.
							if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode))
							{
								//Display the chance to hit
								int throwingChance = GetThrowingChanceToHit(currentCharacterScript,
																						currentCharacterScript.currentTilePosition,
																						new Vector2(mouseGridPosX,
																									 mouseGridPosY),
																						0,
														                                currentCharacterScript.selectedEquippedItemUseMode);

								// Free Aim (Tile)
								if (selectedTile.isOccupied == false)
								{
									// The last argument is 0 here and 1 in the "X AP" and "X
									// Range" cases.
									thrownWeaponFreeAimCTHPanelScript.ShowFreeAimThrownWeaponCTH(mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tilePhysicalPosition,
																								  throwingChance.ToString() + "%",
																								  0);

									// Only one of the two panels is shown at a time. The free-aim
									// panel is used for empty tiles and the character panel for
									// occupied ones.
									charInfoPanelScript.DeactivateCharacterInfoPanel();
								}
								// Show Based on Target
								else
								{
									CharacterMainScript occupantScript = selectedTile.occupantScript;

									// In Range
									if (GetTileDistance(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition) <=
										currentCharacterScript.charContainer.maxThrowRange)
									{
										charInfoPanelScript.PopulateCharacterInfoPanel(occupantScript.charContainer,
																							selectedTile.tilePhysicalPosition,
																							occupantScript.characterID,
																							occupantScript.charContainer.smallPortait,
																							occupantScript.charContainer.characterName,
																							throwingChance.ToString("f0") + "%",
																							false,
																							"0%",
																							occupantScript.healthPercentCurrentMax,
																							occupantScript.charContainer.hitPointsCurrent,
																							occupantScript.charContainer.GetCurrentMaxHP());
									}
									// Out of Range
									else
									{
										charInfoPanelScript.PopulateCharacterInfoPanel(occupantScript.charContainer,
																							selectedTile.tilePhysicalPosition,
																							occupantScript.characterID,
																							occupantScript.charContainer.smallPortait,
																							occupantScript.charContainer.characterName,
																							"<color=red>Range</color>",
																							false,
																							"0%",
																							occupantScript.healthPercentCurrentMax,
																							occupantScript.charContainer.hitPointsCurrent,
																							occupantScript.charContainer.GetCurrentMaxHP());
									}

									thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();
								}
							}
							// Insufficient AP
							else
							{
								Debug.Log("BattleControlScript.DetermineMouseOverAction. Not enough AP to use this explosive.");

								thrownWeaponFreeAimCTHPanelScript.ShowFreeAimThrownWeaponCTH(mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tilePhysicalPosition,
																						 "X AP",
																						 1);

								charInfoPanelScript.DeactivateCharacterInfoPanel();
							}
						}
						// Out of Range
						else
						{
							//No Chance to Hit! Rotation Is Already Stationary
							if (tileClickedOn.isOccupied == false)
							{
								thrownWeaponFreeAimCTHPanelScript.ShowFreeAimThrownWeaponCTH(mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tilePhysicalPosition,
																						"X Range",
																						1);

								charInfoPanelScript.DeactivateCharacterInfoPanel();
							}
							else
							{
								// selectedTile was set to tileClickedOn above, so this is the
								// occupant of the hovered tile.
								CharacterMainScript occupantScript = selectedTile.occupantScript;
								charInfoPanelScript.PopulateCharacterInfoPanel(occupantScript.charContainer,
																					selectedTile.tilePhysicalPosition,
																					occupantScript.characterID,
																					occupantScript.charContainer.smallPortait,
																					occupantScript.charContainer.characterName,
																					"<color=red>Range</color>",
																					true,
																					"0%",
																					occupantScript.healthPercentCurrentMax,
																					occupantScript.charContainer.hitPointsCurrent,
																					occupantScript.charContainer.GetCurrentMaxHP());
								thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();
							}
						}
					}
					else
					{
						// Moving the player towards an occupied tile
						if (tileClickedOn.isOccupied == true)
						{
							// Outside grenade-throw mode, a hovered occupied tile is still
							// selected and the character turns toward it, but no throw panel is
							// shown.
							selectedTile = tileClickedOn;

							//Update the player character's AP blocks - they are not throwing the grenade right now, they are moving towards them.
							UpdatePlayerCharacterCurrentMoveCost(0);
							drawPathScript.ResetPathRenderer();

							// The text is hidden first, then shown again below if the AoO check
							// returns a cost.
							uiManagerScript.HideAOOText();

							CharacterMainScript potentialTarget = GetGridPosCharacterScript(new Vector2((float)mouseGridPosX, (float)mouseGridPosY));

							//Get potential AoO
							potentialAOOAPCost = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);
							Debug.Log("BCS.DetermineMouseOver [Explosive - Move] : " + potentialAOOAPCost);

							if (potentialAOOAPCost > 0)
							{
								uiManagerScript.SetAOOTextAndDisplay(potentialAOOAPCost, false);
							}
							else
							{
								uiManagerScript.HideAOOText();
							}

							// Rotate the Character Towards the Target
							currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(tileClickedOn.tileGridPosition);

							// On Animation Trigger?
							if (isAnimationTrigger == true)
							{
								currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0);
							}

							// The Grenade Throw has a chance to hit calculation
							mouseTrackerScript.cthDisplayObjectScript.ShowGrenadeSplashArea();

							// Is In Range to Throw?
							if (GetTileDistance(currentCharacterScript.currentTilePosition, tileClickedOn.tileGridPosition) <=
								currentCharacterScript.charContainer.maxThrowRange)
							{
								//Update the player character's AP blocks
								UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));

								if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode))
								{
									//Display the chance to hit
									int throwingChance = GetThrowingChanceToHit(currentCharacterScript,
																							currentCharacterScript.currentTilePosition,
																							new Vector2(mouseGridPosX,
																										 mouseGridPosY),
																							0,
															                                currentCharacterScript.selectedEquippedItemUseMode);
									// The throw chance is only logged here. No panel is updated in
									// this branch.
									Debug.Log("BattleControlScript.DetermineMouseOverAction. Chance to throw is: " + throwingChance);
								}
							}
						}
						// No Target For the Throw
						else
						{
							// Turn off the Movement Target for an Animation Update
							currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(false, 0);
							// No occupied tile outside throw mode: the aiming pose and splash
							// preview are dropped and the action cost is zeroed.
							mouseTrackerScript.cthDisplayObjectScript.HideGrenadeSplashArea();

							//Update the player character's AP blocks
							UpdatePlayerCharacterCurrentActionCost(0);
						}
					}
				}

				// Occupied Tile
				else if (tileClickedOn.isOccupied == true)
				{
					// Any occupied tile becomes the selection for melee, firearm and equipment
					// handling below.
					selectedTile = tileClickedOn;

					// Melee Weapon
					if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.MeleeWeapon)
					{
						CharacterMainScript potentialTarget = GetGridPosCharacterScript(new Vector2((float)mouseGridPosX, (float)mouseGridPosY));

						// Faction 0 is handled as friendly, as the "Ally" label in the firearm
						// branch shows. With a melee weapon, hovering such a character changes
						// nothing beyond selectedTile.
						if (potentialTarget.charContainer.faction != 0)
						{
							// Adjacent means both axis differences are below 2, so all eight
							// neighbours count, diagonals included. From (3,4), the tile (4,5) is
							// in reach and (5,4) is not.
							if(Mathf.Abs(selectedTile.tileGridPosition.x - currentCharacterScript.currentTilePosition.x) < 2 &&
								Mathf.Abs(selectedTile.tileGridPosition.y - currentCharacterScript.currentTilePosition.y) < 2)
							{
								// Is the player holding down the target body part key?
								if (cInput.GetKey("Target Body Part") == true)
								{
									// Holding the "Target Body Part" key adds 1 AP to the
									// displayed action cost. The same rule is applied to firearms
									// below.
									UpdatePlayerCharacterCurrentActionCost(1 +
										currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
								}
								else
								{
									UpdatePlayerCharacterCurrentActionCost(
										currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
								}

								//Update the player character's AP blocks
								uiManagerScript.HideAOOText();
								// An attack from the current tile needs no movement, so the move
								// cost and path preview are cleared.
								UpdatePlayerCharacterCurrentMoveCost(0);
								drawPathScript.ResetPathRenderer();

								int meleeChance = GetMeleeChanceToHit(currentCharacterScript,
																	  potentialTarget,
																	  currentCharacterScript.selectedItem,
																	  1.0f,
																	  currentCharacterScript.GetCurrentUseModeCTHModifier(), true);


								float criticalChance = currentCharacterScript.GetCriticalChance(potentialTarget, (int)Enums.charSkillsEnum.CloseCombat);

								// This check uses the stored action cost, not a fresh call to
								// ReturnAPNeededForPassedItemUseMode.
								if (currentCharacterScript.charContainer.actionPointsCurrent >= playerCharacterCurrentActionAPCost)
								{
									charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
									potentialTarget.currentTile.tilePhysicalPosition,
									potentialTarget.characterID,
									potentialTarget.charContainer.smallPortait,
									potentialTarget.charContainer.characterName,
									meleeChance + "%",
									false,
									criticalChance.ToString("F0") + "%",
									potentialTarget.healthPercentCurrentMax,
									potentialTarget.charContainer.hitPointsCurrent,
									potentialTarget.charContainer.GetCurrentMaxHP());
								}
								else
								{
									charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
									potentialTarget.currentTile.tilePhysicalPosition,
									potentialTarget.characterID,
									potentialTarget.charContainer.smallPortait,
									potentialTarget.charContainer.characterName,
									"No AP",
									false,
									criticalChance.ToString("F0") + "%",
									potentialTarget.healthPercentCurrentMax,
									potentialTarget.charContainer.hitPointsCurrent,
									potentialTarget.charContainer.GetCurrentMaxHP());
								}
							}
							else
							{
								//Calculate the path the player character would have to move to melee the target. 
								//Used for CTH display and for AI attack after move.
								HandlePlayerPathFindingRequest(false, drawPathIn, true);

								// path is null when no route to the target was found. In that case
								// no cost, panel or attack-after-move flag is set.
								if (currentCharacterScript.characterMovementScript.path != null)
								{
									// If There is a Path, set the target as natural to the move AI
									currentCharacterScript.characterAIScript.SetTarget(selectedTile);

									// Get the move cost
									int movePathMoveCost = currentCharacterScript.characterMovementScript.GetPathMoveCost();

									// Update the AP Cost
									UpdatePlayerCharacterCurrentMoveCost(movePathMoveCost);
									// Move cost and action cost are shown side by side, so the
									// preview covers both walking and striking.
									UpdatePlayerCharacterCurrentActionCost(
										currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));

									//Get the melee chance for this combination
									int meleeChance = GetMeleeChanceToHit(currentCharacterScript,
																	  potentialTarget,
																	  currentCharacterScript.selectedItem,
																	  1.0f,
																	  currentCharacterScript.GetCurrentUseModeCTHModifier(), true);

									float criticalChance = currentCharacterScript.GetCriticalChance(potentialTarget, (int)Enums.charSkillsEnum.CloseCombat);

									charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
																					   potentialTarget.currentTile.tilePhysicalPosition,
																					   potentialTarget.characterID,
																					   potentialTarget.charContainer.smallPortait,
																					   potentialTarget.charContainer.characterName,
																					   meleeChance + "%",
																					   false,
																					   criticalChance.ToString("F0") + "%",
																					   potentialTarget.healthPercentCurrentMax,
																					   potentialTarget.charContainer.hitPointsCurrent,
																					   potentialTarget.charContainer.GetCurrentMaxHP());

									// Attack after move is allowed only when item AP plus path
									// cost fits in action AP plus move AP. For example, item 4
									// plus move 3 against 5 AP plus 2 move AP gives 7 <= 7, so it
									// is allowed. This uses selectedEquippedItemAPCost, without
									// the body-part surcharge.
									if ((currentCharacterScript.selectedEquippedItemAPCost + movePathMoveCost) <=
										currentCharacterScript.charContainer.actionPointsCurrent + currentCharacterScript.charContainer.currentMoveAP)
									{
										// The flag is only ever set true here. It is cleared in
										// the blank-tile branch when no gun is held.
										currentCharacterScript.characterAIScript.attackAfterMove = true;
									}
								}
							}
						}
					}
					// Ranged Weapon - all ranged weapon in set to RANGED, so we have to cross ref its itemType
					else if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Firearm)
					{
						//Get potential AoO
						potentialAOOAPCost = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);

						if (potentialAOOAPCost > 0)
						{
							uiManagerScript.SetAOOTextAndDisplay(potentialAOOAPCost, false);
						}
						else
						{
							uiManagerScript.HideAOOText();
						}

						//Shotgun
						if (currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun &&
						   currentCharacterScript.isInShotgunFireMode == true)
						{
							// Freely Face the Mouse at Target in Cone mode.
						}
						// Shotgun charging up single target mode.
						else if (currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun &&
						        currentCharacterScript.isInShotgunFireMode == false)
						{
							//Check if mouse is hovering over an occupied tile. If it is, pass that over, if not, pass whats stored in the selected tile
							CharacterMainScript potentialTarget = GetGridPosCharacterScript(mouseTrackerScript.selectionGridPosition);

							//Determine if LoS or not.
							currentCharacterScript.playerCharacterHasLOSForAttack =
								CheckIfClearLOS(currentCharacterScript.currentTilePosition, potentialTarget);

							// Without a clear line, a full-cover firing solution can still grant
							// LOS. Only a clear line resets the full-cover movement tile.
							if (!currentCharacterScript.playerCharacterHasLOSForAttack)
							{
								currentCharacterScript.playerCharacterHasLOSForAttack = CheckForFullCoverFiringSolution(currentCharacterScript, potentialTarget);
							}
							else //There was an unobstructed firing solution, so set the full cover movement for this character to an impossible tile position
							{
								currentCharacterScript.SetFullCoverMovementTilePosition(-1);
							}

							//Get the critical chance so we can display it in a character info panel
							float criticalChance = currentCharacterScript.GetCriticalChance(potentialTarget, (int)Enums.charSkillsEnum.Firearms);

							if (currentCharacterScript.playerCharacterHasLOSForAttack)
							{
								charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
									potentialTarget.currentTile.tilePhysicalPosition,
									potentialTarget.characterID,
									potentialTarget.charContainer.smallPortait,
									potentialTarget.charContainer.characterName,
									GetRangedChanceToHit(currentCharacterScript, currentCharacterScript.currentTilePosition, potentialTarget, 0, currentCharacterScript.selectedEquippedItemUseMode, 1.0f, true, false) + "%",
									false,
									criticalChance.ToString("F0") + "%",
									potentialTarget.healthPercentCurrentMax,
									potentialTarget.charContainer.hitPointsCurrent,
									potentialTarget.charContainer.GetCurrentMaxHP());
							}
							else
							{
								charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
									potentialTarget.currentTile.tilePhysicalPosition,
									potentialTarget.characterID,
									potentialTarget.charContainer.smallPortait,
									potentialTarget.charContainer.characterName,
									"No LOS",
									false,
									criticalChance.ToString("F0") + "%",
									potentialTarget.healthPercentCurrentMax,
									potentialTarget.charContainer.hitPointsCurrent,
									potentialTarget.charContainer.GetCurrentMaxHP());
							}
						}
						// Single Target Mode
						else
						{
							// selectedTile was just set to the hovered tile, so this is the
							// hovered character.
							CharacterMainScript potentialTarget = GetGridPosCharacterScript(selectedTile.tileGridPosition);

							// The attack cost, facing and chance to hit are computed only for
							// characters not in faction 0. Faction 0 gets the "Ally" panel and no
							// AP update.
							if (potentialTarget.charContainer.faction != 0)
							{
								// Is the player holding down the target body part key?
								if (cInput.GetKey("Target Body Part") == true)
								{
									UpdatePlayerCharacterCurrentActionCost(1 +
										currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
								}
								else
								{
									UpdatePlayerCharacterCurrentActionCost(
										currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
								}

								//Update the player character's AP blocks
								UpdatePlayerCharacterCurrentMoveCost(0);
								drawPathScript.ResetPathRenderer();
								// The text is hidden only when no AoO cost was found above.
								// Otherwise the display set earlier in this branch is kept.
								if (potentialAOOAPCost == 0)
								{
									uiManagerScript.HideAOOText();
								}

								//Determine if LoS or not.
								currentCharacterScript.playerCharacterHasLOSForAttack =
									CheckIfClearLOS(currentCharacterScript.currentTilePosition, potentialTarget);

								int movePathAPCost = -1;

								if (!currentCharacterScript.playerCharacterHasLOSForAttack)
								{
									currentCharacterScript.playerCharacterHasLOSForAttack = CheckForFullCoverFiringSolution(currentCharacterScript, potentialTarget);
								}
								else //There was an unobstructed firing solution, so set the full cover movement for this character to an impossible tile position
								{
									currentCharacterScript.SetFullCoverMovementTilePosition(-1);
								}

								//Set up to get initial gun firing direction, which will be the same regardless of LoS or not.
								if (currentCharacterScript.isFiring == false || currentCharacterScript.isChangingWeapons == true)
								{
									// Rotate the Character Towards the Target
									currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(potentialTarget.currentTilePosition);

									// On Animation Trigger?
									if (isAnimationTrigger == true)
									{
										currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0.05f);	
									}
								}

								//Update the info panel with the chance to hit
								if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode))
								{
									// AP is checked before LOS, so "No AP" takes priority over "No
									// LOS" in the panel.
									if (currentCharacterScript.playerCharacterHasLOSForAttack)
									{
										float rangedChance = GetRangedChanceToHit(currentCharacterScript,
																						currentCharacterScript.currentTilePosition,
																						potentialTarget,
																						0,
																		                currentCharacterScript.selectedEquippedItemUseMode,
																		                1.0f,
																		                true,
																		                false);

										bool showCharacterCrowdedWeapon = false;

										//Get the critical chance so we can display it in a character info panel
										float criticalChance = currentCharacterScript.GetCriticalChance(potentialTarget, (int)Enums.charSkillsEnum.Firearms);

										// The panel flags the weapon as crowded when the shooter
										// is crowded or the target is inside minimum firearm
										// range.
										if (currentCharacterScript.charContainer.isCrowded ||
											currentCharacterScript.currentTargetIsUnderMinimumFirearmRange)
										{
											showCharacterCrowdedWeapon = true;
										}

										charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
										potentialTarget.currentTile.tilePhysicalPosition,
										potentialTarget.characterID,
										potentialTarget.charContainer.smallPortait,
										potentialTarget.charContainer.characterName,
										rangedChance + "%",
										showCharacterCrowdedWeapon,
										criticalChance.ToString("F0") + "%",
										potentialTarget.healthPercentCurrentMax,
										potentialTarget.charContainer.hitPointsCurrent,
										potentialTarget.charContainer.GetCurrentMaxHP());
									}
									// Don't have LOS
									else
									{
										int itemUseModeType = currentCharacterScript.selectedEquippedItemUseModeType;
										int itemAPCost = currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
										float criticalChanceDead = currentCharacterScript.GetCriticalChance(potentialTarget, (int)Enums.charSkillsEnum.Firearms);

										charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
										potentialTarget.currentTile.tilePhysicalPosition,
										potentialTarget.characterID,
										potentialTarget.charContainer.smallPortait,
										potentialTarget.charContainer.characterName,
										"No LOS",
										false,
										criticalChanceDead.ToString("F0") + "%",
										potentialTarget.healthPercentCurrentMax,
										potentialTarget.charContainer.hitPointsCurrent,
										potentialTarget.charContainer.GetCurrentMaxHP());

										Debug.Log("BattleControlScript.DetermineMouseOverAction. No LOS to target");
									}
								}
								// Not Enough AP
								else
								{
									int itemUseModeType = currentCharacterScript.selectedEquippedItemUseModeType;
									int itemAPCost = currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
									int rangedType = currentCharacterScript.selectedEquippedItemType;

									// With too little AP, the critical slot shows "0%" instead of
									// a computed value.
									charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
									potentialTarget.currentTile.tilePhysicalPosition,
									potentialTarget.characterID,
									potentialTarget.charContainer.smallPortait,
									potentialTarget.charContainer.characterName,
									"No AP",
									false,
									"0%",
									potentialTarget.healthPercentCurrentMax,
									potentialTarget.charContainer.hitPointsCurrent,
									potentialTarget.charContainer.GetCurrentMaxHP());

									allowUseModeChange = true;

									Debug.Log("BattleControlScript.DetermineMouseOverAction. Not enough AP for pistol attack");
								}
							}
							//Friendly
							else
							{
								charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
																					   potentialTarget.currentTile.tilePhysicalPosition,
																					   potentialTarget.characterID,
																					   potentialTarget.charContainer.smallPortait,
																					   potentialTarget.charContainer.characterName,
																					   "Ally",
																					   false,
																					   "0%",
																					   potentialTarget.healthPercentCurrentMax,
																					   potentialTarget.charContainer.hitPointsCurrent,
																					   potentialTarget.charContainer.GetCurrentMaxHP());
							}
						}
					}
					// A character is using an item, like a medkit
					else if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Equipment)
					{
						//Healing item
						if (currentCharacterScript.selectedItem.equipmentSubType == (int)Enums.equipmentSubTypeEnum.Healing ||
							currentCharacterScript.selectedItem.equipmentSubType == (int)Enums.equipmentSubTypeEnum.Buff)
						{
							//Update the player character's AP blocks
							UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
							// Healing and buff items never move the character from here, so the
							// move cost, path and AoO text are cleared. There is no AP sufficiency
							// check in this branch.
							UpdatePlayerCharacterCurrentMoveCost(0);
							drawPathScript.ResetPathRenderer();
							uiManagerScript.HideAOOText();

							CharacterMainScript potentialTarget = GetGridPosCharacterScript(selectedTile.tileGridPosition);

							// A character using an item on itself is not turned.
							if (potentialTarget != currentCharacterScript)
							{
								// Rotate the Character Towards the Target (only if not the self)
								currentCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(potentialTarget.currentTilePosition);
							}
						}
					}
				}
				// Blank Tile
				else
				{
					//Update the player character's AP blocks
					UpdatePlayerCharacterCurrentActionCost(0);

					//Update the combat menus as needed
					if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Firearm)
					{
						// Turn off the Movement Target for an Animation Update
						if (currentCharacterScript.isFiring == false && currentCharacterScript.isChangingWeapons == false)
						{
							// In shotgun cone mode the aiming pose is kept, because the top block
							// keeps turning the character toward the mouse.
							if (currentCharacterScript.selectedItem.rangedWeaponClass != (int)Enums.RangedWeaponClassEnum.Shotgun ||
							   currentCharacterScript.isInShotgunFireMode != true)
							{
								currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(false, 0.075f);
							}
						}

						//Only update AP when shotgun mode is inactive to cleanly get varying AP cost in between normal and spread.
						if (currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun &&
							currentCharacterScript.isInShotgunFireMode == true)
						{
							//Update the player character's AP blocks
							UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.selectedItem.useModes[currentCharacterScript.selectedEquippedItemUseMode].apCost);
						}
					}
					// Not holding a gun, so nothing to reset
					else
					{
						// Was it using melee with attack after move?
						if (currentCharacterScript.characterAIScript.attackAfterMove == true)
						{
							// Leaving a target for a blank tile cancels any pending melee attack
							// after move.
							currentCharacterScript.characterAIScript.attackAfterMove = false;
						}
					}
				}
			}
			// Is using an Active Perk
			else
			{
				//Check mouse over action for an AP
				TileScript mouseOverTile = mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY];

				// An active perk shows a fixed "100%" for any character outside faction 0, with no
				// LOS, range or AP check.
				if (mouseOverTile != null)
				{
					CharacterMainScript potentialTarget = GetGridPosCharacterScript(mouseOverTile.tileGridPosition);

					if (potentialTarget != null && potentialTarget.charContainer.faction != 0)
					{
						charInfoPanelScript.PopulateCharacterInfoPanel(potentialTarget.charContainer,
						potentialTarget.currentTile.tilePhysicalPosition,
						potentialTarget.characterID,
						potentialTarget.charContainer.smallPortait,
						potentialTarget.charContainer.characterName,
						"100%",
						false,
						string.Empty,
						potentialTarget.healthPercentCurrentMax,
						potentialTarget.charContainer.hitPointsCurrent,
						potentialTarget.charContainer.GetCurrentMaxHP());
					}
				}
			}

			//Hide the AoO on a no movement - no target tile situation
			if (currentCharacterScript.characterMovementScript.path == null)
			{
				// The AoO text is hidden only when there is no path and no AoO cost was found this
				// call. A path preview or an AoO warning keeps it visible.
				if (potentialAOOAPCost == 0)
				{
					uiManagerScript.HideAOOText();
				}
			}
		}
	}

	public void ShowInfluenceRadius()
	{
	}
}
