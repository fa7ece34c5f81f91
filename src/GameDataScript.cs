/*
 * Holds the campaign's shared state (roster, cash, inventories, shop, raid timers and contractor
 * operations) and turns character stats into derived combat values and skills. InitialiseGameData
 * builds the data tables in a fixed order. After that, the time-passage countdowns,
 * RunEndOfDayLogic and CheckForCompletedEvents advance raids, shop stock, gang levels, healing and
 * operations. RecalculateCharacter rebuilds a character in a set order: it resets injury penalties
 * and reapplies them, then builds final stats, derived stats, base and final skills, and the
 * command bonus. Mission setup methods fill currentLevelCriminalContainerList and
 * currentLevelMissionData, save, and then run the LoadNextCombatScene coroutine. Entry 0 of
 * allAlliesContainerList is read as the protagonist, the reference for skill gains, reputation and
 * ally level matching.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lives alongside the data components that GetReferences fetches from the same GameObject. The
/// remaining references, such as dialogueManager, loadSaveManager and shopItemManagerScript, must
/// be assigned some other way before the methods that use them run.
/// </summary>
public class GameDataScript : MonoBehaviour
{
    /// <summary>
    /// Static, so it can be read without an instance. CheckIfGangLeaderAmbushesPlayer compares the
    /// protagonist's characterLevel against it with &gt;=, so a protagonist at exactly level 9 can
    /// already be ambushed.
    /// </summary>
    public static int minPlayerLevelForLeaderAmbush = 9;

    public ItemDataBase itemDataBase;
    public FacilityDataScript facilityDataScript;
    public AllyDataHolder allyDataHolder;
    public CityMapDataScript cityMapDataScript;
    public GangDataScript gangDataScript;
    public TimeManagerScript timeManagerScript;
    public LoadSaveManager loadSaveManager;
    public ShopItemManagerScript shopItemManagerScript;
    public CharacterNameGenerator characterNameGenerator;
    public PerkDataScript perkDataScript;
    public InjuryDataScript injuryDataScript;
    /// <summary>
    /// Found by tag in GetReferences rather than with GetComponent, so the UI manager can sit on a
    /// different GameObject; uiManagerScript is then read from it.
    /// </summary>
    public GameObject uiManagerObject;
    public UIManagerScript uiManagerScript;
    public MissionDataManager missionDataManager;
    public MissionDialogueDatabase missionDialogueDatabase;
    /// <summary>
    /// GetReferences does not fetch this component, but it does write uiManagerScript into it, so
    /// this reference must already be set when GetReferences runs.
    /// </summary>
    public DialogueManager dialogueManager;
    public WeatherControlScript weatherControlScript;
    public RacketDataScript racketDataScript;
    public AlphaMissionHandler alphaMissionHandler;
    public EnemyTraitDataScript enemyTraitDataScript;
    public WeaponUpgradeDataScript weaponUpgradeDataScript;
    public AllyOperationsDataScript allyOperationsData;
    public EncounterManager encounterManager;
    public DiaryAndNewspaperDatabase diaryNewsDatabase;

    /// <summary>
    /// When true, Awake skips DontDestroyOnLoad, so this instance is discarded with its scene
    /// instead of carrying state into the next one.
    /// </summary>
    public bool destroyThis = false;

    /// <summary>
    /// Order matches relationshipStrings and the bands 0–4 returned by GetRelationshipPosition, so
    /// a band value can be cast to this enum or used to index relationshipStrings and gives the
    /// same label.
    /// </summary>
    public enum RelationshipEnum
    {
        Hostile, Antagonistic, Neutral, Rapport, Affection
    }

    /// <summary>
    /// Grid position of the tile being fought over. AddPatrolRacketLeaderGangMembersToList writes
    /// it each time it builds a patrol, raid, racket or leader enemy list.
    /// </summary>
    public Vector2 currentlyAttackingGridPos;

    /// <summary>
    /// Troop-unit model shared by both enemy-count formulas. The player alone counts as 1.85 units
    /// and each ally adds 0.85, so a team of three (two allies) gives 1.85 + 1.7 = 3.55 units
    /// before any tile modifiers.
    /// </summary>
    float maxTroopUnitsForPlayer = 1.85f;
    float maxTroopUnitsPerAlly = 0.85f;
    /// <summary>
    /// Crime-rate divisors. The total-enemy formula divides crime by 160 and the on-screen formula
    /// by 390, so a given crime rate raises the total roster much more than the number of enemies
    /// placed at once.
    /// </summary>
    float totalEnemiesCrimeRateDivisor = 160f;
    float instantiatedEnemiesCrimeRateDivisor = 390f;
    /// <summary>
    /// Per step of tile difficulty above 1, GetMaxInstantiatedEnemiesInMissionFromCrimeRate adds
    /// 0.30 troop units. Difficulty 3 therefore adds 0.6 units.
    /// </summary>
    float instantiatedTroopUnitsPerDifficultyLevel = 0.30f;
    float maxTroopUnitsPerDifficultyLevel = 0.6f;

    /// <summary>
    /// Deployment configuration used when the deployment roll in SetupPatrolRacketLeaderMission
    /// succeeds. A value of 0 also sets isSuccessfulCloseCombatDeployment; a failed roll always
    /// uses configuration 2 instead.
    /// </summary>
    public int deploymentType = 1;
    /// <summary>
    /// Highest surveillance (skill 8) and bypass (skill 3) final values on the active team.
    /// GetHighesSurveillanceAndBypassOnActiveTeam refreshes them, and both are 0 for an empty team.
    /// </summary>
    public int highestTeamSurveillance = 0;
    public int highestTeamBypass = 0;

    /// <summary>
    /// Global flag read by CalculatePerTurnAP, CalculateMaxAP and CalculateInitiative for every
    /// character, whatever its faction. It must therefore hold its mission value before characters
    /// are recalculated for combat. The patrol, racket, leader and mission-number paths of
    /// SetupPatrolRacketLeaderMission set it; the raid path leaves it unchanged.
    /// </summary>
    public bool isSuccessfulCloseCombatDeployment = false;
    /// <summary>
    /// Set when the patrol deployment roll fails or a lieutenant ambushes the patrol. The other
    /// patrol, racket and leader paths clear it.
    /// </summary>
    public bool isDeploymentAmbush = false;
    public int maxTroopUnitsPerTile = 24;
    /// <summary>
    /// One row per gang (0–2) and one column per party size 1–4. SetupContractorEncounter reads
    /// [occupyingGang][team count − 1], so a two-person team on a gang-1 tile gets row {5, 8, 11,
    /// 13}, column 1, which is 8.
    /// </summary>
    public List<List<int>> maxInstantiatedEnemiesPerPartySize;

    /// <summary>
    /// Mission description for the next combat scene. Every setup path that loads a scene replaces
    /// it before LoadNextCombatScene reads its ibPrefabLocation.
    /// </summary>
    public MissionData currentLevelMissionData;
    /// <summary>
    /// Active team. It holds the same container objects as allAlliesContainerList
    /// (AddAllyToCurrentTeam adds roster entries directly), so an edit made through either list
    /// changes the same character.
    /// </summary>
    public List<CharacterContainer> currentLevelAllyList = new List<CharacterContainer>();
    /// <summary>
    /// Full roster. PrepareMainCharacterForCharacterCreation puts the protagonist first, and skill
    /// gains, reputation, crafting checks and ally level matching read entry 0.
    /// </summary>
    public List<CharacterContainer> allAlliesContainerList;
    /// <summary>
    /// Enemies for the next combat. The list builders clear it before filling it, and
    /// LoadNextCombatScene reads the gang of entry 0 to choose its loading art.
    /// </summary>
    public List<CharacterContainer> currentLevelCriminalContainerList = new List<CharacterContainer>();
    /// <summary>
    /// Extra on-screen enemies granted by a temporary ally. SetupPatrolRacketLeaderMission resets
    /// it to 0, AddExtraEnemiesToCurrentLevelCriminalContainerList overwrites it, and most mission
    /// paths add it to maxInstantiatedEnemies.
    /// </summary>
    public int additionalInstantiatedEnemiesFromTempAlly;
    public int cash;
    /// <summary>
    /// Protagonist skill steps earned since the last character level.
    /// IncreaseSkillAmountToNextLevel resets it to 0 once it reaches
    /// GetSkillGainsRequiredForCharacterLevelUp for the current level.
    /// </summary>
    public int skillGainsTowardNextLevel;
    /// <summary>
    /// Progress needed to raise a skill by one, indexed directly by the skill's base plus gained
    /// value. InitialiseSkillData builds it.
    /// </summary>
    public float[] skillData;
    /// <summary>
    /// Entry i of skillData is 0.14 + 0.021 × i. Raising a skill from 40 to 41 therefore costs 0.14
    /// + 0.84 = 0.98 progress, and from 100 to 101 costs 2.24.
    /// </summary>
    float skillIncreaseRequirementAtLevel15 = 0.14f;
    float skillIncrement = 0.021f;
    /// <summary>
    /// Used with maxSkillLevelHeadRoom only to size skillData: 250 − 15 = 235 entries.
    /// </summary>
    int skillDataStartLevel = 15;
    public int maxStatLevel = 15;
    /// <summary>
    /// Cap on base plus gained skill. The protagonist stops gaining at 140 and ally auto-gains are
    /// clamped to it. CalculateFinalSkillValues separately clamps final values of
    /// non-player-controlled characters to the literal 140.
    /// </summary>
    public int maxSkillLevel = 140;
    int maxSkillLevelHeadRoom = 250;
    int numberOfSkills = 9;
    /// <summary>
    /// Every base skill is stat × 3 + 15, so a linked stat of 5 gives a base skill of 30 and a stat
    /// of 15 gives 60.
    /// </summary>
    int skillPointsPerStat = 3;
    /// <summary>
    /// Skill points granted at every character level that is a multiple of 3. LevelUpCharacter uses
    /// it for the protagonist and AddAllyBonusSkillPoints for allies.
    /// </summary>
    int bonusSkillPointsPerCycle = 4;
    /// <summary>
    /// Countdown to the next time-based gang level-up. A new game seeds it from DifficultyManager,
    /// and CountdownMinutesUntilGangLevelUps decrements it.
    /// </summary>
    public int minutesUntilTimeBasedGangLevelUp;
    /// <summary>
    /// Handed to the first repair-time query of a repair pass and then cleared, so only the first
    /// priced item in a pass is asked for the team-wide crafting check. The repair entry points
    /// reset it to true.
    /// </summary>
    public bool checkForTotalTeamCraftingSkill = true;

    /// <summary>
    /// Raid state. While a raid is active, minutesUntilRaidExpires counts down; otherwise
    /// minutesUntilRaidCheck does. raidGang cycles 0 → 1 → 2 → 0 after each raid or failed tile
    /// search, and raidDangerLevel rises by 1 per finished raid up to 3.
    /// </summary>
    public bool isRaidActive;
    public Vector2 raidVector;
    public int raidGang;
    public int raidDangerLevel = 1;
    public int minutesUntilRaidCheck;
    public int numberOfRaids;
    public int minutesUntilRaidExpires;
    /// <summary>
    /// Four days (4 × 1440 minutes) between the end of one raid and the next raid check.
    /// </summary>
    int minutesBetweenRaids = 5760;
    /// <summary>
    /// Environment type a raid tile must have, indexed by raidGang. SetupNewRaid takes the first
    /// tile of that gang whose environmentType matches.
    /// </summary>
    public List<int> raidEnvironmentTypeByGang = new List<int> { 0, 1, 0 };

    public List<int> encounteredContractorsIDs = new List<int>();
    /// <summary>
    /// Ongoing ally operations. CheckForCompletedEvents completes and removes them, and several
    /// methods treat the first id in contractorIDList as the operative.
    /// </summary>
    public List<ContractorOperation> contractorOperations = new List<ContractorOperation>();
    /// <summary>
    /// Reports of finished operations, kept for the UI until DeleteCompletedContractorOperation
    /// removes them by id.
    /// </summary>
    public List<CompletedContractorOperationData> completedContractorOperations = new List<CompletedContractorOperationData>();
    /// <summary>
    /// For each ally level gained, this many of the level's skill steps go to availableSkillPoints
    /// for manual spending. LevelUpAllySkills spreads the rest by weighting.
    /// </summary>
    public int allySkillPointsReservedForManualAllocation = 2;
    /// <summary>
    /// Per-character default flags indexed by character id. The accessors below map id −1 to
    /// position 6.
    /// </summary>
    public List<bool> defaultToMeleeList;
    public List<bool> defaultToLethal;
    /// <summary>
    /// When true, SetupContractorEncounter repairs every character's equipped items before saving
    /// and loading the fight.
    /// </summary>
    public bool autoRepairTeamEquipped = true;

    /// <summary>
    /// SetupInventoryLists fills it in the order weapons, equipment, armour, ammo, components, so
    /// GetSubInventory's item-type index 0–4 follows that order.
    /// </summary>
    public List<List<Item>> homeInventoryAll = new List<List<Item>>();
    public List<Item> homeInventoryWeapons = new List<Item>();
    public List<Item> homeInventoryEquipment = new List<Item>();
    public List<Item> homeInventoryArmor = new List<Item>();
    public List<Item> homeInventoryAmmo = new List<Item>();
    public List<Item> homeInventoryComponents = new List<Item>();

    /// <summary>
    /// SetupPatrolRacketLeaderMission does nothing at all unless this is above 2.
    /// </summary>
    public int numberOfPatrols;
    public bool hasMetDoc;
    public bool hasMetCuda;
    public bool isLoading;

    /// <summary>
    /// Shop level, kept within 1–19. IncreaseCashSpentInShop raises it using
    /// cashToIncreaseShopLevelList, and GetShopLevel clamps it.
    /// </summary>
    public int shopLevel = 1;
    /// <summary>
    /// Minutes until restock. CountdownMinutesUntilShopRegenerates adds 1440 each time it reaches
    /// zero or below.
    /// </summary>
    public int minutesUntilShopRegenerates;
    public int shopLevelBonus;
    public int cashTowardsNextShopLevel;
    /// <summary>
    /// Filled by InitialiseCashRequiredForShopLevel with 20 thresholds, 750 + 225 × i.
    /// </summary>
    public List<int> cashToIncreaseShopLevelList;
    public List<List<Item>> shopInventoryAll = new List<List<Item>>();
    public List<Item> shopInventoryWeapons = new List<Item>();
    public List<Item> shopInventoryEquipment = new List<Item>();
    public List<Item> shopInventoryArmor = new List<Item>();
    public List<Item> shopInventoryAmmo = new List<Item>();
    public List<Item> shopInventoryComponents = new List<Item>();
    /// <summary>
    /// Wraps the single shoppingCart list, so GetInventory(3) returns the same list-of-lists shape
    /// as the other inventories.
    /// </summary>
    public List<List<Item>> shoppingCartAll = new List<List<Item>>();
    public List<Item> shoppingCart = new List<Item>();

    /// <summary>
    /// Base trade factors. CalculateBuyAndSellMultipliers moves buy down and sell up from these by
    /// the best eligible trade skill / 200.
    /// </summary>
    public float baseBuyMultiplier = 1.8f;
    public float baseSellMultiplier = 0.2f;
    /// <summary>
    /// Current trade factors. The first trade recalculation replaces these starting values,
    /// flooring buy at 1 and capping sell at 1.
    /// </summary>
    public float buyValueMultiplier = 1.75f;
    public float sellValueMultiplier = 0.25f;

    /// <summary>
    /// InitialiseDialogueEncounterBools replaces this with 75 entries, all false.
    /// </summary>
    public List<bool> dialogueEncounterBools;
    public bool hasWealthOfNations;
    public List<CraftingReceipe> availableCraftingReceipes = new List<CraftingReceipe>();
    public List<CraftingReceipe> unavailableCraftingReceipes = new List<CraftingReceipe>();

    /// <summary>
    /// Eleven labels indexed by reputation / 10 + 5. GetReputationString applies this to the
    /// clamped range −50..50.
    /// </summary>
    public List<string> reputationStrings = new List<string> { "Murderous Psychopath", "Homocidal Menace", "Public Enemy", "Violent Thug", "Deliquent", "Ambivalent", "Crime Fighter", "Hero", "Idealist", "Guardian of Reiker", "Icon of Justice" };
    public List<string> relationshipStrings = new List<string> { "Hostile", "Antagonistic", "Neutral", "Rapport", "Affection" };
    /// <summary>
    /// One row per contractor id, giving five signed stat indices for relationship bands 0–4. A
    /// negative entry lowers stat |value|; a zero or positive entry raises stat value.
    /// </summary>
    public List<List<int>> allyRelationshipStatAdjustments = new List<List<int>>();

    public int cutsceneToPlay;
    public int cutsceneType;
    public bool flashNotificationToReAssignCombatTeam;

    /// <summary>
    /// Runs when the object is created, before Start. The relationship table is built here so it
    /// exists even before InitialiseGameData runs.
    /// </summary>
    void Awake()
    {
        if (!destroyThis)
        {
            // Keeps roster, inventories and timers alive across the scene loads started by
            // LoadNextCombatScene.
            GameObject.DontDestroyOnLoad(this.gameObject);
        }
        // Rebuilt from scratch on every Awake, so any earlier contents are discarded.
        InitialiseAllyRelationshipStatAdjustments();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Binds the sibling data components and the tagged UI manager. It must run before any method
    /// that uses uiManagerScript or these data scripts.
    /// </summary>
    public void GetReferences()
    {
        itemDataBase = this.gameObject.GetComponent<ItemDataBase>();
        facilityDataScript = this.gameObject.GetComponent<FacilityDataScript>();
        allyDataHolder = this.gameObject.GetComponent<AllyDataHolder>();
        cityMapDataScript = this.gameObject.GetComponent<CityMapDataScript>();
        gangDataScript = this.gameObject.GetComponent<GangDataScript>();
        timeManagerScript = this.gameObject.GetComponent<TimeManagerScript>();
        characterNameGenerator = this.gameObject.GetComponent<CharacterNameGenerator>();
        perkDataScript = this.gameObject.GetComponent<PerkDataScript>();
        injuryDataScript = this.gameObject.GetComponent<InjuryDataScript>();
        missionDataManager = this.gameObject.GetComponent<MissionDataManager>();
        // FindGameObjectWithTag returns null when no object carries the tag, and the GetComponent
        // call that follows would then throw. The tagged UI object must therefore exist when this
        // runs.
        uiManagerObject = GameObject.FindGameObjectWithTag("UIManagerObject");
        uiManagerScript = uiManagerObject.GetComponent<UIManagerScript>();
        dialogueManager.uiManagerScript = uiManagerScript;

        // Only logs. Execution continues with the missing database, so later item copies depend on
        // it being assigned another way.
        if (itemDataBase == null)
        {
            Debug.Log("GameDataScript.GetReferences. item database is null");
        }
    }

    /// <summary>
    /// New-game entry point: full initialisation as a fresh game outside test mode, then the clock
    /// is overwritten with a fixed starting date.
    /// </summary>
    public void StartNewGame()
    {
        // Initialisation must finish before the date is set, because the time manager is one of
        // the components whose state it prepares.
        InitialiseGameData(false, false);
        TimeDateSaveData newStartingDate = new TimeDateSaveData(15, 19, 1, 7, 2017, 0);
        timeManagerScript.OverwriteRetrievedTimeDateData(newStartingDate);
    }

    /// <summary>
    /// Builds every data table and the campaign state. isLoaded chooses between creating a new city
    /// map and preparing a loaded one. isInTestMode skips gangs, map and missions entirely, so the
    /// per-gang loop below then works on whatever gangList already holds.
    /// </summary>
    public void InitialiseGameData(bool isLoaded, bool isInTestMode)
    {
        Debug.Log("GameDataScript.InitialiseGameData. Method called");
        // Static tables come first. Later steps such as shop generation, mission data and facility
        // setup read items, facilities, perks, traits and injuries, so these initialisers must
        // stay ahead of them.
        weaponUpgradeDataScript.InitialiseWeaponUpgradeDataConversionPositions();
        weaponUpgradeDataScript.InitialiseWeaponUpgradeData();
        itemDataBase.InitialiseItemDatabase();
        facilityDataScript.InitialiseFacilityData();
        allyDataHolder.InitialiseContractorData();
        allyOperationsData.InitialiseAllyOperationData();
        characterNameGenerator.InitialiseNameData();
        perkDataScript.InitialisePerkData();
        enemyTraitDataScript.SetupEnemyTraits();
        injuryDataScript.InitialiseInjuryData();
        // Skill costs, shop thresholds and dialogue flags are rebuilt here for both new and loaded
        // games; a load then overwrites the saved values elsewhere.
        InitialiseSkillData();
        InitialiseCashRequiredForShopLevel();
        InitialiseDialogueEncounterBools();
        encounterManager.InitialiseEncounterData();
        // Deployment info is read from the save manager in every mode, before gangs and the map
        // are set up.
        loadSaveManager.RetrieveDeploymentInfo();
        if (!isInTestMode)
        {
            gangDataScript.InitialiseGangData();

            if (!isLoaded)
            {
                // New game: a fresh city map, the gang level-up timer from the difficulty table, a
                // full four-day wait before the first raid check, and the main rackets placed on
                // the new map.
                cityMapDataScript.SetupNewCityMap();
                minutesUntilTimeBasedGangLevelUp = DifficultyManager.minutesPerTimeBasedEnemyLevelUp[DifficultyManager.gameDifficulty];
                minutesUntilRaidCheck = minutesBetweenRaids;
                cityMapDataScript.PlaceMainRackets();
            }
            else
            {
                // Loaded game: the existing map is prepared instead, and the timers keep the
                // values restored from the save.
                cityMapDataScript.PrepareCityMapForLoading();
            }

            missionDataManager.InitialiseMissionData();
            // The mission manager gets its back-reference only after InitialiseMissionData has
            // run.
            missionDataManager.gameDataScript = this;
        }

        // Runs in every mode. Each gang recomputes the cash it can spend on upgrades, chooses a
        // strategic order, and records its current member count as its starting count.
        for (int i = 0; i < gangDataScript.gangList.Count; i++)
        {
            gangDataScript.gangList[i].GetGangAvailableCashForUpgrades();
            gangDataScript.gangList[i].HandleStrategicOrderSelection();
            gangDataScript.gangList[i].numberOfStartingGangMembers = gangDataScript.gangList[i].GetNumberOfGangMembers();
        }

        // Shop data, default weather (condition 2, intensity 1), inventory sublists, local
        // facility data and the max-enemy table are set up last.
        shopItemManagerScript.InitialiseShopData();
        weatherControlScript.currentWeatherCondition = 2;
        weatherControlScript.rainIntensity = 1;
        SetupInventoryLists();
        facilityDataScript.SetupLocalFacilityData();
        InitaliseMaxEnemiesByFactionAndPlayerPartySizeData();
        Debug.Log("GameDataScript.InitialiseGameData. Method complete");
    }

    /// <summary>
    /// Rebuilds the per-gang, per-party-size limits on enemies placed at once. Each row rises with
    /// party size, for example gang 0 goes 4, 7, 10, 12 for one to four characters.
    /// </summary>
    public void InitaliseMaxEnemiesByFactionAndPlayerPartySizeData()
    {
        maxInstantiatedEnemiesPerPartySize = new List<List<int>>();
        List<int> gang1MaxEnemiesList = new List<int> { 4, 7, 10, 12 };
        maxInstantiatedEnemiesPerPartySize.Add(gang1MaxEnemiesList);
        List<int> gang2MaxEnemiesList = new List<int> { 5, 8, 11, 13 };
        maxInstantiatedEnemiesPerPartySize.Add(gang2MaxEnemiesList);
        List<int> gang3MaxEnemiesList = new List<int> { 3, 6, 9, 11 };
        maxInstantiatedEnemiesPerPartySize.Add(gang3MaxEnemiesList);
    }

    /// <summary>
    /// Adds the named lists to the list-of-lists by reference, so an item added through
    /// homeInventoryAll[k] or shopInventoryAll[k] lands in the named list. It appends and does not
    /// clear first.
    /// </summary>
    public void SetupInventoryLists()
    {
        homeInventoryAll.Add(homeInventoryWeapons);
        homeInventoryAll.Add(homeInventoryEquipment);
        homeInventoryAll.Add(homeInventoryArmor);
        homeInventoryAll.Add(homeInventoryAmmo);
        homeInventoryAll.Add(homeInventoryComponents);

        shopInventoryAll.Add(shopInventoryWeapons);
        shopInventoryAll.Add(shopInventoryEquipment);
        shopInventoryAll.Add(shopInventoryArmor);
        shopInventoryAll.Add(shopInventoryAmmo);
        shopInventoryAll.Add(shopInventoryComponents);

        shoppingCartAll.Add(shoppingCart);
    }

    /// <summary>
    /// A new list of 75 false flags replaces any existing one, so calling this after a load would
    /// wipe restored encounter state.
    /// </summary>
    public void InitialiseDialogueEncounterBools()
    {
        dialogueEncounterBools = new List<bool>();
        for (int i = 0; i < 75; i++)
        {
            dialogueEncounterBools.Add(false);
        }
    }

    /// <summary>
    /// Delegates to SetupSaveGame with the fixed arguments 0 and "1". The mission setups use 2 with
    /// an empty name.
    /// </summary>
    public void SaveGame()
    {
        loadSaveManager.SetupSaveGame(0, "1");
    }

    /// <summary>
    /// Percentage roll. Random.Range with two int arguments returns 0–99, so a chance of 30
    /// succeeds on 31 of the 100 values (0 through 30). Any chance of 99 or more always succeeds,
    /// and a chance of 0 still succeeds on a roll of 0.
    /// </summary>
    public bool CheckIfRollSucceeds(float rollPercentageChanceIn)
    {
        float rollResult = Random.Range(0, 100);
        if (rollResult <= rollPercentageChanceIn)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Draws an int in 0–100 inclusive (101 values) and succeeds only when it is strictly below the
    /// threshold. A threshold of 0 never succeeds, 50 succeeds on 50 of 101 values, and 101 or more
    /// always succeeds.
    /// </summary>
    public bool CheckIfIntRollSucceeds(int rollNeedsToBeLessThanThisInt)
    {
        bool result = false;
        int rollResult = Random.Range(0, 101);
        if (rollResult < rollNeedsToBeLessThanThisInt)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Daily tick. Interest, facility items and tile upkeep run first. Each gang's cash is then
    /// snapshotted around income and wages, so a loss can raise incomeNeed before the strategic AI
    /// runs with the adjusted value.
    /// </summary>
    public void RunEndOfDayLogic()
    {
        CheckIfInvestmentInterestShouldBeAdded();
        AddFacilityBonusItems();
        cityMapDataScript.CalculateDailyCrimeRateActualIncrease();
        cityMapDataScript.CalculateTileProtectionPriority();
        cityMapDataScript.DecayTileSurveillanceLevel(Enums.surveillanceDailyDecayRate);

        // Cash before income and wages, in the same order as gangList.
        List<int> gangCashPreWages = new List<int>();
        for (int i = 0; i < gangDataScript.gangList.Count; i++)
        {
            gangCashPreWages.Add(gangDataScript.gangList[i].currentCash);
        }
        for (int i = 0; i < gangDataScript.gangList.Count; i++)
        {
            // Income and wages are applied before available upgrade cash is recomputed, so the
            // upgrade budget reflects today's balance.
            gangDataScript.gangList[i].HandleDailyIncomeAndWages();
            gangDataScript.gangList[i].GetGangAvailableCashForUpgrades();
        }
        List<int> gangCashPostWages = new List<int>();
        for (int i = 0; i < gangDataScript.gangList.Count; i++)
        {
            gangCashPostWages.Add(gangDataScript.gangList[i].currentCash);
        }
        // Compares each gang's cash index by index. A gang that dropped, for example from 5000 to
        // 4800, has incomeNeed raised by 0.05 every day it loses money.
        for (int i = 0; i < gangCashPreWages.Count; i++)
        {
            if (gangCashPostWages[i] < gangCashPreWages[i])
            {
                Debug.Log("GameDataScript.RunEndOfDayLogic. " + Enums.gangGroupMemberName[i] + " is losing money. Increasing income need");
                gangDataScript.gangList[i].incomeNeed += 0.05f;
            }
        }

        // The strategic AI runs last so it sees post-wage cash and the updated incomeNeed.
        for (int i = 0; i < gangDataScript.gangList.Count; i++)
        {
            gangDataScript.gangList[i].RunEndOfDayGangStrategicAI();
        }
    }

    /// <summary>
    /// Subtracts the elapsed minutes. When the counter reaches zero, every gang raises its
    /// time-based character level, recomputes upgrades and levels all its members, and the timer is
    /// refilled from the difficulty table.
    /// </summary>
    public void CountdownMinutesUntilGangLevelUps(int minutesIn)
    {
        minutesUntilTimeBasedGangLevelUp -= minutesIn;
        if (minutesUntilTimeBasedGangLevelUp <= 0)
        {
            // One notification covers all gangs, shown before any gang is levelled.
            uiManagerScript.notificationManager.InstantiateNotification("The gang character level has increased!", uiManagerScript.notificationManager.gangInfoSprites[0]);
            for (int i = 0; i < gangDataScript.gangList.Count; i++)
            {
                gangDataScript.gangList[i].IncreaseTimeBasedGangCharacterLevels();
                gangDataScript.gangList[i].CalculateFinalGangUpgrades();
                gangDataScript.gangList[i].LevelUpAllMembersOfThisGang();
            }
            // left is zero or negative here and is subtracted from the full period. With a period
            // of 1000, a counter of 30 and 50 minutes passing, left is −20 and the new counter is
            // 1020. Only one level-up happens per call, however many minutes pass.
            int left = minutesUntilTimeBasedGangLevelUp;
            minutesUntilTimeBasedGangLevelUp = DifficultyManager.minutesPerTimeBasedEnemyLevelUp[DifficultyManager.gameDifficulty];
            minutesUntilTimeBasedGangLevelUp -= left;
        }
    }

    /// <summary>
    /// Restocks the shop when the counter reaches zero and refills it by a day.
    /// </summary>
    public void CountdownMinutesUntilShopRegenerates(int minutesPassedIn)
    {
        minutesUntilShopRegenerates -= minutesPassedIn;
        if (minutesUntilShopRegenerates <= 0)
        {
            uiManagerScript.notificationManager.InstantiateNotification("New stock is available in the shop.", uiManagerScript.notificationManager.cudaSprite);
            RegenerateShopInventory();
            // Adds a day rather than resetting, so the overshoot is carried. A counter of 30 with
            // 50 minutes elapsed becomes −20, then 1420. At most one restock happens per call.
            minutesUntilShopRegenerates += 1440;
        }
    }

    /// <summary>
    /// Only one countdown runs at a time: expiry while a raid is active, the next raid check
    /// otherwise.
    /// </summary>
    public void CountdownMinutesForRaidCheckAndExpiry(int minutesPassedIn)
    {
        if (isRaidActive)
        {
            minutesUntilRaidExpires -= minutesPassedIn;
            if (minutesUntilRaidExpires <= 0)
            {
                ExpireRaid();
            }
        }
        else
        {
            minutesUntilRaidCheck -= minutesPassedIn;
            if (minutesUntilRaidCheck <= 0)
            {
                // A raid can start only after more than four days have been played and with at
                // least three roster members. Otherwise the check is retried one day later.
                if (timeManagerScript.numberOfDaysPlayed > 4 && allAlliesContainerList.Count > 2)
                {
                    SetupNewRaid();
                }
                else
                {
                    minutesUntilRaidCheck = 1440;
                }
            }
        }
    }

    /// <summary>
    /// Looks for a target tile owned by the current raidGang. On success it activates the raid,
    /// marks the tile, gives it one day and announces it; otherwise it moves on to the next gang.
    /// </summary>
    public void SetupNewRaid()
    {
        // raidGang must be 0–2, since both this table and gangList are indexed by it.
        int raidEnvironment = raidEnvironmentTypeByGang[raidGang];
        bool foundTile = false;
        Debug.Log("GameDataScript.SetupNewRaid. Raid gang: " + raidGang + " /Raid environment: " + raidEnvironment);
        // Takes the first tile in the gang's list whose environment matches; later matches are
        // ignored.
        for (int j = 0; j < gangDataScript.gangList[raidGang].gangTiles.Count; j++)
        {
            if (gangDataScript.gangList[raidGang].gangTiles[j].environmentType == raidEnvironment)
            {
                raidVector = gangDataScript.gangList[raidGang].gangTiles[j].cityTileGridPosition;
                foundTile = true;
                break;
            }
        }
        if (foundTile)
        {
            isRaidActive = true;
            // The announcement goes through a coroutine started on this MonoBehaviour, with 5 as
            // its delay argument.
            StartCoroutine(uiManagerScript.notificationManager.DelayedInstantiateNotification(5, "The " + Enums.gangNameStringsPlural[raidGang] + " are planning a raid on district: " + Enums.districtLetters[(int)raidVector.x] + "/" + (int)raidVector.y, uiManagerScript.notificationManager.gangInfoSprites[raidGang]));
            // Flags the target tile. ExpireRaid and EndRaidThroughPlayerIntervention clear the
            // same tile through raidVector.
            cityMapDataScript.tileDataArray[(int)raidVector.x, (int)raidVector.y].isRaidActiveInThisTile = true;
            // A raid lasts one day unless the player intervenes.
            minutesUntilRaidExpires = 1440;
            // The raid banner and instruction text appear here only if the city UI is active at
            // this moment.
            if (uiManagerScript.cityUI.isActiveAndEnabled)
            {
                uiManagerScript.raidObject.SetActive(true);
                uiManagerScript.raidInformation.text = Enums.gangNameStringsPlural[raidGang] + " are raiding " + Enums.districtLetters[(int)raidVector.x] + (int)raidVector.y + ". Mouse over the district and press the raid button at the bottom right to intervene!";
            }
        }
        else
        {
            // No matching tile: move to the next gang (2 wraps to 0) and retry in a day without
            // activating anything.
            raidGang += 1;
            if (raidGang > 2)
            {
                raidGang = 0;
            }
            minutesUntilRaidCheck = 1440;
        }
    }

    /// <summary>
    /// An unanswered raid. The raiding gang gains 2500 cash, the next gang is lined up, danger
    /// rises by one up to 3, and the four-day wait starts again.
    /// </summary>
    public void ExpireRaid()
    {
        minutesUntilRaidCheck = minutesBetweenRaids;
        isRaidActive = false;
        // Must run before raidGang changes, while raidVector still points at the raided tile.
        cityMapDataScript.tileDataArray[(int)raidVector.x, (int)raidVector.y].isRaidActiveInThisTile = false;
        gangDataScript.gangList[raidGang].currentCash += 2500;
        raidGang += 1;
        raidDangerLevel += 1;
        if (raidGang > 2)
        {
            raidGang = 0;
        }
        if (raidDangerLevel > 3)
        {
            raidDangerLevel = 3;
        }
    }

    /// <summary>
    /// Same rotation and danger increase as ExpireRaid, but the raiding gang receives no cash.
    /// </summary>
    public void EndRaidThroughPlayerIntervention()
    {
        minutesUntilRaidCheck = minutesBetweenRaids;
        isRaidActive = false;
        cityMapDataScript.tileDataArray[(int)raidVector.x, (int)raidVector.y].isRaidActiveInThisTile = false;
        raidGang += 1;
        raidDangerLevel += 1;
        if (raidGang > 2)
        {
            raidGang = 0;
        }
        if (raidDangerLevel > 3)
        {
            raidDangerLevel = 3;
        }
    }

    /// <summary>
    /// Daily interest on the player's cash when at least one roster member has perk 24.
    /// </summary>
    public void CheckIfInvestmentInterestShouldBeAdded()
    {
        bool isInvestorPresent = false;
        // Several members with perk 24 still pay interest only once.
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            if (allAlliesContainerList[i].charPerkList[24])
            {
                isInvestorPresent = true;
            }
        }
        if (isInvestorPresent)
        {
            // Rounded up, so for cash 1234 and rate r the gain is ceil(1234 × r). Any positive
            // product gives at least 1.
            int interestToAdd = Mathf.CeilToInt(cash * Enums.investorDailyInterest);
            cash += interestToAdd;
            uiManagerScript.notificationManager.InstantiateNotification("You gained €" + interestToAdd + " from the investor perk", uiManagerScript.notificationManager.cashSprite);
            uiManagerScript.UpdatePlayerCashLabel();
            Debug.Log("GameDataScript.CheckIfInvestmentInterestShouldBeAdded. Method called. Interest %: " + Enums.investorDailyInterest + " interest gained: " + interestToAdd + " cash: " + cash);
        }
    }

    /// <summary>
    /// Grants every facility bonus item each day. Each one is copied from the database with its
    /// quantity, merged or appended into the home inventory, and announced separately.
    /// </summary>
    public void AddFacilityBonusItems()
    {
        Debug.Log("GameDataScript.AddFacilityBonusItems. Method called. Number of potential bonus items: " + facilityDataScript.facilityBonusItems.Count);
        for (int i = 0; i < facilityDataScript.facilityBonusItems.Count; i++)
        {
            FacilityBonusItem fBonusItemIn = facilityDataScript.facilityBonusItems[i];
            Item thisFacilityItem = itemDataBase.CopyAndReturnItem(fBonusItemIn.itemID, fBonusItemIn.itemQuantity);
            Debug.Log("GameDataScript.AddFacilityBonusItems. " + i + " name: " + thisFacilityItem.name + " quantity: " + thisFacilityItem.numberOfItems);
            AddItemToCorrectInventory(thisFacilityItem, 0);
            uiManagerScript.notificationManager.InstantiateNotification("You gained " + thisFacilityItem.name + " (x" + thisFacilityItem.numberOfItems + ")", uiManagerScript.notificationManager.inventorySprite);
        }
    }

    /// <summary>
    /// Heals max-HP penalties over a span of time, choosing which characters heal from
    /// timePassageTypeIn, then restores each healed character's current HP.
    /// </summary>
    public void RestoreTeamMaxHP(int minutesHealingIn, int timePassageTypeIn)
    {
        Debug.Log("GameDataScript.RestorePlayerTeamMaxHP. Method called. Minutes: " + minutesHealingIn + " / time type: " + timePassageTypeIn);
        {
            // Who heals: type 1 heals everyone. Type 0 heals non-player characters off the current
            // team who are resting or available. Type 2 heals anyone resting or available. Type 3
            // also includes the player character unconditionally. Any other value heals non-player
            // characters who are resting or available.
            for (int i = 0; i < allAlliesContainerList.Count; i++)
            {
                CharacterContainer thisCharContainer = allAlliesContainerList[i];
                bool isValidCharacter = false;
                if (timePassageTypeIn == 1)
                {
                    isValidCharacter = true;
                }
                else if (timePassageTypeIn == 0)
                {
                    if (!thisCharContainer.isOnCurrentTeam)
                    {
                        if (!thisCharContainer.isPlayerCharacter)
                        {
                            if (thisCharContainer.isResting)
                            {
                                isValidCharacter = true;
                            }
                            else if (thisCharContainer.isAvailableForCombatMissions)
                            {
                                isValidCharacter = true;
                            }
                        }
                    }
                }
                else if (timePassageTypeIn == 2)
                {
                    if (thisCharContainer.isResting)
                    {
                        isValidCharacter = true;
                    }
                    else if (thisCharContainer.isAvailableForCombatMissions)
                    {
                        isValidCharacter = true;
                    }
                }
                else if (timePassageTypeIn == 3)
                {
                    if (thisCharContainer.isPlayerCharacter)
                    {
                        isValidCharacter = true;
                    }
                    else if (thisCharContainer.isResting)
                    {
                        isValidCharacter = true;
                    }
                    else if (thisCharContainer.isAvailableForCombatMissions)
                    {
                        isValidCharacter = true;
                    }
                }
                else
                {
                    if (!thisCharContainer.isPlayerCharacter)
                    {
                        if (thisCharContainer.isResting)
                        {
                            isValidCharacter = true;
                        }
                        else if (thisCharContainer.isAvailableForCombatMissions)
                        {
                            isValidCharacter = true;
                        }
                    }
                }
                if (isValidCharacter)
                {
                    // Recovery is (healingRate + facility bonus) × hours × 2, taken off the max-HP
                    // penalty. A rate of 1.25 with a 0.25 bonus over 480 minutes gives 1.5 × 8 × 2
                    // = 24.
                    float bonusRestoredHitPoints = thisCharContainer.healingRate + facilityDataScript.healingRateBonus;
                    float numberOfHourHealed = minutesHealingIn / 60f;
                    float totalBonusTimesTwo = numberOfHourHealed * bonusRestoredHitPoints * 2;
                    thisCharContainer.DecreaseMaxHPPenalty(totalBonusTimesTwo);
                    // Current HP is restored only after the penalty has been reduced.
                    thisCharContainer.RestoreCurrentHP();
                }
            }
        }
    }

    /// <summary>
    /// Restores current HP for every roster member without touching max-HP penalties.
    /// </summary>
    public void RestoreTeamCurrentHP()
    {
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            allAlliesContainerList[i].RestoreCurrentHP();
        }
    }

    /// <summary>
    /// Shortens every injury on every roster member. Each character heals at least at 1×, and the
    /// time type decides who heals at 2×.
    /// </summary>
    public void ReduceCharacterInjuryHealTime(int minutesOfHealingIn, int timePassageTypeIn)
    {
        Debug.Log("GameDataScript.ReduceInjuryHealTime. Method called. Number of healing minutes is: " + minutesOfHealingIn + " number of injuries: " + allAlliesContainerList[0].charInjuries.Count);
        ///For each injury, reduce the injury time by minutes healing
        int healingMultiplier = 1;
        // The multiplier is reset per character. The selection rules match RestoreTeamMaxHP,
        // except type 1 doubles healing only for resting non-player characters.
        for (int j = 0; j < allAlliesContainerList.Count; j++)
        {
            healingMultiplier = 1;
            CharacterContainer thisCharContainer = allAlliesContainerList[j];
            if (timePassageTypeIn == 1)
            {
                if (!thisCharContainer.isPlayerCharacter)
                {
                    if (thisCharContainer.isResting)
                    {
                        healingMultiplier = 2;
                    }
                }
            }
            else if (timePassageTypeIn == 0)
            {
                if (!thisCharContainer.isOnCurrentTeam)
                {
                    if (thisCharContainer.isResting)
                    {
                        healingMultiplier = 2;
                    }
                    else if (thisCharContainer.isAvailableForCombatMissions)
                    {
                        healingMultiplier = 2;
                    }
                }
            }
            else if (timePassageTypeIn == 2)
            {
                if (thisCharContainer.isResting)
                {
                    healingMultiplier = 2;
                }
                else if (thisCharContainer.isAvailableForCombatMissions)
                {
                    healingMultiplier = 2;
                }
            }
            else if (timePassageTypeIn == 3)
            {
                if (thisCharContainer.isPlayerCharacter)
                {
                    healingMultiplier = 2;
                }
                else if (thisCharContainer.isResting)
                {
                    healingMultiplier = 2;
                }
                else if (thisCharContainer.isAvailableForCombatMissions)
                {
                    healingMultiplier = 2;
                }
            }
            else
            {
                if (!thisCharContainer.isPlayerCharacter)
                {
                    if (thisCharContainer.isResting)
                    {
                        healingMultiplier = 2;
                    }
                    else if (thisCharContainer.isAvailableForCombatMissions)
                    {
                        healingMultiplier = 2;
                    }
                }
            }
            // For example, 120 minutes at 2× shortens each of the character's injuries by 240
            // minutes.
            int minutesHealed = minutesOfHealingIn * healingMultiplier;
            // Walks injuries from the end in case ReduceInjuryLevel removes entry i; a forward
            // loop would then skip the injury that moves into its place.
            for (int i = allAlliesContainerList[j].charInjuries.Count - 1; i >= 0; i--)
            {
                allAlliesContainerList[j].charInjuries[i].ReduceInjuryTimeMinutes(minutesHealed);
                if (allAlliesContainerList[j].charInjuries[i].injuryTimeToDowngrade <= 0)
                {
                    injuryDataScript.ReduceInjuryLevel(allAlliesContainerList[j], i);
                    // Each downgrade recalculates the character fully, so injury stat penalties
                    // change immediately.
                    RecalculateCharacter(allAlliesContainerList[j], true);
                }
            }
        }
    }


    /// <summary>
    /// Completes contractor operations whose end time has passed, then takes fully healed
    /// characters off rest.
    /// </summary>
    public void CheckForCompletedEvents()
    {
        Debug.Log("GameDataScript.CheckForCompletedEvents. Method called.");
        TimeDateObject currentTime = timeManagerScript.GetCurrentTimeDateObject();
        currentTime.PrintTimeDate();
        Debug.Log("GameDataScript.CheckForCompletedEvents. Number of contractor operations: " + contractorOperations.Count);
        for (int i = 0; i < contractorOperations.Count; i++)
        {
            Debug.Log("GameDataScript.CheckForCompletedEvents. Checking contractor operation: " + contractorOperations.Count);
            TimeDateObject contractorOperationEndTime = contractorOperations[i].operationEndTime;
            Debug.Log("GameDataScript.CheckForCompletedEvents. Operation " + i + " end time is: ");
            contractorOperationEndTime.PrintTimeDate();
            // Compares end time field by field: year, then month, then day, then minute. An
            // operation finishes once the current time is at or past its end, and equality on
            // every field counts as complete.
            if (currentTime.endYear > contractorOperationEndTime.endYear)
            {
                contractorOperations[i].operationComplete = true;
            }
            else if (currentTime.endYear == contractorOperationEndTime.endYear)
            {
                if (currentTime.endMonth > contractorOperationEndTime.endMonth)
                {
                    contractorOperations[i].operationComplete = true;
                }
                else if (currentTime.endMonth == contractorOperationEndTime.endMonth)
                {
                    if (currentTime.endDay > contractorOperationEndTime.endDay)
                    {
                        contractorOperations[i].operationComplete = true;
                    }
                    else if (currentTime.endDay == contractorOperationEndTime.endDay)
                    {
                        if (currentTime.endMinute >= contractorOperationEndTime.endMinute)
                        {
                            contractorOperations[i].operationComplete = true;
                        }
                    }
                }
            }
        }
        ///Iterate in reverse order through ops
        for (int i = contractorOperations.Count - 1; i > -1; i--)
        {
            // Each operation is completed while still in the list and only then removed, so
            // CompleteContractorOperation sees its data intact.
            if (contractorOperations[i].operationComplete)
            {
                CompleteContractorOperation(contractorOperations[i]);
                contractorOperations.RemoveAt(i);
            }
        }
        /// Iterate through all allies and check if eharacter should go off Resting
        CharacterContainer charContainer;
        bool isFullyRecovered = true;
        // A resting character leaves rest only when both the max-HP penalty is zero and the injury
        // list is empty. A remaining penalty of 0.1 keeps them resting.
        for (int charPosition = 0; charPosition < allAlliesContainerList.Count; charPosition++)
        {
            charContainer = allAlliesContainerList[charPosition];
            if (charContainer.isResting)
            {
                isFullyRecovered = true;
                if (charContainer.isResting)
                {
                    if (charContainer.maxHitPointsPenalty > 0)
                    {
                        isFullyRecovered = false;
                    }
                    if (charContainer.charInjuries.Count > 0)
                    {
                        isFullyRecovered = false;
                    }
                }
                if (isFullyRecovered)
                {
                    charContainer.isResting = false;
                    // One notification per character who leaves rest, using their small portrait.
                    uiManagerScript.notificationManager.InstantiateNotification(charContainer.characterName + " is fully healed and is no longer resting.", charContainer.smallPortait);
                }
            }
        }
    }

    /// <summary>
    /// Ordered rebuild of one character. Each step reads values written by the step before, so the
    /// calls must keep this order.
    /// </summary>
    public void RecalculateCharacter(CharacterContainer thisCharacterContainerIn, bool removeUtiltyItems = true)
    {
        // Injury penalties are zeroed and then recomputed, so repeated recalculation never stacks
        // them.
        ResetStatTempModifiers(thisCharacterContainerIn);
        injuryDataScript.CalculateInjuryPenalties(thisCharacterContainerIn);
        // Final stats must exist before derived stats and base skills, which read finalStatValue.
        CalculateFinalStatValues(thisCharacterContainerIn);
        CalculateDerivedStats(thisCharacterContainerIn);
        CalculateBaseSkillValues(thisCharacterContainerIn);
        CalculateFinalSkillValues(thisCharacterContainerIn);
        // The command bonus reads final skill 7, so it runs after final skills are set.
        CalculateCommandBonus(thisCharacterContainerIn);
        // removeUtiltyItems is passed through to the utility-item count. Loading passes false.
        thisCharacterContainerIn.SetCharacterEquippedUtilityItemsCount(removeUtiltyItems);
    }

    /// <summary>
    /// Resets only injury penalties. Relationship modifiers survive and are managed by
    /// HandleRelationshipChange.
    /// </summary>
    public void ResetStatTempModifiers(CharacterContainer thisCharContainerIn)
    {
        for (int i = 0; i < thisCharContainerIn.charStatsList.Count; i++)
        {
            thisCharContainerIn.charStatsList[i].injuryStatPenalty = 0;
        }
    }

    /// <summary>
    /// The alcohol utility flag is passed into each stat's own final-value calculation.
    /// </summary>
    public void CalculateFinalStatValues(CharacterContainer thisCharacterContainer)
    {
        for (int i = 0; i < thisCharacterContainer.charStatsList.Count; i++)
        {
            thisCharacterContainer.charStatsList[i].CalculateFinalStatValue(thisCharacterContainer.utilityAlcoholEquipped);
        }
    }

    /// <summary>
    /// Recomputes every derived value from final stats, plus perks, flags and battle state. Each
    /// helper's result overwrites the container field.
    /// </summary>
    public void CalculateDerivedStats(CharacterContainer thisCharacterContainer)
    {
        thisCharacterContainer.hitPointsMax = CalculateMaxHP(thisCharacterContainer);
        thisCharacterContainer.healingRate = CalculateHealingRate(thisCharacterContainer);
        thisCharacterContainer.resilience = CalculateResilience(thisCharacterContainer.charStatsList[5].finalStatValue);
        thisCharacterContainer.actionPointsPerTurn = CalculatePerTurnAP(thisCharacterContainer);
        thisCharacterContainer.actionPointsMax = CalculateMaxAP(thisCharacterContainer);
        thisCharacterContainer.meleeDamageBonus = CalculateBonusHandToHandDamage(thisCharacterContainer);
        thisCharacterContainer.bluntDamagePercent = CalculateBluntDamagePercent(thisCharacterContainer);
        thisCharacterContainer.bladedDamagePercent = CalculateBladedDamagePercent(thisCharacterContainer);
        // The range is computed from the container's stat 1.
        thisCharacterContainer.maxThrowRange = CalculateMaxThrowRange(thisCharacterContainer.charStatsList[1].finalStatValue, thisCharacterContainer);
        thisCharacterContainer.initiative = CalculateInitiative(thisCharacterContainer, false);
        thisCharacterContainer.evasion = CalculateEvasion(thisCharacterContainer.charStatsList[4].finalStatValue);
        thisCharacterContainer.criticalChance = CalculateCriticalChance(thisCharacterContainer);
        thisCharacterContainer.carryWeightMax = CalculateMaxCarryWeight(thisCharacterContainer);
        thisCharacterContainer.command = CalculateCommand(thisCharacterContainer.charStatsList[2].finalStatValue);
        // Command radius is set only for player-controlled characters; others keep their earlier
        // value.
        if (thisCharacterContainer.isPlayerControlled)
        {
            thisCharacterContainer.commandRadius = CalculateCommandRadius(thisCharacterContainer);
        }
    }

    /// <summary>
    /// Action points per turn.
    /// </summary>
    public int CalculatePerTurnAP(CharacterContainer charContainerIn)
    {
        // Base 5 plus one per three points of stat 4 above 1. A stat of 7 gives 5 + 6 / 3 = 7, and
        // a stat of 3 gives 5.
        int APOut = 5 + ((charContainerIn.charStatsList[4].finalStatValue - 1) / 3);
        // Faction-1 characters get the difficulty AP bonus; everyone else can get +1 from perk 62
        // instead.
        if (charContainerIn.faction == 1)
        {
            APOut += DifficultyManager.enemyAPBonus[DifficultyManager.gameDifficulty];
        }
        else
        {
            if (charContainerIn.charPerkList[62])
            {
                APOut += 1;
            }
        }
        if (charContainerIn.hasRonin)
        {
            APOut -= 1;
        }
        if (charContainerIn.isDemoralised)
        {
            APOut -= 1;
        }
        if (charContainerIn.nerfThisCharacter)
        {
            APOut -= 1;
        }
        // The close-combat deployment bonus applies to every character recalculated while the flag
        // is set, whatever its faction.
        if (isSuccessfulCloseCombatDeployment)
        {
            APOut += 1;
        }
        if (charContainerIn.isFleet)
        {
            APOut += 1;
        }
        // Perk 34 adds Enums.nocturnalNightAPBonus only during a battle at night. With no battle
        // controller it has no effect.
        if (charContainerIn.charPerkList[34])
        {
            if (uiManagerScript.battleControlScript != null)
            {
                if (uiManagerScript.battleControlScript.timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
                {
                    APOut += Enums.nocturnalNightAPBonus;
                }
            }
        }
        // Adrenaline is applied last and adds half the running total, rounded down: 7 becomes 10
        // and 9 becomes 13.
        if (charContainerIn.adrenalineActive)
        {
            int adrenalinePoints = APOut / 2;
            APOut += adrenalinePoints;
        }
        return APOut;
    }

    /// <summary>
    /// Maximum action points. It starts like per-turn AP and adds stat 5 / 4, so stats of 7 and 6
    /// give 5 + 2 + 1 = 8. Perk 25 adds 2 here only.
    /// </summary>
    public int CalculateMaxAP(CharacterContainer charContainerIn)
    {
        int APOut = 5 + ((charContainerIn.charStatsList[4].finalStatValue - 1) / 3) + (charContainerIn.charStatsList[5].finalStatValue / 4);
        if (charContainerIn.faction == 1)
        {
            APOut += DifficultyManager.enemyAPBonus[DifficultyManager.gameDifficulty];
        }
        else
        {
            if (charContainerIn.charPerkList[62])
            {
                APOut += 1;
            }
        }
        if (charContainerIn.charPerkList[25])
        {
            APOut += 2;
        }
        if (charContainerIn.hasRonin)
        {
            APOut -= 1;
        }
        if (charContainerIn.nerfThisCharacter)
        {
            APOut -= 1;
        }
        if (charContainerIn.isDemoralised)
        {
            APOut -= 1;
        }
        if (isSuccessfulCloseCombatDeployment)
        {
            APOut += 1;
        }
        if (charContainerIn.isFleet)
        {
            APOut += 1;
        }
        if (charContainerIn.charPerkList[34])
        {
            if (uiManagerScript.battleControlScript != null)
            {
                if (uiManagerScript.battleControlScript.timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
                {
                    if (GameOptionsScript.playerLogEnabled)
                    {
                        Debug.Log("GameDataScript.CalculateMaxAP. " + charContainerIn.characterName + " is getting nocturnal MAX AP bonus");
                    }
                    APOut += Enums.nocturnalNightAPBonus;
                }
            }
        }
        // As for per-turn AP, adrenaline is applied last, so it also scales every earlier bonus
        // and penalty.
        if (charContainerIn.adrenalineActive)
        {
            int adrenalinePoints = APOut / 2;
            APOut += adrenalinePoints;
        }
        return APOut;
    }

    /// <summary>
    /// Move budget is the utility-granted move AP, plus 2 with perk 21. No stat contributes.
    /// </summary>
    public int CalculateMaxMoveHP(CharacterContainer charContainerIn)
    {
        int movehpOut = charContainerIn.utilityMoveAP;
        if (charContainerIn.charPerkList[21])
        {
            movehpOut += 2;
        }
        return movehpOut;
    }

    /// <summary>
    /// Base is 1 + stat 4 + utility bonus + alcohol penalty, so stat 6 with no items gives 7.
    /// Faction 0 then adds 1, plus 1 more when the caller passes a close-combat deployment; other
    /// factions get the difficulty bonus.
    /// </summary>
    public int CalculateInitiative(CharacterContainer charContainerIn, bool isCloseCombatDeployment = false)
    {
        int initiativeOut = 1 + charContainerIn.charStatsList[4].finalStatValue + charContainerIn.utilityInitiativeBonus + charContainerIn.utilityAlcoholInitiativePenalty;
        if (charContainerIn.hasRonin)
        {
            initiativeOut -= 1;
        }
        if (charContainerIn.isDemoralised)
        {
            initiativeOut -= 1;
        }
        if (charContainerIn.charPerkList[49])
        {
            initiativeOut += 3;
        }
        // The global successful-close-combat flag and the isCloseCombatDeployment argument are
        // separate, so a faction-0 character can receive both.
        if (isSuccessfulCloseCombatDeployment)
        {
            initiativeOut += 1;
        }
        if (charContainerIn.faction == 0)
        {
            initiativeOut += 1;
            if (isCloseCombatDeployment)
            {
                initiativeOut += 1;
            }
        }
        else
        {
            initiativeOut += DifficultyManager.enemyInitiativeBonus[DifficultyManager.gameDifficulty];
        }
        if (charContainerIn.isFleet)
        {
            initiativeOut += 1;
        }
        // Perk 34 cuts both ways in battle: a bonus at night and a penalty at any other time of
        // day.
        if (charContainerIn.charPerkList[34])
        {
            if (uiManagerScript.battleControlScript != null)
            {
                if (uiManagerScript.battleControlScript.timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
                {
                    initiativeOut += Enums.nocturnalNightInitiativeBonus;
                }
                else
                {
                    initiativeOut -= Enums.nocturnalDaytimeInitiativePenalty;
                }
            }
        }
        // Encumbrance is subtracted last, so initiative can end below zero.
        initiativeOut -= charContainerIn.encumberedState;
        return initiativeOut;
    }

    /// <summary>
    /// Evasion equals the stat passed in; CalculateDerivedStats passes stat 4.
    /// </summary>
    public int CalculateEvasion(int fleetnessIn)
    {
        int evasionOut = fleetnessIn;
        return evasionOut;
    }

    /// <summary>
    /// Maximum hit points, using separate formulas for faction 1 and for everyone else.
    /// </summary>
    public int CalculateMaxHP(CharacterContainer thisCharContainer)
    {
        int intHPOut = 0;
        if (thisCharContainer.faction == 1)
        {
            // Enemies: 6 + stat 5 × 4 + 2 per level above 1, then scaled by the danger and
            // difficulty multipliers and truncated. Stat 5 at level 3 gives 30, and multipliers of
            // 1.2 and 1.0 turn that into 36.
            intHPOut = 6 + thisCharContainer.charStatsList[5].finalStatValue * 4 + (thisCharContainer.characterLevel - 1) * 2;
            intHPOut = (int)(intHPOut * thisCharContainer.dangerLevelHPPercentBonus * thisCharContainer.difficultyHPMultiplier);
            if (thisCharContainer.nerfThisCharacter)
            {
                // Nerfed enemies keep 80%, truncated: 36 becomes 28.
                intHPOut = (int)(intHPOut * 0.8f);
            }
        }
        else
        {
            // Everyone else: 6 + stat 5 × 6 + 2 per level above 1, plus a flat 5. Stat 5 at level
            // 3 gives 6 + 30 + 4 + 5 = 45.
            intHPOut = 6 + thisCharContainer.charStatsList[5].finalStatValue * 6 + (thisCharContainer.characterLevel - 1) * 2;
            intHPOut += 5;
        }
        // Perk 22 multiplies the result by Enums.toughguyHPBonusModifier after either formula, and
        // the result is truncated again.
        if (thisCharContainer.charPerkList[22])
        {
            Debug.Log("GameDataScript.CalculateMaxHP. This character has tough guy perk.");
            intHPOut = (int)(intHPOut * Enums.toughguyHPBonusModifier);
        }
        return intHPOut;
    }

    /// <summary>
    /// A quarter point per point of stat 5, so 4 gives 1.0. Perk 23 raises that by half, to 1.5.
    /// </summary>
    public float CalculateHealingRate(CharacterContainer charContainerIn)
    {
        float healingRateOut = 0.25f * charContainerIn.charStatsList[5].finalStatValue;
        if (charContainerIn.charPerkList[23])
        {
            healingRateOut = healingRateOut * 1.5f;
        }
        return healingRateOut;
    }

    /// <summary>
    /// 8 plus 7 per point of stat 1, so 5 gives 43. Perk 17 adds Enums.packMuleCarryBonus on top.
    /// </summary>
    public int CalculateMaxCarryWeight(CharacterContainer charContainerIn)
    {
        int maxCarryWeightOut = 8 + charContainerIn.charStatsList[1].finalStatValue * 7;
        if (charContainerIn.charPerkList[17])
        {
            maxCarryWeightOut += Enums.packMuleCarryBonus;
        }
        return maxCarryWeightOut;
    }

    /// <summary>
    /// 0.7 per point of stat 1 plus 0.1 per level: stat 6 at level 10 gives 4.2 + 1.0 = 5.2.
    /// </summary>
    public float CalculateBonusHandToHandDamage(CharacterContainer charContainerIn)
    {
        float meleeDamageOut = (charContainerIn.charStatsList[1].finalStatValue * 0.7f) + (charContainerIn.characterLevel * 0.1f);
        return meleeDamageOut;
    }

    /// <summary>
    /// 1.06 plus 0.035 per point of stat 1, so 6 gives 1.27.
    /// </summary>
    public float CalculateBluntDamagePercent(CharacterContainer charContainerIn)
    {
        float bluntDamageOut = 1.06f + (charContainerIn.charStatsList[1].finalStatValue * 0.035f);
        return bluntDamageOut;
    }

    /// <summary>
    /// A 1.06 base plus stat 1 × 0.025 and stat 3 × 0.02. Stats of 6 and 5 give 1.06 + 0.15 + 0.10
    /// = 1.31.
    /// </summary>
    public float CalculateBladedDamagePercent(CharacterContainer charContainerIn)
    {
        float bladedDamageOut = 1.06f + ((charContainerIn.charStatsList[1].finalStatValue * 0.025f) + (charContainerIn.charStatsList[3].finalStatValue * 0.02f));
        return bladedDamageOut;
    }

    /// <summary>
    /// 0.7 per point of stats 3 and 1, minus 1. Stats of 5 and 6 give 3.5 + 4.2 − 1 = 6.7.
    /// </summary>
    public float CalculateCriticalChance(CharacterContainer charContainerIn)
    {
        float criticalChanceOut = (charContainerIn.charStatsList[3].finalStatValue * 0.7f) + (charContainerIn.charStatsList[1].finalStatValue * 0.7f) - 1;
        return criticalChanceOut;
    }

    /// <summary>
    /// 25 plus 4 per point, capped at 100, which is reached from 19 upward. A value of 10 gives 65.
    /// </summary>
    public int CalculateResilience(int toughnessIn)
    {
        int resilienceOut = 25 + toughnessIn * 4;
        if (resilienceOut > 100)
        {
            resilienceOut = 100;
        }
        return resilienceOut;
    }

    /// <summary>
    /// 3 plus stat 1 / 3 with integer division, so 7 gives 5. Perk 20 adds
    /// Enums.quarterbackThrowRangeBonus.
    /// </summary>
    public int CalculateMaxThrowRange(int powerIn, CharacterContainer characterContainerIn)
    {
        int maxThrowRangeOut = 3 + (characterContainerIn.charStatsList[1].finalStatValue / 3);
        if (characterContainerIn.charPerkList[20])
        {
            maxThrowRangeOut += Enums.quarterbackThrowRangeBonus;
        }

        return maxThrowRangeOut;
    }

    /// <summary>
    /// Integer quarter of the stat passed in: 7 gives 1 and 8 gives 2.
    /// </summary>
    public int CalculateCommand(int leadershipIn)
    {
        int comandOut = leadershipIn / 4;
        return comandOut;
    }

    /// <summary>
    /// stat 2 × 0.4 + skill 7 × 0.02, plus 2 for faction 1. Values of 6 and 50 give 2.4 + 1.0 =
    /// 3.4. It writes commandRadius itself as well as returning it.
    /// </summary>
    public float CalculateCommandRadius(CharacterContainer charContainerIn)
    {
        float commandRadiusOut = (charContainerIn.charStatsList[2].finalStatValue * 0.4f) + (charContainerIn.charSkillList[7].finalSkillValue * 0.02f);
        if (charContainerIn.faction == 1)
        {
            commandRadiusOut += 2;
        }
        charContainerIn.commandRadius = commandRadiusOut;
        return commandRadiusOut;
    }

    /// <summary>
    /// Stat 2 plus skill 7 / 15, divided as integers before widening. Values of 6 and 44 give 6 + 2
    /// = 8.
    /// </summary>
    public void CalculateCommandBonus(CharacterContainer characterContainerIn)
    {
        float commandBonusOut = characterContainerIn.charStatsList[2].finalStatValue + (characterContainerIn.charSkillList[7].finalSkillValue / 15);
        characterContainerIn.commandBonus = commandBonusOut;
    }

    /// <summary>
    /// Allocates 235 entries but fills only indices 0–159. Protagonist skill totals index it only
    /// while below maxSkillLevel, so lookups stay within the filled range.
    /// </summary>
    public void InitialiseSkillData()
    {
        skillData = new float[maxSkillLevelHeadRoom - skillDataStartLevel];
        for (int i = 0; i < 160; i++)
        {
            skillData[i] = skillIncreaseRequirementAtLevel15 + skillIncrement * i;
        }
    }

    /// <summary>
    /// Adds progress to one protagonist skill and handles the resulting skill step, character
    /// level-up and ally level-ups in that order.
    /// </summary>
    public void IncreaseSkillAmountToNextLevel(int skillNoIn, float amtToIncreaseIn)
    {
        float newAmtIn = amtToIncreaseIn;
        // The facility multiplier scales every gain, for example 0.5 × 1.2 = 0.6.
        newAmtIn = newAmtIn * facilityDataScript.skillGainMultiplier;
        Skill thisSkill = allAlliesContainerList[0].charSkillList[skillNoIn];
        // A skill whose base plus gained value is at or above 140 gains nothing, and the offered
        // progress is dropped rather than stored.
        if (thisSkill.baseSkillValue + thisSkill.gainedSkillValue < maxSkillLevel)
        {
            thisSkill.skillToNextLevelAmount += newAmtIn;
            int totalSkillValue = thisSkill.gainedSkillValue + thisSkill.baseSkillValue;
            float toNextLevel = skillData[totalSkillValue];
            // At most one step per call. With 0.9 stored and a requirement of 0.98, adding 0.2
            // makes 1.1: the skill rises by one and 0.12 carries over, even if that already
            // exceeds the next requirement.
            if (thisSkill.skillToNextLevelAmount >= toNextLevel)
            {
                thisSkill.gainedSkillValue += 1;
                thisSkill.skillToNextLevelAmount -= toNextLevel;
                thisSkill.RecalculateFinalSkillValue(1);
                skillGainsTowardNextLevel += 1;
                // The notification image index is the skill index plus 6.
                uiManagerScript.notificationManager.InstantiateNotification("Your skill in " + Enums.charSkillsStrings[skillNoIn] + " has increased", uiManagerScript.skillNotificationImages[skillNoIn + 6]);
                // After 8 + (level − 1) / 3 skill steps the protagonist levels up and is
                // recalculated. Every roster member is then brought up to one level below the
                // protagonist.
                if (skillGainsTowardNextLevel >= GetSkillGainsRequiredForCharacterLevelUp(allAlliesContainerList[0].characterLevel))
                {
                    Debug.Log("GameDataScript.IncreaseSkillAmountToNextLevel. Main character has gained a skill level ");
                    skillGainsTowardNextLevel = 0;
                    LevelUpCharacter(allAlliesContainerList[0]);
                    RecalculateCharacter(allAlliesContainerList[0], true);
                    LevelUpAllDiscoveredAllies();
                }
            }
        }
    }

    /// <summary>
    /// Raises one character by a single level and grants that level's reward.
    /// </summary>
    public void LevelUpCharacter(CharacterContainer charContainerIn)
    {
        Debug.Log("GameDataScript.LevelUpCharacter. Method called for: " + charContainerIn.characterName);
        // Level cap 35: at 35 the call does nothing, not even the notification.
        if (charContainerIn.characterLevel < 35)
        {
            uiManagerScript.notificationManager.InstantiateNotification("You have gained a level!", uiManagerScript.skillNotificationImages[15]);
            charContainerIn.characterLevel += 1;
            // Rewards cycle with level mod 3. Levels 2, 5, 8… give a stat point, levels 3, 6, 9…
            // give four skill points, and levels 4, 7, 10… give a perk point.
            if (charContainerIn.characterLevel % 3 == 2)
            {
                charContainerIn.availableStatPoints += 1;
            }
            else if (charContainerIn.characterLevel % 3 == 0)
            {
                charContainerIn.availableSkillPoints += bonusSkillPointsPerCycle;
            }
            else
            {
                charContainerIn.availablePerkPoints += 1;
            }
            // HP is topped up only in the home scene, so a level gained mid-combat does not heal.
            if (uiManagerScript.sceneName == "HomeScene")
            {
                SetCharCurrentHPToCurrentMax(charContainerIn);
            }
        }
    }

    /// <summary>
    /// Crafting time, repair work and their gain constants all feed skill 4 through the same
    /// progress path.
    /// </summary>
    public void IncreaseCraftingSkill(float timeInHoursIn)
    {
        IncreaseSkillAmountToNextLevel(4, timeInHoursIn * Enums.craftingSkillGainMultiplier);
    }

    public void IncreaseRepairSkill(float unitsOfConditionRepaired)
    {
        IncreaseSkillAmountToNextLevel(4, unitsOfConditionRepaired * Enums.craftingSkillGainedPerUnitOfCondition);
    }

    /// <summary>
    /// Trade gain is proportional to the transaction's base cost and goes to skill 6. For example,
    /// a cost of 200 gives 200 × Enums.tradeSkillPerBaseCostEuro.
    /// </summary>
    public void IncreaseTradeSkill(int baseCostOfTransactionIn)
    {
        float tradeSkillGain = baseCostOfTransactionIn * Enums.tradeSkillPerBaseCostEuro;
        Debug.Log("GameDataScript.IncreaseTradeSkill. Transaction base cost: " + baseCostOfTransactionIn + " skill increase: " + tradeSkillGain);
        IncreaseSkillAmountToNextLevel(6, tradeSkillGain);
    }

    /// <summary>
    /// Levels 1–3 need 8 skill steps, 4–6 need 9, and 10–12 need 11.
    /// </summary>
    public int GetSkillGainsRequiredForCharacterLevelUp(int charCurrentLevelIn)
    {
        int intOut = 8 + ((charCurrentLevelIn - 1) / 3);
        return intOut;
    }

    /// <summary>
    /// Adds to the protagonist's reputation and clamps it to −50..50.
    /// </summary>
    public void AdjustReputation(float changeAmountIn)
    {
        allAlliesContainerList[0].reputation += changeAmountIn;
        if (allAlliesContainerList[0].reputation > 50)
        {
            allAlliesContainerList[0].reputation = 50;
        }
        else if (allAlliesContainerList[0].reputation < -50)
        {
            allAlliesContainerList[0].reputation = -50;
        }
    }

    public float GetReputation()
    {
        return allAlliesContainerList[0].reputation;
    }

    /// <summary>
    /// The cast truncates toward zero, so −9.9..9.9 all map to index 5. −50 maps to 0, −15 to 4, 15
    /// to 6 and 50 to 10.
    /// </summary>
    public string GetReputationString()
    {
        int intToReturn = (int)(allAlliesContainerList[0].reputation / 10) + 5;
        return reputationStrings[intToReturn];
    }

    /// <summary>
    /// Bands: −35 or lower → 0; between −35 and −10 → 1; −10 to 10 inclusive → 2; between 10 and 35
    /// → 3; 35 or higher → 4.
    /// </summary>
    public int GetRelationshipPosition(CharacterContainer charContainerIn)
    {
        if (charContainerIn.reputation <= -35)
        {
            return 0;
        }
        else if (charContainerIn.reputation < -10)
        {
            return 1;
        }
        else if (charContainerIn.reputation <= 10)
        {
            return 2;
        }
        else if (charContainerIn.reputation < 35)
        {
            return 3;
        }
        else
        {
            return 4;
        }
    }

    /// <summary>
    /// Row index is the contractor id, 0–5 in insertion order. Each row lists the stat index
    /// adjusted at bands 0, 1, 2, 3, 4, with the sign giving the direction. Band-2 entries are
    /// never read.
    /// </summary>
    public void InitialiseAllyRelationshipStatAdjustments()
    {
        allyRelationshipStatAdjustments = new List<List<int>>();
        List<int> carcasAdjustments = new List<int> { -3, -4, -10, 4, 3 };
        allyRelationshipStatAdjustments.Add(carcasAdjustments);
        List<int> arcadiAdjustments = new List<int> { 0, -4, -10, 4, 0 };
        allyRelationshipStatAdjustments.Add(arcadiAdjustments);
        List<int> ronaldAdjustments = new List<int> { -1, -5, -10, 5, 1 };
        allyRelationshipStatAdjustments.Add(ronaldAdjustments);
        List<int> sennyAdjustments = new List<int> { -3, -2, -10, 2, 3 };
        allyRelationshipStatAdjustments.Add(sennyAdjustments);
        List<int> paulineAdjustments = new List<int> { -1, -5, -10, 5, 1 };
        allyRelationshipStatAdjustments.Add(paulineAdjustments);
        List<int> docAdjustments = new List<int> { -4, -5, -10, 5, 4 };
        allyRelationshipStatAdjustments.Add(docAdjustments);
    }

    /// <summary>
    /// Collects adjustments cumulatively from neutral outward. Band 3 yields [row[3]], band 4
    /// yields [row[3], row[4]], band 1 yields [row[1]], band 0 yields [row[1], row[0]], and band 2
    /// yields an empty list. For row 0 at band 0 the result is [−4, −3].
    /// </summary>
    public List<int> GetAllyRelationshipStatAdjustment(CharacterContainer charToCheckForStatsIn)
    {
        int relPositionIn = GetRelationshipPosition(charToCheckForStatsIn);
        int contractorIDIn = charToCheckForStatsIn.contractorID;
        List<int> relBonusListOut = new List<int>();
        if (relPositionIn > 2)
        {
            for (int j = 3; j <= relPositionIn; j++)
            {
                relBonusListOut.Add(allyRelationshipStatAdjustments[contractorIDIn][j]);
            }
        }
        else if (relPositionIn < 2)
        {
            for (int j = 1; j >= relPositionIn; j--)
            {
                relBonusListOut.Add(allyRelationshipStatAdjustments[contractorIDIn][j]);
            }
        }
        return relBonusListOut;
    }

    /// <summary>
    /// Contractors only; id −1 is skipped. Clears every relationship modifier, sets +1 or −1 on
    /// each stat named by the current band's list, then recalculates. With row 0 at band 0, stats 4
    /// and 3 end at −1.
    /// </summary>
    public void HandleRelationshipChange(CharacterContainer thisCharacterIn, bool removeUtility = true)
    {
        if (thisCharacterIn.contractorID != -1)
        {
            int currentPos = GetRelationshipPosition(thisCharacterIn);
            ZeroOutCharacterStatRelationshipModifier(thisCharacterIn);
            List<int> statAdjustments = GetAllyRelationshipStatAdjustment(thisCharacterIn);
            for (int i = 0; i < statAdjustments.Count; i++)
            {
                bool isPositive = true;
                if (statAdjustments[i] < 0)
                {
                    // A negative entry names stat −value and sets its modifier to −1. Zero counts
                    // as positive, so an entry of 0 sets stat 0 to +1. Modifiers are assigned
                    // rather than added, so they stay within −1..1.
                    int posToAdjust = statAdjustments[i] * -1;
                    thisCharacterIn.charStatsList[posToAdjust].relationshipModifier = -1;
                }
                else
                {
                    int posToAdjust = statAdjustments[i];
                    thisCharacterIn.charStatsList[posToAdjust].relationshipModifier = 1;
                }
            }
            RecalculateCharacter(thisCharacterIn, removeUtility);
        }
    }

    /// <summary>
    /// Clears every stat's relationship modifier so the next band's adjustments start from zero.
    /// </summary>
    public void ZeroOutCharacterStatRelationshipModifier(CharacterContainer thisContainer)
    {
        for (int j = 0; j < thisContainer.charStatsList.Count; j++)
        {
            thisContainer.charStatsList[j].relationshipModifier = 0;
        }
    }

    /// <summary>
    /// Brings every roster member below level 35 up to one below the protagonist, banking stat
    /// points for manual use. The protagonist is visited too; its level difference is negative, so
    /// it is only recalculated and, in the home scene, healed.
    /// </summary>
    public void LevelUpAllDiscoveredAllies()
    {
        Debug.Log("GameDataScript.LevelUpAllies. Method called. Number of allies: " + allAlliesContainerList.Count);
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            if (allAlliesContainerList[i].characterLevel < 35)
            {
                LevelUpAlly(allAlliesContainerList[i], true);
            }
        }
    }

    /// <summary>
    /// Levels one ally up to one level below the protagonist, heals them in the home scene, and
    /// recalculates them.
    /// </summary>
    public void LevelUpAlly(CharacterContainer allyContainerIn, bool isDiscoveredIn)
    {
        int protagCharacterLevel = allAlliesContainerList[0].characterLevel;
        // Target is one level below the protagonist. A protagonist at 10 and an ally at 6 give 3
        // levels to apply; an ally already at 9 or higher gets none.
        int allyLevelToMatch = protagCharacterLevel - 1;
        int levelUpsToApply = allyLevelToMatch - allyContainerIn.characterLevel;

        Debug.Log("GameDataScript.LevelUpAlly. Method called. Ally name: " + allyContainerIn.characterName + " current level: " + allyContainerIn.characterLevel + " number of levels to add: " + levelUpsToApply);

        if (levelUpsToApply > 0)
        {
            // The stat, skill and perk helpers all read the ally's old characterLevel, so the new
            // level is written only after all three have run.
            LevelUpAllyStats(allyContainerIn, true, levelUpsToApply);
            LevelUpAllySkills(allyContainerIn, levelUpsToApply);
            LevelUpAllyPerks(allyContainerIn, levelUpsToApply, isDiscoveredIn);
            allyContainerIn.characterLevel = allyLevelToMatch;
            Debug.Log("GameDataScript.LevelUpAlly. Level up complete for " + allyContainerIn.characterName + " character level is: " + allyContainerIn.characterLevel);
        }
        if (uiManagerScript.sceneName == "HomeScene")
        {
            SetCharCurrentHPToCurrentMax(allyContainerIn);
        }
        RecalculateCharacter(allyContainerIn, true);
    }



    /// <summary>
    /// isAllyDiscoveredIn true banks the points in availableStatPoints. False spends them at once
    /// following contractorStatGainOrder.
    /// </summary>
    public void LevelUpAllyStats(CharacterContainer allyContainerIn, bool isAllyDiscoveredIn, int numberOfLevelsToApplyToAllyIn)
    {
        if (isAllyDiscoveredIn)
        {
            allyContainerIn.availableStatPoints += GetNumberOfStatPointsFromAllyLevelUp(allyContainerIn, numberOfLevelsToApplyToAllyIn);
        }
        else
        {
            int numPointsToAdd = GetNumberOfStatPointsFromAllyLevelUp(allyContainerIn, numberOfLevelsToApplyToAllyIn);
            Debug.Log("GameDataScript.LevelUpAllyStats. Discovered ally " + allyContainerIn.characterName + " number of stats gained from level: " + numPointsToAdd);
            List<int> statIncreases = new List<int> { 0, 0, 0, 0, 0, 0 };
            for (int i = 0; i < numPointsToAdd; i++)
            {
                // Past the end of the gain order, counting restarts from its start once. With a
                // 4-entry order, points 5–8 reuse entries 0–3.
                if (i >= allyContainerIn.contractorStatGainOrder.Count)
                {
                    statIncreases[allyContainerIn.contractorStatGainOrder[i - allyContainerIn.contractorStatGainOrder.Count]]++;
                }
                else
                {
                    statIncreases[allyContainerIn.contractorStatGainOrder[i]]++;
                }
            }
            for (int i = 0; i < statIncreases.Count; i++)
            {
                // Changes base stats only, so final values need a later RecalculateCharacter,
                // which LevelUpAlly performs.
                allyContainerIn.charStatsList[i].baseStatValue += statIncreases[i];
            }
        }
    }

    /// <summary>
    /// Counts stat points earned by a level as level / 3, plus one if level mod 3 is 2, matching
    /// stat levels 2, 5, 8… in LevelUpCharacter. Going from level 5 (2 points) to level 8 (3
    /// points) gives a difference of 1.
    /// </summary>
    public int GetNumberOfStatPointsFromAllyLevelUp(CharacterContainer allyContainerIn, int levelUpsToApplyIn)
    {
        int numStatPointsBefore = allyContainerIn.characterLevel / 3;
        if (allyContainerIn.characterLevel % 3 == 2)
        {
            numStatPointsBefore += 1;
        }
        int numStatPointsAfter = (allyContainerIn.characterLevel + levelUpsToApplyIn) / 3;
        if ((allyContainerIn.characterLevel + levelUpsToApplyIn) % 3 == 2)
        {
            numStatPointsAfter += 1;
        }
        Debug.Log("GameDataScript.GetNumberOfStatPointsFromAllyLevelUp. " + allyContainerIn.characterName + " /before: " + numStatPointsBefore + " /after: " + numStatPointsAfter);
        return numStatPointsAfter - numStatPointsBefore;
    }

    /// <summary>
    /// Splits each crossed level's skill steps between manual points and weighted automatic gains,
    /// then applies the automatic gains clamped at maxSkillLevel.
    /// </summary>
    public void LevelUpAllySkills(CharacterContainer allyContainerIn, int numberOfLevelsToApplyIn)
    {
        int allyCharacterLevel = allyContainerIn.characterLevel;
        int totalSkillsToAdd = 0;
        int totalSkillsAssigned = 0;
        int autoSkillsToAdd = 0;
        // For each level crossed, the steps the protagonist needed at that level, minus the
        // reserved 2, go to automatic spreading; the reserved 2 go to availableSkillPoints. From
        // level 4 with 2 levels, i runs 3 and 4, giving (8 − 2) + (9 − 2) = 13 automatic points
        // and 4 reserved.
        for (int i = allyCharacterLevel - 1; i < allyCharacterLevel + numberOfLevelsToApplyIn - 1; i++)
        {
            totalSkillsToAdd += GetSkillGainsRequiredForCharacterLevelUp(i) - allySkillPointsReservedForManualAllocation;
            autoSkillsToAdd += allySkillPointsReservedForManualAllocation;
        }
        Debug.Log("GameDataScript.LevelUpAllySkills. Number of skills to add: " + totalSkillsToAdd + " reserved for manual allocation: " + allySkillPointsReservedForManualAllocation);
        allyContainerIn.availableSkillPoints += autoSkillsToAdd;
        // Plus four manual points for each multiple of 3 crossed, from AddAllyBonusSkillPoints.
        allyContainerIn.availableSkillPoints += AddAllyBonusSkillPoints(allyContainerIn, numberOfLevelsToApplyIn);
        List<Vector2> skillGainWeightings = new List<Vector2>();

        if (allyContainerIn.contractorSkillGainProgress == null)
        {
            Debug.LogWarning("GameDataScript.LevelUpAllySkills. Contractor Skill gain progress is NULL");
        }
        if (allyContainerIn.contractorSkillGainWeighting == null)
        {
            Debug.LogWarning("GameDataScript.LevelUpAllySkills. Contractor Skill gain weighting is NULL");
        }
        // Each skill's score is its carried progress plus its weighting × total. The skill index
        // is stored in y so it survives sorting.
        for (int i = 0; i < allyContainerIn.contractorSkillGainWeighting.Count; i++)
        {
            skillGainWeightings.Add(new Vector2(allyContainerIn.contractorSkillGainProgress[i] + (allyContainerIn.contractorSkillGainWeighting[i] * totalSkillsToAdd), i));
        }
        List<int> skillIncreases = new List<int> { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < skillGainWeightings.Count; i++)
        {
            // Whole parts are granted at once and only the fraction is kept: a score of 2.7 grants
            // 2 and leaves 0.7.
            if (skillGainWeightings[i].x >= 1)
            {
                int intSkillIncrease = (int)skillGainWeightings[i].x;
                skillIncreases[i] += intSkillIncrease;
                totalSkillsAssigned += intSkillIncrease;
                skillGainWeightings[i] = new Vector2(skillGainWeightings[i].x - intSkillIncrease, skillGainWeightings[i].y);
            }
        }
        // Points lost to rounding are handed out one each to the skills with the largest remaining
        // fractions.
        int toPlace = totalSkillsToAdd - totalSkillsAssigned;
        if (toPlace > 0)
        {
            // Insertion sort into descending order of fraction. The strict comparison keeps tied
            // skills in their original order.
            for (int j = 1; j < skillGainWeightings.Count; j++)
            {
                Vector2 temp = skillGainWeightings[j];
                int countDown = j - 1;
                while (countDown >= 0 && skillGainWeightings[countDown].x < temp.x)
                {
                    skillGainWeightings[countDown + 1] = skillGainWeightings[countDown];
                    countDown -= 1;
                }
                skillGainWeightings[countDown + 1] = temp;
            }
            for (int i = 0; i < toPlace; i++)
            {
                // y holds the original skill index, so each leftover point lands on the right
                // skill after sorting.
                skillIncreases[(int)skillGainWeightings[i].y] += 1;
            }
        }
        int totalSkillPioints = 0;
        for (int i = 0; i < allyContainerIn.charSkillList.Count; i++)
        {
            totalSkillPioints = skillIncreases[i];
            // Clamps at maxSkillLevel: a skill at 138 that is offered 5 gains only 2.
            if(allyContainerIn.charSkillList[i].baseSkillValue + allyContainerIn.charSkillList[i].gainedSkillValue + totalSkillPioints > maxSkillLevel)
            {
                allyContainerIn.charSkillList[i].gainedSkillValue += (maxSkillLevel - (allyContainerIn.charSkillList[i].baseSkillValue + allyContainerIn.charSkillList[i].gainedSkillValue));
            }
            else
            {
                allyContainerIn.charSkillList[i].gainedSkillValue += skillIncreases[i];
            }
        }
    }

    /// <summary>
    /// One bonus cycle for each multiple of 3 crossed. Level 4 to 6 crosses 6 and gives 4 points;
    /// level 4 to 5 gives none.
    /// </summary>
    public int AddAllyBonusSkillPoints(CharacterContainer allyContainerIn, int levelUpsToApplyIn)
    {
        int numSkillPointsBefore = allyContainerIn.characterLevel / 3;
        int numSkillPointsAfter = (allyContainerIn.characterLevel + levelUpsToApplyIn) / 3;
        int bonusCyclesToApply = numSkillPointsAfter - numSkillPointsBefore;
        int bonusSkillPointsOut = bonusCyclesToApply * bonusSkillPointsPerCycle;
        Debug.Log("GameDataScript.AddAllyBonusSkillPoints. Number of bonus skill points for " + allyContainerIn + " is: " + bonusSkillPointsOut);
        return bonusSkillPointsOut;
    }

    /// <summary>
    /// Perk points are counted as (level − 1) / 3, matching perk levels 4, 7, 10…. From level 4 to
    /// 7 the count goes from 1 to 2, giving one point.
    /// </summary>
    public void LevelUpAllyPerks(CharacterContainer allyContainerIn, int numberOfLevelsToApplyToAlly, bool isDiscoveredIn)
    {
        int characterLevel = allyContainerIn.characterLevel;
        int numPerksBefore = (characterLevel - 1) / 3;
        int newCharacterLevel = characterLevel + numberOfLevelsToApplyToAlly;
        int numPerksAfter = (newCharacterLevel - 1) / 3;
        int perksToAdd = numPerksAfter - numPerksBefore;
        Debug.Log("GameDataScript.LevelUpAllyPerks. " + allyContainerIn.characterName + " has gained: " + perksToAdd);
        allyContainerIn.availablePerkPoints += perksToAdd;
    }

    /// <summary>
    /// Links stats to base skills: stat 1 → skills 0 and 2; stat 0 → skills 3, 4 and 5; stat 3 →
    /// skills 1 and 8; stat 2 → skills 6 and 7.
    /// </summary>
    public void CalculateBaseSkillValues(CharacterContainer thisCharacterContainer)
    {
        thisCharacterContainer.charSkillList[0].baseSkillValue = CalculateBaseMeleeSkill(thisCharacterContainer.charStatsList[1].finalStatValue);
        thisCharacterContainer.charSkillList[2].baseSkillValue = CalculateBaseThrowingSkill(thisCharacterContainer.charStatsList[1].finalStatValue);
        thisCharacterContainer.charSkillList[3].baseSkillValue = CalculateBaseBypassSkill(thisCharacterContainer.charStatsList[0].finalStatValue);
        thisCharacterContainer.charSkillList[4].baseSkillValue = CalculateBaseCraftingSkill(thisCharacterContainer.charStatsList[0].finalStatValue);
        thisCharacterContainer.charSkillList[5].baseSkillValue = CalculateBaseMedicineSkill(thisCharacterContainer.charStatsList[0].finalStatValue);
        thisCharacterContainer.charSkillList[1].baseSkillValue = CalculateBaseFirearmsSkill(thisCharacterContainer.charStatsList[3].finalStatValue);
        thisCharacterContainer.charSkillList[8].baseSkillValue = CalculateBaseSurveillanceSkill(thisCharacterContainer.charStatsList[3].finalStatValue);
        thisCharacterContainer.charSkillList[6].baseSkillValue = CalculateBaseTradeSkill(thisCharacterContainer.charStatsList[2].finalStatValue);
        thisCharacterContainer.charSkillList[7].baseSkillValue = CalculateBasePresenceSkill(thisCharacterContainer.charStatsList[2].finalStatValue);
    }

    /// <summary>
    /// Recomputes each final skill with the difficulty multiplier, clamps non-player-controlled
    /// characters at 140, and refreshes trade prices when the player character changes.
    /// </summary>
    public void CalculateFinalSkillValues(CharacterContainer thisCharacterContainer)
    {
        for (int i = 0; i < thisCharacterContainer.charSkillList.Count; i++)
        {
            thisCharacterContainer.charSkillList[i].RecalculateFinalSkillValue(thisCharacterContainer.difficultySkillMultiplier);
            if (!thisCharacterContainer.isPlayerControlled)
            {
                if (thisCharacterContainer.charSkillList[i].finalSkillValue > 140)
                {
                    thisCharacterContainer.charSkillList[i].finalSkillValue = 140;
                }
            }
        }
        // Only the player character's recalculation updates shop multipliers, and only when the
        // roster is not empty, since the multiplier code indexes it.
        if (thisCharacterContainer.isPlayerCharacter)
        {
            if (allAlliesContainerList.Count > 0)
            {
                CalculateBuyAndSellMultipliers();
            }
        }
    }

    /// <summary>
    /// All nine base-skill helpers compute stat × skillPointsPerStat + 15; they differ only in
    /// which stat CalculateBaseSkillValues passes in.
    /// </summary>
    public int CalculateBaseMeleeSkill(int powerIn)
    {
        int skillOut = (powerIn * skillPointsPerStat) + 15;
        return skillOut;
    }

    public int CalculateBaseThrowingSkill(int powerIn)
    {
        int skillOut = (powerIn * skillPointsPerStat) + 15;
        return skillOut;
    }

    public int CalculateBaseBypassSkill(int utilityIn)
    {
        int skillOut = (utilityIn * skillPointsPerStat) + 15;
        return skillOut;
    }

    public int CalculateBaseCraftingSkill(int utilityIn)
    {
        int skillOut = (utilityIn * skillPointsPerStat) + 15;
        return skillOut;
    }

    public int CalculateBaseMedicineSkill(int utilityIn)
    {
        int skillOut = (utilityIn * skillPointsPerStat) + 15;
        return skillOut;
    }

    public int CalculateBaseFirearmsSkill(int witsIn)
    {
        int skillout = (witsIn * skillPointsPerStat) + 15;
        return skillout;
    }

    public int CalculateBaseSurveillanceSkill(int witsIn)
    {
        int skillout = (witsIn * skillPointsPerStat) + 15;
        return skillout;
    }

    public int CalculateBaseTradeSkill(int charismaIn)
    {
        int skillout = (charismaIn * skillPointsPerStat) + 15;
        return skillout;
    }

    public int CalculateBasePresenceSkill(int charismaIn)
    {
        int skillout = (charismaIn * skillPointsPerStat) + 15;
        return skillout;
    }

    /// <summary>
    /// Sets buy and sell multipliers from the best eligible trade skill.
    /// </summary>
    public void CalculateBuyAndSellMultipliers()
    {
        Vector2 charWithHighestTradeSkill = new Vector2(-1, -1);
        // Resting characters count but busy ones do not, and the protagonist is always eligible.
        // If nobody qualifies, the protagonist's value is used.
        charWithHighestTradeSkill = GetHighestPartySkillLevelPositionAndValue(6, true, false);
        if (charWithHighestTradeSkill.x == -1)
        {
            charWithHighestTradeSkill.x = 0;
            charWithHighestTradeSkill.y = allAlliesContainerList[0].charSkillList[6].finalSkillValue;
        }
        Debug.Log("GameDataScript.CalculateBuyAndSellMultipliers. Highest trade skill: " + allAlliesContainerList[(int)charWithHighestTradeSkill.x].charSkillList[6].finalSkillValue);
        // Trade 60 gives buy 1.8 − 0.3 = 1.5 and sell 0.2 + 0.3 = 0.5. Buy bottoms out at 1 and
        // sell tops out at 1 from trade 160 upward.
        buyValueMultiplier = baseBuyMultiplier - (allAlliesContainerList[(int)charWithHighestTradeSkill.x].charSkillList[6].finalSkillValue / 200f);
        sellValueMultiplier = baseSellMultiplier + (allAlliesContainerList[(int)charWithHighestTradeSkill.x].charSkillList[6].finalSkillValue / 200f);
        if (buyValueMultiplier < 1)
        {
            buyValueMultiplier = 1;
        }
        if (sellValueMultiplier > 1)
        {
            sellValueMultiplier = 1;
        }
    }

    public void SetCharCurrentHPToCurrentMax(CharacterContainer charContainerIn)
    {
        charContainerIn.RestoreCurrentHP();
    }

    /// <summary>
    /// Skips stat recalculation, so final stat values must already be on the loaded container.
    /// CalculateFinalSkillValues runs before the container is in the roster, so the multipliers are
    /// recomputed explicitly after it is appended. Because it appends, the protagonist sits at
    /// index 0 only if the lists were empty.
    /// </summary>
    public void CalculateLoadedProtagonistCharacterContainer(CharacterContainer loadedCharacterContainerIn)
    {
        CalculateDerivedStats(loadedCharacterContainerIn);
        CalculateBaseSkillValues(loadedCharacterContainerIn);
        CalculateFinalSkillValues(loadedCharacterContainerIn);
        CalculateCommandBonus(loadedCharacterContainerIn);
        allAlliesContainerList.Add(loadedCharacterContainerIn);
        currentLevelAllyList.Add(loadedCharacterContainerIn);
        CalculateBuyAndSellMultipliers();
        Debug.Log("CalculateLoadedProtagonistCharacterContainer. Number of elements in all allies: " + allAlliesContainerList.Count + " current Level allies: " + currentLevelAllyList.Count);
    }

    /// <summary>
    /// Creates the starting protagonist and resets both roster lists so it becomes entry 0 of each,
    /// then sets starting cash from the difficulty table.
    /// </summary>
    public void PrepareMainCharacterForCharacterCreation()
    {
        Debug.Log("GDS.PrepareMainCharacterForCharacterCreation. Method called");
        allAlliesContainerList = new List<CharacterContainer>();
        currentLevelAllyList = new List<CharacterContainer>();
        ///Stats
        List<int> statList = new List<int> { 3, 3, 3, 3, 3, 3 };
        // Six stats at 3 each.
        List<Stat> playerStats = new List<Stat>();
        for (int i = 0; i < statList.Count; i++)
        {
            Stat stat = new Stat(statList[i]);
            playerStats.Add(stat);
        }
        ///Skills
        List<Skill> playerSkills = new List<Skill>();
        // Nine skills, all built with zero arguments; base values come only when the character is
        // recalculated.
        for (int i = 0; i < 9; i++)
        {
            Skill skill = new Skill(0, 0, 0, 0);
            playerSkills.Add(skill);
        }
        ///Items
        ///Weapons, Equipment, Armour, Ammo, Components
        List<Item> charWeapons = new List<Item>();
        List<Item> charEquipment = new List<Item>();
        List<Item> charArmour = new List<Item>();
        List<Item> charAmmo = new List<Item>();
        List<Item> charComponents = new List<Item>();
        List<Item> charMiscItems = new List<Item>();

        List<Item> charSelectedItems = new List<Item>();
        List<Item> charEquippedUtilityItems = new List<Item>();
        Item armour = null;
        if (itemDataBase == null)
        {
            Debug.Log("GameDataScript.PrepareMainCharacterForCharacterCreation. Item data base is null");
        }
        // Starting kit: item 0 and item 61 selected, 7 of item 3 selected, 36 of item 5 as ammo,
        // and item 4 as armour.
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(0));
        charAmmo.Add(itemDataBase.CopyAndReturnItem(5, 36));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(61));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(3, 7));
        armour = itemDataBase.CopyAndReturnItem(4);

        List<bool> permaStartingPerkStates = new List<bool>();
        for (int i = 0; i < Enums.numberOfPerks; i++)
        {
            if (i == 23)
            {
                permaStartingPerkStates.Add(true);
            }
            permaStartingPerkStates.Add(false);
        }
        List<InjuryV2> charInjuries = new List<InjuryV2>();
        CharacterContainer protag = new CharacterContainer("Sam Contino", 1, 0, true, true, 0, "Protagonist", Resources.Load<Sprite>("CharacterPortraits/ProtagonistPortrait"), playerStats, 7, 0f, 0, 0f, 0f, playerSkills, 15, permaStartingPerkStates, 0, charInjuries, charWeapons, charEquipment, charArmour, charAmmo, charComponents, charMiscItems, charSelectedItems, charEquippedUtilityItems, armour);
        allAlliesContainerList.Add(protag);
        currentLevelAllyList.Add(protag);
        // Starting cash depends only on the chosen difficulty.
        cash = DifficultyManager.playerStartingCash[DifficultyManager.gameDifficulty];
    }

    /// <summary>
    /// Builds one faction-1 enemy with fixed stats, base-15 skills, stock items and a random
    /// single-letter name, and appends it to the enemy list without recalculating it.
    /// </summary>
    public void GenerateEnemy()
    {
        List<int> statList = new List<int> { 5, 4, 5, 5, 2, 3 };
        List<Stat> playerStats = new List<Stat>();
        for (int i = 0; i < statList.Count; i++)
        {
            Stat stat = new Stat(statList[i]);
            playerStats.Add(stat);
        }
        ///Skills
        List<Skill> playerSkills = new List<Skill>();
        for (int i = 0; i < 9; i++)
        {
            Skill skill = new Skill(15, 0, 0, 0);
            playerSkills.Add(skill);
        }
        ///Items
        ///Weapons, Equipment, Armour, Ammo, Components
        List<Item> charWeapons = new List<Item>();
        List<Item> charEquipment = new List<Item>();
        List<Item> charArmour = new List<Item>();
        List<Item> charAmmo = new List<Item>();
        List<Item> charComponents = new List<Item>();
        List<Item> charMiscItems = new List<Item>();
        List<Item> charSelectedItems = new List<Item>();
        List<Item> charEquippedUtilityItems = new List<Item>();
        Item armour = itemDataBase.CopyAndReturnItem(4);
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(1));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(21));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(40));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(0));
        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(10));
        List<bool> permaStartingPerkStates = new List<bool>();
        for (int i = 0; i < Enums.numberOfPerks; i++)
        {
            permaStartingPerkStates.Add(false);
        }
        List<InjuryV2> charInjuries = new List<InjuryV2>();
        List<string> namesList = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q" };
        // Random.Range with int arguments excludes the upper bound, so every index in the name
        // list can be drawn.
        int numberGenerated = Random.Range(0, namesList.Count);
        CharacterContainer enemyOne = new CharacterContainer(namesList[numberGenerated], 1, 1, false, false, 0, "SurvivalistSoldierF", Resources.Load<Sprite>("CharacterPortraits/EnemyPortrait"), playerStats, 5, 0f, 0, 0f, 0f, playerSkills, 10, permaStartingPerkStates, 0, charInjuries, charWeapons, charEquipment, charArmour, charAmmo, charComponents, charMiscItems, charSelectedItems, charEquippedUtilityItems, armour);
        enemyOne.aiBehaviourType = 0;
        enemyOne.leadershipLevel = 0;
        currentLevelCriminalContainerList.Add(enemyOne);
    }

    /// <summary>
    /// Flips a character's melee default, with id −1 mapped to position 6. There is no range check.
    /// </summary>
    public void ToggleDefaultWeapon(int characterIDIn)
    {
        if (characterIDIn == -1)
        {
            characterIDIn = 6;
        }
        if (defaultToMeleeList[characterIDIn])
        {
            defaultToMeleeList[characterIDIn] = false;
        }
        else
        {
            defaultToMeleeList[characterIDIn] = true;
        }
    }

    /// <summary>
    /// Ids beyond the list default to melee (true) instead of failing.
    /// </summary>
    public bool IsMeleeDefaultWeapon(int characterIDIn)
    {
        ///Default for character 6 is the main protagonist, who is stored at position 2 in teh save game but at 6 in this list
        if (characterIDIn == -1)
        {
            characterIDIn = 6;
        }
        if (characterIDIn < defaultToMeleeList.Count)
        {
            return defaultToMeleeList[characterIDIn];
        }
        return true;
    }

    public void ToggleLethalityDefault(int characterIDIn)
    {
        if (characterIDIn == -1)
        {
            ///Default for character 6 is the main protagonist, who is stored at position 2 in teh save game but at 6 in this list
            characterIDIn = 6;
        }
        if (defaultToLethal[characterIDIn])
        {
            defaultToLethal[characterIDIn] = false;
        }
        else
        {
            defaultToLethal[characterIDIn] = true;
        }
    }

    public bool IsLethalDefault(int characterIDIn)
    {
        if (characterIDIn == -1)
        {
            characterIDIn = 6;
        }
        return defaultToLethal[characterIDIn];
    }

    /// <summary>
    /// Flips whether items are repaired automatically before contractor encounters.
    /// </summary>
    public void ToggleAutoRepairTeamEquipped()
    {
        if (autoRepairTeamEquipped)
        {
            autoRepairTeamEquipped = false;
        }
        else
        {
            autoRepairTeamEquipped = true;
        }
    }

    /// <summary>
    /// Rebuilds each saved contractor from template data, overwrites it with saved values,
    /// recalculates it, adds it to the roster and, if flagged, to the active team, then applies
    /// relationship modifiers.
    /// </summary>
    public void LoadContractors(List<ContractorSaveData> retrievedContractorsIn)
    {
        Debug.Log("GameDataScript.LoadContractors. Method called. Number of contractors is: " + retrievedContractorsIn.Count + " number of elements in all allies list: " + allAlliesContainerList.Count);
        for (int i = 0; i < retrievedContractorsIn.Count; i++)
        {
            ContractorSaveData thisAlly = retrievedContractorsIn[i];
            // Built without starting equipment; the saved items below replace the template's.
            CharacterContainer thisContractor = GenerateContractor(thisAlly.contractorId, false);
            thisContractor.contractorID = thisAlly.contractorId;
            thisContractor.reputation = thisAlly.relationship;
            thisContractor.characterLevel = thisAlly.contractorLevel;
            // Saved levels above 35 are capped.
            if (thisContractor.characterLevel > 35)
            {
                thisContractor.characterLevel = 35;
            }
            thisContractor.hitPointsCurrent = thisAlly.currentHP;
            thisContractor.maxHitPointsPenalty = thisAlly.maxHitPointsPenalty;
            thisContractor.isAvailableForCombatMissions = true;
            thisContractor.fullCharacterPortrait = Resources.Load<Sprite>("CharacterPortraits/FullCharacterPortraits/" + thisContractor.characterName);
            thisContractor.isOnCurrentTeam = thisAlly.isOnCurrentTeam;
            thisContractor.isResting = thisAlly.canAutonomouslySwitchToLethal;
            thisContractor.canAutonomouslySwitchToNonLethal = thisAlly.canAutonomouslySwitchToNonLethal;
            thisContractor.charInjuries = thisAlly.injuries;
            // Saved base stats overwrite by position; stats beyond the saved list keep their
            // template values. Gained skills below follow the same rule.
            for (int j = 0; j < thisAlly.currentBaseStatList.Count; j++)
            {
                thisContractor.charStatsList[j].baseStatValue = thisAlly.currentBaseStatList[j];
            }
            thisContractor.availableStatPoints = thisAlly.availableStatPoints;
            Debug.Log("GameDataScript.LoadContractors. Method called. Available stat points: " + thisAlly.availableStatPoints + " skill points: " + thisAlly.availableSkillPoints);
            thisContractor.availableSkillPoints = thisAlly.availableSkillPoints;
            for (int j = 0; j < thisAlly.gainedSkills.Count; j++)
            {
                thisContractor.charSkillList[j].gainedSkillValue = thisAlly.gainedSkills[j];
            }
            thisContractor.contractorSkillGainProgress = thisAlly.skillGainProgressList;
            thisContractor.charPerkList = thisAlly.ownedPerksList;
            // A shorter saved perk list is padded with false so later perk indexing stays in
            // range.
            if (thisContractor.charPerkList.Count < Enums.numberOfPerks)
            {
                int numberToAdd = Enums.numberOfPerks - thisContractor.charPerkList.Count;
                Debug.Log("GameDataScript.LoadProtagonistPerks. Not enough perk bools. Adding: " + numberToAdd);
                for (int j = 0; j < numberToAdd; j++)
                {
                    thisContractor.charPerkList.Add(false);
                }
                Debug.Log("LoadSaveManager.LoadProtagonistPerks. Total perks: " + Enums.numberOfPerks + " perk bools: " + thisContractor.charPerkList.Count);
            }
            // Perk 44 raises equipped slots to 3.
            if (thisContractor.charPerkList[44])
            {
                thisContractor.maxEquippedSlots = 3;
            }
            thisContractor.availablePerkPoints = thisAlly.availablePerkPoints;
            Item armour = GetItemFromItemSaveData(thisAlly.contractorArmour);
            thisContractor.equippedArmor = armour;
            List<Item> equippedWeaponsList = new List<Item>();
            for (int j = 0; j < thisAlly.contractorSelectedItems.Count; j++)
            {
                equippedWeaponsList.Add(GetItemFromItemSaveData(thisAlly.contractorSelectedItems[j]));
            }
            thisContractor.charSelectedItemsList = equippedWeaponsList;
            // Inventory items are sorted into sub-lists by the last digit of their id, merging
            // stackables.
            for (int j = 0; j < thisAlly.contractorInventory.Count; j++)
            {
                Item thisSavedItem = GetItemFromItemSaveData(thisAlly.contractorInventory[j]);
                AddItemToAllyInventory(thisSavedItem, thisContractor.charInventoryList);
            }
            //Write equipped utility items to thos character's container
            for (int j = 0; j < thisAlly.contractorEquippedUtilityItems.Count; j++)
            {
                thisContractor.equippedUtilityItems.Add(GetItemFromItemSaveData(thisAlly.contractorEquippedUtilityItems[j]));
            }
            // Utility bonuses are added before recalculation so derived values include them. false
            // keeps the loaded utility items in place.
            thisContractor.AddBonusesFromUtilityItems();
            RecalculateCharacter(thisContractor, false);
            allAlliesContainerList.Add(thisContractor);
            if (thisContractor.isOnCurrentTeam)
            {
                currentLevelAllyList.Add(thisContractor);
            }
            // Relationship modifiers come last, which recalculates the character a second time.
            HandleRelationshipChange(thisContractor, false);
        }
    }


    /// <summary>
    /// Returns null when no roster member has the id.
    /// </summary>
    public CharacterContainer ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(int allyIDIn)
    {
        int contractorPosition = FindAndReturnContractorPositionInAllAlliesListByID(allyIDIn);
        if (contractorPosition > -1 && contractorPosition < allAlliesContainerList.Count)
        {
            return allAlliesContainerList[contractorPosition];
        }
        return null;
    }

    /// <summary>
    /// Returns the last matching index, or −1 with a warning when there is none.
    /// </summary>
    public int FindAndReturnContractorPositionInAllAlliesListByID(int passedContractorID)
    {
        int contractorId = -1;
        for (int j = 0; j < allAlliesContainerList.Count; j++)
        {
            if (allAlliesContainerList[j].contractorID == passedContractorID)
            {
                contractorId = j;
            }
        }
        if (contractorId == -1)
        {
            Debug.LogWarning("GameDataScript.FindAndReturnContractorIDInAllAlliesList. Could not find contractor with id: " + passedContractorID);
            return -1;
        }
        return contractorId;
    }


    /// <summary>
    /// New contractor: generated with starting equipment and levelled to one below the protagonist
    /// with stats spent automatically. The city map is then told the ally was found, and ids 0–5
    /// each unlock a diary entry.
    /// </summary>
    public void AddContractorToAllAlliesList(int contractorID)
    {
        Debug.Log("GameDataScript.AddContractorToTheRoster. Method called. Contractor ID is: " + contractorID);
        allAlliesContainerList.Add(GenerateContractor(contractorID, true));
        LevelUpAlly(allAlliesContainerList[allAlliesContainerList.Count - 1], false);
        cityMapDataScript.HandleRevealedAllyBeingFound(contractorID);

        //Handle diary/newspaper unlock
        if (contractorID == 3)
        {
            diaryNewsDatabase.UnlockDiaryEntry(2);
        }
        else if (contractorID == 5)
        {
            diaryNewsDatabase.UnlockDiaryEntry(3);
        }
        else if (contractorID == 0)
        {
            diaryNewsDatabase.UnlockDiaryEntry(5);
        }
        else if (contractorID == 1)
        {
            diaryNewsDatabase.UnlockDiaryEntry(6);
        }
        else if (contractorID == 4)
        {
            diaryNewsDatabase.UnlockDiaryEntry(4);
        }
        else if (contractorID == 2)
        {
            diaryNewsDatabase.UnlockDiaryEntry(7);
        }
    }

    /// <summary>
    /// Adds every roster match without checking the team, so calling it twice adds the character
    /// twice.
    /// </summary>
    public void AddAllyToCurrentTeam(int characterIDIn)
    {
        Debug.Log("GamedataScript.AddAllyToCurrentTeam. Method called. ID: " + characterIDIn);
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            if (allAlliesContainerList[i].contractorID == characterIDIn)
            {
                currentLevelAllyList.Add(allAlliesContainerList[i]);
                Debug.Log("GamedataScript.RemoveAllyFromCurrentTeam. Added character id: " + characterIDIn + " from position: " + i);
            }
        }
    }

    /// <summary>
    /// Removes team entries whose contractor id matches. The roster is untouched and
    /// isOnCurrentTeam is not changed here.
    /// </summary>
    public void RemoveAllyFromCurrentTeam(int characterIDIn)
    {
        Debug.Log("GamedataScript.RemoveAllyFromCurrentTeam. Method called. ID: " + characterIDIn);
        for (int i = 0; i < currentLevelAllyList.Count; i++)
        {
            if (currentLevelAllyList[i].contractorID == characterIDIn)
            {
                currentLevelAllyList.RemoveAt(i);
                Debug.Log("GamedataScript.RemoveAllyFromCurrentTeam. Removed character id: " + characterIDIn + " from position: " + i);
            }
        }
    }

    /// <summary>
    /// Builds a contractor container from template data, with default items, optional starting
    /// gear, the starting perk and the template's growth settings.
    /// </summary>
    public CharacterContainer GenerateContractor(int contractorIdIn, bool includeStartingEquipmentIn)
    {
        ContractorData contractor = allyDataHolder.GetContractor(contractorIdIn);
        // Only the first stat set and the first gained-skill set in the contractor data are used.
        List<int> statInfo = contractor.characterStats[0];
        List<Stat> stats = new List<Stat>();
        for (int j = 0; j < statInfo.Count; j++)
        {
            Stat stat = new Stat(statInfo[j]);
            stats.Add(stat);
        }
        ///Skills
        List<int> skillInfo = contractor.characterGainedSkills[0];
        List<Skill> skills = new List<Skill>();
        for (int j = 0; j < 9; j++)
        {
            Skill skill = new Skill(0, skillInfo[j], 0, 0);
            skills.Add(skill);
        }

        ///Items
        ///Weapons, Equipment, Armour, Ammo, Components
        List<Item> charWeapons = new List<Item>();
        List<Item> charEquipment = new List<Item>();
        List<Item> charArmour = new List<Item>();
        List<Item> charAmmo = new List<Item>();
        List<Item> charComponents = new List<Item>();
        List<Item> charMiscItems = new List<Item>();
        List<Item> charSelectedItems = new List<Item>();
        List<Item> charEquippedUtilityItems = new List<Item>();
        // Every contractor gets item 4 as armour and item 0 as a selected item, the same defaults
        // the protagonist starts with.
        Item armour = itemDataBase.CopyAndReturnItem(4);


        charSelectedItems.Add(itemDataBase.CopyAndReturnItem(0));
        if (includeStartingEquipmentIn)
        {
            ///We only want to give contractors their starting equipment if they're brand new. This is so we don't end up with 15 unlucky charms in a save game further on down the road;
            List<Item> contractorStartingEquipment = allyDataHolder.GetContractorStartingEquipment(contractor.contractorId);
            for (int i = 0; i < contractorStartingEquipment.Count; i++)
            {
                // Item types 0–2 go to selected items, 3 to equipment and 5 to ammo; any other
                // type is dropped.
                if (contractorStartingEquipment[i].itemType == 0 || contractorStartingEquipment[i].itemType == 1 || contractorStartingEquipment[i].itemType == 2)
                {
                    charSelectedItems.Add(contractorStartingEquipment[i]);
                }
                else if (contractorStartingEquipment[i].itemType == 3)
                {
                    charEquipment.Add(contractorStartingEquipment[i]);
                }
                else if (contractorStartingEquipment[i].itemType == 5)
                {
                    charAmmo.Add(contractorStartingEquipment[i]);
                }
            }
        }
        List<bool> permaStartingPerkStates = new List<bool>();
        for (int i = 0; i < Enums.numberOfPerks; i++)
        {
            permaStartingPerkStates.Add(false);
        }
        // startingPerkNumber must be below Enums.numberOfPerks, since it indexes the freshly built
        // list.
        permaStartingPerkStates[contractor.startingPerkNumber] = true;
        List<InjuryV2> charInjuries = new List<InjuryV2>();
        string fullCharacterPortraitLocation = "CharacterPortraits/" + contractor.characterName;
        string characterModelLocation = contractor.characterName;
        // A newly met contractor 3 uses portrait and model paths with a "C" suffix; loaded copies
        // use the plain paths.
        if (contractorIdIn == 3 && includeStartingEquipmentIn)
        {
            fullCharacterPortraitLocation = "CharacterPortraits/" + contractor.characterName + "C";
            characterModelLocation = contractor.characterName + "C";
            Debug.Log("GameDataScript.GenerateContractor. Switching arcadi to civilian version.");
        }
        Sprite fullCharacterPortrait = Resources.Load<Sprite>(fullCharacterPortraitLocation);
        CharacterContainer thisContractor = new CharacterContainer(contractor.characterName, 1, 0, false, true, 0, characterModelLocation, fullCharacterPortrait, stats, 0, 0f, 0, 0f, 0f, skills, 0, permaStartingPerkStates, 0, charInjuries, charWeapons, charEquipment, charArmour, charAmmo, charComponents, charMiscItems, charSelectedItems, charEquippedUtilityItems, armour);
        thisContractor.contractorID = contractorIdIn;
        // Base hire cost 100 is set before SetContractorHireCost runs.
        thisContractor.contractorBaseHireCost = 100;
        thisContractor.SetContractorHireCost();
        thisContractor.canAutonomouslySwitchToLethal = contractor.canAutonomouslySwitchToLethal;
        thisContractor.canAutonomouslySwitchToNonLethal = contractor.canAutonomouslySwitchToNonLethal;
        thisContractor.isAvailableForCombatMissions = true;
        thisContractor.contractorSkillGainWeighting = contractor.skillGainWeighting;
        thisContractor.contractorStatGainOrder = contractor.statGainOrder;
        thisContractor.contractorSkillGainProgress = contractor.skillGainProgress;
        thisContractor.attitudeToKilling = contractor.attitudeToKilling;
        return thisContractor;
    }

    /// <summary>
    /// Finds the strictly highest final value of one skill; ties keep the earlier index. Index 0 is
    /// always eligible, while others are skipped when resting or unavailable unless the matching
    /// flag allows them. Returns (index, value), or (−1, −1) for an empty roster.
    /// </summary>
    public Vector2 GetHighestPartySkillLevelPositionAndValue(int skillPosIn, bool checkRestingCharactersIn, bool checkBusyCharactersIn)
    {
        int skillLevel = -1;
        int positionToReturn = -1;
        CharacterContainer charContainer;
        bool isValidCharacter = true;
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            charContainer = allAlliesContainerList[i];
            isValidCharacter = true;
            if (charContainer.charSkillList[skillPosIn].finalSkillValue > skillLevel)
            {
                if (i != 0)
                {
                    if (!checkRestingCharactersIn)
                    {
                        if (charContainer.isResting)
                        {
                            isValidCharacter = false;
                        }
                    }
                    if (!checkBusyCharactersIn)
                    {
                        if (!charContainer.isAvailableForCombatMissions)
                        {
                            isValidCharacter = false;
                        }
                    }
                }
                if (isValidCharacter)
                {
                    skillLevel = charContainer.charSkillList[skillPosIn].finalSkillValue;
                    positionToReturn = i;
                }
            }
        }
        Vector2 vectorToReturn = new Vector2(positionToReturn, skillLevel);
        return vectorToReturn;
    }

    /// <summary>
    /// Marks the first roster member with the id as available, then stops.
    /// </summary>
    public void SetCharacterAsAvailableForDutyByID(int allyID)
    {
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            if (allAlliesContainerList[i].contractorID == allyID)
            {
                allAlliesContainerList[i].isAvailableForCombatMissions = true;
                break;
            }
        }
    }

    /// <summary>
    /// After loading, the first contractor of each operation is marked unavailable again.
    /// </summary>
    public void CheckIfAlliesOnOperationsAfterLoading()
    {
        for (int i = 0; i < contractorOperations.Count; i++)
        {
            int contractorNegotiation = contractorOperations[i].contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorNegotiation);
            thisContractorContainer.isAvailableForCombatMissions = false;
        }
    }

    /// <summary>
    /// True when the ally-operations manager finds intel of that type for the gang.
    /// revealIntelNowIn is passed through unchanged.
    /// </summary>
    public bool CheckIfIntelIsAvailableAsADialogueReward(int targetGangIn, int intelType, bool revealIntelNowIn)
    {
        AllyOperationIntel thisOp = uiManagerScript.allyOperationsManager.CheckForValidIntelOfType(intelType, targetGangIn, revealIntelNowIn);
        if (thisOp == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only the first contractor id of each operation is checked.
    /// </summary>
    public bool CheckIfAllyIsOnOperation(int allyIDIn)
    {
        for (int i = 0; i < contractorOperations.Count; i++)
        {
            if (contractorOperations[i].contractorIDList[0] == allyIDIn)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Frees every contractor on the operation, then reports the outcome by operation type. Types
    /// 1–3 and 5 also store a completed-operation record.
    /// </summary>
    public void CompleteContractorOperation(ContractorOperation contractorOperationToCompleteIn)
    {
        Debug.Log("GameDataScript.CompleteContractorOperation. Method called.");
        List<int> contractorIds = new List<int>();
        int numContractorsOnThisMission = 0;
        // Every contractor on the operation becomes available again before the result is reported.
        for (int i = 0; i < contractorOperationToCompleteIn.contractorIDList.Count; i++)
        {
            int contractorId = contractorOperationToCompleteIn.contractorIDList[i];

            for (int j = 0; j < allAlliesContainerList.Count; j++)
            {
                if (allAlliesContainerList[j].contractorID == contractorId)
                {
                    Debug.Log("GameDataScript.CompleteContractorOperation. Returning contractor: " + contractorId + " at all allies position: " + j + " to available status");
                    allAlliesContainerList[j].isAvailableForCombatMissions = true;
                }
            }
        }
        // Type 1 asks for intel of type 1 and reports which of four kinds was revealed (intel
        // levels 0, 1, 2 or other), or a failure.
        if (contractorOperationToCompleteIn.operationType == 1)
        {
            AllyOperationIntel thisOp = uiManagerScript.allyOperationsManager.CheckForValidIntelOfType(1, contractorOperationToCompleteIn.targetGang, true);
            int contractorNegotiation = contractorOperationToCompleteIn.contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorNegotiation);
            string notificationString = string.Empty;
            if (thisOp != null)
            {
                if (thisContractorContainer != null)
                {
                    notificationString = notificationString + thisContractorContainer.characterName;
                    if (thisOp.intelLevel == 0)
                    {
                        notificationString = notificationString + " has discovered a " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " presence in district " + Enums.districtLetters[thisOp.cityTileX] + string.Empty + thisOp.cityTileY;
                    }
                    else if (thisOp.intelLevel == 1)
                    {
                        notificationString = notificationString + " has discovered the danger level of district " + Enums.districtLetters[thisOp.cityTileX] + string.Empty + thisOp.cityTileY;
                    }
                    else if (thisOp.intelLevel == 2)
                    {
                        notificationString = notificationString + " has discovered the crime rate of district " + Enums.districtLetters[thisOp.cityTileX] + string.Empty + thisOp.cityTileY;
                    }
                    else
                    {
                        notificationString = notificationString + " has discovered the tile wealth of district " + Enums.districtLetters[thisOp.cityTileX] + string.Empty + thisOp.cityTileY;
                    }
                }
            }
            else
            {
                notificationString = thisContractorContainer.characterName + " has failed to reveal new intel on " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " city districts";
            }
            uiManagerScript.notificationManager.InstantiateNotification(notificationString, thisContractorContainer.smallPortait);
            CompletedContractorOperationData newData = new CompletedContractorOperationData(thisContractorContainer.smallPortait, notificationString);
            completedContractorOperations.Add(newData);
        }
        else if (contractorOperationToCompleteIn.operationType == 2)
        {
            // Type 2 reports racket information found or not found for the target gang.
            AllyOperationIntel thisOp = uiManagerScript.allyOperationsManager.CheckForValidIntelOfType(2, contractorOperationToCompleteIn.targetGang, true);
            int contractorNegotiation = contractorOperationToCompleteIn.contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorNegotiation);
            string notificationString = string.Empty;
            if (thisOp != null)
            {
                if (thisContractorContainer != null)
                {
                    notificationString = notificationString + thisContractorContainer.characterName + " has revealed additional information on a " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " racket";
                }
            }
            else
            {
                notificationString = notificationString + thisContractorContainer.characterName + " failed to reveal additional information on a " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " racket";
            }
            uiManagerScript.notificationManager.InstantiateNotification(notificationString, thisContractorContainer.smallPortait);
            CompletedContractorOperationData newData = new CompletedContractorOperationData(thisContractorContainer.smallPortait, notificationString);
            completedContractorOperations.Add(newData);
        }
        else if (contractorOperationToCompleteIn.operationType == 3)
        {
            // Type 3 reports lieutenant information found or not found for the target gang.
            AllyOperationIntel thisOp = uiManagerScript.allyOperationsManager.CheckForValidIntelOfType(3, contractorOperationToCompleteIn.targetGang, true);
            int contractorNegotiation = contractorOperationToCompleteIn.contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorNegotiation);
            string notificationString = string.Empty;
            if (thisOp != null)
            {
                if (thisContractorContainer != null)
                {
                    notificationString = notificationString + thisContractorContainer.characterName + " has revealed additional information on a " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " lieutenant";
                }
            }
            else
            {
                notificationString = notificationString + thisContractorContainer.characterName + " has failed to reveal additional information on a " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " lieutenant";
            }
            uiManagerScript.notificationManager.InstantiateNotification(notificationString, thisContractorContainer.smallPortait);
            CompletedContractorOperationData newData = new CompletedContractorOperationData(thisContractorContainer.smallPortait, notificationString);
            completedContractorOperations.Add(newData);
        }
        else if (contractorOperationToCompleteIn.operationType == 4)
        {
            int contractorSurveillance = contractorOperationToCompleteIn.contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorSurveillance);
            // Type 4 reveals possible ally locations only while the roster has fewer than 7
            // members. It stores no completed-operation record.
            if (allAlliesContainerList.Count < 7)
            {
                cityMapDataScript.RevealAlly(false);
                uiManagerScript.notificationManager.InstantiateNotification(thisContractorContainer.characterName + " has identified a number of locations at which an ally may be found.", thisContractorContainer.smallPortait);
            }
            else
            {
                uiManagerScript.notificationManager.InstantiateNotification(thisContractorContainer.characterName + " was unable to locate any allies.", thisContractorContainer.smallPortait);
            }
        }
        else if (contractorOperationToCompleteIn.operationType == 5)
        {
            int contractorSurveillance = contractorOperationToCompleteIn.contractorIDList[0];
            CharacterContainer thisContractorContainer = ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorSurveillance);
            string notificationString = thisContractorContainer.characterName + " has completed a raid on " + Enums.abrvGangNameSingularStrings[contractorOperationToCompleteIn.targetGang] + " supplies";
            uiManagerScript.notificationManager.InstantiateNotification(notificationString, thisContractorContainer.smallPortait);
            int minItemLevel = 0;
            int primaryPlusSecondary = contractorOperationToCompleteIn.operativePrimarySkill + contractorOperationToCompleteIn.operativeSecondarySkill;
            int minimumRequiredSkill = contractorOperationToCompleteIn.minimumPrimarySkill + contractorOperationToCompleteIn.minimumSecondarySkill;
            // Type 5: half the skill surplus over the minimum is the chance of item level 1. A
            // total of 70 against a minimum of 50 gives 10, succeeding on rolls 0–9 out of 0–100.
            if (primaryPlusSecondary > minimumRequiredSkill)
            {
                int skillDifference = primaryPlusSecondary - minimumRequiredSkill;
                int fiftyPercent = skillDifference / 2;
                if (CheckIfIntRollSucceeds(fiftyPercent))
                {
                    minItemLevel = 1;
                }
            }
            List<Item> savedItems = itemDataBase.GetRaidItems(contractorOperationToCompleteIn.targetGang, minItemLevel);
            notificationString = notificationString + ", gaining ";
            // Raid items go to the home inventory and are listed comma-separated, with " x count"
            // when a stack holds more than one.
            for (int i = 0; i < savedItems.Count; i++)
            {
                Item tItem = savedItems[i];
                AddItemToCorrectInventory(tItem, 0);
                if (tItem.numberOfItems == 1)
                {
                    if (i == savedItems.Count - 1)
                    {
                        notificationString = notificationString + tItem.name;
                    }
                    else
                    {
                        notificationString = notificationString + tItem.name + ", ";
                    }
                }
                else
                {
                    if (i == savedItems.Count - 1)
                    {
                        notificationString = notificationString + tItem.name + " x " + tItem.numberOfItems;
                    }
                    else
                    {
                        notificationString = notificationString + tItem.name + " x " + tItem.numberOfItems + ", ";
                    }
                }
            }
            CompletedContractorOperationData newData = new CompletedContractorOperationData(thisContractorContainer.smallPortait, notificationString);
            completedContractorOperations.Add(newData);
        }
    }

    /// <summary>
    /// Matches on the first contractor id of each operation; returns null when none matches.
    /// </summary>
    public ContractorOperation GetContractorOperationByContractorID(int contractorIdIn)
    {

        for (int i = 0; i < contractorOperations.Count; i++)
        {
            if (contractorOperations[i].contractorIDList[0] == contractorIdIn)
            {
                return contractorOperations[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Removes only the last record with the id, then rebuilds the completed-operation panels.
    /// </summary>
    public void DeleteCompletedContractorOperation(int IDIn)
    {
        Debug.Log("GameDataScript.DeleteCompletedContractorOperation. Number of contractorOperations: " + completedContractorOperations.Count + " /id to remove: " + IDIn);
        for (int i = completedContractorOperations.Count - 1; i > -1; i--)
        {
            if (completedContractorOperations[i].completedContractorOPID == IDIn)
            {
                Debug.Log("GameDataScript.DeleteCompletedContractorOperation. Removed contractor operation.");
                completedContractorOperations.RemoveAt(i);
                break;
            }
        }
        uiManagerScript.allyOperationsManager.ManageCompletedOpsPanels();
    }

    /// <summary>
    /// No lower bound, so cash can go negative.
    /// </summary>
    public void ReduceCash(int cashIn)
    {
        cash -= cashIn;
    }

    /// <summary>
    /// Each increase is also added to the achievements cash stat whenever that singleton exists.
    /// </summary>
    public void IncreaseCash(int cashIn)
    {
        cash += cashIn;
        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.AddToStat("STAT_CASH", cashIn);
        }
    }

    public CityMapTileScript ReturnCityTile(int cityTileXIn, int cityTileYIn)
    {
        return cityMapDataScript.tileDataArray[cityTileXIn, cityTileYIn];
    }

    /// <summary>
    /// Splits the master recipe list into available and unavailable recipes. Each recipe goes into
    /// exactly one list.
    /// </summary>
    public void GetAvailableAndUnavailableCraftingReceipes()
    {
        availableCraftingReceipes.Clear();
        unavailableCraftingReceipes.Clear();
        int contractorSmallPortrait = -1;
        // Uses the best crafting skill among the protagonist and available, non-resting allies,
        // falling back to index 0.
        contractorSmallPortrait = (int)GetHighestPartySkillLevelPositionAndValue(4, false, false).x;
        if (contractorSmallPortrait == -1)
        {
            contractorSmallPortrait = 0;
        }
        foreach (CraftingReceipe thisReceipe in itemDataBase.masterReceipeList)
        {
            bool isAvailableLocally = true;
            // A recipe needs both enough crafting skill and a high enough level of its required
            // facility.
            if (thisReceipe.craftingSkillRequired > allAlliesContainerList[contractorSmallPortrait].charSkillList[4].finalSkillValue)
            {
                isAvailableLocally = false;
            }
            if (isAvailableLocally)
            {
                int facilityLevelNeeded = thisReceipe.requiredFacilityID;
                if (facilityDataScript.facilityLevels[thisReceipe.requiredFacilityID] < thisReceipe.requiredFacilityLevel)
                {
                    isAvailableLocally = false;
                }
            }
            if (isAvailableLocally)
            {
                availableCraftingReceipes.Add(thisReceipe);
            }

            if (!isAvailableLocally)
            {
                unavailableCraftingReceipes.Add(thisReceipe);
            }
        }
        Debug.Log("GameDataScript.GetAvailableCraftingReceipes. Number of available receipes is : " + availableCraftingReceipes.Count);
    }

    /// <summary>
    /// The protagonist always counts as one crafter with its crafting skill. Each available,
    /// non-resting ally adds its skill, doubled with perk 69. A protagonist at 40 and one perked
    /// ally at 30 give (100, 2).
    /// </summary>
    public Vector2 GetTotalAvailableCraftingManpowerAndCrafters()
    {
        CharacterContainer charContainer;
        bool isAvailableLocally = true;
        int totalManPower = allAlliesContainerList[0].charSkillList[4].finalSkillValue;
        int totalCrafters = 1;
        {
            for (int i = 1; i < allAlliesContainerList.Count; i++)
            {
                charContainer = allAlliesContainerList[i];
                isAvailableLocally = true;
                if (charContainer.isResting)
                {
                    isAvailableLocally = false;
                }
                if (!charContainer.isAvailableForCombatMissions)
                {
                    isAvailableLocally = false;
                }
                if (isAvailableLocally)
                {
                    if (charContainer.charPerkList[69])
                    {
                        totalManPower += charContainer.charSkillList[4].finalSkillValue * 2;
                    }
                    else
                    {
                        totalManPower += charContainer.charSkillList[4].finalSkillValue;
                    }
                    totalCrafters += 1;
                }
            }
        }
        return new Vector2(totalManPower, totalCrafters);
    }

    /// <summary>
    /// Builds armour upgrade recipes into the available list and asks the UI to create buttons for
    /// them.
    /// </summary>
    public void GetAvailableAndUnavailableCraftingReceipesForArmour(Item thisArmourIn)
    {
        Debug.Log("GameDataScript.GetAvailableAndUnavailableCraftingReceipesForArmour. Method called");
        availableCraftingReceipes.Clear();
        unavailableCraftingReceipes.Clear();
        uiManagerScript.craftAndRepairManager.isShowingAvailableReceipes = true;
        int numUpgradeItemsRemaining = 0;
        // Counts how many of the first three upgrade flags are still unset.
        for (int i = 0; i < 3; i++)
        {
            if (!thisArmourIn.armourUpgradeList[i])
            {
                numUpgradeItemsRemaining += 1;
            }
        }
        Debug.Log("GameDataScript.GetAvailableAndUnavailableCraftingReceipesForArmour. Number of upgrades remaining: " + numUpgradeItemsRemaining);
        bool isReceipeAvailable = false;
        // All three damage-type upgrades are done, so the full upgrade at position 3 is offered,
        // but only when an upgraded item exists.
        if (numUpgradeItemsRemaining == 0)
        {
            Debug.Log("THis armour upgraded item ID: " + thisArmourIn.upgradedItemID);
            if (allAlliesContainerList[0].charSkillList[4].finalSkillValue >= thisArmourIn.armourUpgradeCraftingSkill)
            {
                isReceipeAvailable = true;
            }
            if (thisArmourIn.upgradedItemID != -1)
            {
                AddArmourCraftingReciepe(thisArmourIn, 3, isReceipeAvailable);
            }

        }
        else
        {
            // Availability here uses only the protagonist's crafting skill.
            if (allAlliesContainerList[0].charSkillList[4].finalSkillValue >= thisArmourIn.damageTypeUpgradeCraftingSkill)
            {
                isReceipeAvailable = true;
            }
            // The loop stops one short of the list's end, so position 3 is never offered on this
            // path.
            for (int i = 0; i < thisArmourIn.armourUpgradeList.Count - 1; i++)
            {
                if (!thisArmourIn.armourUpgradeList[i])
                {
                    AddArmourCraftingReciepe(thisArmourIn, i, isReceipeAvailable);
                }
            }
        }
        uiManagerScript.craftAndRepairManager.CreateAvailableReceipeButtons();
    }

    /// <summary>
    /// Positions 0–2 are damage-type upgrades priced with the damage-type skill and workshop level;
    /// position 3 uses the armour upgrade values. Crafting time is 0.5 + tier × 0.5, so tier 2
    /// takes 1.5.
    /// </summary>
    public void AddArmourCraftingReciepe(Item thisArmourIn, int upgradePositionIn, bool isReceipeAvailableIn)
    {
        Debug.Log("GameDataScript.AddArmourCraftingReciepe. Method called. Upgrade pos: " + upgradePositionIn + " reciepe available in: " + isReceipeAvailableIn);
        string thisArmourUpgradeString = string.Empty;
        int craftingSkillReq = 0;
        int workshopReq = 0;
        if (upgradePositionIn < 3)
        {
            thisArmourUpgradeString = "Improves the " + Enums.armourUpgradeTypeStrings[upgradePositionIn] + " defense of this armour. ";
            craftingSkillReq = thisArmourIn.damageTypeUpgradeCraftingSkill;
            workshopReq = thisArmourIn.damageTypeUpgradeWorkshopLevel;
        }
        else
        {
            craftingSkillReq = thisArmourIn.armourUpgradeCraftingSkill;
            workshopReq = thisArmourIn.armourUpgradeWorkshopLevel;
        }

        CraftingReceipe receipeToCreateIn;
        // Only armour with an upgrade path gets the hint text. Position 3 builds a recipe named
        // after and keyed to the upgraded item.
        if (thisArmourIn.upgradedItemID != -1)
        {
            if (upgradePositionIn < 3)
            {
                thisArmourUpgradeString = thisArmourUpgradeString + "Completing all 3 upgrades to this armour will unlock an option to craft an upgraded armour type.";
                receipeToCreateIn = new CraftingReceipe(thisArmourIn.name, -1, thisArmourIn.itemID, upgradePositionIn, 1, 1, craftingSkillReq, 0, workshopReq, 0.5f + (thisArmourIn.tier * 0.5f), thisArmourIn.upgradeComponentIdList[upgradePositionIn], thisArmourIn.upgradeComponentQuantityList[upgradePositionIn], thisArmourUpgradeString, upgradePositionIn);
            }
            else
            {
                thisArmourUpgradeString = thisArmourUpgradeString + "This will upgrade the armour to an improved version of the current type.";
                Item upgradedItem = itemDataBase.CopyAndReturnItem(thisArmourIn.upgradedItemID);
                receipeToCreateIn = new CraftingReceipe(upgradedItem.name, -1, upgradedItem.itemID, upgradePositionIn, 1, 1, craftingSkillReq, 0, workshopReq, 0.5f + (thisArmourIn.tier * 0.5f), thisArmourIn.upgradeComponentIdList[upgradePositionIn], thisArmourIn.upgradeComponentQuantityList[upgradePositionIn], thisArmourUpgradeString, upgradePositionIn);
            }
        }
        else
        {
            receipeToCreateIn = new CraftingReceipe(thisArmourIn.name, -1, thisArmourIn.itemID, upgradePositionIn, 1, 1, craftingSkillReq, 0, workshopReq, 0.5f + (thisArmourIn.tier * 0.5f), thisArmourIn.upgradeComponentIdList[upgradePositionIn], thisArmourIn.upgradeComponentQuantityList[upgradePositionIn], thisArmourUpgradeString, upgradePositionIn);
        }
        // Every recipe built here goes to the available list.
        availableCraftingReceipes.Add(receipeToCreateIn);
    }

    /// <summary>
    /// Resolves a surveillance mission on one tile: grants intel and protagonist skill, then
    /// announces each fact newly revealed.
    /// </summary>
    public void HandlePlayerSurveillanceOperation(int cityTileXPosIn, int cityTileYPosIn)
    {
        Debug.Log("GameDataScript.HandlePlayerSurveillanceOP. Tile: " + cityTileXPosIn + "/" + cityTileYPosIn);
        bool provideGangInfo = false;
        bool provideDangerInfo = false;
        bool provideWealthInfo = false;
        bool provideCrimeRateInfo = false;
        bool provideLeaderInfo = false;
        bool provideForceInfo = false;

        CityMapTileScript thisTileScript = cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn];

        // Knowledge flags are read before and after raising the tile's surveillance level, so each
        // newly revealed fact gets exactly one notification.
        bool isGangKnownBeforeIntelGain = thisTileScript.isOccupyingGangKnown;
        bool isDangerLevelKnownBeforeIntelGain = thisTileScript.tileDangerLevelKnown;
        bool isWealthKnownBeforeIntelGain = thisTileScript.tileWealthKnown;
        bool isCrimeRateKnownBeforeInteilGain = thisTileScript.crimeRateKnown;

        // Intel scales with mission type 3's duration in hours and the protagonist's surveillance
        // skill, divided by Enums.surveillanceIntelGainedModifier.
        float intelGained = (Enums.missionTypeDurationInMinutes[3] / 60) * allAlliesContainerList[0].charSkillList[8].finalSkillValue / Enums.surveillanceIntelGainedModifier;

        uiManagerScript.cityUIScript.InstantiateFloatingTextToShowIntelGained(intelGained);

        // A flat gain plus an amount per intel point feeds skill 8.
        float skillGained = Enums.surveillanceFlatRateSkillGain + (intelGained * Enums.surveillanceSkillGainPerIntelPoint);
        IncreaseSkillAmountToNextLevel(8, skillGained);

        cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].IncreaseSurveillanceLevel(intelGained);

        ///Now we set up notifications based on the logic
        bool gangKnownNow = thisTileScript.isOccupyingGangKnown;
        bool dangerLevelKnownNow = thisTileScript.tileDangerLevelKnown;
        bool wealthKnownNow = thisTileScript.tileWealthKnown;
        bool crimeRateKnownNow = thisTileScript.crimeRateKnown;

        if (!isDangerLevelKnownBeforeIntelGain)
        {
            if (dangerLevelKnownNow)
            {
                provideDangerInfo = true;
                uiManagerScript.notificationManager.InstantiateNotification("You have discovered the danger level of district " + cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileName, allAlliesContainerList[0].smallPortait);
                uiManagerScript.cityUIScript.GetDistrictInformation(cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileGridPosition);
            }
        }

        Debug.Log("GameDataScript.HandlePlayerSurveillanceOperation. Before wealth: " + isWealthKnownBeforeIntelGain + " after wealth: " + wealthKnownNow);
        if (!isWealthKnownBeforeIntelGain)
        {
            if (wealthKnownNow)
            {
                Debug.Log("GameDataScript.HandlePlayerSurveillanceOperation. Tile wealth discovered");
                provideWealthInfo = true;
                uiManagerScript.notificationManager.InstantiateNotification("You have discovered the wealth of district " + cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileName, allAlliesContainerList[0].smallPortait);
                uiManagerScript.cityUIScript.GetDistrictInformation(cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileGridPosition);
            }
        }

        if (!isCrimeRateKnownBeforeInteilGain)
        {
            if (crimeRateKnownNow)
            {
                provideCrimeRateInfo = true;
                uiManagerScript.notificationManager.InstantiateNotification("You have discovered the crime rate of district " + cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileName, allAlliesContainerList[0].smallPortait);
                uiManagerScript.cityUIScript.GetDistrictInformation(cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileGridPosition);
            }
        }

        if (!isGangKnownBeforeIntelGain)
        {
            if (gangKnownNow)
            {
                // Occupying gang 3 is announced as no notable criminal activity.
                if (thisTileScript.occupyingGang == 3)
                {
                    provideGangInfo = true;
                    provideDangerInfo = true;
                    provideWealthInfo = true;
                    provideCrimeRateInfo = true;
                    uiManagerScript.notificationManager.InstantiateNotification("No notable criminal activity in district " + cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileName, allAlliesContainerList[0].smallPortait);
                    uiManagerScript.cityUIScript.GetDistrictInformation(cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileGridPosition);
                }
                else
                {
                    provideGangInfo = true;
                    uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.gangNameStringsPlural[cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].occupyingGang] + " are active in district " + cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileName, allAlliesContainerList[0].smallPortait);
                    uiManagerScript.cityUIScript.GetDistrictInformation(cityMapDataScript.tileDataArray[cityTileXPosIn, cityTileYPosIn].cityTileGridPosition);
                }
            }
        }
        Debug.Log("GameDataScript.HandlePlayerSurveillance. Method called for tile " + cityTileXPosIn + "/" + cityTileYPosIn + " surveillance points: " + intelGained + " skill gained: " + skillGained + " /leader discovered: " + provideLeaderInfo);
    }

    public void ConcludeAllySurveillanceOperation()
    {
    }

    /// For testing only
    public void PopulateInventoryWithTestItemsHomeScene()
    {
        // Fills the home inventory with fixed item ids, two of them with quantities.
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(14), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(6), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(16), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(26), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(36), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(46), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(56), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(66), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(76), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(86), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(96), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(106), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(116, 3), 0);
        AddItemToCorrectInventory(itemDataBase.CopyAndReturnItem(2, 2), 0);
    }

    public void PopulateInventoryWithTestItemsCombatScene()
    {
        if (itemDataBase == null)
        {
            Debug.Log("GameDataScript.PopulateInventoryWithTestItemsCombatScene. item data base is null");
        }
    }

    /// <summary>
    /// Chooses the sub-list from the item's inventoryItemType field and reports whether the item
    /// merged into an existing stack.
    /// </summary>
    public bool AddItemToCorrectInventory(Item itemToAddIn, int destinationInventory)
    {
        int thisInventoryItemType = itemToAddIn.inventoryItemType;
        List<Item> subInventory = GetSubInventory(destinationInventory, thisInventoryItemType);
        bool returnValue = AddItemToPassedInventory(itemToAddIn, subInventory);
        return returnValue;
    }

    /// <summary>
    /// Stackables merge into the first entry with the same id by adding counts, and only a merge
    /// returns true. New stacks and non-stackable items are appended and return false.
    /// </summary>
    public bool AddItemToPassedInventory(Item itemToAddIn, List<Item> destinationSubInventory)
    {
        int thisInventoryItemType = itemToAddIn.inventoryItemType;
        bool returnValue = false;
        if (itemToAddIn.isStackable)
        {
            bool itemAlreadyExistsInInventory = false;
            for (int i = 0; i < destinationSubInventory.Count; i++)
            {
                if (destinationSubInventory[i].itemID == itemToAddIn.itemID)
                {
                    destinationSubInventory[i].numberOfItems += itemToAddIn.numberOfItems;
                    itemAlreadyExistsInInventory = true;
                    returnValue = true;
                    break;
                }
            }
            if (!itemAlreadyExistsInInventory)
            {
                destinationSubInventory.Add(itemToAddIn);
            }
        }
        else
        {
            destinationSubInventory.Add(itemToAddIn);
        }
        return returnValue;
    }

    public void AddItemsToAllyInventory(List<Item> itemListIn, List<List<Item>> characterInventoryIn)
    {
        for (int i = 0; i < itemListIn.Count; i++)
        {
            AddItemToAllyInventory(itemListIn[i], characterInventoryIn);
        }
    }

    /// <summary>
    /// Chooses the sub-list from the last digit of the item id rather than from inventoryItemType.
    /// </summary>
    public void AddItemToAllyInventory(Item itemToPlaceIn, List<List<Item>> characterInventoryIn)
    {
        int correctListID = GetItemIdInventoryType(itemToPlaceIn.itemID);
        AddItemToPassedInventory(itemToPlaceIn, characterInventoryIn[correctListID]);
    }

    /// <summary>
    /// 0 is home storage. 1 is the selected character (in the home scene by
    /// selectedCharacterPosition, otherwise the current battle character). 2 is the shop. 3 is the
    /// cart whatever the item type. Any other value returns null.
    /// </summary>
    public List<Item> GetSubInventory(int inventoryType, int itemTypeIn)
    {
        if (inventoryType == 0)
        {
            return homeInventoryAll[itemTypeIn];
        }
        else if (inventoryType == 1)
        {
            if (uiManagerScript.sceneName == "HomeScene")
            {
                return allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charInventoryList[itemTypeIn];
            }
            else
            {
                return uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList[itemTypeIn];
            }
        }
        else if (inventoryType == 2)
        {
            return shopInventoryAll[itemTypeIn];
        }
        else if (inventoryType == 3)
        {
            return shoppingCart;
        }
        return null;
    }

    /// <summary>
    /// Same dispatch as GetSubInventory but returns the whole list-of-lists, with a warning and
    /// null for unknown types.
    /// </summary>
    public List<List<Item>> GetInventory(int inventoryType)
    {
        if (inventoryType == 0)
        {
            return homeInventoryAll;
        }
        else if (inventoryType == 1)
        {
            if (uiManagerScript.sceneName == "HomeScene")
            {
                return allAlliesContainerList[uiManagerScript.selectedCharacterPosition].charInventoryList;
            }
            else
            {
                return uiManagerScript.battleControlScript.currentCharacterScript.charContainer.charInventoryList;
            }
        }
        else if (inventoryType == 2)
        {
            return shopInventoryAll;
        }
        else if (inventoryType == 3)
        {
            return shoppingCartAll;
        }
        Debug.LogWarning("GameDataScript.GetInventory. Unrecognised inventory type: " + inventoryType);
        return null;
    }

    /// <summary>
    /// Last digits 3–6 map to 1–4, so id 45 gives 3 and id 14 gives 2; a last digit of 8 also maps
    /// to 1.
    /// </summary>
    public int GetItemIdInventoryType(int itemIdIn)
    {
        ///The item's inventory type is determined by the last digit in its ID
        if (itemIdIn % 10 < 3)
        {
            ///Ids 0, 1, 2
            return 0;
        }
        else if (itemIdIn % 10 == 8)
        {
            ///Ids 8
            return 1;
        }
        else
        {
            return itemIdIn % 10 - 2;
        }
    }

    /// <summary>
    /// Counts only the first stack with that id, and returns 0 when the item is missing.
    /// </summary>
    public int GetNumberOfItemTypeInInventory(int inventoryTypeIn, int itemIdIn)
    {
        ///Find the item here
        Vector3 itemLocation = GetPositionOfItemIdInInventory(inventoryTypeIn, itemIdIn);
        int numberOwned = GetNumberOfItemsAtPosition((int)itemLocation.x, (int)itemLocation.y, (int)itemLocation.z);
        return numberOwned;
    }

    public Vector3 GetPositionOfItemIdInInventory(int inventoryTypeIn, int itemIdIn)
    {
        int subInventoryType = GetItemIdInventoryType(itemIdIn);
        List<Item> itemList = GetSubInventory(inventoryTypeIn, subInventoryType);
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemIdIn == itemList[i].itemID)
            {
                Vector3 newVector = new Vector3(inventoryTypeIn, subInventoryType, i);
                return newVector;
            }
        }
        return new Vector3(-1, -1, -1);
    }

    /// <summary>
    /// A position of −1 means not found and returns 0 without indexing.
    /// </summary>
    public int GetNumberOfItemsAtPosition(int inventoryIn, int subInventoryIn, int positionIn)
    {
        if (positionIn != -1)
        {
            List<Item> itemList = GetSubInventory(inventoryIn, subInventoryIn);
            return itemList[positionIn].numberOfItems;
        }
        return 0;
    }

    /// <summary>
    /// Removes the first entry equal to the item; nothing happens if it is absent.
    /// </summary>
    public void RemoveItemFromInventory(int inventoryIn, int subInventoryIn, Item itemToRemoveIn)
    {
        List<Item> itemList = GetSubInventory(inventoryIn, subInventoryIn);
        itemList.Remove(itemToRemoveIn);
    }

    /// <summary>
    /// Leaves zero-count stacks in place for ClearZeroCountItems to remove later.
    /// </summary>
    public void ReduceInventoryItemAmount(int inventoryIn, int subInventoryIn, int positionIn, int countIn)
    {
        List<Item> itemList = GetSubInventory(inventoryIn, subInventoryIn);
        Item thisItem = itemList[positionIn];
        thisItem.numberOfItems -= countIn;
    }

    /// <summary>
    /// Walks each sub-list backwards so RemoveAt never skips the entry that shifts down.
    /// </summary>
    public void ClearZeroCountItems(int inventoryIn)
    {
        Debug.Log("GameDataScript.ClearZeroCountItems. Method called for inventory number: " + inventoryIn);
        List<List<Item>> invToClearIn = GetInventory(inventoryIn);
        for (int i = 0; i < invToClearIn.Count; i++)
        {
            for (int j = invToClearIn[i].Count - 1; j > -1; j--)
            {
                if (invToClearIn[i][j].numberOfItems <= 0)
                {
                    Debug.Log("GDS.ClearZeroCountItems. Removing inventory: " + inventoryIn + " sub inv: " + i + " item: " + j);
                    invToClearIn[i].RemoveAt(j);
                }
            }
        }
    }

    /// <summary>
    /// Removes stacks below 1, walking backwards for the same index-shift reason.
    /// </summary>
    public void ClearZeroCountItemsFromPassedList(List<Item> itemListIn)
    {
        if (GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("GameDataScript.ClearZeroCountItemsFromPassedList. Method called. Passed list has: " + itemListIn.Count);
        }
        for (int i = itemListIn.Count - 1; i > -1; i--)
        {
            if (itemListIn[i].numberOfItems < 1)
            {
                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("GameDataScript.ClearZeroCountItemsFromPassedList. Found 0 stack item: " + itemListIn[i].name + " at position: " + i);
                }
                itemListIn.RemoveAt(i);
            }
        }
        if (GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("GameDataScript.ClearZeroCountItemsFromPassedList. Method complete. Number of items remaining in list: " + itemListIn.Count);
        }
    }

    /// <summary>
    /// A null container repairs the whole roster. The total repair time then passes on the clock
    /// with type 1, followed by an inventory refresh and a positive UI sound.
    /// </summary>
    public void ProcessRepairEquipmentRequest(CharacterContainer charContainerIn)
    {
        int repairTimeRequiredInMinutes = 0;
        // Reset so the first priced item in this pass uses the team-wide crafting check.
        checkForTotalTeamCraftingSkill = true;
        if (charContainerIn != null)
        {
            repairTimeRequiredInMinutes += GetRepairTimeAndOrRepairCharacterEquippedItems(charContainerIn, true);
        }
        else
        {
            for (int i = 0; i < allAlliesContainerList.Count; i++)
            {
                repairTimeRequiredInMinutes += GetRepairTimeAndOrRepairCharacterEquippedItems(allAlliesContainerList[i], true);
            }
        }
        ///Pass time
        uiManagerScript.PassTime(repairTimeRequiredInMinutes, 1);
        uiManagerScript.RefreshInventory(true);
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    /// <summary>
    /// Same total as the repair request but without repairing, for display. false is passed so
    /// nothing is modified.
    /// </summary>
    public int GetRepairTimeForTooltip(bool isTeamRepairIn)
    {
        int repairTimeRequiredInMinutes = 0;
        checkForTotalTeamCraftingSkill = true;
        if (isTeamRepairIn)
        {
            for (int i = 0; i < allAlliesContainerList.Count; i++)
            {
                repairTimeRequiredInMinutes += GetRepairTimeAndOrRepairCharacterEquippedItems(allAlliesContainerList[i], false);
            }
        }
        else
        {
            repairTimeRequiredInMinutes += GetRepairTimeAndOrRepairCharacterEquippedItems(uiManagerScript.thisCharacterContainer, false);
        }
        return repairTimeRequiredInMinutes;
    }

    /// <summary>
    /// Skips armour with item id 4 and any stackable item. Prices each other armour, selected,
    /// weapon and armour-list item, repairing it when repairItemNowIn is set. The team-crafting
    /// flag is cleared after the first priced item.
    /// </summary>
    public int GetRepairTimeAndOrRepairCharacterEquippedItems(CharacterContainer thisCharContainerIn, bool repairItemNowIn)
    {
        int repairTime = 0;
        if (thisCharContainerIn.equippedArmor.itemID != 4)
        {
            repairTime += uiManagerScript.craftAndRepairManager.GetRepairTime(thisCharContainerIn.equippedArmor, repairItemNowIn, checkForTotalTeamCraftingSkill);
            checkForTotalTeamCraftingSkill = false;
        }
        for (int i = 0; i < thisCharContainerIn.charSelectedItemsList.Count; i++)
        {
            if (!thisCharContainerIn.charSelectedItemsList[i].isStackable)
            {
                repairTime += uiManagerScript.craftAndRepairManager.GetRepairTime(thisCharContainerIn.charSelectedItemsList[i], repairItemNowIn, checkForTotalTeamCraftingSkill);
                checkForTotalTeamCraftingSkill = false;
            }
        }
        for (int i = 0; i < thisCharContainerIn.charWeaponsList.Count; i++)
        {
            if (!thisCharContainerIn.charWeaponsList[i].isStackable)
            {
                repairTime += uiManagerScript.craftAndRepairManager.GetRepairTime(thisCharContainerIn.charWeaponsList[i], repairItemNowIn, checkForTotalTeamCraftingSkill);
                checkForTotalTeamCraftingSkill = false;
            }
        }
        for (int i = 0; i < thisCharContainerIn.charArmorList.Count; i++)
        {
            if (!thisCharContainerIn.charArmorList[i].isStackable)
            {
                repairTime += uiManagerScript.craftAndRepairManager.GetRepairTime(thisCharContainerIn.charArmorList[i], repairItemNowIn, checkForTotalTeamCraftingSkill);
                checkForTotalTeamCraftingSkill = false;
            }
        }
        return repairTime;
    }

    public void GetTimeToRepairCharacterArmour()
    {

    }

    /// <summary>
    /// Tops up every firearm (item type 1) selected by any roster member, then cleans emptied ammo
    /// stacks and refreshes the inventory once.
    /// </summary>
    public void AutomaticallyReloadEquippedWeapons()
    {
        Debug.Log("GameDataScript.AutomaticallyReloadEquippedWeapons. Method called. Number of allies: " + currentLevelAllyList.Count);
        // Starts true, so home ammo is always cleaned at the end even when none was used.
        bool refreshHomeInventory = true;
        bool refreshChacterInventory = false;
        List<bool> reloadValues = new List<bool> { false, false };
        CharacterContainer thisCharCont;
        for (int i = 0; i < allAlliesContainerList.Count; i++)
        {
            thisCharCont = allAlliesContainerList[i];
            refreshChacterInventory = false;
            for (int j = 0; j < thisCharCont.charSelectedItemsList.Count; j++)
            {
                if (thisCharCont.charSelectedItemsList[j].itemType == 1)
                {
                    Item thisWeapon = thisCharCont.charSelectedItemsList[j];
                    // Passing false makes AttemptWeaponReload return flags instead of cleaning, so
                    // each list is cleaned once here.
                    reloadValues = AttemptWeaponReload(thisWeapon, thisCharCont, false);
                    if (reloadValues[0])
                    {
                        refreshHomeInventory = true;
                    }
                    if (reloadValues[1])
                    {
                        refreshChacterInventory = true;
                    }
                }
            }
            if (refreshChacterInventory)
            {
                Debug.Log("GameDataScript.AutomaticallyReloadEquippedWeapons. Clearing zero count items for " + thisCharCont.characterName);
                ClearZeroCountItemsFromPassedList(thisCharCont.charAmmoList);
            }
        }
        if (refreshHomeInventory)
        {
            Debug.Log("GameDataScript.AutomaticallyReloadEquippedWeapons. Clearing zero count home ammo.");
            ClearZeroCountItemsFromPassedList(homeInventoryAmmo);
        }
        uiManagerScript.RefreshInventory(true);
    }

    /// <summary>
    /// Moves loaded rounds out of every firearm in home storage into matching home ammo stacks and
    /// empties their clips.
    /// </summary>
    public void RemoveAmmoFromFirearmsInHomeInventory()
    {
        {
            for (int i = 0; i < homeInventoryWeapons.Count; i++)
            {
                Item thisWeapon = homeInventoryWeapons[i];
                if (thisWeapon.itemType == 1)
                {
                    if (thisWeapon.currentClip > 0)
                    {
                        int ammoType = uiManagerScript.gameDataScript.itemDataBase.GetItemIDFromAmmoType(thisWeapon.ammoType);
                        if (thisWeapon.isHotLoaded)
                        {
                            // Hot-loaded weapons give back ammo whose id is 10 above the base ammo
                            // id.
                            ammoType += 10;
                        }
                        Item newAmmo = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(ammoType);
                        newAmmo.numberOfItems = thisWeapon.currentClip;
                        Debug.Log("GameDataScript.UnloadHomeInvFirearms. In Homescene. Creating new object of id: " + newAmmo.itemID + " with " + newAmmo.numberOfItems + " bullets in stack");
                        uiManagerScript.gameDataScript.AddItemToCorrectInventory(newAmmo, 0);
                        thisWeapon.currentClip = 0;
                        uiManagerScript.RefreshInventory(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills a weapon from home ammo first, then from the character's own ammo, warning if it still
    /// is not full. The returned flags say whether home or character ammo was touched.
    /// </summary>
    public List<bool> AttemptWeaponReload(Item thisWeaponToLoad, CharacterContainer thisCharacterContainerIn, bool refreshInventoryImmediately)
    {
        List<bool> valuesToReturn = new List<bool> { false, false };
        int numberOfBulletsNeeded = thisWeaponToLoad.GetNumberOfBulletsNeededToFillWeapon();
        if (numberOfBulletsNeeded > 0)
        {
            int bulletType = itemDataBase.GetItemIDFromAmmoType(thisWeaponToLoad.ammoType);
            if (thisWeaponToLoad.isHotLoaded)
            {
                bulletType += 10;
            }
            bool foundAmmo = false;
            ///Go through home inventory first. Use this to fill the weapon first, then if still needed, use the character's ammo
            for (int i = 0; i < homeInventoryAmmo.Count; i++)
            {
                // Only the first matching stack in each source is used.
                if (homeInventoryAmmo[i].itemID == bulletType)
                {
                    foundAmmo = ReloadWeapon(thisWeaponToLoad, homeInventoryAmmo[i], numberOfBulletsNeeded);
                    valuesToReturn[0] = true;
                    break;
                }
            }
            if (!foundAmmo)
            {
                // Recomputed, because a partial fill from home ammo lowers the number still
                // needed.
                numberOfBulletsNeeded = thisWeaponToLoad.GetNumberOfBulletsNeededToFillWeapon();
                for (int i = 0; i < thisCharacterContainerIn.charAmmoList.Count; i++)
                {
                    if (thisCharacterContainerIn.charAmmoList[i].itemID == bulletType)
                    {
                        foundAmmo = ReloadWeapon(thisWeaponToLoad, thisCharacterContainerIn.charAmmoList[i], numberOfBulletsNeeded);
                        valuesToReturn[1] = true;
                        break;
                    }
                }
            }
            if (!foundAmmo)
            {
                uiManagerScript.notificationManager.InstantiateNotification("Could not fully reload " + thisCharacterContainerIn.characterName + "'s " + thisWeaponToLoad.name, thisCharacterContainerIn.smallPortait);
            }
            // With an immediate refresh the ammo lists are cleaned and null is returned, so a
            // caller passing true must not read the result.
            if (refreshInventoryImmediately)
            {
                if (valuesToReturn[1])
                {
                    ClearZeroCountItemsFromPassedList(thisCharacterContainerIn.charAmmoList);
                }
                if (valuesToReturn[0])
                {
                    ClearZeroCountItemsFromPassedList(homeInventoryAmmo);
                }
                uiManagerScript.RefreshInventory(true);
                return null;
            }
            else
            {
                return valuesToReturn;
            }
        }
        return valuesToReturn;
    }

    /// <summary>
    /// Fills from one stack. Enough ammo fills the need and returns true; otherwise the whole stack
    /// goes into the clip and false is returned. A need of 6 from a stack of 4 gives clip +4, stack
    /// 0, false.
    /// </summary>
    public bool ReloadWeapon(Item weaponIn, Item ammoIn, int numberOfBulletsRequired)
    {
        Debug.Log("GameDataScript.ReloadWeapon. Method called.");
        if (ammoIn.numberOfItems >= numberOfBulletsRequired)
        {
            weaponIn.currentClip += numberOfBulletsRequired;
            ammoIn.numberOfItems -= numberOfBulletsRequired;
            return true;
        }
        else
        {
            if (ammoIn.numberOfItems == numberOfBulletsRequired)
            {
                weaponIn.currentClip += numberOfBulletsRequired;
                ammoIn.numberOfItems = 0;
                return true;
            }
            else
            {
                weaponIn.currentClip += ammoIn.numberOfItems;
                ammoIn.numberOfItems = 0;
                return false;
            }
        }
    }

    /// <summary>
    /// Twenty thresholds, 750 + 225 × i: entry 1 is 975, entry 18 is 4800 and entry 19 is 5025.
    /// </summary>
    public void InitialiseCashRequiredForShopLevel()
    {
        cashToIncreaseShopLevelList = new List<int>();
        for (int i = 0; i < 20; i++)
        {
            cashToIncreaseShopLevelList.Add(750 + (i * 225));
        }
    }

    /// <summary>
    /// The threshold to leave level L is entry L, so level 1 needs 975. Reaching 1000 moves to
    /// level 2 with 25 carried over. At most one level per call, and level 19 stops advancing.
    /// </summary>
    public void IncreaseCashSpentInShop(int cashTransferred)
    {
        cashTowardsNextShopLevel += cashTransferred;
        Debug.Log("GameDataScript.IncreaseCashSpentInShop. Cash spent: " + cashTowardsNextShopLevel + " cash added to sum: " + cashTransferred);
        if (shopLevel < 19 && cashTowardsNextShopLevel >= cashToIncreaseShopLevelList[shopLevel])
        {
            shopLevel += 1;
            cashTowardsNextShopLevel -= cashToIncreaseShopLevelList[shopLevel - 1];
            Debug.Log("GameDataScript.IncreaseCashSpentInShop. Shop level has been increased to: " + shopLevel + " cash toward next level: " + cashTowardsNextShopLevel);
        }
        uiManagerScript.SetShopLevelTextAndFillBar();
    }

    /// <summary>
    /// Clamps to 1–19 and writes the clamped value back.
    /// </summary>
    public int GetShopLevel()
    {
        if (shopLevel < 1)
        {
            shopLevel = 1;
        }
        else if (shopLevel > 19)
        {
            shopLevel = 19;
        }
        return shopLevel;
    }

    /// <summary>
    /// Clears each sub-list in place so shopInventoryAll keeps referring to the same lists, then
    /// asks the shop manager to refill them.
    /// </summary>
    public void RegenerateShopInventory()
    {
        shopInventoryAmmo.Clear();
        shopInventoryArmor.Clear();
        shopInventoryComponents.Clear();
        shopInventoryEquipment.Clear();
        shopInventoryWeapons.Clear();
        shopItemManagerScript.GenerateShopInventory();
    }

    /// <summary>
    /// Rebuilds each saved item and routes it through the same sub-inventory logic as new items, so
    /// stacks merge.
    /// </summary>
    public void AddSavedItemsToPassedInventory(List<ItemSaveData> itemsToAddIn, int destinationInvIn)
    {
        for (int i = 0; i < itemsToAddIn.Count; i++)
        {
            Item savedItem = GetItemFromItemSaveData(itemsToAddIn[i]);
            AddItemToCorrectInventory(savedItem, destinationInvIn);
        }
    }

    /// <summary>
    /// Rebuilt items go either to equipped utility items or to selected items, as the flag says.
    /// </summary>
    public void AddSavedEquippedItems(CharacterContainer charContainerIn, List<ItemSaveData> equippedItemsIn, bool isUtilityItemIn)
    {
        for (int i = 0; i < equippedItemsIn.Count; i++)
        {
            Item savedItem = GetItemFromItemSaveData(equippedItemsIn[i]);
            if (isUtilityItemIn)
            {
                Debug.Log("GameDataScript.AddSavedEquippedItems. Method called. Item is: " + savedItem.name);
                charContainerIn.equippedUtilityItems.Add(savedItem);
            }
            else
            {
                charContainerIn.charSelectedItemsList.Add(savedItem);
            }
        }
        Debug.Log("GameDataScript.AddSavedEquippedItems. Number of items in selected items: " + charContainerIn.charSelectedItemsList.Count);
    }

    /// <summary>
    /// Replaces the equipped armour with the rebuilt saved item.
    /// </summary>
    public void AddSavedEquippedArmour(CharacterContainer charContainerIn, ItemSaveData equippedArmourIn)
    {
        Debug.Log("GameDataScript.AddSavedEquippedArmour. Method called");

        Item savedItem = GetItemFromItemSaveData(equippedArmourIn);
        charContainerIn.equippedArmor = savedItem;
    }

    /// <summary>
    /// Copies the database item and reapplies saved state. Stackables take only the saved count;
    /// non-stackables take condition, armour upgrades or weapon state.
    /// </summary>
    public Item GetItemFromItemSaveData(ItemSaveData itemSaveDataIn)
    {
        Item itemOut = itemDataBase.CopyAndReturnItem(itemSaveDataIn.itemID);
        if (!itemSaveDataIn.isStackable)
        {
            // A condition of −1 keeps the database default.
            if (itemSaveDataIn.itemCondition != -1)
            {
                itemOut.itemCondition = itemSaveDataIn.itemCondition;
            }
            if (itemSaveDataIn.itemID % 10 == 4)
            {
                if (itemSaveDataIn.hasMeleeUpgrade)
                {
                    itemOut.armourUpgradeList[0] = true;
                    // Each saved upgrade raises max resistance and DR for its damage type by the
                    // armour's per-slot bonuses: slot 0 melee, slot 1 firearm, slot 2 explosive.
                    itemOut.maxMeleeResistance += itemOut.armourUpgradeResistanceBonus[0];
                    itemOut.maxMeleeDR += itemOut.armourUpgradeDRBonus[0];
                }
                else
                {
                    itemOut.armourUpgradeList[0] = false;
                }
                if (itemSaveDataIn.hasRangedUpgrade)
                {
                    itemOut.armourUpgradeList[1] = true;
                    itemOut.maxFirearmResistance += itemOut.armourUpgradeResistanceBonus[1];
                    itemOut.maxFirearmDR += itemOut.armourUpgradeDRBonus[1];
                }
                else
                {
                    itemOut.armourUpgradeList[1] = false;
                }
                if (itemSaveDataIn.hasExplosivesUpgrade)
                {
                    itemOut.armourUpgradeList[2] = true;
                    itemOut.maxExplosiveResistance += itemOut.armourUpgradeResistanceBonus[2];
                    itemOut.maxExplosiveDR += itemOut.armourUpgradeDRBonus[2];
                }
                else
                {
                    itemOut.armourUpgradeList[2] = false;
                }
            }
            else if (itemSaveDataIn.itemID % 10 != 8)
            {
                // Non-stackable ids whose last digit is neither 4 nor 8 carry weapon state.
                itemOut.currentClip = itemSaveDataIn.currentClip;
                itemOut.isHotLoaded = itemSaveDataIn.hotloaded;
                itemOut.itemQuality = itemSaveDataIn.quality;
                itemOut.weaponUpgrades = itemSaveDataIn.upgradeList;
                bool needsUpgrading = false;
                // A list that does not end in −1 is in the layout described by
                // oldWeaponUpgradeData and is converted.
                if (itemOut.weaponUpgrades[itemOut.weaponUpgrades.Count - 1] != -1)
                {
                    Debug.Log("GameDataScript.GetItemFromItemSaveData. Method called. " + itemOut.name + " needs to be converted to new upgrade save data.");
                    List<int> newUpgradeList = new List<int>();
                    int upgradeToModify = -1;
                    int upgradeLevel = 0;
                    // The new list has one zero per upgrade type for this weapon type.
                    for (int i = 0; i < weaponUpgradeDataScript.weaponUpgradeDataList[itemOut.weaponType].upgradeTypes.Count; i++)
                    {
                        newUpgradeList.Add(0);
                    }
                    for (int i = 0; i < itemOut.weaponUpgrades.Count; i++)
                    {
                        upgradeLevel = itemOut.weaponUpgrades[i];
                        if (upgradeLevel > 0)
                        {
                            upgradeToModify = -1;

                            // Maps old slot i to a new upgrade index for this weapon type. −1
                            // drops the slot, and levels above the new maximum are clamped.
                            upgradeToModify = weaponUpgradeDataScript.oldWeaponUpgradeData[itemOut.weaponType][i];
                            if (upgradeToModify > -1)
                            {
                                if (upgradeLevel > weaponUpgradeDataScript.weaponUpgradeDataList[itemOut.weaponType].maxUpgradeLevel[upgradeToModify])
                                {
                                    upgradeLevel = weaponUpgradeDataScript.weaponUpgradeDataList[itemOut.weaponType].maxUpgradeLevel[upgradeToModify];
                                }
                                newUpgradeList[upgradeToModify] = upgradeLevel;
                            }
                        }
                    }
                    itemOut.weaponUpgrades = newUpgradeList;
                    // Appends the −1 end marker so a later load does not convert the list again.
                    itemOut.weaponUpgrades.Add(-1);
                }
                // Any positive level sends the item to UpgradeSavedWeapon on the craft-and-repair
                // manager.
                for (int i = 0; i < itemOut.weaponUpgrades.Count; i++)
                {
                    if (itemOut.weaponUpgrades[i] > 0)
                    {
                        needsUpgrading = true;
                        break;
                    }
                }
                if (needsUpgrading)
                {
                    uiManagerScript.craftAndRepairManager.UpgradeSavedWeapon(itemOut);
                }
            }
        }
        else
        {
            itemOut.numberOfItems = itemSaveDataIn.itemCount;
        }
        return itemOut;
    }

    /// <summary>
    /// Stores the active team's highest skill 8 and skill 3 values, never below 0.
    /// </summary>
    public void GetHighesSurveillanceAndBypassOnActiveTeam()
    {
        int highestVal = 0;
        for (int j = 0; j < currentLevelAllyList.Count; j++)
        {
            if (currentLevelAllyList[j].charSkillList[8].finalSkillValue > highestVal)
            {
                highestVal = currentLevelAllyList[j].charSkillList[8].finalSkillValue;
            }
        }
        highestTeamSurveillance = highestVal;
        ///BYpass
        int highestBypassVal = 0;
        for (int j = 0; j < currentLevelAllyList.Count; j++)
        {
            if (currentLevelAllyList[j].charSkillList[3].finalSkillValue > highestBypassVal)
            {
                highestBypassVal = currentLevelAllyList[j].charSkillList[3].finalSkillValue;
            }
        }
        highestTeamBypass = highestBypassVal;
    }

    /// <summary>
    /// Checks carry weight for the whole team, then routes the chosen tile to a contractor
    /// encounter, a surveillance operation, a raid defence or a combat mission.
    /// </summary>
    public void SetupNextMission(CityMapTileScript targetCityTileIn, int missionTypeIn)
    {
        bool cannotMissionDueToCarryWeight = false;
        gangDataScript.SetBasicTroopsFirearmLoadoutChances();
        {
            CharacterContainer thisCharContainer;
            // Every over-weight member is reported before the mission is refused.
            for (int i = 0; i < currentLevelAllyList.Count; i++)
            {
                thisCharContainer = currentLevelAllyList[i];
                uiManagerScript.CalculatePassedCharacterCarryWeight(thisCharContainer);
                if (thisCharContainer.carryWeightCurrent > thisCharContainer.carryWeightMax)
                {
                    uiManagerScript.notificationManager.InstantiateNotification(thisCharContainer.characterName + " is carrying too much equipment!", thisCharContainer.smallPortait);
                    cannotMissionDueToCarryWeight = true;
                }
            }
        }
        if (!cannotMissionDueToCarryWeight)
        {
            IntBoolObject contractorTuple = CheckIfPlayerMeetsContractor((int)targetCityTileIn.cityTileGridPosition.x, (int)targetCityTileIn.cityTileGridPosition.y);
            // A contractor on the tile takes priority over every mission type. Patrols go straight
            // to the encounter; other types first show the intervention screen.
            if (contractorTuple.thisBool)
            {
                if (missionTypeIn == 0)
                {
                    SetupContractorEncounter(contractorTuple.thisInt, targetCityTileIn);
                }
                else
                {
                    uiManagerScript.ShowContractorInterventionScreen(contractorTuple.thisInt, targetCityTileIn, missionTypeIn);
                }
            }
            else if (missionTypeIn == 3)
            {
                // Surveillance is resolved immediately, without combat.
                HandlePlayerSurveillanceOperation((int)targetCityTileIn.cityTileGridPosition.x, (int)targetCityTileIn.cityTileGridPosition.y);
            }
            else if (missionTypeIn == 7)
            {
                // Defending against a raid needs at least three team members.
                if (currentLevelAllyList.Count < 3)
                {
                    uiManagerScript.notificationManager.InstantiateNotification("You must have at least 3 members on your assault team to prevent a raid!", allAlliesContainerList[0].smallPortait);
                }
                else
                {
                    SetupPatrolRacketLeaderMission(targetCityTileIn, missionTypeIn, false);
                }
            }
            else
            {
                SetupPatrolRacketLeaderMission(targetCityTileIn, missionTypeIn, false);
            }
        }
    }

    /// <summary>
    /// Builds enemies and mission data for patrols, rackets, leaders and raids, saves with mode 2,
    /// then loads the combat scene.
    /// </summary>
    public void SetupPatrolRacketLeaderMission(CityMapTileScript targetCityTileIn, int missionTypeIn, bool isFirstMissionIn, int consoleMissionNumberIn = -1)
    {
        Debug.Log("SetupPatrolRacketLeaderMission.Method called. Mission type is: " + missionTypeIn);
        // Does nothing at all while numberOfPatrols is 2 or less.
        if (numberOfPatrols > 2)
        {
            // Reset here; it is read when maxInstantiatedEnemies is set below.
            additionalInstantiatedEnemiesFromTempAlly = 0;
            bool leaderIsAmbushing = false;
            // A patrol can turn into a leader fight (type 2) when a lieutenant is waiting in
            // ambush on the tile.
            if (missionTypeIn == 0)
            {
                leaderIsAmbushing = CheckIfGangLeaderAmbushesPlayer(targetCityTileIn);
                if (leaderIsAmbushing)
                {
                    missionTypeIn = 2;
                    Debug.Log("GameDataScript.SetupPatrolRackLeaderMission. Player has been ambushed when on patrol. Mission type is: " + missionTypeIn);
                }
            }
            // The enemy list is built first, and its size is passed to the mission lookups below.
            int numberOfMembers = AddPatrolRacketLeaderGangMembersToList(targetCityTileIn, missionTypeIn);
            int maxInstantiatedEnemiesIn = 0;
            int enemyDangerLevelIn = 0;
            int leaderIDIn = -1;
            bool isBossTile = false;
            int gangNumberForDebugTutorial = 0;
            if (missionTypeIn == 2)
            {
                GangLeader thisGangLeader = targetCityTileIn.thisTileGangLeader;
                if (thisGangLeader.isBoss)
                {
                    isBossTile = true;
                }
                // Leaders and rackets size enemies as for three allies at crime 100 and difficulty
                // 3, plus the leader's or racket's own bonus. With danger 2 that is 4.4 + 4.4 ×
                // (100/390 + 0.4) + 0.6 ≈ 7.89 units before the gang factor.
                maxInstantiatedEnemiesIn = GetMaxInstantiatedEnemiesInMissionFromCrimeRate(3, thisGangLeader.gangNumber, 100, 3, thisGangLeader.leaderDangerLevel, thisGangLeader.additionalInstantiatedEnemies);
                currentLevelMissionData.gangNumber = thisGangLeader.gangNumber;
                currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                enemyDangerLevelIn = targetCityTileIn.thisTileGangLeader.leaderDangerLevel;
                leaderIDIn = thisGangLeader.leaderID;
                Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Leader id is: " + leaderIDIn);
                gangNumberForDebugTutorial = thisGangLeader.gangNumber;
            }
            else if (missionTypeIn == 1)
            {
                Racket thisRacket = targetCityTileIn.tileRacket;
                // Racket types below 3 use the tile leader's danger and bonus; the others use the
                // racket's own.
                if (thisRacket.racketType < 3)
                {
                    GangLeader thisRacketLeader = targetCityTileIn.thisTileGangLeader;
                    maxInstantiatedEnemiesIn = GetMaxInstantiatedEnemiesInMissionFromCrimeRate(3, thisRacket.racketOwner, 100, 3, thisRacketLeader.leaderDangerLevel, thisRacketLeader.additionalInstantiatedEnemies);
                    enemyDangerLevelIn = targetCityTileIn.thisTileGangLeader.leaderDangerLevel;
                }
                else
                {
                    maxInstantiatedEnemiesIn = GetMaxInstantiatedEnemiesInMissionFromCrimeRate(3, thisRacket.racketOwner, 100, 3, thisRacket.racketDangerLevel, thisRacket.racketInstantiatedEnemyBonus);
                    enemyDangerLevelIn = thisRacket.racketDangerLevel;
                }
            }
            else
            {
                // Patrols and raids count the team minus one as allies and use the tile's own
                // crime rate, difficulty and danger.
                maxInstantiatedEnemiesIn = GetMaxInstantiatedEnemiesInMissionFromCrimeRate((currentLevelAllyList.Count - 1), targetCityTileIn.occupyingGang, targetCityTileIn.crimeRateActual, targetCityTileIn.tileDifficulty, targetCityTileIn.tileDangerLevel);
                enemyDangerLevelIn = targetCityTileIn.tileDangerLevel;
            }
            // −1 means a normal pick; any other value forces that mission number.
            if (consoleMissionNumberIn == -1)
            {
                if (missionTypeIn == 1)
                {
                    isDeploymentAmbush = false;
                    isSuccessfulCloseCombatDeployment = false;
                    Racket thisRacket = targetCityTileIn.tileRacket;
                    int racketType = thisRacket.racketType;
                    // Each racket type maps to a fixed mission position, and unlisted types use
                    // 11. Level, type and owner are copied onto the mission.
                    if (racketType == 0)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(35, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 7)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(36, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 1)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(34, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 2)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(30, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 4)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(31, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 6)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(33, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else if (racketType == 5)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(32, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    else
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(11, missionTypeIn, 1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.racketLevel = thisRacket.racketLevel;
                        currentLevelMissionData.racketType = thisRacket.racketType;
                        currentLevelMissionData.gangNumber = thisRacket.racketOwner;
                    }
                    currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                    currentLevelMissionData.maxInstantiatedEnemies = (maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly);
                }
                else if (isBossTile)
                {
                    // Boss leaders load a fixed mission chosen by gang number.
                    isDeploymentAmbush = false;
                    isSuccessfulCloseCombatDeployment = false;
                    if (gangNumberForDebugTutorial == 0)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(35, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.gangNumber = 0;
                    }
                    else if (gangNumberForDebugTutorial == 1)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(34, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.gangNumber = 1;
                    }
                    else
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(30, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.gangNumber = 2;
                    }
                    currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                    currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                    currentLevelMissionData.leaderID = leaderIDIn;
                }
                else if (missionTypeIn == 2)
                {
                    Debug.Log("GameDataScript.SetupPatrolRacketLeader. Attacking Lieutant. Is Ambush: " + leaderIsAmbushing);
                    GangLeader tgl = targetCityTileIn.thisTileGangLeader;
                    // Ambush: the map is chosen by environment and enemy count, with the gang's
                    // ambush dialogue before the fight and none after.
                    if (leaderIsAmbushing)
                    {
                        isDeploymentAmbush = true;
                        isSuccessfulCloseCombatDeployment = false;
                        Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Not console selected level.");
                        currentLevelMissionData = missionDataManager.GetMissionDataWithRequirements(targetCityTileIn.environmentType, missionTypeIn, targetCityTileIn.cityTileGridPosition, numberOfMembers, maxInstantiatedEnemiesIn, 0);
                        currentLevelMissionData.preMissionDialogue = missionDialogueDatabase.GetAmbushPreDialogue(targetCityTileIn.thisTileGangLeader.gangNumber, targetCityTileIn);
                        currentLevelMissionData.postMissionDialogue = null;
                        currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                        currentLevelMissionData.leaderID = leaderIDIn;
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                        currentLevelMissionData.gangNumber = tgl.gangNumber;
                    }
                    else
                    {
                        isDeploymentAmbush = false;
                        isSuccessfulCloseCombatDeployment = false;
                        // Some leader ids have fixed missions; all others use the
                        // environment-based pick.
                        if (tgl.leaderID == 12)
                        {
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(29, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else if (tgl.leaderID == 11)
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeader. SYLVESTRA ENCOUNTER");
                            ///Sylvestra encounter
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(18, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else if (tgl.leaderID == 3)
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeader. SYLVESTRA ENCOUNTER");
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(12, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else if (tgl.leaderID == 4)
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeader. RICO ENCOUNTER");
                            ///Rico encounter
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(44, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else if (tgl.leaderID == 8)
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeader. TAL ENCOUNTER");
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(43, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else if (tgl.leaderID == 7)
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeader. Jana ENCOUNTER");
                            ///Jana encounter
                            currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(9, missionTypeIn, 2, targetCityTileIn.cityTileGridPosition, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                        else
                        {
                            Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Not console selected level.");
                            currentLevelMissionData = missionDataManager.GetMissionDataWithRequirements(targetCityTileIn.environmentType, missionTypeIn, targetCityTileIn.cityTileGridPosition, numberOfMembers, maxInstantiatedEnemiesIn, 0);
                            currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                            currentLevelMissionData.leaderID = leaderIDIn;
                            currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                            currentLevelMissionData.gangNumber = tgl.gangNumber;
                        }
                    }
                }
                else if (missionTypeIn == 7)
                {
                    // Raids use a fixed map per raidGang, with configurations 4, 3 and 4,
                    // raidDangerLevel as danger, no leader, and no temporary-ally bonus.
                    if (raidGang == 0)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(26, 7, -1, targetCityTileIn.cityTileGridPosition, 4);
                        currentLevelMissionData.dangerLevel = raidDangerLevel;
                        currentLevelMissionData.leaderID = -1;
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                    }
                    else if (raidGang == 1)
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(1, 7, -1, targetCityTileIn.cityTileGridPosition, 3);
                        currentLevelMissionData.dangerLevel = raidDangerLevel;
                        currentLevelMissionData.leaderID = -1;
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                    }
                    else
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(27, 7, -1, targetCityTileIn.cityTileGridPosition, 4);
                        currentLevelMissionData.dangerLevel = raidDangerLevel;
                        currentLevelMissionData.leaderID = -1;
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                    }
                }
                else
                {
                    Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Not console selected level.");
                    // A dialogue encounter map takes priority. −1 means there is none, and the
                    // deployment roll decides the setup.
                    int dialogueMapToLoad = encounterManager.ReturnMapToBeLoadedForDialogueEncounters(targetCityTileIn.environmentType, targetCityTileIn.occupyingGang);
                    if (dialogueMapToLoad == -1)
                    {
                        int deploymentNumber = 0;
                        // Success applies the player's chosen deploymentType; failure forces
                        // configuration 2 and marks an ambush.
                        if (CheckIfIntRollSucceeds(uiManagerScript.cityUIScript.deploymentSuccessChance))
                        {
                            deploymentNumber = deploymentType;
                            if (deploymentNumber == 0) ///CLOSE COMBAT DEPLOYMENT
                            {
                                isSuccessfulCloseCombatDeployment = true;
                                isDeploymentAmbush = false;
                            }
                            else
                            {
                                isSuccessfulCloseCombatDeployment = false;
                                isDeploymentAmbush = false;
                            }
                            Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Deployment success. Config: " + deploymentNumber);
                        }
                        else
                        {
                            deploymentNumber = 2;
                            isSuccessfulCloseCombatDeployment = false;
                            isDeploymentAmbush = true;
                            Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Deployment failure. Config: " + deploymentNumber);
                        }
                        currentLevelMissionData = missionDataManager.GetMissionDataWithRequirements(targetCityTileIn.environmentType, missionTypeIn, targetCityTileIn.cityTileGridPosition, numberOfMembers, maxInstantiatedEnemiesIn, deploymentNumber);
                        currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                        currentLevelMissionData.leaderID = leaderIDIn;
                        Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Max instantiated: " + maxInstantiatedEnemiesIn + " extra: " + additionalInstantiatedEnemiesFromTempAlly + " danger level: " + enemyDangerLevelIn);
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                    }
                    else
                    {
                        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(dialogueMapToLoad, missionTypeIn, -1, targetCityTileIn.cityTileGridPosition, 0);
                        currentLevelMissionData.dangerLevel = enemyDangerLevelIn;
                        currentLevelMissionData.leaderID = leaderIDIn;
                        Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Max instantiated: " + maxInstantiatedEnemiesIn + " extra: " + additionalInstantiatedEnemiesFromTempAlly + " danger level: " + enemyDangerLevelIn);
                        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn + additionalInstantiatedEnemiesFromTempAlly;
                    }
                }
            }
            else
            {
                // A forced mission number recomputes enemies from the tile and loads that mission
                // with configuration 0.
                isSuccessfulCloseCombatDeployment = false;
                leaderIsAmbushing = false;
                maxInstantiatedEnemiesIn = GetMaxInstantiatedEnemiesInMissionFromCrimeRate((currentLevelAllyList.Count - 1), targetCityTileIn.occupyingGang, targetCityTileIn.crimeRateActual, targetCityTileIn.tileDifficulty, targetCityTileIn.tileDangerLevel);
                if (maxInstantiatedEnemiesIn <= 5)
                {
                    Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Setting config to: 0");
                    currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(consoleMissionNumberIn, missionTypeIn, -1, targetCityTileIn.cityTileGridPosition, 0);
                    currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                }
                else
                {
                    Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Setting config to: 1");
                    currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(consoleMissionNumberIn, missionTypeIn, -1, targetCityTileIn.cityTileGridPosition, 0);
                    currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemiesIn;
                }
                // The temporary-ally bonus is added after the base count is stored.
                currentLevelMissionData.maxInstantiatedEnemies += additionalInstantiatedEnemiesFromTempAlly;
                Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Console selected level. Instantiated enemies: " + currentLevelMissionData.maxInstantiatedEnemies + " extra: " + additionalInstantiatedEnemiesFromTempAlly);

            }
            // Saved with mode 2 before the combat scene starts loading.
            loadSaveManager.SetupSaveGame(2, string.Empty);
            StartCoroutine(LoadNextCombatScene(currentLevelMissionData.ibPrefabLocation, true));
        }
    }

    /// <summary>
    /// True only when the protagonist is at or above the ambush level and the tile's leader exists,
    /// is not at home, and this tile is not its home tile.
    /// </summary>
    public bool CheckIfGangLeaderAmbushesPlayer(CityMapTileScript cmtsIn)
    {
        bool leaderIsAmbushing = false;
        if (allAlliesContainerList[0].characterLevel >= minPlayerLevelForLeaderAmbush)
        {
            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. Character level is high enough to be ambushed");
            }
            if (cmtsIn.hasGangLeader)
            {
                Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. This tile has a gang leader");
                if (cmtsIn.thisTileGangLeader != null)
                {
                    if (GameOptionsScript.playerLogEnabled)
                    {
                        Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. And the leader isn't null");
                    }
                    if (!cmtsIn.thisTileGangLeader.isAtHome && cmtsIn.thisTileGangLeader.homeLocationTile != cmtsIn.cityTileGridPosition)
                    {
                        if (GameOptionsScript.playerLogEnabled)
                        {
                            Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. And the leader is waiting in ambush");
                        }
                        leaderIsAmbushing = true;
                    }
                    else
                    {
                        if (GameOptionsScript.playerLogEnabled)
                        {
                            Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. Leader isn't waiting in ambush");
                        }
                    }
                }
                else
                {
                    if (GameOptionsScript.playerLogEnabled)
                    {
                        Debug.Log("GameDataScript.CheckIfGangLeaderAmbushesPlayer. Gang leader is null");
                    }
                }
            }
        }
        return leaderIsAmbushing;
    }

    /// <summary>
    /// Scripted first fight: two gang-1 members with stat 5 set to 1 and stat 1 to 3, recalculated,
    /// mission position 2, an on-screen limit of 2, danger 1, and no loading screen.
    /// </summary>
    public void StartFirstMission(int missionTypeIn)
    {
        Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Setting up first mission");
        currentLevelCriminalContainerList.Clear();
        for (int i = 0; i < 2; i++) ///We use 2 here as a workaround for a bug with loading ids
        {
            currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(1, -1, null, null, null, 1, 1, 0, 0, i, false, false, string.Empty, string.Empty, string.Empty, -1));
            if (i == 1)
            {
                currentLevelCriminalContainerList[i].charStatsList[5].baseStatValue = 1;
                currentLevelCriminalContainerList[i].charStatsList[1].baseStatValue = 3;
            }
            else
            {
                currentLevelCriminalContainerList[i].charStatsList[5].baseStatValue = 1;
                currentLevelCriminalContainerList[i].charStatsList[1].baseStatValue = 3;
            }
            RecalculateCharacter(currentLevelCriminalContainerList[i]);
        }
        ///we need to load level data here
        currentLevelMissionData = missionDataManager.GenerateAndReturnMissionDataAtPos(2, missionTypeIn, -1, Vector2.zero, -1);
        currentLevelMissionData.maxInstantiatedEnemies = 2;
        currentLevelMissionData.dangerLevel = 1;
        StartCoroutine(LoadNextCombatScene(currentLevelMissionData.ibPrefabLocation, false));
    }

    /// <summary>
    /// Same pattern with gang 0 and mission 19, plus a save beforehand and the loading screen.
    /// </summary>
    public void StartSecondMission(int missionTypeIn)
    {
        Debug.Log("GameDataScript.SetupPatrolRacketLeaderMission. Setting up second mission");
        loadSaveManager.SetupSaveGame(2, string.Empty);
        currentLevelCriminalContainerList.Clear();
        for (int i = 0; i < 2; i++) ///We use 2 here as a workaround for a bug with loading ids
        {
            currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(0, -1, null, null, null, 1, 1, 0, 0, i, false, false, string.Empty, string.Empty, string.Empty, -1));
            currentLevelCriminalContainerList[i].charStatsList[5].baseStatValue = 1;
            currentLevelCriminalContainerList[i].charStatsList[1].baseStatValue = 3;
            RecalculateCharacter(currentLevelCriminalContainerList[i]);
        }
        ///we need to load level data here
        currentLevelMissionData = missionDataManager.GenerateAndReturnMissionDataAtPos(19, missionTypeIn, -1, Vector2.zero, -1);
        currentLevelMissionData.maxInstantiatedEnemies = 2;
        currentLevelMissionData.dangerLevel = 1;
        StartCoroutine(LoadNextCombatScene(currentLevelMissionData.ibPrefabLocation, true));
    }

    /// <summary>
    /// Scans every tile, x over width and y over height, for contractor 3 and starts an encounter
    /// for each match.
    /// </summary>
    public void SetupFirstAllyEncounter()
    {
        bool foundTile = false;
        int newAlly = 3;
        for (int i = 0; i < cityMapDataScript.mapHeight; i++)
        {
            for (int j = 0; j < cityMapDataScript.mapWidth; j++)
            {
                if (cityMapDataScript.tileDataArray[j, i].contractorID == newAlly)
                {
                    SetupContractorEncounter(cityMapDataScript.tileDataArray[j, i].contractorID, cityMapDataScript.tileDataArray[j, i]);
                }
            }
        }
    }

    /// <summary>
    /// Repairs gear if enabled, saves, reduces the team to entry 0 plus the new contractor, builds
    /// the encounter enemies, and loads the contractor mission.
    /// </summary>
    public void SetupContractorEncounter(int contractorIDIn, CityMapTileScript targetCityTileIn)
    {
        if (autoRepairTeamEquipped)
        {
            uiManagerScript.RepairAllCharactersEquippedItems();
        }
        loadSaveManager.SetupSaveGame(2, string.Empty);
        Debug.Log("GameDataScript.SetupContractorEncounter. Method called. Contractor ID is: " + contractorIDIn);
        ///We need to generate the ally from ally data holder
        if (currentLevelAllyList.Count > 1)
        {
            // Everyone except entry 0 is taken off the team and has isOnCurrentTeam cleared.
            for (int i = currentLevelAllyList.Count - 1; i > 0; i--)
            {
                currentLevelAllyList[i].isOnCurrentTeam = false;
                currentLevelAllyList.RemoveAt(i);
            }
        }
        AddContractorToAllAlliesList(contractorIDIn);
        currentLevelAllyList.Add(allAlliesContainerList[allAlliesContainerList.Count - 1]);
        allAlliesContainerList[allAlliesContainerList.Count - 1].isOnCurrentTeam = true;
        IntVector2 thisEncounterData = missionDataManager.GetContractorEncounterMissionNumberAndTroopUnits(contractorIDIn);
        // Read after the contractor joins. A solo protagonist plus contractor uses column 1, which
        // is 8 on a gang-1 tile.
        int maxInstantiatedEnemies = maxInstantiatedEnemiesPerPartySize[targetCityTileIn.occupyingGang][currentLevelAllyList.Count - 1];
        int missionNumber = thisEncounterData.x;
        int numberOfMembers = thisEncounterData.y;
        AddContractorEncounterGangMembersToList(targetCityTileIn, numberOfMembers, contractorIDIn);
        ///generate the enemies
        Debug.Log("MissionPos is: " + missionNumber);
        ///Here we search and extract the right mission data
        currentLevelMissionData = missionDataManager.GetMissionDataAtSpecificPos(missionNumber, 4, contractorIDIn, targetCityTileIn.cityTileGridPosition, -1);
        currentLevelMissionData.dangerLevel = 1;
        currentLevelMissionData.maxInstantiatedEnemies = maxInstantiatedEnemies;
        StartCoroutine(LoadNextCombatScene(currentLevelMissionData.ibPrefabLocation, true));
    }

    /// <summary>
    /// Optionally shows a gang-themed loading screen with fades, then marks loading and switches
    /// scene.
    /// </summary>
    public IEnumerator LoadNextCombatScene(string sceneNameIn, bool showLoadingScreenIn)
    {
        if (showLoadingScreenIn)
        {
            {
                // Reads entry 0 of the enemy list, so at least one enemy must exist whenever the
                // loading screen is shown. Gangs 1 and 0 each have their own art, and everything
                // else shares a third.
                switch (currentLevelCriminalContainerList[0].gangNo)
                {
                    case 1:
                        uiManagerScript.loadingScreenBackground.sprite = Resources.Load<Sprite>("Illustrations/Church1920");
                        break;
                    case 0:
                        uiManagerScript.loadingScreenBackground.sprite = Resources.Load<Sprite>("Illustrations/Mafia1920");
                        break;
                    default:
                        uiManagerScript.loadingScreenBackground.sprite = Resources.Load<Sprite>("Illustrations/Survivalist1920");
                        break;
                }

            }
            uiManagerScript.gameTipText.text = uiManagerScript.tooltipManagerScript.RetrieveGameTip();
            uiManagerScript.loadingScreenCanvas.gameObject.SetActive(true);
            if (uiManagerScript != null)
            {
                // Music fades over 1.5 s; after a 1 s wait a 0.75 s fade runs and completes before
                // the scene loads.
                uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.5f, 0);
                yield return new WaitForSeconds(1);
                uiManagerScript.fadeCanvasUIScript.SetupFadeIn(0.75f, 0.0f);
                yield return new WaitForSeconds(0.75f);
            }
        }
        // Set just before LoadScene so code in the next scene can tell a load is in progress.
        isLoading = true;
        Debug.Log("GameDataScript.LoadNextCombatScene. Is loading");
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneNameIn);
    }

    /// <summary>
    /// Builds enemies for a contractor encounter from troop units and the gang's members-per-unit
    /// rate.
    /// </summary>
    public void AddContractorEncounterGangMembersToList(CityMapTileScript targetCityTileIn, float enemyTroopUnitsIn, int contractorIdIn)
    {
        Debug.Log("GameDataScript.AddContractorEncounterGangMembers. Method called. Troop units: " + enemyTroopUnitsIn);
        currentLevelCriminalContainerList.Clear();
        ///Add the originally surveyed people first. These are fixed and don't reflect rising player level
        int gangNumberIn = targetCityTileIn.occupyingGang;
        float troopQualityMultiplier = gangDataScript.gangList[gangNumberIn].GetGangMembersPerTroopUnit();
        float finalNumber = troopQualityMultiplier * enemyTroopUnitsIn;
        // Truncated: 1.5 members per unit × 3 units = 4.5, which gives 4 enemies.
        int intNumber = (int)finalNumber;
        Debug.Log("GameDataScript.AddContractorEncounterGangMembersToList. enemy troop units: Gang number is: " + gangNumberIn + " troop quality multiplier: " + troopQualityMultiplier + " enemies to place: " + intNumber);
        for (int i = 0; i < intNumber; i++)
        {
            // Surveyed tile members are reused first with their stored ids. Extra enemies take
            // fresh ids from the shared LoadSaveManager.criminalID counter.
            if (i < targetCityTileIn.tileGangMemberDataList.Count)
            {
                // Contractors 2 and 3 face level-1 enemies with a true flag; the others face the
                // members' stored level or the gang's final level.
                if (contractorIdIn == 2)
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, targetCityTileIn.tileGangMemberDataList[i].criminalID, targetCityTileIn, null, null, 1, 1, 0, 0, -1, false, true, string.Empty, string.Empty, string.Empty, -1));
                }
                else if (contractorIdIn == 3)
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, targetCityTileIn.tileGangMemberDataList[i].criminalID, targetCityTileIn, null, null, 1, 1, 0, 0, -1, false, true, string.Empty, string.Empty, string.Empty, -1));
                }
                else
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, targetCityTileIn.tileGangMemberDataList[i].criminalID, targetCityTileIn, null, null, 1, targetCityTileIn.tileGangMemberDataList[i].level, 0, 0, -1, false, false, string.Empty, string.Empty, string.Empty, -1));
                }
            }
            else
            {
                if (contractorIdIn == 2)
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, LoadSaveManager.criminalID, targetCityTileIn, null, null, 1, 1, 0, 0, -1, false, true, string.Empty, string.Empty, string.Empty, -1));
                }
                else if (contractorIdIn == 3)
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, LoadSaveManager.criminalID, targetCityTileIn, null, null, 1, 1, 0, 0, -1, false, true, string.Empty, string.Empty, string.Empty, -1));
                }
                else
                {
                    currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumberIn, LoadSaveManager.criminalID, targetCityTileIn, null, null, 1, gangDataScript.gangList[gangNumberIn].finalGangCharacterLevel, 0, 0, -1, false, false, string.Empty, string.Empty, string.Empty, -1));
                }
                LoadSaveManager.criminalID += 1;
            }
        }
    }

    /// <summary>
    /// Clears the enemy list, fills it for the mission type (0 and 7 patrol, 1 racket, 2 leader),
    /// and returns the number built.
    /// </summary>
    public int AddPatrolRacketLeaderGangMembersToList(CityMapTileScript targetCityTile, int missionTypeIn)
    {
        Debug.Log("GameDataScript.AddNextLevelGangMembersToList. Method called. Target tile is: " + targetCityTile.cityTileGridPosition + " mission type: " + missionTypeIn);
        currentlyAttackingGridPos = targetCityTile.cityTileGridPosition;
        currentLevelCriminalContainerList.Clear();
        if (missionTypeIn == 0 || missionTypeIn == 7)
        {
            AddPatrolEnemiesToCurrentLevelEnemyList(targetCityTile);
        }
        else if (missionTypeIn == 1)
        {
            AddRacketEnemiesToCurrentLevelEnemyList(targetCityTile);
        }
        else if (missionTypeIn == 2)
        {
            AddLeaderTakedownEnemiesToCurrentLevelEnemyList(targetCityTile);
        }
        return currentLevelCriminalContainerList.Count;
    }

    /// <summary>
    /// A tile contractorID of −1 means nobody is there; the id is returned either way.
    /// </summary>
    public IntBoolObject CheckIfPlayerMeetsContractor(int cityTileXIn, int cityTileYIn)
    {
        int contractorIDIn = cityMapDataScript.tileDataArray[cityTileXIn, cityTileYIn].contractorID;
        if (contractorIDIn != -1)
        {
            IntBoolObject returnObject = new IntBoolObject(contractorIDIn, true);
            return returnObject;
        }
        else
        {
            Debug.Log("GameDataScript.CheckIfPLayerMeetsContractor. No contractor in this tile");
            IntBoolObject returnObject = new IntBoolObject(contractorIDIn, false);
            return returnObject;
        }
    }

    /// <summary>
    /// Parameter order is danger then difficulty, the reverse of
    /// GetMaxInstantiatedEnemiesInMissionFromCrimeRate. Units are team units × (1 + crime / 160 +
    /// danger × 0.2). One ally, crime 80 and danger 1 give 2.7 + 2.7 × 0.7 = 4.59, times the gang
    /// factor, floored.
    /// </summary>
    public int GetTotalEnemiesInMissionFormCrimeRate(int numberOfAlliesIn, int gangNumberIn, float encounterTileCrimeRateIn, int tileDangerLevelIn, int tileDifficultyIn = -1)
    {
        float enemiesFromAllies = maxTroopUnitsForPlayer + (numberOfAlliesIn * maxTroopUnitsPerAlly);
        float enemiesFromTile = enemiesFromAllies * ((encounterTileCrimeRateIn / totalEnemiesCrimeRateDivisor) + (tileDangerLevelIn * 0.2f));
        float enemiesFromDifficulty = 0;
        if (tileDifficultyIn != -1)
        {
            enemiesFromDifficulty = ((float)tileDifficultyIn - 1) * maxTroopUnitsPerDifficultyLevel;
        }
        float finalTroopUnitAmount = enemiesFromAllies + enemiesFromTile;
        float troopsPerUnit = Enums.gangMembersPerTroopUnit[gangNumberIn];
        int enemiesAmountOut = Mathf.FloorToInt(finalTroopUnitAmount * troopsPerUnit);
        return enemiesAmountOut;
    }

    /// <summary>
    /// One ally, crime 78, difficulty 3 and danger 2 give 2.7 + 2.7 × (0.2 + 0.4) + 0.6 = 4.92
    /// units. With a gang factor of 2 that floors to 9, and the leader or racket bonus is then
    /// added unscaled.
    /// </summary>
    public int GetMaxInstantiatedEnemiesInMissionFromCrimeRate(int numberOfAlliesIn, int gangNumberIn, float encounterTileCrimeRateIn, int tileDifficultIn, int tileDangerIn, int leaderOrRacketBonusInstantiatedTroopsIn = 0)
    {
        float troopUnitsFromAllies = maxTroopUnitsForPlayer + (numberOfAlliesIn * maxTroopUnitsPerAlly);
        Debug.Log("GameDataScript.GetMaxInstantiatedEnemiesInMissionFromCrimeRate Troop units from player: " + maxTroopUnitsForPlayer + " Number of allies: " + numberOfAlliesIn + " troop units: " + troopUnitsFromAllies + " gang number: " + gangNumberIn);
        float enemiesFromTile = troopUnitsFromAllies * ((encounterTileCrimeRateIn / instantiatedEnemiesCrimeRateDivisor) + (tileDangerIn * 0.2f));
        float enemiesFromDifficulty = 0;
        if (tileDifficultIn != -1)
        {
            enemiesFromDifficulty = ((float)tileDifficultIn - 1) * instantiatedTroopUnitsPerDifficultyLevel;
        }
        float finalTroopUnitAmount = troopUnitsFromAllies + enemiesFromTile + enemiesFromDifficulty;
        float troopsPerUnit = Enums.gangMembersPerTroopUnit[gangNumberIn];
        float enemiesCalculateWithoutAdditions = finalTroopUnitAmount * troopsPerUnit;
        int enemiesAmountOut = Mathf.FloorToInt(enemiesCalculateWithoutAdditions);
        enemiesAmountOut += leaderOrRacketBonusInstantiatedTroopsIn;
        Debug.Log("GameDataScript.GetMaxInstantiatedEnemiesInMissionFromCrimeRate. Crime Rate: " + encounterTileCrimeRateIn + " troops from player team: " + troopUnitsFromAllies + " /additional troop units from crime rate: " + enemiesFromTile + " /final troop units:" + finalTroopUnitAmount + " / gang members per troop unit: " + Enums.gangMembersPerTroopUnit[gangNumberIn] + " /bonus troops from racket or leader: " + leaderOrRacketBonusInstantiatedTroopsIn + " /max instantiated: " + enemiesAmountOut);
        return enemiesAmountOut;
    }

    /// <summary>
    /// Places the patrol's total enemy count, reusing surveyed tile members first and generating
    /// the rest with fresh ids.
    /// </summary>
    public void AddPatrolEnemiesToCurrentLevelEnemyList(CityMapTileScript targetCityTileIn)
    {
        Debug.Log("GameDataScript.AddPatrolEnemiesToCurrentLevelEnemyList. Method called");
        int tileDangerLevel = targetCityTileIn.tileDangerLevel;
        int gangNo = targetCityTileIn.occupyingGang;
        int enemiesToPlace = GetTotalEnemiesInMissionFormCrimeRate((currentLevelAllyList.Count - 1), gangNo, targetCityTileIn.crimeRateActual, targetCityTileIn.tileDangerLevel, targetCityTileIn.tileDifficulty);
        int numberOfTileGangMembers = targetCityTileIn.tileGangMemberDataList.Count;
        Debug.Log("GameDataScript.AddPatrolEnemiesToCurrentLevelEnemyList. Number of enemies to place: " + enemiesToPlace);
        if (targetCityTileIn.tileDangerLevel > 1)
        {
            bool hasSpecialist = false;
            // Danger-3 tiles guarantee a specialist among those placed. If none is found, tile
            // member 0 is promoted with a random tier-1 level-up id (index 1 onward) and
            // leadership 1, and that change stays on the tile.
            if (targetCityTileIn.tileDangerLevel == 3)
            {
                hasSpecialist = true;
            }
            if (hasSpecialist)
            {
                bool hasSpecialistAlready = false;
                for (int i = 0; i < enemiesToPlace; i++)
                {
                    if (i < targetCityTileIn.tileGangMemberDataList.Count)
                    {
                        if (targetCityTileIn.tileGangMemberDataList[i].specialisation != 0)
                        {
                            hasSpecialistAlready = true;
                            break;
                        }
                    }
                }
                if (!hasSpecialistAlready)
                {
                    Debug.Log("GameDataScript.AddPatrolEnemuesToCurrentLevelEnemyList. Adding specialist.");
                    int rand = Random.Range(1, gangDataScript.gangList[targetCityTileIn.occupyingGang].tier1gangMemberLevelUpToIDs.Count);
                    int specNumber = gangDataScript.gangList[targetCityTileIn.occupyingGang].tier1gangMemberLevelUpToIDs[rand];
                    targetCityTileIn.tileGangMemberDataList[0].specialisation = specNumber;
                    targetCityTileIn.tileGangMemberDataList[0].leadershipLevel = 1;
                }
            }
        }
        // Positions beyond the surveyed members use the gang's final level, no specialisation and
        // new ids.
        for (int i = 0; i < enemiesToPlace; i++)
        {
            if (i < numberOfTileGangMembers)
            {
                currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNo, targetCityTileIn.tileGangMemberDataList[i].criminalID, targetCityTileIn, null, null, tileDangerLevel, targetCityTileIn.tileGangMemberDataList[i].level, targetCityTileIn.tileGangMemberDataList[i].specialisation, targetCityTileIn.tileGangMemberDataList[i].leadershipLevel, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
            }
            else
            {
                currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNo, LoadSaveManager.criminalID, targetCityTileIn, null, null, tileDangerLevel, gangDataScript.gangList[gangNo].finalGangCharacterLevel, 0, 0, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
                LoadSaveManager.criminalID += 1;
            }
        }
    }

    /// <summary>
    /// Appends generated enemies with fresh ids and replaces the temporary-ally on-screen bonus
    /// with the given value.
    /// </summary>
    public void AddExtraEnemiesToCurrentLevelCriminalContainerList(CityMapTileScript cityMapTileScriptIn, int gangNoIn, int numberOfEnemiesToAddIn, int additionalInstantiatedEnemiesIn = 0)
    {
        Debug.Log("GameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList. Method called. Pre add: " + currentLevelCriminalContainerList.Count + " /number to add: " + numberOfEnemiesToAddIn + " / pre add max instantiated: " + currentLevelMissionData.maxInstantiatedEnemies);
        {
            for (int i = 0; i < numberOfEnemiesToAddIn; i++)
            {
                currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNoIn, LoadSaveManager.criminalID, cityMapTileScriptIn, null, null, cityMapTileScriptIn.tileDangerLevel, gangDataScript.gangList[gangNoIn].finalGangCharacterLevel, 0, 0, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
                LoadSaveManager.criminalID += 1;
            }
        }
        additionalInstantiatedEnemiesFromTempAlly = additionalInstantiatedEnemiesIn;
        Debug.Log("GameDataScript.AddExtraEnemiesToCurrentLevelCriminalContainerList. Method called. Post add: " + currentLevelCriminalContainerList.Count + " /new max instantiated: " + currentLevelMissionData.maxInstantiatedEnemies);
    }

    /// <summary>
    /// Main bases field their leader and retinue; other rackets field their stored defenders.
    /// </summary>
    public void AddRacketEnemiesToCurrentLevelEnemyList(CityMapTileScript targetCityTileIn)
    {
        currentLevelCriminalContainerList.Clear();

        Debug.Log("GameDataScript.AddRacketEnemiesToCurrentLevelEnemyList. Method called.");
        ///First we retrieve the racket in question
        Racket racketToAttack = targetCityTileIn.tileRacket;
        Debug.Log("GameDataScript.AddRacketEnemiesToCurrentLevelEnemyList. Racket is level: " + racketToAttack.racketLevel + " " + racketToAttack.racketType + " belonging to gang " + racketToAttack.racketOwner);
        int gangNumber = racketToAttack.racketOwner;
        if (racketToAttack.isMainBase)
        {
            int leaderID = racketToAttack.thisRacketGangLeaderID;
            GangLeader leader = gangDataScript.gangList[racketToAttack.racketOwner].GetGangLeaderWithPassedID(leaderID);
            int leaderLevelBase = leader.GetLeadershipLevel();
            int dangerLevel = leader.leaderDangerLevel;

            // The leader's level is its bonus plus the gang's final character level.
            currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumber, leader.criminalID, targetCityTileIn, racketToAttack, leader, dangerLevel, leader.leaderLevelBonus + gangDataScript.gangList[gangNumber].finalGangCharacterLevel, leader.specialisation, leaderLevelBase, leader.leaderGender, true, false, leader.leaderName, leader.modelLocation, leader.portraitLocation, -1));
            for (int i = 0; i < leader.gangLeaderRetinue.Count; i++)
            {
                GangMemberScript thisRetinueMember = leader.gangLeaderRetinue[i];
                currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumber, thisRetinueMember.criminalID, targetCityTileIn, racketToAttack, leader, dangerLevel, thisRetinueMember.level, thisRetinueMember.specialisation, thisRetinueMember.leadershipLevel, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
                // The shared id counter advances once per retinue member, even though each member
                // keeps its stored id.
                LoadSaveManager.criminalID += 1;
            }
        }
        else
        {
            for (int i = 0; i < racketToAttack.racketDefenderList.Count; i++)
            {
                // Defenders use the racket's danger level and their stored level, specialisation
                // and leadership.
                currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNumber, racketToAttack.racketDefenderList[i].criminalID, targetCityTileIn, racketToAttack, null, racketToAttack.racketDangerLevel, racketToAttack.racketDefenderList[i].level, racketToAttack.racketDefenderList[i].specialisation, racketToAttack.racketDefenderList[i].leadershipLevel, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
                LoadSaveManager.criminalID += 1;
            }
        }
    }

    /// <summary>
    /// Fields the tile's gang leader first, then each retinue member, all at the leader's danger
    /// level.
    /// </summary>
    public void AddLeaderTakedownEnemiesToCurrentLevelEnemyList(CityMapTileScript targetCityTileIn)
    {
        currentLevelCriminalContainerList.Clear();
        GangLeader gangLeaderIn = targetCityTileIn.thisTileGangLeader;
        Debug.Log("GameDataScript.AddLeaderTakedownEnemiesToCurrentLevelEnemyList. Adding " + gangLeaderIn.leaderName + "'s retinue");
        if (gangLeaderIn == null)
        {
           Debug.LogError("GameDataScript.AddLeaderTakedownEnemiesToCurrentLevelEnemyList. No leader in this tile lolz :/");
        }
        int gangNo = gangLeaderIn.gangNumber;
        int leaderLevel = gangLeaderIn.GetLeadershipLevel();
        int dangerLevel = gangLeaderIn.leaderDangerLevel;
        Debug.Log("GameDataScript.AddLeaderTakedownEnemiesToCurrentLevelEnemyList. " + gangLeaderIn.leaderName + " leadership level is: " + leaderLevel + "leader id: " + gangLeaderIn.leaderID);
        // The leader is generated first, so it is entry 0 and sets the gang art on the loading
        // screen.
        currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNo, gangLeaderIn.criminalID, targetCityTileIn, null, gangLeaderIn, dangerLevel, gangLeaderIn.leaderLevelBonus + gangDataScript.gangList[gangNo].finalGangCharacterLevel, gangLeaderIn.specialisation, leaderLevel, gangLeaderIn.leaderGender, true, false, gangLeaderIn.leaderName, gangLeaderIn.modelLocation, gangLeaderIn.portraitLocation, -1));
        for (int i = 0; i < gangLeaderIn.gangLeaderRetinue.Count; i++)
        {
            GangMemberScript thisRetinueMember = gangLeaderIn.gangLeaderRetinue[i];
            currentLevelCriminalContainerList.Add(gangDataScript.GenerateGangMember(gangNo, thisRetinueMember.criminalID, targetCityTileIn, null, gangLeaderIn, dangerLevel, thisRetinueMember.level, thisRetinueMember.specialisation, thisRetinueMember.leadershipLevel, -1, true, false, string.Empty, string.Empty, string.Empty, -1));
            LoadSaveManager.criminalID += 1;
        }
    }

    /// <summary>
    /// Returns a fixed scene name.
    /// </summary>
    public string GetCombatSceneName()
    {
        return "TestScene";
    }

    /// <summary>
    /// Stores the cutscene type and number for a later reader.
    /// </summary>
    public void SetCutsceneDetails(int cutSceneTypeIn, int cutSceneNumberIn)
    {
        Debug.Log("GameDataScript.SetCutSceneDetails. Method called. Cutscene type is: " + cutSceneTypeIn + " cutscene number is: " + cutSceneNumberIn);
        cutsceneType = cutSceneTypeIn;
        cutsceneToPlay = cutSceneNumberIn;
    }
}
