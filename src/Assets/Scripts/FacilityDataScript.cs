using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

public class FacilityDataScript : MonoBehaviour
{
	public GameDataScript gameDataScript;

	/// <summary>
	/// Outer index is the facility number, inner index is level - 1. It is filled only by
	/// InitialiseFacilityData.
	/// </summary>
	public List<List<Facility>> facilityDataList = new List<List<Facility>>();

	public List<Facility> workshopFacilityData = new List<Facility>();
	public List<Facility> libraryFacilityData = new List<Facility>();
	public List<Facility> gymFacilityData = new List<Facility>();
	public List<Facility> firingRangeFacilityData = new List<Facility>();
	public List<Facility> surgeryFacilityData = new List<Facility>();

	public Facility noFacilityObject;

	List<int> facilityUpgradeCostList = new List<int>{600, 1200, 2000, 3000, 4000};

	// Local facility data.
	public List<int> facilityLevels;

	public List<FacilityBuildData> facilityBuildData = new List<FacilityBuildData>();

	// Fallbacks used when a facility has no bonus.
	public List<FacilityBonusItem> noFacilityBonusItems;
	public FacilityBonusItem nullFacilityBonusItem;

	/// <summary>
	/// A single -1 marks "no stat bonus". The stat loops skip it, and
	/// ReturnPlayerStatBonus/ReturnTeamStatBonus report it as 0.
	/// </summary>
	public List<int> noStatBonus = new List<int>{ -1 };
	public Vector2 defaultV2;
	public List<Vector2> defaultV2List;


	// Bonus sources
	public List<int> skillAmountBonuses;
	public List<int> playerStatBonuses;
	public List<int> teamStatBonuses;
	public List<float> damageHealingMultipliers;
	public List<int> craftLevels;
	public List<FacilityBonusItem> facilityBonusItems;

	// Unique facility bonuses
	public float skillGainMultiplier;
	public float healingRateBonus;

	// Facility notification icon positions

	List<int> facilityIconPos = new List<int>{ 10, 13, 6, 7, 11 };



	void Awake()
	{
		// (-1, -1) serves as the default position value.
		defaultV2 = new Vector2(-1, -1);
		defaultV2List = new List<Vector2>{ defaultV2 };
	}








	public int GetFacilityLevel(int facilityNumberIn)
	{
		return facilityLevels[facilityNumberIn];
	}

	// This function gets a facility number and the level. It then returns the corresponding facility.

	public Facility ReturnFacility(int facilityNumberIn, int facilityLevelIn)
	{
		// Level 0 means not built and gets the empty fallback facility. Its lists are empty and
		// its damage/healing ID is -1, so every bonus loop skips it. Levels 1 to 5 map to list
		// indices 0 to 4.
		if (facilityLevelIn == 0)
		{
			return noFacilityObject;
		}

		return facilityDataList[facilityNumberIn][facilityLevelIn - 1];
	}

	// This function takes the current facility level and returns the cost to upgrade to the next level (returns -1 if at max).

	public int GetFacilityUpgradeCost(int currentFacilityLevelIn)
	{
		// Levels 0 to 4 index the cost table, so level 2 costs 2000 to reach level 3. Level 5 and
		// above returns -1, and a negative level throws.
		if (currentFacilityLevelIn > 4)
			return -1;

		return facilityUpgradeCostList[currentFacilityLevelIn];
	}

