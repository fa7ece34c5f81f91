/*
 * Spawns battle characters and keeps the team lists, the enemy reinforcements and the turn-end
 * requests in step. SpawnCharacter builds one character from its CharacterContainer: model, helper
 * objects, perk and gang bonuses, stat recalculation and tile occupancy. It then appends the
 * character to characterScriptList. SetupFactionCharacterScriptLists splits that list into player
 * and criminal lists and records the gang, which SetGangBonuses uses to look up damage, spawn
 * limits and buff chances. At turn end, HandleEndOfTurnEnemySpawning picks an enemy count and a
 * spawn routine. Each routine takes the next unused criminal container by numberOfEnemiesSpawned
 * and adds the new character to criminalTeamList.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using ParticlePlayground;

public partial class BattleControlScript : MonoBehaviour {

    /// <summary>
    /// Builds one character at a grid cell from its container, and a rotation in degrees about the
    /// vertical axis. characterTypeIn 1 marks a character whose death fails the mission and who
    /// gets contractor-specific rules; the enemy spawn routines here pass -1. The tile is marked
    /// occupied only near the end, after the character is registered in characterScriptList, so
    /// callers can read that list's last element as the new character.
    /// </summary>
    public void SpawnCharacter(int characterXGridPosIn, int characterYGridPosIn, CharacterContainer containerIn, int characterTypeIn, float yRotation, bool isAttemptingToEscapeIn = false, bool isAdditionalSpawn = false)
    {
        /*  1. Instantiate character model, get characterMainScript
         *  2. Setup GameObjects
         *  3. Setup initial stat affecting gang specific perk/disadvantage effects
         *  4. Setup Character
         *  5. Update UI */

        Vector3 characterPos = new Vector3(ConvertXGridPositionTo3DX(characterXGridPosIn), 0, ConvertYGridPositionTo3DZ(characterYGridPosIn));
        // Only the yaw is set, so the model always stands upright whatever rotation the caller
        // passes.
        Vector3 characterRot = new Vector3(0, yRotation, 0);

        //aware of player set so that if player moves into char's vis cone after turn end they can react (this is default for levels not in test mode
        if (!isInTestMode && containerIn.faction == 1)
        {
            containerIn.isAwareOfPlayer = true;
        }

        // Type 1 characters are flagged here and handled again after registration by
        // HandleContractorEncounterSpecialRequirements.
        if (characterTypeIn == 1)
        {
            containerIn.missionFailsIfKilled = true;
        }

        //1. Instantiate char
        GameObject newCharacter = Instantiate(Resources.Load<GameObject>("CharacterModels/" + containerIn.prefabName), characterPos, Quaternion.Euler(characterRot)) as GameObject;
        // The container and the script are linked both ways, so later code can reach either one
        // from the other.
        CharacterMainScript newCharacterScript = newCharacter.GetComponent<CharacterMainScript>();
        containerIn.characterMainScript = newCharacterScript;
        newCharacterScript.charContainer = containerIn;

        // Armour protection is refreshed first, before any perk or stat logic runs on this
        // container.
        newCharacterScript.charContainer.equippedArmor.UpdateArmourCurrentProtection();

        // Set when the character has a fear-type presence; once the character is placed, it
        // triggers the command radius setup.
        bool hasSixSixSix = false;
        // Temporary characters take their aggression from the container. In mission type 8, the
        // temporary character becomes the escort that SpawnEscortObjectiveEnemy measures distances
        // from.
        if (containerIn.isTemporaryCharacter)
        {
            newCharacterScript.aggressionModifier = containerIn.aggressionModiferToPass;
            if (currentLevelMissionData.missionType == 8)
            {
                escortCharacterMainScript = newCharacterScript;
            }
        }

        //2. Handle objects
        GameObject newActiveGameObject = null;
        Vector3 activeDisplayPos = characterPos;
        activeDisplayPos.y = 0.05f;
        // Faction 0 takes the allied path, with the allied highlight and player-side perks. Every
        // other faction takes the enemy path.
        if (containerIn.faction == 0)
        {
            newActiveGameObject = Instantiate(activeAlliedCharacterParticleDisplay, activeDisplayPos, Quaternion.identity) as GameObject;
            if (containerIn.contractorID == 3)
            {
                // Adds to a team-wide pool rather than to this character, so each spawn of this
                // contractor raises the pool by 2.
                playerTeamStandFastRemaining += 2;

            }
            // The gang is read from the first entry of the level's criminal container list, so
            // that list must have at least one entry. Each gang is checked against a different
            // perk index, and either match gives the same grudge modifier.
            if (gameDataScript.currentLevelCriminalContainerList[0].gangNo == 2 && newCharacterScript.charContainer.charPerkList[3])
            {
                Debug.Log("BattleControlScript.SpawnCharacter. " + newCharacterScript.charContainer.characterName + " has a grudge against this gang");
                newCharacterScript.grudgeDamageModifier = Enums.grudgeDamageModifier;
            }
            else if (gameDataScript.currentLevelCriminalContainerList[0].gangNo == 1 && newCharacterScript.charContainer.charPerkList[52])
            {
                Debug.Log("BattleControlScript.SpawnCharacter. " + newCharacterScript.charContainer.characterName + " has a grudge against this gang");
                newCharacterScript.grudgeDamageModifier = Enums.grudgeDamageModifier;
            }

            if (containerIn.charPerkList[15])
            {
                newCharacterScript.thisCharacterCriticalDamageMultiplier = Enums.betterCriticalsDamageMultiplier;
            }

            // Whether it is night is read once, at spawn, from the current part of the day cycle.
            if (containerIn.charPerkList[34] && timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
            {
                newCharacterScript.nocturnalDamageDealtModifier = Enums.nocturnalDamageDealtMulitplier;
            }

            //kull fear and setup fear
            if (containerIn.charPerkList[41])
            {
                // The two presence perks are exclusive here: the first one found wins, and both
                // set the command radius flag.
                hasSixSixSix = true;
                newCharacterScript.isTerrifyingPresence = true;
            }
            else if (containerIn.charPerkList[(int)Enums.PerkIndexes.FearsomePresence])
            {
                hasSixSixSix = true;
                newCharacterScript.isFearsomePresence = true;
            }

            if (containerIn.charPerkList[45])
            {
                // Sets the regeneration pool to half the maximum HP at spawn time.
                containerIn.hpLeftToRegenerate = containerIn.GetCurrentMaxHP() / 2;
            }

            if (containerIn.charPerkList[70])
            {
                // The bonus grows with the slot count; for example, 3 slots with a per-slot bonus
                // of 5 give 15.
                containerIn.utilityBeltCriticalChance = containerIn.maxEquippedUtilitySlots * Enums.critBonusPerUtilitySlot;
                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("BattleControlScript.SpawnCharacter. !!! " + containerIn.characterName + " has Utility belt. Slots: " + containerIn.maxEquippedUtilitySlots + " bonus per slot: " + Enums.critBonusPerUtilitySlot + " utility belt bonus: " + containerIn.utilityBeltCriticalChance);
                }
            }
            if (containerIn.charPerkList[71])
            {
                // Team-wide flag: one character with this perk sets it for the whole player team.
                playerTeamHasPreventiveMedicine = true;
            }
        }
        else
        {
            // Enemies get the enemy highlight and a flee icon. The icon is parented to the
            // character and raised 0.05 above its position, so it moves with the model.
            newActiveGameObject = Instantiate(activeEnemyCharacterParticleDisplay, activeDisplayPos, Quaternion.identity) as GameObject;
            newCharacterScript.enemyFleeIcon = Instantiate(enemyFleeIndicatorPrefab, newCharacterScript.gameObject.transform.position, Quaternion.identity) as GameObject;
            newCharacterScript.enemyFleeIcon.transform.SetParent(newCharacterScript.gameObject.transform);
            Vector3 newFleeIconPos = newCharacterScript.enemyFleeIcon.transform.position;
            newFleeIconPos.y += 0.05f;
            newCharacterScript.enemyFleeIcon.transform.position = newFleeIconPos;
            // Trait effects are applied before the presence flags are read on the next lines.
            newCharacterScript.charContainer.SetupEnemyTraitEffects();

            if(newCharacterScript.isFearsomePresence || newCharacterScript.isTerrifyingPresence)
            {
                hasSixSixSix = true;
            }

            // Only additional spawns are added here. The routines in this file pass false and add
            // the character to criminalTeamList themselves after the call, so each character is
            // added once.
            if(isAdditionalSpawn)
            {
                criminalTeamList.Add(newCharacterScript);
            }
        }
        // The active-turn highlight is parented to the model and starts hidden; it stays off until
        // it is turned on elsewhere.
        newActiveGameObject.transform.SetParent(newCharacter.transform);

        newCharacterScript.characterActiveObject = newActiveGameObject;
        newCharacterScript.activeCharacterParticleScript = newActiveGameObject.GetComponent<PlaygroundParticlesC>();
        newActiveGameObject.SetActive(false);

        //floating text
        GameObject newAdditionalTargetCTHDisplay = Instantiate(additionalTargetCTHDisplayPrefab, newCharacterScript.floatingTextOrigin.position, Quaternion.identity) as GameObject;
        newAdditionalTargetCTHDisplay.transform.SetParent(newCharacterScript.gameObject.transform);
        newCharacterScript.additionalTargetCTHDisplay = newAdditionalTargetCTHDisplay.GetComponent<AdditionalTargetCTH>();
        newCharacterScript.additionalTargetCTHDisplay.mainCamera = mainCamera.transform;

        //add on fire effects
        newCharacterScript.charOnFireParticles = Instantiate(charOnFireParticles, activeDisplayPos, Quaternion.identity) as GameObject;
        newCharacterScript.charOnFireParticles.transform.SetParent(newCharacter.transform);
        newCharacterScript.charOnFireParticlesScript = newCharacterScript.charOnFireParticles.GetComponent<PlaygroundParticlesC>();
        newCharacterScript.charContainer.isOnFire = false;
        newCharacterScript.charContainer.turnsUntilFireExtinguished = 0;
        newCharacterScript.fireDamagePerTurn = 0;

        newCharacterScript.criticalChanceCharge = 0;

        // Only faction 1 characters can spawn escaping. They are set to flee and escape, get
        // encumbered state 1, and show the flee icon that was created above.
        if (containerIn.faction == 1 && isAttemptingToEscapeIn)
        {
            newCharacterScript.characterAIScript.isFleeing = true;
            newCharacterScript.characterAIScript.isEscaping = true;
            newCharacterScript.charContainer.SetEncumberedState(1);
            newCharacterScript.enemyFleeIcon.SetActive(true);
        }

        newCharacterScript.floatingTextPrefab = standardFloatingTextPrefab;
        newCharacterScript.floatingTextPrefabOil = oilPaintFloatingTextPrefab;

        // The hand weapon object is attached to the weapon bone at the bone's origin, with a fixed
        // local rotation. Its script is linked to the movement script and the IK script, and its
        // left-hand positions are copied into the IK script.
        GameObject newHandWeaponObject = Instantiate(charHandWeaponObject, Vector3.zero, Quaternion.identity) as GameObject;
        newHandWeaponObject.transform.SetParent(newCharacterScript.weaponAttachBone);
        newHandWeaponObject.transform.localPosition = new Vector3(0, 0, 0);
        Vector3 charWeaponRot = new Vector3(0.735f, 270.174f, 90.038f);
        newHandWeaponObject.transform.localEulerAngles = charWeaponRot;
        WeaponListObjectScript newHandWeaponScript = newHandWeaponObject.GetComponent<WeaponListObjectScript>();
        newCharacterScript.characterMovementScript.weaponListObjectScript = newHandWeaponScript;
        newHandWeaponScript.ikScript = newCharacterScript.characterMovementScript.ikScript;

        newCharacterScript.turnsUntilCanToggleCombatMode = 0;

        //IK positions
        newCharacterScript.characterMovementScript.ikScript.twoHandMeleeLeftHandPos1 = newHandWeaponScript.twoHMeleeLHandPos1;
        newCharacterScript.characterMovementScript.ikScript.twoHandRangedLeftHandPos1 = newHandWeaponScript.twoHRangedLHandPos1;
        newCharacterScript.characterMovementScript.ikScript.oneHandRangedLeftHandPos1 = newHandWeaponScript.oneHRangedLHandPos1;
        // Called after the three left-hand positions have been assigned, so the list is built from
        // the values of this weapon object.
        newCharacterScript.characterMovementScript.ikScript.AddIKPositionsToList();

        //Particle effects
        newCharacterScript.bloodPrefab = bloodPrefab;
        newCharacterScript.deathBloodPrefab = deathBloodPrefab;

        //Throwable prefab
        newCharacterScript.grenadePrefab = grenadePrefab;

        // Stays false unless a non-temporary player-controlled contractor has a default melee
        // weapon. It is passed to SetupCharacter below.
        bool charHasPreExistingMeleeInHand = false;

        // This branch depends on player control, not faction. Characters that are not
        // player-controlled fall through to the gang buff rolls, which are keyed on their own
        // gangNo.
        if (newCharacterScript.charContainer.isPlayerControlled)
        {
            cameraControlScript.AddPlayerCharacterToSeeThrough(newCharacterScript.characterModel);
            newCharacterScript.CreateDefaultUseModesForSelectedItems();
            newCharacterScript.charContainer.hasLeadershipBonus = true;
            // Copies the deployment result from game data onto every player-controlled character
            // spawned.
            if (gameDataScript.isSuccessfulCloseCombatDeployment)
            {
                newCharacterScript.charContainer.isCloseCombatDeployment = true;
            }
            else
            {
                newCharacterScript.charContainer.isCloseCombatDeployment = false;
            }

            if (newCharacterScript.charContainer.charPerkList[46])
            {
                uiManagerScript.charInfoPanelScript.isKnowThineEnemyActive = true;
            }
            // Temporary characters keep their existing lethal mode and never start with a melee
            // weapon in hand.
            if (!newCharacterScript.charContainer.isTemporaryCharacter)
            {
                newCharacterScript.combatModeIsLethal = gameDataScript.IsLethalDefault(newCharacterScript.charContainer.contractorID);
                charHasPreExistingMeleeInHand = gameDataScript.IsMeleeDefaultWeapon(newCharacterScript.charContainer.contractorID);
            }
        }
        else if (newCharacterScript.charContainer.gangNo == 1)
        {
            // Each buff adds 1 to the facility bonus of three stats. The new values take effect
            // when RecalculateCharacter runs further down.
            if (gameDataScript.CheckIfIntRollSucceeds(chanceOfGangSpecificBuff))
            {
                Debug.Log("BattleControlScript.SpawnCharacter. Chance of jacked up: " + chanceOfGangSpecificBuff + " Enemy has jacked up: pre fleetness " + newCharacterScript.charContainer.charStatsList[4].finalStatValue + "pre prowess: " + newCharacterScript.charContainer.charStatsList[1].finalStatValue);
                newCharacterScript.charContainer.hasJackedUp = true;
                newCharacterScript.charContainer.charStatsList[4].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[1].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[5].facilityStatBonus++;
                Debug.Log("BattleControlScript.SpawnCharacter. Enemy has jacked up: post fleetness " + newCharacterScript.charContainer.charStatsList[4].finalStatValue + "post prowess: " + newCharacterScript.charContainer.charStatsList[1].finalStatValue);
            }
        }
        else if (newCharacterScript.charContainer.gangNo == 0)
        {
            // Gang 0 rolls two independent chances, so one enemy can get both hotloaded ammo and
            // the gang buff, or neither.
            if (gameDataScript.CheckIfIntRollSucceeds(chanceOfHotloadedAmmo))
            {
                newCharacterScript.charContainer.hasHotloadedAmmo = true;

            }

            if (gameDataScript.CheckIfIntRollSucceeds(chanceOfGangSpecificBuff))
            {
                newCharacterScript.charContainer.hasTheOldCountry = true;
                newCharacterScript.charContainer.charStatsList[3].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[1].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[5].facilityStatBonus++;

            }
        }
        else
        {
            // Any gangNo other than 0 or 1 gets the hotloaded roll and the hoo rah stat buff.
            if (gameDataScript.CheckIfIntRollSucceeds(chanceOfHotloadedAmmo))
            {
                newCharacterScript.charContainer.hasHotloadedAmmo = true;

            }

            if (gameDataScript.CheckIfIntRollSucceeds(chanceOfGangSpecificBuff))
            {
                Debug.Log("BattleControlScript.SpawnCharacter. Enemy has hoo rah: pre fleetness " + newCharacterScript.charContainer.charStatsList[4].finalStatValue + "pre instinct" + newCharacterScript.charContainer.charStatsList[3].finalStatValue);
                newCharacterScript.charContainer.hasHooRah = true;
                newCharacterScript.charContainer.charStatsList[4].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[3].facilityStatBonus++;
                newCharacterScript.charContainer.charStatsList[5].facilityStatBonus++;
                Debug.Log("BattleControlScript.SpawnCharacter. Enemy has hoo rah: post fleetness " + newCharacterScript.charContainer.charStatsList[4].finalStatValue + "post instinct" + newCharacterScript.charContainer.charStatsList[3].finalStatValue);
            }
        }

        //setup relevant values
        newCharacterScript.battleControlScript = this;
        // Position, tile and back-reference are filled in before SetupCharacter runs.
        newCharacterScript.currentTilePosition = new Vector2(characterXGridPosIn, characterYGridPosIn);
        newCharacterScript.currentTile = mapDataScript.tileDataArray[characterXGridPosIn, characterYGridPosIn];
        newCharacterScript.SetupCharacter(charHasPreExistingMeleeInHand);

        // IDs come from a shared counter that is incremented after use, so characters are numbered
        // 0, 1, 2 and so on in spawn order.
        newCharacterScript.characterID = currentCharacterID;

        //setup combat dialogue
        GameObject newCombatDialogue = Instantiate(combatDialoguePrefab, newCharacterScript.floatingTextOrigin.transform.position, Quaternion.identity) as GameObject;
        newCombatDialogue.transform.SetParent(newCharacterScript.floatingTextOrigin.transform);
        newCharacterScript.combatDialogueScript = newCombatDialogue.GetComponent<CombatDialogueScript>();
        newCharacterScript.combatDialogueScript.characterPortrait.sprite = newCharacterScript.charContainer.smallPortait;

        currentCharacterID++;

        //recalculate all stats. Needed to ensure calc hit chance etc work correctly.
        gameDataScript.RecalculateCharacter(containerIn, true);

        // After this line, the new character is the last element of characterScriptList; the spawn
        // routines in this file rely on that.
        characterScriptList.Add(newCharacterScript);

        if (characterTypeIn == 1)
        {
            // Runs after the recalculation, so the contractor rules are applied to a character
            // whose stats are already complete.
            HandleContractorEncounterSpecialRequirements(newCharacterScript);
        }

        //if criminal team has lost leader apply ronin status
        if (containerIn.faction == 1 && hasCriminalTeamLostLeader)
        {
            // Criminals spawned after their team lost its leader get the ronin effect at once.
            containerIn.ApplyRoninStatusEffect();
        }

        containerIn.isAwareOfPlayer = true;
        newCharacterScript.isCombatCapable = true;
        newCharacterScript.isCurrentlyInvolvedInCombat = true;

        // The tile is marked occupied before cover is computed and before the command radius is
        // configured.
        mapDataScript.tileDataArray[characterXGridPosIn, characterYGridPosIn].isOccupied = true;
        mapDataScript.tileDataArray[characterXGridPosIn, characterYGridPosIn].occupantScript = newCharacterScript;

        newCharacterScript.GetCoverLevel(false);
        newCharacterScript.GetFullCoverMovementOpportunityTiles();

        if (hasSixSixSix)
        {
            // The radius script is given its owner before it is configured.
            newCharacterScript.commandRadiusScript.commandRadiusCharacterScript = newCharacterScript;
            newCharacterScript.commandRadiusScript.ConfigureCommandRadius();
        }

        if (mapDataScript.tileDataArray[characterXGridPosIn, characterYGridPosIn].occupantScript == null)
        {
            Debug.LogWarning("BattleControlScript.SpawnCharacter. Orrupant script for: " + characterXGridPosIn + "/" + characterYGridPosIn + " is null");
        }
    }

    /// <summary>
    /// Only contractor ID 0 has rules here. That contractor has non-lethal mode locked and combat
    /// mode forced to lethal. Other IDs only produce the log line.
    /// </summary>
    public void HandleContractorEncounterSpecialRequirements(CharacterMainScript metContractorIn)
    {
        Debug.Log("HandleContractorEncounterSpecialRequirements. Method called. Contractor ID is: " + metContractorIn.charContainer.contractorID);
        if (metContractorIn.charContainer.contractorID == 0)
        {
            Debug.Log("HandleContractorEncounterSpecialRequirements. Locking non lethal for elena");
            metContractorIn.charContainer.nonLethalModeLocked = true;
            metContractorIn.combatModeIsLethal = true;
        }


    }

    /// <summary>
    /// Rebuilds both team lists from scratch out of characterScriptList, which keeps the lists in
    /// that list's order. Characters of factions other than 0 and 1 go into neither list. The
    /// mission's gang number is taken from the first criminal, or set to -1 when there are none;
    /// SetGangBonuses reads it.
    /// </summary>
    public void SetupFactionCharacterScriptLists()
    {
        playerTeamList = new List<CharacterMainScript>();
        criminalTeamList = new List<CharacterMainScript>();

        for (int i = 0; i < characterScriptList.Count; i++)
        {
            if (characterScriptList[i].charContainer.faction == 0)
            {
                playerTeamList.Add(characterScriptList[i]);

            }
            else if (characterScriptList[i].charContainer.faction == 1)
            {
                criminalTeamList.Add(characterScriptList[i]);

            }
        }
        if (criminalTeamList.Count > 0)
        {
            currentLevelMissionData.gangNumber = criminalTeamList[0].charContainer.gangNo;
            Debug.Log("BattleControlScript.SpawnLevelCharacter. Setting current mission gang number to : " + currentLevelMissionData.gangNumber);
        }
        else
        {
            Debug.Log("BattleControlScript.SpawnLevelCharacter. Criminal team list is 0, setting gang ID to -1");
            currentLevelMissionData.gangNumber = -1;
        }

        Debug.Log("BattleControlScript.SetupFactionCharacterScriptLists: number of units under player control: " + playerTeamList.Count + " enemies in criminal team: " + criminalTeamList.Count);
    }

    //gang specific modifier stuff
    public void SetGangBonuses()
    {
        // Mission type 6 skips all gang lookups, so the damage multiplier, spawn limit and buff
        // chances keep their current values.
        if (currentLevelMissionData.missionType != 6)
        {
            // Indexes the gang list by the gang number that SetupFactionCharacterScriptLists
            // recorded, so that method must run first.
            gangGlobalDamageMultiplier = gameDataScript.gangDataScript.gangList[currentLevelMissionData.gangNumber].globalDamageMultiplier;
            maxEnemySpawnsPerTurn = gameDataScript.gangDataScript.gangList[currentLevelMissionData.gangNumber].maxEnemiesSpawnedPerTurn;
            Debug.Log("BattleControlScript.SetGlobalBonuses. Damage multiplier: " + gangGlobalDamageMultiplier + " max enemies to spawn: " + maxEnemySpawnsPerTurn + " gang number: " + currentLevelMissionData.gangNumber);

            CityMapTileScript tileScript = gameDataScript.cityMapDataScript.tileDataArray[(int)currentLevelMissionData.cityTileGridPos.x, (int)currentLevelMissionData.cityTileGridPos.y];
            //Set chance of gang specific buff
            if (currentLevelMissionData.gangNumber == 1)
            {
                chanceOfGangSpecificBuff = gameDataScript.gangDataScript.gangList[1].globalJackedUpChance;
                Debug.Log("BattleControlScript.SetGangBonuses. Chance of jacked up: " + chanceOfGangSpecificBuff);
            }
            else if (currentLevelMissionData.gangNumber == 0)
            {
                chanceOfGangSpecificBuff = gameDataScript.gangDataScript.gangList[0].globalOldCountryChance;
                chanceOfHotloadedAmmo = gameDataScript.gangDataScript.gangList[0].globalHotLoadedAmmoChance;
            }
            else
            {
                chanceOfGangSpecificBuff = gameDataScript.gangDataScript.gangList[2].globalHooAhChance;
                chanceOfHotloadedAmmo = gameDataScript.gangDataScript.gangList[2].globalHotLoadedAmmoChance;
            }
        }
    }

    /// <summary>
    /// Runs at turn end and decides whether reinforcements arrive. In mission type 7, spawning
    /// waits until turnsUntilSpawningBegins is reached. In that mission type, each wave is a
    /// fleeing wave when the count of later spawns so far is even (0, 2, 4…) and a normal wave when
    /// it is odd. Duels never spawn reinforcements.
    /// </summary>
    public void HandleEndOfTurnEnemySpawning()
    {
        bool skipGroupCheck = false;
        bool isFleeingEnemy = false;
        bool spawnCriminal = false;
        int numberOfEnemiesToSpawn = 0;

        if (currentLevelMissionData.missionType == 7)
        {
            if (turnNumber < turnsUntilSpawningBegins)
            {
                skipGroupCheck = true;
            }
            if (numberOfEnemiesSpawnedSinceInitialDeployment % 2 == 0)
            {
                isFleeingEnemy = true;
            }
            Debug.Log("BattleControlScript.HandleEndOfTurnEnemySpawning. Turn number: " + turnNumber + " turns until spawning begins: " + turnsUntilSpawningBegins + " skip spawn: " + skipGroupCheck);
        }


        if (areAdditionalEnemiesAvailableToBeSpawned && !skipGroupCheck && !isDuel)
        {
            int availableNumberForSpawning = GetNumberOfEnemiesThatCanBeSpawnedBeforeMaxInstantiatedEnemiesExceeded();
            Debug.Log("BattleControlScript.HandleEndOfTurnEnemySpawning. Number of enemies before exceeding max instantiated: " + availableNumberForSpawning);

            if (availableNumberForSpawning > 0)
            {
                // The count is capped by both the gang's per-turn limit and the room left under
                // the instance cap; for example, a limit of 3 with room for 2 gives 2.
                numberOfEnemiesToSpawn = Mathf.Min(maxEnemySpawnsPerTurn, availableNumberForSpawning);
                spawnCriminal = true;
            }
            Debug.Log("BattleControlScript.HandleEndOfTurnEnemySpawning. Number of enemies to spawn: " + numberOfEnemiesToSpawn + " number of spawn tiles: " + enemySpawnTiles.Count);

        }

        if (spawnCriminal)
        {
            Debug.LogWarning("BattleControlScript.HandleEndOfTurnEnemySpawning: SPAWNING ENEMY");

            // Mission types 7, 0, 1 and 2 use random spawn tiles, and type 8 uses the escort-aware
            // routine. Any other type spawns nobody, but the list is still re-sorted and the icons
            // rebuilt.
            if (currentLevelMissionData.missionType == 7 || currentLevelMissionData.missionType == 0 || currentLevelMissionData.missionType == 1 || currentLevelMissionData.missionType == 2)
            {
                SpawnNonEscortEnemy(numberOfEnemiesToSpawn, isFleeingEnemy);
            }
            else if (currentLevelMissionData.missionType == 8)
            {
                SpawnEscortObjectiveEnemy(numberOfEnemiesToSpawn);
            }
            // Sorted after spawning, so the new characters take their place in turn order before
            // the combat queue icons are generated from it.
            SortCharacterScriptListByInitiative();

            //Gen combat icons
            uiManagerScript.combatQueueManager.GenerateCombatantIcons();
        }
    }

    /// <summary>
    /// Spawns up to the requested count on random enemy spawn tiles. Containers are taken in order,
    /// indexed by numberOfEnemiesSpawned, so spawning stops adding once the level's criminal list
    /// runs out. The fleeing flag applies to the whole batch.
    /// </summary>
    public void SpawnNonEscortEnemy(int numberOfEnemiesToSpawnIn, bool isFleeingEnemyIn)
    {
        Debug.Log("BattleControlScript.SpawnStandardOrEscortEnemy. Method called. Number of enemies to spawn: " + numberOfEnemiesToSpawnIn);
        for (int i = 0; i < numberOfEnemiesToSpawnIn; i++)
        {
            bool searchingForTile = true;
            bool unoccupiedSpawnTileFound = false;
            int spawnCheckNumber = 0;
            Vector3 spawnGridPos = new Vector3(-1, -1, -1);
            // Tiles are drawn with repetition. The check runs before the counter, so at most 9
            // draws are tried; if all 9 hit occupied tiles, this enemy is skipped and the loop
            // moves to the next one.
            while (searchingForTile)
            {
                int randomTileIndex = UnityEngine.Random.Range(0, enemySpawnTiles.Count);
                Vector3 randomXYPos = enemySpawnTiles[randomTileIndex];
                Debug.Log("BattleControlScript.SpawnStanardOrEscortEnemy: X: " + randomXYPos.x + " / y: " + randomXYPos.y);
                if (!mapDataScript.DoesTileContainUnit((int)randomXYPos.x, (int)randomXYPos.y))
                {
                    spawnGridPos = randomXYPos;
                    unoccupiedSpawnTileFound = true;
                    searchingForTile = false;
                    Debug.Log("BattleControlScript.HandleEndOfTurnEnemySpawning. Found spawn tile: " + spawnGridPos);
                }
                spawnCheckNumber++;
                if (spawnCheckNumber > 8)
                {
                    searchingForTile = false;
                }
            }
            // The spawn tile's z value is passed as the rotation, and the int cast truncates it to
            // whole degrees.
            if (unoccupiedSpawnTileFound && numberOfEnemiesSpawned < gameDataScript.currentLevelCriminalContainerList.Count)
            {
                if (isFleeingEnemyIn)
                {
                    SpawnCharacter((int)spawnGridPos.x, (int)spawnGridPos.y, gameDataScript.currentLevelCriminalContainerList[numberOfEnemiesSpawned], -1, (int)spawnGridPos.z, isFleeingEnemyIn);
                }
                else
                {
                    SpawnCharacter((int)spawnGridPos.x, (int)spawnGridPos.y, gameDataScript.currentLevelCriminalContainerList[numberOfEnemiesSpawned], -1, (int)spawnGridPos.z);
                }
                numberOfEnemiesSpawned++;
                numberOfEnemiesSpawnedSinceInitialDeployment++;
                // Picks up the character SpawnCharacter just appended to characterScriptList.
                criminalTeamList.Add(characterScriptList[characterScriptList.Count - 1]);
            }
        }
    }

    /// <summary>
    /// Enemy spawning for escort missions. With no escort set, it falls back to random tiles.
    /// Otherwise, when the later-spawn count is even, it spawns near the escort. When that count is
    /// odd, it spawns at most one enemy on the first free player exit tile with rotation 0,
    /// whatever count was asked for.
    /// </summary>
    public void SpawnEscortObjectiveEnemy(int numberOfEnemiesToSpawnIn)
    {
        Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Method called. " + numberOfEnemiesToSpawnIn);
        if (escortCharacterMainScript == null)
        {
            Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Escort character IS null");
            SpawnNonEscortEnemy(numberOfEnemiesToSpawnIn, false);
        }
        else
        {
            if (numberOfEnemiesSpawnedSinceInitialDeployment % 2 == 0)
            {
                Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Escort character NOT null. Spawning at point closest to enemy.");

                Vector2 escortPos = escortCharacterMainScript.currentTile.tileGridPosition;
                int tileGroupIndexClosestToEscort = -1;
                int minDistance = 999;

                //look for closest spawn point to the escort
                for (int i = 0; i < enemySpawnTiles.Count; i = i + escortSpawnTilesPerGroup)
                {
                    Vector2 spawnPos = new Vector2(enemySpawnTiles[i].x, enemySpawnTiles[i].y);
                    int spawnTileDistance = GetTileDistance(escortPos, spawnPos);
                    if (spawnTileDistance < minDistance)
                    {
                        minDistance = spawnTileDistance;
                        tileGroupIndexClosestToEscort = i / escortSpawnTilesPerGroup;
                    }
                }
                Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. escort pos: " + escortPos + " number spawn groups: " + numberOfEnemiesToSpawnIn + " group closest to escort character: " + tileGroupIndexClosestToEscort);

                //Loop for the number of spawned enemies, spawning the units at the tiles closest to the escorted character
                for (int i = 0; i < numberOfEnemiesToSpawnIn; i++)
                {
                    // The group's tile range; with 3 per group, group 2 covers indices 6 up to but
                    // not including 9.
                    int indexOfTileClosestToEscort = tileGroupIndexClosestToEscort * escortSpawnTilesPerGroup;
                    int indexOfClosestGroupUpperLimit = (tileGroupIndexClosestToEscort * escortSpawnTilesPerGroup) + escortSpawnTilesPerGroup;

                    bool spawnTileOccupied = false;
                    int spawnTileIndex = -1;

                    // The first free tile in the nearest group wins. spawnTileOccupied is set true
                    // when a free tile has been found.
                    for (int j = indexOfTileClosestToEscort; j < indexOfClosestGroupUpperLimit; j++)
                    {
                        if (!mapDataScript.DoesTileContainUnit((int)enemySpawnTiles[j].x, (int)enemySpawnTiles[j].y))
                        {
                            spawnTileIndex = j;
                            spawnTileOccupied = true;
                            Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Found spawn tile in closest spawn group: " + enemySpawnTiles[spawnTileIndex]);
                            break;
                        }
                    }

                    //once tile found WILL add criminal

                    if (!spawnTileOccupied)
                    {
                        Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Unoccupied tile in closest spawn group not found: " + tileGroupIndexClosestToEscort);
                        bool loopSpawnGridPos = true;
                        int spawnCheckNumber = 0;

                        // When the nearest group is full, up to 9 random tiles from the whole list
                        // are tried, using the same cap as SpawnNonEscortEnemy.
                        while (loopSpawnGridPos)
                        {
                            int randomTileIndex = UnityEngine.Random.Range(0, enemySpawnTiles.Count);
                            Vector3 randomXYPos = enemySpawnTiles[randomTileIndex];

                            if (!mapDataScript.DoesTileContainUnit((int)randomXYPos.x, (int)randomXYPos.y))
                            {
                                spawnTileIndex = randomTileIndex;
                                spawnTileOccupied = true;
                                loopSpawnGridPos = false;
                            Debug.Log("BattleControlScript.HandleEndOfTurnEnemySpawning. Found spawn tile NOT in closest spawn group: " + enemySpawnTiles[spawnTileIndex]);
                        }
                            spawnCheckNumber++;
                            if (spawnCheckNumber > 8)
                            {
                                loopSpawnGridPos = false;
                            }
                        }
                    }

                    // The spawn only happens if a tile was found and a container is left;
                    // otherwise this iteration adds nobody.
                    if (spawnTileOccupied && numberOfEnemiesSpawned < gameDataScript.currentLevelCriminalContainerList.Count)
                    {
                        SpawnCharacter((int)enemySpawnTiles[spawnTileIndex].x, (int)enemySpawnTiles[spawnTileIndex].y, gameDataScript.currentLevelCriminalContainerList[numberOfEnemiesSpawned], -1, (int)enemySpawnTiles[spawnTileIndex].z);
                        numberOfEnemiesSpawned++;
                        numberOfEnemiesSpawnedSinceInitialDeployment++;
                        criminalTeamList.Add(characterScriptList[characterScriptList.Count - 1]);
                    }
                }
            }
            else
            {
                Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Spawning enemies in player exit zone. Number of tiles: " + playerExitTiles.Count);
                bool spawnGridPosFound = false;
                int spawnpositionIndex = -1;

                // Exit tiles are scanned in list order, so the earliest free one is used.
                for (int i = 0; i < playerExitTiles.Count; i++)
                {
                    if (!mapDataScript.DoesTileContainUnit((int)playerExitTiles[i].x, (int)playerExitTiles[i].y))
                    {
                        spawnpositionIndex = i;
                        spawnGridPosFound = true;
                        Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Found unoccupoed tile in player flee area. Spawn position: " + spawnpositionIndex + " tile grid position: " + playerExitTiles[spawnpositionIndex]);
                        break;
                    }
                }

                if (spawnGridPosFound && numberOfEnemiesSpawned < gameDataScript.currentLevelCriminalContainerList.Count)
                {
                    Debug.Log("BattleControlScript.SpawnEscortObjectiveEnemy. Spawn pos: " + spawnpositionIndex + " number of enemies spawned: " + numberOfEnemiesSpawned + " /current level enemy container list count:" + gameDataScript.currentLevelCriminalContainerList);
                    SpawnCharacter((int)playerExitTiles[spawnpositionIndex].x, (int)playerExitTiles[spawnpositionIndex].y, gameDataScript.currentLevelCriminalContainerList[numberOfEnemiesSpawned], -1, 0f);
                    numberOfEnemiesSpawned++;
                    numberOfEnemiesSpawnedSinceInitialDeployment++;
                    criminalTeamList.Add(characterScriptList[characterScriptList.Count - 1]);
                }
            }
        }
    }




    /// <summary>
    /// Two-pass alert at mission start. Unaware criminals within 10 units of the first player-team
    /// character are alerted. Each of them then alerts unaware criminals within 4 units of itself.
    /// Enemies alerted in the second pass do not spread the alert further. playerTeamList must have
    /// at least one entry.
    /// </summary>
    public void HandleMissionStartEnemyAwareOfPlayerState()
    {
        Vector3 playerLocation = playerTeamList[0].characterTransform.position;
        Debug.Log("BattleControlScript.HandleMissionStartEnemyAwareOfPlayerState. Player position is: " + playerLocation);

        // Returns indices into criminalTeamList, so the second pass can look up each alerted
        // enemy's position.
        List<int> enemyIndexAlerted = AlertEnemyWithinDistanceOfAlertPoint(10f, playerLocation);

        Debug.Log("BattleControlScript.HandleMissionStartEnemyAwareOfPlayerState. Number of enemies alerted in first pass.");

        for (int i = 0; i < enemyIndexAlerted.Count; i++)
        {
            AlertEnemyWithinDistanceOfAlertPoint(4f, criminalTeamList[enemyIndexAlerted[i]].characterTransform.position);
        }
    }

    /// <summary>
    /// Alerts each unaware criminal whose distance from the point is strictly less than the given
    /// range, and returns their criminalTeamList indices. Enemies that were already aware are not
    /// counted, so the list can be empty.
    /// </summary>
    public List<int> AlertEnemyWithinDistanceOfAlertPoint(float alertDistanceIn, Vector3 alertPositionIn)
    {
        List<int> enemiesAlerted = new List<int>();

        for (int i = 0; i < criminalTeamList.Count; i++)
        {
            CharacterMainScript charInQuestion = criminalTeamList[i];
            if (!charInQuestion.charContainer.isAwareOfPlayer)
            {
                if (Vector3.Distance(alertPositionIn, charInQuestion.characterTransform.position) < alertDistanceIn)
                {
                    charInQuestion.charContainer.isAwareOfPlayer = true;
                    Debug.Log("BattleControlScript.AlertEnemyWithinDistanceOfPlayerPresence. Player at pos " + i + " is now alert to player");
                    enemiesAlerted.Add(i);
                }
            }
        }
        return enemiesAlerted;
    }


    /// <summary>
    /// Coroutine: it only takes effect when started with StartCoroutine, and it ends the turn after
    /// the given number of seconds.
    /// </summary>
    public IEnumerator DelayedEndCharacterTurn(bool requestedByPlayerIn, float delayIn)
    {
        yield return new WaitForSeconds(delayIn);
        EndCharacterTurn(requestedByPlayerIn);
    }

    /// <summary>
    /// The overwatch check and the UI hiding always run, even when the request is refused. Requests
    /// not made by the player always end the turn. A player request ends it only when the current
    /// character is player-controlled and canEndTurn is true, and in that case shotgun firing mode
    /// is also turned off.
    /// </summary>
    public void EndCharacterTurn(bool requestedByPlayerIn)
    {
        bool doEndCharTurn = false;

        overwatchManager.CheckIfPlayersOrEnemiesAreOverwatching();
        uiManagerScript.HideAOOText();
        uiManagerScript.apDisplayScript.SetEnabledStateOfAPText(false);
        if (!requestedByPlayerIn)
        {
            doEndCharTurn = true;
        }
        else
        {
            if (currentCharacterScript.charContainer.isPlayerControlled && canEndTurn == true)
            {
                doEndCharTurn = true;
                currentCharacterScript.coneOfFireScript.DisableShotgunFiringMode();
            }
        }

        if (doEndCharTurn)
        {
            // The rest of the turn-end work runs in a coroutine, so EndCharacterTurn returns
            // before that work finishes.
            StartCoroutine(HandleEndCharacterTurnLogic(requestedByPlayerIn));
        }
    }
}
