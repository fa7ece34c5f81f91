using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BattleControlScript : MonoBehaviour
{
	#region Line of Sight/Shot Calculation Logic

	#region Directional Cover
	public float GetShotDifficultyFromDirectionalCover(Vector2 defenceTileGridPositionIn, float shotAngleIn)
	{
		TileScript defenderTileScript = mapDataScript.tileDataArray[(int)defenceTileGridPositionIn.x, (int)defenceTileGridPositionIn.y];
		//start with no bonus
		float shotDifficultyBonus = 0.0f;
		int coverLevelInDirection = 0;
		float potentialShotDifficultyBonus;
		//evaluate the current angle direction's level of cover in the four cardinal directions
	
		if(shotAngleIn > northCoverBeginAngle || (shotAngleIn >= northCoverMaxCoverAngle && shotAngleIn <= northCoverEndAngle))
		{
			coverLevelInDirection = defenderTileScript.northCoverLevel;
			// Only levels 2 and 3 count. The (level - 1) factor makes full cover worth twice half
			// cover at the same angle.
			if(coverLevelInDirection > 1)//2 = half cover 3 = full cover
			{
				if(shotAngleIn > northCoverBeginAngle)
				{
					// The north arc wraps past 360, so angles above the begin angle are shifted
					// down by 360 before measuring distance. For example, with a max cover angle
					// of 0, a shot at 350 becomes -10 and measures 10 degrees off rather than 350.
					shotAngleIn -= 360.0f;
				}
				// Effectiveness is 1 at the max cover angle and falls by 1/75 per degree. Past 75
				// degrees it goes negative, and then the bonus below can never beat the starting
				// 0.
				float northCoverEffectiveness = GetCoverEffectiveness(Mathf.Abs(northCoverMaxCoverAngle - shotAngleIn));
				//this is done to give us a 'diminishing returns' thingy on the the difference applied generated from the interpolation between max and min cover
				potentialShotDifficultyBonus = northCoverEffectiveness * shotDifficultyIncreasePerCoverLevel * (coverLevelInDirection - 1);
				
				// Overlapping arcs do not stack. The shot keeps only the single best directional
				// bonus.
				if(potentialShotDifficultyBonus > shotDifficultyBonus)
				{
					shotDifficultyBonus = potentialShotDifficultyBonus;
				}
			}
		}
		
		if(shotAngleIn > eastCoverBeginAngle && shotAngleIn <= eastCoverEndAngle)
		{
			coverLevelInDirection = defenderTileScript.eastCoverLevel;
			if(coverLevelInDirection > 1)//2 = half cover 3 = full cover
			{
				float eastCoverEffectiveness = GetCoverEffectiveness(Mathf.Abs(eastCoverMaxCoverAngle - shotAngleIn));

				potentialShotDifficultyBonus = eastCoverEffectiveness * shotDifficultyIncreasePerCoverLevel * (coverLevelInDirection - 1);

				if(potentialShotDifficultyBonus > shotDifficultyBonus)
				{
					shotDifficultyBonus = potentialShotDifficultyBonus;
				}
			}
		}
		
		if(shotAngleIn > southCoverBeginAngle && shotAngleIn <= southCoverEndAngle)
		{
			coverLevelInDirection = defenderTileScript.southCoverLevel;
			if(coverLevelInDirection > 1)//2 = half cover 3 = full cover
			{
				float southCoverEffectiveness = GetCoverEffectiveness(Mathf.Abs(southCoverMaxCoverAngle - shotAngleIn));

				potentialShotDifficultyBonus = southCoverEffectiveness * shotDifficultyIncreasePerCoverLevel * (coverLevelInDirection - 1);

				if(potentialShotDifficultyBonus > shotDifficultyBonus)
				{
					shotDifficultyBonus = potentialShotDifficultyBonus;
				}
			}
		}
		
		if(shotAngleIn > westCoverBeginAngle && shotAngleIn <= westCoverEndAngle)
		{
			coverLevelInDirection = defenderTileScript.westCoverLevel;
			if(coverLevelInDirection > 1)//2 = half cover 3 = full cover
			{
				float westCoverEffectiveness = GetCoverEffectiveness(Mathf.Abs(westCoverMaxCoverAngle - shotAngleIn));
				
				potentialShotDifficultyBonus = westCoverEffectiveness * shotDifficultyIncreasePerCoverLevel * (coverLevelInDirection - 1);

				if(potentialShotDifficultyBonus > shotDifficultyBonus)
				{
					shotDifficultyBonus = potentialShotDifficultyBonus;
				}
			}
		}
		//scale the bonus by the current cover bonus multiplier, truncated to a whole number
		shotDifficultyBonus = (int)(shotDifficultyBonus * currentCoverBonusMultiplier);
		
		return shotDifficultyBonus;
	}
	
	//return a percentage discount multiplier for the cover effectiveness based on how many degrees from the max cover a shot is.
	public float GetCoverEffectiveness(float degreesFromMaxCoverIn)
	{
		// For example, 0 degrees off gives 1.0, 30 gives 0.6, 75 gives 0 and 90 gives -0.2.
		// Callers rely on a negative result losing to a zero bonus.
		float coverEffectiveness = 1.0f - degreesFromMaxCoverIn/75.0f;
		return coverEffectiveness;
	}
	
	#endregion
	
	#region Full Cover Attack Methods
	
	public bool CheckIfClearLOSBetweenTiles(Vector2 startTileIn, Vector2 endTileIn)
	{
		Vector3 startPosition = mapDataScript.tileDataArray[(int)startTileIn.x, (int)startTileIn.y].tilePhysicalPosition;
		Vector3 endPosition = mapDataScript.tileDataArray[(int)endTileIn.x, (int)endTileIn.y].tilePhysicalPosition;
		
		
		//calculate ground to ground first
		startPosition.y = 1.5f;
		endPosition.y = 1.5f;
		// Linecast returns true when anything in rangedLosMask lies between the points, so a clear
		// line is a Linecast that hits nothing.
		if(!Physics.Linecast(startPosition, endPosition, (int)rangedLosMask))
		{
			return true;
		}
		return false;
	}
	
	public bool CheckIfClearLOS(Vector2 losCurrentTile, CharacterMainScript targetScriptIn)
	{
		Vector3 startPosition = mapDataScript.tileDataArray[(int)losCurrentTile.x, (int)losCurrentTile.y].tilePhysicalPosition;
		Vector3 endPosition = mapDataScript.tileDataArray[(int)targetScriptIn.currentTilePosition.x, (int)targetScriptIn.currentTilePosition.y].tilePhysicalPosition;
		
		//calculate ground to ground first
		startPosition.y = 1.5f;
		endPosition.y = 1.5f;
		if(!Physics.Linecast(startPosition, endPosition, (int)rangedLosMask))
		{
			return true;
		}
		//if a clear ground to ground shot isn't possible, the find the first available attack tile we can see
		for(int fcTilePositionIterator = 0; fcTilePositionIterator < targetScriptIn.fullCoverAdjacentMovementTiles.Count; fcTilePositionIterator++)
		{
			endPosition = targetScriptIn.fullCoverAdjacentMovementTiles[fcTilePositionIterator].tilePhysicalPosition;
			endPosition.y = 1.5f;
			if(!Physics.Linecast(startPosition, endPosition, (int)rangedLosMask))
			{
				return true;
			}
		}
		return false;
	}
	
	public bool CheckForFullCoverFiringSolution(CharacterMainScript currentCharacterScriptIn, CharacterMainScript targetScript)
	{
		// The flag forces a single refresh of currentCharacterScript's full cover tiles after a
		// knockout and is cleared so later calls reuse the list.
		if(updateFullCoverTilesAfterEnemyKO)
		{
			currentCharacterScript.GetFullCoverMovementOpportunityTiles();
			updateFullCoverTilesAfterEnemyKO = false;
		}
		
		// The first pass takes the earliest movement tile, in list order, that has a line to the
		// target or one of its adjacent tiles. That tile's index is stored for the move when the
		// target is chosen.
		for(int fcTilePositionIterator = 0; fcTilePositionIterator < currentCharacterScriptIn.fullCoverAdjacentMovementTiles.Count; fcTilePositionIterator++)
		{
			currentCharacterScriptIn.playerCharacterHasLOSForAttack = CheckIfClearLOS(currentCharacterScript.fullCoverAdjacentMovementTiles[fcTilePositionIterator].tileGridPosition, targetScript);
				
			if(currentCharacterScriptIn.playerCharacterHasLOSForAttack)
			{
				//save the affirmative tile movement position for when the player selects a target
				currentCharacterScriptIn.SetFullCoverMovementTilePosition(fcTilePositionIterator);
				//stop the loop
				return true;
			}
		}
		
		
		for(int attackTilePositionIterator = 0; attackTilePositionIterator < currentCharacterScriptIn.fullCoverAdjacentMovementTiles.Count; attackTilePositionIterator++)
		{
			for(int targetTilePositionIterator = 0; targetTilePositionIterator < targetScript.fullCoverAdjacentMovementTiles.Count; targetTilePositionIterator++)
			{
				//for each tile in my movement target list, if there exists a visible shot target list, set the target
				
				currentCharacterScriptIn.playerCharacterHasLOSForAttack = CheckIfClearLOS(currentCharacterScriptIn.fullCoverAdjacentMovementTiles[attackTilePositionIterator].tileGridPosition, targetScript);
				
				if(currentCharacterScriptIn.playerCharacterHasLOSForAttack)
				{
					//save the affirmative tile movement position for when the player selects a target
					currentCharacterScriptIn.SetFullCoverMovementTilePosition(attackTilePositionIterator);
					//stop the loop again
					return true;
				}
			}
		}
		//disable movement to alternate full cover positions if no attack is possible from any of them. We don't want character whipping around if not intended.
		currentCharacterScriptIn.SetFullCoverMovementTilePosition(-1);
		// -1 for both indices means no alternate position, so the character stays put.
		currentCharacterScriptIn.SetFullCoverRangedTargetTilePosition(-1);
		return false;
	}
	
	public bool CheckForFullCoverFiringSolutionAgainstEnvironmentObject(CharacterMainScript currentCharacterScriptIn, Vector2 environmentObjectGridPos)
	{
		// The flag forces a single refresh of currentCharacterScript's full cover tiles after a
		// knockout and is cleared so later calls reuse the list.
		if(updateFullCoverTilesAfterEnemyKO)
		{
			currentCharacterScript.GetFullCoverMovementOpportunityTiles();
			updateFullCoverTilesAfterEnemyKO = false;
		}
		
		for(int fcTilePositionIterator = 0; fcTilePositionIterator < currentCharacterScriptIn.fullCoverAdjacentMovementTiles.Count; fcTilePositionIterator++)
		{
			currentCharacterScriptIn.playerCharacterHasLOSForAttack = CheckIfClearLOSBetweenTiles(currentCharacterScript.fullCoverAdjacentMovementTiles[fcTilePositionIterator].tileGridPosition, environmentObjectGridPos);
				
			if(currentCharacterScriptIn.playerCharacterHasLOSForAttack)
			{
				Debug.Log("BattleControlScript.CheckForFullCoverFiringSolution. Found LOS from attacker move tile: " + currentCharacterScript.fullCoverAdjacentMovementTiles[fcTilePositionIterator].tileGridPosition + " to env object tile: " + environmentObjectGridPos);
				//save the affirmative tile movement position for when the player selects a target
				currentCharacterScriptIn.SetFullCoverMovementTilePosition(fcTilePositionIterator);
				//stop the loop
				return true;
			}
		}

		//disable movement to alternate full cover positions if no attack is possible from any of them. We don't want character whipping around if not intended.
		currentCharacterScriptIn.SetFullCoverMovementTilePosition(-1);
		// -1 for both indices means no alternate position, so the character stays put.
		currentCharacterScriptIn.SetFullCoverRangedTargetTilePosition(-1);
		return false;
	}
	
	#endregion
	
	#region GrapeShot Methods
	
	public void CreateBulletTrailFromTo(Vector3 startPos, Vector3 endPos, bool bulletHitsIn)
	{
		LineRenderer bulletTrail = Instantiate(bulletTrailPrefab, startPos, Quaternion.identity) as LineRenderer;
		bulletTrail.SetPosition(0, startPos);
		bulletTrail.SetPosition(1, endPos);
		
	}
	public Vector3 FireBulletAtLocation(Vector3 startPos, Vector3 endPos, bool bulletHitsIn, int targetCharacterOrEnvObjectIDIn, bool aimedAtCharacterIn = false)
    {
		Vector3 adjustedBulletDirection;
		// If start and end coincide, normalizing gives a zero vector.
		adjustedBulletDirection = endPos - startPos;
		adjustedBulletDirection = adjustedBulletDirection.normalized;
		FireBulletInDirection(startPos, adjustedBulletDirection, bulletHitsIn, aimedAtCharacterIn, targetCharacterOrEnvObjectIDIn);
		// The normalized direction is returned so callers can reuse the exact direction the bullet
		// was given.
		return adjustedBulletDirection;
	}
	
	public void FireBulletInDirection(Vector3 startPosIn, Vector3 bulletDirectionIn, bool bulletHitsIn, bool aimedAtCharacterIn, int targetCharacterOrEnvObjectIDIn)
	{
		// The bullet's forward axis is aligned with its travel direction, with world up as the
		// roll reference.
		GameObject bullet = (GameObject)Instantiate(bulletPrefab, startPosIn, Quaternion.LookRotation(bulletDirectionIn, Vector3.up));
		BulletScript bulletScript = bullet.GetComponent<BulletScript>();
        bulletScript.SetupBulletScript(bulletDirectionIn, bulletHitsIn, targetCharacterOrEnvObjectIDIn, this, aimedAtCharacterIn);

	}
	
	
	public Vector3 RayCastForMissedRangedAttackTarget(Vector3 startPosIn, Vector3 endPosIn, int targetCharacterIDIn )
	{
		//if a bullet is aimed at an empty tile, then we first need to determine what the direction of said bullet might be
		bool acceptableShotVectorNotFound = true;
		//final ray cast direction
		Vector3 rayCastDirection = Vector3.zero;
		bool terminatingCondition = false;
		//terminate after 20 iterations
		int iterationCount = 0;
		string hitTagString = string.Empty;
		Vector3 unadjustedProjectedDirection = Vector3.zero;
		while(!terminatingCondition)
		{
			//generate a direction within a cone centered on the final shot location
			unadjustedProjectedDirection = GetMissedBulletVectorWithinCircle(startPosIn, endPosIn);
				//cast a ray in the new direction
				RaycastHit hit;
				// A sample is accepted when it hits nothing within 80 units or hits scenery tagged
				// as below. A Character hit records the direction but keeps sampling, so a miss is
				// steered away from characters where possible.
				if(Physics.Raycast(startPosIn, unadjustedProjectedDirection, out hit, 80.0f, missedRangedAttackShotAngleLayerMask))
				{
					
					Debug.Log("BattleControlScript.RaycastForMissedRangedAttack. This raycast + " + iterationCount + " has hit: " + hit.transform.gameObject.tag + " name: " + hit.transform.gameObject.name);
					hitTagString = hit.transform.gameObject.tag;
					if(hitTagString == "Structure" || hitTagString == "Ground" || hitTagString == "MouseMap" || hitTagString == "UntaggedWall")
					{
						rayCastDirection = unadjustedProjectedDirection;
						rayCastDirection = rayCastDirection.normalized;
						acceptableShotVectorNotFound = false;
					}
					else if(hit.transform.gameObject.tag == "Character")
					{
						Debug.Log("BattleControlScript.RaycastForMissedRangedAttack. Has hit character.");
						
						rayCastDirection = unadjustedProjectedDirection;
						rayCastDirection = rayCastDirection.normalized;
					
					
					}
				}
				else
				{
					//we wont hit anything that matters. Take this shot.
					rayCastDirection = unadjustedProjectedDirection;
					rayCastDirection = rayCastDirection.normalized;
					acceptableShotVectorNotFound = false;
				}
				
				
			//make sure ray cast hit direction changes once 
			if(!acceptableShotVectorNotFound)
			{
				terminatingCondition = true;
			}
			iterationCount++;
			// The loop is capped at 20 samples so a surrounded shooter cannot spin forever.
			if(iterationCount >= 20)
			{
				terminatingCondition = true;
			}
		}
		//in case we are over our iteration count, just shoot straight
		if(acceptableShotVectorNotFound)
		{
			// After 20 rejected samples this falls back to the last sampled direction, and in this
			// path it is not normalized.
			rayCastDirection = unadjustedProjectedDirection;
		}	
		return rayCastDirection;
	}
	
	public void InstantiateBulletRichochet(Vector3 hitPointIn)
	{
		Instantiate(bulletRicochetPrefab, hitPointIn, Quaternion.identity);
	}

	//generate a random direction coming from a point to be culled by the method calling this method
	Vector3 GetMissedBulletVectorWithinCircle(Vector3 startPosIn, Vector3 targetPosIn)
	{
		Vector3 targetDirection = targetPosIn - startPosIn;
		targetDirection = targetDirection.normalized;
		//now cross this with the up axis to find a line perpendicular to the target direction
		Vector3 rayCastDirection = Vector3.Cross(targetDirection, Vector3.up);
		Vector3 missedBulletDirection;
		//then with a random angle, rotate it back around the circle created by the target direction as an axis
		rayCastDirection = Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), targetDirection) * rayCastDirection;

		//adjust the legnth of the new vector to increase the probable angle rotation
		rayCastDirection = Random.Range(0.0f, 0.15f) * rayCastDirection;
		//add this new vector to the perfect target direction to get the new direction
		missedBulletDirection = targetDirection + rayCastDirection;

		return missedBulletDirection;
	}
	
	#endregion
	
	#region Shot Direction Methods

	//returns whether a shot from the attacker tile hits the target from the front
	public bool GetBulletHitDirection(Vector2 attackerTileIn, CharacterMainScript targetCharacterScriptIn)
	{
		Vector2 targetTilePos = targetCharacterScriptIn.currentTilePosition;
        float shotAngle = GetShotAngle(attackerTileIn, targetTilePos);
        // The facing comes from localEulerAngles.y in [0, 360) and is compared against
        // GetShotAngle's convention, so both must share the same zero direction.
        float targetCharacterFacingAngle = targetCharacterScriptIn.transform.localEulerAngles.y;
        Debug.Log("BattleControlScript.GetBulletHitDirection. Shot angle is: " + shotAngle + " target rotation: " + targetCharacterFacingAngle);

        float minimumAngleForFrontHit = GetMinimumAngleForFrontHit(targetCharacterFacingAngle);
        float maximumAngleForFrontHit = GetMaximumAngleForFrontHit(targetCharacterFacingAngle);
        Debug.Log("BattleControlScript.GetBulletHitDirection. Min front hit angle: " + minimumAngleForFrontHit + " max front hit angle: " + maximumAngleForFrontHit);

        bool angleRangeCrossesZeroPoint = false;
        // The front arc is facing ±90 degrees. When the minimum exceeds the maximum the arc wraps
        // through 0. For example, facing 30 gives min 300 and max 120, so a shot at 350 counts as
        // frontal.
        if(minimumAngleForFrontHit > maximumAngleForFrontHit)
        {
            angleRangeCrossesZeroPoint = true;
        }
        Debug.Log("BattleControlScript.GetBulletHitDirection. Front hit arc crosses 0 degrees: " + angleRangeCrossesZeroPoint);

        bool isHitFromFront = false;
        if(angleRangeCrossesZeroPoint)
        {
            // && binds tighter than ||, so this reads as "in [min, 360] or in [0, max]", which
            // covers the arc on both sides of 0.
            if(shotAngle >= minimumAngleForFrontHit && shotAngle <= 360.0f || shotAngle >= 0.0f && shotAngle <= maximumAngleForFrontHit)
            {
                isHitFromFront = true;
            }
        }
        else
        {
            if(shotAngle >= minimumAngleForFrontHit && shotAngle <= maximumAngleForFrontHit)
            {
                isHitFromFront = true;
            }
        }
        return isHitFromFront;
	}
	
    public float GetMinimumAngleForFrontHit(float facingAngleIn)
    {
        // For example, facing 30 gives 300 and facing 90 gives 0. The result stays in [0, 360) for
        // inputs in that range.
        facingAngleIn -= 90.0f;
        if(facingAngleIn < 0.0f)
        {
            facingAngleIn += 360.0f;
        }
        return facingAngleIn;
    }
    public float GetMaximumAngleForFrontHit(float facingAngleIn)
    {
        // For example, facing 300 gives 30 and facing 0 gives 90. An exact 360 is folded to 0.
        facingAngleIn += 90.0f;
        if(facingAngleIn >= 360.0f)
        {
            facingAngleIn -= 360.0f;
        }
        return facingAngleIn;
    }

    public void TestGetShotAngle()
    {
 	    // This needs a map of at least 3×3. It computes the angles from tile (1,1) to its eight
 	    // neighbours and discards them.
 	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[1,0].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[2,0].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[2,1].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[2,2].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[1,2].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[0,2].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[0,1].tileGridPosition);
	    GetShotAngle(mapDataScript.tileDataArray[1,1].tileGridPosition,  mapDataScript.tileDataArray[0,0].tileGridPosition);
	}
	
	public float GetShotAngle(Vector2 shotOriginTile, Vector2 shotTargetTile)
	{
		// Atan2 measures from the grid +x axis in (-180, 180]. Subtracting 90 makes 0 point along
		// grid +y, and the result is kept in [0, 360). For example, +y gives 0, -x gives 90, -y
		// gives 180 and +x gives 270. The same tile gives 270.
		float shotAngle = Mathf.Atan2(shotTargetTile.y - shotOriginTile.y, shotTargetTile.x - shotOriginTile.x)*180/Mathf.PI;
        shotAngle -= 90.0f;
        if(shotAngle < 0.0f)
        {
            shotAngle = 360.0f + shotAngle;
        }
        return shotAngle;
	}
	
	public float GetAverageTileDistanceToEnemies(Vector2 tileToTestIn)
	{
		float averageTileDistance = 0;
		for(int listPositionIterator = 0; listPositionIterator < playerTeamList.Count; listPositionIterator++)
		{
			// Distances are summed over every member of playerTeamList.
			averageTileDistance += GetTileDistance(tileToTestIn, playerTeamList[listPositionIterator].currentTilePosition);
		}
		// An empty playerTeamList gives 0/0, which is NaN in float division.
		averageTileDistance /= playerTeamList.Count;
		
		return averageTileDistance;
	}

	public float GetCharacterHealthRating(CharacterMainScript defenderScriptIn)
	{
		float characterHealthRating = defenderScriptIn.charContainer.hitPointsCurrent;
		//cap the hit points at 90 so the rating never drops below 0.1
		if(characterHealthRating > 90.0f)
		{
			characterHealthRating = 90.0f;
		}
		// Higher means more hurt. For example, 90 or more hit points gives 0.1, 40 gives 0.6 and 0
		// gives 1.0.
		characterHealthRating = (100.0f - characterHealthRating)/100.0f;
		return characterHealthRating;
	}
	
	#endregion
	
	#region Thrown Item Roll Methods
	
	public int GetThrowingChanceToHit(CharacterMainScript attackerScriptIn, Vector2 attackerPositionIn, Vector2 targetPositionIn, int distanceModifierIn, int useModeIn)
	{
		float difficultyScore = CalculateThrowDifficulty(attackerPositionIn, targetPositionIn, distanceModifierIn);
		//get the throwing skill plus item skill modifier
		float throwingScore = CalculateThrowScore(attackerScriptIn, useModeIn);
		//calculate CTH
		
		float adjustedCTH = (throwingScore/difficultyScore) * 100.0f;
		
		// This truncates toward zero. For example, a score of 60 against a difficulty of 80 gives
		// 75.
		int chanceToHit = (int)adjustedCTH;

		if(attackerScriptIn.charContainer.hasLeadershipBonus)
		{
			if(attackerScriptIn.charContainer.isPlayerControlled)
			{
				chanceToHit += playerTeamLeaderCTHBonus;
				// The difficulty-level bonus is added only here, for player-controlled attackers
				// that also have the leadership bonus.
				chanceToHit += difficultyLevelCTHBonus;
				Debug.Log("BattleControlScript.GetThrownChanceToHit. Adding leadership bonus of: " + playerTeamLeaderCTHBonus);
			}
			else
			{
				chanceToHit += criminalTeamLeaderCTHBonus;
			}
		}
		if(attackerScriptIn.charContainer.isPlayerControlled && attackerScriptIn.selectedItem.weaponListPosition == 41/*scufflerSapLaying*/ && attackerScriptIn.charContainer.charPerkList[63] /*scufflerSapLaying*/)
		{
			chanceToHit += 10;
		}
		if(attackerScriptIn.charContainer.isConcussed)
		{
			chanceToHit -= Enums.concussedCTHPenalty;
		}
		if(attackerScriptIn.charContainer.isHeavyConcussion)
		{
			chanceToHit -= Enums.heavyConcussedCTHPenalty;
		}
		if(attackerScriptIn.charContainer.fearState == 2)
		{
			chanceToHit -= Enums.terrorCTHPenalty;
		}
		else if(attackerScriptIn.charContainer.fearState == 1)
		{
			chanceToHit -= Enums.fearCTHPenalty;
		}
		//things that make you hit less often
		if(attackerScriptIn.charContainer.woundedState != 0)
		{
			// The penalty table is indexed by woundedState, so it needs an entry for every
			// non-zero wound state in use.
			int woundCTHPenalty = Enums.woundedCTHPenalty[attackerScriptIn.charContainer.woundedState];
			chanceToHit -= woundCTHPenalty;
			Debug.Log("BattleControlScript.GetThrownChanceToHit. attacker wound level: " + attackerScriptIn.charContainer.woundedState + ", decreasing CTH by: " + woundCTHPenalty);
		}
        if(attackerScriptIn.charContainer.charPerkList[34] && timeOfDayWeatherScript.partOfDayCyle != (int)Enums.PartsOfDayCycle.Night)
		{
            Debug.Log("BattleControlScript.GetThrownChanceToHit. Nocturnal daytime CTH penalty");
		    chanceToHit -= Enums.nocturnalDaytimeCTHPenalty;
		}
		
		//adjust for the 95% chance to hit and 5% chance to miss
		if(chanceToHit > 95)
		{
			chanceToHit = 95;
		}
		else if(chanceToHit < 5)
		{
			//we still want there to be a 5% chance to hit, right?
			chanceToHit = 5;
		}
		return chanceToHit;
	}
	
	public float CalculateThrowDifficulty(Vector2 attackerPositionIn, Vector2 targetPositionIn, int distanceModifierIn)
	{
		//base throw difficulty is computed from the distance between the attacker and the target tiles
		int distanceToTarget = GetTileDistance(attackerPositionIn, targetPositionIn);
		// The modifier shifts the effective distance before the quadratic term, so it grows the
		// penalty by more than a flat amount.
		distanceToTarget += distanceModifierIn;
		
		// The first tile costs throwDifficultyFirstTile and each further tile costs one more than
		// the last (a triangular term). For example, with a first-tile cost of 5, distance 3 gives
		// 15 + 3 = 18. (d - 1) * d is always even, so the integer halving is exact. Distance 0
		// adds nothing to the base.
		int currentDistanceModifer = (distanceToTarget * throwDifficultyFirstTile) + (((distanceToTarget - 1) * distanceToTarget) / 2);

		float throwingDifficulty = throwDifficultyBaseValue + currentDistanceModifer;

		return throwingDifficulty;
	}

	public float CalculateThrowScore(CharacterMainScript attackerScriptIn, int useModePosIn)
	{
		Item thrownItem;
		// Which item is thrown depends on currentCharacterScript's control flag, not on the
		// attacker passed in. The AI path takes the first entry of thrownWeaponList, which must be
		// non-empty.
		if(currentCharacterScript.charContainer.isPlayerControlled)
		{
			thrownItem = attackerScriptIn.selectedItem;
		}
		else
		{
			thrownItem = currentCharacterScript.charContainer.charSelectedItemsList[currentCharacterScript.characterAIScript.thrownWeaponList[0]];
		}
		//get the skill modifer for the item being thrown based on the currently selected use mode
		ItemUseMode currentUseMode = thrownItem.useModes[useModePosIn];
		float rangedChanceToHitModifier = currentUseMode.chanceToHitModifier;
		int coverBonus = 0;
		if(attackerScriptIn.getsCoverAimBonus)
		{ coverBonus = 8; }
		// The flat cover bonus of 8 is added after the skill is scaled. For example, skill 50 with
		// a 1.2 modifier gives 60, or 68 with the cover aim bonus.
		return coverBonus + attackerScriptIn.charContainer.charSkillList[2].finalSkillValue * rangedChanceToHitModifier;
	}
	#endregion

	#endregion

	#region Environmental Effect Logic

	#region Fire Logic
	
	public bool IsTileOnFire(int gridXPosIn, int gridYPosIn)
	{
		if(mapDataScript.tileDataArray[gridXPosIn, gridYPosIn].isOnFire)
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}

	#endregion

	#endregion

	#region Mission Relationships Effects

	public void HandleRelationshipEffectOfDownedEnemy(CharacterMainScript attackerScriptIn, CharacterContainer koCharContainer, bool isKilledIn)
	{
		//if the enemy is killed
		if(isKilledIn)
		{
			//if the downed enemy is a survivalist elena has tasked you not to deliberately kill, make appropriate concessions
			if(koCharContainer.gangNo == 2)
			{
				// Killing any gang 2 member sets this flag, and the flag cancels the
				// end-of-mission no-kill penalty.
				hasASurvivalistBeenKilled = true;
			}
			//if the character who has killed the enemy is valid and not the player character
			if(attackerScriptIn != null && !attackerScriptIn.charContainer.isPlayerCharacter)
			{
				//the killing character adjusts for their attitude
				if(attackerScriptIn.charContainer.attitudeToKilling == 0/*anti killing*/)
				{
					if(!antiKillingAlliesAcceptLethality)
					{
						attackerScriptIn.charContainer.AdjustRelationship(Enums.antiKillingDirectKillPenalty);
					}
				}
				//if the target was infact a survivalist
				else if(attackerScriptIn.charContainer.attitudeToKilling == 2/*elena*/ && koCharContainer.gangNo == 2)
				{
					attackerScriptIn.charContainer.AdjustRelationship(Enums.elenaSurvivalistDirectKillBonus);
				}
			}
			//apply any relationship modifiers for the rest of your friends
			HandlePartyCriminalKillRelationshipAdjustment(koCharContainer.gangNo);
		}
		else
		{
			HandlePartyCriminalDisabledRelationshipAdjustment();
		}
	}
	
	public void HandlePartyCriminalKillRelationshipAdjustment(int killedGangMemberGangNoIn)
	{
		Debug.Log("BattleControlScript.ApplyPartyKillRelationshipPenalty. Method called");
		for(int partyListIterator = 0; partyListIterator < playerTeamList.Count; partyListIterator++)
		{
			CharacterMainScript iteratedPartyMemberScript = playerTeamList[partyListIterator];
			if(!iteratedPartyMemberScript.charContainer.isPlayerCharacter)
			{
				// Attitudes 0, 1 and 2 are handled. Any other value leaves the relationship
				// unchanged.
				if(iteratedPartyMemberScript.charContainer.attitudeToKilling == 0/*anti killing*/)
				{
					if(!antiKillingAlliesAcceptLethality)
					{
						iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.antiKillingPartyKillPenalty);
					}
				}
				//if the character is ambivalent about killing, then they will have a relationship bonus
				else if(iteratedPartyMemberScript.charContainer.attitudeToKilling == 1/*ambivalent*/)
				{
					iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.ambivalentKillOrDisabledBonus);
				}
				//if the character is with Elena their relationship depends on which gang the killed enemy belonged to
				else if(iteratedPartyMemberScript.charContainer.attitudeToKilling == 2/*elena*/)
				{
					//if you killed a survivalist on a survivalist mission
					if(killedGangMemberGangNoIn == 2)
					{
						iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.elenaSurvivalistPartyKillBonus);
					}
					//if you kill another gang member with someone already in your party
					else
					{
						iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.elenaNonSurvivalistKillBonus);
					}
				}
			}
		}
	}
	
	public void HandlePartyCriminalDisabledRelationshipAdjustment()
	{
		for(int partyListIterator = 0; partyListIterator < playerTeamList.Count; partyListIterator++)
		{
			CharacterMainScript iteratedPartyMemberScript = playerTeamList[partyListIterator];
			if(!iteratedPartyMemberScript.charContainer.isPlayerCharacter)
			{
				//if the character is anti killing, disabling instead of killing provides a bonus
				if(iteratedPartyMemberScript.charContainer.attitudeToKilling == 0/*anti killing*/)
				{
					iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.antiKillingDisabledBonus);
				}
				//if the character is ambivalent about killing, then they will have a relationship bonus
				else if(iteratedPartyMemberScript.charContainer.attitudeToKilling == 1/*ambivalent*/)
				{
					iteratedPartyMemberScript.charContainer.AdjustRelationship(Enums.ambivalentKillOrDisabledBonus);
				}
			}
		}
	}
	
	//hands a relationship meter penalty to Elena Furey if she is on a survivalist mission and you didn't kill anyone in it
	public void HandleRelationshipWithElenaFureyOnSurvivalistMission()
	{
		//check to make sure this is a survivalist mission
		if(currentLevelMissionData.gangNumber == 2 && !hasASurvivalistBeenKilled)
		{
			// Contractor ID 0 is looked up. -1 means that member is not in the party, and no
			// penalty is applied.
			int elenaPosition = GetPositionOfAllyInPlayerTeamList(0);
			if(elenaPosition != -1)
			{
				playerTeamList[elenaPosition].charContainer.AdjustRelationship(Enums.elenaSurvivalistEncounterNoKillPenalty);
			}
		}
	}

	#endregion

	#region Movement Methods

	//since the this needs to be called when players (but not AI) stop moving this method now handles the refilling of the reactive fire lists.
	public void UpdateAdjacentEnemiesForStoppedAndStationaryCharacter(CharacterMainScript stoppedCharacterScriptIn)
	{
		Vector2 selfPos = stoppedCharacterScriptIn.currentTilePosition;
		//prototype single adjacent square in every direction enemy detection
		List<Vector2> surroundingTilesInList = GetSurroundingTiles(selfPos, 1, false, true, false, true);

		for(int tileIterator = 0; tileIterator < surroundingTilesInList.Count; tileIterator++)
		{
			//first check to see if this is an occupied tile
			if(CheckIfTileOccupied(surroundingTilesInList[tileIterator]))
			{
				//cache the character at the specified position
				CharacterMainScript foundCharacterScript = GetGridPosCharacterScript(surroundingTilesInList[tileIterator]);
				if(foundCharacterScript != null)
				{
					//if this guy is a player and he stopped
					if(stoppedCharacterScriptIn.charContainer.faction == 0)
					{
						//check to see if the found character is a criminal first
						if(foundCharacterScript.charContainer.faction == 1 && foundCharacterScript.isCombatCapable)
						{
							Debug.Log("BCS.AlertSurroundingEnemies: Criminal at " + surroundingTilesInList[tileIterator] + " alerted");
							// The Contains check keeps the list free of duplicates across repeated
							// stops. AlertCharacterToAdjacentEnemy then adds the reverse link, so
							// both characters list each other.
							if(!stoppedCharacterScriptIn.adjacentEnemiesList.Contains(foundCharacterScript))
							{
								stoppedCharacterScriptIn.adjacentEnemiesList.Add(foundCharacterScript);
								Debug.Log("BattleControlScript.AlertSurroundingEnemies. " + foundCharacterScript.charContainer.characterName + " is not on " + stoppedCharacterScriptIn.charContainer.characterName + "\'s adjacent enemy list. Number of enemies on list: " + stoppedCharacterScriptIn.adjacentEnemiesList.Count);
							}
							AlertCharacterToAdjacentEnemy(foundCharacterScript, stoppedCharacterScriptIn);
							foundCharacterScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(foundCharacterScript.selectedEquippedItemAnimationType, 0.0f, false);

						}
					}
					//if the guy that moved is a criminal next to a player character
					else if(stoppedCharacterScriptIn.charContainer.faction == 1 && foundCharacterScript.charContainer.faction == 0)
					{
						//adjacent enemies also need to be maintained as a criminal moves around contractors
						if(!stoppedCharacterScriptIn.adjacentEnemiesList.Contains(foundCharacterScript))
						{
							stoppedCharacterScriptIn.adjacentEnemiesList.Add(foundCharacterScript);
						}
						AlertCharacterToAdjacentEnemy(foundCharacterScript, stoppedCharacterScriptIn);
						foundCharacterScript.characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(foundCharacterScript.selectedEquippedItemAnimationType, 0.0f, false);
					}
				}
			}
		}
	}
	//since the character we are alerting to be alerted to an adjacent enemy at one loop above is the threat character when we get her we should just set her to that effect.
	public void AlertCharacterToAdjacentEnemy(CharacterMainScript characterToAlert, CharacterMainScript threatCharacter)
	{
		CharacterMovementScript threatCharmovement = characterToAlert.characterMovementScript;
		// The alerted character turns toward the threat and is flagged as in melee, both in script
		// state and in the animator.
		if(!characterToAlert.adjacentEnemiesList.Contains(threatCharacter))
		{
			characterToAlert.adjacentEnemiesList.Add(threatCharacter);
		}
		threatCharmovement.StartStationaryRotationToPhysicalPosition(threatCharacter.characterMovementScript.myTransform.position);
		threatCharmovement.hasAdjacentMeleeOpponent = true;
		threatCharmovement.SetAdjacentMeleeOpponentAnimatorParameter(true);

	}
	
	public void NotifyAdjacentEnemyCharacterIsMovingAway(int currentPositionXIn, int currentPositionYIn, int destinationPositionXIn, int destinationPositionYIn)
	{

	}

	public bool CheckForAdjacentEnemies(CharacterMainScript stoppedCharacterScriptIn, Vector2 tilePositionIn)
	{
		Vector2 selfPos = stoppedCharacterScriptIn.currentTilePosition;
		//prototype single adjacent square in every direction enemy detection
		List<Vector2> surroundingTilesInList = GetSurroundingTiles(selfPos, 1, false, true, false, true);
		for(int tileIterator = 0; tileIterator < surroundingTilesInList.Count; tileIterator++)
		{
			//first check to see if this is an occupied tile
			if(CheckIfTileOccupied(surroundingTilesInList[tileIterator]))
			{
				//cache the character at the specified position
				CharacterMainScript foundCharacterScript = GetGridPosCharacterScript(surroundingTilesInList[tileIterator]);
				if(foundCharacterScript != null)
				{
					//if this guy is a player
					if(stoppedCharacterScriptIn.charContainer.faction == 0)
					{
						if(foundCharacterScript.charContainer.faction == 1  && !foundCharacterScript.charContainer.isParalyzed)
						{
							// This returns on the first qualifying neighbour and alerts the
							// stopped character itself, the reverse direction of
							// UpdateAdjacentEnemiesForStoppedAndStationaryCharacter. Paralyzed
							// neighbours never count.
							AlertCharacterToAdjacentEnemy(stoppedCharacterScriptIn, foundCharacterScript);
							Debug.Log("BattleControlScript.CheckForAdjacentEnemies. Criminal found at: " + foundCharacterScript.currentTilePosition);
							return true;
						}
						
					}
					//if the guy that moved is a criminal next to a player character who isn't paralyzed
					else if(stoppedCharacterScriptIn.charContainer.faction == 1 && !foundCharacterScript.charContainer.isParalyzed && foundCharacterScript.charContainer.faction == 0)
					{
						AlertCharacterToAdjacentEnemy(stoppedCharacterScriptIn, foundCharacterScript);
						return true;
					}
				}
			}
		}
		return false;
	}

	public List<CharacterMainScript> CheckForCharactersOfFactionAroundTilePos(int requestedFactionNumberIn, int tileRangeIn, Vector2 tileGridPosIn)
	{
		List<Vector2> surroundingTilesInList = GetSurroundingTiles(tileGridPosIn, tileRangeIn, false, true, false, true);
		List<CharacterMainScript> characterList = new List<CharacterMainScript>();
		for(int tileIterator = 0; tileIterator < surroundingTilesInList.Count; tileIterator++)
		{
			//first check to see if this is an occupied tile
			if(CheckIfTileOccupied(surroundingTilesInList[tileIterator]))
			{
				//cache the character at the specified position
				CharacterMainScript foundCharacterScript = GetGridPosCharacterScript(surroundingTilesInList[tileIterator]);
				//check to see if the found character is of the requested faction
				if(foundCharacterScript.charContainer.faction == requestedFactionNumberIn)
				{
					characterList.Add(foundCharacterScript);
				}
			}
		}
		return characterList;
	}

	#endregion

	#region Enemy Reaction Logic

	public void NotifyEnemyTheyAreUnderAttack(CharacterMainScript defenderIn, CharacterMainScript attackerIn)
	{
		//turn the defender to face the attacker
		defenderIn.characterMovementScript.StartStationaryRotationToPhysicalPosition(attackerIn.currentTile.tilePhysicalPosition);

	}

	#endregion

	#region Party Methods

	public int GetPositionOfAllyInPlayerTeamList(int contractorIDToFindPosOfIn)
	{
		int contractorPosition = -1;
		for(int characterListPositionIterator = 0; characterListPositionIterator < playerTeamList.Count; characterListPositionIterator++)
		{
			if(playerTeamList[characterListPositionIterator].charContainer.contractorID == contractorIDToFindPosOfIn)
			{
				contractorPosition = characterListPositionIterator;
				break;
			}
		}
		return contractorPosition;
	}
	
	public int GetPositionOfCharacterIDInList(int listNumberIn, int characterIDIn)
	{
		List<CharacterMainScript> iteratedCharacterList;
		int foundCharacterListPosition = -1;
		// 0 selects playerTeamList and any other value selects criminalTeamList. -1 is returned
		// when the ID is not found.
		if(listNumberIn == 0)
		{
			iteratedCharacterList = playerTeamList;
		}
		else
		{
			iteratedCharacterList = criminalTeamList;
		}
		for(int characterListPositionIterator = 0; characterListPositionIterator < iteratedCharacterList.Count; characterListPositionIterator++)
		{
			if(iteratedCharacterList[characterListPositionIterator].characterID == characterIDIn)
			{
				foundCharacterListPosition = characterListPositionIterator;
				break;
			}
		}
		return foundCharacterListPosition;
	}
	
	public Vector3 GetPhysicalPositionOfCharacterFromID(int listNumberIn, int characterIDIn)
	{
		// The ID must be present. A -1 index throws on the list access.
		int foundCharacterListPosition = GetPositionOfCharacterIDInList(listNumberIn, characterIDIn);
		Vector3 positionToReturn;
		if(listNumberIn == 0)
		{
			positionToReturn = playerTeamList[foundCharacterListPosition].currentTile.tilePhysicalPosition;
		}
		else
		{
			positionToReturn = criminalTeamList[foundCharacterListPosition].currentTile.tilePhysicalPosition;
		}
		return positionToReturn;
	}
	
	//get the position and sized skill level of skill
	public Vector2 ReturnValueAndPositionOfPlayerCharacterWithHighestSkill(int skillListPosIn)
	{
		//a super low skill value, even for the enemy in missions 
		int highestValue = 0;
		int highestSkillPosition = 0;
		for(int characterListIterator = 0; characterListIterator < playerTeamList.Count; characterListIterator++)
		{
			// Strict > keeps the earliest character on ties. An empty list or all-zero skills
			// returns (0, 0), so index 0 does not prove a match. x is the value and y is the
			// index.
			if(playerTeamList[characterListIterator].charContainer.charSkillList[skillListPosIn].finalSkillValue > highestValue)
			{
				highestValue = playerTeamList[characterListIterator].charContainer.charSkillList[skillListPosIn].finalSkillValue;
				highestSkillPosition = characterListIterator;
			}
		}
		Vector2 result = new Vector2(highestValue, highestSkillPosition);
		return result;
	}
	
	//return the level and tier of the leader with the most powerful leadership skill
	public Vector2 ReturnTierAndLevelOfRepositionDetectionEnemy()
	{
		int highestLeadLevel = -1;
		int highestCharacterLevel = -1;
		for(int characterListIterator = 0; characterListIterator < criminalTeamList.Count; characterListIterator++)
		{
			// Strict > keeps the first leader on ties. An empty criminalTeamList returns (-1, -1).
			// x is the leadership level and y is the character level.
			if(criminalTeamList[characterListIterator].charContainer.leadershipLevel > highestLeadLevel)
			{
				highestLeadLevel = criminalTeamList[characterListIterator].charContainer.leadershipLevel;
				highestCharacterLevel = criminalTeamList[characterListIterator].charContainer.characterLevel;
			}
		}
		Vector2 result = new Vector2(highestLeadLevel, highestCharacterLevel);
		return result;
	}

	public void ReturnPathDisplayObjectsToOrigin()
	{
		for(int pathObjectListIterator = 0; pathObjectListIterator < reachableTilePlusUseModePool.Count; pathObjectListIterator ++)
		{
			// Pooled path objects are parked at the default position rather than destroyed, so
			// they can be reused.
			reachableTilePlusUseModePool[pathObjectListIterator].transform.position = defaultPathDisplayObjectPosition;
		}
	}

	#endregion
}