	public int ReturnPlayerStatBonus(int facilityNumberIn, int facilityLevelIn, int statBonusPosIn)
	{
		Debug.Log("FacilityDataScript.ReturnPlayerStatBonus. Number: " + facilityNumberIn + " facility level In: " + facilityLevelIn + " stat bonus pos: " + statBonusPosIn);

		// Unlike ReturnFacility, this indexes with level - 1 directly, so level 0 throws. A
		// position past the end of the list is reported as 0, not as an error.
		if (statBonusPosIn > facilityDataList[facilityNumberIn][facilityLevelIn - 1].playerStatBonusID.Count - 1)
		{
			return 0;
		}

		if (facilityDataList[facilityNumberIn][facilityLevelIn - 1].playerStatBonusID[statBonusPosIn] != -1)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	public int ReturnTeamStatBonus(int facilityNumberIn, int facilityLevelIn, int statBonusPosIn)
	{
		Debug.Log("FacilityDataScript.ReturnTeamStatBonus. Number: " + facilityNumberIn + " facility level In: " + facilityLevelIn + " stat bonus pos: " + statBonusPosIn);

		if (statBonusPosIn > facilityDataList[facilityNumberIn][facilityLevelIn - 1].teamStatBonusID.Count - 1)
		{
			return 0;
		}

		if (facilityDataList[facilityNumberIn][facilityLevelIn - 1].teamStatBonusID[statBonusPosIn] != -1)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Level must be 1 to 5. Level 0 throws here, unlike SetAdditionalFacilityBonusFields, which
	/// treats 0 as no library.
	/// </summary>
	public float GetSkillGain(int libraryLevelIn)
	{
		return libraryFacilityData[libraryLevelIn - 1].skillGainMultiplier;
	}

	/// <summary>
	/// Level must be 1 to 5. Level 0 throws.
	/// </summary>
	public float GetHealingRateBonus(int surgeryLevelIn)
	{
		return surgeryFacilityData[surgeryLevelIn - 1].healingRateBonus;
	}


	/// <summary>
	/// Returns the index of the first bonus item with that item ID, or -1 if there is none. The
	/// level must be at least 1.
	/// </summary>
	public int CheckIfFreeItemCreatedInFacilityOfThisLevelAndReturnPosition(int facilityNumberIn, int facilityLevelIn, int itemIDIn)
	{
		List<FacilityBonusItem> bonusItemsList = facilityDataList[facilityNumberIn][facilityLevelIn - 1].facilityBonusItems;

		for (int i = 0; i < bonusItemsList.Count; i ++)
		{
			if (bonusItemsList[i].itemID == itemIDIn)
			{
				return i;
			}
		}

		return -1;
	}


	// Method is used to populate the local FacilityDataScript of facility data at the start of the game with the appropriate values.

	public void InitialiseFacilityData()
	{
		InitialiseFacilityBonusData();

		// The empty fallback lists have to exist before the Create calls below, because the
		// library and gym levels store noFacilityBonusItems itself. Every library and gym level
		// shares that one list instance, just as noStatBonus and each method's stringLabels are
		// shared across levels.
		noFacilityObject = new Facility(-1, 0, -1, new List<int>(), new List<int>(), new List<int>(), new List<FacilityBonusItem>(), 0, 0f, 1f);
		noFacilityBonusItems = new List<FacilityBonusItem>();

		// This call order fixes the indices in facilityDataList: 0 workshop, 1 library, 2 gym, 3
		// firing range, 4 surgery. facilityLevels, craftLevels and the hard-coded 1 and 4 in
		// SetAdditionalFacilityBonusFields all rely on the same numbering.
		CreateWorkshopObjects();
		CreateLibraryObjects();
		CreateGymObjects();
		CreateFiringRangeObjects();
		CreateSurgeryObjects();
	}


	// This method resets the facility bonus data to its default values.

	public void InitialiseFacilityBonusData()
	{
		Debug.Log("FacilityDataScript.InitialiseFacilityBonusData. Method called.");

		// These sizes cap the IDs facility data may use: skill IDs below 9, stat IDs below 6,
		// damage/healing IDs below 4. craftLevels matches the five facilities.
		skillAmountBonuses = new List<int>{ 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		playerStatBonuses = new List<int>{ 0, 0, 0, 0, 0, 0 };
		teamStatBonuses = new List<int>{ 0, 0, 0, 0, 0, 0 };
		damageHealingMultipliers = new List<float>{ 1.0f, 1.0f, 1.0f, 1.0f };
		craftLevels = new List<int>{ 0, 0, 0, 0, 0 };
		facilityBonusItems = new List<FacilityBonusItem>();

		skillGainMultiplier = 1.0f;
		healingRateBonus = 0f;
	}

	// Resets the facility levels to zero.

	public void SetupLocalFacilityData()
	{
		facilityLevels = new List<int>{ 0, 0, 0, 0, 0 };
	}


	// This method creates the 5 levels of workshop facility data.

	public void CreateWorkshopObjects()
	{
		List<int> stringLabels = new List<int>{ 4 };

		List<int> allySkillBonusList = new List<int>{ 0 };

		List<FacilityBonusItem> bonusItemsList1 = new List<FacilityBonusItem>();
		FacilityBonusItem bonusItemAssaultRifle = new FacilityBonusItem(106, 1, 100);
		bonusItemsList1.Add(bonusItemAssaultRifle);

		Facility facility = new Facility(0, 1, 2, noStatBonus, noStatBonus, stringLabels, bonusItemsList1, 0, 0f, 1.0f);
		workshopFacilityData.Add(facility);


		List<FacilityBonusItem> bonusItemsList2 = new List<FacilityBonusItem>();
		FacilityBonusItem bonusItemMachinePistol = new FacilityBonusItem(106, 2, 100);
		bonusItemsList2.Add(bonusItemMachinePistol);

		Facility facility2 = new Facility(0, 2, 2, noStatBonus, noStatBonus, stringLabels, bonusItemsList2, 0, 0f, 1.0f);
		workshopFacilityData.Add(facility2);


		List<FacilityBonusItem> bonusItemsList3 = new List<FacilityBonusItem>();
		FacilityBonusItem bonusItemLightMachineGun = new FacilityBonusItem(106, 3, 100);
		bonusItemsList3.Add(bonusItemLightMachineGun);


		Facility facility3 = new Facility(0, 3, 2, allySkillBonusList, noStatBonus, stringLabels, bonusItemsList3, 0, 0f, 1.0f);
		workshopFacilityData.Add(facility3);


		List<FacilityBonusItem> bonusItemsList4 = new List<FacilityBonusItem>();
		FacilityBonusItem bonusItemShotgun = new FacilityBonusItem(106, 4, 100);
		bonusItemsList4.Add(bonusItemShotgun);


		Facility facility4 = new Facility(0, 4, 2, allySkillBonusList, allySkillBonusList, stringLabels, bonusItemsList4, 0, 0f, 1.0f);
		workshopFacilityData.Add(facility4);



		List<FacilityBonusItem> bonusItemsList5 = new List<FacilityBonusItem>();
		FacilityBonusItem bonusItemSniperRifle = new FacilityBonusItem(106, 5, 100);
		bonusItemsList5.Add(bonusItemSniperRifle);

		Facility facility5 = new Facility(0, 5, 2, allySkillBonusList, allySkillBonusList, stringLabels, bonusItemsList5, 0, 0f, 0f);
		workshopFacilityData.Add(facility5);


		facilityDataList.Add(workshopFacilityData);
	}


	// This method creates the 5 levels of library facility data.

	public void CreateLibraryObjects()
	{
		List<int> stringLabels = new List<int>{ 6, 7, 8 };
		List<int> allySkillBonusList = new List<int>{ 2 };

		Facility facility = new Facility(1, 1, -1, noStatBonus, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.02f);
		libraryFacilityData.Add(facility);

		Facility facility2 = new Facility(1, 2, -1, noStatBonus, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.04f);
		libraryFacilityData.Add(facility2);

		Facility facility3 = new Facility(1, 3, -1, noStatBonus, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.06f);
		libraryFacilityData.Add(facility3);

		Facility facility4 = new Facility(1, 4, -1, allySkillBonusList, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.08f);
		libraryFacilityData.Add(facility4);

		Facility facility5 = new Facility(1, 5, -1, allySkillBonusList, allySkillBonusList, stringLabels, noFacilityBonusItems, 0, 0f, 1.1f);
		libraryFacilityData.Add(facility5);

		facilityDataList.Add(libraryFacilityData);
	}

	// This method creates the 5 levels of gym facility data.

	public void CreateGymObjects()
	{
		List<int> stringLabels = new List<int>{ 0, 2 };
		List<int> allySkillBonusList1 = new List<int>{ 1 };
		List<int> allySkillBonusList2 = new List<int>{ 1, 4 };

		Facility facility = new Facility(2, 1, 0, noStatBonus, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.0f);
		gymFacilityData.Add(facility);

		Facility facility2 = new Facility(2, 2, 0, allySkillBonusList1, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.0f);
		gymFacilityData.Add(facility2);

		Facility facility3 = new Facility(2, 3, 0, allySkillBonusList2, noStatBonus, stringLabels, noFacilityBonusItems, 0, 0f, 1.0f);
		gymFacilityData.Add(facility3);

		Facility facility4 = new Facility(2, 4, 0, allySkillBonusList2, allySkillBonusList1, stringLabels, noFacilityBonusItems, 0, 0f, 1.0f);
		gymFacilityData.Add(facility4);

		Facility facility5 = new Facility(2, 5, 0, allySkillBonusList2, allySkillBonusList2, stringLabels, noFacilityBonusItems, 0, 0f, 1.0f);
		gymFacilityData.Add(facility5);

		facilityDataList.Add(gymFacilityData);
	}

	// This method creates the 5 levels of firing range facility data.

	public void CreateFiringRangeObjects()
	{
		List<int> stringLabels = new List<int>{ 1 };
		List<int> allySkillBonusList = new List<int>{ 3 };

		List<FacilityBonusItem> bonusItemsList1 = new List<FacilityBonusItem>();
		bonusItemsList1.Add(new FacilityBonusItem(5, 10, 100));

		Facility facility = new Facility(3, 1, 1, noStatBonus, noStatBonus, stringLabels, bonusItemsList1, 0, 0f, 1.0f);
		firingRangeFacilityData.Add(facility);


		List<FacilityBonusItem> bonusItemsList2 = new List<FacilityBonusItem>();
		bonusItemsList2.Add(new FacilityBonusItem(5, 10, 100));
		bonusItemsList2.Add(new FacilityBonusItem(25, 6, 100));
		bonusItemsList2.Add(new FacilityBonusItem(65, 4, 100));


		Facility facility2 = new Facility(3, 2, 1, noStatBonus, noStatBonus, stringLabels, bonusItemsList2, 0, 0f, 1.0f);
		firingRangeFacilityData.Add(facility2);


		List<FacilityBonusItem> bonusItemsList3 = new List<FacilityBonusItem>();
		bonusItemsList3.Add(new FacilityBonusItem(5, 15, 100));
		bonusItemsList3.Add(new FacilityBonusItem(25, 8, 100));
		bonusItemsList3.Add(new FacilityBonusItem(65, 6, 100));
		bonusItemsList3.Add(new FacilityBonusItem(45, 4, 100));


		Facility facility3 = new Facility(3, 3, 1, noStatBonus, noStatBonus, stringLabels, bonusItemsList3, 0, 0f, 1.0f);
		firingRangeFacilityData.Add(facility3);


		List<FacilityBonusItem> bonusItemsList4 = new List<FacilityBonusItem>();
		bonusItemsList4.Add(new FacilityBonusItem(5, 20, 100));
		bonusItemsList4.Add(new FacilityBonusItem(25, 10, 100));
		bonusItemsList4.Add(new FacilityBonusItem(65, 8, 100));
		bonusItemsList4.Add(new FacilityBonusItem(45, 6, 100));


		Facility facility4 = new Facility(3, 4, 1, allySkillBonusList, noStatBonus, stringLabels, bonusItemsList4, 0, 0f, 1.0f);
		firingRangeFacilityData.Add(facility4);


		List<FacilityBonusItem> bonusItemsList5 = new List<FacilityBonusItem>();
		bonusItemsList5.Add(new FacilityBonusItem(5, 20, 100));
		bonusItemsList5.Add(new FacilityBonusItem(25, 12, 100));
		bonusItemsList5.Add(new FacilityBonusItem(65, 10, 100));
		bonusItemsList5.Add(new FacilityBonusItem(45, 8, 100));


		Facility facility5 = new Facility(3, 5, 1, allySkillBonusList, allySkillBonusList, stringLabels, bonusItemsList5, 0, 0f, 1.0f);
		firingRangeFacilityData.Add(facility5);


		facilityDataList.Add(firingRangeFacilityData);
	}


	// This method creates the 5 levels of surgery facility data.

	public void CreateSurgeryObjects()
	{
		List<int> stringLabels = new List<int>{ 5 };
		List<int> allySkillBonusList = new List<int>{ 5 };

		List<FacilityBonusItem> bonusItemsList1 = new List<FacilityBonusItem>();
		bonusItemsList1.Add(new FacilityBonusItem(46, 1, 100));

		Facility facility = new Facility(4, 1, 3, noStatBonus, noStatBonus, stringLabels, bonusItemsList1, 0, 0.5f, 1.0f);
		surgeryFacilityData.Add(facility);


		List<FacilityBonusItem> bonusItemsList2 = new List<FacilityBonusItem>();
		bonusItemsList2.Add(new FacilityBonusItem(46, 2, 100));

		Facility facility2 = new Facility(4, 2, 3, noStatBonus, noStatBonus, stringLabels, bonusItemsList2, 1, 1f, 1.0f);
		surgeryFacilityData.Add(facility2);


		List<FacilityBonusItem> bonusItemsList3 = new List<FacilityBonusItem>();
		bonusItemsList3.Add(new FacilityBonusItem(46, 3, 100));

		Facility facility3 = new Facility(4, 3, 3, noStatBonus, noStatBonus, stringLabels, bonusItemsList3, 2, 1.5f, 1.0f);
		surgeryFacilityData.Add(facility3);



		List<FacilityBonusItem> bonusItemsList4 = new List<FacilityBonusItem>();
		bonusItemsList4.Add(new FacilityBonusItem(46, 4, 100));

		Facility facility4 = new Facility(4, 4, 3, allySkillBonusList, noStatBonus, stringLabels, bonusItemsList4, 2, 2f, 1.0f);
		surgeryFacilityData.Add(facility4);



		List<FacilityBonusItem> bonusItemsList5 = new List<FacilityBonusItem>();
		bonusItemsList5.Add(new FacilityBonusItem(46, 5, 100));

		Facility facility5 = new Facility(4, 5, 3, allySkillBonusList, allySkillBonusList, stringLabels, bonusItemsList5, 3, 2.5f, 1.0f);
		surgeryFacilityData.Add(facility5);


		facilityDataList.Add(surgeryFacilityData);
	}

	// Method for setting the ally facility levels when a saved game is loaded.

	public void LoadFacilities(List<int> facilityLevelsIn)
	{
		// Levels are copied by position, so facilityLevels must already exist
		// (SetupLocalFacilityData) and the input may hold at most five entries. Positions beyond
		// the input keep their current value.
		for (int i = 0; i < facilityLevelsIn.Count; i ++)
		{
			facilityLevels[i] = facilityLevelsIn[i];
		}

		GetFacilityBonuses();

		ApplyFacilityBonusesToPlayerTeam();
	}



	// This method retrieves all the facility bonuses pertaining to the current facility levels. Called after each new facility is completed or a load is performed (a load is equivalent to a new facility completion).
	// Skill bonuses, player stat bonuses, team stat bonuses, damage and healing multipliers, crafting levels, free items and the library and surgery fields are set in turn.


	public void GetFacilityBonuses()
	{
		SetSkillBonuses();
		SetPlayerStatBonuses();
		SetTeamStatBonuses();
		SetFacilityDamageTypeAndHealingBonuses();
		SetCraftingLevels();
		SetFacilityBonusItems();
		SetAdditionalFacilityBonusFields();
	}

	/// <summary>
	/// Each value is level × Enums.skillGainPerFacilityLevel, and it overwrites rather than adds.
	/// If two facilities named the same skill ID, the higher facility index would win. The shown
	/// data gives each facility its own skill IDs.
	/// </summary>
	public void SetSkillBonuses()
	{
		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			Facility facility = ReturnFacility(i, facilityLevels[i]);

			int facilityLevel = facilityLevels[i];

			for (int j = 0; j < facility.teamSkillBonusID.Count; j ++)
			{
				skillAmountBonuses[facility.teamSkillBonusID[j]] = facilityLevel * Enums.skillGainPerFacilityLevel;
			}
		}
	}

	/// <summary>
	/// Entries are only ever set to 1 here and never cleared. Only InitialiseFacilityBonusData puts
	/// them back to 0.
	/// </summary>
	public void SetPlayerStatBonuses()
	{
		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			Facility facility = ReturnFacility(i, facilityLevels[i]);

			// First check the player stat bonus variable is not -1. If it is, we don't do anything.

			for (int j = 0; j < facility.playerStatBonusID.Count; j ++)
			{
				if (facility.playerStatBonusID[j] != -1)
				{
					playerStatBonuses[facility.playerStatBonusID[j]] = 1;
				}
			}
		}
	}

	public void SetTeamStatBonuses()
	{
		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			Facility facility = ReturnFacility(i, facilityLevels[i]);

			// First check the team stat bonus variable is not -1. If it is, we don't do anything.

			for (int j = 0; j < facility.teamStatBonusID.Count; j ++)
			{
				if (facility.teamStatBonusID[j] != -1)
				{
					teamStatBonuses[facility.teamStatBonusID[j]] = 1;
				}
			}
		}
	}

