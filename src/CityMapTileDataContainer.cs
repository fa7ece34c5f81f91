/*
 * Holds one city map tile's state: its occupying gang and whether that gang is known, danger,
 * crime, surveillance and wealth values, gang members on the tile, a contractor id with discovery
 * chance, and a difficulty level.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityMapTileDataContainer
{
    public int occupyingGang;
    public int tileDangerLevel;

    public float crimeRateActual;

    public float surveillanceLevel;

    public float tileWealth;

    public bool isGangKnown;

    public List<GangMemberScript> tileGangMemberDataList;

    public int contractorID;

    public int contractorDiscoverChance;
    public int difficultyLevel;

    /// <summary>
    /// Leaves every field at its default: numbers 0, isGangKnown false and tileGangMemberDataList
    /// null, so the list must be assigned before use.
    /// </summary>
    public CityMapTileDataContainer()
    {

    }


    public CityMapTileDataContainer(int occupyingGangIn, bool isGangKnownIn, float crimeRateActualIn, int tileDangerLevelIn, float surveillanceLevelIn, float tileWealthIn, List<GangMemberScript> tileGangMemberDataListIn, 
        int contractorIdIn, int contractorDiscoveryChanceIn, int difficultyLevelIn)
    {
        occupyingGang = occupyingGangIn;
            
        isGangKnown = isGangKnownIn;

        tileDangerLevel = tileDangerLevelIn;
        crimeRateActual = crimeRateActualIn;
        surveillanceLevel = surveillanceLevelIn;
        tileWealth = tileWealthIn;

        // Kept by reference, so later changes the caller makes to this list show up on the tile.
        tileGangMemberDataList = tileGangMemberDataListIn;

        contractorID = contractorIdIn;

        contractorDiscoverChance = contractorDiscoveryChanceIn;
        difficultyLevel = difficultyLevelIn;
    }

}
