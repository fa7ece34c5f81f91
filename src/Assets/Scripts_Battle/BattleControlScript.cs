/*
 * Turns a right-clicked grid position into an action for the current player character: moving,
 * melee, firing a gun or shotgun, throwing an explosive, healing an ally, or using an active perk.
 * It also holds a few tile checks and per-faction counters. Clicks work in two steps. A first
 * click on a tile stores it in selectedTile and previews the path and cost. A second click on the
 * same tile, with selectedTile still set, commits the action. Before an action that can provoke
 * attacks of opportunity, overwatchManager counts the enemies entitled to one. If there are any,
 * the action is packed into a container and handed to overwatchManager, whose coroutine runs those
 * attacks first. Otherwise the character sets up the action directly. Player input is disabled
 * once an action is committed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class BattleControlScript : MonoBehaviour
{
    #region MOUSE INPUT ACTIONS

    /// <summary>
    /// Input is processed only on the player's turn with input accepted, or at any time while
    /// tactical repositioning is active. Every other call is ignored. The branch order matters: an
    /// active perk wins over everything, then a shotgun, then first-click selection, then
    /// explosives, melee, firearms, healing and plain movement.
    /// </summary>
    public void DetermineRightClickAction(Vector2 selectedTileGridPositionIn)   // CAN EITHER BE MOVEMENT, OR MELEE ATTACK Right mouse down
    {
        if ((isPlayerTurn && userGameInputAccepted) || uiManagerScript.tacticalRepositionManager.isRepositioning)
        {
            // The clicked grid position is compared with the stored tile. A different tile clears
            // selectedTile, so the click below is treated as a fresh first click. Clicking the
            // same tile keeps it, and the branches below read that as confirmation.
            if (selectedTile != null)
            {
                if (selectedTile.tileGridPosition != selectedTileGridPositionIn)    // if the selected tile doesn't match the current requested input
                {
                    selectedTile = null;               // Set the selected tile to null in order to determine that the player has used the same input twice
                }
            }

            // While a perk is active, every other weapon and movement rule in this method is
            // bypassed. The click is passed straight to HandleActivePerk together with a true
            // flag.
            if (usingActivePerk)
            {
                UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Is using an active perk.");
                // Only the grid position is passed. HandleActivePerk must resolve the tile itself,
                // because selectedTile may have just been cleared above.
                HandleActivePerk(selectedTileGridPositionIn, true);
            }
            else if (currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun)    // LOGIC WHEN SHOTGUN IS EQUPPED
            {
                // IF THE CHARACTER IS NOT IN SHOTGUN FIRING MODE
                if (currentCharacterScript.isInShotgunFireMode == false)
                {
                    // With a shotgun equipped but not in firing mode, a confirming click has two
                    // meanings. On an occupied tile it toggles firing mode instead of attacking.
                    // On an empty tile it commits the previewed move.
                    if (selectedTile != null)
                    {
                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Selected tile not null");
                        // Hiding the attack-of-opportunity text first keeps the old preview from
                        // staying on screen after the mode changes.
                        if (selectedTile.isOccupied)    // TOGGLE SHOTGUN FIRING MODE
                        {
                            uiManagerScript.HideAOOText();
                            currentCharacterScript.ToggleShotgunFiringMode();
                        }
                        else
                        {
                            // The move cost is checked against both AP pools added together. For
                            // example, a cost of 5 with 3 action points and 2 move AP passes (5 <=
                            // 5), while a cost of 6 fails. On failure nothing is committed and
                            // selectedTile stays set.
                            if (playerCharacterCurrentMoveAPCost <= currentCharacterScript.charContainer.actionPointsCurrent + currentCharacterScript.charContainer.currentMoveAP)
                            {
                                // A null path means pathfinding found no route on the first click.
                                // The click is then ignored, but selectedTile is left set.
                                if (currentCharacterScript.characterMovementScript.path != null)
                                {
                                    currentCharacterScript.characterMovementScript.InvokeStartMovement();
                                    DisablePlayerInput();
                                    // Clearing the selection after committing means the next click
                                    // on any tile starts a new two-step cycle.
                                    selectedTile = null;
                                    StartCoroutine(currentCharacterScript.characterVoiceScript.PlayVoiceClip(1, 0.2f));
                                }
                            }
                        }
                    }
                    else    // SET SELECTED TILE AND DRAW PATH
                    {
                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Selected tile is null");
                        // The float grid coordinates are truncated to int array indices. The tile
                        // is stored even if it is occupied, so a later click on it can toggle
                        // firing mode.
                        selectedTile = mapDataScript.tileDataArray[(int)selectedTileGridPositionIn.x, (int)selectedTileGridPositionIn.y];
                        // Any leftover position or facing from an earlier move or melee attempt is
                        // undone before a new path is computed. Otherwise the path would start
                        // from a stale spot.
                        currentCharacterScript.characterAIScript.ResetPlayerAfterMoveMelee();                                // Reset the character position and facing position after a previouis move attempt
                        // Only the preview is built here. The resulting path is what the
                        // confirming click later checks before starting movement.
                        HandlePlayerPathFindingRequest(false, true, false);          // Pathfinding is called with adjacentRequest off. (results are used for movement cost display but not used)
                        if (currentCharacterScript.characterMovementScript.path != null)
                        {
                            // The first entry of the path's movementCostList becomes the move cost
                            // shown to the player. That same value is what the AP check above
                            // compares on the confirming click.
                            UpdatePlayerCharacterCurrentMoveCost(currentCharacterScript.characterMovementScript.path.movementCostList[0]);
                            // Passing 0 clears any earlier action-cost preview, so only the
                            // movement cost is shown for this tile.
                            UpdatePlayerCharacterCurrentActionCost(0);          // Action cost is equal to the first node in the movement cost list
                        }
                        else
                        {
                            UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Path is null");
                        }
                    }
                    // This log runs after both the first-click and confirming-click paths of the
                    // non-firing-mode shotgun branch.
                    UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Has shotgun and is NOT in shotgun firing mode.");
                }
                else   // CHARACTER IS IN SHOTGUN FIRING MODE - CHECK FOR STRAFE
                {
                    UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Has shotgun and is in shotgun firing mode.");
                    // In firing mode every right-click is a fire attempt, so the
                    // attack-of-opportunity preview is hidden straight away, whatever happens
                    // next.
                    uiManagerScript.HideAOOText();

                    // The AP needed comes from the currently selected use mode of the selected
                    // item. If AP is short, this branch shows no message of its own.
                    bool enoughAP = currentCharacterScript.CheckIfEnoughAP(currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode), false);
                    bool enoughAmmo = false;

                    // There must be at least as many rounds in the clip as the use mode consumes.
                    // For example, a clip of 2 with numberOfUses 2 can fire. A clip of 1 shows
                    // "Not enough ammo!" and plays the negative UI sound.
                    if (currentCharacterScript.selectedItem.currentClip >= currentCharacterScript.selectedItem.useModes[currentCharacterScript.selectedEquippedItemUseMode].numberOfUses)
                    {
                        enoughAmmo = true;
                    }
                    else
                    {
                        uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough ammo!");
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                    }
                    if (enoughAP && enoughAmmo)
                    {
                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Firing shotgun. Number of targets: " + currentCharacterScript.multiTargetList.Count + " / in shotgun origin: " + currentCharacterScript.isInShotgunOrigin);
                        // The loop runs backwards so RemoveAt does not shift entries that have not
                        // yet been checked. Line of sight is tested from the tile the character
                        // stands on before any snap to the shotgun origin below.
                        for (int i = currentCharacterScript.multiTargetList.Count - 1; i > -1; i--)
                        {
                            if (CheckIfClearLOS(currentCharacterScript.currentTile.tileGridPosition, currentCharacterScript.multiTargetList[i].targetCharacterScript) == false)
                            {
                                // Targets without line of sight are dropped from the list for
                                // good. Whatever is left is what the attack or the
                                // attack-of-opportunity handoff works on.
                                currentCharacterScript.multiTargetList.RemoveAt(i);
                                UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Firing Shotgun. No LOS to multi target pos: " + i + " removing");
                            }
                        }

                        // The shot goes ahead if any character target is left or any environment
                        // object sits in the cone. Environment objects are not put through the
                        // line-of-sight filter above.
                        if (currentCharacterScript.multiTargetList.Count > 0 || currentCharacterScript.multiAttackTargetEnvironmentObjectList.Count > 0)
                        {
                            // When the cone was aimed from shotgunOriginTile, not the character's
                            // own tile, the shot needs a strafe. The character is moved to the
                            // origin, then strafes toward the chosen full-cover adjacent tile.
                            if (currentCharacterScript.isInShotgunOrigin == false)      // CHARACTER IS NOT IN ORIGIN - FIRE WITH STRAFE - STRAFE MUST FIRST BE CHECKED FOR OVERWATCH
                            {
                                UnityEngine.Debug.Log("BattleControl.DetermineRightClickAction. Not in shotgun origin, so strafe required.");
                                // Both the transform and currentTile are set to the origin, so the
                                // strafe and the attack-of-opportunity check below both start from
                                // there.
                                currentCharacterScript.gameObject.transform.position = currentCharacterScript.shotgunOriginTile.tilePhysicalPosition;
                                currentCharacterScript.currentTile = currentCharacterScript.shotgunOriginTile;
                                TileScript originTile = currentCharacterScript.currentTile;
                                // selectedFullCoverMovePosition indexes
                                // fullCoverAdjacentMovementTiles. It must be a valid index here,
                                // or the lookup throws.
                                TileScript destinationTile = currentCharacterScript.fullCoverAdjacentMovementTiles[currentCharacterScript.selectedFullCoverMovePosition];
                                // Input is disabled before the attack-of-opportunity check, so no
                                // click can arrive while the coroutine or the strafe is starting.
                                DisablePlayerInput();
                                int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                if (numberOfEnemiesWithAOO > 0)
                                {
                                    // The target argument is null because a shotgun attack works
                                    // on the character's multi-target list, not on a single enemy.
                                    // The other arguments match the direct SetupStrafe call in the
                                    // else branch.
                                    AOOStrafeAttackVsEnemyDataContainer AOORangedStrafeObject = new AOOStrafeAttackVsEnemyDataContainer(originTile, destinationTile,
                                        false, null, currentCharacterScript.selectedEquippedItemUseMode, false, 1, 1, -1, false, 0);   // Setup the postAOO animation Object

                                    overwatchManager.PassRangedStrafeVsEnemyData(AOORangedStrafeObject);                      // Pass off the object to the overwatch manager
                                    // overwatchManager keeps the clicked position so the shot can
                                    // be faced toward it after the attacks of opportunity are
                                    // resolved.
                                    overwatchManager.shotgunaFacingTile = selectedTileGridPositionIn;       // Pass off current mouse position
                                    // The cone-of-fire detector and the extra chance-to-hit
                                    // display are turned off before control passes to the attacks
                                    // of opportunity. This stops the cone from reacting while they
                                    // play out.
                                    currentCharacterScript.coneOfFireScript.SetConeOfFireDetectorActiveState(false);
                                    currentCharacterScript.coneOfFireScript.DisableAdditionaCTH();
                                    // The second argument tells overwatchManager which kind of
                                    // action was stored. It is 5 for a shotgun strafe, 4 for a
                                    // shotgun shot without strafe, 1 for a ranged shot, 2 for a
                                    // ranged strafe and 10 for a throw.
                                    StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 5));
                                }
                                else   // NO ATTACK OF OPPORTUNITY - SETUP MOVE ANIMATION
                                {
                                    // With no attacks of opportunity, the strafe is set up
                                    // directly with the same origin and destination. Passing a
                                    // null target again defers to the multi-target list.
                                    currentCharacterScript.characterMovementScript.SetupStrafe(originTile, destinationTile, false, null, currentCharacterScript.selectedEquippedItemUseMode,
                                        false, 1.0f, 1.0f, -1, false, false);
                                }
                            }
                            else                                                        // CHARACTER IS  IN ORIGIN - FIRE WITHOUT STRAFE
                            {
                                UnityEngine.Debug.Log("BattleControl.DetermineRightClickAction. In shotgun origin, so strafe required.");

                                // When the character already stands at the origin, no strafe is
                                // needed. The flow is otherwise the same: disable input, count
                                // attacks of opportunity, then either hand off or fire.
                                DisablePlayerInput();
                                int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                if (numberOfEnemiesWithAOO > 0)
                                {
                                    // A null target again marks a multi-target shot. The container
                                    // holds the selected use mode so the shot can be rebuilt after
                                    // the attacks of opportunity finish.
                                    RangedAttackVersusEnemyContainer AOORangedAttackObject = new RangedAttackVersusEnemyContainer(null, currentCharacterScript.selectedEquippedItemUseMode,
                                    false, 1, 1, -1, false, false);       // Setup the postAOO animation Object
                                    overwatchManager.PassRangedVsEnemyObject(AOORangedAttackObject);                                            // Pass off the object to the overwatch manager
                                    overwatchManager.shotgunaFacingTile = selectedTileGridPositionIn;       // Pass off current mouse position
                                    currentCharacterScript.coneOfFireScript.SetConeOfFireDetectorActiveState(false);
                                    currentCharacterScript.coneOfFireScript.DisableAdditionaCTH();
                                    StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 4));
                                }
                                else
                                {
                                    // The first argument is null because no strafe is needed. The
                                    // character fires at its multi-target list from where it
                                    // stands.
                                    currentCharacterScript.SetupRangedAttack(null, currentCharacterScript.selectedEquippedItemUseMode, false, 1.0f, 1.0f,
                                        -1, false, false, false);      // Pass in null if no strafe required
                                }
                            }
                        }
                        else  // NO TARGETS IN CONE OF FIRE
                        {
                            UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. No targets in multi target attack. ");
                            // Reached when line of sight pruned every character target and no
                            // environment object is in the cone. Input is not disabled, so the
                            // player can re-aim.
                            uiManagerScript.notificationManager.InstantiateCombatNotification("No enemies in cone of fire");
                            uiManagerScript.uiInputAudioScript.PlayUINegative();
                        }
                    }
                }
            }
            else if (selectedTile == null)              // First input
            {                                           // SET SELECTED TILE AND DRAW PATH

                UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Selected tile is null");
                // The tile is stored even when it is occupied. A second click on the same occupied
                // tile then reaches the attack or heal branches below.
                selectedTile = mapDataScript.tileDataArray[(int)selectedTileGridPositionIn.x, (int)selectedTileGridPositionIn.y];
                // Pathfinding runs only for empty tiles. For an occupied tile, any path left from
                // an earlier preview is kept as it is.
                if (!selectedTile.isOccupied)
                {
                    currentCharacterScript.characterAIScript.ResetPlayerAfterMoveMelee();                                // Reset the character position and facing position after a previouis move attempt
                    HandlePlayerPathFindingRequest(false, true, false);          // Pathfinding is called with adjacentRequest off. (results are used for movement cost display but not used)
                    if (currentCharacterScript.characterMovementScript.path != null)
                    {
                        // The displayed move cost comes from the first entry of movementCostList,
                        // and the action-cost preview is reset to zero, as in the shotgun branch.
                        UpdatePlayerCharacterCurrentMoveCost(currentCharacterScript.characterMovementScript.path.movementCostList[0]);
                        UpdatePlayerCharacterCurrentActionCost(0);          // Action cost is equal to the first node in the movement cost list
                    }
                }
            }
            else  // LOGIC FOR REDUCED COST MOVEMENT AND GRENADE THROW IS HANDLED IN THE SAME WAY
            {
                // Reached only on a confirming click, since selectedTile matched the clicked
                // position. Explosives are handled first, then every other item type.
                if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Explosive)
                {
                    UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Character is using explosives.");
                    // In throw mode the clicked tile is a landing spot, whether it is occupied or
                    // not.
                    if (currentCharacterScript.charContainer.isInGrenadeThrowMode == true)   // Character is in throwing mode
                    {
                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Character in throw mode.");
                        uiManagerScript.HideAOOText();
                        // The range check uses GetTileDistance from the character's tile to the
                        // selected tile, with maxThrowRange as an inclusive limit.
                        if (GetTileDistance(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition) <= currentCharacterScript.charContainer.maxThrowRange)  // Position is within range
                        {
                            // Unlike movement, this check counts only actionPointsCurrent. Move AP
                            // cannot pay for a throw. Example: 3 action points plus 2 move AP
                            // against a cost of 4 fails.
                            if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode))   // Character has enough Action Points
                            {
                                bool canThrowToRequestedPosition = true;

                                // Outdoors a throw is always allowed once range and AP pass.
                                // Indoors it also needs a clear line between the two tiles.
                                if (isInteriorLevel == true)    // If this is an indoor level - need to check if clear shot is clear of walls
                                {
                                    canThrowToRequestedPosition = false;
                                    if (CheckIfClearLOSBetweenTiles(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition))
                                    {
                                        canThrowToRequestedPosition = true;
                                    }
                                    else
                                    {
                                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. No LOS");
                                    }
                                }
                                if (canThrowToRequestedPosition)
                                {
                                    // Input is disabled before the attack-of-opportunity check, as
                                    // it is for ranged attacks.
                                    DisablePlayerInput();
                                    int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                    if (numberOfEnemiesWithAOO > 0)
                                    {
                                        // The landing tile, the item and its use mode are stored,
                                        // so the throw can be rebuilt once the attacks of
                                        // opportunity resolve.
                                        AooThrownAttack AOOThrownObject = new AooThrownAttack(selectedTile.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);       // Setup the postAOO animation Object
                                        overwatchManager.PassThrownPostAooAttack(AOOThrownObject);                                                       // Pass off the object to the overwatch manager
                                        // The value 10 tells overwatchManager that a thrown attack
                                        // is waiting.
                                        StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 10));
                                    }
                                    else
                                    {
                                        // Once the throw is set up directly, the action-cost
                                        // preview is cleared back to 0.
                                        currentCharacterScript.SetupThrownAttack(selectedTile.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
                                        UpdatePlayerCharacterCurrentActionCost(0);
                                    }
                                }
                                else
                                {
                                    UnityEngine.Debug.Log("CharMainScript.SetupThrownAttack. Can't throw. Blocked by wall");
                                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                                    uiManagerScript.notificationManager.InstantiateCombatNotification("Can't throw through walls!");
                                }
                            }
                            else
                            {

                            }
                        }
                        else
                        {

                        }
                    }
                    else // Target is occupied and character NOT in throw mode -  ****** TARGETTED GRENADE ******
                    {
                        // Outside throw mode, confirming on an occupied tile throws straight at
                        // that occupant. Confirming on an empty tile moves there instead.
                        if (selectedTile.isOccupied)
                        {
                            // The occupant is looked up from mouseGridPosX and mouseGridPosY, not
                            // from selectedTile. Range is measured to that character's tile, while
                            // the throw itself lands on selectedTile.tileGridPosition.
                            CharacterMainScript occupantScript = GetGridPosCharacterScript(new Vector2(mouseGridPosX, mouseGridPosY));
                            uiManagerScript.HideAOOText();
                            // As in throw mode, the range limit is inclusive and measured in tile
                            // distance.
                            if (GetTileDistance(currentCharacterScript.currentTilePosition, occupantScript.currentTilePosition) <= currentCharacterScript.charContainer.maxThrowRange)  // Position is within range
                            {
                                // Only actionPointsCurrent can pay for the throw here too. Move AP
                                // is not added.
                                if (currentCharacterScript.charContainer.actionPointsCurrent >= currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode))   // Character has enough Action Points
                                {
                                    bool canThrowToRequestedPosition = true;

                                    if (isInteriorLevel == true)    // If this is an indoor level - need to check if clear shot is clear of walls
                                    {
                                        canThrowToRequestedPosition = false;
                                        // The interior wall check uses selectedTile's position,
                                        // the same tile the throw is aimed at.
                                        if (CheckIfClearLOSBetweenTiles(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition))
                                        {
                                            canThrowToRequestedPosition = true;
                                        }
                                    }
                                    if (canThrowToRequestedPosition)
                                    {
                                        // From here on this matches the throw-mode flow: disable
                                        // input, count attacks of opportunity, then either hand
                                        // off with kind 10 or throw directly.
                                        DisablePlayerInput();
                                        int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                        if (numberOfEnemiesWithAOO > 0)
                                        {

                                            AooThrownAttack AOOThrownObject = new AooThrownAttack(selectedTile.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);       // Setup the postAOO animation Object
                                            overwatchManager.PassThrownPostAooAttack(AOOThrownObject);                                                       // Pass off the object to the overwatch manager
                                            StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 10));
                                        }
                                        else
                                        {
                                            currentCharacterScript.SetupThrownAttack(selectedTile.tileGridPosition, currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);
                                            UpdatePlayerCharacterCurrentActionCost(0);
                                        }
                                    }
                                    else
                                    {
                                        UnityEngine.Debug.Log("CharMainScript.SetupThrownAttack. Can't throw. Blocked by wall");
                                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                                        uiManagerScript.notificationManager.InstantiateCombatNotification("Can't throw through walls!");
                                    }
                                }
                            }
                            else //Target is not in range
                            {

                            }
                        }
                        else // Target is NOT occupied and character NOT in throw mode
                        {
                            // This is a plain move while holding an explosive. It uses the same
                            // combined check of action points plus move AP as the other movement
                            // branches.
                            if (playerCharacterCurrentMoveAPCost <= currentCharacterScript.charContainer.actionPointsCurrent + currentCharacterScript.charContainer.currentMoveAP)
                            {
                                if (currentCharacterScript.characterMovementScript.path != null)
                                {
                                    // Here input is disabled before movement is invoked, and no
                                    // voice clip plays, unlike the plain movement branch further
                                    // down.
                                    DisablePlayerInput();
                                    currentCharacterScript.characterMovementScript.InvokeStartMovement();
                                    selectedTile = null;
                                }
                                else
                                {
                                    // With no path, the selection and the drawn path are both
                                    // cleared. The next click then starts a new preview.
                                    selectedTile = null;
                                    drawPathScript.ResetPathRenderer();
                                }
                            }
                        }
                    }
                }
                else  // NO GRENADE
                {
                    // An occupied tile with a non-explosive item leads to melee, firearm or
                    // healing, depending on the selected item type.
                    if (selectedTile.isOccupied)            // MELEE WEAPON OR PISTOL
                    {
                        if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.MeleeWeapon)     // MELEE ATTACK
                        {
                            // The targeted character is resolved from the stored tile's position.
                            // The branches below assume a character is found there.
                            CharacterMainScript selectedTileCharScript = GetGridPosCharacterScript(selectedTile.tileGridPosition);          // The targetted character

                            // Faction 0 is the player's own side, the same value the stand-fast
                            // check below uses for the player team. Melee on any other faction is
                            // allowed, and clicking an ally does nothing.
                            if (selectedTileCharScript.charContainer.faction != 0)                                                          // IF THE TARGET IS NOT AN ALLY
                            {

                                // The target must be within one tile on both axes, which includes
                                // diagonals. For example, from (4,4) the tile (5,5) can be
                                // attacked, while (6,5) sends the character moving in instead.
                                if (Mathf.Abs(selectedTile.tileGridPosition.x - currentCharacterScript.currentTilePosition.x) < 2 &&          // TARGET TILE IS TARGETTABLE
                                Mathf.Abs(selectedTile.tileGridPosition.y - currentCharacterScript.currentTilePosition.y) < 2)
                                {
                                    // validInput is true only when the body-part key is held.
                                    // Further down it picks between a normal attack and opening
                                    // the body-part panel.
                                    bool validInput = false;
                                    int additionalCost = currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);

                                    if (cInput.GetKey("Target Body Part"))       // CHARACTER IS TARGETING ABODY PART
                                    {
                                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. SHIFT BEING HELD DOWN");
                                        validInput = true;
                                        // A body-part strike costs one AP more than the use mode.
                                        // For example, a 4 AP swing becomes 5.
                                        additionalCost = additionalCost + 1;                            // Character is attempting body part hitshot - extra 1AP cost
                                    }

                                    // The AP check uses the raised cost when the body-part key is
                                    // held, so a character with exactly the base cost can still
                                    // swing normally.
                                    if (currentCharacterScript.CheckIfEnoughAP(additionalCost, false))  // CHARACTER HAS ENOUGH ACTION POINTS FOR MEELEE ATTACK
                                    {
                                        if (cInput.GetKey("Target Body Part"))       // CHARACTER IS TARGETING ABODY PART
                                        {
                                            // Only body-part attempts update the cost preview. A
                                            // normal attack leaves the existing preview in place
                                            // until it resets to 0 below.
                                            UpdatePlayerCharacterCurrentActionCost(additionalCost);
                                        }

                                        // Straight-line adjacent attacks never check for cover.
                                        // Only diagonal ones are tested for clipping an
                                        // obstruction.
                                        bool validOrthagonalMelee = IsOrthagonalMelee(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition);


                                        bool isClippingDiagonalObstruction = false;

                                        if (!validOrthagonalMelee)
                                        {
                                            isClippingDiagonalObstruction = IsDiagonalAttackClippingCover(currentCharacterScript.currentTilePosition, selectedTile.tileGridPosition);  // Weapon Length is ignored
                                        }

                                        if (!isClippingDiagonalObstruction)
                                        {

                                            int useModePosition = currentCharacterScript.selectedEquippedItemUseMode;
                                            // The chance-to-hit modifier of the selected use mode
                                            // is read now, but only the body-part path uses it.
                                            float weaponModifier = currentCharacterScript.selectedItem.useModes[useModePosition].chanceToHitModifier;

                                            if (validInput == false)    // NORMAL ATTACK
                                            {
                                                // A normal attack commits straight away. The target,
                                                // the equipped item slot and neutral 1.0 multipliers
                                                // are passed to SetupMeleeAttack.
                                                DisablePlayerInput();
                                                currentCharacterScript.SetupMeleeAttack(selectedTileCharScript, currentCharacterScript.selectedEquippedItemPos, false,
                                                    1.0f, 1.0f, -1, false, false, false);
                                                UpdatePlayerCharacterCurrentActionCost(0);
                                            }
                                            else if (currentCharacterScript.selectedItem.isBroken == false)                     // ATTACK WITH BODY PART TARGETTING
                                            {
                                                // The melee chance to hit is computed here only so
                                                // the body-part panel can show it. The attack itself
                                                // starts later from that panel.
                                                int chanceToHit = GetMeleeChanceToHit(currentCharacterScript, selectedTileCharScript, currentCharacterScript.selectedItem, 1.0f, weaponModifier, false);

                                                // canEndTurn is cleared so the turn cannot end while
                                                // the body-part panel is open.
                                                canEndTurn = false;
                                                // Panel mode 0 is used for melee. The firearm branch
                                                // opens the same panel with mode 1.
                                                uiManagerScript.bodyPartTargettingUIScript.ActivateBodyPartPanel(0, selectedTileCharScript, currentCharacterScript,
                                                    currentCharacterScript.selectedFullCoverMovePosition, chanceToHit, currentCharacterScript.selectedItem.weaponType);
                                            }
                                            else                                                                                // BODY PART TARGETTING ATTEMPTED WITH BROKEN WEAPON
                                            {
                                                // Only body-part targeting checks the broken flag
                                                // here. A normal attack above goes ahead without
                                                // this check.
                                                uiManagerScript.notificationManager.InstantiateCombatNotification("Cannot attack with a broken weapon.");
                                            }
                                        }
                                        else
                                        {
                                            uiManagerScript.notificationManager.InstantiateCombatNotification("You cannot attack through full cover.");
                                            // The voice clip and the notification both tell the
                                            // player that the diagonal swing was refused. Input
                                            // stays enabled.
                                            StartCoroutine(currentCharacterScript.characterVoiceScript.PlayVoiceClip(0, 0f));
                                            UnityEngine.Debug.Log("BCS.DetermineSecondClickInputAction: this diagonal attack clips an obstruction. Aborted");
                                        }
                                    }
                                    else // NOT ENOUGH AP FOR MELEE ATTACK
                                    {
                                        UnityEngine.Debug.Log("BattleControlScript.DetermineRelevantInputAction: Not enough AP for melee attack");
                                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                                    }
                                }
                                else                                                     // MELEE ATTACK ON TILE AT RANGE - CHARACTER TO MOVE IN
                                {
                                    // A confirming click on an enemy more than one tile away moves
                                    // toward it along the path built earlier. No AP comparison is
                                    // made in this branch.
                                    if (currentCharacterScript.characterMovementScript.path != null)
                                    {
                                        DisablePlayerInput();
                                        // This calls SetupMovement, not the InvokeStartMovement
                                        // used by the other movement branches.
                                        currentCharacterScript.characterMovementScript.SetupMovement();
                                        selectedTile = null;
                                    }
                                    else
                                    {
                                        // With no path to the enemy, the selection and the drawn
                                        // path are both cleared.
                                        selectedTile = null;
                                        drawPathScript.ResetPathRenderer();
                                    }
                                }
                            }
                        }
                        else if (currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Firearm)                  // RANGED ATTACK
                        {
                            // The targeted character is resolved the same way as for melee, and
                            // the attack-of-opportunity preview is hidden at once.
                            CharacterMainScript selectedTileCharScript = GetGridPosCharacterScript(selectedTile.tileGridPosition);       // The targetted character
                            uiManagerScript.HideAOOText();

                            // Only non-ally targets can be shot. A click on faction 0 ends here
                            // with no feedback.
                            if (selectedTileCharScript.charContainer.faction != 0)                                                      // NOT AN ALLY
                            {
                                int additionalCost = currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode);

                                if (cInput.GetKey("Target Body Part"))       // CHARACTER IS TARGETING ABODY PART
                                {
                                    // Body-part targeting again adds one AP, the same surcharge as
                                    // for melee.
                                    additionalCost = additionalCost + 1;
                                }

                                bool enoughAP = currentCharacterScript.CheckIfEnoughAP(additionalCost, false);

                                bool enoughAmmo = false;
                                // Ammo needs a clip at least as large as the use mode's
                                // numberOfUses, the same rule as the shotgun check.
                                if (currentCharacterScript.selectedItem.currentClip >= currentCharacterScript.selectedItem.useModes[currentCharacterScript.selectedEquippedItemUseMode].numberOfUses)
                                {
                                    enoughAmmo = true;
                                }

                                if (enoughAP && enoughAmmo)
                                {
                                    // Direct line of sight is tried first. Only if that fails is
                                    // the full-cover firing check run for the same shooter and
                                    // target.
                                    bool losChecked = CheckIfClearLOS(currentCharacterScript.currentTilePosition, selectedTileCharScript);

                                    if (!losChecked)
                                    {
                                        losChecked = CheckForFullCoverFiringSolution(currentCharacterScript, selectedTileCharScript);      // Check the position toward the enemy for full cover fire
                                    }

                                    if (losChecked)
                                    {
                                        bool isBodyPartTargeting = false;

                                        // With the body-part key held, nothing fires yet. The cost
                                        // and chance-to-hit previews are shown, input is disabled
                                        // and the panel opens. The attack is set up later from
                                        // that panel.
                                        if (cInput.GetKey("Target Body Part"))                                              // BODYPART TARGETTING - ONLY TO DISPLAY CTH - SETUP ATTACK LATER IN DUMMY CAM ACTIVATE
                                        {
                                            // A jammed weapon blocks body-part targeting here.
                                            // Input is still enabled at that point, because
                                            // DisablePlayerInput only runs inside the unjammed
                                            // branch.
                                            if (false == currentCharacterScript.selectedItem.isJammed)
                                            {
                                                UpdatePlayerCharacterCurrentActionCost(additionalCost);
                                                UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. SHIFT BEING HELD DOWN");
                                                DisablePlayerInput();
                                                // State 0 asks for the chance to hit for body-part
                                                // targeting only. It is measured from the
                                                // character's current tile with the selected use
                                                // mode.
                                                int chanceToHit = GetRangedChanceToHit(currentCharacterScript, currentCharacterScript.currentTilePosition, selectedTileCharScript, 0,
                                                    currentCharacterScript.selectedEquippedItemUseMode, 1.0f, false, false);                // State 0 - body part only targetting
                                                canEndTurn = false;

                                                uiManagerScript.bodyPartTargettingUIScript.ActivateBodyPartPanel(1, selectedTileCharScript, currentCharacterScript, currentCharacterScript.selectedFullCoverMovePosition,
                                                   chanceToHit, currentCharacterScript.selectedItem.weaponType);
                                                
                                                isBodyPartTargeting = true;
                                            }
                                            else
                                            {
                                                uiManagerScript.notificationManager.InstantiateCombatNotification("Cannot attack with a jammed weapon");

                                            }
                                        }
                                        else
                                        {
                                            // A normal shot disables input first. Every path below
                                            // then either hands off to overwatchManager or starts
                                            // the attack, except the jammed strafe case, which
                                            // turns input back on.
                                            DisablePlayerInput();
                                            if (isBodyPartTargeting == false)
                                            {
                                                // A value of -1 means the shot needs no step out of
                                                // full cover. Any other value indexes the tile to
                                                // strafe to.
                                                if (currentCharacterScript.selectedFullCoverMovePosition == -1)         // NO full cover strafe necessary
                                                {
                                                    if (GameOptionsScript.playerLogEnabled == true) UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Setting up ranged attack. No strafe. Use mode position is: " + currentCharacterScript.selectedEquippedItemUseMode);
                                                    int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                                    if (numberOfEnemiesWithAOO > 0)     // Strafe request needs to resolve BEFORE regular AOO requests
                                                    {
                                                        // This branch marks an attack of opportunity as
                                                        // being resolved before handing off. The other
                                                        // handoffs in this method do not make this call.
                                                        overwatchManager.SetAOOBeingResolvedState(true);
                                                        RangedAttackVersusEnemyContainer AOORangedAttackObject = new RangedAttackVersusEnemyContainer(selectedTileCharScript, currentCharacterScript.selectedEquippedItemUseMode,
                                                isBodyPartTargeting, 1.0f, 1.0f, -1, false, false);       // Setup the postAOO animation Object

                                                        overwatchManager.PassRangedVsEnemyObject(AOORangedAttackObject);                                                        // Pass off the object to the overwatch manager
                                                        // The value 1 tells overwatchManager that a
                                                        // single-target ranged attack is waiting.
                                                        StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 1));
                                                    }
                                                    else            // No AOO request - setup attack normally
                                                    {
                                                        // With no attacks of opportunity, the shot is set up
                                                        // directly and the action-cost preview is cleared.
                                                        currentCharacterScript.SetupRangedAttack(selectedTileCharScript, currentCharacterScript.selectedEquippedItemUseMode, false, 1.0f, 1.0f,
                                                            -1, false, false, false);
                                                        UpdatePlayerCharacterCurrentActionCost(0);
                                                    }
                                                }
                                                else      // full cover strafe necessary
                                                {
                                                    // A jam is checked only on this strafe path, before
                                                    // the character leaves cover.
                                                    if (currentCharacterScript.selectedItem.isJammed == false)
                                                    {
                                                        // The aiming animation is forced on, because the
                                                        // character has to draw the weapon while still in
                                                        // full cover before strafing.
                                                        currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(true, 0.0f);     // Drawing weapon override while in full cover

                                                        // Input is both locked and disabled before the
                                                        // strafe is set up.
                                                        LockUserInput();
                                                        DisablePlayerInput();
                                                        int numberOfEnemiesWithAOO = overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(currentCharacterScript);            // Check if multiple attacks of opportunity are required
                                                        if (numberOfEnemiesWithAOO > 0)
                                                        {
                                                            // The strafe runs from the current tile to the
                                                            // selected full-cover adjacent tile, with the
                                                            // clicked enemy as the single target.
                                                            AOOStrafeAttackVsEnemyDataContainer AOORangedStrafeAttackObject = new AOOStrafeAttackVsEnemyDataContainer(
                                                                currentCharacterScript.currentTile, currentCharacterScript.fullCoverAdjacentMovementTiles[currentCharacterScript.selectedFullCoverMovePosition],
                                                                false, selectedTileCharScript, currentCharacterScript.selectedEquippedItemUseMode, false, 1, 1, -1, false, 0);       // Setup the postAOO animation Object

                                                            overwatchManager.PassRangedStrafeVsEnemyData(AOORangedStrafeAttackObject);                      // Pass off the object to the overwatch manager
                                                            // The value 2 tells overwatchManager that a ranged
                                                            // strafe attack is waiting.
                                                            StartCoroutine(overwatchManager.StartNextAttackOfOpportunity(0.5f, 2));
                                                        }
                                                        else           // NO ATTACK OF OPPORTUNITY PRESENT
                                                        {
                                                            UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. LOCKING INPUT. Setting up ranged attack. Strafe required. Use mode position is: " + currentCharacterScript.selectedEquippedItemUseMode);
                                                            // With no attacks of opportunity, the strafe and
                                                            // shot are started directly, with the same tiles and
                                                            // target as the container above.
                                                            currentCharacterScript.characterMovementScript.SetupStrafe(currentCharacterScript.currentTile,
                                        currentCharacterScript.fullCoverAdjacentMovementTiles[currentCharacterScript.selectedFullCoverMovePosition], false, selectedTileCharScript,
                                        currentCharacterScript.selectedEquippedItemUseMode, false, 1.0f, 1.0f, -1, false, false);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon is jammed.");
                                                        // Input was disabled just before this branch, so a
                                                        // jammed weapon turns it back on to let the player
                                                        // choose again.
                                                        EnablePlayerInput();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No shot is set up and input stays enabled, so the player
                                        // can pick another target.
                                        uiManagerScript.notificationManager.InstantiateCombatNotification("No line of sight to target!");
                                        UnityEngine.Debug.Log("BCS.DetermineSecondInputAction. No LOS to target");
                                    }
                                }
                                else if (enoughAmmo == false)
                                {
                                    currentCharacterScript.NotifyNotEnoughAmmo();
                                    UnityEngine.Debug.Log("BCS.DetermineSecondClickAction. Insufficient Ammo for ranged attack");
                                }
                                else if (enoughAP == false)
                                {
                                    currentCharacterScript.NotifyNotEnoughAP();
                                    UnityEngine.Debug.Log("BCS.DetermineSecondClickAction. Insufficient AP for pistol attack");
                                }
                            }

                        }
                        else if ((currentCharacterScript.selectedEquippedItemType == (int)Enums.itemTypeEnum.Equipment) && 
                            (currentCharacterScript.selectedItem.equipmentSubType == 0) )    // HEALING OTHER CHARACTER                                 
                        {
                            CharacterMainScript selectedTileCharScript = GetGridPosCharacterScript(selectedTile.tileGridPosition);       // The targetted character

                            uiManagerScript.HideAOOText();

                            UnityEngine.Debug.Log("BattleControlScript.DetermineMouseOverAction. Target name is: " + selectedTileCharScript.charContainer.characterName);
                            // Faction 1 is excluded, so the player's team and any faction other
                            // than 1 can be healed.
                            if (selectedTileCharScript.charContainer.faction != 1)              // TARGET IS NOT AN ENEMY
                            {
                                // Healing needs the same one-tile reach, diagonals included, as
                                // melee.
                                if (Mathf.Abs(selectedTile.tileGridPosition.x - currentCharacterScript.currentTilePosition.x) < 2 &&          // TARGET TILE IS TARGETTABLE
                            Mathf.Abs(selectedTile.tileGridPosition.y - currentCharacterScript.currentTilePosition.y) < 2)

                                {
                                    // The cost preview is updated before any checks, so it shows
                                    // even when the heal is refused.
                                    UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem,
                                        currentCharacterScript.selectedEquippedItemUseMode));

                                    bool canHeal = true;
                                    // The heal cost is always read from use mode 0, whichever use
                                    // mode is selected.
                                    int healApCost = currentCharacterScript.selectedItem.useModes[0].apCost;

                                    // A shortage of AP and a target at full health are checked
                                    // separately. Both can fail in one click, and either one
                                    // blocks the heal.
                                    if (currentCharacterScript.charContainer.actionPointsCurrent < healApCost)
                                    {
                                        canHeal = false;
                                        UnityEngine.Debug.Log("BattleControlScript.DetermineMouseOverAction. Character has " + currentCharacterScript.charContainer.actionPointsCurrent
                                            + " but heal requires: " + healApCost + " ap.");
                                        currentCharacterScript.NotifyNotEnoughAP();
                                    }

                                    UnityEngine.Debug.Log("BattleControlScript.DetermineMouseOverAction. Current hp: " + selectedTileCharScript.charContainer.hitPointsCurrent
                                        + " max ap: " + selectedTileCharScript.charContainer.hitPointsMax);

                                    // Full health is judged against GetCurrentMaxHP(), not the
                                    // hitPointsMax value printed in the log above.
                                    if (selectedTileCharScript.charContainer.GetCurrentMaxHP() == selectedTileCharScript.charContainer.hitPointsCurrent)       // Already full HP
                                    {
                                        canHeal = false;
                                        UnityEngine.Debug.Log("BattleControlScript.DetermineMouseOverAction. Healing is not necessary. Character is at full health");
                                    }

                                    if (canHeal == true)
                                    {
                                        DisablePlayerInput();
                                        // The heal runs as a coroutine, with the target and the
                                        // equipped item slot passed in. Input is disabled first.
                                        StartCoroutine(currentCharacterScript.StartHealBuff(selectedTileCharScript, currentCharacterScript.selectedEquippedItemPos));
                                    }
                                }
                                else
                                {
                                    // A target that is not adjacent gets three signals: the
                                    // negative UI sound, a voice clip and a notification.
                                    uiManagerScript.uiInputAudioScript.PlayUINegative();
                                    StartCoroutine(currentCharacterScript.characterVoiceScript.PlayVoiceClip(0, 0.0f));
                                    uiManagerScript.notificationManager.InstantiateCombatNotification("You need to be adjacent to do this!");
                                }
                            }
                            else
                            {
                                // Clicking an enemy with a healing item only writes a log line.
                                // The player sees no notification.
                                UnityEngine.Debug.Log("BattleControlScript.DetermineMouseOverAction. You are trying to heal someone who wants to hurt you");
                            }
                        }
                    }
                    else    // *** REGUALR MOVEMENT TO EMPTY TILE ***
                    {
                        UnityEngine.Debug.Log("BattleControlScript.DetermineRightClickAction. Move requested to unoccupied tile. Move cost: " + playerCharacterCurrentMoveAPCost
                            + " action points: " + currentCharacterScript.charContainer.actionPointsCurrent);
                        // As with the other moves, both AP pools together must cover the previewed
                        // cost.
                        if (playerCharacterCurrentMoveAPCost <= currentCharacterScript.charContainer.actionPointsCurrent + currentCharacterScript.charContainer.currentMoveAP)
                        {
                            if (currentCharacterScript.characterMovementScript.path != null)
                            {
                                currentCharacterScript.characterMovementScript.InvokeStartMovement();
                                DisablePlayerInput();
                                // The voice clip starts after a 0.2 second delay, once movement
                                // has been invoked.
                                StartCoroutine(currentCharacterScript.characterVoiceScript.PlayVoiceClip(1, 0.2f));
                            }
                            // Once the AP check passes, the selection is cleared even if the path
                            // was null. Failing the AP check leaves selectedTile set.
                            selectedTile = null;
                        }
                    }
                }
            }
            // This runs after every branch. Whenever no path is stored, the attack-of-opportunity
            // text is hidden, whatever the outcome.
            if (currentCharacterScript.characterMovementScript.path == null)           // CRUDELY ADDED TO HIDE AOO TEXT ON ALL FAILURES - PATH IS NULL
            {
                uiManagerScript.HideAOOText();
            }
        }
    }

    /// <summary>
    /// Turns off the particle effects on the chance-to-hit display object that marks the selected
    /// tile.
    /// </summary>
    public void HideTileSelectionObject()
    {
        mouseTrackerScript.cthDisplayObjectScript.DisableSelectionTileParticleEffects();
    }

    /// <summary>
    /// Turns the selected-tile particle effects back on. This is the counterpart to
    /// HideTileSelectionObject.
    /// </summary>
    public void ShowTileSelectionObject()
    {
        mouseTrackerScript.cthDisplayObjectScript.EnableSelectionTileParticleEffects();
    }

    #endregion

    #region TILE VALIDITY CHECKS

    /// <summary>
    /// The bounds check runs first, so the array is never indexed outside the map. After that a
    /// tile must be walkable, and the character's own tile passes only when a healing item or an
    /// explosive is selected. For example, a character on (3,3) holding a rifle gets false for
    /// (3,3), but true when holding a grenade.
    /// </summary>
    public bool IsTileValid(int tileX, int tileY)   // Should always return false for out of bounds requests
    {
        if (CheckIfTileWithinMapBounds(new Vector2(tileX, tileY))) // If the requested tile exists within the playing field
        {
            bool tileValid = mapDataScript.tileDataArray[tileX, tileY].isWalkable;   // If the tile is walkable the tile is considered valid
            if (tileValid == true)  // Tile is walkable
            {
                // The float tile position is compared with the int arguments, so this matches only
                // when the position holds whole numbers.
                if (tileX == currentCharacterScript.currentTilePosition.x && tileY == currentCharacterScript.currentTilePosition.y)  // Is current position
                {
                    // Healing equipment and explosives may target the character's own tile. Every
                    // other item type makes that tile invalid.
                    if ((currentCharacterScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Equipment && currentCharacterScript.selectedItem.equipmentSubType == (int)Enums.equipmentSubTypeEnum.Healing) ||
                        currentCharacterScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Explosive)    // Item is a healing or explosive item
                    {

                    }
                    else
                    {
                        tileValid = false;      // Destination position is invalid
                    }
                }
            }

            return tileValid;
        }
        else  // Tile does not exist within the map bounds
        {
            return false;
        }
    }

    /// <summary>
    /// Unlike IsTileValid, there is no bounds check here. The caller must pass indices inside
    /// tileDataArray, or the array access throws IndexOutOfRangeException.
    /// </summary>
    public bool isTileOccupied(int tileX, int tileY)
    {
        bool tileOccupied = mapDataScript.tileDataArray[tileX, tileY].isOccupied;
        return tileOccupied;
    }

    #endregion

    #region PLAYER TRAIT RECOGNITION CALCULATIONS

    /// <summary>
    /// The x component of the returned vector holds the highest Surveillance skill on the player
    /// team. The reveal chance is that value divided by 4 with integer division. For example, a
    /// skill of 37 gives 9, and any skill below 4 gives 0.
    /// </summary>
    public void GetTraitRevealChance()
    {
        Vector2 highestSurveillanceSkillAndPosition = ReturnValueAndPositionOfPlayerCharacterWithHighestSkill((int)Enums.charSkillsEnum.Surveillance);        // Returns the value and position of the characters with highest surveillance skill
        highestPlayerSurveillanceSkill = (int)highestSurveillanceSkillAndPosition.x;
        chanceToRevealTrait = highestPlayerSurveillanceSkill / 4;
    }

    #endregion

    /// <summary>
    /// Faction 0 reads the player team's stand-fast counter. Every other faction reads the criminal
    /// team's counter. The answer is true only when that counter is above zero.
    /// </summary>
    public bool CheckIfAnyStandFastActivationsRemainForCharacter(CharacterContainer charContainerIn)
    {
        if (charContainerIn.faction == 0)
        {
            if (playerTeamStandFastRemaining > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (criminalTeamStandFastRemaining > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Only factions 0 and 1 change a counter. Any other value is ignored. The counter is not
    /// checked against zero here, so callers should check remaining activations first.
    /// </summary>
    public void ReduceStandFastCountForThisFaction(int factionIn)
    {

        if (factionIn == 0)
        {
            playerTeamStandFastRemaining--;
        }
        else if (factionIn == 1)
        {
            criminalTeamStandFastRemaining--;
        }
    }

    /// <summary>
    /// Only faction 0 is handled. It sets hasAllOutOffensive on every member of playerTeamList. Any
    /// other faction number changes nothing.
    /// </summary>
    public void HandleAllOutOffensiveActivation(int factionNumberIn)
    {
        if (factionNumberIn == 0)
        {
            for (int i = 0; i < playerTeamList.Count; i++)
            {
                playerTeamList[i].charContainer.hasAllOutOffensive = true;
            }
        }
    }
}