	/// <summary>
	/// For example, a level 3 facility gives 1 + 3 × Enums.damageHealingBonusPerFacilityLevel. An
	/// ID of -1 leaves the multipliers untouched.
	/// </summary>
	public void SetFacilityDamageTypeAndHealingBonuses()
	{
		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			Facility facility = ReturnFacility(i, facilityLevels[i]);

			int facilityLevel = facilityLevels[i];

			if (facility.damageOrHealingTeamBonusId != -1)
			{
				damageHealingMultipliers[facility.damageOrHealingTeamBonusId] = 1f + ( facilityLevel * Enums.damageHealingBonusPerFacilityLevel );
			}
		}
	}

	/// <summary>
	/// Crafting level equals facility level, position for position, so both lists must stay the
	/// same length.
	/// </summary>
	public void SetCraftingLevels()
	{
		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			craftLevels[i] = facilityLevels[i];
		}
	}

	// Sets which items the ally can receive free from the facilities at their current levels.

	public void SetFacilityBonusItems()
	{
		// Cleared first so that each call rebuilds the list from the current levels and items from
		// earlier calls are not appended twice.
		facilityBonusItems.Clear();

		Debug.Log("FacilityDataScript.SetFacilityBonusItems. Number of items: " + facilityBonusItems.Count + " in list.");

		for (int i = 0; i < facilityLevels.Count; i ++)
		{
			Facility facility = ReturnFacility(i, facilityLevels[i]);

			for (int j = 0; j < facility.facilityBonusItems.Count; j ++)
			{
				facilityBonusItems.Add(facility.facilityBonusItems[j]);
			}
		}
	}

	/// <summary>
	/// The defaults are restored first so that a level of 0 gives a multiplier of 1 and no healing
	/// bonus instead of keeping an earlier value. Index 1 is the library and index 4 is the
	/// surgery, following the creation order.
	/// </summary>
	public void SetAdditionalFacilityBonusFields()
	{
		skillGainMultiplier = 1f;

		int libraryLevel = facilityLevels[1];

		if (libraryLevel > 0)
		{
			skillGainMultiplier = facilityDataList[1][libraryLevel - 1].skillGainMultiplier;
		}

		healingRateBonus = 0f;

		int surgeryLevel = facilityLevels[4];

		if (surgeryLevel > 0)
		{
			healingRateBonus = facilityDataList[4][surgeryLevel - 1].healingRateBonus;
		}
	}


	// This function is called when the player has completed the construction of a facility. It upgrades it to the next level.
	// We then call ApplyFacilityBonusesToPlayerTeam which applies all the bonuses, including skills and stats.

	public void UpgradeFacility(int facilityIdIn)
	{
		// Incremented before the check, so a value of 1 means the facility was just built. Nothing
		// caps the level here: the caller must stop at 5, because ReturnFacility only holds five
		// levels.
		facilityLevels[facilityIdIn] ++;

		if (facilityLevels[facilityIdIn] == 1)
		{
			// facilityIconPos maps a facility ID to the index of its image in
			// skillNotificationImages.
			gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.facilityTypeStrings[facilityIdIn] + " has been built.", gameDataScript.uiManagerScript.skillNotificationImages[facilityIconPos[facilityIdIn]]);
		}
		else
		{
			gameDataScript.uiManagerScript.notificationManager.InstantiateNotification("The " + Enums.facilityTypeStrings[facilityIdIn] + " has been upgraded.", gameDataScript.uiManagerScript.skillNotificationImages[facilityIconPos[facilityIdIn]]);
		}

		// The bonuses have to be recalculated before they are applied, or the team would get the
		// values for the previous level.
		GetFacilityBonuses();

		ApplyFacilityBonusesToPlayerTeam();
	}



	// This method creates FacilityBuildData and then adds it to the build data list.

	public void CreateFacilityBuildData(int facilityIdIn)
	{
		FacilityBuildData facilityBuildObject = new FacilityBuildData(facilityIdIn, 1440, new List<int>()) { facilityDataScript = this };

		facilityBuildObject.contractorsWorkingOnConstruction = new List<int> { -2, -2 };

		facilityBuildData.Add(facilityBuildObject);
	}



	// This method goes through All the facility build data objects to add time towards construction based on the minutes passed in.

	public void AdvanceFacilityBuildProgress(int minutesToPassIn)
	{
		for (int i = 0; i < facilityBuildData.Count; i ++)
		{
			facilityBuildData[i].HandleConstructionProgress(minutesToPassIn);
		}
	}


	// This method is called after a facility construction has been completed.
	// It removes the build data (so it is no longer processing in the background).

	public void RemoveFacilityBuildData(int facilityIDIn)
	{
		for (int i = 0; i < facilityBuildData.Count; i ++)
		{
			if (facilityBuildData[i].facilityID == facilityIDIn)
			{
				facilityBuildData.RemoveAt(i);
			}
		}
	}


	// Method is called when an ally ID is removed from any construction effort.

	public void RemoveAllyFromAnyFacilityConstruction(int allyToRemoveIn)
	{
		for (int i = 0; i < facilityBuildData.Count; i ++)
		{
			facilityBuildData[i].RemoveAllyFromThisFacilityConstruction(allyToRemoveIn);
		}
	}


	// Method is called when an ally ID is removed from a particular construction effort.

	public void RemoveAllyFromFacilityConstruction(int facilityIdIn, int allyToRemoveIn)
	{
		// Only the first build entry for the facility is changed.
		for (int i = 0; i < facilityBuildData.Count; i ++)
		{
			if (facilityBuildData[i].facilityID == facilityIdIn)
			{
				facilityBuildData[i].RemoveAllyFromThisFacilityConstruction(allyToRemoveIn);
				break;
			}
		}
	}


	// Method is called when an ally ID is added to a particular construction effort.

	public void AddAllyToFacilityConstruction(int facilityIdIn, int allyIDToAddIn, int positionIn)
	{
		// Unlike removal, this does not stop at the first match, so every build entry for the
		// facility gets the ally.
		for (int i = 0; i < facilityBuildData.Count; i ++)
		{
			if (facilityBuildData[i].facilityID == facilityIdIn)
			{
				facilityBuildData[i].AddAllyToThisFacilityConstruction(allyIDToAddIn, positionIn);
			}
		}
	}

	// This method runs once the bonuses (player stat, team stat and skill bonuses) have been calculated from facility completion or loading a file.

	public void ApplyFacilityBonusesToPlayerTeam()
	{
		// First apply the changes related to stats to the player.

		ApplyPlayerStatBonuses();

		// Apply the changes related to stats to the team.

		ApplyTeamStatBonuses();

		// Apply the changes related to skills of the current facility.

		ApplyFacilitySkillBonuses();

		// Recalculate every ally so the new bonuses take effect.

		for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i ++)
		{
			gameDataScript.RecalculateCharacter(gameDataScript.allAlliesContainerList[i], true);
		}
	}



	// This method takes the local playerStatBonuses list and applies the relevant values to the player's stats.

	public void ApplyPlayerStatBonuses()
	{
		// Index 0 of allAlliesContainerList is treated as the player. Its charStatsList needs at
		// least as many entries as playerStatBonuses.
		CharacterContainer playerContainer = gameDataScript.allAlliesContainerList[0];

		for (int i = 0; i < playerStatBonuses.Count; i ++)
		{
			playerContainer.charStatsList[i].facilityStatBonus = playerStatBonuses[i];
		}
	}

	// This method takes the local teamStatBonuses list and applies the relevant values to the stats of every ally except the player.

	public void ApplyTeamStatBonuses()
	{
		// Starts at 1 so the player gets the player bonuses and not the team ones.
		for (int i = 1; i < gameDataScript.allAlliesContainerList.Count; i ++)
		{
			CharacterContainer allyContainer = gameDataScript.allAlliesContainerList[i];
			
			for (int j = 0; j < teamStatBonuses.Count; j ++)
			{
				allyContainer.charStatsList[j].facilityStatBonus = teamStatBonuses[j];
			}
		}
	}

	// This method takes the local skillAmountBonuses list and applies the relevant values to all the team's skills.

	public void ApplyFacilitySkillBonuses()
	{
		// Unlike the stat bonuses, skill bonuses go to every container, the player included. Each
		// charSkillList needs at least nine entries.
		for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i ++)
		{
			CharacterContainer allyContainer = gameDataScript.allAlliesContainerList[i];
			
			for (int j = 0; j < skillAmountBonuses.Count; j ++)
			{
				allyContainer.charSkillList[j].facilitySkillBonus = skillAmountBonuses[j];
			}
		}
	}
}


/// <summary>
/// Plain data holder: gang ID, city tile coordinates and intel level, copied as given.
/// </summary>
public class AllyOperationIntel
{

	public int gangID, cityTileX, cityTileY, intelLevel;
	
	public AllyOperationIntel(int gangIDIn, int cityTileXIn, int cityTileYIn, int intelLevelIn)
	{
		gangID = gangIDIn;
		cityTileX = cityTileXIn;
		cityTileY = cityTileYIn;
		intelLevel = intelLevelIn;
	}

}
