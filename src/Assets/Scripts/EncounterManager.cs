/*
 * Chooses which map to load for a dialogue encounter from a list of EncounterData entries. Entries
 * are filtered by city tile type, gang, player level, team size and whether the encounter was
 * already played. InitialiseEncounterData fills the list with a fixed table, replacing whatever it
 * held. ReturnMapToBeLoadedForDialogueEncounters then scans that list in order and returns the
 * first qualifying map ID, or -1. Player level, team size and the played flags are read from the
 * shared GameDataScript at call time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable lets Unity store these entries in the public list on EncounterManager and show them
/// in the Inspector.
/// </summary>
[System.Serializable]
public class EncounterData {
	/// <summary>
	/// A requiredGang of -1 accepts any gang. dialogueEncounterID is used as an index into
	/// gameDataScript.dialogueEncounterBools, so it must be within the range of that collection.
	/// </summary>
	public int dialogueEncounterID, encounterMapID,cityTileType,minimumCharacterLevel,requiredGang,minimumPlayerTeamSize;


	public EncounterData(int dialogueEncounterIDIn,int encounterMapIDIn,int cityTileTypeIn,int minimumCharacterLevelIn,int requiredGangIn, int minimumPlayerTeamSizeIn) {
		dialogueEncounterID = dialogueEncounterIDIn;
		encounterMapID = encounterMapIDIn;
		cityTileType = cityTileTypeIn;
		minimumCharacterLevel = minimumCharacterLevelIn;
		requiredGang = requiredGangIn;
		minimumPlayerTeamSize = minimumPlayerTeamSizeIn;
	}
}

public class EncounterManager : MonoBehaviour {
	public GameDataScript gameDataScript;
	/// <summary>
	/// List order is priority order, because the lookup stops at the first entry that qualifies.
	/// </summary>
	public List<EncounterData> encounterData;


	/// <summary>
	/// Example with the table from InitialiseEncounterData, for tile 0, gang 0, level 3 and a team
	/// of 3: the citizens entry (any gang, level 2, team 1) returns map 4 unless dialogue 37 is
	/// marked played. If it is, bums and John fail on level. The Big Boys casual entry (gang 0,
	/// level 3, team 3) then returns map 4, provided dialogue 11 is unplayed.
	/// </summary>
	public int ReturnMapToBeLoadedForDialogueEncounters(int tileTypeIn,int gangNoIn) {
		// Only the first ally container's level is checked, so that entry is treated as the player
		// character.
		int playerCharacterLevel = gameDataScript.allAlliesContainerList [0].characterLevel;
		int currentTeamSize = gameDataScript.currentLevelAllyList.Count;
		Debug.Log ("EncounterManager.ReturnMapToBeLoadedForDialogueEncounters. Checking for encounters for environment: " + tileTypeIn + " for gang: " + gangNoIn + " number of encounters: " + encounterData.Count);
		int mapToBeReturned = -1;

		EncounterData thisLoopEncounterData;
		bool thisLoopEncounterFound = false;
		//Loop through all Encounters
		for (int i = 0; i < encounterData.Count; i++) {
			//Set the loop variable of encounterData equal to that of the ith in encounterData
			thisLoopEncounterData = encounterData [i];
			//Check for the correct cityTileType
			if (thisLoopEncounterData.cityTileType == tileTypeIn) {
				// Reset for every tile-matching entry so that a gang match from an earlier entry
				// can't carry over.
				thisLoopEncounterFound = false;
				//Check for gang 
				if (thisLoopEncounterData.requiredGang == -1) {
					thisLoopEncounterFound = true;
				}else if (thisLoopEncounterData.requiredGang == gangNoIn) {
					thisLoopEncounterFound = true;
				}
				Debug.Log ("EncounterManager.ReturnMapToBeLoaded. Encounter: "+ i + " has correct tile type. Has correct gang?:" + thisLoopEncounterFound + " Encounter already played? " + gameDataScript.dialogueEncounterBools [thisLoopEncounterData.dialogueEncounterID]);
				//If the encounter hasn't yet been played and has the correct gang...
				if (gameDataScript.dialogueEncounterBools [thisLoopEncounterData.dialogueEncounterID] == false && thisLoopEncounterFound == true) {
					Debug.Log ("EncounterManager.ReturnMapToBeLoaded. Encounter: "+ i + " Player level: " + playerCharacterLevel + " min encounter level: " + thisLoopEncounterData.minimumCharacterLevel);
					//If the character is the correct level and the team is large enough...
					if (playerCharacterLevel >= thisLoopEncounterData.minimumCharacterLevel && currentTeamSize >= thisLoopEncounterData.minimumPlayerTeamSize) {
						mapToBeReturned = thisLoopEncounterData.encounterMapID;
						Debug.Log ("EncounterManager.ReturnMapToBeLoadedForDialogueEncounters. Found encounter: " + thisLoopEncounterData + " on map: " + mapToBeReturned);
						// Later entries are skipped even if they would also qualify.
						break;
					}
				}
			}
		}

		return mapToBeReturned;
	}

	/// <summary>
	/// Arguments are, in order: dialogue ID, map ID, tile type, minimum level, required gang (-1
	/// for any) and minimum team size. Calling this discards any entries set in the Inspector.
	/// </summary>
	public void InitialiseEncounterData() {
		//Set up the encounterData List
		encounterData = new List<EncounterData> ();

		//Citizens (2)
		EncounterData citizensEncounter = new EncounterData (37, 4, 0, 2, -1,1);
		encounterData.Add (citizensEncounter);

		//Double Agent (Building Site)
		EncounterData doubleAgentEncounter = new EncounterData (16, 9, 3, 4, -1,1);
		encounterData.Add (doubleAgentEncounter);

		//Brotherhood Informant (Soho)
		EncounterData brotherhoodInformantEncounter = new EncounterData (38, 28, 2, 4, -1,1);
		encounterData.Add (brotherhoodInformantEncounter);

		//Tarragon Lackey
		EncounterData tarragonLackeyEncounter = new EncounterData (26, 22, 5, 5, -1,1);
		encounterData.Add (tarragonLackeyEncounter);

		//Bums (3)
		EncounterData bumsEncounter = new EncounterData (36, 7, 0, 8, -1,1);
		encounterData.Add (bumsEncounter);

		//John (Cemetary)
		EncounterData johnEncounter = new EncounterData (22, 5, 0, 11, -1,1);
		encounterData.Add (johnEncounter);

		//Big Boys Casual
		EncounterData bigBoysCasualEncounter = new EncounterData (11, 4, 0, 3, 0,3);
		// This shares map 4 with the citizens entry but needs gang 0 and a team of 3. It comes
		// after that entry, so on tile 0 it is only reached once citizens is played or fails its
		// checks.
		encounterData.Add (bigBoysCasualEncounter);

		//Bratva Casual
		EncounterData bratvaCasualEncounter = new EncounterData (15, 2, 1, 3, 1,3);
		encounterData.Add (bratvaCasualEncounter);

		//Bum Lackey (Street Downtown)
		EncounterData bumLackeyEncounter = new EncounterData (7, 8, 0, 5, 0,3);
		encounterData.Add (bumLackeyEncounter);

		//Brotherhood Lackey (Photo studio)
		EncounterData brotherhoodLackeyEncounter = new EncounterData (35, 10, 3, 7, 0,3);
		encounterData.Add (brotherhoodLackeyEncounter);

		//Bratva Lackey (Soho)
		EncounterData bratvaLackeyEncounter = new EncounterData (6, 3, 1, 5, 1,3);
		encounterData.Add (bratvaLackeyEncounter);

		//Fixer Lackey (Nightclub)
		EncounterData fixerLackeyEncounter = new EncounterData (12, 23, 5, 7, 0,3);
		encounterData.Add (fixerLackeyEncounter);

		//Fixer Builder (Building Site)
		EncounterData fixerBuilderEncounter = new EncounterData (13, 14, 1, 7, 1,3);
		encounterData.Add (fixerBuilderEncounter);

		//Fixer Lucky (Rue Des Soeurs)
		EncounterData fixerLuckyEncounter = new EncounterData (14, 20, 1, 7, 0,3);
		encounterData.Add (fixerLuckyEncounter);

		//Big Boys Lackey
		EncounterData bigBoysLackeyEncounter = new EncounterData (9, 6, 0, 9, 2,3);
		encounterData.Add (bigBoysLackeyEncounter);

		//Brotherhood Goon
		EncounterData brotherHoodGoonEncounter = new EncounterData (23, 19, 1, 9, 0,3);
		encounterData.Add (brotherHoodGoonEncounter);

		//Tarragon Smuggler
		EncounterData tarragonSmugglerEncounter = new EncounterData (27, 41, 4, 9, 2,3);
		encounterData.Add (tarragonSmugglerEncounter);

		//Bratva Lackey
		EncounterData bratvaLackey2Encounter = new EncounterData (17, 18, 1, 11, 0,3);
		encounterData.Add (bratvaLackey2Encounter);

		//Giovanni Lackey
		EncounterData giovanniLackeyEncounter = new EncounterData (19, 26, 0, 7, 2,3);
		encounterData.Add (giovanniLackeyEncounter);

		//Tarragon Lackey
		EncounterData tarragonLackey2Encounter = new EncounterData (56, 5, 0, 5, 1,3);
		encounterData.Add (tarragonLackey2Encounter);

		//Fixer Jealous Boyfriend
		EncounterData fixerJealousBoyfriendEncounter = new EncounterData (18, 25, 5, 6, 0,3);
		// Last of three tile 5 entries. At level 6, gang 0 and a team of 3, the Tarragon lackey
		// (level 5) wins if it is unplayed. Once it is played, the fixer lackey fails because it
		// needs level 7, so this entry is picked and map 25 is returned.
		encounterData.Add (fixerJealousBoyfriendEncounter);
	}
}
