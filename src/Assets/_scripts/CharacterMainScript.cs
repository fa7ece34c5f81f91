using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public partial class CharacterMainScript : MonoBehaviour {


	// ----------FUNCTIONS----------



	// 4 THROW ATTACK FUNCTIONS
	IEnumerator StartThrowAttack (Vector2 targetTileIn, Item thisThrownWeaponIn, bool hitsTargetTileIn, CharacterMainScript defusingCharacterScript)
	{
		Debug.Log("CharMainScript.StartThrowAttack. Method called");

		characterMovementScript.StartStationaryRotationToTilePosition(targetTileIn);

		//Character was defused, grenade returned
		bool hasBeenDefused = false;
		// This flag is cleared inside the branch, so only the throw that follows the catch is
		// treated as defused. In this method defusingCharacterScript is dereferenced only here.
		if (opponentHasCaughtGrenadeJustThrownByThisCharacter)
		{
			hasBeenDefused = true;
			//Cache weapon on the defusing character's script.
			defusingCharacterScript.lastEquippedItemPos = defusingCharacterScript.selectedEquippedItemPos;
			defusingCharacterScript.lastEquippedUseModePos = defusingCharacterScript.selectedEquippedItemUseMode;
			//Switch the defuser to default weapon
			defusingCharacterScript.SwitchToDefaultWeapon();
			//Rotate back to face thrower
			defusingCharacterScript.characterMovementScript.StartStationaryRotationToPhysicalPosition(characterMovementScript.transform.position);
			//Unflag charater was defused
			opponentHasCaughtGrenadeJustThrownByThisCharacter = false;
		}

		//Wait for thrower to turn to enemy
		yield return new WaitForSeconds(0.3f);

		//Cache special DATA
		Vector3 physicalDestination = battleControlScript.GetTilePhysicalPosition(targetTileIn);

		//Start throw animation, play sound
		characterMovementScript.AnimateThrow();
        characterMovementScript.attackSFXSource.volume = GameOptionsScript.sfxVolume;
        characterMovementScript.attackSFXSource.PlayOneShot(battleControlScript.battleControlAudio.grenadePinPull);

        //Wait for animation to play out before
        yield return new WaitForSeconds(0.575f);

        //Instantiate grenade from character's weapon object, play sound
        characterMovementScript.attackSFXSource.PlayOneShot(battleControlScript.battleControlAudio.grenadeThrow);
        int weaponListPos = thisThrownWeaponIn.weaponListPosition;
        characterMovementScript.weaponListObjectScript.DeactivateWeaponGameobject(weaponListPos);
        // The spawn point is read from the held weapon object just deactivated above, so the
        // grenade appears where the weapon was.
        GameObject grenadeInstance = (GameObject)Instantiate(grenadePrefab, characterMovementScript.weaponListObjectScript.weaponList[weaponListPos].transform.position, Quaternion.identity);
        ThrownWeaponScript tws = grenadeInstance.GetComponent<ThrownWeaponScript>();
        //Sets right grenade model to active for instantiated grenade at weapon list pos
        tws.ActivateCorrectGrenadeModel(thisThrownWeaponIn.weaponListPosition);

		//Pass data to thrown weapon script (to pass damage values to blast and target object)
		tws.throwerScript = this;
		tws.minimumLethality = thisThrownWeaponIn.minimumLethality;
		tws.battleControlScript = battleControlScript;
		tws.mapDataScript = battleControlScript.mapDataScript;

		//Court Martial flag
		if (charContainer.charPerkList[(int)Enums.Perks.CourtMartial])
        {
			tws.hasCourtMartial = true;
		}
        else
        {
			tws.hasCourtMartial = false;
		}

		//Adjust damge if lethal, or reduce minimum lethality of blast if non-lethal

		tws.hitsTargetTile = hitsTargetTileIn; //Flag that makes light go red 0.12s before ending.

		//Pass weapons data to thrown weapon script (to pass damage values to blast and target object) - must pass damage with critical modifier
		if (combatModeIsLethal)
        {
			float grenadeBaseDamage = thisThrownWeaponIn.damage; 
			// The lethal branch is the only one that includes lethalCombatModeMultiplier. For
			// example, a skill effectiveness of 1.2 with a lethal multiplier of 1.5 and every
			// other factor at 1 gives 1.8 here, against 1.2 in the non-lethal branch.
			float grenadeDamageMultiplier = charContainer.GetItemEffectivenessFromSkill((int)Enums.charSkillsEnum.Explosives) * lethalCombatModeMultiplier * grudgeDamageModifier * charContainer.dangerLevelDamagePercentBonus * charContainer.difficultyDamageMultiplier * nocturnalDamageDealtModifier * gameDataScript.facilityDataScript.damageHealingMultipliers[(int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive] * charContainer.courtMartialPostLeaderKODamage;
            if (charContainer.hasAllOutOffensive)
            {
                grenadeDamageMultiplier *= Enums.allOutOffensiveDamageMultiplier;
            }
            if (charContainer.isMedicalEmergencyActive)
            {
                grenadeDamageMultiplier *= Enums.medicalEmergencyAttackDamageMultiplier;
            }

            // Because of short-circuit evaluation, the chance roll is only made for characters
            // with the Volatile perk.
            if (charContainer.charPerkList[(int)Enums.Perks.Volatile] && gameDataScript.CheckIfIntRollSucceeds(Enums.volatileChance))
            {
                grenadeDamageMultiplier *= Enums.volatileDamageMultiplier;
                InstantiateFloatingTextObject("Volatile!", (int)Enums.floatingTextType.CriticalDamage);
            }

            // Damage uses use mode 0's effect regardless of the selected mode.
            tws.SetGrenadeAttributes(grenadeBaseDamage, grenadeDamageMultiplier, thisThrownWeaponIn.useModes[0].itemEffect, true);
        }
        else //If non-lethal, adjust damage and blast minLethality
        {
			float grenadeBaseDamage = thisThrownWeaponIn.damage;
			// This is the same chain as the lethal branch without lethalCombatModeMultiplier. The
			// final argument to SetGrenadeAttributes marks the blast as non-lethal.
			float grenadeDamageMultiplier = charContainer.GetItemEffectivenessFromSkill((int)Enums.charSkillsEnum.Explosives) * grudgeDamageModifier * charContainer.dangerLevelDamagePercentBonus * charContainer.difficultyDamageMultiplier * nocturnalDamageDealtModifier * gameDataScript.facilityDataScript.damageHealingMultipliers[(int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive] * charContainer.courtMartialPostLeaderKODamage;
            if (charContainer.hasAllOutOffensive)
            {
                grenadeDamageMultiplier *= Enums.allOutOffensiveDamageMultiplier;
            }
            if (charContainer.isMedicalEmergencyActive)
            {
                grenadeDamageMultiplier *= Enums.medicalEmergencyAttackDamageMultiplier;
            }

            if (charContainer.charPerkList[(int)Enums.Perks.Volatile] && gameDataScript.CheckIfIntRollSucceeds(Enums.volatileChance))
            {
                grenadeDamageMultiplier *= Enums.volatileDamageMultiplier;
                InstantiateFloatingTextObject("Volatile!", (int)Enums.floatingTextType.CriticalDamage);
            }
            tws.SetGrenadeAttributes(grenadeBaseDamage, grenadeDamageMultiplier, thisThrownWeaponIn.useModes[0].itemEffect, false);
		}

		//Pass grid and physical target tile destination.
		tws.SetGridTarget(targetTileIn);
		tws.SetPhysicalDestination(physicalDestination);

		//Coroutine is longer, onuce arrived at location, check for secondary explosions, destroying and spawning
		StartCoroutine(tws.SimulateGrenadeThrow(hasBeenDefused, defusingCharacterScript, this));

        // This runs after all item data has been read into tws. It can remove the thrown item from
        // the list and switch this character to the default weapon.
        HandleStackableItemUse(selectedEquippedItemPos);
       
    }

    public void ConcludeThrowAttack(bool hitsTargetTileIn)
    {
		Debug.Log("CharMainScript.ConcludeThrowAttack. Method called");

        //Increase explosives XP based on success
        if (charContainer.isPlayerCharacter)
        {
            // A miss earns half the per-use gain. Player characters and other player-controlled
            // characters use different base gains, and AI characters gain nothing here.
            if (hitsTargetTileIn)
            {
                gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Explosives, (Enums.skillGainPerUse * Enums.explosivesSkillGainMultipler));
            }
            else
            {
                gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Explosives, ((Enums.skillGainPerUse/2) * Enums.explosivesSkillGainMultipler));
            }
        }
        else if (charContainer.isPlayerControlled)
        {
            if (hitsTargetTileIn)
            {
                gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Explosives, (Enums.contractorSkillGainPerUse * Enums.explosivesSkillGainMultipler));
            }
            else
            {
                gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Explosives, ((Enums.contractorSkillGainPerUse / 2) * Enums.explosivesSkillGainMultipler));
            }
        }

        if (!charContainer.isPlayerControlled)
        {
            StartCoroutine(characterAIScript.ReturnControlToAI(0.6f, false));
            //Used to be 0.3f but was failing when AI used precise targetting and attack completed too fast
        }
        else //Player
        {
            //Auto-end turn if option selected.
            if (battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool && charContainer.actionPointsCurrent == 0 && charContainer.currentMoveAP == 0 && !currentTile.isPlayerFleeTile)
            {
                StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
            }
            else //If not auto-end turn, enable player input.
            {
                battleControlScript.EnablePlayerInput();
                UpdateReachableTiles();
            }
        }
        //Enable attackers end turn button after a delay
        StartCoroutine(SetCanEndTurn(0.25f, true));
    }


	//5 ADJUST HIT POINTS FUNCTIONS

    public void HandleExplosiveDamage(float damageIn, Vector2 centreOfExplosionTileIn, CharacterMainScript attackerScriptIn, int minimumLethalityIn)
    {
        Debug.Log("CharacterMainScript.HandleExplosiveDamage. Method called. Base damage is: " + damageIn);
        bool isCritical = false;
        float damageRecievedAfterResistance = 0;

        // The weakness, tagged and traumatised multipliers stack on damageIn before armour. For
        // example, 1.5 and 1.2 turn 40 damage into 72.
        if (CheckIfCharacterHasFoundWeakness(this))
        {
            damageIn *= Enums.weaknessDiscoveredDamageBonus;
            Debug.Log("CharacterMainScript.HandleExplosiveDamage. " + charContainer.characterName + " has a found weakness. New damage is: " + damageIn);
        }

        if (charContainer.isTagged)
        {
            damageIn *= Enums.taggedDamageModifier;
        }
        if (charContainer.isTraumatised)
        {
            damageIn *= Enums.traumatisedDamageMultiplier;
        }

		// The armour-adjusted value is only used in the log lines of this method. ReduceHP below
		// receives damageIn together with the explosive damage type.
		damageRecievedAfterResistance = charContainer.equippedArmor.ReturnDamageAfterResistance(damageIn, (int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive, charContainer);
        Debug.Log("CharacterMainScript.HandleExplosiveDamage. Damage post armour resistance is: " + damageRecievedAfterResistance);
        
        //reduce HP by damage amount
        if (attackerScriptIn.combatModeIsLethal)
        {
            ReduceHP(damageIn, 100, (int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive, null, isCritical, attackerScriptIn, true, (int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive, false, false, false, false, false, false, false);
        }
        else
        {
            ReduceHP(damageIn, minimumLethalityIn, (int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive, null, isCritical, attackerScriptIn, false, (int)Enums.armourDamageAndFacilityBonusTypeEnum.Explosive, false, false, false, false, false, false, false);
        }
           
        //Check if character has died
        if (charContainer.hitPointsCurrent <= 0)
        {
            Debug.Log("CharacterMainScript.HandleExplosiveDamage. " + charContainer.characterName + " has been KO by explosive. HP: " + charContainer.hitPointsCurrent + " damage: " + damageRecievedAfterResistance);
            bool hasSufficientClearance = true; //On same tile as detonation, treat as free to animate moving death animation

            if (centreOfExplosionTileIn == currentTilePosition)
            {
                int xPos = (int)currentTilePosition.x;
                int yPos = (int)currentTilePosition.y;
                // The clearance row always runs along +y from this tile. For a character at (3,4)
                // the range checked is (3,4) to (3,9).
                yPos += 5;
                Vector2 furthestBlastZoneTilePos = new Vector2(xPos, yPos);

                List<Vector2> explosionBlastTiles = battleControlScript.ReturnVector2TileGridRange(currentTilePosition, furthestBlastZoneTilePos); //Passes 2 tile positions and returns single row between.

                hasSufficientClearance = battleControlScript.mapDataScript.DetermineIfSufficientClearanceForExplosiveBlast(explosionBlastTiles); //Checks if there is an obstruction for pluse 1 tiles from target.
            }
            else //If blast centre is not tile (ie. grenade lands one tile away) then check 6 tiles in direction of travel
            {
                // The absolute differences make the path step only toward +x and +y, in strides of
                // the distance to the blast centre. For a character at (4,4) with the blast at
                // (3,4), the tiles are (5,4) through (10,4).
                int xDif = Mathf.Abs((int)centreOfExplosionTileIn.x - (int)currentTilePosition.x);
                int yDif = Mathf.Abs((int)centreOfExplosionTileIn.y - (int)currentTilePosition.y);

                List<Vector2> tilesInPath = new List<Vector2>();

                for (int i = 0; i < 6; i++)
                {
                    tilesInPath.Add(new Vector2((int)currentTilePosition.x + ((i + 1) * xDif), (int)currentTilePosition.y + ((i + 1) * yDif)));
                }

                hasSufficientClearance = battleControlScript.mapDataScript.DetermineIfSufficientClearanceForExplosiveBlast(tilesInPath);
            }

            if (hasSufficientClearance)
            {
                Debug.Log("CharacterMainScript.HandleExplosiveDamage. This character has clearance for a moving explosion animation");
                characterMovementScript.AnimateExplosiveMovingDeath();
            }
            else
            {
                Debug.Log("CharacterMainScript.HandleExplosiveDamage. This character has no clearance for a moving explosion animation");
                characterMovementScript.AnimateExplosiveNonMovingDeath();
            }

            //End turn if current turn (if died in blast from someone else it won't end your current turn)
            if (battleControlScript.currentCharacterScript.characterID == characterID) 
            {
                StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.8f));
            }
        }
        else
        {
            Debug.Log("CharacterMainScript.HandleExplosiveDamage. " + charContainer.characterName + " has survived the blast. HP: " + charContainer.hitPointsCurrent + " damage: " + damageRecievedAfterResistance);
            characterMovementScript.SetRangedImpactTriggerTrue();
        }

    }


    //7 EFFECTS ON WEAPONS FUNCTIONS
    public IEnumerator StartHealBuff(CharacterMainScript referenceCharacterIn, int thisEquipmentPositionIn)
    {
        Debug.Log("CharMainScript.StartHealBuff. Method called.");

        battleControlScript.drawPathScript.ResetPathRenderer();
        // Ending the turn is blocked at once for the duration of the heal and re-enabled in
        // ConcludeHealBuff.
        StartCoroutine(SetCanEndTurn(0, false));

        // The relationship bonus and the 0.3s turn-to-face wait only apply when healing someone
        // else. The bonus also requires this healer to be a player character.
        if (referenceCharacterIn != this)
        {
            if (charContainer.isPlayerCharacter)
            {
				referenceCharacterIn.HandleRelationshipBonusFromHealing();
			}

			Debug.Log("CharacterMainScript.StartHealBuff. Heal order not for self.");
            characterMovementScript.StartStationaryRotationToPhysicalPosition(referenceCharacterIn.characterMovementScript.transform.position);
            yield return new WaitForSeconds(0.3f);
        }

        characterMovementScript.AnimateHealBuff();
        Debug.Log("CharMainScript.SetupHeal. Equipment: " + charContainer.charSelectedItemsList[thisEquipmentPositionIn].name + " number of use modes: " + charContainer.charSelectedItemsList[thisEquipmentPositionIn].useModes.Count + " effect type: " + charContainer.charSelectedItemsList[thisEquipmentPositionIn].useModes[0].itemEffect.effectType);

        if (charContainer.isPlayerControlled)
        {
            battleControlScript.DisablePlayerInput();
        }


        // The wait lets the heal animation play before AP, healing and item use are applied.
        yield return new WaitForSeconds(1.6f);
        StartCoroutine(ConcludeHealBuff(referenceCharacterIn, thisEquipmentPositionIn));
    }

    IEnumerator ConcludeHealBuff(CharacterMainScript characterToHealIn, int selectedItemPosIn)
    {

		// The item reference is taken before HandleStackableItemUse, which may remove it from the
		// list at the end of this method.
		Item thisHealingItem = charContainer.charSelectedItemsList[selectedItemPosIn];
        // The AP cost is always taken from use mode 0, whichever mode is selected.
        ReduceAP(ReturnAPNeededForPassedItemUseMode(thisHealingItem, 0)); //Remove ap needed for use mode 0
        Debug.Log("CharacterMainScript.ConcludeHealBuff. Item name: " + thisHealingItem.name + " AP cost: " + thisHealingItem.useModes[0].apCost + " effect type: " + thisHealingItem.useModes[0].itemEffect.effectType); 
        if (charContainer.isPlayerControlled)
        {
			battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);
		}
        // Only items whose use mode 0 effect is Healing restore HP. AP, stack use and skill gain
        // still apply to any other effect type.
        if (thisHealingItem.useModes[0].itemEffect.effectType == (int)Enums.itemEffectEnums.Healing)
        {
            float itemHealAmount = thisHealingItem.useModes[0].itemEffect.effectAmount;
            float effectivnessFromSkill = charContainer.GetItemEffectivenessFromSkill((int)Enums.charSkillsEnum.Medicine);
            // As an example, 20 effect amount with skill, facility and utility factors of 1 gives
            // 20. Read The Label makes that 22, and Medical Emergency then makes it 27.5.
            float healingAmount = itemHealAmount * effectivnessFromSkill * gameDataScript.facilityDataScript.damageHealingMultipliers[(int)Enums.armourDamageAndFacilityBonusTypeEnum.Healing] * charContainer.utilityItemHealingBonus;
            Debug.Log("CharacterMainScript.ConcludeHealBuff. Applying healing effect. item heal amount: " + itemHealAmount + " effectiveness from skill: " + effectivnessFromSkill +  " healing amount: " + healingAmount);

            //Check for 1st aid perks
            if (charContainer.charPerkList[(int)Enums.Perks.Paramedic])
            {
                Debug.Log("CharacterMainScript.ConcluadeHealBuff. Paramedic effect applied");
                healingAmount *= Enums.paramedicHealBonusModifier;
                StartCoroutine(DelayedInstantiateFloatingTextObject(0, "Paramedic!", (int)Enums.floatingTextType.Healing));
                // The short waits stagger the floating texts so Paramedic and Read The Label do
                // not overlap.
                yield return new WaitForSeconds(0.2f);
            }

            if (charContainer.charPerkList[(int)Enums.Perks.ReadTheLabel])
            {
                Debug.Log("CharacterMainScript.ConcludeHealBuff. This character has Read The Label. Pre bonus: " + healingAmount);
                healingAmount *= 1.1f;
                StartCoroutine(DelayedInstantiateFloatingTextObject(0, "Read The Label!", (int)Enums.floatingTextType.Healing));
                yield return new WaitForSeconds(0.2f);
                Debug.Log("CharacterMainScript.ConcludeHealBuff. This character has Read The Label. Post bonus: " + healingAmount);
            }

            if (charContainer.isMedicalEmergencyActive)
            {
                healingAmount *= 1.25f;
            }
            
            characterToHealIn.IncreaseCurrentHP(healingAmount);

            if (charContainer.isPlayerControlled)
            {
                // The cast truncates, so 27.5 healing is added to the stat as 27.
                int healthIncrease = (int)healingAmount;
                if (SteamAchievements.instance != null)
                {
                    SteamAchievements.instance.AddToStat("STAT_HEALING", healthIncrease);
                }
            }
        }

        //Handle such as consumable item removal from inventory, 
        HandleStackableItemUse(selectedItemPosIn);
        StartCoroutine(SetCanEndTurn(0.1f, true));

		//Increase First Aid skill
		if (charContainer.isPlayerCharacter)
		{
			gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Medicine, (Enums.skillGainPerUse * 1.25f));
		}
        else if (charContainer.isPlayerControlled)
        {
			gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Medicine, (Enums.contractorSkillGainPerUse * 1.25f));
		}

        if (!charContainer.isPlayerControlled)
        {
            StartCoroutine(characterAIScript.ReturnControlToAI(0.6f, false));
        }
        else //Player turn coroutines
        {
            //Reset flags
            isChangingWeapons = false;
            isReloading = false;

            //Auto-end turn if option selected.
            if (battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool && charContainer.actionPointsCurrent == 0 && charContainer.currentMoveAP == 0 && !currentTile.isPlayerFleeTile)
            {
                StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
            }
            else //If not auto-end turn, enable player input.
            {
                battleControlScript.EnablePlayerInput();
                UpdateReachableTiles();
            }            
        }
    }

    public void HandleStackableItemUse(int positionInSelectedItemListIn)
    {
        //Reduce inventory count by one.
        Item usedItem = charContainer.charSelectedItemsList[positionInSelectedItemListIn];
        usedItem.numberOfItems -= 1;
        Debug.Log("CharMainScript.HandleStackableItemUse. Method called. Item name: " + usedItem.name + "  Number of items left in stack: " + usedItem.numberOfItems);

        //If inventory count is 0, remove item. If not, reload (change active child) to the correct model, in case required child has changed.
        if (usedItem.numberOfItems < 1) //If zero (or negative, if logic fails elsewhere) remove from selected items, in not, means leave the item selected
        {
            //Remove item
            charContainer.charSelectedItemsList.RemoveAt(positionInSelectedItemListIn);
			// RemoveAt shifts every later item down one slot, so the stored
			// selectedEquippedItemPos could point at a different item or past the end. Position 0
			// is always valid while the list is not empty.
			SwitchToDefaultWeapon(); //Removed selected weapon. Must switch to default (Unarmed) to ensure add list positions remain valid.

            Debug.Log("CharMainScript.HandleStackableItemUse. 0 items left in stack. Removed item at pos: " + selectedEquippedItemPos);

            // AI item type lists are rebuilt because the removed item may have been their only
            // item of that type.
            if (!charContainer.isPlayerControlled)
            {
                characterAIScript.UpdateEquippedItemTypeList();
                characterAIScript.SetItemTypeBools();
            }

			battleControlScript.mouseTrackerScript.cthDisplayObjectScript.HideGrenadeSplashArea();
        }
        else
        {
            if (usedItem.itemType == (int)Enums.itemTypeEnum.Explosive)
            {
                //Reload same gun game object with newly used ammo child now active.
                characterMovementScript.weaponListObjectScript.ActivateWeaponGameobject(usedItem.weaponListPosition, -1, -1); //Set ignore of start/end sounds.   
            }

            if (charContainer.isPlayerControlled)
            {
                battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();
            }            
        }
    }

    public void ApplyItemDeteriorationFromUse(Item usedItemIn, int useModePosIn)
    {
        // Item ID 0 never loses condition. Among other items, only Player faction characters wear
        // their gear, and Tinkerer passes the halving flag.
        if (usedItemIn.itemID != 0) //Don't lose condition on unarmed/fists
        {
            bool halfCondLossOnAddedAODialogue = false;
            if (charContainer.charPerkList[(int)Enums.Perks.Tinkerer])
            {
                halfCondLossOnAddedAODialogue = true;
            }
            //NPC in human faction shouldn't lose condition on attack
            if (charContainer.faction == (int)Enums.factionEnum.Player)
            {
                usedItemIn.ApplyDeteriorationFromUse(useModePosIn, halfCondLossOnAddedAODialogue);
            }
        }
    }

    public void CheckIfSelectedItemRemoved()
    {
        Debug.Log("CharMainScript.CheckIfSelectedItemRemoved. Method called"); 
        
        if(selectedItem == null)
        {
            Debug.Log("CharMainScript.CheckIfSelectedItemRemoved. Selected item is null");
        }
         
       
        bool itemIsPresent = false;
        for (int i = 0; i < charContainer.charSelectedItemsList.Count; i++)
        {
            // The match is by reference. If the same item appears twice, the last index wins. When
            // selectedItem is null, nothing matches unless the list holds a null entry, so the
            // default weapon is selected.
            if (charContainer.charSelectedItemsList[i] == selectedItem)
            {
                itemIsPresent = true;
                selectedEquippedItemPos = i; //Should update position if required, not necessary, but safer
            }
        }

        if (!itemIsPresent)
        {
            Debug.Log("CharMainScript.CheckIfSelectedItemRemoved. Selected item has been removed from list, switching to default weapon");
            SwitchToDefaultWeapon();
        }
    }
	
	public void SwitchToDefaultWeapon()
	{
        Debug.Log("CharacterMainScript.SwitchToDefaultWeapon. Method called.");
		//pos - change character animation and graphics.
		selectedEquippedItemPos = 0;
		selectedEquippedItemUseMode = 0;
        if (charContainer.isPlayerControlled)
        {
            // CheckForUseModeRecord adds a record for item 0 if none exists.
            // CacheSelectedUsableItem reads that record again for player-controlled characters.
            selectedEquippedItemUseMode = CheckForUseModeRecord(0); //pass unarmed (ID 0) to look for records
        }
        // This must run before CacheSelectedUsableItem, which overwrites selectedItem. Afterwards
        // the previous item's animation type can no longer be read.
        lastEquippedItemAnimationType = selectedItem.animationType; //This variable is for Ball of Light only, call must preceed CachSelected
        CacheSelectedUsableItem();

        characterMovementScript.SetEquipmentAnimationTypeParameter(selectedItem.animationType);

        characterMovementScript.SetIsAimingAnimationParameter(false, 0);

        if (charContainer.isPlayerControlled)
        {
            // Only player-controlled characters reset the shotgun mode, since the cone of fire is
            // only used for them here.
            coneOfFireScript.DisableShotgunFiringMode(); //must reset shotgun bool flag, if this player character was shooting a shotgun earlier.
        }

        battleControlScript.UpdatePlayerCharacterCurrentMoveCost(0);
        battleControlScript.drawPathScript.ResetPathRenderer();
    }

    public void SwitchToWeaponAtPos(int newSelectedWeaponPosIn)
    {
		if (!isChangingWeapons)
        {
            isChangingWeapons = true;
            lastEquippedItemAnimationType = charContainer.charSelectedItemsList[selectedEquippedItemPos].animationType; //Reference last item animation
            // Recording the old model position before CacheSelectedUsableItem is what lets that
            // method see a change and start AnimateEquipmentChange. If this were set afterwards,
            // the comparison there would compare the new position with itself.
            lastEquippedItemModelPosition = charContainer.charSelectedItemsList[selectedEquippedItemPos].weaponListPosition; //Only used by AI
            selectedEquippedItemPos = newSelectedWeaponPosIn; //Select the itemListPosition
            CacheSelectedUsableItem();
            CheckIfCrowded(null, new Vector2 (-1, -1), true, true); //Set change weapon crowded check - ignores AP cost
            if (charContainer.isPlayerControlled)
            {
                UpdateReachableTiles();
            }

            //Set flag false earlier if timeAPRemoved is so small that the change animation won't play.
            //This also covers the IEnumerator finishing in FreezeCharacterAtReducedAP, in which case false is not required.
            if (lastEquippedItemAnimationType == selectedItem.animationType)
            {
                isChangingWeapons = false;
            }

            battleControlScript.UpdatePlayerCharacterCurrentMoveCost(0);
            battleControlScript.drawPathScript.ResetPathRenderer();
        }
        else
        {
			battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Wait until current action completes.");
		}
    }
	
	public void SwitchToUseModeAtPassedPosition(int positionIn)
	{
		//If player character and needs target before switching use mode, need to escape method if passed without targetting a bodypart. If not targetting body part the method with either pass through  the first condition or the second, depending on input status. If simply cancelling bodypart targetting and player input would be enabled, so the change proceeds, if player input not enabled, the second condition prevents changing selectedEquippedItemUseMode.
		if (!charContainer.isPlayerControlled || battleControlScript.userGameInputAccepted || (charContainer.isPlayerControlled && battleControlScript.uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart)) //If AI or if game input not allowed due to animation, blocks changing of mode.
        {
			selectedEquippedItemUseMode = positionIn;

			selectedEquippedItemAPCost = ReturnAPNeededForPassedItemUseMode(selectedItem, selectedEquippedItemUseMode);

			selectedEquippedItemUseModeType = selectedItem.useModes[selectedEquippedItemUseMode].useModeType;

			

			battleControlScript.uiManagerScript.selectedItemScript.DisplayThisSelectedItem(this, selectedItem, true);

            UpdateUseModeRecord(selectedItem.itemID, positionIn);

            UpdateReachableTiles();

            battleControlScript.UpdatePlayerCharacterCurrentMoveCost(0);
            battleControlScript.drawPathScript.ResetPathRenderer();
		}
	}
	
	public void SwitchToNextUseMode()
	{
		//If player character and needs target before switching use mode, need to escape method if passed without targetting a bodypart. If not targetting body part the method with either pass through  the first condition or the second, depending on input status. If simply cancelling bodypart targetting and player input would be enabled, so the change proceeds, if player input not enabled, the second condition prevents changing selectedEquippedItemUseMode.
		if ((charContainer.isPlayerControlled && battleControlScript.userGameInputAccepted)
            || (charContainer.isPlayerControlled && battleControlScript.uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart)) //If player and has control or is before body part selection.
        {
			if (selectedItem.useModes.Count > 1) //more than one mode to change to
			{
                bool passedPerkCheck = false;
                // The loop only ends on a mode whose requisitePerk is -1 or is held by the
                // character. Since it wraps back to the starting mode within useModes.Count steps,
                // it is bounded only while the starting mode is itself usable.
                while (!passedPerkCheck)
                {
                    if (selectedEquippedItemUseMode < selectedItem.useModes.Count - 1)
                    {
                        // This wraps to 0 after the last mode. With three modes, 2 moves to 0.
                        selectedEquippedItemUseMode += 1;
                    }
                    else
                    {
                        selectedEquippedItemUseMode = 0;
                    }

                    // A requisitePerk of -1 means the mode needs no perk.
                    if (selectedItem.useModes[selectedEquippedItemUseMode].requisitePerk != -1)
                    {
                        int perkRequired = selectedItem.useModes[selectedEquippedItemUseMode].requisitePerk;
                        Debug.Log("CharMainScript.SwitchToNextUseMode. Use mode: " + selectedEquippedItemUseMode + "/" + selectedItem.useModes[selectedEquippedItemUseMode].useModeName + " requires perk: " + perkRequired);
                        if (charContainer.charPerkList[perkRequired])
                        {
                            passedPerkCheck = true;
                        }
                    }
                    else
                    {
                        passedPerkCheck = true;
                    }
                }

				selectedEquippedItemAPCost = ReturnAPNeededForPassedItemUseMode(selectedItem, selectedEquippedItemUseMode);
				selectedEquippedItemUseModeType = selectedItem.useModes[selectedEquippedItemUseMode].useModeType;

				battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(selectedEquippedItemAPCost, 0, charContainer);

				UpdateUseModeRecord(selectedItem.itemID, selectedEquippedItemUseMode);

				battleControlScript.uiManagerScript.selectedItemScript.DisplayThisSelectedItem(this, selectedItem, true);

                UpdateReachableTiles();

                battleControlScript.UpdatePlayerCharacterCurrentMoveCost(0);
                battleControlScript.drawPathScript.ResetPathRenderer();
            }
			else //Only one mode, do nothing.
			{
				Debug.Log("CharMainScript.SwitchToNextUseMode. This weapon only has a single use mode.");
			}
		}
	}
	
	public float GetCurrentUseModeCTHModifier()
	{
		float cthModifier = selectedItem.useModes[selectedEquippedItemUseMode].chanceToHitModifier;
		return cthModifier;
	}
	public float GetCurrentUseModeDamageModifier()
	{
		float damageModifier = selectedItem.useModes[selectedEquippedItemUseMode].damageModifier;
		return damageModifier;
	}
	
	public float GetCurrentUseModeCriticalModifier()
	{
		float criticalModifier = selectedItem.useModes[selectedEquippedItemUseMode].criticalAdjustment;
		return criticalModifier;
	}
	
	public int GetUseModeType()
	{
		// This getter also writes the cached use mode type field.
		selectedEquippedItemUseModeType = selectedItem.useModes[selectedEquippedItemUseMode].useModeType;
		return selectedEquippedItemUseModeType;
	}

    /// END EQUIPMENT/ITEM FUNCTIONS
	// 8 CACHE AND OTHER UTILITIES
	
    public void CacheSelectedUsableItem()
    {
        if (GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("CharMainScript.CacheSelectedUsableItem. Method called. Selected item at pos " + selectedEquippedItemPos + " use mode is: " + selectedEquippedItemUseMode);
        }

        selectedItem = charContainer.charSelectedItemsList[selectedEquippedItemPos];

        //use mode must be cached after the above statement, as the above change the weapon, which this sets the use mode for.
        if (charContainer.isPlayerControlled)
        {
            selectedEquippedItemUseMode = CheckForUseModeRecord(selectedItem.itemID); //Call after above to be able to get itemID from both action types.
        }

        if (selectedEquippedItemUseMode > selectedItem.useModes.Count - 1)
        {
            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharMainScript.CacheSelectedUsableItem. Use mode is " + selectedEquippedItemUseMode + " is greater than use mode count: " + (selectedItem.useModes.Count - 1) + ". Switching to UM0");
            }
            selectedEquippedItemUseMode = 0;
        }

        selectedEquippedItemUseModeType = GetUseModeType();
        selectedEquippedItemType = selectedItem.itemType;
        selectedEquippedItemEquipmentSubType = selectedItem.equipmentSubType;
        selectedEquippedItemAnimationType = selectedItem.animationType;
        selectedEquippedItemAPCost = ReturnAPNeededForPassedItemUseMode(selectedItem, selectedEquippedItemUseMode);
        selectedEquippedItemModelPosition = selectedItem.weaponListPosition;
        selectedEquippedItemBulletSpawnPoint = selectedItem.bulletSpawnPointPosition;

		//If this is an actual change switching items and changeing models
        if (selectedEquippedItemModelPosition != lastEquippedItemModelPosition)
        {
            StartCoroutine(characterMovementScript.AnimateEquipmentChange(lastEquippedItemAnimationType, selectedEquippedItemAnimationType, selectedEquippedItemModelPosition));
            lastEquippedItemModelPosition = selectedEquippedItemModelPosition;
        }
        
        battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();
    }

    public void AISwitchToItemAtPos(int itemPositionIn, int currentAnimationTypeIn, int requiredAnimationTypeIn)
    {
        selectedItem = charContainer.charSelectedItemsList[itemPositionIn];
        selectedEquippedItemType = selectedItem.itemType;
        selectedEquippedItemAnimationType = selectedItem.animationType;
        selectedEquippedItemModelPosition = selectedItem.weaponListPosition;

        // The current use mode index is kept and not clamped, so it must be valid for the new
        // item. lastEquippedItemModelPosition is not updated here.
        selectedEquippedItemAPCost = selectedItem.useModes[selectedEquippedItemUseMode].apCost;
        selectedEquippedItemModelPosition = selectedItem.weaponListPosition;
        selectedEquippedItemBulletSpawnPoint = selectedItem.bulletSpawnPointPosition;
        selectedEquippedItemPos = itemPositionIn; //Record new position
        Debug.Log("CharacterMainScript.AISwitchToItemAtPos. Method called. Item pos is: " + itemPositionIn + " item name: " + selectedItem.name);

        //Start animation
        StartCoroutine(characterMovementScript.AnimateEquipmentChange(currentAnimationTypeIn, requiredAnimationTypeIn, selectedEquippedItemModelPosition));
    }


    public void CreateDefaultUseModesForSelectedItems()
    {
        // This replaces all existing records. Only Equipment items get an entry, and each starts
        // at mode 0.
        useModeRecords = new List<UseModeRecord>();

        foreach (Item item in charContainer.charSelectedItemsList)
        {
            if (item.inventoryItemType == (int)Enums.inventoryItemTypeEnum.Equipment)
            {
                UseModeRecord thisRecord = new UseModeRecord(item.itemID, 0);
                useModeRecords.Add(thisRecord);
            }
        }
    }

    /// <summary>
    /// This returns the first matching record. When none exists, it adds one at mode 0, so a lookup
    /// also creates a record.
    /// </summary>
    public int CheckForUseModeRecord(int itemIdIn)
    {
        for (int i = 0; i < useModeRecords.Count; i++)
        {
            if (useModeRecords[i].itemID == itemIdIn)
            {
                Debug.Log("CharacterMainScript.CheckForUseModeRecord. Character: " + charContainer.characterName + " found use mode (" + useModeRecords[i].selectedUseMode + ") for item ID: " + itemIdIn);
                return useModeRecords[i].selectedUseMode;
            }
        }

        //If unfound, add new entry
        UseModeRecord newEntry = new UseModeRecord(itemIdIn, 0);
        useModeRecords.Add(newEntry);
        return 0;
    }

    public void UpdateUseModeRecord(int itemIdIn, int useModeIn)
    {
        
        bool itemRecordFound = false;
        // Every record with this item ID is updated, and a new one is added only when none exists.
        for (int i = 0; i < useModeRecords.Count; i++)
        {
            if (useModeRecords[i].itemID == itemIdIn)
            {
                useModeRecords[i].selectedUseMode = useModeIn;
                itemRecordFound = true;
            }
        }

        if (!itemRecordFound)
        {
            UseModeRecord newEntry = new UseModeRecord(itemIdIn, useModeIn);
            useModeRecords.Add(newEntry);

        }
    }


    public void ToggleCombatMode()
    {
		//Change to lethal 
		if (combatModeIsLethal)
		{
			combatModeIsLethal = false;
		}
		else
		{
			combatModeIsLethal = true;
		}

        //Next Lethality set occurs after enemy turn always, so next player turn after enemy turn will be valid.
        turnsUntilCanToggleCombatMode = 2;
	}

	public void UpdateMouseInput(float delayIn)
    {
		StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(delayIn));
	}
}
