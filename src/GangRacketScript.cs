/*
 * Describes one gang racket on the map: its type, level, income and troop ratings, bonuses,
 * defender modifiers, and how far the player has detected it. A racket is either built from
 * explicit values or copied from a template racket. A copy takes the stats and bonus list but not
 * the ID, owner, grid position or defenders, and it starts as not found.
 * AddInitialDefendersToRacket then fills the defender list. It needs gameDataScript and
 * racketOwner set first, because it reads the owner's gang data and the shared criminal ID
 * counter.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable()]
public class Racket
{
    public GameDataScript gameDataScript;
    public int racketType;
    public int racketID;
    public int racketLevel;
    public int racketOwner;
    /// <summary>
    /// -1 marks no leader assigned. Neither constructor sets this field, so new rackets and copies
    /// both keep -1.
    /// </summary>
    public int thisRacketGangLeaderID = -1;
    public bool isMainBase;
    public Vector2 racketGridPos;
    public float incomeRating;
    public float troopRating;
    public int racketIncome;
    public int racketUpgradeCost;
    public List<RacketBonus> globalRacketBonusesList;
    public int racketDangerLevel;
    public int racketInstantiatedEnemyBonus; 
    public int racketAdditionalDefenders;
    public int defenderLevelBonus;
    public int defenderEquipmentLevelBonus;
    
    public List<GangMemberScript> racketDefenderList;
    
    public bool isPlayerAwareOfRacket;
    public float detectionProgress;
    /// <summary>
    /// Only the parameterless constructor keeps this 100; the other two constructors replace it.
    /// </summary>
    public float intelLevelRequiredToFindRacket = 100.0f;
    public bool racketHasBeenFound;
    public bool racketCanBeFound;

    public Racket()
    {}

    //copy constructor
    public Racket(Racket racketIn)
    {
        
        // racketID, racketOwner, racketGridPos, gameDataScript and racketDefenderList are not
        // copied, so they stay at their defaults until the caller sets them.
        racketType = racketIn.racketType;
        
        racketLevel = racketIn.racketLevel;
        incomeRating = racketIn.incomeRating;
        troopRating = racketIn.troopRating;
        isMainBase = racketIn.isMainBase;
        racketIncome = racketIn.racketIncome;
        racketDangerLevel = racketIn.racketDangerLevel;
        racketAdditionalDefenders = racketIn.racketAdditionalDefenders;
        racketInstantiatedEnemyBonus = racketIn.racketInstantiatedEnemyBonus;
        defenderLevelBonus = racketIn.defenderLevelBonus;
        defenderEquipmentLevelBonus = racketIn.defenderEquipmentLevelBonus;
        
        // The new list holds the same RacketBonus objects. Adding or removing bonuses on the copy
        // leaves the template's list unchanged, but editing a bonus object affects both. A null
        // template list throws here.
        globalRacketBonusesList = new List<RacketBonus>(racketIn.globalRacketBonusesList); //copy the bonus list
        racketUpgradeCost = racketIn.racketUpgradeCost;

        isPlayerAwareOfRacket = racketIn.isPlayerAwareOfRacket;
        detectionProgress = racketIn.detectionProgress;
        // The found flags reset even on a copy, while awareness and detection progress carry over
        // from the template.
        racketHasBeenFound = false;
        racketCanBeFound = false;
        intelLevelRequiredToFindRacket = racketIn.intelLevelRequiredToFindRacket;
    }

    public Racket(int racketTypeIn, int racketLevelIn, float incomeRatingIn, float troopRatingIn, bool isMainBaseIn, int racketIncomeIn,
        int racketUpgradeCostIn, List<RacketBonus> globalRacketBonusesIn, int racketDangerLevelIn, int racketAdditionalDefendersIn, 
        int racketInstantiatedEnemyBonusIn, int defenderLevelBonusIn, int defenderEquipmentLevelBonusIn, float intelLevelRequiredToFindRacketIn)
    {
        racketType = racketTypeIn;
        racketLevel = racketLevelIn;
        incomeRating = incomeRatingIn;
        troopRating = troopRatingIn;
        isMainBase = isMainBaseIn;
        racketIncome = racketIncomeIn;
        racketDangerLevel = racketDangerLevelIn;
        racketAdditionalDefenders = racketAdditionalDefendersIn;
        racketInstantiatedEnemyBonus = racketInstantiatedEnemyBonusIn;
        defenderLevelBonus = defenderLevelBonusIn;
        defenderEquipmentLevelBonus = defenderEquipmentLevelBonusIn;
        // The list is stored by reference, not copied, so later changes to the caller's list show
        // up in this racket.
        globalRacketBonusesList = globalRacketBonusesIn;
        racketUpgradeCost = racketUpgradeCostIn;
        isPlayerAwareOfRacket = false;
        detectionProgress = 0.0f;
        racketHasBeenFound = false;
        racketCanBeFound = false;
        intelLevelRequiredToFindRacket = intelLevelRequiredToFindRacketIn;
    }

    public void AddInitialDefendersToRacket()
    {
        //ensure enough troops are included to garrison the racket
        int numberOfRacketDefenders = gameDataScript.GetTotalEnemiesInMissionFormCrimeRate(3, racketOwner, 100.0f, 3, -1);
        Debug.Log("Racket.AddInitialDefendersToRacket. Number of defenders: " + numberOfRacketDefenders + 
            " additional from racket: " + racketAdditionalDefenders);
        // The base count comes from the gang's crime-rate calculation, and the racket's own extra
        // defenders are added on top.
        numberOfRacketDefenders += racketAdditionalDefenders;

        //set the defender strength
        GangDataScript gangDataScriptRef = gameDataScript.gangDataScript;
        // The gang level is recomputed before finalGangCharacterLevel is read, so the current
        // value is used. The racket bonus is then added: gang level 4 with bonus 2 gives defenders
        // of level 6.
        gangDataScriptRef.gangList[racketOwner].CalculateGangCharacterLevel();
        int racketDefenderLevel = gangDataScriptRef.gangList[racketOwner].finalGangCharacterLevel;
        Debug.Log("Racket.AddInitialDefendersToRacket. gang level: " + racketDefenderLevel + " additional levels from racket: " + defenderLevelBonus);
        racketDefenderLevel += defenderLevelBonus;

        //add specialists - 2 per racket max
        int numberSpecialists = 2;
        List<int> specialisationsList = new List<int>();
        for (int s = 0; s < numberSpecialists; s++)
        {
            // Integer Random.Range excludes its upper bound, so each specialisation falls between
            // 1 and Count minus 1 and is never 0. If Count is 1, the result is always 1.
            specialisationsList.Add(UnityEngine.Random.Range(1, gangDataScriptRef.gangList[racketOwner].tier1gangMemberLevelUpToIDs.Count));
        }

        // Replaces any earlier list, so calling this again discards the existing defenders.
        racketDefenderList = new List<GangMemberScript>();

        //populate racket with defenders
        for (int r = 0; r < numberOfRacketDefenders; r++)
        {
            // The first two defenders become specialists with leadership 1, and the rest are
            // regulars with specialisation 0. For example, 5 defenders give 2 specialists and 3
            // regulars; a single defender gives one specialist.
            if (r < specialisationsList.Count)
            {
                racketDefenderList.Add(new GangMemberScript("", racketOwner, LoadSaveManager.criminalID, racketDefenderLevel, specialisationsList[r], 1));
                // Each defender takes the current value of the shared LoadSaveManager.criminalID
                // counter, which is then advanced so the next defender gets the following ID.
                LoadSaveManager.criminalID += 1;
            }
            else
            {
                racketDefenderList.Add(new GangMemberScript("", racketOwner, LoadSaveManager.criminalID, racketDefenderLevel, 0, 0));
                LoadSaveManager.criminalID += 1;
            }
        }
    }

    public void LevelUpADefender()
    {
    }

    /// <summary>
    /// Progress is all or nothing: 1 once the player is aware of the racket, otherwise 0. The
    /// result is also stored in detectionProgress.
    /// </summary>
    public float CalculateAndReturnDetectionProgress()
    {
        float racketDetectionProgress = 0.0f;
        if(isPlayerAwareOfRacket == true)
        {
            racketDetectionProgress = 1.0f;
        }
        detectionProgress = racketDetectionProgress;
        return racketDetectionProgress;
    }
}
