/*
 * Models one rival gang in the city campaign: its territory tiles, rackets, leaders, cash, derived
 * upgrade levels and a daily strategic AI. The constructor and OverwriteGangDataWithRetrievedData
 * both end by recomputing the derived "final" levels from starting values, permanent upgrades and
 * racket bonuses, so those fields should only change through the Calculate methods. Each day
 * HandleDailyIncomeAndWages settles cash, and RunEndOfDayGangStrategicAI ranks tiles, recruits
 * onto them, grows the income and troop needs, then buys or picks one strategic order scored from
 * those needs. Leaders, retinues, racket defenders and recruits all take IDs from the shared
 * static LoadSaveManager.criminalID counter, and the leader flags on city map tiles are updated
 * whenever a leader is added, moved or removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marked serializable so Unity's serializer can store and show the public fields; the private
/// maxGangLeaders and the static detection lists are not serialized with an instance.
/// </summary>
[System.Serializable]

public class Gang
{
	/// <summary>
	/// Not set by the constructor, so it must be assigned before any method that reaches tiles,
	/// rackets, notifications or dice rolls is called, for example CreateGangLeaders,
	/// BuildNewRacket or ReinforceOwnedTiles.
	/// </summary>
	public GameDataScript gameDataScript;

	// ID info
	public string gangName;
	public int gangId; // 0 is Mafia, 1 is Zynone Order, 2 is the Survivalists
	/// <summary>
	/// Cleared when a boss is removed; while false, daily income is halved, the equipment level
	/// drops by two and AttemptToPurchaseStrategicUpgrade refuses every purchase.
	/// </summary>
	public bool isActive;

	// strategic orders
	public bool hasChosenStrategicOrder; // used to determine if the selectedOrder just needs purchasing
	public GangStrategicOrder chosenStrategicOrder; // the next order to carry out - other orders queue here until ready to purchase
	/// <summary>
	/// Rebuilt from scratch on every selection pass, then scored and sorted so that index 0 holds
	/// the order with the highest final score.
	/// </summary>
	public List<GangStrategicOrder> gangStrategicOrderList = new List<GangStrategicOrder> ();

    public int gangStrategicAI; // the gang strategic AI

    /// <summary>
    /// incomeNeed and troopUpgradeNeed grow by their daily increases in IncreaseGangNeeds, shrink
    /// by a quarter of a completed order's matching score (clamped at 0), and are passed to every
    /// order's CalculateTotalScore.
    /// </summary>
    public float incomeNeed;
    public float incomeNeedDailyIncrease;
    public float troopUpgradeNeed;
    public float troopUpgradeNeedDailyIncrease;
    public int minimumDaysWagesBeforeInvestment;

    public List<Vector3> gangMembersLostInDistrictsToday = new List<Vector3>(); // x is tile grid pos x / y is tile grid pos y / z is amount lost
    public List<Vector2> lastAttackedTiles = new List<Vector2>();

    /// <summary>
    /// Raised by 0.01 for each gang member reported killed; nothing in this class lowers it.
    /// </summary>
    public float playerThreatLevel;

	// information
	public List<GangLeader> gangLeaderList;
    /// <summary>
    /// Number of leader slots CreateGangLeaders iterates over: slot 0 is the boss and slots 1 to 4
    /// are lieutenants, though slot 3 can be left empty.
    /// </summary>
    private int maxGangLeaders = 5;

	/// <summary>
	/// Baseline for the recruitment check in ReinforceOwnedTiles: below it, recruits are bought
	/// every night; at or above it, only on even-numbered days. It is filled from the save data,
	/// not by the constructor.
	/// </summary>
	public int numberOfStartingGangMembers;
    /// <summary>
    /// Refreshed by GetGangDailyWages, so it counts only members standing on gang tiles and holds
    /// the value from the last wage calculation when ReinforceOwnedTiles compares it with the
    /// starting count.
    /// </summary>
    public int numberOfGangMembers;

    public int maxNoOfRecruitmentsPerDay;
    public int upkeepPerGangMember; // number of cash per day
    public int costToRecruitGangMember; // one time cost to add new member to tile
    public float maxPercentSpecialists; // the maximum percentage of specialists that can be recruited at the next locations

	/// <summary>
	/// List order matters: SortTilesByValueToProtectionRatio reorders it in place each night so
	/// reinforcement begins at the tile with the highest ratio, and GetLocationForNewRacket returns
	/// an index into it.
	/// </summary>
	public List<CityMapTileScript> gangTiles;
	public List<Racket> gangRackets;

    // the lists used to track the number of each type of racket this gang can own
    public List<int> ownableRacketsType;
    /// <summary>
    /// These three lists are parallel by index: entry j of the maximum and current lists describes
    /// the racket type stored at entry j of ownableRacketsType.
    /// </summary>
    public List<int> ownableRacketsMax;
    public List<int> ownableRacketsCurrent;

    // cash
    public int currentCash;
    public int incomeFromTiles;
    public int incomeFromRackets;

    /// <summary>
    /// Spending allowance set by GetGangAvailableCashForUpgrades as current cash minus reserved
    /// cash; it is not reduced when cash is spent, and AttemptToPurchaseStrategicUpgrade compares
    /// order costs against it.
    /// </summary>
    public int incomeForUpgrades;

    // daily income
    public int cashGainToday;
    /// <summary>
    /// Overwritten by HandleDailyIncomeAndWages; cashGainToday can be negative, and
    /// ReinforceOwnedTiles budgets its recruits from it.
    /// </summary>
    public int wagesToday;
    public int incomeToday;

    /// <summary>
    /// Half of the last computed wages, held back from the upgrade allowance.
    /// </summary>
    public int reservedCash;

    // leadership
    public List<int> tier1gangMemberLevelUpToIDs;
    /// <summary>
    /// Base chance for the specialist roll in LevelUpGangMember; the constructor sets it to 5, and
    /// the roll adds the racket specialist bonus and the difficulty bonus on top.
    /// </summary>
    public float chanceToUpgradeToSpecialist;

    // equipment level
    public int startingEquipmentLevel;
    public int equipmentLevelsFromRackets;
    public int equipmentLevelsFromPermanentUpgrades;
    /// <summary>
    /// Derived by CalculateGangEquipmentLevel from the three parts above;
    /// equipmentLevelsFromRackets is itself rebuilt each time the racket bonuses are recalculated.
    /// </summary>
    public int finalEquipmentLevel;

    // character level
    public int gangCharacterLevelsFromPermanentUpgrades;
    public int gangCharacterLevelsFromTimeBasedUpgrades;
    /// <summary>
    /// Derived sum that new recruits take as their level and that new racket defenders take plus
    /// the racket's defender level bonus.
    /// </summary>
    public int finalGangCharacterLevel;

    /// <summary>
    /// The initializer of 1 is replaced by the constructor argument.
    /// </summary>
    public int startingGangCharacterLevel = 1;

    // operational efficiency
    public int startingOperationalEfficiencyLevel;
    public int operationalEfficiencyLevelsFromPermanentUpgrades;
    /// <summary>
    /// Multiplies the per-level bonus cash added in HandleDailyIncomeAndWages.
    /// </summary>
    public int finalOperationalEfficiencyLevel;

    // number of levelups per day
    public int startingNumberOfCharacterLevelUpsPerDay;
    /// <summary>
    /// Set equal to the starting value by CalculateNumberOfLevelUpsPerDay.
    /// </summary>
    public int finalNumberOfLevelUpsPerDay;

    // gang bonuses from rackets
    public int globalJackedUpChance;
    /// <summary>
    /// The chance bonuses fed by racket bonus types 10 to 14 add up across all rackets, while
    /// globalHotLoadedAmmoChance and globalSpecialistBonusChance take the value of the last
    /// matching bonus seen; ResetRacketBonuses zeroes them all before each rebuild.
    /// </summary>
    public int globalHooAhChance;
    public int globalOldCountryChance;
    public int globalSpecialistBonusChance;
    public int globalArmourBonus;
    public int globalMedkitBonus;
    public int armourLevelBonusChance;
    public int meleeWeaponBonusChance;
    public int globalCharacterLevelBonus;
    public int globalHotLoadedAmmoChance;

    /// <summary>
    /// Neutral defaults; ResetRacketBonuses restores the multiplier to 1 and the spawn limit to 1
    /// before racket bonuses can change them.
    /// </summary>
    public float globalDamageMultiplier = 1f;
    public int maxEnemiesSpawnedPerTurn = 1;

    /// <summary>
    /// Indexed by gangId, so each list needs one entry per gang (0 to 2); CreateGangLeaders gives
    /// bosses a value from the first list and lieutenants one from the second.
    /// </summary>
    public static List<int> bossDetectionLevels = new List<int> {85, 75, 70};
    public static List<int> gangLieutenantDetectionLevels = new List<int> { 65, 55, 50 };

    /// <summary>
    /// Only stores values and computes derived fields; gameDataScript, tiles, rackets and leaders
    /// are supplied later by other calls. The calls at the end depend on the assignments above
    /// them: SetupTroopIncomeNeedFields reads gangStrategicAI, SetIDsForTier1GangMemberLevelUps
    /// reads gangId, and CalculateFinalGangUpgrades walks gangRackets. bonusCharacterLevelUpsIn
    /// seeds the time-based character levels.
    /// </summary>
    public Gang(string gangNameIn, int gangIdIn, bool isActiveIn, int gangStrategicAIIn, int upkeepPerGangMemberIn, int costToRecruitGangMemberIn, int minimumDaysWagesBeforeInvestmentIn, int currentCashIn,
        int startingEquipmentLevelIn, int startingGangCharacterLevelIn, int bonusCharacterLevelUpsIn, int startingOperationalEfficiencyLevelIn, int maxRecruitmentsPerDayIn,
        int startingNumberOfCharacterLevelUpsPerDayIn)
    {
        // basic info
        gangName = gangNameIn;
        gangId = gangIdIn;
        isActive = isActiveIn;

        // vals that determine strategic decisions
        gangStrategicAI = gangStrategicAIIn;
        hasChosenStrategicOrder = false;
        chosenStrategicOrder = null;

        // wages
        upkeepPerGangMember = upkeepPerGangMemberIn;
        costToRecruitGangMember = costToRecruitGangMemberIn;
        maxNoOfRecruitmentsPerDay = maxRecruitmentsPerDayIn;
        minimumDaysWagesBeforeInvestment = 2;

        // tiles, rackets
        gangTiles = new List<CityMapTileScript>();
        // Created empty here so that CalculateFinalGangUpgrades, which iterates gangRackets, has a
        // list to walk at the end of the constructor.
        gangRackets = new List<Racket>();

        // cash
        currentCash = currentCashIn;

        // equipment
        startingEquipmentLevel = startingEquipmentLevelIn;
        equipmentLevelsFromRackets = 0;
        equipmentLevelsFromPermanentUpgrades = 0;
        // The final values are zeroed here and then recomputed by CalculateFinalGangUpgrades
        // below.
        finalEquipmentLevel = 0;

        // gang characters
        startingGangCharacterLevel = startingGangCharacterLevelIn;
        gangCharacterLevelsFromTimeBasedUpgrades = bonusCharacterLevelUpsIn;
        gangCharacterLevelsFromPermanentUpgrades = 0;
        finalGangCharacterLevel = 0;

        // operation efficiency
        startingOperationalEfficiencyLevel = startingOperationalEfficiencyLevelIn;
        operationalEfficiencyLevelsFromPermanentUpgrades = 0;
        finalOperationalEfficiencyLevel = 0;

        // number of levelups per day
        startingNumberOfCharacterLevelUpsPerDay = startingNumberOfCharacterLevelUpsPerDayIn;
        finalNumberOfLevelUpsPerDay = 0;

        SetupTroopIncomeNeedFields();
        SetIDsForTier1GangMemberLevelUps();
        chanceToUpgradeToSpecialist = 5f;

        CalculateFinalGangUpgrades();


    }

    // save and load
    public void OverwriteGangDataWithRetrievedData(GangSaveObject gsoIn)
    {
        // basic info
        isActive = gsoIn.isActive;

        // Restores saved state onto a gang already built by the constructor, so gangId, name,
        // costs and starting levels come from construction, not from the save. The chosen order is
        // taken from the save only when the saved flag says one exists, which keeps the flag and
        // the order field consistent.
        hasChosenStrategicOrder = gsoIn.hasChosenStrategicOrder;
        if (hasChosenStrategicOrder)
        {
            chosenStrategicOrder = gsoIn.chosenStrategicOrder;
        }
        else {
            chosenStrategicOrder = null;
        }

        // Only the current needs are restored; the daily increases stay as
        // SetupTroopIncomeNeedFields set them at construction.
        incomeNeed = gsoIn.incomeNeed;
        troopUpgradeNeed = gsoIn.troopUpgradeNeed;

        // These list fields take the save object's list instances themselves, so later changes
        // made here also show in the lists held by gsoIn.
        gangMembersLostInDistrictsToday = gsoIn.gangMembersLostInDistrictsToday;

        numberOfGangMembers = gsoIn.numberOfGangMembers;
        numberOfStartingGangMembers = gsoIn.startingNumberOfGangMembers;
        maxNoOfRecruitmentsPerDay = gsoIn.maxNoOfRecruitmentsPerDay;

        currentCash = gsoIn.currentCash;

        // Only the permanent and time-based parts are restored; equipmentLevelsFromRackets and
        // every final level are recomputed below from whatever gangRackets holds at this point.
        equipmentLevelsFromPermanentUpgrades = gsoIn.equipmentLevelsFromPermanentUpgrades;

        gangCharacterLevelsFromPermanentUpgrades = gsoIn.gangCharacterLevelsFromPermanentUpgrades;
        gangCharacterLevelsFromTimeBasedUpgrades = gsoIn.gangCharacterLevelsFromTimeBasedUpgrades;

        operationalEfficiencyLevelsFromPermanentUpgrades = gsoIn.operationalEfficiencyLevelsFromPermanentUpgrades; 

        lastAttackedTiles = gsoIn.lastAttackedTiles;

        // leaders created on start of new game, so clearing the current list.
        gangLeaderList = new List<GangLeader>();

        // Recomputes every final level from the restored parts; the tier-1 ID list is rebuilt
        // because it is not restored above.
        CalculateFinalGangUpgrades();
        SetIDsForTier1GangMemberLevelUps();
    }

	/// <summary>
	/// Keeps the caller's list instance, so the in-place sort done each night and recruits added to
	/// its tiles are visible to anyone else holding that list.
	/// </summary>
	public void SetGangTiles(List<CityMapTileScript> gangTilesIn)
	{
		gangTiles = gangTilesIn;
	}

	/// <summary>
	/// Appends each tile's racket without clearing gangRackets first, so a second call adds the
	/// same rackets again; tiles without a racket are skipped.
	/// </summary>
	public void PopulateGangRacketList()
	{
		for (int i = 0; i < gangTiles.Count; i++)
		{
			if (gangTiles[i].tileRacket != null) {
				gangRackets.Add(gangTiles[i].tileRacket);
			}
		}
	}

    /// <summary>
    /// Sets which racket types this gang may build and how many of each: every branch gives two
    /// types, with at most 1 of the first and 2 of the second. Any gangId other than 0 or 1 falls
    /// into the last branch. GetNewRacketBuildingOrders and CountRacketsOfEachType index these
    /// lists together with ownableRacketsCurrent.
    /// </summary>
    public void SetRacketIDsAndMaxRacketCount()
    {
        // mafia
        if (gangId == 0)
        {
            ownableRacketsType = new List<int>() { 4, 7 };
            ownableRacketsMax = new List<int>() { 1, 2 };
        }
        // zynone
        else if (gangId == 1)
        {
            ownableRacketsType = new List<int>() { 3, 6 };
            ownableRacketsMax = new List<int>() { 1, 2 };
        }
        // survivors
        else {
            ownableRacketsType = new List<int>() { 4, 5 };
            ownableRacketsMax = new List<int>() { 1, 2 };
        }
    }
    /// <summary>
    /// Resets the built counts to two zeros, matching the two entries every branch of
    /// SetRacketIDsAndMaxRacketCount creates.
    /// </summary>
    public void SetStartOfGameRackets()
    {
        ownableRacketsCurrent = new List<int>() { 0, 0 };
    }

    /// <summary>
    /// Rebuilds the specialisation IDs a tier-1 member can be promoted to. LevelUpGangMember draws
    /// an index from 1 to Count - 1, so entry 0 is never chosen there: for gang 0 the draw yields
    /// ID 1 or 3, and for gang 1 only ID 2.
    /// </summary>
    public void SetIDsForTier1GangMemberLevelUps()
    {
        tier1gangMemberLevelUpToIDs = new List<int>();

        // mafia
        if (gangId == 0)
        {
            tier1gangMemberLevelUpToIDs.Add(2);
            tier1gangMemberLevelUpToIDs.Add(1);
            tier1gangMemberLevelUpToIDs.Add(3);
        }
        // zynone
        else if (gangId == 1)
        {
            tier1gangMemberLevelUpToIDs.Add(1);
            tier1gangMemberLevelUpToIDs.Add(2);
        }
        // survivors
        else
        {
            tier1gangMemberLevelUpToIDs.Add(2);
            tier1gangMemberLevelUpToIDs.Add(1);
            tier1gangMemberLevelUpToIDs.Add(3);
        }
    }

    /// <summary>
    /// Counts leaders whose isBoss is false. If the leader list has not been created yet, it logs a
    /// warning and returns 3 instead of counting.
    /// </summary>
    public int CountRemainingLieutenants()
    {
        int i = 0;
        if (gangLeaderList == null)
        {
            Debug.Log("Gang.CountRemainingLieutenants. Warning, gang leader list is null: ");
            return 3;
        }

        for (int j = 0; j < gangLeaderList.Count; j++)
        {
            if (gangLeaderList[j].isBoss == false)
            {
                i++;
            }
        }
        Debug.Log("Gang.CountRemainingLieutenants. There are " + i + " lieutenants remaining");
        return i;
    }

    /// <summary>
    /// Builds the boss and up to four lieutenants for this gang, giving each a generated retinue
    /// and flagging its home tile on the city map. It replaces any existing leader list and needs
    /// gameDataScript and DifficultyManager values to be ready. Each leader's retinue is created
    /// before the leader, so retinue members take criminal IDs first.
    /// </summary>
    public void CreateGangLeaders()
	{
        // getting the length of campaign for use later
        int campaignLength = DifficultyManager.campaignLength;
        // A campaign length of 0 lowers every leader's retinue power and level argument by 2, and
        // the difficulty bonus is added on top. Example: campaign length 0 and a difficulty bonus
        // of 1 give the boss retinue power 4 - 2 + 1 = 3 and a level argument of 7 - 2 + 1 = 6.
        int bonusForShortCampaign = 0;
        if (campaignLength == 0)
        {
            bonusForShortCampaign = -2;
        }
        int enemyLevelBonus = DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty];

        gangLeaderList = new List<GangLeader>();

		// The slot index decides the role: 0 is the boss, 1 to 4 are lieutenants. A home tile is
		// requested on every pass, including a slot-3 pass that creates no leader.
		for (int i = 0; i < maxGangLeaders; i++)
		{
            // boss, 4 lieutenants
            // get home tile
            Vector2 leaderHomeTile = gameDataScript.cityMapDataScript.GetGangLeaderHomeTile();

			if (i == 0)
			{
                // lorio vincenze is 6'1, 98KG, Black hair, Blue eyes
                int bossBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;

                // mafia
                if (gangId == 0){
                    List<GangMemberScript> lorioRetinue = CreateGangLeaderRetinue(0, 4, 5, bossBaseRetinuePower);
                    GangLeader lorio = new GangLeader("Lorio Vincenze", 0, LoadSaveManager.criminalID, 0, 5, 0, true, 7 + bonusForShortCampaign + enemyLevelBonus, 5, "MafiaBoss", lorioRetinue, 3, bossBaseRetinuePower, 1, -1, "6'1", "98KG", "Black", "Blue", 
                        "Cuisine Nostra", leaderHomeTile, leaderHomeTile, true, bossDetectionLevels[gangId], false, false, 0f, false);
                    LoadSaveManager.criminalID++;
                    gangLeaderList.Add(lorio);
                }
                // zynone
                else if (gangId == 1)
                {
                    List<GangMemberScript> nadiaRetinue = CreateGangLeaderRetinue(1, 5, 6, bossBaseRetinuePower);
                    GangLeader nadia = new GangLeader("Nadia Belmont", 1, LoadSaveManager.criminalID, 1, 4, 1, true, 7 + bonusForShortCampaign + enemyLevelBonus, 5, "ChurchBoss", nadiaRetinue, 4, bossBaseRetinuePower, 1, -1, "5'10", "65KG", "Red", "Brown", 
                        "The Zynone Foundation HQ", leaderHomeTile, leaderHomeTile, true, bossDetectionLevels[gangId], false, false, 0f, false);
                    LoadSaveManager.criminalID++;
                    gangLeaderList.Add(nadia);
                }
                // survivors
                else
                {
                    List<GangMemberScript> eliasRetinue = CreateGangLeaderRetinue(2, 3, 5, bossBaseRetinuePower);
                    GangLeader elias = new GangLeader("Elias Rooke", 2, LoadSaveManager.criminalID, 2, 5, 0, true, 7 + bonusForShortCampaign + enemyLevelBonus, 5, "SurvivalistBoss", eliasRetinue, 3, bossBaseRetinuePower, 1, -1, "6'2", "92KG", "Hair", "Eye", 
                    "Rooke Gunsmiths", leaderHomeTile, leaderHomeTile, true, bossDetectionLevels[gangId], false, false, 0f, false);
                    LoadSaveManager.criminalID++;
                    gangLeaderList.Add(elias);
                }

                // The list was just recreated and the boss is the first entry added, so
                // gangLeaderList[0] is the leader created above.
                gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[0];

                if (GameOptionsScript.playerLogEnabled)
                { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                    " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }			
            }
			else
			{
                // Each lieutenant branch repeats the boss pattern: build a retinue, create the
                // leader with the next criminal ID and this gang's lieutenant detection level,
                // then flag the home tile.
                int lieutenantBaseRetinuePower;
                // mafia 4 lieutenants
                if (gangId == 0)
                {
                    // sylvesta venturi is 5'11", 66KG, Brown hair, Green eyes
                    if (i == 1)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> venturiRetinue = CreateGangLeaderRetinue(0, 3, 4, lieutenantBaseRetinuePower);

                        // The second argument is 0, 1 or 2 for the three bosses and 3 to 14 for
                        // lieutenants; RemoveGangLeader treats leader IDs 0 to 2 as bosses.
                        GangLeader venturi = new GangLeader("Sylvesta Venturi", 3, LoadSaveManager.criminalID, 0, 4, 1, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "MafiaLieutenant1", venturiRetinue, 2, lieutenantBaseRetinuePower, 1, -1, "5'11", "66KG", "Brown", "Green",
                            "Venturi Jewellers", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(venturi);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        // Index 1 is this lieutenant because slot 0 always adds the boss first.
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[1];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // rico lucchesi is 6'2", 92KG, Brown hair, Blue eyes
                    else if (i == 2)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> lucchesiRetinue = CreateGangLeaderRetinue(0, 2, 4, lieutenantBaseRetinuePower);

                        GangLeader lucchesi = new GangLeader("Rico Lucchesi", 4, LoadSaveManager.criminalID, 0, 4, 0, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "MafiaLieutenant2", lucchesiRetinue, 2, lieutenantBaseRetinuePower, 1, -1, "6'2", "92KG", "Brown", "Blue", 
                            "Lou's Gym", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(lucchesi);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[2];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // toni moretti is 6'0", 80KG, Grey hair, Grey eyes
                    else if (i == 3)
                    {
                        // The third lieutenant exists only when campaignLength is 1; for any other
                        // length the gang ends with four leaders and the last lieutenant sits at
                        // index 3.
                        if (campaignLength == 1)
                        {
                            lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                            List<GangMemberScript> morettiRetinue = CreateGangLeaderRetinue(0, 2, 3, lieutenantBaseRetinuePower);

                            GangLeader moretti = new GangLeader("Toni Moretti", 5, LoadSaveManager.criminalID, 0, 4, 0, false, 4 + bonusForShortCampaign + enemyLevelBonus, 3, "MafiaLieutenant3", morettiRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'0", "80KG", "Grey", "Grey", 
                                "Art's Plumbing Supplies", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                            LoadSaveManager.criminalID++;

                            gangLeaderList.Add(moretti);

                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[3];
                            if (GameOptionsScript.playerLogEnabled)
                            { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                                " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                        }
                    }
                    // pete esposito is 5'11", 82KG, Black hair, Brown eyes
                    else
                    {
                        lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> espositoRetinue = CreateGangLeaderRetinue(0, 1, 3, lieutenantBaseRetinuePower);

                        GangLeader esposito = new GangLeader("Pete Esposito", 6, LoadSaveManager.criminalID, 0, 4, 0, false, 4 + bonusForShortCampaign + enemyLevelBonus, 2, "MafiaLieutenant4", espositoRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "5'11", "82KG", "Black", "Brown", 
                        "Toni's Bistro", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, true);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(esposito);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        // The last lieutenant is linked through its own variable rather than
                        // gangLeaderList[4], because when slot 3 was skipped it sits at index 3.
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = esposito;
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                }
                // zynone 4 lieutenants
                else if (gangId == 1)
                {
                    // jana mattyhs is 5'11", 68KG, Shaved hair, Blue eyes
                    if (i == 1)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> mattyhsRetinue = CreateGangLeaderRetinue(1, 4, 5, lieutenantBaseRetinuePower);

                        GangLeader mattyhs = new GangLeader("Jana Mattyhs", 7, LoadSaveManager.criminalID, 1, 3, 1, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "ChurchLieutenant", mattyhsRetinue, 3, lieutenantBaseRetinuePower, 1, -1, "5'11", "68KG", "Shaved", "Blue", 
                            "The Zynone Rehab Clinic", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(mattyhs);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[1];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // tal grevioux is 5'9", 65KG, Shaved hair, Green eyes
                    else if (i == 2)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> grevioxRetinue = CreateGangLeaderRetinue(1, 3, 4, lieutenantBaseRetinuePower);

                        GangLeader greviox = new GangLeader("Tal Grevioux", 8, LoadSaveManager.criminalID, 1, 3, 1, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "ChurchLieutenant", grevioxRetinue, 2, lieutenantBaseRetinuePower, 1, -1, "5'9", "65KG", "Shaved", "Green", 
                            "The Zynone Spiritual Centre", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(greviox);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[2];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // leon poe is 5'11", 84KG, Shaved hair, Blue eyes
                    else if (i == 3)
                    {
                        // As in the first gang's branch, slot 3 is filled only for campaign length
                        // 1.
                        if (campaignLength == 1)
                        {
                            lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                            List<GangMemberScript> poeRetinue = CreateGangLeaderRetinue(1, 2, 4, lieutenantBaseRetinuePower);

                            GangLeader poe = new GangLeader("Leon Poe", 9, LoadSaveManager.criminalID, 1, 3, 0, false, 4 + bonusForShortCampaign + enemyLevelBonus, 3, "ChurchLieutenant", poeRetinue, 2, lieutenantBaseRetinuePower, 1, -1, "5'11", "84KG", "Shaved", "Blue", 
                                "The Elder Ones Bar", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                            LoadSaveManager.criminalID++;

                            gangLeaderList.Add(poe);
                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[3];
                            if (GameOptionsScript.playerLogEnabled)
                            { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                                " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                        }
                    }
                    // alex mazlo is 6'2", 95KG, Shaved hair, Brown eyes
                    else
                    {
                        lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> mazloRetinue = CreateGangLeaderRetinue(1, 2, 4, lieutenantBaseRetinuePower);

                        GangLeader mazlo = new GangLeader("Alex Mazlo", 10, LoadSaveManager.criminalID, 1, 3, 1, false, 4 + bonusForShortCampaign + enemyLevelBonus, 2, "ChurchLieutenant", mazloRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'2", "95KG", "Shaved", "Brown", 
                            "Mart's Parts", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, true);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(mazlo);

                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        // Linked by variable for the same reason as the first gang's last
                        // lieutenant: its index depends on whether slot 3 was filled.
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = mazlo;
                        if (GameOptionsScript.playerLogEnabled)
                        {Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                }
                // survivalists 4 lieutenants
                else
                {
                    // arnan tate is 6'3", 94KG, Black hair, Green eyes
                    if (i == 1)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> tateRetinue = CreateGangLeaderRetinue(2, 2, 4, lieutenantBaseRetinuePower);

                        GangLeader tate = new GangLeader("Arnan Tate", 11, LoadSaveManager.criminalID, 2, 4, 0, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "SurvivalistLieutenant1", tateRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'3", "94KG", "Black", "Green", 
                            "Reiker City Gun Club", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(tate);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[1];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // kurt Renko is 6'1", 96KG, Shaved hair, Blue eyes
                    else if (i == 2)
                    {
                        lieutenantBaseRetinuePower = 4 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> renkoRetinue = CreateGangLeaderRetinue(2, 2, 4, lieutenantBaseRetinuePower);

                        GangLeader renko = new GangLeader("Kurt Renko", 12, LoadSaveManager.criminalID, 2, 4, 0, false, 5 + bonusForShortCampaign + enemyLevelBonus, 4, "SurvivalistLieutenant3", renkoRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'1", "96KG", "Shaved", "Blue", 
                            "Renko Shipping Inc", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(renko);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[2];
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                    // emiko karikuri is 6'0", 78KG, Black hair, Brown eyes
                    else if (i == 3)
                    {
                        // Slot 3 again depends on campaign length 1, which decides whether this
                        // gang has four or five leaders.
                        if (campaignLength == 1)
                        {
                            lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                            List<GangMemberScript> karikuriRetinue = CreateGangLeaderRetinue(2, 1, 3, lieutenantBaseRetinuePower);

                            GangLeader karikuri = new GangLeader("Emiko Karikuri", 13, LoadSaveManager.criminalID, 2, 4, 1, false, 4 + bonusForShortCampaign + enemyLevelBonus, 3, "SurvivalistLieutenant2", karikuriRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'0", "78KG", "Black", "Brown", 
                                "The Veterans Assc. HQ", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, false);
                            LoadSaveManager.criminalID++;

                            gangLeaderList.Add(karikuri);
                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                            gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = gangLeaderList[3];
                            if (GameOptionsScript.playerLogEnabled)
                            { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                                " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                        }
                    }
                    // ken reiner is 6'2", 92KG, Blonde hair, Blue eyes
                    else
                    {
                        lieutenantBaseRetinuePower = 3 + bonusForShortCampaign + enemyLevelBonus;
                        List<GangMemberScript> reinerRetinue = CreateGangLeaderRetinue(2, 1, 3, lieutenantBaseRetinuePower);

                        GangLeader reiner = new GangLeader("Ken Reiner", 14, LoadSaveManager.criminalID, 2, 4, 0, false, 4 + bonusForShortCampaign + enemyLevelBonus, 2, "SurvivalistLieutenant4", reinerRetinue, 1, lieutenantBaseRetinuePower, 1, -1, "6'2", "92KG", "Blonde", "Blue", 
                            "Reiker City Gun Club", leaderHomeTile, leaderHomeTile, true, gangLieutenantDetectionLevels[gangId], false, false, 0f, true);
                        LoadSaveManager.criminalID++;

                        gangLeaderList.Add(reiner);
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader = true;
                        gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].thisTileGangLeader = reiner;
                        if (GameOptionsScript.playerLogEnabled)
                        { Debug.Log("Gang.CreateGangLeaders. Gang " + gangId + " leader: " + i + " tile: " + (int)leaderHomeTile.x + "/" + (int)leaderHomeTile.y + 
                            " has leader: " + gameDataScript.cityMapDataScript.tileDataArray[(int)leaderHomeTile.x, (int)leaderHomeTile.y].hasGangLeader); }
                    }
                }
            }	
        }
	}

	/// <summary>
	/// Returns a new list of members for a leader: a base count from
	/// GetTotalEnemiesInMissionFormCrimeRate plus additionalTroopsIn, all created with
	/// bonusLevelsIn in the level position. The first startingSpecialistsIn members get a drawn
	/// specialisation value and the rest get 0; if the specialist count exceeds the troop count,
	/// the extra draws are not used.
	/// </summary>
	public List<GangMemberScript> CreateGangLeaderRetinue(int gangNumberIn, int additionalTroopsIn, int startingSpecialistsIn, int bonusLevelsIn)
	{
        Debug.Log ("Gang.CreateGangLeaderRetinue. Method called.");
        List<GangMemberScript> newRetinue = new List<GangMemberScript>(); 	
        // Refreshes finalGangCharacterLevel before members are built; the members themselves take
        // bonusLevelsIn in the position where recruits elsewhere receive finalGangCharacterLevel.
        CalculateGangCharacterLevel();

        int noOfTroopsOnTile = gameDataScript.GetTotalEnemiesInMissionFormCrimeRate(3, gangNumberIn, 100f, 3, -1);

        noOfTroopsOnTile += additionalTroopsIn;

        // create list of specialisations for lieutenants to have
        List<int> startingSpecialists = new List<int>();
        for (int i = 0; i < startingSpecialistsIn; i++)
        {
            // Integer Random.Range excludes the upper bound, so each draw is a number from 1 to
            // Count - 1 of the tier-1 list held for this gang ID in gangDataScript. That number
            // itself is stored as the specialisation, whereas LevelUpGangMember uses its draw as
            // an index into the list; for a three-entry list the stored values are 1 or 2.
            startingSpecialists.Add(UnityEngine.Random.Range(1, gameDataScript.gangDataScript.gangList[gangId].tier1gangMemberLevelUpToIDs.Count));
        }

        // One criminal ID is consumed per member, in list order.
        for (int load = 0; load < noOfTroopsOnTile; load++)
        {
            if (load < startingSpecialists.Count)
            {
                GangMemberScript newGangMember = new GangMemberScript(string.Empty, gangId, LoadSaveManager.criminalID, bonusLevelsIn, startingSpecialists[load], 1);
                newRetinue.Add(newGangMember);
                LoadSaveManager.criminalID++;
            }
            else
            {
                GangMemberScript newGangMember = new GangMemberScript(string.Empty, gangId, LoadSaveManager.criminalID, bonusLevelsIn, 0, 0);
                newRetinue.Add(newGangMember);
                LoadSaveManager.criminalID++;
            }
        }
        return newRetinue;
    }

    /// <summary>
    /// Linear search by leaderID; returns null when no leader matches, so callers must handle a
    /// missing leader.
    /// </summary>
    public GangLeader GetGangLeaderWithPassedID(int leaderIDIn)
    {
        for (int i = 0; i < gangLeaderList.Count; i++)
        {
            if(gangLeaderList[i].leaderID == leaderIDIn)
            {
                return gangLeaderList[i];
            }
        }
        return null;
    }

	/// <summary>
	/// Removes the first leader found with the given ID, scanning from the end, and clears the
	/// leader flags on both its home tile and its current tile. Removing ID 0, 1 or 2, the bosses,
	/// deactivates the gang and unlocks the achievement tied to that boss. An unknown ID changes
	/// nothing.
	/// </summary>
	public void RemoveGangLeader(int leaderIDIn)
	{
        Debug.Log("Gang.RemoveGangLeader. Method called. Id to remove: " + leaderIDIn);
        for (int i = gangLeaderList.Count - 1; i > -1; i--)
		{
			if (gangLeaderList[i].leaderID == leaderIDIn)
			{
                Debug.Log("Gang.RemoveGangLeader. Method called. Removed gang leader with ID: " + gangLeaderList[i].leaderID);
                // Both tiles are cleared because a wandering leader can be away from home; when it
                // is at home the two positions name the same tile.
                Vector2 leaderHomeTile = gangLeaderList[i].homeLocationTile;
                int x = (int)leaderHomeTile.x;
                int y = (int)leaderHomeTile.y;

                gameDataScript.cityMapDataScript.tileDataArray [x, y].hasGangLeader = false;
                gameDataScript.cityMapDataScript.tileDataArray[x, y].thisTileGangLeader = null;

                Vector2 leaderCurrentTile = gangLeaderList[i].currentLocationTile;
                int x2 = (int)leaderCurrentTile.x;
                int y2 = (int)leaderCurrentTile.y;

                gameDataScript.cityMapDataScript.tileDataArray[x2, y2].hasGangLeader = false;
                gameDataScript.cityMapDataScript.tileDataArray[x2, y2].thisTileGangLeader = null;

                gangLeaderList.RemoveAt(i);

                // boss killed
                if(leaderIDIn == 0)
                {
                    HandleBossBeingRemoved();
                }
                else if (leaderIDIn == 1)
                {
                    HandleBossBeingRemoved();
                }
                else if (leaderIDIn == 2)
                {
                    HandleBossBeingRemoved();
                }

                if (leaderIDIn == 0)
                {
                    if (SteamAchievements.instance != null) { SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_11); }
                }
                else if (leaderIDIn == 1)
                {
                    if (SteamAchievements.instance != null) { SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_10); }
                }
                else if (leaderIDIn == 2)
                {
                    if (SteamAchievements.instance != null) { SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_9); }
                }
                // Stops after the first match, so only one leader is removed per call.
                break;
			}

		}
	}

    /// <summary>
    /// Deactivating the gang is the only effect here; CalculateGangEquipmentLevel and
    /// HandleDailyIncomeAndWages apply the inactive penalties the next time they run.
    /// </summary>
    public void HandleBossBeingRemoved()
    {
        isActive = false;
    }

    /// <summary>
    /// Returns true if any remaining leader is a boss; an empty list gives false.
    /// </summary>
    public bool CheckIfBossActive()
    {
        bool boss = false;

        for (int i = 0; i < gangLeaderList.Count; i++)
        {
            if (gangLeaderList[i].isBoss)
            {
                boss = true;
            }
        }
        return boss;
    }

    /// <summary>
    /// Called with the grid position of an attacked district; all decisions are made in
    /// MoveWanderingLeaderToLastAttackedTile.
    /// </summary>
    public void ReportAttackOnDistrict(Vector2 districtIn)
    {
        Debug.Log("Gang.ReportAttackOnDistrict. Method called. Gang number is: " + gangId);
        // if the attacked tile has a leader, continue as normal
        // if the attacked tile does not have a leader, move the wandering leader to it
        
        MoveWanderingLeaderToLastAttackedTile(districtIn);
    }

    /// <summary>
    /// A wandering leader is sent to the attacked tile only when three checks pass in order: the
    /// tile holds no leader, the first ally's character level is at least
    /// GameDataScript.minPlayerLevelForLeaderAmbush, and the gang has a wandering leader. A failing
    /// check only logs.
    /// </summary>
    public void MoveWanderingLeaderToLastAttackedTile(Vector2 districtIn)
    {
        int newTileXPos = (int)districtIn.x;
        int newTileYPos = (int)districtIn.y;

        if (gameDataScript.cityMapDataScript.tileDataArray[newTileXPos, newTileYPos].hasGangLeader == false)
        {
            if (gameDataScript.allAlliesContainerList[0].characterLevel >= GameDataScript.minPlayerLevelForLeaderAmbush)
            {
                int wanderingLeaderPos = CheckIfGangHasWanderingLeader();
                Debug.Log("Gang.CheckIfWanderingLieutenantShouldSetUpAmbush. Method called. Gang is: " + gangId + " Pos is: " + wanderingLeaderPos);
                if (wanderingLeaderPos != -1)
                {
                    MoveGangWanderingLeaderToATile(wanderingLeaderPos, newTileXPos, newTileYPos);
                }
                else
                {
                    Debug.Log("Gang.CheckIfWanderingLieutenantShouldSetUpAmbush. No wandering gang leader available");
                }
            }
            else
            {
                Debug.Log("Gang.CheckIfWanderingLieutenantShouldSetUpAmbush. Player level not high enough for ambush");
            }
        }
        else {
            Debug.Log("Gang.CheckIfWanderingLieutenantShouldSetUpAmbush. This tile already has a gang leader");
        }  
    }

    /// <summary>
    /// Moves the leader at the given list position to the tile and flags that tile. Leaving home
    /// does not clear the home tile's flags, so the home tile still reports the leader; moving
    /// again from an ambush tile clears only that previous tile. isAtHome is never set back to true
    /// here.
    /// </summary>
    public void MoveGangWanderingLeaderToATile(int posOfWanderingLeaderIn, int newTileXPosIn, int newTileYPosIn)
    {
        // go to that tile

        GangLeader wanderingGangLeader = gangLeaderList[posOfWanderingLeaderIn];

        if (wanderingGangLeader.isAtHome)
        {
            Debug.Log("Gang.MoveGangWanderingLeaderToATile. Gang: " + gangId + " leader pos: " + posOfWanderingLeaderIn + " is moving from HOME to tile: " + newTileXPosIn + "/" + newTileYPosIn);
            wanderingGangLeader.currentLocationTile = new Vector2(newTileXPosIn, newTileYPosIn);
            wanderingGangLeader.isAtHome = false;
            gameDataScript.cityMapDataScript.tileDataArray[newTileXPosIn, newTileYPosIn].thisTileGangLeader = wanderingGangLeader;
            gameDataScript.cityMapDataScript.tileDataArray[newTileXPosIn, newTileYPosIn].hasGangLeader = true;
        }
        else {
            // move this leader to the passed position
            //remove the now out-of-date data
            Debug.Log("Gang.MoveGangWanderingLeaderToATile. Gang: " + gangId + " leader pos: " + posOfWanderingLeaderIn + " is moving from AMBUSH to tile: " + newTileXPosIn + "/" + newTileYPosIn);
            Vector2 currentWanderingLeaderLocation = wanderingGangLeader.currentLocationTile;
            int currGridX = (int)currentWanderingLeaderLocation.x;
            int currGridY = (int)currentWanderingLeaderLocation.y;
            gameDataScript.cityMapDataScript.tileDataArray[currGridX, currGridY].hasGangLeader = false;
            gameDataScript.cityMapDataScript.tileDataArray[currGridX, currGridY].thisTileGangLeader = null;

            // place new data
            wanderingGangLeader.currentLocationTile = new Vector2(newTileXPosIn, newTileYPosIn);
            gameDataScript.cityMapDataScript.tileDataArray[newTileXPosIn, newTileYPosIn].hasGangLeader = true;
            gameDataScript.cityMapDataScript.tileDataArray[newTileXPosIn, newTileYPosIn].thisTileGangLeader = wanderingGangLeader;
        }        
    }


    // return -1 if no wandering leader found
    public int CheckIfGangHasWanderingLeader()
    {
        // Scans from the end, so when several leaders are wandering the one with the highest index
        // is returned; -1 means none.
        int posOfWanderingLeader = -1;

        for (int i = gangLeaderList.Count - 1; i > -1; i--)
        {
            if (gangLeaderList[i].isWanderingLeader)
            {
                posOfWanderingLeader = i;
                Debug.Log("Gang.CheckIfGangHasWanderingLeader. Gang " + gangId + " has a wandering leader at: " + i);
                break;
            }
        }
        return posOfWanderingLeader;
    }

    #region globalratiobonuses

    /// <summary>
    /// Creates a level-1 copy of the racket type on the tile at the given grid coordinates, owned
    /// by this gang with no leader (-1) and the next global racket ID. After linking it to the tile
    /// it adds starting defenders, rebuilds the gang's racket bonuses and counts it against its
    /// ownable type. No cash is taken here; AttemptToPurchaseStrategicUpgrade subtracts the cost
    /// before calling it.
    /// </summary>
    public void BuildNewRacket(int racketTypeIn, int placeOnCityTileXIn, int placeOnCityTileYIn)
    {
        // the racket will not have a grid position, owner gang, racket id at this stage, so setting these up
        Racket newRacket = gameDataScript.racketDataScript.CopyAndReturnRacket(racketTypeIn, 1);
        newRacket.gameDataScript = gameDataScript;

        gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.gangNameStringsPlural[gangId] + " have built a racket!", gameDataScript.uiManagerScript.notificationManager.gangInfoSprites[gangId]);
        Debug.Log("Gang.BuildNewRacket. Method called. Gang ID: " + gangId + " racket Type: " + racketTypeIn + " location: " + placeOnCityTileXIn + "/" + placeOnCityTileYIn);
        CityMapTileScript theNewCityTile = gameDataScript.cityMapDataScript.tileDataArray [placeOnCityTileXIn, placeOnCityTileYIn];

        // grid position
        newRacket.racketGridPos = theNewCityTile.cityTileGridPosition;

        newRacket.gameDataScript = gameDataScript;
        newRacket.racketOwner = gangId;

        // racket leader id
        newRacket.thisRacketGangLeaderID = -1;

        // racket id
        newRacket.racketID = RacketDataScript.currentRacketID;
        // RacketDataScript.currentRacketID is a shared static counter read and then advanced here;
        // RemoveRacketFromGangList and racket upgrade orders find rackets by this ID.
        RacketDataScript.currentRacketID++;
        gangRackets.Add(newRacket);

        // tile has a racket
        theNewCityTile.tileRacket = newRacket;

        // create the initial defenders for the new racket
        newRacket.AddInitialDefendersToRacket();

        // need to check if new global bonuses are added - there shouldn't be, but let's add a precaution anyway
        CalculateRacketGlobalBonuses();

        // there is one less racket of this type the gang can now build
        for (int i = 0; i < ownableRacketsType.Count; i++)
        {
            // A racket type missing from ownableRacketsType changes no count.
            if (ownableRacketsType[i] == newRacket.racketType)
            {
                ownableRacketsCurrent[i]++;
            }
        }
    }

    /// <summary>
    /// Takes a position in gangRackets, not a racket ID, and raises that racket one level using the
    /// template for the next level. Defenders are added for any rise in racketAdditionalDefenders,
    /// the racket's stats are overwritten from the template, and the racket bonuses are rebuilt at
    /// the end so new global bonuses apply at once.
    /// </summary>
    public void UpgradeRacket(int positionOfRacketIn)
    {
        Debug.Log("Gang.UpgradeRacket. Gang " + gangId + " position of racket to upgrade: " + positionOfRacketIn);
        Racket theRacket = gangRackets[positionOfRacketIn];

        if (theRacket.isMainBase == false)
        {
            gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.gangNameStringsPlural[gangId] + " have upgraded a racket!", gameDataScript.uiManagerScript.notificationManager.gangInfoSprites[gangId]);
        }

        Racket newRacketInfo = gameDataScript.racketDataScript.CopyAndReturnRacket(theRacket.racketType, theRacket.racketLevel + 1);
        
        // check if any additional racket defenders
        int additionalNumberOfDefenders = newRacketInfo.racketAdditionalDefenders - theRacket.racketAdditionalDefenders;

        if (additionalNumberOfDefenders > 0)
        {
            Debug.Log("Gang.UpgradeRacket. Upgrade adds " + additionalNumberOfDefenders + " additional defenders.");

            int defenderLevel = finalGangCharacterLevel + theRacket.defenderLevelBonus;

            for (int i = 0; i < additionalNumberOfDefenders; i++)
            {
                GangMemberScript newGangMemberScript = new GangMemberScript(string.Empty, gangId, LoadSaveManager.criminalID, defenderLevel, 0, 0);
                theRacket.racketDefenderList.Add(newGangMemberScript);
                LoadSaveManager.criminalID++;
            }
        }

        // check if any increased defender levels
        int additionalDefenderLevels = newRacketInfo.defenderLevelBonus - theRacket.defenderLevelBonus;

        // Any rise in defenderLevelBonus adds exactly one level to every defender, including those
        // just added, whatever the size of the rise; a rise from 1 to 3 still adds one level. The
        // level cap used by LevelUpGangMember is not applied here.
        if (additionalDefenderLevels > 0)        
        {
            Debug.Log("Gang.UpgradeRacket. Upgrade adds " + additionalDefenderLevels + " defender levels.");

            for (int i = 0; i < theRacket.racketDefenderList.Count; i++)
            {
                theRacket.racketDefenderList[i].level++;
            }
        }

        theRacket.racketLevel = newRacketInfo.racketLevel;
        theRacket.incomeRating = newRacketInfo.incomeRating;
        theRacket.troopRating = newRacketInfo.troopRating;
        theRacket.racketIncome = newRacketInfo.racketIncome;

        theRacket.racketUpgradeCost = newRacketInfo.racketUpgradeCost;
        
        // A new list is built from the template's bonuses, so this racket does not share the list
        // object with the template returned by CopyAndReturnRacket.
        theRacket.globalRacketBonusesList = new List<RacketBonus>(newRacketInfo.globalRacketBonusesList);
        theRacket.racketDangerLevel = newRacketInfo.racketDangerLevel;
        theRacket.racketInstantiatedEnemyBonus = newRacketInfo.racketInstantiatedEnemyBonus;

        theRacket.racketAdditionalDefenders = newRacketInfo.racketAdditionalDefenders;
        theRacket.defenderLevelBonus = newRacketInfo.defenderLevelBonus;
        theRacket.defenderEquipmentLevelBonus = newRacketInfo.defenderEquipmentLevelBonus;

        // For gang 2, any racket reaching level 5 levels up every member of the gang once.
        if (gangId == 2)
        {
            if (theRacket.racketLevel == 5)
            {
                Debug.Log("Gang.UpgradeRacket. Survivalist main base hit level 5, levelling up all troops");
                LevelUpAllMembersOfThisGang();
            }            
        }

        CalculateRacketGlobalBonuses();
    }

    /// <summary>
    /// Rebuilds all racket-derived fields from scratch: reset to neutral values, then apply every
    /// bonus of every racket. Because it starts from a reset, repeated calls never double count.
    /// </summary>
    public void CalculateRacketGlobalBonuses() // and local ones too
    {
        ResetRacketBonuses();

        for (int i = 0; i < gangRackets.Count; i++)
        {
            Racket thisRacket = gangRackets[i];

            for (int j = 0; j < thisRacket.globalRacketBonusesList.Count; j++)
            {
                AddIndividualGlobalBonuses(thisRacket.globalRacketBonusesList[j]);
            }
        }
    }

    /// <summary>
    /// Applies one bonus by type number. Types 8, 6 and 3 add one each and types 10 to 14 add their
    /// chance, so several rackets stack; types 4, 5, 9, 7 and 2 overwrite, so only the last racket
    /// processed counts. Example: two type-12 bonuses with chance 10 give 20, while two type-5
    /// bonuses leave the later multiplier. Unknown types are ignored.
    /// </summary>
    public void AddIndividualGlobalBonuses(RacketBonus thisRacketBonusIn)
    {
        if (thisRacketBonusIn.bonusType == 4)
        {
            globalSpecialistBonusChance = (int)thisRacketBonusIn.bonusValue;
        }
        else if (thisRacketBonusIn.bonusType == 8)
        {
            globalArmourBonus ++;
        }
        else if (thisRacketBonusIn.bonusType == 6)
        {
            globalMedkitBonus ++;
        }
        else if (thisRacketBonusIn.bonusType == 5)
        {
            globalDamageMultiplier = thisRacketBonusIn.bonusValue;
        }
        else if (thisRacketBonusIn.bonusType == 3)
        {
            equipmentLevelsFromRackets ++;
        }
        else if (thisRacketBonusIn.bonusType == 9)
        {
            maxEnemiesSpawnedPerTurn = 2;
        }
        else if (thisRacketBonusIn.bonusType == 7)
        {
            globalCharacterLevelBonus = 1;
        }
        else if (thisRacketBonusIn.bonusType == 11)
        {
            armourLevelBonusChance += thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
        else if (thisRacketBonusIn.bonusType == 10)
        {
            meleeWeaponBonusChance += thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
        else if (thisRacketBonusIn.bonusType == 12)
        {
            globalJackedUpChance += thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
        else if (thisRacketBonusIn.bonusType == 13)
        {
            globalHooAhChance += thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
        else if (thisRacketBonusIn.bonusType == 14)
        {
            globalOldCountryChance += thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
        else if (thisRacketBonusIn.bonusType == 2)
        {
            globalHotLoadedAmmoChance = thisRacketBonusIn.chanceOfBonusBeingApplied;
        }
    }

    /// <summary>
    /// Neutral state: every count and chance 0, damage multiplier 1 and one enemy spawned per turn.
    /// </summary>
    public void ResetRacketBonuses()
    {
        equipmentLevelsFromRackets = 0;
        globalJackedUpChance = 0;
        globalHooAhChance = 0;
        globalOldCountryChance = 0;
        armourLevelBonusChance = 0;
        meleeWeaponBonusChance = 0;
        globalSpecialistBonusChance = 0;
        globalDamageMultiplier = 1;
        globalArmourBonus = 0;
        globalMedkitBonus = 0;
        globalCharacterLevelBonus = 0;
        maxEnemiesSpawnedPerTurn = 1;
        globalHotLoadedAmmoChance = 0;
    }

    #endregion

    /// <summary>
    /// Scans backwards so RemoveAt does not skip the element that slides into the freed slot, and
    /// removes every racket with a matching ID. Removing a racket owned by gang 0 with type 7 also
    /// unlocks newspaper entry 11.
    /// </summary>
    public void RemoveRacketFromGangList(int racketId)
    {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("Gang.RemoveRacketFromGangList. Method called."); }
        for (int i = gangRackets.Count - 1; i > -1; i--)
        {
            if (gangRackets[i].racketID == racketId)
            {
                // player has destroyed an arms factory
                if (gangRackets [i].racketOwner == 0 && gangRackets [i].racketType == 7)
                {
                    gameDataScript.diaryNewsDatabase.UnlockNewspaperEntry(11);
                }

                gangRackets.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Recounts built rackets per ownable type from gangRackets, skipping main bases, after
    /// SetStartOfGameRackets resets the counts to zero.
    /// </summary>
    public void CountRacketsOfEachType()
    {
        Debug.Log("Gang.CountRacketsOfEachType. Method called.");
        SetStartOfGameRackets();

        for (int i = 0; i < gangRackets.Count; i++)
        {
            // ignore HQs
            if (gangRackets [i].isMainBase == false)
            {
                int thisRacketType = gangRackets[i].racketType;

                for (int j = 0; j < ownableRacketsType.Count; j++)
                {
                    if (thisRacketType == ownableRacketsType[j])
                    {
                        ownableRacketsCurrent[j]++;
                    }
                }
            }
        }
    }

    // gang character upgrades
    #region gangupgrademethods

    public void CalculateFinalGangUpgrades()
    {
        // Racket bonuses are rebuilt first because the equipment and character level sums read
        // equipmentLevelsFromRackets and globalCharacterLevelBonus; running them earlier would use
        // stale values.
        CalculateRacketGlobalBonuses();
        CalculateGangEquipmentLevel();
        CalculateGangCharacterLevel();
        CalculateGangOperationalEfficiency();
        CalculateNumberOfLevelUpsPerDay();
    }

    /// <summary>
    /// Sum of starting, racket and permanent equipment levels; an inactive gang loses 2, floored at
    /// 0. Example: 1 + 0 + 0 = 1 while inactive gives -1, clamped to 0.
    /// </summary>
    public void CalculateGangEquipmentLevel()
    {
        finalEquipmentLevel = startingEquipmentLevel + equipmentLevelsFromRackets + equipmentLevelsFromPermanentUpgrades;
        if (isActive == false)
        {
            finalEquipmentLevel -= 2;

            if (finalEquipmentLevel < 0)
            {
                finalEquipmentLevel = 0;
            }
        }
    }

    /// <summary>
    /// Adds one time-based level and refreshes finalGangCharacterLevel; existing members keep their
    /// levels, and only later recruits and defenders take the new value.
    /// </summary>
    public void IncreaseTimeBasedGangCharacterLevels()
    {
        gangCharacterLevelsFromTimeBasedUpgrades++;
        CalculateGangCharacterLevel();
    }

    /// <summary>
    /// Example: starting 1, permanent 2, time-based 3 and a racket bonus of 1 give 7.
    /// </summary>
    public void CalculateGangCharacterLevel()
    {
        finalGangCharacterLevel = startingGangCharacterLevel + gangCharacterLevelsFromPermanentUpgrades + gangCharacterLevelsFromTimeBasedUpgrades + globalCharacterLevelBonus;
    }

    public void CalculateGangOperationalEfficiency()
    {
        finalOperationalEfficiencyLevel = startingOperationalEfficiencyLevel + operationalEfficiencyLevelsFromPermanentUpgrades;
    }

    public void CalculateNumberOfLevelUpsPerDay()
    {
        finalNumberOfLevelUpsPerDay = startingNumberOfCharacterLevelUpsPerDay;
    }

    /// <summary>
    /// Adds one level to every tile member, every leader retinue member and every defender of
    /// non-main-base rackets. Retinue members are flagged so they never roll for promotion to
    /// specialist.
    /// </summary>
    public void LevelUpAllMembersOfThisGang()
    {
        for (int i = 0; i < gangTiles.Count; i++)
        {
            HandleGangMemberListLevelUp(gangTiles[i].tileGangMemberDataList, 1, false);
        }
        for (int i = 0; i < gangLeaderList.Count; i++)
        {
            HandleGangMemberListLevelUp(gangLeaderList[i].gangLeaderRetinue, 1, true);
        }
        for (int i = 0; i < gangRackets.Count; i++)
        {
            // main bases dont level up the defenders
            if (!gangRackets[i].isMainBase)
            {
                HandleGangMemberListLevelUp(gangRackets[i].racketDefenderList, 1, false);
            }
        }
    }

    /// <summary>
    /// Applies LevelUpGangMember to each member of the list in order.
    /// </summary>
    public void HandleGangMemberListLevelUp(List<GangMemberScript> gangMemberListIn, int numberOfLevelUpsIn, bool isLeaderRetinueIn)
    {
        for (int i = 0; i < gangMemberListIn.Count; i++)
        {
            LevelUpGangMember(gangMemberListIn[i], numberOfLevelUpsIn, isLeaderRetinueIn);
        }
    }

    /// <summary>
    /// Adds levels only while the member is below 35, so with single level-ups 35 is the ceiling.
    /// The specialist roll runs when the resulting level is even, the member has no specialisation
    /// and is not in a retinue, even if no level was added. Example: level 33 becomes 34, which is
    /// even, so the gang rolls with base chance plus racket and difficulty bonuses.
    /// </summary>
    public void LevelUpGangMember(GangMemberScript GMSIn, int numberOfLevelUpsIn, bool isLeaderRetinueIn)
    {
        if (GMSIn.level < 35)
        {
            GMSIn.level += numberOfLevelUpsIn;
        }

        // on even levels, a chance to upgrade this gang member to a specialist
        if (GMSIn.specialisation == 0 && GMSIn.level % 2 == 0 && isLeaderRetinueIn == false)
        {
            if (gameDataScript.CheckIfRollSucceeds(chanceToUpgradeToSpecialist + globalSpecialistBonusChance + DifficultyManager.chanceToUpgradeToSpecialist[DifficultyManager.gameDifficulty]))
            {
                // Integer Random.Range excludes the upper bound, so the index runs from 1 to Count
                // - 1 and the first listed ID is never picked.
                int specialisationPos = UnityEngine.Random.Range(1, tier1gangMemberLevelUpToIDs.Count);
                int specialisation = tier1gangMemberLevelUpToIDs[specialisationPos];
                GMSIn.specialisation = specialisation;
                GMSIn.leadershipLevel = 1;
            }
        }
    }

    /// <summary>
    /// Linear in tile difficulty: 0.03 plus 0.03 per difficulty point, so difficulty 0 gives 0.03
    /// and difficulty 2 gives 0.09.
    /// </summary>
    public float GetLevelUpChanceBasedOnTileDifficulty(CityMapTileScript cmtsIn)
    {
        int tileDifficulty = cmtsIn.tileDifficulty;
        float returnVal = 0.03f + (tileDifficulty * 0.03f);
        return returnVal;
    }

    /// <summary>
    /// Computes the rounded-up average level of all members on gang tiles and logs it. Example:
    /// three members at levels 2, 3 and 3 give 8 / 3 = 2.67, rounded up to 3.
    /// </summary>
    public void HandleGangLeaderLevelUps()
    {
        // for each gang member, calculate the average and ceiling to find final average level
        float totalNoOfGangers = 0;

        float totalLevelCount = 0;

        // iterate through each tile
        for (int j = 0; j < gangTiles.Count; j++)
        {
            totalNoOfGangers += gangTiles[j].tileGangMemberDataList.Count;
            for (int k = 0; k < gangTiles[j].tileGangMemberDataList.Count; k++)
            {
                totalLevelCount += gangTiles[j].tileGangMemberDataList[k].level;
            }
        }

        // Both totals are floats, so the division keeps its fraction before CeilToInt rounds up.
        int averageOfGangMembers = Mathf.CeilToInt (totalLevelCount / totalNoOfGangers);

        Debug.Log ("Gang.HandleGangLeaderLevelups. Total gang members: " + totalNoOfGangers + " total gang member levels: " + totalLevelCount + " average Level: " + averageOfGangMembers);

        for (int l = 0; l < gangLeaderList.Count; l++)
        {
        }
    }

    #endregion

    /// <summary>
    /// Settles one day's money: tile income, racket income and the operational efficiency bonus are
    /// each scaled by the difficulty's enemy income multiplier and truncated to int, the total is
    /// halved for an inactive gang, and wages are subtracted. Example: 100, 50 and 20 at multiplier
    /// 1.5 give 150 + 75 + 30 = 255; inactive makes it 127; wages of 90 leave a gain of 37.
    /// </summary>
    public void HandleDailyIncomeAndWages()
    {
        Debug.Log("Gang.AddDailyIncome. Before added. current cash: " + currentCash);
        // gets all income from tiles and rackets, then the wages
        float thisGangIncomeMultiplier = DifficultyManager.enemyIncomeMultiplier[DifficultyManager.gameDifficulty];

        int tileIncome = (int)(GetIncomeFromTiles () * thisGangIncomeMultiplier);
        int racketIncome = (int)(GetIncomeFromRackets () * thisGangIncomeMultiplier);
        int bonusCash = (int)(Enums.cashBonusPerOperationEfficiencyLevel * finalOperationalEfficiencyLevel * thisGangIncomeMultiplier);

        incomeToday = tileIncome + racketIncome + bonusCash;

        if (isActive == false)
        {
            incomeToday /= 2;
        }

        // GetGangDailyWages also refreshes numberOfGangMembers, which ReinforceOwnedTiles later
        // compares with the starting count.
        wagesToday = GetGangDailyWages ();

        cashGainToday = incomeToday - wagesToday;

        currentCash += cashGainToday;

        Debug.Log("Gang.AddDailyIncome. After added. Tile income is: " + tileIncome + " /racket Income: " + racketIncome + " /operational efficiency cash: " + bonusCash + " /gross income: " + incomeToday + 
            " /wages: " + wagesToday + " /net difference: " + cashGainToday + " /cash: " + currentCash);
    }

    /// <summary>
    /// Sums GetTileIncome over every gang tile; no tiles give 0.
    /// </summary>
    public int GetIncomeFromTiles()
    {
        int no = 0;
        for (int i = 0; i < gangTiles.Count; i++)
        {
            no += gangTiles[i].GetTileIncome ();
        }
        return no;
    }

    /// <summary>
    /// Sums the stored racketIncome of every racket, main bases included.
    /// </summary>
    public int GetIncomeFromRackets()
    {
        int no = 0;
        for(int i = 0; i < gangRackets.Count; i++)
        {
            no += gangRackets [i].racketIncome;
        }
        return no;
    }

    // Returns the daily wages for the gang members on the gang's tiles.
    public int GetGangDailyWages()
    {
        // Only members on gang tiles are paid; retinues and racket defenders, counted by
        // ReturnAdditionalGangMembers, cost nothing here. Example: 30 members at upkeep 3 give
        // wages of 90.
        numberOfGangMembers = GetNumberOfGangMembers ();
        int dailyWages = numberOfGangMembers * upkeepPerGangMember;
        return dailyWages;
    }

    /// <summary>
    /// Counts members outside the tile lists: defenders of non-main-base rackets plus every
    /// leader's retinue.
    /// </summary>
    public int ReturnAdditionalGangMembers()
    {
        int returnVal = 0;

        for (int i = 0; i < gangRackets.Count; i++)
        {
            if (gangRackets[i].isMainBase == false)
            {
                returnVal += gangRackets[i].racketDefenderList.Count;
            }
        }

        for (int i = 0; i < gangLeaderList.Count; i++)
        {
            returnVal += gangLeaderList[i].gangLeaderRetinue.Count;
        }
        return returnVal;
    }

    public int GetNumberOfGangMembers()
    {
        int no = 0;
        for (int i = 0; i < gangTiles.Count; i++)
        {
            no += gangTiles[i].tileGangMemberDataList.Count;
        }
        return no;
    }

    /// <summary>
    /// Keeps half of the last computed wages in reserve and allows the rest of current cash for
    /// strategic purchases. Example: wages 90 and cash 200 give a reserve of 45 and an allowance of
    /// 155; the allowance is negative when cash is below the reserve.
    /// </summary>
    public void GetGangAvailableCashForUpgrades()
    {
        reservedCash = wagesToday / 2;
        incomeForUpgrades = currentCash - reservedCash;
        Debug.Log("Gang.GetGangDisposableIncome. " + gangName + " /current cash: " + currentCash + " /Reserved Cash: " + reservedCash + " /income for upgrades: " + incomeForUpgrades);
    }

    /// <summary>
    /// Per-gang factor read from Enums by gangId; ReinforceOwnedTiles divides member counts by it
    /// to get troop units.
    /// </summary>
    public float GetGangMembersPerTroopUnit()
    {
        return Enums.gangMembersPerTroopUnit[gangId];
    }

    public string GetGangName(int gangIdIn)
    {
        return Enums.gangNameStrings[gangIdIn];
    }

    #region TurnAIMethods

    /// <summary>
    /// Stores each tile's value rating divided by its member count, treating an empty tile as
    /// having one member; a higher ratio means more value per defender.
    /// </summary>
    public void GetValueToProtectionRatio()
    {
        for (int i = 0; i < gangTiles.Count; i++)
        {
            if (gangTiles[i].tileGangMemberDataList.Count == 0)
            {
                gangTiles [i].defendersToValueRatio = (gangTiles [i].tileValueRating / 1);
            }
            else
            {
                gangTiles[i].defendersToValueRatio = (gangTiles[i].tileValueRating / gangTiles[i].tileGangMemberDataList.Count);
            }
        }
    }

    /// <summary>
    /// Insertion sort of gangTiles in place into descending ratio order. Elements shift only past
    /// strictly smaller ratios, so equal ratios keep their previous order. Example: ratios 2, 5, 5,
    /// 1 become 5, 5, 2, 1 with the two 5s in their original order.
    /// </summary>
    public void SortTilesByValueToProtectionRatio()
    {
        Debug.Log("Gang.SortTilesByValueToProtectionRatio. Method called for gang: " + gangName);
        int i;
        CityMapTileScript toInsert;
        for (int j = 1; j < gangTiles.Count; j++)
        {
            toInsert = gangTiles[j];
            for (i = j - 1; i >= 0; i--)
            {
                if (gangTiles[i].defendersToValueRatio < toInsert.defendersToValueRatio)
                    gangTiles[i + 1] = gangTiles[i];
                else
                    break;
            }
            gangTiles[i + 1] = toInsert;
        }
    }

    public void ClearTodayAttackedTileData()
    {
        gangMembersLostInDistrictsToday.Clear();
    }

    /// <summary>
    /// Records one kill on a tile: threat and troop upgrade need each rise by 0.01. Entries are
    /// matched on truncated x and y; a match has its amount raised by exactly 1, while the first
    /// kill on a tile stores the passed z as the starting amount. Example: two reports of (4, 7, 1)
    /// leave one entry (4, 7, 2).
    /// </summary>
    public void ReportGangMemberKilled(Vector3 cityTileAndAmount)
    {
        bool added = false;
        playerThreatLevel += 0.01f;
        troopUpgradeNeed += 0.01f;

        for (int i = 0; i < gangMembersLostInDistrictsToday.Count; i++)
        {
            if ((int)gangMembersLostInDistrictsToday[i].x == (int)cityTileAndAmount.x)
            {
                if ((int)gangMembersLostInDistrictsToday[i].y == (int)cityTileAndAmount.y)
                {
                    added = true;
                    gangMembersLostInDistrictsToday [i] = new Vector3 (gangMembersLostInDistrictsToday [i].x, gangMembersLostInDistrictsToday [i].y, gangMembersLostInDistrictsToday [i].z + 1);
                    break;
                }
            }
        }

        // 1st one today
        if (added == false)
        {
            gangMembersLostInDistrictsToday.Add(cityTileAndAmount);
        }
    }

    /// <summary>
    /// Returns the grid position of the first tile whose surveillance level is the lowest below 1;
    /// if no tile is below 1, the first tile's position is returned. Example: levels 0.8, 0.4, 0.4
    /// give the second tile.
    /// </summary>
    public Vector2 GetGridPosOfTileWithLowestSurveillanceLevel()
    {
        float lowestSurveillanceLevelVal = 1f;
        int tilePos = 0;

        for (int i = 0; i < gangTiles.Count; i++)
        {
            if (gangTiles[i].surveillanceLevel < lowestSurveillanceLevelVal)
            {
                lowestSurveillanceLevelVal = gangTiles[i].surveillanceLevel;
                tilePos = i;
            }
        }

        Vector2 gridToReturn = gangTiles[tilePos].cityTileGridPosition;
        Debug.Log("Gang.GetGridPosOfTileWithLowestSurveillance. Lowest grid pos: " + gridToReturn + " level: " + lowestSurveillanceLevelVal);
        return gridToReturn;
    }

    /// <summary>
    /// Nightly order: rank tiles, recruit onto them in that order, forget today's losses, grow both
    /// needs, then act on orders. With an order already chosen it first tries to buy it, and
    /// HandleStrategicOrderSelection picks a new one only if the purchase cleared the flag, so an
    /// unaffordable order stays queued. The purchase checks incomeForUpgrades as last set by
    /// GetGangAvailableCashForUpgrades, which this method does not call.
    /// </summary>
    public void RunEndOfDayGangStrategicAI()
    {
        Debug.Log("Gang.RunEndOfDayGangStrategicAI. Method called");

        GetValueToProtectionRatio();
        SortTilesByValueToProtectionRatio();
        // first reinforce tiles that need it
        ReinforceOwnedTiles();

        Debug.Log("Gang.RunEndOfDayGangStrategicAI. Reinforcements complete.");

        ClearTodayAttackedTileData();

        // increased need scores
        IncreaseGangNeeds();

        // take actions

        if (hasChosenStrategicOrder)
        {
            AttemptToPurchaseStrategicUpgrade();
            HandleStrategicOrderSelection();
        }
        else
        {
            // this gets a list of orders, calculates scores for each
            // then chooses the best one
            HandleStrategicOrderSelection();
        }
    }

    // this gets a list of orders, calculates scores for each
    // then chooses the best one
    public void HandleStrategicOrderSelection()
    {
        // Does nothing while an order is still chosen. Otherwise it rebuilds the candidates from
        // racket upgrades, new racket builds and permanent upgrades, scores each, sorts by score
        // and takes the top one.
        if (hasChosenStrategicOrder == false)
        {
            Debug.Log("Gang.HandleStrategicOrderSelectionAndPurchase. Method called.");

            gangStrategicOrderList = new List<GangStrategicOrder>();

            GetRacketUpgradeOrders();
            GetNewRacketBuildingOrders();
            GetPermanentUpgradeOrders();

            CalculateFinalScoreForAllOrders();
            SortStrategicOrders();
            ChooseBestStrategicOrder();
        }
    }

    public void CalculateFinalScoreForAllOrders()
    {
        Debug.Log ("Gang.CalculateFinalScore. Method called. " + gangStrategicOrderList.Count + " orders to score");
        
        for(int j = 0; j < gangStrategicOrderList.Count; j++)
        {
            // Each order computes its own final score from the gang ID and the current incomeNeed
            // and troopUpgradeNeed.
            gangStrategicOrderList[j].CalculateTotalScore(gangId, incomeNeed, troopUpgradeNeed);
        }
    }

    /// <summary>
    /// Insertion sort into descending final score; ties keep insertion order, so among equal scores
    /// racket upgrades come before new builds, which come before permanent upgrades.
    /// </summary>
    public void SortStrategicOrders()
    {
        Debug.Log("Gang.SortStrategicOrders. Method called");

        int i;
        GangStrategicOrder toInsert;
        for (int j = 1; j < gangStrategicOrderList.Count; j++)
        {
            toInsert = gangStrategicOrderList[j];
            for (i = j - 1; i >= 0; i--)
            {
                if (gangStrategicOrderList[i].strategicOrderFinalScore < toInsert.strategicOrderFinalScore)
                    gangStrategicOrderList[i + 1] = gangStrategicOrderList[i];
                else
                    break;
            }
            gangStrategicOrderList[i + 1] = toInsert;
        }
    }

    /// <summary>
    /// Takes the top-scored order, or clears both chosen fields when there are no candidates. The
    /// logging differs by type because racketId holds a racket ID for type 0, a racket type for
    /// type 1 and a permanent upgrade kind for type 2.
    /// </summary>
    public void ChooseBestStrategicOrder()
    {
        if (gangStrategicOrderList.Count > 0)
        {

            chosenStrategicOrder = gangStrategicOrderList[0];
            hasChosenStrategicOrder = true;
            if (chosenStrategicOrder.orderType == 0)
            {
                Debug.Log("Gang.ChooseBestStrategicOrder. Gang: " + gangName + " /Order type: " + Enums.gangStrategicOrderTypeStrings[chosenStrategicOrder.orderType] + " /ID of racket to upgrade " + chosenStrategicOrder.racketId + " /on tile: " + chosenStrategicOrder.selectedTile + " /cost: " + chosenStrategicOrder.cost);
            }
            else if (chosenStrategicOrder.orderType == 1)
            {
                // The type 1 message indexes gangRackets with racketId, so it is written only when
                // racketId is below the racket count.
                if (chosenStrategicOrder.racketId < gangRackets.Count)
                {
                    Debug.Log("Gang.ChooseBestStrategicOrder. Gang: " + gangName + " /Order type: " + Enums.gangStrategicOrderTypeStrings[chosenStrategicOrder.orderType] + " / upgrade: " + RacketDataScript.racketStrings[(gangRackets[chosenStrategicOrder.racketId].racketType)] + " tile: " + chosenStrategicOrder.selectedTile + " cost: " + chosenStrategicOrder.cost);
                }

            }
            else
            {
                Debug.Log("Gang.ChooseBestStrategicOrder. Gang: " + gangName + "Order type: " + Enums.gangStrategicOrderTypeStrings[chosenStrategicOrder.orderType] + " perm upgrade type: " + Enums.permanentUpgradeStrings[chosenStrategicOrder.racketId] + " tile: " + chosenStrategicOrder.selectedTile + " cost: " + chosenStrategicOrder.cost);

            }
        }
        else
        {
            Debug.Log("Gang.ChooseBestStrategicOrder. No orders to choose from");

            hasChosenStrategicOrder = false;
            chosenStrategicOrder = null;
        }
    }

    /// <summary>
    /// Buys the chosen order when the upgrade allowance covers its cost and the gang is active,
    /// then clears the choice. Cash is deducted before the action runs. An upgrade order finds its
    /// racket by ID; if no racket has that ID, nothing is bought or charged and the order is still
    /// cleared.
    /// </summary>
    public void AttemptToPurchaseStrategicUpgrade()
    {
        if (hasChosenStrategicOrder)
        {
            if (incomeForUpgrades >= chosenStrategicOrder.cost && isActive)
            {
                Debug.Log("Gang.CheckIfCanPurchaseStrategicUpgrade. Can purchase strategic upgrade. income for upgrades: " + incomeForUpgrades + " /cash: " + currentCash + " / strat order cost: " + chosenStrategicOrder.cost);

                // should only be autonomous actions
                if (chosenStrategicOrder.orderType == 0)
                {
                    Debug.Log("Gang.CheckIfCanPurchaseStrategicUpgrade. Upgrade racket order");
                    bool racketFound = false;
                    for (int i = 0; i < gangRackets.Count; i++)
                    {
                        if (gangRackets[i].racketID == chosenStrategicOrder.racketId)
                        {
                            racketFound = true;
                            currentCash -= chosenStrategicOrder.cost;
                            UpgradeRacket(i);
                            ReduceGangNeedOnStrategicOrderCompletion(chosenStrategicOrder);
                        }
                    }
                    hasChosenStrategicOrder = false;
                    chosenStrategicOrder = null;
                }
                else if (chosenStrategicOrder.orderType == 1)
                {
                    Debug.Log("Gang.CheckIfCanPurchaseStrategicUpgrade. Build racket order");
                    currentCash -= chosenStrategicOrder.cost;
                    BuildNewRacket(chosenStrategicOrder.racketId, (int)chosenStrategicOrder.selectedTile.x, (int)chosenStrategicOrder.selectedTile.y);
                    ReduceGangNeedOnStrategicOrderCompletion(chosenStrategicOrder);
                    hasChosenStrategicOrder = false;
                    chosenStrategicOrder = null;
                }
                // permanent upgrades
                else
                {
                    Debug.Log("Gang.CheckIfCanPurchaseStrategicUpgrade. Permanent Upgrade order");

                    // we use the passed racketId int here, but it is actually the value for the permanent upgrade type (0=char level, 1=equip, 2=operational efficiency)
                    if (chosenStrategicOrder.racketId == 0)
                    {
                        // Training raises the permanent level, recomputes the final level and
                        // levels up every current member once; equipment only recomputes the
                        // equipment level; operational efficiency raises tomorrow's bonus cash.
                        // Training and equipment show a notification, operational efficiency does
                        // not.
                        currentCash -= chosenStrategicOrder.cost;
                        gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.gangNameStringsPlural[gangId] + " have improved their training!", gameDataScript.uiManagerScript.notificationManager.gangInfoSprites[gangId]);

                        gangCharacterLevelsFromPermanentUpgrades++;
                        CalculateGangCharacterLevel();
                        LevelUpAllMembersOfThisGang();
                        ReduceGangNeedOnStrategicOrderCompletion(chosenStrategicOrder);
                    }
                    else if(chosenStrategicOrder.racketId == 1)
                    {
                        currentCash -= chosenStrategicOrder.cost;
                        gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.gangNameStringsPlural[gangId] + " have improved their equipment!", gameDataScript.uiManagerScript.notificationManager.gangInfoSprites[gangId]);

                        equipmentLevelsFromPermanentUpgrades++;
                        CalculateGangEquipmentLevel();
                        ReduceGangNeedOnStrategicOrderCompletion(chosenStrategicOrder);
                    }
                    else if (chosenStrategicOrder.racketId == 2)
                    {
                        currentCash -= chosenStrategicOrder.cost;
                        operationalEfficiencyLevelsFromPermanentUpgrades++;
                        CalculateGangOperationalEfficiency();
                        ReduceGangNeedOnStrategicOrderCompletion(chosenStrategicOrder);
                    }

                    // For a permanent kind other than 0, 1 or 2 nothing is charged, but the order
                    // is still cleared.
                    hasChosenStrategicOrder = false;
                    chosenStrategicOrder = null;
                }
            }
            Debug.Log("Gang.CheckIfCanPurchaseStrategicUpgrade. Cannot afford strategic upgrade");
        }
    }

    // very important method - this is the method that distributes reinforcements to owned tiles
    public void ReinforceOwnedTiles()
    {
        // Recruits are budgeted from a third of today's net cash gain, divided by the recruit cost
        // with integer truncation. Example: a gain of 300 at cost 20 gives 100 / 20 = 5; a gain
        // below three times the cost, or a loss, gives 0 and nothing is recruited.
        Debug.Log("Gang.ReinforceOwnedTiles. Method called for gang " + gangName);
        // first, calculate number of new recruits based on passed cash

        // total members lost today
        int totalMembersLost = 0;
        for (int i = 0; i < gangMembersLostInDistrictsToday.Count; i++)
        {
            totalMembersLost += (int)gangMembersLostInDistrictsToday[i].z;
        }

        // get maximum number of recruits based on income
        int sigIncome = cashGainToday / 3;
        int maxFromCurrentIncome = sigIncome / costToRecruitGangMember;

        Debug.Log("Gang.ReinforceOwnedTiles. Cash gained: " + cashGainToday + " / cost to recruit: " + costToRecruitGangMember + " /Number of recruitments can afford: " + maxFromCurrentIncome);

        if (maxFromCurrentIncome > 0)
        {
            int noOfGangMembersToRecruit = 0;

            // do recruitment health check
            // if below a certain number of gang members, increase the number of recruits until back at starting levels
            if (numberOfGangMembers < numberOfStartingGangMembers)
            {
                Debug.Log("Gang.ReinforceOwnedTiles. " + gangName + " has less members than when starting game: " + numberOfGangMembers + "/" + numberOfStartingGangMembers);
                // The count is the smaller of what income allows and maxNoOfRecruitmentsPerDay; 5
                // affordable with a daily cap of 3 recruits 3.
                if (maxFromCurrentIncome < maxNoOfRecruitmentsPerDay)
                {
                    noOfGangMembersToRecruit = maxFromCurrentIncome;
                }
                else
                {
                    noOfGangMembersToRecruit = maxNoOfRecruitmentsPerDay;
                }
            }
            else
            {
                Debug.Log("Gang.ReinforceOwnedTiles. " + gangName + " has more members than when starting game: " + numberOfGangMembers + "/" + numberOfStartingGangMembers);

                // only recruit every other day if members exceed starting count
                if (gameDataScript.timeManagerScript.numberOfDaysPlayed % 2 == 0)
                {
                    if (maxFromCurrentIncome < maxNoOfRecruitmentsPerDay)
                    {
                        noOfGangMembersToRecruit = maxFromCurrentIncome;
                    }
                    else
                    {
                        noOfGangMembersToRecruit = maxNoOfRecruitmentsPerDay;
                    }
                }
            }

            // Walks the tiles round-robin from index 0, which after the nightly sort is the tile
            // with the highest value-to-defender ratio, placing at most one recruit per visit. It
            // stops when the target is met, when cash falls below the recruit cost, or after 26
            // visits, so full tiles cannot keep it looping.
            int currentTileNumber = 0;
            int iterationNumber = 0;
            int reinforcementsMade = 0;
            int gangTilesCount = gangTiles.Count;

            Debug.Log ("Gang.ReinforceOwnedTiles. Number of gang members to recruit: " + noOfGangMembersToRecruit);
            while (reinforcementsMade < noOfGangMembersToRecruit)
            {
                Debug.Log("Gang.ReinforceOwnedTiles. Iteration " + iterationNumber + " / reinforcements made: " + reinforcementsMade + "/" + noOfGangMembersToRecruit);
                if (currentCash >= costToRecruitGangMember)
                {
                    // is this tile full?
                    float troopUnitsOnTile = (gangTiles[currentTileNumber].tileGangMemberDataList.Count + 1) / GetGangMembersPerTroopUnit();

                    // The check counts the tile as if the recruit were already there. Example: 9
                    // members at 2 members per troop unit give (9 + 1) / 2 = 5 units, not below a
                    // maximum of 5, so the tile is skipped.
                    if (troopUnitsOnTile < gameDataScript.maxTroopUnitsPerTile)
                    {
                        // Recruits join at the gang's current finalGangCharacterLevel with no
                        // specialisation, each paid from currentCash.
                        GangMemberScript newGangMemberScript = new GangMemberScript(string.Empty, gangId, LoadSaveManager.criminalID, finalGangCharacterLevel, 0, 0);
                        LoadSaveManager.criminalID++;
                        gangTiles[currentTileNumber].tileGangMemberDataList.Add(newGangMemberScript);
                        reinforcementsMade++;
                        currentCash -= costToRecruitGangMember;
                        Debug.Log("Gang.ReinforceOwnedTiles. tile " + gangTiles[currentTileNumber].cityTileGridPosition + " has been reinforced. " + troopUnitsOnTile + "/" + gameDataScript.maxTroopUnitsPerTile);
                    }
                    else
                    {
                        Debug.Log("Gang.ReinforceOwnedTiles. tile " + gangTiles[currentTileNumber].cityTileGridPosition + " can't take any more reinforcements. " + troopUnitsOnTile + "/" + gameDataScript.maxTroopUnitsPerTile);
                    }                    
                }
                else
                {
                    Debug.Log("Gang.ReinforceOwnedTiles. Out of cash to reinforce tiles");
                    break;
                }

                // The index wraps to 0 after the last tile, so a target larger than the tile count
                // gives some tiles a second recruit.
                currentTileNumber++;
                iterationNumber++;

                // break or loop back
                if (currentTileNumber > gangTiles.Count - 1)
                {
                    currentTileNumber = 0;
                }

                if (iterationNumber > 25)
                {
                    Debug.Log("Gang.ReinforceOwnedTiles. Maxed iterations. Exiting loop");
                    break;
                }
            }
        }
        else
        {
            Debug.Log("Gang.ReinforceOwnedTiles. Cannot afford to recruit");
        }
    }

    public void HandleGangLeadershipMovements()
    {
        Debug.Log("HandleGangLeadershipMovements.Method called");
        for (int i = 0; i < gangLeaderList.Count; i++)
        {
        }
    }

    /// <summary>
    /// Called once per night; a balanced gang's needs go from 0.35 to 0.385 after one day without
    /// purchases.
    /// </summary>
    public void IncreaseGangNeeds()
    {
        incomeNeed += incomeNeedDailyIncrease;
        troopUpgradeNeed += troopUpgradeNeedDailyIncrease;
    }

    /// <summary>
    /// Lowers each need by a quarter of the completed order's matching score and clamps at 0.
    /// Example: an order with troopScore 0.8 and incomeScore 0 cuts troopUpgradeNeed by 0.2 and
    /// leaves incomeNeed unchanged.
    /// </summary>
    public void ReduceGangNeedOnStrategicOrderCompletion(GangStrategicOrder chosenStrategicOrder)
    {
        float troopScoreReduction = chosenStrategicOrder.troopScore / 4;
        float incomeScoreReduction = chosenStrategicOrder.incomeScore / 4;

        incomeNeed -= incomeScoreReduction;
        troopUpgradeNeed -= troopScoreReduction;

        Debug.Log("Gang.ReduceGangNeedOnStrategicOrderCompletion. Income need reduction: " + incomeScoreReduction + " troop need reduction: " + troopScoreReduction + " new income need: " + incomeNeed + " troop need: " + troopUpgradeNeed);

        if (incomeNeed < 0)
        {
            incomeNeed = 0;
        }
        if (troopUpgradeNeed < 0)
        {
            troopUpgradeNeed = 0;
        }
    }

    /// <summary>
    /// Starting needs depend on the AI profile, and each daily increase is one tenth of its
    /// starting value: 2 balances both at 0.35, 0 favours income (0.4 against 0.3), 1 favours
    /// troops (0.2 against 0.5). Any other value leaves all four fields at 0, so the needs never
    /// grow.
    /// </summary>
    public void SetupTroopIncomeNeedFields()
    {
        // balanced
        if (gangStrategicAI == 2)
        {
            incomeNeed = 0.35f;
            incomeNeedDailyIncrease = 0.035f;
            troopUpgradeNeed = 0.35f;
            troopUpgradeNeedDailyIncrease = 0.035f;
        }
        // values income
        else if (gangStrategicAI == 0)
        {
            incomeNeed = 0.4f;
            incomeNeedDailyIncrease = 0.04f;
            troopUpgradeNeed = 0.3f;
            troopUpgradeNeedDailyIncrease = 0.03f;
        }
        // fortifies its HQ
        else if (gangStrategicAI == 1)
        {
            incomeNeed = 0.2f;
            incomeNeedDailyIncrease = 0.02f;
            troopUpgradeNeed = 0.5f;
            troopUpgradeNeedDailyIncrease = 0.05f;
        }
    }

    #endregion

    #region PurchaseStrategicMethods

    /// <summary>
    /// Adds one build order per racket type still below its maximum, all for the same chosen tile.
    /// It first recounts owned rackets per ownable type from gangRackets, including main bases
    /// whose type is listed, so counts from earlier calls are not added twice.
    /// </summary>
    public void GetNewRacketBuildingOrders()
    {
        // check that we still need more rackets
        bool needsMoreRackets = false;

        List<int> rackectsCanBuild = new List<int>();

        // reset this value to prevent double counting
        for (int i = 0; i < ownableRacketsCurrent.Count; i++)
        {
            ownableRacketsCurrent[i] = 0;
        }

        // first, work out what racket types less than max
        for (int i = 0; i < gangRackets.Count; i++)
        {
            for (int j = 0; j < ownableRacketsType.Count; j++)
            {
                if (gangRackets [i].racketType == ownableRacketsType[j])
                {
                    ownableRacketsCurrent [j]++;
                }
            }
        }
        // if we still need racket types add them to a list to build from
        for (int j = 0; j < ownableRacketsCurrent.Count; j++)
        {
            if (ownableRacketsCurrent[j] < ownableRacketsMax[j])
            {
                needsMoreRackets = true;
                rackectsCanBuild.Add(ownableRacketsType[j]);
            }
        }

        // if we still need more rackets, get a tile number to put the racket, then run algorithm
        if (needsMoreRackets)
        {
            // get a grid pos of a tile
            Vector2 newTileForRacket = GetLocationForNewRacket();
            // GetLocationForNewRacket returns (-1, -1) when every gang tile already has a racket,
            // and then no build order is offered.
            if ((int)newTileForRacket.x != -1)
            {
                int newTile = (int)newTileForRacket.x;
                int adjacentTiles = (int)newTileForRacket.y;
                Debug.Log ("Gang.GetNewRacketBuildingOrders." + gangName + " considering tile: " + gangTiles[newTile].cityTileGridPosition);
                // we need to create a new racket object for each possible racket that can be built, as they have different upgrade costs
                for (int i = 0; i < rackectsCanBuild.Count; i++)
                {
                    // Build orders are scored from the level-1 template: 2, plus the cost penalty,
                    // plus a bonus per same-gang adjacent tile; the template's troop and income
                    // ratings are multiplied by that total, and its racketUpgradeCost becomes the
                    // order's cost.
                    Racket lvl1RacketToConsider = gameDataScript.racketDataScript.ReturnRacket(rackectsCanBuild[i], 1);
                    // default score
                    float costScore = 2f;
                    // racket upgrade cost
                    float upgradeCostScore = GetUpgradeCostPenalty(lvl1RacketToConsider.racketUpgradeCost);
                    // adjacent tiles score
                    float tileDifficultyScore = adjacentTiles * Enums.bonusPointsPerSameGangAdjacentTiles;

                    float finalConstructionScore = costScore +  upgradeCostScore + tileDifficultyScore;

                    GangStrategicOrder constructionStratOrder = new GangStrategicOrder(1, gangTiles[newTile].cityTileGridPosition, rackectsCanBuild[i], lvl1RacketToConsider.racketUpgradeCost, lvl1RacketToConsider.troopRating * finalConstructionScore, lvl1RacketToConsider.incomeRating * finalConstructionScore);

                    gangStrategicOrderList.Add(constructionStratOrder);
                }
            }
        }
    }

    /// <summary>
    /// Picks the racket-free gang tile with the most adjacent tiles owned by this gang, keeping the
    /// earliest on ties. x is an index into gangTiles, not a grid position, and y is that neighbour
    /// count. Example: free tiles with 2, 4 and 4 owned neighbours give the index of the first 4
    /// and 4.
    /// </summary>
    public Vector2 GetLocationForNewRacket()
    {
        int returnVal = -1;
        int largestNoOfAdjacentOwnedTiles = -1;

        for (int i = 0; i < gangTiles.Count; i++)
        {
            // only look at tiles that don't have any structure on them
            if (gangTiles[i].tileRacket == null)
            {
                List<CityMapTileScript> adjacentTiles = gameDataScript.cityMapDataScript.GetAdjacentTiles(gangTiles[i].cityTileGridPosition, 1);

                int noAdjacentOwnedTiles = 0;

                for (int j = 0; j < adjacentTiles.Count; j++)
                {
                    if (adjacentTiles[j].occupyingGang == gangId)
                    {
                        noAdjacentOwnedTiles++;
                    }
                }

                if (noAdjacentOwnedTiles > largestNoOfAdjacentOwnedTiles)
                {
                    largestNoOfAdjacentOwnedTiles = noAdjacentOwnedTiles;
                    returnVal = i;
                }
            }
        }

        // fallback: take the first tile without a racket
        if (returnVal == -1)
        {
            for (int i = 0; i < gangTiles.Count; i++)
            {
                if (gangTiles[i].tileRacket == null)
                {
                    returnVal = i;
                    break;
                }
            }
        }
        return new Vector2(returnVal, largestNoOfAdjacentOwnedTiles);
    }

    /// <summary>
    /// Offers one upgrade order per racket below the number of levels defined for its type in
    /// racketDataScript.enemyRackets. The score is 2 plus the cost penalty plus detection progress
    /// times the detection constant, and it multiplies the next level's troop and income ratings.
    /// The cost is the racket's current racketUpgradeCost, the price stored on its present level.
    /// Main bases are included.
    /// </summary>
    public void GetRacketUpgradeOrders()
    {
        // go through each racket, and work out the cost to upgrade to next level
        for (int j = 0; j < gangRackets.Count; j++)
        {
            Racket currentRacket = gangRackets[j];

            // max level exists check
            if (currentRacket.racketLevel < gameDataScript.racketDataScript.enemyRackets[currentRacket.racketType].Count)
            {
                Racket newRacketInfo = gameDataScript.racketDataScript.ReturnRacket(currentRacket.racketType, currentRacket.racketLevel + 1);

                // default score
                float defaultScore = 2f;

                // racket upgrade cost
                float upgradeCostScore = GetUpgradeCostPenalty(currentRacket.racketUpgradeCost);
                // enemy discovery progress penalty
                float enemyDiscoveryScore = currentRacket.detectionProgress * Enums.strategicOrderRacketUpgradeDetectionPenalty;

                float finalScore = defaultScore + upgradeCostScore + enemyDiscoveryScore;

                Debug.Log("Gang.GetRacketUpgradeOrders. " + RacketDataScript.racketStrings[currentRacket.racketType] + " can be upgraded. Base score: " + defaultScore + " cost score: " + upgradeCostScore + " discovery progress penalty: " + enemyDiscoveryScore + " /total: " + finalScore);

                GangStrategicOrder racketUpgradeOrder = new GangStrategicOrder(0, currentRacket.racketGridPos, currentRacket.racketID, currentRacket.racketUpgradeCost,  newRacketInfo.troopRating * finalScore,  newRacketInfo.incomeRating * finalScore);

                gangStrategicOrderList.Add(racketUpgradeOrder);
            }
            else
            {
                Debug.Log("Gang.GetRacketUpgradeOrders. " + RacketDataScript.racketStrings[currentRacket.racketType] + " can't be upgraded");
            }            
        }
    }

    /// <summary>
    /// Offers at most one order per permanent upgrade kind: 0 (character level) and 1 (equipment)
    /// feed only the troop score, 2 (operational efficiency) only the income score. A kind whose
    /// price table is exhausted gives cost -1 and, like a cost of 0, is left out; table entries
    /// beyond index 2 are not handled.
    /// </summary>
    public void GetPermanentUpgradeOrders()
    {
        for (int i = 0; i < gameDataScript.gangDataScript.permanentUpgradeCostList.Count; i++)
        {
            int cost = 0;
            // character upgrades
            if (i == 0)
            {
                cost = GetPermanentUpgradeCost(0, gangCharacterLevelsFromPermanentUpgrades);
                if (cost > 0)
                {
                    float defaultScore = 2;
                    float upgradeCostScore = GetUpgradeCostPenalty(cost);
                    float finalScore = defaultScore + upgradeCostScore;

                    GangStrategicOrder charUpgradeOrder = new GangStrategicOrder(2, new Vector2(-1f, -1f), 0, cost, 1 * finalScore, 0);

                    gangStrategicOrderList.Add(charUpgradeOrder);
                }
            }
            // equipment level upgrades
            else if (i == 1)
            {
                cost = GetPermanentUpgradeCost(1, equipmentLevelsFromPermanentUpgrades);
                if (cost > 0)
                {
                    float defaultScore = 2;
                    float upgradeCostScore = GetUpgradeCostPenalty(cost);
                    float finalScore = defaultScore + upgradeCostScore;

                    GangStrategicOrder equipUpgradeOrder = new GangStrategicOrder(2, new Vector2(-1f, -1f), 1, cost, 1 * finalScore, 0);

                    gangStrategicOrderList.Add(equipUpgradeOrder);
                }
            }
            //operation efficiency
            else if (i == 2)
            {
                cost = GetPermanentUpgradeCost(2, operationalEfficiencyLevelsFromPermanentUpgrades);
                Debug.Log("Gang.GetPermanentUpgradeOrders. Op Efficiency Level: " + gangCharacterLevelsFromPermanentUpgrades + " cost to upgrade: " + cost);

                if (cost > 0)
                {
                    float defaultScore = 2;
                    float upgradeCostScore = GetUpgradeCostPenalty(cost);
                    float finalScore = defaultScore + upgradeCostScore;

                    GangStrategicOrder operatUpgradeOrder = new GangStrategicOrder(2, new Vector2(-1f, -1f), 2, cost, 0, 1 * finalScore);

                    gangStrategicOrderList.Add(operatUpgradeOrder);
                }
            }
        }
    }

    /// <summary>
    /// The current upgrade level is the index of the next price in that kind's table; -1 is
    /// returned once the level reaches the table length. Example: a table of three prices at level
    /// 3 returns -1.
    /// </summary>
    public int GetPermanentUpgradeCost(int upgradeTypeIn, int currentUpgradeLevelIn)
    {
        if (currentUpgradeLevelIn < gameDataScript.gangDataScript.permanentUpgradeCostList[upgradeTypeIn].Count)
        {
            return gameDataScript.gangDataScript.permanentUpgradeCostList[upgradeTypeIn][currentUpgradeLevelIn];
        }
        return -1;
    }

    // this returns a negative amount to temper the impact that cost has on racket upgrade uptake.
    public float GetUpgradeCostPenalty(float upgradeCostIn)
    {
        // Example: a cost equal to twice Enums.upgradeCostDivider gives -2, which exactly cancels
        // the default score of 2 used by every order builder.
        float scorePenaltyVal = (upgradeCostIn / Enums.upgradeCostDivider) * -1;

        return scorePenaltyVal;
    }

    #endregion

    /// <summary>
    /// Compares the given coordinates exactly with each racket's racketGridPos and returns the
    /// first match, or null when this gang has no racket there.
    /// </summary>
    public Racket GetRacketAt(int cityXPosIn, int cityYPosIn)
    {
        Debug.Log("Gang.GetRacketAt: Method called");

        for (int i = 0; i < gangRackets.Count; i++)
        {
            if (cityXPosIn == gangRackets[i].racketGridPos.x && cityYPosIn == gangRackets[i].racketGridPos.y)
            {
                Debug.Log("Gang.GetRacketAt: Found racket at: " + cityXPosIn + "/" + cityYPosIn);
                return gangRackets[i];
            }
        }
        Debug.Log("Gang.GetRacketAt: Unable to find racket at: " + cityXPosIn + "/" + cityYPosIn);
        return null;
    }
}
