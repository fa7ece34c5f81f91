/*
 * Applies incoming damage to a character and runs everything that follows from it: armour
 * resistance, max-HP penalty, wound state, floating combat text, status effects, UI refresh and,
 * when HP reaches zero, the knockout sequence. ReduceHP is the shared entry point for attacks,
 * bleeding and fire. It hands off to HandleCharacterKO, which takes the character off the board,
 * out of overwatch, fear tracking and the combat queue, decides kill versus knockout, and resolves
 * turn flow. Fear and terror are tracked as paired lists: each victim holds its inflicters and
 * each inflicter holds its victims, matched by characterID so either side can be cleaned up on a
 * KO. Fire state lives in charContainer plus fireDamagePerTurn and is dealt through ReduceHP with
 * damage type 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using System;

public partial class CharacterMainScript : MonoBehaviour {

	//Main method to reduce character HP
	public void ReduceHP(float hpIn, int minLethalityIn, int armourDamageTypeIn, List<int> appliedStatusEffectsIn, bool attackIsCriticalIn, CharacterMainScript attackerScriptIn, 
	                     bool isFireDamageIn, int armourDamageLevelIn, bool isWreckingBallAttack, bool hasTargettedBodyForExtraArmourDamageIn, bool isMessageSent = false, 
	                     bool isOverwatchAttackIn = false, bool isAOOIn = false, bool isAOOTargetingOverwatchingCharacterIn = false,
	                     bool ignoresArmourIn = false) 
	{

		// The steps run in a fixed order: block check, armour resistance, HP and max-HP penalty,
		// armour wear, wound state, then (outside HomeScene) text, status effects, UI, stats,
		// Stand Fast and KO. armourDamageTypeIn picks the resistance and side effects. 0 is paired
		// with the melee-resistant trait and 1 with the firearm-resistant one. 2 triggers the
		// hunker-down modifier, -1 spawns blood, and fire passes 4.
		bool damageShouldBeApplied = true;

		// A type 1 hit uses up one utilityRangedShotsNullified charge and is dropped entirely.
		// There is no HP loss, armour wear, status effect or KO check, only the "Damage Blocked!"
		// text. For example, with 2 charges the next two type 1 hits are blocked and the third
		// lands.
		if (armourDamageTypeIn == 1 && charContainer.utilityRangedShotsNullified > 0)
		{
			charContainer.utilityRangedShotsNullified--;
			damageShouldBeApplied = false;
			StartCoroutine (DelayedInstantiateFloatingTextObject (0.5f, "Damage Blocked!", 2));
		}
		else
		{




		if (damageShouldBeApplied)
		{
			// Holds the amount actually taken off HP. It starts as the raw hpIn and is replaced by
			// the armour-reduced figure unless ignoresArmourIn is set.
			float damageAmountToApply = hpIn; // no modification needed if not made after armour damage application. 

			if (!ignoresArmourIn)
			{

				damageAmountToApply = charContainer.equippedArmor.ReturnDamageAfterResistance (hpIn, armourDamageTypeIn, charContainer);

			}
			// A hit of the matching type rolls chanceToRevealTrait to reveal the resistance trait.
			// The roll does not alter damageAmountToApply.
			if (charContainer.isMeleeResistant && armourDamageTypeIn == 0)
			{
				if (gameDataScript.CheckIfIntRollSucceeds (battleControlScript.chanceToRevealTrait))
				{
					charContainer.RevealTrait(0);
				}
			}
			else if (charContainer.isFirearmResistant && armourDamageTypeIn == 1)
			{
				if (gameDataScript.CheckIfIntRollSucceeds (battleControlScript.chanceToRevealTrait))
				{
					charContainer.RevealTrait(1);
				}
			}

			// HP before this hit. It is passed to HandleCharacterKO as healthBeforeDamageApplied,
			// which uses it to decide whether to end the turn after an overwatch kill.
			float tCurrentHP = charContainer.hitPointsCurrent;

			if (armourDamageTypeIn == -1)
			{		
				InstantiateBlood(0, false);
			}

			// Explosive-type damage (2) is scaled for a hunkered-down character after armour
			// reduction, so the modifier multiplies the already reduced figure.
			if (charContainer.isHunkeredDown && armourDamageTypeIn == 2)
			{
				damageAmountToApply *= Enums.hunkerDownExplosiveDamageModifier;
			}
			// HP can go negative here. The KO path clamps it to 0, and Stand Fast resets it to 1.
			charContainer.hitPointsCurrent -= damageAmountToApply;
			// Each hit also lowers the character's current max HP by damage times
			// percentDamageSustainedAsMaxCurrentHPDamage. A player-controlled character whose team
			// has preventive medicine has that penalty further scaled by
			// preventativeMedicineMaxHpReduction. For example, 10 damage with a 0.5 share gives a
			// penalty of 5 before any medicine scaling.
			if (charContainer.isPlayerControlled && battleControlScript.playerTeamHasPreventiveMedicine)
			{
				charContainer.IncreaseMaxHPPenalty(damageAmountToApply * percentDamageSustainedAsMaxCurrentHPDamage * Enums.preventativeMedicineMaxHpReduction);
				if (GameOptionsScript.playerLogEnabled)
				{
					Debug.Log("CharacterMainScript.ReduceHP. Damage before preventative: " + damageAmountToApply * percentDamageSustainedAsMaxCurrentHPDamage + " after: " + 
					          damageAmountToApply * percentDamageSustainedAsMaxCurrentHPDamage * Enums.preventativeMedicineMaxHpReduction);
				}
			}
			else
			{
				charContainer.IncreaseMaxHPPenalty(damageAmountToApply * percentDamageSustainedAsMaxCurrentHPDamage);
			}
			// Refreshes healthPercent and healthPercentCurrentMax from the new HP and penalised
			// max before the UI calls below read them.
			CalculateHealthPercent();

			// Armour wear uses the raw hpIn, not the resisted amount, and is skipped when
			// ignoresArmourIn is set. Perk slot 10 is passed as hasSturdyActive.
			if (charContainer.equippedArmor != null)
			{
				bool hasSturdyActive = false;
				if (charContainer.charPerkList [10])
				{
					hasSturdyActive = true;
				}
				if (!ignoresArmourIn)
				{
					charContainer.equippedArmor.ApplyDamageToArmour (hpIn, armourDamageLevelIn, attackIsCriticalIn,
					                                                 isWreckingBallAttack, hasTargettedBodyForExtraArmourDamageIn, hasSturdyActive);
				}
			}
			HandleWoundedState ();



			// Style 0 is the normal text and 1 marks a critical hit. Style 2 is used for messages
			// such as "Stand Fast".
			int floatingTextType = 0;
			// In HomeScene the HP, penalty, armour and wound changes above still happen. None of
			// the text, status effects, combat UI, stats, Stand Fast or KO handling below run
			// there.
			if (sceneName != "HomeScene")
			{
				if (attackIsCriticalIn)
				{
					floatingTextType = 1;
					if (charContainer.faction == 0) // friendlies only
					{

						// Range(1, 101) yields 1 to 100, and a faction 0 character is injured when
						// resilience is below the roll. For example, resilience 70 injures on
						// rolls 71 to 100, a 30 percent chance.
						int randomInt = UnityEngine.Random.Range (1, 101);


						if (charContainer.resilience < randomInt)
						{
							gameDataScript.injuryDataScript.AddInjuryToCharacter (charContainer.charInjuries);
							StartCoroutine (DelayedInstantiateFloatingTextObject (0.5f, "Injured!", floatingTextType));
						}


					}
				}
				
				// Fully resisted or zero damage shows "Miss". Otherwise the amount is shown to one
				// decimal, so 12.345 becomes "12.3".
				if (damageAmountToApply <= 0)
				{
					StartCoroutine (DelayedInstantiateFloatingTextObject (0.2f, "Miss", floatingTextType));
					
				}
				else
				{
					string yStr = damageAmountToApply.ToString("N1"); 
					StartCoroutine (DelayedInstantiateFloatingTextObject (0.2f, yStr, floatingTextType));
				}

				bool getParalyzedFlag = false; // if a character who is already paralyzed is hit again - removes the paralyzed status effect (would refresh the timere
				// otherwise - spamming it)

				if (appliedStatusEffectsIn != null)
				{
					// Each effect is staggered by list position in steps of 0.2: index 0 gets 1.0,
					// index 1 gets 1.2 and index 2 gets 1.4. Only on a critical hit are IDs 13 and
					// 14 applied with the third argument true; every other case passes false.
					for (int j = 0; j < appliedStatusEffectsIn.Count; j++)
					{
						Debug.Log ("CharacterMainScript.ReduceHP. Status effect to apply: " + appliedStatusEffectsIn [j]);
						if (attackIsCriticalIn)
						{
							if (appliedStatusEffectsIn[j] == 13) //prone
							{
								charContainer.ApplyStatusEffectToCharacter(appliedStatusEffectsIn[j], (1f + j * 0.2f), true);
							}
							else if (appliedStatusEffectsIn[j] == 14) //stunned
							{
								charContainer.ApplyStatusEffectToCharacter(appliedStatusEffectsIn[j], (1f + j * 0.2f), true);
							}
							else
							{
								charContainer.ApplyStatusEffectToCharacter(appliedStatusEffectsIn[j], (1f + j * 0.2f), false); //these statuses will be applied with a special delay so they will be
							}
						}
						else
						{
							charContainer.ApplyStatusEffectToCharacter(appliedStatusEffectsIn[j], (1f + j * 0.2f), false); //these statuses will be applied with a special delay so they will be
						}
						// A paralysis effect (ID 12) in this hit stops an existing paralysis from
						// being removed further down.
						if (appliedStatusEffectsIn[j] == 12) //paralyzed status effect ID
						{
							getParalyzedFlag = true;
						}
					}
				}


				// The active-character HP/AP panel and the info panel refresh only while this
				// character is in combat. The combat queue icon refreshes for any character.
				if (isCurrentlyInvolvedInCombat)
				{
					battleControlScript.uiManagerScript.SetActiveCharacterHPAP ();
					battleControlScript.charInfoPanelScript.UpdateHealthUIComponents (characterID, healthPercentCurrentMax, charContainer.hitPointsCurrent, charContainer.GetCurrentMaxHP ());
				}

				battleControlScript.uiManagerScript.combatQueueManager.UpdateCombantantIcon (characterID, charContainer.hitPointsCurrent, 
				                                                                             charContainer.GetCurrentMaxHP (), healthPercentCurrentMax);

				// Damage to a player-controlled character counts toward damageTaken, and damage to
				// any other character toward damageDealt.
				if (charContainer.isPlayerControlled)
				{
					battleControlScript.damageTaken += damageAmountToApply;
				}
				else
				{
					battleControlScript.damageDealt += damageAmountToApply;
				}
				// Stand Fast is checked before KO. If activations remain for this character, HP
				// becomes 1 and its faction's count is reduced, so the KO block below is skipped.
				if (charContainer.hitPointsCurrent <= 0 && battleControlScript.CheckIfAnyStandFastActivationsRemainForCharacter(charContainer)) // no one can get stand fast more than once
				{
					charContainer.hitPointsCurrent = 1;
					battleControlScript.ReduceStandFastCountForThisFaction (charContainer.faction);

					StartCoroutine (DelayedInstantiateFloatingTextObject (0.3f, "Stand Fast", 2));
				}

				// HandleCharacterKO receives tCurrentHP (HP before this hit) and the overwatch,
				// AOO, message and fire flags.
				if (charContainer.hitPointsCurrent <= 0) // KO HANDLING
				{

					HandleCharacterKO(attackerScriptIn, minLethalityIn, armourDamageTypeIn, tCurrentHP, isAOOIn, isOverwatchAttackIn, isMessageSent, isFireDamageIn, isAOOTargetingOverwatchingCharacterIn);

				}
				else //ie not dead
				{
					StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.2f)); //force mousetracker to refresh

					// A hit without a paralysis effect ends paralysis on a character who survives
					// it.
					if (charContainer.isParalyzed && !getParalyzedFlag) //only removes paralysis if character was hit by non-paralysis damage
					{
						charContainer.RemoveParalyzedStatusEffect();

					}

					// An attack of opportunity outside overwatch that leaves the target standing
					// has the overwatch manager start the next one after 0.8 seconds. When the AOO
					// knocks the target out, HandleCharacterKO resolves the AOO state instead.
					if (!isOverwatchAttackIn && isAOOIn)
					{

						Debug.Log ("CharacterMainScript.ReduceHP. AOO attack, target not killed.");
						StartCoroutine (
							
							battleControlScript.overwatchManager.StartNextAttackOfOpportunity
							(0.8f, -1)
							
							);




					}

				}

			}

			// This is checked after any KO handling, so it sees isCurrentlyInvolvedInCombat as
			// HandleCharacterKO left it. The duel is ended with -1 here, while the KO branches use
			// 0 and 1.
			if (battleControlScript.isDuel && !isCurrentlyInvolvedInCombat)
			{
				battleControlScript.EndDuel(-1);
			}
		}
		}

	}

	/// <summary>
	/// Called from ReduceHP once HP is still at or below 0 after the Stand Fast check. It first
	/// removes the character from board, overwatch, fear and queue state, then takes an enemy or
	/// friendly branch, then resolves overwatch and AOO turn flow, and finally checks victory
	/// conditions.
	/// </summary>
	public void HandleCharacterKO(CharacterMainScript attackerScriptIn, int minLethalityIn, int armourDamageTypeIn, float healthBeforeDamageApplied, bool isAOOIn, 
	                              bool isMovingCharacterKilledInOverwatchIn, bool isMessageSentIn, bool isFireDamageIn,
	                              bool isAOOTargettingOverwatchingCharacterIn)
	{
		// Set first so that anything reading isCombatCapable during the rest of this method
		// already treats the character as down.
		isCombatCapable = false;
		bool doExtraEndCharacterTurnCall = false;

		// Leader loss is reported per faction. An enemy leader knocked out by an attacker with the
		// Court Martial perk also grants that attacker its bonus.
		if (isLeader)
		{
			battleControlScript.HandleLeaderLost(charContainer.faction);

			if (!charContainer.isPlayerControlled && attackerScriptIn != null && attackerScriptIn.charContainer.charPerkList[(int)Enums.Perks.CourtMartial]) // courts martial
			{
				attackerScriptIn.charContainer.GiveCharacterCourtMartialPostEnemyLeaderKOBonus();
			}
		}

		// commandRadiusScript may be null; when it is set, its detector is switched off.
		if (commandRadiusScript != null)
		{
			commandRadiusScript.DeactivateDetector ();
		}
		// A knocked-out fear or terror source is removed from each victim's inflicter list, which
		// recomputes each victim's fear state.
		if (isFearsomePresence || isTerrifyingPresence)
		{
			
			HandleFearInflictingCharacterKO();

		}

		// This character is also removed from the victim lists of everyone frightening it, so
		// neither side keeps a reference to it.
		RemoveThisCharacterFromInflictorsVictimLists();


		additionalTargetCTHDisplay.SetActiveState (false);
		
		// Disabling the capsule collider takes the body out of physics queries such as raycasts.
		gameObject.GetComponent<CapsuleCollider> ().enabled = false;


		

		// Removed from both the melee and the ranged overwatch lists.
		battleControlScript.overwatchManager.RemoveCharacterFromMeleeOverwatchList(this);
		battleControlScript.overwatchManager.RemoveCharacterFromOverwatchList (this);

		battleControlScript.uiManagerScript.combatQueueManager.RemoveCombatantIconWithID (characterID);
		
		// Layer 0 is Unity's Default layer.
		characterModel.layer = 0; //default implies it has to be a defaultable layer (not used for shader rendering, but used for targetting?)


		// Damage type -1, as used for bleeding, spawns head blood and plays the forward melee KO
		// animation.
		if (armourDamageTypeIn == -1)
		{
			InstantiateBlood(0, false);

			characterMovementScript.AnimateCharacterKO("KO.2HMeleeKOForward");
		}

		// Message Sent spawns two lethal blood effects. Each character returned by the faction
		// search then rolls traumatiseChanceOutOf100 on its own to become traumatised. The
		// "Message Sent" text appears at most once, on the first success.
		if (isMessageSentIn)
		{
			Debug.Log("CharacterMainScript.ReduceHP. Applying Message sent perks");
			InstantiateBlood(1, true);
			InstantiateBlood(0, true);
			
			List<CharacterMainScript> nearbyEnemies = battleControlScript.CheckForCharactersOfFactionAroundTilePos(1, // want enemies only - for now non-enemies are friendlies, but we may need to add neutral faction as an enum in the future
			                                                                                                       2, // use the friendly faction here as we want characters of the OPPOSING faction to the killed character
			                                                                                                       currentTile.tileGridPosition);
			bool isTraumatisedFlag = false;
			for (int i = 0; i < nearbyEnemies.Count; i++)
			{
				if (battleControlScript.DetermineIfAttackSuccessful(Enums.traumatiseChanceOutOf100))
				{
					nearbyEnemies[i].charContainer.ApplyTraumatisedStatusEffect();
					if (!isTraumatisedFlag)
					{
						isTraumatisedFlag = true;
						InstantiateFloatingTextObject("Message Sent", 2);
					}
				}
			}
		}

		// On a fire KO the tile is freed at once. A moving character is also told to stop and its
		// current tile is updated. If it is player-controlled, its turn is ended near the end of
		// this method.
		if (isFireDamageIn)
		{
			characterMovementScript.AnimateCharacterKO("KO.2HMeleeKOForward");

			battleControlScript.mapDataScript.SetTileUnoccupied(currentTilePosition); // if in motion - prevents exception being thrown

			if (characterMovementScript.isMoving)
			{
				characterMovementScript.hasStopMovementRequest = true;
				characterMovementScript.UpdateCurrentTile(false);

				if (charContainer.isPlayerControlled)
				{
					doExtraEndCharacterTurnCall = true;
				}
			}
		}
		
		// Fire state is cleared 0.3 seconds after every KO, whether or not the character was
		// burning.
		StartCoroutine(ExtinguishThisCharFire(0.3f)); // place fire on KO animation

		battleControlScript.uiManagerScript.combatQueueManager.SetCombatantIconInactive (characterID);


		

		
		// minLethalityIn is a percent chance that the KO is a kill: 100 always kills and 0 never
		// does. Otherwise Range(0, 100) gives 0 to 99, and the roll kills when it is at or below
		// minLethalityIn. For example, 25 kills on 0 to 25, which is 26 of 100 outcomes. Only a
		// kill sets hasBeenKilled.
		bool isKilledFlag = false;

		if (minLethalityIn == 100) //guaranteed kill
		{
			isKilledFlag = true;
			charContainer.hasBeenKilled = true;
		}
		else if (minLethalityIn == 0) //0 chance of killing
		{
			isKilledFlag = false;
		}
		else
		{
			int randomInt = UnityEngine.Random.Range (0, 100); // e.g. 50 chance of killing - 
			if (randomInt > minLethalityIn)
			{
				isKilledFlag = false;
			}
			else
			{
				isKilledFlag = true;
				charContainer.hasBeenKilled = true;
			}
		}
		

		// HP is set to exactly 0, however far below zero the hit took it.
		charContainer.hitPointsCurrent = 0;
		
		battleControlScript.SetTileUnoccupied (currentTilePosition);

		RemoveThisCharacterFromAdjacentCharacterLists ();


		// Any non-player-controlled KO flags cover for recalculation. The rest of this branch runs
		// only if that character was in the current combat. Player-controlled characters use the
		// else-if below, which also requires isCurrentlyInvolvedInCombat.
		if (!charContainer.isPlayerControlled)
		{

			battleControlScript.updateFullCoverTilesAfterEnemyKO = true;

			if (isCurrentlyInvolvedInCombat)
			{

				if (battleControlScript.isDuel)
				{
					battleControlScript.EndDuel(0);

				}
				

				isCurrentlyInvolvedInCombat = false;

				battleControlScript.HandleRelationshipEffectOfDownedEnemy(attackerScriptIn, charContainer, isKilledFlag);
				
				// These are attacker perks triggered by an enemy KO. Slot 1 heals
				// battleFrenzyHealFloat of the attacker's current max HP. Slot 68 grants 1 AP, or
				// 2 on a momentumTwoAPChance roll. Slot 48 resets active-perk position 9 and its
				// button's cooldown image.
				if (attackerScriptIn != null) // check for perks that trigger off enemy KO
				{



					if (attackerScriptIn.charContainer.charPerkList[1]) // battle frenzy
					{
						attackerScriptIn.IncreaseCurrentHP (attackerScriptIn.charContainer.GetCurrentMaxHP () * Enums.battleFrenzyHealFloat);
						StartCoroutine (attackerScriptIn.DelayedInstantiateFloatingTextObject (1, "Battle Frenzy!", 2));
					}
					

					if (attackerScriptIn.charContainer.charPerkList[68]) // momentum
					{
						int apGainAmount = 1;
						StartCoroutine (attackerScriptIn.DelayedInstantiateFloatingTextObject (2, "Momentum!", 2));
						
						if (gameDataScript.CheckIfIntRollSucceeds(Enums.momentumTwoAPChance))
						{
							apGainAmount = 2;
							StartCoroutine (attackerScriptIn.DelayedInstantiateFloatingTextObject (3, "Bonus AP!", 2));
						}

						attackerScriptIn.charContainer.actionPointsCurrent += apGainAmount;


					}

					if (attackerScriptIn.charContainer.charPerkList[48])
					{
						attackerScriptIn.charContainer.SetCooldownAtPassedActivePerkPosition(9, 0);

						battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton (48, 0);
					}

				}

				// Mission type 7 counts fleeing enemies who were stopped.
				if (battleControlScript.currentLevelMissionData.missionType == 7 && characterAIScript.isFleeing)
				{
					battleControlScript.escapingEnemiesStopped += 1;
				}

				enemyFleeIcon.SetActive (false);
				

				// The selected items list is added to the inventory list before the drop is
				// started. hasDroppedLoot ensures the loot coroutine starts at most once per
				// character.
				charContainer.charInventoryList.Add (charContainer.charSelectedItemsList);
				float totalLootValue = GetCharacterLootValue();
				if (!hasDroppedLoot)
				{
					hasDroppedLoot = true;
					StartCoroutine(battleControlScript.HandleEnemyLootDrop(charContainer, charContainer.equippedArmor, charContainer.charInventoryList, currentTile, totalLootValue));

				}



				
				battleControlScript.SetSelectedTileNull();



				// Faction 1 KOs are reported together with the kill flag, except in test mode.
				if (charContainer.faction == 1 && !battleControlScript.isInTestMode)
				{
					battleControlScript.ReportCriminalKODeath(charContainer, isKilledFlag);
				}

				// Achievement updates run only when the achievement singleton exists: one
				// achievement for a fleeing enemy, plus a defeat stat for gangNo 0, 1 or 2. Any
				// other gangNo adds no stat.
				if (SteamAchievements.instance != null) //STEAM ACHIEVEMENTS
				{
					if (characterAIScript.isFleeing)
					{
						SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_31);
					}
					if (charContainer.gangNo == 0)
					{
						SteamAchievements.instance.AddToStat("STAT_MAFIA_DEFEATED", 1);
					}
					else if (charContainer.gangNo == 1)
					{
						SteamAchievements.instance.AddToStat("STAT_CHURCHERS_DEFEATED", 1);
					}
					else if (charContainer.gangNo == 2)
					{
						SteamAchievements.instance.AddToStat("STAT_SURVIVALISTS_DEFEATED", 1);
					}
				}

				// leadershipLevel 2 (logged as a lieutenant) always sets gangLieutenantEliminated
				// and records the name and portrait, and sets gangLieutenantAssassinated only on a
				// kill. Level 3 sets gangLeaderEliminated whether the leader was killed or not.
				if (charContainer.leadershipLevel == 2)
				{
					Debug.Log("CharacterMainScript.HandleCharacterKO. Lieutenant KO.");
					
					if (isKilledFlag)
					{
						battleControlScript.gangLieutenantAssassinated = true;
						Debug.Log("CharacterMainScript.HandleCharacterKO. This lieutenant has been assassinated.");
					}
					else
					{
						Debug.Log ("CharacterMainScript.HandleCharacterKO. This lieutenant has been taken down non lethally, and will only be removed if entire criminal team is KO.");
					}
					battleControlScript.gangLieutenantEliminated = true;
					battleControlScript.eliminatedGangLeaderName = charContainer.characterName;
					battleControlScript.eliminatedGangLeaderPortrait = charContainer.smallPortait;
				}
				else if (charContainer.leadershipLevel == 3)
				{
					battleControlScript.gangLeaderEliminated = true;
					battleControlScript.eliminatedGangLeaderName = charContainer.characterName;
					battleControlScript.eliminatedGangLeaderPortrait = charContainer.smallPortait;
				}
			}
		}
		else if (isCurrentlyInvolvedInCombat) // thus FRIENDLY CHARACTER
		{
			// The friendly branch ends any duel with 1, sets antiKillingAlliesAcceptLethality and
			// always adds an injury. The relationship penalty applies only to characters that are
			// not the player character. Temporary characters are reported as killed to the
			// victory/defeat manager.
			if (battleControlScript.isDuel)
			{
				battleControlScript.EndDuel(1);
				
			}
			isCurrentlyInvolvedInCombat = false;
			battleControlScript.antiKillingAlliesAcceptLethality = true;
			
			gameDataScript.injuryDataScript.AddInjuryToCharacter(charContainer.charInjuries);
			StartCoroutine (DelayedInstantiateFloatingTextObject (0.5f, "Injured!", 1));
			
			if (!charContainer.isPlayerCharacter)
			{
				HandleDownedAllyRelationshipPenalty();
			}
			
			if (charContainer.isTemporaryCharacter)
			{
				battleControlScript.uiManagerScript.victoryDefeatConditionManager.SetTemporaryCharacterAsKilled();
			}


			//SPECIAL CHARACTER STUFF
			if (charContainer.deathPreventPostMissionDialogue)
			{
				Debug.Log ("CharacterMainScript.ReduceHP. Method called.");
				battleControlScript.skipPostMissionDialogue = true;
				
			}
		}
		

		// Runs for every KO, before turn flow is resolved.
		RemoveKOCharacterFromAdjacentIEOScripts();

		// For a character killed while moving through overwatch, movement is stopped and
		// unsuspended, and the overwatch-resolving state is cleared. The turn ends after 1.2
		// seconds only when HP was above 0 before this hit.
		if (isMovingCharacterKilledInOverwatchIn)
		{

			characterMovementScript.SetIsMovingState(false);
			characterMovementScript.suspendMovement = false;
			Debug.Log ("CharacterMainScript.ReduceHP. Enemy killed in overwatch - stopping movement. Armour damage type is: " + armourDamageTypeIn);
			battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(false);

			if (healthBeforeDamageApplied > 0)
			{
				StartCoroutine(battleControlScript.DelayedEndCharacterTurn(false, 1.2f)); //CARE - 0 currently results in char sticking around after being KO'd in overwatch
			}

			ShowCharacterInactive();
		}
		else if (isAOOIn)
		{


			// For an AOO KO, movement stops and the AOO-resolving state is cleared. If the victim
			// was not an overwatching character, the turn ends now. Otherwise it leaves the
			// overwatch list, one outstanding overwatch attack is counted off, and the moving
			// character resumes after 0.3 seconds.
			characterMovementScript.SetIsMovingState(false);

			battleControlScript.overwatchManager.SetAOOBeingResolvedState(false);

			ShowCharacterInactive();
			if (!isAOOTargettingOverwatchingCharacterIn)
			{
				battleControlScript.EndCharacterTurn(false);
			}
			else
			{
				Debug.Log ("CharacterMainScript.HandleCharacterKO. Overwatching character has been killed by an AOO. Attempting to resume active character");
				battleControlScript.overwatchManager.RemoveCharacterFromOverwatchList(this);
				battleControlScript.overwatchManager.DecrementOutstandingOverwatchAttacks(); // also removes overwatch tokens if counter reaches 0
				StartCoroutine(battleControlScript.overwatchManager.movingCharMainScript.characterMovementScript.ResumeMovementAndAnimationPostOverwatch(0.3f));
			}


		}
		if (doExtraEndCharacterTurnCall)
		{
			battleControlScript.EndCharacterTurn(false);
		}

		// Checked last, after every list, tile and flag update above.
		battleControlScript.uiManagerScript.victoryDefeatConditionManager.CheckVictoryDefeatConditions ();


	}

	public void HandleWoundedState()
	{
		CalculateHealthPercent ();
		// It recalculates health itself, so callers need not call CalculateHealthPercent first.
		// Index 2 of the threshold table is tested first, so when both thresholds hold, state 2
		// wins; a value above both gives state 0.
		if (healthPercent <= Enums.woundedStateLessThanHealthPercentValues[2])
		{
			charContainer.SetWoundedState(2);
		}
		else if (healthPercent <= Enums.woundedStateLessThanHealthPercentValues[1])
		{
			charContainer.SetWoundedState(1);
		}
		else
		{
			charContainer.SetWoundedState(0);
		}
	}

	public void IncreaseCurrentHP(float hpIn)
	{

		// The floating text shows hpIn as passed, whatever IncreaseHP actually adds to the
		// character.
		charContainer.IncreaseHP (hpIn);


		string yStr = hpIn.ToString("N1");
	
		StartCoroutine (DelayedInstantiateFloatingTextObject(0.2f, yStr, 2));

		CalculateHealthPercent();
		HandleWoundedState();

		// The UI refreshes only outside HomeScene. The info panel gets HP truncated to an int, so
		// 12.7 is shown as 12.
		if (sceneName != "HomeScene")
		{
			battleControlScript.uiManagerScript.SetActiveCharacterHPAP ();
			battleControlScript.charInfoPanelScript.UpdateHealthUIComponents (characterID, healthPercentCurrentMax, (int)charContainer.hitPointsCurrent, charContainer.GetCurrentMaxHP ());

            battleControlScript.uiManagerScript.combatQueueManager.UpdateCombantantIcon (characterID, charContainer.hitPointsCurrent, 
			                                                                             charContainer.GetCurrentMaxHP (), healthPercentCurrentMax);
		}
	}

	public void CalculateHealthPercent()
	{
		// healthPercent divides by the base hitPointsMax, and healthPercentCurrentMax by the
		// penalised max. For example, 30 HP with base max 100 and current max 60 gives 0.3 and
		// 0.5.
		healthPercent = charContainer.hitPointsCurrent / charContainer.hitPointsMax;
		healthPercentCurrentMax = charContainer.hitPointsCurrent / charContainer.GetCurrentMaxHP();
	}

	public float PredictHealthPercent(float damageIn)
	{
		// Changes no state and measures against the penalised max. For example, 50 HP, 20 damage
		// and current max 80 give 0.375. The log prints the base max, not the divisor used.
		float hpAfterPrediction = charContainer.hitPointsCurrent - damageIn;
		float healthPercentante = hpAfterPrediction / charContainer.GetCurrentMaxHP (); //just using max here - can be expanded to current as above if needed
		Debug.Log ("CharacterMainScript.PredictHealthPercent. Damage in: " + damageIn + " temp health: " + hpAfterPrediction 
		           + " max health: " + charContainer.hitPointsMax + " temp health %: " + healthPercentante);

		return healthPercentante;
	}

	public bool CheckIfCharacterHasFoundWeakness(CharacterMainScript characterIn) // via perk like Design flaw
	{

		// Reads the flag on the character passed in, not on this one.
		return characterIn.charContainer.hasDiscoveredWeakness;
	}

	public float GetCharacterLootValue()
	{
		// The loot value is a product of three factors: one over the gang's entry in
		// gangMembersPerTroopUnit, 1 plus level times lootValuePerCharacterLevel, and 1 plus
		// specialisation times lootValuePerSpecialisationLevel. For example, with 4 members per
		// unit and both bonuses zero, the value is 0.25. gangNo indexes the table directly.
		float gangLootDevisor = 1f / Enums.gangMembersPerTroopUnit [charContainer.gangNo];
		float characterLevelGearBonus = 1 + charContainer.characterLevel * Enums.lootValuePerCharacterLevel;
		float characterSpecialisationGearValue = 1 + charContainer.specialisation * Enums.lootValuePerSpecialisationLevel;

		float lootAmount = gangLootDevisor * characterLevelGearBonus * characterSpecialisationGearValue;
		return lootAmount;
	}

	public void HandleRelationshipBonusFromHealing()
	{
		charContainer.AdjustRelationship (Enums.partyHealRelationshipBonus);
	}

	public void HandleDownedAllyRelationshipPenalty()
	{
		// Called from the friendly KO branch for allies that are not the player character.
		charContainer.AdjustRelationship (Enums.allyDownedRelationshipPenalty);
	}

	public void UpdateCharacterFearState() // Uses an int rather than a bool for style purposes - ends up being used as a multiplier to checks - 0 makes no modifier, 1 uses Fearsome Presence modifier,
	//2 uses Terrifying PResence Modifier
	{
		// Fear state ranges from 0 to 2. A character with Terrifying Presence is always 0.
		// Otherwise any terror source gives 2, or else any fear source gives 1, and Fearsome
		// Presence lowers the result by one with a floor of 0. For example, terror plus Fearsome
		// Presence gives 1.
		if (isTerrifyingPresence)
		{
			charContainer.SetFearState (0);
		}
		else
		{
			int modifierToApply = 0;
			bool terrorState = false;
			if (terrorInflicterList.Count > 0 )
			{
				modifierToApply = 2;
				terrorState = true;
			}
			if (!terrorState && fearInflicterList.Count > 0) // prioritises terror state
			{
				modifierToApply = 1;
			}
			if (isFearsomePresence)
			{
				modifierToApply--;
			}
			if (modifierToApply < 0)
			{
				modifierToApply = 0;
			}
			charContainer.SetFearState(modifierToApply);
		}

	}

	//This section of code is used to manage traits that instill fear or terror in enemies that move during this characters turn
	public void AddCharacterToTerrorInflictorList(CharacterMainScript characterInflictingTerrorIn)
	{

		// A character with Terrifying Presence is never added. An inflicter already present with
		// the same characterID is not added again, but the fear state is recomputed even when
		// nothing was added.
		bool characterAlreadyInList = false;

		int mIDToAdd = characterInflictingTerrorIn.characterID;

		bool isAffectedByFear = true;
		if (isTerrifyingPresence)
		{
			isAffectedByFear = false;
		}

		if (isAffectedByFear)
		{
			for (int i = 0; i < terrorInflicterList.Count; i++)
			{
				if (terrorInflicterList[i].characterID == mIDToAdd)
				{
					characterAlreadyInList = true;
					break;
				}
			}
			if (!characterAlreadyInList)
			{	
				terrorInflicterList.Add(characterInflictingTerrorIn);
			}

			UpdateCharacterFearState();
		}
	}

	public void RemoveCharacterFromTerrorInflictorList(CharacterMainScript characterInflictingTerror)// uses matching ids, as the list holds the character main scripts of the flicters
	// which if were KO'd would throw null reference exceptions on access
	{
		int mIDToRemove = characterInflictingTerror.characterID;
		bool characterRemoved = false;

		// Removes only the first match found from the end, and recomputes fear state only if
		// something was removed.
		for (int i = terrorInflicterList.Count - 1; i > -1; i--)
		{
			if (terrorInflicterList[i].characterID == mIDToRemove)
			{
				terrorInflicterList.RemoveAt(i);
				characterRemoved = true;
				break;
			}
		}
		if (characterRemoved)
		{
			UpdateCharacterFearState();
		}

	}

	public void AddCharacterToFearInflictorList(CharacterMainScript characterInflictingFearIn)
	{
		Debug.Log ("CharacterMainScript.AddCharacterToFearInflictorList. Method called. This char: " + charContainer.characterName + 
		           " inflicter: " + characterInflictingFearIn.charContainer.characterName);
		
		bool characterAlreadyInList = false;
		
		int mIDToAdd = characterInflictingFearIn.characterID;
		// Unlike terror, fear is blocked by both Terrifying and Fearsome Presence. Fear state is
		// recomputed only when a new inflicter is added.
		bool isAffectedByFear = true;
		if (isTerrifyingPresence || isFearsomePresence) // fearsome can't be scared
		{
			Debug.Log ("CharacterMainScript.AddCharacterToFearInflictorList. " + charContainer.characterName + " is not affected by fear");
			isAffectedByFear = false;
		}
		
		if (isAffectedByFear)
		{
			for (int i = 0; i < fearInflicterList.Count; i++)
			{
				if (fearInflicterList[i].characterID == mIDToAdd)
				{
					characterAlreadyInList = true;
					break;
				}
			}
			if (!characterAlreadyInList)
			{	
				fearInflicterList.Add(characterInflictingFearIn);
				UpdateCharacterFearState();
			}
		}
	}



	public void RemoveCharacterFromFearInflictorList(CharacterMainScript characterInflictingFearIn)// uses matching ids, as the list holds the character main scripts of the flicters
		// which if were KO'd would throw null reference exceptions on access
	{
		// Same ID-based single removal as the terror list, recomputing only on a removal.
		int mIDToRemove = characterInflictingFearIn.characterID;
		bool characterRemoved = false;
		
		for (int i = fearInflicterList.Count - 1; i > -1; i--)
		{
			if (fearInflicterList[i].characterID == mIDToRemove)
			{
				fearInflicterList.RemoveAt(i);
				characterRemoved = true;
				break;
			}
		}
		if (characterRemoved)
		{
			UpdateCharacterFearState();
		}
	}

	public void HandleFearInflictingCharacterKO()
	{
		// Walks backwards so RemoveAt does not shift entries not yet visited. Each victim drops
		// this character from its inflicter list, recomputing its fear state, and the victim is
		// then dropped from this list.
		for (int i = terrorVictimList.Count - 1; i > -1; i--)
		{
			terrorVictimList[i].RemoveCharacterFromTerrorInflictorList (this);
			terrorVictimList.RemoveAt (i);
		}
		for (int i = fearVictimList.Count - 1; i > -1; i--)
		{
			fearVictimList[i].RemoveCharacterFromFearInflictorList (this);
			fearVictimList.RemoveAt (i);
		}
	}

	public void RemoveThisCharacterFromInflictorsVictimLists()//needed for when KO'd this char needs to be removed from any list they are in
	{

		// The mirror case, with this character as the victim: each inflicter removes it from its
		// victim list. Victim lists hold no fear state, so nothing is recomputed on that side.
		for (int i = terrorInflicterList.Count - 1; i > -1; i--)
		{
			terrorInflicterList[i].RemoveCharacterFromTerrorVictimList (this);
			terrorInflicterList.RemoveAt (i);
		}
		for (int i = fearInflicterList.Count - 1; i > -1; i--)
		{
			fearInflicterList[i].RemoveCharacterFromFearVictimList(this);
			fearInflicterList.RemoveAt (i);
		}

	}


	public void AddCharacterToTerrorVictimList (CharacterMainScript terrorVictimIn)
	{
		// Skips a victim already present by characterID. Adding here changes nobody's fear state;
		// that happens only through the victim's inflicter lists.
		int mIDToAdd = terrorVictimIn.characterID;


		bool characterAlreadyInList = false;
		for (int i = 0; i < terrorVictimList.Count; i++)
		{
			if (terrorVictimList[i].characterID == mIDToAdd)
			{
				characterAlreadyInList = true;
				break;
			}
		}
		if (!characterAlreadyInList)
		{	
			terrorVictimList.Add(terrorVictimIn);
		}

	}

	public void AddCharacterToFearVictimList (CharacterMainScript fearVictimIn)
	{
		int mIDToAdd = fearVictimIn.characterID;
		
		bool characterAlreadyInList = false;
		for (int i = 0; i < fearVictimList.Count; i++)
		{
			if (fearVictimList[i].characterID == mIDToAdd)
			{
				characterAlreadyInList = true;
				break;
			}
		}
		if (!characterAlreadyInList)
		{	
			fearVictimList.Add(fearVictimIn);
		}
	}

	/// <summary>
	/// Removes at most one match by characterID. Called from
	/// RemoveThisCharacterFromInflictorsVictimLists when the victim is knocked out.
	/// </summary>
	public void RemoveCharacterFromTerrorVictimList(CharacterMainScript terrorVictimIn)
	{
		int mIDToRemove = terrorVictimIn.characterID;
		for (int i = terrorVictimList.Count - 1; i > -1; i--)
		{
			if (terrorVictimList[i].characterID == mIDToRemove)
			{
				terrorVictimList.RemoveAt(i);
				break;
			}
		}
	}

	public void RemoveCharacterFromFearVictimList(CharacterMainScript fearVictimIn)
	{
		int mIDToRemove = fearVictimIn.characterID;
		for (int i = fearVictimList.Count - 1; i > -1; i--)
		{
			if (fearVictimList[i].characterID == mIDToRemove)
			{
				fearVictimList.RemoveAt(i);
				break;
			}
		}
	}


	/// <summary>
	/// Only a combat-capable character bleeds. Regular bleeding costs regularBleedingDamagePercent
	/// of base max HP, heavy bleeding twice that, and both together three times. For example, max
	/// 100 at a 0.05 rate costs 5, 10 or 15.
	/// </summary>
	public bool CheckIfBleedingReturnKilledAndApplyDamage()
	{
		if (isCombatCapable)
		{
			float damageToBeApplied = 0f;
			if (charContainer.isBleeding)
			{
				damageToBeApplied += charContainer.hitPointsMax * Enums.regularBleedingDamagePercent;
			}
			if (charContainer.isHeavyBleeding)
			{
				damageToBeApplied += charContainer.hitPointsMax * (Enums.regularBleedingDamagePercent * 2);
			}
			if (damageToBeApplied > 0)
			{
				// Passed with damage type -1 and lethality 0, so a bleed-out KO is never a kill.
				// There are no status effects, no attacker and an armour damage level of 0.
				ReduceHP(damageToBeApplied, 0, -1, null, false, null, 
				         false, 0, false, false, false, false,false, false,
				         false);
			}
			// Returns true only when HP is at or below 0 after bleeding. If Stand Fast set HP to
			// 1, this returns false.
			if (charContainer.hitPointsCurrent <= 0)
			{
				Debug.Log ("CharMainScript.CheckIfBleedingReturnKilledAndApplyDamage. Health: " + charContainer.hitPointsCurrent + "Bleeding damage " + damageToBeApplied + " is greater than health");
				isCombatCapable = false;
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	public void InstantiateBlood(int hitPositionIn, bool isLethalIn)
	{

		// hitPositionIn 0 places the effect at the head target and any other value at the body
		// target. isLethalIn switches to deathBloodPrefab. The effect is spawned with this
		// transform's rotation.
		if (!isLethalIn)
		{
			if (hitPositionIn == 0)
			{
				Instantiate(bloodPrefab, headTargetTransform.position, transform.rotation);
			}
			else
			{
				Instantiate(bloodPrefab, bodyTargetTransform.position, transform.rotation);
			}
		}
		else
		{
			if (hitPositionIn == 0)
			{
				Instantiate(deathBloodPrefab, headTargetTransform.position, transform.rotation);
			}
			else
			{
				Instantiate (deathBloodPrefab, bodyTargetTransform.position, transform.rotation);
			}
		}

	}


	#region FIRE

	//new method that allows for ignition of a character already in fire with the ability to modify damage and number of turns on fire
	// If character was previously on fire - retains the most advantagous damage and number of turns (no matter what source is setting it on fire - this could be handling
	//in the weapon script but this way makes the most sense in my mind - in future it may from the perk script if we want different characters to recieve different effects
	// for e.g. like a charactr liking fire in dota reducing fireDamage by a flat percentage)

	//Sets this character on fire. If they are already on fire - resets the number of turns until the fire is extinguished
	public void SetThisCharOnFire(int newTurnsUntilFireExtinguishedIn, float newPerTurnFireDamageIn, bool alwaysApplyFireDamageIn)
	{

		Debug.Log("CharacterMainScript.SetThisCharOnFire. Method called. turns until exting: " + newTurnsUntilFireExtinguishedIn + " damage: " + newPerTurnFireDamageIn);

		// First ignition sets the turns and damage. Re-ignition keeps the larger of each: burning
		// 2 turns at 5, re-lit with 3 turns at 4, gives 3 turns at 5. Both paths deal one round of
		// fire damage immediately.
		if (!charContainer.isOnFire)
		{
			Debug.Log ("CharacterMainScript.SetThisCharOnFire. Char NOT already on fire");
			charContainer.isOnFire = true;
			charContainer.turnsUntilFireExtinguished = newTurnsUntilFireExtinguishedIn;
			fireDamagePerTurn = newPerTurnFireDamageIn;

			ApplyFireDamage();

		}
		else
		{
			Debug.Log ("CharacterMainScript.SetThisCharOnFire. Char already on fire");
			//modify duration and turn count
			if (newTurnsUntilFireExtinguishedIn > charContainer.turnsUntilFireExtinguished)
			{
				charContainer.turnsUntilFireExtinguished = newTurnsUntilFireExtinguishedIn;
			}
			if (newPerTurnFireDamageIn > fireDamagePerTurn)
			{
				fireDamagePerTurn = newPerTurnFireDamageIn;
			}
			ApplyFireDamage();
		}

		SetOnFireParticlesState(true);

	}

	//Resets the on fire state to false on this character and allows the player to recieve fire damage again
	//Runs extinguishfire w/ applied delay. This is run from a few spots - so sometimes a delay won't be needed, so this acts as a shortcut with
	//some in built delay
	public IEnumerator ExtinguishThisCharFire(float delayIn)
	{

		// Waits delayIn seconds, then clears the fire flag, turn count and damage and stops the
		// particles.
		yield return new WaitForSeconds(delayIn);

		charContainer.isOnFire = false;

		charContainer.turnsUntilFireExtinguished = 0;

		fireDamagePerTurn = 0;

		SetOnFireParticlesState(false);
	}

	//Sets fire particle emission on or off
	public void SetOnFireParticlesState(bool fireParticleStateIn)
	{

		charOnFireParticlesScript.Emit(fireParticleStateIn);

	}

	//Handles any direct fire damage applied to this character during a FIRE turn (one for each fire turn - this character has a maximum of
	//one of these entries to maintain ordering and avoid the need for further checks
	public bool CheckIfFireDamagReturnKilledAndApplyDamage()
	{
		// Per-turn fire tick. A burning tile adds its fireDamagePerTurn to the amount passed to
		// ReduceHP, which does its own armour reduction. The tick uses type 4 and lethality 0, so
		// a fire-tick KO is never a kill.
		if (charContainer.isOnFire && isCombatCapable)
		{
			float fireDamageToApply = fireDamagePerTurn;
			float fireDamageAfterArmourResistance = charContainer.equippedArmor.ReturnDamageAfterResistance(fireDamagePerTurn, 2, charContainer);
			if (currentTile.isOnFire)
			{
				fireDamageAfterArmourResistance += charContainer.equippedArmor.ReturnDamageAfterResistance(currentTile.fireDamagePerTurn, 3, charContainer);
				fireDamageToApply += currentTile.fireDamagePerTurn;
				Debug.Log ("CharacterMainScript.CheckIfFireDamagReturnKilledAndApplyDamage. Character is standing on fire tile. Doubling damage. " +
				           "Applied fire damage: " + fireDamageAfterArmourResistance + "fire damage: " + fireDamageToApply);
			}

			ReduceHP(fireDamageToApply, 0, 4, null, false, null, true, 2, false, 
			         false, false, false, false, false,
			         false);

							
			// Counted down after the damage is dealt, and the fire is cleared through the
			// coroutine with no delay once it reaches 0. For example, with 1 turn left the
			// character takes damage once and is then extinguished.
			charContainer.turnsUntilFireExtinguished -= 1;
			if (charContainer.turnsUntilFireExtinguished <= 0)
			{
				StartCoroutine (ExtinguishThisCharFire (0));
			}
			
									
			// Only HP strictly below 0 makes this return true and clears isCombatCapable.
			if (charContainer.hitPointsCurrent < 0)
			{
				Debug.Log ("CharacterMainScript.CheckIfFireDamagReturnKilledAndApplyDamage. Applied fire damage kills character.");
				isCombatCapable = false; //CARE

				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}


	//Applies fire damage per turn, regardless of previous calls to the method
	public void ApplyFireDamage()
	{
		Debug.Log ("CharacterMainScript.ApplyFireDamage. Method called. Fire damage per turn: " + fireDamagePerTurn);

		// Deals the immediate damage on ignition, scaled by taggedDamageModifier when tagged.
		// Lethality is 25 here, unlike the per-turn tick's 0, so an ignition KO kills on 26 of 100
		// rolls.
		if(charContainer.isTagged)
		{
			ReduceHP(fireDamagePerTurn * Enums.taggedDamageModifier, 25, 4, null, false, null, true, 2, false, 
			         false, false, false, false, false,
			         false);
			
		}
		else
		{
			ReduceHP(fireDamagePerTurn, 25, 4, null, false, null, true, 2, false, 
			         false, false, false, false, false,
			         false);
		}
	}

	public bool CheckIfStandingOnFireTile(int gridXPosIn, int gridYPosIn)
	{
		// Indexes tileDataArray directly, so the coordinates must lie inside the grid or the array
		// access throws.
		if (battleControlScript.mapDataScript.tileDataArray[gridXPosIn, gridYPosIn].isOnFire)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	#endregion
}
