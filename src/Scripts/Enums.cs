/*
 * Holds the game's shared vocabulary. Nested enums name the categories that other scripts switch
 * on, and parallel string lists hold display text whose positions line up with those enums. Public
 * static fields hold tuning numbers for skills, gangs, perks, statuses, loot and time. The one
 * method, GetActivePerkListPosition, maps a perk number to its slot in activePerkPositions. The
 * lists and most numbers are static and writable rather than const or readonly, so a change made
 * by any caller is seen by every other. Most enums number their members implicitly from 0, so
 * reordering or inserting a member moves the int of every later member.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Works only as a container: it declares no instance fields and no Unity callbacks, so attaching
/// it to a GameObject adds nothing there, and every member is reached as Enums.X without an
/// instance.
/// </summary>
public class Enums : MonoBehaviour
{
    /// <summary>
    /// Members take 0 to 6 in order. StatPoint at 6 comes after the six stats and has no entry in
    /// charStatStrings, which holds exactly six labels.
    /// </summary>
    public enum charStatsEnum
    {
        Utility,
        Prowess,
        Leadership,
        Instinct,
        Fleetness,
        Toughness,
        StatPoint
    }
    /// <summary>
    /// NoSpec is a const, so unlike the static fields below it cannot be reassigned at run time; 0
    /// is also what an unset int field holds.
    /// </summary>
    public static class Specialisation
    {
        public const int NoSpec = 0;
    }
    /// <summary>
    /// Ten letters, A at index 0 through J at index 9; any index outside 0–9 makes the List indexer
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    public static List<string> districtLetters = new List<string>() { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };

    public static int maxCharLevel = 35; //31 stat and skill + 4 perks

    /// <summary>
    /// Labels line up one for one with the first six charStatsEnum members, so the label for
    /// Fleetness (4) is at index 4.
    /// </summary>
    public static List<string> charStatStrings = new List<string>() { "Utility", "Prowess", "Leadership", "Instinct", "Fleetness", "Toughness" };

    /// <summary>
    /// Twelve members numbered 0 to 11 in declaration order; inserting one shifts the int of every
    /// member after it.
    /// </summary>
    public enum charDerivedStatEnum
    {
        ActionPointsMax,
        ActionPointsPerTurn,
        HitPointsMax,
        HealingRate,
        Resilience,
        MeleeDamageBonus,
        MaxThrowRange,
        Initiative,
        ArmourClass,
        CriticalChance,
        Command,
        CarryWeightMax
    }
    public static List<string> charDerivedStatStrings = new List<string>() { "Action Points Per Turn", "Action Points Max", "HitPoints Max", "Unarmed Damage Bonus",
    "Initiative", "MaxThrowRange", "CarryWeightMax", "CriticalChance", "Resilience", "Evasion", "Command"};

    /// <summary>
    /// Numbered 0 to 8. gangSkillsEnum further down reuses five of these names with other numbers
    /// (Medicine is 5 here but 3 there), so converting between the two must go by name, not by int.
    /// </summary>
    public enum charSkillsEnum
    {
        CloseCombat,
        Firearms,
        Explosives,
        Bypass,
        Crafting,
        Medicine,
        Trade,
        Presence,
        Surveillance
    }
    /// <summary>
    /// Each label sits at its charSkillsEnum member's index, with spaces added where the member
    /// name is joined, as in "Close Combat" at 0.
    /// </summary>
    public static List<string> charSkillsStrings = new List<string>() { "Close Combat", "Firearms", "Explosives", "Bypass", "Crafting", "Medicine", "Trade", "Presence", "Surveillance" };

    /// <summary>
    /// A float, so a whole number of tiles scaled by it gives a fractional length, e.g. 3 × 1.2 =
    /// 3.6.
    /// </summary>
    public static float tileSize = 1.2f;

    /// <summary>
    /// The contractor rate is a little over a quarter of the general rate, 0.05 against 0.18.
    /// </summary>
    public static float skillGainPerUse = 0.18f;
    public static float contractorSkillGainPerUse = 0.05f;
    /// <summary>
    /// Kept as a factor rather than a rate; applied to skillGainPerUse it would give 0.18 × 2 =
    /// 0.36.
    /// </summary>
    public static float explosivesSkillGainMultipler = 2f;

    /// <summary>
    /// Eleven perks numbered 0 to 10, then NumberOfActivePerks at 11. That member equals the count
    /// only while it stays last, and activePerkPositions holds the same eleven-entry count.
    /// </summary>
    public enum ActivePerkEnum
    {
        Adrenaline,
        Taunt,
        ControlledBreathing,
        HunkerDown,
        Tagged,
        Insult,
        AllOutOffensive,
        MedicalEmergency,
        KnownThineEnemy,
        BerserkerCharge,
        WeakSpot,
        NumberOfActivePerks
    }

    /// <summary>
    /// A plain int that no enum here is built from; the explicit perk ids further down go no higher
    /// than 75.
    /// </summary>
    public static int numberOfPerks = 90;

    /// <summary>
    /// Eight members numbered 0 to 7. perkTypeStrings holds an upper-case label at each index, with
    /// MobilityAndInitiative shown as "AP + INITIATIVE".
    /// </summary>
    public enum PerkTypeEnum
    {
        Melee,
        Firearms,
        SurvivabilityAndMedicine,
        CharacterSpecific,
        MobilityAndInitiative,
        Explosives,
        LeadershipAndMorale,
        Misc,

    }
    public static List<string> perkTypeStrings = new List<string>() { "MELEE", "FIREARMS", "SURVIVABILITY + MEDICINE", "CHARACTER SPECIFIC", "AP + INITIATIVE", "EXPLOSIVES", "LEADERSHIP + MORALE", "MISC" };
    public enum PerkUseType
    {
        Passive,
        Activated,
        UnlocksAttack
    }

    public enum onceOffPerkBonusTypes
    {
        Stat,
        Derived,
        Skill
    }

    /// <summary>
    /// Eleven perk numbers in ascending order, as many as ActivePerkEnum has members before its
    /// count member. Reordering them changes the index that GetActivePerkListPosition returns for
    /// each.
    /// </summary>
    public static List<int> activePerkPositions = new List<int>() { 8, 9, 27, 28, 29, 36, 40, 43, 46, 48, 55 };
    /// <summary>
    /// Linear search over activePerkPositions that returns the index of the first entry equal to
    /// perkNumberIn, or -1 when none matches. For example, 27 is the third entry and gives 2, 55 is
    /// the last and gives 10, and 10 gives -1. Callers have to test for -1 before using the result
    /// as an index.
    /// </summary>
    public static int GetActivePerkListPosition(int perkNumberIn)
    {

        // Stays the result if the loop ends without a match, which includes an empty list.
        var thisPerkListPosition = -1;

        for (int i = 0; i < activePerkPositions.Count; i++)
        {
            if (activePerkPositions[i] == perkNumberIn)
            {
                thisPerkListPosition = i;
                // Leaves at the first match; because the list holds no duplicate numbers, that is
                // also the only match.
                break;
            }
        }

        return thisPerkListPosition;
    }

    public static float craftingSkillGainMultiplier = 0.2f;
    /// <summary>
    /// A per-unit rate, so 10 units of condition come to 0.3, more than the 0.2 multiplier above.
    /// </summary>
    public static float craftingSkillGainedPerUnitOfCondition = 0.03f;
    /// <summary>
    /// The crafting time factor is 12.5 times the repair factor (150 against 12).
    /// </summary>
    public static float craftingTimeMultiplier = 150f;
    public static float craftingRepairTimeMultiplier = 12f;

    public static float medicineSkillGainMultiplier = 0.5f;
    /// <summary>
    /// Per injury level, so three levels come to 0.3.
    /// </summary>
    public static float medicineSkillGainPerInjuryLevel = 0.1f;

    /// <summary>
    /// Fifteen intel points at the per-point rate (15 × 0.005) add up to this flat amount of 0.075.
    /// </summary>
    public static float surveillanceFlatRateSkillGain = 0.075f;
    public static float surveillanceSkillGainPerIntelPoint = 0.005f;
    public static float surveillanceIntelGainedModifier = 5f;


    /// <summary>
    /// Per euro of base cost, so a base cost of 2000 comes to 1.0.
    /// </summary>
    public static float tradeSkillPerBaseCostEuro = 0.0005f;

    public static float interrogationPresenceGainMultiplier = 2f;
    public static float intelGatheringSkillGain = 0.15f;

    /// <summary>
    /// ArmourStatUpgrade is last (4) while ArmourUpgrade is 1, so the armour members do not form a
    /// contiguous range of ints.
    /// </summary>
    public enum sessionCraftingType
    {
        Crafting,
        ArmourUpgrade,
        WeaponStatUpgrade,
        WeaponTypeUpgrade,
        ArmourStatUpgrade
    }

    /// <summary>
    /// DMR was placed after FallbackAnimation and takes 9; the two-handed and one-handed members
    /// are not grouped by number.
    /// </summary>
    public enum animationTypeEnum
    {
        Unarmed,
        MeleeOneHandStab,
        MeleeOneHandSwing,
        MeleeTwoHandSwing,
        RangedOneHand,
        RangedTwoHand,
        EquipmentHealing,
        Explosive,
        FallbackAnimation,
        DMR
    }

    /// <summary>
    /// Six contractors numbered 0 to 5, so numberOfAllies equals 6, their count; contractorStrings
    /// holds a display name at each of those indices.
    /// </summary>
    public enum contractorEnum
    {
        ElenaFurey,
        EmiliaDeSoto,
        RayCase,
        Arcadi,
        Edgar,
        Caia,
        numberOfAllies
    }

    public enum ItemIKPositions
    {
        twoHandMeleePos1,
        twoHandRangedPos1,
        oneHandRangedPos1,
    }

    public enum BasicInjuryTypeEnum
    {
        Stat,
        Special
    }

    public enum SpecialInjuryTypes
    {
        Bleeding
    }

    public enum PartsOfDayCycle
    {
        Day,
        Night
    }
    /// <summary>
    /// Mon is 0 and Sun is 6; DaysOfWeekList holds the same text at the same indices.
    /// </summary>
    public enum DaysOfWeek
    {
        Mon,
        Tues,
        Wed,
        Thurs,
        Fri,
        Sat,
        Sun
    }

    /// <summary>
    /// Jan is 0, so a 1-based month number must be reduced by one to match, e.g. month 12 is Dec at
    /// 11.
    /// </summary>
    public enum MonthsOfYear
    {
        Jan,
        Feb,
        Mar,
        Apr,
        May,
        Jun,
        Jul,
        Aug,
        Sep,
        Oct,
        Nov,
        Dec
    }

    /// <summary>
    /// WeatherConditionStrings holds the same four names at the same indices.
    /// </summary>
    public enum WeatherConditions
    {
        Regular,
        Overcast,
        Rainy,
        Stormy
    }

    public enum SaveTypes
    {
        New,
        Overwrite,
        Autosave,
        Quicksave

    }

    public enum MissionAreaTypes
    {
        StartArea,
        SpawnArea,
        EnemyFleeArea,
        AltStartArea

    }

    /// <summary>
    /// Ten members numbered 0 to 9. missionTypeStrings and missionTypeDurationInMinutes both have
    /// ten entries at matching indices.
    /// </summary>
    public enum MissionTypeEnums
    {
        Patrol,
        Racket,
        Leader,
        Surveillance,
        ContractorEncounter,
        ContractorSurveillance,
        NonCombat,
        PreventEscape,
        Escort,
        PatrolTempAlly
    }

    public enum CutsceneTypeEnums
    {
        Story,
        Vigilante,
        NonCombatAlly
    }

    public enum CutsceneExitType
    {
        exitToScene,
        exitToMission
    }

    /// <summary>
    /// environmentTypeStrings holds these eight names in the same order.
    /// </summary>
    public enum EnvironmentTypeEnums
    {
        Downtown,
        Slum,
        Industrial,
        Chinatown,
        Outskirts,
        Suburbs,
        Underground,
        Facility
    }

    /// <summary>
    /// The members are names only: (int)Deg90 is 0 and (int)Deg45 is 1, not 90 and 45.
    /// </summary>
    public enum cameraRotationTypeEnum
    {
        Deg90,
        Deg45
    }

    /// <summary>
    /// Six ranks, the first entry of troopTypesPerGang counts those of mafiaTroops, but the order
    /// there is Mafia, Church, Survivalists, so this six is the third entry.
    /// </summary>
    public enum survivalistTroops
    {
        Soldier,
        Gunner,
        Sniper,
        Officer,
        Captain,
        Colonel
    }

    public enum mafiaTroops
    {
        Associate,
        Hitman,
        Enforcer,
        MadeMan,
        Capo,
        Boss
    }

    /// <summary>
    /// Five ranks against six for the other two gangs; troopTypesPerGang records 5 for the church.
    /// </summary>
    public enum churchTroops
    {
        Hoodlum,
        Chaplain,
        Fanatic,
        Confessor,
        CEO
    }

    /// <summary>
    /// Male is 0 and Female 1, the indices of the two entries in every gendered word list below.
    /// </summary>
    public enum GenderEnums
    {
        Male,
        Female
    }

    /// <summary>
    /// These two lists and the personal pronoun lists have a third entry at index 2, beyond
    /// GenderEnums but matching characterGenderEnum.Either.
    /// </summary>
    public static List<string> objectivePronounsUpper = new List<string>() { "Him", "Her", "Them" };
    public static List<string> objectivePronounsLower = new List<string>() { "him", "her", "them" };

    public static List<string> personalPronounsUpper = new List<string>() { "He", "She", "They" };
    public static List<string> personalPronounsLower = new List<string>() { "he", "she", "they" };

    /// <summary>
    /// Only two entries, as in the lists after it, so an index of 2 makes the List indexer throw.
    /// </summary>
    public static List<string> possessivePronounsLower = new List<string>() { "his", "her" };
    public static List<string> possessivePronounsUpper = new List<string>() { "His", "Her" };

    public static List<string> madmanGender = new List<string>() { "mad man", "mad woman" };

    public static List<string> genderNounLower = new List<string>() { "man", "woman" };

    public static List<string> brotherSisterLower = new List<string>() { "brother", "sister" };

    public static List<string> officerAddressLower = new List<string>() { "sir", "ma'am" };
    public static List<string> officerAddressHigher = new List<string>() { "Sir", "Ma'am" };


    // FACTION AI
    public enum gangStrategicAITypes
    {
        /// <summary>
        /// Income 0, TroopQuality 1, Balanced 2.
        /// </summary>
        Income,
        TroopQuality,
        Balanced
    }

    public enum gangStrategicOrderTypes
    {
        /// <summary>
        /// ToString() on each member returns exactly the matching entry in
        /// gangStrategicOrderTypeStrings, because those entries repeat the member names without
        /// spaces.
        /// </summary>
        UpgradeRacket,
        BuildRacket,
        PermanentUpgrade
    }

    #region gang variables
    /// <summary>
    /// permanentUpgradeStrings repeats these names in the same order, so index and name lookups
    /// agree.
    /// </summary>
    public enum permanentUpgradeEnums
    {
        GangCharacterLevel,
        EquipmentLevel,
        OperationalEfficiency
    }

    /// <summary>
    /// gangLeadershipLevelStrings holds a label at each index, with Footsoldier written "Foot
    /// soldier".
    /// </summary>
    public enum gangLeaderShipLevels
    {
        Footsoldier,
        Specialist,
        Lieutenant,
        Boss
    }

    public static List<string> gangLeadershipLevelStrings = new List<string>() { "Foot soldier", "Specialist", "Lieutenant", "Boss" };

    public enum rangedWeaponSubType
    {
        CloseRange,
        MediumRange,
        LongRange

    }
    /// <summary>
    /// Five thresholds, as many as cityTileOccupier has members.
    /// </summary>
    public static List<float> minSurveillanceToRevealGang = new List<float>() { 8f, 6f, 4f, 8f, 4f };
    public static List<float> gangConcealmentMultipliers = new List<float>() { 1.1f, 1.0f, 1.0f, 1.1f }; //mafia ii ch iii sv
    public static float surveillanceDailyDecayRate = 0.1f;
    /// <summary>
    /// Float holding a whole number, 80.
    /// </summary>
    public static float gangLeaderDetectionValue = 80f;
    /// <summary>
    /// Each reveal pairs a base with a per-difficulty step: bases rise 4, 8, 12 and steps rise 2,
    /// 3, 4 for danger level, tile wealth and crime rate in turn.
    /// </summary>
    public static int additionalIntelToRevealDangerLevel = 4;
    public static int additionalIntelToRevealDangerLevelPerDifficultyLevel = 2;
    public static int additionalIntelToRevealTileWealth = 8;
    public static int additionalIntelToRevealTileWealthPerDifficultyLevel = 3;
    public static int additionalIntelToRevealCrimeRate = 12;
    public static int additionalIntelToRevealCrimeRatePerDifficultyLevel = 4;
    /// <summary>
    /// "None" at 0, then Low, Medium and High at 1 to 3; TileSecurityLevel.Medium and HighSecurity
    /// equal 2 and 3, the indices of "Medium" and "High".
    /// </summary>
    public static List<string> districtWealthLevel = new List<string>() { "None", "Low", "Medium", "High" };
    public static List<string> gangStrategicOrderTypeStrings = new List<string>() { "UpgradeRacket", "BuildRacket", "PermanentUpgrade" };
    /// <summary>
    /// Stored as a float, so any division by it keeps the fraction instead of truncating as int
    /// division would, e.g. 25000 / 10000 = 2.5.
    /// </summary>
    public static float upgradeCostDivider = 10000;
    public static float bonusPointsPerSameGangAdjacentTiles = 0.1f;
    /// <summary>
    /// The minus sign is stored in the value; sums that add it lower the result.
    /// </summary>
    public static float strategicOrderRacketUpgradeDetectionPenalty = -0.8f;
    public static List<string> permanentUpgradeStrings = new List<string>() { "GangCharacterLevel", "EquipmentLevel", "OperationalEfficiency" };
    /// <summary>
    /// Three entries, one per gangEnum member.
    /// </summary>
    public static List<float> gangMembersPerTroopUnit = new List<float>() { 1.25f, 1.45f, 1.1f };
    public static float troopUnitsPerDangerLevel = 5;
    public static List<float> dangerLevelBonuses = new List<float>() { 0f, 0f, 1.05f, 1.15f, 1.25f };
    public static float troopIncreasePerLostBattle = 0.02f;
    public static int cashBonusPerOperationEfficiencyLevel = 250;
    public static float incomeBonusPerOperationEfficiencyLevel = 0.03f;
    /// <summary>
    /// Same length and order as mafiaTroops, but the display text differs from member names at
    /// positions 3 and 4 ("Made Man" and "Underboss"), so labels cannot be derived from enum names.
    /// </summary>
    public static List<string> mafiaTroopStrings = new List<string>() { "Associate", "Hitman", "Enforcer", "Made Man", "Underboss", "Boss" };
    public static List<string> churchTroopStrings = new List<string>() { "Hoodlum", "Chaplain", "Fanatic", "Confessor", "CEO" };
    public static List<string> survivalistTroopStrings = new List<string>() { "Soldier", "Gunner", "Sniper", "Officer", "Captain", "Colonel" };
    /// <summary>
    /// Entries equal the member counts of mafiaTroops (6), churchTroops (5) and survivalistTroops
    /// (6), in gangEnum order.
    /// </summary>
    public static List<int> troopTypesPerGang = new List<int>() { 6, 5, 6 };
    /// <summary>
    /// Five entries line up with cityTileOccupier, including "No Gang Activity" at 3 and "Unknown"
    /// at 4; the four lists from here on have the same layout.
    /// </summary>
    public static List<string> gangNameStrings = new List<string>() { "Mafia", "Church Of The Final Exodus", "Survivalist", "No Gang Activity", "Unknown" };
    public static List<string> abrvGangNameSingularStrings = new List<string>() { "Mafia", "Churcher", "Survivalist", "No Gang Activity", "Unknown" };
    public static List<string> abrvGangNamePluralStrings = new List<string>() { "Mafia", "Churchers", "Survivalists", "No Gang Activity", "Unknown" };
    public static List<string> gangNameStringsPlural = new List<string>() { "Mafia", "Church Of The Final Exodus", "Survivalists", "No Gang Activity", "Unknown" };
    /// <summary>
    /// These two lists hold three entries, one per gangEnum member, with no entries for the two
    /// non-gang occupier values.
    /// </summary>
    public static List<string> gangIndividualMemberName = new List<string>() { "Mafioso", "Churcher", "Survivalist" };
    public static List<string> gangGroupMemberName = new List<string>() { "Mafiosos", "Churchers", "Survivalists" };

    /// <summary>
    /// The three members share their ints with the first three cityTileOccupier members, so a
    /// gangEnum cast to int is also the matching occupier; the reverse holds only for 0 to 2.
    /// </summary>
    public enum gangEnum
    {
        Mafia,
        ChurchOfNewWay,
        Survivalists
    }

    public enum cityTileOccupier
    {
        Mafia,
        ChurchOfNewWay,
        Survivalists,
        NoCriminalActivity,
        Unknown
    }


    /// <summary>
    /// CloseCombat, Firearms and Explosives match charSkillsEnum at 0 to 2, but Medicine (3) and
    /// Presence (4) do not.
    /// </summary>
    public enum gangSkillsEnum
    {
        CloseCombat,
        Firearms,
        Explosives,
        Medicine,
        Presence
    }

    /// <summary>
    /// Normal 0, Fear 1, Terror 2; terrorCTHPenalty (14) is twice fearCTHPenalty (7).
    /// </summary>
    public enum fearState
    {
        Normal,
        Fear,
        Terror
    }

    /// <summary>
    /// Healthy 0, LightlyWounded 1, HeavilyWounded 2, which are the indices of the three-entry
    /// woundedCTHPenalty, woundedAPPenalty and threshold lists.
    /// </summary>
    public enum woundedState
    {
        Healthy,
        LightlyWounded,
        HeavilyWounded
    }
    #endregion

    #region post battle loot
    public static float lootValuePerCharacterLevel = 0.03f;
    /// <summary>
    /// Five times the per-character-level value (0.15 against 0.03).
    /// </summary>
    public static float lootValuePerSpecialisationLevel = 0.15f;
    /// <summary>
    /// Thirty cash per unit of loot value, so a value of 2.5 comes to 75.
    /// </summary>
    public static float cashPerLootValue = 30f;

    /// <summary>
    /// Eight levels numbered 0 (Trivial) to 7 (VeryAdvanced).
    /// </summary>
    public enum LootContainerBypassAndSurveillancDifficulty
    {
        Trivial,
        Easy,
        Moderate,
        Challenging,
        Difficult,
        VeryDifficult,
        Advanced,
        VeryAdvanced
    }

    public static List<string> lootContainerBypassSurveillanceDifficultyString = new List<string>() { "Easy", "Medium", "Hard" };



    #endregion

    #region statuses

    /// <summary>
    /// Forty-five effects numbered 0 to 44, then NumberOfStatusEffects at 45 as their count; it
    /// stays a count only while it remains last.
    /// </summary>
    public enum statusEffects
    {
        Distracted,
        Demoralised,
        WeaknessFound,
        Winded,
        Bleeding,
        Concussed,
        OnFire,
        HighMorale,
        LeadershipBonus,
        Crowded,
        Taunting,
        MinimumRange,
        Paralyzed,
        Hamstrung,
        ShakyHands,
        Fear,
        ControlledBreathing,
        HunkerDown,
        Tagged,
        HeavyBleeding,
        HeavyConcussion,
        LightWounds,
        HeavyWounds,
        Traumatised,
        Insulted,
        JackedUp,
        HooRa,
        TheOldCountry,
        Surrounded,
        HeavilySurrounded,
        AllOutOffensive,
        Ronin,
        Terror,
        Leader,
        MeleeResistant,
        FirearmResistant,
        MartialArtist,
        Marksman,
        FearsomePresence,
        TerrifyingPresence,
        UnknownTrait,
        LightlyEncumbered,
        HeavilyEncumbered,
        Fleet,
        CourtMartial,
        NumberOfStatusEffects
    }

    /// <summary>
    /// Forty-five labels, one at each statusEffects index up to CourtMartial; the label at Fear's
    /// index 15 reads "Intimidated", so display text and member names differ there.
    /// </summary>
    public static List<string> statusEffectStrings = new List<string>() {"Distracted", "Demoralised",  "Weakness Found", "Winded", "Bleeding", "Concussed",
        "On Fire",  "High Morale", "Leadership Bonus", "Crowded", "Taunting", "Minimum Range", "Paralyzed", "Hamstrung", "Shaky Hands", "Intimidated", "Controlled Breathing",
    "Hunkered Down", "Tagged", "Heavy Bleeding" ,"Heavy Concussion", "Light Wounds", "Heavy Wounds", "Traumatised", "Insulted", "JackedUp", "HooRa", "The Old Country",
    "Surrounded", "Heavily Surrounded", "All Out Offensive", "Ronin", "Terror", "Leader", "Melee Resistant", "Firearm Resistant", "Martial Artist", "Marksman", "Fearsome Presence", "Terrifying Presence", 
    "Unknown Trait", "Lightly Encumbered", "Heavily Encumbered", "Fleet", "Court Martial"};


    /// <summary>
    /// The two bonuses that follow are close in size: 8 for martial artists and 6 for marksmen.
    /// </summary>
    public static int traitResistanceBonus = 30;
    public static int martialArtistCTHBonus = 8;
    public static int marksmanCTHBonus = 6;
    #endregion

    #region ally/home areas
    /// <summary>
    /// Six labels covering allyOperationTypesEnum members 0 to 5, up to RaidSupplies.
    /// </summary>
    public static List<string> allyOperationShortStrings = new List<string>() { "Building Facility", "District Intel", "Racket Intel", "Lieutenant Intel", "Finding Allies", "Raiding Supplies"};
    public enum allyOperationTypesEnum
    {
        BuildFacility,
        BasicGangIntel,
        GangRacketIntel,
        GangLieutenantIntel,
        FindAllies,
        RaidSupplies,
        BossIntel
    }
    public enum allyTypeEnum
    {
        TeamMember,
        EncounteredVigilante,
        TemporaryAlly
    }

    /// <summary>
    /// Bonuses here are positive and penalties carry their minus sign, so all of these can be added
    /// to a relationship value as they stand.
    /// </summary>
    public static float metAlleyRelationshipBonus = 5;
    public static float allyDownedRelationshipPenalty = -2;
    public static float partyHealRelationshipBonus = 0.15f;
    /// <summary>
    /// A direct kill costs four times a party kill (-0.4 against -0.1).
    /// </summary>
    public static float antiKillingDirectKillPenalty = -0.4f;
    public static float antiKillingPartyKillPenalty = -0.1f;
    public static float antiKillingDisabledBonus = 0.25f;
    public static float ambivalentKillOrDisabledBonus = 0.15f;
    public static float elenaSurvivalistDirectKillBonus = 0.4f;
    public static float elenaSurvivalistPartyKillBonus = 0.25f;
    public static float elenaSurvivalistEncounterNoKillPenalty = -0.5f;
    public static float elenaNonSurvivalistKillBonus = 0.18f;


    public enum attitudeToKilling
    {
        Opposed,
        Ambivalent,
        SurvivalistRevenge

    }
    /// <summary>
    /// One display name per contractorEnum member, in the same order.
    /// </summary>
    public static List<string> contractorStrings = new List<string>() { "Elena Furey", "Emilia DeSoto", "Ray Case", "Arcadi", "Edgar", "Caia" };
    /// <summary>
    /// Paths relative to a folder, given without a file extension.
    /// </summary>
    public static string contractorWoundedOverlayLocationString = "CharacterPortraits/ContractorWoundedPortrait";
    public static string contractorHiredOverlayLocationString = "CharacterPortraits/ContractorHiredPortrait";
    /// <summary>
    /// A float threshold, 55, on the relationship scale.
    /// </summary>
    public static float minimumRelationshipToRemoveItems = 55f;

    #endregion

    #region behaviours and dialogue
    /// <summary>
    /// The first six members share names with statusEffects members 34 to 39, and Fleet shares one
    /// with 43, but their ints differ (MeleeResistant is 0 here, 34 there), so convert by name.
    /// </summary>
    public enum enemyTraitEnum
    {
        MeleeResistant,
        FirearmResistant,
        MartialArtist,
        Marksman,
        FearsomePresence,
        TerrifyingPresence,
        Fleet
    }

    public enum behaviourTypes
    {
        Aggressive,
        Cautious,
        Berserk,
        Assassin
    }

    #endregion

    #region facilities
    /// <summary>
    /// Line up with facilityTypeEnum, with FiringRange written "Firing Range".
    /// </summary>
    public static List<string> facilityTypeStrings = new List<string>() { "Workshop", "Library", "Gym", "Firing Range", "Surgery" };

    public enum facilityTypeEnum
    {
        Workshop,
        Library,
        Gym,
        FiringRange,
        Surgery
    }

    /// <summary>
    /// An int per facility level, while the healing bonus below is a fraction per level, 0.06.
    /// </summary>
    public static int skillGainPerFacilityLevel = 2;

    public static float damageHealingBonusPerFacilityLevel = 0.06f;
    #endregion

    #region player equipment
    /// <summary>
    /// armourDamageLevelStrings and armourUpgradeTypeStrings match the two enums below position by
    /// position.
    /// </summary>
    public static List<string> armourDamageLevelStrings = new List<string>() { "None", "Low", "Medium", "High", "Very High" };
    public static List<string> armourUpgradeTypeStrings = new List<string>() { "Melee", "Firearm", "Explosive" };

    public enum armourDamageLevel
    {
        None,
        Low,
        Medium,
        High,
        VeryHigh
    }

    public enum armourUpgradeTypes
    {
        Melee,
        Firearm,
        Explosive
    }

    /// <summary>
    /// The first three members share ints with armourUpgradeTypes. facilityBonusStrings covers only
    /// the first four, leaving Fire without a label.
    /// </summary>
    public enum armourDamageAndFacilityBonusTypeEnum
    {
        Melee,
        Firearm,
        Explosive,
        Healing,
        Fire
    }

    /// <summary>
    /// Each Vector2 pairs an ammo type index (x, 0 to 3, matching ammoTypeStrings) with an id (y)
    /// that steps by 20 from 5. Vector2 stores floats, so an id read back must be converted to int.
    /// </summary>
    public static List<Vector2> AmmoTypesAndIds = new List<Vector2>() { new Vector2(0, 5), new Vector2(1, 25), new Vector2(2, 45), new Vector2(3, 65) };
    public static List<string> ammoTypeStrings = new List<string>() { "Small Calibre Rounds", "Medium Calibre Rounds", "Shotgun Shells", "High Calibre Rounds" };
    public static List<string> facilityBonusStrings = new List<string>() { "Melee", "Firearm", "Explosive", "Healing" };

    public static List<string> damageTypeStrings = new List<string>() { "Blunt", "Bladed", "Firearm", "Explosive" };

    /// <summary>
    /// Blunt is 0 and Bladed 1 here, but weaponTypeEnum numbers Bladed 1 and Blunt 2, so the two
    /// must not be converted by int.
    /// </summary>
    public enum damageTypeEnum
    {
        Blunt,
        Bladed,
        Firearm,
        Explosive
    }

    /// <summary>
    /// One label per RangedWeaponClassEnum member; the member named Sniper is shown as "Precision
    /// Rifle".
    /// </summary>
    public static List<string> RangedWeaponClassStrings = new List<string>() { "Handgun", "SMG", "Assault Rifle", "Shotgun", "Precision Rifle" };
    public static List<int> baseLineGangAmmoForRangedWeapons = new List<int>() { 8, 12, 6, 6 };

    public enum RangedWeaponClassEnum
    {
        Handgun,
        SMG,
        AssaultRifle,
        Shotgun,
        Sniper
    }

    public enum weaponTypeEnum
    {
        Unarmed,
        Bladed,
        Blunt,
        Pistol,
        SMG,
        Shotgun,
        AssaultRifle,
        SniperRifle
    }
    #endregion

    #region item upgrades
    /// <summary>
    /// Nine item types numbered 0 to 8, then NumberOfItemType at 9. inventoryItemTypeEnum numbers
    /// differently, e.g. Armor is 4 here and 2 there.
    /// </summary>
    public enum itemTypeEnum
    {
        MeleeWeapon,
        Firearm,
        Explosive,
        Equipment,
        Armor,
        Ammo,
        Crafting,
        Cash,
        UtilityItem,
        NumberOfItemType
    }

    /// <summary>
    /// Sixteen labels, one per upgradeTypes member before NumberOfWeaponUpgrades, so that member's
    /// value 16 equals the label count.
    /// </summary>
    public static List<string> upgradeTypeStrings = new List<string>() {"Damage", "Range", "Bonus CTH",  "Critical %", "Reload AP", "Clip Size", "Durability",
    "Spread ∠", "Special %", "Armour Damage", "Melee Absorb", "Melee Resist %", "Firearms Absorb", "Firearms Resist %",  "Explosive Absorb", "Explosive Resist %"};

    public enum upgradeTypes
    {
        Damage,
        MaxRange,
        BonusCTH,
        CriticalChance,
        ReloadAP,
        ClipSize,
        Durability,
        SpreadAngle,
        MeleeSpecial,
        ArmourDamage,
        MeleeAbsorb,
        MeleeResist,
        FirearmsAbsorb,
        FirearmsResist,
        ExplosiveAbsorb,
        ExplosiveResist,
        NumberOfWeaponUpgrades
    }
    #endregion

    #region weapons (map to weaponsDictionary)
    /// <summary>
    /// One minimum per loadoutEquipmentEnum member, e.g. 3 for CloseRangeFirearm at index 1 and 4
    /// for LongRangeFirearm at index 3.
    /// </summary>
    public static List<int> minimumEquipmentLevelForLoadoutCategories = new List<int>() { 0, 3, 1, 4, 1, 0, 0 };

    public enum loadoutEquipmentEnum
    {
        Melee,
        CloseRangeFirearm,
        MediumRangeFirearm,
        LongRangeFirearm,
        Explosives,
        Healing,
        Buff
    }

    /// <summary>
    /// The trailing comments give each member's implicit int; tacticalKatana, which has none, is
    /// 45. Inserting a member shifts every later one and makes those comments wrong.
    /// </summary>
    public enum weaponListPositions
    {
        knife_basic, //0
        knife_intermediate,  //1
        knife_advanced,  //2
        machete,   //3
        baton,     //4
        hammer,     //5
        bat_basic,  //6
        bat_nailed, //7
        bat_reinforced,   //8
        fireAxe, //9
        katana, //10
        sledgeHammer, //11
        pistol_basic1, //12
        pistol_basic2, //13
        pistol_intermediate, //14
        pistol_doubleShot, //15
        revolver, //16
        pistol_hiCal, //17
        pistol_custom , //18
        smg_basic, //19
        smg_intermediate, //20
        smg_advanced, //21
        shotgun_sawnoff, //22
        ar_basic, //23
        ar_intermediate, //24
        ar_advanced, //25
        ar_custom, //26
        machinegun, //27
        shotgun_basic, //28
        shotgun_double, //29
        shotgun_intermediate, //30
        shotgun_pump, //31
        shotgun_advanced, //32
        precision_basic, //33
        precision_intermediate1, //34
        precision_intermediate2, //35
        precision_advanced, //36
        precision_custom, //37
        gren_ied, //38
        gren_incendiary, //39
        gren_stun, //40
        gren_smoke, //41
        gren_hallucenogen, //42
        syringe, //43
        barMace, //44
        tacticalKatana,
    }
    #endregion

    #region weapon useModes
    /// <summary>
    /// SnapAttack 0 through SpecialMelee 5.
    /// </summary>
    public enum useModeEnums
    {
        SnapAttack,
        NormalAttack,
        AimedAttack,
        BurstAttack,
        DoubleSnapAttack,
        SpecialMelee,
    }
    #endregion

    #region itemEffects
    /// <summary>
    /// The strings match the itemEffectEnums member names exactly, so ToString() on a member gives
    /// the same text as its entry.
    /// </summary>
    public static List<string> itemEffectStrings = new List<string>() { "None", "ExtraDamage", "Healing", "StopBleeding", "Burning", "Smoke" };

    public enum itemEffectEnums
    {
        None,
        ExtraDamage,
        Healing,
        StopBleeding,
        Burning,
        Smoke
    }


    #endregion

    #region Equipment


    public static float emtKitHealingMultiplier = 1.15f; //inactive
    public static float lightArmourPlatingDamageReductionMultiplier = 0.93f; //inactive
    public static float mediumArmourPlatingDamageReductionMultiplier = 0.88f; //inactive
    public static float heavyArmourPlatingDamageReductionMultiplier = 0.83f;  //inactive
    public static float flameResistantCoatingExplosiveDamageReductionMultiplier = 0.7f; //inactive 
    public static float armouredSkiMaskCriticalReductionMultiplier = 0.5f; //inactive
    public static float armouredSkiMaskMKIICriticalReductionMultiplier = 0.25f;  //inactive
    public static int shoeGripsInitiativeBonus = 2; //inactive
    public static float knuckleDustersUnarmedDamageBonusMultiplier = 1.07f; //inactive
    public static float heavyKnuckleDustersUnarmedDamageBonusMultiplier = 1.12f; //inactive

    public static int lightweightFootwearMoveAP = 1; //inactive
    public static int lockpickKitBypassBonus = 10; //inactive
    public static int nightTimeRangedCTHPenalty = 8;  //inactive

    public static int deInventionePresenceBonus = 10; //inactive
    public static float backPackWeightBonus = 10; //inactive
    public static float backPackMKIIWeightBonus = 15;  //inactive
    public static int laserSightRangedCTHBonus = 5; //inactive
    public static int surveillanceKitBonus = 10; //inactive
    public static int strangeFigurineCriticalChance = 8;  //inactive
    public static int specialisedToolsCraftingIncrease = 8; //inactive

    public static int alcoholInitiativePenalty = -3; //inactive
    public static int sharpeningStoneBleedingBonus = 15; //inactive
    public static int sharpeningCritBonus = 4; //inactive
    public static int bluntWeightConcussionBonus = 15; //inactive
    public static float bluntWeightDamageBonus = 1.06f;  //inactive
    public static int spinningBowTieAooInteruptReduction = 10; //inactive
    public static float weaknessDiscoveredDamageBonus = 1.33f;  //inactive


    public static int assaultRifleCrowdedCTHPenalty = 50; //inactive
    public static int sniperRifleCrowdedCTHPenalty = 60; //inactive


    /// <summary>
    /// Both times are 90 per injury level, so assistance and self-treatment currently take equally
    /// long.
    /// </summary>
    public static int timePerMedicalAssistanceInjuryLevel = 90;
    public static int timerPerSelfTreatmentInjuryLevel = 90;

    public enum equipmentSubTypeEnum
    {
        Healing,
        Buff,
        Bypass,
        TruthSerum
    }
    #endregion

    #region injuries

    /// <summary>
    /// One label per InjuryLocations member, in the same order.
    /// </summary>
    public static List<string> injuryLocationStrings = new List<string>() { "Hand", "Arm", "Leg", "Torso", "Head", "Circulatory" };

    public enum InjuryLocations
    {
        Hand,
        Arm,
        Leg,
        Torso,
        Head,
        Circulatory
    }
    #endregion

    #region combatControl

    public static List<string> environmentTypeStrings = new List<string>() { "Downtown", "Slum", "Industrial", "Chinatown", "Outskirts", "Suburbs", "Underground", "Facility" };

    public static List<int> configMaxEnemies = new List<int>() {12, 30 }; //static enemies only, does not account for spawns

    /// <summary>
    /// Small 0 and Large 1 are the indices of configMaxEnemies, giving 12 and 30.
    /// </summary>
    public enum ConfigSizes
    {
        Small,
        Large
    }
    /// <summary>
    /// Nine orders numbered 0 to 8, with the two attacks on environment objects last at 7 and 8.
    /// </summary>
    public enum orderTypes
    {
        Move,
        Melee,
        Ranged,
        Throw,
        Healing,
        Reload,
        HoldPosition,
        AttackEnvironmentObjectMelee,
        AttackEnvironmentObjectRanged
    }

    /// <summary>
    /// Player is 0, the value dialogueSpeakers.Protagonist repeats.
    /// </summary>
    public enum factionEnum
    {
        Player,
        Criminal,
        Police,
        Civilian,
        UnknownContractor,
        AdditionalCriminals
    }

    public enum interactableEnvironmentProps
    {
        GasCannister,
        FuelBarrel
    }

    public static List<string> missionTypeStrings = new List<string>() { "Patrol", "Racket", "Leader", "Surveillance", "ContractorEncounter", "ContractorSurveillance", "Non Combat", "Prevent Escape", "Escort", "Patrol Temp Ally" };
    /// <summary>
    /// For example, Surveillance (3) lasts 90 minutes and ContractorSurveillance (5) lasts 240.
    /// </summary>
    public static List<int> missionTypeDurationInMinutes = new List<int>() { 150, 150, 150, 90, 150, 240, 90, 150, 150, 150};

    #region combat ui

    /// <summary>
    /// The key's text is the same as the field's own name.
    /// </summary>
    public static string currentLoadFolderFileName = "currentLoadFolderFileName";

    /// <summary>
    /// One-hand and two-hand members alternate from 0 to 5, and TwoHandRangedBulletSpawn4 at 6 has
    /// no one-hand partner.
    /// </summary>
    public enum BulletSpawnPositions
    {
        OneHandRangedBulletSpawn1,
        TwoHandRangedBulletSpawn1,
        OneHandRangedBulletSpawn2,
        TwoHandRangedBulletSpawn2,
        OneHandRangedBulletSpawn3,
        TwoHandRangedBulletSpawn3,
        TwoHandRangedBulletSpawn4
    }


    /// <summary>
    /// Thirteen buttons numbered 0 (reloadButton) to 12 (delayTurnButton); the blank lines group
    /// paired modes but do not affect numbering.
    /// </summary>
    public enum combatUILeftPanelButtons
    {
        reloadButton,
        stanceModeCrouchButton,
        stanceModeStandButton,

        combatModeNonLethalButton,
        combatModeLethalButton,

        explosiveThrowMode,
        explosiveMoveMode,

        shotgunFireButton,
        shotgunMoveButton,

        toggleUseModeButton,
        fleeButton,
        overwatchButton,
        delayTurnButton
    }
    #endregion

    #endregion

    #region Status Effect Strength

    /// <summary>
    /// An int chance on a 0 to 100 scale, so 50 is an even chance.
    /// </summary>
    public static int traumatiseChanceOutOf100 = 50;


    #endregion

    #region Perk Things

    /// <summary>
    /// A fraction, 0.08, despite "Percent" in the name; regenerationHPPercentPerTurn below uses the
    /// same form.
    /// </summary>
    public static float regularBleedingDamagePercent = 0.08f;

    //Special
    public static int perkFastestGunChance = 12;
    /// <summary>
    /// At 100 on a 0 to 100 scale this chance is the maximum.
    /// </summary>
    public static int battleFrenzyChance = 100;
    public static float battleFrenzyHealFloat = 0.1f;
    public static float grudgeDamageModifier = 1.15f;
    public static int eyeForWeaknessChance = 50;
    public static int volatileChance = 50;
    public static float volatileDamageMultiplier = 1.5f;
    public static int berserkerChargeMoveAP = 3;
    public static float paramedicHealBonusModifier = 1.2f;
    /// <summary>
    /// flurryChance and defuserChance are floats holding whole numbers, unlike the int chances
    /// around them.
    /// </summary>
    public static float flurryChance = 15;
    public static float tauntIncomingDamageReductionModifier = 0.25f;
    public static float wellOiledDeteriorationReduction = 0.33f;
    public static float readTheLabelHealBonus = 1.15f;
    public static float defuserChance = 50;
    public static int quarterbackThrowRangeBonus = 5;
    public static float toughguyHPBonusModifier = 1.1f;
    public static float investorDailyInterest = 0.08f;
    public static float wayOfTheFistDamageMultiplier = 1.08f;
    public static int fromTheHipMinRangeReduction = 2;
    public static int meleeStatusEffectChance = 15;
    public static float betterCriticalsDamageMultiplier = 1.3f;
    public static int packMuleCarryBonus = 22;
    /// <summary>
    /// The heavy CTH penalties are twice the plain ones (8 against 4 for concussion).
    /// </summary>
    public static int concussedCTHPenalty = 4;
    public static int heavyConcussedCTHPenalty = 8;
    public static int shakyHandsCTHPenalty = 10;
    public static int heavyShakyHandsExtraCTHPenalty = 5;
    public static int dimMakChance = 8;
    public static int fearCTHPenalty = 7;
    public static int terrorCTHPenalty = 14;
    public static int controlledBreathingTurn1RangedCTHBonus = 15;
    /// <summary>
    /// This penalty is stored negative while the other CTH penalties here are positive, so each
    /// field's sign must be checked before it is added or subtracted.
    /// </summary>
    public static int controlledBreathingTurn2RangedCTHPenalty = -20;
    public static int hunkerDownEnemyCTHPenalty = 10;
    public static float hunkerDownExplosiveDamageModifier = 0.7f;
    public static float taggedDamageModifier = 1.15f;
    public static float wreckingBallArmourModifier = 1.08f;
    /// <summary>
    /// lightlyWounded is 0.33 and heavilyWounded is 0.66 in this pair, while
    /// woundedStateLessThanHealthPercentValues holds 0.5 and 0.25 for the same states.
    /// </summary>
    public static float lightlyWoundedHealthPercent = 0.33f;
    public static float heavilyWoundedHealthPercent = 0.66f;
    public static float friendlyFireIFriendlyCTHReductionMultiplier = 0.2f;
    public static float traumatisedDamageMultiplier = 1.15f;
    public static int messageSentRange = 2;
    public static int nocturnalDaytimeCTHPenalty = 5;
    public static int nocturnalDaytimeInitiativePenalty = 2;
    public static int nocturnalNightInitiativeBonus = 2;
    public static int nocturnalNightAPBonus = 1;
    public static float nocturnalDamageDealtMulitplier = 1.1f;
    public static int criticalChargePerAttackIncrease = 7;
    public static int insultCriticalBonus = 5;
    public static float allOutOffensiveDamageMultiplier = 1.4f;
    public static int mindCrackerInterrogationBonus = 10;
    /// <summary>
    /// A fraction of health, 0.5, not a hit point count.
    /// </summary>
    public static float medicalEmergencyActivationMinCharHealth = 0.5f;
    public static int medicalEmergencyExtraAP = 3;
    public static float medicalEmergencyHealingBonus = 1.25f;
    public static int medicalEmergencyExtraMoveAP = 4;
    public static float medicalEmergencyAttackDamageMultiplier = 0.2f;
    public static float regenerationHPPercentPerTurn = 0.08f;
    public static float heavySwingDamageMultiplier = 1.125f;
    public static int calculatedStrikePerkCriticalBonus = 9;
    public static int fastOffTheBlocks = 3;
    public static int grazedLimbsStatusEffectChance = 25;
    public static float behemothDamageReductionModifier = 0.25f;
    public static float soldierDamageARMultipler = 1.25f;
    
    /// <summary>
    /// A cost of 0 AP, with a cooldown of 2 turns on the next line.
    /// </summary>
    public static int weakspotAPCost = 0;
    public static int weakspotCooldownTurns = 2;
    public static float gunslingerDamageModifier = 1.15f;
    public static float gunslingerCriticalModifier = 1.2f;
    public static float sniperDamageModifier = 1.15f;    
    public static float sniperCriticalModifier = 1.15f;
    public static int sniperBodyPartBonus = 10;
    public static float destroyerDamageModifier = 1.2f;
    public static float destroyerCriticalModifier = 1.15f;
    /// <summary>
    /// fastDeliveryThrowCostAPReduction is declared on the same line as
    /// buckshotStormDamageModifier.
    /// </summary>
    public static float buckshotStormDamageModifier = 1.25f;    public static int fastDeliveryThrowCostAPReduction = 1;    
    public static float arteryStaggeringDamageMultiplier = 1.05f;
    public static int rifleInterruptReduction = 8;
    public static int smokerCTHBonus = 10;
    public static int turnsPerFreeSmoke = 2;
    public static int fastReloadAPReduction = 2;
    public static float dontCrowdMePerEnemyDamageBonus = 0.07f;
    public static float courtMartialVSLeaderDamage = 1.2f;
    public static float courtMartialPostLeaderKODamage = 1.1f;
    /// <summary>
    /// The base and bonus gains below add up to 2 AP.
    /// </summary>
    public static int momentumTwoAPChance = 20;
    public static int momentumBaseAPGain = 1;
    public static int momentumBonusAPGain = 1;
    public static int critBonusPerUtilitySlot = 3;
    public static float preventativeMedicineMaxHpReduction = 0.6f;
    public static int fanOutExtraBypassTiles = 2;
    public static float skullCrackerDamageBonusMultiplayer = 1.25f;
    public static int linebackerAOOInteruptChanceBonus = 15;
    public static int lightlyWoundedFleeChance = 5;
    public static int heavilyWoundedFleeChance = 20;
    public static int traumatisedFleeChance = 30;


    /// <summary>
    /// The three wounded lists are indexed by woundedState: HeavilyWounded (2) holds 10 CTH, 2 AP
    /// and 0.25.
    /// </summary>
    public static List<int> woundedCTHPenalty = new List<int>() { 0, 5, 10};
    public static List<int> woundedAPPenalty = new List<int>() { 0, 1, 2 };
    public static List<float> woundedStateLessThanHealthPercentValues = new List<float>() { 0, 0.5f, 0.25f };
    /// <summary>
    /// Eight entries for indices 0 to 7: 0 at the first two, then rising by 4 up to 24. Any index
    /// above 7 throws.
    /// </summary>
    public static List<int> surroundedCountDefensivePenalty = new List<int>() { 0, 0, 4, 8, 12 , 16, 20, 24 };
    /// <summary>
    /// Three entries at EncumberedState's indices, 0 AP for UnEncumbered up to 2 for
    /// HeavilyEncumbered.
    /// </summary>
    public static List<int> encumberedAPPenalty = new List<int>() { 0, 1, 2 };

    

    #endregion

    #region dialogue effects

    /// <summary>
    /// Thirty-three members numbered 0 to 32. Appending one gives it 33, the int
    /// DialogueEffects.MoveRenkoUp3 already uses.
    /// </summary>
    public enum dialogueEffectType
    {
        StatusEffect,
        Damage,
        Reposition,
        ForcedNonLethal,
        ForcedLethal,
        Knockout,
        BlockReposition,
        DisableInteractibleProps,
        FactorWalkableTileChanges,
        Reputation,
        RemoveCash,
        AddCash,
        AddItem,
        AddSkill,
        IncreaseAllyRelationship,
        DecreaseAllyRelationship,
        SpawnAdditionalEnemies,
        SustainInjury,
        RemoveEnemyKO,
        PassTime,
        LieutenantIntel,
        AlternateStartPosition,
        RemoveEnemyKill,
        EnableStoryProps,
        RefactorForAddedProps,
        BlockInterrogation,
        BossIntel,
        RacketIntel,
        SetDialogueCondition,
        RemoveTempAlly,
        SetupDuel,
        DisableStoryProps,
        DropInventory
    }

    public enum dialogueEffectRequirements
    {
        Stat,
        Skill,
        Cash,
        Reputation,
        Character
    }

    #endregion


    #region GeneralHelperFuctionVariables
    /// <summary>
    /// Shares names with statusEffects members Surrounded (28) and HeavilySurrounded (29), but is
    /// numbered 0 to 2.
    /// </summary>
    public enum surroundedState
    {
        NotSurrounded,
        Surrounded,
        HeavilySurrounded
    }


    public enum EncumberedState
    {
        UnEncumbered,
        LighlyEncumbered,
        HeavilyEncumbered
    }


    #endregion

    #region coverLevelEnums
    /// <summary>
    /// Numbered 0 to 3 in this order, so any comparison such as at least halfCover depends on
    /// keeping it.
    /// </summary>
    public enum coverLevelEnums
    {
        noCoverStanding,
        noCoverCrouched,
        halfCover,
        fullCover
    }

    #endregion

    #region homeBaseTypeEnums

    /// <summary>
    /// Ten screens numbered 0 to 9, with backButton last at 10.
    /// </summary>
    public enum homeUITopButtons
    {
        characterScreen,
        inventoryScreen,
        shopScreen,
        cityMapScreen,
        restScreen,
        medicalAidScreen,
        gangIntelScreen,
        facilitiesScreen,
        projectsScreen,
        teamScreen,
        backButton
    }

    #endregion

    #region Weather Conditions
    /// <summary>
    /// Same text and order as the WeatherConditions members.
    /// </summary>
    public static List<string> WeatherConditionStrings = new List<string>() { "Regular", "Overcast", "Rainy", "Stormy" };
        //HOME BASE ENUMS

        public enum timePassageTypeEnum
    {
        /// <summary>
        /// MissionTime 0 through Surveillance 4.
        /// </summary>
        MissionTime,
        CraftRepair,
        Injury,
        Resting,
        Surveillance
    }


    #endregion

    #region DAY SIM THINGS

    public static List<string> DaysOfWeekList = new List<string>() { "Mon", "Tues", "Wed", "Thurs", "Fri", "Sat", "Sun" };

    /// <summary>
    /// Upper-case month labels at MonthsOfYear indices, Jan 0 to Dec 11.
    /// </summary>
    public static List<string> MonthOfYearList = new List<string>() { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"};

    #endregion

    #region inventoryRelated
    public enum inventoryItemTypeEnum
    {
        Weapon,
        Equipment,
        Armor,
        Ammo,
        Crafting,
        UtilityItem
    }

    /// <summary>
    /// Eight inventories numbered 0 to 7.
    /// </summary>
    public enum inventoryMainTypeEnum
    {
        homeInventory,
        personalInventory,
        shopInventory,
        shoppingCartInventory,
        shopSaleAreaInventory,
        characterSelectedItems,
        lootInventory,
        characterInventory
}

    #endregion

    #region audio classes

    public enum AudioSourceTypes
    {
        combatMusicSource,
        dialogueMusicSource
    }



    #endregion

    #region combat dialogue types
    public enum combatDialogueType
    {
        Threat,
        Miss,
        Hit
        
    }
    #endregion


    #region PlayerMovementEnums
    public enum fireStateEnum
    {
        OnFireTile,
        OnFire,
        NotOnFire
    }

    public enum strafeAnimationDirection
    {
        Right,
        Left
    }

    public enum floatingTextType
    {
        StandardDamage,
        CriticalDamage,
        Healing
    }

    public enum cameraControlTypeEnum
    {
        Computer,
        FocusOnly,
        Player
    }

    public enum characterGenderEnum //this enum has to stay the same as gender above because the names of characters are defined by number
    {
        Male,
        Female,
        /// <summary>
        /// Either is 2, the index of the third entry in the objective and personal pronoun lists;
        /// the two-entry gendered lists have no index 2.
        /// </summary>
        Either //used for lists 
    }
    #endregion

    //perk ids (PerkDataScript): 2 Close Quarters Rifleman, 6 Close Quarters Sniper, 75 Linebacker
    public enum Perk
    {
        /// <summary>
        /// Explicit values, so (int)Perk.Linebacker is 75 whatever the member order; the gaps
        /// between values are legal.
        /// </summary>
        CloseQuartersRifleman = 2,
        CloseQuartersSniper = 6,
        Linebacker = 75
    }

    //perk ids (PerkDataScript): 4 Paramedic, 10 Tinkerer, 13 Read The Label, 47 Volatile, 67 Court Martial
    public enum Perks
    {
        /// <summary>
        /// Explicit ids, so the enum does not depend on declaration order; Perks, Perk, PerkIndexes
        /// and PerkList all name perk ids in separate types.
        /// </summary>
        Paramedic = 4,
        Tinkerer = 10,
        ReadTheLabel = 13,
        Volatile = 47,
        CourtMartial = 67
    }

    //perk ids (PerkDataScript): 26 Fearsome Presence (the command radius perk; Terrifying Presence requires it), 58 Sniper
    public enum PerkIndexes
    {
        FearsomePresence = 26,
        Sniper = 58
    }

    //perk ids (PerkDataScript): 73 Fan Out
    public enum PerkList
    {
        FanOut = 73
    }

    //minLethalityIn of ReduceHP: lethal combat mode, as melee passes 100
    public static class LethalityPercent
    {
        /// <summary>
        /// A const, so it cannot be changed at run time.
        /// </summary>
        public const int forceLethal = 100;
    }

    //UIManagerScript.fontSize ("Options/FontSizeInt", GameOptionsScript): 0 is the normal size, 1 the large one
    public enum FontType
    {
        /// <summary>
        /// A cast such as (FontType)1 is legal in C# even though no member has that value.
        /// </summary>
        Normal = 0
    }

    //CityMapTileScript.tileDifficulty: 1 low, 2 medium, 3 high (GetTileWealthLevelStringShort)
    public static class TileSecurityLevel
    {
        /// <summary>
        /// No constant is declared for 1.
        /// </summary>
        public const int Medium = 2;
        public const int HighSecurity = 3;
    }

    //GangMemberEquipmentLoadout values (GangDataScript loadouts): -3 marks an unused slot, a melee slot of -3 keeps the bare hands
    public static class LoadoutBonus
    {
        /// <summary>
        /// Both names hold -3, so a test against either one also matches a slot marked with the
        /// other.
        /// </summary>
        public const int UseBareHands = -3;
        public const int empty = -3;
    }

    //item id of the bare hands (ItemDataBase)
    public static class Items
    {
        /// <summary>
        /// Item id 0, which is also what an unset int holds.
        /// </summary>
        public const int BareHands = 0;
    }

    //loadout categories handed out by GangDataScript.GetGangCharacterItems (loadoutEquipmentEnum Melee to Healing)
    public static int numberOfLoadouts = 6;

    //audio source of MusicManagerSingle.FadeCurrentTrackImmediately: 0, as every other caller passes
    public static class MissionType
    {
        /// <summary>
        /// A const int, so it is compared with ints without a cast.
        /// </summary>
        public const int None = 0;
    }

    //dialogue effect types after dialogueEffectType.DropInventory (32) that DialogueManager.ApplyNodeEffect has no branch for (33 - 40, HeroMission1 = 40 in MissionDialogueDatabase)
    public enum DialogueEffects
    {
        /// <summary>
        /// Explicit values continue where dialogueEffectType ends. The run from 33 to 39 is split
        /// over four types, so relating them takes int comparisons.
        /// </summary>
        MoveRenkoUp3 = 33,
        MoveRenkoUp2 = 34,
        MoveRenkoForward2 = 35,
        FinishMission = 36
    }

    public enum onNodeEffects
    {
        /// <summary>
        /// 37 follows FinishMission's 36 from the enum above.
        /// </summary>
        IncreasePlayerTurns = 37
    }

    public enum DialogueEffectsTypes
    {
        /// <summary>
        /// 38 follows the 37 in onNodeEffects.
        /// </summary>
        Weapon_Equip_Forced_Switch = 38
    }

    public static class DialogueEffectTypes
    {
        /// <summary>
        /// A const int rather than an enum member, so 39 compares with ints without a cast.
        /// </summary>
        public const int Effect_AddAlly = 39;
    }

    //item ids (ItemDataBase): 70 Baton
    public enum SpecialPlayerWeapon
    {
        /// <summary>
        /// Explicit id 70.
        /// </summary>
        Baton = 70
    }

    //Protagonist: factionID of the player's nodes (factionEnum.Player); Chaplain, Enforcer: gang specialisations of the required speakers (church Chaplain 1, mafia Enforcer 2)
    public enum dialogueSpeakers
    {
        /// <summary>
        /// Pinned values, so reordering members leaves 0, 1 and 2 unchanged; they equal
        /// factionEnum.Player, churchTroops.Chaplain and mafiaTroops.Enforcer.
        /// </summary>
        Protagonist = 0,
        Chaplain = 1,
        Enforcer = 2
    }

    public enum maleCharacters
    {
        /// <summary>
        /// A single member with the value 0.
        /// </summary>
        JackThompson
    }

    //minimumTeamSize of a DialogueAdvantageRequisite (the other options pass 1)
    public enum advantageRequisiteType
    {
        /// <summary>
        /// Pinned at 1 rather than the implicit 0 a sole member would get.
        /// </summary>
        OneWayChoice = 1
    }
}
