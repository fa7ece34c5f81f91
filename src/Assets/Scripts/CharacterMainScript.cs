/*
 * Ends ranged attacks, reloads weapons from the character's ammo stacks, and works out the
 * chance-to-hit penalty for firing while crowded. A reload starts at CheckIfWeaponCanBeReloaded,
 * which checks the character's state, the clip, the AP and the ammo before it starts the Reload
 * coroutine by name. Reload runs HandleReloadAnimationAndInput alongside itself, waits, then moves
 * rounds from charAmmoList into the weapon and charges AP or uses up a free reload. The weapon's
 * ammoType holds the base type, and base plus 10 is the hot-loaded variant of the same ammo. The
 * isReloading flag is set by the animation coroutine and read by the reload check, so a second
 * reload is refused while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class CharacterMainScript : MonoBehaviour
{
    /// <summary>
    /// Runs once an attack has resolved: refreshes the displayed item, recomputes and stores the
    /// crowded state, grants skill gain, then hands control back to the AI or to the player. Each
    /// hit adds the full per-use gain and each miss adds half of it, with contractors using their
    /// own rate.
    /// </summary>
    public void ConcludeRangedAttack(int noOfHitsIn, int noOfMissesIn)
    {
        Debug.Log("CharacterMainScript.ConcludeRangedAttack. Method called. Number of hits: " + noOfHitsIn + " number of misses: " + noOfMissesIn);

        battleControlScript.UpdateCurrentlyDisplayedItem();
        // A null weapon makes CheckIfCrowded pick the selected or first AI ranged weapon, and
        // passing true stores the result in charContainer.isCrowded.
        CheckIfCrowded(null, new Vector2(-1f, -1f), true, false);
        // isFiring is cleared before control is handed on, so later input or AI logic does not see
        // an attack still in progress.
        isFiring = false;
        if (charContainer.isPlayerCharacter)
        {
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.skillGainPerUse *noOfHitsIn);
            gameDataScript.IncreaseSkillAmountToNextLevel(1, (Enums.skillGainPerUse /2) *noOfMissesIn);
        }
        else if (charContainer.isPlayerControlled)
        {
            gameDataScript.IncreaseSkillAmountToNextLevel(1, Enums.contractorSkillGainPerUse *noOfHitsIn);
            gameDataScript.IncreaseSkillAmountToNextLevel(1, (Enums.contractorSkillGainPerUse / 2) * noOfMissesIn);
        }

        if (!charContainer.isPlayerControlled)
        {
            // Characters that are not player controlled give control back to the AI after 0.6
            // seconds and skip the player UI below.
            StartCoroutine(characterAIScript.ReturnControlToAI(0.6f, false));

        }
        else
        {
            // The AP display and input are only restored when the current character belongs to
            // faction 0; otherwise only the delayed SetCanEndTurn call runs.
            if(battleControlScript.currentCharacterScript.charContainer.faction == 0)
            {
                battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);
                // The turn ends automatically only when the option is on, both action AP and move
                // AP are zero, and the character is not on a flee tile. In every other case input
                // is unlocked and reachable tiles are recalculated.
                if (battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool && charContainer.actionPointsCurrent == 0 && charContainer.currentMoveAP == 0
                 && currentTile.isPlayerFleeTile == false)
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
        // This runs on every branch, so ending the turn becomes possible again 0.25 seconds after
        // any ranged attack.
        StartCoroutine(SetCanEndTurn(0.25f, true));
    }
    /// <summary>
    /// Runs the checks in order: already reloading, clip full, not enough AP. The first check that
    /// fails plays negative feedback and stops the reload. When all pass, it searches charAmmoList
    /// for a usable stack and starts Reload only if one exists.
    /// </summary>
    public void CheckIfWeaponCanBeReloaded()
    {
        if (isInTestMode)
        {
            // Test mode fills the clip first, so the full-clip check below then refuses the
            // reload.
            selectedItem.currentClip = selectedItem.clipCapacity;
        }
        Debug.Log("CharMainScript.CheckIfWeaponCanBeReloaded. Method called. Capacity: " + selectedItem.clipCapacity + " current clip: " + selectedItem.currentClip
           + " reload AP: " + selectedItem.reloadAP + " current ap: " + charContainer.actionPointsCurrent);
        bool canReloadBool = true;
        if (isReloading)
        {
            canReloadBool = false;
            battleControlScript.uiManagerScript.uiInputAudioScript.PlayUINegative();
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Already reloading!");
            StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0f));
        }
        else if (selectedItem.currentClip >= selectedItem.clipCapacity)
        {
            canReloadBool = false;
            Debug.Log("CharMainScript.Reload. Gun is fully loaded");
            battleControlScript.uiManagerScript.uiInputAudioScript.PlayUINegative();
            // Non-ranged items get a different message and no voice clip.
            if (selectedItem.itemType == 1) //if ranged weapon
            {
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Gun is fully loaded!");
                StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0f));
            }
            else
            {
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Quit fooling around!");
            }
        }
        else if (GetReloadAP(charContainer, selectedItem) > charContainer.actionPointsCurrent)
        {
            battleControlScript.uiManagerScript.uiInputAudioScript.PlayUINegative();
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough AP!");
            StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0f));
            canReloadBool = false;

        }
        if (canReloadBool)
        {
            //scan ammo extras for hot and cold ammo
            int reloadAmmoTypeIn = selectedItem.ammoType;
            // The loaded variant is preferred and the other variant is the fallback. For base type
            // 3, a cold-loaded weapon tries 3 first and then 13, and a hot-loaded weapon tries 13
            // first and then 3.
            int altAmmoType = reloadAmmoTypeIn;
            if (selectedItem.isHotLoaded)
            {
                reloadAmmoTypeIn += 10;
                Debug.Log("CharMainScript.ReloadWeapon. This weapon is hot loaded.");
            }
            else
            {
                altAmmoType += 10;
            }
            // ammoListPos stays -1 unless either search finds a stack, and that value is what
            // triggers the "No ammo!" feedback below.
            int ammoListPos = -1;
            bool ammoFound = false;
            //main ammo type check
            for (int i = 0; i < charContainer.charAmmoList.Count; i++)
            {
                if (charContainer.charAmmoList[i].ammoType == reloadAmmoTypeIn && ammoFound == false)
                {
                    ammoListPos = i;
                    ammoFound = true;
                    // The break stops the loop after the first match, so only one Reload coroutine
                    // starts. Reload repeats the ammo lookup itself, so the index found here is
                    // only used for logging and the no-ammo check.
                    StartCoroutine("Reload", selectedItem);
                    Debug.Log("CharMainScript.CheckIfWeaponCanBeReloaded. Ammo found at ammo list pos: " + ammoListPos);
                    break;
                    
                }
            }
            
            // The alternate variant is searched only when no stack of the preferred variant
            // exists.
            if (ammoFound == false)
            {
                //if main reload type ammo not found, look for the alt ammo type
                for (int i = 0; i < charContainer.charAmmoList.Count; i++)
                {
                    if (charContainer.charAmmoList[i].ammoType == altAmmoType)
                    {
                        ammoListPos = i;
                        StartCoroutine("Reload", selectedItem);
                        Debug.Log("CharMainScript.CheckIfWeaponCanBeReloaded. Ammo found at ammo list pos: " + ammoListPos);
                        break;
                    }
                }
            }
            
            if(ammoListPos == -1)
            {
                Debug.Log("CharMainScript.Reload. No ammo found. Cancelling reload");
                battleControlScript.uiManagerScript.uiInputAudioScript.PlayUINegative();
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("No ammo!");
                StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0f));
            }

            
        }
    }
    public int GetReloadAP(CharacterContainer reloadCharContainerIn, Item reloadWeaponIn)
    {
        // While any free reloads remain, the cost is 0 for every weapon. The counter itself is
        // decremented in Reload, not here.
        if (reloadCharContainerIn.utilityItemFreeReloads > 0)
        {
            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharacterMainScript.GetReloadAP. Method called. Free reload from speed loader");
            }

            return 0;
        }
        else
        {
            int reloadAP = reloadWeaponIn.reloadAP;
            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("CharacterMainScript.GetReloadAP. Method called. Base reload is: " + reloadAP);
            }

            // Perk slot 64 lowers the cost by a fixed amount, clamped at zero. For example, a base
            // cost of 2 with a reduction of 3 gives -1, which becomes 0.
            if (reloadCharContainerIn.charPerkList[64])
            {
                reloadAP -= Enums.fastReloadAPReduction;
                if (reloadAP < 0)
                {
                    reloadAP = 0;
                }
                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("CharacterMainScript.GetReloadAP. Method called. Reload AP reduced to " + reloadAP + " from fast reload perk");
                }
            }

            return reloadAP;
        }
    }
    /// <summary>
    /// For player-controlled characters it works out how many rounds the weapon needs and how many
    /// are available, waits for the animation, then moves rounds from the stacks and charges the
    /// cost. AI characters skip the ammo list entirely: after the animation and sound their clip is
    /// simply filled and the weapon's base reloadAP is deducted.
    /// </summary>
    public IEnumerator Reload(Item weaponIn)
    {
        Debug.Log("CharMainScript.Reload. Method called for " + weaponIn.name);
        if (charContainer.isPlayerControlled)
        {
            Debug.Log("CharacterMainScript.Reload. Method called. Character is player controlled.");
            int numberOfBulletsForFullReload = weaponIn.GetNumberOfBulletsNeededToFillWeapon();
            bool ammoTypeChange = false;
            int ammoType = weaponIn.ammoType;
            int altAmmoType = ammoType;
            if (weaponIn.isHotLoaded)
            {
                ammoType = ammoType + 10;
            }
            else
            {
                altAmmoType = altAmmoType + 10;
            }
            // Only the first stack with the matching type is counted, and the result is 0 if there
            // is none.
            int numberOfRoundsAvailable = GetNumberOfAmmoTypeAvailable(ammoType);
            if (numberOfRoundsAvailable == 0)
            {
                numberOfRoundsAvailable = GetNumberOfAmmoTypeAvailable(altAmmoType);
                ammoTypeChange = true;
                // Switching to the other ammo variant unloads the rounds already in the clip, so a
                // full reload now needs the whole clip capacity rather than just the missing
                // rounds.
                numberOfBulletsForFullReload = weaponIn.clipCapacity;
            }


            // The animation coroutine runs in parallel and clears isReloading after 2.5 seconds,
            // while this coroutine moves the ammo after 1.7 seconds.
            StartCoroutine(HandleReloadAnimationAndInput());

            yield return new WaitForSeconds(1.7f);

            // Full reload when the stack covers the need; otherwise every available round goes
            // into the clip as a partial reload.
            if (numberOfRoundsAvailable >= numberOfBulletsForFullReload)
            {
                Debug.Log("CharMainScript.Reload. Enough ammo (" + numberOfRoundsAvailable + ") for full reload (" + numberOfBulletsForFullReload + ")");

                //remove ammo from reserves
                if (ammoTypeChange == false)
                {
                    ReduceNumberOfBulletsOfAmmoType(ammoType, numberOfBulletsForFullReload);
                }
                else//if different ammo type, add spent bullets to other ammo type
                {
                    // The rounds still in the clip are of the previous variant and go back to that
                    // variant's stack. Example: capacity 6, 2 hot rounds loaded, no hot stack
                    // left, and 10 cold rounds. The 2 hot rounds return to the hot stack, the cold
                    // stack drops to 4, and the clip holds 6 cold rounds.
                    int bulletsToReplace = weaponIn.currentClip;
                    int positionOfAmmoToReplace = GetPositionInAmmoListOfPassedAmmoType(ammoType);
                    if (positionOfAmmoToReplace == -1)
                    {
                        //did not find existing stack of bullet types to add existing bullets
                        //create new item to hold ammo, add to ammo list
                        int itemID = gameDataScript.itemDataBase.GetItemIDFromAmmoType(ammoType);
                        // When no stack of the previous variant exists, a new ammo item is copied
                        // from the item database and added to the list to hold the returned
                        // rounds.
                        Item ammoToReplace = gameDataScript.itemDataBase.CopyAndReturnItem(itemID, bulletsToReplace);
                        ammoToReplace.numberOfItems = bulletsToReplace;
                        charContainer.charAmmoList.Add(ammoToReplace);

                    }
                    else
                    {
                        //found an ammo stack, add spent bullets to it
                        charContainer.charAmmoList[positionOfAmmoToReplace].numberOfItems += bulletsToReplace;
                    }

                    // The clip is emptied before the new variant is added, so the two variants
                    // never mix in one clip.
                    weaponIn.currentClip = 0;
                    ReduceNumberOfBulletsOfAmmoType(altAmmoType, numberOfBulletsForFullReload);

                }

                //set weapon ammo count to max
                weaponIn.currentClip = weaponIn.clipCapacity;

                //reduce action points, or just reload from the utility item bonus
                if (charContainer.utilityItemFreeReloads > 0)
                {
                    // A free reload only uses up the counter. The else branch charges AP, and
                    // GetReloadAP would return 0 anyway while free reloads remain.
                    charContainer.utilityItemFreeReloads--;

                }
                else
                {
                    int reloadAP = GetReloadAP(charContainer, weaponIn);
                    ReduceAP(reloadAP);

                }
                //update cold or hotloaded boolean
                if (ammoTypeChange == false)
                {
                    // Types above 9 are the +10 variants, so the hot-loaded flag follows the type
                    // that was actually loaded.
                    if (ammoType > 9)
                    {
                        weaponIn.isHotLoaded = true;
                    }
                    else
                    {
                        weaponIn.isHotLoaded = false;
                    }
                }
                else
                {
                    if(altAmmoType > 9)
                    {
                        weaponIn.isHotLoaded = true;
                    }
                    else
                    {
                        weaponIn.isHotLoaded = false;
                    }
                }
            }
            else
            {
                // In the partial case every available round is moved into the clip, and the reload
                // still costs full AP or one free reload.
                Debug.Log("CharMainScript.Reload. Enough ammo (" + numberOfRoundsAvailable + ") for partial reload");

                //remove what ammo available from reserves
                if (ammoTypeChange == false)
                {
                    ReduceNumberOfBulletsOfAmmoType(ammoType, numberOfRoundsAvailable);
                }
                else//if different ammo type, add spent bullets to other ammo type
                {
                    // The same unloading as the full case. Example: capacity 6, 2 hot rounds
                    // loaded, only 4 cold rounds available. The 2 hot rounds return to their
                    // stack, and the clip ends up with 0 + 4 = 4 cold rounds.
                    int bulletsToReplace = weaponIn.currentClip;
                    int positionOfAmmoToReplace = GetPositionInAmmoListOfPassedAmmoType(ammoType);
                    if (positionOfAmmoToReplace == -1)
                    {
                        //did not find existing stack of bullet types to add existing bullets
                        //create new item to hold ammo, add to ammo list
                        int itemID = gameDataScript.itemDataBase.GetItemIDFromAmmoType(ammoType);
                        Item ammoToReplace = gameDataScript.itemDataBase.CopyAndReturnItem(itemID, bulletsToReplace);
                        ammoToReplace.numberOfItems = bulletsToReplace;
                        charContainer.charAmmoList.Add(ammoToReplace);

                    }
                    else
                    {
                        //found an ammo stack, add spent bullets to it
                        charContainer.charAmmoList[positionOfAmmoToReplace].numberOfItems += bulletsToReplace;
                    }
                    weaponIn.currentClip = 0;

                    ReduceNumberOfBulletsOfAmmoType(altAmmoType, numberOfRoundsAvailable);

                }

                // With the same variant this adds to the rounds already loaded. For example, 2
                // rounds loaded with 3 available leaves 5 in the clip.
                weaponIn.currentClip += numberOfRoundsAvailable;
                //reduce action points, or just reload from the utility item bonus
                if (charContainer.utilityItemFreeReloads > 0)
                {
                    charContainer.utilityItemFreeReloads--;
                }
                else
                {
                    ReduceAP(GetReloadAP(charContainer, weaponIn));
                }

                //update cold or hotloaded boolean
                if (ammoTypeChange == false)
                {
                    if (ammoType > 9)
                    {
                        weaponIn.isHotLoaded = true;
                    }
                    else
                    {
                        weaponIn.isHotLoaded = false;
                    }
                }
                else
                {
                    if (altAmmoType > 9)
                    {
                        weaponIn.isHotLoaded = true;
                    }
                    else
                    {
                        weaponIn.isHotLoaded = false;
                    }
                }



            }

            battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);

            // This uses the same auto end-turn rule as ConcludeRangedAttack.
            if (battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool && charContainer.actionPointsCurrent == 0 && charContainer.currentMoveAP == 0
                && currentTile.isPlayerFleeTile == false)
            {
                StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 0.35f));
            }
            else
            {
                UpdateReachableTiles();

                battleControlScript.EnablePlayerInput();

                // Empty stacks are cleared only on this branch, and input is re-enabled here
                // because HandleReloadAnimationAndInput never does it.
                gameDataScript.ClearZeroCountItemsFromPassedList(charContainer.charAmmoList);
                battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem();

            }

        }
        else
        {
            
            Debug.Log("CharMainScript.Reload. Reloading AI.");
            
            characterMovementScript.SetReloadAnimationTrigger();
            characterMovementScript.ikScript.DisableIK();
            // The two 0.85-second waits add up to the same 1.7-second delay used on the player
            // path.
            yield return new WaitForSeconds(0.85f);
            weaponListObjectScript.weaponSFXScript.PlayReloadSound(selectedItem.weaponReloadSoundInt);

            yield return new WaitForSeconds(0.85f);
            weaponIn.currentClip = weaponIn.clipCapacity;
            // The AI pays the weapon's base reloadAP, so the fast reload perk and free reloads do
            // not apply here.
            ReduceAP(weaponIn.reloadAP);

            StartCoroutine(characterAIScript.ReturnControlToAI(0.2f, false));
        }
        //weapon loaded, need to update animation
        characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(weaponIn.animationType, 0f, false);

    }
    /// <summary>
    /// Blocks ending the turn and sets isReloading for the whole animation. Player input is
    /// disabled for 2.5 seconds, the sound plays halfway through, and after 2.5 seconds both flags
    /// are released.
    /// </summary>
    public IEnumerator HandleReloadAnimationAndInput()
    {
        StartCoroutine(SetCanEndTurn(0f, false));
        isReloading = true;


        characterMovementScript.SetReloadAnimationTrigger();
        characterMovementScript.ikScript.DisableIK();

        if (charContainer.isPlayerControlled)
        {
            battleControlScript.DisablePlayerInputForSeconds(2.5f);
        }
        
        yield return new WaitForSeconds(1.25f);
        // The sound comes from selectedItem, not from the weapon passed to Reload.
        weaponListObjectScript.weaponSFXScript.PlayReloadSound(selectedItem.weaponReloadSoundInt);
        yield return new WaitForSeconds(1.25f);
        //control will be enabled in main coroutine
        StartCoroutine(SetCanEndTurn(0f, true));
        isReloading = false;


    }
    /// <summary>
    /// Maps a position value to an effect slot: anything below 2, negatives included, gives 0, 2
    /// gives 2, 3 gives 3, and anything above 3 gives 4. Slot 1 is never returned.
    /// </summary>
    public int GetFirearmEffectPosition(int positionIn)
    {
        if (positionIn < 2)
        {
            //hand gun
            return 0;
        }
        else if (positionIn == 2)
        {
            //assault rifle
            return 2;
        }
        else if (positionIn == 3)
        {
            //light machine gun
            return 3;
        }
        else
        {
            //sniper rifle
            return 4;
        }
    }
    /// <summary>
    /// Returns the count of the first matching stack only. A second stack of the same type is not
    /// added in, and the result is 0 when nothing matches.
    /// </summary>
    public int GetNumberOfAmmoTypeAvailable(int ammoTypeToFind)
    {
        Debug.Log("CharacterMainScript.GetNumberOfAmmoTypeAvailable. Method called. Searching for ammo type: " + ammoTypeToFind);
        int returnAmmoAvailable = 0;
        for (int i = 0; i < charContainer.charAmmoList.Count; i++)
        {
            if (charContainer.charAmmoList[i].ammoType == ammoTypeToFind)
            {
                returnAmmoAvailable = charContainer.charAmmoList[i].numberOfItems;
                Debug.Log("CharacterMainScript.GetNumberOfAmmoTypeAvailable. Found " + returnAmmoAvailable + " rounds of: " + ammoTypeToFind);

                return returnAmmoAvailable;

            }
        }
        return returnAmmoAvailable;


    }
    /// <summary>
    /// Returns the index of the first matching stack, or -1 when there is none. Reload uses -1 to
    /// decide whether to create a new stack.
    /// </summary>
    public int GetPositionInAmmoListOfPassedAmmoType(int ammoTypeToFindIn)
    {
        Debug.Log("CharacterMainScript.GetPositionInAmmoListOfPassedAmmoType. Method called. Searching for ammo type: " + ammoTypeToFindIn);
        int returnAmmoListPos = -1;
        for (int i = 0; i < charContainer.charAmmoList.Count; i++)
        {
            if (charContainer.charAmmoList[i].ammoType == ammoTypeToFindIn)
            {
                returnAmmoListPos = i;
                Debug.Log("CharacterMainScript.GetPositionInAmmoListOfPassedAmmoType. Ammo type " + ammoTypeToFindIn + " found at position: " + i);

                return returnAmmoListPos;

            }
        }
        return returnAmmoListPos;
    }
    /// <summary>
    /// Subtracts from the first matching stack only and removes it once its count reaches zero or
    /// below. The break right after RemoveAt keeps the shifted indices from being read, and nothing
    /// happens when no stack matches.
    /// </summary>
    public void ReduceNumberOfBulletsOfAmmoType(int ammoTypeToReduceIn, int numberOfBulletsToSubtractIn)
    {
        for (int i = 0; i < charContainer.charAmmoList.Count; i++)
        {
            if (charContainer.charAmmoList[i].ammoType == ammoTypeToReduceIn)
            {
                charContainer.charAmmoList[i].numberOfItems -= numberOfBulletsToSubtractIn;
                Debug.Log("CharacterMainScript.GetNumberOfAmmoTypeAvailable. Removed " + numberOfBulletsToSubtractIn + " bullets of type: " + ammoTypeToReduceIn
                    + " there are: " + charContainer.charAmmoList[i].numberOfItems + " bullets left");

                if (charContainer.charAmmoList[i].numberOfItems <= 0)
                {
                    Debug.Log("CharacterMainScript.GetNumberOfAmmoTypeAvailable. Removed ammo object from list, as there are 0 items left in stack");
                    charContainer.charAmmoList.RemoveAt(i);
                }

                break;
            }
        }


    }
    /// <summary>
    /// Returns the chance-to-hit penalty for firing while enemies are adjacent to the given tile.
    /// Only ranged weapon classes 2 and 4 can be crowded, and every other case returns 0. When
    /// setCrowdedBool is false the stored isCrowded flag is left as it is, so the call works as a
    /// preview.
    /// </summary>
    public int CheckIfCrowded(Item thisRangedWeaponIn, Vector2 tilePositionIn, bool setCrowdedBool = false, bool enableStatusEffectIcon = false)
    {
        if (!charContainer.isPlayerControlled && characterAIScript.hasRangedWeapon == false)
        {
            // AI characters without a ranged weapon return 0 before any weapon lookup, because
            // rangedWeaponList[0] below would otherwise be read.
            return 0;
        }
        Item thisRangedWeapon;
        if (thisRangedWeaponIn == null)
        {
            if (charContainer.isPlayerControlled)
            {
                thisRangedWeapon = selectedItem;
            }
            else
            {
                // For the AI, the first entry of rangedWeaponList is an index into
                // charSelectedItemsList.
                thisRangedWeapon = charContainer.charSelectedItemsList[characterAIScript.rangedWeaponList[0]];
            }
        }
        else
        {
            thisRangedWeapon = thisRangedWeaponIn;
        }

        if (thisRangedWeapon.rangedWeaponClass == 2 || thisRangedWeapon.rangedWeaponClass == 4)
        {

            bool crowdedBool = battleControlScript.CheckForAdjacentEnemies(this, tilePositionIn);
            bool returnOldBool = false;
            if (crowdedBool)
            {
                returnOldBool = charContainer.isCrowded;
                if (setCrowdedBool)
                {
                    charContainer.isCrowded = true;
                }
                int crowdedPenalty = 0;
                if (thisRangedWeapon.rangedWeaponClass == 2)
                {
                    crowdedPenalty = Enums.assaultRifleCrowdedCTHPenalty;
                    if (charContainer.charPerkList[(int)Enums.Perk.CloseQuartersRifleman])
                    {
                        // The perk halves the penalty using integer division, so an odd penalty
                        // keeps the larger half. For example, 15 becomes 15 - 7 = 8.
                        crowdedPenalty -= (crowdedPenalty / 2);
                        Debug.Log("CharacterMainScript.CheckIfCrowded. Has Perk 2. Penalty reduced to: " + crowdedPenalty);
                    }


                }
                else
                {
                    crowdedPenalty = Enums.sniperRifleCrowdedCTHPenalty;
                    Debug.Log("CharacterMainScript.CheckIfCrowded. Crowded while wielding precision rifle. Penalty: " + crowdedPenalty);
                    if (charContainer.charPerkList[(int)Enums.Perk.CloseQuartersSniper])
                    {
                        crowdedPenalty -= (crowdedPenalty / 2);
                        Debug.Log("CharacterMainScript.CheckIfCrowded. Has sniper rifle proficiency. Penalty reduced to: " + crowdedPenalty);

                    }
                }
                // The effects panel is refreshed only for faction 0 and only when the caller asks
                // for it.
                if (charContainer.faction == 0 && enableStatusEffectIcon)
                {
                    battleControlScript.uiManagerScript.UpdateCurrentCharacterEffects();
                }

                return crowdedPenalty;

            }
            else
            {
                if (setCrowdedBool)
                {
                    charContainer.isCrowded = false;
                }
                if(charContainer.faction == 0)
                {
                    // Outside the crowded case, the crowded icon is updated for faction 0 whatever
                    // enableStatusEffectIcon is set to. It shows the stored flag, which stays
                    // unchanged when setCrowdedBool is false.
                    battleControlScript.uiManagerScript.HandleEnableStateOfCrowdedIcon(charContainer.isCrowded);
                }
                return 0;
            }

        }
        else
        {
            if (setCrowdedBool)
            {
                charContainer.isCrowded = false;
            }

            if (charContainer.faction == 0)
            {
                battleControlScript.uiManagerScript.HandleEnableStateOfCrowdedIcon(charContainer.isCrowded);
            }
            return 0;
        }


    }
}
