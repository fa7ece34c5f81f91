/*
 * Resolves turn delays, interrupts (attacks of opportunity) and player overwatch reactions on a
 * tile grid. A delay request checks AP and the initiative list, swaps the current character with
 * the next combat-capable one, then asks the battle controller for the next active character. The
 * two Check...AttackOfOpportunity methods fill potentialAOOAttackerList and the parallel
 * AOOChanceToTriggerList with adjacent enemies and their trigger chances.
 * StartNextAttackOfOpportunity uses up those lists one attacker per call, and once they are empty
 * it resumes the interrupted action chosen by aooType from the container stored by the Pass
 * methods. A moving character's next tile is checked against melee overwatchers first, then ranged
 * ones, and isOverwatchBeingResolved lets only one reaction start at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverwatchManager : MonoBehaviour
{
    /// <summary>
    /// Battle controller through which every method here reads the initiative list, map tiles, line
    /// of sight and chance-to-hit helpers, and reaches the UI, so it must be assigned before any
    /// call.
    /// </summary>
    public BattleControlScript battleControlScript;

    /// <summary>
    /// AP both required and charged for a delay; when the player team has free delays the character
    /// still needs this much AP but nothing is deducted.
    /// </summary>
    int delayedTurnCost = 1;

    int numberOfPositionsMoved = 1;

    /// <summary>
    /// Count of overwatch attacks started but not yet finished; raised when a reaction fires here
    /// and lowered by DecrementOutstandingOverwatchAttacks, which never lets it go below zero.
    /// </summary>
    public int outstandingOverwatchAttacks;

    /// <summary>
    /// While true, HandleOverwatchAgainstMovingCharacter does not call the attempt method and every
    /// loop iteration inside AttemptOverwatchAttackForThisMovement only logs and skips.
    /// </summary>
    public bool isOverwatchBeingResolved;

	/// <summary>
	/// The character whose next step is checked for overwatch, with its movement script; set in
	/// HandleOverwatchAgainstMovingCharacter and read by the attempt and cover-strafe methods, so
	/// it must be set before they run.
	/// </summary>
	public CharacterMainScript movingCharMainScript;
    public CharacterMovementScript movingCharMovementScript;

    /// <summary>
    /// Characters currently holding ranged or melee overwatch; the add methods keep entries unique
    /// by characterID, and a character leaves its list once it reacts.
    /// </summary>
    public List<CharacterMainScript> rangedOverwatchingPlayerList;
    public List<CharacterMainScript> meleeOverwatchingPlayerList;

    /// <summary>
    /// Recomputed by CheckIfPlayersOrEnemiesAreOverwatching after each removal;
    /// HandleOverwatchAgainstMovingCharacter reads it as a quick gate before any list is scanned.
    /// </summary>
    public bool arePlayersOverwatching;
    public bool areEnemiesOverwatching;

    public static  List<int> overwatchThreshold = new List<int>() { 0, 25, 50, 75 };

    /// <summary>
    /// Creates both overwatch lists empty when the scene starts, so the add, remove and attempt
    /// methods find lists rather than null.
    /// </summary>
    private void Start()
    {
        meleeOverwatchingPlayerList = new List<CharacterMainScript>();
        rangedOverwatchingPlayerList = new List<CharacterMainScript>();
    }

    /// <summary>
    /// Entry point for a delay: always acts on the battle controller's current character and hands
    /// it to CheckIfCanDelayTurn.
    /// </summary>
    public void HandleDelayTurnRequest()
    {
        CharacterMainScript thisCharacterScript = battleControlScript.currentCharacterScript;
        Debug.Log("OverwatchManager.HandleDelayActionRequest. Method called. Character is: " + battleControlScript.currentCharacterScript.charContainer.characterName);
        CheckIfCanDelayTurn(thisCharacterScript);
    }

    /// <summary>
    /// Validates a delay in two steps, enough AP for delayedTurnCost and then at least one
    /// combat-capable character later in the initiative list; each failure posts its own combat
    /// notification and changes nothing else.
    /// </summary>
    public void CheckIfCanDelayTurn(CharacterMainScript delayedActionCharacter)
    {
        if (delayedActionCharacter.CheckIfEnoughAP(delayedTurnCost, true))
        {
            Debug.Log("OverwatchManager.CheckIfCanDelayAction. Method called.");

            bool atLeastOneAlivePlayerRemaining = false;

            // Scans the positions after the selected one while i < Count - 1 + fledEnemiesCount;
            // e.g. with 8 entries, selected position 3 and no fled enemies it checks 4, 5 and 6
            // and stops before the last entry.
            for (int i = battleControlScript.selectedCharacterListPosition + 1; i < battleControlScript.characterScriptList.Count - 1 + battleControlScript.fledEnemiesCount; i++)
            {
                if (battleControlScript.characterScriptList[i].isCombatCapable)
                {
                    atLeastOneAlivePlayerRemaining = true;
                    break;
                }
            }

            // DelayCurrentCharacterTurn repeats this same scan with the same bound, so when a
            // capable character was found here it finds the same target position.
            if (atLeastOneAlivePlayerRemaining)
            {
                Debug.Log("OverwatchManager.CheckIfCanDelayTurn. Selected char position: " + battleControlScript.selectedCharacterListPosition + " last position: " + (battleControlScript.characterScriptList.Count - 1 + battleControlScript.fledEnemiesCount));

                // The delaying flag is set and the turn's UI (interrupt text, AP text, grenade
                // splash preview) is hidden before the swap hands control to another character.
                delayedActionCharacter.SetIsDelayingTurn(true);

                battleControlScript.uiManagerScript.HideAOOText();
                battleControlScript.uiManagerScript.apDisplayScript.SetEnabledStateOfAPText(false);
                battleControlScript.cthDisplayObjectScript.HideGrenadeSplashArea();

                // With free delays the AP charge is skipped, though the AP check above still had
                // to pass.
                if (!battleControlScript.playerTeamHasFreeDelays)
                {
                    delayedActionCharacter.ReduceAP(delayedTurnCost);
                }

                // Swaps the initiative entries and advances to the next character; path display
                // objects are disabled afterwards.
                DelayCurrentCharacterTurn(delayedActionCharacter);
                battleControlScript.DisableAllPathDisplayObjects();
            }
            else
            {
                battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("At end of initiative list: can not delay turn");
            }
        }
        else
        {
            battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough AP to delay turn");
        }
    }

    /// <summary>
    /// Moves the current character later by swapping it with the first combat-capable character
    /// after it; characters that cannot fight keep their slots. E.g. at position 2, with position 3
    /// incapacitated and 4 capable, entries 2 and 4 trade places and FindNextActiveCharacter then
    /// chooses who acts.
    /// </summary>
    public void DelayCurrentCharacterTurn(CharacterMainScript delayTurnCharacterIn)
    {
        int initialPosition = battleControlScript.selectedCharacterListPosition;
        Debug.Log("OverwatchManager.DelayCurrentCharacterTurn. " + delayTurnCharacterIn.charContainer.characterName + " delaying turn. Current pos: " + initialPosition);
        // The flag is set here as well as by SetIsDelayingTurn in CheckIfCanDelayTurn, so a direct
        // call to this method also marks the character.
        delayTurnCharacterIn.ShowCharacterInactive();
        delayTurnCharacterIn.isDelayingTurn = true;
        // Used as a list index below, so this method requires a capable character in the scanned
        // range, which CheckIfCanDelayTurn verifies before calling.
        int newPosition = -1;

        //Find the next alive character
        for (int i = initialPosition + 1; i < battleControlScript.characterScriptList.Count - 1 + battleControlScript.fledEnemiesCount; i++)
        {
            if (battleControlScript.characterScriptList[i].isCombatCapable)
            {
                Debug.Log("OverwatchManager.DelayCurrentCharacterTurn. Can delay to position: " + i);
                newPosition = i;
                break;
            }
            else
            {
                Debug.Log("OverwatchManager.DelayCurrentCharacterTurn. Can't delay to position: " + i + " - character is not combat capable");
            }
        }

        // Three-step swap: only the two entries trade places, and every character between them
        // keeps its order.
        CharacterMainScript tempScript = battleControlScript.characterScriptList[initialPosition];
        battleControlScript.characterScriptList[initialPosition] = battleControlScript.characterScriptList[newPosition];
        battleControlScript.characterScriptList[newPosition] = tempScript;

        battleControlScript.FindNextActiveCharacter();
    }

    /// <summary>
    /// Collects adjacent enemies that may interrupt this character's movement and returns the sum
    /// of their trigger chances. Each chance is clamped to 95 on its own, so the sum can pass 100.
    /// The attacker and chance lists and the target stay in the shared fields for
    /// StartNextAttackOfOpportunity.
    /// </summary>
    public int CheckIfMovementCausesAttackOfOpportunity(CharacterMainScript movingCharacterScriptIn)
    {
        // Clears the previous result first, so the early return below leaves both lists empty.
        ClearAOOData();
        // A character with an active medical emergency never provokes; this return comes before
        // AOOTargetCharacterScript is reassigned.
        if (movingCharacterScriptIn.charContainer.isMedicalEmergencyActive)
        {
            return 0;
        }

        // Stored for StartNextAttackOfOpportunity, which makes this character the melee target and
        // later resumes its action.
        AOOTargetCharacterScript = movingCharacterScriptIn;

        int movingCharFaction = AOOTargetCharacterScript.charContainer.faction;

        Vector2 lastTilePosition = AOOTargetCharacterScript.currentTilePosition;
        List<Vector2> surroundingTilesList = battleControlScript.GetSurroundingTiles(lastTilePosition, 1, false, true, false, true);

        // A new list replaces the one just cleared, so any reference held elsewhere to the old
        // list no longer sees later additions.
        potentialAOOAttackerList = new List<CharacterMainScript>();

		CharacterMainScript tempMainScript;

		for (int i=0; i<surroundingTilesList.Count; i++)
        {
            // Only occupied tiles count; the occupant must be of another faction, not paralyzed,
            // combat capable and not fleeing. Unlike the firing check, its held item is not
            // tested, so attackers holding other items may be listed and switch weapons later.
            if (battleControlScript.mapDataScript.tileDataArray[(int)surroundingTilesList[i].x, (int)surroundingTilesList[i].y].isOccupied)
            {
                tempMainScript = battleControlScript.mapDataScript.tileDataArray[(int)surroundingTilesList[i].x, (int)surroundingTilesList[i].y].occupantScript;
                if (tempMainScript.charContainer.faction != movingCharFaction)
                {
                    if(!tempMainScript.charContainer.isParalyzed)
                    { 
                        if (tempMainScript.isCombatCapable)
                        {
                            if (!tempMainScript.characterAIScript.isFleeing)
                            {
                                // Orthogonal neighbours always qualify; diagonal ones qualify only
                                // if the diagonal does not clip cover.
                                if (battleControlScript.IsOrthagonalMelee(tempMainScript.currentTilePosition, lastTilePosition))
                                {
                                    potentialAOOAttackerList.Add(tempMainScript);
								}
                                else
                                {
                                    bool isDiagonalAttackAttemptClippingCover = battleControlScript.IsDiagonalAttackClippingCover(tempMainScript.currentTilePosition, lastTilePosition);
                                    if (!isDiagonalAttackAttemptClippingCover)
                                    {
                                        potentialAOOAttackerList.Add(tempMainScript);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Each chance is stored at the same index as its attacker; StartNextAttackOfOpportunity
        // relies on the two lists staying aligned and always removes from both together.
        AOOChanceToTriggerList = new List<int>();
        for (int i=0; i<potentialAOOAttackerList.Count; i++)
        {
            AOOChanceToTriggerList.Add(ReturnAOOChanceToTrigger(potentialAOOAttackerList[i], movingCharacterScriptIn));
        }


        // The sum is kept in the public totalAOOChance as well as returned; e.g. chances 30 and 95
        // give 125, and 0 means either no attacker or only zero chances.
        totalAOOChance = 0;
        for(int i=0; i<AOOChanceToTriggerList.Count; i++)
        {
            totalAOOChance += AOOChanceToTriggerList[i];
        }

        return totalAOOChance;
    }

    /// <summary>
    /// Same scan as the movement check but run when a character fires. Chances come from
    /// ReturnAOOChanceToTriggerFromFiring, which gives 0 unless the firer holds itemType 1 or 2, so
    /// a positive return means at least one real chance.
    /// </summary>
    public int CheckIfFiringWeaponCausesAttackOfOpportunity(CharacterMainScript firingCharacterScriptIn)
    {
        ClearAOOData();
        if (firingCharacterScriptIn.charContainer.isMedicalEmergencyActive)
        {
            return 0;
        }

        AOOTargetCharacterScript = firingCharacterScriptIn;

        int firingCharFaction = AOOTargetCharacterScript.charContainer.faction;

        Vector2 firingTilePosition = AOOTargetCharacterScript.currentTilePosition;
        List<Vector2> surroundingTilesList = battleControlScript.GetSurroundingTiles(firingTilePosition, 1, false, true, false, true);

        potentialAOOAttackerList = new List<CharacterMainScript>();

        CharacterMainScript tempMainScript;
        for (int i = 0; i < surroundingTilesList.Count; i++)
        {
            if (battleControlScript.mapDataScript.tileDataArray[(int)surroundingTilesList[i].x, (int)surroundingTilesList[i].y].isOccupied)
            {
                tempMainScript = battleControlScript.mapDataScript.tileDataArray[(int)surroundingTilesList[i].x, (int)surroundingTilesList[i].y].occupantScript;
                if (tempMainScript.charContainer.faction != firingCharFaction)
                {
                    if (!tempMainScript.charContainer.isParalyzed)
                    {
                        // Here an attacker must already hold itemType 0, the type
                        // StartNextAttackOfOpportunity accepts without switching items, so
                        // attackers found by this check need no weapon change.
                        if (tempMainScript.selectedItem.itemType == 0)
                        {
                            if(!tempMainScript.characterAIScript.isFleeing && tempMainScript.isCombatCapable)
                            {
                                if (battleControlScript.IsOrthagonalMelee(tempMainScript.currentTilePosition, firingTilePosition))
                                {
                                    potentialAOOAttackerList.Add(tempMainScript);
                                }
                                else
                                {
                                    bool isDiagonalAttackAttemptClippingCover = battleControlScript.IsDiagonalAttackClippingCover(tempMainScript.currentTilePosition, firingTilePosition);
                                    if (!isDiagonalAttackAttemptClippingCover)
                                    {
                                        potentialAOOAttackerList.Add(tempMainScript);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        AOOChanceToTriggerList = new List<int>();
        for (int i = 0; i < potentialAOOAttackerList.Count; i++)
        {
            AOOChanceToTriggerList.Add(ReturnAOOChanceToTriggerFromFiring(potentialAOOAttackerList[i], firingCharacterScriptIn));
        }

        totalAOOChance = 0;
        for (int i = 0; i < AOOChanceToTriggerList.Count; i++)
        {
            totalAOOChance += AOOChanceToTriggerList[i];
        }

        return totalAOOChance;
    }

	/// <summary>
	/// The interrupted action's data, stored through the Pass methods, or assigned directly for
	/// overwatch strafes, before StartNextAttackOfOpportunity runs; only the one that matches
	/// aooType is read when the action resumes.
	/// </summary>
	public RangedAttackVersusEnemyContainer rangedAttackVersusEnemy;
	public AOOStrafeAttackVsEnemyDataContainer aooStrafeAttackVersusEnemy;
    public AooTargettedRangedAttackData aooTargettedRangedVsEnemy;
    public AooVSIEO aooVSIEO;
    public AooThrownAttack aooThrownAttack;

	/// <summary>
	/// Stores the ranged attack to resume; read by the rangedAttackVersusEnemy,
	/// shotgunAttackVersusEnemy and overwatchStandardAttack branches.
	/// </summary>
	public void PassRangedVsEnemyObject(RangedAttackVersusEnemyContainer rangedAttackVsEnemyIn)
	{
		rangedAttackVersusEnemy = rangedAttackVsEnemyIn;
	}

	/// <summary>
	/// Stores the strafe to resume; read by the strafingRangedAttackVersusEnemy and
	/// shotgunStrafeAttack branches, and by overwatchStrafe for its cover tile index.
	/// </summary>
	public void PassRangedStrafeVsEnemyData(AOOStrafeAttackVsEnemyDataContainer rangedStrafeVsEnemyIn)
	{
		aooStrafeAttackVersusEnemy = rangedStrafeVsEnemyIn;
	}

    /// <summary>
    /// Stores the body-part targeted shot read by the rangedTargettedAttackVersusEnemy branch.
    /// </summary>
    public void PassRangedTargettedVsEnemy(AooTargettedRangedAttackData aooTargettedRangedAttackDataIn)
    {
        aooTargettedRangedVsEnemy = aooTargettedRangedAttackDataIn;
    }

    /// <summary>
    /// Stores the environment-object attack read by both the rangedVSIEO and rangedVSIEOStrafe
    /// branches.
    /// </summary>
    public void PassRangedVersusIEOData(AooVSIEO aooVSIEOIn)
    {
        aooVSIEO = aooVSIEOIn;
    }

    /// <summary>
    /// Stores the throw read by the thrownAttack branch.
    /// </summary>
    public void PassThrownPostAooAttack(AooThrownAttack aooThrownAttackIn)
    {
        aooThrownAttack = aooThrownAttackIn;
    }

    /// <summary>
    /// Cast to int and kept in aooType to choose which action resumes after the interrupts; the int
    /// value is what gets passed around, so reordering these members changes what stored values
    /// mean.
    /// </summary>
    public enum aooTypeEnum
    {
        movement, rangedAttackVersusEnemy, strafingRangedAttackVersusEnemy, rangedTargettedAttackVersusEnemy, shotgunAttackVersusEnemy, shotgunStrafeAttack, overwatchStandardAttack, overwatchStrafe, rangedVSIEO, rangedVSIEOStrafe, thrownAttack
    }

    /// <summary>
    /// Tile the interrupted character turns to before a shotgun or shotgun strafe attack resumes;
    /// nothing in this class assigns it, so it must be set before those branches run.
    /// </summary>
    public Vector2 shotgunaFacingTile;

    /// <summary>
    /// Coroutine that resolves one interrupt step. After the delay it either resumes the
    /// interrupted action when no attackers remain, or walks the attacker list from the end,
    /// rolling each stored chance until one succeeds. A success starts a melee attack, removes that
    /// attacker and ends the coroutine without restarting it. Failed or blocked attackers are
    /// removed, and when the last one goes the action resumes.
    /// </summary>
    public IEnumerator StartNextAttackOfOpportunity(float delayIn, int aooTypeIn = -1)
    {
        Debug.Log("OverWatchManager.StartNextAttackOfOpportunity. Method called. Potential AOO attacks left: " + potentialAOOAttackerList.Count + " aoo type: " + aooTypeIn);

        // Passing -1 keeps the aooType stored by an earlier call, so follow-up steps need not
        // repeat it.
        if(aooTypeIn != -1)
        {
            aooType = aooTypeIn;
        }

        yield return new WaitForSeconds(delayIn);

        battleControlScript.uiManagerScript.HideAOOText();

        // Empty list, either from the start or because earlier attackers were used up: shows the
        // floating text on the target, clears the resolving state and resumes the action that
        // matches aooType.
        if (potentialAOOAttackerList.Count == 0)
        {
            Debug.Log("OverWatchManager.StartNextAttackOfOpportunity. No AOO left for this move.");
            AOOTargetCharacterScript.InstantiateFloatingTextObject("Interrupt!", 2);
            // Clearing the state also runs ClearAOOData; the lists are already empty on this
            // branch.
            SetAOOBeingResolvedState(false);

            // Each branch restarts the stored action from the container that matches aooType; the
            // eleven branches cover every enum value, and any other value resumes nothing.
            if (aooType == (int)aooTypeEnum.movement)
            {
                AOOTargetCharacterScript.characterMovementScript.StartMovement();
            }
            else if (aooType == (int)aooTypeEnum.rangedAttackVersusEnemy)
            {
                AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, false);
            }
            else if (aooType == (int)aooTypeEnum.strafingRangedAttackVersusEnemy)
            {
                AOOTargetCharacterScript.characterMovementScript.SetupStrafe(aooStrafeAttackVersusEnemy.currentTileScript, aooStrafeAttackVersusEnemy.destinationTileScript, aooStrafeAttackVersusEnemy.isStrafingToOrigin, aooStrafeAttackVersusEnemy.targetScript, aooStrafeAttackVersusEnemy.itemUseMode, aooStrafeAttackVersusEnemy.targettedShot, aooStrafeAttackVersusEnemy.cthModifier, aooStrafeAttackVersusEnemy.damageModifier, aooStrafeAttackVersusEnemy.statusEffectPos, aooStrafeAttackVersusEnemy.isOverwatch, true);
            }
            else if(aooType == (int)aooTypeEnum.rangedTargettedAttackVersusEnemy)
            {
                // Body-part targeted shots resume through the battle controller rather than
                // through the character.
                battleControlScript.HandleBodyPartTargettedRangedAttack(aooTargettedRangedVsEnemy.targetScript, aooTargettedRangedVsEnemy.cthModifier, aooTargettedRangedVsEnemy.damageModifier, aooTargettedRangedVsEnemy.statusEffect, true);
            }
            else if(aooType == (int)aooTypeEnum.shotgunAttackVersusEnemy)
            {
                // Shotgun branches first turn the character to shotgunaFacingTile and wait 0.5 s,
                // and pass true as the last SetupRangedAttack argument where the plain ranged
                // branch passes false.
                AOOTargetCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(shotgunaFacingTile);

                yield return new WaitForSeconds(0.5f);
                AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, true);
            } 
            else if(aooType == (int)aooTypeEnum.shotgunStrafeAttack)
            {
                AOOTargetCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(shotgunaFacingTile);

                yield return new WaitForSeconds(0.5f);
                AOOTargetCharacterScript.characterMovementScript.SetupStrafe(aooStrafeAttackVersusEnemy.currentTileScript, aooStrafeAttackVersusEnemy.destinationTileScript, aooStrafeAttackVersusEnemy.isStrafingToOrigin, aooStrafeAttackVersusEnemy.targetScript, aooStrafeAttackVersusEnemy.itemUseMode, aooStrafeAttackVersusEnemy.targettedShot, aooStrafeAttackVersusEnemy.cthModifier, aooStrafeAttackVersusEnemy.damageModifier, aooStrafeAttackVersusEnemy.statusEffectPos, aooStrafeAttackVersusEnemy.isOverwatch, true);
            }
            else if(aooType == (int)aooTypeEnum.overwatchStandardAttack)
            {
                AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, false);
            }
            else if(aooType == (int)aooTypeEnum.overwatchStrafe)
            {
                // An overwatch strafe resumes through the cover-strafe coroutine, using the
                // adjacent cover tile index stored in the strafe container.
                StartCoroutine(RotateToTargetAndStartOverwatchAttackFromCover(AOOTargetCharacterScript, aooStrafeAttackVersusEnemy.overwatchStrafeTile));
            }
            else if(aooType == (int)aooTypeEnum.rangedVSIEO)
            {
                AOOTargetCharacterScript.SetupRangedAttackAgainstEnvironmentObject(aooVSIEO.ieoScript, aooVSIEO.useMode, false);
            }
            else if(aooType == (int)aooTypeEnum.rangedVSIEOStrafe)
            {
                AOOTargetCharacterScript.characterMovementScript.SetupStrafeAgainstEnvironmentObject(aooVSIEO.currentTileScript, aooVSIEO.destinationTileScript, false, aooVSIEO.ieoScript, aooVSIEO.useMode);
            }
            else if(aooType == (int)aooTypeEnum.thrownAttack)
            {
                AOOTargetCharacterScript.SetupThrownAttack(aooThrownAttack.targetTileGridPos, aooThrownAttack.thisItem, aooThrownAttack.useMode);
            }

        }
        else
        {
            // Walks from the end so RemoveAt(i) never shifts an entry still to be visited.
            for (int i = potentialAOOAttackerList.Count - 1; i > -1; i--)
            {
                // Rolls the attacker's stored chance, which ReturnAOOChanceToTrigger or its firing
                // variant kept between 0 and 95.
                bool didAooTrigger = battleControlScript.DetermineIfAttackSuccessful(AOOChanceToTriggerList[i]);
                if (didAooTrigger)
                {
                    CharacterMainScript potentialAOOAttacker = potentialAOOAttackerList[i];
                    bool canAOOBeMade = true;

                    // Geometry is checked again with the current tiles, so an attacker is dropped
                    // if its diagonal to the target now clips cover.
                    bool isOrthagonal = battleControlScript.IsOrthagonalMelee(AOOTargetCharacterScript.currentTile.tileGridPosition, potentialAOOAttacker.currentTile.tileGridPosition);
                    if (!isOrthagonal)
                    {
                        bool isDiagonalClippingCover = battleControlScript.IsDiagonalAttackClippingCover(potentialAOOAttacker.currentTile.tileGridPosition, AOOTargetCharacterScript.currentTile.tileGridPosition);

                        if (isDiagonalClippingCover)
                        {
                            Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. AOO " + i + " is blocked by cover & can't be made.");
                            canAOOBeMade = false;
                        }
                    }

                    if (canAOOBeMade)
                    {

                        bool itemChangeRequired = false;
                        

                        // An attacker not holding itemType 0 saves its current item position and
                        // use mode and is flagged to switch back after the interrupt.
                        if (potentialAOOAttacker.selectedItem.itemType != 0)
                        {
                            Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. Equipment change required for AOO");
                            itemChangeRequired = true;
                            potentialAOOAttacker.preAOOItemPos = potentialAOOAttacker.selectedEquippedItemPos;
                            potentialAOOAttacker.preAOOUseMode = potentialAOOAttacker.selectedEquippedItemUseMode;
                            potentialAOOAttacker.changeWeaponAfterAOO = true;
                        }

                        if (!itemChangeRequired)
                        {
                            Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. Equipment change NOT required for AOO");
                            // Already holding the right item: use mode 0 is selected and no switch
                            // back is flagged.
                            potentialAOOAttacker.selectedEquippedItemUseMode = 0;
                            potentialAOOAttacker.changeWeaponAfterAOO = false;
                        }
                        else
                        {
                            Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. Changing equipment for AOO");
                            // AI characters switch to the first entry of their melee weapon list,
                            // player characters to their default weapon with an equipment-change
                            // animation; the 1.5 s wait lets the change play before the attack.
                            if (!(potentialAOOAttacker.charContainer.isPlayerControlled))
                            {
                                int posOfMeleeWeapon = potentialAOOAttacker.characterAIScript.meleeWeaponList[0];
                                Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. Pos of weapon: " + posOfMeleeWeapon);
                                potentialAOOAttacker.AISwitchToItemAtPos(posOfMeleeWeapon, potentialAOOAttacker.selectedItem.animationType, potentialAOOAttacker.charContainer.charSelectedItemsList[posOfMeleeWeapon].animationType);
                            }
                            else
                            {
                                potentialAOOAttacker.characterMovementScript.AnimateEquipmentChange(potentialAOOAttacker.selectedItem.animationType, 0, 0);
                                potentialAOOAttacker.SwitchToDefaultWeapon();
                            }

                            //Pause to change weapon
                            yield return new WaitForSeconds(1.5f);
                        }

                        // When the interrupted action is an overwatch shot or overwatch strafe,
                        // the last SetupMeleeAttack argument is true, marking the target as an
                        // overwatching character.
                        if (aooType == (int)aooTypeEnum.overwatchStandardAttack | aooType == (int)aooTypeEnum.overwatchStrafe)
                        {
                            Debug.Log("OverwatchManager. This aoo is targetting an overwatching character");
                            potentialAOOAttacker.SetupMeleeAttack(AOOTargetCharacterScript, potentialAOOAttacker.selectedEquippedItemPos, false, 1, 1, -1, false, true, true);
                        }
                        else
                        {
                            potentialAOOAttacker.SetupMeleeAttack(AOOTargetCharacterScript, potentialAOOAttacker.selectedEquippedItemPos, false, 1, 1, -1, false, true, false);
                        }

                        // Only the attacker that attacks is removed before the break; entries at
                        // lower indices stay for the next call.
                        Debug.Log("OverwatchManager.StartNextAOO. Removing " + potentialAOOAttackerList[i].charContainer.characterName);
                        AOOChanceToTriggerList.RemoveAt(i);
                        potentialAOOAttackerList.RemoveAt(i);

                        break;
                    }
                    else
                    {
                        // A blocked attacker is dropped; if that empties the list, the state is
                        // cleared and a new step starts after 0.1 s, which takes the empty-list
                        // branch with the stored aooType and resumes the action.
                        AOOChanceToTriggerList.RemoveAt(i);
                        potentialAOOAttackerList.RemoveAt(i);

                        if (potentialAOOAttackerList.Count == 0)
                        {
                            SetAOOBeingResolvedState(false);
                            StartCoroutine(StartNextAttackOfOpportunity(0.1f));
                            break;
                        }
                    }
                }
                else
                {
                    // Failed roll: drop this attacker and, if it was the last, resume here
                    // directly. Unlike the empty-list branch this shows no floating text, and the
                    // plain strafe case also turns to the destination tile before strafing.
                    AOOChanceToTriggerList.RemoveAt(i);
                    potentialAOOAttackerList.RemoveAt(i);

                    if (potentialAOOAttackerList.Count == 0)
                    {
                        Debug.Log("OverwatchManager.StartNextAttackOfOpportunity. No attacks of opportunity left");
                        SetAOOBeingResolvedState(false);

                        if (aooType == (int)aooTypeEnum.movement)
                        {
                            AOOTargetCharacterScript.characterMovementScript.StartMovement();
                        }
                        else if (aooType == (int)aooTypeEnum.rangedAttackVersusEnemy)
                        {
                            AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, false);
                        }
                        else if(aooType == (int)aooTypeEnum.strafingRangedAttackVersusEnemy)
                        {
                            AOOTargetCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(aooStrafeAttackVersusEnemy.destinationTileScript.tileGridPosition);
                            AOOTargetCharacterScript.characterMovementScript.SetupStrafe(aooStrafeAttackVersusEnemy.currentTileScript, aooStrafeAttackVersusEnemy.destinationTileScript, aooStrafeAttackVersusEnemy.isStrafingToOrigin, aooStrafeAttackVersusEnemy.targetScript, aooStrafeAttackVersusEnemy.itemUseMode, aooStrafeAttackVersusEnemy.targettedShot, aooStrafeAttackVersusEnemy.cthModifier, aooStrafeAttackVersusEnemy.damageModifier, aooStrafeAttackVersusEnemy.statusEffectPos, aooStrafeAttackVersusEnemy.isOverwatch, true);
                        }
                        else if(aooType == (int)aooTypeEnum.rangedTargettedAttackVersusEnemy)
                        {
                            battleControlScript.HandleBodyPartTargettedRangedAttack(aooTargettedRangedVsEnemy.targetScript, aooTargettedRangedVsEnemy.cthModifier, aooTargettedRangedVsEnemy.damageModifier, aooTargettedRangedVsEnemy.statusEffect, true);
                        }
                        else if(aooType == (int)aooTypeEnum.shotgunAttackVersusEnemy)
                        {
                            AOOTargetCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(shotgunaFacingTile);

                            yield return new WaitForSeconds(0.5f);

                            AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, true);
                        }
                        else if(aooType == (int)aooTypeEnum.shotgunStrafeAttack)
                        {
                            AOOTargetCharacterScript.characterMovementScript.StartStationaryRotationToTilePosition(shotgunaFacingTile);

                            yield return new WaitForSeconds(0.5f);

                            AOOTargetCharacterScript.characterMovementScript.SetupStrafe(aooStrafeAttackVersusEnemy.currentTileScript, aooStrafeAttackVersusEnemy.destinationTileScript, aooStrafeAttackVersusEnemy.isStrafingToOrigin, aooStrafeAttackVersusEnemy.targetScript, aooStrafeAttackVersusEnemy.itemUseMode, aooStrafeAttackVersusEnemy.targettedShot, aooStrafeAttackVersusEnemy.cthModifier, aooStrafeAttackVersusEnemy.damageModifier, aooStrafeAttackVersusEnemy.statusEffectPos, aooStrafeAttackVersusEnemy.isOverwatch, true);
                        }
                        else if(aooType == (int)aooTypeEnum.overwatchStandardAttack)
                        {
                            AOOTargetCharacterScript.SetupRangedAttack(rangedAttackVersusEnemy.targetScript, rangedAttackVersusEnemy.rangedAttackUseModePos, rangedAttackVersusEnemy.isTargetted, rangedAttackVersusEnemy.bodyPartsCTHModifier, rangedAttackVersusEnemy.bodyPartDamageModifier, rangedAttackVersusEnemy.bodyPartStatusEffect, rangedAttackVersusEnemy.isOverwatch, rangedAttackVersusEnemy.isStrafe, false);
                        }
                        else if(aooType == (int)aooTypeEnum.overwatchStrafe)
                        {
                            StartCoroutine(RotateToTargetAndStartOverwatchAttackFromCover(AOOTargetCharacterScript, aooStrafeAttackVersusEnemy.overwatchStrafeTile));
                        }
                        else if(aooType == (int)aooTypeEnum.rangedVSIEO)
                        {
                            AOOTargetCharacterScript.SetupRangedAttackAgainstEnvironmentObject(aooVSIEO.ieoScript, aooVSIEO.useMode, false);
                        }
                        else if(aooType == (int)aooTypeEnum.rangedVSIEOStrafe)
                        {
                            AOOTargetCharacterScript.characterMovementScript.SetupStrafeAgainstEnvironmentObject(aooVSIEO.currentTileScript, aooVSIEO.destinationTileScript, false, aooVSIEO.ieoScript, aooVSIEO.useMode);
                        }
                        else if(aooType == (int)aooTypeEnum.thrownAttack)
                        {
                            AOOTargetCharacterScript.SetupThrownAttack((Vector2)aooThrownAttack.targetTileGridPos, aooThrownAttack.thisItem, aooThrownAttack.useMode);
                        }

                        // Ends the loop after resuming; the lists are empty at this point anyway.
                        break;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Movement interrupt chance: base 15, plus 5 per point of initiative the attacker has over the
    /// defender, plus the close combat bonus, minus the defender's utility reduction, plus the
    /// Linebacker bonus, clamped to 0..95. E.g. initiative 7 vs 5 and close combat 14 vs 6 with no
    /// reduction or perk: 15 + 10 + 2 = 27.
    /// </summary>
    public int ReturnAOOChanceToTrigger(CharacterMainScript attackerScriptIn, CharacterMainScript defenderScriptIn)
    {
        int aooChanceToTrigger = 15;
        int initiativeChanceBonus = 0;
        int closeCombatChanceModifier = ReturnAOOBonusFromAttackerCloseCombat(attackerScriptIn.charContainer, defenderScriptIn.charContainer);

        // Works one way only: a defender with higher initiative gives no penalty.
        if(attackerScriptIn.charContainer.initiative > defenderScriptIn.charContainer.initiative)
        {
            initiativeChanceBonus = (attackerScriptIn.charContainer.initiative - defenderScriptIn.charContainer.initiative) * 5;
        }

        aooChanceToTrigger = aooChanceToTrigger + initiativeChanceBonus + closeCombatChanceModifier - defenderScriptIn.charContainer.utilityAOOInteruptReduction;



        if (attackerScriptIn.charContainer.charPerkList[(int)Enums.Perk.Linebacker])
		{
            aooChanceToTrigger += Enums.linebackerAOOInteruptChanceBonus;
			if (GameOptionsScript.playerLogEnabled)
			{
				Debug.Log("OverwatchManager.ReturnAOOChanceToTrigger. Linebacker, adding :" + Enums.linebackerAOOInteruptChanceBonus + " aoo chance: " + aooChanceToTrigger + "");
			}
		}


        // The clamp comes after every modifier, so no attacker reaches a certain trigger and large
        // reductions bottom out at 0.
        if (aooChanceToTrigger > 95)
        {
            aooChanceToTrigger = 95;
        }
        if(aooChanceToTrigger<0)
        {
            aooChanceToTrigger = 0;
        }

        return aooChanceToTrigger;
    }

    /// <summary>
    /// Interrupt chance against a character that fires, chosen by the firer's item type: type 1
    /// takes a base from firearmAOOChance by weapon type, type 2 a fixed 12, any other type 0. Both
    /// add 3 per AP of the selected use mode's cost plus the initiative and close combat bonuses,
    /// minus utility reduction, and clamp to 0..95.
    /// </summary>
    public int ReturnAOOChanceToTriggerFromFiring(CharacterMainScript attackerScriptIn, CharacterMainScript defenderScriptIn)
    {
        int aooChanceToTrigger = 0;


        if (defenderScriptIn.selectedItem.itemType == 1)
        {
            int initiativeBonus = 0;
            int closeCombatChanceModifier = ReturnAOOBonusFromAttackerCloseCombat(attackerScriptIn.charContainer, defenderScriptIn.charContainer);
            int perkInteruptReduction = 0;
			// Indexed by weaponType - 3, so a type 1 item needs weaponType 3 to 7 to fall within
			// the five entries; e.g. weaponType 5 reads index 2, base 12.
			int basicInterruptChanceForWeaponType = firearmAOOChance[defenderScriptIn.selectedItem.weaponType - 3];
			// This term is added, so costlier use modes raise the chance: a 4 AP use mode adds 4 *
			// 3 = 12.
			int interruptReductionForAPCost = defenderScriptIn.selectedItem.useModes[defenderScriptIn.selectedEquippedItemUseMode].apCost * firearmPerAttackAPAOOChance;

			// Each close-quarters perk subtracts rifleInterruptReduction only for its own weapon
			// type, assault rifle or sniper rifle; a weapon has one type, so the two never both
			// apply.
			if (defenderScriptIn.selectedItem.weaponType == (int)Enums.weaponTypeEnum.AssaultRifle && defenderScriptIn.charContainer.charPerkList[(int)Enums.Perk.CloseQuartersRifleman])
            {
                perkInteruptReduction = Enums.rifleInterruptReduction;
            }

            if (defenderScriptIn.selectedItem.weaponType == (int)Enums.weaponTypeEnum.SniperRifle && defenderScriptIn.charContainer.charPerkList[(int)Enums.Perk.CloseQuartersSniper])
            {
                perkInteruptReduction = Enums.rifleInterruptReduction;
            }

            if (attackerScriptIn.charContainer.initiative > defenderScriptIn.charContainer.initiative)
            {
                initiativeBonus = (attackerScriptIn.charContainer.initiative - defenderScriptIn.charContainer.initiative) * 5;
            }

            // E.g. weaponType 5 (base 12), a 2 AP use mode (+6), equal initiative, close combat 10
            // vs 12 (0), no perks or reduction: 12 + 6 = 18.
            aooChanceToTrigger = basicInterruptChanceForWeaponType + initiativeBonus + interruptReductionForAPCost + closeCombatChanceModifier - perkInteruptReduction - defenderScriptIn.charContainer.utilityAOOInteruptReduction;

            if (attackerScriptIn.charContainer.charPerkList[(int)Enums.Perk.Linebacker])
			{
                aooChanceToTrigger += Enums.linebackerAOOInteruptChanceBonus;
				if (GameOptionsScript.playerLogEnabled)
				{
					Debug.Log("OverwatchManager.ReturnAOOChanceToTrigger. Linebacker, adding :" + Enums.linebackerAOOInteruptChanceBonus + " interupt chance: " + aooChanceToTrigger + "");
				}
			}

			if (aooChanceToTrigger > 95)
            {
                aooChanceToTrigger = 95;
            }
            if (aooChanceToTrigger < 0)
            {
                aooChanceToTrigger = 0;
            }

			return aooChanceToTrigger;
        }
        else if (defenderScriptIn.selectedItem.itemType == 2)
        {
            //Pistol
            int basicAOOChanceToTrigger = 12;
            // Type 2 skips both the close-quarters perks and Linebacker; e.g. a 3 AP use mode with
            // initiative 8 vs 6 gives 12 + 10 + 9 = 31 before close combat and reduction.
            int initiativeChanceBonus = 0;
			int interruptReductionForAPCost = defenderScriptIn.selectedItem.useModes[defenderScriptIn.selectedEquippedItemUseMode].apCost * firearmPerAttackAPAOOChance;

			int closeCombatChanceModifier = ReturnAOOBonusFromAttackerCloseCombat(attackerScriptIn.charContainer, defenderScriptIn.charContainer);

			if (attackerScriptIn.charContainer.initiative > defenderScriptIn.charContainer.initiative)
            {
                initiativeChanceBonus = (attackerScriptIn.charContainer.initiative - defenderScriptIn.charContainer.initiative) * 5;
            }

            aooChanceToTrigger = basicAOOChanceToTrigger + initiativeChanceBonus + interruptReductionForAPCost + closeCombatChanceModifier - defenderScriptIn.charContainer.utilityAOOInteruptReduction;

            if (aooChanceToTrigger > 95)
            {
                aooChanceToTrigger = 95;
            }

            if (aooChanceToTrigger < 0)
            {
                aooChanceToTrigger = 0;
            }

			return aooChanceToTrigger;

        }

        // Any itemType other than 1 or 2 cannot be interrupted when firing.
        return 0;
    }


    /// <summary>
    /// One point of bonus per four points of close combat skill the attacker has over the defender,
    /// rounded down by integer division; e.g. 13 vs 6 gives 7 / 4 = 1, while a gap of 3 or less, or
    /// a weaker attacker, gives 0.
    /// </summary>
    public int ReturnAOOBonusFromAttackerCloseCombat(CharacterContainer attacker, CharacterContainer defender)
    {
        int attackerCloseCombatLevel = attacker.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].finalSkillValue;

        int defenderCloseCombatLevel = defender.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].finalSkillValue;

        if (attackerCloseCombatLevel > defenderCloseCombatLevel)
        {
            int skillDifferenceBetweenAttackers = attackerCloseCombatLevel - defenderCloseCombatLevel;
            int skillDifferenceDividedByFourOrNoBonus = skillDifferenceBetweenAttackers / 4;

            return skillDifferenceDividedByFourOrNoBonus;
        }

        return 0;
    }

    /// <summary>
    /// Last sum computed by either Check method; ClearAOOData does not reset it.
    /// </summary>
    public int totalAOOChance;

    /// <summary>
    /// Holds an int cast of aooTypeEnum and persists between steps, so follow-up calls can pass -1.
    /// </summary>
    public int aooType;

    /// <summary>
    /// Character being interrupted; it stays set after the lists are cleared and until the next
    /// Check call replaces it.
    /// </summary>
    public CharacterMainScript AOOTargetCharacterScript;
    public List<CharacterMainScript> potentialAOOAttackerList;
    /// <summary>
    /// Base firing interrupt chance for type 1 items, indexed by weaponType - 3.
    /// </summary>
    private List<int> firearmAOOChance = new List<int>() { 6, 10, 12, 18, 20 };
    private int firearmPerAttackAPAOOChance = 3;//3% per AP of the attack's cost
    /// <summary>
    /// Always the same length and order as potentialAOOAttackerList; every add and remove in this
    /// class touches both.
    /// </summary>
    public List<int> AOOChanceToTriggerList;

    //reaction
    public bool isAOOCurrentlyBeingResolved;
    int AOOBaseChance = 10;

    /// <summary>
    /// Setting false also empties both AOO lists, so it must come after any read of them; setting
    /// true leaves them intact.
    /// </summary>
    public void SetAOOBeingResolvedState(bool newStateIn)
    {
        Debug.Log("OverwatchManager.SetAOOResolvedState. Current state: " + isAOOCurrentlyBeingResolved + " new state: " + newStateIn);
        isAOOCurrentlyBeingResolved = newStateIn;
        if(isAOOCurrentlyBeingResolved == false)
        {
            ClearAOOData();
        }
    }

    /// <summary>
    /// Empties both lists in place; the Check methods replace them with new lists right after
    /// calling this.
    /// </summary>
    public void ClearAOOData()
    {
        potentialAOOAttackerList.Clear();
        AOOChanceToTriggerList.Clear();
    }

    /// <summary>
    /// Waits delayIn seconds of scaled game time before changing the flag, so reactions stay
    /// blocked or unblocked for that long.
    /// </summary>
    public IEnumerator DelaySetOverwatchBeingResolved(float delayIn, bool stateIn)
    {
		yield return new WaitForSeconds(delayIn);
        SetOverwatchBeingResolvedState(stateIn);
    }

    /// <summary>
    /// Only writes the flag; unlike SetAOOBeingResolvedState it clears no data.
    /// </summary>
    public void SetOverwatchBeingResolvedState(bool newStateIn)
    {
        isOverwatchBeingResolved = newStateIn;
        Debug.Log("OverwatchManager.SetOverwatchBeingResolved. Current state: " + isOverwatchBeingResolved + " / new state: " + isOverwatchBeingResolved);
    }

    /// <summary>
    /// Checks a moving character's next step against player overwatch. A character that is not
    /// combat capable is ignored and the moving references keep their old values. Only a mover of
    /// faction 1 is checked, and only while no reaction is resolving and players hold overwatch.
    /// </summary>
    public void HandleOverwatchAgainstMovingCharacter(CharacterMainScript thisMovingCharacterIn)
    {
        if (thisMovingCharacterIn.isCombatCapable)
        {
            movingCharMainScript = thisMovingCharacterIn;
            movingCharMovementScript = thisMovingCharacterIn.characterMovementScript;

			if (!isOverwatchBeingResolved && movingCharMainScript.charContainer.faction == 1 && battleControlScript.overwatchManager.arePlayersOverwatching)
            {
                AttemptOverwatchAttackForThisMovement(true);
            }
        }
    }

    /// <summary>
    /// Tries melee overwatchers first, then ranged ones, both against the mover's next tile and
    /// each list from the end. The first reactor that starts sets isOverwatchBeingResolved, which
    /// makes every later iteration in both loops only log and skip. A melee attack cancelled by
    /// cover ends the melee loop without setting the flag, so the ranged loop still runs.
    /// </summary>
    public void AttemptOverwatchAttackForThisMovement(bool isPlayerOverWatchingIn)
    {
        battleControlScript.HideTileSelectionObject();

        for (int i = meleeOverwatchingPlayerList.Count - 1; i > -1; i--)
        {


            if (!isOverwatchBeingResolved)
            {
                CharacterMainScript overwatchCharacter = battleControlScript.overwatchManager.meleeOverwatchingPlayerList[i];

                // Only the first melee overwatcher exactly one tile from the next move tile is
                // considered; the break below ends the melee loop whether or not it attacks.
                if (battleControlScript.GetTileDistance(overwatchCharacter.currentTile.tileGridPosition, movingCharMovementScript.nextMoveTile.tileGridPosition) == 1)
                {
                    Debug.Log("OverwatchManager.AttemptOverwatchAttackForThisMovement. Distance between melee overwatching " + overwatchCharacter.charContainer.characterName + " and moving: " + movingCharMovementScript.characterMainScript.charContainer.characterName +  " is: 1 -> Checking if melee attack can be made");
                    bool isAttackCancelled = false;
                    bool isAttackOrthagonal = battleControlScript.IsOrthagonalMelee(overwatchCharacter.currentTile.tileGridPosition, movingCharMovementScript.nextMoveTile.tileGridPosition);
                    if (!isAttackOrthagonal)
                    {
                        bool isDiagonalAttackAttemptClippingCover = battleControlScript.IsDiagonalAttackClippingCover(overwatchCharacter.currentTile.tileGridPosition, movingCharMovementScript.nextMoveTile.tileGridPosition);

                        if (isDiagonalAttackAttemptClippingCover)
                        {
                            Debug.Log("OverwatchManager.AttemptOverwatchAttackForThisMovement. This melee overwatch attack is blocked by cover");
                            isAttackCancelled = true;
                        }
                    }

                    if (!isAttackCancelled)
                    {
                        // Order: count the attack, take the overwatcher off its list so it cannot
                        // react again, freeze the mover, block further reactions, then start the
                        // melee attack.
                        IncrementOutstandingOverwatchAttacks();
                        RemoveCharacterFromMeleeOverwatchList(overwatchCharacter);
                        movingCharMovementScript.SuspendMovementAndMovementAnimation();
                        SetOverwatchBeingResolvedState(true);
                        overwatchCharacter.SetupMeleeAttack(movingCharMainScript, overwatchCharacter.selectedEquippedItemPos, false, 1, 1, -1, true, false, false);
                    }
                    break;
                }
            }
            else
            {
                Debug.Log("OverwatchMaager.AttemptOverwatchForThisMovement. Overwatch currently being resolved.");
            }
        }

        for (int i = rangedOverwatchingPlayerList.Count - 1; i > -1; i--)
        {
            if (!isOverwatchBeingResolved)
            {
                CharacterMainScript overwatchCharacter = battleControlScript.overwatchManager.rangedOverwatchingPlayerList[i];
                // Direct line of sight from the overwatcher's own tile is tried first; without it,
                // each adjacent full-cover tile is tried as a place to strafe out and shoot from.
                if (battleControlScript.CheckIfClearLOSBetweenTiles(overwatchCharacter.currentTilePosition, movingCharMovementScript.nextMoveTile.tileGridPosition))
                {
                    // Fires only if the chance to hit reaches the overwatcher's own
                    // overwatchMinimumCTH; otherwise the loop moves on to the next ranged
                    // overwatcher.
                    int cthValue = battleControlScript.GetRangedChanceToHit(overwatchCharacter, overwatchCharacter.currentTile.tileGridPosition, movingCharMainScript, 0, overwatchCharacter.selectedEquippedItemUseMode, 1, true, true);

                    Debug.Log("OverwatchManager.AttemptOverwatchAttackForThisMovement. Overwatch character has current tile LOS to moving character. CTH is: " + cthValue);

                    if (cthValue >= overwatchCharacter.overwatchMinimumCTH)
                    {
                        IncrementOutstandingOverwatchAttacks();
                        RemoveCharacterFromOverwatchList(overwatchCharacter);
                        movingCharMovementScript.SuspendMovementAndMovementAnimation();
                        movingCharMovementScript.isOverwatchEnemyStrafing = false;

                        //Can a reactive item-change be made?
                        if (CheckIfFiringWeaponCausesAttackOfOpportunity(overwatchCharacter) > 0)
                        {
                            // Adjacent enemies could interrupt the shot, so it is stored as an
                            // overwatchStandardAttack and the interrupt sequence runs first with
                            // the overwatcher as its target; StartNextAttackOfOpportunity fires
                            // the stored shot once the interrupts are done.
                            RangedAttackVersusEnemyContainer rangedAttackVersusEnemyContainer = new RangedAttackVersusEnemyContainer(movingCharMainScript, overwatchCharacter.selectedEquippedItemUseMode, false, 1, 1, -1, true, false);
                            PassRangedVsEnemyObject(rangedAttackVersusEnemyContainer);

                            battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(true);
                            StartCoroutine(StartNextAttackOfOpportunity(0.5f, (int)aooTypeEnum.overwatchStandardAttack));
                            overwatchCharacter.isRangedOverwatching = false;
                        }
                        else
                        {
                            // No possible interrupt: the overwatcher turns toward the mover and
                            // shoots at once.
                            overwatchCharacter.characterMovementScript.StartStationaryRotationToPhysicalPosition(movingCharMainScript.gameObject.transform.position);
                            battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(true);
                            overwatchCharacter.SetupRangedAttack(movingCharMainScript, overwatchCharacter.selectedEquippedItemUseMode, false, 1, 1, -1, true, false, false);
                            overwatchCharacter.isRangedOverwatching = false;
                        }

                        break;
                    }

                }
                else
                {
                    // Set only when a cover strafe starts without interrupts; the interrupt path
                    // breaks only the inner loop, and the resolving flag it set makes the
                    // remaining overwatchers skip.
                    bool isDone = false;
                    for (int j = 0; j < overwatchCharacter.fullCoverAdjacentMovementTiles.Count; j++)
                    {
                        if (battleControlScript.CheckIfClearLOSBetweenTiles(overwatchCharacter.fullCoverAdjacentMovementTiles[j].tileGridPosition, movingCharMovementScript.nextMoveTile.tileGridPosition))
                        {
                            // The chance to hit is still computed from the overwatcher's current
                            // tile, not from the cover tile that gave line of sight.
                            int cthValue = battleControlScript.GetRangedChanceToHit(overwatchCharacter, overwatchCharacter.currentTile.tileGridPosition, movingCharMainScript, 0, overwatchCharacter.selectedEquippedItemUseMode, 1, true, true);

                            Debug.Log("CharacterMovementScript.HandleMovement. Overwatch character has adjacent tile LOS to moving character. CTH is: " + cthValue + " min cth to trigger: " + overwatchCharacter.overwatchMinimumCTH);
                            if (cthValue >= overwatchCharacter.overwatchMinimumCTH)
                            {
                                //Can a reactive item-change be made?
                                if (CheckIfFiringWeaponCausesAttackOfOpportunity(overwatchCharacter) > 0)
                                {
                                    // The mover is frozen and the strafe container records cover
                                    // tile index j; the overwatcher leaves the ranged list only
                                    // when RotateToTargetAndStartOverwatchAttackFromCover runs
                                    // after the interrupts.
                                    movingCharMovementScript.SuspendMovementAndMovementAnimation();
                                    movingCharMovementScript.isOverwatchEnemyStrafing = true;

                                    aooStrafeAttackVersusEnemy = new AOOStrafeAttackVsEnemyDataContainer(overwatchCharacter.currentTile, overwatchCharacter.fullCoverAdjacentMovementTiles[j], false, movingCharMainScript, overwatchCharacter.selectedEquippedItemUseMode, false, 1, 1, -1, true, j);

                                    battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(true);
                                    StartCoroutine(StartNextAttackOfOpportunity(0.5f, (int)aooTypeEnum.overwatchStrafe));
                                    overwatchCharacter.isRangedOverwatching = false;
                                }
                                else
                                {
                                    // No possible interrupt: count the attack, drop the
                                    // overwatcher from the list and start the rotate-and-strafe
                                    // coroutine with cover tile index j.
                                    IncrementOutstandingOverwatchAttacks();
                                    RemoveCharacterFromOverwatchList(overwatchCharacter);
                                    StartCoroutine(RotateToTargetAndStartOverwatchAttackFromCover(overwatchCharacter, j));
                                    isDone = true;
                                }

                                break;
                            }
                        }
                    }

                    if (isDone)
                    {
                        break;
                    }
                }
            }
            else
            {
                Debug.Log("OverwatchMaager.AttemptOverwatchForThisMovement. Overwatch currently being resolved.");
            }
        }
    }

    /// <summary>
    /// Freezes the mover, blocks further reactions, turns the overwatcher toward the mover's next
    /// tile and waits 0.25 s. It then stores the target and cover tile index on the overwatcher and
    /// starts a strafe from its tile to that cover tile. adjacentTilePosIn must be a valid index
    /// into fullCoverAdjacentMovementTiles.
    /// </summary>
    public IEnumerator RotateToTargetAndStartOverwatchAttackFromCover(CharacterMainScript strafingOverwatchCharacterIn, int adjacentTilePosIn)
    {
        Debug.Log("OverwatchManager.RotateToTargetAndStartOverwatchAttackFromCover. Method called. move to tile pos: " + adjacentTilePosIn);

        movingCharMovementScript.SuspendMovementAndMovementAnimation();
        movingCharMovementScript.isOverwatchEnemyStrafing = true;

        battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(true);
        strafingOverwatchCharacterIn.characterMovementScript.StartStationaryRotationToTilePosition(movingCharMovementScript.nextMoveTile.tileGridPosition);

        yield return new WaitForSeconds(0.25f);

        strafingOverwatchCharacterIn.isRangedOverwatching = false;

        strafingOverwatchCharacterIn.overwatchTarget = movingCharMainScript;
        strafingOverwatchCharacterIn.selectedFullCoverMovePosition = adjacentTilePosIn;

        strafingOverwatchCharacterIn.characterMovementScript.SetupStrafe(strafingOverwatchCharacterIn.currentTile, strafingOverwatchCharacterIn.fullCoverAdjacentMovementTiles[adjacentTilePosIn], false, movingCharMainScript, strafingOverwatchCharacterIn.selectedEquippedItemUseMode, false, 1, 1, -1, true, false);
        // Also recomputes arePlayersOverwatching; if the character was already removed, the search
        // finds nothing and the list stays as it is.
        RemoveCharacterFromOverwatchList(strafingOverwatchCharacterIn);
    }

    /// <summary>
    /// Adds only if no entry has the same characterID, so repeated requests leave one entry; it
    /// does not touch arePlayersOverwatching, which only the remove methods recompute.
    /// </summary>
    public void AddCharacterToRangedOverWatchList(CharacterMainScript charMainScriptIn)
    {
        bool isFound = false;
        for (int i = 0; i < rangedOverwatchingPlayerList.Count; i++)
        {
            if (rangedOverwatchingPlayerList[i].characterID == charMainScriptIn.characterID)
            {
                isFound = true;
                break;
            }
        }

        if (!isFound)
        {
            Debug.Log("BattleControlScript.AddCharacterToTheOverWatchList. " + charMainScriptIn.charContainer.characterName + " added to player overwatch list");
            rangedOverwatchingPlayerList.Add(charMainScriptIn);
        }
        else
        {
            Debug.Log("BattleControlScript.AddCharacterToTheOverWatchList. " + charMainScriptIn.charContainer.characterName + " IS ALREADY IN player overwatch list");
        }
    }

    /// <summary>
    /// Same duplicate check by characterID as the ranged version, against the melee list.
    /// </summary>
    public void AddCharacterToMeleeOverWatchList(CharacterMainScript charMainScriptIn)
    {
        bool isFound = false;
        for (int i = 0; i < meleeOverwatchingPlayerList.Count; i++)
        {
            if (meleeOverwatchingPlayerList[i].characterID == charMainScriptIn.characterID)
            {
                isFound = true;
                break;
            }
        }

        if (!isFound)
        {
            Debug.Log("BattleControlScript.AddCharacterToMeleeOverWatchList. " + charMainScriptIn.charContainer.characterName + " added to melee overwatch list");
            meleeOverwatchingPlayerList.Add(charMainScriptIn);
        }
        else
        {
            Debug.Log("BattleControlScript.AddCharacterToMeleeOverWatchList. " + charMainScriptIn.charContainer.characterName + " is already in melee overwatch list");
        }

    }

    public void IncrementOutstandingOverwatchAttacks()
    {
        outstandingOverwatchAttacks++;
        Debug.Log("BattleControlScript.IncrementOutstandingOverwatchAttacks. Method called. Outstanding OW: " + outstandingOverwatchAttacks);
    }

    /// <summary>
    /// The clamp keeps extra decrements from driving the count below zero.
    /// </summary>
    public void DecrementOutstandingOverwatchAttacks()
    {
        outstandingOverwatchAttacks--;
        if (outstandingOverwatchAttacks < 0)
        {
            outstandingOverwatchAttacks = 0;
        }
        Debug.Log("BattleControlScript.DEcrementOutstandingOverwatchAttacks. Method called. Outstanding OW: " + outstandingOverwatchAttacks);
    }

    /// <summary>
    /// Removes the first entry with a matching characterID from the ranged list, clears
    /// isRangedOverwatching only when a match exists, then recomputes arePlayersOverwatching.
    /// </summary>
    public void RemoveCharacterFromOverwatchList(CharacterMainScript charMainScriptIn)
    {
        for (int i = rangedOverwatchingPlayerList.Count - 1; i > -1; i--)
        {
            if (rangedOverwatchingPlayerList[i].characterID == charMainScriptIn.characterID)
            {
                charMainScriptIn.isRangedOverwatching = false;
                Debug.Log("BattleControlScript.RemoveCharacterFromOverwatchList. Player character " + rangedOverwatchingPlayerList[i].charContainer.characterName + " removed from ranged overwatcher list");
                rangedOverwatchingPlayerList.RemoveAt(i);
                break;
            }
        }

        CheckIfPlayersOrEnemiesAreOverwatching();
    }

    /// <summary>
    /// Player-faction characters are searched from the end and others from the start; both remove
    /// only the first match by characterID, so the direction matters only for duplicates, which the
    /// add method prevents.
    /// </summary>
    public void RemoveCharacterFromMeleeOverwatchList(CharacterMainScript charMainScriptIn)
    {
        bool isCharacterPlayerControlled = false;
        if(charMainScriptIn.charContainer.faction == (int)Enums.factionEnum.Player)
        {
            isCharacterPlayerControlled = true;
        }

        if (isCharacterPlayerControlled)
        {
            for (int i = meleeOverwatchingPlayerList.Count - 1; i > -1; i--)
            {
                if (meleeOverwatchingPlayerList[i].characterID == charMainScriptIn.characterID)
                {
                    Debug.Log("BattleControlScript.RemoveCharacterFromOverwatchList. Player character " + meleeOverwatchingPlayerList[i].charContainer.characterName + " removed from melee overwatcher list");
                    meleeOverwatchingPlayerList.RemoveAt(i);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < meleeOverwatchingPlayerList.Count; i++)
            {
                if (meleeOverwatchingPlayerList[i].characterID == charMainScriptIn.characterID)
                {
                    meleeOverwatchingPlayerList.RemoveAt(i);
                    Debug.Log("BattleControlScript.RemoveCharacterFromOverwatchList. Enemy character removed");
                    break;
                }
            }
        }

        CheckIfPlayersOrEnemiesAreOverwatching();
    }

    /// <summary>
    /// Recomputes arePlayersOverwatching only: true when either overwatch list has an entry;
    /// areEnemiesOverwatching is not touched here.
    /// </summary>
    public void CheckIfPlayersOrEnemiesAreOverwatching()
    {
        if (rangedOverwatchingPlayerList.Count == 0 && meleeOverwatchingPlayerList.Count == 0)
        {
            arePlayersOverwatching = false;
        }
        else
        {
            arePlayersOverwatching = true;
        }
    }

}
