/*
 * Holds the fixed tables that define the three enemy gangs and uses them to build fully equipped
 * CharacterContainer enemies. The tables cover stats, skills, traits, equipment and leader
 * loadouts, AI types, models and portraits. InitialiseGangData fills the tables in one pass, and
 * it needs gameDataScript and racketDataScript assigned first. Most tables are then indexed as
 * [gang number][specialisation], with gangs 0, 1 and 2 matching the Mafia, Church of the New Way
 * and Survivalist entries built by InitialiseStartGangData. GenerateGangMember caps the level,
 * rolls traits and gender, and layers level, gang and specialisation (or leader) stats and skills.
 * It then applies danger-level and difficulty values and gives the member either a random troop
 * loadout or a fixed leader loadout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Gang numbers 0, 1 and 2 index gangList and the first level of every per-gang table below, and
/// specialisation numbers index the second level. Each inner list must be long enough for the
/// specialisations its gang uses, or the lookups made during GenerateGangMember go out of range.
/// </summary>
public class GangDataScript : MonoBehaviour {

	/// <summary>
	/// Supplies the item and trait databases, dice rolls, the name generator and derived-stat
	/// calculations. It must be set before InitialiseGangData, because each new Gang is handed this
	/// reference before its own setup methods run.
	/// </summary>
	public GameDataScript gameDataScript;
	/// <summary>
	/// Only used here to run InitialiseRacketData during InitialiseGangData, after every gang table
	/// exists and before permanent upgrade costs are built.
	/// </summary>
	public RacketDataScript racketDataScript;

	/// <summary>
	/// Indexed by gang number. The constructor leaves it empty, and InitialiseStartGangData
	/// replaces it with a new list of three gangs.
	/// </summary>
	public List<Gang> gangList;
	/// <summary>
	/// Thirty-five rows of six base stats, where the row index is the level minus one. It is built
	/// by InitialiseGangCharacterStatsByLevel and read through GetStatsForGangCharacterLevel.
	/// </summary>
	public List<List<int>> characterStatsByLevel;

	/// <summary>
	/// One row of six flat stat bonuses per gang, added on top of the level stats for every
	/// generated member, leaders included.
	/// </summary>
	public List<List<int>> gangStatModifiers;

	/// <summary>
	/// Indexed [gang][specialisation][stat position]. It is only applied to members below
	/// leadership level 2, because leaders take their loadout's leaderStats instead.
	/// </summary>
	public List<List<List<int>>> specialisationStatModifiers;

	public List<List<int>> lieutenantBossStatModifiers;

	public int startingGainedSkill;
	private int skillLevelIncreaseAmount;

	public List<List<int>> characterGainedSkillPointsByLevel;

	/// <summary>
	/// Five values per gang in the order CloseCombat, Firearms, Explosives, Medicine, Presence,
	/// which is the order ModifyCharacterGainedSkills reads them in.
	/// </summary>
	public List<List<int>> gangSkillModifiers;

	/// <summary>
	/// Indexed [gang][specialisation]; each row uses the same five-skill order as
	/// gangSkillModifiers.
	/// </summary>
	public List<List<List<int>>> specialisationSkillModifiers;

	/// <summary>
	/// These three lists are shared by reference across gangTraitsList, so several specialisations
	/// point at the same list object. Adding to one of them changes the assigned traits of every
	/// specialisation that uses it.
	/// </summary>
	public List<int> noAssignedTrait;
	public List<int> assignedFearTrait;
	public List<int> assignedTerrorTrait;
	/// <summary>
	/// Indexed [gang][specialisation]; each entry is a list of enemyTraitEnum values that
	/// GiveGangMemberAssignedAndRandomTraits turns into guaranteed traits.
	/// </summary>
	public List<List<List<int>>> gangTraitsList;

	/// <summary>
	/// Searched by each loadout's leaderID in GetGangLeaderLoadout, so list position does not
	/// matter, but an ID with no entry yields null.
	/// </summary>
	public List<GangLeaderLoadout> gangLeaderLoadouts;
	//Gang Index -> specialisation -> loadout level -> actual loadout
	public List<List<List<GangMemberEquipmentLoadout>>> gangMemberLoadouts;

/// <summary>
/// Added to the melee weapon level of each non-leader member in GetGangCharacterItems, indexed by
/// gang number.
/// </summary>
public List <int> meleeWeaponLevelModifiersByGang;
	/// <summary>
	/// Chance from 0 to 1 that a basic troop gets the loadout at index 1, turned into a whole
	/// percentage in GetBasicTroopLoadoutNumber. Gang 1's entry is not read on that path, because
	/// gang 1 basic troops pick a loadout with Random.Range instead.
	/// </summary>
	public List <float> basicTroopChanceToGetGunByGang;

	/// <summary>
	/// Base prefab names per [gang][specialisation]; GetPrefabLocation appends F or M to whichever
	/// name is stored here.
	/// </summary>
	public List<List<string>> gangCharacterPrefabLocations;


	/// <summary>
	/// Base Resources paths per [gang][specialisation]; GetPortraitLocation appends F or M before
	/// the sprite is loaded.
	/// </summary>
	public List<List<string>> gangCharacterPortraitLocations;

	/// <summary>
	/// AI behaviour type per [gang][specialisation], read by GetAIBehaviourType for members below
	/// leadership level 2; leaders take theirs from their loadout.
	/// </summary>
	public List<List<int>> gangSpecialisationAI;

	/// <summary>
	/// Gender code per [gang][specialisation]; GenerateGangMember resolves code 2 to 0 or 1 at
	/// random.
	/// </summary>
	public List<List<int>> gangSpecialisationGenders;

	/// <summary>
	/// Leadership level per [gang][specialisation], built by InitialiseGangLeadershipLevels.
	/// </summary>
	public List<List<int>> gangSpecialisationLeadershipLevels;

	//indexed by leadership level
	public List<int> maxArmourTierByTroopType;

	/// <summary>
	/// Static, so all instances share these lists. They are indexed by danger level 0 to 5 and hold
	/// whole percentages, which GenerateGangMember turns into multipliers such as 1.28 for danger
	/// level 3.
	/// </summary>
	public static List<float> dangerLevelHPBonuses;
	public static List<float> dangerLevelDamageBonuses;
	/// <summary>
	/// Flat CloseCombat gained-skill bonus per danger level, added in GenerateGangMember after the
	/// level, gang and specialisation skill bonuses.
	/// </summary>
	public static List<int> dangerLevelMeleeSkillBonuses;

	//racket data lists

	public List <Racket> racketDataList;
	/// <summary>
	/// Costs for successive permanent upgrades, one row per gang. The rows hold six, four and five
	/// tiers, so any index must be checked against the row of the gang in question.
	/// </summary>
	public List <List <int>> permanentUpgradeCostList;
	/// <summary>
	/// Parallel to gangLeaderSpecialists: position i pairs a leader ID with that leader's
	/// specialist allowance, and ReturnNumberOfSpecialistsForThisLeader searches them together.
	/// </summary>
	public List<int> gangLeaderIds;
	public List<int> gangLeaderSpecialists;

	/// <summary>
	/// Sets defaults that need no other script. The tables that depend on gameDataScript or the
	/// gang list are filled later by InitialiseGangData.
	/// </summary>
	public GangDataScript()
	{
		gangList = new List<Gang>();
		startingGainedSkill = 15;
		skillLevelIncreaseAmount = 3;

		// Left empty, so specialisations that point at it gain no guaranteed trait.
		noAssignedTrait = new List<int>();
		assignedFearTrait = new List<int>();
		assignedFearTrait.Add((int)Enums.enemyTraitEnum.FearsomePresence);

		assignedTerrorTrait = new List<int>();
		assignedTerrorTrait.Add((int)Enums.enemyTraitEnum.TerrifyingPresence);

		gangTraitsList = new List<List<List<int>>>();

		meleeWeaponLevelModifiersByGang = new List <int>();
		meleeWeaponLevelModifiersByGang.Add (0); //mafia people are all about the guns
		meleeWeaponLevelModifiersByGang.Add(1); //church needs melee bonus
		meleeWeaponLevelModifiersByGang.Add(-1); //collaborators reduce melee bonus

		basicTroopChanceToGetGunByGang = new List <float>();
		// One entry per gang in gang order. These are starting values until
		// SetBasicTroopsFirearmLoadoutChances recalculates them from equipment levels.
		basicTroopChanceToGetGunByGang.Add (0.45f);
		basicTroopChanceToGetGunByGang.Add (0.00f);
		basicTroopChanceToGetGunByGang.Add (0.60f);

		maxArmourTierByTroopType = new List<int>();
		// Four entries cover leadership levels 0 to 3. AddGangCharacterEquipment reads this list
		// by the member's leadership level, so that level must stay within 0 to 3.
		maxArmourTierByTroopType.Add(4);
		maxArmourTierByTroopType.Add(6);
		maxArmourTierByTroopType.Add(6);
		maxArmourTierByTroopType.Add(8);

		gangLeaderIds = new List <int>();
		// IDs 0 to 14, the same fifteen values used as leaderID in InitialiseGangLeaderLoadouts.
		gangLeaderIds.Add (0);
		gangLeaderIds.Add (1);
		gangLeaderIds.Add (2);
		gangLeaderIds.Add (3);
		gangLeaderIds.Add (4);
		gangLeaderIds.Add (5);
		gangLeaderIds.Add (6);
		gangLeaderIds.Add (7);
		gangLeaderIds.Add(8);
		gangLeaderIds.Add(9);
		gangLeaderIds.Add (10);
		gangLeaderIds.Add (11);
		gangLeaderIds.Add (12);
		gangLeaderIds.Add (13);
		gangLeaderIds.Add (14);

		gangLeaderSpecialists = new List<int>();
		// Specialist allowance for the leader at the same position in gangLeaderIds; for example,
		// leader ID 1 may keep 6 specialists.
		gangLeaderSpecialists.Add (5);
		gangLeaderSpecialists.Add (6);
		gangLeaderSpecialists.Add (5);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (3);
		gangLeaderSpecialists.Add (3);
		gangLeaderSpecialists.Add (5);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (4);
		gangLeaderSpecialists.Add (3);
		gangLeaderSpecialists.Add (3);
	}

	/// <summary>
	/// The static constructor runs once before the class is first used, so the danger tables exist
	/// before any instance is created. Each list holds six entries, for danger levels 0 to 5.
	/// </summary>
	static GangDataScript()
	{
		dangerLevelHPBonuses = new List <float>();
		dangerLevelHPBonuses.Add (0.00f); //no danger level
		dangerLevelHPBonuses.Add (0.00f); //good
		dangerLevelHPBonuses.Add (15.00f); //alert
		dangerLevelHPBonuses.Add (28.00f); //danger
		dangerLevelHPBonuses.Add (35.00f); //high alert
		dangerLevelHPBonuses.Add(40.00f); //mission critical

		dangerLevelDamageBonuses = new List <float>();
		dangerLevelDamageBonuses.Add (0.00f); 
		dangerLevelDamageBonuses.Add (0.00f); 
		dangerLevelDamageBonuses.Add (15.00f); 
		dangerLevelDamageBonuses.Add (28.00f); 
		dangerLevelDamageBonuses.Add (35.00f);
		dangerLevelDamageBonuses.Add (40.00f); 

		dangerLevelMeleeSkillBonuses = new List <int>();
		dangerLevelMeleeSkillBonuses.Add (0);
		dangerLevelMeleeSkillBonuses.Add (0);
		dangerLevelMeleeSkillBonuses.Add (5);
		dangerLevelMeleeSkillBonuses.Add (10);
		dangerLevelMeleeSkillBonuses.Add (15);
		dangerLevelMeleeSkillBonuses.Add (20);
	}

	//END CONSTRUCTOR

	//this is for when the player gets a perk - remove the specialists for the leader relative to thier sex appeal
	public void RemoveSpecialists()
	{
		// For each leader in each gang, walks the retinue in list order and keeps only the first N
		// members with a non-zero specialisation, where N is the leader's allowance. Every
		// specialist past that point is reset to specialisation 0 and leadership level 0. Example:
		// allowance 3 and retinue specialisations [2, 0, 1, 3, 4, 1] keep 2, 1 and 3 and demote
		// the last two.
		for (int i =0; i <gangList.Count; i ++)
		{
			for (int j = 0; j < gangList[i].gangLeaderList.Count; j ++)
			{
				// Falls back to an allowance of 3 for leader IDs missing from gangLeaderIds.
				int leaderSexApealTier = ReturnNumberOfSpecialistsForThisLeader(gangList[i].gangLeaderList[j].leaderID);
				int seenSpecialists = 0;
				for (int k =0; k < gangList[i].gangLeaderList[j].gangLeaderRetinue.Count; k++)
				{
					if (gangList[i].gangLeaderList[j].gangLeaderRetinue[k].specialisation != 0)
					{
						seenSpecialists++;
					}
					// seenSpecialists is already incremented for the current member, so the
					// comparison is strictly greater than: with an allowance of 3, the fourth
					// specialist is the first one reset.
					if (seenSpecialists > leaderSexApealTier && gangList[i].gangLeaderList[j].gangLeaderRetinue[k].specialisation != 0)
					{
						gangList[i].gangLeaderList[j].gangLeaderRetinue[k].leadershipLevel = 0;
						gangList[i].gangLeaderList[j].gangLeaderRetinue[k].specialisation = 0;
					}
				}
			}
		}
	}

	public int ReturnNumberOfSpecialistsForThisLeader(int leaderIn)
	{
		// Linear search through the parallel ID list; if an ID appeared twice, the first position
		// would win.
		for (int i = 0; i < gangLeaderIds.Count; i ++)
		{
			if (gangLeaderIds[i] == leaderIn)
			{
				return gangLeaderSpecialists[i];
			}
		}
		// Default allowance for any leader ID not in the table.
		return 3;
	}

	/// <summary>
	/// The order of these calls matters. The start gangs come first, and each is given
	/// gameDataScript and runs its own setup. Racket data follows once every gang table exists, and
	/// permanent upgrade costs come last. GenerateGangMember indexes nearly every table built here,
	/// so it cannot run before this method completes.
	/// </summary>
	public void InitialiseGangData()
	{
		//first comes the stats

		InitialiseStartGangData();
		//the second is character growth stuff

		InitialiseGangCharacterStatsByLevel();
		//this is the stat modifiers for the gang as a whole

		InitialiseGangStatModifers();
		//this is for modifiers to specific specialisations

		InitialiseSpecialisationStatModifiers();

		// Both of these tables are per gang and specialisation. InitialiseAssignedTraits relies on
		// the three trait lists made in the constructor.
		InitialiseGangLeadershipLevels();
		InitialiseAssignedTraits();

		InitialiseGangSkillModifiers();
		InitialiseSpecialisationSkillModifiers();

		//the third category - equipment loadouts

		InitialiseGangMemberLoadouts();
		// Member loadouts are grouped by gang and specialisation, while leader loadouts form one
		// flat list keyed by leaderID.
		InitialiseGangLeaderLoadouts();

		//fourth category - AI behaviours

		InitialiseGangSpecialisationAI();

		//5th , 6th, 7th - some prefab / location stuff

		InitialiseGangCharacterPortraitLocations();
		InitialiseGangCharacterPrefabLocations();
		InitialiseGangSpecialisationGender();


		// Racket data is set up by its own script at this point, after every gang table above is
		// filled.
		racketDataScript.InitialiseRacketData();
		InitialisePermanentUpgrades();


	}

	public void InitialiseStartGangData()
	{
		// Replaces any existing gang list, dropping gangs and leaders added earlier. The Add order
		// makes list position equal the gang number passed to each Gang constructor (0, 1, 2).
		gangList = new List<Gang>();
		gangList.Add(CreateMafiaStartData());
		gangList.Add(CreateNewWayStartData());
		gangList.Add(CreateSurvivalistStartData());
	}

	public void OverwriteGangDataWithRetrievedData(List<GangSaveObject> gangSavedObjectList)
	{
		Debug.Log ("GangDataScript.OverwriteGangDataWithRetrievedData. Method called");
		// Pairs saved object i with gang i purely by position, so the saved list must be in gang
		// order and no longer than gangList.
		for (int i = 0; i < gangSavedObjectList.Count; i ++)
		{
			gangList[i].OverwriteGangDataWithRetrievedData(gangSavedObjectList[i]);
		}
	}

	public void HandleRetrievedGangLeaders(List<GangLeader> retrievedGangLeadersIn)
	{
		if (gangList == null)
		{
			Debug.Log ("LoadSaveManager.HandleRetrievedGangLeaders. gang list is null");
		}
		for (int i = 0; i < retrievedGangLeadersIn.Count; i ++)
		{
			// Each leader recomputes its detection progress and portrait location, then is
			// appended to the gang named by its own gangNumber. The gang's leader list is appended
			// to, not cleared, so passing the same leaders twice adds them twice.
			retrievedGangLeadersIn[i].CalculateDetectionProgress();
			retrievedGangLeadersIn[i].SetLeaderPortraitLocation();
			gangList[retrievedGangLeadersIn[i].gangNumber].gangLeaderList.Add(retrievedGangLeadersIn[i]);
		}
		// Map placement runs once for the whole loaded list, after every leader has been attached
		// to its gang.
		gameDataScript.cityMapDataScript.PlaceLoadedGangLeaders(retrievedGangLeadersIn);
	}

	public Gang CreateMafiaStartData()
	{
		// Gang arguments are positional. The eighth grows with difficulty: 4500 + 500 per step, so
		// 5500 at difficulty 2. The eleventh reads the enemy starting level bonus for the current
		// difficulty.
		Gang newGang = new Gang("Mafia", 0, true, 2, 38, 60, 1, 4500 + DifficultyManager.gameDifficulty * 500, 1, 1, 
			DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 0, 8, 3);
		newGang.gameDataScript = gameDataScript;
		// The gameDataScript reference is set before these three setup calls, and all three gang
		// builders run the calls in this order.
		newGang.SetupTroopIncomeNeedFields();
		newGang.SetRacketIDsAndMaxRacketCount();
		newGang.SetStartOfGameRackets();
		return newGang;
	}

	public Gang CreateNewWayStartData()
	{
		// Same construction sequence as the Mafia gang, with the eighth argument at 4000 + 400 per
		// difficulty step, so 4800 at difficulty 2.
		Gang newGang = new Gang("Church of the New Way", 1, true, 0, 34, 50, 1, 4000 + DifficultyManager.gameDifficulty * 400, 0, 1, 
			DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 0, 10, 3);
		newGang.gameDataScript = gameDataScript;
		newGang.SetupTroopIncomeNeedFields();
		newGang.SetRacketIDsAndMaxRacketCount();
		newGang.SetStartOfGameRackets();
		return newGang;
	}

	public Gang CreateSurvivalistStartData()
	{
		// Here the eighth argument is 3500 + 400 per difficulty step, so 4300 at difficulty 2.
		Gang newGang = new Gang("Survivalists", 2, true, 1, 41, 65, 1, 3500 + DifficultyManager.gameDifficulty * 400, 2, 1, 
			DifficultyManager.enemyStartingLevelBonus[DifficultyManager.gameDifficulty], 0, 7, 3);
		newGang.gameDataScript = gameDataScript;
		newGang.SetupTroopIncomeNeedFields();
		newGang.SetRacketIDsAndMaxRacketCount();
		newGang.SetStartOfGameRackets();
		return newGang;
	}

	public void SetGangTiles(int gangNoIn, List<CityMapTileScript> gangTilesIn)
	{
		// The tiles are stored on the gang before its racket list is populated.
		gangList[gangNoIn].SetGangTiles(gangTilesIn);
		gangList[gangNoIn].PopulateGangRacketList();
	}

	public void InitialisePermanentUpgrades()
	{
		// Rebuilt from scratch on each call; row i belongs to gang i.
		permanentUpgradeCostList = new List <List<int>>();

		List <int> mafiaUpgradeCosts = new List <int>();
		mafiaUpgradeCosts.Add(6000);
		mafiaUpgradeCosts.Add(8000);
		mafiaUpgradeCosts.Add(10000);
		mafiaUpgradeCosts.Add(12000);
		mafiaUpgradeCosts.Add(14000);
		mafiaUpgradeCosts.Add(16000);
		permanentUpgradeCostList.Add(mafiaUpgradeCosts);

		List <int> churchUpgradeCosts = new List <int>();
		churchUpgradeCosts.Add(5000);
		churchUpgradeCosts.Add(7000);
		churchUpgradeCosts.Add(9000);
		churchUpgradeCosts.Add(11000);
		permanentUpgradeCostList.Add(churchUpgradeCosts);

		List <int> survivalistUpgradeCosts = new List <int>();
		survivalistUpgradeCosts.Add(6000);
		survivalistUpgradeCosts.Add(8000);
		survivalistUpgradeCosts.Add(10000);
		survivalistUpgradeCosts.Add(12000);
		survivalistUpgradeCosts.Add(14000);
		permanentUpgradeCostList.Add(survivalistUpgradeCosts);
	}

	//stats for each character level, from level 1 to level 35
	public void InitialiseGangCharacterStatsByLevel()
	{
		// Row 0 is level 1, with every stat at 2. The loop below adds rows for levels 2 to 35,
		// giving 35 rows in total.
		characterStatsByLevel = new List <List<int>>();

		List <int> levelOneStats = new List <int>();
		levelOneStats.Add(2);
		levelOneStats.Add(2);
		levelOneStats.Add(2);
		levelOneStats.Add(2);
		levelOneStats.Add(2);
		levelOneStats.Add(2);
		characterStatsByLevel.Add(levelOneStats);

		//the remainder of levels gained that each stat needs before it gets its extra point
		List <int> statIncreaseThresholds = new List <int>();
		// Position i is the remainder of levels gained at which stat i earns its extra point
		// within each five-level cycle. A threshold of 1 raises that stat first, and a threshold
		// of 4 raises it last.
		statIncreaseThresholds.Add(2);
		statIncreaseThresholds.Add(2);
		statIncreaseThresholds.Add(3);
		statIncreaseThresholds.Add(3);
		statIncreaseThresholds.Add(4);
		statIncreaseThresholds.Add(1);

		// Each stat gains one guaranteed point per five levels gained; the thresholds stagger
		// when, inside each cycle, the extra point arrives.
		int levelsPerStatPoint = 5;
		int startingLevel = 1;
		// Worked example for level 8: 7 levels gained, 7 / 5 = 1 and 7 % 5 = 2. Stats with
		// threshold 1 or 2 get 2 + 1 + 1 = 4 and the rest get 3, giving [4, 4, 3, 3, 3, 4]. At
		// level 6 the remainder is 0 and every stat is 3; at level 35 (34 gained, remainder 4)
		// every stat is 9.
		for (int level = 2; level < 36; level ++)
		{
			int levelsGained = level - startingLevel;
			List <int> levelStats = new List <int>();
			levelStats.Add(2);
			levelStats.Add(2);
			levelStats.Add(2);
			levelStats.Add(2);
			levelStats.Add(2);
			levelStats.Add(2);
			for (int i = 0; i < 6; i ++)
			{
				// Whole completed cycles give the guaranteed increase. The remainder check adds
				// one more once the current cycle has reached this stat's threshold.
				int statIncrease = levelsGained / levelsPerStatPoint;
				if (levelsGained % levelsPerStatPoint >= statIncreaseThresholds[i])
				{
					statIncrease ++;
				}
				levelStats[i] += statIncrease;
			}
			characterStatsByLevel.Add(levelStats);
		}
	}

	public void InitialiseGangStatModifers()
	{
		gangStatModifiers = new List <List<int>>();

		// Six entries per gang, one per stat position, matching the characterStatsByLevel rows
		// they are added to.
		List <int> mafiaStatModifiers = new List <int>();
		mafiaStatModifiers.Add(1);
		mafiaStatModifiers.Add(1);
		mafiaStatModifiers.Add(1);
		mafiaStatModifiers.Add(1);
		mafiaStatModifiers.Add(1);
		mafiaStatModifiers.Add(1);
		gangStatModifiers.Add(mafiaStatModifiers);

		List <int> churchStatModifiers = new List <int>();
		churchStatModifiers.Add(0);
		churchStatModifiers.Add(2);
		churchStatModifiers.Add(0);
		churchStatModifiers.Add(0);
		churchStatModifiers.Add(1);
		churchStatModifiers.Add(1);
		gangStatModifiers.Add(churchStatModifiers);

		List <int> survivalistStatModifiers = new List <int>();
		survivalistStatModifiers.Add(2);
		survivalistStatModifiers.Add(0);
		survivalistStatModifiers.Add(1);
		survivalistStatModifiers.Add(2);
		survivalistStatModifiers.Add(1);
		survivalistStatModifiers.Add(1);
		gangStatModifiers.Add(survivalistStatModifiers);
	}

	public void InitialiseSpecialisationStatModifiers()
	{
		// The adds must stay in gang order 0, 1, 2, because the outer index is the gang number.
		specialisationStatModifiers = new List <List<List<int>>>();
		specialisationStatModifiers.Add(InitialiseMafiaSpecialisationStatModifiers());
		specialisationStatModifiers.Add(InitialiseChurchSpecialisationStatModifiers());
		specialisationStatModifiers.Add(InitialiseSurvivalistSpecialisationStatModifiers());
	}

	//0 : male, 1 : female, 2 : either
	public List<List<int>> InitialiseGangSpecialisationGender()
	{
		// Stores the table in the field and also returns it; the rest of this class reads only the
		// field.
		gangSpecialisationGenders = new List <List<int>>();

		List <int> mafiaGenders = new List <int>();
		mafiaGenders.Add(2);
		mafiaGenders.Add(2);
		mafiaGenders.Add(2);
		mafiaGenders.Add(2);
		mafiaGenders.Add(2);
		mafiaGenders.Add(0);
		gangSpecialisationGenders.Add(mafiaGenders);

		List <int> churchGenders = new List <int>();
		churchGenders.Add(2);
		churchGenders.Add(2);
		churchGenders.Add(2);
		churchGenders.Add(2);
		// The church row holds five entries, for church specialisations 0 to 4 as in the other
		// church tables, and its last entry is 1 (female).
		churchGenders.Add(1);
		gangSpecialisationGenders.Add(churchGenders);

		List <int> survivalistGenders = new List <int>();
		survivalistGenders.Add(2);
		survivalistGenders.Add(2);
		survivalistGenders.Add(2);
		survivalistGenders.Add(2);
		survivalistGenders.Add(2);
		survivalistGenders.Add(0);
		gangSpecialisationGenders.Add(survivalistGenders);

		return gangSpecialisationGenders;
	}

	/// <summary>
	/// Rows are indexed by specialisation, and each holds six stat bonuses. Specialisation 0 adds
	/// nothing, so basic troops get only level and gang stats.
	/// </summary>
	public List<List<int>> InitialiseMafiaSpecialisationStatModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(0);
		specialisation1.Add(0);
		specialisation1.Add(0);
		specialisation1.Add(2);
		specialisation1.Add(2);
		specialisation1.Add(2);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(0);
		specialisation2.Add(2);
		specialisation2.Add(0);
		specialisation2.Add(0);
		specialisation2.Add(2);
		specialisation2.Add(2);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(3);
		specialisation3.Add(1);
		specialisation3.Add(3);
		specialisation3.Add(1);
		specialisation3.Add(2);
		specialisation3.Add(1);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(3);
		specialisation4.Add(2);
		specialisation4.Add(3);
		specialisation4.Add(2);
		specialisation4.Add(2);
		specialisation4.Add(3);
		modifiers.Add(specialisation4);

		List <int> specialisation5 = new List <int>();
		specialisation5.Add(3);
		specialisation5.Add(3);
		specialisation5.Add(3);
		specialisation5.Add(3);
		specialisation5.Add(3);
		specialisation5.Add(4);
		modifiers.Add(specialisation5);

		return modifiers;
	}

	public List<List<int>> InitialiseChurchSpecialisationStatModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		// The church table has five rows, for specialisations 0 to 4.
		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(0);
		specialisation1.Add(2);
		specialisation1.Add(1);
		specialisation1.Add(0);
		specialisation1.Add(1);
		specialisation1.Add(3);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(3);
		specialisation2.Add(2);
		specialisation2.Add(2);
		specialisation2.Add(0);
		specialisation2.Add(1);
		specialisation2.Add(2);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(3);
		specialisation3.Add(2);
		specialisation3.Add(3);
		specialisation3.Add(2);
		specialisation3.Add(2);
		specialisation3.Add(2);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(4);
		specialisation4.Add(3);
		specialisation4.Add(3);
		specialisation4.Add(3);
		specialisation4.Add(4);
		specialisation4.Add(4);
		modifiers.Add(specialisation4);

		return modifiers;
	}

	public List<List<int>> InitialiseSurvivalistSpecialisationStatModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		// The survivalist table has six rows, for specialisations 0 to 5.
		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(0);
		specialisation1.Add(1);
		specialisation1.Add(0);
		specialisation1.Add(1);
		specialisation1.Add(1);
		specialisation1.Add(2);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(0);
		specialisation2.Add(0);
		specialisation2.Add(0);
		specialisation2.Add(2);
		specialisation2.Add(1);
		specialisation2.Add(1);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(3);
		specialisation3.Add(1);
		specialisation3.Add(3);
		specialisation3.Add(1);
		specialisation3.Add(1);
		specialisation3.Add(1);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(3);
		specialisation4.Add(2);
		specialisation4.Add(3);
		specialisation4.Add(3);
		specialisation4.Add(2);
		specialisation4.Add(2);
		modifiers.Add(specialisation4);

		List <int> specialisation5 = new List <int>();
		specialisation5.Add(4);
		specialisation5.Add(3);
		specialisation5.Add(4);
		specialisation5.Add(4);
		specialisation5.Add(3);
		specialisation5.Add(3);
		modifiers.Add(specialisation5);

		return modifiers;
	}

	/// <summary>
	/// Per [gang][specialisation], with the church row again holding five entries.
	/// GenerateGangMember switches its level cap, stat, gender and equipment branches at leadership
	/// level 2.
	/// </summary>
	public void InitialiseGangLeadershipLevels()
	{
		gangSpecialisationLeadershipLevels = new List <List<int>>();

		List <int> mafiaLeadershipLevels = new List <int>();
		mafiaLeadershipLevels.Add(0);
		mafiaLeadershipLevels.Add(1);
		mafiaLeadershipLevels.Add(1);
		mafiaLeadershipLevels.Add(1);
		mafiaLeadershipLevels.Add(2);
		mafiaLeadershipLevels.Add(3);
		gangSpecialisationLeadershipLevels.Add(mafiaLeadershipLevels);

		List <int> churchLeadershipLevels = new List <int>();
		churchLeadershipLevels.Add(0);
		churchLeadershipLevels.Add(1);
		churchLeadershipLevels.Add(1);
		churchLeadershipLevels.Add(2);
		churchLeadershipLevels.Add(3);
		gangSpecialisationLeadershipLevels.Add(churchLeadershipLevels);

		List <int> survivalistLeadershipLevels = new List <int>();
		survivalistLeadershipLevels.Add(0);
		survivalistLeadershipLevels.Add(1);
		survivalistLeadershipLevels.Add(1);
		survivalistLeadershipLevels.Add(1);
		survivalistLeadershipLevels.Add(2);
		survivalistLeadershipLevels.Add(3);
		gangSpecialisationLeadershipLevels.Add(survivalistLeadershipLevels);
	}

	/// <summary>
	/// Rebuilds gangTraitsList from the three lists made in the constructor; each entry is added by
	/// reference, not copied.
	/// </summary>
	public void InitialiseAssignedTraits()
	{
		gangTraitsList = new List <List<List<int>>>();

		List <List<int>> mafiaTraits = new List <List<int>>();
		mafiaTraits.Add(noAssignedTrait);
		mafiaTraits.Add(assignedFearTrait);
		mafiaTraits.Add(assignedFearTrait);
		mafiaTraits.Add(noAssignedTrait);
		mafiaTraits.Add(assignedFearTrait);
		mafiaTraits.Add(assignedTerrorTrait);
		gangTraitsList.Add(mafiaTraits);

		List <List<int>> churchTraits = new List <List<int>>();
		churchTraits.Add(noAssignedTrait);
		churchTraits.Add(assignedFearTrait);
		churchTraits.Add(assignedFearTrait);
		churchTraits.Add(assignedFearTrait);
		churchTraits.Add(assignedTerrorTrait);
		gangTraitsList.Add(churchTraits);

		List <List<int>> survivalistTraits = new List <List<int>>();
		survivalistTraits.Add(noAssignedTrait);
		survivalistTraits.Add(assignedFearTrait);
		survivalistTraits.Add(noAssignedTrait);
		survivalistTraits.Add(noAssignedTrait);
		survivalistTraits.Add(assignedFearTrait);
		survivalistTraits.Add(assignedTerrorTrait);
		gangTraitsList.Add(survivalistTraits);
	}

	/// <summary>
	/// Builds the trait list in two parts. First come all traits assigned to this gang and
	/// specialisation, taken from the trait database by enum position. Then a single roll may add
	/// one random trait. The roll's chance rises with difficulty, character level and danger level.
	/// </summary>
	public List<EnemyTrait> GiveGangMemberAssignedAndRandomTraits(int gangNo, int specialisationNumber, int characterLevelIn, int dangerLevelIn)
	{
		List <EnemyTrait> traits = new List <EnemyTrait>();
		List <int> assignedTraits = CheckIfGangMemberHasAssignedTraits(gangNo, specialisationNumber);
		for (int i = 0; i < assignedTraits.Count; i ++)
		{
			traits.Add(gameDataScript.enemyTraitDataScript.ReturnTraitAtPassedPosition(assignedTraits[i]));
		}

		// Example: at level 20 and danger level 3 the chance is 4 + (int)6.6 + 6 = 16, plus the
		// current difficulty's enemyTraitChance.
		int randomTraitChance = 4 + DifficultyManager.enemyTraitChance[DifficultyManager.gameDifficulty] 
			+ (int)(characterLevelIn * 0.33f) + dangerLevelIn * 2;
		// Assigned traits are already in the list whether or not this roll succeeds, so the roll
		// can only add.
		bool getsRandomTrait = gameDataScript.CheckIfIntRollSucceeds(randomTraitChance);
		if (getsRandomTrait)
		{
			traits.Add(gameDataScript.enemyTraitDataScript.ReturnARandomTrait());
		}

		if (GameOptionsScript.playerLogEnabled) 
		{
			Debug.Log ("GangDataScript.GiveGangMemberAssignedAndRandomTraits. Gang no: " + gangNo + " /specialisation: " 
				+ specialisationNumber + " has : " + traits.Count + " traits");
		}
		return traits;
	}

	public List<int> CheckIfGangMemberHasAssignedTraits(int gangNoIn, int specialisationNoIn)
	{
		// Returns the shared list itself, not a copy; both indexes must be in range for that
		// gang's row.
		return gangTraitsList[gangNoIn][specialisationNoIn];
	}

	public void InitialiseGangSkillModifiers()
	{
		gangSkillModifiers = new List <List<int>>();

		// Order within each row: CloseCombat, Firearms, Explosives, Medicine, Presence. For
		// example, the survivalist row gives Firearms +12.
		List <int> mafiaSkillModifiers = new List <int>();
		mafiaSkillModifiers.Add(4);
		mafiaSkillModifiers.Add(8);
		mafiaSkillModifiers.Add(0);
		mafiaSkillModifiers.Add(4);
		mafiaSkillModifiers.Add(4);
		gangSkillModifiers.Add(mafiaSkillModifiers);

		List <int> churchSkillModifiers = new List <int>();
		churchSkillModifiers.Add(8);
		churchSkillModifiers.Add(0);
		churchSkillModifiers.Add(2);
		churchSkillModifiers.Add(0);
		churchSkillModifiers.Add(2);
		gangSkillModifiers.Add(churchSkillModifiers);

		List <int> survivalistSkillModifiers = new List <int>();
		survivalistSkillModifiers.Add(2);
		survivalistSkillModifiers.Add(12);
		survivalistSkillModifiers.Add(2);
		survivalistSkillModifiers.Add(8);
		survivalistSkillModifiers.Add(5);
		gangSkillModifiers.Add(survivalistSkillModifiers);
	}

	public void InitialiseSpecialisationSkillModifiers()
	{
		specialisationSkillModifiers = new List <List<List<int>>>();
		specialisationSkillModifiers.Add(InitialiseMafiaSpecialisationSkillModifiers());
		specialisationSkillModifiers.Add(InitialiseChurchSpecialisationSkillModifiers());
		specialisationSkillModifiers.Add(InitialiseSurvivalistSpecialisationSkillModifiers());
	}

	/// <summary>
	/// One row per specialisation with five skill bonuses each, in the same order as the gang rows.
	/// Specialisation 0 gets no bonus.
	/// </summary>
	public List<List<int>> InitialiseMafiaSpecialisationSkillModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(4);
		specialisation1.Add(8);
		specialisation1.Add(2);
		specialisation1.Add(0);
		specialisation1.Add(4);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(6);
		specialisation2.Add(4);
		specialisation2.Add(2);
		specialisation2.Add(0);
		specialisation2.Add(4);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(4);
		specialisation3.Add(4);
		specialisation3.Add(2);
		specialisation3.Add(10);
		specialisation3.Add(4);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(8);
		specialisation4.Add(8);
		specialisation4.Add(6);
		specialisation4.Add(12);
		specialisation4.Add(6);
		modifiers.Add(specialisation4);

		List <int> specialisation5 = new List <int>();
		specialisation5.Add(12);
		specialisation5.Add(12);
		specialisation5.Add(10);
		specialisation5.Add(14);
		specialisation5.Add(8);
		modifiers.Add(specialisation5);

		return modifiers;
	}

	public List<List<int>> InitialiseChurchSpecialisationSkillModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(8);
		specialisation1.Add(8);
		specialisation1.Add(4);
		specialisation1.Add(0);
		specialisation1.Add(4);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(8);
		specialisation2.Add(4);
		specialisation2.Add(6);
		specialisation2.Add(8);
		specialisation2.Add(4);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(12);
		specialisation3.Add(6);
		specialisation3.Add(10);
		specialisation3.Add(8);
		specialisation3.Add(6);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(16);
		specialisation4.Add(8);
		specialisation4.Add(10);
		specialisation4.Add(10);
		specialisation4.Add(8);
		modifiers.Add(specialisation4);

		return modifiers;
	}

	public List<List<int>> InitialiseSurvivalistSpecialisationSkillModifiers()
	{
		List <List<int>> modifiers = new List <List<int>>();

		List <int> specialisation0 = new List <int>();
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		specialisation0.Add(0);
		modifiers.Add(specialisation0);

		List <int> specialisation1 = new List <int>();
		specialisation1.Add(0);
		specialisation1.Add(4);
		specialisation1.Add(0);
		specialisation1.Add(6);
		specialisation1.Add(4);
		modifiers.Add(specialisation1);

		List <int> specialisation2 = new List <int>();
		specialisation2.Add(0);
		specialisation2.Add(12);
		specialisation2.Add(0);
		specialisation2.Add(6);
		specialisation2.Add(4);
		modifiers.Add(specialisation2);

		List <int> specialisation3 = new List <int>();
		specialisation3.Add(4);
		specialisation3.Add(8);
		specialisation3.Add(2);
		specialisation3.Add(12);
		specialisation3.Add(4);
		modifiers.Add(specialisation3);

		List <int> specialisation4 = new List <int>();
		specialisation4.Add(8);
		specialisation4.Add(12);
		specialisation4.Add(4);
		specialisation4.Add(14);
		specialisation4.Add(6);
		modifiers.Add(specialisation4);

		List <int> specialisation5 = new List <int>();
		specialisation5.Add(12);
		specialisation5.Add(16);
		specialisation5.Add(10);
		specialisation5.Add(16);
		specialisation5.Add(8);
		modifiers.Add(specialisation5);

		return modifiers;
	}

	//equipment levels
	public void InitialiseGangLeaderLoadouts()
	{
		// Builds fifteen leader loadouts with IDs 0 to 14. Each block reuses the same local
		// variables but assigns new list objects before filling them. That way each constructor
		// call receives lists that no other loadout was given.
		gangLeaderLoadouts = new List<GangLeaderLoadout>();

		//0 little johnny 
		int id = 0;
		int gangNoIn = 0;
		List <Vector2> weaponList = new List<Vector2>();
		// AddBossOrLieutenantEquipment reads the x of each weaponList entry as an item ID to copy,
		// and does not read y there.
		weaponList.Add (new Vector2(281, 1)); //one handed pipe

		List <Vector2> thrownWeaponList = new List <Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 3));

		Vector2 traumaKits = new Vector2(42, 2);
		Vector2 armour =  new Vector2(33,4);//beat cop uniform with vest and tie

		int charLevel = 44;
		// Six values that GetAndSetGeneratedEnemyStats adds, position by position, onto this
		// leader's level and gang stats.
		List <int> leaderStats = new List <int>();
		leaderStats.Add(4); //str -
		leaderStats.Add(5); //dex -
		leaderStats.Add(4); //speed
		leaderStats.Add (4); //con +1 
		leaderStats.Add(6);
		leaderStats.Add(7); 
		// One loadout per leader ID; GetGangLeaderLoadout finds it by leaderID, not by its
		// position in this list.
		GangLeaderLoadout newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//2 juan

		id = 1; 
		gangNoIn = 0; 

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(130, 1)); //katana

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 3));

		traumaKits = new Vector2(32, 2);
		armour = new Vector2 (33, 4); //brick, samfu

		charLevel = 44;
		leaderStats = new List <int>();
		leaderStats.Add(4); //str -
		leaderStats.Add (5); //dex - 
		leaderStats.Add(4); //speed
		leaderStats.Add (4);
		leaderStats.Add(7);
		leaderStats.Add(7); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 3
		id = 2; 
		gangNoIn = 0; 

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(291, 1)); //rc phone

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 3));

		traumaKits = new Vector2(42, 2);
		armour = new Vector2 (33, 4);

		charLevel = 44;
		leaderStats = new List <int>();
		leaderStats.Add(4); //str  
		leaderStats.Add(4); //dex -
		leaderStats.Add(2);  //speed -
		leaderStats.Add (5); //con + 
		leaderStats.Add(5);
		leaderStats.Add(7); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 4
		id = 3; 
		gangNoIn = 0; 

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(231, 1)); //unarmed - sturdy lad

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (156, 1)); //torch
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(42, 2);
		armour = new Vector2 (23, 2); //business attire (no collar)

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(3); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (3); //con 
		leaderStats.Add(4);
		leaderStats.Add(4); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 5
		id = 4;
		gangNoIn = 1; // filler

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(241, 1)); //cattle prod - lol

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (148, 1));
		thrownWeaponList.Add (new Vector2(288, 1));
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(42, 1);
		armour = new Vector2 (13, 2); //no contact info

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(3); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (3); //con 
		leaderStats.Add(4); 
		leaderStats.Add(4); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 6 
		id = 5;
		gangNoIn = 0;

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(251, 1)); //bowie hangs out in bikie gangs and in jail

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(12, 2);
		armour = new Vector2 (13, 2); //biker colors

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(2); //dex - 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (2); //con 
		leaderStats.Add(3); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 7
		id = 6;
		gangNoIn = 0;
		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(90, 1)); //pistol - untested

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (108, 1));
		thrownWeaponList.Add (new Vector2(6, 1));
		thrownWeaponList.Add (new Vector2 (86, 1));

		traumaKits = new Vector2(12, 1);
		armour = new Vector2 (23, 2); //commando

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(2); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (2); //con 
		leaderStats.Add(2); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 8 
		id = 7;
		gangNoIn = 0;

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(120, 1)); //ar

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (136, 1));
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(32, 2);
		armour = new Vector2 (23, 3); //swat

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(5); //dex - 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (2); //con 
		leaderStats.Add(5); 
		leaderStats.Add(6); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 9
		id = 8;
		gangNoIn = 0; //row filler
		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(110, 1)); //machete

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (158, 1)); //ttk weapon
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(32, 1);
		armour = new Vector2 (13, 2); //big ridiculous hair

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(4); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (2); //con 
		leaderStats.Add(5); 
		leaderStats.Add(5); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 10 - dr mephesto
		id = 9;
		gangNoIn = 0; //row filler
		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(90, 1)); //pistol
		weaponList.Add (new Vector2 (11, 1)); //machine pistol

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2(6, 3));
		thrownWeaponList.Add (new Vector2 (86, 1));

		traumaKits = new Vector2(32, 1);
		armour = new Vector2 (13, 2); //big ridiculous hair

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(3); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (1); //con - senior citizen
		leaderStats.Add(3); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 11 - reverend awesome
		id = 10;
		gangNoIn = 0; //row filler
		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(80, 1)); //ump45

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2(168, 1));
		thrownWeaponList.Add (new Vector2 (6, 2));

		traumaKits = new Vector2(32, 1);
		armour = new Vector2 (13, 2); //big ridiculous hair

		charLevel = 24;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(3); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (1); //not really a holy leader
		leaderStats.Add(3); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);



		//gang 12
		id = 11;
		gangNoIn = 0;

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(271, 1)); //kukri

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (96, 1));
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(42, 2);
		armour = new Vector2 (23, 2); //military commando

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //
		leaderStats.Add(3); //dex - 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (4); //con 
		leaderStats.Add(4); 
		leaderStats.Add(5); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 13
		id = 12;
		gangNoIn = 1; //the comeback kids are special
		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(261, 1)); //harp knife

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (146, 1));
		thrownWeaponList.Add (new Vector2(6, 3));
		thrownWeaponList.Add (new Vector2 (86, 1));

		traumaKits = new Vector2(42, 1);
		armour = new Vector2 (23, 2); //military commando

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str  
		leaderStats.Add(2); //dex 
		leaderStats.Add(3);  //speed -
		leaderStats.Add (4); //con 
		leaderStats.Add(3); 
		leaderStats.Add(4); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 14
		id = 13;
		gangNoIn = 1;

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(261, 1)); //ouchaka

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));

		traumaKits = new Vector2(12, 2);
		armour = new Vector2 (13, 2); //military commando

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add (2); //dex 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (3); //con 
		leaderStats.Add(3); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

		//gang 15
		id = 14;
		gangNoIn = 0; 

		weaponList = new List<Vector2>();
		weaponList.Add (new Vector2(251, 1)); //rebel bowie

		thrownWeaponList = new List<Vector2>();
		thrownWeaponList.Add (new Vector2 (86, 1));
		thrownWeaponList.Add (new Vector2(6, 2));
		thrownWeaponList.Add (new Vector2 (198, 1));

		traumaKits = new Vector2(12, 1);
		armour = new Vector2 (13, 2); //military commando

		charLevel = 34;
		leaderStats = new List <int>();
		leaderStats.Add(3); //str 
		leaderStats.Add(1); //dex - 
		leaderStats.Add(2);  //speed 
		leaderStats.Add (3); //con 
		leaderStats.Add(2); 
		leaderStats.Add(3); 

		newLoadout  = new GangLeaderLoadout(id, gangNoIn, weaponList, thrownWeaponList, traumaKits, armour, charLevel, leaderStats);
		gangLeaderLoadouts.Add(newLoadout);

	}

	/// <summary>
	/// Outer index is the gang number and middle index the specialisation. The inner list holds
	/// alternative loadouts, and AddGangCharacterEquipment picks one of them per member.
	/// </summary>
	public void InitialiseGangMemberLoadouts()
	{
		//set member levels
		gangMemberLoadouts = new List <List<List<GangMemberEquipmentLoadout>>>();
		gangMemberLoadouts.Add(InitialiseMafiaEquipmentLoadouts());
		gangMemberLoadouts.Add(InitialiseChurchEquipmentLoadouts());
		gangMemberLoadouts.Add(InitialiseSurvivalistEquipmentLoadouts());
	}


	//level, char level, loadout level
	public List<List<GangMemberEquipmentLoadout>> InitialiseMafiaEquipmentLoadouts()
	{
		// The lists named level0 onward are read by specialisation number through
		// GetGangMemberLoadout, so level0 holds the choices for specialisation 0.
		// GetBasicTroopLoadoutNumber returns 0, 1 or 2 for basic troops, so this first list needs
		// three entries.
		List <List<GangMemberEquipmentLoadout>> loadouts = new List <List<GangMemberEquipmentLoadout>>();

		//level 0 : solid mundanes
		List <GangMemberEquipmentLoadout> level0 = new List<GangMemberEquipmentLoadout>();
		// Arguments are positional fields of GangMemberEquipmentLoadout; GetGangCharacterItems
		// compares some of them against the LoadoutBonus markers before using them as level
		// bonuses.
		GangMemberEquipmentLoadout newLoadout = new GangMemberEquipmentLoadout(0, -3, -3 , -3, -3, -3, -3, 1, 0);
		GangMemberEquipmentLoadout newLoadout1 = new GangMemberEquipmentLoadout(-2, -3, 0, -3, -3,  -3, -3, 1, 0);
		GangMemberEquipmentLoadout newLoadout2 = new GangMemberEquipmentLoadout( -3, -3, -3, -3, -3, -3, -3, 1, 0);
		level0.Add(newLoadout);
		level0.Add(newLoadout1);
		level0.Add(newLoadout2);
		loadouts.Add(level0);

		//level 1 = just starting to meet some medical needs
		List <GangMemberEquipmentLoadout> level1 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout3 = new GangMemberEquipmentLoadout (-2, -3, -3, 1, -3,  -3, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout4 = new GangMemberEquipmentLoadout (-2, -3, -3, 1, -3, -3, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout5 = new GangMemberEquipmentLoadout(1, 1, -3,  -3, -2, 1, 1, 2, 1);
		level1.Add(newLoadout3);
		level1.Add(newLoadout4);
		level1.Add(newLoadout5);
		loadouts.Add(level1);

		//some more explosives the kids can bring - this is also the level0 ak47 shooters
		List <GangMemberEquipmentLoadout> level2 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout6 = new GangMemberEquipmentLoadout  (1, -3, -3, -3, -3,  -3, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout7 = new GangMemberEquipmentLoadout (1, 1, -3, -3, -3, -3, 0, 2, 1);
		level2.Add(newLoadout6);
		level2.Add(newLoadout7);
		loadouts.Add(level2);
		//this is basic wep tier 2 loadout

		List <GangMemberEquipmentLoadout> level3 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout8 = new GangMemberEquipmentLoadout(-2, -3, 1, -3, 1, 1, 1, 3, 1); //machine pistol

		level3.Add(newLoadout8);
		loadouts.Add(level3);

		List <GangMemberEquipmentLoadout> level4 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout loadout10 = new GangMemberEquipmentLoadout(2, -3, 2, -3, 1, 1, 2, 3, 2);
		GangMemberEquipmentLoadout loadout11 = new GangMemberEquipmentLoadout(2, -3, -3, 2, 1, 1, 2, 3, 2);
		level4.Add(loadout10);
		level4.Add(loadout11);
		loadouts.Add(level4);

		List <GangMemberEquipmentLoadout> level5 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout loadout12 = new GangMemberEquipmentLoadout(2, -3, 2, -3, 1, 2, 3, 4, 3);
		level5.Add(loadout12);
		loadouts.Add(level5);

		return loadouts;
	}

	public List<List<GangMemberEquipmentLoadout>> InitialiseChurchEquipmentLoadouts()
	{
		List <List<GangMemberEquipmentLoadout>> loadouts = new List <List<GangMemberEquipmentLoadout>>();

		//level 0 : solid mundanes
		List <GangMemberEquipmentLoadout> level0 = new List<GangMemberEquipmentLoadout>();
		// Church basic troops pick index 0 or 1 with Random.Range, so this first list needs at
		// least two entries.
		GangMemberEquipmentLoadout newLoadout = new GangMemberEquipmentLoadout(-3, -3, -3 , -3, -3, -3, 0, 1, 0);
		GangMemberEquipmentLoadout newLoadout1 = new GangMemberEquipmentLoadout(0, -3, -3,  -3, -3,  -3, 0, 1, 0);
		level0.Add(newLoadout);
		level0.Add(newLoadout1);
		loadouts.Add(level0);

		//level 1 = just starting to meet some medical needs
		List <GangMemberEquipmentLoadout> level1 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout3 = new GangMemberEquipmentLoadout (-2, -3, -3, -3, -2,  1, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout4 = new GangMemberEquipmentLoadout (1, 1, -3, -3, -3, -3, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout5 = new GangMemberEquipmentLoadout( 1, -3, -3,  -3,  -3,  -3, 0, 2, 1);
		level1.Add(newLoadout3);
		level1.Add(newLoadout4);
		level1.Add(newLoadout5);
		loadouts.Add(level1);

		//some more explosives the kids can bring - this is also the level0 ak47 shooters
		List <GangMemberEquipmentLoadout> level2 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout6 = new GangMemberEquipmentLoadout  (1, -3, -3, -3,  1, 1, 0, 2, 1);
		GangMemberEquipmentLoadout newLoadout7 = new GangMemberEquipmentLoadout (-2,  1, -3, -3, 1, 1, 0, 2, 1);
		level2.Add(newLoadout6);
		level2.Add(newLoadout7);
		loadouts.Add(level2);
		//this is basic wep tier 2 loadout

		List <GangMemberEquipmentLoadout> level3 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout8 = new GangMemberEquipmentLoadout(2, -3, -3, -3, 1, 1, 2, 3, 2);

		//more explosives
		GangMemberEquipmentLoadout newLoadout9 = new GangMemberEquipmentLoadout (-2, -3,  2, -3, 1, 1, 2, 3, 2);

		level3.Add(newLoadout8);
		level3.Add(newLoadout9);
		loadouts.Add(level3);

		List <GangMemberEquipmentLoadout> level4 = new List <GangMemberEquipmentLoadout>();
		//let the flora loose
		GangMemberEquipmentLoadout newLoadout10 = new GangMemberEquipmentLoadout(2, 2, -3, -3, 3, 2, 3, 2, 3);

		level4.Add(newLoadout10);
		loadouts.Add(level4);

		return loadouts;
	}

	//level, char level, loadout level
	public List<List<GangMemberEquipmentLoadout>> InitialiseSurvivalistEquipmentLoadouts()
	{
		List <List<GangMemberEquipmentLoadout>> loadouts = new List <List<GangMemberEquipmentLoadout>>();

		//level 0 : solid mundanes
		List <GangMemberEquipmentLoadout> level0 = new List<GangMemberEquipmentLoadout>();
		// Three entries at index 0 cover the 0, 1 or 2 that GetBasicTroopLoadoutNumber returns for
		// survivalist basic troops.
		GangMemberEquipmentLoadout tempLoadout = new GangMemberEquipmentLoadout(0, -3, -3 , -3, -3, -3, 0, 1, 0);
		GangMemberEquipmentLoadout tempLoadout1 = new GangMemberEquipmentLoadout(-3, -3, 0, -3, -3, -3,0, 1, 0);
		GangMemberEquipmentLoadout tempLoadout2 = new GangMemberEquipmentLoadout(-3, -3, -3, -3, -3, -3,0, 1, 0);

		level0.Add(tempLoadout);
		level0.Add(tempLoadout1);
		level0.Add(tempLoadout2);
		loadouts.Add(level0);

		//level 1 = just starting to meet some medical needs
		List <GangMemberEquipmentLoadout> level1 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout tempLoadout3 = new GangMemberEquipmentLoadout (-2, 1, -3,  -3, -2, 1, 1, 2, 1);
		GangMemberEquipmentLoadout tempLoadout4 = new GangMemberEquipmentLoadout (-2, -3, 1 , -3, -3,-3, 1, 2, 1);
		GangMemberEquipmentLoadout tempLoadout5 = new GangMemberEquipmentLoadout (-2, -3, 1 , -3, -3, -3, 1, 2, 1);
		level1.Add(tempLoadout3);
		level1.Add(tempLoadout4);
		level1.Add(tempLoadout5);
		loadouts.Add(level1);

		//some more explosives the kids can bring - this is also the level0 ak47 shooters
		List <GangMemberEquipmentLoadout> level2 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout tempLoadout6 = new GangMemberEquipmentLoadout  (-2, -3, -3 ,1, -3, -3, 1, 2, -1);
		level2.Add(tempLoadout6);
		loadouts.Add(level2);
		//this is basic wep tier 2 loadout

		List <GangMemberEquipmentLoadout> level3 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout tempLoadout8 = new GangMemberEquipmentLoadout(-2, -3, 1, -3, 1, 1, 2, 3, 1);

		level3.Add(tempLoadout8);
		loadouts.Add(level3);

		//again having a hunting rifle with incents
		List <GangMemberEquipmentLoadout> level4 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout10 = new GangMemberEquipmentLoadout(-2, -3, 2, -3, 1, 1, 3, 3, 2);
		level4.Add(newLoadout10);
		loadouts.Add(level4);

		//new level 5
		List <GangMemberEquipmentLoadout> level5 = new List <GangMemberEquipmentLoadout>();
		GangMemberEquipmentLoadout newLoadout12 = new GangMemberEquipmentLoadout(-2, -3, 3, -3, 2, 2, 3, 4, 3);
		level5.Add(newLoadout12);
		loadouts.Add(level5);



		return loadouts;
	}


	//this is for the AI
	public void InitialiseGangSpecialisationAI()
	{
		// Per [gang][specialisation]; the church row again has five entries.
		gangSpecialisationAI = new List <List<int>>();

		List <int> mafiaAi = new List<int> ();
		mafiaAi.Add(0);
		mafiaAi.Add(1);
		mafiaAi.Add(0);
		mafiaAi.Add(1);
		mafiaAi.Add(0);
		mafiaAi.Add(1);
		gangSpecialisationAI.Add(mafiaAi);

		List <int> newWayAi = new List<int> ();
		newWayAi.Add(0);
		newWayAi.Add(0);
		newWayAi.Add(0);
		newWayAi.Add(0);
		newWayAi.Add(1);
		gangSpecialisationAI.Add(newWayAi);

		List <int> survivalistAi = new List<int> ();
		survivalistAi.Add(0);
		survivalistAi.Add(0);
		survivalistAi.Add(1);
		survivalistAi.Add(0);
		survivalistAi.Add(0);
		survivalistAi.Add(1);
		gangSpecialisationAI.Add(survivalistAi);
	}


	//this populates the character prefab locations
	public void InitialiseGangCharacterPrefabLocations()
	{
		// Rows are indexed by specialisation, and GetPrefabLocation appends F or M to each stored
		// name.
		gangCharacterPrefabLocations = new List <List<string>>();

		List <string> mafiaSpecialisations = new List <string>();
		mafiaSpecialisations.Add("MafiaAssociate");
		mafiaSpecialisations.Add("MafiaHitman");
		mafiaSpecialisations.Add("MafiaEnforcer");
		mafiaSpecialisations.Add ("MafiaMadeMan");
		mafiaSpecialisations.Add("SurvivalistSoldierM");
		mafiaSpecialisations.Add("SurvivalistSoldierM");
		gangCharacterPrefabLocations.Add(mafiaSpecialisations);

		List <string> churchSpecialisations = new List <string>();
		churchSpecialisations.Add("ChurchGoon");
		churchSpecialisations.Add ("ChurchChaplain");
		churchSpecialisations.Add ("ChurchFanatic");
		churchSpecialisations.Add("SurvivalistSoldierM");
		churchSpecialisations.Add("SurvivalistSoldierM");
		gangCharacterPrefabLocations.Add(churchSpecialisations);

		List <string> survivalistSpecialisations = new List<string>();
		survivalistSpecialisations.Add ("SurvivalistSoldier");
		survivalistSpecialisations.Add("SurvivalistGunner");
		survivalistSpecialisations.Add ("SurvivalistSniper");
		survivalistSpecialisations.Add("SurvivalistOfficer");
		survivalistSpecialisations.Add("SurvivalistSoldierM");
		survivalistSpecialisations.Add("SurvivalistSoldierM");
		gangCharacterPrefabLocations.Add(survivalistSpecialisations);
	}

	//this generates the gang member of a specific specialisation - used by the city map data script to create a gang member, then place them
	public CharacterContainer GenerateGangMember(int gangNoIn, int criminalIDIn,  CityMapTileScript cmtsIn, Racket racketIn, 
		GangLeader gangLeaderIn, int dangerLevelIn, int charLevelIn, 
		int specialisationIn, int leadershipLevelIn,  int requestSpecificGenderIn, 
		bool applyLocalEquipmentBonusIn, bool nerfCharacterIn, string presentNameIn = "", string modelOverrideIn = "", string portraitOverRideIn = "", int behaviourOverrideIn = -1)
	{
		// After optional logging, the steps run in dependency order. Identity fields come first,
		// then the level cap, traits, gender and name, and danger multipliers. Stats, derived
		// stats and skills follow, then difficulty and command values, model and portrait, and
		// equipment last.
		if (GameOptionsScript.playerLogEnabled) 
		{
			Debug.Log("GangDataScript.GenerateGangMember. Method called. Gang No is: " + gangNoIn + " char level: " + charLevelIn + " specialisation in: " + specialisationIn 
				+ " danger level: " + dangerLevelIn +  " gender: " + requestSpecificGenderIn + " leadership level: " + leadershipLevelIn + " nerf character: " + nerfCharacterIn);
		}
		//call the constructor for a new gang charcontainer
		CharacterContainer newCharContainer = new CharacterContainer();
		newCharContainer.nerfThisCharacter = nerfCharacterIn;
		//engagement leaders are special classes ish
		newCharContainer = CheckIfCharacterCanBeEngagementLeaderOrSupport(newCharContainer, gangNoIn, specialisationIn);


		// Later steps read newCharContainer.characterLevel, not charLevelIn, so they all see the
		// capped value set just below.
		newCharContainer.characterLevel =charLevelIn;

		newCharContainer.faction = (int)Enums.factionEnum.Criminal;

		newCharContainer.isPlayerCharacter = false;

		newCharContainer.isPlayerControlled = false;
		newCharContainer.reputation = 0;

		//give the char cont its gang number and specialisation
		newCharContainer.gangNo = gangNoIn;
		newCharContainer.specialisation = specialisationIn;
		newCharContainer.criminalID = criminalIDIn;

		newCharContainer.leadershipLevel = leadershipLevelIn;

		//cap the char level by leadership level
		if (leadershipLevelIn < 2)
		{
			// Example: charLevelIn 30 becomes 23 for a leadership-level-1 member and 29 for a
			// member at leadership level 2 or higher.
			if (newCharContainer.characterLevel > 23)
			{
				newCharContainer.characterLevel = 23; //this is just to handle upgrade retaking in the late game
			}
		}
		else
		{
			if (newCharContainer.characterLevel > 29)
			{
				newCharContainer.characterLevel = 29;
			}
		}

		//assign traits 
		if (gameDataScript.numberOfPatrols > 10 )
		{
			// Traits are only given once gameDataScript.numberOfPatrols exceeds 10; before that,
			// enemyTraitsList is not assigned here.
			newCharContainer.enemyTraitsList = GiveGangMemberAssignedAndRandomTraits(gangNoIn, specialisationIn, newCharContainer.characterLevel, dangerLevelIn);
		}

		//perks are all false by default
		List <bool> newPerks = new List <bool>();
		// One false flag per perk, so the list length matches Enums.numberOfPerks.
		for (int i = 0; i < Enums.numberOfPerks; i++)
		{
			newPerks.Add(false);
		}

		newCharContainer.charPerkList = newPerks;

		//gender
		int gangMemberGender = requestSpecificGenderIn;
		// Only non-leaders with no requested gender (-1) use the gender table. Otherwise
		// requestSpecificGenderIn is stored unchanged, including -1 for a leader, and
		// GetPrefabLocation and GetPortraitLocation treat -1 as male.
		if ( leadershipLevelIn < 2 && requestSpecificGenderIn == -1)
		{
			gangMemberGender = gangSpecialisationGenders[gangNoIn][specialisationIn];
			// Random.Range with integer bounds excludes the upper bound, so code 2 becomes 0 or 1
			// with equal odds.
			if (gangMemberGender == 2)	{gangMemberGender = Random.Range (0, 2);}
		}

		newCharContainer.gender = gangMemberGender;
		// An empty presentNameIn means a name is generated from the gender and gang number.
		if (presentNameIn == string.Empty)
		{
			newCharContainer.characterName = gameDataScript.characterNameGenerator.GetName(newCharContainer.gender, gangNoIn);
		}
		else
		{
			newCharContainer.characterName = presentNameIn;
		}

		if (GameOptionsScript.playerLogEnabled) 
		{
			Debug.Log ("GangDataScript.GenerateGangMember. Danger level is: " + dangerLevelIn);
		}
		// Percentages become multipliers: danger level 3 gives 1 + 28 / 100 = 1.28. dangerLevelIn
		// must be 0 to 5, since the same index is also used for the melee bonus below.
		newCharContainer.dangerLevelDamagePercentBonus = 1 + ( dangerLevelDamageBonuses[dangerLevelIn] / 100);
		newCharContainer.dangerLevelHPPercentBonus = 1 + ( dangerLevelHPBonuses[dangerLevelIn] / 100);

		//calculate and set the stats - different for bosses and others

		if (newCharContainer.leadershipLevel < 2)
		{
			// Non-leaders get level, gang and specialisation stats, with the nerf applied if
			// requested.
			newCharContainer =  GetAndSetGeneratedEnemyStats(newCharContainer, newCharContainer.characterLevel, gangNoIn, 
				specialisationIn, nerfCharacterIn);
		}
		else
		{
			// Leaders pass -1 as the specialisation and never get the nerf. Their stat bonuses
			// come from the loadout for gangLeaderIn.leaderID, so gangLeaderIn must not be null on
			// this path.
			newCharContainer = GetAndSetGeneratedEnemyStats(newCharContainer, newCharContainer.characterLevel, gangNoIn,
			                                               -1, false, gangLeaderIn.leaderID);
		}
		// Derived stats are computed from the finished stats before any skills are set up below.
		gameDataScript.CalculateDerivedStats(newCharContainer);


		//skills and perks
		newCharContainer = GetAndSetGeneratedEnemySkills(newCharContainer, newCharContainer.characterLevel, gangNoIn, specialisationIn, 
			nerfCharacterIn);

		//apply danger skill bonus
		newCharContainer.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].gainedSkillValue += dangerLevelMeleeSkillBonuses[dangerLevelIn];

		// Runs after the danger-level melee bonus above. The difficulty values are stored as
		// multipliers on the container, not folded into the skill values here.
		SetDifficultyMultipliers(newCharContainer);

		// Command bonus and radius are calculated once stats and skills are final.
		gameDataScript.CalculateCommandBonus(newCharContainer);
		gameDataScript.CalculateCommandRadius(newCharContainer);

		//model - hardcoded

		if (modelOverrideIn != string.Empty)
		{
			Debug.Log("GangDataScript.GenerateGangMember. This character has overridden portrait and model. Over ride string is: " + modelOverrideIn);
			// The override path loads the sprite straight from portraitOverRideIn and does not set
			// portraitLocation.
			newCharContainer.prefabName = modelOverrideIn;
			newCharContainer.smallPortait = Resources.Load<Sprite>(portraitOverRideIn);
		}
		else
		{
			// Without an override, model and portrait names come from the gang and specialisation
			// tables plus the gender suffix.
			newCharContainer.prefabName = GetPrefabLocation (gangNoIn, specialisationIn, newCharContainer.gender);

			newCharContainer.portraitLocation = GetPortraitLocation (gangNoIn, specialisationIn, newCharContainer.gender);
			newCharContainer.smallPortait = GetPortrait (gangNoIn, specialisationIn, newCharContainer.gender);
		}

		//equipment loadout
		if (newCharContainer.leadershipLevel < 2)
		{
			//hard coded by gang and specialisation

			newCharContainer.aiBehaviourType = GetAIBehaviourType (gangNoIn, specialisationIn);
			// Non-leaders get a table-driven AI type and a random loadout scaled by equipment
			// level. Leaders get the fixed items and AI type of their leader loadout instead.
			newCharContainer = AddStandardEnemyEquipment(newCharContainer, cmtsIn,
				gangNoIn, specialisationIn, gangLeaderIn, racketIn, applyLocalEquipmentBonusIn);

		}
		else
		{
			//leader specific
			newCharContainer = AddBossOrLieutenantEquipment(newCharContainer, gangLeaderIn.leaderID);
		}

		// The container returned is the one created at the start; each helper modifies it and
		// hands the same instance back.
		return newCharContainer;
	}
	//END GANG MEMBER GENERATION

	public CharacterContainer CheckIfCharacterCanBeEngagementLeaderOrSupport(CharacterContainer gangCharContainerIn, int gangNoIn, int specialisationIn)
	{
		// Gang 1: every specialisation except 0 may lead engagements, and none is marked as
		// support.
		if (gangNoIn == 1)
		{
			if (specialisationIn != 0)
			{
				//everyone but dudes can lead
				gangCharContainerIn.isPotentialLeaderCharacter = true;
			}
		}
		else if (gangNoIn == 0) //mafia
		{
			// Gang 0 and every gang number other than 1 share the same rule: specialisation 3 is
			// both potential leader and support, and 4 and 5 are potential leaders only.
			if (specialisationIn == 3)
			{
				gangCharContainerIn.isPotentialLeaderCharacter = true;
				gangCharContainerIn.isSupportCharacter = true;
			}
			else if (specialisationIn == 4 || specialisationIn == 5)
			{
				gangCharContainerIn.isPotentialLeaderCharacter = true;
			}
		}
		else //survivalists
		{
			// Every gang number other than 0 and 1 lands here.
			if (specialisationIn == 3)
			{
				gangCharContainerIn.isPotentialLeaderCharacter = true;
				gangCharContainerIn.isSupportCharacter = true;
			}
			else if (specialisationIn ==5 || specialisationIn ==4)
			{
				gangCharContainerIn.isPotentialLeaderCharacter = true;
			}
		}
		return gangCharContainerIn;
	}

	/// <summary>
	/// Expects charStatsList to be empty on entry, because new Stat objects are appended and then
	/// written by index. Example for a Mafia specialisation 4 member at level 8: level stats [4, 4,
	/// 3, 3, 3, 4] plus gang [1, 1, 1, 1, 1, 1] plus specialisation [3, 2, 3, 2, 2, 3] give [8, 7,
	/// 7, 6, 6, 8] before any nerf.
	/// </summary>
	public CharacterContainer GetAndSetGeneratedEnemyStats(CharacterContainer gangCharContainerIn, int levelIn, 
		int gangNoIn, int specialisationIn, bool nerfCharacterIn, int leaderIDIn = -1)
	{
		//this retrieves the character base stats from the list - this is common for all who are level in
		List <int> charStats = GetStatsForGangCharacterLevel(levelIn);
		for (int i = 0; i < charStats.Count; i ++)
		{
			gangCharContainerIn.charStatsList.Add(new Stat(0));
			gangCharContainerIn.charStatsList[i].baseStatValue = charStats[i];
		}

		List <int> gangStatModifers = GetGangStatModifiers(gangNoIn);
		for (int i = 0; i < gangStatModifers.Count; i ++)
		{
			gangCharContainerIn.charStatsList[i].baseStatValue +=  gangStatModifers[i];
		}

		// Branches on the container's leadershipLevel, which GenerateGangMember sets before
		// calling, so specialisationIn is ignored for leaders.
		if (gangCharContainerIn.leadershipLevel < 2)
		{
			List <int> specialisationStatModifiers = GetGangCharacterSpecialisationStatModifiers(gangNoIn, specialisationIn);
			for (int i = 0; i < specialisationStatModifiers.Count; i ++)
			{
				gangCharContainerIn.charStatsList[i].baseStatValue +=  specialisationStatModifiers[i];
			}
		}
		else
		{
			// GetGangLeaderLoadout returns null for an unknown ID, so each leader generated this
			// way needs an entry in gangLeaderLoadouts.
			GangLeaderLoadout thisLeaderLoadout = GetGangLeaderLoadout(leaderIDIn);
			for (int i = 0; i < thisLeaderLoadout.leaderStats.Count; i ++)
			{
				gangCharContainerIn.charStatsList[i].baseStatValue +=  thisLeaderLoadout.leaderStats[i];
			}
		}

		//apply the -2 Strength and Constitution mod if its a nerf char
		if(nerfCharacterIn)
		{
			// Prowess and Toughness each lose 2 only when above 2: a value of 2 or less is kept,
			// and a value of 3 drops to 1.
			if (gangCharContainerIn.charStatsList[(int)Enums.charStatsEnum.Prowess].baseStatValue > 2)
			{
				gangCharContainerIn.charStatsList[(int)Enums.charStatsEnum.Prowess].baseStatValue -= 2;
			}

			if (gangCharContainerIn.charStatsList[(int)Enums.charStatsEnum.Toughness].baseStatValue > 2)
			{
				gangCharContainerIn.charStatsList[(int)Enums.charStatsEnum.Toughness].baseStatValue -= 2;
			}
		}

		//now calculate the stats
		for (int i = 0; i < gangCharContainerIn.charStatsList.Count; i ++)
		{
			// Final values are calculated only after all modifiers above have been applied.
			gangCharContainerIn.charStatsList [i].CalculateFinalStatValue(false);
		}

		return gangCharContainerIn;

	}


	//set skills
	//1 from purely the character level
	//2 from gang
	//3 from specialisation
	public CharacterContainer GetAndSetGeneratedEnemySkills(CharacterContainer gangCharContainerIn, int charLevelIn,
		int gangNoIn , int specialisationIn, bool nerfCharacterIn)
	{

		// Nine new skill entries replace whatever list the container had.
		gangCharContainerIn.charSkillList = new List <Skill>();
		for (int i = 0; i < 9; i ++)
		{
			gangCharContainerIn.charSkillList.Add(new Skill(0));
		}
		// Base skill values come from gameDataScript first; the three modifier lists below then
		// add to gained values only.
		gameDataScript.CalculateBaseSkillValues(gangCharContainerIn);


		// Level, gang and specialisation bonuses are added in turn. Example for a Mafia
		// specialisation 1 member at level 20: CloseCombat gains 40 + 4 + 4 = 48, and Firearms
		// gains 30 + 8 + 8 = 46.
		List <int> characterSkills = GetCharacterSkillsAtLevel(charLevelIn);
		ModifyCharacterGainedSkills (gangCharContainerIn, characterSkills);

		List <int> gangSkillModifiers = GetGangSkillModifiers(gangNoIn);
		ModifyCharacterGainedSkills (gangCharContainerIn, gangSkillModifiers);

		// The specialisation passed in is used here for all members, leaders included.
		List <int> specialisationSkillModifiers = GetSpecialisationSkillModifiers(gangNoIn, specialisationIn);
		ModifyCharacterGainedSkills (gangCharContainerIn, specialisationSkillModifiers);

		//nerf char
		if(nerfCharacterIn)
		{
			// Each of the three combat skills loses 5 only if it is above 5: 5 or less is kept,
			// and 6 drops to 1.
			if (gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].gainedSkillValue > 5)
			{
				gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].gainedSkillValue -= 5;
			}

			if (gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.Firearms].gainedSkillValue > 5)
			{
				gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.Firearms].gainedSkillValue -= 5;
			}

			if (gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.Explosives].gainedSkillValue > 5)
			{
				gangCharContainerIn.charSkillList[(int)Enums.charSkillsEnum.Explosives].gainedSkillValue -= 5;
			}
		}
		return gangCharContainerIn;
	}



	public CharacterContainer AddStandardEnemyEquipment(CharacterContainer gangCharContainer, CityMapTileScript cmtsIn,
		int gangNoIn, int specialisationIn, GangLeader gangLeaderIn, Racket racketIn, bool applyLocalEquipmentBonusIn)
	{
		// The local bonus starts at zero and only rises. A tile roll adds at most 1, then either
		// the leader's retinue bonus or, when there is no leader, the racket's defender bonus is
		// added.
		int localEquipmentBonus = 0;
		if (cmtsIn != null && applyLocalEquipmentBonusIn)
		{

			//bonus will also be applied via racket equipment bonus -> guaranteed bonus
			if (cmtsIn.tileDifficulty == Enums.TileSecurityLevel.Medium)
			{
				// Range 0 to 2 with the top excluded, so one roll in three adds a level on
				// medium-security tiles.
				int equipmentBonusRoll = Random.Range(0,3);
				if (equipmentBonusRoll == 0) {localEquipmentBonus ++;}
			}
			else if (cmtsIn.tileDifficulty == Enums.TileSecurityLevel.HighSecurity)
			{
				// One roll in two adds a level on high-security tiles; other security levels get
				// no tile roll.
				int equipmentBonusRoll = Random.Range(0,2);
				if (equipmentBonusRoll == 0) {localEquipmentBonus ++;}
			}
		}

		// A leader's retinue bonus takes precedence, and the racket bonus is only added when there
		// is no leader. Example: a high-security hit (+1) with a leader bonus of 2 gives 3.
		if (gangLeaderIn != null)
		{
			localEquipmentBonus += gangLeaderIn.retinueEquipmentBonus;
		}
		else if (racketIn != null)
		{
			localEquipmentBonus += racketIn.defenderEquipmentLevelBonus;
		}

		// The total is added to the gang's finalEquipmentLevel inside AddGangCharacterEquipment.
		AddGangCharacterEquipment(gangCharContainer, gangNoIn, specialisationIn, localEquipmentBonus);

		return gangCharContainer;
	}
		

	public CharacterContainer AddBossOrLieutenantEquipment(CharacterContainer gangCharContainerIn, int leaderIDIn)
	{
		// Boss items are fixed per leader; nothing here depends on equipment level or random
		// rolls.
		List <Item> newItemsList = new List <Item>();

		// Item 0 is copied in first, ahead of the loadout's weapons.
		Item bareHands = gameDataScript.itemDataBase.CopyAndReturnItem(0);
		newItemsList.Add(bareHands);


		GangLeaderLoadout leadersLoadout = GetGangLeaderLoadout (leaderIDIn);
		// The AI type comes from the loadout, which replaces the per-specialisation table used for
		// troops.
		gangCharContainerIn.aiBehaviourType = leadersLoadout.aiType;
		for (int i = 0; i < leadersLoadout.weaponList.Count; i ++)
		{
			// Only the x of each weapon vector is read, as the item ID, and one copy of each is
			// added.
			int newItemID = (int)leadersLoadout.weaponList[i].x;
			newItemsList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(newItemID));
		}


		// One thrown-weapon stack and one trauma-kit stack are added, each with the count held in
		// y.
		int thrownWeaponID = (int)leadersLoadout.thrownWeaponIDCount.x;
		int thrownWeaponCount = (int)leadersLoadout.thrownWeaponIDCount.y;
		newItemsList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(thrownWeaponID, thrownWeaponCount));


		int traumaKitItemId = (int)leadersLoadout.traumaKitIDCount.x;
		int traumaKitItemCount = (int)leadersLoadout.traumaKitIDCount.y;
		newItemsList.Add(gameDataScript.itemDataBase.CopyAndReturnItem(traumaKitItemId, traumaKitItemCount));

		// The leader's extra items are taken straight from the loadout's additionalItemList.
		gangCharContainerIn.additionalItemsList = leadersLoadout.additionalItemList;
		//equip the selected items and the armour
		gangCharContainerIn.charSelectedItemsList = newItemsList;
		// Armour is a copy of the item with the loadout's armourID.
		gangCharContainerIn.equippedArmor = gameDataScript.itemDataBase.CopyAndReturnItem(leadersLoadout.armourID);

		return gangCharContainerIn;
	}

	public GangLeaderLoadout GetGangLeaderLoadout(int gangLeaderIDIn)
	{
		// Linear search by leaderID; returns null when no loadout has that ID.
		for (int i = 0; i < gangLeaderLoadouts.Count; i++)
		{
			if (gangLeaderLoadouts[i].leaderID== gangLeaderIDIn)
			{
				return gangLeaderLoadouts[i];
			}
		}
		return null;
	}


	//important data retreival methods
	public List <int> GetStatsForGangCharacterLevel(int charLevelIn)
	{
		if (GameOptionsScript.playerLogEnabled) {Debug.Log ("GangDataScript.GetStatsForCharacter. Method called. Char level is: " + charLevelIn);}
		// Levels above 35 reuse the level-35 row. The level must be at least 1, since the row
		// index is the level minus one.
		if (charLevelIn > 35)
		{
			charLevelIn = 35;
		}
		return characterStatsByLevel[charLevelIn -1];
	}
	public List <int> GetGangStatModifiers(int gangNoIn)
	{
		return gangStatModifiers[gangNoIn];
	}

	public List <int> GetGangCharacterSpecialisationStatModifiers(int gangNoIn, int specialisationIn)
	{
		return specialisationStatModifiers[gangNoIn][specialisationIn];
	}

	public List <int> GetCharacterSkillsAtLevel(int characterLevelIn)
	{
		// Returns five gained-skill values in the order CloseCombat, Firearms, Explosives,
		// Medicine, Presence. Example for level 7: 14, (int)10.5 = 10, 10, (int)8.75 = 8, 8.
		List <int> skillsAtlevel = new List <int>();
		skillsAtlevel.Add(0);
		skillsAtlevel.Add(0);
		skillsAtlevel.Add(0);
		skillsAtlevel.Add(0);
		skillsAtlevel.Add(0);
		int initialSkillValue = characterLevelIn *2;
		skillsAtlevel[0] = characterLevelIn *2;
		// The casts truncate toward zero, so fractional parts are dropped rather than rounded.
		skillsAtlevel[3] = (int)(characterLevelIn * 1.25f);
		skillsAtlevel[4] = (int)(characterLevelIn *1.25f);
		int otherSkills = (int)(characterLevelIn * 1.5f);
		skillsAtlevel[1] = otherSkills;
		skillsAtlevel[2] = otherSkills;

		return skillsAtlevel;
	}

	public void ModifyCharacterGainedSkills(CharacterContainer gangCharContainerIn, List <int> gainedSkillToAddIn)
	{
		// Only the five named skills are changed, and the other entries of the nine-skill list
		// keep their values. gainedSkillToAddIn must hold at least five entries.
		for (int i = 0; i < gangCharContainerIn.charSkillList.Count; i ++)
		{
			if (i == (int)Enums.charSkillsEnum.CloseCombat)
			{
				gangCharContainerIn.charSkillList[i].gainedSkillValue += gainedSkillToAddIn[0];
			}
			else if (i == (int)Enums.charSkillsEnum.Firearms)
			{
				gangCharContainerIn.charSkillList[i].gainedSkillValue += gainedSkillToAddIn[1];
			}
			else if (i == (int)Enums.charSkillsEnum.Explosives)
			{
				gangCharContainerIn.charSkillList[i].gainedSkillValue += gainedSkillToAddIn[2];
			}
			else if (i == (int)Enums.charSkillsEnum.Medicine)
			{
				gangCharContainerIn.charSkillList[i].gainedSkillValue += gainedSkillToAddIn[3];
			}
			else if (i == (int)Enums.charSkillsEnum.Presence)
			{
				gangCharContainerIn.charSkillList[i].gainedSkillValue += gainedSkillToAddIn[4];
			}
		}
	}

	public void SetDifficultyMultipliers(CharacterContainer gangCharContainerIn)
	{
		// Each multiplier is looked up by the current game difficulty and stored on the container
		// for later use.
		gangCharContainerIn.difficultySkillMultiplier = DifficultyManager.enemySkillMultiplier[DifficultyManager.gameDifficulty];
		gangCharContainerIn.difficultyMeleeSkillMultiplier = DifficultyManager.enemyMeleeOnlySkillMultiplier[DifficultyManager.gameDifficulty];
		gangCharContainerIn.difficultyHPMultiplier = DifficultyManager.enemyHPMultiplier[DifficultyManager.gameDifficulty];
		gangCharContainerIn.difficultyDamageMultiplier =DifficultyManager.enemyDamageMultiplier[DifficultyManager.gameDifficulty];
	}
		
	//these are critical - make sure they are of thr right length
	public List <int> GetGangSkillModifiers(int gangNoIn)
	{
		// Returns the stored row itself; gangNoIn must be 0 to 2.
		return gangSkillModifiers[gangNoIn];
	}

	public List<int> GetSpecialisationSkillModifiers(int gangNoIn,  int specialisationIn)
	{
		// Returns the stored row; specialisationIn must be within the gang's row.
		return specialisationSkillModifiers[gangNoIn][specialisationIn];
	}

	public int GetAIBehaviourType(int gangNoIn, int specialisationIn)
	{
		// Direct table lookup for non-leaders; both indexes must be in range.
		return gangSpecialisationAI[gangNoIn][specialisationIn];
	}

	//by gang and specialisation and gender
	public string GetPrefabLocation(int gangIn, int specialisationIn, int genderIn)
	{
		// Example: gang 2, specialisation 1, gender 1 gives SurvivalistGunnerF. Any gender other
		// than 1, including -1, gets the M suffix.
		string returnedString = gangCharacterPrefabLocations[gangIn][specialisationIn];
		if (genderIn == 1)
		{
			returnedString += "F";
		}
		else //default to male beause of gang/boss override
		{
			returnedString += "M";
		}
		return returnedString;
	}

	public Sprite GetPortrait(int gangIn, int specialisationIn, int genderIn)
	{
		string spriteLocation = GetPortraitLocation(gangIn, specialisationIn, genderIn);
		// Resources.Load returns null when nothing exists at that path, so a missing portrait
		// gives a null sprite.
		Sprite ret = Resources.Load<Sprite>(spriteLocation);
		return ret;
	}

	public string GetPortraitLocation(int gangIn, int specialisationIn, int genderIn)
	{
		// Same suffix rule as GetPrefabLocation: 1 gives F, anything else M.
		string portraitString = gangCharacterPortraitLocations[gangIn][specialisationIn];
		if (genderIn == 1)
		{
			portraitString += "F";
		}
		else
		{
			portraitString += "M";
		}
		return portraitString;
	}

	public void InitialiseGangCharacterPortraitLocations()
	{
		// In the Mafia and Survivalist rows specialisations 4 and 5, and in the church row 3 to 5,
		// share one generic portrait path.
		gangCharacterPortraitLocations = new List <List<string>>();

		List <string> mafiaPortraitLocations = new List <string>();
		mafiaPortraitLocations.Add("CharacterPortraits/MafiaPortraits/MafiaAssociate");
		mafiaPortraitLocations.Add("CharacterPortraits/MafiaPortraits/MafiaHitman");
		mafiaPortraitLocations.Add("CharacterPortraits/MafiaPortraits/MafiaEnforcer");
		mafiaPortraitLocations.Add("CharacterPortraits/MafiaPortraits/MafiaMadeMan");
		mafiaPortraitLocations.Add("CharacterPortraits/EnemyPortrait");
		mafiaPortraitLocations.Add("CharacterPortraits/EnemyPortrait");
		gangCharacterPortraitLocations.Add(mafiaPortraitLocations);

		List <string> churchPortraitLocations = new List <string>();
		churchPortraitLocations.Add("CharacterPortraits/ChurchPortraits/ChurchGoon");
		churchPortraitLocations.Add("CharacterPortraits/ChurchPortraits/ChurchChaplain");
		churchPortraitLocations.Add("CharacterPortraits/ChurchPortraits/ChurchFanatic");
		churchPortraitLocations.Add("CharacterPortraits/EnemyPortrait");
		churchPortraitLocations.Add("CharacterPortraits/EnemyPortrait");
		churchPortraitLocations.Add("CharacterPortraits/EnemyPortrait");
		gangCharacterPortraitLocations.Add(churchPortraitLocations);

		List <string> survivalistLocations = new List <string>();
		survivalistLocations.Add("CharacterPortraits/SurvivalistPortraits/SurvivalistSoldier");
		survivalistLocations.Add("CharacterPortraits/SurvivalistPortraits/SurvivalistGunner");
		survivalistLocations.Add("CharacterPortraits/SurvivalistPortraits/SurvivalistSniper");
		survivalistLocations.Add("CharacterPortraits/SurvivalistPortraits/SurvivalistOfficer");
		survivalistLocations.Add("CharacterPortraits/EnemyPortrait");
		survivalistLocations.Add("CharacterPortraits/EnemyPortrait");
		gangCharacterPortraitLocations.Add(survivalistLocations);
	}

	public void AddGangCharacterEquipment(CharacterContainer gangCharContainerIn, int gangNoIn, int specialisationIn, 
		int localEquipmentBonusIn)
	{
		// The combined level is the gang's equipment level plus the local bonus, e.g. 3 + 1 = 4.
		// It drives the item levels directly and the armour level with further bonuses.
		int gangEquipmentLevel = gangList[gangNoIn].finalEquipmentLevel;
		int combinedEquipmentLevel = gangEquipmentLevel + localEquipmentBonusIn;

		if (GameOptionsScript.playerLogEnabled) 
		{
			Debug.Log ("GangDataScript.AddGangCharacterEquipment. Method called. gang equipment level: " + gangEquipmentLevel +
				" local bonus: " + localEquipmentBonusIn + " final equipment level: " + combinedEquipmentLevel);
		}
		// The selected index below must fall within this list for the gang and specialisation.
		List <GangMemberEquipmentLoadout> investigatedLoadouts = GetGangMemberLoadout(gangNoIn, specialisationIn);
		int selectedLoadoutIndex = 0;

		if (specialisationIn == Enums.Specialisation.NoSpec)
		{
			if (gangNoIn == 1)
			{
				// Church basic troops pick index 0 or 1 with equal odds.
				selectedLoadoutIndex = Random.Range (0,2);
			}
			else
			{
				//initialised in the constructor
				selectedLoadoutIndex = GetBasicTroopLoadoutNumber(basicTroopChanceToGetGunByGang[gangNoIn]);
			}
		}
		else
		{
			// Specialised members pick uniformly among their specialisation's loadouts.
			selectedLoadoutIndex = Random.Range (0, investigatedLoadouts.Count);
		}

		GangMemberEquipmentLoadout selectedEquipmentLoadout = investigatedLoadouts[selectedLoadoutIndex];


		//armour level first
		int characterArmourLevel = combinedEquipmentLevel + gangList[gangNoIn].globalArmourBonus + selectedEquipmentLoadout.armourLevelBonus;
		// Armour adds the gang's global armour bonus and the loadout's armour bonus, and a
		// negative total is raised to 0. Example: combined 1, global 0 and loadout -3 give -2,
		// which becomes 0.
		if (characterArmourLevel < 0)
		{
			characterArmourLevel = 0;
		}


		int meleeWeaponBonusForTroop = 0;
		// Only gang 1 rolls, using chances stored on the gang, for one extra armour level and a
		// melee weapon bonus of 1.
		if (gangNoIn == 1) //comeback kids can get upgraded cheaply. BIG MELEEENG
		{
			if (gameDataScript.CheckIfIntRollSucceeds(gangList[gangNoIn].armourLevelBonusChance))
			{
					Debug.Log ("GangDataScript.AddGangCharacterEquipmentLevel. Increasing armour level for: " + gangCharContainerIn.characterName);
				characterArmourLevel ++;
			}
			if (gameDataScript.CheckIfIntRollSucceeds(gangList[gangNoIn].meleeWeaponBonusChance))
			{
					Debug.Log ("GangDataScript.AddGangCharacterEquipmentLevel. Increasing melee level for: " + gangCharContainerIn.characterName);
				meleeWeaponBonusForTroop = 1;
			}
		}

		// Passes the armour level and the tier ceiling for the member's leadership level to the
		// item database.
		gangCharContainerIn.equippedArmor = GetGangCharacterArmour(characterArmourLevel, maxArmourTierByTroopType[gangCharContainerIn.leadershipLevel]);

		//equip items
		gangCharContainerIn.charSelectedItemsList = GetGangCharacterItems(combinedEquipmentLevel, selectedEquipmentLoadout, gangNoIn, meleeWeaponBonusForTroop);

		//utility list is empty for every char 
		gangCharContainerIn.equippedUtilityItems = new List <Item>();
	}
		

	public List<GangMemberEquipmentLoadout> GetGangMemberLoadout(int gangNoIn, int specialisationIn)
	{
		// Returns the shared loadout list for the gang and specialisation, not a copy.
		return gangMemberLoadouts[gangNoIn][specialisationIn];
	}

	public void SetBasicTroopsFirearmLoadoutChances()
	{
		Debug.Log ("GangDatScript.SetBasicTroopsFirearmLoadoutChances. METHOD CALLED");
		// Example: a Mafia finalEquipmentLevel of 4 gives 0.38 + 0.12 = 0.50, and survivalists at
		// level 3 get 0.4 + 0.15 = 0.55.
		basicTroopChanceToGetGunByGang[0] = 0.38f +  ((gangList[0].finalEquipmentLevel ) * 0.03f );
		basicTroopChanceToGetGunByGang[1] = 0.10f + ( (gangList[1].finalEquipmentLevel) * 0.03f); 
		basicTroopChanceToGetGunByGang[2] = 0.4f + ( (gangList[2].finalEquipmentLevel ) * 0.05f);
	}
	public int GetBasicTroopLoadoutNumber(float chanceToGetFirearmLoadout)
	{
		// Converts the chance to a whole percentage by truncation; for example, 0.60 becomes 60.
		int chanceAsInt = (int)(chanceToGetFirearmLoadout*100);

		//give primary loadou 
		if (gameDataScript.CheckIfRollSucceeds(chanceAsInt))
		{
			// Index 1 is returned on success; otherwise a roll against 50 picks between index 0
			// and index 2.
			return 1;
		}
		else
		{
			//give the wep
			if (gameDataScript.CheckIfIntRollSucceeds(50))
			{
				return 0;
			}
			else
			{
				//give the light sbr
				return 2;
			}
		}
	}


	public Item GetGangCharacterArmour(int thisCharacterEquipmentLevelIn, int maxSpecialisationArmourTierIn)
	{
		// Thin pass-through to the item database, which receives the level and the ceiling.
		return gameDataScript.itemDataBase.GetGangArmourAtMaxLevel
			(thisCharacterEquipmentLevelIn, maxSpecialisationArmourTierIn);
	}



	public List <Item> GetGangCharacterItems(int characterEquipmentLevelIn, GangMemberEquipmentLoadout
		thisCharacterLoadoutIn, int gangNoIn, int meleeEquipmentBonusLevelIn)
	{
		//close combat, firearms, explosives
		if (GameOptionsScript.playerLogEnabled) 
		{
			Debug.Log ("GangDataScript.GetGangCharacterItems. Method called. Equipment Level: "
				+ characterEquipmentLevelIn + "Loadout is: Melee" + thisCharacterLoadoutIn.meleeWeapon + 
				" ccr: " + thisCharacterLoadoutIn.closeCombatFirearm + " gen ranged: " + thisCharacterLoadoutIn.generalFirearm + " long ranged: " 
				+ thisCharacterLoadoutIn.longRangeFirearm + " explosives level " + thisCharacterLoadoutIn.explosivesLevel + " explosives count "
				+ thisCharacterLoadoutIn.explosivesCount + " healing level : " + thisCharacterLoadoutIn.healingLevelBonus);
		}
		// Builds the items in loadout category order: bare hands first, then at most one item per
		// category.
		List <Item> returnList = new List <Item>();
		

		//return list automatically has bare hands - this is the only instance bare hands is not a loadouts
		Item bareHands = gameDataScript.itemDataBase.CopyAndReturnItem(Enums.Items.BareHands);
		returnList.Add(bareHands);

		// Each pass handles the category whose enum value equals i.
		for (int i = 0; i < Enums.numberOfLoadouts; i ++)
		{
			if (i == (int)Enums.loadoutEquipmentEnum.Melee)
			{
				// The loadout's meleeWeapon value is both the on/off marker (UseBareHands) and the
				// melee level bonus.
				int meleeLevelBonus = thisCharacterLoadoutIn.meleeWeapon;

				if (thisCharacterLoadoutIn.meleeWeapon != Enums.LoadoutBonus.UseBareHands)
				{

					// Example: equipment level 3, loadout bonus 1, gang 1's +1 and a won melee
					// roll +1 give melee level 6.
					int meleeWeaponLevel = characterEquipmentLevelIn + meleeLevelBonus + meleeWeaponLevelModifiersByGang[gangNoIn] + meleeEquipmentBonusLevelIn;
					Item newMeleeItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.Melee, meleeWeaponLevel, characterEquipmentLevelIn);
					// A result with item ID 0 is skipped, leaving only bare hands. When kept, the
					// item added comes from a second call with the same arguments.
					if (newMeleeItem.itemID != 0)
					{
						returnList.Add(gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.Melee, meleeWeaponLevel, characterEquipmentLevelIn));
					}
				}
			}
			else if (i == (int)Enums.loadoutEquipmentEnum.CloseRangeFirearm)
			{
				int firearmLevelBonus = thisCharacterLoadoutIn.closeCombatFirearm;
				if (firearmLevelBonus != Enums.LoadoutBonus.empty)
				{
					// The close-range weapon needs that category's minimum level. Below it, the
					// medium-range minimum is tried instead, and below both nothing is added.
					int firearmLevel = characterEquipmentLevelIn + firearmLevelBonus;
					if (firearmLevel >= Enums.minimumEquipmentLevelForLoadoutCategories[(int)Enums.loadoutEquipmentEnum.CloseRangeFirearm])
					{
						Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.CloseRangeFirearm, firearmLevel, characterEquipmentLevelIn);
						if (newFirearmItem.itemID != 0)
						{
							returnList.Add(gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.CloseRangeFirearm, firearmLevel, characterEquipmentLevelIn));
						}
					}
					else
					{
						Debug.Log ("GangDataScript.GetGangCharacterItems. Insufficient equipment level for close range firearms. Attempting to replace with medium range");
						if (firearmLevel >= Enums.minimumEquipmentLevelForLoadoutCategories[(int)Enums.loadoutEquipmentEnum.MediumRangeFirearm])
						{
							Debug.Log ("GangDataScript.GetGangCharacterItems. Replace close range firearm with medium range");
							Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel
								((int)Enums.loadoutEquipmentEnum.MediumRangeFirearm, firearmLevel, characterEquipmentLevelIn);
							if (newFirearmItem.itemID != 0)
							{
								returnList.Add(newFirearmItem);
							}
						}

					}
				}
			}
			else if (i == (int)Enums.loadoutEquipmentEnum.MediumRangeFirearm)
			{
				// Medium-range firearms have no minimum-level check; only item ID 0 is filtered
				// out.
				int firearmLevelBonus = thisCharacterLoadoutIn.generalFirearm;
				if (firearmLevelBonus != Enums.LoadoutBonus.empty)
				{
					int firearmLevel = characterEquipmentLevelIn + firearmLevelBonus;
					Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.MediumRangeFirearm, firearmLevel, characterEquipmentLevelIn);
					if (newFirearmItem.itemID != 0)
					{
						returnList.Add(newFirearmItem);
					}
				}
			}
			else if (i == (int)Enums.loadoutEquipmentEnum.LongRangeFirearm)
			{
				int firearmLevelBonus = thisCharacterLoadoutIn.longRangeFirearm;
				if (firearmLevelBonus != Enums.LoadoutBonus.empty)
				{
					int firearmLevel = characterEquipmentLevelIn + firearmLevelBonus;
					// Long range falls back to medium range in the same way as close range.
					if (firearmLevel >= Enums.minimumEquipmentLevelForLoadoutCategories[(int)Enums.loadoutEquipmentEnum.LongRangeFirearm])
					{
						Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel((int)Enums.loadoutEquipmentEnum.LongRangeFirearm, firearmLevel, characterEquipmentLevelIn);
						if (newFirearmItem.itemID != 0)
						{
							returnList.Add(newFirearmItem);
						}
					}
					else
					{
						Debug.Log ("GangDataScript.GetGangCharacterItems. Insufficient equipment level for long range firearms (" + firearmLevelBonus + 
							") . Attempting to replace with medium range");
						if (firearmLevel >= Enums.minimumEquipmentLevelForLoadoutCategories[(int)Enums.loadoutEquipmentEnum.MediumRangeFirearm])
						{
							Debug.Log ("GangDataScript.GetGangCharacterItems. Replaced long range firearm with medium range");
							Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel
								((int)Enums.loadoutEquipmentEnum.MediumRangeFirearm, firearmLevel, characterEquipmentLevelIn);
							if (newFirearmItem.itemID != 0)
							{
								returnList.Add(newFirearmItem);
							}
						}
					}
				}
			}
			else if (i == (int)Enums.loadoutEquipmentEnum.Explosives)
			{
				// For explosives the loadout count is the on/off marker, and the third argument
				// passed is the count rather than the equipment level.
				int explosiveCount = thisCharacterLoadoutIn.explosivesCount;
				if (explosiveCount != Enums.LoadoutBonus.empty)
				{
					int explosiveLevel = characterEquipmentLevelIn + thisCharacterLoadoutIn.explosivesLevel;
					Item newFirearmItem = gameDataScript.itemDataBase.GetGangItemAtMaxLevel
						((int)Enums.loadoutEquipmentEnum.Explosives, explosiveLevel, explosiveCount);
					if (newFirearmItem.itemID != 0)
					{
						returnList.Add(newFirearmItem);
					}
				}
			}
			else if (i == (int)Enums.loadoutEquipmentEnum.Healing)
			{
				// Healing is added without an item ID check. Its level is the equipment level plus
				// the gang's globalMedkitBonus, and the loadout's healing count is the third
				// argument.
				int healingCount = thisCharacterLoadoutIn.healingCount;
				if (healingCount != Enums.LoadoutBonus.empty)
				{
					returnList.Add(gameDataScript.itemDataBase.GetGangItemAtMaxLevel
						((int)Enums.loadoutEquipmentEnum.Healing, characterEquipmentLevelIn + gangList[gangNoIn].globalMedkitBonus, healingCount));
				}
			}
		}
			
		// The caller stores this list as the container's selected items.
		return returnList;
	}

}
