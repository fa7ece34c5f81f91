/*
 * Serializable record of one facility: its type and craft level, lists of player stat, team stat
 * and team skill bonus IDs, bonus items, an injury treatment level, and healing-rate and
 * skill-gain modifiers. The constructor fills every field from its arguments with no checks or
 * defaults.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class Facility {

    public int facilityType, craftLevel, damageOrHealingTeamBonusId;
    public List<int> playerStatBonusID;
    public List<int> teamStatBonusID;
    public List<int> teamSkillBonusID;

    public List<FacilityBonusItem> facilityBonusItems;

    public int injuryTreatmentLevel;
    public float healingRateBonus, skillGainMultiplier;

    public Facility(int facilityTypeIn, 
                    int craftLevelIn, 
                    int damageOrHealingTeamBonusIdIn, 
                    List<int> playerStatBonusIDIn,
                    List<int> teamStatBonusIDIn,
                    List<int> teamSkillBonusIDIn,
                    List<FacilityBonusItem> facilityBonusItemsIn, 
                    int injuryTreatmentLevelIn, 
                    float healingRateBonusIn, 
                    float skillGainMultiplierIn )
    {
        // The lists are stored as passed, not copied, so the caller and this facility share the
        // same list objects and a change made through either shows in both.
        facilityType = facilityTypeIn;
        craftLevel = craftLevelIn;
        damageOrHealingTeamBonusId = damageOrHealingTeamBonusIdIn;
        playerStatBonusID = playerStatBonusIDIn;
        teamStatBonusID = teamStatBonusIDIn;
        teamSkillBonusID = teamSkillBonusIDIn;
        facilityBonusItems = facilityBonusItemsIn;
        injuryTreatmentLevel = injuryTreatmentLevelIn;
        healingRateBonus = healingRateBonusIn;
        skillGainMultiplier = skillGainMultiplierIn;
    }

  
}
