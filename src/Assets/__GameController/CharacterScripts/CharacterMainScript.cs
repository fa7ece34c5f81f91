/*
 * Handles a character's battle state: catching fire from the tile it stands on, tracking adjacent
 * interactable environment objects, and managing action points. RestoreAP runs the turn refresh:
 * it recalculates maximum AP, adds the per-turn allowance minus penalties for winded, hamstrung,
 * wounded and heavily encumbered states, clamps the result to 0..max, and halves it if the
 * character is distracted. It then resets order and heal flags and refills movement AP.
 * ReduceMoveAP spends movement AP first and passes any shortfall on to ReduceAP, which deducts
 * only in combat outside test mode.
 */
using ES2Types;
using UnityEngine;
public partial class CharacterMainScript : MonoBehaviour 
{
    public void HandleStandingOnFireTile(int gridXPosIn, int gridYPosIn)
    {
        Debug.Log("CharacterMainScript.HandleStandingOnFireTile. Method called. Tile is: " + gridXPosIn + "/" + gridYPosIn);
        // The grid coordinates index the tile array directly, so they must lie inside the map.
        if (battleControlScript.mapDataScript.tileDataArray[gridXPosIn, gridYPosIn].isOnFire)
        {
            Debug.Log("CharacterMainScript.HandleStandingOnFireTile. Method called. Tile is on fire");
            TileScript tileScriptL_ = battleControlScript.mapDataScript.tileDataArray[gridXPosIn, gridYPosIn];
            // Burning from standing on a tile never forces a constant burn.
            bool forceConstantBurnThisDurationInstanceB_ = false;
            SetThisCharOnFire(tileScriptL_.unitContactFireDuration, tileScriptL_.fireDamagePerTurn, forceConstantBurnThisDurationInstanceB_);
        }
        else
            Debug.Log("CharacterMainScript.HandleStandingOnFireTile. This tile is not marked as being on fire.");
    }

    public void RemoveKOCharacterFromAdjacentIEOScripts()
    {
        // Faction 1 is removed from each adjacent object's enemy list; every other faction is
        // removed from the player list.
        if (charContainer.faction == 1) //they're a computer character
        {
            for (int i = 0; i < adjacentIEOs.Count; i++) 
            {
                adjacentIEOs[i].RemoveEnemyFromAdjacentCharacterList(characterID);
            } 
           
        }
        else 
        {
            for (int i = 0; i < adjacentIEOs.Count; i++) 
            {
               adjacentIEOs[i].RemovePlayerFromAdjacentCharacterList(characterID);
            }
            
        }
    }

    public void AddAdjacentIEOScript(InteractableEnvironmentObject ieoScriptIn)
    {
        adjacentIEOs.Add(ieoScriptIn);
    }

    public void RemoveAdjacentIEOScript(int ieoIdToRemoveIn)
    {
        // Looping backwards keeps RemoveAt from skipping entries, and every entry with the
        // matching ID is removed.
        for (int i = adjacentIEOs.Count - 1; i > -1; i--)
        {
            if (ieoIdToRemoveIn == adjacentIEOs[i].objectID)
                adjacentIEOs.RemoveAt(i);
        } // for (int i = adjacentIEOs.Count - 1; i > -1; i--)
    }

    public void ReduceAP(int apIn)
    {
        // In test mode or outside combat, AP stays the same and the UI is not refreshed.
        if (!isInTestMode && battleControlScript.isInCombat)
        {
            charContainer.actionPointsCurrent -= apIn;
            battleControlScript.uiManagerScript.SetActiveCharacterHPAP();
        }
    }

