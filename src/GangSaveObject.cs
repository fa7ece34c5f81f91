/*
 * Captures one gang's state for saving. It holds the id, active flag, chosen strategic order,
 * income and troop-upgrade needs, and positions lost in districts today. It also carries troop
 * counts, the daily recruitment cap, cash, upgrade levels, ownable rackets and recently attacked
 * tiles. The full constructor assigns each argument to its field, while the empty constructor
 * relies on field defaults.
 */
using System.Collections.Generic;
using UnityEngine;

public class GangSaveObject
{
    public int gangId;

    public bool isActive;

    public bool hasChosenStrategicOrder;
    public GangStrategicOrder chosenStrategicOrder;

    public float incomeNeed;
    public float troopUpgradeNeed;

    /// <summary>
    /// The field initializer gives the parameterless constructor an empty list here. The full
    /// constructor replaces it with the caller's list, which may be null.
    /// </summary>
    public List<Vector3> gangMembersLostInDistrictsToday = new List<Vector3>();

    //troops
    public int startingNumberOfGangMembers;
    public int numberOfGangMembers;
    public int maxNoOfRecruitmentsPerDay;

    //economics
    public int currentCash;

    //gang character traits
    public int equipmentLevelsFromPermanentUpgrades;
    public int gangCharacterLevelsFromPermanentUpgrades;
    public int gangCharacterLevelsFromTimeBasedUpgrades;
    public int operationalEfficiencyLevelsFromPermanentUpgrades;

    //rackets
    public List<int> currentOwnableRackets;

    //recent offense
    public List<Vector2> lastAttackedTiles;

    /// <summary>
    /// The parameter maxNoOfReinforcementsPerDayIn fills the field maxNoOfRecruitmentsPerDay, so
    /// the value passed under one name is stored under the other.
    /// </summary>
    public GangSaveObject(int gangIdIn, bool isActiveIn, bool hasChosenStrategicOrderIn, GangStrategicOrder chosenStrategicOrderIn, float incomeNeedIn, float troopUpgradeNeedIn,
        List<Vector3> gangMembersLostInDistrictsTodayIn, int startingNumberOfGangMembersIn, int numberOfGangMembersIn, int maxNoOfReinforcementsPerDayIn,
        int currentCashIn, int equipmentLevelsFromPermanentUpgradesIn, int gangCharacterLevelsFromPermanentUpgradesIn, int gangCharacterLevelsFromTimeBasedUpgradesIn,
        int operationalEfficiencyLevelsFromPermanentUpgradesIn, List<int> currentOwnableRacketsIn,
        List<Vector2> lastAttackedTilesIn)
    {
        gangId = gangIdIn;
        isActive = isActiveIn;
        hasChosenStrategicOrder = hasChosenStrategicOrderIn;
        chosenStrategicOrder = chosenStrategicOrderIn;

        incomeNeed = incomeNeedIn;
        troopUpgradeNeed = troopUpgradeNeedIn;

        // This and the other list arguments are stored by reference, not copied, so later edits by
        // the caller change the saved object too.
        gangMembersLostInDistrictsToday = gangMembersLostInDistrictsTodayIn;

        startingNumberOfGangMembers = startingNumberOfGangMembersIn;
        numberOfGangMembers = numberOfGangMembersIn;
        maxNoOfRecruitmentsPerDay = maxNoOfReinforcementsPerDayIn;

        currentCash = currentCashIn;

        equipmentLevelsFromPermanentUpgrades = equipmentLevelsFromPermanentUpgradesIn;
        gangCharacterLevelsFromPermanentUpgrades = gangCharacterLevelsFromPermanentUpgradesIn;
        gangCharacterLevelsFromTimeBasedUpgrades = gangCharacterLevelsFromTimeBasedUpgradesIn;
        operationalEfficiencyLevelsFromPermanentUpgrades = operationalEfficiencyLevelsFromPermanentUpgradesIn;

        currentOwnableRackets = currentOwnableRacketsIn;

        lastAttackedTiles = lastAttackedTilesIn;
    }

    /// <summary>
    /// Only gangMembersLostInDistrictsToday gets a list, from its initializer.
    /// currentOwnableRackets and lastAttackedTiles stay null, numbers are zero, flags false, and
    /// chosenStrategicOrder takes its type's default value.
    /// </summary>
    public GangSaveObject()
    {

    }
}
