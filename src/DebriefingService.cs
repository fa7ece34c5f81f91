/*
 * Data holders that carry the results of a surveillance or a mission to the debriefing display.
 * DebriefingData has two constructors: one records which tile facts a surveillance revealed and
 * derives newInfoDiscovered from them. The other records combat results, crime-rate and reputation
 * changes and a bonus objective, and copies the tile's current crime rate.
 * DebriefingBonusObjective stores its kind as an int chosen by the constructor used, and the two
 * string classes hold text for display.
 */
using UnityEngine;

public class DebriefingData
{
    public int debriefingType;
    /// <summary>
    /// Stays empty unless the mission constructor supplies it.
    /// </summary>
    public string outcomeType = string.Empty;

    public CityMapTileScript cityMapTileScript;
    public bool gangDiscovered;
    public bool dangerLevelDiscovered;
    public bool tileWealthDiscovered;
    public bool crimeRateDiscovered;
    public bool leaderDiscovered;
    public bool racketDiscovered;
    /// <summary>
    /// Set only by the surveillance constructor: true when any of its six discovery flags is true.
    /// </summary>
    public bool newInfoDiscovered;
    public float intelGained;
    public int missionDuration;

    /// <summary>
    /// Copied from the tile when the mission constructor runs; later changes to the tile do not
    /// update it.
    /// </summary>
    public float currentCrimeRate;
    public float crimeRateReduction;
    public float reputationChange;

    public int criminalsDisabled;
    public int criminalsKilled;
    public int criminalsFled;

    public int alliesKO;
    public int alliesFled;
    public int damageDealt;
    public int damageTaken;
    public bool gangLieutentantEliminated;
    public bool gangLieutenantAssassinated;

    public bool gangLeaderEliminated;
    public string gangLeaderName;
    public Sprite gangLeaderPortrait;

    public bool racketDestroyed;

    public DebriefingBonusObjective debriefingBonusObjective;


    /// <summary>
    /// Surveillance debrief: the combat and mission fields keep their defaults of zero, false or
    /// null.
    /// </summary>
    public DebriefingData(int debriefingTypeIn, CityMapTileScript cityMapTileScriptIn, bool gangDiscoveredIn,
        bool tileWealthDiscoveredIn, bool crimeRateDiscoveredIn, bool dangerLevelDiscoveredIn,
        bool leaderDiscoveredIn, bool racketDiscoveredIn, float intelGainedIn)
    {
        debriefingType = debriefingTypeIn;
        cityMapTileScript = cityMapTileScriptIn;
        gangDiscovered = gangDiscoveredIn;
        dangerLevelDiscovered = dangerLevelDiscoveredIn;
        tileWealthDiscovered = tileWealthDiscoveredIn;
        crimeRateDiscovered = crimeRateDiscoveredIn;
        leaderDiscovered = leaderDiscoveredIn;
        racketDiscovered = racketDiscoveredIn;
        intelGained = intelGainedIn;


        // A single discovery, such as the crime rate alone, is enough to set newInfoDiscovered; a
        // surveillance that revealed nothing leaves it false.
        if (gangDiscovered || crimeRateDiscovered || dangerLevelDiscovered || leaderDiscovered || racketDiscovered || tileWealthDiscovered)
        {
            Debug.Log("DebriefingData.Constructor. New information has discovered by this surveillance.");
            newInfoDiscovered = true;
        }
        else
        {
            newInfoDiscovered = false;
        }

        Debug.Log("DebriefingData.Constructor: Gang Disc: " + gangDiscovered + " Danger Level Disc: " + dangerLevelDiscovered +
           " Crime Rate Disc: " + crimeRateDiscovered + " New Info: " + newInfoDiscovered +
           "/ Leader discovered: " + leaderDiscovered);
    }

