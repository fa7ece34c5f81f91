using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;

/// <summary>
/// Editor helper that logs, per scene configuration, how many spawn tiles the enemy normal mission
/// areas hold and whether reinforcement areas exist. Only active MissionAreaScript components on
/// this object or its children are found.
/// </summary>
public class EnemySpawnPointCounterScript : MonoBehaviour {

    //A script that runs in the editor and counts all the spawn points that are assigned to each mission area type at any one time.

    //Parent spawn point game object that houses all spawn points.
    public GameObject enemySpawnPointParentGameObject;

    //Spawn points every tile to give them some breathing room.
    public float tileSize = 1.2f;

	//START: CUSTOM FUNCTIONS----------------------------------------------------------------------

	//A method that goes through all enemy spawn points by their attachment to a mission area, then sorts them into their scene configurations. It then perform debud log checks.
	public void CountEnemySpawnPointsByConfiguration() {

		//A list of integers of the total number of spawn points by configuration name.
		List<int> tempNumberOfSpawnPointsByConfig = new List<int> ();

		//A list of integers to store the total number
		tempNumberOfSpawnPointsByConfig.Add (0);
		// Four slots, one per scene configuration 0 to 3. A sceneConfiguration outside that range,
		// other than -1, throws when it is used as an index.
		tempNumberOfSpawnPointsByConfig.Add (0);
		tempNumberOfSpawnPointsByConfig.Add (0);
		tempNumberOfSpawnPointsByConfig.Add (0);

		//A list of booleans for checking whether each configuration type needs reinforcement spawns. This allows us to skip over the reinforcement mission areas when counting spawn points.
		List<bool> tempConfigUsesReinforcementSpawnPoints = new List<bool> ();

		//Adds a default false value to the array.
		tempConfigUsesReinforcementSpawnPoints.Add (false);
		// Parallel to the count list and uses the same four configuration indices.
		tempConfigUsesReinforcementSpawnPoints.Add (false);
		tempConfigUsesReinforcementSpawnPoints.Add (false);
		tempConfigUsesReinforcementSpawnPoints.Add (false);

		//Gets all mission area scripts in the scene.
		MissionAreaScript[] tempMissionAreaScriptArray = GetComponentsInChildren<MissionAreaScript> ();

		//Check message.
		Debug.Log ("EnemySpawnPointCounter.CountEnemySpawnPointsByConfiguration. Number of mission areas found: " + tempMissionAreaScriptArray.Length);

		//Goes through all the mission area scripts and configures them with their spawn points.
		for (int i = 0; i < tempMissionAreaScriptArray.Length; i++) {

			//Checks whether this is an enemy spawn area.
			if (tempMissionAreaScriptArray [i].missionAreaFaction == 1) {

				//Checks whether this is a normal mission area.
				if (tempMissionAreaScriptArray [i].missionAreaType == 0) {

					//Gets the floating point values for the x scale of the mission area.
					float tempMissionAreaTileXFloat = tempMissionAreaScriptArray [i].transform.localScale.x / tileSize;

					//Gets the floating point values for the y scale of the mission area.
					float tempMissionAreaTileZFloat = tempMissionAreaScriptArray [i].transform.localScale.z / tileSize;

					//Rounds the x and z values to the nearest int to get the nearest 1.2 figure for a tile.
					int tempMissionAreaXTileValue = Mathf.RoundToInt(tempMissionAreaTileXFloat); 
					// Rounding absorbs float error in the divide. For example, x scale 6.0 and z
					// scale 4.8 give 5 and about 4, so 20 tiles. Only localScale is read, so a
					// parent's scale is not included.
					int tempMissionAreaZTileValue = Mathf.RoundToInt(tempMissionAreaTileZFloat); 

					//The total number of tiles found in this mission area.
					int tempTotalNumberOfTiles = tempMissionAreaXTileValue * tempMissionAreaZTileValue;

					//Check message.
					Debug.Log ("EnemySpawnPointCounter.CountEnemySpawnPointsByConfiguration. x float: " + tempMissionAreaTileXFloat + " z float: " + tempMissionAreaTileZFloat + " x int: " + tempMissionAreaXTileValue + " z int: " + tempMissionAreaZTileValue + " area: " + tempTotalNumberOfTiles + " config: " + tempMissionAreaScriptArray[i].sceneConfiguration);

					//Adds the number of tiles to the list position.
					if (tempMissionAreaScriptArray [i].sceneConfiguration != -1) {
						// -1 marks an area with no configuration and is skipped. Only faction 1,
						// type 0 areas add to the counts.
						tempNumberOfSpawnPointsByConfig [tempMissionAreaScriptArray [i].sceneConfiguration] = tempNumberOfSpawnPointsByConfig [tempMissionAreaScriptArray [i].sceneConfiguration] + tempTotalNumberOfTiles;
					}
				} 
				//Otherwise this is a reinforcement area or any other type that doesn't require us to count spawn points.
				else if (tempMissionAreaScriptArray[i].missionAreaType == 1) {

					//Sets the can reinforce bool to be true for that configuration.
					if (tempMissionAreaScriptArray [i].sceneConfiguration != -1) {
						// Type 1 areas only flag their configuration and add no tiles. Areas of
						// any other type are ignored.
						tempConfigUsesReinforcementSpawnPoints[tempMissionAreaScriptArray [i].sceneConfiguration] = true;
					}

				}
			}
		}

		//Check output message.
		Debug.Log ("EnemySpawnPointCounter.CountEnemySpawnPointsByConfiguration. Number of configs on this map: " + tempNumberOfSpawnPointsByConfig.Count + " spawn bools: " + tempConfigUsesReinforcementSpawnPoints.Count);

		//Goes through the list and does a debug log for each configuration.
		for (int i = 0; i < tempNumberOfSpawnPointsByConfig.Count; i++) {

			//Check output message.
			Debug.Log ("EnemySpawnPointCounter.CountEnemySpawnPointsByConfiguration. Config: " + i + " number of spawn points: " + tempNumberOfSpawnPointsByConfig [i] + " can reinforce: " + tempConfigUsesReinforcementSpawnPoints[i]);

		}
	}

	//END: CUSTOM FUNCTIONS-------------------------------------------------------------------------
}
