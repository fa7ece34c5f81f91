/*
 * Decides when a battle ends and how, then drives the end-of-mission flow. GetStartupData caches
 * the mission type, team size and escaping-enemy total when a level loads.
 * CheckVictoryDefeatConditions is then called repeatedly and, per mission type, weighs counts of
 * incapacitated, fled and combat-capable allies against whether any enemies remain. Once an
 * outcome is found it records a result string and starts HandleMissionOutcome, which sets levelWon
 * or missionFailed, stops combat and, after a short wait, either shows the failure panel or
 * flashes the outcome text and runs HandleVictoryLogic to open post-mission dialogue or leave the
 * area. Fields such as temporaryAllyAlive, escortCharacterEscaped and criminalsEscaped are public
 * and are read here when deciding.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using System;

public class VictoryDefeatConditionManager : MonoBehaviour {
	public UIManagerScript uiManagerScript;
	public GameObject missionFailedPanel;
	public Text missionFailedReasonText;
	public TextFx.TextFxUGUI victoryOutcomeText;
	public TextFx.TextFxUGUI defeatOutcomeText;
	public GameObject restartButton;
	public GameObject continueButton;
	public GameObject retryButton;
	/// <summary>
	/// IDs of allies who have left the battle; only its Count is read here, as the number of fled
	/// allies in the outcome arithmetic.
	/// </summary>
	public List<int> playersFledIDs;
	/// <summary>
	/// Reset to empty at the start of each check and then holds the outcome text chosen, such as
	/// "Strategic Victory!" or "Assassination!", which can differ from the text shown on screen.
	/// </summary>
	public string mainOutcomeString = string.Empty; //Keeps track of mission outcome as used by NPC's arriving and players at the safehouse.
	public int playerTeamSize;
	public int combatCapableAlliesCount;
	/// <summary>
	/// Derived on each check as team size minus combat-capable allies minus fled allies.
	/// </summary>
	public int incapacitatedAlliesCount;
	public int missionType;
	public bool levelWon;
	/// <summary>
	/// Set by HandleMissionOutcome; once either one is true, CheckVictoryDefeatConditions does
	/// nothing, so an outcome is handled only once.
	/// </summary>
	public bool missionFailed;
	public bool playerCanLeaveLevel;
	/// <summary>
	/// Holds a LootingOutcome value as an int, set in HandleMissionOutcome.
	/// </summary>
	public int lootLevel;
	public bool interrogationPossible;
	public bool gangRewardGiven = false; //used to ensure gang reward is only granted once
	public int enemiesFled;
	/// <summary>
	/// Set by CheckIfEncounteredVigilanteIsActive and never set back to false in this class.
	/// </summary>
	public bool metVigilanteKilled = false;
	public string metVigilanteName = string.Empty;
	public bool escortCharacterEscaped;
	public int totalEscapingCriminals;
	public int criminalsEscaped;
	public string strategicOutcomeString = string.Empty;
	/// <summary>
	/// Number of escaping criminals allowed while still earning a strategic victory; GetStartupData
	/// sets it to 1 for mission type 7.
	/// </summary>
	public int maxCriminalsEscapedForStrategicVictory;
	/// <summary>
	/// Starts true and is cleared through SetTemporaryCharacterAsKilled; mission types 8 and 9 and
	/// HandleVictoryLogic read it.
	/// </summary>
	public bool temporaryAllyAlive = true;
	public bool playerCanLootEscapingEnemyGoods;

	public enum MissionOutcomes { Defeat, Route, Withdrawl, StrategicDefeat, StrategicVictory, Victory };

	/// <summary>
	/// Passed to HandleMissionOutcome as int exitHandlingIn; ForcedRestartFromHome,
	/// ReturnToNewCampaign and AllowContinueAfterDefeat each open the failure panel, and every
	/// other value, including PlayerDeterminedExit, takes the victory path.
	/// </summary>
	public enum PostMissionLogic { ForcedRestartFromHome, ForcedRestartWithinLevel, AllowContinueAfterDefeat, PlayerDeterminedExit, ReturnToNewCampaign };

	/// <summary>
	/// Cast to int and stored in lootLevel, so NoLooting is 0 and FullLooting is 2.
	/// </summary>
	public enum LootingOutcome { NoLooting, LimitedLooting, FullLooting };

	//Called in AsyncLoadLevelCoroutine method all levels
	public void GetStartupData() {
		// Caches values that stay fixed for the level; playerTeamSize is the team count at this
		// moment and does not change unless this method runs again.
		missionType = uiManagerScript.battleControlScript.currentLevelMissionData.missionType;
		playerTeamSize = uiManagerScript.battleControlScript.playerTeamList.Count;
		totalEscapingCriminals = uiManagerScript.battleControlScript.totalEscapingEnemies;
		// Only mission type 7 sets the escape limit; for other types the field keeps whatever
		// value it already had.
		if(missionType == 7) {
			maxCriminalsEscapedForStrategicVictory = 1;
		}
		Debug.Log("VictoryDefeatConditionManager.GetStartupData. Method called. Mission type: " + missionType + " player team size: " + playerTeamSize);
	}
		
	/// <summary>
	/// Each mission type is checked in a fixed priority order and the first matching branch ends
	/// the mission; mission types without a branch below produce no outcome.
	/// </summary>
	public void CheckVictoryDefeatConditions() {
		// HandleMissionOutcome sets levelWon or missionFailed before its first yield, so they are
		// already true when StartCoroutine returns and any later call exits here. Duels are never
		// ended by this method.
		if(levelWon == false && missionFailed == false && uiManagerScript.battleControlScript.isDuel == false) {
			mainOutcomeString = string.Empty;
			combatCapableAlliesCount = GetNumberOfCombatCapableAllies();
			// Example: a team of 4 with 1 ally still combat capable and 1 fled gives 4 - 1 - 1 = 2
			// incapacitated.
			incapacitatedAlliesCount = playerTeamSize - combatCapableAlliesCount - playersFledIDs.Count;

			//Depending on mission type, determine whether combat capable enemies remain & whether mission objectives are met
			bool noActiveEnemies = true; //Using this for patrols, racket busts and gang hits
			// If criminals on the battle list plus those who fled are fewer than the level's
			// criminal containers, enemies are still unaccounted for, e.g. 5 containers, 3 listed
			// and 1 fled gives 4 < 5. Otherwise any combat-capable criminal on the list keeps
			// enemies active.
			if((uiManagerScript.battleControlScript.criminalTeamList.Count + enemiesFled) < uiManagerScript.gameDataScript.currentLevelCriminalContainerList.Count) {
				noActiveEnemies = false;
			}
			else {
				for(int i = 0; i < uiManagerScript.battleControlScript.criminalTeamList.Count; i++) {
					if(uiManagerScript.battleControlScript.criminalTeamList[i].isCombatCapable == true) {
						noActiveEnemies = false;
						break;
					}
				}
			}
						
			//Arcadi Contract mission
			if(missionType == 4) {
				// Runs first so a downed contractor ally is reported by name before the generic
				// ally check.
				CheckIfEncounteredVigilanteIsActive();
				if(metVigilanteKilled == true) {
					mainOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.ForcedRestartFromHome, 0, false, metVigilanteName + " has been killed!"));
				}
				else if(incapacitatedAlliesCount > 0) {
					mainOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.ForcedRestartFromHome, 0, false, "Sam has been killed!"));
				}
				else if(noActiveEnemies == true) {
					mainOutcomeString = "Victory!";

					//Update portrait data & path to reference combat character variant
					if(uiManagerScript.battleControlScript.currentLevelMissionData.contractorID == 3) {
						for(int i = 0; i < uiManagerScript.gameDataScript.currentLevelAllyList.Count; i++) {
							if(uiManagerScript.gameDataScript.currentLevelAllyList[i].contractorID == 3) {
								CharacterContainer arcadiContainer = uiManagerScript.gameDataScript.currentLevelAllyList[i];
								arcadiContainer.portraitLocation = "CharacterPortraits/" + arcadiContainer.characterName;
								arcadiContainer.prefabName = arcadiContainer.characterName;
								arcadiContainer.smallPortait = Resources.Load<Sprite>("CharacterPortraits/" + arcadiContainer.characterName);
								Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Changed arcadi data to combat variants.");
								break;
							}
						}
					}

					// Victory is reached only with no ally incapacitated, because both defeat
					// checks come first.
					StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, false, string.Empty));
				}
			}			
			//Patrol mission
			else if(missionType == 0) {
				// While fewer than 3 patrols have been done, only a full wipe or a full clear ends
				// the battle, defeat shows the retry button through ReturnToNewCampaign, and
				// victory does not allow interrogation.
				if(uiManagerScript.gameDataScript.numberOfPatrols < 3) {
					if(incapacitatedAlliesCount == playerTeamSize) { //Defeat if all allies incapacitated
						mainOutcomeString = "Defeat!";
						StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.ReturnToNewCampaign, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated!"));
					}
					else if(noActiveEnemies == true) { //Otherwise victory if criminals incapacitated
						mainOutcomeString = "Victory!";
						StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, false, string.Empty));
					}
				}
				else { //Otherwise standard patrol behaviour
					/*Possible outcomes:
						* 1). No criminals alive + no allies incapacitated = victory
						* 2). Some but not all allies retreated = victory
						* 3). No allies alive = defeat
						* 4). Some but not all allies retreated + incapacitated = routed
						* 5). All allies retreated = withdrawl
					*/

					//Fell all player allies
					if(incapacitatedAlliesCount == playerTeamSize) {
						// A full wipe is tested before the fled cases, and both before enemies, so
						// a team with nobody standing never scores victory.
						Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Defeated. All allies incapacitated");
						mainOutcomeString = "Defeat!";
						StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated!"));
					}
					//Have some player allies withdrawn
					else if(incapacitatedAlliesCount + playersFledIDs.Count == playerTeamSize) {
						//Victory via withdrawl - allies didn't win, but walked away
						if(playersFledIDs.Count == playerTeamSize) {
							// Every ally fled and none is down, e.g. 3 of 3 fled gives Withdrawl;
							// 2 fled and 1 down goes to Routed below.
							Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Withdrawl. All allies fled");
							mainOutcomeString = "Withdrawl!";
							StartCoroutine(HandleMissionOutcome("Withdrawl!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have fled!"));
						}
						else { //Some allies killed, rest withdrawn
							Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Routed. All allies fled/incapacitated");
							mainOutcomeString = "Routed!";
							StartCoroutine(HandleMissionOutcome("Routed!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated or fled!"));
						}
					}		
					//Have defeated all criminals
					else if(noActiveEnemies == true) {
						Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Victory. All enemies incapacitated/fled");
						mainOutcomeString = "Victory!";
						StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
					}
				}
			}
			//Protect contact mission
			else if(missionType == 9) {
				// No fled-based outcome exists for this type; once enemies are cleared, whether
				// the temporary ally lived picks victory or strategic defeat.
				if(incapacitatedAlliesCount == playerTeamSize) { //Check for defeat from all allies being incapacitated
					mainOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated!"));
				}
				else if(temporaryAllyAlive == true && noActiveEnemies == true) {
					mainOutcomeString = "Victory!";
					StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
				else if(temporaryAllyAlive == false && noActiveEnemies == true) {
					mainOutcomeString = "Strategic Defeat!";
					// Passed as a victory, so it takes the player-determined exit with full
					// looting and flashes in the victory text style.
					StartCoroutine(HandleMissionOutcome("Strategic Defeat!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}	
			}
			//Escort
			else if(missionType == 7) {
				// A wipe, or every ally down or fled, ends in defeat; gangRewardGiven limits the
				// 1000 cash added to the mission's gang to one grant.
				if(incapacitatedAlliesCount == playerTeamSize || (incapacitatedAlliesCount + playersFledIDs.Count) == playerTeamSize) {
					if(gangRewardGiven == false) {
						uiManagerScript.gameDataScript.gangDataScript.gangList[uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber].currentCash += 1000;
						gangRewardGiven = true;
					}
					// Every outcome of this type ends the raid and sets
					// playerCanLootEscapingEnemyGoods and strategicOutcomeString for later use.
					uiManagerScript.gameDataScript.EndRaidThroughPlayerIntervention();
					playerCanLootEscapingEnemyGoods = false;
					mainOutcomeString = "Defeat!";
					strategicOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated or fled!"));
				}
				else if(noActiveEnemies == true && criminalsEscaped == totalEscapingCriminals) {
					uiManagerScript.gameDataScript.EndRaidThroughPlayerIntervention();
					playerCanLootEscapingEnemyGoods = true;
					mainOutcomeString = "Defeat!";
					strategicOutcomeString = "Defeat!";
					// Reported as a victory so the player still exits normally with full looting,
					// although the text shown is Defeat.
					StartCoroutine(HandleMissionOutcome("Defeat!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
				else if(noActiveEnemies == true && criminalsEscaped > maxCriminalsEscapedForStrategicVictory) {
					uiManagerScript.gameDataScript.EndRaidThroughPlayerIntervention();
					playerCanLootEscapingEnemyGoods = true;
					mainOutcomeString = "Strategic Defeat!";
					strategicOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Strategic Defeat!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
				else if(noActiveEnemies == true && criminalsEscaped <= maxCriminalsEscapedForStrategicVictory) {
					uiManagerScript.gameDataScript.EndRaidThroughPlayerIntervention();
					playerCanLootEscapingEnemyGoods = true;
					mainOutcomeString = "Strategic Victory!";
					strategicOutcomeString = "Victory!";
					StartCoroutine(HandleMissionOutcome("Strategic Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
			}
			//Escort contact mission
			else if(missionType == 8) {
				// Checks a wipe, then an enemy clear, then all allies down or fled; the fled
				// branch reads escortCharacterEscaped as it already stands.
				if(incapacitatedAlliesCount == playerTeamSize) { //Check for defeat from all allies being incapacitated
					mainOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated or fled!"));
				}
				else if(noActiveEnemies == true) {
					//Check whether escort character survived
					if(temporaryAllyAlive == true) {
						mainOutcomeString = "Victory!";
						escortCharacterEscaped = true;
						// Intel is unlocked on both escort success paths, here and in the fled
						// branch below.
						UnlockEscortMissionGangLeaderIntel();
						StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
					}
					else {
						mainOutcomeString = "Strategic Defeat!";
						escortCharacterEscaped = false;
						// Strategic defeat here lets the player exit but gives no looting.
						StartCoroutine(HandleMissionOutcome("Strategic Defeat!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.NoLooting, true, string.Empty));
					}
				}
				else if((incapacitatedAlliesCount + playersFledIDs.Count) == playerTeamSize) {
					if(escortCharacterEscaped == true) {
						UnlockEscortMissionGangLeaderIntel();
						mainOutcomeString = "Strategic Victory!";
						// Allies are gone but the escort got out, so this is a strategic victory
						// without looting or interrogation.
						StartCoroutine(HandleMissionOutcome("Strategic Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.NoLooting, false, string.Empty));
					}
					else {
						mainOutcomeString = "Defeat!";
						StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "The escort character did not escape!"));
					}
				}
			}
			//Racket
			else if(missionType == 1) {
				// Enemy clear is tested before ally loss, so if both hold the racket still counts
				// as destroyed.
				if(noActiveEnemies == true) { //Victory once all enemies are incapacitated or have fled
					Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Racket Destroyed. Victory. All enemies incapacitated/fled");
					mainOutcomeString = "Victory!";
					uiManagerScript.battleControlScript.racketDestroyed = true;
					StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
				else if(incapacitatedAlliesCount == playerTeamSize || (incapacitatedAlliesCount + playersFledIDs.Count) == playerTeamSize) {
					mainOutcomeString = "Defeat!";
					strategicOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated or fled!"));
				}
			}
			//Gang Hit
			else if(missionType == 2) {
				Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions.");
				//Failure/Withdrawl scenario
				if(incapacitatedAlliesCount == playerTeamSize) {
					// A full wipe clears both lieutenant flags, so no gang leader is removed.
					uiManagerScript.battleControlScript.gangLieutenantAssassinated = false;
					uiManagerScript.battleControlScript.gangLieutenantEliminated = false;

					Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Defeated. All allies incapacitated");
					mainOutcomeString = "Defeat!";
					StartCoroutine(HandleMissionOutcome("Defeat!", false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated!"));
				}
				else if(incapacitatedAlliesCount + playersFledIDs.Count == playerTeamSize) {

					//Check for possible assassination success instances
					bool assassinationAchieved = false;
					// If the lieutenant was assassinated before the team fell back, the leader is
					// removed from the gang and from the mission's city tile even though the
					// mission is handled as a failure.
					if(uiManagerScript.battleControlScript.gangLieutenantAssassinated == true) {
						int gangNumber = uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber;
						int leaderID = uiManagerScript.battleControlScript.currentLevelMissionData.leaderID;
						Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Lieutenant Assassinatied + flee");
						uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].RemoveGangLeader(leaderID);

						Vector2 gangLeaderPos = uiManagerScript.battleControlScript.currentLevelMissionData.cityTileGridPos;
						uiManagerScript.gameDataScript.cityMapDataScript.HandleLeaderRemoval(gangLeaderPos);
						assassinationAchieved = true;
					}
					//All allies fled
					if(playersFledIDs.Count == playerTeamSize) {
						Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Withdrawl. All allies fled");
						mainOutcomeString = "Withdrawl!";
						if(assassinationAchieved == true) {
							// Only mainOutcomeString carries Assassination; this path uses
							// AllowContinueAfterDefeat, so the failure panel with the fled detail
							// text is shown rather than the outcome text.
							mainOutcomeString = "Assassination!";
						}
						StartCoroutine(HandleMissionOutcome(mainOutcomeString, false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have fled!"));
					}
					else { //Some allies incapacitated, rest fled
						Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Routed. All allies fled/incapacitated");
						mainOutcomeString = "Routed!";
						if(assassinationAchieved == true) {
							mainOutcomeString = "Assassination!";
						}
						StartCoroutine(HandleMissionOutcome(mainOutcomeString, false, (int)PostMissionLogic.AllowContinueAfterDefeat, (int)LootingOutcome.NoLooting, false, "All allies have been incapacitated or fled!"));
					}
				}
				//Complete victory if all enemies are dead
				else if(noActiveEnemies == true) {
					// A full clear removes the mission's gang leader with the same steps as the
					// assassination case, then reports victory with interrogation allowed.
					int gangNumber = uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber;
					int leaderID = uiManagerScript.battleControlScript.currentLevelMissionData.leaderID;
					Debug.Log("VictoryDefeatConditionManager.CheckVictoryDefeatConditions. Patrol. Victory. All enemies incapacitated/fled");
					uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].RemoveGangLeader(leaderID);

					Vector2 gangLeaderPos = uiManagerScript.battleControlScript.currentLevelMissionData.cityTileGridPos;
					uiManagerScript.gameDataScript.cityMapDataScript.HandleLeaderRemoval(gangLeaderPos);
					mainOutcomeString = "Victory!";
					StartCoroutine(HandleMissionOutcome("Victory!", true, (int)PostMissionLogic.PlayerDeterminedExit, (int)LootingOutcome.FullLooting, true, string.Empty));
				}
			}
		}
	}

	/// <summary>
	/// Asks game data for intel with the arguments 0, 3, true and posts a notification either way
	/// using the first player team member's portrait, so the player team list must not be empty.
	/// </summary>
	public void UnlockEscortMissionGangLeaderIntel() {
		//Add chance for more information
		bool requestedIntel = uiManagerScript.gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(0, 3, true);
		if(requestedIntel == true) {
			uiManagerScript.notificationManager.InstantiateNotification("You have gained additional on a gang lieutenant", uiManagerScript.battleControlScript.playerTeamList[0].charContainer.smallPortait);
		} else {
			uiManagerScript.notificationManager.InstantiateNotification("Edelle can't tell you anything you don't know about the mafia hierarchy", uiManagerScript.battleControlScript.playerTeamList[0].charContainer.smallPortait);
		}
	}

	/// <summary>
	/// Buttons are only switched on here, never off, so each call adds to the buttons earlier calls
	/// showed.
	/// </summary>
	public void ShowMissionFailedPanel(string missionFailedMessageIn, bool showForcedRestartButton, bool showContinueButton, bool showRetryButton) {
		missionFailedPanel.SetActive(true);
		if(showForcedRestartButton == true) {
			restartButton.gameObject.SetActive(true);
		}
		if(showContinueButton == true) {
			continueButton.gameObject.SetActive(true);
		}
		if(showRetryButton == true) {
			retryButton.gameObject.SetActive(true);
		}

		missionFailedReasonText.text = missionFailedMessageIn;
	}
		
	/// <summary>
	/// Runs as a coroutine; everything before the first yield executes inside StartCoroutine, so
	/// the win or fail flag is set before the caller continues. exitHandlingIn is a
	/// PostMissionLogic value and lootingLevelIn a LootingOutcome value, both as ints.
	/// </summary>
	public IEnumerator HandleMissionOutcome(string outcomeTextIn, bool isVictoryIn, int exitHandlingIn, int lootingLevelIn, bool interrogationPossibleIn, string detailTextIn = "") {
		Debug.Log("VictoryDefeatConditionManager.HandleMissionOutcome. Method called. is victory: " + isVictoryIn + " passed interrogation bool: " + interrogationPossibleIn);
		// Both deployment flags are cleared for every outcome, win or lose.
		uiManagerScript.gameDataScript.isSuccessfulCloseCombatDeployment = false; //Use to keep track of whether player successfully opened combat w/ drop or ambush, giving alley interception bonus
		uiManagerScript.gameDataScript.isDeploymentAmbush = false; //Use to keep track whether player cant avoid heat raise when seeking a lead by ambushing an informant
		//Set win/lose bool, stop combat + remove UI elements
		if(isVictoryIn == true) {
			levelWon = true;
			uiManagerScript.battleControlScript.isInCombat = false;
			uiManagerScript.DisableFleeButton();

			//Update boolian dictionary, marking all level mission IDs as true
			for(int i = 0; i < uiManagerScript.battleControlScript.currentLevelMissionData.missionDialogueIDs.Count; i++) {
				Debug.Log("VictoryDefeatConditionManager.HandleMissionOutcome. Setting bool " + uiManagerScript.battleControlScript.currentLevelMissionData.missionDialogueIDs[i] + " to true");
				uiManagerScript.gameDataScript.dialogueEncounterBools[uiManagerScript.battleControlScript.currentLevelMissionData.missionDialogueIDs[i]] = true;
			}
		}
		else {
			missionFailed = true;
			uiManagerScript.battleControlScript.isInCombat = false;
			uiManagerScript.DisableFleeButton();
		}

		lootLevel = lootingLevelIn; //Use either 0, 1 or 2 - determines how much loot player can take with them
		interrogationPossible = interrogationPossibleIn;
		Debug.Log("VictoryDefeatConditionManager.HandleMissionOutcome. Can interrogate: " + interrogationPossible);

		//Delay briefly
		yield return new WaitForSeconds(0.1f);

		// ForcedRestartFromHome, ReturnToNewCampaign and AllowContinueAfterDefeat open the failure
		// panel with the restart, retry or continue button respectively; any other value flashes
		// the outcome text and runs HandleVictoryLogic straight away.
		if(exitHandlingIn == (int)VictoryDefeatConditionManager.PostMissionLogic.ForcedRestartFromHome) {
			ShowMissionFailedPanel(detailTextIn, true, false, false);
		} else if(exitHandlingIn == (int)VictoryDefeatConditionManager.PostMissionLogic.ReturnToNewCampaign) {
			ShowMissionFailedPanel(detailTextIn, false, false, true);
		} else if(exitHandlingIn == (int)VictoryDefeatConditionManager.PostMissionLogic.AllowContinueAfterDefeat) {
			ShowMissionFailedPanel(detailTextIn, false, true, false);
		} else { //Case for victory & strategic defeat...
			StartCoroutine(FlashMissionOutcomeText(outcomeTextIn, isVictoryIn));
			HandleVictoryLogic();
		}
	}

	/// <summary>
	/// Waits 0.2 seconds, shows the victory or defeat text object chosen by isVictoryIn, sets its
	/// text, waits 0.1 seconds more and plays its animation from time 0; the flag, not the string,
	/// picks the style.
	/// </summary>
	public IEnumerator FlashMissionOutcomeText(string outcomeTextIn, bool isVictoryIn) {
		yield return new WaitForSeconds(0.2f);
		if(isVictoryIn == true) {
			victoryOutcomeText.gameObject.SetActive(true);
			victoryOutcomeText.text = outcomeTextIn;
			yield return new WaitForSeconds(0.1f);
			victoryOutcomeText.AnimationManager.PlayAnimation(0f);
		} else {
			defeatOutcomeText.gameObject.SetActive(true);
			defeatOutcomeText.text = outcomeTextIn;
			yield return new WaitForSeconds(0.1f);
			defeatOutcomeText.AnimationManager.PlayAnimation(0f);
		}
	}

	//Split from method above for easier execution if dialogue is skipped (bypasses outcome indicator UI)
	public void HandleVictoryLogic() {
		// Combat is stopped here as well because this method is public and can run without
		// HandleMissionOutcome.
		uiManagerScript.battleControlScript.isInCombat = false;

		uiManagerScript.apDisplayScript.SwitchOffAPDisplay();
		uiManagerScript.battleControlScript.reachableTileScript.HideGrid();

		//If victory, remove source of city encounter
		if(uiManagerScript.battleControlScript.currentLevelMissionData.missionType == 4) {
			// Mission type 4 adds reputation to the second entry of currentLevelAllyList, so that
			// list needs at least two entries, and sets the mission's city tile contractorID to -1
			// to remove the encounter.
			int xPos = (int)uiManagerScript.battleControlScript.currentLevelMissionData.cityTileGridPos.x;
			int yPos = (int)uiManagerScript.battleControlScript.currentLevelMissionData.cityTileGridPos.y;
			uiManagerScript.gameDataScript.currentLevelAllyList[1].reputation += Enums.metAlleyRelationshipBonus; //Increase relationship bonus as reward
			uiManagerScript.battleControlScript.gameDataScript.cityMapDataScript.tileDataArray[xPos, yPos].contractorID = -1;
			Debug.Log("BattleControlScript.CheckIfVictoryConditionsSatisfied. Removing contractor from tile.");
		}
			
		//Handle post mission logic - check for existence of post mission dialogue
		if(uiManagerScript.battleControlScript.currentLevelMissionData.postMissionDialogue == null) {
			playerCanLeaveLevel = true;
			StartCoroutine(uiManagerScript.HandleLeaveAreaButtonPress());
		}
		else if(uiManagerScript.battleControlScript.skipPostMissionDialogue == true) {
			Debug.Log("BattleControlScript.CheckIfVictoryConditionsSatisfied. Skipping post mission dialogue.");
			playerCanLeaveLevel = true;
			StartCoroutine(uiManagerScript.HandleLeaveAreaButtonPress());
		}
		//Case for dialogue + ending dialogue container but no further occurring dialogue
		else if(uiManagerScript.battleControlScript.currentLevelMissionData.postMissionDialogue.dialogueNodes == null) {
			playerCanLeaveLevel = true;
			StartCoroutine(uiManagerScript.HandleLeaveAreaButtonPress());
		}
		//Modified check to mirror that for fail
		else if(uiManagerScript.victoryDefeatConditionManager.temporaryAllyAlive == false
			 	&& uiManagerScript.battleControlScript.currentLevelMissionData.postMissionFailDialogue != null) {
			// When the temporary ally died and a fail dialogue exists, that dialogue replaces the
			// normal one; both dialogue paths fade to the same music track.
			uiManagerScript.battleControlScript.SetupDialogue(uiManagerScript.battleControlScript.currentLevelMissionData.postMissionFailDialogue);
			StartCoroutine(uiManagerScript.battleControlScript.musicManagerScript.FadeCurrentAndPlayNewTrack(0, 1, 1.5f, 0, "lurkingLoop", true));
		} else {
			uiManagerScript.battleControlScript.SetupDialogue(uiManagerScript.battleControlScript.currentLevelMissionData.postMissionDialogue);
			StartCoroutine(uiManagerScript.battleControlScript.musicManagerScript.FadeCurrentAndPlayNewTrack(0, 1, 1.5f, 0, "lurkingLoop", true));
		}
	}
		
	/// <summary>
	/// Counts allies with isCombatCapable set; an empty team gives 0.
	/// </summary>
	public int GetNumberOfCombatCapableAllies() {
		int numberOfCombatCapableAllies = 0;
		for(int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++) {
			if(uiManagerScript.battleControlScript.playerTeamList[i].isCombatCapable == true) {
				numberOfCombatCapableAllies++;
			}
		}

		return numberOfCombatCapableAllies;
	}

	/// <summary>
	/// A mission contractorID of -1 means there is no contractor ally to check. Each team member
	/// with the mission's contractor ID who is not combat capable sets the flag and stores the
	/// name, so the last match's name is kept.
	/// </summary>
	public void CheckIfEncounteredVigilanteIsActive() {
		if(uiManagerScript.battleControlScript.currentLevelMissionData.contractorID != -1) {
			Debug.Log("BattleControlScript.CheckIfAllPlayerAlliesDisabled. this mission is a contractor mission");
			for(int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++) {
				if(uiManagerScript.battleControlScript.playerTeamList[i].charContainer.contractorID == uiManagerScript.battleControlScript.currentLevelMissionData.contractorID
					&& uiManagerScript.battleControlScript.playerTeamList[i].isCombatCapable == false
				) {
					metVigilanteKilled = true;
					metVigilanteName = uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName;
				}
			}
		}
	}

	/// <summary>
	/// Nothing in this class sets temporaryAllyAlive back to true.
	/// </summary>
	public void SetTemporaryCharacterAsKilled() {
		temporaryAllyAlive = false;
	}
}