    public void RestoreAP()
    {
        // Recalc max AP, in case STR/SW has been reduced
        charContainer.actionPointsMax = gameDataScript.CalculateMaxAP(charContainer);

        // Get the AP penalty if Winded
        int windedAPPenaltyL_ = 0;
        if (charContainer.isWinded)
        {
            windedAPPenaltyL_ = 1;
            // Winded costs 1 AP, or 2 when the per-turn allowance is above 10 (e.g. 11 per turn
            // gives 2).
            if (charContainer.actionPointsPerTurn > 10) //only high SW characters get the increased winded penalty
                windedAPPenaltyL_ = 2;

            Debug.Log("CharacterMainScript.RestoreAP. Winded AP penalty is: " + windedAPPenaltyL_);

        }

        // Account for hamstrung status
        int hamstrungPenalty_ = 0;
        if (charContainer.isHamstrung)
        {
            hamstrungPenalty_ = 2;
            if (charContainer.isHeavyHamstrung)
            {
                Debug.Log("CharacterMainScript.RestoreAP. This character is heavily hamstrung");
                hamstrungPenalty_ = 3;
            }
        }

        int woundedAPPenaltyL_ = 0;
        // Get AP penalty from Wounded state
        if (charContainer.woundedState != 0)
        {
            woundedAPPenaltyL_ = Enums.woundedAPPenalty[charContainer.woundedState];
        }

        int encumberAPPenaltyL_ = 0;
        // Only the heavily encumbered state costs AP; lighter states cost nothing.
        if (charContainer.encumberedState == (int)Enums.EncumberedState.HeavilyEncumbered)
            encumberAPPenaltyL_ = 1;
        
        // Set new AP current value, accounting for winded status and wounded state
        charContainer.actionPointsCurrent += charContainer.actionPointsPerTurn - (windedAPPenaltyL_ + hamstrungPenalty_ + woundedAPPenaltyL_ + encumberAPPenaltyL_);

        if (charContainer.actionPointsCurrent < 0)
            charContainer.actionPointsCurrent = 0;
        
        battleControlScript.uiManagerScript.SetActiveCharacterHPAP();

        // Set new AP value, accounting for max
        if(charContainer.actionPointsCurrent > charContainer.actionPointsMax) 
			charContainer.actionPointsCurrent = charContainer.actionPointsMax;

        // Halving comes after the max clamp and uses integer division, so 7 becomes 3. The flag is
        // cleared, so it applies to one refresh only.
        if (charContainer.isDistracted) 
        {
			Debug.Log("CharacterMainScript.RestoreAP: This character is distracted. First turn AP - 50% & -1 Initiative.");
			charContainer.actionPointsCurrent = charContainer.actionPointsCurrent / 2;
			charContainer.initiative--;
			charContainer.isDistracted = false;
		} // if (charContainer.isDistracted)

        ResetHasExecutedOrderToFalse();
        characterAIScript.ResetHealsThisTurn(); // Reset Heal During Combat ability each turn
        RestoreMoveAP();
    }


    public void RestoreMoveAP()
    {
        charContainer.maxMoveAP = gameDataScript.CalculateMaxMoveHP(charContainer);
        charContainer.currentMoveAP = charContainer.maxMoveAP;
    }

    public void ReduceMoveAP(int apToReduceIn)
    {
        // The shortfall beyond remaining move AP is charged to regular AP. Example: 3 move AP and
        // a cost of 5 leaves move AP at 0 and calls ReduceAP(2).
        int apToReduceByL_ = apToReduceIn - charContainer.currentMoveAP;

        charContainer.currentMoveAP -= apToReduceIn;
        if (charContainer.currentMoveAP < 0)
            charContainer.currentMoveAP = 0;
    
        if (apToReduceByL_ > 0)
            ReduceAP(apToReduceByL_);
    }

	public void AddFirstRoundAPBonus()
	{
		// This overwrites current AP with the gap between max and the per-turn allowance rather
		// than adding to it.
		charContainer.actionPointsCurrent = charContainer.actionPointsMax - charContainer.actionPointsPerTurn;
	}

    public void ResetHasExecutedOrderToFalse()
    {
        characterAIScript.ResetHasExecutedOrderFalse();
    }

    public bool CheckIfEnoughAP(int apIn, bool isTacticalDelayCostCheckIn)
    {
        if (isTacticalDelayCostCheckIn)
        {
            // A free tactical delay passes regardless of cost; otherwise the check matches the
            // normal one below.
            if (battleControlScript.playerGetsFreeTacticalDelay)
                return true;
            else
            {
                if (apIn <= charContainer.actionPointsCurrent)
                    return true;
                else
                    return false;
            }
        }

        // A cost of zero or less always passes.
        if (apIn <= charContainer.actionPointsCurrent)
            return true;
        else
            return false;
    }
}
