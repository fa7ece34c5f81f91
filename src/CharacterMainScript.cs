/*
 * Ends and sets up one battle character's attacks: concluding melee attacks of each kind, costing
 * AP and critical chance, melee and ranged attacks on interactable environment objects, entering
 * overwatch, short dialogue coroutines and thrown explosives. Setup methods check weapon state,
 * deduct AP and roll outcomes, then hand off to coroutines that wait on animation timing before a
 * conclude step runs. The conclude steps award skill progress and then return control either to
 * the AI through characterAIScript or to the player, by re-enabling input and refreshing reachable
 * tiles, or they end the turn automatically when AP is spent. State such as isFiring,
 * attackIsSuccessful, the selected item and use mode, and the AP counters lives on the partial
 * class and is read across these methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterMainScript : MonoBehaviour
{
    //MARK: BEGIN STANDARD MELEE ATTACK METHODS

    public void ConcludeMeleeAttack(bool attackSucceedsIn, bool isOverwatchAttackIn = false, bool isAOOIn = false)
    {
        // Three exclusive flows follow: an attack of opportunity, an overwatch attack or an
        // ordinary attack. A call with both flags set takes the AOO branch only.
        if (isAOOIn)
        {
            Debug.Log("CharacterMainScript.ConcludeMeleeAttack. This is an attack of opportunity");
            // Restores the item position and use mode saved before the AOO, and clears the flag so
            // a later AOO doesn't switch back again.
            if (changeWeaponAfterAOO)
            {
                SwitchToWeaponAtPos(preAOOItemPos);
                changeWeaponAfterAOO = false;
                selectedEquippedItemUseMode = preAOOUseMode;
            }

            // Only a failed AOO starts the next queued attack of opportunity here, 0.4 seconds
            // later.
            if (!attackSucceedsIn)
            {
                StartCoroutine(battleControlScript.overwatchManager.StartNextAttackOfOpportunity(0.4f, -1));
            }
        }
        else if (isOverwatchAttackIn)
        {
            // Tells the overwatch manager that one fewer attack is pending before deciding how the
            // interrupted target carries on.
            battleControlScript.overwatchManager.DecrementOutstandingOverwatchAttacks();
            // A paralyzed target can't keep moving, so its movement is finished and its turn
            // ended. Otherwise its interrupted movement and animation resume after 0.5 seconds.
            if (targetScript.charContainer.isParalyzed)
            {
                targetScript.characterMovementScript.HandleEndOfMovement();
                targetScript.characterAIScript.EndCharacterTurn();
            }
            else
            {
                StartCoroutine(targetScript.characterMovementScript.ResumeMovementAndAnimationPostOverwatch(0.5f));
            }    
        }
        else
        {
            // Only the ordinary flow allows the turn to end from here.
            StartCoroutine(SetCanEndTurn(0.0f));
        }

        //MARK: Increment weapon skill
        if (charContainer.isPlayerCharacter)
        {
            // Skill index 0 gains the full per-use amount on a hit and half on a miss, so a gain
            // of 2 becomes 1 on a miss. Because this is an else-if, a character flagged both as
            // player character and as player controlled gets only the player-character rate.
            if (attackSucceedsIn) { gameDataScript.IncreaseSkillAmountToNextLevel(0, Enums.skillGainPerUse); }
            else { gameDataScript.IncreaseSkillAmountToNextLevel(0, Enums.skillGainPerUse / 2.0f); }
        }
        else if (charContainer.isPlayerControlled)
        {
            // Other player-controlled characters use the contractor rate, with the same
            // full-or-half split.
            if (attackSucceedsIn) { gameDataScript.IncreaseSkillAmountToNextLevel(0, Enums.contractorSkillGainPerUse); }
            else { gameDataScript.IncreaseSkillAmountToNextLevel(0, Enums.contractorSkillGainPerUse / 2.0f); }
        }

        // Characters that aren't player controlled may reveal a trait on a roll against
        // chanceToRevealTrait. They get control handed back to their AI, 0.4 seconds later, only
        // after an ordinary attack, not after an AOO or overwatch attack.
        if (!charContainer.isPlayerControlled) //if the attacking character is not player controlled
        {
            //martial artists can reveal traits of their opponents (Lethal Blow perk)
            if (charContainer.isMartialArtist && gameDataScript.CheckIfIntRollSucceeds(battleControlScript.chanceToRevealTrait))
            {
                charContainer.RevealTrait(2);
            }

            if (!isAOOIn && !isOverwatchAttackIn)
            {
                StartCoroutine(characterAIScript.ReturnControlToAI(0.4f));
            }

        }
        else if (battleControlScript.isPlayerTurn)
        {
            // The turn auto-ends after 0.35 seconds only when the option is on, both action and
            // move AP are zero and the character isn't on a player flee tile. Otherwise input is
            // re-enabled and reachable tiles are recomputed for the AP left.
            if ((battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool) && (charContainer.actionPointsCurrent == 0) && (charContainer.currentMoveAP == 0) && (!currentTile.isPlayerFleeTile))
            {
                StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
            }
            else
            {
                StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.0f));
                battleControlScript.EnablePlayerInput();
                UpdateReachableTiles();
            }
        }
    }
    //MARK: END STANDARD MELEE MATTACK METHODS

    //MARK: BEGIN ENVIRONMENT OBJECT MELEE ATTACK METHODS

    public bool CheckIfEnoughAPForMelee()
    {
        // Compares against the raw AP cost of the equipped item's selected use mode, without the
        // adjustments made in ReturnAPNeededForPassedItemUseMode.
        if (charContainer.actionPointsCurrent >= charContainer.charSelectedItemsList[selectedEquippedItemPos].useModes[selectedEquippedItemUseMode].apCost)
        {
            return true;
        }
        else { return false; }
    }

    /// <summary>
    /// Returns a use mode's AP cost after at most one adjustment, tested in this order. A sniper
    /// rifle from an active firing position costs one less. Perk slot 63 with list position 41,
    /// while turnsUntilSupportSmoke is zero, costs nothing. Perk slot 61 with item type 2 subtracts
    /// Enums.fastDeliveryThrowCostAPReduction. Anything else pays the base cost. A sniper rifle
    /// with base cost 4 in firing position returns 3.
    /// </summary>
    public int ReturnAPNeededForPassedItemUseMode(Item selectedItemIn, int useModePosIn)
    {
        if (isFiringPositionActive && selectedItemIn.weaponType == (int)Enums.weaponTypeEnum.SniperRifle)
        {
            return selectedItemIn.useModes[useModePosIn].apCost - 1;
        }
        else if (charContainer.charPerkList[63] && selectedItemIn.weaponListPosition == 41 && charContainer.turnsUntilSupportSmoke == 0)
        {
            // SetupThrownAttack resets turnsUntilSupportSmoke after this free branch is used, so
            // the branch applies again only once that counter is back at zero.
            return 0;
        }
        else if (charContainer.charPerkList[61] && selectedItemIn.itemType == 2) //perk that allows cheaper use of throners
        {
            return selectedItemIn.useModes[useModePosIn].apCost - Enums.fastDeliveryThrowCostAPReduction;
        }
        else
        {
            return selectedItemIn.useModes[useModePosIn].apCost;
        }
    }

    public void ReturnControlToAI()
    {
        // Starts the AI hand-back coroutine with a fixed 0.2-second delay.
        StartCoroutine(characterAIScript.ReturnControlToAI(0.2f));
    }
    //MARK: END MELEE METHODS

    public void StandDownFromMelee()
    {
        // Clears the animator flag that is set while a melee opponent is adjacent.
        characterMovementScript.SetAdjacentMeleeOpponentAnimatorParameter(false);
    }

    /// <summary>
    /// Sums a critical chance in percentage points for the selected item against targetScriptIn,
    /// scales it for faction 1 and for the target's reduction multiplier, and caps it at 100.
    /// skillUsedIn picks which skill adds finalSkillValue / 20 points; it defaults to Firearms.
    /// </summary>
    public float GetCriticalChance(CharacterMainScript targetScriptIn, int skillUsedIn = (int)Enums.charSkillsEnum.Firearms)
    {
        // Holds the perk bonus. The focused-strike and destroyer bonuses add together, but a
        // sniper or gunslinger match below overwrites the total.
        float damageClassModifierBonus = 0.0f;
        int bladedCriticalModifier = 0;

        if (charContainer.charPerkList[11] && selectedItem.damageType == 1) //focused strikes bonuses
        {
            damageClassModifierBonus = Enums.calculatedStrikePerkCriticalBonus;
        }

        if (charContainer.charPerkList[59]) //destroyer perk. Weapons that have a weapon type (unarmed, blade, or a cannon (from the destroyer weapons flaw) get a higher bonus) 
        {
            if (selectedItem.weaponType == (int)Enums.weaponTypeEnum.Unarmed || selectedItem.weaponType == (int)Enums.weaponTypeEnum.Blunt || selectedItem.weaponType == (int)Enums.weaponTypeEnum.Bladed) //unarmed, blade, cannon have bonus 
            {
                // Turns a multiplier into percentage points: a modifier of 1.25 would add 25.
                damageClassModifierBonus += (Enums.destroyerCriticalModifier - 1.0f) * 100;
            }
        }

        if (charContainer.charPerkList[(int)Enums.PerkIndexes.Sniper] && selectedItem.weaponType == (int)Enums.weaponTypeEnum.SniperRifle) //sniper perk (sniper gets bonus if atttacking with sniper rifle)
        {
            // This is an assignment, not an addition, so it replaces any bonus gathered above. The
            // gunslinger branch does the same for pistols and SMGs with perk slot 56.
            damageClassModifierBonus = (Enums.sniperCriticalModifier - 1.0f) * 100;
        }
        else if (charContainer.charPerkList[56] && selectedItem.weaponType == (int)Enums.weaponTypeEnum.Pistol || (charContainer.charPerkList[56] && selectedItem.weaponType == (int)Enums.weaponTypeEnum.SMG))
        {
            damageClassModifierBonus = (Enums.gunslingerCriticalModifier - 1.0f) * 100;
        }

        //check if this is a bladed melee
        if (selectedItem.damageType == 1) //only blade
        {
            // Only damage type 1 adds the character's utility bladed critical bonus.
            bladedCriticalModifier = charContainer.utilityBladedCritBonus;
            Debug.Log("CharacterMainScript.SetupMeleeAttack. Method called. This character has ");
        }

        //get the actual critical chance
        float criticalChanceRollIn = selectedItem.criticalChance + charContainer.criticalChance + charContainer.utilityCriticalChanceBonus + charContainer.utilityBeltCriticalChance + selectedItem.useModes[selectedEquippedItemUseMode].criticalAdjustment + criticalChanceCharge + targetScriptIn.incomingAttacksCriticalPenalty + damageClassModifierBonus + bladedCriticalModifier + ReturnCriticalChanceFromSkill(skillUsedIn);

        // Faction 1 keeps 27 percent of the summed chance, so a sum of 40 drops to 10.8.
        if (charContainer.faction == 1) //mutant critical chance is lowered
        {
            criticalChanceRollIn = criticalChanceRollIn * 0.27f;
        }

        // The target's multiplier scales the result next; with a multiplier of 0.5, 10.8 becomes
        // 5.4. Only the upper end is capped, at 100.
        criticalChanceRollIn = criticalChanceRollIn * targetScriptIn.charContainer.utilityCriticalChanceReductionMultiplier;
        if (criticalChanceRollIn > 100.0f) { criticalChanceRollIn = 100.0f; }

        return criticalChanceRollIn;
    }

    public int ReturnCriticalChanceFromSkill(int skillNoIn)
    {
        // Integer division, so each full 20 skill points adds one point of critical chance: a
        // final value of 75 gives 3, and 19 gives 0.
        return charContainer.charSkillList[skillNoIn].finalSkillValue / 20;
    }

    //MARK: BEGIN INTERACTABLE ENVIRONMENT OBJECT MELEE METHODS

    public void SetupMeleeAttackAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, int selectedItemPosIn)
    {
        Debug.Log("CharacterMainScript.SetupMeleeAttackAgainstEnvironmentObject. Method called");

        Item meleeWeapon = charContainer.charSelectedItemsList[selectedItemPosIn];

        bool hasFunctionalWeapon = true;
        // Condition is checked only for player-controlled characters whose item ID isn't 0. A
        // condition at or below 0 marks the item broken and refreshes the equipped-item display.
        if (charContainer.isPlayerControlled && meleeWeapon.itemID != 0)
        {
            float itemCondition = meleeWeapon.itemConditionPercent;
            if (itemCondition <= 0.0f)
            {
                hasFunctionalWeapon = false;
                meleeWeapon.isBroken = true;
                battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();

            }
        }

        // A broken weapon aborts before any AP is spent: the player gets a notification and input
        // back, and voice clip 0 plays.
        if (!hasFunctionalWeapon)
        {
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon Broken!");
            battleControlScript.EnablePlayerInput();
            StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0.0f));
            return;

        }
        else
        {
            // A working weapon leaves the selected item deteriorated from use before the swing,
            // and the display is refreshed to show the new condition.
            ApplyItemDeteriorationFromUse(selectedItem, -1);
            battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();

        }

        //item works, can proceed with attack
        bool isPrimarySkillMeleeOrUnarmed = true;
        characterMovementScript.StartStationaryRotationToPhysicalPosition(ieoScriptIn.transform.position);
        // Attacks on environment objects never miss: success is set outright, with no roll.
        attackIsSuccessful = true;

        //check for flurry of blows on unarmed melee
        if (attackIsSuccessful && meleeWeapon.itemID == 0)
        {
            Debug.Log("CharacterMainScript.SetupMeleeAttack. This is an unarmed attack");
            // For item ID 0, perk slot 5 plus a successful Enums.flurryChance roll makes the swing
            // free. isPrimarySkillMeleeOrUnarmed turns false, which skips the AP deduction, and
            // "Flurry" floats over the character.
            if (charContainer.charPerkList[5] && battleControlScript.CheckIfRollSucceedsFloat(Enums.flurryChance)) //flurry of blows perk check
            {
                isPrimarySkillMeleeOrUnarmed = false;
                StartCoroutine(DelayedInstantiateFloatingTextObject(0.0f, "Flurry", 2));
            }
        }

        //melee attack against an environment object will always be default costs
        if (isPrimarySkillMeleeOrUnarmed)
        { 
            // Uses the base use-mode cost of the equipped slot, without the adjustments in
            // ReturnAPNeededForPassedItemUseMode.
            int tempAPCost = charContainer.charSelectedItemsList[selectedEquippedItemPos].useModes[selectedEquippedItemUseMode].apCost;
            ReduceAP(tempAPCost);
        }

        bool wasOrthagonalMelee = false;
        // Whether the object sits orthogonally from the character picks the animation variant
        // requested with index 0.
        wasOrthagonalMelee = battleControlScript.IsOrthagonalMelee(currentTilePosition, ieoScriptIn.tileGridPosition);

        MeleeAnimation selectedMeleeAnimation = battleControlScript.GetMeleeAnimationForAttackAgainstEnvironmentObject(0, wasOrthagonalMelee);

        // Hands off to the coroutine that times the impact; this method returns without waiting
        // for it.
        StartCoroutine(HandleMeleeAttackAgainstEnvironmentObject(ieoScriptIn, selectedMeleeAnimation, selectedItemPosIn, meleeWeapon));
    }

    /// <summary>
    /// Plays the chosen melee animation, waits until just after its impact time, and prepares the
    /// object for detonation credited to this character. It then returns control to the AI or to
    /// the player, with no skill gain or auto-end check.
    /// </summary>
    private IEnumerator HandleMeleeAttackAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, MeleeAnimation selectedMeleeAnimationIn, int selectedItemPosIn, Item thisMeleeWeaponIn)
    {
        if (selectedItemPosIn != selectedEquippedItemPos)
        {
            Debug.Log("CharMainScript.StartMeleeAttack. Equipment change is required.");
        }

        StartCoroutine(characterMovementScript.AnimateMeleeAttackAgainstEnvironmentObject(selectedMeleeAnimationIn));
        // Waiting impactTime plus 0.1 seconds keeps the object from reacting before the blow
        // visibly lands: an impact time of 0.4 puts detonation prep at 0.5 seconds.
        yield return new WaitForSeconds(selectedMeleeAnimationIn.impactTime + 0.1f);

        ieoScriptIn.PrepareInteractableObjectForDetonation(this);
        StartCoroutine(SetCanEndTurn(0.0f));
        // AI characters get control back after 0.4 seconds. On the player's turn, input and
        // reachable tiles are refreshed instead.
        if (!charContainer.isPlayerControlled)
        {
            StartCoroutine(characterAIScript.ReturnControlToAI(0.4f));
        }
        else if (battleControlScript.isPlayerTurn)
        {
            StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.0f));
            battleControlScript.EnablePlayerInput();
            UpdateReachableTiles();
        }
    }


    /// <summary>
    /// Checks ammo and jam state, charges AP, rolls every shot of the use mode and keeps at most
    /// one hit before starting the firing coroutine. A jam or too little ammo only notifies the
    /// player, and nothing is spent.
    /// </summary>
    public void SetupRangedAttackAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, int rangedAttackUseModePosIn, bool isStrafeAttackIn)
    {
        battleControlScript.drawPathScript.ResetPathRenderer();
        if(charContainer.faction == 0) { battleControlScript.uiManagerScript.HideAOOText(); }

        if (selectedItem.CheckIfEnoughAmmoForAttack(rangedAttackUseModePosIn))
        {
            if (isStrafeAttackIn)
            {
                // Only strafe attacks roll for a jam here; other attacks rely on whatever isJammed
                // already holds.
                CheckIfWeaponJams();
            }

            if (selectedItem.isJammed)
            {
                NotifyPlayerThatWeaponIsJammed();
            }
            else
            {

                // CheckIfAttackCostsAP can waive the cost. When it doesn't, the adjusted cost for
                // this use mode is paid.
                bool thisAttackCostsAP = CheckIfAttackCostsAP(selectedItem);
                if (thisAttackCostsAP)
                {
                    int tempAPCost = ReturnAPNeededForPassedItemUseMode(selectedItem, rangedAttackUseModePosIn);
                    ReduceAP(tempAPCost);
                }

                int numberOfAttacks = selectedItem.GetNumberOfAttacksInUseMode(rangedAttackUseModePosIn);
                int chanceToHitIn = battleControlScript.GetRangedChanceToHitInteractableObject(ieoScriptIn, this, 0, rangedAttackUseModePosIn);
                Debug.Log("CharacterMainScript.SetupRangedAttackAgainstEnvironmentObject. Method called. Chance to hit: " + chanceToHitIn);

                // Makes one hit-or-miss roll per attack in the use mode, all at the same chance to
                // hit.
                List<bool> hitAndMissList = battleControlScript.ReturnBoolCTHList(chanceToHitIn, numberOfAttacks);

                bool firstBulletHitWasSet = false;

                // Keeps only the first hit. Once a hit is found, each later entry becomes false,
                // so [false, true, true] turns into [false, true, false]. Each hit prepares the
                // object for detonation in the coroutine, so this limits that to one.
                for (int i = 0; i < hitAndMissList.Count; i++)
                {
                    if (firstBulletHitWasSet)
                    {
                        hitAndMissList[i] = false;
                    }
                    if ((!firstBulletHitWasSet) && hitAndMissList[i]) //finds the first bullet that hits if one hits
                    {
                        firstBulletHitWasSet = true;
                    }
                }

                // Turn-end permission is set before the coroutine starts, and ReduceAmmo is called
                // once for the whole volley.
                StartCoroutine(SetCanEndTurn(0f, false));
                selectedItem.ReduceAmmo(rangedAttackUseModePosIn);
                StartCoroutine(StartRangedAttackAgainstEnvironmentObject(ieoScriptIn, hitAndMissList, selectedEquippedItemUseMode));
            }
        }
        else
        {
            NotifyNotEnoughAmmo();
        }
    }

    /// <summary>
    /// Turns to the object, aims, then walks the hit list shot by shot. A hit fires a bullet at the
    /// object and prepares it for detonation after the bullet's travel time. A miss fires along a
    /// raycast miss direction and shows "Miss". Afterwards the character may strafe, then the
    /// attack concludes with hit and miss counts.
    /// </summary>
    public IEnumerator StartRangedAttackAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, List<bool> hitAndMissListIn, int selectedEquippedItemUseMode)
    {
        Debug.Log("CharacterMainScript.StartRangedAttackAgainstEnvironmentObject. Method called.");
        bool isFirstShot = true;
        isFiring = true;
        characterMovementScript.StartStationaryRotationToPhysicalPosition(ieoScriptIn.gameObject.transform.position);
        // Player characters aim for 0.8 seconds; AI characters set a 0.6-second aim but wait a
        // full second.
        if (charContainer.isPlayerControlled)
        {
            characterMovementScript.SetIsAimingAnimationParameter(true, 0.8f);
            yield return new WaitForSeconds(0.8f);
        }
        else
        {
            characterMovementScript.SetIsAimingAnimationParameter(true, 0.6f);
            yield return new WaitForSeconds(1.0f);
        }
        int noOfSuccessfulAttacksIn = 0;
        for (int i=0; i< hitAndMissListIn.Count; i++)
        {
            //set character to aiming position
            if (isFirstShot)
            {
                // The first shot raises the ready-to-fire pose and waits 0.3 seconds. Later shots
                // are spaced 0.15 seconds apart, plus each hit's travel wait.
                characterMovementScript.SetReadyToFireAnimatorParameter(true);

                yield return new WaitForSeconds(0.3f);
                isFirstShot = false;
            }
            else
            {
                yield return new WaitForSeconds(0.15f);
            }


            int firearmEffectPosition = GetFirearmEffectPosition(selectedItem.rangedWeaponClass);
            // Moves this weapon class's gun effect to the equipped bullet spawn point before each
            // shot, so the effect follows the character's current pose.
            weaponListObjectScript.gunEffectTransformList[selectedItem.rangedWeaponClass].position = characterMovementScript.weaponListObjectScript.bulletSpawnPointList[selectedEquippedItemBulletSpawnPoint].position;
            // The object's position at height 0.6 is the point a hitting bullet is aimed at.
            Vector3 ieoPhyPosition = new Vector3(ieoScriptIn.thisObject.transform.position.x, 0.6f, ieoScriptIn.thisObject.transform.position.z);
            if (hitAndMissListIn[i]) //if this attack hit
            {
                weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);

                weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);

                StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.1f, 0.15f));
                noOfSuccessfulAttacksIn++;
                // Ranged weapon class 3 fires no bullet object, though effects, sound, camera
                // shake and detonation prep still happen.
                if (selectedItem.rangedWeaponClass != 3) //if this is not a flamethrower
                {
                    battleControlScript.FireBulletAtLocation(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position, ieoPhyPosition, true, ieoScriptIn.objectID);
                }

                float attackDistance = Vector3.Distance(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position, ieoScriptIn.thisObject.transform.position);
                // Waits for the bullet's travel at 30 units per second before preparing the
                // object: 15 units means 0.5 seconds.
                float timeToHit = attackDistance / 30.0f;
                yield return new WaitForSeconds(timeToHit);

                ieoScriptIn.PrepareInteractableObjectForDetonation(this);

            }
            else //if the attack missed
            {
                // A miss picks a direction by raycast from the spawn point toward the object and
                // fires along it, passing the object's ID.
                Vector3 missedBulletDirection = battleControlScript.RayCastForMissedRangedAttackTarget(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position, ieoScriptIn.thisObject.transform.position, -1);

                weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);
                weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);
                StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.1f, 0.15f));
                battleControlScript.FireBulletInDirection(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position, missedBulletDirection, false, false, ieoScriptIn.objectID);
                Debug.Log("CharMainScript.StartRangedAttack. Attack has failed");
                StartCoroutine(DelayedInstantiateFloatingTextObject(0.2f, "Miss", 0));
            }
        }
        Debug.Log("CharacterMainScript.StartRangedAttackAgainstEnvironmentObject. Is in strafe origin: " + characterMovementScript.isInStrafeOrigin);
        // When the character isn't at its strafe origin, it waits 0.25 seconds for firing to
        // finish. It then sets up a strafe between the selected full-cover tile and the current
        // tile, and waits 1.5 seconds before concluding.
        if (!characterMovementScript.isInStrafeOrigin)
        {
            Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. Should setup strafe.");
            yield return new WaitForSeconds(0.25f); //wait for character to finish firing
            characterMovementScript.SetupStrafe(fullCoverAdjacentMovementTiles[selectedFullCoverMovePosition], currentTile, true, null, -1);
            yield return new WaitForSeconds(1.5f);
        }

        // Misses are total shots minus hits: 3 shots with 1 hit gives 2 misses.
        ConcludeRangedAttackAgainstEnvironmentObject(noOfSuccessfulAttacksIn, hitAndMissListIn.Count - noOfSuccessfulAttacksIn);
    }

    /// <summary>
    /// Refreshes the item display, runs the crowding check, clears isFiring and grants skill. It
    /// then returns control or auto-ends the turn, and allows turn end after 0.25 seconds.
    /// </summary>
    public void ConcludeRangedAttackAgainstEnvironmentObject(int numberOfHitsIn, int numberOfMissesIn)
    {
        Debug.Log("CharacterMainScript.ConcludeRangedAttackAgainstEnvironmentObject. Method called. Number of hits: " + numberOfHitsIn + " number of misses: " + numberOfMissesIn);
        battleControlScript.UpdateCurrentlyDisplayedItem();
        CheckIfCrowded(null, new Vector2(-1, -1), true);
        isFiring = false;
        if (charContainer.isPlayerCharacter)
        {
            // Skill index 1 gains in proportion to hits, so zero hits grant nothing. Both calls
            // add to it: a full amount and a half amount per hit.
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.skillGainPerUse * numberOfHitsIn);
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.skillGainPerUse / 2.0f * numberOfHitsIn);
        }
        else if (charContainer.isPlayerControlled)
        {
            // Contractors get the same two per-hit gains at the contractor rate.
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.contractorSkillGainPerUse * numberOfHitsIn);
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.contractorSkillGainPerUse / 2.0f * numberOfHitsIn);
        }


        // AI characters get control back after 0.6 seconds; player-controlled ones see their
        // remaining AP.
        if (!charContainer.isPlayerControlled)
        {
            StartCoroutine(characterAIScript.ReturnControlToAI(0.6f));
        }
        else
        {
            //not ending turn; show AP left
            battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);
            // The auto-end or input-restore step runs only when the current character is in
            // faction 0. It uses the same auto-end conditions as ConcludeMeleeAttack and also
            // unlocks user input.
            if (battleControlScript.currentCharacterScript.charContainer.faction == 0)
            {
                if ((battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool) && (charContainer.actionPointsCurrent == 0) && (charContainer.currentMoveAP == 0) && (!currentTile.isPlayerFleeTile))
                {
                    StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
                }
                else
                {
                    battleControlScript.UnlockUserInput();
                    battleControlScript.EnablePlayerInput();
                    UpdateReachableTiles();
                }
            }
        }
        // Runs on every path, including after an auto-end has been started.
        StartCoroutine(SetCanEndTurn(0.25f));
    }

    //MARK: BEGIN OVERWATCH METHODS

    public void SetOverwatchActivationThreshold(int newPositionIn) //method used for setting initial value or changing the threshold in char sheet
    {
        // The position indexes OverwatchManager.overwatchThreshold, so it must be a valid index.
        // The value found becomes the minimum chance to hit for overwatch.
        overwatchActivationThresholdPosition = newPositionIn;
        overwatchMinimumCTH = OverwatchManager.overwatchThreshold[overwatchActivationThresholdPosition];
    }

    public void CheckIfCanEnterOverwatch()
    {
        Debug.Log("CharacterMainScript.CheckIfCanEnterOverwatch. Method called.");
        // Overwatch costs the selected use mode's base AP. It costs one less with perk slot 57
        // while a sniper rifle is used from an active firing position.
        int overwatchAPCost = selectedItem.useModes[selectedEquippedItemUseMode].apCost; //gets the AP cost of the currently selected item and use mode

        if (selectedItem != null && charContainer.charPerkList[57] && isFiringPositionActive && selectedItem.weaponType == (int)Enums.weaponTypeEnum.SniperRifle) //if this character has the Selective perk and is firing (is the close and personal and twilight execution skill)
        {
            overwatchAPCost -= 1;
        }

        if (charContainer.actionPointsCurrent >= overwatchAPCost)
        {
            Debug.Log("CharacterMainScript.CheckIfCanEnterOverwatch. Has enough AP");

            // Item type 0 goes to melee overwatch and type 1 to ranged. Any other type passes the
            // AP check but does nothing and shows no notification.
            if (selectedItem.itemType == 0)
            {
                CheckIfCanEnterMeleeOverWatch();
            }
            else if (selectedItem.itemType == 1)
            {
                CheckIfCanEnterRangedOverwatch(selectedEquippedItemUseMode);
            }
        }
        else
        {
            Debug.Log("Not enough AP to enter overwatch");
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough AP to Overwatch!");
        }
    }
    
    public void CheckIfCanEnterRangedOverwatch(int useModePositionIn) //parameter explains which use mode of the ranged attack should be selected
    {
        if (selectedItem.CheckIfEnoughAmmoForAttack(useModePositionIn))
        {
            // Entering ranged overwatch always rolls for a jam first. A jam shows a notice,
            // refreshes the display and plays voice clip 0, and the turn doesn't end.
            CheckIfWeaponJams();
            if (selectedItem.isJammed) //if weapon jams, can't enter overwatch
            {
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon is jammed! Can't enter overwatch.");
                battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();
                StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0.0f));
                Debug.Log("CharacterMainScript.CheckIfCanEnterRangedOverwatch. Weapon Jammed");
            }
            else
            {
                Debug.Log("CharacterMainScript.CheckIfCanEnterRangedOverwatch. Weapon not Jammed, entering overwatch");
                EnterRangedOverwatch(useModePositionIn);
            }
        }
        else
        {
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough ammo! Can't enter overwatch.");
            Debug.Log("CharacterMainScript.CheckIfCanEnterRangedOverwatch. Not enough ammo to enter overwatch");
        }
    }

    public void EnterRangedOverwatch(int useModePositionIn)
    {
        Debug.Log("CharacterMainScript.EnterRangedOverwatch. Method called");
        // Flags the character, registers it with the overwatch manager and ends its turn. No AP is
        // deducted in this method.
        isRangedOverwatching = true;
        battleControlScript.overwatchManager.AddCharacterToRangedOverWatchList(this);
        battleControlScript.EndCharacterTurn(true);
    }

    //MARK: Melee Overwatch

    public void CheckIfCanEnterMeleeOverWatch()
    {
        // Items with ID 0 skip the condition check. Any other item at or below 0 condition is
        // marked broken and can't enter overwatch.
        if (selectedItem.itemID != 0)
        {
            float itemCondition = selectedItem.itemConditionPercent;
            if (itemCondition <= 0.0f)
            {
                selectedItem.isBroken = true;
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon Broken. Can't enter overwatch.");
                Debug.Log("CharacterMainScript.CheckIfCanEnterMeleeOverWatch. Weapon is broked");

            }
            else
            {
                Debug.Log("CharacterMainScript.CheckIfCanEnterMeleeOverWatch. Weapon not broken - entering melee overwatch");
                EnterMeleeOverWatch();
            }
        }
        else
        {
            Debug.Log("CharacterMainScript.CheckIfCanEnterMeleeOverWatch. Entering melee overwatch");
            EnterMeleeOverWatch();
        }
    }

    public void EnterMeleeOverWatch()
    {
        // Registers the character for melee overwatch and ends its turn, with no AP deducted here.
        battleControlScript.overwatchManager.AddCharacterToMeleeOverWatchList(this);
        battleControlScript.EndCharacterTurn(true);
    }

    //MARK: Delay Turn
    public void SetIsDelayingTurn(bool newIsCharacterDelayingTurnStateIn)
    {
        Debug.Log("CharacterMainScript.SetIsDelayingTurn. Old State: " + isCharacterDelayingTurn + "New state: " + newIsCharacterDelayingTurnStateIn);
        // Only records the new delaying state, logging the old and new values.
        isCharacterDelayingTurn = newIsCharacterDelayingTurnStateIn;
    }

    public IEnumerator DisplayCustomReactionDialogue(float delayIn, string displayStringIn)
    {
        // Every dialogue is delayed by delayIn plus the character's combatDialogueDelay.
        yield return new WaitForSeconds(delayIn + combatDialogueDelay);

        string thisCombatDialogueString = displayStringIn;
        // Camera filter type 0 shows the line in the combat dialogue element, using the main
        // camera transform. Any other filter shows it as a notification with the character's small
        // portrait.
        if (battleControlScript.uiManagerScript.gameOptionsScript.cameraFilterType == 0)
        {
            combatDialogueScript.SetCombatDialogueText(thisCombatDialogueString, mainCameraTransform);
        }
        else
        {
            battleControlScript.uiManagerScript.notificationManager.InstantiateNotification(thisCombatDialogueString, charContainer.smallPortait);
        }
    }

    public IEnumerator DisplayThreatDialogue(float delayIn)
    {
        yield return new WaitForSeconds(delayIn + combatDialogueDelay);
    }

    public void DisplayFleeingStartDialogue()
    {
        // Passes 0.2, the character's gang number and its container to the battle dialogue
        // script's flee-start dialogue.
        battleControlScript.battleDialogueScript.ShowFleeStartDialogueString(0.2f, charContainer.gangNo, charContainer);
    }

    #region Throwing Explosives
    /// <summary>
    /// Checks throw range, charges AP unless in test mode, and applies status penalties before
    /// rolling the throw. Misses scatter according to how badly they failed. A grenade thrown by a
    /// character that isn't player controlled can be caught by an adjacent player-controlled
    /// defuser. The throw coroutine starts last. Out-of-range throws only log and cost nothing.
    /// </summary>
    public void SetupThrownAttack(Vector2 targetTileIn, Item explosiveIn, int useModeIn)
    {
        if (GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("CharacterMainScript.SetupThrownAttack. Method called. Target tile is: " + targetTileIn + " use mode is: " + useModeIn);
        }
        Item equippedExplosive = explosiveIn;
        battleControlScript.drawPathScript.ResetPathRenderer();
        if (charContainer.faction == 0) { battleControlScript.uiManagerScript.HideAOOText(); }

        // Range is measured in tiles against maxThrowRange and is inclusive: a target exactly at
        // max range is allowed.
        if (battleControlScript.GetTileDistance(currentTilePosition, targetTileIn) <= charContainer.maxThrowRange)
        {
            if (!isInTestMode)
            {
                // AP is taken before the free-smoke counter is reset, so the free branch of
                // ReturnAPNeededForPassedItemUseMode still applies to this throw.
                ReduceAP(ReturnAPNeededForPassedItemUseMode(equippedExplosive, useModeIn));
                if (charContainer.charPerkList[63] && equippedExplosive.weaponListPosition == 41 && charContainer.turnsUntilSupportSmoke == 0) //if perk enables smoke and this is a smoke grenade and a free smoke has not occurred
                {
                    charContainer.turnsUntilSupportSmoke = Enums.turnsPerFreeSmoke;
                }
            }

            int throwingHitChance = battleControlScript.GetThrowingChanceToHit(this, currentTilePosition, targetTileIn, 0, useModeIn);

            // Penalties stack. Concussion and heavy concussion both subtract, and heavy shaky
            // hands subtracts on top of the shaky-hands penalty only when hasShakyHands is set.
            if (charContainer.isConcussed) { throwingHitChance -= Enums.concussedCTHPenalty; }
            if (charContainer.isHeavyConcussion) { throwingHitChance -= Enums.heavyConcussedCTHPenalty; }
            if (charContainer.hasShakyHands)
            {
                throwingHitChance -= Enums.shakyHandsCTHPenalty;
                if (charContainer.isHeavyShakyHands) 
                {
                    Debug.Log("CharacterMainScript.SetupThrownAttack. Has heavily shaking hands");
                    throwingHitChance -= Enums.heavyShakyHandsExtraCTHPenalty; 
                }
            }


            // A positive score is a hit. A score of 0 or lower is a miss, and its size picks the
            // scatter radius.
            int scoreCTH = battleControlScript.DeterminesAttackSuccessScore(throwingHitChance);
            bool attackSucceeds = false;
            if (scoreCTH > 0)
            {
                attackSucceeds = true;
                Debug.Log("CharMainScript.SetupThrownAttack. Attack succeeds on tile: " + targetTileIn);
            }

            // A miss lands on a random tile around the target: within 1 tile above -10, within 2
            // above -20, otherwise within 3. A score of -15 scatters up to 2 tiles. Random.Range
            // with int bounds excludes the maximum, so the index stays inside a non-empty list.
            if (!attackSucceeds) //if the attack fails, use the graduated CTH from the scoreCTH to determine how far off the attack is from the target
            {
                if (scoreCTH > -10)
                {
                    List<Vector2> missMinor = battleControlScript.GetSurroundingTiles(targetTileIn, 1, false, true);
                    int randomMinorMissIndex = Random.Range(0, missMinor.Count);
                    targetTileIn = missMinor[randomMinorMissIndex];
                    Debug.Log("CharMainScript.SetupThrownAttack. Attack fails  (minor) new tile is: " + targetTileIn);
                }
                else if (scoreCTH > -20)
                {
                    List<Vector2> missModerate = battleControlScript.GetSurroundingTiles(targetTileIn, 2, false, true);
                    int randomModerateMissIndex = Random.Range(0, missModerate.Count);
                    targetTileIn = missModerate[randomModerateMissIndex];
                    Debug.Log("CharMainScript.SetupThrownAttack. Attack fails (moderate) new tile is: " + targetTileIn);
                }
                else
                {
                    List<Vector2> missMajor = battleControlScript.GetSurroundingTiles(targetTileIn, 3, false, true);
                    int randomMajorMissIndex = Random.Range(0, missMajor.Count);
                    targetTileIn = missMajor[randomMajorMissIndex];
                    Debug.Log("CharMainScript.SetupThrownAttack. Attack fails (major) new tile is: " + targetTileIn);
                }
            }

            CharacterMainScript characterScriptDefuser = null;
            // Only throws by characters that aren't player controlled can be caught. The catch
            // flag is reset before scanning the tiles around the final, possibly scattered,
            // target.
            if (!charContainer.isPlayerControlled) //check for defuser if the target for this grenade is the ai or green
            {
                Debug.Log("CharacterMainScript.SetupThrownAttack. Method called. Attacking character is not player controlled. Running defuser logic");
                List<Vector2> grenadeTargetSurroundingTiles = battleControlScript.GetSurroundingTiles(targetTileIn, 1, false, true, true, true); //fills the list with all surrounding grid postiions of the target tile, regardless if they are occupied
                Debug.Log("CharacterMainScript.SetupThrownAttack. Number of tiles adjacent to target tile is: " + grenadeTargetSurroundingTiles.Count);
                opponentHasCaughtGrenadeJustThrownByThisCharacter = false;
                for (int i = 0; i < grenadeTargetSurroundingTiles.Count; i++)
                {
                    if (!opponentHasCaughtGrenadeJustThrownByThisCharacter)
                    {
                        characterScriptDefuser = battleControlScript.GetGridPosCharacterScript(grenadeTargetSurroundingTiles[i]);
                        // The first adjacent player-controlled character with perk slot 18 who
                        // wins the Enums.defuserChance roll catches the grenade, and the scan
                        // stops. The landing tile becomes that character's tile, the thrown stack
                        // is set to one, and a one-count copy goes into their weapons list. A
                        // failed roll moves on to the next tile.
                        if (characterScriptDefuser != null && characterScriptDefuser.charContainer.isPlayerControlled && characterScriptDefuser.charContainer.charPerkList[18]) //checks if this character's script exists and has the defuser perk
                        {
                            Debug.Log("CharacterMainScript.SetupThrownAttack. " + characterScriptDefuser.charContainer.characterName + " has defuser and will attempt to catch grenade. ");
                            if (battleControlScript.CheckIfRollSucceedsFloat(Enums.defuserChance))
                            {
                                characterScriptDefuser.InstantiateFloatingTextObject("Defuser", 2);
                                opponentHasCaughtGrenadeJustThrownByThisCharacter = true;
                                targetTileIn = grenadeTargetSurroundingTiles[i];
                                equippedExplosive.numberOfItems = 1;
                                Item tempGrenadeItem = gameDataScript.itemDataBase.CopyAndReturnItem(equippedExplosive.itemID, 1);
                                characterScriptDefuser.charContainer.charWeaponsList.Add(tempGrenadeItem);
                                //main character AP already deducted in SetupThrownAttack
                                Debug.Log("CharacterMainScript.SetupThrownAttack. Defuser suceeded with " + characterScriptDefuser.charContainer.characterName + " item count: " + tempGrenadeItem.numberOfItems);
                                break;
                            }
                        }
                    }
                }
            }
            //end of defuser logic
            StartCoroutine(SetCanEndTurn(0, false));
            // The coroutine receives the final tile, whether the roll succeeded and the defuser
            // reference left by the scan.
            StartCoroutine(StartThrowAttack(targetTileIn, equippedExplosive, attackSucceeds, characterScriptDefuser));
        }
        else
        {
            Debug.Log("CharMainScript.SetupThrowAttack. Can't throw this far ");
        }
    }
    #endregion
}
