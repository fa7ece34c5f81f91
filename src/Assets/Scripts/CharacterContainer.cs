/*
 * Holds the full state of one combat character and applies changes to it: identity, stats, skills,
 * perks, injuries, inventory, status effects, contractor values and difficulty multipliers. Both
 * constructors build charInventoryList as five lists in a fixed order (weapons, equipment, armour,
 * ammo, crafting), and PassInventoryToCharacter reads that order back by index. Utility item
 * bonuses are rebuilt by resetting every utility field to a neutral value and then reapplying each
 * equipped item; the number of utility slots comes from the first stat. Status effects are set by
 * the Apply methods, counted down once per turn by ReduceStatusEffectDuration and cleared together
 * by HandleEndOfCombatStatusEffectRemoval. Most battle methods reach through characterMainScript
 * to battle control, UI and game data, so that reference must be set before they run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets Unity's serializer and inspector store the public fields of this plain class. Private
/// fields, such as the item effectiveness constants below, are not serialized by default, so they
/// keep their initializer values.
/// </summary>
[System.Serializable]
public class CharacterContainer
{
    /// <summary>
    /// Link to the scene-side character. Most combat, perk and status methods dereference it with
    /// no null check, so it must be assigned before any of them are called.
    /// CreateStatusEffectNotification is the one method that tests it for null.
    /// </summary>
    public CharacterMainScript characterMainScript;
    
    public string characterName;
    public int characterLevel;
    public int faction;
    
    public bool isPlayerCharacter;
    public bool isPlayerControlled;
    public bool isAlive;
    public bool isAwareOfPlayer;
    public float reputation;

    public int gender; // 0 == male, 1 = female.

    public bool isInGrenadeThrowMode;

    public string prefabName;
    public Sprite smallPortait;
    public string portraitLocation; // For loading the portrait if character is created via file load
    public Sprite fullCharacterPortrait;
    
    
    /// <summary>
    /// Indexed by position. Index 0 sets the utility slot count in
    /// SetCharacterEquippedUtilityItemsCount, index 1 takes the necklace bonus, and indices 1 and 3
    /// are raised by high morale.
    /// </summary>
    public List<Stat> charStatsList;
    public int availableStatPoints;

    public int actionPointsPerTurn;
    public int actionPointsMax;
    public int actionPointsCurrent;
    public int currentMoveAP;
    public int maxMoveAP;
    /// <summary>
    /// Effective max HP is hitPointsMax minus maxHitPointsPenalty, floored in GetCurrentMaxHP. For
    /// example, 40 max with a 2.5 penalty gives a cap of 37.
    /// </summary>
    public float hitPointsMax;
    
    public float maxHitPointsPenalty;
    public float hitPointsCurrent;
    public float hpLeftToRegenerate;
    public float healingRate;
    
    public float meleeDamageBonus;
    public float bluntDamagePercent;
    public float bladedDamagePercent;
    
    public int initiative;
    public int maxThrowRange;
    public float carryWeightMax;
    public float carryWeightCurrent;
    public float criticalChance;

    public int resilience;
    public int evasion;
    public int command;

    public float commandRadius;
    public float commandBonus;

    /// <summary>
    /// Indexed by position. Skills 1 and 2 give a fixed item effectiveness in
    /// GetItemEffectivenessFromSkill, and skills 3, 4, 7 and 8 take equipment bonuses from utility
    /// items.
    /// </summary>
    public List<Skill> charSkillList;

    public int availableSkillPoints;

    /// <summary>
    /// These utility fields are rebuilt from scratch by ResetBonusesForUtilityItems followed by
    /// AddBonusesFromUtilityItems. Any value written to them elsewhere is overwritten the next time
    /// the equipped items change.
    /// </summary>
    public int utilityInitiativeBonus;
    public int utilityItemFreeReloads;
    public int utilityMoveAP = 0;
    public int utilityRangedCTHBonus;
    public bool utilityNightVisionEquipped;
    public float utilityCarryWeightBonus;
    public int utilityRangedShotsNullified;
    public int utilityCriticalChanceBonus;
    public float utilityBeltCriticalChance;
    public int utilityBleedChanceBonus;
    public int utilityConcussionChanceBonus;
    public int utilityAlcoholInitiativePenalty;
    public bool utilityAlcoholEquipped;
    public int utilityAOOInteruptReduction;
    public int utilityBladedCritBonus;
    
    public bool resistsAllFireDamage;

    public int availablePerkPoints;

    /// <summary>
    /// Indexed by perk position. This class reads positions 63 and 66 directly, plus every position
    /// listed in Enums.activePerkPositions.
    /// </summary>
    public List<bool> charPerkList;

    /// <summary>
    /// Null until SetMissionStartActivePerkCooldowns creates it with 11 zero entries. Perk
    /// activations here write to slots 4, 5, 7, 8, 9 and 10, and DecreaseActivePerkCoolDowns counts
    /// each slot down toward 0.
    /// </summary>
    public List<int> activePerkCooldowns;
    public bool hasActivePerks;
    public int numberOfBypassTiles;
    public bool isCloseCombatDeployment;

    public List<InjuryV2> charInjuries;

    public bool isDistracted;
    public bool isDemoralised;
    public bool hasHighMorale;
    public bool hasDiscoveredWeakness;
    public bool isBleeding;
    public bool isWinded;
    public bool isOnFire;
    public bool isConcussed;
    public bool isParalyzed;
    public bool hasLeadershipBonus;
    public bool isCrowded;
    public bool isHamstrung;
    public bool isHeavyHamstrung;
    public bool hasShakyHands;
    public bool isHeavyShakyHands;
    public int fearState; // 0 = none, 1 = fear, 2 = terror.
    public bool isTagged;
    public bool isInsulted;
    public bool isHeavyBleeding;
    public bool isHeavyConcussion;
    public bool isTraumatised;
    public bool hasHooRah;
    public bool hasTheOldCountry;
    public bool hasJackedUp;
    public bool hasRonin;
    public int woundedState; // 0 == not wounded, 1 == wounded, 2 == heavily wounded
    public int encumberedState; // 0 == not encumbered, 1 == encumbered, 2 == heavily encumbered
    public bool hasCourtMartialedEnemyLeader;
    public int surroundedState; // 0 == not surrounded, 1 == surrounded, 2 == heavily surrounded
    /// <summary>
    /// Taken from Enums.surroundedCountDefensivePenalty, indexed directly by
    /// numberOfSurroundingEnemies in SetSurroundedStateAndPenalty.
    /// </summary>
    public int surroundedDefensivePenalty;
    public int numberOfSurroundingEnemies;
    public bool hasAllOutOffensive;
    public bool hasMovedLastTurn;
    public bool hasMovedThisTurn;

    // Enemy trait variables.

    public bool isMeleeResistant;
    public bool isFirearmResistant;
    public bool isMartialArtist;
    public bool isMarksman;
    public bool isFleet;

    /// <summary>
    /// Each counter is decremented by ReduceStatusEffectDuration only while its matching flag is
    /// true, and the flag is cleared when the counter reaches 0 or below. All of them are zeroed in
    /// HandleEndOfCombatStatusEffectRemoval.
    /// </summary>
    public int windedTurns;
    public int hamstrungTurns;
    public int bleedingTurns;
    public int heavyBleedingTurns;
    public int concussedTurns;
    public int heavyConcussedTurns;
    public int shakyHandsTurns;
    public int turnsUntilFireExtinguished;
    public int taggedTurns;
    public int traumatisedTurns;
    public int paralysedTurns;
    
    // Active perk variables
    public int tauntTurnDuration;
    public bool isTauntActive;
    public bool isControlledBreathingActive;
    public bool adrenalineActive;
    public int controlledBreathingTurns;
    public int controlledBreathingCTHModifier;
    public bool isHunkeredDown;
    /// <summary>
    /// Holds a turn count, not a flag. ActivateHunkeredDown sets it to 1, so hunkering down ends on
    /// the next ReduceStatusEffectDuration call.
    /// </summary>
    public int isHunkeredDownTurns;
    
    public bool isMedicalEmergencyActive;

    /// <summary>
    /// The outer list holds the same list objects as the five category fields, in the order
    /// weapons, equipment, armour, ammo, crafting. Adding an item to charWeaponsList is therefore
    /// visible at charInventoryList[0].
    /// </summary>
    public List<List<Item>> charInventoryList;

    public List<Item> charWeaponsList;
    public List<Item> charEquipmentList;
    public List<Item> equippedUtilityItems;
    
    public List<Item> charArmorList;
    public List<Item> charAmmoList;
    public List<Item> charCraftingList;
    public List<Item> charSelectedItemsList;
    public Item equippedArmor;
    /// <summary>
    /// Set from stat 0 by SetCharacterEquippedUtilityItemsCount, with a range from 0 to 5.
    /// CheckIfCharacterNeedsToRemoveUtilityItems compares equippedUtilityItems.Count against it.
    /// </summary>
    public int maxEquippedUtilitySlots;

    public int aiBehaviourType;
    public int specialisation; // 0 == specialisation not selected.
    public int gangNo;
    public int leadershipLevel; // The gang leader bonus - ie, +XP etc at the end of a mission.

    public bool hasHotloadedAmmo; // The super jury rigged reloading perk.
    
    public int criminalID;
    public bool hasBeenKilled; // Used for contractors.

    public bool isThisCharacterWoundedPriorToCombat;
    public bool isSupportCharacter;
    public bool isPotentialLeaderCharacter;

    public bool nerfThisCharacter;

    // Contractor stat progression variables.
    public List<int> contractorStatGainOrder; // This will store the order that the contractor wants to improve their stats/HP. This will be set via a formula in the ContractorManager method. A level up will always increment them as the same rate, so (for example) on their 1st level, they should have a lean towards HP, while on their 5th or 6th they will have a lean towards melee.
    public List<float> contractorSkillGainWeighting; // Acts as a tracker of sorts. On level up, check values vs thresholds. If skill is above a threshold, then contractor will likely improve it.
    public List<float> contractorSkillGainProgress;

    public bool missionFailsIfKilled;
    public int equipmentLevel;
    public int contractorBaseHireCost;
    public int contractorFinalHireCost;
    public int requiredStartTile = -1; // This is used on the queueing up screen where certain contractors will need to be in certain spots on the start tile.
    public bool isOnCurrentTeam;
    public bool isAvailableForCombatMissions;
    public bool isResting;
    public bool canAutonomouslySwitchToNonLethal;
    public bool canAutonomouslySwitchToLethal;
    public int attitudeToKilling;
    public bool nonLethalModeLocked;
    public bool lethalModeLocked;
    public bool isTemporaryCharacter;
    public bool deathPreventPostMissionDialogue;

    /// <summary>
    /// Effectiveness for skills other than 1 and 2 is 0.6 plus 0.0035 per point of finalSkillValue.
    /// A skill of 40 gives 0.6 + 0.14 = 0.74, and a skill of 100 gives 0.95.
    /// </summary>
    private float baseItemEffectivenessFromSkill = 0.6f;
    private float perSkillPointItemEffectiveness = 0.0035f;
    private float perFirearmSkillPointItemEffectiveness = 0.002f;

    /// <summary>
    /// Multipliers default to 1 so they leave values unchanged until an item sets them.
    /// ResetBonusesForUtilityItems puts each one back to 1.
    /// </summary>
    public float utilityItemHealingBonus = 1f;
    public float utilityItemIncomingDamageReductionMultiplier = 1f;
    public float utilityItemIncomingExplosiveDamageReductionMultiplier = 1f;
    public float utilityCriticalChanceReductionMultiplier = 1f;
    public float utilityUnarmedDamageMultiplier = 1f;
    public float utilityBluntDamageBonus = 1f;

    
    /// <summary>
    /// Also reassigned to a new list in both constructors, so any traits added before construction
    /// finishes are discarded.
    /// </summary>
    public List<EnemyTrait> enemyTraitsList = new List<EnemyTrait>();

    /// <summary>
    /// Stays at 1 unless the Don't Crowd Me perk (position 66) is set. SetSurroundedStateAndPenalty
    /// then scales it with the number of adjacent enemies, capped at 1.28.
    /// </summary>
    public float dontCrowdMeDamageMultiplier = 1f;
    public float courtMartialPostLeaderKODamage = 1f;

    // For the battle test mainly.
    public int turnsUntilSupportSmoke = 9;

    public int maxEquippedSlots = 2;
    public List<Vector2> additionalItemsList = new List<Vector2>();
    public int alarmRadius = 4;

    public float dangerLevelHPPercentBonus = 1f;
    public float dangerLevelDamagePercentBonus = 1f;
    
    public int contractorID = -1;

    public float aggressionModiferToPass = 1f;

    public float difficultySkillMultiplier = 1f;
    public float difficultyMeleeSkillMultiplier = 1f;
    public float difficultyHPMultiplier = 1f;
    public float difficultyDamageMultiplier = 1f;
    
    /// <summary>
    /// Creates every list empty and wires the five category lists into charInventoryList, so the
    /// named fields and the outer list refer to the same objects. activePerkCooldowns and
    /// contractorStatGainOrder are not created here and stay null.
    /// </summary>
    public CharacterContainer()
    {
        charStatsList = new List<Stat>();
        charSkillList = new List<Skill>();
        charPerkList = new List<bool>();
        charInjuries = new List<InjuryV2>();
        
        charSelectedItemsList = new List<Item>();
        equippedUtilityItems = new List<Item>();
        
        enemyTraitsList = new List<EnemyTrait>();
        
        charInventoryList = new List<List<Item>>();


        charWeaponsList = new List<Item>();
        charEquipmentList = new List<Item>();
        charArmorList = new List<Item>();
        charAmmoList = new List<Item>();
        charCraftingList = new List<Item>();



        // The order of these five Add calls is the index contract that PassInventoryToCharacter
        // and any other index-based inventory reader depend on.
        charInventoryList.Add(charWeaponsList);
        charInventoryList.Add(charEquipmentList);
        charInventoryList.Add(charArmorList);
        charInventoryList.Add(charAmmoList);
        charInventoryList.Add(charCraftingList);
        contractorSkillGainWeighting = new List<float>();
        contractorSkillGainProgress = new List<float>();
            
    }

    /// <summary>
    /// Stores the passed lists by reference, so the caller and this container share them, and later
    /// changes on either side are seen by both. isAlive always starts true and actionPointsCurrent
    /// starts at 0. The inventory wrapper is rebuilt from the five passed category lists.
    /// </summary>
    public CharacterContainer(string characterNameIn, int characterLevelIn, int factionIn, bool isPlayerCharacterIn,
        bool isPlayerControlledIn, int reputationIn, string prefabNameIn, Sprite smallPortraitIn, List <Stat> charStatsListIn, int availableStatPointsIn,
        float hitPointsCurrentIn, int actionPointsCurrentIn, float carryWeightCurrentIn,float maxHitPointsPenaltyIn, List<Skill> skillListIn,  int availableSkillPointsIn, List<bool> charPerkListIn, int availablePerkPointsIn,
        List<InjuryV2> charInjuriesIn ,List<Item> charWeaponsListIn, List<Item> charEquipmentListIn, List<Item> charArmorListIn, List<Item> ammoListIn, List<Item> charCraftingListIn, List<Item> charGoodsListIn, 
        List<Item> charSelectedItemsListIn, List<Item> charEquippedUtilityItemsIn, Item charArmourIn)
    {
        characterName = characterNameIn;
        characterLevel = characterLevelIn;
        faction = factionIn;
        
        isPlayerCharacter = isPlayerCharacterIn;
        isPlayerControlled = isPlayerControlledIn;
        isAlive = true;
        reputation = reputationIn;

        prefabName = prefabNameIn;
        smallPortait = smallPortraitIn;

        // The full portrait is loaded only for player-controlled characters. The path is a fixed
        // folder plus characterName, so characterName must already be set, which the earlier
        // assignment guarantees.
        if(isPlayerControlledIn == true)
        {
            Debug.Log("CharacterContainer.Constructor. Looking for full character portrait.");
            // Resources.Load returns null when no sprite exists at that path, which leaves
            // fullCharacterPortrait null.
            fullCharacterPortrait = Resources.Load<Sprite>("CharacterPortraits/FullCharacterPortraits/"+characterName);
        }
        

        charStatsList = charStatsListIn;
        
        availableStatPoints = availableStatPointsIn;

        maxHitPointsPenalty = maxHitPointsPenaltyIn;
        hitPointsCurrent = hitPointsCurrentIn;
        actionPointsCurrent = 0;
        carryWeightCurrent = carryWeightCurrentIn;

        
        
        charSkillList = skillListIn;

        availableSkillPoints = availableSkillPointsIn;

        
        charPerkList = charPerkListIn;
        availablePerkPoints = availablePerkPointsIn;


        charInjuries = charInjuriesIn;

        charWeaponsList = charWeaponsListIn;
        charEquipmentList = charEquipmentListIn;
        charArmorList = charArmorListIn;
        charAmmoList = ammoListIn;
        charCraftingList = charCraftingListIn;

        charSelectedItemsList = charSelectedItemsListIn;

        equippedUtilityItems = charEquippedUtilityItemsIn;
        equippedArmor = charArmourIn;


        // A fresh outer list is built over the passed category lists, keeping the same index order
        // as the parameterless constructor.
        charInventoryList = new List<List<Item>>();

        charInventoryList.Add(charWeaponsList);
        charInventoryList.Add(charEquipmentList);
        charInventoryList.Add(charArmorList);
        charInventoryList.Add(charAmmoList);
        charInventoryList.Add(charCraftingList);

            enemyTraitsList = new List<EnemyTrait>();
        }

    /// <summary>
    /// Replaces the whole inventory with a caller-supplied structure and re-points the five
    /// category fields at its inner lists. The argument must hold at least five lists in the order
    /// weapons, equipment, armour, ammo, crafting. With fewer, the indexer throws
    /// ArgumentOutOfRangeException part-way through, after charInventoryList has already been
    /// replaced.
    /// </summary>
    public void PassInventoryToCharacter(List<List<Item>> personalInventoryIn)
    {
        charInventoryList = personalInventoryIn;
        charWeaponsList = personalInventoryIn[0];
        charEquipmentList = personalInventoryIn[1];
        charArmorList = personalInventoryIn[2];
        charAmmoList = personalInventoryIn[3];
        charCraftingList = personalInventoryIn[4];

        Debug.Log("CharacterContainer. Inventory passed in");
    }

    public void IncreaseCharacterLevel()
    {
        characterLevel++;
    }

    /// <summary>
    /// Skills 1 and 2 (pistols and rifles) always return 1. Every other skill returns the base plus
    /// a per-point rate times finalSkillValue: a value of 50 gives 0.6 + 0.175 = 0.775. skillNoIn
    /// must be a valid index into charSkillList.
    /// </summary>
    public float GetItemEffectivenessFromSkill(int skillNoIn)
    {
        if(skillNoIn == 1) // Pistols
        {
            return 1f;
        }
        else if(skillNoIn == 2) // Rifles
        {
            return 1f;
        }
        else // All other skills.
        {
            return baseItemEffectivenessFromSkill + (perSkillPointItemEffectiveness * charSkillList[skillNoIn].finalSkillValue);
        }
    }

    /// <summary>
    /// Returns the stat's final value as text, wrapped in Unity rich-text colour tags: red when an
    /// injury penalty is positive, green when it is negative, and plain when it is zero.
    /// </summary>
    public string GetFinalStatValueString(int statPosIn)
    {
        Stat statToDisplay = charStatsList[statPosIn];

        if(statToDisplay.injuryStatPenalty == 0)
        {
            string statValueStringToReturn = statToDisplay.finalStatValue.ToString();

            return statValueStringToReturn;
        }
        else if(statToDisplay.injuryStatPenalty > 0)
        {
            string statValueStringToReturn = "<color=red>"+statToDisplay.finalStatValue.ToString()+"</color>";

            return statValueStringToReturn;
        }
        else
        {
            string statValueStringToReturn = "<color=green>" + statToDisplay.finalStatValue.ToString() + "</color>";

            return statValueStringToReturn;
        }
    }

    /// <summary>
    /// Adds HP, then clamps it to the whole-number cap from GetCurrentMaxHP. A negative hpIn lowers
    /// HP without any lower bound.
    /// </summary>
    public void IncreaseHP(float hpIn)
    {
        hitPointsCurrent += hpIn;

        System.Math.Round((double)hitPointsCurrent, 1);

        // Example: a cap of 37 with current HP 35 and +5 healing gives 40, which is clamped to 37.
        // Because the cap is an int, a clamped value is always whole.
        if(hitPointsCurrent > GetCurrentMaxHP())
        {
            hitPointsCurrent = GetCurrentMaxHP();
        }
    }

    /// <summary>
    /// Floors the difference. A max of 40.0 with a penalty of 2.5 gives 37.5, which becomes 37.
    /// </summary>
    public int GetCurrentMaxHP()
    {
        return Mathf.FloorToInt(hitPointsMax - maxHitPointsPenalty);
    }

    public void RestoreCurrentHP()
    {
        hitPointsCurrent = GetCurrentMaxHP();
    }

    /// <summary>
    /// Adds without any upper limit. Only DecreaseMaxHPPenalty clamps the penalty, and only at 0.
    /// </summary>
    public void IncreaseMaxHPPenalty(float maxHPReductionAmountIn)
    {
        maxHitPointsPenalty += maxHPReductionAmountIn;
    }

    public void DecreaseMaxHPPenalty(float maxHPPenaltyDecreaseAmountIn)
    {
        maxHitPointsPenalty -= maxHPPenaltyDecreaseAmountIn;

        // Keeps the penalty from going negative. A penalty of 3 decreased by 5 would be -2, so it
        // is set to 0.
        if(maxHitPointsPenalty < 0f)
        {
            maxHitPointsPenalty = 0f;
        }

        Debug.Log("CharContainer.DecreaseMaxHPPenalty. Decreased " + characterName + " max hp penalty by: " + maxHPPenaltyDecreaseAmountIn + " it is now: "+ maxHitPointsPenalty + "");
    }

    /// <summary>
    /// The reset must run before the add step, because AddBonusesFromUtilityItems mostly assigns or
    /// adds onto the current values. Without the reset, removed items would keep their effects and
    /// backpack or belt bonuses would grow on every call.
    /// </summary>
    public void HandleAdditionOrRemovalOfUtilityItem()
    {
        Debug.Log("CharacterContainer.HandleAdditionOrRemovalOfUtilityItem. Method called.");
        ResetBonusesForUtilityItems();
        AddBonusesFromUtilityItems();
    
    }

    /// <summary>
    /// Puts every utility field back to neutral: multipliers to 1, bonuses and counts to 0, and
    /// flags to false. It also clears equipment bonuses on skills 3, 7, 8 and 4 and on stat 1, and
    /// recalculates them. charSkillList must hold at least 9 entries and charStatsList at least 2.
    /// </summary>
    public void ResetBonusesForUtilityItems()
    {
        utilityItemHealingBonus = 1f;
        utilityItemIncomingDamageReductionMultiplier = 1f;
        utilityItemIncomingExplosiveDamageReductionMultiplier = 1f;
        utilityCriticalChanceReductionMultiplier = 1f;
        utilityInitiativeBonus = 0;
        utilityItemFreeReloads = 0;
        utilityUnarmedDamageMultiplier = 1f;
        utilityMoveAP = 0;
        utilityRangedCTHBonus = 0;
        utilityNightVisionEquipped = false;
        utilityCarryWeightBonus = 0;
        utilityRangedShotsNullified = 0;
        utilityCriticalChanceBonus = 0;
        utilityAlcoholInitiativePenalty = 0;
        utilityAlcoholEquipped = false;
        utilityBleedChanceBonus = 0;
        utilityBladedCritBonus = 0;
        utilityBluntDamageBonus = 1f;
        utilityConcussionChanceBonus = 0;
        utilityAOOInteruptReduction = 0;
        resistsAllFireDamage = false;
        
        charSkillList[3].equipmentSkillBonus = 0;
        charSkillList[3].RecalculateFinalSkillValue(1f);
        charSkillList[7].equipmentSkillBonus = 0;
        charSkillList[7].RecalculateFinalSkillValue(1f);
        charSkillList[8].equipmentSkillBonus = 0;
        charSkillList[8].RecalculateFinalSkillValue(1f);
        charSkillList[4].equipmentSkillBonus = 0;
        charSkillList[4].RecalculateFinalSkillValue(1f);
        
        charStatsList[1].equipmentStatBonus = 0;
        charStatsList[1].CalculateFinalStatValue(utilityAlcoholEquipped);

        // Every stat is recalculated with the alcohol flag, which was set to false a few lines
        // above, so no alcohol effect remains after a reset.
        for (int i = 0; i < charStatsList.Count; i++)
        {
            charStatsList[i].CalculateFinalStatValue(utilityAlcoholEquipped);
        }

    }

    /// <summary>
    /// Walks the equipped items in list order and matches each itemID against one chain of checks;
    /// unmatched IDs have no effect. Most branches assign a value, so if two items set the same
    /// field, the later one in the list wins; for example, heavy plating after light plating leaves
    /// the heavy multiplier. The ammunition belt and both backpacks add instead, so repeats stack.
    /// </summary>
    public void AddBonusesFromUtilityItems()
    {
        
        
        for(int i = 0; i < equippedUtilityItems.Count; i++)
        {
            Item currentItem = equippedUtilityItems[i];
            

            if(currentItem.itemID == 18) // Field med kit.
            {
                utilityItemHealingBonus = Enums.emtKitHealingMultiplier;
            }
            else if(currentItem.itemID == 28) // Light armour plating.
            {
                utilityItemIncomingDamageReductionMultiplier = Enums.lightArmourPlatingDamageReductionMultiplier;
            }
            else if(currentItem.itemID == 38) // Armoured ski mask.
            {
                utilityCriticalChanceReductionMultiplier = Enums.armouredSkiMaskCriticalReductionMultiplier;
            }
            else if(currentItem.itemID == 48) // Shoe grips.
            {
                utilityInitiativeBonus = Enums.shoeGripsInitiativeBonus;
            }
            else if(currentItem.itemID == 58) // Ammunition belt.
            {
                // Each belt adds one. Two belts give 2 free reloads.
                utilityItemFreeReloads += 1;
            }
            else if(currentItem.itemID == 68) // Light knuckle dusters.
            {
                utilityUnarmedDamageMultiplier = 1.1f;
            }
            else if (currentItem.itemID == 78) // Power grip.
            {
                utilityMoveAP = 1;
            }
            else if (currentItem.itemID == 88) // Lockpick kit.
            {
                charSkillList[3].equipmentSkillBonus = Enums.lockpickKitBypassBonus;
                charSkillList[3].RecalculateFinalSkillValue(1f);
            }
            else if (currentItem.itemID == 98) // Night vision goggles.
            {
                utilityNightVisionEquipped = true;
            }
            else if (currentItem.itemID == 108) // Presence item.
            {
                charSkillList[7].equipmentSkillBonus = Enums.deInventionePresenceBonus;
                charSkillList[7].RecalculateFinalSkillValue(1f);
            }else if (currentItem.itemID == 118) // Backpack.
            {
                // Adds rather than assigns, so a backpack and a Backpack MKII together give both
                // bonuses.
                utilityCarryWeightBonus += Enums.backPackWeightBonus;
            }else if (currentItem.itemID == 128) // Laser sight.
            {
                utilityRangedCTHBonus = Enums.laserSightRangedCTHBonus;
            }else if (currentItem.itemID == 138) // Surveillance kit.
            {
                charSkillList[8].equipmentSkillBonus = Enums.surveillanceKitBonus;
                charSkillList[8].RecalculateFinalSkillValue(1f);
            }
            else if (currentItem.itemID == 148) // Kevlar visor.
            {
                utilityRangedShotsNullified = 1;
            }else if (currentItem.itemID == 158) // Strange figurine.
            {
                utilityCriticalChanceBonus = Enums.strangeFigurineCriticalChance;
            }
            else if (currentItem.itemID == 168) // Heavy knuckle dusters.
            {
                utilityUnarmedDamageMultiplier = Enums.heavyKnuckleDustersUnarmedDamageBonusMultiplier;
            }
            else if (currentItem.itemID == 178) // Medium armour plating.
            {
                utilityItemIncomingDamageReductionMultiplier = Enums.mediumArmourPlatingDamageReductionMultiplier;
            }
            else if (currentItem.itemID == 188) // Heavy armour plating.
            {
                utilityItemIncomingDamageReductionMultiplier = Enums.heavyArmourPlatingDamageReductionMultiplier;
            }
            else if(currentItem.itemID == 198) // Specialised tools.
            {
                charSkillList[4].equipmentSkillBonus = Enums.specialisedToolsCraftingIncrease;
                charSkillList[4].RecalculateFinalSkillValue(1f);
            }else if(currentItem.itemID == 218) // Fireproof item.
            {
                resistsAllFireDamage = true;
            }else if(currentItem.itemID == 248) // Backpack MKII.
            {
                utilityCarryWeightBonus += Enums.backPackMKIIWeightBonus;
            }else if(currentItem.itemID == 238) // Frosted armoured ski mask MKII.
            {
                utilityCriticalChanceReductionMultiplier = Enums.armouredSkiMaskMKIICriticalReductionMultiplier;
            }else if(currentItem.itemID == 228) // Sweetheart necklace.
            {
                // Stat 1 is recalculated with the alcohol flag as it stands at this point in the
                // loop. A flask that appears later in the list recalculates every stat again with
                // the flag set to true.
                charStatsList[1].equipmentStatBonus = 1;
                charStatsList[1].CalculateFinalStatValue(utilityAlcoholEquipped);
            }else if(currentItem.itemID == 258) // Alcohol flask.
            {
                utilityAlcoholInitiativePenalty = Enums.alcoholInitiativePenalty;
                utilityAlcoholEquipped = true;

                // Every stat is recalculated so that the alcohol flag reaches all of them,
                // including stats already adjusted earlier in this loop.
                for (int j = 0; j < charStatsList.Count; j++)
                {
                    charStatsList[j].CalculateFinalStatValue(utilityAlcoholEquipped);
                }
            }else if(currentItem.itemID == 268) // Sharpening stone.
            {
                utilityBleedChanceBonus = Enums.sharpeningStoneBleedingBonus;
                utilityBladedCritBonus = Enums.sharpeningCritBonus;
                
            }else if(currentItem.itemID == 278) // Blunt weight.
            {
                utilityBluntDamageBonus = Enums.bluntWeightDamageBonus;
                utilityConcussionChanceBonus = Enums.bluntWeightConcussionBonus;
            }else if(currentItem.itemID == 288) // Spinning bowtie.
            {
                utilityAOOInteruptReduction = Enums.spinningBowTieAooInteruptReduction;
            }
        }
    }

    /// <summary>
    /// Maps stat 0 to a slot count: 13 or more gives 5, 10 to 12 gives 4, 7 to 9 gives 3, 5 to 6
    /// gives 2, 3 to 4 gives 1, and below 3 gives 0. A stat of 8 gives 3 slots. Pass false to
    /// update the limit without moving any equipped items back to the inventory.
    /// </summary>
    public void SetCharacterEquippedUtilityItemsCount(bool removeItems = true)
    {
        int playerStatsEffectiveness = charStatsList[0].finalStatValue;

        if(playerStatsEffectiveness >= 13)
        {
            maxEquippedUtilitySlots = 5;
        }else if(playerStatsEffectiveness >= 10)
        {
            maxEquippedUtilitySlots = 4;
        }else if(playerStatsEffectiveness >= 7)
        {
            maxEquippedUtilitySlots = 3;
        }else if(playerStatsEffectiveness >= 5)
        {
            maxEquippedUtilitySlots = 2;
        }else if(playerStatsEffectiveness >= 3)
        {
            maxEquippedUtilitySlots = 1;
        }
        else
        {
            maxEquippedUtilitySlots = 0;
        }

        if(removeItems == true)
        {
            CheckIfCharacterNeedsToRemoveUtilityItems();
        }
        
    }

    /// <summary>
    /// When too many utility items are equipped, moves the last one back into charEquipmentList and
    /// rebuilds the bonuses. Each call moves at most one item: with 4 equipped and a limit of 2,
    /// one call leaves 3.
    /// </summary>
    public void CheckIfCharacterNeedsToRemoveUtilityItems()
    {
        if(equippedUtilityItems.Count > maxEquippedUtilitySlots)
        {
            charEquipmentList.Add(equippedUtilityItems[equippedUtilityItems.Count - 1]);
            equippedUtilityItems.RemoveAt(equippedUtilityItems.Count - 1);
            HandleAdditionOrRemovalOfUtilityItem();
        }
    }

    /// <summary>
    /// Creates a new cooldown list each mission with 11 entries at 0. If Support Smoke (position
    /// 63) is owned, it is made available at once; otherwise turnsUntilSupportSmoke keeps its
    /// current value, which is 9 when the object is created. charPerkList must have at least 64
    /// entries.
    /// </summary>
    public void SetMissionStartActivePerkCooldowns()
    {
        activePerkCooldowns = new List<int>();

        for(int i = 0; i < 11; i++)
        {
            activePerkCooldowns.Add(0);
        }

        if(charPerkList[63] == true) // Support Smoke.
        {
            turnsUntilSupportSmoke = 0;
        }
    }

    /// <summary>
    /// Stops at the first owned active perk. It only ever sets the flag to true, so a character
    /// with none keeps whatever value the flag already held.
    /// </summary>
    public void CheckForActivePerks()
    {
        for(int i = 0; i < Enums.activePerkPositions.Count; i++)
        {
            if(charPerkList[Enums.activePerkPositions[i]] == true)
            {
                hasActivePerks = true;

                break;
            }
        }
    }

    /// <summary>
    /// Counts each cooldown down by one and never below 0. Requires
    /// SetMissionStartActivePerkCooldowns to have run first, or activePerkCooldowns is null.
    /// </summary>
    public void DecreaseActivePerkCoolDowns()
    {
        for(int i = 0; i < activePerkCooldowns.Count; i++)
        {
            if(activePerkCooldowns[i] > 0)
            {
                activePerkCooldowns[i] -= 1;
            }
        }

        // The Support Smoke counter only ticks for characters who own that perk, and it stops at
        // 0.
        if (charPerkList[63] == true) // Support Smoke.
        {
            if (turnsUntilSupportSmoke > 0)
            {
                turnsUntilSupportSmoke -= 1;
            }
        }
    }

    /// <summary>
    /// Writes straight into the cooldown list, so the position must be within the 11 slots that
    /// SetMissionStartActivePerkCooldowns created.
    /// </summary>
    public void SetCooldownAtPassedActivePerkPosition(int activePerkCooldownListPositionIn, int cooldownTurnsIn)
    {
        Debug.Log("CharacterContainer.SetCooldownAtPassedActivePerkPosition. Method called. Pos in active perk list: "+ activePerkCooldownListPositionIn + " cooldown turns: "+ cooldownTurnsIn);

        activePerkCooldowns[activePerkCooldownListPositionIn] = cooldownTurnsIn;
    }

    // T A U N T.

    public bool CheckIfTauntActive()
    {
        // Tests the remaining duration rather than isTauntActive. The two agree because
        // ReduceTauntDuration clears both together.
        if(tauntTurnDuration > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Runs the once-per-turn decay of the timed active perks: taunt, controlled breathing and weak
    /// spot.
    /// </summary>
    public void ReduceActivePerkDuration()
    {
        ReduceTauntDuration();
        ReduceControlledBreathingDuration();
        RemoveWeakSpot();
    }

    // A D R E N A L I N E .

    public void ActivateAdrenalinePerk()
    {
        // The character will skip one turn in exchange for the extra AP gained now.
        characterMainScript.turnsToSkip = 1;
        adrenalineActive = true;

        // Integer division, with the larger half used. With 7 AP per turn and 4 current, the
        // halves are 3 and 2, so both current and max AP rise by 3. When the halves are equal, the
        // else branch adds the same amount.
        int apPerTurnAddition = actionPointsPerTurn / 2;
        int apCurrentAddition = actionPointsCurrent / 2;

        if(apPerTurnAddition > apCurrentAddition)
        {
            actionPointsCurrent += apPerTurnAddition;
            actionPointsMax += apPerTurnAddition;
        }
        else
        {
            actionPointsCurrent += apCurrentAddition;
            actionPointsMax += apCurrentAddition;
        }

        characterMainScript.battleControlScript.uiManagerScript.SetActiveCharacterHPAP();
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    // T A U N T.

    public void ActivateTauntPerk()
    {
        Debug.Log("CharMainScript.ActivateTauntPerk. Method called.");
        // Doubles the character's aggression modifier for two turns. ReduceTauntDuration puts it
        // back to 1 when the duration runs out.
        characterMainScript.aggressionModifier = 2f;
        tauntTurnDuration = 2;
        isTauntActive = true;
        characterMainScript.UpdateMouseInput(0.2f);

        // The taunt icon is shown only for player-controlled characters.
        if(isPlayerControlled == true)
        {
            characterMainScript.battleControlScript.uiManagerScript.EnableTauntIcon(true);
        }
    }

    public void ReduceTauntDuration()
    {
        // Ticks the taunt down once per turn. When it reaches 0, the flag is cleared and the
        // aggression modifier returns to 1; the taunt icon is not changed here.
        if(tauntTurnDuration > 0)
        {
            tauntTurnDuration -= 1;

            if(tauntTurnDuration < 1)
            {
                tauntTurnDuration = 0;
                isTauntActive = false;
                characterMainScript.aggressionModifier = 1f;

                Debug.Log("CharacterMainScript.ReduceTauntDuration. Character is no longer taunting enemies.");
            }

        }
    }

    /// <summary>
    /// Lasts two decay steps. It starts with the turn-1 bonus; after one
    /// ReduceControlledBreathingDuration call, turns equals 1 and the modifier becomes the turn-2
    /// penalty. After the second call it ends with a modifier of 0.
    /// </summary>
    public void ActivateControlledBreathing()
    {
        isControlledBreathingActive = true;
        controlledBreathingTurns = 2;
        controlledBreathingCTHModifier = Enums.controlledBreathingTurn1RangedCTHBonus;
    }

    public void ReduceControlledBreathingDuration()
    {
        if (controlledBreathingTurns > 0)
        {
            controlledBreathingTurns -= 1;

            if (controlledBreathingTurns < 1)
            {
                isControlledBreathingActive = false;
                controlledBreathingCTHModifier = 0;
            }else if(controlledBreathingTurns == 1)
            {
                controlledBreathingCTHModifier = Enums.controlledBreathingTurn2RangedCTHPenalty;
            }
        }
    }

    // D E T E C T   W E A K N E S S E S.

    public void RemoveWeakSpot()
    {
        // Called on every ReduceActivePerkDuration, so a weak spot set by ActivateWeakSpot lasts
        // only until the next per-turn decay.
        characterMainScript.isWeakSpotActive = false;
    }

    // H U N K E R   D O W N.

    public void ActivateHunkeredDown()
    {
        // Cleared by ReduceStatusEffectDuration once the counter drops to 0.
        isHunkeredDown = true;
        isHunkeredDownTurns = 1;
    }

    // T A G G E D.

    public void ActivateTaggedPerkForCaster()
    {
        // Perk 29 uses cooldown slot 4. The same pattern recurs in the perk methods below: set the
        // cooldown slot, set the button's cooldown image, pay the AP cost, then refresh input, the
        // instruction text and the AP display.
        SetCooldownAtPassedActivePerkPosition(4, characterMainScript.gameDataScript.perkDataScript.perkList[29].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(29, characterMainScript.gameDataScript.perkDataScript.perkList[29].activePerkCooldownTurns);
        characterMainScript.ReduceAP(characterMainScript.gameDataScript.perkDataScript.perkList[29].activePerkAPCost);
        characterMainScript.UpdateMouseInput(0.2f);
        characterMainScript.battleControlScript.uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(false);
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    // I N S U L T.

    public void ActivateInsultPerkForCaster()
    {
        // Perk 36 uses cooldown slot 5.
        SetCooldownAtPassedActivePerkPosition(5, characterMainScript.gameDataScript.perkDataScript.perkList[36].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(36, characterMainScript.gameDataScript.perkDataScript.perkList[36].activePerkCooldownTurns);
        characterMainScript.ReduceAP(characterMainScript.gameDataScript.perkDataScript.perkList[36].activePerkAPCost);
        characterMainScript.UpdateMouseInput(0.2f);
        characterMainScript.battleControlScript.uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(false);
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    // K N O W   T H I N E   E N E M Y.

    public void ActivateKnowThineEnemyPerkForCaster()
    {
        // Perk 46 uses cooldown slot 8.
        SetCooldownAtPassedActivePerkPosition(8, characterMainScript.gameDataScript.perkDataScript.perkList[46].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(46, characterMainScript.gameDataScript.perkDataScript.perkList[46].activePerkCooldownTurns);
        characterMainScript.ReduceAP(characterMainScript.gameDataScript.perkDataScript.perkList[46].activePerkAPCost);
        characterMainScript.UpdateMouseInput(0.2f);
        characterMainScript.battleControlScript.uiManagerScript.notificationManager.SetActivatedAbilityInstructionTextEnabledState(false);
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    // B E R S E R K E R   C H A R G E.

    public void ActiveBersekerCharge()
    {
        SetCooldownAtPassedActivePerkPosition(9, characterMainScript.gameDataScript.perkDataScript.perkList[48].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(48, characterMainScript.gameDataScript.perkDataScript.perkList[48].activePerkCooldownTurns);
        characterMainScript.UpdateMouseInput(0.2f);
        maxMoveAP += Enums.berserkerChargeMoveAP;
        currentMoveAP += Enums.berserkerChargeMoveAP;
        characterMainScript.battleControlScript.uiManagerScript.SetActiveCharacterHPAP();
        characterMainScript.battleControlScript.reachableTileScript.CreateReachablePathDisplay();
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    // W E A K   S P O T.

    public void ActivateWeakSpot()
    {
        // Perk 55 uses cooldown slot 10. No AP is charged here, and the effect is cleared on the
        // next RemoveWeakSpot.
        SetCooldownAtPassedActivePerkPosition(10, characterMainScript.gameDataScript.perkDataScript.perkList[55].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(55, characterMainScript.gameDataScript.perkDataScript.perkList[55].activePerkCooldownTurns);
        characterMainScript.UpdateMouseInput(0.2f);
        characterMainScript.isWeakSpotActive = true;
    }

    // E Y E   F O R   W E A K N E S S.

    public void HandleEyeForWeaknessPerk()
    {
        List<CharacterMainScript> nearbyCharacters = characterMainScript.battleControlScript.CheckForCharactersOfFactionAroundTilePos(1, 1, characterMainScript.currentTilePosition);
        bool weaknessApplied = false;
        bool searchFinished = false;
        int listPosition = 0;

        if(nearbyCharacters.Count > 0)
        {
            // The loop ends either on a successful roll or after the last index, so every
            // candidate gets at most one roll.
            while(searchFinished == false)
            {
                CharacterMainScript currentCharacter = nearbyCharacters[listPosition];

                if(currentCharacter.isCombatCapable == true && characterMainScript.CheckIfCharacterHasFoundWeakness(currentCharacter) == false)
                {
                    Debug.Log("CharacterMainScript.HandleEyeForWeakness. Character " + currentCharacter.charContainer.characterName + " is eligible to have weakness applied");

                    weaknessApplied = characterMainScript.battleControlScript.DetermineIfAttackSuccessful(Enums.eyeForWeaknessChance);

                    if(weaknessApplied == true)
                    {
                        Debug.Log("CharacterMainScript.HandleEyeForWeakness. Character " + currentCharacter.charContainer.characterName + " has weakness applied");
                        searchFinished = true;
                        currentCharacter.charContainer.ApplyWeaknessFoundStatusEffect(0f);
                        characterMainScript.SetupDelayedInstantiateFloatingTextObject(0f, "Eye For Weakness", 2);
                    }
                    else
                    {
                        Debug.Log("CharacterMainScript.HandleEyeForWeakness. Character " + currentCharacter.charContainer.characterName + " has NOT had weakness applied");
                    }
                }

                listPosition += 1;

                if(listPosition >= nearbyCharacters.Count)
                {
                    Debug.Log("CharacterMainScript.HandleEyeForWeakness. Reached last list position.");
                    searchFinished = true;
                }
            }
        }
    }

    // M E D I C A L  E M E R G E N C Y.

    public void ActivateMedicalEmergency()
    {
        // Perk 43 uses cooldown slot 7. No AP is charged here.
        SetCooldownAtPassedActivePerkPosition(7, characterMainScript.gameDataScript.perkDataScript.perkList[43].activePerkCooldownTurns);
        characterMainScript.battleControlScript.uiManagerScript.activePerkManager.SetCooldownImageOnPerkButton(43, characterMainScript.gameDataScript.perkDataScript.perkList[43].activePerkCooldownTurns);

        isMedicalEmergencyActive = true;
        // Both current and max AP and move AP are raised. DisableMedicalEmergency later subtracts
        // only from the max values, so any unspent current AP is not taken back.
        actionPointsCurrent += Enums.medicalEmergencyExtraAP;
        actionPointsMax += Enums.medicalEmergencyExtraAP;
        currentMoveAP += Enums.medicalEmergencyExtraMoveAP;
        maxMoveAP += Enums.medicalEmergencyExtraMoveAP;
        
        characterMainScript.CacheSelectedUsableItem();
        characterMainScript.CallDisplayReachableTileCoroutine();
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.EnsureCorrectNumberOfAPIconsInList(actionPointsMax);
        characterMainScript.battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, this);
    }

    /// <summary>
    /// Removes the bonus from the max AP values only. The selected usable item is re-cached only
    /// while the character has not fled.
    /// </summary>
    public void DisableMedicalEmergency()
    {
        isMedicalEmergencyActive = false;
        actionPointsMax -= Enums.medicalEmergencyExtraAP;
        maxMoveAP -= Enums.medicalEmergencyExtraMoveAP;

        if(characterMainScript.playerCharacterHasFled == false)
        {
            characterMainScript.CacheSelectedUsableItem();
        }
        
    }

    // C O U R T   M A R T I A L .

    public void GiveCharacterCourtMartialPostEnemyLeaderKOBonus()
    {
        characterMainScript.SetupDelayedInstantiateFloatingTextObject(0f, "Court Martial", 2);
        // The 1.1 damage multiplier lasts until HandleEndOfCombatStatusEffectRemoval resets it to
        // 1.
        courtMartialPostLeaderKODamage = 1.1f;
        hasCourtMartialedEnemyLeader = true;
    }

    /// <summary>
    /// Applies each trait's effect once. Obvious traits are marked revealed immediately. IDs 0 to 3
    /// and 6 set local flags, 4 and 5 set fear or terror presence on the main script, and any other
    /// ID is ignored.
    /// </summary>
    public void SetupEnemyTraitEffects()
    {
        int currentTraitID = 0;

        for(int i = 0; i < enemyTraitsList.Count; i++)
        {
            currentTraitID = enemyTraitsList[i].traitID;


            if(enemyTraitsList[i].isObviousTrait == true)
            {
                enemyTraitsList[i].isRevealed = true;
            }
            
            
            switch (currentTraitID)
            {
                case 4: // Fear.

                    SetupFearsomeOrTerrifyingPresence(0);

                    break;
                case 5: // Terror.

                    SetupFearsomeOrTerrifyingPresence(1);


                    break;
                case 0: // Melee Resistant.

                    isMeleeResistant = true;

                    break;
                case 1: // Firearm Resistant.

                    isFirearmResistant = true;

                    break;
                case 2: // Martial Artist.

                    isMartialArtist = true;

                    break;
                case 3: // Marksmen.

                    isMarksman = true;
                    break;
                case 6: // Fleet.

                    isFleet = true;

                    break;
                default:

                    break;
            }
        }
    }

    public void SetupFearsomeOrTerrifyingPresence(int fearLevelIn)
    {
        // Level 0 sets fearsome presence; any other value sets terrifying presence.
        if(fearLevelIn == 0)
        {
            characterMainScript.isFearsomePresence = true;
        }
        else
        {
            characterMainScript.isTerrifyingPresence = true;
        }
    }

    /// <summary>
    /// Reveals every trait with the given ID that is still hidden, creating one notification per
    /// newly revealed trait. Already revealed traits raise nothing.
    /// </summary>
    public void RevealTrait(int traitIDIn)
    {
        for(int i = 0; i < enemyTraitsList.Count; i++)
        {
            if(enemyTraitsList[i].traitID == traitIDIn)
            {
                if(enemyTraitsList[i].isRevealed == false)
                {
                    enemyTraitsList[i].isRevealed = true;
                    CreateStatusEffectNotification("Trait Revealed", true, 0.7f);
                }
            }
        }
    }

    /// <summary>
    /// The count matches the number of placeholder icons (40) that ReturnIntListOfStatusEffects
    /// adds for hidden traits.
    /// </summary>
    public int ReturnNumberOfUnrevealedTraits()
    {
        int numberOfUnrevealedTraits = 0;

        for (int i = 0; i < enemyTraitsList.Count; i++)
        {
            if (enemyTraitsList[i].isRevealed == false)
            {
                numberOfUnrevealedTraits += 1;
            }
        }


        return numberOfUnrevealedTraits;
    }

    /// <summary>
    /// Raises a single notification for the whole batch, singular for one trait and plural for
    /// several, and none if everything was already revealed.
    /// </summary>
    public void RevealAllTraits()
    {
        int numberOfTraitsRevealed = 0;

        for (int i = 0; i < enemyTraitsList.Count; i++)
        {
            if(enemyTraitsList[i].isRevealed == false)
            {
                numberOfTraitsRevealed += 1;
                enemyTraitsList[i].isRevealed = true;
            }
        }

        if(numberOfTraitsRevealed == 1)
        {
            CreateStatusEffectNotification("Trait Revealed", true, 0.7f);
        }
        else if(numberOfTraitsRevealed > 1)
        {
            CreateStatusEffectNotification("Traits Revealed", true, 0.7f);
        }
    }

    /// <summary>
    /// Called once per turn. Each timed effect loses one turn only while its flag is set. Winded
    /// set to 2 turns clears on the second call. Distracted, demoralised, insulted and on fire are
    /// not timed here and stay until cleared elsewhere.
    /// </summary>
    public void ReduceStatusEffectDuration()
    {
        // Check all of the status conditions that can wear off, and reduce them here.

        if(isWinded == true)
        {
            windedTurns -= 1;
            Debug.Log("CharacterContainer.ReduceStatusEffectDuration. " + characterName + " is now winded for "+ windedTurns + "");

            if(windedTurns <= 0)
            {
                isWinded = false;
            }
        }

        if(isBleeding == true)
        {
            bleedingTurns -= 1;

            Debug.Log("CharacterContainer.ReduceStatusEffectDuration. " + characterName + " is now bleeding for " + bleedingTurns + "");

            if (bleedingTurns <= 0)
            {
                isBleeding = false;
            }
        }

        if(isHeavyBleeding == true)
        {
            heavyBleedingTurns -= 1;

            Debug.Log("CharacterContainer.ReduceStatusEffectDuration. " + characterName + " is now heavily bleeding for " + heavyBleedingTurns + "");

            if (heavyBleedingTurns <= 0)
            {
                isHeavyBleeding = false;
            }
        }

        if (isConcussed == true)
        {
            concussedTurns -= 1;

            Debug.Log("CharacterContainer.ReduceStatusEffectDuration. " + characterName + " is now concussed for " + concussedTurns + "");

            if (concussedTurns <= 0)
            {
                isConcussed = false;
            }
        }

        if (isHeavyConcussion == true)
        {
            heavyConcussedTurns -= 1;

            Debug.Log("CharacterContainer.ReduceStatusEffectDuration. " + characterName + " is now heavily concussed for " + heavyConcussedTurns + "");

            if (heavyConcussedTurns <= 0)
            {
                isHeavyConcussion = false;
            }
        }

        if(hasShakyHands == true)
        {
            shakyHandsTurns -= 1;

            if(shakyHandsTurns <= 0)
            {
                // Clearing shaky hands also clears the heavy variant, so the heavy flag never
                // outlives the base effect. The same applies to hamstrung below.
                hasShakyHands = false;
                isHeavyShakyHands = false;
            }
        }

        if (isHamstrung == true)
        {
            hamstrungTurns -= 1;

            if (hamstrungTurns <= 0)
            {
                isHamstrung = false;
                isHeavyHamstrung = false;
            }
        }

        if (isTagged == true)
        {
            taggedTurns -= 1;

            if (taggedTurns <= 0)
            {
                isTagged = false;
                taggedTurns = 0;
            }
        }

        if(isHunkeredDown == true)
        {
            isHunkeredDownTurns -= 1;
            if(isHunkeredDownTurns <= 0)
            {
                isHunkeredDown = false;
                isHunkeredDownTurns = 0;
            }
        }

        if(isTraumatised == true)
        {
            traumatisedTurns -= 1;

            if(traumatisedTurns <= 0)
            {
                isTraumatised = false;
                traumatisedTurns = 0;
            }
        }

        if(isParalyzed == true)
        {
            paralysedTurns -= 1;
            if(paralysedTurns <= 0)
            {
                // Goes through RemoveParalyzedStatusEffect so the paralysed animation parameter is
                // also turned off.
                RemoveParalyzedStatusEffect();
            }
        }
    }

    public void SetWoundedState(int woundedStateIn)
    {
        woundedState = woundedStateIn;
    }

    /// <summary>
    /// Counts adjacent enemies and sets the state: 0 or 1 gives not surrounded, 2 or 3 gives
    /// surrounded, and 4 or more gives heavily surrounded. The defensive penalty is indexed
    /// directly by the count, so Enums.surroundedCountDefensivePenalty must have an entry for every
    /// possible count.
    /// </summary>
    public void SetSurroundedStateAndPenalty ()
    {
        numberOfSurroundingEnemies = characterMainScript.adjacentEnemiesList.Count;

        int surroundedStateOnCallTime = surroundedState;

        if(GameOptionsScript.playerLogEnabled == true)
        {
            Debug.Log("CharContainer.SetSurroundedStateAndPenalty. Number of surrounding enemies: " + numberOfSurroundingEnemies);
        }

        if(numberOfSurroundingEnemies < 2)
        {
            surroundedState = 0;// Not surrounded.
        }
        else if(numberOfSurroundingEnemies < 4)
        {
            surroundedState = 1; // Surrounded.
        }
        else
        {
            surroundedState = 2; // Heavily surrounded.
        }

        surroundedDefensivePenalty = Enums.surroundedCountDefensivePenalty[numberOfSurroundingEnemies];

        // Check for Dont Crowd Me.
        
        if(charPerkList[66] == true)
        {
            if (numberOfSurroundingEnemies > 1)
            {
                // Adds the per-enemy bonus for each enemy beyond the first. Three enemies give 1
                // plus twice the bonus, and the result is capped at 1.28.
                dontCrowdMeDamageMultiplier = 1f + (Enums.dontCrowdMePerEnemyDamageBonus * (numberOfSurroundingEnemies - 1));

                if (dontCrowdMeDamageMultiplier > 1.28f)
                {
                    dontCrowdMeDamageMultiplier = 1.28f;
                }
            }
            else
            {
                dontCrowdMeDamageMultiplier = 1f;
            }

            if (GameOptionsScript.playerLogEnabled == true)
            {
                Debug.Log("CharContainer.SetSurroundedStateAndPenalty. Has don't crowd me. Bonus: " + dontCrowdMeDamageMultiplier);
            }
        }

        // Check if uiManager effect icons need updating.
        if(surroundedStateOnCallTime != surroundedState)
        {
            characterMainScript.battleControlScript.uiManagerScript.UpdateCurrentCharacterEffects();
        }
    }

    public void SetEncumberedState(int encumberedStateIn)
    {
        encumberedState = encumberedStateIn;
    }

    /// <summary>
    /// The effect numbers are the same ones ReturnIntListOfStatusEffects uses as icon IDs. The
    /// heavy-variant flag matters only for hamstrung (13) and shaky hands (14), and tagged and
    /// insulted ignore the delay. Any other number logs an error and changes nothing.
    /// </summary>
    public void ApplyStatusEffectToCharacter(int appliedStatusEffectNumberIn, float delayIn, bool applyHeavyStatusEffectVariant  = false)
    {

        switch (appliedStatusEffectNumberIn)
        {
            case 0: // Distracted.

                ApplyDistractedStatusEffect(delayIn);

                break;
            case 1: // Demoralised.

                ApplyDemoralisedStatusEffect(delayIn);

                break;
            case 2: // Weakness.

                ApplyWeaknessFoundStatusEffect(delayIn);

                break;
            case 3: // Winded.

                ApplyWindedStatusEffect(delayIn);

                break;
            case 4: // Bleeding

                ApplyBleedingStatusEffect(delayIn);

                break;
            case 5: // Concussion

                ApplyConcussedStatusEffect(delayIn);

                break;
            case 12: // Paralysis

                ApplyParalyzedStatusEffect(delayIn);

                break;
            case 13: // Hamstrung.

                ApplyHamstrungStatusEffect(delayIn, applyHeavyStatusEffectVariant);

                break;
            case 14: // Shaky Hands.

                ApplyShakyHandsStatusEffect(delayIn, applyHeavyStatusEffectVariant);

                break;
            case 18: // Tagged.

                ApplyTaggedStatusEffect();

                break;
            case 19: // Heavy Bleeding.

                ApplyHeavyBleedingStatusEffect(delayIn);

                break;
            case 20: // Heavy Concussion.

                ApplyHeavyConcussedStatusEffect(delayIn);

                break;
            case 24: // Insulted.

                ApplyInsultedStatusEffect();

                break;
            default:
                Debug.LogError("CharacterContainer.ApplyStatusEffectToCharacter. No status effect for number: "+ appliedStatusEffectNumberIn + "");
                break;
        }
    }


    public void ApplyDistractedStatusEffect(float delayIn)
    {
        Debug.Log("CharContainer.ApplyDistractedStatusEffect. Distracted effect applied to: "+ characterName);
        isDistracted = true;
        CreateStatusEffectNotification("Distracted", false, delayIn);
    }

    public void ApplyDemoralisedStatusEffect(float delayIn)
    {
        // The guard stops a repeat application from taking another point of initiative, max AP and
        // AP per turn.
        if(isDemoralised == false)
        {
            isDemoralised = true;
            initiative -= 1;
            actionPointsMax -= 1;
            actionPointsPerTurn -= 1;

            CreateStatusEffectNotification("Demoralised", false, delayIn);
            Debug.Log("CharContainer.ApplyDemoralisedStatusEffect. Demoralised effect applied to: " + characterName + " delay: "+ delayIn);
        }
    }

    public void ApplyHighMoralStatusEffect(float delayIn)
    {
        // Raises the base values of stats 1 and 3 by one, only on the first application.
        if(hasHighMorale == false)
        {
            hasHighMorale = true;

            charStatsList[1].baseStatValue += 1;
            charStatsList[3].baseStatValue += 1;
            CreateStatusEffectNotification("High Morale", false, delayIn);
        }
    }

    public void ApplyWeaknessFoundStatusEffect(float delayIn)
    {
        Debug.Log("CharContainer.ApplyWeaknessFoundStatusEffect. Weakness effect applied to: " + characterName);
        hasDiscoveredWeakness = true;
        CreateStatusEffectNotification("Weakness Found!", false, delayIn);
    }

    public void ApplyWindedStatusEffect(float delayIn)
    {
        // Both branches set 2 turns, so a repeat hit refreshes the duration rather than stacking
        // it. The notification shows every time.
        if(isWinded == false)
        {
            isWinded = true;
            windedTurns = 2;
        }
        else
        {
            windedTurns = 2;
        }

        Debug.Log("CharacterContainer.ApplyWindedStatusEffect. Method called. Is Winded: " + isWinded + "");

        CreateStatusEffectNotification("Winded!", false, delayIn);
    }

    public void ApplyBleedingStatusEffect(float delayIn)
    {
        // The achievement stat is counted only when bleeding starts, and only for characters that
        // are not player controlled. A repeat hit just refreshes the duration to 3 turns.
        if(isBleeding == false)
        {
            if(SteamAchievements.instance != null && isPlayerControlled == false)
            {
                SteamAchievements.instance.AddToStat("STAT_ENEMIES_BLEEDING", 1);
            }
            
            isBleeding = true;
            bleedingTurns = 3;
        }
        else
        {
            bleedingTurns = 3;
        }
        CreateStatusEffectNotification("Bleeding", false, delayIn);
    }

    public void ApplyHeavyBleedingStatusEffect(float delayIn)
    {
        if (isHeavyBleeding == false)
        {
            isHeavyBleeding = true;
            heavyBleedingTurns = 3;
        }
        else
        {
            heavyBleedingTurns = 3;
        }

        CreateStatusEffectNotification("Heavy Bleeding", false, delayIn);
    }

    public void ApplyConcussedStatusEffect(float delayIn)
    {
        if(isConcussed == false)
        {
            isConcussed = true;
            concussedTurns = 2;
        }
        else
        {
            concussedTurns = 2;
        }
        CreateStatusEffectNotification("Concussed!", false, delayIn);
    }

    public void ApplyHeavyConcussedStatusEffect(float delayIn)
    {
        if(isHeavyConcussion == false)
        {
            isHeavyConcussion = true;
            heavyConcussedTurns = 2;
        }
        else
        {
            heavyConcussedTurns = 2;
        }

        CreateStatusEffectNotification("Heavy Concussion!", false, delayIn);
    }

    public void ApplyParalyzedStatusEffect(float delayIn)
    {
        // A character who is already paralysed gets no refresh, notification or animation change,
        // so paralysis cannot be extended.
        if(isParalyzed == false)
        {
            if(SteamAchievements.instance != null)
            {
                SteamAchievements.instance.AddToStat("STAT_ENEMIES_PARALYZED", 1);
            }
            
            paralysedTurns = 2;
            isParalyzed = true;
            CreateStatusEffectNotification("Paralyzed!", false, delayIn);
            characterMainScript.characterMovementScript.SetParalysedAnimationParameter(true);
            Debug.Log("CharacterContainer.ApplyParalyzedStatusEffect. Method called.");
        }
    }

    public void RemoveParalyzedStatusEffect()
    {
        Debug.Log("CharacterContainer.RemoveParalyzedStatusEffect.");
        paralysedTurns = 0;
        isParalyzed = false;
        characterMainScript.characterMovementScript.SetParalysedAnimationParameter(false);
    }

    /// <summary>
    /// Every application refreshes the duration to 2 and sets the heavy flag to the passed value. A
    /// light hit on a heavily hamstrung character therefore downgrades it to the light variant.
    /// </summary>
    public void ApplyHamstrungStatusEffect(float delayIn, bool applyHeavyVariantIn = false)
    {
        if(isHamstrung == false)
        {
            isHamstrung = true;
            hamstrungTurns = 2;

            if(applyHeavyVariantIn == true)
            {
                isHeavyHamstrung = true;
            }
            else
            {
                isHeavyHamstrung = false;
            }
        }
        else
        {
            hamstrungTurns = 2;

            if(applyHeavyVariantIn == true)
            {
                isHeavyHamstrung = true;
            }
            else
            {
                isHeavyHamstrung = false;
            }
        }

        Debug.Log("CharacterContainer.ApplyHamstrungStatusEffect. Method called.");
        CreateStatusEffectNotification("Hamstrung!", false, delayIn);
    }

    /// <summary>
    /// Same rule as hamstrung: the duration is refreshed to 2 and the heavy flag follows the latest
    /// application. The notification is raised in both branches.
    /// </summary>
    public void ApplyShakyHandsStatusEffect(float delayIn, bool applyHeavyVariantIn = false)
    {
        if(hasShakyHands == false)
        {
            hasShakyHands = true;
            shakyHandsTurns = 2;

            if(applyHeavyVariantIn == true)
            {
                isHeavyShakyHands = true;
            }
            else
            {
                isHeavyShakyHands = false;
            }

            CreateStatusEffectNotification("Shaky Hands", false, delayIn);
            
            Debug.Log("CharacterContainer.ApplyShakyHandsStatusEffect. Method called.");
        }else
        {
            shakyHandsTurns = 2;

            if (applyHeavyVariantIn == true)
            {
                isHeavyShakyHands = true;
            }
            else
            {
                isHeavyShakyHands = false;
            }
            CreateStatusEffectNotification("Shaky Hands", false, delayIn);
        }
    }

    public void SetFearState(int fearStateIn)
    {
        // Setting 0 clears fear with no notification. Values 1 and 2 announce fear and terror.
        fearState = fearStateIn;

        if(fearState == 1)
        {
            CreateStatusEffectNotification("Fear!", false, 0f);
        }
        else if(fearState == 2)
        {
            CreateStatusEffectNotification("Terror!", false, 0f);
        }
    }

    public void ApplyTaggedStatusEffect()
    {
        Debug.Log("CharContainer.ApplyTaggedStatusEffect. Applying to " + characterName);
        isTagged = true;
        taggedTurns = 2;
        CreateStatusEffectNotification("Tagged", false, 0f);
    }

    public void RemoveTaggedStatusEffect()
    {
        isTagged = false;
        taggedTurns = 0;
    }

    public void ApplyInsultedStatusEffect()
    {
        // The critical penalty is added to incoming attacks only once, however many times insulted
        // is applied.
        if(isInsulted == false)
        {
            isInsulted = true;
            characterMainScript.incomingAttacksCriticalPenalty += Enums.insultCriticalBonus;
            CreateStatusEffectNotification("Insulted", false, 0f);
        }
    }

    public void ApplyTraumatisedStatusEffect()
    {
        Debug.Log("CharacterContainer.ApplyTraumatisedStatusEffect. Applied to: " + characterName);
        // Not guarded: each call resets the duration to 3 and sends the achievement unlock again
        // when the Steam instance exists.
        isTraumatised = true;

        traumatisedTurns = 3;

        if (SteamAchievements.instance != null)
        {
            Debug.Log("CharacterContainer.ApplyTraumatisedStatusEffect. UNLOCKING Message sent");
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_41);

        }

        CreateStatusEffectNotification("Traumatised", false, 0f);
    }

    public void RemoveTraumatisedStatusEffect()
    {
        isTraumatised = false;
    }

    public void ApplyRoninStatusEffect()
    {
        // Ronin removes the leadership bonus and costs one initiative, one AP per turn and one max
        // AP, applied only once.
        if(hasRonin == false)
        {
            hasLeadershipBonus = false;
            hasRonin = true;
            initiative -= 1;
            actionPointsPerTurn -= 1;
            actionPointsMax -= 1;

            CreateStatusEffectNotification("Ronin", false, 0f);
        }
    }

    /// <summary>
    /// Builds the icon IDs for the effect bar; the order of the Add calls is the display order.
    /// Fear maps 1 to 15 and 2 to 32. Only one morale boost icon appears, chosen in the order
    /// HooRah, Jacked Up, Old Country. Each trait adds its own icon if revealed, otherwise the
    /// placeholder 40.
    /// </summary>
    public List<int> ReturnIntListOfStatusEffects()
    {
        List<int> currentStatusIconsListToReturn = new List<int>();

        if(isDistracted == true)
        {
            currentStatusIconsListToReturn.Add(0);
        }

        if(isDemoralised == true)
        {
            currentStatusIconsListToReturn.Add(1);
        }

        if(hasDiscoveredWeakness == true)
        {
            currentStatusIconsListToReturn.Add(2);
        }

        if(isWinded == true)
        {
            currentStatusIconsListToReturn.Add(3);
        }

        if (isBleeding == true)
        {
            currentStatusIconsListToReturn.Add(4);
        }

        if (isOnFire == true)
        {
            currentStatusIconsListToReturn.Add(6);
        }

        if (isConcussed == true)
        {
            currentStatusIconsListToReturn.Add(5);
        }

        if (hasHighMorale == true)
        {
            currentStatusIconsListToReturn.Add(7);
        }

        if(hasLeadershipBonus == true)
        {
            currentStatusIconsListToReturn.Add(8);
        }

        if(isCrowded == true)
        {
            currentStatusIconsListToReturn.Add(9);
        }

        if(CheckIfTauntActive() == true)
        {
            currentStatusIconsListToReturn.Add(10);
        }

        if(isHamstrung == true)
        {
            currentStatusIconsListToReturn.Add(13);
        }

        if(hasShakyHands == true)
        {
            currentStatusIconsListToReturn.Add(14);
        }

        if(fearState == 1)
        {
            currentStatusIconsListToReturn.Add(15);
        }
        else if(fearState == 2)
        {
            currentStatusIconsListToReturn.Add(32);
        }

        if(isHunkeredDown == true)
        {
            currentStatusIconsListToReturn.Add(17);
        }

        if(isControlledBreathingActive == true)
        {
            currentStatusIconsListToReturn.Add(16);
        }

        if(isTagged == true)
        {
            currentStatusIconsListToReturn.Add(18);
        }

        if(isParalyzed == true)
        {
            currentStatusIconsListToReturn.Add(12);
        }

        if (isHeavyBleeding == true)
        {
            currentStatusIconsListToReturn.Add(19);
        }

        if (isHeavyConcussion == true)
        {
            currentStatusIconsListToReturn.Add(20);
        }

        if(woundedState == 1)
        {
            currentStatusIconsListToReturn.Add(21);
        }
        else if(woundedState == 2)
        {
            currentStatusIconsListToReturn.Add(22);
        }

        if(isTraumatised == true)
        {
            currentStatusIconsListToReturn.Add(23);
        }

        if(isInsulted == true)
        {
            currentStatusIconsListToReturn.Add(24);
        }

        if(surroundedState == 1)
        {
            currentStatusIconsListToReturn.Add(28);
        }
        else if(surroundedState == 2)
        {
            currentStatusIconsListToReturn.Add(29);
        }

        if(hasRonin == true)
        {
            currentStatusIconsListToReturn.Add(31);
        }

        // Reads the main script, so this method needs characterMainScript set even though the rest
        // of the list is built from local fields.
        if(characterMainScript.isLeader == true)
        {
            currentStatusIconsListToReturn.Add(33);
        }

        if(hasAllOutOffensive == true)
        {
            currentStatusIconsListToReturn.Add(30);
        }

        if(hasHooRah == true)
        {
            currentStatusIconsListToReturn.Add(26);
        }else if(hasJackedUp == true)
        {
            currentStatusIconsListToReturn.Add(25);
        }
        else if(hasTheOldCountry == true)
        {
            currentStatusIconsListToReturn.Add(27);
        }

        if(hasCourtMartialedEnemyLeader == true)
        {
            currentStatusIconsListToReturn.Add(44);
        }

        // Check for encumbered states.

        if(encumberedState == (int)Enums.EncumberedState.HeavilyEncumbered)
        {
            currentStatusIconsListToReturn.Add(42);
        }else if(encumberedState == (int)Enums.EncumberedState.LighlyEncumbered)
        {
            currentStatusIconsListToReturn.Add(41);
        }


        // Check for traits.

        for(int i = 0; i < enemyTraitsList.Count; i++)
        {
            if (enemyTraitsList[i].isRevealed == true)
            {
                currentStatusIconsListToReturn.Add(enemyTraitsList[i].statusEffectNumber);
            }
            else
            {
                currentStatusIconsListToReturn.Add(40);
            }
        }

        return currentStatusIconsListToReturn;
    }

    public void CreateStatusEffectNotification(string statusEffectIn, bool isPositiveEffectIn, float delayIn)
    {
        // The null check lets status effects be applied to characters with no scene object without
        // throwing; they simply get no floating text.
        if(characterMainScript != null)
        {
            // Negative effects go through the delayed path using style 1. Positive ones appear at
            // once with style 2, ignoring delayIn.
            if(isPositiveEffectIn == false)
            {
                characterMainScript.SetupDelayedInstantiateFloatingTextObject(delayIn, statusEffectIn,
                    1);
            }
            else
            {
                characterMainScript.InstantiateFloatingTextObject(statusEffectIn, 2);
            }

        }
    }

    /// <summary>
    /// Resets combat-only flags, counters and perk multipliers so the character starts the next
    /// combat clean. Injuries, HP, AP and stat values are not touched.
    /// </summary>
    public void HandleEndOfCombatStatusEffectRemoval()
    {
        isDistracted = false;
        isDemoralised = false;
        
        hasHighMorale = false;
        hasDiscoveredWeakness = false;
        isBleeding = false;
        isWinded = false;
        isOnFire = false;
        isConcussed = false;
        // Only the flag is cleared here; the paralysed animation parameter is left as it is.
        isParalyzed = false;
        hasLeadershipBonus = false;
        isCrowded = false;
        isHamstrung = false;
        isHeavyHamstrung = false;
        hasShakyHands = false;
        isHeavyShakyHands = false;
        fearState = 0;
        isTagged = false;
        isInsulted = false;
        isHeavyBleeding = false;
        isHeavyConcussion = false;
        isTraumatised = false;
        hasHooRah = false;
        hasTheOldCountry = false;
        hasJackedUp = false;
        hasRonin = false;
        woundedState = 0;
        encumberedState = 0;
        surroundedState = 0;
        surroundedDefensivePenalty = 0;
        numberOfSurroundingEnemies = 0;
        hasAllOutOffensive = false;
        

        // Combat counters.

        windedTurns = 0;
        hamstrungTurns = 0;
        bleedingTurns = 0;
        heavyBleedingTurns = 0;
        concussedTurns = 0;
        heavyConcussedTurns = 0;
        shakyHandsTurns = 0;
        turnsUntilFireExtinguished = 0;
        taggedTurns = 0;
        traumatisedTurns = 0;
        tauntTurnDuration = 0;
        isControlledBreathingActive = false;
        controlledBreathingTurns = 0;
        controlledBreathingCTHModifier = 0;
        isHunkeredDown = false;
        isHunkeredDownTurns = 0;
        isMedicalEmergencyActive = false;
        hasCourtMartialedEnemyLeader = false;
        courtMartialPostLeaderKODamage = 1f;
        dontCrowdMeDamageMultiplier = 1f;
    }

    public void SetContractorHireCost()
    {
        contractorFinalHireCost = GetContractorHireCost();
    }

    // Hire cost initial variable is the characters level - they automatically start the game on level one, and then player will need to hire and level them up in the ContractorsScene.
    public int GetContractorHireCost()
    {
        // Adds 5% per level above 1, and the cast truncates toward zero. A base of 200 at level 5
        // gives 200 × 1.2 = 240; at level 1 the cost equals the base.
        float adjustmentByLevel = 1f + ((characterLevel - 1) * 0.05f);
        
        return (int)(contractorBaseHireCost * adjustmentByLevel);
    }

    public bool CheckForUnusedStatSkillPerks()
    {
        // Returns true if any stat or skill points are unspent. Perk points are not checked.
        if(availableStatPoints > 0)
        {
            return true;
        }

        if(availableSkillPoints > 0)
        {
            return true;
        }

        
        return false;
    }

    /// <summary>
    /// Clamps reputation to between -50 and 50. Game data is asked for the relationship position
    /// before and after the change, and HandleRelationshipChange runs only when that position
    /// differs, so small shifts within one band cause no change.
    /// </summary>
    public void AdjustRelationship(float adjustmentIn)
    {
        int lastRelationshipPos = characterMainScript.gameDataScript.GetRelationshipPosition(this);
        reputation += adjustmentIn;

        if(reputation > 50f)
        {
            reputation = 50f;
        }else if (reputation < -50f)
        {
            reputation = -50f;
        }
        
        // If reputation has changed position, let the game data handle the relationship change.
        int currentPos = characterMainScript.gameDataScript.GetRelationshipPosition(this);

        if(currentPos != lastRelationshipPos)
        {
            characterMainScript.gameDataScript.HandleRelationshipChange(this, true);
        }
        
    }

    public void ApplyDamage (float damageIn)
    {
        // Subtracts the damage with no floor, so HP can go negative. The floating text shows the
        // raw float with default formatting.
        hitPointsCurrent -= damageIn;
        characterMainScript.SetupDelayedInstantiateFloatingTextObject(0f, damageIn.ToString(), 0);

    }

    public void ReduceCharactersHealthByPassedPercent(float percentToReduceHealthByIn)
    {
        // Damage is a percentage of current HP, not max. At 40 HP, 25% gives 10 damage, leaving
        // 30, and the max HP penalty is set to 2.5, replacing any earlier penalty.
        float damageFromPercentValue = hitPointsCurrent * percentToReduceHealthByIn / 100f;
        
        Debug.Log("CharacterContainer.ReduceCharactersHealthByPassedPercent. % damage: "+ percentToReduceHealthByIn.ToString()+" / current HP: "+ hitPointsCurrent+" / damage: "+ damageFromPercentValue);
        
        hitPointsCurrent -= damageFromPercentValue;
        maxHitPointsPenalty = damageFromPercentValue * 0.25f;
        
        characterMainScript.SetupDelayedInstantiateFloatingTextObject(0f, damageFromPercentValue.ToString("f1"), 0);
    }

    public void ApplyKnockout()
    {
        Debug.Log("CharacterContainer.ApplyKnockout. Char name: " + characterName);
        // HP is set below zero, marking the character as down whatever damage they took.
        hitPointsCurrent = -1f;
        
        // Set the model's layer so the character can't be selected.
        characterMainScript.characterModel.layer = 0;
        
        // Update characters bool states.
        characterMainScript.isCombatCapable = false;
        // Clearing these flags and freeing the tile lets other characters move through and stops
        // this one acting.
        characterMainScript.isCurrentlyInvolvedInCombat = false;
        
        
        // Set current tile to unoccupied.
        characterMainScript.battleControlScript.SetTileUnoccupied(characterMainScript.currentTilePosition);
        

        // Animate character so they go down horizontally.
        characterMainScript.characterMovementScript.AnimateCharacterKO("KO.Head Upward");
    }
    
    /// <summary>
    /// Takes the character out of play the same way as ApplyKnockout, freeing the tile and clearing
    /// the combat flags, but hides the model instead of playing the KO animation and leaves HP
    /// unchanged.
    /// </summary>
    public void RemoveCharacterFromPlay()
    {
        // Update characters bool states.
        characterMainScript.isCombatCapable = false;
        characterMainScript.isCurrentlyInvolvedInCombat = false;

        // Set current tile to unoccupied.
        characterMainScript.battleControlScript.SetTileUnoccupied(characterMainScript.currentTilePosition);

        characterMainScript.characterModel.SetActive(false);
    }

}
