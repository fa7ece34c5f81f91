/*
 * Resolves one melee attack by this character against a target and then plays it out on screen.
 * SetupMeleeAttack does all the dice work up front. It checks for a weapon that breaks instead of
 * striking, rolls hit and critical, builds the damage figure and status-effect list, predicts a
 * knockout, charges AP and picks an animation pairing from BattleControlScript. It then hands
 * these settled results to the StartMeleeAttack coroutine, which only orders the attacker and
 * target animations, dialogue and the ReduceHP call in time. Both methods use the targetScript
 * field, which SetupMeleeAttack sets before starting the coroutine and the coroutine reads across
 * all its waits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CharacterMainScript : MonoBehaviour
{
    /// <summary>
    /// Entry point for a melee strike. selectedItemPosIn indexes
    /// charContainer.charSelectedItemsList. The body-part modifiers default to 1f, and
    /// bodyPartStatusEffectPosIn defaults to -1, meaning no body-part effect. The AOO and overwatch
    /// flags change three things: AP charging, the broken-weapon check, and which tile the target
    /// is taken to stand on. They are then passed through unchanged to StartMeleeAttack and on to
    /// ReduceHP.
    /// </summary>
    public void SetupMeleeAttack(CharacterMainScript targetScriptIn, int selectedItemPosIn, bool isTargettedIn, float bodyPartCTHModifierIn = 1f, float bodyPartDamageModifierIn = 1f, int bodyPartStatusEffectPosIn = -1, bool isOverWatchAttackIn = false, bool isAOOIn = false, bool isAOOTargetOverwatching = false)
    {
        if (GameOptionsScript.playerLogEnabled == true)
        {
        }
        Item selectedMeleeWeapon = charContainer.charSelectedItemsList[selectedItemPosIn];
        // The attacker's animation type picks which GetMeleeAnimation branch runs at the end of
        // the method, and is also passed to StartMeleeAttack as weaponAnimationTypeIn.
        int thisWeaponAnimationType = selectedMeleeWeapon.animationType;
        // Stays true unless the broken-weapon check below fires; when it is false the whole attack
        // is skipped and only the broken-weapon feedback runs.
        bool hasNotDestroyedWeapon = true;

        // Collects status effect ids from the body part, the use mode and the weapon rolls below;
        // it is filled only on a hit and handed to ReduceHP through StartMeleeAttack.
        List<int> appliedStatusEffects = new List<int>();
        int evadeAnimationType = 2;
        bool selectedItemHasPierceEffect = false;
        bool selectedAttackHasTargettedBodyPart = false;

        // A targeted attack counts as having a targeted body part only when its chance-to-hit
        // modifier is exactly 1f; any other modifier, or an untargeted attack, leaves the flag
        // false. The flag reaches ReduceHP as hasTargettedBodyForExtraDamageIn.
        if (isTargettedIn == true && bodyPartCTHModifierIn == 1f)
        {
            selectedAttackHasTargettedBodyPart = true;
        }

        // For faction 0 attackers the AOO text is hidden here, before anything else about the
        // attack is resolved.
        if (charContainer.faction == 0)
        {
            battleControlScript.uiManagerScript.HideAOOText();
        }

        //Calculate if the selected weapon is broken, if it is and this is an overwatch AOO then there is no attack, the weapon just breaks!
        int bladedCriticalModifier = 0;
        // The check runs only for player-controlled characters and for items whose itemID is not
        // 0. The weapon must be at 0% condition or below, and the attack must be both an AOO and
        // an overwatch attack. In every other case a worn-out weapon still strikes normally.
        if (charContainer.isPlayerControlled && selectedMeleeWeapon.itemID != 0)
        {
            float weaponCurrentConditionPercent = selectedMeleeWeapon.itemConditionPercent;

            if (weaponCurrentConditionPercent <= 0f)
            {
                if (isAOOIn == true)
                {
                    if (isOverWatchAttackIn == true)
                    {
                        hasNotDestroyedWeapon = false;
                        selectedMeleeWeapon.isBroken = true;
                        // The equipped-item display is refreshed so the broken state shows at
                        // once.
                        battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();
                    }
                }
            }
        }

        // Broken-weapon outcome: no target is set and no AP, roll or animation work is done; the
        // player gets a notification, input is handed back and a voice clip plays.
        if (hasNotDestroyedWeapon == false)
        {
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon Broken!");
            battleControlScript.EnablePlayerInput();
            StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0));
        }
        else
        {
            // Stored in the field because StartMeleeAttack takes no target parameter and reads
            // this field after each of its waits.
            targetScript = targetScriptIn;

            //Alert the target script to the fact this character is attacking and needs to rotate to lock on
            targetScript.characterMovementScript.AlertCharacterToImmediateMeleeAttack(characterMovementScript.myTransform);

            //Set up a series of bools and values to be used in execution of the attack
            hasMeleeAlertedEnemy = true;

            // Keeps one entry per target for the turn, even if the same target is attacked several
            // times.
            if (meleeAttackedEnemiesThisTurnCharList.Contains(targetScript) == false)
            {
                meleeAttackedEnemiesThisTurnCharList.Add(targetScript);
            }

            // Records the most recently melee-attacked enemy, replacing any earlier one this turn.
            meleeAlertedEnemy = targetScript;

            // Wear is applied on every attack that gets past the broken-weapon check, whether it
            // later hits or misses.
            ApplyItemDeteriorationFromUse(selectedItem, -1);
            battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();

            // AP is charged near the end of setup, after the hit is resolved, so that the AOO flag
            // and a Flurry roll can both waive it.
            bool chargeApCost = true;

            //If this is an AOO do not deduct AP
            if (isAOOIn == true)
            {
                chargeApCost = false;
            }

            //Rotate the characters
            characterMovementScript.StartStationaryRotationToPhysicalPosition(targetScript.characterMovementScript.gameObject.transform.position);

            //Calculate if the attack will succeed or fail
            ItemUseMode selectedUseMode = selectedMeleeWeapon.useModes[selectedEquippedItemUseMode];
            // The chance to hit combines the body-part modifier with the current use mode's
            // modifier; selectedEquippedItemUseMode picks that use mode from this weapon's
            // useModes list.
            int finalCTH = battleControlScript.GetMeleeChanceToHit(this, targetScript, selectedMeleeWeapon, bodyPartCTHModifierIn, selectedUseMode.chanceToHitModifier, true);

            // A paralyzed target is always hit and no roll is made.
            if (targetScript.charContainer.isParalyzed == true)
            {
                attackIsSuccessful = true;
            }
            else
            {
                attackIsSuccessful = battleControlScript.DetermineIfAttackSuccessful(finalCTH);
            }

            // The critical bonus applies only to damage type 1 and only when perk flag 11 is set;
            // for other damage types it stays 0.
            if (selectedMeleeWeapon.damageType == 1)
            {
                bladedCriticalModifier = 0;
                if (charContainer.charPerkList[11] == true)
                {
                    bladedCriticalModifier = Enums.calculatedStrikePerkCriticalBonus;
                }
            }

            int generatingPerkPopups = 0;

            // The critical roll is made whether or not the attack hit, so a miss can still carry
            // isCriticalAttack as true into the animation lookup and into StartMeleeAttack.
            bool isCriticalAttack = battleControlScript.CheckIfRollSucceedsFloat(GetCriticalChance(targetScript, 0) + bladedCriticalModifier);

            // Stays 0 on a miss, and that 0 is what StartMeleeAttack then passes to
            // PredictHealthPercent for dialogue.
            float attackDamage = 0f;

            //Compute and set up various one off effects which will be applied to the target by the attack, such as bleeding
            bool knocksOutEnemy = false;
            // Everything inside this block runs only on a hit. On a miss the status list stays
            // empty and knocksOutEnemy stays false.
            if (attackIsSuccessful == true)
            {
                // With perk flag 35, a critical hit resets criticalChanceCharge to 0 and any other
                // hit adds Enums.criticalChargePerAttackIncrease; misses leave the charge as it
                // was.
                if (charContainer.charPerkList[35] == true)
                {
                    if (attackIsSuccessful == true && isCriticalAttack == true)
                    {
                        criticalChanceCharge = 0;
                    }
                    else if (attackIsSuccessful == true)
                    {
                        criticalChanceCharge += Enums.criticalChargePerAttackIncrease;
                    }
                }

                // A value of -1 means the targeted body part adds no status effect.
                if (bodyPartStatusEffectPosIn != -1)
                {
                    appliedStatusEffects.Add(bodyPartStatusEffectPosIn);
                }

                if (selectedUseMode.statusEffect != -1)
                {
                    if (GameOptionsScript.playerLogEnabled == true)
                    {
                        Debug.Log("CharacterMainScript.SetupMeleeAttack. Adding use mode status effect: " + selectedUseMode.statusEffect);
                    }
                    appliedStatusEffects.Add(selectedUseMode.statusEffect);
                }

                // There are three damage branches. itemID 0 is handled first whatever its
                // damageType, then damageType 0, then every other damage type.
                if (selectedMeleeWeapon.itemID == 0)
                {
                    // The flat bonus is added before multiplying, so it is scaled too. Example:
                    // damage 4 and meleeDamageBonus 2 with all three multipliers at 1 give 6.
                    attackDamage = (selectedMeleeWeapon.damage + charContainer.meleeDamageBonus) * charContainer.utilityUnarmedDamageMultiplier * charContainer.dontCrowdMeDamageMultiplier * charContainer.courtMartialPostLeaderKODamage;

                    // With perk flag 5, a successful Enums.flurryChance roll makes the attack cost
                    // no AP. The popup counter moves on so that later popups are staggered after
                    // this one.
                    if (charContainer.charPerkList[5] == true)
                    {

                        if (battleControlScript.CheckIfRollSucceedsFloat(Enums.flurryChance) == true)
                        {
                            chargeApCost = false;
                            StartCoroutine(DelayedInstantiateFloatingTextObject(0f, "Flurry", 2));
                            generatingPerkPopups++;
                        }
                    }

                    if (charContainer.charPerkList[59] == true)
                    {
                        attackDamage = attackDamage * Enums.destroyerDamageModifier;
                    }

                    // The weapon's maxEffectiveRange is used here as the roll chance for status
                    // effect 3.
                    if (battleControlScript.CheckIfRollSucceedsFloat(selectedMeleeWeapon.maxEffectiveRange) == true)
                    {
                        appliedStatusEffects.Add(3);
                        // Each popup is delayed 0.4s for every popup already queued: the first
                        // shows at 0s, the second at 0.4s and the third at 0.8s.
                        StartCoroutine(DelayedInstantiateFloatingTextObject(0.4f * generatingPerkPopups, "Plexus Strike", 2));
                        generatingPerkPopups++;
                    }
                }

                else if (selectedMeleeWeapon.damageType == 0)
                {
                    evadeAnimationType = 3;

                    // Perk flag 37 sets the pierce flag, which reaches StartMeleeAttack and
                    // ReduceHP as isWreckinBallAttackIn.
                    if (charContainer.charPerkList[37] == true)
                    {
                        selectedItemHasPierceEffect = true;
                    }

                    // Damage type 0 multiplies base damage by bluntDamagePercent and
                    // utilityBluntDamageBonus. Unlike the unarmed branch, no flat bonus is added.
                    attackDamage = selectedMeleeWeapon.damage * charContainer.bluntDamagePercent * charContainer.dontCrowdMeDamageMultiplier * charContainer.courtMartialPostLeaderKODamage * charContainer.utilityBluntDamageBonus;

                    if (charContainer.charPerkList[12] == true && selectedMeleeWeapon.damageType == 0)
                    {
                        // The perks that follow stack multiplicatively. For example, 10 base
                        // damage times a 1.5 multiplier and then a 1.2 multiplier gives 18.
                        attackDamage = attackDamage * Enums.heavySwingDamageMultiplier;
                    }

                    if (charContainer.charPerkList[59] == true)
                    {
                        attackDamage = attackDamage * Enums.destroyerDamageModifier;
                    }

                    if (charContainer.charPerkList[31] == true)
                    {
                        attackDamage = attackDamage * Enums.arteryStaggeringDamageMultiplier;
                    }

                    // The concussion roll uses maxEffectiveRange plus
                    // utilityConcussionChanceBonus; success adds effect 5 and a popup.
                    if (battleControlScript.CheckIfRollSucceedsFloat(selectedMeleeWeapon.maxEffectiveRange + charContainer.utilityConcussionChanceBonus) == true)
                    {
                        if (GameOptionsScript.playerLogEnabled == true)
                        {
                            Debug.Log("CharacterMainScript.SetupMeleeAttack. Concussion chance: " + (selectedMeleeWeapon.maxEffectiveRange + charContainer.utilityConcussionChanceBonus));
                        }
                        appliedStatusEffects.Add(5);
                        StartCoroutine(DelayedInstantiateFloatingTextObject(0.4f * generatingPerkPopups, "Concussive Blow", 2));
                        generatingPerkPopups++;
                    }

                    // Item 90 gets a separate roll for effect 4 on top of the concussion roll, so
                    // both effects can be applied by the same hit.
                    if (selectedMeleeWeapon.itemID == 90)
                    {
                        if (battleControlScript.CheckIfRollSucceedsFloat(selectedMeleeWeapon.maxEffectiveRange) == true)
                        {
                            appliedStatusEffects.Add(4);
                            StartCoroutine(DelayedInstantiateFloatingTextObject(0.4f * generatingPerkPopups, "Bleeding", 2));
                            generatingPerkPopups++;
                        }
                    }
                }
                else
                {
                    // In this branch the bleed roll comes before the damage formula. The order
                    // does not matter, because the roll does not touch attackDamage.
                    if (battleControlScript.CheckIfRollSucceedsFloat(selectedMeleeWeapon.maxEffectiveRange + charContainer.utilityBleedChanceBonus) == true)
                    {
                        if (GameOptionsScript.playerLogEnabled == true)
                        {
                            Debug.Log("CharacterMainScript.SetupMeleeAttack. Bleed chance: " + (selectedMeleeWeapon.maxEffectiveRange + charContainer.utilityBleedChanceBonus));
                        }
                        appliedStatusEffects.Add(4);
                        StartCoroutine(DelayedInstantiateFloatingTextObject(0.4f * generatingPerkPopups, "Deep Cut", 2));
                        generatingPerkPopups++;
                    }

                    // This formula uses bladedDamagePercent in place of the blunt factors; perk
                    // flags 30 and 59 then multiply the result.
                    attackDamage = selectedMeleeWeapon.damage * charContainer.bladedDamagePercent * charContainer.dontCrowdMeDamageMultiplier * charContainer.courtMartialPostLeaderKODamage;

                    if (charContainer.charPerkList[30] == true)
                    {
                        attackDamage = attackDamage * Enums.arteryStaggeringDamageMultiplier;
                    }

                    if (charContainer.charPerkList[59] == true)
                    {
                        attackDamage = attackDamage * Enums.destroyerDamageModifier;
                    }
                }

                //Calculate damage
                if (charContainer.isPlayerControlled == true)
                {
                    // Player-controlled attackers are scaled by the body-part modifier, the
                    // use-mode modifier and the first facility damage/healing multiplier.
                    // Continuing the unarmed example, 6 with a body-part modifier of 1.5 and the
                    // other two at 1 becomes 9.
                    attackDamage = (attackDamage * bodyPartDamageModifierIn) * GetCurrentUseModeDamageModifier() * gameDataScript.facilityDataScript.damageHealingMultipliers[0];

                    // The Court Martial perk multiplies damage further only when the target is
                    // flagged as a leader.
                    if (charContainer.charPerkList[(int)Enums.Perks.CourtMartial] == true && targetScript.isLeader == true)
                    {
                        attackDamage = attackDamage * Enums.courtMartialVSLeaderDamage;
                    }
                }
                else
                {
                    // Other attackers use dangerLevelDamagePercentBonus instead of the facility
                    // multiplier, and the Court Martial leader bonus is not applied to them.
                    attackDamage = (attackDamage * charContainer.dangerLevelDamagePercentBonus * bodyPartDamageModifierIn) * GetCurrentUseModeDamageModifier();
                }

                if (isCriticalAttack == true)
                {
                    // A critical hit multiplies the global critical modifier by this character's
                    // own critical multiplier, on top of everything applied so far.
                    attackDamage = attackDamage * BattleControlScript.criticalHitDamageModifier * thisCharacterCriticalDamageMultiplier;
                }

                // Lethal mode adds lethalCombatModeMultiplier. Both paths apply skill 0
                // effectiveness and the grudge and nocturnal modifiers.
                if (combatModeIsLethal == true)
                {
                    attackDamage = attackDamage * lethalCombatModeMultiplier * charContainer.GetItemEffectivenessFromSkill(0) * grudgeDamageModifier * nocturnalDamageDealtModifier;
                }
                else
                {
                    attackDamage = attackDamage * charContainer.GetItemEffectivenessFromSkill(0) * grudgeDamageModifier * nocturnalDamageDealtModifier;
                }

                if (charContainer.hasAllOutOffensive == true)
                {
                    attackDamage = attackDamage * Enums.allOutOffensiveDamageMultiplier;
                }

                // Applies a bonus when this character has found a weakness on this particular
                // target.
                if (CheckIfCharacterHasFoundWeakness(targetScript))
                {
                    attackDamage = attackDamage * Enums.weaknessDiscoveredDamageBonus;
                }

                // The skull cracker bonus needs the body-part damage modifier to be exactly 1.4f
                // as well as perk flag 74.
                if (bodyPartDamageModifierIn == 1.4f && charContainer.charPerkList[74] == true)
                {
                    if (GameOptionsScript.playerLogEnabled == true)
                    {
                        Debug.Log("CharacterMainScript.SetupMeleeAttack. Method Adding Skull cracker damage.");
                    }
                    attackDamage = attackDamage * Enums.skullCrackerDamageBonusMultiplayer;
                }

                // This and the next check depend on the target's state and the attacker's state
                // respectively, and are applied last before resistance.
                if (targetScript.charContainer.isTraumatised == true)
                {
                    attackDamage = attackDamage * Enums.traumatisedDamageMultiplier; ;
                }

                if (charContainer.isMedicalEmergencyActive == true)
                {
                    attackDamage = attackDamage * Enums.medicalEmergencyAttackDamageMultiplier;
                }

                // Armour resistance is applied here only to predict a knockout. The unreduced
                // attackDamage is what travels on to StartMeleeAttack and ReduceHP.
                float finalDamageTotal = targetScript.charContainer.equippedArmor.ReturnDamageAfterResistance(attackDamage, selectedMeleeWeapon.damageType, targetScript.charContainer);

                // Example: 12 damage left after resistance against 12 current HP knocks the target
                // out, since the test is >=; 11 would not.
                if (finalDamageTotal >= targetScript.charContainer.hitPointsCurrent)
                {
                    knocksOutEnemy = true;

                    // A remaining Stand Fast activation cancels the predicted knockout, so a
                    // normal impact animation is chosen instead of a KO animation.
                    if (battleControlScript.CheckIfAnyStandFastActivationsRemainForCharacter(targetScript.charContainer) == true)
                    {
                        knocksOutEnemy = false;
                    }
                }
            }

            if (chargeApCost == true)
            {
                // The cost comes from the use mode of the item at selectedEquippedItemPos, and a
                // targeted attack adds 1. For example, a 4 AP use mode costs 5 when targeted.
                int apCost = charContainer.charSelectedItemsList[selectedEquippedItemPos].useModes[selectedEquippedItemUseMode].apCost;

                if (isTargettedIn == true)
                {
                    apCost += 1;
                }

                ReduceAP(apCost);
            }

            //Fetch the appropriate attack animation paring
            bool orthagonalForFetch = false;
            Vector2 directionVecToTarget;
            List<int> obsArray;
            List<int> targetObsArray;

            // During overwatch the target is moving, so its next move tile, rather than its
            // current tile, is used for direction, orthogonality and obstruction.
            if (isOverWatchAttackIn == false)
            {
                orthagonalForFetch = battleControlScript.IsOrthagonalMelee(currentTilePosition, targetScriptIn.currentTilePosition);
                directionVecToTarget = targetScript.currentTilePosition - currentTilePosition;
                // Obstructions are fetched both ways, from attacker to target and back, and both
                // lists are passed to the animation lookup.
                obsArray = battleControlScript.GetObstructedTiles(currentTilePosition, targetScript.currentTilePosition);
                targetObsArray = battleControlScript.GetObstructedTiles(targetScript.currentTilePosition, currentTilePosition);
            }
            else
            {
                orthagonalForFetch = battleControlScript.IsOrthagonalMelee(currentTilePosition, targetScriptIn.characterMovementScript.nextMoveTile.tileGridPosition);
                directionVecToTarget = (targetScriptIn.characterMovementScript.nextMoveTile.tileGridPosition - currentTilePosition);
                obsArray = battleControlScript.GetObstructedTiles(currentTilePosition, targetScriptIn.characterMovementScript.nextMoveTile.tileGridPosition);
                targetObsArray = battleControlScript.GetObstructedTiles(targetScriptIn.characterMovementScript.nextMoveTile.tileGridPosition, currentTilePosition);
            }

            int targetAnimationType = 0;

            // AI targets read their animation type from their item list at
            // selectedEquippedItemPos; player targets read it from selectedItem.
            if (targetScript.charContainer.isPlayerControlled == false)
            {
                targetAnimationType = targetScript.charContainer.charSelectedItemsList[targetScript.selectedEquippedItemPos].animationType;
            }
            else
            {
                targetAnimationType = targetScript.selectedItem.animationType;
            }

            // Target animation types 6 and 7 are treated as type 0 when choosing a pairing.
            if (targetAnimationType == 7 || targetAnimationType == 6)
            {
                targetAnimationType = 0;
            }

            //Start both characters attack routine
            if (thisWeaponAnimationType == 0)
            {
                // Only weapon animation types 0, 2 and 3 are matched here. GetMeleeAnimation's
                // third argument is the inverse of orthagonalForFetch, and element 1 of the
                // returned pairing indexes the reaction lists read in StartMeleeAttack.
                if (orthagonalForFetch == true)
                {
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(0, targetAnimationType, false, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    // The weapon's minimumRange goes into the armourDamageLevelIn slot, and the
                    // pierce flag goes into isWreckinBallAttackIn.
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 0, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
                else
                {
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(0, targetAnimationType, true, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 0, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
            }
            else if (thisWeaponAnimationType == 2)
            {
                if (orthagonalForFetch == true)
                {
                    // This is the same call as for type 0, with 2 passed both to the lookup and as
                    // the coroutine's weapon animation type.
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(2, targetAnimationType, false, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 2, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
                else
                {
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(2, targetAnimationType, true, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 2, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
            }
            else if (thisWeaponAnimationType == 3)
            {
                if (orthagonalForFetch == true)
                {
                    // This is the same call again, with 3 in both places.
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(3, targetAnimationType, false, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 3, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
                else
                {
                    List<int> selectedAnimationPairing = battleControlScript.GetMeleeAnimation(3, targetAnimationType, true, attackIsSuccessful, isCriticalAttack, knocksOutEnemy, directionVecToTarget, targetScript.currentTilePosition, obsArray, targetObsArray);
                    StartCoroutine(StartMeleeAttack(attackIsSuccessful, orthagonalForFetch, selectedAnimationPairing, attackDamage, knocksOutEnemy, isCriticalAttack, appliedStatusEffects, selectedItemPosIn, 3, selectedMeleeWeapon, selectedMeleeWeapon.minimumRange, selectedItemHasPierceEffect, selectedAttackHasTargettedBodyPart, isOverWatchAttackIn, isAOOIn, isAOOTargetOverwatching));
                }
            }

            // Started straight away, without waiting for the attack coroutine to finish.
            StartCoroutine(SetCanEndTurn(0f, false));
        }
    }

    /// <summary>
    /// Plays out an attack whose outcome SetupMeleeAttack has already fixed. For each outcome, the
    /// sign of the pair's timingOffset sets the order. Below zero, the target reacts first and the
    /// attacker swings after |offset| seconds; at zero or above, the attacker swings first and the
    /// target reacts after offset seconds. On a hit it then waits 0.25s and calls ReduceHP, and in
    /// every case it waits for the reaction to end before calling ConcludeMeleeAttack.
    /// </summary>
    IEnumerator StartMeleeAttack(bool attackSucceeds, bool isOrthagonalIn, List<int> selectedAnimationPairIn, float attackDamageIn, bool knockoutTargetIn, bool isCriticalAttack, List<int> appliedStatusEffectsIn, int selectedItemPosIn, int weaponAnimationTypeIn, Item thisMeleeWeaponIn, int armourDamageLevelIn, bool isWreckinBallAttackIn, bool hasTargettedBodyForExtraDamageIn, bool isOverwatchAttackIn = false, bool isAOOIn = false, bool isAOOTargettingOverwatchingCharacter = false)
    {
        // A fixed 0.2s pause comes before any animation starts.
        yield return new WaitForSeconds(0.2f);

        // Only logs when the item the attack was set up with differs from the one now equipped;
        // the attack continues either way.
        if (selectedItemPosIn != selectedEquippedItemPos)
        {
            Debug.Log("CharMainScript.StartMeleeAttack. Equipment change is required.");
        }
        // Holds how long the target's reaction still runs after the timed part below; it is added
        // to the final 0.8s wait.
        float targetAnimationEndsTime = 0f;

        // selectedAnimationPairIn[1] indexes the knockout, impact and evade pair lists of this
        // animation.
        MeleeAnimation currentMeleeAnimation = battleControlScript.GetMeleeAnimationDataFromList(isOrthagonalIn, weaponAnimationTypeIn, selectedAnimationPairIn);

        if (attackSucceeds == true)
        {
            // A knockout takes precedence over a critical heavy impact. This branch never sets
            // targetAnimationEndsTime, so the final wait is just 0.8s.
            if (knockoutTargetIn == true)
            {
                float knockoutTimingOffset = currentMeleeAnimation.knockoutAnimationPairs[selectedAnimationPairIn[1]].timingOffset;

                // Example: an offset of -0.3 starts the KO animation now and the attacker's swing
                // 0.3s later.
                if (knockoutTimingOffset < 0f)
                {
                    targetScript.characterMovementScript.ikScript.DisableIK();
                    targetScript.characterMovementScript.AnimateCharacterKO(currentMeleeAnimation.knockoutAnimationPairs[selectedAnimationPairIn[1]].animationName);

                    yield return new WaitForSeconds(knockoutTimingOffset * -1f);
                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));
                }
                else
                {
                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                    // With a positive offset the KO animation starts offset seconds after the
                    // swing has begun.
                    yield return new WaitForSeconds(knockoutTimingOffset);
                    targetScript.characterMovementScript.ikScript.DisableIK();
                    targetScript.characterMovementScript.AnimateCharacterKO(currentMeleeAnimation.knockoutAnimationPairs[selectedAnimationPairIn[1]].animationName);
                }
            }
            else if (isCriticalAttack == true && selectedAnimationPairIn[1] > 9)
            {
                // The heavy impact plays only for a critical hit whose pair index is above 9, and
                // it always uses heavy pair 0 whatever that index is.
                float impactTimingOffset = currentMeleeAnimation.heavyImpactAnimationPairs[0].timingOffset;
                if (impactTimingOffset < 0f)
                {
                    float animationDuration = currentMeleeAnimation.heavyImpactAnimationPairs[0].animationDuration;
                    // Here the remaining wait is set to the full reaction duration.
                    targetAnimationEndsTime = animationDuration;

                    targetScript.characterMovementScript.ikScript.DisableIK();
                    // IK is switched off for the reaction, and HandleIKStateForPostureAndWeapon is
                    // given the reaction duration plus ikImpactEnableDelay as its delay.
                    targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, currentMeleeAnimation.heavyImpactAnimationPairs[0].animationDuration + ikImpactEnableDelay, true);
                    // A paralyzed target plays no hit reaction, but IK is still switched off and
                    // rescheduled.
                    if (targetScript.charContainer.isParalyzed == false)
                    {
                        targetScript.characterMovementScript.AnimateMeleeHit(currentMeleeAnimation.heavyImpactAnimationPairs[0].animationName);
                    }

                    yield return new WaitForSeconds(impactTimingOffset * -1f);
                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                    // On a heavy impact the defender dialogue always plays, unlike normal impacts
                    // and evades, where it is rolled.
                    battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, true, false, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);

                }
                else
                {
                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                    float animationDuration = currentMeleeAnimation.heavyImpactAnimationPairs[0].animationDuration;
                    // Example: a duration of 1.5 and an offset of 0.4 leave 1.1s of reaction after
                    // the wait; with the 0.8s tail that gives 1.9s before concluding.
                    targetAnimationEndsTime = (animationDuration - impactTimingOffset);

                    yield return new WaitForSeconds(impactTimingOffset);

                    battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, true, false, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);

                    targetScript.characterMovementScript.ikScript.DisableIK();
                    if (targetScript.charContainer.isParalyzed == false)
                    {
                        targetScript.characterMovementScript.AnimateMeleeHit(currentMeleeAnimation.heavyImpactAnimationPairs[0].animationName);
                    }
                    targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, currentMeleeAnimation.heavyImpactAnimationPairs[0].animationDuration + ikImpactEnableDelay, true);

                }
            }
            else
            {
                // On a normal hit the impact pair is chosen by the pairing index, not fixed at 0.
                float impactTimingOffset = currentMeleeAnimation.impactAnimationPairs[selectedAnimationPairIn[1]].timingOffset;

                if (impactTimingOffset < 0f)
                {
                    if (GameOptionsScript.playerLogEnabled == true)
                    {
                        Debug.Log("CharacterMainScript.StartMeleeAttack. Method called. Playing reaction animation first.");
                    }
                    float animationDuration = currentMeleeAnimation.impactAnimationPairs[selectedAnimationPairIn[1]].animationDuration;

                    targetAnimationEndsTime = animationDuration;

                    targetScript.characterMovementScript.ikScript.DisableIK();
                    // Normal impacts add 0.2s more to the IK delay than heavy impacts or evades
                    // do.
                    targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, animationDuration + ikImpactEnableDelay + 0.2f, true);
                    if (targetScript.charContainer.isParalyzed == false)
                    {
                        targetScript.characterMovementScript.AnimateMeleeHit(currentMeleeAnimation.impactAnimationPairs[selectedAnimationPairIn[1]].animationName);
                    }

                    yield return new WaitForSeconds(impactTimingOffset * -1f);
                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                    //Play hit reaction dialogue
                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        // Random.Range with int bounds returns 0 to 9, so a battleDialogueChance
                        // of 3 gives a 30% chance. Defender and attacker lines are rolled
                        // separately, so both, one or neither may play.
                        battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, false, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);
                    }

                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        battleControlScript.battleDialogueScript.GetAttackerHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, thisMeleeWeaponIn.damageType);

                    }
                }
                else
                {
                    float animationDuration = currentMeleeAnimation.impactAnimationPairs[selectedAnimationPairIn[1]].animationDuration;

                    // The remaining reaction time after the wait. For example, a duration of 1.2
                    // and an offset of 0.5 give 0.7s.
                    targetAnimationEndsTime = (animationDuration - impactTimingOffset);

                    StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                    //Play hit reaction dialogue
                    yield return new WaitForSeconds(impactTimingOffset);

                    // The target's reaction starts only after the attacker has been swinging for
                    // offset seconds.
                    targetScript.characterMovementScript.ikScript.DisableIK();
                    if (targetScript.charContainer.isParalyzed == false)
                    {
                        targetScript.characterMovementScript.AnimateMeleeHit(currentMeleeAnimation.impactAnimationPairs[selectedAnimationPairIn[1]].animationName);
                    }
                    targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, animationDuration + ikImpactEnableDelay + 0.2f, true);

                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, false, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);
                    }

                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        battleControlScript.battleDialogueScript.GetAttackerHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, thisMeleeWeaponIn.damageType);

                    }
                }
            }

            // Damage is applied 0.25s after the timed part of the reaction, not at the end of the
            // animations.
            yield return new WaitForSeconds(0.25f);

            // Lethal mode passes 100 as the minimum lethality; otherwise the currently selected
            // item's minimumLethality is used.
            if (combatModeIsLethal == true)
            {
                targetScript.ReduceHP(attackDamageIn, 100, thisMeleeWeaponIn.damageType, appliedStatusEffectsIn, isCriticalAttack, this, false, armourDamageLevelIn, isWreckinBallAttackIn, hasTargettedBodyForExtraDamageIn, false, isOverwatchAttackIn, isAOOIn, isAOOTargettingOverwatchingCharacter, false);
            }
            else
            {
                targetScript.ReduceHP(attackDamageIn, selectedItem.minimumLethality, thisMeleeWeaponIn.damageType, appliedStatusEffectsIn, isCriticalAttack, this, false, armourDamageLevelIn, isWreckinBallAttackIn, hasTargettedBodyForExtraDamageIn, false, isOverwatchAttackIn, isAOOIn, isAOOTargettingOverwatchingCharacter, false);
            }
        }
        else
        {
            // A miss reads the evade pair at the same index that a hit would use for its impact
            // pair.
            float evadeTimingOffset = currentMeleeAnimation.evadeAnimationPairs[selectedAnimationPairIn[1]].timingOffset;
            float evadeDuration = currentMeleeAnimation.evadeAnimationPairs[selectedAnimationPairIn[1]].animationDuration;

            //Chance at confirmed miss to reveal if this character is a martial artist
            if (targetScript.charContainer.faction == 3)
            {
                if (charContainer.isMartialArtist == true)
                {
                    if (gameDataScript.CheckIfIntRollSucceeds(battleControlScript.chanceToRevealTrait))
                    {
                        charContainer.RevealTrait(2);
                    }
                }
            }

            if (evadeTimingOffset < 0f)
            {
                // As with impacts, IK is switched off and rescheduled for the evade duration plus
                // ikImpactEnableDelay, whether or not the evade animation plays.
                targetScript.characterMovementScript.ikScript.DisableIK();
                targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, evadeDuration + ikImpactEnableDelay, true);

                if (targetScript.charContainer.isParalyzed == false)
                {
                    targetScript.characterMovementScript.AnimateCharacterEvade(currentMeleeAnimation.evadeAnimationPairs[selectedAnimationPairIn[1]].animationName);
                }
                Debug.Log("CharacterMainScript.StartMeleeAttack. ik enable delay: " + ikImpactEnableDelay + " animation duration: " + evadeDuration);
                targetAnimationEndsTime = evadeDuration;

                yield return new WaitForSeconds(evadeTimingOffset * -1f);
                StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                //Play hit reaction dialogue
           
                if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                {
                    // On an evade, the defender and attacker dialogue calls pass true in their
                    // evade position.
                    battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, true, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);

                }

                if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                {
                    battleControlScript.battleDialogueScript.GetAttackerHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, true, thisMeleeWeaponIn.damageType);

                }
            }
            else
            {
                StartCoroutine(characterMovementScript.AnimateMeleeAttack(targetScript, currentMeleeAnimation.animationName, currentMeleeAnimation.attackType, thisMeleeWeaponIn.damageType, currentMeleeAnimation.impactTime, attackSucceeds, isCriticalAttack, currentMeleeAnimation.hitlocation, combatModeIsLethal));

                // Waits for the evade offset read again from the pair; this is the same value as
                // evadeTimingOffset.
                yield return new WaitForSeconds(currentMeleeAnimation.evadeAnimationPairs[selectedAnimationPairIn[1]].timingOffset);

                // The remaining evade time, for example 1.0 - 0.3 = 0.7s.
                targetAnimationEndsTime = (evadeDuration - evadeTimingOffset);

                targetScript.characterMovementScript.ikScript.DisableIK();

                if (targetScript.charContainer.isParalyzed == false)
                {
                    targetScript.characterMovementScript.AnimateCharacterEvade(currentMeleeAnimation.evadeAnimationPairs[selectedAnimationPairIn[1]].animationName);
                }
                targetScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(targetScript.selectedEquippedItemAnimationType, evadeDuration + ikImpactEnableDelay, true);

                //Play hit reaction dialogue
                if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                {
                    battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, false, true, thisMeleeWeaponIn.damageType, targetScript.PredictHealthPercent(attackDamageIn),1);
                }

                if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                {
                    battleControlScript.battleDialogueScript.GetAttackerHitReaction(charContainer, targetScript.charContainer, currentMeleeAnimation.impactTime, targetScript.currentTile.tilePhysicalPosition, true, thisMeleeWeaponIn.damageType);

                }

            }

            // The Evade popup appears over the target after evadeTimingOffset seconds, on both
            // evade paths.
            StartCoroutine(targetScript.DelayedInstantiateFloatingTextObject(evadeTimingOffset, "Evade", 0));
        }

        //Wait for the animations to end; an overwatch attack gets an extra pause before the attack concludes
        yield return new WaitForSeconds(targetAnimationEndsTime + 0.8f);

        if(isOverwatchAttackIn == true)
        {
            // Here, 0.8s of tail plus this second gives an overwatch knockout a 1.8s pause after
            // the timed part.
            yield return new WaitForSeconds(1f);
        }

        // Receives the hit, overwatch and AOO flags and finishes the attack after every wait
        // above.
        ConcludeMeleeAttack(attackSucceeds, isOverwatchAttackIn, isAOOIn);
    }
}
