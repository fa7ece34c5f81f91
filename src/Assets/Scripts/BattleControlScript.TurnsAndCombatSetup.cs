using System.Collections;
using System.Collections.Generic;
using UnityEngine;


// The script that drives combat, activating then ending each combatants turn etc, and thinks about it.
public partial class BattleControlScript : MonoBehaviour {

    // This method is called when the player presses the "End your turn button" to handle the removal of a character from combat focus, and then moves control to the next character into battle
    IEnumerator HandleEndCharacterTurnLogic(bool requestedByPlayerIn)
    {
        // Coroutine. It clears the ending character's per-turn state first; only in combat, or
        // after a won level on a player request, does it advance the turn order.
        Debug.Log("BattleControlScript.EndCharacterTurn. Can end turn: " + currentCharacterScript.charContainer.characterName);

        currentCharacterScript.characterMovementScript.playFootstepSFX = false;

        overwatchManager.outstandingOverwatchAttacks = 0;

        currentCharacterScript.characterMovementScript.SetWalkAnimationParameter(0);

        currentCharacterScript.charContainer.adrenalineActive = false;

        // If character is in shotgun mode, untoggle it and return them to normal firing mode
        if (currentCharacterScript.isInShotgunFireMode == true)
        {
            currentCharacterScript.ToggleShotgunFiringMode();
        }

        uiManagerScript.HideWeaponUseModeInformation();

        uiManagerScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

        uiManagerScript.statusEffectInfoManager.ToggleStatusEffectPanels(false);

        // If there is an IEO in the game world that triggers at the end of a turn, check for it and trigger it...
        if (ieoManagerScript.interactableObjectTriggersAtEndTurn == true)
        {
            List<int> ieoPositionsToTriggerList = ieoManagerScript.CheckHowManyIEOsTrigger();
            
            for (int i = 0; i < ieoPositionsToTriggerList.Count; i++)
            {
                ieoManagerScript.TriggerIEOAtPassedPosition(ieoPositionsToTriggerList[i]);
                // Each end-turn IEO trigger is followed by 0.5 s, plus another 0.5 s after the
                // last one, before the turn moves on.
                yield return new WaitForSeconds(0.5f);
            }

            yield return new WaitForSeconds(0.5f);
        }

        currentCharacterScript.charContainer.hasAllOutOffensive = false;


        // Remove any Medical Emergency flags from characters who may passing over the current character turn...
        if (currentCharacterScript.charContainer.isMedicalEmergencyActive == true)
        {
            currentCharacterScript.charContainer.DisableMedicalEmergency();
        }

        uiManagerScript.tooltipManagerScript.DisableStaticTooltips();
        uiManagerScript.tooltipManagerScript.HideStatusEffectTooltip();

        uiManagerScript.activePerkManager.HideActivePerkTooltip();
        uiManagerScript.activePerkManager.HideActivePerkPanel();

        if (isInCombat == true)
        {
            currentCharacterScript.ShowCharacterInactive();

            reachableTileScript.HideGrid();

            uiManagerScript.ToggleShowAllSelectedItems(true);

            uiManagerScript.victoryDefeatConditionManager.CheckVictoryDefeatConditions();

            ResetLocalPathAndRenderer();

            timeOfDayWeatherScript.lightningLightSource.intensity = 0;

            // Make sure grenade splash area particle fx are disabled, since the selection particle system handles those...
            cthDisplayObjectScript.HideGrenadeSplashArea();

            StandDownAnyMeleeAttackedEnemies();

            // The upper bound is widened by fledEnemiesCount. If the index then runs past the end
            // of the list, FindNextActiveCharacter ends the round itself.
            if (selectedCharacterListPosition < (characterScriptList.Count-1+fledEnemiesCount))
            {
                // After an enemy has just fled, the index stays where it is and the flag is
                // cleared. Otherwise it moves to the next character.
                if (hasEnemyJustFled == false)
                {
                    selectedCharacterListPosition++;
                }
                else
                {
                    hasEnemyJustFled = false;
                }

                FindNextActiveCharacter();
            }
            else
            {
                Debug.Log("BattleControlScript.EndCharacterTurn. Has reached end of turn");

                if(currentCharacterScript != null)
                {
                    if(currentCharacterScript.charContainer.isPlayerControlled == true)
                    {
                        timeOfDayWeatherScript.CheckIfLightningNeedsToBeDisabled();
                    }
                }

                // End of the turn, now reset character initiative etc and go back to top...
                if (hasEnemyJustFled == true)
                {
                    // Cleared here too, so the flag cannot hold the index still in the next round.
                    hasEnemyJustFled = false;
                }

                EndTurn();

            }
        }
        else if (uiManagerScript.victoryDefeatConditionManager.levelWon == true && requestedByPlayerIn == true)
        {
            // Outside combat this steps through the list without the combat cleanup above.
            characterScriptList[selectedCharacterListPosition].ShowCharacterInactive();
            if (selectedCharacterListPosition < characterScriptList.Count - 1)
            {
                selectedCharacterListPosition++;
                FindNextActiveCharacter();
            }
            else
            {
                EndTurn();
            }
        }
    }

    // End turn after a delay...
    public IEnumerator DelayedEndTurn(float delayIn, bool isDuelEnd)
    {
        yield return new WaitForSeconds(delayIn);
        // isDuelEnd makes EndTurn hide the current character and the grid first.
        EndTurn(isDuelEnd);
    }

