/*
 * Captures one contractor for saving. It holds the id, level, relationship and hit points with a
 * maximum-hit-point penalty, plus team and combat availability and the autonomous lethal and
 * non-lethal switch flags. It also carries injuries, armour and three item lists, and stat, skill
 * and perk progress with their unspent points. The full constructor copies each argument into its
 * matching field and logs the penalty and current HP. The empty constructor leaves everything at
 * defaults, with all lists and the armour null.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContractorSaveData
{
    public int contractorId;

    public int contractorLevel;
    public float relationship;
    public float currentHP;


    public bool isAvailableForCombatMissions;
    public bool isOnCurrentTeam;

    public bool canAutonomouslySwitchToNonLethal;
    public bool canAutonomouslySwitchToLethal;

    public List<InjuryV2> injuries;
    public ItemSaveData contractorArmour;
    public List<ItemSaveData> contractorSelectedItems;
    public List<ItemSaveData> contractorInventory;
    public List<ItemSaveData> contractorEquippedUtilityItems;

    public List<int> currentBaseStatList;
    public int availableStatPoints;
    public List<int> gainedSkills;
    public int availableSkillPoints;
    public List<float> skillGainProgressList;
    public List<bool> ownedPerksList;
    public int availablePerkPoints;

    public float maxHitPointsPenalty;

    /// <summary>
    /// Produces an object with every list and contractorArmour null and every number zero, so
    /// fields must be filled before anything reads them.
    /// </summary>
    public ContractorSaveData()
    {

    }

    /// <summary>
    /// Parameter order differs from field order: currentHP comes second, ahead of the level, and
    /// the two autonomous-switch flags follow the item lists. Positional calls must match this
    /// signature, not the field layout.
    /// </summary>
    public ContractorSaveData(int contractorIdIn,  float currentHPIn, int contractorLevelIn, float relationshipIn, bool isAvailableForCombatMissionsIn, bool isOnCurrentTeamIn, 
        List<InjuryV2> injuriesIn, ItemSaveData contractorArmourIn, List<ItemSaveData> contractorSelectedItemsIn, List<ItemSaveData> contractorInventoryIn, List<ItemSaveData> contractorEquippedUtilityItemsIn,
        bool canAutonomouslySwitchToNonLethalIn, bool canAutonomouslySwitchToLethalIn, List<int> currentBaseStatListIn, int availableStatPointsIn, List<int> gainedSkillsIn, int availableSkillPointsIn, 
        List<float> skillGainProgressListIn, List<bool> ownedPerksListIn, int availablePerkPointsIn, float maxHitPointsPenaltyIn)
    {

        contractorId = contractorIdIn;
        relationship = relationshipIn;

        contractorLevel = contractorLevelIn;

        isOnCurrentTeam = isOnCurrentTeamIn;
        isAvailableForCombatMissions = isAvailableForCombatMissionsIn;

        currentHP = currentHPIn;

        maxHitPointsPenalty = maxHitPointsPenaltyIn;

        // The injury and item lists, like the armour object, are stored by reference, so the saved
        // record and the caller share the same instances.
        injuries = injuriesIn;

        contractorArmour = contractorArmourIn;
        contractorSelectedItems = contractorSelectedItemsIn;
        contractorInventory = contractorInventoryIn;
        contractorEquippedUtilityItems = contractorEquippedUtilityItemsIn;

        canAutonomouslySwitchToLethal = canAutonomouslySwitchToLethalIn;
        canAutonomouslySwitchToNonLethal = canAutonomouslySwitchToNonLethalIn;

        currentBaseStatList = currentBaseStatListIn;
        availableStatPoints = availableStatPointsIn;
        availableSkillPoints = availableSkillPointsIn;
        gainedSkills = gainedSkillsIn;
        skillGainProgressList = skillGainProgressListIn;
        ownedPerksList = ownedPerksListIn;
        availablePerkPoints = availablePerkPointsIn;

        // Runs on every use of this constructor, logging the penalty and HP just assigned.
        Debug.Log("ContractorSaveData.Constructor. Max HP penalty: " + maxHitPointsPenalty + " current HP: " + currentHP);
    }
}
