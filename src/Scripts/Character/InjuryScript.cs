using System;
using System.Collections.Generic;
using UnityEngine;

//A class to hold data for each injury character suffers, along with the duration before this injury has healed AND the specific effects this injury has on the character (i.e. slower healing time, lower stat)
[Serializable]
public class Injury
{
    public int injuryLocation;
    public int injuryLevel;
    public int minutesUntilThisInjuryHealed;
    public List<bool> injuryDamageSourceBools; //used for the "Character Detail" panel to work out what type of damage caused the injury
    public List<InjuryDamageSourceName> damageSourceAndInjuryNameList;
    public Vector3 injuryEffects; //where x value = Enums.Effect_Value, ... y = Enums.CharStats, .... z = the effect value
    /// <summary>
    /// Field initializers run before the constructor body, so the constructor uses 720 per level.
    /// Level 3 gives 2160 minutes.
    /// </summary>
    public int healMinutesPerInjuryLevel = 720; //720 = 12 hours - this values is set at the beginning of the game, and when a new prey character is instantiated
    public string thisInjuryName = string.Empty;
    public int thisInjuryDamageSource = -1; 

    //Constructor
    public Injury(int injuryLocationIn, int injuryLevelIn, List<bool> injuryDamageSourceBoolsIn, List<InjuryDamageSourceName> damageSourceAndInjuryNameListIn, Vector3 injuryEffectsIn)
    {
        injuryLocation = injuryLocationIn;
        injuryLevel = injuryLevelIn;
        minutesUntilThisInjuryHealed = healMinutesPerInjuryLevel * injuryLevel; //This value is reduced over time by the prey character's pulse script until it reaches zero, by which time the injury should have healed
        injuryDamageSourceBools = injuryDamageSourceBoolsIn;
        damageSourceAndInjuryNameList = damageSourceAndInjuryNameListIn;
        injuryEffects = injuryEffectsIn;
    }

    //Copy Constructor
    public Injury(Injury injuryIn)
    {
        injuryLocation = injuryIn.injuryLocation;
        injuryLevel = injuryIn.injuryLevel;
        // The copy restarts the full heal timer from the source's per-level minutes instead of
        // carrying over the remaining time. Its own healMinutesPerInjuryLevel keeps the default,
        // and the lists are shared by reference, not cloned.
        minutesUntilThisInjuryHealed = injuryIn.healMinutesPerInjuryLevel * injuryLevel; //This value is reduced over time by the prey character's pulse script until it reaches zero, by which time the injury should have healed
        injuryDamageSourceBools = injuryIn.injuryDamageSourceBools;
        damageSourceAndInjuryNameList = injuryIn.damageSourceAndInjuryNameList;
        injuryEffects = injuryIn.injuryEffects;
        thisInjuryDamageSource = injuryIn.thisInjuryDamageSource;
    }

    public void SetHealMinutesToMaximum()
    {
        minutesUntilThisInjuryHealed = healMinutesPerInjuryLevel * injuryLevel; //This value is reduced over time by the prey character's pulse script until it reaches zero, by which time the injury should have healed
    }


    public void ReduceInjuryTime(int minutesToReduceBy)
    {
        // There is no clamp, so the value can go below zero.
        minutesUntilThisInjuryHealed -= minutesToReduceBy;
    }

    public string GetInjuryPenaltyString()
    {
        string injuryEffectString = string.Empty;

        //Effect_Value, CharStats, value
        int effectType = (int)injuryEffects.x;
        int charStat = (int)injuryEffects.y;
        int effectValue = (int)injuryEffects.z;


        // Only effect type 0 yields text. Any other type returns an empty string.
        if (effectType == 0) //Stat penalty value
        {
            injuryEffectString += Enums.charStatStrings[charStat] + " " + effectValue.ToString();
        }

        return injuryEffectString;
    }

    //Used by the UI Character Details panel
    public int GetMedicalAidTreatmentTime()
    {
        return Enums.timePerMedicalAssistanceInjuryLevel * injuryLevel;
    }

    //Used by the UI Character Details panel
    public int GetSelfTreatmentTime(int medicineSkillIn)
    {
        // Skill 50 doubles the base time and skill 200 halves it. The skill must be above zero.
        float improvedMedicineSkillMultiplier = 100f / medicineSkillIn;
        return (int)((Enums.timerPerSelfTreatmentInjuryLevel * injuryLevel) * improvedMedicineSkillMultiplier);
    }

    public int GetMinMedicineSkillForHealingInjury()
    {
        // Level 1 needs a skill of 40, and level 3 needs 70.
        return 25 + (injuryLevel * 15);
    }

    public string GetInjuryName()
    {
        // This indexes by list position, not by the damageSource field. With the default of -1 it
        // throws.
        return damageSourceAndInjuryNameList[thisInjuryDamageSource].injuryVersionName;
    }

    public void SetInjuryName()
    {
        thisInjuryName = GetInjuryName();
    }

}

[Serializable]
public class InjuryDamageSourceName
{
    public int damageSource;
    public string injuryVersionName;

    public InjuryDamageSourceName(int damageSourceIn, string injuryVersionNameIn)
    {
        damageSource = damageSourceIn;
        injuryVersionName = injuryVersionNameIn;
    }
}
