/*
 * Builds a fixed table of 46 mission positions, sorts positions into lists by city tile type, and
 * turns a position plus a city tile into a MissionData for the battle that follows.
 * InitialiseMissionData must run first: it fills missionMetaData and the six position lists, links
 * those lists into mapsByTileType, and sets the parallel contractor lists.
 * GetMissionDataWithRequirements picks a random position from one tile type's list, while
 * GetMissionDataAtSpecificPos takes a known position; both go through one switch that calls a
 * per-map generator. Generators read shared game state through gameDataScript and may swap in
 * dialogue encounters, change the configuration or mission type, and add temporary allies or extra
 * enemies.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A Unity component whose data is built only by InitialiseMissionData, so that call, and an
/// assigned gameDataScript, must come before any retriever; until then the tile lists are empty and
/// a random pick has nothing to index.
/// </summary>
public class MissionDataManager : MonoBehaviour
{
    /// <summary>
    /// Entry point to shared game state: generators read its city tile array, dialogue database,
    /// encounter data, played-encounter flags, gang data and ally lists, and CreateTemporaryAlly
    /// and the extra-enemy calls write into its level lists.
    /// </summary>
    public GameDataScript gameDataScript;

    /// <summary>
    /// One entry per mission position, rebuilt by InitialiseMissionMetaData; the first constructor
    /// argument of each entry equals its index here, so missionMetaData[n] describes the map that
    /// GenerateAndReturnMissionDataAtPos builds for position n.
    /// </summary>
    public List<MissionMetaData> missionMetaData;

    /// <summary>
    /// Holds the six position lists themselves, indexed 0 downtown, 1 slum, 2 industrial, 3
    /// Chinatown, 4 outskirts, 5 suburbs in the order AddTileTypesForEachMapLists adds them; the
    /// environment type given to GetMissionDataWithRequirements is an index into this outer list.
    /// </summary>
    public List<List<int>> mapsByTileType = new List<List<int>>();

    /// <summary>
    /// Each list holds mission positions, that is indices into missionMetaData and case numbers of
    /// the dispatcher switch; a position may sit in several lists, as 37 and 38 do, and positions
    /// 11 and 30 to 36 are added to none of them.
    /// </summary>
    public List<int> downtownMapPositions = new List<int>();
    public List<int> slumMapPositions = new List<int>();
    public List<int> industrialMapPositions = new List<int>();
    public List<int> chinaTownMapPositions = new List<int>();
    public List<int> outskirtsMapPositions = new List<int>();
    public List<int> suburbsMapPositions = new List<int>();

    /// <summary>
    /// Searched linearly by GetContractorEncounterMissionNumberAndTroopUnits; the index where an ID
    /// is found is reused on contractorEncounterMissionID and contractorEncounterEnemyTroopUnits,
    /// so all three lists must keep the same length and order.
    /// </summary>
    public List<int> contractorIDs;
    /// <summary>
    /// Resources paths that generators index directly with contractorIdIn, not through a search of
    /// contractorIDs; this lines up only because the IDs are 0 to 5 in order, so contractor n's
    /// path must sit at index n.
    /// </summary>
    public List<string> contractorPrefabLocationStrings;

    /// <summary>
    /// Mission position of each contractor's encounter, read at the same index as contractorIDs.
    /// </summary>
    public List<int> contractorEncounterMissionID;
    /// <summary>
    /// Enemy troop units for each contractor's encounter, read at the same index as contractorIDs
    /// and returned as the second value of the IntVector2.
    /// </summary>
    public List<int> contractorEncounterEnemyTroopUnits;

    public int chanceToPlayDialogueEncounter = 100;

    /// <summary>
    /// Left empty; nothing is set up at construction, and all lists are filled by
    /// InitialiseMissionData.
    /// </summary>
    public MissionDataManager()
    {

    }

    /// <summary>
    /// Building the metadata fills the six position lists, and AddTileTypesForEachMapLists then
    /// stores references to those same lists, so the order of these two calls does not change what
    /// mapsByTileType sees. Neither step clears the position lists or mapsByTileType, so a second
    /// call appends every position again and grows mapsByTileType to twelve entries, with indices 0
    /// to 5 still pointing at the now-doubled lists.
    /// </summary>
    public void InitialiseMissionData()
    {
        InitialiseMissionMetaData();

        AddTileTypesForEachMapLists();

        InitialiseContractorIDsAndEncounters();
    }

    /// <summary>
    /// Registers positions 0 to 45 in order. Each block sets the second MissionMetaData value, a
    /// scene-load status list, the enemy count per configuration and a full-load flag per
    /// configuration, derives map sizes from the enemy counts, creates the entry with the position
    /// as first argument, and adds that position to the tile lists it belongs to. The locals are
    /// reused, but every block assigns freshly created lists, so no two entries share a list
    /// object.
    /// </summary>
    public void InitialiseMissionMetaData()
    {
        // Recreated on each call, whereas the position lists below are only appended to and are
        // not reset anywhere in this class.
        missionMetaData = new List<MissionMetaData>();

        // The second constructor value follows the tile list the position joins: 0 downtown, 1
        // slum, 2 industrial, 3 Chinatown, 4 outskirts, 5 suburbs, matching the mapsByTileType
        // index; 6 marks the two positions that join several lists (37 and 38) and 7 the positions
        // that join none (11 and 30 to 36).
        int missionMetaDataIDIn = 1;
        // Scene-load status values for this entry; most entries use {0, 2}, while 11 uses {1, 2},
        // 26 uses {0} and 30 to 36 use {1}.
        List<int> sceneLoadStatusIn = new List<int>() { 0, 2 };
        // Enemy start slots for each configuration of this map; the list length is the number of
        // configurations, two here, and each value decides that configuration's map size.
        List<int> enemiesPerConfigurationIn = new List<int> { 12, 20 };
        // One full-load flag per configuration, in the same order as the enemy counts.
        List<bool> configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        // Worked example: {12, 20} gives {0, 1}, because 12 is under the threshold of 13 in
        // SetSizeOfConfiguration and 20 is not.
        List<int> configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        // The first argument, 0, is both this entry's index in missionMetaData and the case number
        // in GenerateAndReturnMissionDataAtPos that builds its map.
        MissionMetaData metaData = new MissionMetaData(0, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // Registering the position makes it eligible for random slum picks; without this line the
        // map could still be built, but only by a caller that passes position 0 directly.
        slumMapPositions.Add(0);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(1, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(1);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        // Three configurations here: the enemy counts 12, 20 and 14 become sizes {0, 1, 1}, since
        // 14 is at least 13.
        enemiesPerConfigurationIn = new List<int> { 12, 20, 14 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(2, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(2);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(3, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // The slum list reaches twelve entries in total: 0, 1, 2, 3, 12, 14, 15, 18, 19, 20, 21
        // and 37.
        slumMapPositions.Add(3);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(4, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // First downtown position; the downtown list ends with ten entries: 4, 5, 6, 7, 8, 13, 16,
        // 26, 27 and 38.
        downtownMapPositions.Add(4);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(5, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(5);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 25 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(6, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(6);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 26 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(7, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(7);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 25 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(8, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(8);

        missionMetaDataIDIn = 3;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(9, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // The Chinatown list ends with five entries: 9, 10, 17, 37 and 39.
        chinaTownMapPositions.Add(9);

        missionMetaDataIDIn = 3;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(10, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        chinaTownMapPositions.Add(10);

        // Second value 7: this position joins no tile list.
        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1, 2 };
        enemiesPerConfigurationIn = new List<int> { 23, 12 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        // The larger count comes first here, so {23, 12} gives sizes {1, 0}: configuration 0 is
        // the large one for this map.
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(11, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        // Not added to any tile list, so the random pick in GetMissionDataWithRequirements does
        // not draw it from these lists; a caller can still reach it through
        // GetMissionDataAtSpecificPos with position 11.
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 24 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(12, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // Slum construction map; a random slum pick lands here with probability one in twelve once
        // all slum positions are added.
        slumMapPositions.Add(12);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(13, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(13);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(14, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(14);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(15, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(15);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(16, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(16);

        missionMetaDataIDIn = 3;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(17, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        chinaTownMapPositions.Add(17);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(18, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(18);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(19, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(19);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(20, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(20);

        missionMetaDataIDIn = 1;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(21, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        slumMapPositions.Add(21);

        missionMetaDataIDIn = 5;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(22, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // The suburbs list ends with five entries: 22, 23, 24, 25 and 38.
        suburbsMapPositions.Add(22);

        missionMetaDataIDIn = 5;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(23, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        suburbsMapPositions.Add(23);

        missionMetaDataIDIn = 5;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(24, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        suburbsMapPositions.Add(24);

        missionMetaDataIDIn = 5;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(25, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        suburbsMapPositions.Add(25);

        // Position 26 lists a single scene-load status value and three configurations.
        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0 };
        enemiesPerConfigurationIn = new List<int> { 12, 23, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true, true };
        // Enemy counts 12, 23 and 23 give sizes {0, 1, 1}.
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(26, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(26);

        missionMetaDataIDIn = 0;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(27, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        downtownMapPositions.Add(27);

        missionMetaDataIDIn = 2;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(28, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // The industrial list ends with five entries: 28, 29, 37, 40 and 44.
        industrialMapPositions.Add(28);

        missionMetaDataIDIn = 2;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(29, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        industrialMapPositions.Add(29);

        // Positions 30 to 36 share this layout: second value 7, scene-load status {1}, one
        // configuration of 23 enemies and no tile list.
        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        // A single count of 23 gives sizes {1}; the dispatcher passes configuration 0 for these
        // seven positions, which is the only configuration listed.
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(30, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        // Like position 11, this entry is added to no tile list and is only built when the
        // position is requested directly.
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(31, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(32, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(33, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(34, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(35, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 7;
        sceneLoadStatusIn = new List<int>() { 1 };
        enemiesPerConfigurationIn = new List<int> { 23 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(36, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        // Second value 6: this position is added to three tile lists below.
        missionMetaDataIDIn = 6;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(37, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // Position 37 joins the slum, industrial and Chinatown lists, so random picks for any of
        // those three tile types can land on the Underground1 map.
        slumMapPositions.Add(37);
        industrialMapPositions.Add(37);
        chinaTownMapPositions.Add(37);

        missionMetaDataIDIn = 6;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(38, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // Position 38 joins the suburbs and downtown lists, so both tile types can pick the
        // Underground2 map.
        suburbsMapPositions.Add(38);
        downtownMapPositions.Add(38);


        missionMetaDataIDIn = 3;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 12, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(39, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        chinaTownMapPositions.Add(39);

        missionMetaDataIDIn = 2;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        // Both counts are 20, so the sizes are {1, 1} and both configurations are large.
        enemiesPerConfigurationIn = new List<int> { 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(40, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        industrialMapPositions.Add(40);

        missionMetaDataIDIn = 4;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 20, 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true, true };
        // Three counts of 20 give sizes {1, 1, 1}.
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);
        // Added before the entry is built, which has the same effect as adding it afterwards,
        // since the lists hold only position numbers.
        outskirtsMapPositions.Add(41);

        metaData = new MissionMetaData(41, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);

        missionMetaDataIDIn = 4;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(42, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // The outskirts list ends with four entries: 41, 42, 43 and 45.
        outskirtsMapPositions.Add(42);

        missionMetaDataIDIn = 4;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(43, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        outskirtsMapPositions.Add(43);

        missionMetaDataIDIn = 2;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(44, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        industrialMapPositions.Add(44);

        missionMetaDataIDIn = 4;
        sceneLoadStatusIn = new List<int>() { 0, 2 };
        enemiesPerConfigurationIn = new List<int> { 20, 20 };
        configurationsRequireFullLoadLoadIn = new List<bool> { true, true };
        configurationMapSizesList = GetConfigurationMapSizes(enemiesPerConfigurationIn);

        metaData = new MissionMetaData(45, missionMetaDataIDIn, sceneLoadStatusIn, enemiesPerConfigurationIn, configurationsRequireFullLoadLoadIn, configurationMapSizesList);
        missionMetaData.Add(metaData);
        // Last of the 46 entries, so valid positions run from 0 to 45, matching the switch cases
        // in GenerateAndReturnMissionDataAtPos.
        outskirtsMapPositions.Add(45);
    }

    //Adds the map position lists, one per tile type
    public void AddTileTypesForEachMapLists()
    {
        // The lists are stored by reference, so positions added to them later still appear through
        // mapsByTileType. Each call appends six more entries without clearing the old ones, so
        // only the first call gives the 0 to 5 numbering its intended contents.
        mapsByTileType.Add(downtownMapPositions);
        mapsByTileType.Add(slumMapPositions);
        mapsByTileType.Add(industrialMapPositions);
        mapsByTileType.Add(chinaTownMapPositions);
        mapsByTileType.Add(outskirtsMapPositions);
        mapsByTileType.Add(suburbsMapPositions);
    }

    /// <summary>
    /// Maps each enemy count to 0 or 1 through SetSizeOfConfiguration, keeping order, so the result
    /// has exactly one size per configuration; an empty input gives an empty list, and a null input
    /// throws when Count is read.
    /// </summary>
    public List<int> GetConfigurationMapSizes(List<int> enemiesPerConfigurationIn)
    {
        List<int> configurationMapSizesList = new List<int>();

        // Index loop over the input; the input list is only read, never changed.
        for (int i = 0; i < enemiesPerConfigurationIn.Count; i++)
        {
            configurationMapSizesList.Add(SetSizeOfConfiguration(enemiesPerConfigurationIn[i]));
        }

        return configurationMapSizesList;
    }

    public int SetSizeOfConfiguration(int numberOfEnemyStartSlotsIn)
    {
        // Threshold check: 12 or fewer start slots give size 0 and 13 or more give size 1; zero
        // and negative counts also give 0.
        if(numberOfEnemyStartSlotsIn < 13)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Same threshold of 13 as SetSizeOfConfiguration, with a log line naming the result; for
    /// example 20 enemies logs a large encounter and returns 1, and 12 logs a small one and returns
    /// 0.
    /// </summary>
    public int DetermineSizeOfThisCombatEncounter(int numberOfEnemyStartSlotsIn)
    {
        //If less than 13, it's small combat
        if(numberOfEnemyStartSlotsIn < 13)
        {
            Debug.Log("MissionDataManager.DetermineSizeOfThisCombatEncounter. Number of enemies: " + numberOfEnemyStartSlotsIn + " small encounter");
            return 0;
        }
        //Else it's large
        Debug.Log("MissionDataManager.DetermineSizeOfThisCombatEncounter. Number of enemies: " + numberOfEnemyStartSlotsIn + " large encounter");
        return 1;
    }

    //Initialisng the contractor data
    public void InitialiseContractorIDsAndEncounters()
    {
        // IDs 0 to 5 in order, so each ID equals its own index in the parallel lists. The mission
        // positions set below pair contractor 0 with position 0, 1 with 1, 2 with 10, 3 with 28, 4
        // with 15 and 5 with 42, and each of those positions has a generator with a mission type 4
        // branch.
        contractorIDs = new List<int>() { 0,1,2,3,4,5 };

        // One Resources path per contractor, indexed by contractor ID in the generators; the
        // contractor branch of OldIndustrial1 uses its own fixed path instead of this list.
        contractorPrefabLocationStrings = new List<string>()
        {
            "CharacterModels/Elena Furey", "CharacterModels/Emilia De Soto", "CharacterModels/Ray Case",
            "CharacterModels/Arcadi", "CharacterModels/Edgar Kowalski", "CharacterModels/Caia Winters"
        };

        //The mission positions that each contractor's encounter appears on
        contractorEncounterMissionID = new List<int>() { 0, 1, 10, 28, 15, 42};

        //The enemy troop units for each contractor's encounter
        contractorEncounterEnemyTroopUnits = new List<int>() { 3, 2, 1, 2,2,2 };
    }


    //MISSION RETRIEVERS
    //A mission for a contractor
    public MissionData GetMissionDataAtSpecificPos(int listPosIn, int missionTypeIn, int contractorIDIn, Vector2 cityTileGridPosIn, int requestedMissionConfigurationIn)
    {
        // Pass-through to GenerateAndReturnMissionDataAtPos with the caller's contractor ID and
        // configuration, for callers that already know the position, for example from
        // GetContractorEncounterMissionNumberAndTroopUnits; a position outside 0 to 45 returns
        // null.
        MissionData missionData = GenerateAndReturnMissionDataAtPos(listPosIn, missionTypeIn, contractorIDIn, cityTileGridPosIn, requestedMissionConfigurationIn);

        return missionData;
    }

    //A mission for the player, generic
    public MissionData GetMissionDataWithRequirements(int environmentTypeIn, int missionTypeIn, Vector2 cityTileGridPosIn, int totalEnemiesToDeployIn,
      int maxInstantiatedEnemiesIn, int configIn = 0)
    {
        // Chooses a map at random for a tile type and builds it with contractor ID -1. Worked
        // example: environment type 1 selects slumMapPositions with twelve entries;
        // Random.Range(0, 12) with ints returns 0 to 11, and a roll of 4 gives position 12, the
        // slum construction map. An environment type outside 0 to 5 throws on the outer index, and
        // an empty list makes the range (0, 0), which returns 0 and then throws on the element
        // lookup.
        Debug.Log("MissionDataManager.GetMissionDataWithRequirements. Method called. Environment type is: "
            + environmentTypeIn + " mission type: " + missionTypeIn + " number of missions in mission meta data list: " + missionMetaData.Count);

        List<int> listOfAdequateEncountersForEnemiesToDeploy = new List<int>();
        List<int> listOfAdequateEncounterPositions = new List<int>();

        bool excessEnemies = false;
        //If the number of enemies that the enemy manager wants to deploy is greater than the maxslots
        // allowed, set excess enemied to true
        int sizeOfThisCombatEncounter = DetermineSizeOfThisCombatEncounter(totalEnemiesToDeployIn);
        Debug.Log("MissionDataManager.GetMissionDataWithRequirements. This encounter size is: " + sizeOfThisCombatEncounter);

        // For example, 25 enemies against a cap of 20 sets excessEnemies, while 20 against 20 does
        // not.
        if (totalEnemiesToDeployIn > maxInstantiatedEnemiesIn)
        {
            excessEnemies = true;
        }

        //Get the number of possible mission locations with the appropriate tile environment type
        int numberOfPossibleMissionSpots = mapsByTileType[environmentTypeIn].Count;

        //Randomly pick one of these from the list
        int randomNumberPossMission = Random.Range(0, numberOfPossibleMissionSpots);

        //Then get that specific position index from the list
        int missionDataPositionInArray = mapsByTileType[environmentTypeIn][randomNumberPossMission];

        //Then generate the mission data at this specific provided position
        MissionData missionData = GenerateAndReturnMissionDataAtPos(missionDataPositionInArray, missionTypeIn, 
            -1, cityTileGridPosIn, configIn);

        // All positions stored in the tile lists fall within 0 to 45, so the default null branch
        // of the switch is not reached through this method.
        return missionData;
    }



    /// <summary>
    /// Central dispatcher: resolves the city tile first, then switches on the position and hands
    /// the mission type, contractor ID, configuration and tile to that map's generator.
    /// </summary>
    public MissionData GenerateAndReturnMissionDataAtPos(int missionDataPosIn, int missionTypeIn, int contractorIdIn, Vector2 cityTileGridPosIn, int requestedPatrolConfigIn)
    {
        Debug.Log("MissionDataManager.GenerateAndReturnMissionDataAtPos. Mission Data pos is: " + missionDataPosIn +
            " Requested patrol config: " + requestedPatrolConfigIn + " mission type: " + missionTypeIn);

        // Grid coordinates are cast to int, dropping any fraction, so (3.0, 7.0) reads
        // tileDataArray[3, 7]. The lookup happens before the switch, so an out-of-range grid
        // position throws whatever the mission position is.
        CityMapTileScript cityTileScript = gameDataScript.cityMapDataScript.tileDataArray[(int)cityTileGridPosIn.x, (int)cityTileGridPosIn.y];

        // Each case number equals a missionMetaData index; adding a map needs a matching metadata
        // entry, a case here and, for random picks, a tile-list entry.
        switch (missionDataPosIn)
        {
            //Slum 1
            case 0:
                return GenerateSlum1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum 2
            case 1:
                return GenerateSlum2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum 3
            case 2:
                return GenerateSlum3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum 4
            case 3:
                return GenerateSlum4(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown med 1
            case 4:
                return GenerateDowntownMed1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown med 2
            case 5:
                return GenerateDowntownMed2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown med 3
            case 6:
                return GenerateDowntown3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown park 1
            case 7:
                return GenerateDowntownPark1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown park 2
            case 8:
                return GenerateDowntownPark2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //China 1
            case 9:
                return GenerateChinaTown1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //China 2
            case 10:
                return GenerateChinaTown2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //dirty apt
            case 11:
                return GenerateDirtyApartmentA1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum construction
            case 12:
                return GenerateSlumConstruction1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Urban Construction
            case 13:
                return GenerateDowntownConstruction1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum Graveyards
            case 14:
                return GenerateSlumGraveyard1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum garages
            case 15:
                return GenerateSlumGarage1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Urban graveyards
            case 16:
                return GenerateDowntownGraveyard1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Chinatown graveyards
            case 17:
                return GenerateChinatownGraveyard1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum alleys 1
            case 18:
                return GenerateAlleys1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum alleys 2
            case 19:
                return GenerateAlleys2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum alleys 3
            case 20:
                return GenerateAlleys3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Slum alleys 4
            case 21:
                return GenerateAlleys4(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Suburbs 1
            case 22:
                return GenerateSuburbs1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Suburbs 2
            case 23:
                return GenerateSuburbs2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Suburbs 3
            case 24:
                return GenerateSuburbs3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Suburbs graveyard 1
            case 25:
                return GenerateSuburbsGraveyard1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown med 4
            case 26:
                return GenerateDowntown4(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Downtown med 5
            case 27:
                return GenerateDowntown5(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Old industrial 1
            case 28:
                return GenerateOldIndustrial1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Old industrial 2
            case 29:
                return GenerateOldIndustrial2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Survivalist HQ
            case 30:
                // Positions 30 to 36 pass configuration 0 in place of the requested one, so the
                // caller's configuration has no effect on these seven maps.
                return GenerateSurvivalistHQ(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Black market
            case 31:
                return GenerateBlackMarket(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Training facility
            case 32:
                return GenerateTrainingFacility(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Chop shop
            case 33:
                return GenerateChopShop(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Churcher base
            case 34:
                return GenerateChurcherBase(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Mafia Base
            case 35:
                return GenerateMafiaBase(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Mafia Nightclub
            case 36:
                return GenerateMafiaNightclub(missionTypeIn, contractorIdIn, 0, cityTileScript);
            //Underground 1
            case 37:
                return GenerateUnderground1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Underground 2
            case 38:
                return GenerateUnderground2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //China town 3
            case 39:
                return GenerateChinatown3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //industrial 3
            case 40:
                return GenerateOldIndustrial3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Outskirts 1
            case 41:
                return GenerateOutskirts1(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Outskirts 2
            case 42:
                return GenerateOutskirts2(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Outskirts 3
            case 43:
                return GenerateOutskirts3(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Industrial 4
            case 44:
                return GenerateOldIndustrial4(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            //Outskirts 4
            case 45:
                return GenerateOutskirts4(missionTypeIn, contractorIdIn, requestedPatrolConfigIn, cityTileScript);
            // Any position without a case, such as 46 or the -1 returned for an unknown
            // contractor, logs a warning and returns null, so callers must handle a null
            // MissionData.
            default:
                Debug.LogWarning("MissionDataManager.GenerateAndReturnMissionDataAtPos. No case exists for requested mission data");
                return null;
        }
    }

    //SLUMS
    public MissionData GenerateSlum1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfig, CityMapTileScript cmtsIn)
    {
        // Builds the SlumMed1 map for position 0, contractor 0's encounter position. By default
        // the result has no dialogue and keeps the caller's configuration; mission type 4 turns it
        // into the contractor encounter.
        Debug.Log("MissionDataManager.GenerateMission0. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        List<StringVector4> extraCharactersTemporary = new List<StringVector4>();

        // Starts empty and collects each dialogue ID fetched below, so the MissionData carries
        // which dialogue encounters this mission loaded.
        List<int> encountersLoadedFrom = new List<int>();

        //Contractor encounter
        if(missionTypeIn == 4)
        {
            // Indexes the prefab list by contractorIdIn, so an ID outside 0 to 5 throws here; the
            // -1 passed by GetMissionDataWithRequirements only reaches this line if that caller
            // also asked for mission type 4.
            contractorPrefabLocation = contractorPrefabLocationStrings[contractorIdIn];
            spawnContractorInMap = true;
            // Replaces whatever configuration the caller requested with -1 for the contractor
            // encounter.
            requestedPatrolConfig = -1;
            // Dialogue IDs 1 and 34 fill the pre-combat and on-load slots, and the same two IDs
            // are recorded in encountersLoadedFrom just below.
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(1, 2, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(34, 2, cmtsIn);

            encountersLoadedFrom.Add(1);
            encountersLoadedFrom.Add(34);
        }

        // For any mission type other than 4, every dialogue slot stays null, the prefab path stays
        // empty and the caller's configuration passes through.
        MissionData missionData = new MissionData("SlumMed1", "SlumOB1", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, 
            contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds SlumMed2 for position 1, contractor 1's encounter position. Mission type 4 sets
    /// configuration -1, the contractor's prefab path and dialogues 5 and 33; type 7 can change
    /// only the configuration.
    /// </summary>
    public MissionData GenerateSlum2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager.GenerateMission1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        List<int> encountersLoadedFrom = new List<int>();

        // The prefab lookup below throws for a contractor ID outside 0 to 5, as in Slum1.
        if (missionTypeIn == 4)
        {
            requestedPatrolConfigIn = -1;
            contractorPrefabLocation = contractorPrefabLocationStrings[contractorIdIn];
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(5, 2, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(33, 2, cmtsIn);

            encountersLoadedFrom.Add(5);
            encountersLoadedFrom.Add(33);
        }
        else if(missionTypeIn == 7 && cmtsIn.occupyingGang == 1 
            && gameDataScript.currentLevelAllyList.Count > 2)
        {
            // Mission type 7 on a tile held by gang 1, with more than two allies in
            // currentLevelAllyList, switches to configuration 3; with exactly two allies the
            // caller's configuration stands. Temporary allies added earlier by CreateTemporaryAlly
            // count toward this total.
            Debug.Log("MissionDataManager.Slum2. Adding Bank Job encounter.");
            requestedPatrolConfigIn = 3;
        }

        // The configuration passed here is the parameter itself, modified in place by whichever
        // branch ran.
        MissionData missionData = new MissionData("SlumMed2", "SlumOB2", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, 
            contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds SlumMed3 for position 2. The contractor setup keys on configuration -1 rather than on
    /// mission type, and a separate type 0 check can swap in encounter 7. Both checks run in
    /// sequence: a call with configuration -1 and type 0 that passes the encounter test ends with
    /// configuration 3, dialogue 15 replacing 3 in the pre-combat slot, dialogue 4 still on load,
    /// the spawn flag still true and encountersLoadedFrom holding 3, 4 and 15.
    /// </summary>
    public MissionData GenerateSlum3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager.GenerateUrbanLow3. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition + " config is: " + requestedPatrolConfigIn);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        List<StringVector4> extraCharactersTemporary = new List<StringVector4>();

        List<int> encountersLoadedFrom = new List<int>();

        // Any mission type with configuration -1 takes this branch, so the contractor spawn does
        // not depend on type 4 here.
        if (requestedPatrolConfigIn == -1)
        {
            spawnContractorInMap = true;
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(3, 2, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(4, 2, cmtsIn);

            encountersLoadedFrom.Add(3);
            encountersLoadedFrom.Add(4);
        }

        //SPECIAL PATROLS
        if (missionTypeIn == 0)
        {
            // encounterData[7] supplies the required gang, the played-flag index and the minimum
            // level. All three must hold: the tile's occupying gang equals requiredGang, the flag
            // at dialogueEncounterID is still false, and the main character's level is at least
            // minimumCharacterLevel.
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[7];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] 
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateSlum3. Full patrol. Checking if should replace with Wolves");
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(15, 1, cmtsIn);
                requestedPatrolConfigIn = 3;

                encountersLoadedFrom.Add(15);

                Debug.Log("MissionDataManager.GenerateSlum3. Swapped from small patrol to GTA. New config number: " + requestedPatrolConfigIn);

                // Adds extra enemies for the tile's gang to the current level's criminal list with
                // the arguments 2 and 2, so this generator changes level state as well as
                // returning a MissionData; calling it only to inspect the result still has this
                // effect.
                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 2, 2);
            }
        }

        // Uses the SlumOB1 string also used by Slum1, and BattleScene as the scene.
        MissionData missionData = new MissionData("SlumMed3", "SlumOB1", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //Slum 4
    public MissionData GenerateSlum4(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds SlumMed4 for position 3; only a mission type 0 request can alter the result.
        Debug.Log("MissionDataManager.GenerateSlum4. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition + " config is: " + requestedPatrolConfigIn);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        List<StringVector4> extraCharactersTemporary = new List<StringVector4>();

        //SPECIAL PATROLS
        if (missionTypeIn == 0)
        {
            // Same three-part test as the other swaps, using encounterData[10]; passing it sets
            // dialogue 6 and configuration 3, otherwise the caller's configuration is kept.
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[10];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] 
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateSlum4. Full patrol. Checking if should replace with Wolves");
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(6, 1, cmtsIn);
                encountersLoadedFrom.Add(6);

                // The parameter is overwritten, and that overwritten value is what the MissionData
                // constructor receives below.
                requestedPatrolConfigIn = 3;
                Debug.Log("MissionDataManager.GenerateSlum4. Swapped from regular large patrol to Wolves. New config number: " + requestedPatrolConfigIn);
            }
        }

        // SlumOB2 is shared with Slum2.
        MissionData missionData = new MissionData("SlumMed4", "SlumOB2", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //URBAN CENTERS
    //Downtown med 1
    public MissionData GenerateDowntownMed1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds DowntownMed1 for position 4, with two chances to replace a type 0 mission. The
        // first test, on encounterData[0], does not check the tile's gang and, when it passes,
        // sets mission type 6, which makes the second block's type 0 condition false. So encounter
        // 0 takes priority and the two swaps never both apply; encounterData[6] is tested only
        // when the first swap did not happen.
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        List<StringVector4> extraCharactersTemporary = new List<StringVector4>();

        int missionOwnerGang = cmtsIn.occupyingGang;
        int numberOfFriendlysInCurrentLevel = gameDataScript.currentLevelCriminalContainerList.Count;

        //Stealth mission switcher
        if(missionTypeIn == 0)
        {
            // encounterData[0] is read only for its played flag and minimum level.
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[0];

            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(37, cmtsIn.occupyingGang, cmtsIn);

                requestedPatrolConfigIn = 4;

                encountersLoadedFrom.Add(37);

                // Changing missionTypeIn is what stops the next block; with configuration 4 and
                // dialogue 37 this replaces the patrol, and dialogue 37 is fetched with the tile's
                // occupying gang as its second argument.
                missionTypeIn = 6;
            }

        }
        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[6];

            // Second swap: requires the tile's gang to match encounterData[6] as well as the
            // unplayed flag and level; it gives dialogue 11 and configuration 3 with the mission
            // type left at 0.
            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(11, 0, cmtsIn);

                requestedPatrolConfigIn = 3;

                encountersLoadedFrom.Add(11);

                Debug.Log("MissionDataManager.GenerateSlum4. Swapped from small patrol to B&E. New config number: " + requestedPatrolConfigIn +
                    " ID: " + missionEncounterData.dialogueEncounterID + " played: " + gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID]);
            }

        }

        // Here the third string is DowntownMed1 rather than BattleScene, as it is for several
        // downtown maps.
        MissionData missionData = new MissionData("DowntownMed1", "DownTownOB1", "DowntownMed1", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
           spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds DowntownMed2 for position 5, trying two type 0 encounters in a fixed order and
    /// returning from each, so the first that qualifies wins: encounterData[19] (gang, flag and
    /// level) and then encounterData[5] (flag and level only). Each of the three returns builds its
    /// own MissionData, so a change to the shared constructor arguments must be made in all three
    /// calls.
    /// </summary>
    public MissionData GenerateDowntownMed2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfig, CityMapTileScript cmtsIn)
    {
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";
        List<int> encountersLoadedFrom = new List<int>();

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[19];

            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel 
                && cmtsIn.occupyingGang == missionEncounterData.requiredGang)
            {
                // Configuration 3 with dialogue 56, keeping mission type 0 and the normal
                // DowntownMed2 map.
                requestedPatrolConfig = 3;

                encountersLoadedFrom.Add(56);

                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(56, 1, cmtsIn);

                // Returns at once, so the stealth test below is not evaluated for this call.
                MissionData missionData = new MissionData("DowntownMed2", "DownTownOB1", "DowntownMed2", missionTypeIn, 
                    cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
                    missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

                return missionData;
            }

            //Stealth mission switcher
            EncounterData stealthEncounterData = gameDataScript.encounterManager.encounterData[5];

            // Reached only when the first encounter did not qualify; this test has no gang
            // condition.
            if (!gameDataScript.dialogueEncounterBools[stealthEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= stealthEncounterData.minimumCharacterLevel)
            {
                requestedPatrolConfig = 0;

                missionTypeIn = 6;

                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(22, 0, cmtsIn);

                encountersLoadedFrom.Add(22);
                // This branch switches to mission type 6, configuration 0 and a different map,
                // PrecipeEncounterMap in BattleScene, starting from position (0, -34.3, 0).
                UnityEngine.Vector3 missionStartTransformPosition = new UnityEngine.Vector3(0f, -34.3f, 0f);

                return new MissionData("PrecipeEncounterMap", "DownTownOB4", "BattleScene", 
                    missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, 
                    missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, 
                    contractorPrefabLocation, missionStartTransformPosition);
            }
        }

        // Reached when the type is not 0 or neither encounter qualified; the caller's type and
        // configuration pass through unchanged.
        MissionData normalMissionData = new MissionData("DowntownMed2", "DownTownOB1", 
            "DowntownMed2", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, 
            missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, 
            contractorPrefabLocation);

        return normalMissionData;
    }

    //Downtown med 3
    public MissionData GenerateDowntown3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds DowntownMed3 for position 6. The test reads flag 9 directly instead of going
        // through encounterData and has no level check.
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";


        // The gang test comes before the type test, so gang 2 with flag 9 unset logs a message for
        // any mission type, but only type 0 gets dialogue 9 and configuration 3.
        if (cmtsIn.occupyingGang == 2 && !gameDataScript.dialogueEncounterBools[9])
        {
            Debug.Log("MissionDataManager.GenerateDowntown3. Large patrol. Checking if should replace with Prophets");
            if (missionTypeIn == 0)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(9, 2, cmtsIn);

                encountersLoadedFrom.Add(9);
                requestedPatrolConfigIn = 3;

                Debug.Log("MissionDataManager.GenerateDowntown3. Swapped from large patrol to Prophets. New config number: " + requestedPatrolConfigIn);
            }
        }

        // DowntownOB2 is shared with DowntownPark1, DowntownPark2 and DowntownConstruction1.
        MissionData missionData = new MissionData("DowntownMed3", "DownTownOB2", "DowntownMed3", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Industrial 1
    public MissionData GenerateIndustrial1(int missionTypeIn, int contractorIdIn, CityMapTileScript cmtsIn)
    {
        // Builds an Industrial1 mission with configuration 0, no dialogue and an empty encounter
        // list; it takes no configuration parameter.
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Industrial1", "DownTownOB1", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, 0,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    /// <summary>
    /// Builds DowntownPark1 for position 7. For type 0, if encounterData[4]'s flag is unset and the
    /// level is high enough, with no gang test, it becomes mission type 6 with configuration 4 and
    /// dialogue 36; otherwise the request passes through.
    /// </summary>
    public MissionData GenerateDowntownPark1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfig, CityMapTileScript cmtsIn)
    {
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        string contractorPrefabLocation = "";

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[4];

            // Flag and level only; the tile's occupying gang is not consulted.
            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(36, 0, cmtsIn);

                encountersLoadedFrom.Add(36);

                requestedPatrolConfig = 4;

                missionTypeIn = 6;
            }
        }

        MissionData missionData = new MissionData("DowntownPark1", "DownTownOB2", "DowntownPark1", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig,
           spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Downtown park 2
    public MissionData GenerateDowntownPark2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds DowntownPark2 for position 8. A type 0 request that passes the encounterData[8]
        // test fills all three dialogue slots with 7, 41 and 59, switches to configuration 3, and
        // changes level state twice before returning: it adds a temporary ally and extra enemies
        // for the tile's gang.
        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        string contractorPrefabLocation = "";

        List<StringVector4> extraCharactersTemporary = new List<StringVector4>();

        int numberOfFriendlysInCurrentLevel = gameDataScript.currentLevelCriminalContainerList.Count;

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[8];

            // Full three-part test: gang, unplayed flag and level.
            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] 
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(7, 0, cmtsIn);
                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(41, 0, cmtsIn);
                missionDialoguePostCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(59, 0, cmtsIn);

                encountersLoadedFrom.Add(7);
                encountersLoadedFrom.Add(41);
                encountersLoadedFrom.Add(59);

                requestedPatrolConfigIn = 3;

                // By position in CreateTemporaryAlly's parameters, these six values become the
                // ally's stats and the nine values below its skills; armour ID 4 is passed
                // separately.
                List<int> extraEnemyCharacterIDs = new List<int>() { 3, 5, 2, 5, 5, 5 };
                List<int> extraEnemyLevels = new List<int>() { 30, 30, 15, 15, 15, 15, 15, 15, 15 };

                // Each Vector2 is an (item ID, count) pair truncated to int, so (3, 4) means four
                // of item 3.
                List<Vector2> itemsToGiveEnemies = new List<Vector2>();
                itemsToGiveEnemies.Add(new Vector2(31f, 1f));
                itemsToGiveEnemies.Add(new Vector2(3f, 4f));


                List<Vector2> armourToGiveEnemies = new List<Vector2>();
                armourToGiveEnemies.Add(new Vector2(5f, 12f));

                List<Vector2> ammoToGiveEnemies = new List<Vector2>();
                // Adds the ally to currentLevelAllyList immediately, so building this mission and
                // then discarding it still leaves the ally in that list.
                CreateTemporaryAlly("Jack Thompson", extraEnemyCharacterIDs, extraEnemyLevels, 4, itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 1f);

                // Arguments 2 and 1 here, compared with 2 and 2 in Slum3 and 1 and 0 in
                // SuburbsGraveyard1.
                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 2, 1);

                Debug.Log("MissionDataManager.GenerateDowntownPark2. Swapped from patrol to Meltdown. New config number: " + requestedPatrolConfigIn);
            }
        }
        MissionData missionData = new MissionData("DowntownPark2", "DownTownOB2", "DowntownPark2", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, 
            contractorPrefabLocation);

        return missionData;
    }

    //China 1
    public MissionData GenerateChinaTown1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds ChinaTown1 for position 9 from a start position of zero. The type 2 branch needs
        // a tile gang leader with ID 7; the type 0 branch tests encounterData[1] without a gang
        // check. The two branches need different mission types, so at most one applies.
        Debug.Log("MissionDataManager. GenerateChinaTown2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        bool addDifficultyBoost = true;

        int leaderID = -1;

        // leaderID stays -1 when the tile has no gang leader, so the leader branch cannot match.
        if(cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }

        // Leader branch: dialogue 57 and configuration 4, with the mission type left at 2.
        if (missionTypeIn == 2 && leaderID == 7)
        {
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(57, 1, cmtsIn);
            requestedPatrolConfigIn = 4;
        }

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[1];

            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                requestedPatrolConfigIn = 3;

                // Switches to mission type 6 with configuration 3 and dialogue 16.
                missionTypeIn = 6;

                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(16, 0, cmtsIn);
                encountersLoadedFrom.Add(16);
            }
        }

        // Passed through the constructor overload that takes a start position, as zero.
        Vector3 missionStartTransformPosition = new Vector3(0f, 0f, 0f);

        MissionData missionData = new MissionData("ChinaTown1", "ChinaTownOB1", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation,
            missionStartTransformPosition);

        return missionData;
    }

    //China 2
    public MissionData GenerateChinaTown2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds ChinaTown2 for position 10, contractor 2's encounter position. Mission type 4
        // sets configuration -1, the contractor's prefab path and dialogues 8 and 32; a type 0
        // request that passes encounterData[9] fills all three dialogue slots, sets configuration
        // 3 and adds a temporary ally and extra enemies.
        Debug.Log("MissionDataManager. GenerateChinaTown2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        string contractorPrefabLocation = "";

        // The contractor branch runs first; since it needs type 4, the type 0 block below cannot
        // also apply.
        if (missionTypeIn == 4)
        {
            requestedPatrolConfigIn = -1;
            contractorPrefabLocation = contractorPrefabLocationStrings[contractorIdIn];
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(8, 0, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(32, 0, cmtsIn);

            encountersLoadedFrom.Add(8);
            encountersLoadedFrom.Add(32);
        }

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[9];

            // Full three-part test on encounterData[9]; dialogues 35, 40 and 63 go into the
            // pre-combat, on-load and post-combat slots.
            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                requestedPatrolConfigIn = 3;

                missionTypeIn = 0;

                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(35, 0, cmtsIn);
                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(40, 0, cmtsIn);
                missionDialoguePostCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(63, 0, cmtsIn);

                encountersLoadedFrom.Add(35);
                encountersLoadedFrom.Add(40);
                encountersLoadedFrom.Add(63);

                List<int> extraEnemyCharacterIDs = new List<int>() { 3, 5, 2, 5, 5, 6 };

                List<int> extraEnemyLevels = new List<int>() { 40, 15, 15, 15, 15, 15, 15, 15, 15 };

                List<Vector2> itemsToGiveEnemies = new List<Vector2>() { new Vector2(3, 4f) };
                List<Vector2> armourToGiveEnemies = new List<Vector2>();
                List<Vector2> ammoToGiveEnemies = new List<Vector2>();

                // Temporary ally with six stat values, nine skill values, armour 4, the item pair
                // (3, 4) and an aggression modifier of 0.8; it joins currentLevelAllyList at once.
                CreateTemporaryAlly("Danny Burke", extraEnemyCharacterIDs, extraEnemyLevels, 4, itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 0.8f);

                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 2, 1);

                Debug.Log("MissionDataManager.GenerateDowntownPark2. Swapped from patrol to Meltdown. New config number: " + requestedPatrolConfigIn);
            }
        }

        MissionData missionData = new MissionData("ChinaTown2", "ChinaTownOB2", "BattleScene", missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn,
            spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Dirty apartment 1
    public MissionData GenerateDirtyApartmentA1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds DirtyApartmentA1 for position 11, which no tile list includes. Dialogue 10 loads
        // whenever flag 10 is still false, for any mission type; this method reads the flag but
        // does not set it, so repeat calls keep loading the dialogue until other code marks it
        // played.
        Debug.Log("MissionDataManager. GenerateDirtyApartmentA1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;      
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        //One time only
        if (!gameDataScript.dialogueEncounterBools[10])
        {
            // Second argument 1 for this lookup; the configuration passes through unchanged.
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(10, 1, cmtsIn);
            missionDialogueOnCombatLoad = null;

            encountersLoadedFrom.Add(10);
        }

        string contractorPrefabLocation = "";
        
        MissionData missionData = new MissionData("DirtyApartmentA1", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //SLUMS

    public MissionData GenerateSlumConstruction1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds SlumConstruction1 for position 12 from start position (3.6, 0, 4.33). A type 2
        // request on a tile whose gang leader has ID 3 gets dialogues 50 and 51, configuration 3
        // and a temporary ally; any other request keeps the caller's configuration and null
        // dialogue.
        Debug.Log("MissionDataManager. GenerateSlumConstruction1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        int leaderID = -1;
        if (cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }
        // leaderID is -1 without a gang leader, so only a leader with ID 3 can trigger this
        // branch.
        if (missionTypeIn == 2 && leaderID == 3)
        {
            UnityEngine.Debug.Log("MissionDataManager. GenerateSlumConstruction1. LOAD SLYVESTRA ENCOUNTER");

            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(50, 0, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(51, 0, cmtsIn);
            requestedPatrolConfigIn = 3;

            List<int> extraEnemyCharacterIDs = new List<int>() { 3, 8, 2, 3, 8, 9 };

            List<int> extraEnemyLevels = new List<int>() { 70, 15, 15, 15, 15, 45, 15, 15, 15 };

            List<Vector2> itemsToGiveEnemies = new List<Vector2>();
            // Item pairs (120, 1) and (13, 6) give one of item 120 and six of item 13, after the
            // item 0 that CreateTemporaryAlly adds first.
            itemsToGiveEnemies.Add(new Vector2(120f, 1f));
            itemsToGiveEnemies.Add(new Vector2(13f, 6f));
            List<Vector2> armourToGiveEnemies = new List<Vector2>();
            List<Vector2> ammoToGiveEnemies = new List<Vector2>();

            // Aggression modifier 0.3; this ally is added without the extra-enemy call used by
            // other encounters.
            CreateTemporaryAlly("Joe Crick", extraEnemyCharacterIDs, extraEnemyLevels, 4, itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 0.3f);
        }

        string contractorPrefabLocation = "";

        // Start position handed to the constructor overload that takes one.
        Vector3 missionStartTransformPosition = new Vector3(3.6f, 0f, 4.33f);

        MissionData missionData = new MissionData("SlumConstruction1", "SlumOB3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad,  missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, 
            missionStartTransformPosition);

        return missionData;
    }

    /// <summary>
    /// Builds DowntownConstruction1 for position 13 from start position (-0.8, 0, 0) with no
    /// encounter logic, so mission type and configuration pass through unchanged.
    /// </summary>
    public MissionData GenerateDowntownConstruction1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. DowntownConstruction1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(-0.8f, 0f, 0f);

        MissionData missionData = new MissionData("DowntownConstruction1", "DownTownOB2", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    /// <summary>
    /// Builds SlumGraveyard for position 14 from start position (3.6, 0, 3.6). A type 0 request
    /// passing the encounterData[12] test gets dialogues 13 and 43 and configuration 3.
    /// </summary>
    public MissionData GenerateSlumGraveyard1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. GenerateSlumGraveyard1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        int requestedPatrolConfig = requestedPatrolConfigIn;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[12];

            // Full three-part test: gang, unplayed flag and level.
            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID]
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(13, 1, cmtsIn);

                encountersLoadedFrom.Add(13);

                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(43, 1, cmtsIn);

                encountersLoadedFrom.Add(43);

                // The local copy changes here, not the parameter, and it is the copy that goes to
                // the MissionData constructor.
                requestedPatrolConfig = 3;

                Debug.Log("MissionDataManager. GenerateSlumGraveyard1. Method called. Playing grave diggers encounter. Patrol config: " + requestedPatrolConfig);
            }
        }

        Vector3 missionStartTransformPosition = new Vector3(3.6f, 0f, 3.6f);

        // The map name is SlumGraveyard, without a number, and SlumOB3 is shared with the
        // construction and garage maps.
        MissionData missionData = new MissionData("SlumGraveyard", "SlumOB3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation, 
            missionStartTransformPosition);

        return missionData;
    }

    /// <summary>
    /// Builds SlumGarage for position 15, contractor 4's encounter position, from start position
    /// (3.6, 0, 3.6). Mission type 4 spawns the contractor with dialogues 29 and 30 and keeps the
    /// caller's configuration rather than forcing -1.
    /// </summary>
    public MissionData GenerateSlumGarage1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. GenerateSlumGarage1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        int requestedPatrolConfig = requestedPatrolConfigIn;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";


        // The prefab lookup indexes by contractorIdIn, so the ID must be within 0 to 5 for type 4.
        if (missionTypeIn == 4)
        {
            contractorPrefabLocation = contractorPrefabLocationStrings[contractorIdIn];

            spawnContractorInMap = true;

            requestedPatrolConfig = requestedPatrolConfigIn;

            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(29, 1, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(30, 1, cmtsIn);

            encountersLoadedFrom.Add(29);
            encountersLoadedFrom.Add(30);
        }

        // Start position for the overload that takes one.
        Vector3 missionStartTransformPosition = new Vector3(3.6f, 0f, 3.6f);

        MissionData missionData = new MissionData("SlumGarage", "SlumOB3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation, 
            missionStartTransformPosition);

        return missionData;
    }


    //Downtown graveyard
    public MissionData GenerateDowntownGraveyard1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds DowntownGraveyard1 for position 16 with no encounter logic; mission type and
        // configuration pass straight through.
        Debug.Log("MissionDataManager. GenerateDowntownGraveyard1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("DowntownGraveyard1", "DownTownOB3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //Chinatown graveyard
    public MissionData GenerateChinatownGraveyard1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds ChinaTownGraveyard1 for position 17 with no encounter logic; mission type and
        // configuration pass straight through.
        Debug.Log("MissionDataManager. GenerateDowntownGraveyard1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("ChinaTownGraveyard1", "ChinaTownOB2", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }
    /// <summary>
    /// Builds Alleys1 for position 18. A type 2 request with gang leader 11 adds one generated gang
    /// member to friendlyCharacterContainers and sets configuration 4; a type 0 request passing
    /// encounterData[17] instead fills all three dialogue slots, sets configuration 3 and adds a
    /// temporary ally and extra enemies. The friendly list goes to the MissionData overload that
    /// takes one, and is passed even when empty.
    /// </summary>
    public MissionData GenerateAlleys1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. GenerateAlley1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        List<CharacterContainer> friendlyCharacterContainers = new List<CharacterContainer>();

        int leaderID = -1;
        if (cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }

        // The else-if makes the leader branch and the type 0 branch exclusive.
        if (missionTypeIn == 2 && leaderID == 11)
        {
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(58, 2, cmtsIn);

            // The member's level input comes from gangList[2].finalGangCharacterLevel, so gangList
            // needs at least three entries.
            int hit01MinimumGangCharacterLevel = gameDataScript.gangDataScript.gangList[2].finalGangCharacterLevel;

            friendlyCharacterContainers.Add(gameDataScript.gangDataScript.GenerateGangMember(2, LoadSaveManager.criminalID, cmtsIn, null, null, 3, 
                hit01MinimumGangCharacterLevel, 0, 0, 0, false, false, "Joe Sirus", string.Empty, string.Empty, -1));
            // Configuration 4 for the leader encounter, with mission type left at 2.
            requestedPatrolConfigIn = 4;
        }
        else if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[17];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.Alleys1. Small or large patrol. Checking if should replace");
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(17, 0, cmtsIn);
                encountersLoadedFrom.Add(17);

                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(61, 0, cmtsIn);
                encountersLoadedFrom.Add(61);

                missionDialoguePostCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(62, 0, cmtsIn);
                encountersLoadedFrom.Add(62);

                requestedPatrolConfigIn = 3;

                List<int> extraEnemyCharacterIDs = new List<int>() { 3, 5, 2, 5, 6, 5 };
                List<int> extraEnemyLevels = new List<int>() { 25, 25, 10, 10, 10, 10, 10, 10, 10 };

                List<Vector2> itemsToGiveEnemies = new List<Vector2>();
                itemsToGiveEnemies.Add(new Vector2(31f, 1f));
                itemsToGiveEnemies.Add(new Vector2(3f, 4f));
                List<Vector2> armourToGiveEnemies = new List<Vector2>();
                armourToGiveEnemies.Add(new Vector2(5f, 12f));
                List<Vector2> ammoToGiveEnemies = new List<Vector2>();

                // Aggression modifier 1; items (31, 1) and (3, 4), plus the (5, 12) pair passed
                // sixth.
                CreateTemporaryAlly("Mila Kelly", extraEnemyCharacterIDs, extraEnemyLevels, 4,
                  itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 1f);

                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 2, 1);

                Debug.Log("MissionDataManager.GenerateAlleys1. Swapped from patrol to Blackmail. New config number: " + requestedPatrolConfigIn);
            }
        }

        string contractorPrefabLocation = "";

        // The friendly list is the last argument, in the slot where other generators pass a start
        // position.
        MissionData missionData = new MissionData("Alleys1", "SlumOB4", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation, 
            friendlyCharacterContainers);

        return missionData;
    }
    /// <summary>
    /// Builds Alleys2 for position 19. Configuration -1 loads dialogues 20 and 21 and keeps -1; any
    /// other configuration is tested against encounterData[15] and can switch to configuration 3
    /// with dialogue 23.
    /// </summary>
    public MissionData GenerateAlleys2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. GenerateAlley2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        // This branch keys on configuration, not mission type.
        if(requestedPatrolConfigIn == -1)
        {
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(20, 0, cmtsIn);

            encountersLoadedFrom.Add(20);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(21, 0, cmtsIn);

            encountersLoadedFrom.Add(21);
        }
        else
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[15];

            // This test does not check the mission type, so any type with a configuration other
            // than -1 can trigger the swap.
            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(23, 0, cmtsIn);
                requestedPatrolConfigIn = 3;
                encountersLoadedFrom.Add(23);
            }
        }


        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Alleys2", "SlumOB4", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Alleys 3
    public MissionData GenerateAlleys3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Alleys3 for position 20; a type 0 request passing encounterData[13] gets dialogue
        // 14 and configuration 3.
        Debug.Log("MissionDataManager. GenerateAlley3. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        int requestedPatrolConfig = requestedPatrolConfigIn;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[13];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateAlleys3. Adding bootleggers encounter.");
                // Written to the local copy, which is what the constructor receives.
                requestedPatrolConfig = 3;
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(14, 0, cmtsIn);
                encountersLoadedFrom.Add(14);
            }
        }

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Alleys3", "SlumOB5", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }
    /// <summary>
    /// Builds Alleys4 for position 21 with no encounter logic; inputs pass straight through.
    /// </summary>
    public MissionData GenerateAlleys4(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. GenerateAlley4. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Alleys4", "SlumOB4", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //SUBURBS


    //Suburbs 1
    public MissionData GenerateSuburbs1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Suburbs1 for position 22. A type 0 request passing the encounterData[3] flag and
        // level test, with no gang test, becomes mission type 6 with configuration 3 and dialogue
        // 26.
        Debug.Log("MissionDataManager. Suburbs1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[3];

            // Flag and level only; the tile's occupying gang is not consulted.
            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                requestedPatrolConfigIn = 3;

                missionTypeIn = 6;

                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(26, 0, cmtsIn);
                encountersLoadedFrom.Add(26);
            }
        }

        MissionData missionData = new MissionData("Suburbs1", "SuburbsOB1", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds Suburbs2 for position 23. A type 0 request passing encounterData[11] fills all three
    /// dialogue slots with 12, 42 and 60, sets configuration 3, adds a temporary ally and adds
    /// extra enemies for the tile's gang.
    /// </summary>
    public MissionData GenerateSuburbs2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Suburbs1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        string contractorPrefabLocation = "";

        int numberOfFriendlysInCurrentLevel = gameDataScript.currentLevelCriminalContainerList.Count;

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[11];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] 
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateSuburbs2. Small or large patrol. Checking if should replace");
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(12, 0, cmtsIn);
                encountersLoadedFrom.Add(12);

                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(42, 0, cmtsIn);
                encountersLoadedFrom.Add(42);

                missionDialoguePostCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(60, 0, cmtsIn);
                encountersLoadedFrom.Add(60);

                requestedPatrolConfigIn = 3;

                List<int> extraEnemyCharacterIDs = new List<int>() { 3, 6, 2, 6, 7, 6 };
                List<int> extraEnemyLevels = new List<int>() { 40, 55, 15, 15, 15, 30, 15, 15, 15 };

                List<Vector2> itemsToGiveEnemies = new List<Vector2>();
                itemsToGiveEnemies.Add(new Vector2(31f, 1f));
                itemsToGiveEnemies.Add(new Vector2(13f, 4f));
                List<Vector2> armourToGiveEnemies = new List<Vector2>();
                armourToGiveEnemies.Add(new Vector2(5f, 24f));
                List<Vector2> ammoToGiveEnemies = new List<Vector2>();

                // Aggression modifier 1.4, items (31, 1) and (13, 4), and the pair (5, 24) in the
                // sixth argument.
                CreateTemporaryAlly("Bill Manning", extraEnemyCharacterIDs, extraEnemyLevels, 4,
                  itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 1.4f);


                // Arguments 2 and 1, as in DowntownPark2, ChinaTown2 and Alleys1.
                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 2, 1);

                Debug.Log("MissionDataManager.GenerateSuburbs2. Swapped from patrol to The Hit. New config number: " + requestedPatrolConfigIn);
            }
        }

        MissionData missionData = new MissionData("Suburbs2", "SuburbsOB1", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //Suburbs 3
    public MissionData GenerateSuburbs3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Suburbs3 for position 24 from start position (0, -0.010, 0) with no encounter
        // logic.
        Debug.Log("MissionDataManager. Suburbs1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        // Start position for the overload that takes one.
        Vector3 missionStartTransformPosition = new Vector3(0f, -0.010f, 0f);

        MissionData missionData = new MissionData("Suburbs3", "SuburbsOB3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    /// <summary>
    /// Builds SuburbsGraveyard1 for position 25. A type 0 request passing encounterData[20] becomes
    /// mission type 8 with configuration 3, and gains a temporary ally and extra enemies.
    /// </summary>
    public MissionData GenerateSuburbsGraveyard1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Suburbs1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[20];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID]
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateSuburbsGraveyard. Switching to escort mission");

                requestedPatrolConfigIn = 3;

                // Mission type 8 is set here for this encounter.
                missionTypeIn = 8;

                // The dialogue ID comes from the encounter data rather than a literal, so in this
                // branch the flag tested and the dialogue loaded always share an ID.
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(missionEncounterData.dialogueEncounterID, 0, cmtsIn);
                encountersLoadedFrom.Add(missionEncounterData.dialogueEncounterID);

                List<int> extraEnemyCharacterIDs = new List<int>() { 3, 6, 2, 6, 6, 6 };
                List<int> extraEnemyLevels = new List<int>() { 30, 30, 15, 15, 15, 15, 15, 15, 15 };

                List<Vector2> itemsToGiveEnemies = new List<Vector2>();
                itemsToGiveEnemies.Add(new Vector2(31f, 1f));
                itemsToGiveEnemies.Add(new Vector2(3f, 4f));
                List<Vector2> armourToGiveEnemies = new List<Vector2>();
                armourToGiveEnemies.Add(new Vector2(5f, 12f));
                List<Vector2> ammoToGiveEnemies = new List<Vector2>();

                CreateTemporaryAlly("Edelle", extraEnemyCharacterIDs, extraEnemyLevels, 4,
                  itemsToGiveEnemies, armourToGiveEnemies, ammoToGiveEnemies, 1.8f);

                // Extra-enemy arguments 1 and 0 here, against 2 and 1 in the other ally-adding
                // encounters.
                gameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList(cmtsIn, cmtsIn.occupyingGang, 1, 0);
            }
        }

        MissionData missionData = new MissionData("SuburbsGraveyard1", "SuburbsOB2", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds DowntownMed4 for position 26. Type 0 can switch to configuration 3 with dialogues 19
    /// and 39 via encounterData[18]; type 7 on a gang 0 tile with more than two allies switches to
    /// configuration 4.
    /// </summary>
    public MissionData GenerateDowntown4(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Downtown 4. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        // Full three-part test on encounterData[18].
        if(missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[18];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] 
                && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateDownTown4. Adding dilettane encounter.");
                requestedPatrolConfigIn = 3;
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(19, 2, cmtsIn);
                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(39, 2, cmtsIn);

                encountersLoadedFrom.Add(19);
                encountersLoadedFrom.Add(39);
            }
        }
        else if (missionTypeIn == 7 && cmtsIn.occupyingGang == 0 && 
            gameDataScript.currentLevelAllyList.Count > 2)
        {
            // The ally count is read from currentLevelAllyList, so temporary allies created
            // earlier are included.
            Debug.Log("MissionDataManager.GenerateDownTown4. Adding Bank Job encounter.");
            requestedPatrolConfigIn = 4;
        }

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("DowntownMed4", "DownTownOB4", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds DowntownMed5 for position 27; only type 7 on a gang 2 tile with more than two
    /// current-level allies changes anything.
    /// </summary>
    public MissionData GenerateDowntown5(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Downtown 5. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        // Passing sets configuration 3; any other request passes through unchanged.
        if (missionTypeIn == 7 && cmtsIn.occupyingGang == 2 &&
            gameDataScript.currentLevelAllyList.Count > 2)
        {
            Debug.Log("MissionDataManager.GenerateDownTown5. Adding Bank Job encounter.");
            requestedPatrolConfigIn = 3;
        }

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("DowntownMed5", "DownTownOB5", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds OldIndustrial1 for position 28, which contractorEncounterMissionID assigns to
    /// contractor 3. Mission type 4 forces configuration -1 and dialogue 25, while type 0 can
    /// become mission type 6 with configuration 3 and dialogue 38 via encounterData[2].
    /// </summary>
    public MissionData GenerateOldIndustrial1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Old Industrial 1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        if (missionTypeIn == 4)
        {
            requestedPatrolConfigIn = -1;
            // A fixed prefab path rather than contractorPrefabLocationStrings, so contractorIdIn
            // is not used as an index in this branch.
            contractorPrefabLocation = "CharacterModels/ArcadiC";
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(25, 0, cmtsIn);
            encountersLoadedFrom.Add(25);
        }
        else if(missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[2];

            // Flag and level only, with no gang test.
            if (!gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(38, 0, cmtsIn);
                requestedPatrolConfigIn = 3;
                encountersLoadedFrom.Add(38);
                missionTypeIn = 6;
            }
        }

        MissionData missionData = new MissionData("OldIndustrial1", "OldIndustrialOBG1", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Old industrial 2
    public MissionData GenerateOldIndustrial2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds OldIndustrial2 for position 29 with a friendly-character list. A type 2 request
        // with gang leader 12 generates two friendly gang members, passes their criminal IDs to a
        // dedicated pre-combat dialogue lookup, picks on-load dialogue 48 or 49 by whether a
        // specific contractor is on the current team, and sets configuration 3.
        Debug.Log("MissionDataManager. Old Industrial 2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;


        List<CharacterContainer> friendlyCharacterContainers = new List<CharacterContainer>();

        int leaderID = -1;
        if (cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }
        // leaderID is -1 without a gang leader, so only leader 12 triggers this branch.
        if (missionTypeIn == 2 && leaderID == 12)
        {
            UnityEngine.Debug.Log("MissionDataManager. Old Industrial 2. Loading KURT RENKO encounter");

            // Both members' level input comes from gangList[2].finalGangCharacterLevel.
            int sirusGangMinimumGangCharacterLevel = gameDataScript.gangDataScript.gangList[2].finalGangCharacterLevel;

            friendlyCharacterContainers.Add(gameDataScript.gangDataScript.GenerateGangMember(0, LoadSaveManager.criminalID, cmtsIn, null, null, 3, 
                sirusGangMinimumGangCharacterLevel, 3, 1, 1, false, false, "Clara Moretti", string.Empty, string.Empty, -1));
            friendlyCharacterContainers.Add(gameDataScript.gangDataScript.GenerateGangMember(0, LoadSaveManager.criminalID, cmtsIn, null, null, 3, 
                sirusGangMinimumGangCharacterLevel, 0, 0, 0, false, false, "Virgilo Ametti", string.Empty, string.Empty, -1));

            List<int> factionIDList = new List<int>();
            // Reads indices 0 and 1, so both GenerateGangMember calls above must run first.
            factionIDList.Add(friendlyCharacterContainers[0].criminalID);
            factionIDList.Add(friendlyCharacterContainers[1].criminalID);

            // Unlike the other lookups, this one receives the two members' IDs.
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetKurtRenkoPreCombat(2, cmtsIn, factionIDList);

            //If the vigilante with ID 0 is in the current team
            int vigilanteInCurrentLevelAlly = gameDataScript.missionDialogueDatabase.GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

            // Any position other than -1 selects dialogue 48; -1 selects 49.
            if (vigilanteInCurrentLevelAlly != -1)
            {
                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(48, 2, cmtsIn);
            }
            else
            {
                missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(49, 2, cmtsIn);
            }

            requestedPatrolConfigIn = 3;
        }

        string contractorPrefabLocation = "";

        // The friendly list fills the last argument; outside the leader branch it is empty.
        MissionData missionData = new MissionData("OldIndustrial2", "OldIndustrialOBG1", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, friendlyCharacterContainers);

        return missionData;
    }






    /// <summary>
    /// Builds the Bunker1 map for position 30; configuration arrives as 0 from the dispatcher.
    /// </summary>
    public MissionData GenerateSurvivalistHQ(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Generate survivalist HQ. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        // Dialogues 45 and 64 are fetched with no condition, so every call gets them whatever the
        // mission type.
        MissionDialogue missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(45, 2, cmtsIn);
        MissionDialogue missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(64, 2, cmtsIn);
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Bunker1", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Weapons cache
    public MissionData GenerateBlackMarket(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Warehouse1 for position 31 with no dialogue; configuration arrives as 0 from the
        // dispatcher.
        Debug.Log("MissionDataManager. Generate Black Market. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Warehouse1", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds TrainingFacility for position 32 with no dialogue; configuration arrives as 0.
    /// </summary>
    public MissionData GenerateTrainingFacility(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Generate Training facility. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("TrainingFacility", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds ChopShop for position 33 with no dialogue; configuration arrives as 0.
    /// </summary>
    public MissionData GenerateChopShop(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Generate Training facility. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("ChopShop", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    //Churcher base
    public MissionData GenerateChurcherBase(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds ChurcherBase for position 34; dialogues 44 and 65 are fetched on every call, and
        // configuration arrives as 0.
        Debug.Log("MissionDataManager. Generate Training facility. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(44, 1, cmtsIn);
        MissionDialogue missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(65, 1, cmtsIn);
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("ChurcherBase", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds MafiaBase for position 35; dialogue 46 is fetched on every call, and configuration
    /// arrives as 0.
    /// </summary>
    public MissionData GenerateMafiaBase(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Generate Mafia Base. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(46, 0, cmtsIn);
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("MafiaBase", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation);

        return missionData;
    }

    /// <summary>
    /// Builds Nightclub for position 36 with no dialogue; configuration arrives as 0.
    /// </summary>
    public MissionData GenerateMafiaNightclub(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        Debug.Log("MissionDataManager. Generate Mafia Nightclub. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("Nightclub", "None", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation);

        return missionData;
    }


    //Underground missions
    public MissionData GenerateUnderground1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Underground1 for position 37, which slum, industrial and Chinatown random picks
        // can all reach; no encounter logic and a zero start position.
        Debug.Log("MissionDataManager. Suburbs1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;

        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(0f, 0f, 0f);

        MissionData missionData = new MissionData("Underground1", "None", "BattleScene", missionTypeIn, 
            cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, 
            missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //Underground2
    public MissionData GenerateUnderground2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Underground2 for position 38, reachable from suburbs and downtown picks; no
        // encounter logic and a zero start position.
        Debug.Log("MissionDataManager. Underground 2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(0f, 0f, 0f);

        MissionData missionData = new MissionData("Underground2", "None", "BattleScene", missionTypeIn, 
            cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, 
            missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //Chinatown 3
    public MissionData GenerateChinatown3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Chinatown3 for position 39 with no encounter logic and a zero start position.
        Debug.Log("MissionDataManager. Chinatown 3. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(0f, 0f, 0f);

        MissionData missionData = new MissionData("Chinatown3", "ChinaTownOB3", "BattleScene", missionTypeIn, 
            cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, missionDialogueOnCombatLoad, 
            missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //Industrial 3
    public MissionData GenerateOldIndustrial3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds OldIndustrial3 for position 40 with no encounter logic and a zero start position.
        Debug.Log("MissionDataManager. Industrial 3. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(0f, 0f, 0f);

        MissionData missionData = new MissionData("OldIndustrial3", "OldIndustrialOBG2", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //OUTSKIRTS

    //Outskirts 1
    public MissionData GenerateOutskirts1(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Outskirts1 for position 41 from start position (0, -0.02, 0); a type 0 request
        // passing encounterData[16] gets dialogue 27 and configuration 3.
        Debug.Log("MissionDataManager. Outskirts 1. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        int requestedPatrolConfig = requestedPatrolConfigIn;
        List<int> encountersLoadedFrom = new List<int>();

        if (missionTypeIn == 0)
        {
            EncounterData missionEncounterData = gameDataScript.encounterManager.encounterData[16];

            if (cmtsIn.occupyingGang == missionEncounterData.requiredGang && !gameDataScript.dialogueEncounterBools[missionEncounterData.dialogueEncounterID] && gameDataScript.missionDialogueDatabase.GetMainCharacterLevel() >= missionEncounterData.minimumCharacterLevel)
            {
                Debug.Log("MissionDataManager.GenerateOutskirts1. Adding from the past encounter.");
                requestedPatrolConfig = 3;
                missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(27, 2, cmtsIn);
                encountersLoadedFrom.Add(27);
            }
        }

        string contractorPrefabLocation = "";

        // The outskirts maps 1 to 3 share this start position.
        Vector3 missionStartTransformPosition = new Vector3(0f, -0.02f, 0f);

        MissionData missionData = new MissionData("Outskirts1", "OutskirtsOBG1", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, encountersLoadedFrom, contractorIdIn, contractorPrefabLocation, 
            missionStartTransformPosition);

        return missionData;
    }

    //Outskirts 2
    public MissionData GenerateOutskirts2(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Outskirts2 for position 42, contractor 5's encounter position, from start
        // position (0, -0.02, 0).
        Debug.Log("MissionDataManager. Outskirts 2. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        int requestedPatrolConfig = requestedPatrolConfigIn;
        List<int> encountersLoadedFrom = new List<int>();
        string contractorPrefabLocation = "";

        // Mission type 4 spawns the contractor from its prefab path with dialogue 31 and keeps the
        // caller's configuration.
        if (missionTypeIn == 4)
        {
            contractorPrefabLocation = contractorPrefabLocationStrings[contractorIdIn];

            spawnContractorInMap = true;

            requestedPatrolConfig = requestedPatrolConfigIn;

            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(31, 1, cmtsIn);

            encountersLoadedFrom.Add(31);
        }

        Vector3 missionStartTransformPosition = new Vector3(0f, -0.02f, 0f);

        MissionData missionData = new MissionData("Outskirts2", "OutskirtsOBG2", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //Outskirts 3
    public MissionData GenerateOutskirts3(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Outskirts3 for position 43 from start position (0, -0.02, 0).
        Debug.Log("MissionDataManager. Outskirts 3. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        List<int> encountersLoadedFrom = new List<int>();

        int leaderID = -1;
        if (cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }

        // A type 2 request with gang leader 8 gets dialogues 52 and 53 and configuration 3;
        // leaderID is -1 without a leader.
        if (missionTypeIn == 2 && leaderID == 8)
        {
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(52, 1, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(53, 1, cmtsIn);
            requestedPatrolConfigIn = 3;
        }

        string contractorPrefabLocation = "";

        Vector3 missionStartTransformPosition = new Vector3(0f, -0.02f, 0f);

        MissionData missionData = new MissionData("Outskirts3", "OutskirtsOBG3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //Old industrial 4
    public MissionData GenerateOldIndustrial4(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds OldIndustrial4 for position 44 with a friendly-character list that stays empty
        // unless the leader branch runs.
        Debug.Log("MissionDataManager. Old Industrial 4. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;

        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;


        List<CharacterContainer> friendlyCharacterContainers = new List<CharacterContainer>();

        int leaderID = -1;
        if (cmtsIn.thisTileGangLeader != null)
        {
            leaderID = cmtsIn.thisTileGangLeader.leaderID;
        }
        // A type 2 request with gang leader 4 gets dialogues 54 and 55, configuration 3 and two
        // generated friendly members.
        if (missionTypeIn == 2 && leaderID == 4)
        {
            missionDialoguePreCombat = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(54, 0, cmtsIn);
            missionDialogueOnCombatLoad = gameDataScript.missionDialogueDatabase.GetMissionDialogueFromID(55, 0, cmtsIn);
            requestedPatrolConfigIn = 3;

            // Level input from gangList[2].finalGangCharacterLevel, as in OldIndustrial2.
            int sirusGangMinimumGangCharacterLevel = gameDataScript.gangDataScript.gangList[2].finalGangCharacterLevel;

            friendlyCharacterContainers.Add(gameDataScript.gangDataScript.GenerateGangMember(0, LoadSaveManager.criminalID, cmtsIn, null, null, 3, 
                sirusGangMinimumGangCharacterLevel, 1, 1, 0, false, false, "Dirty Tony", string.Empty, string.Empty, -1));
            friendlyCharacterContainers.Add(gameDataScript.gangDataScript.GenerateGangMember(0, LoadSaveManager.criminalID, cmtsIn, null, null, 3, 
                sirusGangMinimumGangCharacterLevel, 0, 0, 0, false, false, "Luigi Bellini", string.Empty, string.Empty, -1));
        }

        string contractorPrefabLocation = "";

        MissionData missionData = new MissionData("OldIndustrial4", "OldIndustrialOBG3", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfigIn, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, friendlyCharacterContainers);

        return missionData;
    }

    //Outskirts4
    public MissionData GenerateOutskirts4(int missionTypeIn, int contractorIdIn, int requestedPatrolConfigIn, CityMapTileScript cmtsIn)
    {
        // Builds Outskirts4 for position 45 with no encounter logic.
        Debug.Log("MissionDataManager. Outskirts 4. Method called. Mission type: "
            + missionTypeIn + " contractor id: " + contractorIdIn + " city tile: " + cmtsIn.cityTileGridPosition);

        bool spawnContractorInMap = false;
        MissionDialogue missionDialoguePreCombat = null;
        MissionDialogue missionDialogueOnCombatLoad = null;
        MissionDialogue missionDialoguePostCombat = null;
        int requestedPatrolConfig = requestedPatrolConfigIn;
        List<int> encountersLoadedFrom = new List<int>();

        string contractorPrefabLocation = "";

        // Start position (-43.39, 0, -97.9), further from the origin than any other map's.
        Vector3 missionStartTransformPosition = new Vector3(-43.39f, 0f, -97.9f);

        MissionData missionData = new MissionData("Outskirts4", "OutskirtsOBG4", "BattleScene", 
            missionTypeIn, cmtsIn.cityTileGridPosition, requestedPatrolConfig, spawnContractorInMap, missionDialoguePreCombat, 
            missionDialogueOnCombatLoad, missionDialoguePostCombat, new List<int>(), contractorIdIn, contractorPrefabLocation, missionStartTransformPosition);

        return missionData;
    }

    //CONTRACTORS
    public IntVector2 GetContractorEncounterMissionNumberAndTroopUnits(int contractorIDIn)
    {
        // Linear search for the contractor ID, returning (mission position, enemy troop units)
        // from the same index of the parallel lists. Example: ID 3 is found at index 3 and returns
        // (28, 2), which leads to OldIndustrial1. The first match wins if an ID appears twice.
        for(int i = 0; i < contractorIDs.Count; i++)
        {
            if(contractorIDs[i] == contractorIDIn)
            {
                int missionID = contractorEncounterMissionID[i];
                int contractorEncountersEnemyTroopUnits = contractorEncounterEnemyTroopUnits[i];

                return new IntVector2(missionID, contractorEncountersEnemyTroopUnits);
            }
        }

        // An ID not in the list, such as 6, logs this warning and returns (-1, -1); -1 passed on
        // as a position reaches the dispatcher's default and yields null.
        Debug.LogWarning("MissionDataManager.GetContractorEncounterMissionNumber. Requested contractor ID " + contractorIDIn + " was not found");

        return new IntVector2(-1, -1);
    }

    //Creates a temporary character and adds them to the current level's allies
    public void CreateTemporaryAlly(string characterNameIn, List<int> charBaseStatsIn, List<int> charBaseSkillsIn, int armourIdIn,
        List<Vector2> selectedItemIdCountIn, List<Vector2> ammoIdCountIn, List<Vector2> equipmentIdCountIn, float agressionModiferToPassIn = 1)
    {
        // Builds a player-controlled temporary character and appends it to currentLevelAllyList.
        // The new ally counts toward the more-than-two-allies tests in Slum2, Downtown4 and
        // Downtown5 on later calls.
        Debug.Log("MissionDataManager.CreateTemporaryCharacter. Method called.");

        CharacterContainer temporaryCharacter = new CharacterContainer();

        // One Stat per value of the first list, in order; an empty list leaves charStatsList as
        // the container starts it.
        for (int i = 0; i < charBaseStatsIn.Count; i++)
        {
            Stat stat = new Stat(charBaseStatsIn[i]);
            temporaryCharacter.charStatsList.Add(stat);
        }

        // One Skill per value of the second list, in order.
        for (int i = 0; i < charBaseSkillsIn.Count; i++)
        {
            Skill skill = new Skill(charBaseSkillsIn[i]);
            temporaryCharacter.charSkillList.Add(skill);
        }

        temporaryCharacter.characterName = characterNameIn;
        temporaryCharacter.isPlayerControlled = true;
        temporaryCharacter.isTemporaryCharacter = true;
        // A contractor ID outside 0 to 5, so a search of contractorIDs would not find this
        // character.
        temporaryCharacter.contractorID = -5;
        temporaryCharacter.reputation = 0f;
        // Copies the level from allAlliesContainerList[0], so that list must not be empty when
        // this runs.
        temporaryCharacter.characterLevel = gameDataScript.allAlliesContainerList[0].characterLevel;
        temporaryCharacter.isAvailableForCombatMissions = true;
        temporaryCharacter.isOnCurrentTeam = true;
        // Portrait paths are built from the character name; Resources.Load returns null when no
        // asset exists at the path, so a name without a matching portrait leaves smallPortait
        // null.
        temporaryCharacter.fullCharacterPortrait = Resources.Load<Sprite>("CharacterPortraits/FullCharacterPortraits/Default");
        temporaryCharacter.smallPortait = Resources.Load<Sprite>("CharacterPortraits/" + temporaryCharacter.characterName);
        temporaryCharacter.prefabName = temporaryCharacter.characterName;
        temporaryCharacter.aggressionModiferToPass = agressionModiferToPassIn;
        temporaryCharacter.canAutonomouslySwitchToLethal = false;
        temporaryCharacter.canAutonomouslySwitchToNonLethal = false;
        temporaryCharacter.availableStatPoints = 0;

        // One false flag per perk, Enums.numberOfPerks in total, so no perk starts selected.
        for (int i = 0; i < Enums.numberOfPerks; i++)
        {
            temporaryCharacter.charPerkList.Add(false);
        }

        temporaryCharacter.availablePerkPoints = 0;

        temporaryCharacter.equippedArmor = gameDataScript.itemDataBase.CopyAndReturnItem(armourIdIn);
        // Item 0 goes in ahead of the passed items, so charSelectedItemsList holds one more entry
        // than selectedItemIdCountIn; with pairs (31, 1) and (3, 4) it ends with three entries.
        temporaryCharacter.charSelectedItemsList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(0));

        for (int i = 0; i < selectedItemIdCountIn.Count; i++)
        {
            // x is the item ID and y the count, each truncated to int.
            int itemID = (int)selectedItemIdCountIn[i].x;
            int itemCount = (int)selectedItemIdCountIn[i].y;
            temporaryCharacter.charSelectedItemsList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(itemID, itemCount));
        }

        // The sixth argument fills charAmmoList; the DowntownPark2 call passes (5, 12) in that
        // position, giving item 5 with count 12.
        for (int i = 0; i < ammoIdCountIn.Count; i++)
        {
            int ammoID = (int)ammoIdCountIn[i].x;
            int ammoCount = (int)ammoIdCountIn[i].y;
            temporaryCharacter.charAmmoList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(ammoID, ammoCount));
        }

        // The seventh argument fills charEquipmentList; every call in this class passes an empty
        // list there, so for those calls this loop does not run.
        for (int i = 0; i < equipmentIdCountIn.Count; i++)
        {
            int equipmentID = (int)equipmentIdCountIn[i].x;
            int equipmentCount = (int)equipmentIdCountIn[i].y;
            temporaryCharacter.charEquipmentList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(equipmentID, equipmentCount));
        }

        // Recalculation runs once stats, skills and gear are all in place, so the character is
        // complete before it joins the list.
        gameDataScript.RecalculateCharacter(temporaryCharacter, true);
        // Appends to the shared current-level list that the ally-count tests read.
        gameDataScript.currentLevelAllyList.Add(temporaryCharacter);
    }
}