    // This method handles ending the current turn and preparing for the next turn - it handles all the behind the scenes stuff and clean up like 
    // increasing the turn counter etc
    public void EndTurn(bool isDuelEnd = false)
    {

        // Order matters: the list is re-sorted by initiative before selectedCharacterListPosition
        // is reset to 0, so the new round starts with the highest-initiative character.
        if(isDuelEnd == true)
        {
            if (currentCharacterScript != null)
            {
                currentCharacterScript.ShowCharacterInactive();
                reachableTileScript.HideGrid();
            }
        }

        Debug.Log("BattleControlScript.EndTurn: Method called");


        HandleEndOfTurnEnemySpawning();

        // Make sure any further character portraits are deactivated...
        uiManagerScript.charInfoPanelScript.DeactivateCharacterInfoPanel();


        // Sort character script list in order of initiative stat after all turns have been completed
        SortCharacterScriptListByInitiative();

        uiManagerScript.combatQueueManager.GenerateCombatantIcons();

        // Reduce COMBAT stance cooldown for all characters...
        ReduceAllCharacterCombatModeToggleCooldown();

        mapDataScript.ReduceFireTileDuration();
        mapDataScript.ReduceSmokeTileDuration();

        reachableTileScript.HideGrid();

        // Go back to first character in combat's list
        selectedCharacterListPosition = 0;

        FindNextActiveCharacter();

        // turnNumber rises only after the next character has been activated, so that character's
        // setup, including the turnNumber == 0 check in CheckIfPlayerOrAITurn, still sees the old
        // value.
        turnNumber++;
    }

