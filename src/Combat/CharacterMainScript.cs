/*
 * Carries out a character's ranged attack, from the checks and dice rolls through the timed shots
 * to the hit reactions. SetupRangedAttack checks ammo and jamming, spends ammo, wear and AP, and
 * rolls every hit, critical and damage value in advance. With a null target it reads the shared
 * multiTargetList and multiAttackTargetEnvironmentObjectList, which must already be filled, and
 * starts StartRangedMultiTargetAttack; otherwise it starts StartRangedSingleTargetAttack. Both
 * coroutines apply the pre-rolled damage shot by shot and finish in ConcludeRangedAttack.
 * HandleHitByRangedFire plays hit or death reactions and can remove a killed character from the
 * attacker's multiTargetList while the multi-target coroutine is still walking that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class CharacterMainScript : MonoBehaviour
{
    /// <summary>
    /// Entry point for a ranged attack. A null targetScriptIn selects the multi-target path built
    /// from the prepared target lists; any other value selects a single-target attack. The optional
    /// body-part arguments scale chance to hit and damage and can add one status effect. Overwatch
    /// and strafe attacks skip the jam check, and isPostAOO is only passed on to the multi-target
    /// coroutine.
    /// </summary>
    public void SetupRangedAttack(CharacterMainScript targetScriptIn, int rangedAttackUseModePosIn, bool isTargettedIn
        , float bodyPartCTHModifierIn = 1, float bodyPartDamageModifierIn = 1, int bodyPartStatusEffectPosIn = -1, bool isOverWatchAttack = false
        , bool isStrafeAttack = false, bool isPostAOO = false)
    {
        // Clears any drawn movement path before the attack runs, so no stale path preview stays on
        // screen during the shots.
        battleControlScript.drawPathScript.ResetPathRenderer();

        // The AOO text is only hidden for faction 0; other factions leave the UI alone.
        if (charContainer.faction == 0)
        {
            battleControlScript.uiManagerScript.HideAOOText();
        }

        // ReduceHP on the single-target path takes a list of status effect positions, so the
        // single optional body-part effect is wrapped in a list. It stays empty when the default
        // of -1 is passed.
        List<int> bodyApplyStatusEffectPosList = new List<int>();

        // -1 is the sentinel for no body-part status effect, so nothing is added in that case.
        if (bodyPartStatusEffectPosIn != -1)
        {
            bodyApplyStatusEffectPosList.Add(bodyPartStatusEffectPosIn);
        }

        // Set only for a targeted attack whose CTH modifier is exactly 1.0, that is a targeted
        // part with no hit penalty. It is passed to ReduceHP as the flag for extra armour damage.
        bool isTargettingBodyForMoreArmourDamage = false;

        if (isTargettedIn && bodyPartCTHModifierIn == 1.0f)
        {
            isTargettingBodyForMoreArmourDamage = true;
        }

        // The ammo check comes first because everything below spends ammo and AP. Without enough
        // ammo the else branch either warns the player or makes the AI reload.
        if (selectedItem.CheckIfEnoughAmmoForAttack(rangedAttackUseModePosIn) == true)
        {
            // Only player-controlled characters roll for jams, and then only on normal attacks;
            // overwatch and strafe shots never trigger the roll.
            if (charContainer.isPlayerControlled)
            {
                if (isOverWatchAttack == false && isStrafeAttack == false)
                {
                    CheckIfWeaponJams();
                }
            }

            // A jam stops the attack only when the character is in faction 0. Nothing is spent in
            // that case, and input is handed back to the player.
            if (selectedItem.isJammed && charContainer.faction == 0)
            {
                NotifyPlayerThatWeaponIsJammed();

                // Targeted attacks lock input while the player aims, so after a jam the input
                // lock, player input and end-turn permission are all restored here.
                if (isTargettedIn)
                {
                    battleControlScript.UnlockUserInput();
                    battleControlScript.EnablePlayerInput();
                    battleControlScript.canEndTurn = true;
                }
            }
            else
            {
                // Ammo, item wear and the equipped-item display are all updated before any dice
                // are rolled, so a shot that misses still consumes them.
                selectedItem.ReduceAmmo(rangedAttackUseModePosIn);
                ApplyItemDeteriorationFromUse(selectedItem, rangedAttackUseModePosIn);
                battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();

                // This roll can waive the AP cost for this one attack, which is why it runs once
                // per attack and not once per shot.
                bool attackCostsAP = CheckIfAttackCostsAP(selectedItem);

                if (attackCostsAP)
                {
                    // A targeted shot costs one AP more than the use mode's base cost; for
                    // example, a base cost of 4 becomes 5.
                    int apCost = ReturnAPNeededForPassedItemUseMode(selectedItem, rangedAttackUseModePosIn);

                    if (isTargettedIn)
                    {
                        apCost++;
                    }
                    ReduceAP(apCost);
                }
                
                // The number of shots is fixed here and reused for every hit/miss roll below, so
                // each target gets one roll per shot of the burst.
                int numberOfShots = selectedItem.GetNumberOfAttacksInUseMode(rangedAttackUseModePosIn);

                // These counters add up over every character target on the multi path; environment
                // objects never change them. ConcludeRangedAttack receives them at the end.
                int noOfHits = 0;
                int noOfMisses = 0;

                // A null target means a cone attack against the lists already filled in
                // multiTargetList and multiAttackTargetEnvironmentObjectList.
                if (targetScriptIn == null)
                {
                    // The falloff range is 20% past the weapon's effective range. For example, a
                    // maxEffectiveRange of 10 gives 12.
                    float maxWeaponRange = selectedItem.maxEffectiveRange * 1.2f;

                    Debug.Log("CharacterMainScript.SetupRangedAttack. Number of character: " + multiTargetList.Count
                        + " /objects: " + multiAttackTargetEnvironmentObjectList.Count + " weapon range: " + maxWeaponRange);

                    // Marks the character as being at the position the shotgun attack was fired
                    // from.
                    isInShotgunOrigin = true;

                    // Counts criticals over all character targets, so the perk charge below is
                    // reset if any target took a critical.
                    int criticalCounter = 0;

                    float distanceFromCharacter = 0;
                    float rangePcntOutOfTen = 0;
                    float reductionPercent = 0;
                    float criticalChance = 0;

                    // For each character target this rolls hits and criticals and computes damage,
                    // storing everything on the target entry. The coroutine later reads the same
                    // entries by shot index.
                    for (int i = 0; i < multiTargetList.Count; i++)
                    {
                        // Critical chance depends on the target, so it is worked out again for
                        // each entry.
                        criticalChance = GetCriticalChance(multiTargetList[i].targetCharacterScript);
                        // One hit/miss roll per shot against this target's own chance to hit,
                        // stored in its hitMissList.
                        multiTargetList[i].hitMissList = battleControlScript.ReturnBoolCTHList(multiTargetList[i].chanceToHit, numberOfShots);
                        // Criticals are rolled from the hit list, so they line up by shot index
                        // with hitMissList.
                        multiTargetList[i].critHitList = battleControlScript.ReturnCriticalHitsList(multiTargetList[i].targetCharacterScript, multiTargetList[i].hitMissList
                            , criticalChance);

                        Debug.Log("CharacterMainScript.SetupRangedAttack. [Multi] Number of attacks: " + numberOfShots
                            + " elementes in hit miss list: " + multiTargetList[i].hitMissList.Count);
                        criticalCounter += battleControlScript.ReturnNumberOfCriticalsInList(multiTargetList[i].critHitList);

                        // damageList gets one value per shot, with 0 for a miss, so damageList[i]
                        // matches hitMissList[i] and critHitList[i] when the coroutine reads them.
                        for (int j = 0; j < multiTargetList[i].hitMissList.Count; j++)
                        {
                            if (multiTargetList[i].hitMissList[j])
                            {
                                // Distance is measured from this character's transform to the
                                // target's and is the same for every shot at that target.
                                distanceFromCharacter = Vector3.Distance(this.gameObject.transform.position, multiTargetList[i].targetCharacterScript.transform.position);
                                // Distance as a fraction of maxWeaponRange, clamped below to
                                // between 0 and 1.
                                rangePcntOutOfTen = distanceFromCharacter / maxWeaponRange;

                                if (rangePcntOutOfTen > 1.0f)
                                {
                                    rangePcntOutOfTen = 1.0f;
                                }
                                else if (rangePcntOutOfTen < 0.0f)
                                {
                                    rangePcntOutOfTen = 0.0f;
                                }

                                // Maps the range fraction to a value between 1.0 at point-blank
                                // and 0.5 at or past max range. For example, 6 units with a max of
                                // 12 gives 0.5, and (1 - 0.5) / 2 + 0.5 = 0.75.
                                reductionPercent = ((1.0f - rangePcntOutOfTen) / 2) + 0.5f;

                                // The range-based value goes in as the reduction argument, and the
                                // overwatch shotgun flag is always false on this path.
                                multiTargetList[i].damageList.Add(battleControlScript.CalculateAndReturnRangedDamage(this, multiTargetList[i].targetCharacterScript, selectedItem,
                                    multiTargetList[i].critHitList[j], bodyPartDamageModifierIn, reductionPercent, false));
                                noOfHits++;
                            }
                            else
                            {
                                // A miss adds a zero so that the damage indices stay in step with
                                // the shot indices.
                                multiTargetList[i].damageList.Add(0.0f);
                                noOfMisses++;
                            }
                        }
                    }

                    // Destructible objects roll against their own chance to hit with the same
                    // number of shots, but they take no damage values and do not count as hits.
                    for (int k = 0; k < multiAttackTargetEnvironmentObjectList.Count; k++)
                    {
                        // Each object's hit/miss list is kept only to set isAHit below.
                        multiAttackTargetEnvironmentObjectList[k].hitMissList = battleControlScript.ReturnBoolCTHList(multiAttackTargetEnvironmentObjectList[k].chanceToHit, numberOfShots);

                        for (int j = 0; j < multiAttackTargetEnvironmentObjectList[k].hitMissList.Count; j++)
                        {
                            if (multiAttackTargetEnvironmentObjectList[k].hitMissList[j])
                            {
                                // isAHit only ever goes from false to true here, so one hit in the
                                // burst is enough, and extra hits change nothing.
                                multiAttackTargetEnvironmentObjectList[k].isAHit = true;
                            }
                        }
                    }

                    // The critical-charge perk (flag at index 35) changes only when at least one
                    // shot hit a character. Any critical resets the charge to 0; otherwise it
                    // rises by criticalChargePerAttackIncrease for each hit, so three hits with no
                    // critical add three increments.
                    if (noOfHits > 0)
                    {
                        if (charContainer.charPerkList[35])
                        {
                            if (criticalCounter > 0)
                            {
                                criticalChanceCharge = 0;
                            }
                            else
                            {
                                criticalChanceCharge += Enums.criticalChargePerAttackIncrease * noOfHits;
                            }
                        }
                    }


                    // The rolls are done, and the coroutine plays the shots over time and applies
                    // the stored damage.
                    StartCoroutine(StartRangedMultiTargetAttack(numberOfShots, noOfHits, noOfMisses, isPostAOO));
                }
                else
                {
                    // Stored in the targetScript field because the single-target coroutine and the
                    // dialogue calls read the field rather than the argument.
                    targetScript = targetScriptIn;
                    // The chance to hit includes the body-part modifier and overwatch state; it is
                    // worked out once and used for every shot in the burst.
                    int chanceToHit = battleControlScript.GetRangedChanceToHit(this, currentTilePosition, targetScript, 0, 
                        rangedAttackUseModePosIn, bodyPartCTHModifierIn, true, isOverWatchAttack);
                    // One hit/miss roll per shot; criticals are then rolled from this list so the
                    // two line up by index.
                    List<bool> enemyHitOrMissList = battleControlScript.ReturnBoolCTHList(chanceToHit, numberOfShots);
                    float criticalChance = GetCriticalChance(targetScript);
                    List<bool> critOrNoCritList = battleControlScript.ReturnCriticalHitsList(targetScript, enemyHitOrMissList, criticalChance);

                    if (GameOptionsScript.playerLogEnabled)
                    {
                        Debug.Log("CharacterMainScript.SetupRangedAttack. Method called. Chance to hit: " + chanceToHit +
                        " body part modified CTH: " + bodyPartCTHModifierIn + " crit: " + criticalChance);
                    }

                    bool isTargettingForOverwatchShotgunBonus = false;

                    // An overwatch attack with a shotgun sets the bonus flag that is passed to the
                    // damage calculation for every hit.
                    if (isOverWatchAttack)
                    {
                        if (selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun)
                        {
                            if (GameOptionsScript.playerLogEnabled)
                            {
                                Debug.Log("CharacterMainScript.SetupRangedAttack. Shotgun attack in overwatch, boosting damage");
                            }
                            isTargettingForOverwatchShotgunBonus = true;
                        }
                    }

                    // Damage is computed ahead of time with one value per shot and 0 for misses,
                    // so it lines up with enemyHitOrMissList by index.
                    List<float> attackDamageList = new List<float>();

                    // On this path damage is not scaled by range; the reduction argument is always
                    // 1.0.
                    for (int i = 0; i < enemyHitOrMissList.Count; i++)
                    {
                        if (enemyHitOrMissList[i])
                        {
                            noOfHits++;
                            attackDamageList.Add(battleControlScript.CalculateAndReturnRangedDamage(this, targetScript, selectedItem,
                                critOrNoCritList[i], bodyPartDamageModifierIn, 1.0f, isTargettingForOverwatchShotgunBonus));
                        }
                        else
                        {
                            attackDamageList.Add(0.0f);
                        }
                    }

                    // Started before the attack coroutine, with no delay.
                    StartCoroutine(SetCanEndTurn(0.0f, false));

                    // Same perk-charge rule as the multi path: the charge only changes when
                    // something hit. Any critical resets it to 0, otherwise it grows by one
                    // increment per hit.
                    if (noOfHits > 0)
                    {
                        int criticalCount = battleControlScript.ReturnNumberOfCriticalsInList(critOrNoCritList);

                        if (charContainer.charPerkList[35])
                        {
                            if (criticalCount > 0)
                            {
                                criticalChanceCharge = 0;
                            }
                            else
                            {
                                criticalChanceCharge += Enums.criticalChargePerAttackIncrease * noOfHits;
                            }
                        }
                    }

                    // Passes the pre-rolled hit, critical and damage lists so the coroutine only
                    // plays them back. The use mode passed is the currently selected one, not
                    // rangedAttackUseModePosIn.
                    StartCoroutine(StartRangedSingleTargetAttack(targetScript, enemyHitOrMissList, critOrNoCritList, noOfHits, attackDamageList, selectedEquippedItemUseMode,
                        isTargettingBodyForMoreArmourDamage, bodyApplyStatusEffectPosList, isOverWatchAttack));
                }
            }

        }
        else
        {
            // Out of ammo: players get a notification, while AI characters drop their queued
            // orders and take a reload order in their place.
            if (charContainer.isPlayerControlled)
            {
                NotifyNotEnoughAmmo();
            }
            else
            {
                characterAIScript.ClearMetaOrderListAndGetReloadOrder();
            }

        }
    }

    /// <summary>
    /// Toggles cone-of-fire aiming. Turning it on only works when the selected item is a shotgun;
    /// any other weapon leaves the state unchanged. The move cost, path preview and AOO text are
    /// cleared first either way.
    /// </summary>
    public void ToggleShotgunFiringMode()
    {
        battleControlScript.UpdatePlayerCharacterCurrentMoveCost(0);
        battleControlScript.drawPathScript.ResetPathRenderer();
        battleControlScript.uiManagerScript.HideAOOText();

        // Turning the mode off resets the AP preview to zero.
        if (isInShotgunFireMode)
        {
            coneOfFireScript.DisableShotgunFiringMode();
            battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);
        }
        else
        {
            // When the mode is turned on, the AP preview shows the AP cost of the currently
            // selected use mode.
            if (selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun)
            {
                coneOfFireScript.EnableShotgunFiringMode();
                battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(selectedItem.useModes[selectedEquippedItemUseMode].apCost, 0, charContainer);
            }
        }
    }

    /// <summary>
    /// Empties both the character and environment target lists. The multi-target coroutine calls
    /// this after a post-AOO attack so the next cone selection starts empty.
    /// </summary>
    public void ClearMultiTargetList()
    {
        multiTargetList.Clear();
        multiAttackTargetEnvironmentObjectList.Clear();
        Debug.Log("CharacterMainScript.ClearMultiTargetList. Number of Targets in List: " + multiTargetList.Count);
    }

    /// <summary>
    /// Removes at most one entry, the first whose characterID matches. HandleHitByRangedFire calls
    /// it when a shotgun hit kills that character.
    /// </summary>
    public void RemoveTargetFromMultiTargetList(CharacterMainScript characterScriptIn)
    {
        Debug.Log("CharacterMainScript.RemoveTargetFromMultiTargetList. Pre List count: " + multiTargetList.Count);

        if (multiTargetList.Count > 0)
        {
            // The loop breaks right after RemoveAt, so the index shift that removal causes is
            // never read.
            for (int i = 0; i < multiTargetList.Count; i++)
            {
                if (multiTargetList[i].characterID == characterScriptIn.characterID)
                {
                    multiTargetList.RemoveAt(i);
                    break;
                }
            }
        }

        Debug.Log("CharacterMainScript.RemoveTargetFromMultiTargetList. Post List count: " + multiTargetList.Count);
    }

    /// <summary>
    /// Plays back a cone attack whose hits, criticals and damage were rolled in SetupRangedAttack.
    /// It fires numberOfShotsIn shots, applies damage per target per shot, sets off destructible
    /// objects after the last shot, and returns the character from a strafe position if needed.
    /// </summary>
    IEnumerator StartRangedMultiTargetAttack( int numberOfShotsIn, int noHitsIn, int noMissesIn, bool isPostAOO = false)
    {
        
        Debug.Log("CharacterMainScript.StartRangedMultiTargetAttack. Co routine started. Enemies: " + multiTargetList.Count
            + " / objects: " + multiAttackTargetEnvironmentObjectList.Count + " is post AOO: " + isPostAOO);
        // Removes the strafe location markers before firing; for shotguns they are created again
        // after the burst.
        coneOfFireScript.ClearAllStrafeLocationMarkers();

        // Every character target is told it is under attack before any shot is fired; null entries
        // are skipped.
        for (int i = 0; i < multiTargetList.Count; i++)
        {
            if (multiTargetList[i].targetCharacterScript != null)
            {
                battleControlScript.NotifyEnemyTheyAreUnderAttack(multiTargetList[i].targetCharacterScript, this);
            }
        }


        // Players wait 0.8 seconds for the aim animation. AI characters use a 0.6 second aim blend
        // but wait a full 1.0 second.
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

        // The muzzle effect is placed once at the bullet spawn point, before the burst; the shots
        // below reuse that position.
        int firearmEffectPosition = GetFirearmEffectPosition(selectedItem.rangedWeaponClass);
        weaponListObjectScript.gunEffectTransformList[firearmEffectPosition].position = characterMovementScript.weaponListObjectScript.bulletSpawnPointList[selectedEquippedItemBulletSpawnPoint].position;

        // With no character or object targets, only one set of firing effects plays and the attack
        // ends at once.
        if (multiTargetList.Count > 0 || multiAttackTargetEnvironmentObjectList.Count > 0)
        {
            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharacterMainScript.StartRangedMultiTargetAttack. Firing: " + numberOfShotsIn + " against: " + multiTargetList.Count + " enemies and " 
                + multiAttackTargetEnvironmentObjectList.Count + " objects");
            }

            // Each pass is one shot: effects, sound and camera shake, then a 0.1 second delay
            // before that shot's hits are applied to every target.
            for (int i = 0; i < numberOfShotsIn; i++)
            {
                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("CharacterMainScript.StartRangedMultiTargetShot. Shot: " + i + " of: " + (numberOfShotsIn - 1));
                }

                weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);
                weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);
                StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.10f, 0.15f));
                yield return new WaitForSeconds(0.1f);
                
                // Walks the targets backwards because a fatal hit removes that target from
                // multiTargetList during the loop, and going in reverse keeps the unvisited
                // indices valid.
                for (int j = multiTargetList.Count - 1; j > -1; j--)
                {
                    // Guards against a target list that shrank during this shot, or a hit list
                    // shorter than the shot index. Such entries are only logged, and never
                    // indexed.
                    if (j < multiTargetList.Count && i < multiTargetList[j].hitMissList.Count)
                    {
                        if (multiTargetList[j].hitMissList[i])
                        {
                            if (GameOptionsScript.playerLogEnabled)
                            {
                                Debug.Log("CharacterMainScript.StartRangedMultiTargetShot. Shot: " + i + " against target: " + j + " ( id: " + multiTargetList[j].characterID + ") of " + multiTargetList.Count + " is a HIT");
                            }
                            bool isMessageSent = false;
                            bool grazesLimbs = false;

                            // The perk flag at index 33 with a shotgun sets isMessageSent, which
                            // is passed on as the last ReduceHP argument.
                            if (selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun && charContainer.charPerkList[33])
                            {
                                if (GameOptionsScript.playerLogEnabled)
                                {
                                    Debug.Log("CharacterMainScript.StartMultiRangedAttack. Is message sent");
                                }
                                isMessageSent = true;
                            }
                            else
                            {
                                if (GameOptionsScript.playerLogEnabled)
                                {
                                    Debug.Log("CharacterMainScript.StartMultiRangedAttack. Is NOT message sent");
                                }
                            }

                            // With a shotgun and the perk flag at index 50, each hit rolls against
                            // grazedLimbsStatusEffectChance for an extra limb status effect.
                            if (selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun && charContainer.charPerkList[50]
                                && battleControlScript.gameDataScript.CheckIfIntRollSucceeds(Enums.grazedLimbsStatusEffectChance))
                            {
                                grazesLimbs = true;
                                Debug.Log("CharacterMainScript.StartMultiTargetAttack. Grazes limbs");
                            }

                            // The target is captured before damage because HandleHitByRangedFire
                            // may remove it from multiTargetList. After that, index j could point
                            // at another target or be out of range.
                            CharacterMainScript hitTargetScript = multiTargetList[j].targetCharacterScript;

                            // Lethal combat forces lethal damage; otherwise the item's minimum
                            // lethality applies. In both cases HandleHitByRangedFire gets the
                            // attacker with the shotgun flag set, so a kill also removes the
                            // target from this list.
                            if (combatModeIsLethal)
                            {
                                multiTargetList[j].targetCharacterScript.ReduceHP(multiTargetList[j].damageList[i], Enums.LethalityPercent.forceLethal
                                    , (int)Enums.armourDamageAndFacilityBonusTypeEnum.Firearm, null, multiTargetList[j].critHitList[i], this, false, (int)Enums.armourDamageLevel.Low, false, false
                                    , isMessageSent);
                                HandleHitByRangedFire(multiTargetList[j].targetCharacterScript, this, true);
                            }
                            else
                            {
                                // Non-lethal mode: the item's minimumLethality is passed in place
                                // of forceLethal. The damage and critical flag still come from the
                                // pre-rolled lists for this target and shot.
                                multiTargetList[j].targetCharacterScript.ReduceHP(multiTargetList[j].damageList[i], selectedItem.minimumLethality
                                    , (int)Enums.armourDamageAndFacilityBonusTypeEnum.Firearm, null, multiTargetList[j].critHitList[i], this, false, (int)Enums.armourDamageLevel.Low, false, false
                                    , isMessageSent);

                                HandleHitByRangedFire(multiTargetList[j].targetCharacterScript, this, true);
                            }

                            // Uses the reference captured before damage, since the list entry may
                            // already be gone.
                            if (grazesLimbs)
                            {
                                // Random.Range with int bounds excludes the maximum, so this is a
                                // 50/50 pick between shaky hands and hamstrung, each applied with
                                // 0.5.
                                if(UnityEngine.Random.Range(0, 2) == 0)
                                {
                                    hitTargetScript.charContainer.ApplyShakyHandsStatusEffect(0.5f);
                                }
                                else
                                {
                                    hitTargetScript.charContainer.ApplyHamstrungStatusEffect(0.5f);
                                }
                                
                            }
                        }
                        else
                        {
                            if (GameOptionsScript.playerLogEnabled)
                            {
                                Debug.Log("CharacterMainScript.StartRangedMultiTargetShot. Shot: " + i + " against target: " + j + " ( id: " + multiTargetList[j].characterID + ") of " + multiTargetList.Count + " is a MISS");
                            }
                            // The "Miss" text appears above the missed target after 0.2 seconds.
                            StartCoroutine(multiTargetList[j].targetCharacterScript.DelayedInstantiateFloatingTextObject(0.2f, "Miss", 0));
                        }
                    }
                    else
                    {
                        // This branch only logs; it applies no damage and spawns no text.
                        if (GameOptionsScript.playerLogEnabled)
                        {
                            Debug.LogError("CharacterMainScript.StartRangedMultiTargetShot. ERROR AOB on shot: " + i + " target: " + j);
                        }
                    }
                    
                }

                // Pause after each shot's hits are applied, so a full shot cycle lasts at least
                // 0.25 seconds.
                yield return new WaitForSeconds(0.15f);

                // Environment objects react only once, after the final shot, so every shot has
                // played before any of them detonates.
                if(i == (numberOfShotsIn - 1))
                {
                    Debug.Log("CharacterMainScript.StartRangedMultiTargetAttack. Method called. Shot " + i + " is the last");
                    // this is the combat function that handles destrutible objects in combat
                    for (int j = 0; j < multiAttackTargetEnvironmentObjectList.Count; j++)
                    {
                        // Objects flagged in SetupRangedAttack are prepared for detonation, with
                        // this character passed as the cause.
                        if (multiAttackTargetEnvironmentObjectList[j].isAHit)
                        {
                            multiAttackTargetEnvironmentObjectList[j].ieoScript.PrepareInteractableObjectForDetonation(this);
                        }
                    }
                }
                
            }

            // Logs whether the character is at the strafe origin before the return strafe below is
            // considered.
            Debug.Log("CharacterMainScript.StartMultiTargetAttack. Is in strafe origin: " + characterMovementScript.isInStrafeOrigin);

            // If the character left its origin to shoot, it waits, strafes back from the selected
            // full-cover tile to its current tile, and then waits 1.5 seconds for that movement.
            if (!characterMovementScript.isInStrafeOrigin)
            {
                Debug.Log("CharacterMainScript.StartMultiTargetAttack.");
                yield return new WaitForSeconds(0.25f);
                // The destination comes from fullCoverAdjacentMovementTiles at
                // selectedFullCoverMovePosition, so that index must be valid for this list.
                characterMovementScript.SetupStrafe(fullCoverAdjacentMovementTiles[selectedFullCoverMovePosition], currentTile
                    , true, null);
                yield return new WaitForSeconds(1.5f);
            }

            // For shotguns the strafe markers removed at the start of the attack are created
            // again.
            if (selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun)
            {
                coneOfFireScript.InstantiateStrafeLocationMarkers();
            }

            

            // Player characters get the cone-of-fire detector back. After an attack of
            // opportunity, every target list, including the no-LOS lists, is also cleared.
            if (charContainer.isPlayerControlled)
            {
                coneOfFireScript.SetConeOfFireDetectorActiveState(true);

                if (isPostAOO)
                {
                    ClearMultiTargetList();
                    noLosMultiTargetList.Clear();
                    noLosMultiAttackTargetEnvironmentObjectList.Clear();
                }
            }

            // Environment objects are not included in these hit and miss totals.
            ConcludeRangedAttack(noHitsIn, noMissesIn);
        }
        else
        {
            // No targets: one shot is played purely for show and the attack ends without waiting.
            weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);
            weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);
            StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.10f, 0.15f));

            ConcludeRangedAttack(noHitsIn, noMissesIn);
        }
    }

    /// <summary>
    /// Plays back a single-target burst using the hit, critical and damage lists rolled in
    /// SetupRangedAttack; the lists must share indices. It works on the targetScript field for
    /// aiming, effects and dialogue, and on targetScriptIn for damage and reactions.
    /// </summary>
    IEnumerator StartRangedSingleTargetAttack(CharacterMainScript targetScriptIn, List<bool> hitAndMissList, List<bool> criticalHitList, int noOfSuccessfulAttacksIn, List<float> attackDamageList
        , int useModePositionIn, bool isTargettingBodyForMoreArmourDamageIn, List<int> appliedStatusEffectsIn
        , bool isOverwatchAttackIn = false)
    {

        // The first shot waits longer for the ready-to-fire animation; later shots follow each
        // other quickly.
        bool isFirstShot = true;
        isFiring = true;

        // Stays -1 when nothing hit. An overwatch attack uses it so the hit reaction plays only on
        // the last hit.
        int lastHitPos = -1;

        // Scans the whole list so that lastHitPos ends up as the highest index that hit.
        for (int i = 0; i < hitAndMissList.Count; i++)
        {
            if (hitAndMissList[i])
            {
                lastHitPos = i;
            }
        }
        
        // Turns to face the target and alerts it before the aim wait, so the target reacts from
        // the start.
        characterMovementScript.StartStationaryRotationToPhysicalPosition(targetScript.characterMovementScript.transform.position);

        battleControlScript.NotifyEnemyTheyAreUnderAttack(targetScript, this);
        battleControlScript.cameraControlScript.CheckIfRangedAttackerAndDefenderWithinFieldOfView(this, targetScript);

        // Same aim timing as the multi-target coroutine: 0.8 seconds for players, 1.0 second for
        // AI.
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


        // Each pass is one shot. A hit waits for the bullet's travel time before damage is
        // applied; a miss fires a stray bullet and may trigger dialogue.
        for (int i = 0; i < hitAndMissList.Count; i++)
        {
            // 0.3 seconds before the first shot and 0.05 seconds between the rest; for example,
            // three shots take about 0.4 seconds of these waits in total, not counting bullet
            // travel.
            if (isFirstShot)
            {
                characterMovementScript.SetReadyToFireAnimatorParameter(true);
                yield return new WaitForSeconds(0.3f);
                isFirstShot = false;
            }
            else
            {
                yield return new WaitForSeconds(0.05f);
            }

            // The effect position is looked up for every shot and used to pick which muzzle effect
            // plays.
            int firearmEffectPosition = GetFirearmEffectPosition(selectedItem.rangedWeaponClass);
            weaponListObjectScript.gunEffectTransformList[selectedItem.rangedWeaponClass].position = characterMovementScript.weaponListObjectScript.bulletSpawnPointList[selectedEquippedItemBulletSpawnPoint].position;

            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharacterMainScript.StartRangedAttack. selected item is: " + selectedItem.name + " ranged weapon clas: " + selectedItem.rangedWeaponClass + " bullet spawn point is: " + selectedEquippedItemBulletSpawnPoint);
            }

            
            // Hit: effects play first, then the code waits for the bullet to arrive before
            // applying the damage.
            if (hitAndMissList[i])
            {

                weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);
                weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);
                StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.10f, 0.15f));

                // Only non-shotguns draw a bullet aimed at the target's body transform; shotgun
                // hits show only the muzzle effect.
                if (selectedItem.rangedWeaponClass != (int)Enums.RangedWeaponClassEnum.Shotgun)
                {
                    battleControlScript.FireBulletAtLocation(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position
                        , targetScript.bodyTargetTransform.position, true, targetScript.characterID, true);
                }



                // Bullet travel time assumes 30 units per second; for example, 15 units takes 0.5
                // seconds. The distance also goes to the dialogue reaction as a whole number.
                float attackDistance = Vector3.Distance(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position, targetScript.bodyTargetTransform.position);

                float timeToHit = attackDistance / 30;

                yield return new WaitForSeconds(timeToHit);
                bool thisAttackIsCritical = criticalHitList[i];

                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("CharMainScript.StartRangedAttack. Attack has succeeded. Hit miss count: " + hitAndMissList.Count
                    + " attack damage list: " + attackDamageList.Count);
                }

                // As in the multi path, lethal combat forces lethality and otherwise the item's
                // minimumLethality applies. This path also passes the status effects, the armour
                // flag, the overwatch flag and isWeakSpotActive.
                if (combatModeIsLethal)
                {
                    targetScriptIn.ReduceHP(attackDamageList[i], Enums.LethalityPercent.forceLethal
                            , (int)Enums.armourDamageAndFacilityBonusTypeEnum.Firearm, appliedStatusEffectsIn, thisAttackIsCritical, this, false, (int)Enums.armourDamageLevel.Low
                            , false, isTargettingBodyForMoreArmourDamageIn, false, isOverwatchAttackIn, false, false, isWeakSpotActive);

                    // Random.Range(0, 10) returns 0 to 9, so battleDialogueChance is a chance out
                    // of ten; for example, 3 gives a 30% chance for each hit.
                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, 0.1f
                            , targetScript.currentTile.tilePhysicalPosition, thisAttackIsCritical, false, 2, targetScript.PredictHealthPercent(attackDamageList[i])
                            , (int)attackDistance);
                    }
                }
                else
                {
                    targetScriptIn.ReduceHP(attackDamageList[i], selectedItem.minimumLethality
                            , (int)Enums.armourDamageAndFacilityBonusTypeEnum.Firearm, appliedStatusEffectsIn, thisAttackIsCritical, this, false, (int)Enums.armourDamageLevel.Low
                            , false, isTargettingBodyForMoreArmourDamageIn, false, isOverwatchAttackIn, false, false, isWeakSpotActive);

                    if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                    {
                        battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, 0.1f
                            , targetScript.currentTile.tilePhysicalPosition, thisAttackIsCritical, false, 2, targetScript.PredictHealthPercent(attackDamageList[i])
                            , (int)attackDistance);
                    }
                }

                // In overwatch only the last hit plays the hit reaction; every other attack plays
                // it after each hit. No attacker is passed, so nothing is removed from a target
                // list.
                if (isOverwatchAttackIn)
                {
                    if (i == lastHitPos)
                    {
                        Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. Last hit is: " + lastHitPos);
                        HandleHitByRangedFire(targetScriptIn, null, false);
                    }
                }
                else
                {
                    HandleHitByRangedFire(targetScriptIn, null, false);
                }
            }
            else
            {
                // A miss raycasts for a point away from the target and fires a visible bullet in
                // that direction.
                Vector3 missedBulletDirection = battleControlScript.RayCastForMissedRangedAttackTarget(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position
                    , targetScript.bodyTargetTransform.position, -1);

                weaponListObjectScript.gunEffectScriptList[firearmEffectPosition].HandleFiringEffects(transform.rotation);
                weaponListObjectScript.weaponSFXScript.PlayShootingSound(selectedItem.weaponAttackSoundInt);
                StartCoroutine(battleControlScript.cameraControlScript.Shake(0.0f, 0.10f, 0.15f));

                battleControlScript.FireBulletInDirection(characterMovementScript.weaponListObjectScript.currentBulletSpawnPoint.position
                    , missedBulletDirection
                    , false, true, targetScript.characterID);

                // This "Miss" text is started on this character's own object, not on the target.
                StartCoroutine(DelayedInstantiateFloatingTextObject(0.2f, "Miss", 0));

                // Dialogue on a miss uses a 0.5 second delay and a fixed distance of 1, and reads
                // the damage entry, which is 0 for a miss.
                if (UnityEngine.Random.Range(0, 10) < battleDialogueChance)
                {
                    battleControlScript.battleDialogueScript.GetDefenderHitReaction(charContainer, targetScript.charContainer, 0.5f
                    , targetScript.currentTile.tilePhysicalPosition, false, true, 2, targetScript.PredictHealthPercent(attackDamageList[i]), 1);
                }
            }
        }

        // Same return strafe as the multi path, with the overwatch flag passed and a slightly
        // longer 1.8 second wait.
        if (!characterMovementScript.isInStrafeOrigin)
        {
            Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. Setting up strafe. Movement tiles: " + fullCoverAdjacentMovementTiles.Count + " / requested pos: " + selectedFullCoverMovePosition);
            yield return new WaitForSeconds(0.25f);
            characterMovementScript.SetupStrafe(fullCoverAdjacentMovementTiles[selectedFullCoverMovePosition], currentTile
                , true, null, -1, false, 1.0f, 1.0f, -1, isOverwatchAttackIn);
            yield return new WaitForSeconds(1.8f);
        }

        // Overwatch ends with a wait of 1.0 second for a single shot or 1.5 for a burst. Then the
        // outstanding-overwatch counter is decremented and the target's interrupted movement
        // resumes.
        if (isOverwatchAttackIn)
        {
            if (hitAndMissList.Count == 1)
            {
                Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. End. " + charContainer.characterName + " single shot ranged.");
                yield return new WaitForSeconds(1.0f);
            }
            else
            {
                Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. End. " + charContainer.characterName + " multi shot ranged.");
                yield return new WaitForSeconds(1.5f);
            }

            // Decremented once per overwatch attack, whether it hit or missed.
            battleControlScript.overwatchManager.DecrementOutstandingOverwatchAttacks();

            Debug.Log("CharacterMainScript.StartRangedSingleTargetAttack. Non strafe overwatch with no hits. Resuming enemy");
            StartCoroutine(targetScriptIn.characterMovementScript.ResumeMovementAndAnimationPostOverwatch(1.0f));
        }

        // Misses are the total shot count minus the successful attacks; for example, 5 shots with
        // 2 hits reports 3 misses.
        ConcludeRangedAttack(noOfSuccessfulAttacksIn, hitAndMissList.Count - noOfSuccessfulAttacksIn);
    }

    public void ApplyShotgunDamageToAdditionalCharacters(int attackNumberIn)
    {
        for (int i = 0; i < multiTargetList.Count; i++)
        {
        }
    }

    /// <summary>
    /// Rolls for a jam only when the item's condition is at or below 0.5; better items never jam.
    /// Success sets isJammed on the item, and SetupRangedAttack checks that flag right after this
    /// call.
    /// </summary>
    public void CheckIfWeaponJams()
    {
        // The condition is a fraction of the item's maximum; the thresholds below read it on a 0
        // to 1 scale.
        float condition = selectedItem.ReturnItemConditionPercent();
        float jamPercent = 0;

        bool isSucceeded = false;

        if (condition <= 0.5f)
        {
            // Jam chance rises linearly from 25 at condition 0.5 to 100 at condition 0. For
            // example, condition 0.3 gives 25 + 0.2 × 150 = 55.
            jamPercent = 25 + (((0.5f - condition) * 150));

            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharacterMainScript.CheckIfWeaponJams. This weapon can jam. Condition is: " + condition + " Jam %: " + jamPercent);
            }

            // The result only matters when the roll succeeds; a failed roll leaves the current jam
            // flag as it was.
            isSucceeded = battleControlScript.CheckIfRollSucceedsFloat(jamPercent);

            if (isSucceeded)
            {
                selectedItem.isJammed = true;
            }
        }
    }

    /// <summary>
    /// Shows the jam notice, refreshes the item display, plays voice clip 0 and gives input back to
    /// the player.
    /// </summary>
    public void NotifyPlayerThatWeaponIsJammed()
    {
        battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Weapon Jammed!");
        battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();
        StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0.0f));
        battleControlScript.EnablePlayerInput();
    }

    /// <summary>
    /// Returns false only for a handgun or SMG when the perk flag at index 0 is set and the
    /// perkFastestGunChance roll succeeds; every other case costs AP. A floating "Fastest Gun!"
    /// text marks the free attack.
    /// </summary>
    public bool CheckIfAttackCostsAP(Item selectedItemIn)
    {
        // Weapon classes other than handgun and SMG cannot skip the AP cost.
        if (selectedItemIn.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Handgun || selectedItemIn.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.SMG)
        {
            if (charContainer.charPerkList[0])
            {
                if (battleControlScript.CheckIfRollSucceedsFloat(Enums.perkFastestGunChance))
                {
                    StartCoroutine(DelayedInstantiateFloatingTextObject(0.0f, "Fastest Gun!", 2));
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Plays the hit or death reaction for a character that took ranged damage, based on its HP
    /// after ReduceHP. It is called after damage is applied, so it sees the updated hit points.
    /// </summary>
    public void HandleHitByRangedFire(CharacterMainScript hitCharacterScriptIn, CharacterMainScript attackerScriptIn, bool isShotgun)
    {
        // At zero or below, the character is treated as dead: IK is switched off and the ranged
        // death trigger is set.
        if (hitCharacterScriptIn.charContainer.hitPointsCurrent <= 0)
        {
            Debug.Log("CharacterMainScript.HandleHitByRangedFire. Character HP is < 0, killed");
            hitCharacterScriptIn.characterMovementScript.ikScript.DisableIK();
            hitCharacterScriptIn.characterMovementScript.SetRangedDeathTriggerTrue();

            // Only the multi-target path passes the attacker with isShotgun true, so only a cone
            // attack prunes the dead character from that attacker's multiTargetList.
            if (attackerScriptIn != null)
            {
                if (isShotgun)
                {
                    attackerScriptIn.RemoveTargetFromMultiTargetList(hitCharacterScriptIn);
                }
            }
        }
        else
        {
            // A survivor's IK is switched off so the hit animation can play, then switched back on
            // below.
            hitCharacterScriptIn.characterMovementScript.ikScript.DisableIK();

            // The flinch animation is skipped while the character's movement is suspended.
            if (hitCharacterScriptIn.characterMovementScript.suspendMovement == false)
            {
                hitCharacterScriptIn.characterMovementScript.SetFrontHitAnimatorParameter(true);
                hitCharacterScriptIn.characterMovementScript.SetRangedImpactTriggerTrue();
            }

            // The IK restore delay depends on the equipped item's animation type: 4, 3 and 5 get
            // their own times, and all other types use 0.
            float ikTransitionTime = 0.0f;

            if (hitCharacterScriptIn.selectedEquippedItemAnimationType == 4)
            {
                ikTransitionTime = 0.85f;
            }
            else if (hitCharacterScriptIn.selectedEquippedItemAnimationType == 3)
            {
                ikTransitionTime = 1.8f;
            }
            else if (hitCharacterScriptIn.selectedEquippedItemAnimationType == 5)
            {
                ikTransitionTime = 1.75f;
            }

            // Restores IK for the character's posture and weapon after the delay chosen above.
            hitCharacterScriptIn.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(hitCharacterScriptIn.selectedEquippedItemAnimationType, ikTransitionTime, false);
        }
        

    }
}
