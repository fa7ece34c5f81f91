/*
 * Picks melee animations and resolves hit rolls, chance to hit and damage for battle attacks.
 * GetMeleeAnimation filters the animation lists by tile clipping and by the defender's reaction
 * type, then returns an index pair. GetMeleeAnimationDataFromList looks the attack animation back
 * up from the first element of such a pair. Ranged chance to hit is built from CalculateShotScore
 * divided by CalculateShotDifficulty, passed through attacker and defender modifiers, and clamped
 * to 5–95. Several steps read shared class state, mainly currentCharacterScript, whose selected
 * full-cover move position changes both the shot angle and whether a targeted shot strafes first.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class BattleControlScript : MonoBehaviour
{
	/// <summary>
	/// Returns a fixed animation entry for hitting an environment object. Type 0 uses the unarmed
	/// lists, type 3 uses the two-handed lists, and any other value uses the one-handed lists. The
	/// orthogonal flag picks between the orthogonal and diagonal variant.
	/// </summary>
	public MeleeAnimation GetMeleeAnimationForAttackAgainstEnvironmentObject(int attackAnimationTypeIn, bool isOrthagonalAttackIn)
	{
		if (attackAnimationTypeIn == 0)
		{
			if (isOrthagonalAttackIn)
			{
				return orthagonalUnarmedAnimations[4];
			}
			return diagonalUnarmedAnimations[2];
		}
		if (attackAnimationTypeIn == 3)
		{
			if (isOrthagonalAttackIn)
			{
				return ortagonalTwoHandedMeleeAnimations[3];
			}
			return diagonalTwoHandedMeleeAnimations[3];
		}
		if (isOrthagonalAttackIn)
		{
			return orthagonalOneHandedMeleeAnimations[1];
		}
		return diagonalOneHandedMeleeAnimations[0];
	}

	/// <summary>
	/// Returns a two-element list. The first element is an index into the chosen attack animation
	/// list. The second is an index into that animation's knockout, impact or evade pairs,
	/// depending on the outcome flags. Attacks that clip obstructed tiles are discarded before the
	/// random choice.
	/// </summary>
	public List<int> GetMeleeAnimation(int attackAnimationTypeIn, int defenderAnimationTypeIn, bool isDiagonalAttackIn, bool attackSucceedsin, bool attackIsCriticalIn, bool attackKOTarget, Vector2 attackDirectionIn, Vector2 targetTilePosition, List<int> attackerObstructedTilesIn, List<int> defenderObstructedTilesIn)
	{
		List<MeleeAnimation> animationList;
		// The weapon type and the attack direction pick one of six animation lists. The mapping
		// matches GetMeleeAnimationForAttackAgainstEnvironmentObject, so any type other than 0 or
		// 3 is treated as one-handed.
		if (attackAnimationTypeIn == 0)
		{
			animationList = ((!isDiagonalAttackIn) ? orthagonalUnarmedAnimations : diagonalUnarmedAnimations);
		}
		else if (attackAnimationTypeIn == 3)
		{
			animationList = ((!isDiagonalAttackIn) ? ortagonalTwoHandedMeleeAnimations : diagonalTwoHandedMeleeAnimations);
		}
		else
		{
			animationList = ((!isDiagonalAttackIn) ? orthagonalOneHandedMeleeAnimations : diagonalOneHandedMeleeAnimations);
		}
		// Clipping offsets are counted clockwise from these direction indices. The defender's
		// index is the one for the reversed vector, because its reactions are measured from its
		// side facing the attacker.
		int attackDirectionIndex = adjacentTilesList.IndexOf(attackDirectionIn);
		int defenderDirectionIndex = adjacentTilesList.IndexOf(-attackDirectionIn);
		// viableAttackIndices runs in parallel with whichever of evadeIndices, impactIndices or
		// knockoutIndices the outcome uses. Only one outcome branch runs per call, and every
		// branch adds to both lists together, so position p in one list belongs to position p in
		// the other.
		List<int> viableAttackIndices = new List<int>();
		List<int> evadeIndices = new List<int>();
		List<int> impactIndices = new List<int>();
		List<int> knockoutIndices = new List<int>();
		List<bool> knockoutIsFallbackList = new List<bool>();
		for (int i = 0; i < animationList.Count; i++)
		{
			bool attackDoesNotClip = true;
			List<int> viableEvadeIndices = new List<int>();
			List<int> viableKnockoutIndices = new List<int>();
			List<bool> viableKnockoutIsFallback = new List<bool>();
			if (animationList[i].clockwiseFromTargetCompassClippingOffset.Count > 0)
			{
				for (int j = 0; j < animationList[i].clockwiseFromTargetCompassClippingOffset.Count; j++)
				{
					// Offsets above 7 wrap around the eight neighbour directions. For example,
					// offset 3 with attack direction index 6 gives 9, and 9 % 8 is 1. If any such
					// tile is in the attacker's obstructed list, the whole animation is rejected.
					int clippingTile = animationList[i].clockwiseFromTargetCompassClippingOffset[j] + attackDirectionIndex;
					if (clippingTile > 7)
					{
						clippingTile %= 8;
					}
					if (attackerObstructedTilesIn.Contains(clippingTile))
					{
						attackDoesNotClip = false;
					}
				}
			}
			if (!attackDoesNotClip)
			{
				continue;
			}
			if (attackSucceedsin)
			{
				if (attackKOTarget)
				{
					// Only knockout pairs whose type matches the defender's animation type are
					// checked against obstructed tiles. A pair flagged doesNotClip is accepted
					// without any tile check.
					for (int k = 0; k < animationList[i].knockoutAnimationPairs.Count; k++)
					{
						if (animationList[i].knockoutAnimationPairs[k].animationType == defenderAnimationTypeIn)
						{
							if (animationList[i].knockoutAnimationPairs[k].doesNotClip)
							{
								viableKnockoutIndices.Add(k);
								viableKnockoutIsFallback.Add(item: false);
								Debug.Log("BCS.GetMeleeAnimation. Knockout " + animationList[i].knockoutAnimationPairs[k].animationName + " does not clip with any adjacent tiles");
								continue;
							}
							bool knockoutClips = false;
							for (int l = 0; l < animationList[i].knockoutAnimationPairs[k].tileClippingOffset.Count; l++)
							{
								// Knockout clipping is measured from the defender's direction
								// index, so it tests the defender's obstructed tiles, not the
								// attacker's.
								int knockoutClippingTile = animationList[i].knockoutAnimationPairs[k].tileClippingOffset[l] + defenderDirectionIndex;
								if (knockoutClippingTile > 7)
								{
									knockoutClippingTile %= 8;
								}
								if (defenderObstructedTilesIn.Contains(knockoutClippingTile))
								{
									knockoutClips = true;
									Debug.Log("BCS.GetMeleeAnimation. " + animationList[i].knockoutAnimationPairs[k].animationName + " clips with an obstructed tile.Not Added");
								}
							}
							if (!knockoutClips)
							{
								viableKnockoutIndices.Add(k);
								viableKnockoutIsFallback.Add(item: false);
							}
						}
						else if (animationList[i].knockoutAnimationPairs[k].animationType == 8 && viableKnockoutIndices.Count == 0)
						{
							Debug.Log("BattleControlScript.GetMeleeAnimation. No non clipping KO animations for " + animationList[i].animationName + " adding fallback");
							viableKnockoutIndices.Add(k);
							viableKnockoutIsFallback.Add(item: true);
						}
					}
					// Only the first accepted knockout for this attack is kept, together with its
					// fallback flag. An attack with no usable knockout is left out entirely.
					if (viableKnockoutIndices.Count > 0)
					{
						knockoutIndices.Add(viableKnockoutIndices[0]);
						viableAttackIndices.Add(i);
						knockoutIsFallbackList.Add(viableKnockoutIsFallback[0]);
					}
				}
				else
				{
					// On a non-lethal hit, the first impact pair matching the defender type is
					// used. If no pair matches, the attack is not made viable.
					for (int m = 0; m < animationList[i].impactAnimationPairs.Count; m++)
					{
						if (animationList[i].impactAnimationPairs[m].animationType == defenderAnimationTypeIn)
						{
							impactIndices.Add(m);
							viableAttackIndices.Add(i);
							break;
						}
					}
				}
			}
			else
			{
				for (int n = 0; n < animationList[i].evadeAnimationPairs.Count; n++)
				{
					if (animationList[i].evadeAnimationPairs[n].animationType != defenderAnimationTypeIn)
					{
						continue;
					}
					// An evade offset of 0 means the evade needs no free tile, so it is accepted
					// without a check. Non-zero offsets are wrapped like the other offsets and
					// must land on a tile not in the defender's obstructed list.
					if (animationList[i].evadeAnimationPairs[n].tileClippingOffset == 0)
					{
						viableEvadeIndices.Add(n);
						continue;
					}
					int evadeClippingTile = defenderDirectionIndex + animationList[i].evadeAnimationPairs[n].tileClippingOffset;
					if (evadeClippingTile > 7)
					{
						evadeClippingTile %= 8;
					}
					if (!defenderObstructedTilesIn.Contains(evadeClippingTile))
					{
						viableEvadeIndices.Add(n);
					}
				}
				if (viableEvadeIndices.Count > 0)
				{
					// Unlike knockouts, the evade is picked at random among all viable pairs for
					// this attack, not taken as the first match.
					int evadeChoice = UnityEngine.Random.Range(0, viableEvadeIndices.Count);
					evadeIndices.Add(viableEvadeIndices[evadeChoice]);
					viableAttackIndices.Add(i);
				}
			}
		}
		int chosenIndex = -1;
		List<int> result = new List<int>();
		if (attackSucceedsin)
		{
			if (attackKOTarget)
			{
				List<int> regularKnockoutPositions = new List<int>();
				List<int> fallbackKnockoutPositions = new List<int>();
				Debug.Log("BattlControlScript.GetMeleeAnimation. Method called. Number of viable attack animations: " + viableAttackIndices.Count + " / number of paired KO animations " + knockoutIndices.Count + " bool in fallback list: " + knockoutIsFallbackList.Count);
				// Splits the positions in the parallel lists by fallback flag. For example, flags
				// [true, false, false] give regular positions [1, 2] and fallback positions [0].
				for (int pos = 0; pos < knockoutIsFallbackList.Count; pos++)
				{
					if (knockoutIsFallbackList[pos])
					{
						fallbackKnockoutPositions.Add(pos);
					}
					else
					{
						regularKnockoutPositions.Add(pos);
					}
				}
				Debug.Log("BattleControlScript.GetMleeAnimation. Number of attacks with regular KO: " + regularKnockoutPositions.Count + " Number with Fallback KO: " + fallbackKnockoutPositions.Count);
				// Attacks with a real knockout are always preferred. The fallback positions are
				// drawn from only when no regular knockout exists.
				if (regularKnockoutPositions.Count > 0)
				{
					chosenIndex = regularKnockoutPositions[UnityEngine.Random.Range(0, regularKnockoutPositions.Count)];
				}
				else
				{
					chosenIndex = fallbackKnockoutPositions[UnityEngine.Random.Range(0, fallbackKnockoutPositions.Count)];
				}
				Debug.Log("BCS.GetMeleeAnimation. Number of viable attack animation is: " + viableAttackIndices.Count + " number of K0's is: " + knockoutIndices.Count);
				Debug.Log("BCS.GetMeleeAnimation. Attack/KO Pairs. Chosen animation number: " + chosenIndex);
				// chosenIndex is a position in the parallel lists, not an animation index. It maps
				// through viableAttackIndices and knockoutIndices to get the returned pair.
				result.Add(viableAttackIndices[chosenIndex]);
				result.Add(knockoutIndices[chosenIndex]);
				Debug.Log("BCS.GetMeleeAnimation. Attack name is: " + animationList[viableAttackIndices[chosenIndex]].animationName);
				Debug.Log("BCS.GetMeleeAnimation. KO name is: " + animationList[viableAttackIndices[chosenIndex]].knockoutAnimationPairs[knockoutIndices[chosenIndex]].animationName);
			}
			else
			{
				// Impact and evade outcomes pick uniformly among all viable attacks. The same
				// position is read from the paired list.
				chosenIndex = UnityEngine.Random.Range(0, viableAttackIndices.Count);
				result.Add(viableAttackIndices[chosenIndex]);
				result.Add(impactIndices[chosenIndex]);
			}
		}
		else
		{
			chosenIndex = UnityEngine.Random.Range(0, viableAttackIndices.Count);
			result.Add(viableAttackIndices[chosenIndex]);
			result.Add(evadeIndices[chosenIndex]);
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the attack animation data from a pair returned by GetMeleeAnimation, reading only
	/// its first element. Only weapon types 0, 3 and 2 are mapped here. Any other type logs an
	/// error and returns null, so callers must handle a null result.
	/// </summary>
	public MeleeAnimation GetMeleeAnimationDataFromList(bool isOrtagonalIn, int weaponAnimationTypeIn, List<int> animationPairIn)
	{
		if (isOrtagonalIn)
		{
			if (weaponAnimationTypeIn == 0)
			{
				return orthagonalUnarmedAnimations[animationPairIn[0]];
			}
			if (weaponAnimationTypeIn == 3)
			{
				return ortagonalTwoHandedMeleeAnimations[animationPairIn[0]];
			}
			if (weaponAnimationTypeIn == 2)
			{
				return orthagonalOneHandedMeleeAnimations[animationPairIn[0]];
			}
			Debug.LogError("BattleControlScript.GetMeleeAnimationDataFromList. No animation data for weapon animation type: " + weaponAnimationTypeIn);
			return null;
		}
		if (weaponAnimationTypeIn == 0)
		{
			return diagonalUnarmedAnimations[animationPairIn[0]];
		}
		if (weaponAnimationTypeIn == 3)
		{
			return diagonalTwoHandedMeleeAnimations[animationPairIn[0]];
		}
		if (weaponAnimationTypeIn == 2)
		{
			return diagonalOneHandedMeleeAnimations[animationPairIn[0]];
		}
		Debug.LogError("BattleControlScript.GetMeleeAnimationDataFromList. No animation data for weapon animation type: " + weaponAnimationTypeIn);
		return null;
	}

	/// <summary>
	/// Tests whether the Manhattan distance between the tiles is exactly 1. For example, (3,4) to
	/// (4,4) gives 1, so it is orthogonal, while (3,4) to (4,5) gives 2, so it is not. Non-adjacent
	/// tiles also return false.
	/// </summary>
	public bool IsOrthagonalMelee(Vector2 currentTilePositionIn, Vector2 targetTilePositionIn)
	{
		int deltaX = (int)Mathf.Abs(targetTilePositionIn.x - currentTilePositionIn.x);
		int deltaY = (int)Mathf.Abs(targetTilePositionIn.y - currentTilePositionIn.y);
		return deltaX + deltaY == 1;
	}

	/// <summary>
	/// For a diagonal step, checks the two tiles that share an edge with both characters. For
	/// example, attacker (2,2) and defender (3,3) check tiles (3,2) and (2,3). Either tile having
	/// cover level 3 counts as clipping. Both tiles must lie inside tileDataArray.
	/// </summary>
	public bool IsDiagonalAttackClippingCover(Vector2 attackerGridPos, Vector2 defenderGridPos)
	{
		Vector2 offset = defenderGridPos - attackerGridPos;
		Vector2 horizontalTile = attackerGridPos;
		horizontalTile.x += offset.x;
		if (mapDataScript.tileDataArray[(int)horizontalTile.x, (int)horizontalTile.y].thisTileCoverLevel == 3)
		{
			return true;
		}
		Vector2 verticalTile = attackerGridPos;
		verticalTile.y += offset.y;
		if (mapDataScript.tileDataArray[(int)verticalTile.x, (int)verticalTile.y].thisTileCoverLevel == 3)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns a signed margin rather than a bool. The roll is 0–100 inclusive, so a chance of 70
	/// with a roll of 40 gives 30, and a roll of 90 gives -20.
	/// </summary>
	public int DeterminesAttackSuccessScore(int chanceToHitIn)
	{
		int roll = UnityEngine.Random.Range(0, 101);
		return chanceToHitIn - roll;
	}

	/// <summary>
	/// Hits when a roll of 0–100 inclusive is strictly below the chance. A chance of 0 never hits,
	/// and a chance of 5 succeeds on rolls 0–4 only.
	/// </summary>
	public bool DetermineIfAttackSuccessful(int chanceToHitIn)
	{
		bool result = false;
		int roll = UnityEngine.Random.Range(0, 101);
		if (roll < chanceToHitIn)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Uses a roll of 0–99 with a less-or-equal test, so a chance of 0 still succeeds on a roll of
	/// 0. Any chance of 99 or more always succeeds.
	/// </summary>
	public bool CheckIfRollSucceedsFloat(float rollPercentageChanceIn)
	{
		int roll = UnityEngine.Random.Range(0, 100);
		if ((float)roll <= rollPercentageChanceIn)
		{
			if (GameOptionsScript.playerLogEnabled)
			{
				Debug.Log("CharacterMainScript.CheckIfAttackCritical. Success! Roll chance: " + rollPercentageChanceIn + " Random number (must be lower): " + roll);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// With no full-cover move position selected (-1), the targeted shot is set up at once and the
	/// action cost display is refreshed. Otherwise the character starts aiming and strafes to the
	/// selected adjacent tile, carrying the modifiers, status effect and use mode to be fired from
	/// there. The body-part panel is closed on both paths.
	/// </summary>
	public void HandleBodyPartTargettedRangedAttack(CharacterMainScript targetScriptIn, float cthModifierIn, float damageModifierIn, int statusEffectPosIn, bool isAooIn)
	{
		Debug.Log("BattleControlScript.HandleBodyPartTargettedShot. Method called. CTH mod: " + cthModifierIn + " damage mod: " + damageModifierIn + " status effect: " + statusEffectPosIn + " char full cover move position: " + currentCharacterScript.selectedFullCoverMovePosition);
		Debug.Log("BattleControlScript.HandleBodyPartTargettedShot. is player input enabled: " + userGameInputAccepted);
		if (currentCharacterScript.selectedFullCoverMovePosition == -1)
		{
			Debug.Log("BattleControlScript.DetermineRightClickAction. Setting up ranged attack. No strafe. Use mode position is: " + currentCharacterScript.selectedEquippedItemUseMode);
			uiManagerScript.bodyPartTargettingUIScript.DeactivateBodyPartPanel();
			currentCharacterScript.SetupRangedAttack(targetScriptIn, currentCharacterScript.selectedEquippedItemUseMode, isTargettedIn: true, cthModifierIn, damageModifierIn, statusEffectPosIn);
			UpdatePlayerCharacterCurrentActionCost(0);
			return;
		}
		currentCharacterScript.characterMovementScript.SetIsAimingAnimationParameter(isAimingIn: true, ikDelay: 0f);
		uiManagerScript.bodyPartTargettingUIScript.DeactivateBodyPartPanel();
		Debug.Log("BattleControlScript.DetermineRightClickAction. Setting up ranged attack. Strafe required. Use mode position is: " + currentCharacterScript.selectedEquippedItemUseMode);
		currentCharacterScript.characterMovementScript.SetupStrafe(currentCharacterScript.currentTile, currentCharacterScript.fullCoverAdjacentMovementTiles[currentCharacterScript.selectedFullCoverMovePosition], isStrafingToOriginIn: false, targetScriptIn, currentCharacterScript.selectedEquippedItemUseMode, isTargettedShotIn: true, cthModifierIn, damageModifierIn, statusEffectPosIn, isOverwatchAttackIn: false, isAooIn);
	}

	/// <summary>
	/// Variant for shooting an interactable object. It passes a null defender to
	/// CalculateShotDifficulty, so only base and distance difficulty apply. Defender modifiers,
	/// body-part multiplier, marksman bonus and upgrade bonus are not applied here.
	/// </summary>
	public int GetRangedChanceToHitInteractableObject(InteractableEnvironmentObject ieoScriptIn, CharacterMainScript attackerScriptIn, int distanceModifierIn, int thisAttackUseModePosIn)
	{
		// Player characters fire their selected item. AI characters use the first entry of their
		// ranged weapon list as an index into their selected items.
		Item item;
		if (attackerScriptIn.charContainer.isPlayerControlled)
		{
			item = attackerScriptIn.selectedItem;
		}
		else
		{
			item = attackerScriptIn.charContainer.charSelectedItemsList[attackerScriptIn.characterAIScript.rangedWeaponList[0]];
		}
		int tileDistance = GetTileDistance(attackerScriptIn.currentTilePosition, ieoScriptIn.tileGridPosition);
		float shotDifficulty = CalculateShotDifficulty(attackerScriptIn, null, tileDistance);
		float shotScore = CalculateShotScore(attackerScriptIn, thisAttackUseModePosIn, item);
		int chanceToHit = (int)(shotScore / shotDifficulty * 100f);
		chanceToHit = ModifyRangedChanceToHitBasedOnAttackerFactors(attackerScriptIn, chanceToHit, item, tileDistance, attackerScriptIn.currentTilePosition);
		chanceToHit = ClampChanceToHit(chanceToHit);
		return chanceToHit;
	}

	/// <summary>
	/// Builds chance to hit in stages. The ratio of shot score to shot difficulty is scaled to a
	/// percentage and truncated, then attacker and defender modifiers are added. The body-part
	/// multiplier comes next, then the flat marksman and upgrade bonuses, and finally the optional
	/// clamp.
	/// </summary>
	public int GetRangedChanceToHit(CharacterMainScript attackerScriptIn, Vector2 attackerTilePos, CharacterMainScript defenderScriptIn, int distanceModifierIn, int thisAttackUseModePosIn, float bodyPartCTHMultiplierIn, bool clampCTHIn = true, bool isOverWatchAttackIn = false)
	{
		Item item;
		if (attackerScriptIn.charContainer.isPlayerControlled)
		{
			item = attackerScriptIn.selectedItem;
		}
		else
		{
			item = attackerScriptIn.charContainer.charSelectedItemsList[attackerScriptIn.characterAIScript.rangedWeaponList[0]];
		}
		int tileDistance = 0;
		// An overwatch shot measures range to the tile the defender is about to enter.
		// CalculateShotDifficulty still takes the cover angle from the defender's current tile.
		if (!isOverWatchAttackIn)
		{
			tileDistance = GetTileDistance(attackerScriptIn.currentTilePosition, defenderScriptIn.currentTilePosition);
		}
		else
		{
			tileDistance = GetTileDistance(attackerScriptIn.currentTilePosition, defenderScriptIn.characterMovementScript.nextMoveTile.tileGridPosition);
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Is overwatch attack, so making calculation vs next tile: " + defenderScriptIn.characterMovementScript.nextMoveTile.tileGridPosition);
		}
		tileDistance += distanceModifierIn;
		float shotDifficulty = CalculateShotDifficulty(attackerScriptIn, defenderScriptIn, tileDistance);
		float shotScore = CalculateShotScore(attackerScriptIn, thisAttackUseModePosIn, item);
		// For example, a score of 60 against a difficulty of 80 gives (int)(0.75 * 100), which is
		// 75.
		int chanceToHit = (int)(shotScore / shotDifficulty * 100f);
		chanceToHit = ModifyRangedChanceToHitBasedOnAttackerFactors(attackerScriptIn, chanceToHit, item, tileDistance, attackerTilePos);
		chanceToHit = ModifyRangedChanceToHitBasedOnDefenderFactors(defenderScriptIn, chanceToHit);
		// The body-part multiplier scales everything computed so far. The marksman and upgrade
		// bonuses added after it are not scaled.
		chanceToHit = (int)((float)chanceToHit * bodyPartCTHMultiplierIn);
		if (attackerScriptIn.charContainer.isMarksman)
		{
			chanceToHit += Enums.marksmanCTHBonus;
		}
		chanceToHit += item.cthUpgradeBonus;
		// Passing false keeps the raw value, which can fall outside 5–95 or be negative.
		if (clampCTHIn)
		{
			chanceToHit = ClampChanceToHit(chanceToHit);
		}
		return chanceToHit;
	}

	/// <summary>
	/// Keeps every attack between 5 and 95 percent, so no shot is certain to hit or certain to
	/// miss.
	/// </summary>
	public int ClampChanceToHit(int chanceToHitIn)
	{
		if (chanceToHitIn > 95)
		{
			chanceToHitIn = 95;
		}
		else if (chanceToHitIn < 5)
		{
			chanceToHitIn = 5;
		}
		return chanceToHitIn;
	}

	/// <summary>
	/// Adds the surrounded penalty and the wounded-state table value as they are, so their signs
	/// decide the effect. Hunkering down lowers chance to hit, while paralysis raises it by a flat
	/// 30.
	/// </summary>
	public int ModifyRangedChanceToHitBasedOnDefenderFactors(CharacterMainScript defenderScriptIn, int startingCTHIn)
	{
		startingCTHIn += defenderScriptIn.charContainer.surroundedDefensivePenalty;
		if (defenderScriptIn.charContainer.isHunkeredDown)
		{
			startingCTHIn -= Enums.hunkerDownEnemyCTHPenalty;
		}
		if (defenderScriptIn.charContainer.woundedState != 0)
		{
			int woundedPenalty = Enums.woundedCTHPenalty[defenderScriptIn.charContainer.woundedState];
			startingCTHIn += woundedPenalty;
		}
		if (defenderScriptIn.charContainer.isParalyzed)
		{
			startingCTHIn += 30;
		}
		return startingCTHIn;
	}

	/// <summary>
	/// Applies the shooter's situational modifiers to an already computed chance. Some lines read
	/// currentCharacterScript instead of attackerScriptIn: the min-range UI icon, the
	/// controlled-breathing amount and the level bonus. These assume the attacker is the current
	/// character.
	/// </summary>
	public int ModifyRangedChanceToHitBasedOnAttackerFactors(CharacterMainScript attackerScriptIn, int startingCTHIn, Item thisRangedWeaponIn, int tileDistanceIn, Vector2 attackerTilePosIn)
	{
		int minimumRange = thisRangedWeaponIn.minimumRange;
		// Minimum range is only considered when the weapon's own value is above 1. Perk 7 then
		// lowers the threshold by 2 before the penalty is computed.
		if (minimumRange > 1)
		{
			Debug.Log("BattleControlScript.GetRangedCTH. Method called. This weapon's minimum range is: " + minimumRange);
			if (attackerScriptIn.charContainer.charPerkList[7])
			{
				minimumRange -= 2;
				Debug.Log("BattleControlScript.GetRangedCTH. Character has from the hip perk. New weapon min range: " + minimumRange);
			}
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Method called. This weapon's minimum range is: " + thisRangedWeaponIn.minimumRange + " this shot distance: " + tileDistanceIn);
			int minimumRangePenalty = CheckForTargetBelowMinimumDistanceCTHPenalty(minimumRange, tileDistanceIn);
			// Only the player-controlled current character drives the minimum-range icon. The
			// penalty itself applies to every attacker.
			if (currentCharacterScript.charContainer.isPlayerControlled)
			{
				if (minimumRangePenalty > 0)
				{
					uiManagerScript.HandleEnableStateOfMinRangeIcon(hasMinimumRangePenaltyIn: true);
				}
				else
				{
					uiManagerScript.HandleEnableStateOfMinRangeIcon(hasMinimumRangePenaltyIn: false);
				}
			}
			startingCTHIn -= minimumRangePenalty;
		}
		startingCTHIn += attackerScriptIn.charContainer.utilityRangedCTHBonus;
		int crowdedPenalty = attackerScriptIn.CheckIfCrowded(thisRangedWeaponIn, attackerTilePosIn);
		startingCTHIn -= crowdedPenalty;
		if (attackerScriptIn.charContainer.hasLeadershipBonus)
		{
			if (attackerScriptIn.charContainer.isPlayerControlled)
			{
				startingCTHIn += playerTeamLeaderCTHBonus;
			}
			else
			{
				startingCTHIn += criminalTeamLeaderCTHBonus;
			}
		}
		// Weapon classes 2 and 4 take a penalty on interior levels.
		if (isInteriorLevel && (thisRangedWeaponIn.rangedWeaponClass == 2 || thisRangedWeaponIn.rangedWeaponClass == 4))
		{
			startingCTHIn -= interiorLevelRifleCTHPenalty;
		}
		// The night penalty is skipped when the attacker has night vision equipped or perk 34.
		if (nightTimeModifiersActive && !attackerScriptIn.charContainer.utilityNightVisionEquipped && !attackerScriptIn.charContainer.charPerkList[34])
		{
			startingCTHIn -= nightTimeFirearmCTHPenalty;
		}
		if (attackerScriptIn.charContainer.isConcussed)
		{
			startingCTHIn -= Enums.concussedCTHPenalty;
		}
		if (attackerScriptIn.charContainer.isHeavyConcussion)
		{
			startingCTHIn += Enums.heavyConcussedCTHPenalty;
		}
		if (attackerScriptIn.charContainer.hasShakyHands)
		{
			startingCTHIn -= Enums.shakyHandsCTHPenalty;
			if (attackerScriptIn.charContainer.isHeavyShakyHands)
			{
				startingCTHIn -= Enums.heavyShakyHandsExtraCTHPenalty;
			}
		}
		if (attackerScriptIn.charContainer.fearState == 2)
		{
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Attacker terrified, increasing CTH by: " + Enums.terrorCTHPenalty);
			startingCTHIn -= Enums.terrorCTHPenalty;
		}
		else if (attackerScriptIn.charContainer.fearState == 1)
		{
			startingCTHIn -= Enums.fearCTHPenalty;
		}
		if (attackerScriptIn.charContainer.isControlledBreathingActive)
		{
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Attacker has controlled breathing active. Modifying CTH by: " + currentCharacterScript.charContainer.controlledBreathingCTHModifier);
			startingCTHIn += currentCharacterScript.charContainer.controlledBreathingCTHModifier;
		}
		// The wounded table value is subtracted here, while the defender version adds it.
		if (attackerScriptIn.charContainer.woundedState != 0)
		{
			int woundedPenalty = Enums.woundedCTHPenalty[attackerScriptIn.charContainer.woundedState];
			startingCTHIn -= woundedPenalty;
		}
		if (attackerScriptIn.charContainer.isPlayerControlled)
		{
			// Player attackers below level 22 gain 22 minus their level. For example, level 15
			// gives +7, and level 22 or above gives nothing. The difficulty bonus is added
			// regardless of level.
			int levelBonus = 22 - currentCharacterScript.charContainer.characterLevel;
			if (levelBonus > 0)
			{
				startingCTHIn += levelBonus;
			}
			startingCTHIn += difficultyLevelCTHBonus;
		}
		// Perk 34 removes the night penalty above but costs chance to hit during any part of the
		// day other than night.
		if (attackerScriptIn.charContainer.charPerkList[34] && timeOfDayWeatherScript.partOfDayCyle != (int)Enums.PartsOfDayCycle.Night)
		{
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Nocturnal daytime CTH penalty");
			startingCTHIn -= Enums.nocturnalDaytimeCTHPenalty;
		}
		return startingCTHIn;
	}

	/// <summary>
	/// Damage starts as the weapon's base damage times a chain of attacker multipliers. Further
	/// multipliers are then applied for critical hits, shotgun overwatch, controlling side, perks
	/// matched to weapon type, and target state. Every step multiplies, so order does not change
	/// the result, and any factor of zero makes the result zero.
	/// </summary>
	public float CalculateAndReturnRangedDamage(CharacterMainScript attackerScriptIn, CharacterMainScript targetScriptIn, Item firearmIn, bool isCriticalIn, float bodyPartDamageModifierIn, float shotgunFalloffDamageMultiplier, bool isShotgunOverwatchIn = false)
	{
		float damage = firearmIn.damage * attackerScriptIn.grudgeDamageModifier * attackerScriptIn.charContainer.dangerLevelDamagePercentBonus * attackerScriptIn.charContainer.difficultyDamageMultiplier * bodyPartDamageModifierIn * attackerScriptIn.nocturnalDamageDealtModifier * shotgunFalloffDamageMultiplier * attackerScriptIn.charContainer.courtMartialPostLeaderKODamage;
		if (isCriticalIn)
		{
			// A critical applies both the global critical modifier and the attacker's own critical
			// multiplier.
			damage = damage * criticalHitDamageModifier * attackerScriptIn.thisCharacterCriticalDamageMultiplier;
		}
		if (isShotgunOverwatchIn)
		{
			damage *= 1.5f;
		}
		if (attackerScriptIn.charContainer.isMedicalEmergencyActive)
		{
			damage *= Enums.medicalEmergencyAttackDamageMultiplier;
		}
		// Player attackers use the facility damage multiplier and the hot-load flag on the weapon
		// itself. Other attackers use the gang-wide multiplier and a hot-load flag on the
		// character.
		if (attackerScriptIn.charContainer.isPlayerControlled)
		{
			damage *= gameDataScript.facilityDataScript.damageHealingMultipliers[1];
			if (firearmIn.isHotLoaded)
			{
				damage *= ItemDataBase.hotloadedDamageBonus;
			}
			if (attackerScriptIn.charContainer.charPerkList[(int)Enums.Perks.CourtMartial] && targetScriptIn.isLeader)
			{
				damage *= Enums.courtMartialVSLeaderDamage;
			}
		}
		else
		{
			damage *= gangGlobalDamageMultiplier;
			if (attackerScriptIn.charContainer.hasHotloadedAmmo)
			{
				damage *= ItemDataBase.hotloadedDamageBonus;
			}
		}
		if (attackerScriptIn.charContainer.hasAllOutOffensive)
		{
			damage *= Enums.allOutOffensiveDamageMultiplier;
		}
		// Only one of these weapon-type branches applies. The pistol/SMG branch is reached only
		// when the soldier bonus did not apply, and within it the weak-spot 1.1 bonus applies to
		// pistols only.
		if (attackerScriptIn.charContainer.charPerkList[53] && firearmIn.weaponType == (int)Enums.weaponTypeEnum.AssaultRifle)
		{
			damage *= Enums.soldierDamageARMultipler;
		}
		else if (firearmIn.weaponType == (int)Enums.weaponTypeEnum.Pistol || firearmIn.weaponType == (int)Enums.weaponTypeEnum.SMG)
		{
			if (attackerScriptIn.charContainer.charPerkList[56])
			{
				damage *= Enums.gunslingerDamageModifier;
			}
			if (attackerScriptIn.isWeakSpotActive && firearmIn.weaponType == (int)Enums.weaponTypeEnum.Pistol)
			{
				damage *= 1.1f;
			}
		}
		else if (attackerScriptIn.charContainer.charPerkList[(int)Enums.PerkIndexes.Sniper] && firearmIn.weaponType == (int)Enums.weaponTypeEnum.SniperRifle)
		{
			damage *= Enums.sniperDamageModifier;
		}
		else if (attackerScriptIn.charContainer.charPerkList[60] && firearmIn.weaponType == (int)Enums.weaponTypeEnum.Shotgun)
		{
			damage *= Enums.buckshotStormDamageModifier;
		}
		if (targetScriptIn.CheckIfCharacterHasFoundWeakness(targetScriptIn))
		{
			damage *= Enums.weaknessDiscoveredDamageBonus;
		}
		if (attackerScriptIn.combatModeIsLethal)
		{
			damage *= attackerScriptIn.lethalCombatModeMultiplier;
		}
		if (targetScriptIn.charContainer.isTagged)
		{
			damage *= Enums.taggedDamageModifier;
		}
		if (targetScriptIn.charContainer.isTraumatised)
		{
			damage *= Enums.traumatisedDamageMultiplier;
		}
		return damage;
	}

	/// <summary>
	/// Makes numberOfChecksIn independent hit rolls at the same chance. A count of 0 or less
	/// returns an empty list.
	/// </summary>
	public List<bool> ReturnBoolCTHList(int chanceToSucceedIn, int numberOfChecksIn)
	{
		List<bool> results = new List<bool>();
		for (int i = 0; i < numberOfChecksIn; i++)
		{
			results.Add(DetermineIfAttackSuccessful(chanceToSucceedIn));
		}
		return results;
	}

	/// <summary>
	/// The target's incoming critical penalty is added to the chance once. One critical roll is
	/// made for every entry of the hit list, whether that entry is a hit or a miss, so the result
	/// has the same length and positions.
	/// </summary>
	public List<bool> ReturnCriticalHitsList(CharacterMainScript targetScriptIn, List<bool> basicAttackHitIn, float criticalChanceIn)
	{
		List<bool> results = new List<bool>();
		criticalChanceIn += targetScriptIn.incomingAttacksCriticalPenalty;
		for (int i = 0; i < basicAttackHitIn.Count; i++)
		{
			results.Add(CheckIfRollSucceedsFloat(criticalChanceIn));
		}
		return results;
	}

	public int ReturnNumberOfCriticalsInList(List<bool> criticalHitListIn)
	{
		int criticalCount = 0;
		for (int i = 0; i < criticalHitListIn.Count; i++)
		{
			if (criticalHitListIn[i])
			{
				criticalCount++;
			}
		}
		return criticalCount;
	}

	/// <summary>
	/// Hides the extra chance-to-hit display on every member of criminalTeamList.
	/// </summary>
	public void DisableAllAdditionalTargetCTHObjects()
	{
		for (int i = 0; i < criminalTeamList.Count; i++)
		{
			criminalTeamList[i].additionalTargetCTHDisplay.SetActiveState(requestedActiveStateIn: false);
		}
	}

	/// <summary>
	/// Gives 30 points per tile short of the minimum range. For example, minimum 4 at distance 2
	/// gives 60. At exactly the minimum the penalty is 0, but the under-minimum flag on
	/// currentCharacterScript is still set true. Beyond the minimum the flag is cleared.
	/// </summary>
	public int CheckForTargetBelowMinimumDistanceCTHPenalty(int minimumTargetRangeIn, int tileDistanceIn)
	{
		if (tileDistanceIn <= minimumTargetRangeIn)
		{
			int tilesBelowMinimum = minimumTargetRangeIn - tileDistanceIn;
			int penalty = tilesBelowMinimum * 30;
			currentCharacterScript.currentTargetIsUnderMinimumFirearmRange = true;
			Debug.Log("BattleControlScript.GetRangedChanceToHit. Attack below min weapon range by: " + tilesBelowMinimum + " penalty is: " + penalty);
			return penalty;
		}
		currentCharacterScript.currentTargetIsUnderMinimumFirearmRange = false;
		return 0;
	}

	/// <summary>
	/// Sums base, distance, crouch or cover, smoke, directional cover, evasion and armour
	/// difficulty. With a null defender only base plus distance remain.
	/// </summary>
	public float CalculateShotDifficulty(CharacterMainScript attackerScriptIn, CharacterMainScript defenderScriptIn, int tileDistanceIn)
	{
		Vector2 currentTilePosition = attackerScriptIn.currentTilePosition;
		bool hasDefender = true;
		if (defenderScriptIn == null)
		{
			hasDefender = false;
		}
		int distanceDifficulty = CalculateShotDifficultyFromDistance(attackerScriptIn, tileDistanceIn);
		int crouchedDifficulty = 0;
		int smokeDifficulty = 0;
		float coverDifficulty = 0f;
		float evasionDifficulty = 0f;
		float armourDifficulty = 0f;
		if (hasDefender)
		{
			if (defenderScriptIn.isInSmoke)
			{
				smokeDifficulty = smokeCoverBonus;
			}
			if (defenderScriptIn.isCrouched || defenderScriptIn.isInCover)
			{
				// The crouch bonus is a single term that applies if the defender is crouched or in
				// cover, scaled by currentCoverBonusMultiplier and truncated to int.
				crouchedDifficulty = (int)((float)shotDifficultyIncreaseForCrouchedTarget * currentCoverBonusMultiplier);
			}
			// When the current character has a full-cover move position selected, the shot angle
			// is measured from that tile, because the shot will be fired after strafing there.
			if (currentCharacterScript.selectedFullCoverMovePosition != -1)
			{
				currentTilePosition = currentCharacterScript.fullCoverAdjacentMovementTiles[currentCharacterScript.selectedFullCoverMovePosition].tileGridPosition;
			}
			float shotAngle = GetShotAngle(currentTilePosition, defenderScriptIn.currentTilePosition);
			coverDifficulty = GetShotDifficultyFromDirectionalCover(defenderScriptIn.currentTilePosition, shotAngle);
			// Evasion and armour class each add twice their value to difficulty.
			evasionDifficulty = defenderScriptIn.charContainer.evasion * 2;
			armourDifficulty = defenderScriptIn.charContainer.equippedArmor.currentArmourClass * 2;
		}
		return (float)(shotDifficultyBaseValue + distanceDifficulty) + (float)crouchedDifficulty + (float)smokeDifficulty + coverDifficulty + armourDifficulty + evasionDifficulty;
	}

	/// <summary>
	/// Tiles within the weapon's max effective range cost perTileShotDifficulty each. Tiles beyond
	/// it cost that amount times the out-of-range multiplier. For example, range 10 at distance 14
	/// gives 10 times the per-tile cost plus 4 times the per-tile cost times the multiplier.
	/// </summary>
	public int CalculateShotDifficultyFromDistance(CharacterMainScript attackerScriptIn, int tileDistanceIn)
	{
		int maxEffectiveRange = 0;
		maxEffectiveRange = ((!attackerScriptIn.charContainer.isPlayerControlled) ? attackerScriptIn.charContainer.charSelectedItemsList[attackerScriptIn.characterAIScript.rangedWeaponList[0]].maxEffectiveRange : attackerScriptIn.selectedItem.maxEffectiveRange);
		int tilesOutsideRange = 0;
		int result = 0;
		if (tileDistanceIn > maxEffectiveRange)
		{
			tilesOutsideRange = tileDistanceIn - maxEffectiveRange;
			int inRangeDifficulty = maxEffectiveRange * perTileShotDifficulty;
			int outOfRangeDifficulty = tilesOutsideRange * perTileShotDifficulty * outsideEffectiveRangePenatlyMultiplier;
			result = inRangeDifficulty + outOfRangeDifficulty;
		}
		else
		{
			result = tileDistanceIn * perTileShotDifficulty;
		}
		return result;
	}

	/// <summary>
	/// Score is the attacker's skill at list index 1 multiplied by weapon accuracy and the use
	/// mode's chance-to-hit modifier. A flat 8 is added when the attacker has the cover aim bonus.
	/// </summary>
	public float CalculateShotScore(CharacterMainScript attackerScriptIn, int useModePosIn, Item thisRangedWeapon)
	{
		float firearmAccuracyIn = thisRangedWeapon.accuracy;
		ItemUseMode itemUseMode = thisRangedWeapon.useModes[useModePosIn];
		float chanceToHitModifier = itemUseMode.chanceToHitModifier;
		int coverAimBonus = 0;
		if (attackerScriptIn.getsCoverAimBonus)
		{
			coverAimBonus = 8;
		}
		return coverAimBonus + attackerScriptIn.charContainer.charSkillList[1].finalSkillValue * firearmAccuracyIn * chanceToHitModifier;
	}
}