    // Iterate through the passed characterScriptList to find the next character that is part of the current combat
    public void FindNextActiveCharacter()
    {
        // Advances selectedCharacterListPosition until a character who can act is found, then
        // activates it. Skipping, incapable and fled characters are passed over. Nothing happens
        // once the mission has failed.
        if (uiManagerScript.victoryDefeatConditionManager.missionFailed == false)
        {
            bool characterSearchComplete = false;


            // Keep checking through characters...
            while (characterSearchComplete == false)
            {
                // if equal or greater than count, reset to 0
                if (selectedCharacterListPosition > characterScriptList.Count - 1)
                {
                    Debug.Log("BattleControlScript.FindNextActiveCharacter. Reached end of list with position " + selectedCharacterListPosition);

                    // Reached end of list! New turn...
                    EndTurn();
                    // EndTurn calls back into this method and has already picked a character, so
                    // this loop must stop here.
                    break;
                }
                else
                {
                    // A character with turns to skip still has cooldowns, perk and status
                    // durations, bleeding and fire damage ticked, but is not activated.
                    if (characterScriptList[selectedCharacterListPosition].turnsToSkip > 0)
                    {
                        Debug.Log("BattleControlScript.FindNextActiveCharacter. " + characterScriptList[selectedCharacterListPosition].charContainer.characterName + " is skipping turns ("+characterScriptList[selectedCharacterListPosition].turnsToSkip+")");

                        // Skip turn...
                        characterScriptList[selectedCharacterListPosition].turnsToSkip--;

                        characterScriptList[selectedCharacterListPosition].charContainer.DecreaseActivePerkCoolDowns();

                        characterScriptList[selectedCharacterListPosition].charContainer.ReduceActivePerkDuration();

                        characterScriptList[selectedCharacterListPosition].charContainer.ReduceStatusEffectDuration();

                        characterScriptList[selectedCharacterListPosition].CheckIfBleedingReturnKilledAndApplyDamage();

                        characterScriptList[selectedCharacterListPosition].CheckIfFireDamagReturnKilledAndApplyDamage();

                        uiManagerScript.EnableTauntIcon(characterScriptList[selectedCharacterListPosition].charContainer.CheckIfTauntActive());

                        // Increment and move onto next character in queue until someone who can actually move their turn is found
                        selectedCharacterListPosition++;

                        // Update combatant icons to show who is skipping a turn
                        uiManagerScript.combatQueueManager.GenerateCombatantIcons();
                    }
                    // Deal with player controlled characters...
                    else if (characterScriptList[selectedCharacterListPosition].charContainer.isPlayerControlled == true)
                    {
                        // These methods take care of applying bleed/fresh wound damage and calling the characters death method if required
                        characterScriptList[selectedCharacterListPosition].CheckIfBleedingReturnKilledAndApplyDamage();

                        // Damage is applied before the capability check below, so a character it
                        // kills is passed over this round.
                        characterScriptList[selectedCharacterListPosition].CheckIfFireDamagReturnKilledAndApplyDamage();

                        // Check combat capable, and if character at position has not fled
                        if (characterScriptList[selectedCharacterListPosition].isCombatCapable == true && 
                            characterScriptList[selectedCharacterListPosition].playerCharacterHasFled == false)
                        {
                            characterSearchComplete = true;

                            // Cache selected character script
                            CacheCurrentCharacter();

                            // A character resuming a delayed turn skips the cooldown,
                            // perk-duration and status-effect ticks; only its flag is cleared.
                            if (characterScriptList[selectedCharacterListPosition].isDelayingTurn == false)
                            {
                                if (GameOptionsScript.playerLogEnabled == true)
                                {
                                    Debug.Log("BattleControlScript.FindNextActiveCharacter. " + characterScriptList[selectedCharacterListPosition].charContainer.characterName + " is not delaying turn");
                                }

                                // This method loops through and reduces all the cooldowns by 1, and then Active perks with a cooldown of 0 are flagged as usable
                                currentCharacterScript.charContainer.DecreaseActivePerkCoolDowns();

                                currentCharacterScript.charContainer.ReduceActivePerkDuration();

                                uiManagerScript.EnableTauntIcon(currentCharacterScript.charContainer.CheckIfTauntActive());

                                // Loop through all status effects and remove/reduce elements as required (ie, once a status effect has been removed, it's image and tooltip needs to be removed)
                                currentCharacterScript.charContainer.ReduceStatusEffectDuration();

                                // Call the eye for weakness perk method separate to the ActivePerks method above because it will generate a notification from the target as well...
                                if (currentCharacterScript.charContainer.charPerkList[14] == true)
                                {
                                    currentCharacterScript.charContainer.HandleEyeForWeaknessPerk();
                                }
                            }
                            else
                            {
                                currentCharacterScript.isDelayingTurn = false;

                                if (GameOptionsScript.playerLogEnabled == true)
                                {
                                    Debug.Log("BattleControlScript.FindNextActiveCharacter. " + characterScriptList[selectedCharacterListPosition].charContainer.characterName + " Is delaying turn");
                                }
                            }

                            // Display new character portrait, set it as active, and select it in the UI. The game world also focuses on them by moving the camera.
                            currentCharacterScript.ShowCharacterActive();

                            // Check for cover, pass "true" in for ignore diagonal cover flag because characters don't have any at the start of the Battle or turn...
                            currentCharacterScript.CheckIfCrowded(null, new Vector2(-1, -1), true, true);

                            currentCharacterScript.GetFullCoverMovementOpportunityTiles();

                            cameraControlScript.SetCameraUnderPlayerControl(true);

                            uiManagerScript.ShowPlayerControlledCharacterCombatPanels();

                            CheckIfPlayerOrAITurn();
                        }
                        // Otherwise, increase and start deciding again...
                        else
                        {
                            Debug.Log("BattleControlScript.FindNextActiveCharacter. Player character at pos " + selectedCharacterListPosition + " is NOT combat capable");

                            selectedCharacterListPosition++;
                        }
                    }
                    // Deal with AI controlled characters...
                    else if (characterScriptList[selectedCharacterListPosition].charContainer.isPlayerControlled == false)
                    {
                        // These methods take care of applying bleed/fresh wound damage and calling the characters death method if required
                        characterScriptList[selectedCharacterListPosition].CheckIfBleedingReturnKilledAndApplyDamage();

                        characterScriptList[selectedCharacterListPosition].CheckIfFireDamagReturnKilledAndApplyDamage();

                        if (characterScriptList[selectedCharacterListPosition].isCombatCapable == true)
                        {
                            // AI characters have no delayed-turn branch and always tick cooldowns
                            // and durations.
                            characterSearchComplete = true;

                            // Cache selected character script
                            CacheCurrentCharacter();

                            // This method loops through and reduces all the cooldowns by 1, and then Active perks with a cooldown of 0 are flagged as usable
                            currentCharacterScript.charContainer.DecreaseActivePerkCoolDowns();
                            currentCharacterScript.charContainer.ReduceActivePerkDuration();

                            // Loop through all status effects and remove/reduce elements as required (ie, once a status effect has been removed, it's image and tooltip needs to be removed)
                            currentCharacterScript.charContainer.ReduceStatusEffectDuration();

                            // Display new character portrait, set it as active, and select it in the UI. The game world also focuses on them by moving the camera.
                            currentCharacterScript.ShowCharacterActive();

                            cameraControlScript.SetCameraUnderPlayerControl(false);

                            uiManagerScript.HidePlayerControlledCharacterCombatPanels();

                            CheckIfPlayerOrAITurn();

                        }
                        // If character was not combat capable, try to advance to the next one
                        else
                        {
                            selectedCharacterListPosition++;
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("BattleControlScript.FindNextActiveCharacter. Mission is failed, stopped searching for next character.");
        }
    }

    // This goes through the previous current character last turn melee attacked characters list, and makes them all return
    // to wherever they came from assuming they weren't killed. This is to make melee ambushes last 1 turn only and also to avoid bugs whereby
    // characters get the wrong tile position data from previous Tiles when trying to return to original position.
    public void StandDownAnyMeleeAttackedEnemies()
    {
        if (currentCharacterScript.meleeAttackedEnemiesThisTurnCharList.Count > 0)
        {
            for (int i = 0; i < currentCharacterScript.meleeAttackedEnemiesThisTurnCharList.Count; i++)
            {
                // Make sure character has not been killed first
                if(currentCharacterScript.meleeAttackedEnemiesThisTurnCharList[i] != null)
                {
                    currentCharacterScript.meleeAttackedEnemiesThisTurnCharList[i].characterMovementScript.StandDownFromMelee();
                }
            }
        }

        // Cleared unconditionally, so killed (null) entries are dropped too.
        currentCharacterScript.meleeAttackedEnemiesThisTurnCharList.Clear();
    }


    // Reduce all characters turns until they can toggle combat mode by 1
    public void ReduceAllCharacterCombatModeToggleCooldown()
    {
        for (int i = 0; i < characterScriptList.Count; i++)
        {
            if (characterScriptList[i].turnsUntilCanToggleCombatMode > 0)
            {
                characterScriptList[i].turnsUntilCanToggleCombatMode--;
            }
        }
    }

    // Prevents the player from issuing inputs for a certain length of time. For example, when firing a fast weapon or doing an instant attack that has no animation
    // the game disables the player from issuing an input until 0.5secs have passed.
    public void DisablePlayerInputForSeconds(float timeIn)
    {
        userGameInputAccepted = false;

        // The threshold is 95% of the delay, so the Invoke at the full delay passes
        // EnablePlayerInput's Time.time check despite frame timing. Example: timeIn 0.5 at
        // Time.time 10 gives a threshold of 10.475 and the call at about 10.5.
        timeUntilUserInputAccepted = Time.time + (timeIn * 0.95f);
        Invoke("EnablePlayerInput", timeIn);
    }

    // This should be prefferred over "enablePlayerInput" method when player has pressed a button and accepted an animation or action that they WANT to wait for. the
    // other method can be used when the game enables the player to do things during this time that they WANT to happen instantly and immediately, or when an input is definitely called
    // afterwards such as when the check for valid target is re-called...
    public void DisablePlayerInput()
    {
        if(GameOptionsScript.playerLogEnabled == true)
        {
            Debug.Log("BattleControlScript.DisablePlayerInput. Method called");
        }

        userGameInputAccepted = false;
    }

    // Calls a method to unlock user input after a certain amount of time
    public void DelayedEnablePlayerInput(float timeUntilEnable)
    {
        // This clears only the lock flag; userGameInputAccepted is left unchanged.
        Invoke("UnlockUserInput", timeUntilEnable);
    }

    // This method is ONLY called by the player to throttle ability of the user to issue inputs to the game when UI animations are playing - general game logic invokes should not
    // be directed to this method, should only call "ActivateHighestInitiativeCharacter", which is there mostly for historical reasons.
    public void EnablePlayerInput()
    {
        // This extra layer pretty much just means that when a player is doing something like instant firing their weapon, and mashes buttons for 10 seconds
        // the fact that EnablePlayerInput is called each time could significantly screw up the game because it plays the UISound each time etc...
        if (Time.time >= timeUntilUserInputAccepted && userGameInputLocked == false)
        {
            // While userGameInputLocked is set, calls here never re-enable input.
            userGameInputAccepted = true;
        }
    }

    // Stop the user from issuing commands to the game for a certain amount of time
    public void LockUserInput()
    {
        Debug.Log("BattleControlScript.LockUserInput. Method called.");

        userGameInputLocked = true;
    }

    // Allow player input once more
    public void UnlockUserInput()
    {
        userGameInputLocked = false;
    }

    // This method checks if the current character is part of the playerControlledCharacters list, and then allows player to select a tile to move to. If ai controlled, AI character considers best tile to move to
    public void CheckIfPlayerOrAITurn(bool isDelayTurnIn = false)
    {
        // Disable tooltips from AI patrol character vision cones etc if needed
        uiManagerScript.tooltipManagerScript.DisableStaticTooltips();
       

        // If not delaying the turn, clear their AP and get new amount...
        if (currentCharacterScript.isCharacterDelayingTurn == false)
        {
            // A character resuming a delayed turn gets no RestoreAP call and only has its flag
            // consumed.
            currentCharacterScript.RestoreAP();
        }
        else
        {
            currentCharacterScript.isCharacterDelayingTurn = false;
        }


        // If player controlled...
        if (currentCharacterScript.charContainer.isPlayerControlled == true)
        {
            canEndTurn = true;
            isPlayerTurn = true;

            // Update player action cost to reflect new AP refresh
            UpdatePlayerCharacterCurrentActionCost(0);
            UpdatePlayerCharacterCurrentMoveCost(0);

            selectedTile = null;

            // Unlock must come before EnablePlayerInput, which refuses while userGameInputLocked
            // is set.
            UnlockUserInput();
            EnablePlayerInput();

            // Display "unspent stat or skill points" notification either if this is the first ever turn, or the character has just dropped during the mission and has some leftover stat/skill points to spend
            if (turnNumber == 0 && currentCharacterScript.charContainer.CheckForUnusedStatSkillPerks() == true)
            {
                uiManagerScript.notificationManager.InstantiateNotification("This character has unspent stat or skill points!", currentCharacterScript.charContainer.smallPortait);
            }

            currentCharacterScript.SetFullCoverMovementTilePosition(-1);

            overwatchManager.RemoveCharacterFromMeleeOverwatchList(currentCharacterScript);
            // Remove OW status from a character if it's their turn, because they obviously didn't fire if they are in the overwatch list
            overwatchManager.RemoveCharacterFromOverwatchList(currentCharacterScript);

            // Manage UI left side buttons
            uiManagerScript.HandleCombatUILeftSideButtons();
            
            uiManagerScript.ShowPlayerControlledCharacterCombatPanels();

            // Update the header bar on right hand side of screen to reflect the newly active character's currently present effects
            uiManagerScript.activePerkManager.ShowActivePerkPanel();
            uiManagerScript.UpdateCurrentCharacterEffects();

            uiManagerScript.HighlightCurrentlySelectedOverwatchThreshold(currentCharacterScript.overwatchActivationThresholdPosition);


            // Update current character's reachable tiles graphic grid and re-search for reachable tiles...
            currentCharacterScript.UpdateReachableTiles();

            // If character has "reconstitute" ability active and HP left to regenerate, give them hp
            if (currentCharacterScript.charContainer.charPerkList[45] == true && currentCharacterScript.charContainer.hpLeftToRegenerate > 0)
            {
                float hpMissingAmount = currentCharacterScript.charContainer.GetCurrentMaxHP() - currentCharacterScript.charContainer.hitPointsCurrent;

                // If the character is missing any HP at all...
                if (hpMissingAmount > 0)
                {
                    // Heals a fixed share of max HP per turn, capped at the HP missing. Example:
                    // if the share works out to 10 and 4 HP are missing, 4 is healed.
                    float regenerationHP = currentCharacterScript.charContainer.GetCurrentMaxHP() * Enums.regenerationHPPercentPerTurn;

                    float hpToRegenerate = 0;

                    if (hpMissingAmount >= regenerationHP)
                    {
                        hpToRegenerate = regenerationHP;
                    }
                    else
                    {
                        hpToRegenerate = hpMissingAmount;
                    }

                    // Increase current HP and then instantiate a floating text item after a delay
                    currentCharacterScript.charContainer.hpLeftToRegenerate -= hpToRegenerate;
                    currentCharacterScript.IncreaseCurrentHP(hpToRegenerate);

                    StartCoroutine(currentCharacterScript.DelayedInstantiateFloatingTextObject(0.6f, "Regeneration", 2));
                }
            }

            // If character has "fortify position" perk, make their position a firing position...
            if (currentCharacterScript.charContainer.charPerkList[57] == true)
            {
                currentCharacterScript.isFiringPositionActive = true;
            }

            // If temporary character, disable ability to open portrait screen at the top and bottom panels...
            if (currentCharacterScript.charContainer.isTemporaryCharacter == true)
            {
                uiManagerScript.combatSceneCharacterScreen.interactable = false;
                uiManagerScript.topPanelCharacterScreenButton.interactable = false;
            }
            else
            {
                uiManagerScript.combatSceneCharacterScreen.interactable = true;
                uiManagerScript.topPanelCharacterScreenButton.interactable = true;
            }


            if(currentCharacterScript == null)
            {
                Debug.LogWarning("BattleControlScript.CheckIfPlayerTurn. Current character script is null");
            }

            if(currentCharacterScript.currentTile == null)
            {
                Debug.LogWarning("BattleControlScript.CheckIfPlayerTurn. Character current tile is null");
            }

            currentCharacterScript.CacheSelectedUsableItem();

            cthDisplayObjectScript.SetParticleSelectorReadyForInput();

            if (isInCombat == true)
            {
                // The reachable-tile search runs here only once isInCombat is set. At combat
                // start, StartCombatCoroutine runs it itself.
                StartCoroutine(reachableTileScript.SearchForReachableTiles(currentCharacterScript.currentTile, currentCharacterScript, currentCharacterScript.selectedEquippedItemAPCost));
            }

            uiManagerScript.apDisplayScript.SetEnabledStateOfAPText(true);
            uiManagerScript.apDisplayScript.apCostText.gameObject.SetActive(true);
        }
        // Otherwise...
        else
        {
            isPlayerTurn = false;

            DisablePlayerInput();

            // Make sure range particle indicators are off because this is an AI controlled character
            cthDisplayObjectScript.DisableSelectionTileParticleEffects();

            mouseTrackerScript.coverLevelDisplayManager.DisableCoverIcons();

            if(currentCharacterScript.characterAIScript == null)
            {
                Debug.Log("BCS.CheckIfPlayerTurn. Current character AI script is null");
            }

            uiManagerScript.charInfoPanelScript.DeactivateCharacterInfoPanel();

            uiManagerScript.HidePlayerControlledCharacterCombatPanels();
            
            // Initiate call this way because assigning the method (FindHighestScoringTile in this case) invokes it straight up
            currentCharacterScript.characterAIScript.InvokeGetPossibleOrdersForTurn(0.75f);
        }

        // Runs for both player and AI turns, so the queue icons always match the newly active
        // character.
        uiManagerScript.combatQueueManager.GenerateCombatantIcons();
    }

    // This method goes through the PC team list and finds the highest character based on leadership skill
    public void SetPlayerSquadLeader()
    {
        // If there are more than one squad members, find the highest ranking...
        if (playerTeamList.Count > 1)
        {
            int currentHighestLeadershipLevel = -1;
            int currentHighestLeadershipLevelPos = -1;

            for (int i = 0; i < playerTeamList.Count; i++)
            {
                // The comparison is strict, so ties keep the earlier squad member.
                if (playerTeamList[i].charContainer.charStatsList[2].finalStatValue > currentHighestLeadershipLevel)
                {
                    currentHighestLeadershipLevel = playerTeamList[i].charContainer.charStatsList[2].finalStatValue;
                    currentHighestLeadershipLevelPos = i;
                }
            }

            playerTeamSquadLeaderPosition = currentHighestLeadershipLevelPos;

            playerTeamLeaderCTHBonus = (int)playerTeamList[currentHighestLeadershipLevelPos].charContainer.commandBonus;
            playerTeamLeaderCTHRadius = playerTeamList[currentHighestLeadershipLevelPos].charContainer.commandRadius;

            Debug.Log("BattlControlScript.SetPlayerSquadLeader. Squad leader is: " + playerTeamList[currentHighestLeadershipLevelPos].charContainer.characterName +
                " cth bonus: " + playerTeamLeaderCTHBonus + " radius:" + playerTeamLeaderCTHRadius);
        }
        // If there is only one squad member, it is them by default...
        else
        {
            // The list must hold at least one member, because index 0 is read unconditionally.
            playerTeamSquadLeaderPosition = 0;
            playerTeamLeaderCTHBonus = (int)playerTeamList[0].charContainer.commandBonus;
            playerTeamLeaderCTHRadius = playerTeamList[0].charContainer.commandRadius;

            Debug.Log("BattleControlScript.SetPlayerSquadLeader. Only 1 member in player squad. Setting this player as leader.");
        }


        // Set the leader to have a "leadership bonus" as part of the safeguard to stop him executing Order perk action on himself when issuing order to other characters. The other characters have this
        // flag switched to true when CommandRadiusAndOrderActivation method is called
        playerTeamList[playerTeamSquadLeaderPosition].charContainer.hasLeadershipBonus = true;
        playerTeamList[playerTeamSquadLeaderPosition].isLeader = true;

        ActivateLeaderCommandRadius(playerTeamList[playerTeamSquadLeaderPosition]);
    }

    // This method goes through the enemy team list and finds the highest character based on leadership skill and displays the leadership bonus to the enemies
    // if there is one and activates commandRadiusObjectScript. If nobody in the criminal gang has the required skill ranking to be a leader, then the gang 
    // doesn't get a leader!
    public void SetEnemySquadLeader()
    {
        // Only proceed if there is one or more criminals in the criminal team list...
        if (criminalTeamList.Count > 0)
        {

            // The -1 sentinels mean any candidate with leadershipLevel 0 or more beats them on the
            // first comparison.
            int currentHighestLeadershipStat = -1;
            int currentHighestLeadershipStatPos = -1;
            int currentHighestLeadershipSkill = -1;

            // Loop through the list...
            for (int i = 0; i < criminalTeamList.Count; i++)
            {
                CharacterContainer tempCharContainerHolder = criminalTeamList[i].charContainer;

                // If this character is a potential candidate for leadership (the character creator public bool has been ticked)...
                if (tempCharContainerHolder.isPotentialLeaderCharacter == true)
                {
                    // If this leadership skill is higher than the current set level...
                    if (tempCharContainerHolder.leadershipLevel > currentHighestLeadershipSkill)
                    {
                        // Update current highest score...
                        currentHighestLeadershipStatPos = i;
                        // leadershipLevel ranks first and the leadership stat only breaks ties. On
                        // a full tie the earlier criminal stays leader.
                        currentHighestLeadershipStat = tempCharContainerHolder.charStatsList[2].finalStatValue;
                        currentHighestLeadershipSkill = tempCharContainerHolder.leadershipLevel;
                    }
                    // If the skill level is the same as current highest scorer's...
                    else if (tempCharContainerHolder.leadershipLevel == currentHighestLeadershipSkill)
                    {
                        // If leadership STAT is higher, then this character is the new leader...
                        if (tempCharContainerHolder.charStatsList[2].finalStatValue > currentHighestLeadershipStat)
                        {
                            // Update current highest score...
                            currentHighestLeadershipStatPos = i;
                            currentHighestLeadershipStat = tempCharContainerHolder.charStatsList[2].finalStatValue;
                            currentHighestLeadershipSkill = tempCharContainerHolder.leadershipLevel;
                        }
                    }
                }
            }

            // If there are characters in the list and a leader was found, move on...
            if (currentHighestLeadershipSkill != -1)
            {
                // Only criminals flagged isPotentialLeaderCharacter are candidates. With none, the
                // gang gets no leader and no bonus.
                criminalTeamSquadLeaderPosition = currentHighestLeadershipStatPos;

                CharacterMainScript leaderScript = criminalTeamList[currentHighestLeadershipStatPos];

                criminalTeamLeaderCTHBonus = (int)leaderScript.charContainer.commandBonus;
                criminalTeamLeaderCTHRadius = leaderScript.charContainer.commandRadius;

                // Set the leader to have a "leadership bonus" as part of the safeguard to stop him executing Order perk action on himself when issuing order to other characters. The other characters have this
                // flag switched to true when CommandRadiusAndOrderActivation method is called
                leaderScript.charContainer.hasLeadershipBonus = true;
                leaderScript.isLeader = true;

                ActivateLeaderCommandRadius(criminalTeamList[criminalTeamSquadLeaderPosition]);

                // Now loop through criminals again to show the leadership bonus on each of them...
                for (int i = 0; i < criminalTeamList.Count; i++)
                {
                    // Make sure not to apply this to the leader himself
                    if (i != currentHighestLeadershipStatPos)
                    {
                        // Every criminal but the leader gets the bonus flag, which also stops the
                        // leader targeting himself with orders.
                        criminalTeamList[i].charContainer.hasLeadershipBonus = true;
                    }
                }
            }
        }
    }

    // If a squad leader is lost, this method is called, and it turns all the PC team members into ronins if they are combat capable...
    public void HandleLeaderLost(int factionIn)
    {
        //  Player team...
        if (factionIn == 0)
        {
            // factionIn 0 is the player team and 1 the criminals; any other value does nothing.
            // Only combat-capable members receive the ronin effect.
            hasPlayerTeamLostLeader = true;
            for (int i = 0; i < playerTeamList.Count; i++)
            {
                if (playerTeamList[i].isCombatCapable == true)
                {
                    playerTeamList[i].charContainer.ApplyRoninStatusEffect();
                }
            }
        }
        // Enemy team...
        else if (factionIn == 1)
        {
            hasCriminalTeamLostLeader = true;
            for (int i = 0; i < criminalTeamList.Count; i++)
            {
                if (criminalTeamList[i].isCombatCapable == true)
                {
                    criminalTeamList[i].charContainer.ApplyRoninStatusEffect();
                }
            }
        }
    }
    public void ActivateLeaderCommandRadius(CharacterMainScript characterToActivateIn)
    {
        characterToActivateIn.commandRadiusScript.ConfigureCommandRadius();
    }



    // This method takes the passed mission dialogue, sets it up, gets the current font size and ultimately handles everything needed for the dialogue segment to be displayed
    public void SetupDialogue(MissionDialogue missionDialogueIn)
    {
        // Might as well add in this method call at this point because it's critcial for game setup...
        dialogueManager.FindInteractableProps();

        dialogueManager.SetMissionDialogue(missionDialogueIn, uiManagerScript);

        uiManagerScript.GetFontSize();

        Debug.Log("BattleControlScript.SetupDialogue. Dialgoue found. Is pre combat: " + missionDialogueIn.isPreCombatDialogue + "is pre combat dialogue: " + missionDialogueIn.isPreCombatDialogue);

        // isInDialogue also stops CacheCurrentCharacter from moving the camera.
        isInDialogue = true;

        DisablePlayerInput();

        // Set up main dialogue background visibility etc...

        // If this is an area scene, it is not set up as a combat scene dialogue...
        if(currentLevelMissionData.missionType == (int)Enums.MissionTypeEnums.NonCombat)
        {
            dialogueManager.SetAsCombatSceneDialogue(false);
        }
        else
        {
            dialogueManager.SetAsCombatSceneDialogue(true);
        }

        cameraControlScript.TurnOnOilPaintingFilter();

        // Pre-combat dialogue starts at once; any other dialogue starts after 1 s.
        if(missionDialogueIn.isPreCombatDialogue == true)
        {
            dialogueManager.StartDialogue();
        }
        else
        {
            dialogueManager.InvokeStartDialogue(1f);
        }
    }


    // This method is basically a pre game setup go that actually starts combat
    public void SetupCombat(bool isCombatEncounter)
    {
        gameDataScript.isLoading = false;

        DisablePlayerInput();

        StartCoroutine(musicManagerScript.PlayTrack("DeepWavesAJ4"));

        int gangNumberToUse = currentLevelMissionData.gangNumber;

        // Only gang numbers 0 to 2 are used; anything else, such as 5 or -1, falls back to 0.
        if (gangNumberToUse < 0 || gangNumberToUse > 2)
        {
            gangNumberToUse = 0;
        }

        bool isNight = false;

        // Night covers hours 21 to 23 and 0 to 5.
        if (gameDataScript.timeManagerScript.displayHours < 6 || gameDataScript.timeManagerScript.displayHours > 20)
        {
            isNight = true;
        }

        Debug.Log("BattleControlScript.SetupCombat. About to select music. Is night: " + isNight);

        if (musicManagerScript == null)
        {
            musicManagerScript = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerSingle>();
        }

        musicManagerScript.PlayCombatMusic(gangNumberToUse, 4.5f, true, isNight, gameDataScript.numberOfPatrols);

        // The coroutines run alongside each other, so this method returns before combat has
        // actually started.
        StartCoroutine(StartCombatCoroutine());

        if(isCombatEncounter == true)
        {
            StartCoroutine(uiManagerScript.ShowCombatBeginsText());
        }

        StartCoroutine(cameraControlScript.HandleStartCombatFilters());

        StartCoroutine(cameraControlScript.HandleFOVSwoop());
    }

    // This coroutine actually starts combat
    public IEnumerator StartCombatCoroutine()
    {
        FlagPlayerControlledCharactersAsInvolvedInCombat();

        StopAnyMovingCharacters();

        // Together with the next wait, 1.5 s passes before the turn order is built.
        yield return new WaitForSeconds(0.5f);

        // Wait a little while for camera and music to begin and fight to get set up, then start the combat
        yield return new WaitForSeconds(1f);

        // Sort character script list in order of initiative stat...
        SortCharacterScriptListByInitiative();

        uiManagerScript.combatQueueManager.GenerateCombatantIcons();

        // Relies on the sort above: the first involved, combat-capable entry becomes current, and
        // CheckIfPlayerOrAITurn then sets it up.
        ActivateHighestInitiativeCharacter();

        CheckIfPlayerOrAITurn();

        isInDialogue = false;
        // isInCombat is set only after CheckIfPlayerOrAITurn, so that call skips its
        // reachable-tile search. For a player character the search runs below after a further 1 s.
        isInCombat = true;

        EnablePlayerInput();

        uiManagerScript.HideAreaOptionsPanel();

        // If the player is firing their gun, is all set up etc, then you need to find the reachable tiles (because there are no clicks just straight into combat) so that the tiles work as targets
        yield return new WaitForSeconds(1f);

        if (currentCharacterScript.charContainer.isPlayerControlled == true)
        {
            StartCoroutine(reachableTileScript.SearchForReachableTiles(currentCharacterScript.currentTile, currentCharacterScript, currentCharacterScript.selectedEquippedItemAPCost));
        }

        mouseTrackerScript.InitialiseMouseTracker();

        if(currentLevelMissionData.missionType == (int)Enums.MissionTypeEnums.NonCombat)
        {
            StartCoroutine(uiManagerScript.HandleLeaveAreaButtonPress());
        }


        uiManagerScript.charInfoPanelScript.DeactivateCharacterInfoPanel();
    }

    // Flag any moving characters to stop
    public void StopAnyMovingCharacters()
    {
        for (int i = 0; i < characterScriptList.Count; i++)
        {
            if(characterScriptList[i].characterMovementScript.isMoving == true)
            {
                // Only a request; the movement script does the stopping.
                characterScriptList[i].characterMovementScript.hasStopMovementRequest = true;
            }
        }
    }

    // This method sets up combat by making sure all player controlled characters are flagged as being involved in the combat
    public void FlagPlayerControlledCharactersAsInvolvedInCombat()
    {
        for (int i = 0; i < characterScriptList.Count; i++)
        {
            if (characterScriptList[i].charContainer.isPlayerControlled == true)
            {
                characterScriptList[i].isCurrentlyInvolvedInCombat = true;
            }
        }
    }

    // This method exists to help sort the characterScriptList by initiative condition
    public void SortCharacterScriptListByInitiative()
    {
        // Bubble sort into descending initiative with one full pass per character. On equal
        // initiative, a faction 0 character moves ahead of a faction 1 one; other equal pairs keep
        // their order. Example: 5 (faction 1), 5 (faction 0), 8 sorts to 8, 5 (faction 0), 5
        // (faction 1).
        Debug.Log("BattleControlScript.SortCharacterScriptListByInitiative. Method called. Number of characters in list: " + characterScriptList.Count);

        // Take into account characters' weight...
        CalculateCharacterWeightAndInitiative();

        // Go through the list length number of times, always comparing an element to the next and swapping if the this is smaller...
        for (int x = 0; x < characterScriptList.Count; x++)
        {
            for (int y = 0; y < characterScriptList.Count - 1; y++)
            {
                // If this charScriptList element is lower initiative than the one next element in the list...
                if (characterScriptList[y].charContainer.initiative < characterScriptList[y + 1].charContainer.initiative)
                {
                    // Temp hold the smaller one...
                    CharacterMainScript temp = characterScriptList[y + 1];

                    // Then swap...
                    characterScriptList[y + 1] = characterScriptList[y];

                    // then assign the last held one..
                    characterScriptList[y] = temp;
                }

                // If initiative are the same, the player team always gets priority...
                else if (characterScriptList[y].charContainer.initiative == characterScriptList[y + 1].charContainer.initiative && 
                    characterScriptList[y + 1].charContainer.faction == 0 && 
                    characterScriptList[y].charContainer.faction == 1)
                {
                    // Temp hold the smaller one...
                    CharacterMainScript temp = characterScriptList[y + 1];

                    // Then swap...
                    characterScriptList[y + 1] = characterScriptList[y];

                    // then assign the last held one..
                    characterScriptList[y] = temp;
                }
            }
        }
    }

    // This method calculates the carry weight of player controlled characters
    public void CalculateCharacterWeightAndInitiative()
    {
        for (int i = 0; i < characterScriptList.Count; i++)
        {
            // Take into account player's override stuff...
            if (characterScriptList[i].charContainer.isPlayerControlled == true)
            {
                // Only player-controlled characters have carry weight recalculated before the
                // sort.
                uiManagerScript.CalculatePassedCharacterCarryWeight(characterScriptList[i].charContainer);
            }
        }
    }


    public void ReducePlayerTeamInitiative(int initiativeReductionIn)
    {
        Debug.Log("BattleControlScript.ReducePlayerTeamInitiative. Reducing initiative of player team by : " + initiativeReductionIn);

        for (int i = 0; i < playerTeamList.Count; i++)
        {
            // Not clamped, so initiative can drop below zero. It takes effect at the next sort.
            playerTeamList[i].charContainer.initiative -= initiativeReductionIn;
        }
    }


    // This method returns a representation of the highest initiative characters in position format, so 0 is the highest, 1 is the second and so on until the passed
    // number of characters
    public List<int> GetCharScriptListPositionsForPostTurnPortraits(int numberOfCharactersIn)
    {
        // Returns up to numberOfCharactersIn positions, fewer when there are not enough
        // combat-capable characters. Ties favour faction 0 over faction 1, otherwise the earlier
        // position.
        List<int> charScriptListPositionsHighestInitiative = new List<int>();

        for (int x = 0; x < numberOfCharactersIn; x++)
        {
            int tempHighestInitiative = -1;
            int tempHighestInitiativePos = -1;

            // Go through the character script list...
            for (int y = 0; y < characterScriptList.Count; y++)
            {
                // Only interested in characters who haven't already been picked...
                if (charScriptListPositionsHighestInitiative.Contains(y) == false)
                {
                    // Only interested in players who are currently alive, and not characters who have fled
                    if (characterScriptList[y].isCombatCapable == true)
                    {
                        // If this character has higher initiative than the current highest...
                        if (characterScriptList[y].charContainer.initiative > tempHighestInitiative)
                        {
                            // This character is the new highest...
                            tempHighestInitiative = characterScriptList[y].charContainer.initiative;
                            tempHighestInitiativePos = y;
                        }
                        // If the initiative is the same and the candidate is a player...
                        else if (characterScriptList[y].charContainer.initiative == tempHighestInitiative && characterScriptList[y].charContainer.faction == 0
                            && characterScriptList[tempHighestInitiativePos].charContainer.faction == 1)
                        {
                            // This character is the new highest...
                            tempHighestInitiative = characterScriptList[y].charContainer.initiative;
                            tempHighestInitiativePos = y;
                        }
                    }
                }
            }

            if (tempHighestInitiativePos != -1)
            {
                charScriptListPositionsHighestInitiative.Add(tempHighestInitiativePos);
            }
        }

        return charScriptListPositionsHighestInitiative;
    }

    // Iterates through the character script list to find the highest initiative character, then we need to show that character's portrait
    public void ActivateHighestInitiativeCharacter()
    {
        // The list must not be empty. If no involved, combat-capable character is found,
        // selectedCharacterListPosition and currentCharacterScript are left unchanged.
        bool characterSearchComplete = false;
        int counter = 0;

        // Keep checking through characters...
        while (characterSearchComplete == false)
        {
            // if the next selected character is the player then yes, and full combat panels...
            if (characterScriptList[counter].isCurrentlyInvolvedInCombat == true && characterScriptList[counter].isCombatCapable == true)
            {
                // This should be a character with highest remaining initiative that is alive, part of the battle, and hasn't fled...
                selectedCharacterListPosition = counter;

                CacheCurrentCharacter();

                characterSearchComplete = true;
            }

            // Reached end of list but couldn't find a player character,
            if (counter >= characterScriptList.Count - 1)
            {
                Debug.LogWarning("BattleControlScript.ActivateHighestInitiativeCharacter. Could not find any combat capable characters currently involved in combat");
                characterSearchComplete = true;
            }

            counter++;
        }
    }


    // This method sets up a duel between two characters...
    public void SetupDuel(int vigilanteIDIn, int criminalIDIn)
    {
        uiManagerScript.tutorialManager.DisplayTutorial(18);

        // Go through each vigilante and disable them / remove their combat ability...
        for (int x = 0; x < playerTeamList.Count; x++)
        {
            // Everyone except the two duellists, matched by contractorID and criminalID, is taken
            // out of combat.
            if (playerTeamList[x].charContainer.contractorID != vigilanteIDIn)
            {
                playerTeamList[x].isCombatCapable = false;
                playerTeamList[x].isCurrentlyInvolvedInCombat = false;
            }
        }

        // Same for criminals...
        for (int y = 0; y < criminalTeamList.Count; y++)
        {
            if (criminalTeamList[y].charContainer.criminalID != criminalIDIn)
            {
                criminalTeamList[y].isCombatCapable = false;
                criminalTeamList[y].isCurrentlyInvolvedInCombat = false;
            }
        }

        // Flag duel as active...
        isDuel = true;
    }

    // Ends the duel session, restores combat capability level in characters in character list who are alive, and ends turn so that it goes back to top of turn order.
    public void EndDuel(int winningFactionIn)
    {
        Debug.Log("BattleControlScript.EndDuel. Method called.");

        // Re-enable characters in the player team who are alive...
        for (int x = 0; x < playerTeamList.Count; x++)
        {
            // Anyone with HP above zero is brought back. The losing side, given by
            // winningFactionIn, also gets the ronin effect and is shown inactive.
            if (playerTeamList[x].charContainer.hitPointsCurrent > 0)
            {
                playerTeamList[x].isCombatCapable = true;
                playerTeamList[x].isCurrentlyInvolvedInCombat = true;

                // Check if this character had won or lost the duest (criminal faction won)
                if(winningFactionIn == 1)
                {
                    playerTeamList[x].charContainer.ApplyRoninStatusEffect();

                    // Make sure they also have their image made inactive...
                    playerTeamList[x].ShowCharacterInactive();
                }
            }
        }

        // Criminal half of re-enables...
        for (int y = 0; y < criminalTeamList.Count; y++)
        {
            if (criminalTeamList[y].charContainer.hitPointsCurrent > 0)
            {
                criminalTeamList[y].isCombatCapable = true;
                criminalTeamList[y].isCurrentlyInvolvedInCombat = true;

                // Check if this character had won or lost the duest (player faction won)
                if (winningFactionIn == 0)
                {
                    criminalTeamList[y].charContainer.ApplyRoninStatusEffect();

                    // Make sure they also have their image made inactive...
                    criminalTeamList[y].ShowCharacterInactive();
                }
            }
        }

        // Flag duel as inactive...
        isDuel = false;

        // Hide any remaining AI move options tiles...
        reachableTileScript.HideGrid();

        // Input stays off until the delayed EndTurn restarts the turn order from the top.
        DisablePlayerInput();

        // End turn so it jumps back to the first character in the turn order.
        StartCoroutine(DelayedEndTurn(1.5f, true));
    }

    public void UpdateCurrentlyDisplayedItem()
    {
        uiManagerScript.DisplayCurrentlyEquippedItem();
    }
}
