/*
 * Holds the state of one city-map district: its grid position and name, wealth, crime rate,
 * occupying gang and defending gang members, plus an optional racket and gang leader. Surveillance
 * decides what the player may see. SetTileDifficulty computes a reveal threshold for each stat
 * from the occupying gang and the difficulty. IncreaseSurveillanceLevel raises and clamps the
 * level, then CheckIfSurveillanceRevealsNewInfo sets the known flags, and the string getters read
 * those flags to choose between real values and "Insufficient intel" or "?". occupyingGang must be
 * set before SetTileDifficulty, because every threshold indexes a table with it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

[System.Serializable]
public class CityMapTileScript
{

    public string cityTileName;
    public Vector2 cityTileGridPosition;
    public float tileWealth;
    public int environmentType;
    public int maxTileTroopUnits = 15;
    /// <summary>
    /// Percentage from 0 to 100: IncreaseSurveillanceLevel caps it at 100 and
    /// DecaySurveillanceLevel floors it at 0. Every reveal threshold in this class is compared
    /// against it.
    /// </summary>
    public float surveillanceLevel;
    public int tileValueRating;
    public float defendersToValueRatio;
    public int tileDifficulty;

    public bool tileWealthKnown;
    /// <summary>
    /// Surveillance level at which tileWealthKnown turns true, computed by
    /// SetSurveillanceLevelAtWhichTileWealthIsKnown.
    /// </summary>
    public float tileWealthDiscoveredAt;


    public int tileDangerLevel;
    public bool tileDangerLevelKnown;
    public float tileDangerLevelDiscoveredAt;

    /// <summary>
    /// Used as an index into the Enums gang tables (minSurveillanceToRevealGang,
    /// gangMembersPerTroopUnit, gangNameStrings); the value NoCriminalActivity marks a tile with no
    /// gang.
    /// </summary>
    public int occupyingGang;
    /// <summary>
    /// Once CheckIfSurveillanceRevealsNewInfo sets this true, this class never resets it, unlike
    /// the danger, wealth and crime flags.
    /// </summary>
    public bool isOccupyingGangKnown;

    /// <summary>
    /// Kept between 0 and 100 by AdjustActualCrimeRate, and used by GetTileIncome.
    /// </summary>
    public float crimeRateActual;
    public float crimeRateDiscoveredAt;
    public bool crimeRateKnown;

    /// <summary>
    /// Defenders on the tile; their count divided by the gang's members per troop unit gives the
    /// troop units behind the danger level.
    /// </summary>
    public List<GangMemberScript> tileGangMemberDataList;

    public bool isRaidActiveInThisTile;

    public bool isPossibleAllyTile;
    /// <summary>
    /// -1 means no possible ally; SetNotPossibleAllyTile puts it back to -1.
    /// </summary>
    public int possibleAllyID = -1;

    /// <summary>
    /// Separate from thisTileGangLeader being non-null: HasTileGangLeader checks only the
    /// reference, while GetGangLeaderString needs both.
    /// </summary>
    public bool hasGangLeader;
    public GangLeader thisTileGangLeader;

    /// <summary>
    /// Null when the tile has no racket, which is exactly what DoesThisTileHaveRacket tests.
    /// </summary>
    public Racket tileRacket;

    public List<int> racketBonusGangIDs = new List<int>();
    public List<int> racketBonusRacketIds = new List<int>();

    public List<RacketBonus> racketBonusList = new List<RacketBonus>();


    public bool isPlayerBase;

    public List<int> localEquipmentLevelBonus = new List<int>();
    public List<bool> localHotLoadedAmmo = new List<bool>();

    public int contractorDiscoveryChance;
    /// <summary>
    /// Starts at -1, the same default as possibleAllyID.
    /// </summary>
    public int contractorID = -1;


    /// <summary>
    /// Wealth starts at 1000 before any difficulty scaling, and every known flag starts false, so
    /// the string getters report insufficient intel until surveillance runs.
    /// </summary>
    public CityMapTileScript(Vector2 cityTileGridPositionIn)
    {
        // Assigned before the name is built, because GetCityDistrictString reads this field for
        // the letter.
        cityTileGridPosition = cityTileGridPositionIn;
        isPlayerBase = false;
        tileRacket = null;

        cityTileName = GetCityDistrictString(cityTileGridPosition);
        isOccupyingGangKnown = false;
        tileDangerLevelKnown = false;
        crimeRateKnown = false;
        tileWealth = 1000;
        tileWealthKnown = false;

        tileGangMemberDataList = new List<GangMemberScript>();

    }

    /// <summary>
    /// Builds a name from a column letter and a row number: x values 0 to 9 map to A to J, any
    /// other x adds no letter, and y is appended as an integer. For example x 2, y 5 gives "C5",
    /// while x 12, y 5 gives just "5".
    /// </summary>
    public string GetCityDistrictString(Vector2 cityTileGridPositionIn)
    {

        string cityTileNameToReturn = string.Empty;
        // The letter comes from the stored field's x, while the trailing number comes from the
        // argument's y.
        int adjustedGridPosNo = (int)cityTileGridPosition.x;

        if (adjustedGridPosNo == 0)
        {
            cityTileNameToReturn+= "A";
        }
        else if (adjustedGridPosNo == 1)
        {
            cityTileNameToReturn += "B";
        }
        else if (adjustedGridPosNo == 2)
        {
            cityTileNameToReturn += "C";
        }
        else if (adjustedGridPosNo == 3)
        {
            cityTileNameToReturn += "D";
        }
        else if (adjustedGridPosNo == 4)
        {
            cityTileNameToReturn += "E";
        }
        else if (adjustedGridPosNo == 5)
        {
            cityTileNameToReturn += "F";
        }
        else if (adjustedGridPosNo == 6)
        {
            cityTileNameToReturn += "G";
        }
        else if (adjustedGridPosNo == 7)
        {
            cityTileNameToReturn += "H";
        }
        else if (adjustedGridPosNo == 8)
        {
            cityTileNameToReturn += "I";
        }
        else if (adjustedGridPosNo == 9)
        {
            cityTileNameToReturn += "J";
        }

        // The cast truncates toward zero, so a y of 3.7 appends 3.
        cityTileNameToReturn += (int)cityTileGridPositionIn.y;

        return cityTileNameToReturn;



    }

    /// <summary>
    /// Stores the difficulty, scales wealth when the difficulty is 2 or more, then recomputes all
    /// three reveal thresholds, which depend on both difficulty and occupyingGang. Each call adds
    /// wealth again on top of the current value, so calling it twice raises wealth twice.
    /// </summary>
    public void SetTileDifficulty(int difficultyIn)
    {
        tileDifficulty = difficultyIn;

        if (tileDifficulty > 1)
        {
            AdjustTileWealthBasedOnDifficulty();
        }

        SetSurveillanceLevelAtWhichDangerLevelIsKnown();
        SetSurveillanceLevelAtWhichCrimeLevelIsKnown();
        SetSurveillanceLevelAtWhichTileWealthIsKnown();
    }

    public void AdjustTileWealthBasedOnDifficulty()
    {


        if (tileDifficulty > 1)
        {

            // only adjusts tile wealth for tiles of difficulty 2 or greater
            int difficulltyLevelIncrease = tileDifficulty - 1;
            // Adds half the current wealth for each difficulty step above 1, truncated to int:
            // from 1000, difficulty 2 adds 500 to reach 1500, and difficulty 3 adds 1000 to reach
            // 2000.
            int wealthIncreaseAmount = (int)(tileWealth/2 * difficulltyLevelIncrease);
            tileWealth = tileWealth + wealthIncreaseAmount;

            Debug.Log("CityMapTileScript.AdjustTileWealthBasedOnDifficulty. Tile pos: " + cityTileGridPosition + 
                " difficulty: " + tileDifficulty + " no wealth increases: " + difficulltyLevelIncrease + " increase amount: " + wealthIncreaseAmount +
                " final tile wealth: " + tileWealth);
        }
    }

    public int GetTileIncome()
    {
        // Wealth scaled by crime rate over 110, then truncated: wealth 1500 at crime rate 55
        // yields 750, and even at the 100 cap income is about 91% of wealth.
        int tileIncome = (int)(tileWealth * crimeRateActual/110f);
        return tileIncome;
    }







    public float GetTileTroopUnits()
    {

        float troopUnitsForCurrentCity = 0f;

        // Only gang values ordered below NoCriminalActivity are counted; the no-activity value and
        // anything above it give 0 units.
        if (occupyingGang < (int)Enums.cityTileOccupier.NoCriminalActivity)
        {
            // For example, 9 defenders at 3 members per troop unit give 3 units.
            troopUnitsForCurrentCity = tileGangMemberDataList.Count / Enums.gangMembersPerTroopUnit[occupyingGang];
        }

        return troopUnitsForCurrentCity;
    }

    public string GetDistrictSurveillanceLevelString()
    {
        // The "n0" format rounds to a whole number with group separators, so 42.6 shows as "43%".
        return surveillanceLevel.ToString("n0") + "%";
    }

    #region EVENTS STUFF

    public bool DoesThisTileHaveRacket()
    {

        if (tileRacket != null)
        {

            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// False both when there is no racket and when it exists but racketHasBeenFound is not set yet.
    /// The presence check runs first, so tileRacket is never read while null.
    /// </summary>
    public bool HasThisTileRacketBeenDetected()
    {


        if (DoesThisTileHaveRacket())
        {

            if (tileRacket.racketHasBeenFound)
            {
                return true;
            }
            else { return false; }
        }
        else
        {
            return false;
        }


    }



    /// <summary>
    /// Tests only the reference, not hasGangLeader, and logs on every call, including the calls
    /// from HasTileGangLeaderBeenDetected and the reveal check.
    /// </summary>
    public bool HasTileGangLeader()
    {

        if (thisTileGangLeader != null)
        {

            Debug.Log("CityMapTileScript.HasTileGangLeader. This tile has gang leader");
            return true;
        }
        else
        {

            Debug.Log("CityMapTileScript.HasTileGangLeader. This tile has NO gang leader");
            return false;
        }



    }

    public bool HasTileGangLeaderBeenDetected()
    {


        if (HasTileGangLeader())
        {
            if (thisTileGangLeader.hasBeenDetected)
            {
                return true;
            }
            else { return false; }
        }
        else
        {
            return false;
        }

    }

  

   

    /// <summary>
    /// Picks one defender at random and raises its level by one, leaving its specialisation
    /// untouched. Unity's integer Random.Range excludes its upper bound, so the index stays inside
    /// the list. An empty list only logs an error.
    /// </summary>
    public void LevelUpADefender()
    {

        if (tileGangMemberDataList.Count > 0)
        {
            int defenderToLevelUpPos = Random.Range(0, tileGangMemberDataList.Count);

            GangMemberScript defenderToLevelUp = tileGangMemberDataList[defenderToLevelUpPos];

            Debug.Log("CityMapTileScript.LevelUpADefender. Defender at pos: " + defenderToLevelUpPos + " Old Level : " + defenderToLevelUp.level +
                " old spec: " + defenderToLevelUp.specialisation);

            defenderToLevelUp.level++;

            Debug.Log("CityMapTileScript.LevelUpADefender. Defender at pos: " + defenderToLevelUpPos + " new Level : " + defenderToLevelUp.level +
                " new spec: " + defenderToLevelUp.specialisation);

        }
        else
        {
            Debug.LogError("CityMapTileScript.LevelUpADefender. (Not Critical) There's no defenders at this tile. Just letting you know.");
        }



    }

   

    /// <summary>
    /// Finds the first member with the ID, adds the level-ups and renames it. A specialisation is
    /// applied only when one is requested and the member has none, and that also sets
    /// leadershipLevel to 1, so an existing specialisation is never replaced. An unknown ID changes
    /// nothing.
    /// </summary>
    public void LevelUpCityTileCriminalWithID(int criminalIDIn, int numberOflevelUpsIn, string charNameIn, int specialisationToUpgradeToIn = Enums.Specialisation.NoSpec)
    {

        Debug.Log("CityMapTileScript.LevelUpCityTileCriminalWithID. Criminal ID: " + criminalIDIn + " number of level ups: " + numberOflevelUpsIn);
        for (int i = 0; i < tileGangMemberDataList.Count; i++)
        {
            if (tileGangMemberDataList[i].criminalID == criminalIDIn)
            {

                GangMemberScript criminalData = tileGangMemberDataList[i];
                Debug.Log("CityMapTileScript.LevelUpCityTileCriminalWithID. Levelled up Criminal ID: " + criminalIDIn + " number of level ups: " + numberOflevelUpsIn);
                criminalData.level =  criminalData.level + numberOflevelUpsIn;
              
                criminalData.criminalName = charNameIn;
                if (specialisationToUpgradeToIn != Enums.Specialisation.NoSpec && criminalData.specialisation == Enums.Specialisation.NoSpec)
                {

                    criminalData.specialisation = specialisationToUpgradeToIn;


                    criminalData.leadershipLevel = 1;
                }

                break;
            }
        }

    }

    public void SetNameOfCriminalWithID()
    {


   

    }

    public void RemoveGangMemberWithIDFromTile(int criminalIDIn)
    {



        Debug.Log("CityMapTileScript.RemoveGangMemberWithIDFromTile. ID: " + criminalIDIn);
        // Walks from the end and removes only the first match found there, so with duplicate IDs
        // the last one is removed. An absent ID leaves the list unchanged.
        for (int i = tileGangMemberDataList.Count -1; i  > -1; i--)
        {
            if (tileGangMemberDataList[i].criminalID == criminalIDIn)
            {

                Debug.Log("CityMapTileScript.RemoveGangMemberWithIDFromTile. FOUND & REMOVED ID From tile gang data: " + criminalIDIn);
                tileGangMemberDataList.RemoveAt(i);
                break;
            }
        }

    }

    public void SetNotPossibleAllyTile()
    {
        isPossibleAllyTile = false;


        possibleAllyID = -1;
    }


    #endregion

    #region GANG OWNER INTEL STUFF

    /// <summary>
    /// Returns the Unknown enum value until the gang is known, and otherwise the stored
    /// occupyingGang; both inner branches yield the same number, so a no-activity tile returns
    /// NoCriminalActivity.
    /// </summary>
    public int GetOccupyingGangInt()
    {
        int occupyingGangToReturn = -1;



        if (!isOccupyingGangKnown)
        {

            occupyingGangToReturn = (int)Enums.cityTileOccupier.Unknown;
        }

        else
        {
            int calculatedOccupyingGang = occupyingGang;

            if (calculatedOccupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                occupyingGangToReturn = (int)Enums.cityTileOccupier.NoCriminalActivity;
            }
            else
            {
                occupyingGangToReturn = calculatedOccupyingGang;
            }




        }


        return occupyingGangToReturn;
    }

    public string GetOccupyingGangName()
    {
        int gangInt = GetOccupyingGangInt();
        // The index may be Unknown or NoCriminalActivity, so gangNameStrings is looked up with
        // those values as well as real gangs.
        return Enums.gangNameStrings[gangInt];
    }

    public string GetOccupyingGangNameString()
    {

        if (isOccupyingGangKnown)
        {


            // Gives the no-activity case its own text before falling back to the table lookup.
            if (occupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                return "No Gang Activity";
            }
            else
            {
                return GetOccupyingGangName();
            }

        }
        else
        {

            return "Gang Unknown";

        }

    }

    #endregion

    #region DANGER LEVEL STUFF

    /// <summary>
    /// Threshold is 1.5 times the gang's reveal level plus a per-difficulty extra and a fixed
    /// extra. With made-up values of 20 for the gang, difficulty 2, 5 per level and 10 fixed, it is
    /// 30 + 10 + 10 = 50.
    /// </summary>
    public void SetSurveillanceLevelAtWhichDangerLevelIsKnown()
    {

        float surveillanceLevelThatGangIsDiscovered = Enums.minSurveillanceToRevealGang[occupyingGang];

        tileDangerLevelDiscoveredAt = surveillanceLevelThatGangIsDiscovered * 1.5f +
            tileDifficulty * Enums.additionalIntelToRevealDangerLevelPerDifficultyLevel +
            Enums.additionalIntelToRevealDangerLevel;
    }

    /// <summary>
    /// Sets the flag either way from the current level, so it can turn false again. It runs only
    /// from CheckIfSurveillanceRevealsNewInfo, not after DecaySurveillanceLevel.
    /// </summary>
    public void CheckIfDangerLevelKnown()
    {
        if (surveillanceLevel >= tileDangerLevelDiscoveredAt)
        {
            tileDangerLevelKnown = true;
        }
        else
        {
            tileDangerLevelKnown = false;
        }
    }

    public int GetTileDangerLevel()
    {
        return tileDangerLevel;
    }

    public string GetTileDangerLevelString()
    {
        // Danger is shown only after the gang is known; a no-activity tile reports 0 without
        // needing tileDangerLevelKnown.
        if (isOccupyingGangKnown)
        {
            if (occupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                return "District Danger Level is: <color=cyan>" + 0 + "</color>";
            }
            else if (tileDangerLevelKnown)
            {
                return "This district's Danger Level is: <color=cyan>" + tileDangerLevel + "</color>";
            }
            else
            {
                return "<color=cyan>Insufficient intel</color> to determine this district's Danger Level.";
            }

        }
        else
        {
            return "<color=cyan>Insufficient intel</color> to determine this district's Danger Level.";
        }

    }

    public string GetTileDangerLevelShortString()
    {
        // Same rules as the long form, with "?" for every hidden case.
        if (isOccupyingGangKnown)
        {
            if (occupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                return "Level: " + 0 + "";
            }
            else if (tileDangerLevelKnown)
            {
                return "Level: " + tileDangerLevel + "";
            }
            else
            {
                return "?";
            }

        }
        else
        {
            return "?";
        }

    }

    /// <summary>
    /// Converts troop units into a level from 0 to 4: the quotient is truncated, any non-zero
    /// troops give at least 1, and the result is capped at 4. With a made-up 3 units per level, 2
    /// units give 1, 7 give 2 and 20 give 4. The result is also stored in tileDangerLevel.
    /// </summary>
    public int CalculateAndReturnTileDangerLevel()
    {
        float tileTroopUnits = GetTileTroopUnits();

        tileDangerLevel = (int) (tileTroopUnits / Enums.troopUnitsPerDangerLevel);

        if (tileDangerLevel == 0 && tileTroopUnits > 0) // rounds it up to level 1 if tile units is greater than 0 but troopUnitsPerDangerLevel isn't reached
        {
            tileDangerLevel = 1;
        }
        else if (tileDangerLevel > 4)
        {
            tileDangerLevel = 4;
        }

        return tileDangerLevel;

    }

    #endregion

    #region TILE WEALTH STUFF

    public void SetSurveillanceLevelAtWhichTileWealthIsKnown()
    {

        float surveillanceLevelThatGangIsDiscovered = Enums.minSurveillanceToRevealGang[occupyingGang];

        // Wealth uses twice the gang reveal level, more than the danger threshold's 1.5 when the
        // extras are equal.
        tileWealthDiscoveredAt = surveillanceLevelThatGangIsDiscovered * 2f +
            tileDifficulty * Enums.additionalIntelToRevealTileWealthPerDifficultyLevel +
            Enums.additionalIntelToRevealTileWealth;
    }

    public void CheckIfTileWealthLevelKnown()
    {
        // Recomputed either way, like the danger check.
        if (surveillanceLevel >= tileWealthDiscoveredAt)
        {
            tileWealthKnown = true;
        }
        else
        {
            tileWealthKnown = false;
        }
    }

    /// <summary>
    /// The wealth level comes from tileDifficulty, not tileWealth, and GetTileWealthLevelString
    /// uses it as an index into Enums.districtWealthLevel.
    /// </summary>
    public int GetTileWealthLevel()
    {

        return tileDifficulty;
    }

    public string GetTileWealthLevelString()
    {
        if (tileWealthKnown)
        {
            return "This district Wealth Level is: <color=cyan>" + Enums.districtWealthLevel[GetTileWealthLevel()] + "</color>";
        }
        else
        {
            return "<color=cyan>Insufficient intel</color> to determine this district's wealth.";
        }
    }

    public string GetTileWealthLevelStringShort()
    {
        if (tileWealthKnown)
        {
            // Difficulty below 2 reads Low, exactly 2 reads Med, and anything higher reads High.
            if (tileDifficulty < 2)
            {
                return "Level: Low";
            }

            else if (tileDifficulty == 2)
            {
                return "Level: Med";
            }

            else
            {
                return "Level: High";
            }
        }
        else
        {
            return "?";
        }
    }

    #endregion

    #region CRIME RATE STUFF

    public void SetSurveillanceLevelAtWhichCrimeLevelIsKnown()
    {

        float surveillanceLevelThatGangIsDiscovered = Enums.minSurveillanceToRevealGang[occupyingGang];

        // Crime rate uses a multiplier of 3 on the gang reveal level, the largest of the three
        // thresholds.
        crimeRateDiscoveredAt = surveillanceLevelThatGangIsDiscovered * 3f +
            tileDifficulty * Enums.additionalIntelToRevealCrimeRatePerDifficultyLevel +
            Enums.additionalIntelToRevealCrimeRate;
    }

    public void CheckIfCrimeRateKnown()
    {
        if (surveillanceLevel >= crimeRateDiscoveredAt)
        {
            crimeRateKnown = true;
        }
        else
        {
            crimeRateKnown = false;
        }
    }

    public float GetDistrictCrimeRate()
    {
        return crimeRateActual;
    }

    public string GetDistrictCrimeRateString()
    {
        if (isOccupyingGangKnown)
        {
            if (occupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                return "This district's Crime Rate is <color=cyan>0%</color>";
            }
            else
            {
                if (crimeRateKnown)
                {
                    // "F0" rounds to a whole percent, so 37.6 shows as 38.
                    return "This district's Crime Rate is <color=cyan>" + crimeRateActual.ToString("F0") + "</color>%";
                }
                else
                {

                    return "<color=cyan>Insufficient intel</color> to determine this district's Crime Rate.";
                }
            }
        }
        else
        {
            return "<color=cyan>Insufficient intel</color> to determine this district's Crime Rate.";
        }
    }

    public string GetDistrictCrimeRateShortString()
    {
        if (isOccupyingGangKnown)
        {
            if (occupyingGang == (int)Enums.cityTileOccupier.NoCriminalActivity)
            {
                return "Crime Rate: " + 0 + "%";
            }
            else
            {
                if (crimeRateKnown)
                {
                    return "Crime Rate: " + crimeRateActual.ToString("F0") + "%";
                }
                else
                {

                    return "?";
                }
            }
        }
        else
        {
            return "?";
        }
    }


    #endregion

    #region CRIMERATE DECREASE STUFF

    /// <summary>
    /// Computes a negative change of 1.5 times the gang's members per troop unit for each removed
    /// criminal, applies it through AdjustActualCrimeRate, and returns the change as x and the
    /// clamped new rate as y. With 2 criminals and 3 members per unit the change is -9, so a rate
    /// of 40 becomes 31, and a rate of 5 becomes 0 while x still reports -9.
    /// </summary>
    public Vector2 DecreaseCrimeRateFromCriminalsRemovedFromTile(int numberOfCriminalsRemovedIn)
    {

        float crimeRateReductionPerCriminal = numberOfCriminalsRemovedIn * 1.5f * Enums.gangMembersPerTroopUnit[occupyingGang] * -1;
        Debug.Log("CityMapTileScript.DecreaseCrimeRateCriminalsRemovedFromTile. Number of criminals to remove: " +
            numberOfCriminalsRemovedIn + " crime rate reduction: " + crimeRateReductionPerCriminal);

        float adjustedCrimeRate = AdjustActualCrimeRate(crimeRateReductionPerCriminal);

        Vector2 changeInAndNewCrimeRateVector = new Vector2(crimeRateReductionPerCriminal, adjustedCrimeRate);
        return changeInAndNewCrimeRateVector;
    }

    public float AdjustActualCrimeRate(float crimeRateIncreaseIn)
    {
       

        // Positive values raise the rate and negative ones lower it; the result is clamped to 0 to
        // 100 and returned.
        crimeRateActual = crimeRateActual + crimeRateIncreaseIn;
        if (crimeRateActual > 100)
        {
            crimeRateActual = 100;
        }
        else if (crimeRateActual < 0)
        {
            crimeRateActual = 0;
        }


        return crimeRateActual;

    }




    #endregion

    #region RACKET STUFF


    /// <summary>
    /// Compares surveillance with the racket's threshold directly, whereas the short form tests
    /// racketHasBeenFound, which also needs racketCanBeFound, so the two texts can disagree.
    /// </summary>
    public string GetRacketString()
    {
        if (tileRacket != null)
        {
            Racket currentRacket = tileRacket;

            if (surveillanceLevel >= currentRacket.intelLevelRequiredToFindRacket)
            {
                return "A " + Enums.gangNameStrings[currentRacket.racketOwner] + " Racket has been detected in this district. This is a level " + currentRacket.racketLevel + " facility, with a danger level of x.";



            }

            else
            {
                return "<color=cyan>Insufficient intel</color> to determine if an enemy racket has been established in this district.";
            }


        }
        else
        {
            return "<color=cyan>Insufficient intel</color> to determine if an enemy racket has been established in this district.";
        }
    }

    public string GetRacketStringShort()
    {
        if (DoesThisTileHaveRacket())
        {

            if (tileRacket.racketHasBeenFound)
            {
                // racketType is used as an index into RacketDataScript.racketStrings.
                return RacketDataScript.racketStrings[tileRacket.racketType];

            }
            else
            {
                return "?";

            }
        }
        else
        {
            return "?";
        }
    }

    #endregion

    #region GANG LEADER STUFF


    public string GetGangLeaderString()
    {



        if (thisTileGangLeader != null)
        {
            // The leader is named only if hasGangLeader is set, it has been detected, and its home
            // tile is this tile; isBoss then picks the boss or lieutenant wording.
            if (hasGangLeader && thisTileGangLeader.hasBeenDetected && thisTileGangLeader.homeLocationTile == cityTileGridPosition)
            {

                GangLeader currentGangLeader = thisTileGangLeader;

                if (currentGangLeader.isBoss)
                {
                    return currentGangLeader.leaderName + ", the " + Enums.gangNameStrings[currentGangLeader.gangNumber] + " boss is located in this district. ";
                }
                else
                {
                    return currentGangLeader.leaderName + ", a " + Enums.gangNameStrings[currentGangLeader.gangNumber] + " lieutenant is located in this district. ";
                }




            }

            else
            {
                return "<color=cyan>Insufficient intel</color> to determine if a gang leader is located in this district.";
            }


        }
        else
        {
            return "<color=cyan>Insufficient intel</color> to determine if a gang leader is located in this district.";
        }
    }

    public string GetGangLeaderStringShort()
    {

        if (thisTileGangLeader != null)
        {
            // Checks presence and detection but not the home tile, and returns the same label for
            // every detected leader.
            if (hasGangLeader && thisTileGangLeader.hasBeenDetected)
            {

                GangLeader currentGangLeader = thisTileGangLeader;
               
                    return "Lieutenant";




            }

            else
            {
                return "?";
            }


        }
        else
        {
            return "?";
        }


    }
    #endregion

    #region SURVEILLANCE LEVEL STUFF

    /// <summary>
    /// Lowers surveillance to a floor of 0 without re-running the known checks, so the flags keep
    /// their values until the next increase.
    /// </summary>
    public void DecaySurveillanceLevel(float decayAmountIn)
    {
        surveillanceLevel = surveillanceLevel - decayAmountIn;
        if (surveillanceLevel < 0)
        {
            surveillanceLevel = 0;
        }

    }

    /// <summary>
    /// Raises surveillance to a cap of 100, then re-evaluates everything that surveillance can
    /// reveal.
    /// </summary>
    public void IncreaseSurveillanceLevel(float surveillanceLevelIncrease)
    {
        Debug.Log("CityMapTileScript.IncreaseSurveillanceLevel. current surveillance level: " + surveillanceLevel +
            " Increase: " + surveillanceLevelIncrease);
        surveillanceLevel = surveillanceLevel + surveillanceLevelIncrease;
        if (surveillanceLevel > 100f)
        {
            surveillanceLevel = 100f;
        }
        CheckIfSurveillanceRevealsNewInfo();
    }


    /// <summary>
    /// Each reveal reads only surveillanceLevel and its own threshold, so their order does not
    /// matter. Gang, leader and racket discoveries are one-way here, only ever set true, while the
    /// three Check calls can also clear their flags. Leader detection also needs canBeFound and a
    /// home tile equal to this tile; racket discovery needs racketCanBeFound.
    /// </summary>
    public void CheckIfSurveillanceRevealsNewInfo()
    {

        Debug.Log("CityMapTileScript.CheckIfSurveillanceRevealsNewInfo. Method called");

        if (!isOccupyingGangKnown)
         {

             if (surveillanceLevel >= Enums.minSurveillanceToRevealGang[occupyingGang])
             {
                 isOccupyingGangKnown = true;
                 Debug.Log("CityMapTileScript.CheckIfurveillanceRevealsNewInfo. Gang owner " + occupyingGang + " revealed at: " + cityTileGridPosition);
             }

         }
  


        CheckIfDangerLevelKnown();
        CheckIfTileWealthLevelKnown();
        CheckIfCrimeRateKnown();


       


        if (HasTileGangLeader())
        {

            if (thisTileGangLeader.canBeFound &&
                surveillanceLevel >= thisTileGangLeader.foundAtSurveillanceLevel &&
                cityTileGridPosition == thisTileGangLeader.homeLocationTile)
            {
                thisTileGangLeader.hasBeenDetected = true;
                Debug.Log("CityMapTileScript.CheckIfurveillanceRevealsNewInfo. Discovered gang leader at: " + cityTileGridPosition);
            }

        }

        if (DoesThisTileHaveRacket())
        {

            Debug.Log("CityMapTileScript.CheckIfSurveillanceRevealsNewInfo. Intel required to reveal racket: " + tileRacket.intelLevelRequiredToFindRacket);
            if (tileRacket.racketCanBeFound &&
                surveillanceLevel >= tileRacket.intelLevelRequiredToFindRacket)
            {
                Debug.Log("CityMapTileScript.CheckIfurveillanceRevealsNewInfo. Discovered racket at: " + cityTileGridPosition);
                tileRacket.racketHasBeenFound = true;
            }
        }







    }

    







    #endregion

}