    /// <summary>
    /// Mission debrief: the discovery flags are cleared and intelGained is set to 0 here. The tile
    /// argument must be non-null, because its crime rate is read.
    /// </summary>
    public DebriefingData(int debriefingTypeIn, string outcomeTypeIn, int missionDurationIn, CityMapTileScript cityMapTileScriptIn, float reputationChangeIn, int criminalsDisabledIn, int criminalsKilledIn, int criminalsFledIn,
        float crimeRateReductionIn, float intelGainedIn, int alliesKoIn, int alliesFledIn, int damageDealtIn, int damageTakenIn, bool gangLieutenantEliminatedIn,
        bool gangLieutenantAssassinatedIn, bool gangLeaderEliminatedIn, string gangLeaderNameIn, Sprite gangLeaderPortraitIn,
        DebriefingBonusObjective debriefingBonusObjectiveIn, bool racketDestroyedIn)
    {
        outcomeType = outcomeTypeIn;

        debriefingType = debriefingTypeIn;
        missionDuration = missionDurationIn;
        cityMapTileScript = cityMapTileScriptIn;
        reputationChange = reputationChangeIn;
        crimeRateReduction = crimeRateReductionIn;
        currentCrimeRate = cityMapTileScript.crimeRateActual;

        gangDiscovered = false;
        crimeRateDiscovered = false;
        dangerLevelDiscovered = false;
        leaderDiscovered = false;
        racketDiscovered = false;
        intelGained = 0;

        criminalsDisabled = criminalsDisabledIn;
        criminalsKilled = criminalsKilledIn;
        criminalsFled = criminalsFledIn;

        alliesKO = alliesKoIn;
        alliesFled = alliesFledIn;
        damageDealt = damageDealtIn;
        damageTaken = damageTakenIn;

        gangLieutentantEliminated = gangLieutenantEliminatedIn;
        gangLieutenantAssassinated = gangLieutenantAssassinatedIn;
        gangLeaderEliminated = gangLeaderEliminatedIn;
        gangLeaderName = gangLeaderNameIn;
        gangLeaderPortrait = gangLeaderPortraitIn;

        racketDestroyed = racketDestroyedIn;

        debriefingBonusObjective = debriefingBonusObjectiveIn;
    }


}
public class DebriefingBonusObjective
{
    /// <summary>
    /// The ordinals, 0 for PreventEnemiesFleeing and 1 for Escort, match the ints the constructors
    /// store in bonusDebriefingType.
    /// </summary>
    public enum bonusDebriefingTypeEnum
    {
        PreventEnemiesFleeing,
        Escort
    }

    /// <summary>
    /// -1 from the default constructor, 0 for preventing fleeing, and 1 for escort.
    /// </summary>
    public int bonusDebriefingType;

    public int bonusCash;

    // escorting objective
    public bool escortCharacterEscaped;

    // preventing fleeing objective
    public string escapingEnemiesOutcomeString = string.Empty;

    public int totalEscapingEnemies;
    public int escapingEnemiesStopped;
    public int escapingEnemiesPlayerLootLevel;
    public int maxEscapingEnemiesForStrategicVictory;

    /// <summary>
    /// No bonus objective: the type is -1 and every other field keeps its default.
    /// </summary>
    public DebriefingBonusObjective()
    {
        bonusDebriefingType = -1;
    }

    /// <summary>
    /// Escort objective: records whether the escorted character escaped and the cash bonus.
    /// </summary>
    public DebriefingBonusObjective(bool escortCharacterEscapedIn, int bonusCashIn)
    {
        bonusDebriefingType = 1;
        escortCharacterEscaped = escortCharacterEscapedIn;    
        bonusCash = bonusCashIn;
    }

    /// <summary>
    /// Fleeing objective: records how many enemies tried to escape, how many were stopped, the most
    /// allowed for a strategic victory, and an outcome text.
    /// </summary>
    public DebriefingBonusObjective(int totalEscapingEnemiesIn, int escapingEnemiesStoppedIn,
        int maxEscapingEnemiesForStrategicVictoryIn, string escapingOutcomeStringIn, int bonusCashIn )
    {
        bonusDebriefingType = 0;
        totalEscapingEnemies = totalEscapingEnemiesIn;
        escapingEnemiesStopped = escapingEnemiesStoppedIn;
        maxEscapingEnemiesForStrategicVictory = maxEscapingEnemiesForStrategicVictoryIn;
        escapingEnemiesOutcomeString = escapingOutcomeStringIn;
        bonusCash = bonusCashIn;
    }
}

/// <summary>
/// Three strings for one debriefing event entry: its type, its detail text and its image location.
/// </summary>
public class DebriefingEventStrings
{
    public string debriefingEventTypeString;
    public string debriefingEventDetailString;
    public string debriefingEventImageLocationString;

    public DebriefingEventStrings(string debriefingEventTypeStringIn, string debriefingEventDetailStringIn, string debriefingEventImageLocationStringIn)
    {
        debriefingEventTypeString = debriefingEventTypeStringIn;
        debriefingEventDetailString = debriefingEventDetailStringIn;
        debriefingEventImageLocationString = debriefingEventImageLocationStringIn;
    }
}

/// <summary>
/// A title and value pair for one line of the debriefing.
/// </summary>
public class DebriefingStrings
{
    public string debriefTitle;
    public string debriefValue;

    public DebriefingStrings(string debriefTitleIn, string debriefValueIn)
    {
        debriefTitle = debriefTitleIn;
        debriefValue = debriefValueIn;

    }
}
