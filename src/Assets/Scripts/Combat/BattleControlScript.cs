using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class BattleControlScript : MonoBehaviour
{
    /// <summary>
    /// Runs once when the player leaves a combat map and picks exactly one exit path. It either
    /// ends the campaign because no gang has an active boss, plays a scripted story cutscene,
    /// returns straight home, or runs the normal debriefing. The chosen path decides whether the
    /// CutScene, Cutscene or HomeScene scene is loaded or whether the debriefing UI is shown
    /// instead.
    /// </summary>
    public void HandleMissionExitLogic()
    {
        // Set only inside the first two patrol branches. The final else-if is reached only when
        // none of the earlier branches in the chain matched.
        bool prologueMission = false;
        bool playCutscene = false;

        // The counter is incremented before it is checked, so the very first mission is seen as
        // patrol 1 and the second as patrol 2 in the branches below.
        gameDataScript.numberOfPatrols++;

        // Counts the gangs that still report an active boss. A total of zero means every gang's
        // boss is down, which takes the campaign-ending path below.
        int noGangsWithBossActiveCounter = 0;

        for(int i = 0; i < gameDataScript.gangDataScript.gangList.Count; i++)
        {
            if(gameDataScript.gangDataScript.gangList[i].CheckIfBossActive() == true)
            {
                noGangsWithBossActiveCounter++;
            }
        }

        // For example, with three gangs whose CheckIfBossActive all return false, the counter
        // stays 0 and this branch runs, skipping the patrol checks and the debriefing entirely.
        if(noGangsWithBossActiveCounter == 0)
        {
            playCutscene = true;

            // Difficulty achievements are cumulative, not exclusive. A difficulty of 2 unlocks
            // ACH_12, ACH_13 and ACH_14, and only a difficulty of exactly 3 adds ACH_15 on top of
            // the other three.
            int currentDifficulty = DifficultyManager.gameDifficulty;

            // Every achievement call is guarded by this null check, so the end-game path still
            // works when no SteamAchievements instance exists.
            if(SteamAchievements.instance != null)
            {
                if (currentDifficulty >= 0)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_12);
                }

                if (currentDifficulty >= 1)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_13);
                }

                if(currentDifficulty >= 2)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_14);
                }
                
                if(currentDifficulty == 3) // game won on impossible, award extra achievemetn
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_15);
                }
            }           

            // The ending variant is chosen from the reputation of the first entry in
            // allAlliesContainerList. A reputation of 15 or more selects cutscene details (0, 2)
            // and ACH_32, and anything lower, such as 14.9, selects (0, 1) and ACH_33.
            if(gameDataScript.allAlliesContainerList[0].reputation >= 15)
            {
                gameDataScript.SetCutsceneDetails(0, 2);

                if(SteamAchievements.instance != null)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_32);
                }
                
            }
            else
            {                
                gameDataScript.SetCutsceneDetails(0, 1);

                if(SteamAchievements.instance != null)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_33);
                }
            }

            // The cutscene details must be set before this load so that the cutscene scene can
            // read them from gameDataScript.
            SceneManager.LoadScene("CutScene");           
        }
        else
        {
            Debug.Log("BattleControlScript.HandleMissionExitLogic. Method called. Number of patrols: " + gameDataScript.numberOfPatrols);

            // The first two patrols are scripted prologue missions and are keyed purely on the
            // patrol count. They take priority over every scene-name check below.
            if(gameDataScript.numberOfPatrols == 1)
            {
                prologueMission = true;
                gameDataScript.hasMetDoc = true;

                // The starting pistol goes into the equipment list of the first member of
                // playerTeamList only. It is a fresh item from CopyAndReturnItem(3, 3), so it is
                // not shared with the database entry.
                CharacterContainer charContainer = playerTeamList[0].charContainer;

                charContainer.charEquipmentList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(3, 3)); //give the player the starting pistol
                Debug.Log("BattleControlScript.HandleMissionExitLogic(). This is the first mission. Healing character and skipping debriefing.");
                //perform actions for the prologue mission and then skip debriefing and head back to Asset 47 lab.
                playCutscene = true;

                // The music fade starts before the scene load so that the fade is already under
                // way when the scene switches.
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(2, 0);
                // Advances in-game time by 60 before the cutscene, matching the time skip applied
                // on the other cutscene paths.
                uiManagerScript.PassTime(60, 0);
                // The prologue restores the first character fully: hit points go back to maximum
                // and the max hit point penalty is cleared.
                playerTeamList[0].charContainer.hitPointsCurrent = playerTeamList[0].charContainer.hitPointsMax;//fully heal team after prologue mission
                playerTeamList[0].charContainer.maxHitPointsPenalty = 0;
                // Walks the injury list from the last index down to 0. If ReduceInjuryLevel
                // removes the entry at j, the lower indices still visited stay valid.
                for (int j = playerTeamList[0].charContainer.charInjuries.Count-1; j >-1; j--)
                {
                    gameDataScript.injuryDataScript.ReduceInjuryLevel(playerTeamList[0].charContainer, j);
                }

                // SceneManager.LoadScene switches scenes at the end of the frame, so the diary
                // unlock and RestorePlayerTeamHealth below still run in this frame.
                SceneManager.LoadScene("CutScene");
                gameDataScript.diaryNewsDatabase.UnlockDiaryEntry(0);
            }
            else if (gameDataScript.numberOfPatrols == 2)
            {
                // The second prologue patrol sets hasMetCuda instead of hasMetDoc. It does not
                // hand out gear or heal, and it uses cutscene details (2, 1) and diary entry 1.
                Debug.Log("BattleControlScript.HandleMissionExitLogic(). This is the first second mission skipping debriefing.");
                prologueMission = true;
                gameDataScript.hasMetCuda = true;
                playCutscene = true;
                uiManagerScript.PassTime(60, 0);
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(2, 1);
                SceneManager.LoadScene("Cutscene");
                gameDataScript.diaryNewsDatabase.UnlockDiaryEntry(1);
            }
            //second test mission - meet Elena on SlumMed1 / map cell 0 0
            else if (uiManagerScript.sceneName == "SlumMed1" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met Elena Furey. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 0);

                SceneManager.LoadScene("CutScene");

            }
            //second test mission - meet Emilia on SlumMed2 / map cell 9 3
            else if (uiManagerScript.sceneName == "SlumMed2" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met EmiliaDeSoto. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 1);

                SceneManager.LoadScene("CutScene");

            }
            //second test mission - meet Ray On Chinatown2 / map cell  3 5
            else if (uiManagerScript.sceneName == "ChinaTown2" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met Ray Case. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 2);

                SceneManager.LoadScene("CutScene");

            }
            //second test mission - meet Acadi On Oldindustrial1 / map cell 4 8
            else if (uiManagerScript.sceneName == "OldIndustrial1" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met Acadi. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 3);

                SceneManager.LoadScene("CutScene");

            }
            //second test mission - meet Edgar On SlumGarage / map cell 0 3
            else if (uiManagerScript.sceneName == "SlumGarage" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met Edgar. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 4);

                SceneManager.LoadScene("CutScene");

            }
            //second test mission - meet Seanson On Outskirts2 / map cell 7 7
            else if (uiManagerScript.sceneName == "Outskirts2" && currentLevelMissionData.sceneConfiguration == -1)
            {
                Debug.Log("UIManagerScript.HandleMissionExitLogic(). Character has met Edgar. Play cutscene.");

                //work out date and time details for the cutscene and give to game data script
                uiManagerScript.PassTime(60, 0);

                playCutscene = true;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                gameDataScript.SetCutsceneDetails(1, 5);

                SceneManager.LoadScene("CutScene");
            }
            //all bars / projection rooms have a main script up, - non-combat mission.
            else if(currentLevelMissionData.missionType == 6)
            {
                playCutscene = false;
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, 0);//start fade of music asap.
                SceneManager.LoadScene("HomeScene");
            }

            else if (prologueMission == false)
            {
                Debug.Log("UIManagerScript.HandleMissionLogic. Method called. Is not first mission. Is interrogation possible: " + uiManagerScript.victoryDefeatConditionManager.interrogationPossible);//debugtest string

                // The normal exit path. HandleDebriefing also triggers HandleCombatAftermath,
                // which removes the downed criminals from the city tile.
                HandleDebriefing();
            }
        }

        // Sits outside the branch chain, so team health is restored after every exit path,
        // including after a scene load has been requested.
        uiManagerScript.RestorePlayerTeamHealth();
    }

    /// <summary>
    /// Walks backwards so that RemoveAt(i) does not shift the entries still to be checked. For
    /// example, with temporary allies at indices 1 and 2, index 2 is removed first and index 1 is
    /// still correct.
    /// </summary>
    public void RemoveTemporaryCharacters()
    {
        for(int i = gameDataScript.currentLevelAllyList.Count-1; i > -1; i--)
        {
            if (gameDataScript.currentLevelAllyList[i].isTemporaryCharacter)
            {
                gameDataScript.currentLevelAllyList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Called when a criminal is knocked out or killed. It notifies that criminal's gang, selected
    /// by gangNo used as an index into gangList, and queues the criminalID for removal from the
    /// city tile later in HandleCombatAftermath. The killed flag then routes to the kill counter or
    /// to the disabled counter, each with its own reputation change.
    /// </summary>
    public void ReportCriminalKODeath(CharacterContainer thisCriminalContainerIn, bool killed)
    {
        gameDataScript.gangDataScript.gangList[thisCriminalContainerIn.gangNo].ReportGangMemberKilled(thisCombatArenaGridPos);
        criminalIDsToRemoveFromTile.Add(thisCriminalContainerIn.criminalID);

        if (killed)
        {
            ReportEnemyKilled();
        }
        else
        {
            ReportEnemyDisabled();
        }
    }

    /// <summary>
    /// Applies the results of a finished combat to the city map. It removes the queued criminals
    /// from the mission's city tile, clears end-of-combat status effects from the team, adjusts
    /// crime rates for tactical combat and drops temporary allies. It returns the crime rate
    /// change, which is (0, 0) for every mission type other than 0.
    /// </summary>
    public Vector2 HandleCombatAftermath(MissionData currentMissionData)
    {
        //Have to check which tile the ko'd enemies were on so that it only looks at criminals on that tile
        CityMapTileScript tileMainScript = gameDataScript.cityMapDataScript.tileDataArray[(int)currentMissionData.cityTileGridPos.x, (int)currentMissionData.cityTileGridPos.y];

        Debug.Log("BattleControlScript.HandleCombatAftermath. Number of enemies prior to downed enemy removal: " + tileMainScript.tileGangMemberDataList.Count);
        // Every ID reported through ReportCriminalKODeath is removed here, whether that criminal
        // was killed or only disabled.
        for (int i = 0; i < criminalIDsToRemoveFromTile.Count; i++)
        {
            tileMainScript.RemoveGangMemberWithIDFromTile(criminalIDsToRemoveFromTile[i]);
        }

        //remove any remaining end of combat status effects (e.g. Entangled and Evading Melee)
        for(int i = 0; i < playerTeamList.Count; i++)
        {
            CharacterContainer thisCharContainer = playerTeamList[i].charContainer;
            thisCharContainer.HandleEndOfCombatStatusEffectRemoval();
        }

        Debug.Log("BattleControlScript.HandleCombatAftermath. Number of enemies after downed enemy removal: " + tileMainScript.tileGangMemberDataList.Count);

        int thisMissionType = currentMissionData.missionType;

        Vector2 crimeRateChange = new Vector2(0, 0); //used to hold the crime rate for tacticalcombat (that can be directly deducted)

        if (thisMissionType == 0) //tactical combat
        {
            //tactical combat that a player chose to engage and win
            //reduce the crime rate of this tile and the district crime rate

            crimeRateChange = tileMainScript.DecreaseCrimeRateFromCriminalsRemovedFromTile(criminalIDsToRemoveFromTile.Count);

            // The danger level is recalculated after the removal so that the district rate below
            // sees the tile's new state.
            tileMainScript.CalculateAndReturnTileDangerLevel();
            //update the district crime rate, based on tiles and racket count and the new danger level of the tiles (in case removal of enemies/racket 'cures' a tile)
            tileMainScript.GetDistrictCrimeRate(); //has to call, as the data cleanup phase adjusts the tile and district crime rate itself if the player misses an encounter with a criminal
        }
        else if(thisMissionType == 1) //raid on a business mission
        {
            //business mission encountered e.g. nightclub
            Debug.LogWarning("BattlControlScript.HandleCombatAftermath. Racket code not added yet.");
        }

        // Runs last, so that temporary allies are removed from currentLevelAllyList after the
        // crime rate has been handled, for every mission type.
        RemoveTemporaryCharacters();

        return crimeRateChange;
    }

    public void RemoveCriminalFromTile(CityMapTileScript cmtsIn, Vector2 charLevelAndSpecialisationIn)
    {
    }

    /// <summary>
    /// Parks the pooled reachable-tile markers at defaultPathDisplayObjectPosition instead of
    /// disabling them. The first loop includes index lastPlacedReachableWithUseMode, while the
    /// second stops before lastPlacedReachableNoUseMode.
    /// </summary>
    public void ReturnReachableTileDisplayObjectsToOrigin()
    {
        Vector3 chosenPosition = defaultPathDisplayObjectPosition;

        for (int i = 0; i <= lastPlacedReachableWithUseMode; i++)
        {
            reachableTilePlusUseModePool[i].transform.position = chosenPosition;
        }

        for (int i = 0; i < lastPlacedReachableNoUseMode; i++)
        {
            reachableTileNoUseModePool[i].transform.position = chosenPosition;
        }
    }

    /// <summary>
    /// Converts a grid path into world points for the path renderer. The renderer is reset first so
    /// that no segments from the previous path remain.
    /// </summary>
    public void DisplayPath(MovementPath displayPathIn)
    {
        //go through queue to set path to draw
        drawPathScript.ResetPathRenderer();

         List<Vector3> tilePathList = new List<Vector3>();
        // Reads tileGridPositionList from its last entry to its first, so the rendered points are
        // in the reverse of the stored order.
        for(int i = displayPathIn.tileGridPositionList.Count-1; i > -1; i--)
        {
            Vector2 currentVector2Point = displayPathIn.tileGridPositionList[i];

            Vector3 currPoint = mapDataScript.tileDataArray[(int)currentVector2Point.x, (int)currentVector2Point.y].tilePhysicalPosition;
            // Every point is flattened to a fixed height of 0.2, whatever the tile's own height,
            // so the line draws at one level across the map.
            currPoint.y = 0.2f;

            tilePathList.Add(currPoint);

        }

        drawPathScript.SetPathVector3Points(tilePathList);
    }

    /// <summary>
    /// Hides the attack-of-opportunity text as well as clearing the path line. The pooled
    /// reachable-tile markers are left where they are.
    /// </summary>
    public void DisableAllPathDisplayObjects()
    {
        uiManagerScript.HideAOOText();

        drawPathScript.ResetPathRenderer();
    }

    //called by Quick info panel to show tile cover level
    public List<int> GetTileCoverLevelForDisplay(Vector2 tilePositionIn)
    {
        int posX = Mathf.RoundToInt(tilePositionIn.x);
        int posY = Mathf.RoundToInt(tilePositionIn.y);

        if(posX > -1 && posX < mapDataScript.mapWidth && posY > -1 && posY < mapDataScript.mapHeight)
        {
            TileScript currentTileMainScript = mapDataScript.tileDataArray[posX, posY];

            List<int> coverLevelList = new List<int>();

            if (currentTileMainScript.isWalkable)
            {
                coverLevelList.Add(currentTileMainScript.northCoverLevel);
                coverLevelList.Add(currentTileMainScript.eastCoverLevel);
                coverLevelList.Add(currentTileMainScript.southCoverLevel);
                coverLevelList.Add(currentTileMainScript.westCoverLevel);
            }
            else
            {
                coverLevelList.Add(0);
                coverLevelList.Add(0);
                coverLevelList.Add(0);
                coverLevelList.Add(0);
            }

            return coverLevelList;
        }
        else
        {
            List<int> coverLevelList = new List<int>();
            coverLevelList.Add(0);
            coverLevelList.Add(0);
            coverLevelList.Add(0);
            coverLevelList.Add(0);

            return coverLevelList;
        }
    }

    /// <summary>
    /// Returns true only when all of these hold: no dialogue is running, the rounded position lies
    /// inside the map, the tile is walkable or is a fixed loot container, and it is the player's
    /// turn.
    /// </summary>
    public bool DetermineIfTileSelectionObjectShouldDisplay(Vector2 tilePositionIn)
    {
        if (!isInDialogue ) //if the player isn't yet able to play make any actions
        {
            int posX = Mathf.RoundToInt(tilePositionIn.x);
            int posY = Mathf.RoundToInt(tilePositionIn.y);

            if (posX > -1 && posX < mapDataScript.mapWidth && posY > -1 && posY < mapDataScript.mapHeight)
            {
                if (!mapDataScript.tileDataArray[posX, posY].isWalkable && !mapDataScript.tileDataArray[posX, posY].isFixedLootContainer)
                {
                    return false;
                }
                else
                {
                    if (!isPlayerTurn)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Out-of-range positions are logged as a warning and hide the selector rather than
                // throwing an exception.
                Debug.LogWarning("BattleControlScript.DetermineIfTileSelectionObjectShouldDisplay. Tile out of range: " + posX + "/" + posY);
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Outside the player's turn the stored action cost is left unchanged, and only a log line is
    /// written. When the cost is accepted, the AP display is refreshed with both the action cost
    /// and the current move cost.
    /// </summary>
    public void UpdatePlayerCharacterCurrentActionCost(int actionAPCostIn)
    {
        if (isPlayerTurn)
        {
            playerCharacterCurrentActionAPCost = actionAPCostIn;
            uiManagerScript.apDisplayScript.HandleAPDisplay(playerCharacterCurrentActionAPCost, playerCharacterCurrentMoveAPCost, currentCharacterScript.charContainer);
        }
        else
        {
            Debug.Log("BattleControlScript.UpdatePlayerCharacterCurrentActionCost. Is NOT player turn. Blocking update of action point cost");
        }
    }

    /// <summary>
    /// Same gating as the action cost, but outside the player's turn the request is ignored without
    /// a log line.
    /// </summary>
    public void UpdatePlayerCharacterCurrentMoveCost(int moveAPCostIn)
    {
        if (isPlayerTurn)
        {
            playerCharacterCurrentMoveAPCost = moveAPCostIn;
            uiManagerScript.apDisplayScript.HandleAPDisplay(playerCharacterCurrentActionAPCost, playerCharacterCurrentMoveAPCost, currentCharacterScript.charContainer);
        }
    }

    /// <summary>
    /// Builds the debriefing summary from this level's counters and shows it. HandleCombatAftermath
    /// runs first, so the tile's criminals and crime rate are already updated, and its returned x
    /// component becomes the reported crime rate drop.
    /// </summary>
    public void HandleDebriefing()
    {
        MissionData thisMissionData = currentLevelMissionData;

        Debug.Log("BattleControlScript.HandleDebriefing. Method called. Mission type: " + thisMissionData.missionType);

        Vector2 crimeRateDrop = HandleCombatAftermath(thisMissionData);

        // This local value is passed to DebriefingData as 0. It hides the reputationChange field
        // that ReportReputationChange adds to.
        float reputationChange = 0.0f;

        int noDisabledPlayerCharacters = 0;
        int noIncapacitatedPlayerCharacters = 0;

        // A character who fled counts as incapacitated even if also not combat capable. Only
        // characters who stayed and are no longer combat capable count as disabled.
        for(int i = 0; i < playerTeamList.Count; i++)
        {
            if(playerTeamList[i].playerCharacterHasFled)
            {
                noIncapacitatedPlayerCharacters++;
            }
            else if (playerTeamList[i].isCombatCapable == false)
            {
                noDisabledPlayerCharacters++;
            }            
        }

        DebriefingBonusObjective currentDBO = null;

        if(thisMissionData.missionType == 8) //escort mission
        {
            // Escort looting is paid on every escort mission. For example, with the first ally at
            // level 5 the payment is 150 + 20 × 5 = 250.
            int lootingCash = 150 + (20 * gameDataScript.allAlliesContainerList[0].characterLevel);
            gameDataScript.IncreaseCash(lootingCash);

            currentDBO = new DebriefingBonusObjective(uiManagerScript.victoryDefeatConditionManager.escortCharacterEscaped, lootingCash);
        }
        else if(thisMissionData.missionType == 7) //escape mission
        {
            int lootingCash = 0;
            if(uiManagerScript.victoryDefeatConditionManager.playerCanLootEscapingEnemyGoods)
            {
                // Cash is added only when looting is allowed and escapeMissionLootingLevel is 0.
                // For example, at level 4 with 3 enemies stopped the payment is 100 + 40 + 300 =
                // 440. Any other looting level leaves the amount at 0, and IncreaseCash is still
                // called with 0.
                if(escapeMissionLootingLevel == 0)
                {
                    lootingCash += 100 + (gameDataScript.allAlliesContainerList[0].characterLevel * 10) + (escapingEnemiesStopped * 100);
                }

                gameDataScript.IncreaseCash(lootingCash);
            }

            currentDBO = new DebriefingBonusObjective(totalEscapingEnemies, escapingEnemiesStopped, uiManagerScript.victoryDefeatConditionManager.maxCriminalsEscapedForStrategicVictory, uiManagerScript.victoryDefeatConditionManager.strategicOutcomeString, lootingCash);
        }
        else
        {
            // Any other mission type gets a default bonus objective object.
            currentDBO = new DebriefingBonusObjective(); //will return an object with stop escaping targets as false.
        }

        // The mission duration in minutes is the base time for the mission type plus 10 per turn
        // plus any extra minutes. For example, with a base of 60, turn 7 and no extra minutes, the
        // duration is 60 + 70 = 130. missionType is used directly as an index into
        // Enums.missionTypeDurationInMinutes.
        DebriefingData currentDebriefData = new DebriefingData(thisMissionData.missionType, uiManagerScript.victoryDefeatConditionManager.mainOutcomeString, (Enums.missionTypeDurationInMinutes[thisMissionData.missionType] + (turnNumber * 10)+additionalMissionTimeMinutes), gameDataScript.cityMapDataScript.tileDataArray[(int)thisMissionData.cityTileGridPos.x, (int)thisMissionData.cityTileGridPos.y], reputationChangeThisLevel,
            noEnemiesDisabled, noEnemiesKilled, fledEnemiesCount, crimeRateDrop.x, reputationChange, noDisabledPlayerCharacters, noIncapacitatedPlayerCharacters, (int)damageDealt, (int)damageTaken, gangLieutenantEliminated, gangLieutenantAssassinated, gangLeaderEliminated, eliminatedGangLeaderName, eliminatedGangLeaderPortrait, currentDBO, racketDestroyed);

        uiManagerScript.debriefingManager.DisplayTacticalMissionDebriefing(currentDebriefData);

        // The racket is removed from the city map only after the debriefing has been displayed,
        // and only for mission type 1 when racketDestroyed is set.
        if (thisMissionData.missionType == 1 && racketDestroyed)
        {
            gameDataScript.cityMapDataScript.HandleRacketRemoval(currentLevelMissionData.cityTileGridPos);
        }
    }

    /// <summary>
    /// Each kill updates three things together: the kill count, this level's running reputation
    /// total shown in the debriefing, and the global reputation in gameDataScript.
    /// </summary>
    public void ReportEnemyKilled()
    {
        noEnemiesKilled++;
        reputationChangeThisLevel += repChangeForEnemyKilled;
        gameDataScript.AdjustReputation(repChangeForEnemyKilled);
    }

    /// <summary>
    /// Mirrors ReportEnemyKilled, using the disabled counter and repChangeForEnemyDisabled.
    /// </summary>
    public void ReportEnemyDisabled()
    {
        noEnemiesDisabled++;
        reputationChangeThisLevel += repChangeForEnemyDisabled;
        gameDataScript.AdjustReputation(repChangeForEnemyDisabled);

    }

    /// <summary>
    /// Only adds to the reputationChange field and does not change the global reputation.
    /// </summary>
    public void ReportReputationChange(float reputationChangeAmountIn)
    {
        reputationChange += reputationChangeAmountIn;
    }

    public void ReportCrimeRateDrop(float crimeRateDropIn)
    {
        // Subtracting here turns a reported drop into a negative change in the running
        // crimeRateDrop total.
        crimeRateDrop -= crimeRateDropIn; //crime rate is a negative stat, thus to stop the player gaining crime, the new crime rate has to be subtracted
    }

    /// <summary>
    /// The move cost is set first and then the action cost. Each call refreshes the AP display, and
    /// both do nothing during the enemy turn.
    /// </summary>
    public void ResetCharacterActionAndMoveCost()
    {
        UpdatePlayerCharacterCurrentMoveCost(0);
        UpdatePlayerCharacterCurrentActionCost(0);
    }

    /// <summary>
    /// Left click works as a cancel and cycle input during the player's turn. The three checks are
    /// independent ifs, so one click can cancel an active perk, step to the next use mode and clear
    /// a pending path.
    /// </summary>
    public void ReportLeftClick()
    {
        if(userGameInputAccepted && isPlayerTurn)
        {
            if(usingActivePerk)
            {
                usingActivePerk = false;
                cthDisplayObjectScript.SetParticleSelectorReadyForInput();
                uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(false);
            }
            
            if(allowUseModeChange)
            {
                currentCharacterScript.SwitchToNextUseMode();
                // After switching use mode, the shown action cost is recalculated for the same
                // selected item in its new mode.
                UpdatePlayerCharacterCurrentActionCost(currentCharacterScript.ReturnAPNeededForPassedItemUseMode(currentCharacterScript.selectedItem, currentCharacterScript.selectedEquippedItemUseMode));
                // With the character info panel open, the mouse-over action is re-evaluated
                // directly. Otherwise the click is replayed as a non-right-click input at the
                // tracked selection position, so that the path is redrawn.
                if(charInfoPanelScript.showingCharacterInfo)
                {
                    DetermineMouseOverAction(false, true, false);
                }
                else
                {
                    ReportPlayerInput(mouseTrackerScript.selectionGridPosition, false, true, false, false);
                }
            }
            
            // A pending path is discarded entirely: the selected tile, the AOO text, the line, the
            // local path and the pathfinding state are cleared, and both AP costs are set to 0.
            if(currentCharacterScript.characterMovementScript.hasPath)
            {
                Debug.Log("BattleControlScript.ReportLeftClick. This character has a path.");
                selectedTile = null;
                uiManagerScript.HideAOOText();
                DisableAllPathDisplayObjects();
                ResetLocalPathAndRenderer();
                pathFindingScript.PerformCleanup();
                UpdatePlayerCharacterCurrentActionCost(0);
                UpdatePlayerCharacterCurrentMoveCost(0);
            }
        }
    }

    /// <summary>
    /// Routes a pointer event to the right handler. Body-part targeting blocks all input,
    /// repositioning takes priority, and otherwise valid tiles, shotgun right clicks and
    /// interactable objects each have their own branch.
    /// </summary>
    public void ReportPlayerInput(Vector2 mouseGridPositionIn, bool isRightClickIn, bool isAnimationTrigger, bool drawPathIn, bool shotgunFireModeUpdateCoverAndCharInfoIn, bool isAnimationTriggerOnly = false)
    {
        // While a body part is being targeted, every pointer event is ignored here.
        if (!uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart)
        {
            if (uiManagerScript.tacticalRepositionManager.isRepositioning)
            {
                // Repositioning input is handled before the turn and input checks, so it is
                // processed even when userGameInputAccepted or isPlayerTurn is false.
                uiManagerScript.tacticalRepositionManager.HandleRepositionInputAndChecks(mouseGridPositionIn);
            }
            else if ((userGameInputAccepted && isPlayerTurn) || uiManagerScript.tacticalRepositionManager.isRepositioning)
            {


                // The rounded coordinates are stored in fields rather than locals, so they stay
                // set after this call returns.
                mouseGridPosX = Mathf.RoundToInt(mouseGridPositionIn.x);
                mouseGridPosY = Mathf.RoundToInt(mouseGridPositionIn.y);

                // The fallback branches below run only when IsTileValid rejects the tile.
                if (IsTileValid(mouseGridPosX, mouseGridPosY))
                {
                    if (!isRightClickIn)
                    {
                        DetermineMouseOverAction(isAnimationTrigger, drawPathIn, shotgunFireModeUpdateCoverAndCharInfoIn);
                    }
                    else
                    {
                        if (GameOptionsScript.playerLogEnabled)
                        {
                            Debug.Log("BattleControlScript.ReportPlayerInput. Tile is valid, is right click");
                        }

                        // Right clicks are also ignored while a menu is open, on top of the checks
                        // already made above.
                        if (userGameInputAccepted && !uiManagerScript.isInMenu)
                        {
                            DetermineRightClickAction(mouseGridPositionIn);

                        }

                    }
                }
                else if (currentCharacterScript.selectedItem.rangedWeaponClass == 3 && currentCharacterScript.isInShotgunFireMode) //handle rightclick when in shotgun mode
                {

                    if (isRightClickIn && !uiManagerScript.isInMenu)
                    {
                        DetermineRightClickAction(mouseGridPositionIn);
                    }
                }
                else if (CheckIfTileWithinMapBounds(mouseGridPositionIn) && mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].interactableEnvObjectScript != null)
                {
                    InteractableEnvironmentObject thisObjectScript = mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].interactableEnvObjectScript;

                    // An object already set to detonate at turn end cannot be interacted with
                    // again. Both clicks and mouse-over only produce a notification.
                    if (!thisObjectScript.willDetonateAtTurnEnd)
                    {
                        if (isRightClickIn)
                        {
                            DetermineEnvironmentObjectRightClickAction(mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].interactableEnvObjectScript);
                        }
                        else
                        {
                            DetermineEnvironmentObjectMouseOverAction(mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].interactableEnvObjectScript,
                                isAnimationTrigger, drawPathIn, shotgunFireModeUpdateCoverAndCharInfoIn);
                        }
                    }
                    else
                    {
                        uiManagerScript.notificationManager.InstantiateCombatNotification("Object has already been triggered and will detonate at end of turn.");
                    }

                }
            }
        }
    }

    /// <summary>
    /// Clears the current tile selection without touching the path renderer or the AP costs.
    /// </summary>
    public void SetSelectedTileNull()
    {
        selectedTile = null;
    }
}
