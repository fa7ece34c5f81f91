/*
 * Builds and keeps the 10x10 map of CityMapTileScript districts, for a new game or a loaded one. A
 * new game runs SetupNewCityMap: tiles take terrain and starting gang from the static [y][x]
 * tables, gang tiles are filled with members and handed to their gangs, leaders are created one
 * gang at a time through the shared gangPlacingLeaders index, and each contractor is hidden on a
 * tile of its gang. PlaceMainRackets needs those leaders, since it reads each gang's leader 0. A
 * loaded game calls PrepareCityMapForLoading, then CompleteLoadedGameMapSetup and
 * PlaceLoadedGangLeaders. Daily methods update crime, protection value and surveillance, while
 * RevealAlly and HandleRevealedAllyBeingFound track the contractor hints.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the same object as GameDataScript, which both setup methods fetch with GetComponent.
/// </summary>
public class CityMapDataScript : MonoBehaviour
{
    /// <summary>
    /// Set only by SetupNewCityMap and PrepareCityMapForLoading; every other method assumes one of
    /// them has run.
    /// </summary>
    public GameDataScript gameDataScript;

    //the city districts, columns A-J (Enums.districtLetters) by rows 0-9. Indexed [x, y]
    public int mapWidth = 10;
    /// <summary>
    /// These bound every loop and GetAdjacentTiles; the static tables hold 10 rows of 10, so larger
    /// values would overrun their [y][x] lookups.
    /// </summary>
    public int mapHeight = 10;
    /// <summary>
    /// Indexed [x, y] while the static tables are [y][x]: tile (3, 1) reads
    /// cityTileTerrainTypes[1][3], which is 5, Suburbs.
    /// </summary>
    public CityMapTileScript[,] tileDataArray;

    //allies whose possible locations have been marked on the map, but who haven't been found yet / every ally ever revealed
    public List<int> unfoundRevealedAllies = new List<int>();
    /// <summary>
    /// RevealAlly skips contractors in this list, so each is revealed at most once; finding an ally
    /// removes it only from unfoundRevealedAllies.
    /// </summary>
    public List<int> revealedAlliesAll = new List<int>();

    //environment type of each district, indexed [y][x] (row 0 is the top of the map). Also picks the city map texture (MouseMapScript)
    //0 Downtown, 1 Slum, 2 Industrial, 3 Chinatown, 4 Outskirts, 5 Suburbs (Enums.environmentTypeStrings)
    public static int[][] cityTileTerrainTypes = new int[][]
    {
        new int[] { 4, 4, 4, 5, 5, 5, 5, 4, 4, 4 },
        new int[] { 4, 2, 2, 5, 5, 5, 5, 5, 3, 4 },
        new int[] { 4, 2, 2, 0, 0, 0, 0, 3, 3, 4 },
        new int[] { 2, 2, 1, 0, 0, 0, 0, 3, 3, 4 },
        new int[] { 2, 2, 1, 0, 0, 0, 0, 0, 3, 4 },
        new int[] { 2, 1, 1, 1, 0, 0, 0, 1, 1, 4 },
        new int[] { 2, 1, 1, 1, 1, 0, 1, 1, 1, 4 },
        new int[] { 4, 2, 1, 1, 1, 1, 1, 1, 2, 4 },
        new int[] { 4, 2, 2, 2, 1, 1, 2, 2, 2, 4 },
        new int[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 }
    };

    //gang occupying each district at the start of a new game, indexed [y][x]
    //0 Mafia (downtown, chinatown), 1 Church (slums, docks), 2 Survivalists (west industrial, outskirts), 3 no criminal activity
    public static int[][] cityTileStartingGangs = new int[][]
    {
        new int[] { 2, 2, 2, 3, 3, 3, 3, 3, 3, 3 },
        new int[] { 2, 2, 2, 3, 3, 3, 3, 3, 0, 3 },
        new int[] { 2, 2, 2, 2, 0, 0, 0, 0, 0, 3 },
        new int[] { 2, 2, 1, 2, 0, 0, 0, 0, 0, 3 },
        new int[] { 2, 2, 1, 0, 0, 0, 0, 0, 0, 3 },
        new int[] { 2, 1, 1, 1, 0, 0, 0, 1, 1, 3 },
        new int[] { 2, 1, 1, 1, 1, 0, 1, 1, 1, 3 },
        new int[] { 2, 2, 1, 1, 1, 1, 1, 1, 1, 3 },
        new int[] { 2, 2, 2, 2, 1, 1, 1, 1, 1, 3 },
        new int[] { 2, 2, 2, 3, 3, 3, 3, 3, 3, 3 }
    };

    //tile difficulty (wealth level 1 Low, 2 Medium, 3 High) by environment type
    public List<int> environmentTypeTileDifficulties = new List<int>() { 3, 1, 2, 2, 1, 3 };

    //gang each contractor is found among (by contractor ID): Elena and Emilia with the survivalists, Ray and Arcadi with the mobsters, Edgar and Caia with the cultists
    public List<int> contractorStartingGangs = new List<int>() { 2, 2, 0, 0, 1, 1 };
    //daily chance that a contractor's location is revealed
    public int contractorDailyDiscoveryChance = 10;

    /// <summary>
    /// Index of the gang whose leaders are being created, set before each CreateGangLeaders so
    /// GetGangLeaderHomeTile, which has no gang parameter, reads that gang's tiles.
    /// </summary>
    int gangPlacingLeaders;

    /// <summary>
    /// Needs the gangs to exist in gangDataScript.gangList; it resets both ally lists and rebuilds
    /// every tile, so a second call starts a fresh map.
    /// </summary>
    public void SetupNewCityMap()
    {
        Debug.Log("CityMapDataScript.SetupNewCityMap. Method called.");
        gameDataScript = this.gameObject.GetComponent<GameDataScript>();
        // Tiles must exist with their environment type before the loop reads them.
        CreateCityMapTiles();
        unfoundRevealedAllies = new List<int>();
        revealedAlliesAll = new List<int>();

        List<Gang> gangList = gameDataScript.gangDataScript.gangList;
        // One list per gang, so a tile's occupyingGang doubles as the index into both this list
        // and gangList.
        List<List<CityMapTileScript>> tilesByGang = new List<List<CityMapTileScript>>();
        for (int i = 0; i < gangList.Count; i++)
        {
            tilesByGang.Add(new List<CityMapTileScript>());
        }

        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                CityMapTileScript tile = tileDataArray[x, y];
                // A value of 3 in the table means no criminal activity.
                tile.occupyingGang = cityTileStartingGangs[y][x];
                // Difficulty comes from the tile's environment type: Downtown (0) gives 3, a Slum
                // (1) gives 1.
                tile.SetTileDifficulty(environmentTypeTileDifficulties[tile.environmentType]);

                // Only gang tiles get members, crime and danger; other tiles keep none.
                if (tile.occupyingGang < (int)Enums.cityTileOccupier.NoCriminalActivity)
                {
                    //gang members, crime rate and danger level follow the troop units the gang holds in the district
                    Gang gang = gangList[tile.occupyingGang];
                    // Random.Range with ints excludes its maximum, so this adds 0 to 2: a
                    // difficulty 3 tile gets 4 to 6 troop units.
                    int troopUnits = tile.tileDifficulty + 1 + Random.Range(0, 3);
                    // For example, 5 troop units at 2 members per unit gives 10 members.
                    int numberOfMembers = Mathf.RoundToInt(troopUnits * gang.GetGangMembersPerTroopUnit());
                    for (int i = 0; i < numberOfMembers; i++)
                    {
                        // Each member takes the next value of the static criminalID counter, which
                        // is advanced after each one, so IDs don't repeat.
                        tile.tileGangMemberDataList.Add(new GangMemberScript(string.Empty, gang.gangId, LoadSaveManager.criminalID, gang.finalGangCharacterLevel, 0, 0));
                        LoadSaveManager.criminalID++;
                    }
                    // The tile's troops as a share of its maximum, scaled to 100.
                    tile.crimeRateActual = tile.GetTileTroopUnits() / tile.maxTileTroopUnits * 100f;
                    tile.CalculateAndReturnTileDangerLevel();
                    tilesByGang[tile.occupyingGang].Add(tile);
                }
            }
        }

        // Gangs receive their tile lists only after every tile is filled, and before leaders are
        // created from those tiles.
        for (int i = 0; i < gangList.Count; i++)
        {
            gameDataScript.gangDataScript.SetGangTiles(i, tilesByGang[i]);
        }

        //gang leaders take their home tiles from GetGangLeaderHomeTile
        for (int i = 0; i < gangList.Count; i++)
        {
            gangPlacingLeaders = i;
            gangList[i].CreateGangLeaders();
        }

        //each contractor waits in a district of the gang they are found among
        for (int i = 0; i < contractorStartingGangs.Count; i++)
        {
            // Candidates exclude leader tiles and tiles already holding a contractor, so two
            // contractors of one gang land on different tiles.
            List<CityMapTileScript> possibleTiles = new List<CityMapTileScript>();
            List<CityMapTileScript> gangTiles = gangList[contractorStartingGangs[i]].gangTiles;
            for (int j = 0; j < gangTiles.Count; j++)
            {
                if (!gangTiles[j].hasGangLeader && gangTiles[j].contractorID == -1)
                {
                    possibleTiles.Add(gangTiles[j]);
                }
            }
            // Needs at least one candidate: with none, Random.Range(0, 0) gives 0 and indexing the
            // empty list throws.
            CityMapTileScript contractorTile = possibleTiles[Random.Range(0, possibleTiles.Count)];
            contractorTile.contractorID = i;
            // RevealAlly's daily roll uses this per-tile copy of the chance.
            contractorTile.contractorDiscoveryChance = contractorDailyDiscoveryChance;
            Debug.Log("CityMapDataScript.SetupNewCityMap. Contractor " + i + " placed at: " + contractorTile.cityTileName);
        }

        Debug.Log("CityMapDataScript.SetupNewCityMap. Method complete.");
    }

    //the main bases (HQ rackets 0-2, one per gang) are placed in the home districts of the gang bosses
    public void PlaceMainRackets()
    {
        Debug.Log("CityMapDataScript.PlaceMainRackets. Method called.");
        List<Gang> gangList = gameDataScript.gangDataScript.gangList;
        for (int i = 0; i < gangList.Count; i++)
        {
            // Leader 0 is taken as the boss, so each gang must already have its leaders with home
            // tiles.
            GangLeader boss = gangList[i].gangLeaderList[0];
            CityMapTileScript tile = tileDataArray[(int)boss.homeLocationTile.x, (int)boss.homeLocationTile.y];

            // The gang ID is passed where a loaded racket passes its racket type, so gang 0-2
            // picks HQ racket type 0-2, at level 1.
            Racket mainRacket = gameDataScript.racketDataScript.CopyAndReturnRacket(gangList[i].gangId, 1);
            mainRacket.gameDataScript = gameDataScript;
            mainRacket.racketGridPos = tile.cityTileGridPosition;
            mainRacket.racketOwner = gangList[i].gangId;
            mainRacket.thisRacketGangLeaderID = boss.leaderID;
            // Taken from the static counter and advanced, so new rackets get distinct IDs; loaded
            // rackets keep their saved IDs.
            mainRacket.racketID = RacketDataScript.currentRacketID;
            RacketDataScript.currentRacketID++;
            //the main base is defended by the boss retinue
            mainRacket.racketDefenderList = new List<GangMemberScript>();

            // The tile and the gang hold the same Racket; HandleRacketRemoval clears both.
            tile.tileRacket = mainRacket;
            gangList[i].gangRackets.Add(mainRacket);
            Debug.Log("CityMapDataScript.PlaceMainRackets. " + RacketDataScript.racketStrings[mainRacket.racketType] + " placed at: " + tile.cityTileName);
        }
    }

    /// <summary>
    /// Returns the grid position of a random tile of gang gangPlacingLeaders whose hasGangLeader is
    /// false; this method does not set that flag.
    /// </summary>
    public Vector2 GetGangLeaderHomeTile()
    {
        List<CityMapTileScript> gangTiles = gameDataScript.gangDataScript.gangList[gangPlacingLeaders].gangTiles;
        List<CityMapTileScript> possibleTiles = new List<CityMapTileScript>();
        for (int i = 0; i < gangTiles.Count; i++)
        {
            if (!gangTiles[i].hasGangLeader)
            {
                possibleTiles.Add(gangTiles[i]);
            }
        }
        // As with contractors, an empty candidate list makes this index throw.
        return possibleTiles[Random.Range(0, possibleTiles.Count)].cityTileGridPosition;
    }

    //loaded game: blank districts, filled by CompleteLoadedGameMapSetup
    public void PrepareCityMapForLoading()
    {
        Debug.Log("CityMapDataScript.PrepareCityMapForLoading. Method called.");
        gameDataScript = this.gameObject.GetComponent<GameDataScript>();
        // Tiles get only position and terrain here; gangs, members and rackets come from the save
        // afterwards.
        CreateCityMapTiles();
    }

    void CreateCityMapTiles()
    {
        // A new array, so any earlier tiles and their data are dropped.
        tileDataArray = new CityMapTileScript[mapWidth, mapHeight];
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                tileDataArray[x, y] = new CityMapTileScript(new Vector2(x, y));
                tileDataArray[x, y].environmentType = cityTileTerrainTypes[y][x];
            }
        }
    }

    //loaded map data is a list of rows (y), each a list of tiles (x)
    public void CompleteLoadedGameMapSetup(List<List<CityMapTileDataContainer>> loadedMapData, List<RacketDataContainer> loadedRackets)
    {
        // Needs PrepareCityMapForLoading first, for the tiles and gameDataScript; loadedMapData
        // must hold mapHeight rows of mapWidth tiles.
        Debug.Log("CityMapDataScript.CompleteLoadedGameMapSetup. Method called. Rackets: " + loadedRackets.Count);
        List<Gang> gangList = gameDataScript.gangDataScript.gangList;

        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                // Saved data is [y][x], the tile array [x, y].
                CityMapTileDataContainer loadedTile = loadedMapData[y][x];
                CityMapTileScript tile = tileDataArray[x, y];
                tile.occupyingGang = loadedTile.occupyingGang;
                tile.isOccupyingGangKnown = loadedTile.isGangKnown;
                tile.SetTileDifficulty(loadedTile.difficultyLevel);
                tile.tileWealth = loadedTile.tileWealth;
                tile.crimeRateActual = loadedTile.crimeRateActual;
                tile.tileDangerLevel = loadedTile.tileDangerLevel;
                tile.surveillanceLevel = loadedTile.surveillanceLevel;
                tile.tileGangMemberDataList = loadedTile.tileGangMemberDataList;
                tile.contractorID = loadedTile.contractorID;
                tile.contractorDiscoveryChance = loadedTile.contractorDiscoverChance;
                // These run after every loaded field of the tile is set.
                tile.CheckIfDangerLevelKnown();
                tile.CheckIfTileWealthLevelKnown();
                tile.CheckIfCrimeRateKnown();
            }
        }

        for (int i = 0; i < loadedRackets.Count; i++)
        {
            RacketDataContainer loadedRacket = loadedRackets[i];
            // Rebuilt from the racket template for its type and level, then the saved fields
            // overwrite it.
            Racket racket = gameDataScript.racketDataScript.CopyAndReturnRacket(loadedRacket.racketType, loadedRacket.racketLevel);
            racket.gameDataScript = gameDataScript;
            racket.racketID = loadedRacket.racketID;
            racket.racketOwner = loadedRacket.racketOwner;
            racket.thisRacketGangLeaderID = loadedRacket.thisRacketGangLeaderID;
            racket.racketGridPos = loadedRacket.racketGridPos;
            racket.racketDefenderList = loadedRacket.racketDefenderList;
            racket.isPlayerAwareOfRacket = loadedRacket.isPlayerAwareOfRacket;
            racket.racketHasBeenFound = loadedRacket.racketHasBeenFound;
            racket.racketCanBeFound = loadedRacket.racketCanBeFound;
            // Recomputed after the awareness and found flags are restored.
            racket.CalculateAndReturnDetectionProgress();
            tileDataArray[(int)racket.racketGridPos.x, (int)racket.racketGridPos.y].tileRacket = racket;
        }

        //gangs take back their districts and the rackets on them
        for (int i = 0; i < gangList.Count; i++)
        {
            // Gang i collects every tile whose occupier is i, rebuilding the lists that
            // SetupNewCityMap built for a new game.
            List<CityMapTileScript> gangTiles = new List<CityMapTileScript>();
            for (int y = 0; y < mapHeight; y++)
            {
                for (int x = 0; x < mapWidth; x++)
                {
                    if (tileDataArray[x, y].occupyingGang == i)
                    {
                        gangTiles.Add(tileDataArray[x, y]);
                    }
                }
            }
            gameDataScript.gangDataScript.SetGangTiles(i, gangTiles);
        }
    }

    /// <summary>
    /// Needs the tiles from PrepareCityMapForLoading; each leader's home tile is marked.
    /// </summary>
    public void PlaceLoadedGangLeaders(List<GangLeader> leaders)
    {
        Debug.Log("CityMapDataScript.PlaceLoadedGangLeaders. Method called. Leaders: " + leaders.Count);
        for (int i = 0; i < leaders.Count; i++)
        {
            CityMapTileScript homeTile = tileDataArray[(int)leaders[i].homeLocationTile.x, (int)leaders[i].homeLocationTile.y];
            homeTile.hasGangLeader = true;
            homeTile.thisTileGangLeader = leaders[i];

            //a wandering leader away from home is also on the tile of the ambush
            CityMapTileScript currentTile = tileDataArray[(int)leaders[i].currentLocationTile.x, (int)leaders[i].currentLocationTile.y];
            currentTile.hasGangLeader = true;
            currentTile.thisTileGangLeader = leaders[i];
        }
    }

    /// <summary>
    /// Each Vector3 packs a tile and an ally: (4, 7, 2) marks tile [4, 7] as a possible location of
    /// contractor 2.
    /// </summary>
    public void LoadTilesMarkedAsPossiblyHavingAnAlly(List<Vector3> possibleAllyTiles)
    {
        for (int i = 0; i < possibleAllyTiles.Count; i++)
        {
            CityMapTileScript tile = tileDataArray[(int)possibleAllyTiles[i].x, (int)possibleAllyTiles[i].y];
            tile.isPossibleAllyTile = true;
            tile.possibleAllyID = (int)possibleAllyTiles[i].z;
        }
    }

    //marks the district of a contractor not yet revealed, and up to two districts around it, as possible ally locations
    //daily: each hidden contractor is revealed on a roll of its tile's discovery chance. Ally operation: one hidden contractor is revealed
    public void RevealAlly(bool isDailyReveal)
    {
        Debug.Log("CityMapDataScript.RevealAlly. Method called. Is daily reveal: " + isDailyReveal);
        List<CityMapTileScript> allyTilesToReveal = new List<CityMapTileScript>();
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                CityMapTileScript tile = tileDataArray[x, y];
                // Tiles with no contractor (-1) and contractors revealed before are skipped.
                if (tile.contractorID != -1 && !revealedAlliesAll.Contains(tile.contractorID))
                {
                    // A daily reveal keeps only tiles whose roll succeeds; an ally operation keeps
                    // every candidate here.
                    if (!isDailyReveal || gameDataScript.CheckIfIntRollSucceeds(tile.contractorDiscoveryChance))
                    {
                        allyTilesToReveal.Add(tile);
                    }
                }
            }
        }

        // With three hidden contractors an operation keeps one at random; a daily reveal may keep
        // several or none.
        if (!isDailyReveal && allyTilesToReveal.Count > 1)
        {
            allyTilesToReveal = new List<CityMapTileScript>() { allyTilesToReveal[Random.Range(0, allyTilesToReveal.Count)] };
        }

        for (int i = 0; i < allyTilesToReveal.Count; i++)
        {
            int allyID = allyTilesToReveal[i].contractorID;
            unfoundRevealedAllies.Add(allyID);
            revealedAlliesAll.Add(allyID);
            allyTilesToReveal[i].isPossibleAllyTile = true;
            allyTilesToReveal[i].possibleAllyID = allyID;

            // Range 1 gives up to eight neighbours, fewer at the edge: three at (0, 0).
            List<CityMapTileScript> adjacentTiles = GetAdjacentTiles(allyTilesToReveal[i].cityTileGridPosition, 1);
            // Two draws without replacement; a drawn tile already marked, for example for another
            // ally, keeps its ally ID but still uses a draw, so fewer than two new tiles may be
            // marked.
            for (int j = 0; j < 2 && adjacentTiles.Count > 0; j++)
            {
                int tilePos = Random.Range(0, adjacentTiles.Count);
                if (!adjacentTiles[tilePos].isPossibleAllyTile)
                {
                    adjacentTiles[tilePos].isPossibleAllyTile = true;
                    adjacentTiles[tilePos].possibleAllyID = allyID;
                }
                adjacentTiles.RemoveAt(tilePos);
            }
            Debug.Log("CityMapDataScript.RevealAlly. Revealed possible locations of ally: " + allyID);
        }
    }

    //the contractor has joined: clear their district and the possible locations marked for them
    public void HandleRevealedAllyBeingFound(int contractorID)
    {
        // The ID stays in revealedAlliesAll, so RevealAlly never reveals this contractor again.
        Debug.Log("CityMapDataScript.HandleRevealedAllyBeingFound. Method called. Contractor ID: " + contractorID);
        unfoundRevealedAllies.Remove(contractorID);
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                // Only markers for this contractor are cleared; other allies' markers stay.
                if (tileDataArray[x, y].isPossibleAllyTile && tileDataArray[x, y].possibleAllyID == contractorID)
                {
                    tileDataArray[x, y].SetNotPossibleAllyTile();
                }
                if (tileDataArray[x, y].contractorID == contractorID)
                {
                    tileDataArray[x, y].contractorID = -1;
                }
            }
        }
    }

    public void HandleRacketRemoval(Vector2 racketGridPos)
    {
        // The tile must hold a racket: with tileRacket null, reading racket.racketID throws.
        CityMapTileScript tile = tileDataArray[(int)racketGridPos.x, (int)racketGridPos.y];
        Racket racket = tile.tileRacket;
        Debug.Log("CityMapDataScript.HandleRacketRemoval. Method called. Racket ID: " + racket.racketID + " at: " + tile.cityTileName);
        // racketOwner is used as an index into gangList, so owner IDs must equal gang positions.
        Gang racketGang = gameDataScript.gangDataScript.gangList[racket.racketOwner];
        racketGang.RemoveRacketFromGangList(racket.racketID);
        tile.tileRacket = null;
        // Counts and upgrades are recomputed after the racket leaves the gang's list, so they
        // reflect only the rackets left.
        racketGang.CountRacketsOfEachType();
        racketGang.CalculateFinalGangUpgrades();
    }

    //called after Gang.RemoveGangLeader: the main base falls with its boss
    public void HandleLeaderRemoval(Vector2 gangLeaderPos)
    {
        Debug.Log("CityMapDataScript.HandleLeaderRemoval. Method called. Tile: " + gangLeaderPos);
        CityMapTileScript tile = tileDataArray[(int)gangLeaderPos.x, (int)gangLeaderPos.y];
        // Only the tile passed in is cleared; a leader's other tile, home or current, keeps its
        // marks.
        tile.hasGangLeader = false;
        tile.thisTileGangLeader = null;

        // The main base falls only if its recorded leader ID is no longer found in the owning
        // gang, which is why this runs after the leader is removed.
        if (tile.tileRacket != null && tile.tileRacket.isMainBase &&
            gameDataScript.gangDataScript.gangList[tile.tileRacket.racketOwner].GetGangLeaderWithPassedID(tile.tileRacket.thisRacketGangLeaderID) == null)
        {
            HandleRacketRemoval(gangLeaderPos);
        }
    }

    //tiles within range (not the tile itself)
    public List<CityMapTileScript> GetAdjacentTiles(Vector2 gridPos, int range)
    {
        // A square of side 2 * range + 1 clipped to the map, minus its centre: range 1 at (5, 5)
        // gives 8 tiles, range 2 gives 24.
        List<CityMapTileScript> adjacentTiles = new List<CityMapTileScript>();
        for (int x = (int)gridPos.x - range; x <= (int)gridPos.x + range; x++)
        {
            for (int y = (int)gridPos.y - range; y <= (int)gridPos.y + range; y++)
            {
                if (x >= 0 && x < mapWidth && y >= 0 && y < mapHeight && !(x == (int)gridPos.x && y == (int)gridPos.y))
                {
                    adjacentTiles.Add(tileDataArray[x, y]);
                }
            }
        }
        return adjacentTiles;
    }

    //each day the crime rate of a gang district rises with the troops the gang holds there (a full district adds 10%)
    public void CalculateDailyCrimeRateActualIncrease()
    {
        Debug.Log("CityMapDataScript.CalculateDailyCrimeRateActualIncrease. Method called.");
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                CityMapTileScript tile = tileDataArray[x, y];
                // Tiles with no criminal activity are skipped.
                if (tile.occupyingGang < (int)Enums.cityTileOccupier.NoCriminalActivity)
                {
                    tile.AdjustActualCrimeRate(tile.GetTileTroopUnits() / tile.maxTileTroopUnits * 10f);
                }
            }
        }
    }

    //value a gang sets on a district (read by Gang.GetValueToProtectionRatio): its daily income, the income of its racket, and the cost of the members lost there today
    public void CalculateTileProtectionPriority()
    {
        Debug.Log("CityMapDataScript.CalculateTileProtectionPriority. Method called.");
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                CityMapTileScript tile = tileDataArray[x, y];
                if (tile.occupyingGang < (int)Enums.cityTileOccupier.NoCriminalActivity)
                {
                    Gang gang = gameDataScript.gangDataScript.gangList[tile.occupyingGang];
                    // Reset to the district's income each call, so ratings don't carry over from
                    // earlier days.
                    tile.tileValueRating = tile.GetTileIncome();
                    if (tile.tileRacket != null)
                    {
                        tile.tileValueRating += tile.tileRacket.racketIncome;
                    }
                    for (int i = 0; i < gang.gangMembersLostInDistrictsToday.Count; i++)
                    {
                        // Each loss record is a Vector3 of district x, y and members lost; every
                        // matching record adds its count times the recruit cost, so 3 members at
                        // 50 each add 150.
                        if ((int)gang.gangMembersLostInDistrictsToday[i].x == x && (int)gang.gangMembersLostInDistrictsToday[i].y == y)
                        {
                            tile.tileValueRating += (int)gang.gangMembersLostInDistrictsToday[i].z * gang.costToRecruitGangMember;
                        }
                    }
                }
            }
        }
    }

    //intel fades by the decay rate (a fraction of the current level) each day
    public void DecayTileSurveillanceLevel(float decayRate)
    {
        Debug.Log("CityMapDataScript.DecayTileSurveillanceLevel. Method called. Decay rate: " + decayRate);
        for (int y = 0; y < mapHeight; y++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                // Proportional decay on every tile: a level of 40 at a rate of 0.1 passes 4 to
                // DecaySurveillanceLevel.
                tileDataArray[x, y].DecaySurveillanceLevel(tileDataArray[x, y].surveillanceLevel * decayRate);
            }
        }
    }
}
