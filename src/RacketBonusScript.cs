/*
 * Describes one bonus a racket can grant: a type, an optional identifier or numeric value, whether
 * it applies globally, and a chance of being applied. The three constructors differ only in which
 * extra field they set. The identifier form sets bonusValue to 0, the value form sets bonusID to
 * -1, and the short form leaves both at their default of 0.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

[Serializable()]
public class RacketBonus
{
    /// <summary>
    /// bonusType is stored as a plain int, so nothing in this class ties it to these enum values.
    /// </summary>
    public enum racketBonuses
    {
        StatusEffect = 0, GuaranteedSpecialist = 1, HotloadedAmmo = 2, EquipmentLevelBonus = 3, LevelToSpecialisationBonus = 4, 
        DamageBonus = 5, Medkit = 6, LevelUp = 7, ArmourBonus = 8, Spawn2xReinforcements = 9, MeleeBonusChance = 10, ArmourBonusChance = 11,
        JackedUpChance = 12, HoohChance = 13, TheOldCountryChance = 14
    };

    //bonus types - 0 - status effect
    public int bonusType;
    public int bonusID;
    public float bonusValue;
    public bool isGlobalBonus; //is here a global bonus or does it require a racket scene to be loaded
    public int chanceOfBonusBeingApplied;


    public RacketBonus(int bonusTypeIn, bool isGlobalBonusIn, int chanceToBeAppliedIn, int bonusIdentifierIn)
    {
        bonusType = bonusTypeIn;
        isGlobalBonus = isGlobalBonusIn;
        chanceOfBonusBeingApplied = chanceToBeAppliedIn;
        bonusID = bonusIdentifierIn;
        bonusValue = 0;
    }

    public RacketBonus(int bonusTypeIn, bool isGlobalBonusIn, int chanceToBeAppliedIn, float bonusValueIn)
    {
        bonusType = bonusTypeIn;
        isGlobalBonus = isGlobalBonusIn;
        chanceOfBonusBeingApplied = chanceToBeAppliedIn;
        bonusValue = bonusValueIn;
        bonusID = -1;
    }

    public RacketBonus(int bonusTypeIn, bool isGlobalBonusIn, int chanceToBeAppliedIn)
    {
        bonusType = bonusTypeIn;
        isGlobalBonus = isGlobalBonusIn;
        chanceOfBonusBeingApplied = chanceToBeAppliedIn;
    }
}
