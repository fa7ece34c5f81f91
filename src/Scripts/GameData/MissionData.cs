/*
 * Holds the settings for one mission as a serializable record. The settings include the prefab and
 * scene names, the city-tile grid position, the mission and scene settings, three dialogues,
 * dialogue IDs and the contractor. Four constructors all assign the same core fields. They differ
 * only in whether an explicit obgOffset and a list of extra character spawns are supplied. Fields
 * that no constructor touches keep their defaults until other code assigns them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MissionData {

	public string ibPrefabLocation, obPrefabLocation, gameSceneName;

	public Vector2 cityTileGridPos;

	public Vector3 obgOffset;

	/// <summary>
	/// Every constructor sets missionType and sceneConfiguration. objectiveType, dangerLevel and
	/// maxInstantiatedEnemies stay 0, and enemiesAreAwareOfPlayer is set by every constructor.
	/// </summary>
	public int missionType, objectiveType, sceneConfiguration, dangerLevel, maxInstantiatedEnemies;
	public bool enemiesAreAwareOfPlayer;

	/// <summary>
	/// The -1 initializer applies only to leaderID, while gangNumber, racketLevel and racketType
	/// start at 0. No constructor assigns any of these four.
	/// </summary>
	public int gangNumber, racketLevel, racketType, leaderID = -1;

	public MissionDialogue preMissionDialogue, postMissionFailDialogue, postMissionDialogue;
	/// <summary>
	/// Constructors store the caller's list reference without copying it, so later changes to that
	/// list show up here.
	/// </summary>
	public List<int> missionDialogueIDs;
	/// <summary>
	/// No constructor assigns this or locationContainerGridPositions, so both stay null until set
	/// elsewhere.
	/// </summary>
	public List<string> lootContainerResourceLocations;

	public List<Vector2> locationContainerGridPositions;

	/// <summary>
	/// Starts as an empty list, so a mission built without spawns has an empty list here rather
	/// than null.
	/// </summary>
	public List<CharacterContainer> additionalCharacterSpawns = new List<CharacterContainer>();

	public int contractorID;
	public string contractorPrefabLocation;

	/// <summary>
	/// Base form: obgOffset becomes the zero vector and additionalCharacterSpawns keeps its empty
	/// initial list.
	/// </summary>
	public MissionData(string ibPrefabLocationIn, string obPrefabLocationIn, string gameSceneNameIn, int missionTypeIn, Vector2 cityTileGridPosIn, int sceneConfigurationIn, bool enemiesAreAwareOfPlayerIn, MissionDialogue preMissionDialogueIn, MissionDialogue postMissionDialogueIn, MissionDialogue postMissionFailDialogueIn, List<int> missionDialogueIDsIn, int contractorIdIn, string contractorPrefabLocationIn){
		ibPrefabLocation = ibPrefabLocationIn;
		obPrefabLocation = obPrefabLocationIn;
		gameSceneName = gameSceneNameIn;
		cityTileGridPos = cityTileGridPosIn;
		// Explicitly zeroed, matching the Vector3 default, so callers that give no offset get (0,
		// 0, 0).
		obgOffset = new Vector3 (0f, 0f, 0f);
		missionType = missionTypeIn;
		sceneConfiguration = sceneConfigurationIn;
		enemiesAreAwareOfPlayer = enemiesAreAwareOfPlayerIn;
		preMissionDialogue = preMissionDialogueIn;
		postMissionDialogue = postMissionDialogueIn;
		postMissionFailDialogue = postMissionFailDialogueIn;
		missionDialogueIDs = missionDialogueIDsIn;
		contractorID = contractorIdIn;
		contractorPrefabLocation = contractorPrefabLocationIn;
	}

	/// <summary>
	/// Same as the base form plus extra character spawns; obgOffset is still zeroed.
	/// </summary>
	public MissionData(string ibPrefabLocationIn, string obPrefabLocationIn, string gameSceneNameIn, int missionTypeIn, Vector2 cityTileGridPosIn, int sceneConfigurationIn, bool enemiesAreAwareOfPlayerIn, MissionDialogue preMissionDialogueIn, MissionDialogue postMissionDialogueIn, MissionDialogue postMissionFailDialogueIn, List<int> missionDialogueIDsIn, int contractorIdIn, string contractorPrefabLocationIn, List<CharacterContainer> additionalCharacterSpawnsIn){
		ibPrefabLocation = ibPrefabLocationIn;
		obPrefabLocation = obPrefabLocationIn;
		gameSceneName = gameSceneNameIn;
		cityTileGridPos = cityTileGridPosIn;
		obgOffset = new Vector3 (0f, 0f, 0f);
		missionType = missionTypeIn;
		sceneConfiguration = sceneConfigurationIn;
		enemiesAreAwareOfPlayer = enemiesAreAwareOfPlayerIn;
		// Passing null keeps the empty list from the field initializer instead of storing null, so
		// iterating the spawns needs no null check.
		if (additionalCharacterSpawnsIn != null) {
			additionalCharacterSpawns = additionalCharacterSpawnsIn;
		}
		preMissionDialogue = preMissionDialogueIn;
		postMissionDialogue = postMissionDialogueIn;
		postMissionFailDialogue = postMissionFailDialogueIn;
		missionDialogueIDs = missionDialogueIDsIn;
		contractorID = contractorIdIn;
		contractorPrefabLocation = contractorPrefabLocationIn;
	}

	/// <summary>
	/// Same as the base form but with a caller-chosen obgOffset; the spawn list stays empty.
	/// </summary>
	public MissionData(string ibPrefabLocationIn, string obPrefabLocationIn, string gameSceneNameIn, int missionTypeIn, Vector2 cityTileGridPosIn, int sceneConfigurationIn, bool enemiesAreAwareOfPlayerIn, MissionDialogue preMissionDialogueIn, MissionDialogue postMissionDialogueIn, MissionDialogue postMissionFailDialogueIn, List<int> missionDialogueIDsIn, int contractorIdIn, string contractorPrefabLocationIn, Vector3 obgOffsetIn){
		ibPrefabLocation = ibPrefabLocationIn;
		obPrefabLocation = obPrefabLocationIn;
		gameSceneName = gameSceneNameIn;
		cityTileGridPos = cityTileGridPosIn;
		obgOffset = obgOffsetIn;
		missionType = missionTypeIn;
		sceneConfiguration = sceneConfigurationIn;
		enemiesAreAwareOfPlayer = enemiesAreAwareOfPlayerIn;
		preMissionDialogue = preMissionDialogueIn;
		postMissionDialogue = postMissionDialogueIn;
		postMissionFailDialogue = postMissionFailDialogueIn;
		missionDialogueIDs = missionDialogueIDsIn;
		contractorID = contractorIdIn;
		contractorPrefabLocation = contractorPrefabLocationIn;
	}

	/// <summary>
	/// Combines both options: an explicit obgOffset and an optional spawn list, where null again
	/// keeps the empty list.
	/// </summary>
	public MissionData(string ibPrefabLocationIn, string obPrefabLocationIn, string gameSceneNameIn, int missionTypeIn, Vector2 cityTileGridPosIn, int sceneConfigurationIn, bool enemiesAreAwareOfPlayerIn, MissionDialogue preMissionDialogueIn, MissionDialogue postMissionDialogueIn, MissionDialogue postMissionFailDialogueIn, List<int> missionDialogueIDsIn, int contractorIdIn, string contractorPrefabLocationIn, Vector3 obgOffsetIn, List<CharacterContainer> additionalCharacterSpawnsIn){
		ibPrefabLocation = ibPrefabLocationIn;
		obPrefabLocation = obPrefabLocationIn;
		gameSceneName = gameSceneNameIn;
		cityTileGridPos = cityTileGridPosIn;
		obgOffset = obgOffsetIn;
		missionType = missionTypeIn;
		sceneConfiguration = sceneConfigurationIn;
		enemiesAreAwareOfPlayer = enemiesAreAwareOfPlayerIn;
		if (additionalCharacterSpawnsIn != null) {
			additionalCharacterSpawns = additionalCharacterSpawnsIn;
		}
		preMissionDialogue = preMissionDialogueIn;
		postMissionDialogue = postMissionDialogueIn;
		postMissionFailDialogue = postMissionFailDialogueIn;
		missionDialogueIDs = missionDialogueIDsIn;
		contractorID = contractorIdIn;
		contractorPrefabLocation = contractorPrefabLocationIn;
	}
}
