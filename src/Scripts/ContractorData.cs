using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain container. All lists are stored by reference, not copied, so caller edits show through.
/// </summary>
public class ContractorData
{
    public string characterName;
    public int contractorId;
    public int contractorHireCost;
    public List<List<int>> characterStats;
    public List<List<int>> characterGainedSkills;
    public int startingPerkNumber;

    public int attitudeToKilling;//Lethality offset, higher values make contractor more or less likely to kill

    public List<int> statGainOrder; //Weight 0-3 for attack, defence, tactics, 24 is used for random.
    public List<float> skillGainWeighting; //Experience gainWeight. Typically 1, but some skills like intimidation gain xp at differing rates

    public List<float> skillGainProgress; //Skill gain progress, once this exceeds a threshold the corresponding point in the skill is increased

    public bool canAutonomouslySwitchToLethal;
    public bool canAutonomouslySwitchToNonLethal;

    public ContractorData(string characterNameIn,
        int contractorIdIn,
        int contractorHireCostIn,
        List<List<int>> characterStatsIn,
        List<List<int>> characterGainedSkillsIn,
        int startingPerkNumberIn,
        int attitudeToKillingIn,
        bool canAutonomouslySwitchToNonLethalIn,
        bool canAutonomouslySwitchToLethalIn,
        List<int> statGainOrderIn,
        List<float> skillGainWeightingIn,
        List<float> skillGainProgressIn)
    {
        characterName = characterNameIn;
        contractorId = contractorIdIn;
        contractorHireCost = contractorHireCostIn;
        characterStats = characterStatsIn;
        characterGainedSkills = characterGainedSkillsIn;
        startingPerkNumber = startingPerkNumberIn;
        attitudeToKilling = attitudeToKillingIn;
        // The constructor takes the non-lethal flag before the lethal one, the reverse of the
        // field order. Match arguments to parameters by name, not position.
        canAutonomouslySwitchToLethal = canAutonomouslySwitchToLethalIn;
        canAutonomouslySwitchToNonLethal = canAutonomouslySwitchToNonLethalIn;
        statGainOrder = statGainOrderIn;
        // Progress and weighting are read as parallel per-skill lists, so they need matching
        // lengths and order.
        skillGainProgress = skillGainProgressIn;
        skillGainWeighting = skillGainWeightingIn;
    }
}
