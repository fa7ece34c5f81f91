/*
 * Builds the game's item catalogue in typed master lists: melee, ranged and explosive weapons,
 * equipment, armour, ammo, crafting components and utility items. It also builds the effects, use
 * modes and crafting recipes those entries refer to, then answers lookups and random loot requests
 * against the catalogue. InitialiseItemDatabase needs gameDataScript set first, and its step order
 * matters: effects feed use modes, use modes feed weapons, and defaultUseMode is filled at the end
 * of the use-mode step, before armour, components and utility items take it. Lookups choose a list
 * by the last decimal digit of an item ID. The loot pickers share two scratch lists that each one
 * clears, fills, sorts by tier and samples.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour whose master lists are public fields, so other scripts reach the very list
/// objects the lookups read. FindAndReturnItem returns the stored catalogue entry itself. The
/// CopyAndReturnItem overloads wrap that entry in new Item(...) before handing it out, so callers
/// that change a copy leave the catalogue untouched.
/// </summary>
public class ItemDataBase : MonoBehaviour {

	/// <summary>
	/// Filled by GetHomeBaseScript together with uiManagerScript, from the object carrying the
	/// HomeManagerObject tag.
	/// </summary>
	public GameObject uiManagerObject;
	/// <summary>
	/// Must be assigned before InitialiseItemDatabase runs. GetWeaponUpgradeBaseListForWeaponType
	/// reaches the weapon upgrade data through it during the melee and ranged steps. GetRaidItems
	/// reads each gang's finalEquipmentLevel from it.
	/// </summary>
	public GameDataScript gameDataScript;
	public UIManagerScript uiManagerScript;

	public int startItemId;
	/// <summary>
	/// After InitialiseItemUseModes finishes, this holds a single use mode, the one also stored at
	/// index 0 of masterItemUseModeList. The armour, component and utility steps all pass this same
	/// list object to their entries instead of building their own.
	/// </summary>
	public List <ItemUseMode> defaultUseMode = new List <ItemUseMode> ();
	/// <summary>
	/// The typed lists are appended in the order InitialiseItemDatabase runs the table steps,
	/// giving index 0 melee, 1 ranged, 2 explosive, 3 equipment, 4 armour, 5 ammo and 6 components.
	/// For these seven indices the index equals the ID digit FindAndReturnItem routes on. The
	/// utility list is not added here, so GetAllItemsWithTierLessEqualTo cannot reach it.
	/// </summary>
	public List <List <Item>> masterItemList = new List <List<Item>> ();

	/// <summary>
	/// Each typed list keeps entries in insertion order, not ID order. The loot and gang pickers
	/// scan by position and compare tiers, so the order entries are added in affects which item
	/// they choose.
	/// </summary>
	public List <Item> masterMeleeWeaponList = new List <Item> ();//0
	public List <Item> masterRangedWeaponList = new List <Item> ();
	public List <Item> masterExplosiveWeaponList = new List <Item> ();
	public List <Item> masterEquipmentList = new List <Item> ();
	public List <Item> masterArmourList = new List <Item> ();
	public List <Item> masterAmmoList = new List <Item> ();
	/// <summary>
	/// InitialiseUtilityItems replaces this list with a new one before filling it. Every other step
	/// appends to the list object it already has.
	/// </summary>
	public List <Item> masterUtilityItemsList = new List <Item> ();
	public List <Item> masterComponentsList = new List <Item> ();

	/// <summary>
	/// Read by position in InitialiseItemUseModes (indices 0 to 3). The order in which
	/// InitialiseItemEffects adds entries therefore fixes which effect each use mode receives.
	/// </summary>
	public List <ItemEffect> masterItemEffectsList = new List <ItemEffect> ();
	/// <summary>
	/// The weapon steps take modes by fixed index, up to 50. The trailing //n marker on each Add
	/// shows that index. Inserting or removing a mode shifts every later index and silently changes
	/// which modes the weapons receive.
	/// </summary>
	public List <ItemUseMode> masterItemUseModeList = new List <ItemUseMode> ();

	/// <summary>
	/// InitialiseReceipeList splits recipes between this list and upgradeReceipeList.
	/// </summary>
	public List <CraftingReceipe> masterReceipeList = new List <CraftingReceipe> ();
	/// <summary>
	/// ReturnUpgradeReciepeWithID searches only this list. Every recipe added here takes the single
	/// item ID 86 as its only entry in the first int list.
	/// </summary>
	public List <CraftingReceipe> upgradeReceipeList = new List <CraftingReceipe> ();

	/// <summary>
	/// Scratch state shared by GetWeaponForLootContainer, GetExplosivesForLootContainer and
	/// GetMedkitsForLootContainer. Position i pairs an item ID with that item's tier. Each picker
	/// clears both lists before filling them, and the sort moves both together, so the two lists
	/// must always have the same length.
	/// </summary>
	List <int> possibleContainerLootIDs = new List <int> ();
	List <int> possibleContainerLootTiers = new List <int> ();
	/// <summary>
	/// Scales the value it multiplies in every ranged entry at construction: for example 7.7 × 1.2
	/// stores about 9.24. The figures written in InitialiseRangedWeapons are therefore before
	/// scaling, and changing this field rescales every ranged entry built afterwards.
	/// </summary>
	float rangedDamageMultiplier = 1.2f;
	/// <summary>
	/// Passed to use modes 30, 33 and 47, in the position where the other modes pass plain numbers
	/// such as 0.8, 0.85 or 1.15.
	/// </summary>
	float specialMeleeAttackCTHMultiplier = 0.75f;

	/// <summary>
	/// Static, so one value is shared by every instance and can be read as
	/// ItemDataBase.hotloadedDamageBonus without a reference to this component.
	/// </summary>
	public static float hotloadedDamageBonus = 1.2f;

	/// <summary>
	/// Unity calls this when the object loads. It runs before any Start, so persistence is set up
	/// before other scripts can trigger initialisation.
	/// </summary>
	void Awake()
	{
		// Keeps this object, and with it every master list and recipe list, alive across scene
		// loads, so a catalogue built once stays available in later scenes.
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Finds the object tagged HomeManagerObject among the loaded scenes and caches its
	/// UIManagerScript. Such an object must exist when this is called, because GetComponent is
	/// invoked on whatever the tag search returns.
	/// </summary>
	public void GetHomeBaseScript()
	{
		uiManagerObject = GameObject.FindGameObjectWithTag ("HomeManagerObject");
		uiManagerScript = uiManagerObject.GetComponent <UIManagerScript> ();
	}

	/// <summary>
	/// Runs every build step in dependency order: effects, then use modes, then the item tables
	/// that index into those modes, then recipes. The steps append without clearing, so calling
	/// this a second time duplicates every entry and adds the same typed lists to masterItemList
	/// again. Only the utility list is rebuilt from scratch.
	/// </summary>
	public void InitialiseItemDatabase()//03
	{
		// Must come first: InitialiseItemUseModes reads masterItemEffectsList[0] to [3] by index.
		InitialiseItemEffects ();
		// Must precede every table step: the weapon steps index this list, and the end of this
		// step fills defaultUseMode, which armour, components and utility items take.
		InitialiseItemUseModes ();
	
		// These seven table steps each append their list to masterItemList in this call order,
		// which fixes the type indices used by GetAllItemsWithTierLessEqualTo.
		// InitialiseUtilityItems runs after them and adds nothing to masterItemList.
		InitialiseMeleeWeapons ();//01
		InitialiseRangedWeapons ();//02
		InitialiseExplosiveWeapons ();//03
		InitialiseEquipment ();//04
		InitialiseArmour ();//05
		InitialiseAmmo ();//06
		InitialiseCraftingComponents ();//07
		InitialiseUtilityItems ();//08
		// Recipes come last; they only store item IDs as numbers and do not look entries up while
		// being built.
		InitialiseReceipeList ();//09
	}

	/// <summary>
	/// Builds six groups of melee use modes from fixed indices and three zero-filled upgrade
	/// templates. It then appends twenty melee entries and registers the list in masterItemList.
	/// Every ID here ends in 0, which is how FindAndReturnItem routes a lookup to this list.
	/// </summary>
	public void InitialiseMeleeWeapons()//01
	{
		Debug.Log ("ItemDataBase.InitialiseWeapons. Method called");


		// Each group holds references taken from masterItemUseModeList. A group list is handed to
		// several weapons, so those weapons all receive the same list object.
		List <ItemUseMode> meleeWeaponUseModesList1 = new List <ItemUseMode> (); //used by unarmed attacks only
		meleeWeaponUseModesList1.Add (masterItemUseModeList [0]);
		meleeWeaponUseModesList1.Add (masterItemUseModeList [22]);
		meleeWeaponUseModesList1.Add (masterItemUseModeList [23]);
		meleeWeaponUseModesList1.Add (masterItemUseModeList [24]);

		List <ItemUseMode> meleeWeaponUseModesList2 = new List <ItemUseMode> ();//used by normal blunt melee weapons
		meleeWeaponUseModesList2.Add (masterItemUseModeList [2]);
		meleeWeaponUseModesList2.Add (masterItemUseModeList [31]);
		meleeWeaponUseModesList2.Add (masterItemUseModeList [32]);
		meleeWeaponUseModesList2.Add (masterItemUseModeList [33]);

		List <ItemUseMode> meleeWeaponUseModesList3 = new List <ItemUseMode> ();//used by heavy blunt weapons
		meleeWeaponUseModesList3.Add (masterItemUseModeList [19]);
		meleeWeaponUseModesList3.Add (masterItemUseModeList [34]);
		meleeWeaponUseModesList3.Add (masterItemUseModeList [35]);
		meleeWeaponUseModesList3.Add (masterItemUseModeList [36]);

		List <ItemUseMode> meleeWeaponUseModesList4 = new List <ItemUseMode> ();//used by normal bladed weapons
		meleeWeaponUseModesList4.Add (masterItemUseModeList [37]);
		meleeWeaponUseModesList4.Add (masterItemUseModeList [25]);
		meleeWeaponUseModesList4.Add (masterItemUseModeList [26]);
		meleeWeaponUseModesList4.Add (masterItemUseModeList [27]);

		List <ItemUseMode> meleeWeaponUseModesList5 = new List <ItemUseMode> ();//used by heavy bladed weapons
		meleeWeaponUseModesList5.Add (masterItemUseModeList [2]);
		meleeWeaponUseModesList5.Add (masterItemUseModeList [28]);
		meleeWeaponUseModesList5.Add (masterItemUseModeList [29]);
		meleeWeaponUseModesList5.Add (masterItemUseModeList [30]);

		// This group takes modes 37 and 45 to 47. The variable names given to modes 45 to 47 in
		// InitialiseItemUseModes mention rifles and machetes, but this group is the only place the
		// weapons use them.
		List <ItemUseMode> meleeWeaponUseModesList6 = new List <ItemUseMode> ();//used by Tactical Baton
		meleeWeaponUseModesList6.Add (masterItemUseModeList [37]);
		meleeWeaponUseModesList6.Add (masterItemUseModeList [45]);
		meleeWeaponUseModesList6.Add (masterItemUseModeList [46]);
		meleeWeaponUseModesList6.Add (masterItemUseModeList [47]);

		// Melee uses upgrade weapon types 0 to 2, and the ranged step uses 3 to 7. Each template
		// is a list of zeros whose length comes from the upgrade data for that type.
		List <int> meleeWeaponUpgradesList1 = GetWeaponUpgradeBaseListForWeaponType (0);
		List <int> meleeWeaponUpgradesList2 = GetWeaponUpgradeBaseListForWeaponType (1);
		List <int> meleeWeaponUpgradesList3 = GetWeaponUpgradeBaseListForWeaponType (2);

		// Unarmed, ID 0. GetGangItemAtMaxLevel returns a copy of it when nothing else qualifies,
		// and the loot and tier queries skip ID 0 explicitly. Like every entry below, it gets its
		// template through new List<int>(...), so no two weapons are handed the same upgrade list
		// object.
		Item unarmed = new Item ("Unarmed", 0, 0, -1, "Description here", 0, 0, true, false, 1, 50, 0, false, -1, 0, -1, -1, - 1, meleeWeaponUseModesList1,
			100, 100, 0, 0, new List <int> (meleeWeaponUpgradesList1), 0, 0, -1, 3.75f, 0, 1, 15, 1, 1, 7, 0, 0, 0, -1, true, 0, -1, -1, false, 0, false, -1);
		// Unarmed is at position 0, so the backward scan in GetGangItemAtMaxLevel reaches it last.
		masterMeleeWeaponList.Add (unarmed);//0

		// IDs do not follow list position. This entry has ID 10 at position 1, and further down
		// the entry with ID 170 is added before the one with ID 50. All lookups match on itemID
		// and never on position.
		Item machete = new Item ("My First Machete", 10, 1, -1, "Description here", 0, 0, true, false, 1, 50, 1, true, -1, 2, 0, -1, -1, 
			meleeWeaponUseModesList4, 2, 2, 0.07f,//specialThresholdCriticalHitChance
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 6, 0, 1, 15, 1, 1, 7, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (machete);

		Item clawHammer = new Item ("Claw Hammer", 20, 1, -1, "Description here", 0, 0, true, false, 1, 50, 2, true, -1, 2, 5, 0, -1, 
			meleeWeaponUseModesList2, 3, 3, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 8.75f, 0, 2, 15, 1, 1, 3, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (clawHammer);

		Item combatKnife = new Item ("Combat Knife", 30, 2, -1, "Description here", 0, 0, true, false, 1, 100, 1.25f, true, -1, 2, 1, -1, -1, 
			meleeWeaponUseModesList4, 2.5f, 2.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 7, 0, 1, 15, 1, 1, 7, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (combatKnife);

		// The final argument is -1 on most entries. Where it is not (7 here), it equals the second
		// argument of a recipe in upgradeReceipeList. That recipe's third argument, 50, is the ID
		// of the Reinforced Bat entry below.
		Item woodenBat = new Item ("Baseball Bat", 40, 2, -1, "Description here", 0, 0, true, false, 1, 100, 4, true, -1, 3, 6, 0, -1, 
			meleeWeaponUseModesList2, 4, 4, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 9.8f, 0, 2, 12, 1, 1, 4, 0, 0, 0, -1, false, 0, -1, -1, true, 0, false, 7);
		masterMeleeWeaponList.Add (woodenBat);

		Item machete2 = new Item ("Machete", 60, 3, -1, "Description here", 0, 0, true, false, 1, 150, 1.5f, true, -1, 2, 3, -1, -1, 
			meleeWeaponUseModesList5, 3.5f, 3.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 10.3f, 0, 1, 15, 1, 1, 7, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, 45);
		masterMeleeWeaponList.Add (machete2);

		Item baton = new Item ("Baton", 70, 3, -1, "Description here", 0, 0, true, false, 1, 150, 1.25f, true, -1, 2, 4, 0, -1, 
			meleeWeaponUseModesList2, 3, 3, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 10.7f, 0, 2, 15, 1, 1, 4, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, 41);
		masterMeleeWeaponList.Add (baton);

		// ID 170. It is also the third argument of the upgrade recipe numbered 45, which the
		// Machete entry above carries as its final argument.
		Item sharpenedMachete = new Item ("Sharpened Machete", 170, 4, -1, "Description here", 0, 0, true, false, 1, 250, 1.75f, true, -1, 2, 3, -1, -1, 
			meleeWeaponUseModesList5, 3.5f, 3.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 11, 0, 1, 25, 1, 1, 7, 0, 0, 0, -1, true, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (sharpenedMachete);

		// ID 50, added after ID 170. It is the item produced by the recipe numbered 7, so it must
		// keep this ID for that recipe to point at it.
		Item reinforcedBat = new Item ("Reinforced Bat", 50, 4, -1, "Description here", 0, 0, true, false, 1, 250, 5.5f, true, -1, 3, 8, 0, -1, 
			meleeWeaponUseModesList3, 5, 5, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 14.7f, 0, 2, 15, 1, 1, 4, 0, 0, 0, -1, false, 0, -1, -1, true, 0, false, -1);
		masterMeleeWeaponList.Add (reinforcedBat);

		Item combatMachete = new Item ("Combat Machete", 80, 5, -1, "Description here", 0, 0, true, false, 1, 250, 1.25f, true, -1, 2, 2, -1, -1, 
			meleeWeaponUseModesList4, 3.5f, 3.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 9.4f, 0, 1, 15, 1, 1, 7, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (combatMachete);

		// Only entry using the sixth use-mode group. ID 150 is the third argument of the upgrade
		// recipe numbered 41, which the Baton entry carries as its final argument.
		Item tacticalBaton = new Item ("Tactical Baton", 150, 5, -1, "Description here", 0, 0, true, false, 1, 250, 1.25f, true, -1, 2, 4, 0, -1, 
			meleeWeaponUseModesList6, 3.5f, 3.5f, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 9.8f, 0, 2, 15, 1, 1, 5, 0, 0, 0, -1, true, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (tacticalBaton);

		Item nailedBat = new Item ("Nailed Bat", 90, 6, -1, "Description here", 0, 0, true, false, 1, 350, 4.25f, true, -1, 3, 7, 0, -1, 
			meleeWeaponUseModesList2, 4, 4, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 14, 0, 2, 15, 1, 1, 6, 0, 0, 0, -1, true, 0, -1, -1, false, 0, true, -1);
		masterMeleeWeaponList.Add (nailedBat);

		Item fireAxe = new Item ("Fire Axe", 100, 7, -1, "Description here", 0, 0, true, false, 1, 300, 6, true, -1, 3, 9, 0, -1, 
			meleeWeaponUseModesList5, 5, 5, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 14.5f, 0, 1, 15, 1, 1, 8, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (fireAxe);

		// Final argument 56 is the number of the upgrade recipe whose third argument, 190, is the
		// ID of the Tactical Katana + entry at the end of this list.
		Item katana = new Item ("Tactical Katana", 180, 7, -1, "Description here", 0, 0, true, false, 1, 350, 3, true, -1, 2, 45, -1, -1, 
			meleeWeaponUseModesList4, 3.5f, 3.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 11, 0, 1, 20, 1, 1, 10, 0, 0, 0, -1, false, 0, -1, -1, true, 0, false, 56);
		masterMeleeWeaponList.Add (katana);

		Item barMace = new Item ("Bar Mace", 160, 7, -1, "Description here", 0, 0, true, false, 1, 250, 6.5f, true, -1, 3, 44, 0, -1,
			meleeWeaponUseModesList2, 5.5f, 5.5f, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 16f, 0, 3, 15, 1, 1, 5, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (barMace);

		// Final argument 22 points at the upgrade recipe whose third argument is 130, the Katana +
		// entry below.
		Item katana2 = new Item ("Katana", 110, 8, -1, "Description here", 0, 0, true, false, 1, 400, 4, true, -1, 3, 10, 0, -1, 
			meleeWeaponUseModesList5, 4, 4, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 15.5f, 0, 0, 15, 1, 1, 9, 0, 0, 0, -1, false, 1, -1, -1, false, 0, false, 22);
		masterMeleeWeaponList.Add (katana2);

		// Final argument 31 points at the upgrade recipe whose third argument is 140, the Sledge
		// Hammer + entry below.
		Item hammer = new Item ("Sledge Hammer", 120, 8, -1, "Description here", 0, 0, true, false, 1, 300, 8, true, -1, 3, 11, 0, -1, 
			meleeWeaponUseModesList3, 6, 6, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 20, 0, 3, 15, 1, 1, 5, 0, 0, 0, -1, false, 0, -1, -1, false, 0, false, 31);
		masterMeleeWeaponList.Add (hammer);

		Item katana3 = new Item ("Katana +", 130, 9, -1, "Description here", 0, 0, true, false, 1, 600, 4, true, -1, 3, 10, 0, -1, 
			meleeWeaponUseModesList5, 4.5f, 4.5f, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 16.5f, 0, 0, 25, 1, 1, 10, 0, 0, 0, -1, true, 1, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (katana3);

		Item hammer2 = new Item ("Sledge Hammer +", 140, 9, -1, "Description here", 0, 0, true, false, 1, 400, 10, true, -1, 3, 11, 0, -1, 
			meleeWeaponUseModesList3, 7, 7, 0.07f,
			0, new List <int> (meleeWeaponUpgradesList3), 2, 0, -1, 21.5f, 0, 3, 15, 1, 1, 5, 0, 0, 0, -1, true, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (hammer2);

		// ID 190, the last melee entry. The recipe numbered 56 names it, and its own final
		// argument is -1.
		Item katana4 = new Item ("Tactical Katana +", 190, 9, -1, "Description here", 0, 0, true, false, 1, 500, 3, true, -1, 2, 45, -1, -1, 
			meleeWeaponUseModesList4, 4, 4, 0.07f,
			1, new List <int> (meleeWeaponUpgradesList2), 1, 0, -1, 12, 0, 1, 20, 1, 1, 12, 0, 0, 0, -1, true, 0, -1, -1, false, 0, false, -1);
		masterMeleeWeaponList.Add (katana4);

		// Registers the filled list as the first element of masterItemList when
		// InitialiseItemDatabase drives the build. The list is added by reference, so later
		// changes to masterMeleeWeaponList show through masterItemList[0].
		masterItemList.Add (masterMeleeWeaponList);
	}

	/// <summary>
	/// Builds twelve groups of ranged use modes and five upgrade templates for weapon types 3 to 7.
	/// It then appends thirty-six ranged entries, all with IDs ending in 1, and registers the list
	/// in masterItemList after the melee list.
	/// </summary>
	public void InitialiseRangedWeapons()//02
	{
		// The trailing comment on each group names the weapons meant to share it. The binding that
		// counts is the group variable passed to each constructor call below.
		List <ItemUseMode> rangedWeaponUseModesList1 = new List <ItemUseMode> ();//Abo9, Hades, Patriot and Red Hawk
		rangedWeaponUseModesList1.Add (masterItemUseModeList[1]);
		rangedWeaponUseModesList1.Add (masterItemUseModeList[5]);

		List <ItemUseMode> rangedWeaponUseModesList2 = new List <ItemUseMode> ();//Bellum 9
		rangedWeaponUseModesList2.Add (masterItemUseModeList[11]);
		rangedWeaponUseModesList2.Add (masterItemUseModeList[39]);

		List <ItemUseMode> rangedWeaponUseModesList3 = new List <ItemUseMode> ();//Peacemaker and Eurocorp Tactical
		rangedWeaponUseModesList3.Add (masterItemUseModeList[38]);
		rangedWeaponUseModesList3.Add (masterItemUseModeList[11]);
		rangedWeaponUseModesList3.Add (masterItemUseModeList[39]);

		List <ItemUseMode> rangedWeaponUseModesList4 = new List <ItemUseMode> ();//Ashigaru and Nemesis
		rangedWeaponUseModesList4.Add (masterItemUseModeList[1]);
		rangedWeaponUseModesList4.Add (masterItemUseModeList[5]);
		rangedWeaponUseModesList4.Add (masterItemUseModeList[7]);

		List <ItemUseMode> rangedWeaponUseModesList5 = new List <ItemUseMode> ();//Raskol, Samurai and Ranger
		rangedWeaponUseModesList5.Add (masterItemUseModeList[12]);
		rangedWeaponUseModesList5.Add (masterItemUseModeList[13]);
		rangedWeaponUseModesList5.Add (masterItemUseModeList[14]);

		List <ItemUseMode> rangedWeaponUseModesList6 = new List <ItemUseMode> ();//Preston Mule
		rangedWeaponUseModesList6.Add (masterItemUseModeList[15]);

		List <ItemUseMode> rangedWeaponUseModesList7 = new List <ItemUseMode> ();//Orthrus
		rangedWeaponUseModesList7.Add (masterItemUseModeList[15]);
		rangedWeaponUseModesList7.Add (masterItemUseModeList[20]);

		List <ItemUseMode> rangedWeaponUseModesList8 = new List <ItemUseMode> ();//Preston Mule +, Pump, Breacher and Artyom SG
		rangedWeaponUseModesList8.Add (masterItemUseModeList[15]);
		rangedWeaponUseModesList8.Add (masterItemUseModeList[48]);

		List <ItemUseMode> rangedWeaponUseModesList9 = new List <ItemUseMode> ();//Sniper rifles
		rangedWeaponUseModesList9.Add (masterItemUseModeList[16]);
		rangedWeaponUseModesList9.Add (masterItemUseModeList[17]);
		rangedWeaponUseModesList9.Add (masterItemUseModeList[18]);

		List <ItemUseMode> rangedWeaponUseModesList10 = new List <ItemUseMode> ();
		rangedWeaponUseModesList10.Add (masterItemUseModeList[12]);
		rangedWeaponUseModesList10.Add (masterItemUseModeList[13]);
		rangedWeaponUseModesList10.Add (masterItemUseModeList[21]);

		List <ItemUseMode> rangedWeaponUseModesList11 = new List <ItemUseMode> ();//Eurocorp Ares
		rangedWeaponUseModesList11.Add (masterItemUseModeList[40]);
		rangedWeaponUseModesList11.Add (masterItemUseModeList[41]);

		List <ItemUseMode> rangedWeaponUseModesList12 = new List <ItemUseMode> ();//Hand Crafted Pistol
		rangedWeaponUseModesList12.Add (masterItemUseModeList[42]);
		rangedWeaponUseModesList12.Add (masterItemUseModeList[43]);
		rangedWeaponUseModesList12.Add (masterItemUseModeList[44]);

		// Upgrade weapon types 3 to 7. Each entry below receives its own copy of one of these
		// templates, made with new List<int>(...).
		List <int> weaponTypeVariable1 = GetWeaponUpgradeBaseListForWeaponType (3);
		List <int> weaponTypeVariable2 = GetWeaponUpgradeBaseListForWeaponType (4);
		List <int> weaponTypeVariable3 = GetWeaponUpgradeBaseListForWeaponType (5);
		List <int> weaponTypeVariable4 = GetWeaponUpgradeBaseListForWeaponType (6);
		List <int> weaponTypeVariable5 = GetWeaponUpgradeBaseListForWeaponType (7);

		// The multiplied value is computed once, here: 7.7 × 1.2 stores about 9.24. Figures
		// written in this method are therefore before scaling by rangedDamageMultiplier.
		Item pistol = new Item ("Abramovich 9", 1, 1, -1, "Description", 1, 0, true, false, 1, 100, 1.7f, true, -1, 4, 12, 2, 0, 
			rangedWeaponUseModesList1, 2, 2, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 7.7f * rangedDamageMultiplier, 0, 1, 8, 1, 1, 7, 6, 6, 3, 0, false, 0, 0, 0, false, 0, false, -1); //Abo9, Ammo: SCR
		masterRangedWeaponList.Add (pistol);

		Item pistol2 = new Item ("Eurocorp Hades", 61, 2, -1, "Description", 1, 0, true, false, 1, 160, 2f, true, -1, 4, 13, 2, 0, 
			rangedWeaponUseModesList1, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 8.7f * rangedDamageMultiplier, 0, 1, 9, 0.95f, 1, 8, 8, 8, 3, 0, false, 0, 0, 0, false, 0, false, -1); //Hades, Ammo: SCR
		masterRangedWeaponList.Add (pistol2);

		Item pistol3 = new Item ("Nobuki Ashigaru", 111, 3, -1, "Description", 1, 0, true, false, 1, 220, 2.2f, true, -1, 4, 15, 2, 0, 
			rangedWeaponUseModesList4, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 9.7f * rangedDamageMultiplier, 0, 1, 9, 0.9f, 1, 6, 8, 8, 3, 0, false, 0, 0, 0, false, 0, false, -1); //Ashigaru, Ammo: SCR
		masterRangedWeaponList.Add (pistol3);

		// Final argument 44 is the number of the upgrade recipe whose third argument, 331, is the
		// ID of the next entry.
		Item pistol4 = new Item ("Bellum 9", 11, 3, -1, "Description", 1, 0, true, false, 1, 300, 3.5f, true, -1, 4, 19, 2, 0, 
			rangedWeaponUseModesList2, 2.5f, 2.5f, 0.06f, 2, new List <int> (weaponTypeVariable2), //HL SCR
			4, 0, 1, 6.5f * rangedDamageMultiplier, 0, 1, 7, 0.75f, 1, 5, 15, 15, 4, 0, false, 1, 0, 0, true, 0, false, 44);
		masterRangedWeaponList.Add (pistol4);

		// ID 331, the item produced by the recipe numbered 44. Its own final argument is -1.
		Item pistol5 = new Item ("Bellum 9 +", 331, 3, -1, "Description", 1, 0, true, false, 1, 400, 4, true, -1, 4, 19, 2, 0, 
			rangedWeaponUseModesList2, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable2),//HL SCR 
			4, 0, 1, 7 * rangedDamageMultiplier, 0, 1, 7, 0.775f, 1, 6, 18, 18, 4, 0, true, 1, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (pistol5);

		Item rifle = new Item ("Raskol 94", 21, 5, -1, "Basic AR", 1, 0, true, false, 1, 500, 6f, true, -1, 5, 23, 1, 1, 
			rangedWeaponUseModesList5, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 16f * rangedDamageMultiplier, 0, 1, 11, 1.08f, 1, 2, 12, 12, 5, 1, false, 3, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle);

		// Final argument 57 points at the upgrade recipe that produces ID 351, the next entry.
		Item rifle2 = new Item ("Preston Mule", 41, 3, -1, "Description", 1, 0, true, false, 1, 400, 5f, true, -1, 5, 28, 1, 1, 
			rangedWeaponUseModesList6, 2f, 2f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 12.5f * rangedDamageMultiplier, 0, 1, 7, 1.2f, 30, 1, 4, 4, 4, 2, false, 4, 0, 0, true, 0, false, 57);
		masterRangedWeaponList.Add (rifle2);

		Item rifle3 = new Item ("Preston Mule +", 351, 3, -1, "Description", 1, 0, true, false, 1, 400, 5f, true, -1, 5, 28, 1, 1, 
			rangedWeaponUseModesList8, 2f, 2f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 13.5f * rangedDamageMultiplier, 0, 1, 7, 1.2f, 30, 1, 6, 6, 4, 2, true, 4, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle3);

		// Final argument 50 points at the upgrade recipe that produces ID 341.
		Item rifle4 = new Item ("Eurocorp Artemis", 91, 4, -1, "Description", 1, 0, true, false, 1, 500, 6f, true, -1, 5, 34, 1, 1, 
			rangedWeaponUseModesList9, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 18.5f * rangedDamageMultiplier, 0, 4, 14, 1.2f, 1, 6, 6, 6, 4, 1, false, 5, 0, 0, true, 0, false, 50);
		masterRangedWeaponList.Add (rifle4);

		// Final argument 6 points at the upgrade recipe that produces ID 101, the "+" entry two
		// further down.
		Item rifle5 = new Item ("General Arms Patriot", 31, 4, -1, "Description", 1, 0, true, false, 1, 250, 2.5f, true, -1, 4, 16, 2, 0, 
			rangedWeaponUseModesList1, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 11.5f * rangedDamageMultiplier, 0, 1, 9, 0.9f, 1, 7, 6, 6, 3, 0, false, 2, 0, 0, true, 0, false, 6);
		masterRangedWeaponList.Add (rifle5);

		Item rifle6 = new Item ("Eurocorp Artemis +", 341, 5, -1, "Description", 1, 0, true, false, 1, 650, 6.5f, true, -1, 5, 34, 1, 1, 
			rangedWeaponUseModesList9, 3.5f, 3.5f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 21 * rangedDamageMultiplier, 0, 4, 15, 1.3f, 1, 10, 8, 8, 4, 1, true, 5, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle6);

		Item rifle7 = new Item ("General Arms Patriot +", 101, 5, -1, "Description", 1, 0, true, false, 1, 350, 2.7f, true, -1, 4, 16, 2, 0, 
			rangedWeaponUseModesList1, 3.5f, 3.5f, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 12 * rangedDamageMultiplier, 0, 1, 9, 1.05f, 1, 9, 7, 7, 3, 0, true, 2, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle7);

		Item rifle8 = new Item ("General Arms Peacemaker", 151, 5, -1, "Description", 1, 0, true, false, 1, 500, 3f, true, -1, 4, 20, 2, 0, 
			rangedWeaponUseModesList3, 4.5f, 4.5f, 0.06f, 2, new List <int> (weaponTypeVariable2), 
			3, 0, 1, 9 * rangedDamageMultiplier, 0, 1, 7, 0.7f, 1, 4, 18, 18, 5, 0, false, 1, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle8);

		// Final argument 16 points at the upgrade recipe whose third argument is 131, the sawn-off
		// entry two further down, although that recipe's name differs from the entry's.
		Item rifle9 = new Item ("Eurocorp Orthrus", 71, 5, -1, "Description", 1, 0, true, false, 1, 500, 6.5f, true, -1, 5, 29, 1, 1, 
			rangedWeaponUseModesList7, 2.5f, 2.5f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 14.5f * rangedDamageMultiplier, 0, 1, 7, 1.2f, 35, 1, 2, 2, 3, 2, false, 4, 0, 0, false, 0, false, 16);
		masterRangedWeaponList.Add (rifle9);

		Item rifle10 = new Item ("Normandy", 51, 5, -1, "Description", 1, 0, true, false, 1, 600, 7, true, -1, 5, 33, 1, 1, 
			rangedWeaponUseModesList9, 2f, 2f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 22 * rangedDamageMultiplier, 0, 4, 16, 1.2f, 1, 6, 4, 4, 4, 1, false, 5, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle10);

		// ID 131, produced by the recipe numbered 16.
		Item rifle11 = new Item ("Sawed Off Orthrus", 131, 6, -1, "Description", 1, 0, true, false, 1, 600, 4f, true, -1, 4, 22, 2, 4, 
			rangedWeaponUseModesList7, 2.5f, 2.5f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 16.5f * rangedDamageMultiplier, 0, 1, 5, 1.2f, 45, 2, 2, 2, 3, 2, true, 4, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle11);

		Item rifle12 = new Item ("General Arms Patriot SE", 251, 6, -1, "Description", 1, 0, true, false, 1, 500, 3f, true, -1, 4, 16, 2, 0, 
			rangedWeaponUseModesList1, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 13.8f * rangedDamageMultiplier, 0, 1, 10, 1.1f, 1, 10, 7, 7, 3, 1, false, 2, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle12);

		Item rifle13 = new Item ("Eurocorp Nemesis", 121, 6, -1, "Description", 1, 0, true, false, 1, 350, 2.2f, true, -1, 4, 14, 2, 0, 
			rangedWeaponUseModesList4, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable1), 
			3, 1, 0, 12.7f * rangedDamageMultiplier, 0, 1, 10, 1, 1, 7, 8, 8, 3, 0, false, 0, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle13);

		Item rifle14 = new Item ("Normandy SE", 261, 6, -1, "Description", 1, 0, true, false, 1, 750, 7.5f, true, -1, 5, 33, 1, 1, 
			rangedWeaponUseModesList9, 2f, 2f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 24 * rangedDamageMultiplier, 0, 4, 18, 1.25f, 1, 8, 6, 6, 4, 3, false, 6, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle14);

		Item rifle15 = new Item ("Abramovich Pump", 171, 6, -1, "Description", 1, 0, true, false, 1, 600, 7f, true, -1, 5, 31, 1, 1, 
			rangedWeaponUseModesList8, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 15 * rangedDamageMultiplier, 0, 1, 7, 1.2f, 30, 1, 6, 6, 6, 2, false, 4, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle15);

		Item rifle16 = new Item ("Raskol 148", 81, 7, -1, "Basic AR", 1, 0, true, false, 1, 600, 6.5f, true, -1, 5, 24, 1, 1, 
			rangedWeaponUseModesList5, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 18f * rangedDamageMultiplier, 0, 1, 12, 1.08f, 1, 2, 15, 15, 5, 1, false, 3, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle16);

		// Final argument 18 points at the upgrade recipe that produces ID 201.
		Item rifle17 = new Item ("Nobuki Ronin", 141, 7, -1, "Description", 1, 0, true, false, 1, 600, 7.5f, true, -1, 5, 35, 1, 1, 
			rangedWeaponUseModesList9, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 24 * rangedDamageMultiplier, 0, 4, 16, 1.2f, 1, 6, 7, 7, 4, 3, false, 5, 0, 0, false, 0, false, 18);
		masterRangedWeaponList.Add (rifle17);

		Item rifle18 = new Item ("Raskol 94 SE", 241, 7, -1, "Basic AR", 1, 0, true, false, 1, 750, 7f, true, -1, 5, 23, 1, 1, 
			rangedWeaponUseModesList5, 3, 3, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 19f * rangedDamageMultiplier, 0, 1, 12, 1.15f, 1, 4, 12, 12, 5, 1, false, 3, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle18);

		Item rifle19 = new Item ("General Arms Breacher", 191, 7, -1, "Description", 1, 0, true, false, 1, 700, 7.5f, true, -1, 5, 30, 1, 1, 
			rangedWeaponUseModesList8, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable3),
			5, 0, 3, 16 * rangedDamageMultiplier, 0, 1, 7, 1.2f, 30, 1, 6, 6, 6, 2, false, 4, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle19);

		Item rifle20 = new Item ("General Arms Red Hawk", 181, 8, -1, "Description", 1, 0, true, false, 1, 600, 3.5f, true, -1, 4, 17, 2, 0, 
			rangedWeaponUseModesList1, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable1),
			3, 1, 0, 15.6f * rangedDamageMultiplier, 0, 1, 10, 0.9f, 1, 7, 6, 6, 4, 1, false, 2, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle20);

		Item rifle21 = new Item ("Nobuki Ronin +", 201, 8, -1, "Description", 1, 0, true, false, 1, 750, 8f, true, -1, 5, 37, 1, 1, 
			rangedWeaponUseModesList9, 2f, 2f, 0.06f, 2, new List <int> (weaponTypeVariable5),
			7, 2, 4, 25 * rangedDamageMultiplier, 0, 4, 17, 1.3f, 1, 8, 9, 9, 4, 3, true, 6, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle21);

		Item rifle22 = new Item ("Eurocorp Tactical", 211, 8, -1, "Description", 1, 0, true, false, 1, 600, 5f, true, -1, 4, 21, 2, 0, 
			rangedWeaponUseModesList3, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable2),
			3, 0, 1, 10.5f * rangedDamageMultiplier, 0, 1, 8, 0.7f, 1, 5, 18, 18, 5, 0, false, 1, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle22);

		// Final argument 21 points at the upgrade recipe that produces ID 221.
		Item rifle23 = new Item ("Nobuki Samurai", 161, 8, -1, "Basic AR", 1, 0, true, false, 1, 650, 7f, true, -1, 5, 26, 1, 1, 
			rangedWeaponUseModesList5, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 19.5f * rangedDamageMultiplier, 0, 1, 12, 1.1f, 1, 2, 15, 15, 5, 1, false, 3, 0, 0, false, 0, false, 21);
		masterRangedWeaponList.Add (rifle23);

		Item rifle24 = new Item ("General Arms Red Hawk SE", 231, 9, -1, "Description", 1, 0, true, false, 1, 800, 3.8f, true, -1, 4, 17, 2, 0, 
			rangedWeaponUseModesList1, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable1),
			3, 1, 0, 16.5f * rangedDamageMultiplier, 0, 1, 10, 0.9f, 1, 9, 10, 8, 4, 1, false, 2, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle24);

		Item rifle25 = new Item ("Eurocorp Tactical SE", 271, 9, -1, "Description", 1, 0, true, false, 1, 850, 5.5f, true, -1, 4, 21, 2, 0, 
			rangedWeaponUseModesList3, 5f, 5f, 0.06f, 2, new List <int> (weaponTypeVariable2),
			3, 0, 1, 12 * rangedDamageMultiplier, 0, 1, 8, 0.75f, 1, 6, 21, 21, 5, 0, false, 1, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle25);

		Item rifle26 = new Item ("Nobuki Samurai +", 221, 9, -1, "Basic AR", 1, 0, true, false, 1, 800, 7.5f, true, -1, 5, 26, 1, 1, 
			rangedWeaponUseModesList5, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 21 * rangedDamageMultiplier, 0, 1, 12, 1.1f, 1, 4, 20, 20, 5, 1, true, 3, 0, 0, false, 0, false, -1);
		masterRangedWeaponList.Add (rifle26);

		Item rifle27 = new Item ("General Arms Ranger", 281, 9, -1, "Basic AR", 1, 0, true, false, 1, 1000, 8.5f, true, -1, 5, 25, 1, 1, 
			rangedWeaponUseModesList5, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 21.7f * rangedDamageMultiplier, 0, 1, 13, 1.1f, 1, 2, 24, 24, 5, 3, false, 3, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle27);

		// ID 291. Its recipe is numbered 17 and lives in masterReceipeList, not the upgrade list.
		// That recipe takes IDs 96, 86 and 6.
		Item rifle28 = new Item ("Eurocorp Ares", 291, 9, -1, "Basic AR", 1, 0, true, false, 1, 1500, 12f, true, -1, 5, 27, 1, 1, 
			rangedWeaponUseModesList11, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable4), //Medium calibre
			6, 1, 2, 23.5f * rangedDamageMultiplier, 0, 1, 12, 0.8f, 1, 3, 30, 30, 7, 3, true, 7, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle28);

		// ID 301, made by the recipe numbered 37 from IDs 136, 86 and 6.
		Item rifle29 = new Item ("Hand Crafted Pistol", 301, 9, -1, "Description", 1, 0, true, false, 1, 800, 2.5f, true, -1, 4, 18, 2, 0, 
			rangedWeaponUseModesList12, 4f, 4f, 0.06f, 2, new List <int> (weaponTypeVariable1), //SCR
			3, 1, 0, 11.5f * rangedDamageMultiplier, 0, 1, 10, 1.1f, 1, 10, 12, 12, 3, 1, true, 0, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle29);

		// ID 311, made by the recipe numbered 39 from IDs 156, 86 and 6.
		Item rifle30 = new Item ("Artyom SG", 311, 9, -1, "Description", 1, 0, true, false, 1, 1000, 8f, true, -1, 5, 32, 1, 1, 
			rangedWeaponUseModesList8, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable3), //MCR
			5, 0, 3, 17.5f * rangedDamageMultiplier, 0, 1, 7, 1.2f, 35, 1, 8, 8, 5, 2, false, 4, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle30);

		// ID 321, made by the recipe numbered 38 from IDs 146, 86 and 6.
		Item rifle31 = new Item ("Artyom 87", 321, 9, -1, "Description", 1, 0, true, false, 1, 1000, 8.5f, true, -1, 5, 36, 1, 1, 
			rangedWeaponUseModesList9, 3f, 3f, 0.06f, 2, new List <int> (weaponTypeVariable5), //HCR
			7, 2, 4, 27 * rangedDamageMultiplier, 0, 4, 20, 1.3f, 1, 6, 9, 9, 4, 3, true, 6, 0, 0, false, 0, true, -1);
		masterRangedWeaponList.Add (rifle31);

		// Appended second, so it becomes masterItemList[1], matching the ID digit 1.
		masterItemList.Add (masterRangedWeaponList);
	}

	/// <summary>
	/// Builds four groups of explosive use modes and appends eight explosive entries, all with IDs
	/// ending in 2. The list becomes masterItemList[2].
	/// </summary>
	public void InitialiseExplosiveWeapons()//03
	{
		// Modes 3 and 8 both carry effect 0. The thermobaric group below uses modes 4 and 9, which
		// carry effect 1, and the smoke group uses 6 and 10, which carry effect 2.
		List <ItemUseMode> explosiveWeaponUseModesList1 = new List <ItemUseMode> ();//IED
		explosiveWeaponUseModesList1.Add (masterItemUseModeList[3]);
		explosiveWeaponUseModesList1.Add (masterItemUseModeList[8]);

		List <ItemUseMode> explosiveWeaponUseModesList2 = new List <ItemUseMode> ();//thermobaric grenades
		explosiveWeaponUseModesList2.Add (masterItemUseModeList[4]);
		explosiveWeaponUseModesList2.Add (masterItemUseModeList[9]);

		List <ItemUseMode> explosiveWeaponUseModesList3 = new List <ItemUseMode> ();//smoke grenades
		explosiveWeaponUseModesList3.Add (masterItemUseModeList[6]);
		explosiveWeaponUseModesList3.Add (masterItemUseModeList[10]);

		// Modes 49 and 50 are the two that carry effect 3.
		List <ItemUseMode> explosiveWeaponUseModesList4 = new List <ItemUseMode> ();//Ranged front tile use only
		explosiveWeaponUseModesList4.Add (masterItemUseModeList[49]);
		explosiveWeaponUseModesList4.Add (masterItemUseModeList[50]);

		// A single empty list. All eight constructor calls below receive this same object, unlike
		// the weapon steps, which wrap a template in a new list for each entry.
		List <int> weaponTypeVariable1 = new List <int> ();

		// ID 12. Recipes produce the IED tiers as a chain: recipe 43 makes ID 12 from 36, recipe 9
		// makes 42 from 12 and 36, and recipe 30 makes 62 from 42 and 36.
		Item iedMKI = new Item ("IED MK I", 12, 1, 1, "IED MK I", 2, 0, true, true, 1, 40, 0.5f, true, -1, 7, 38, -1, -1, 
			explosiveWeaponUseModesList1, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 12, 25, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (iedMKI);

		Item incendiaryGrenadeMKI = new Item ("Incendiary Grenade MK I", 2, 1, 1, "Burny Burny!", 2, 0, true, true, 1, 40, 0.6f, true, -1, 7, 39, -1, -1, 
			explosiveWeaponUseModesList2, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 3, 20, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (incendiaryGrenadeMKI);

		// ID 22. Recipe 47 makes it from ID 26, and recipe 48 makes the MK II (ID 72) from 22 and
		// 26.
		Item smokeGrenadeMKI = new Item ("Smoke Grenade MK I", 22, 1, 1, "Smoke Description", 2, 0, true, true, 1, 25, 0.3f, true, -1, 7, 41, -1, -1, 
			explosiveWeaponUseModesList3, 1,1,0,
			3, weaponTypeVariable1, -1,
			1, 1, 0, 0, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (smokeGrenadeMKI);

		Item iedMKII = new Item ("IED MK II", 42, 4, 2, "IED MK I", 2, 0, true, true, 1, 70, 0.5f, true, -1, 7, 38, -1, -1, 
			explosiveWeaponUseModesList1, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 18, 25, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (iedMKII);

		Item incendiaryGrenadeMKII = new Item ("Incendiary Grenade MK II", 32, 4, 2, "Burny Burny!", 2, 0, true, true, 1, 70, 0.6f, true, -1, 7, 39, -1, -1, 
			explosiveWeaponUseModesList2, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 4.5f, 20, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (incendiaryGrenadeMKII);

		Item iedMKIII = new Item ("IED MK III", 62, 6, 3, "IED MK III", 2, 0, true, true, 1, 70, 0.7f, true, -1, 7, 38, -1, -1, 
			explosiveWeaponUseModesList1, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 24, 25, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (iedMKIII);

		Item incendiaryGrenadeMKIII = new Item ("Incendiary Grenade MK III", 52, 6, 3, "Burny Burny!", 2, 0, true, true, 1, 70, 0.8f, true, -1, 7, 39, -1, -1, 
			explosiveWeaponUseModesList2, 1,1,0,
			3, weaponTypeVariable1, -1,
			0, 0, 6.5f, 20, 1, 0, 1, 2, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (incendiaryGrenadeMKIII);

		Item smokeGrenadeMKII = new Item ("Smoke Grenade MK II", 72, 5, 2, "Smoke Description", 2, 0, true, true, 1, 50, 0.35f, true, -1, 7, 41, -1, -1, 
			explosiveWeaponUseModesList4, 1,1,0,
			3, weaponTypeVariable1, -1,
			1, 1, 0, 0, 1, 0, 1, 3, 1.25f, 1, 1, 0, -1, false, 0, -1, -1, false, 0, false, -1);
		masterExplosiveWeaponList.Add (smokeGrenadeMKII);

		// Appended third, becoming masterItemList[2].
		masterItemList.Add (masterExplosiveWeaponList);
	}

	/// <summary>
	/// Each trauma kit builds its own effect, a single use mode and a one-entry list inline. These
	/// modes are never added to masterItemUseModeList, so nothing can reach them by index.
	/// Equipment IDs end in 3, and this list becomes masterItemList[3].
	/// </summary>
	public void InitialiseEquipment()//04
	{
		// Only the second ItemEffect argument changes between the four kits, stepping 10, 13, 16,
		// 19. The other five arguments are the same each time.
		ItemEffect healingMKI = new ItemEffect (2, 10, 100, 0, 0, 0);
		ItemUseMode healMKI = new ItemUseMode ("Healing", 1, 2, 1, healingMKI, 0, 0);
		List <ItemUseMode> healingUseModesMKI = new List <ItemUseMode> ();
		healingUseModesMKI.Add (healMKI);
		// Uses the shorter constructor overload that ends in a use-mode list and a bool.
		Item traumaKitMKI = new Item ("Trauma Kit MK I", 3, 0, 1, "Minor healing", 3, 1, true, true, 1, 25, 0.4f, true, 0, -1, 0, healingUseModesMKI, false);
		masterEquipmentList.Add (traumaKitMKI);

		Item sodiumThiopental = new Item ("Sodium Thiopental MK I", 23, 0, 1, "Truth serum", 3, 1, false, true, 1, 10, 0.1f, true, 3, 6, 0, healingUseModesMKI, false);
		masterEquipmentList.Add (sodiumThiopental);

		ItemEffect healingMKII = new ItemEffect (2, 13, 100, 0, 0, 0);
		ItemUseMode healMKII = new ItemUseMode ("Healing", 1, 2, 1, healingMKII, 0, 0);
		List <ItemUseMode> healingUseModesMKII = new List <ItemUseMode> ();
		healingUseModesMKII.Add (healMKII);
		Item traumaKitMKII = new Item ("Trauma Kit MK II", 13, 2, 2, "Healing", 3, 1, true, true, 1, 40, 0.6f, true, 0, -1, 0, healingUseModesMKII, false);
		masterEquipmentList.Add (traumaKitMKII);

		ItemEffect healingMKIII = new ItemEffect (2, 16, 100, 0, 0, 0);
		ItemUseMode healMKIII = new ItemUseMode ("Healing", 1, 2, 1, healingMKIII, 0, 0);
		List <ItemUseMode> healingUseModesMKIII = new List <ItemUseMode> ();
		healingUseModesMKIII.Add (healMKIII);
		Item traumaKitMKIII = new Item ("Trauma Kit MK III", 33, 5, 3, "Healing", 3, 1, true, true, 1, 55, 0.8f, true, 0, -1, 0, healingUseModesMKIII, false);
		masterEquipmentList.Add (traumaKitMKIII);

		ItemEffect healingMKIV = new ItemEffect (2, 19, 100, 0, 0, 0);
		ItemUseMode healMKIV = new ItemUseMode ("Healing", 1, 2, 1, healingMKIV, 0, 0);
		List <ItemUseMode> healingUseModesMKIV = new List <ItemUseMode> ();
		healingUseModesMKIV.Add (healMKIV);
		Item traumaKitMKIV = new Item ("Trauma Kit MK IV", 43, 8, 4, "Healing", 3, 1, true, true, 1, 70, 1f, true, 0, -1, 0, healingUseModesMKIV, false);
		masterEquipmentList.Add (traumaKitMKIV);

		// Appended fourth, becoming masterItemList[3].
		masterItemList.Add (masterEquipmentList);
	}

	/// <summary>
	/// Builds five armour entries with the long positional overload. Each argument is first held in
	/// a local whose name shows its slot. IDs are 4, 14, 24, 34, 44 and tiers 0, 2, 4, 6, 8.
	/// GetGangArmourAtMaxLevel scans from the end and takes the first fit, so this list must stay
	/// in rising tier order for it to return the highest allowed armour.
	/// </summary>
	public void InitialiseArmour()//05
	{
		//noArmourEntry
		string noArmour = "No Armour";
		// ID 4 ends in 4, so FindAndReturnItem routes it here. GetWeaponForLootContainer and
		// GetAllItemsWithTierLessEqualTo both skip this ID.
		int noArmourId = 4;
		int noArmourTier = 0;//Equals mad value here, must be less than 4 for inspect to display correctly.
		string noArmourDescription = "No armour";
		int noArmourSlot = 4;
		int noArmourBaseCost = 2;
		bool noArmourOnSell = true;
		bool noArmourUnique = false;
		int noArmourNumberOfItems = 1;
		int noArmourWeight = 0; 
		float noArmourCondition = 0;
		bool noArmourRepairOption = true;
		// Assigned, not copied: every armour entry is given the defaultUseMode list object itself.
		List <ItemUseMode> noArmourUseModesList = defaultUseMode;
		float noArmourCuttingDamageReduction = 1;
		float noArmourBluntDamageReduction = 1;
		float noArmourFiringDamageReduction = 0;
		int noArmourDamageCharges = 0;
		float noArmourRemainingDamageCharges = 0;//If above 0, decrease by 1 instead of condition
		float noArmourFullRemainingDamageCharges = 0;
		float noArmourFullConditionValue = 0;
		float noArmourRepairPartCost = 0;
		float noArmourDurabilityCostPerTurn = 0;
		float noArmourInitiativePenalty = 0;
		// Four false flags. Each personal armour tier below builds the same four-entry shape.
		List <bool> noArmourEffectsList = new List <bool> ();
		noArmourEffectsList.Add (false);//0
		noArmourEffectsList.Add (false);//1
		noArmourEffectsList.Add (false);//2
		noArmourEffectsList.Add (false);//3
		bool noArmourRepairSelect = false;
		int noArmourDuplicateItemId1 = -1;
		int noArmourDuplicateItemId2 = -1;
		int noArmourDuplicateItemId3 = -1;
		int noArmourDuplicateItemId4 = -1;
		List <List <int>> noArmourSetID;//For instances where certain set pieces need to be selected, or equipped in order
		List <List <int>> noArmourSetOrder;//For instances where certain set pieces need to be selected, or ordered
		List <float> noArmourUpgradeLevelList;
		List <float> noArmourAccumulatedDamageList;
		// No Armour leaves both set lists empty. Each personal armour tier fills four inner lists.
		noArmourSetID = new List <List<int>> ();
		noArmourSetOrder = new List <List<int>> ();
		noArmourUpgradeLevelList = new List<float> (); 
		noArmourUpgradeLevelList.Add (0);//Modifies initiative penalty
		noArmourUpgradeLevelList.Add (0);//Remaining Damage Charges
		noArmourUpgradeLevelList.Add (0);//Condition
		// Three zeros, one per slot of the upgrade-level list above. The personal armour tiers put
		// 0.5 in each slot.
		noArmourAccumulatedDamageList = new List<float> ();
		noArmourAccumulatedDamageList.Add (0);
		noArmourAccumulatedDamageList.Add (0);
		noArmourAccumulatedDamageList.Add (0);

		Item noArmourItem = new Item (noArmour, noArmourId, noArmourTier, noArmourDescription, noArmourSlot, noArmourBaseCost, noArmourOnSell, noArmourUnique,
			noArmourNumberOfItems, noArmourWeight, noArmourCondition, noArmourRepairOption, noArmourUseModesList,
			noArmourCuttingDamageReduction, noArmourBluntDamageReduction, noArmourFiringDamageReduction, noArmourDamageCharges,
			noArmourRemainingDamageCharges, noArmourFullRemainingDamageCharges, noArmourFullConditionValue, noArmourRepairPartCost, noArmourDurabilityCostPerTurn,
			noArmourInitiativePenalty, noArmourEffectsList, noArmourRepairSelect, noArmourDuplicateItemId1, noArmourDuplicateItemId2,
			noArmourDuplicateItemId3, noArmourDuplicateItemId4, noArmourSetID, noArmourSetOrder, noArmourUpgradeLevelList, noArmourAccumulatedDamageList, -1, false);
		// Position 0 with tier 0. For any non-negative limits GetGangArmourAtMaxLevel finds at
		// least this entry, which is why its null return is reached only when a limit is negative.
		masterArmourList.Add (noArmourItem);//4

		//tier1ArmourEntry
		string personalArmour1 = "Personal Armour MK I";
		// The ID ends in 4 like every armour ID, so FindAndReturnItem looks for it in
		// masterArmourList.
		int personalArmour1Id = 14;
		// Tier 2. The tier and the ID both rise in equal steps from one armour block to the next,
		// which keeps this list ordered for the backward scan in GetGangArmourAtMaxLevel.
		int personalArmour1Tier = 2;
		string personalArmour1Description = "Description";
		int personalArmour1Slot = 4;
		int personalArmour1BaseCost = 2;
		bool personalArmour1OnSell = true;
		bool personalArmour1Unique = false;
		int personalArmour1NumberOfItems = 1;
		int personalArmour1Weight = 100; 
		float personalArmour1Condition = 2.5f;
		bool personalArmour1RepairOption = true;
		List <ItemUseMode> personalArmour1UseModesList = defaultUseMode;
		float personalArmour1CuttingDamageReduction = 5f;
		float personalArmour1BluntDamageReduction = 5f;
		float personalArmour1FiringDamageReduction = 0.1f;
		int personalArmour1DamageCharges = 3;
		float personalArmour1RemainingDamageCharges = 9;//If above 0, decrease by 1 instead of condition
		float personalArmour1FullRemainingDamageCharges = 0;
		// Equals the remaining damage charges and the durability cost set just around it (9 each).
		// Every tier keeps these three locals equal: 16, 25 and 35 in the tiers that follow.
		float personalArmour1FullConditionValue = 9;
		float personalArmour1RepairPartCost = 0;
		float personalArmour1DurabilityCostPerTurn = 9;
		float personalArmour1InitiativePenalty = 0;
		List <bool> personalArmour1EffectsList = new List <bool> ();
		personalArmour1EffectsList.Add (false);//0
		personalArmour1EffectsList.Add (false);//1
		personalArmour1EffectsList.Add (false);//2
		personalArmour1EffectsList.Add (false);//3
		bool personalArmour1RepairSelect = true;
		int personalArmour1DuplicateItemId1 = 40;
		int personalArmour1DuplicateItemId2 = 1;
		int personalArmour1DuplicateItemId3 = 50;
		int personalArmour1DuplicateItemId4 = 2;
		List <List <int>> personalArmour1SetID = new List <List<int>> ();
		personalArmour1SetID.Add (new List <int> ());
		personalArmour1SetID [0].Add (116);
		personalArmour1SetID.Add (new List <int> ());
		personalArmour1SetID [1].Add (56);
		personalArmour1SetID.Add (new List <int> ());
		personalArmour1SetID [2].Add (126);
		personalArmour1SetID.Add (new List <int> ());
		personalArmour1SetID [3].Add (116);
		personalArmour1SetID [3].Add (56);
		personalArmour1SetID [3].Add (126);
		List <List <int>> personalArmour1SetOrder = new List <List<int>> ();
		personalArmour1SetOrder.Add (new List <int> ());
		personalArmour1SetOrder [0].Add (2);
		personalArmour1SetOrder.Add (new List <int> ());
		personalArmour1SetOrder [1].Add (1);
		personalArmour1SetOrder.Add (new List <int> ());
		personalArmour1SetOrder [2].Add (2);
		personalArmour1SetOrder.Add (new List <int> ());
		personalArmour1SetOrder [3].Add (2);
		personalArmour1SetOrder [3].Add (1);
		personalArmour1SetOrder [3].Add (2);
		// Three slots in the order labelled on the No Armour block. MK II uses 4 in each slot, and
		// MK III and MK IV use 5.
		List <float> personalArmour1UpgradeLevelList = new List <float> ();
		personalArmour1UpgradeLevelList.Add (3);
		personalArmour1UpgradeLevelList.Add (3);
		personalArmour1UpgradeLevelList.Add (3);
		// Three slots matching the upgrade-level list, each starting at 0.5 for every worn armour
		// tier.
		List <float> personalArmour1AccumulatedDamageList = new List<float> ();
		personalArmour1AccumulatedDamageList.Add (0.5f);
		personalArmour1AccumulatedDamageList.Add (0.5f);
		personalArmour1AccumulatedDamageList.Add (0.5f);

		Item personalArmour1Item = new Item (personalArmour1, personalArmour1Id, personalArmour1Tier, personalArmour1Description, personalArmour1Slot, personalArmour1BaseCost, personalArmour1OnSell, personalArmour1Unique,
			personalArmour1NumberOfItems, personalArmour1Weight, personalArmour1Condition, personalArmour1RepairOption, personalArmour1UseModesList,
			personalArmour1CuttingDamageReduction, personalArmour1BluntDamageReduction, personalArmour1FiringDamageReduction, personalArmour1DamageCharges,
			personalArmour1RemainingDamageCharges, personalArmour1FullRemainingDamageCharges, personalArmour1FullConditionValue, personalArmour1RepairPartCost, personalArmour1DurabilityCostPerTurn,
			personalArmour1InitiativePenalty, personalArmour1EffectsList, personalArmour1RepairSelect, personalArmour1DuplicateItemId1, personalArmour1DuplicateItemId2,
			personalArmour1DuplicateItemId3, personalArmour1DuplicateItemId4, personalArmour1SetID, personalArmour1SetOrder, personalArmour1UpgradeLevelList, personalArmour1AccumulatedDamageList, 24, true);
		masterArmourList.Add (personalArmour1Item);

		//tier2ArmourEntry
		string personalArmour2 = "Personal Armour MK II";
		int personalArmour2Id = 24;
		int personalArmour2Tier = 4;
		string personalArmour2Description = "Description";
		int personalArmour2Slot = 4;
		int personalArmour2BaseCost = 2;
		bool personalArmour2OnSell = true;
		bool personalArmour2Unique = false;
		int personalArmour2NumberOfItems = 1;
		int personalArmour2Weight = 250; 
		float personalArmour2Condition = 5f;
		bool personalArmour2RepairOption = true;
		List <ItemUseMode> personalArmour2UseModesList = defaultUseMode;
		float personalArmour2CuttingDamageReduction = 9f;
		float personalArmour2BluntDamageReduction = 9f;
		float personalArmour2FiringDamageReduction = 0.1f;
		int personalArmour2DamageCharges = 7;
		float personalArmour2RemainingDamageCharges = 16;//If above 0, decrease by 1 instead of condition
		float personalArmour2FullRemainingDamageCharges = 1;
		float personalArmour2FullConditionValue = 16;
		float personalArmour2RepairPartCost = 1;
		float personalArmour2DurabilityCostPerTurn = 16;
		float personalArmour2InitiativePenalty = 1;
		List <bool> personalArmour2EffectsList = new List <bool> ();
		personalArmour2EffectsList.Add (false);//0
		personalArmour2EffectsList.Add (false);//1
		personalArmour2EffectsList.Add (false);//2
		personalArmour2EffectsList.Add (false);//3
		bool personalArmour2RepairSelect = true;
		int personalArmour2DuplicateItemId1 = 55;
		int personalArmour2DuplicateItemId2 = 2;
		int personalArmour2DuplicateItemId3 = 65;
		int personalArmour2DuplicateItemId4 = 3;
		List <List <int>> personalArmour2SetID = new List <List<int>> ();
		personalArmour2SetID.Add (new List<int> ());
		personalArmour2SetID [0].Add (116);
		personalArmour2SetID.Add (new List<int> ());
		personalArmour2SetID [1].Add (56);
		personalArmour2SetID.Add (new List<int> ());
		personalArmour2SetID [2].Add (126);
		personalArmour2SetID.Add (new List<int> ());
		personalArmour2SetID [3].Add (116);
		personalArmour2SetID [3].Add (56);
		personalArmour2SetID [3].Add (126);
		List <List <int>> personalArmour2SetOrder = new List <List<int>> ();
		personalArmour2SetOrder.Add (new List <int> ());
		personalArmour2SetOrder [0].Add (4);
		personalArmour2SetOrder.Add (new List <int> ());
		personalArmour2SetOrder [1].Add (2);
		personalArmour2SetOrder.Add (new List <int> ());
		personalArmour2SetOrder [2].Add (4);
		personalArmour2SetOrder.Add (new List <int> ());
		personalArmour2SetOrder [3].Add (4);
		personalArmour2SetOrder [3].Add (2);
		personalArmour2SetOrder [3].Add (4);
		List <float> personalArmour2UpgradeLevelList = new List <float> ();
		personalArmour2UpgradeLevelList.Add (4);
		personalArmour2UpgradeLevelList.Add (4);
		personalArmour2UpgradeLevelList.Add (4);
		List <float> personalArmour2AccumulatedDamageList = new List<float> ();
		personalArmour2AccumulatedDamageList.Add (0.5f);
		personalArmour2AccumulatedDamageList.Add (0.5f);
		personalArmour2AccumulatedDamageList.Add (0.5f);

		// Second-to-last argument 34 is the ID of MK III.
		Item personalArmour2Item = new Item (personalArmour2, personalArmour2Id, personalArmour2Tier, personalArmour2Description, personalArmour2Slot, personalArmour2BaseCost, personalArmour2OnSell, personalArmour2Unique,
			personalArmour2NumberOfItems, personalArmour2Weight, personalArmour2Condition, personalArmour2RepairOption, personalArmour2UseModesList,
			personalArmour2CuttingDamageReduction, personalArmour2BluntDamageReduction, personalArmour2FiringDamageReduction, personalArmour2DamageCharges,
			personalArmour2RemainingDamageCharges, personalArmour2FullRemainingDamageCharges, personalArmour2FullConditionValue, personalArmour2RepairPartCost, personalArmour2DurabilityCostPerTurn,
			personalArmour2InitiativePenalty, personalArmour2EffectsList, personalArmour2RepairSelect, personalArmour2DuplicateItemId1, personalArmour2DuplicateItemId2,
			personalArmour2DuplicateItemId3, personalArmour2DuplicateItemId4, personalArmour2SetID, personalArmour2SetOrder, personalArmour2UpgradeLevelList, personalArmour2AccumulatedDamageList, 34, true);
		masterArmourList.Add (personalArmour2Item);

		//tier3ArmourEntry
		string personalArmour3 = "Personal Armour MK III";
		int personalArmour3Id = 34;
		int personalArmour3Tier = 6;
		string personalArmour3Description = "Description";
		int personalArmour3Slot = 4;
		int personalArmour3BaseCost = 2;
		bool personalArmour3OnSell = true;
		bool personalArmour3Unique = false;
		int personalArmour3NumberOfItems = 1;
		int personalArmour3Weight = 400; 
		float personalArmour3Condition = 7.5f;
		bool personalArmour3RepairOption = true;
		List <ItemUseMode> personalArmour3UseModesList = defaultUseMode;
		float personalArmour3CuttingDamageReduction = 11f;
		float personalArmour3BluntDamageReduction = 11f;
		float personalArmour3FiringDamageReduction = 0.1f;
		int personalArmour3DamageCharges = 10;
		float personalArmour3RemainingDamageCharges = 25;//If above 0, decrease by 1 instead of condition
		float personalArmour3FullRemainingDamageCharges = 2;
		float personalArmour3FullConditionValue = 25;
		float personalArmour3RepairPartCost = 2;
		float personalArmour3DurabilityCostPerTurn = 25;
		float personalArmour3InitiativePenalty = 2;
		List <bool> personalArmour3EffectsList = new List <bool> ();
		personalArmour3EffectsList.Add (false);//0
		personalArmour3EffectsList.Add (false);//1
		personalArmour3EffectsList.Add (false);//2
		personalArmour3EffectsList.Add (false);//3
		bool personalArmour3RepairSelect = true;
		int personalArmour3DuplicateItemId1 = 70;
		int personalArmour3DuplicateItemId2 = 3;
		int personalArmour3DuplicateItemId3 = 80;
		int personalArmour3DuplicateItemId4 = 4;
		List <List <int>> personalArmour3SetID = new List <List<int>> ();
		personalArmour3SetID.Add (new List<int> ());
		personalArmour3SetID [0].Add (116);
		personalArmour3SetID.Add (new List<int> ());
		personalArmour3SetID [1].Add (56);
		personalArmour3SetID.Add (new List<int> ());
		personalArmour3SetID [2].Add (126);
		personalArmour3SetID.Add (new List<int> ());
		personalArmour3SetID [3].Add (116);
		personalArmour3SetID [3].Add (56);
		personalArmour3SetID [3].Add (126);
		List <List <int>> personalArmour3SetOrder = new List <List<int>> ();
		personalArmour3SetOrder.Add (new List <int> ());
		personalArmour3SetOrder [0].Add (6);
		personalArmour3SetOrder.Add (new List <int> ());
		personalArmour3SetOrder [1].Add (3);
		personalArmour3SetOrder.Add (new List <int> ());
		personalArmour3SetOrder [2].Add (6);
		personalArmour3SetOrder.Add (new List <int> ());
		personalArmour3SetOrder [3].Add (6);
		personalArmour3SetOrder [3].Add (3);
		personalArmour3SetOrder [3].Add (6);
		List <float> personalArmour3UpgradeLevelList = new List <float> ();
		personalArmour3UpgradeLevelList.Add (5);
		personalArmour3UpgradeLevelList.Add (5);
		personalArmour3UpgradeLevelList.Add (5);
		List <float> personalArmour3AccumulatedDamageList = new List<float> ();
		personalArmour3AccumulatedDamageList.Add (0.5f);
		personalArmour3AccumulatedDamageList.Add (0.5f);
		personalArmour3AccumulatedDamageList.Add (0.5f);

		Item personalArmour3Item = new Item (personalArmour3, personalArmour3Id, personalArmour3Tier, personalArmour3Description, personalArmour3Slot, personalArmour3BaseCost, personalArmour3OnSell, personalArmour3Unique,
			personalArmour3NumberOfItems, personalArmour3Weight, personalArmour3Condition, personalArmour3RepairOption, personalArmour3UseModesList,
			personalArmour3CuttingDamageReduction, personalArmour3BluntDamageReduction, personalArmour3FiringDamageReduction, personalArmour3DamageCharges,
			personalArmour3RemainingDamageCharges, personalArmour3FullRemainingDamageCharges, personalArmour3FullConditionValue, personalArmour3RepairPartCost, personalArmour3DurabilityCostPerTurn,
			personalArmour3InitiativePenalty, personalArmour3EffectsList, personalArmour3RepairSelect, personalArmour3DuplicateItemId1, personalArmour3DuplicateItemId2,
			personalArmour3DuplicateItemId3, personalArmour3DuplicateItemId4, personalArmour3SetID, personalArmour3SetOrder, personalArmour3UpgradeLevelList, personalArmour3AccumulatedDamageList, 44, true);
		masterArmourList.Add (personalArmour3Item);

		//tier4ArmourEntry
		string personalArmour4 = "Personal Armour MK IV";
		// ID 44, the top armour. MK III's constructor call points to it.
		int personalArmour4Id = 44;
		int personalArmour4Tier = 8;
		string personalArmour4Description = "Description";
		int personalArmour4Slot = 4;
		int personalArmour4BaseCost = 2;
		bool personalArmour4OnSell = true;
		bool personalArmour4Unique = false;
		int personalArmour4NumberOfItems = 1;
		int personalArmour4Weight = 600; 
		float personalArmour4Condition = 10;
		bool personalArmour4RepairOption = true;
		List <ItemUseMode> personalArmour4UseModesList = defaultUseMode;
		float personalArmour4CuttingDamageReduction = 13f;
		float personalArmour4BluntDamageReduction = 13f;
		float personalArmour4FiringDamageReduction = 0.1f;
		int personalArmour4DamageCharges = 12;
		float personalArmour4RemainingDamageCharges = 35;//If above 0, decrease by 1 instead of condition
		float personalArmour4FullRemainingDamageCharges = 3;
		float personalArmour4FullConditionValue = 35;
		float personalArmour4RepairPartCost = 3;
		float personalArmour4DurabilityCostPerTurn = 35;
		float personalArmour4InitiativePenalty = 3;
		List <bool> personalArmour4EffectsList = new List <bool> ();
		personalArmour4EffectsList.Add (false);//0
		personalArmour4EffectsList.Add (false);//1
		personalArmour4EffectsList.Add (false);//2
		personalArmour4EffectsList.Add (false);//3
		bool personalArmour4RepairSelect = true;
		int personalArmour4DuplicateItemId1 = 85;
		int personalArmour4DuplicateItemId2 = 4;
		int personalArmour4DuplicateItemId3 = 95;
		int personalArmour4DuplicateItemId4 = 5;
		List <List <int>> personalArmour4SetID = new List <List<int>> ();
		personalArmour4SetID.Add (new List<int> ());
		personalArmour4SetID [0].Add (116);
		personalArmour4SetID.Add (new List<int> ());
		personalArmour4SetID [1].Add (56);
		personalArmour4SetID.Add (new List<int> ());
		personalArmour4SetID [2].Add (126);
		personalArmour4SetID.Add (new List<int> ());
		personalArmour4SetID [3].Add (116);
		personalArmour4SetID [3].Add (56);
		personalArmour4SetID [3].Add (126);
		List <List <int>> personalArmour4SetOrder = new List <List<int>> ();
		personalArmour4SetOrder.Add (new List <int> ());
		personalArmour4SetOrder [0].Add (6);
		personalArmour4SetOrder.Add (new List <int> ());
		personalArmour4SetOrder [1].Add (3);
		personalArmour4SetOrder.Add (new List <int> ());
		personalArmour4SetOrder [2].Add (6);
		personalArmour4SetOrder.Add (new List <int> ());
		personalArmour4SetOrder [3].Add (6);
		personalArmour4SetOrder [3].Add (3);
		personalArmour4SetOrder [3].Add (6);
		List <float> personalArmour4UpgradeLevelList = new List <float> ();
		personalArmour4UpgradeLevelList.Add (5);
		personalArmour4UpgradeLevelList.Add (5);
		personalArmour4UpgradeLevelList.Add (5);
		List <float> personalArmour4AccumulatedDamageList = new List<float> ();
		personalArmour4AccumulatedDamageList.Add (0.5f);
		personalArmour4AccumulatedDamageList.Add (0.5f);
		personalArmour4AccumulatedDamageList.Add (0.5f);

		// Second-to-last argument -1: no armour above this one.
		Item personalArmour4Item = new Item (personalArmour4, personalArmour4Id, personalArmour4Tier, personalArmour4Description, personalArmour4Slot, personalArmour4BaseCost, personalArmour4OnSell, personalArmour4Unique,
			personalArmour4NumberOfItems, personalArmour4Weight, personalArmour4Condition, personalArmour4RepairOption, personalArmour4UseModesList,
			personalArmour4CuttingDamageReduction, personalArmour4BluntDamageReduction, personalArmour4FiringDamageReduction, personalArmour4DamageCharges,
			personalArmour4RemainingDamageCharges, personalArmour4FullRemainingDamageCharges, personalArmour4FullConditionValue, personalArmour4RepairPartCost, personalArmour4DurabilityCostPerTurn,
			personalArmour4InitiativePenalty, personalArmour4EffectsList, personalArmour4RepairSelect, personalArmour4DuplicateItemId1, personalArmour4DuplicateItemId2,
			personalArmour4DuplicateItemId3, personalArmour4DuplicateItemId4, personalArmour4SetID, personalArmour4SetOrder, personalArmour4UpgradeLevelList, personalArmour4AccumulatedDamageList, -1, true);
		masterArmourList.Add (personalArmour4Item);


		// Appended fifth, becoming masterItemList[4].
		masterItemList.Add (masterArmourList);
	}

	/// <summary>
	/// Appends eight ammo entries with IDs ending in 5, using a shorter overload. Plain and
	/// hotloaded kinds alternate. Each hotloaded entry passes 1.2f and true where its plain partner
	/// passes 1 and false. GetAmmoForLootContainer draws only the plain IDs 5, 25, 65 and 45.
	/// </summary>
	public void InitialiseAmmo()//06
	{
		// ID 5. It is the only ammo a tier-2 or lower loot container can hold, and the gunpowder
		// recipes turn it into ID 106 and back.
		Item smallCalibreRounds = new Item ("Small Calibre Rounds", 5, 0, "SCR", 5, 3, false, true, 1, 1, 0.01f, true, 0, 1, false, false);
		masterAmmoList.Add (smallCalibreRounds);

		// ID 15. The first recipe in InitialiseReceipeList produces it from IDs 5 and 106.
		Item hotloadedSmallCalibreRounds = new Item ("Small Calibre Rounds (HL)", 15, 1, "HLSCR", 5, 3, false, true, 1, 2, 0.01f, true, 10, 1.2f, true, false);
		masterAmmoList.Add (hotloadedSmallCalibreRounds);

		Item mediumCalibreRounds = new Item ("Medium Calibre Rounds", 25, 2, "MCR", 5, 3, false, true, 1, 2, 0.02f, true, 1, 1, false, false);
		masterAmmoList.Add (mediumCalibreRounds);

		Item hotloadedMediumCalibreRounds = new Item ("Medium Calibre Rounds (HL)", 35, 2, "HLMCR", 5, 3, false, true, 1, 3, 0.02f, true, 11, 1.2f, true, false);
		masterAmmoList.Add (hotloadedMediumCalibreRounds);

		Item shotgunShells = new Item ("Shotgun Shells", 65, 2, "SS", 5, 3, false, true, 1, 2, 0.04f, true, 2, 1, false, false);
		masterAmmoList.Add (shotgunShells);

		Item hotloadedShotgunShells = new Item ("Shotgun Shells (HL)", 75, 2, "HLSS", 5, 3, false, true, 1, 3, 0.04f, true, 12, 1.2f, true, false);
		masterAmmoList.Add (hotloadedShotgunShells);

		Item highCalibreRounds = new Item ("High Calibre Rounds", 45, 3, "HCR", 5, 3, false, true, 1, 3, 0.03f, true, 3, 1, false, false);
		masterAmmoList.Add (highCalibreRounds);

		Item hotloadedHighCalibreRounds = new Item ("High Calibre Rounds (HL)", 55, 5, "HLSCR", 5, 3, false, true, 1, 4, 0.03f, true, 13, 1.2f, true, false);
		masterAmmoList.Add (hotloadedHighCalibreRounds);
		
		// Appended sixth, becoming masterItemList[5], matching the ID digit 5.
		masterItemList.Add (masterAmmoList);
	}

	/// <summary>
	/// Appends sixteen crafting components with IDs ending in 6, all passed the shared
	/// defaultUseMode list. GetComponentsForLootContainer filters this list by tier alone and
	/// spends a cash budget on it.
	/// </summary>
	public void InitialiseCraftingComponents()//07
	{
		// Uses the fourteen-argument overload that the utility items below also use. Its last
		// argument is a bool that is true only for the four weapon-part components further down.
		Item clothScraps = new Item ("Cloth", 16, 0, string.Empty, 6, 4, false, true, 1, 10, 2, true, defaultUseMode, false);
		masterComponentsList.Add (clothScraps);

		// ID 106. Every ammo recipe except the gunpowder one takes it, and the gunpowder recipe
		// produces it from ID 5.
		Item gunpowder = new Item ("Gunpowder", 106, 0, string.Empty, 6, 4, false, true, 1, 15, 0.05f, true, defaultUseMode, false);
		masterComponentsList.Add (gunpowder);

		Item padding = new Item ("Padding", 116, 1, string.Empty, 6, 4, false, true, 1, 10, 0.25f, true, defaultUseMode, false);
		masterComponentsList.Add (padding);

		Item carbonFiber = new Item ("Carbon Fiber", 126, 1, "Description", 6, 4, false, true, 1, 10, 0.75f, true, defaultUseMode, false);
		masterComponentsList.Add (carbonFiber);

		Item medicalSupplies = new Item ("Medical Supplies", 46, 1, string.Empty, 6, 4, false, true, 1, 30, 1, true, defaultUseMode, false);
		masterComponentsList.Add (medicalSupplies);

		Item teflar = new Item ("Teflar", 56, 1, "Description", 6, 4, false, true, 1, 20, 0.5f, true, defaultUseMode, false);
		masterComponentsList.Add (teflar);

		Item weaponParts = new Item ("Weapon Parts", 6, 2, string.Empty, 6, 4, false, true, 1, 40, 2, true, defaultUseMode, false);
		masterComponentsList.Add (weaponParts);

		Item mechanicalParts = new Item ("Mechanical Parts", 66, 2, string.Empty, 6, 4, false, true, 1, 20, 2, true, defaultUseMode, false);
		masterComponentsList.Add (mechanicalParts);

		Item explosiveMaterials = new Item ("Explosive Materials", 36, 2, string.Empty, 6, 4, false, true, 1, 35, 2, true, defaultUseMode, false);
		masterComponentsList.Add (explosiveMaterials);

		Item electricalComponents = new Item ("Electronic Components", 76, 2, string.Empty, 6, 4, false, true, 1, 30, 0.4f, true, defaultUseMode, false);
		masterComponentsList.Add (electricalComponents);

		Item chemicals = new Item ("Chemicals", 26, 2, string.Empty, 6, 4, false, true, 1, 30, 2, true, defaultUseMode, false);
		masterComponentsList.Add (chemicals);

		// ID 86 is the only input of every recipe in upgradeReceipeList. It also appears, next to
		// ID 6, in the four recipes for IDs 291, 301, 311 and 321.
		Item wupKit = new Item ("Weapon Upgrade Kit", 86, 5, string.Empty, 6, 4, false, true, 1, 70, 0.75f, true, defaultUseMode, false);
		masterComponentsList.Add (wupKit);

		// The four part components (96, 136, 146, 156) each appear in exactly one recipe,
		// alongside 86 and 6.
		Item machineGunPart = new Item ("Machine Gun Parts", 96, 9, string.Empty, 6, 4, false, true, 1, 300, 4f, true, defaultUseMode, true);
		masterComponentsList.Add (machineGunPart);

		Item pistolPart = new Item ("Quality Pistol Parts", 136, 9, string.Empty, 6, 4, false, true, 1, 300, 2f, true, defaultUseMode, true);
		masterComponentsList.Add (pistolPart);

		Item artyom87Part = new Item ("Artyom 87 Parts", 146, 9, string.Empty, 6, 4, false, true, 1, 300, 2f, true, defaultUseMode, true);
		masterComponentsList.Add (artyom87Part);

		Item artyomSGPart = new Item ("Artyom SG Parts", 156, 9, string.Empty, 6, 4, false, true, 1, 300, 2f, true, defaultUseMode, true);
		masterComponentsList.Add (artyomSGPart);

		// Appended seventh, becoming masterItemList[6]. This is the last list masterItemList
		// receives.
		masterItemList.Add (masterComponentsList);
	}

	/// <summary>
	/// Rebuilds masterUtilityItemsList from a new list and appends twenty-nine utility items with
	/// IDs ending in 8. Unlike the other table steps, it does not add the list to masterItemList.
	/// FindAndReturnItem still reaches these items through the ID digit 8.
	/// </summary>
	public void InitialiseUtilityItems()//08
	{
		// Replacing the list means a repeated call starts from an empty utility list. Any other
		// script holding the old list object keeps seeing the old entries.
		masterUtilityItemsList = new List <Item> ();

		// ID 8, a placeholder named Empty with 0 where the other utility items carry values such
		// as 60 or 80.
		Item empty = new Item ("Empty", 8, 1, string.Empty, 8, 1, false, false, 1, 0, 0, true, defaultUseMode, false);
		masterUtilityItemsList.Add (empty);

		// The text is built once, from an Enums constant, when this step runs. Without a format
		// string the float prints in default form: a multiplier of 1.25 gives (1.25 - 1) × 100 =
		// 25 and the text "+25% additional healing from Trauma Kits".
		Item emtKit = new Item ("EMT Kit", 18, 2, "+" + (Enums.emtKitHealingMultiplier - 1) * 100f + "% additional healing from Trauma Kits", 8, 1, false, false, 1, 60, 2, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (emtKit);

		// ToString("f0") rounds to a whole number. With a multiplier of 0.85, (1 - 0.85f) × 100
		// comes out near 14.999998 in float arithmetic, and f0 prints 15. The crafting recipe for
		// this item builds its figure from the same constant.
		Item armourPlate = new Item ("Armour Plate", 28, 2, "Reduces incoming damage by " + ((1f - Enums.lightArmourPlatingDamageReductionMultiplier) * 100f).ToString ("f0") + "%", 8, 1, false, false, 1, 60, 2, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (armourPlate);

		Item skiMask = new Item ("Armoured Ski Mask", 38, 3, "Reduces chance of being critically hit by " + ((1f - Enums.armouredSkiMaskCriticalReductionMultiplier) * 100f).ToString ("f0") + "%", 8, 1, false, false, 1, 80, 1, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (skiMask);

		// Int bonuses are concatenated as they are, so a bonus of 2 reads "by 2".
		Item shoeGrips = new Item ("Athletic Grips", 48, 1, "Increases character initiative by " + Enums.shoeGripsInitiativeBonus, 8, 1, false, false, 1, 40, 0.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (shoeGrips);

		Item speedLoader = new Item ("Speed Loader", 58, 2, "First firearm reload, of any type, costs no AP", 8, 1, false, false, 1, 60, 0.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (speedLoader);

		Item knuckleDusters = new Item ("Knuckle Duster", 68, 1, "Increased unarmed damage by " + ((Enums.knuckleDustersUnarmedDamageBonusMultiplier - 1f) * 100f).ToString("f0") + "%", 8, 1, false, false, 1, 40, 0.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (knuckleDusters);

		Item lightFootware = new Item ("Lightweight Footwear", 78, 3, "Increases movement AP by " + Enums.lightweightFootwearMoveAP, 8, 1, false, false, 1, 80, 0, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (lightFootware);

		Item lockpickKit = new Item ("Lockpick Kit", 88, 1, "Increases Bypass by " + Enums.lockpickKitBypassBonus + " points", 8, 1, false, false, 1, 80, 0.2f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (lockpickKit);

		// This text carries its 8% as a literal instead of reading an Enums constant, as does the
		// crafting recipe text for the same item.
		Item nightVisionGoggles = new Item ("Night Vision Goggles", 98, 1, "Removes the night penalty of 8% for ranged attacks", 8, 1, false, false, 1, 80, 0.8f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (nightVisionGoggles);

		Item deInvention = new Item ("De Inventione", 108, 3, "Increases presence by " + Enums.deInventionePresenceBonus + " points", 8, 1, false, false, 1, 200, 0.8f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (deInvention);

		Item backPack = new Item ("Backpack", 118, 1, "Increases carry weight by " + Enums.backPackWeightBonus + " lbs", 8, 1, false, false, 1, 40, 0.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (backPack);

		Item laserSight = new Item ("Laser Sight", 128, 3, "Increases ranged CTH by " + Enums.laserSightRangedCTHBonus + "%", 8, 1, false, false, 1, 60, 0.4f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (laserSight);

		Item surveillanceKit = new Item ("Surveillance Kit", 138, 3, "Increases surveillance by " + Enums.surveillanceKitBonus + " points", 8, 1, false, false, 1, 80, 0.7f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (surveillanceKit);

		Item luckyLighter = new Item ("Lucky Lighter", 148, 3, "Absorbs damage from first bullet, once per battle", 8, 1, false, false, 1, 400, 0.4f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (luckyLighter);

		Item strangeFigurine = new Item ("A Strange Figurine", 158, 3, "Increases critical chance by " + Enums.strangeFigurineCriticalChance + "%", 8, 1, false, false, 1, 500, 0.4f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (strangeFigurine);

		Item heavyKnuckleDusters = new Item ("Heavy Knuckle Duster", 168, 1, "Increased unarmed damage by " + ((Enums.heavyKnuckleDustersUnarmedDamageBonusMultiplier - 1f) * 100f).ToString("f0") + "%", 8, 1, false, false, 1, 250, 0.75f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (heavyKnuckleDusters);

		Item mediumArmourPlate = new Item ("Medium Armour Plate", 178, 4, "Reduces incoming damage by " + ((1f - Enums.mediumArmourPlatingDamageReductionMultiplier) * 100f).ToString("f0") + "%", 8, 1, false, false, 1, 120, 3.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (mediumArmourPlate);

		Item heavyArmourPlate = new Item ("Heavy Armour Plate", 188, 6, "Reduces incoming damage by " + ((1f - Enums.heavyArmourPlatingDamageReductionMultiplier) * 100f).ToString("f0") + "%", 8, 1, false, false, 1, 200, 5.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (heavyArmourPlate);

		Item specialisedTools = new Item ("Specialised Tools", 198, 1, "Increases crafting skill by " + Enums.specialisedToolsCraftingIncrease, 8, 1, false, false, 1, 120, 5, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (specialisedTools);

		// The percentages in this text are literals, not values read from Enums.
		Item wealthOfNations = new Item ("The Wealth of Nations", 208, 2, "Buy for -8%. Sell for +8%. Doesn't need to be equipped.", 8, 1, false, false, 1, 400, 1f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (wealthOfNations);

		Item flameResistantClothing = new Item ("Flame Resistant Clothing", 218, 2, "Resist 100% of fire damage.", 8, 1, false, false, 1, 80, 2, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (flameResistantClothing);

		Item proteinShake = new Item ("Protein Shake", 228, 1, "Increases Prowess by 1.", 8, 1, false, false, 1, 10, 0.4f, 
			true, defaultUseMode, true);
		masterUtilityItemsList.Add (proteinShake);

		Item skiMaskMKII = new Item ("Armoured Ski Mask MKII", 238, 4, "Reduces chance of being critically hit by " + ((1f - Enums.armouredSkiMaskMKIICriticalReductionMultiplier) * 100f).ToString ("f0") + "%", 8, 1, false, false, 1, 120, 1.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (skiMaskMKII);

		Item backPackMKII = new Item ("Backpack MK II", 248, 1, "Increases carry weight by " + Enums.backPackMKIIWeightBonus + " lbs", 8, 1, false, false, 1, 80, 0.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (backPackMKII);

		Item alcohol = new Item ("Booze", 258, 1, "Removes effects of injuries when equipped, but reduces Initiative by " + Enums.alcoholInitiativePenalty, 8, 1, false, false, 1, 10, 0.4f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (alcohol);

		Item sharpeningStone = new Item ("Knife Sharpener", 268, 1, "Increases bleeding chance +" + Enums.sharpeningStoneBleedingBonus + "% & critical chance by +" + Enums.sharpeningCritBonus + "% with bladed weapons", 8, 1, false, false, 1, 40, 0.4f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (sharpeningStone);

		Item weight = new Item ("Weight", 278, 1, "Blunt weapon concussion chance +" + Enums.bluntWeightConcussionBonus + "% and blunt damage +" + ((Enums.bluntWeightDamageBonus - 1f) * 100f).ToString("f0") + "%", 8, 1, false, false, 1, 40, 1.5f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (weight);

		Item spinningBowTie = new Item ("Spinning Bow Tie", 288, 1, "Enemy Interupt and Attack of Opportunity chance -" + Enums.spinningBowTieAooInteruptReduction + "%", 8, 1, false, false, 1, 80, 0.1f, 
			true, defaultUseMode, false);
		masterUtilityItemsList.Add (spinningBowTie);
	}

	/// <summary>
	/// Builds four effects in index order 0 to 3, which InitialiseItemUseModes reads by position.
	/// Effect 0 is all zeros and is attached to most use modes. Effects 1, 2 and 3 each serve only
	/// a couple of modes.
	/// </summary>
	public void InitialiseItemEffects()//03
	{
		// Index 0, the all-zero effect that most use modes take.
		ItemEffect shotgun = new ItemEffect (0, 0, 0, 0, 0, 0);
		masterItemEffectsList.Add (shotgun);

		ItemEffect bloodFlow = new ItemEffect (4, 3, 100, 3, 1, 1);
		masterItemEffectsList.Add (bloodFlow);

		ItemEffect concussion = new ItemEffect (5, 0, 100, 3, 1, 1);
		masterItemEffectsList.Add (concussion);

		// Differs from the previous effect only in its fourth argument, 5 instead of 3. As index 3
		// it goes only to modes 49 and 50.
		ItemEffect concussion2 = new ItemEffect (5, 0, 100, 5, 1, 1);
		masterItemEffectsList.Add (concussion2);
	}

	/// <summary>
	/// Appends fifty-one use modes at indices 0 to 50, in the order marked by //n; the weapon steps
	/// fetch them by these numbers. Which weapons use a mode is decided by the index lists in those
	/// steps, not by the variable names here. Modes 22 to 36, 39 and 45 to 47 use a longer overload
	/// with three extra trailing values.
	/// </summary>
	public void InitialiseItemUseModes()
	{
		// Index 0. It is also the single entry later put into defaultUseMode, so the armour,
		// component and utility entries all carry this mode.
		ItemUseMode shotgunNormal = new ItemUseMode ("Attack", 1, 3, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (shotgunNormal);//0

		ItemUseMode pistolSnap = new ItemUseMode ("Snap", 0, 4, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (pistolSnap);//1

		ItemUseMode shotgunNormalUnarmed = new ItemUseMode ("Attack", 1, 4, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (shotgunNormalUnarmed);//2

		ItemUseMode pistolSnapRanged = new ItemUseMode ("Snap", 0, 5, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (pistolSnapRanged);//3

		ItemUseMode shotgunSnapRanged = new ItemUseMode ("Snap", 0, 5, 1, masterItemEffectsList [1], 1, 0);
		masterItemUseModeList.Add (shotgunSnapRanged);//4

		ItemUseMode assaultRifle1 = new ItemUseMode ("Normal", 1, 5, 1, masterItemEffectsList [0], 1.33f, 0);
		masterItemUseModeList.Add (assaultRifle1);//5

		ItemUseMode sniperRifle1 = new ItemUseMode ("Snap", 0, 3, 1, masterItemEffectsList [2], 1, 0);
		masterItemUseModeList.Add (sniperRifle1);//6

		// The third numeric argument follows the count in the label: 2 for "2x Snap", "Double" and
		// "Burst x2", 3 for "Burst x3", 4 for "Burst x4", and 1 elsewhere.
		ItemUseMode doubleSnapPistolRanged = new ItemUseMode ("2x Snap", 4, 7, 2, masterItemEffectsList [0], 0.9f, 0);
		masterItemUseModeList.Add (doubleSnapPistolRanged);//7

		ItemUseMode assaultRifleNormal1 = new ItemUseMode ("Normal", 1, 6, 1, masterItemEffectsList [0], 1.15f, 0);
		masterItemUseModeList.Add (assaultRifleNormal1);//8

		ItemUseMode assaultRifleNormal2 = new ItemUseMode ("Normal", 1, 6, 1, masterItemEffectsList [1], 1.15f, 0);
		masterItemUseModeList.Add (assaultRifleNormal2);//9

		ItemUseMode assaultRifleNormal3 = new ItemUseMode ("Normal", 1, 4, 1, masterItemEffectsList [2], 1.15f, 0);
		masterItemUseModeList.Add (assaultRifleNormal3);//10

		ItemUseMode burstX3AssaultRifle = new ItemUseMode ("Burst x3", 0, 6, 3, masterItemEffectsList [0], 0.8f, 0);
		masterItemUseModeList.Add (burstX3AssaultRifle);//11

		ItemUseMode rifleSnap = new ItemUseMode ("Snap", 0, 5, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (rifleSnap);//12

		ItemUseMode rifleNormal = new ItemUseMode ("Normal", 1, 6, 1, masterItemEffectsList [0], 1.15f, 0);
		masterItemUseModeList.Add (rifleNormal);//13

		ItemUseMode rifleBurst2 = new ItemUseMode ("Burst x2", 0, 8, 2, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (rifleBurst2);//14

		ItemUseMode sniperRifle2 = new ItemUseMode ("Normal", 1, 5, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (sniperRifle2);//15

		ItemUseMode sniperRifle3 = new ItemUseMode ("Snap", 0, 6, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (sniperRifle3);//16

		ItemUseMode lmgNormal = new ItemUseMode ("Normal", 1, 7, 1, masterItemEffectsList [0], 1.15f, 0);
		masterItemUseModeList.Add (lmgNormal);//17

		ItemUseMode lmgAimed = new ItemUseMode ("Aimed", 2, 8, 1, masterItemEffectsList [0], 1.35f, 0);
		masterItemUseModeList.Add (lmgAimed);//18

		ItemUseMode hammerAttack = new ItemUseMode ("Attack", 1, 5, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (hammerAttack);//19

		ItemUseMode sniperDouble = new ItemUseMode ("Double", 1, 8, 2, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (sniperDouble);//20

		ItemUseMode rifleAimed = new ItemUseMode ("Aimed", 2, 7, 1, masterItemEffectsList [0], 1.35f, 0);
		masterItemUseModeList.Add (rifleAimed);//21

		// The longer overload starts here. Its last three arguments are 1.15f, -1, -1 for this
		// mode and 1, 19, 12 for the mode two entries below.
		ItemUseMode unarmedAggressive = new ItemUseMode ("Haymaker", 5, 3, 1, masterItemEffectsList [0], 0.8f, 0, 1.15f, -1, -1);
		masterItemUseModeList.Add (unarmedAggressive);//22

		ItemUseMode unarmedLight = new ItemUseMode ("Light Attack", 5, 3, 1, masterItemEffectsList [0], 1.15f, 0, 0.8f, -1, -1);
		masterItemUseModeList.Add (unarmedLight);//23

		ItemUseMode unarmedSpecial = new ItemUseMode ("Dim Mak", 5, 4, 1, masterItemEffectsList [0], 0.75f, 0, 1, 19, 12);
		masterItemUseModeList.Add (unarmedSpecial);//24

		ItemUseMode nonBluntLight = new ItemUseMode ("Light Strike", 5, 3, 1, masterItemEffectsList [0], 1.15f, 0, 0.8f, -1, -1);
		masterItemUseModeList.Add (nonBluntLight);//25

		ItemUseMode nonBluntCritical = new ItemUseMode ("Critical Strike", 5, 4, 1, masterItemEffectsList [0], 1, 5, 1, -1, -1);
		masterItemUseModeList.Add (nonBluntCritical);//26

		ItemUseMode nonBluntSpecial = new ItemUseMode ("Artery Strike", 5, 4, 1, masterItemEffectsList [0], 0.85f, 0, 1, 30, 19);
		masterItemUseModeList.Add (nonBluntSpecial);//27

		ItemUseMode bluntLight = new ItemUseMode ("Light Strike", 5, 4, 1, masterItemEffectsList [0], 1.15f, 0, 0.8f, -1, -1);
		masterItemUseModeList.Add (bluntLight);//28

		ItemUseMode bluntCritical = new ItemUseMode ("Critical Strike", 5, 5, 1, masterItemEffectsList [0], 1, 5, 1, -1, -1);
		masterItemUseModeList.Add (bluntCritical);//29

		// Takes specialMeleeAttackCTHMultiplier, 0.75, where the matching entry at index 27 passes
		// 0.85. The light and critical entries at 28 and 29 repeat the labels of 25 and 26 but
		// cost one more in the third position.
		ItemUseMode bluntSpecial = new ItemUseMode ("Artery Strike", 5, 5, 1, masterItemEffectsList [0], specialMeleeAttackCTHMultiplier, 0, 1, 30, 19);
		masterItemUseModeList.Add (bluntSpecial);//30

		ItemUseMode nonBluntHeavy = new ItemUseMode ("Heavy Blow", 5, 4, 1, masterItemEffectsList [0], 0.8f, 0, 1.15f, -1, -1);
		masterItemUseModeList.Add (nonBluntHeavy);//31

		ItemUseMode nonBluntBrutal = new ItemUseMode ("Brutal Blow", 5, 4, 1, masterItemEffectsList [0], 0.7f, 0, 1.25f, -1, -1);
		masterItemUseModeList.Add (nonBluntBrutal);//32

		ItemUseMode nonBluntBrutality = new ItemUseMode ("Concussing Blow", 5, 5, 1, masterItemEffectsList [0], specialMeleeAttackCTHMultiplier, 0, 1, 31, 20);
		masterItemUseModeList.Add (nonBluntBrutality);//33

		ItemUseMode bluntHeavy = new ItemUseMode ("Heavy Blow", 5, 5, 1, masterItemEffectsList [0], 0.8f, 0, 1.15f, -1, -1);
		masterItemUseModeList.Add (bluntHeavy);//34

		ItemUseMode bluntBrutal = new ItemUseMode ("Brutal Blow", 5, 5, 1, masterItemEffectsList [0], 0.7f, 0, 1.25f, -1, -1);
		masterItemUseModeList.Add (bluntBrutal);//35

		ItemUseMode bluntBrutality = new ItemUseMode ("Concussing Blow", 5, 6, 1, masterItemEffectsList [0], 0.85f, 0, 1, 31, 20);
		masterItemUseModeList.Add (bluntBrutality);//36

		ItemUseMode BFKnifeAttack = new ItemUseMode ("Attack", 1, 3, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (BFKnifeAttack);//37

		ItemUseMode BFKnifeAttackUnarmed = new ItemUseMode ("Normal", 0, 3, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (BFKnifeAttackUnarmed);//38

		// Uses the longer overload with 1, 54, -1 as its last three values. It is the only mode
		// outside the melee range that does so.
		ItemUseMode assaultRifleBurstX4 = new ItemUseMode ("Burst x4", 0, 7, 4, masterItemEffectsList [0], 0.8f, 0, 1, 54, -1);
		masterItemUseModeList.Add (assaultRifleBurstX4);//39

		ItemUseMode pistolDoubleSnap = new ItemUseMode ("Snap", 0, 4, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (pistolDoubleSnap);//40

		ItemUseMode pistolDoubleBurst3 = new ItemUseMode ("Burst x3", 0, 9, 3, masterItemEffectsList [0], 0.9f, 0);
		masterItemUseModeList.Add (pistolDoubleBurst3);//41

		ItemUseMode assaultRifleDoubleSnap = new ItemUseMode ("Snap", 0, 3, 1, masterItemEffectsList [0], 1, 0);
		masterItemUseModeList.Add (assaultRifleDoubleSnap);//42

		ItemUseMode assaultRifleDoubleNormal = new ItemUseMode ("Normal", 1, 4, 1, masterItemEffectsList [0], 1.33f, 0);
		masterItemUseModeList.Add (assaultRifleDoubleNormal);//43

		ItemUseMode pistolDoubleSnapRanged = new ItemUseMode ("2x Snap", 4, 5, 2, masterItemEffectsList [0], 0.9f, 0);
		masterItemUseModeList.Add (pistolDoubleSnapRanged);//44

		// Index 45. Only the sixth melee group (the Tactical Baton) uses it and 46 to 47, despite
		// the rifle and machete wording in the variable names.
		ItemUseMode rifleSnapMachete = new ItemUseMode ("Heavy Blow", 5, 3, 1, masterItemEffectsList [0], 0.8f, 0, 1.25f, -1, -1);
		masterItemUseModeList.Add (rifleSnapMachete);//45

		ItemUseMode rifleBurst2Machete = new ItemUseMode ("Brutal Blow", 5, 3, 1, masterItemEffectsList [0], 0.7f, 0, 1.4f, -1, -1);
		masterItemUseModeList.Add (rifleBurst2Machete);//46

		ItemUseMode rifleNormalMachete = new ItemUseMode ("Concussing Blow", 5, 4, 1, masterItemEffectsList [0], specialMeleeAttackCTHMultiplier, 0, 1f, 31, 20);
		masterItemUseModeList.Add (rifleNormalMachete);//47

		// Index 48. The ranged group that adds it to the single mode 15 is shared by four ranged
		// entries.
		ItemUseMode LMGBurst2 = new ItemUseMode ("Burst x2", 1, 8, 2, masterItemEffectsList [0], 1f, 0f);
		masterItemUseModeList.Add (LMGBurst2);//48

		// Index 49, one of the two modes that carry effect 3. Together with index 50 it forms the
		// only group given to the second smoke grenade.
		ItemUseMode pistolSnapRangedFrontOnly = new ItemUseMode ("Snap", 0, 3, 1, masterItemEffectsList [3], 1f, 0);
		masterItemUseModeList.Add (pistolSnapRangedFrontOnly);//49

		ItemUseMode BowTieAttack = new ItemUseMode ("Normal", 1, 4, 1, masterItemEffectsList [3], 1.15f, 0f);
		masterItemUseModeList.Add (BowTieAttack);//50

		// Adds the object created at index 0. This line must stay after that mode is built and
		// before the armour, component and utility steps read defaultUseMode.
		defaultUseMode.Add (shotgunNormal);
	}

	/// <summary>
	/// Returns a new list of zeros with one slot per upgradeable stat reported for the weapon type.
	/// For example, a count of 4 gives [0, 0, 0, 0], and a count of 0 or less gives an empty list.
	/// Each call builds a fresh list.
	/// </summary>
	public List<int> GetWeaponUpgradeBaseListForWeaponType(int weaponTypeIn)
	{
		// Dereferences gameDataScript and its weaponUpgradeDataScript, so both must be set before
		// the weapon steps run.
		int numberOfUpgradeStats = gameDataScript.weaponUpgradeDataScript.GetNumberOfStatUpgradesForThisWeaponType (weaponTypeIn);
		List <int> newIntList = new List <int> ();
		for (int i = 0; i < numberOfUpgradeStats; i++) {
			newIntList.Add (0);
		}
		return newIntList;
	}
	/// <summary>
	/// Appends crafting recipes to masterReceipeList and upgrade recipes to upgradeReceipeList. In
	/// each call the third argument equals the ID of the item with the matching name, and two int
	/// lists follow. The first holds item IDs from the tables above; the second has the same length
	/// and pairs with it by position. Texts that quote bonuses read the same Enums constants as the
	/// utility item descriptions.
	/// </summary>
	public void InitialiseReceipeList()
	{
		Debug.Log ("ItemDataBase.InitialiseReceipeList. Method called");

		// One description string, shared by all three rifle-round hotload recipes below.
		string hotloadRifleAmmoDescription = "Hotloading involves increasing the amount of gunpowder in a bullet resulting in more damage to the target and to the firearm.";
	
		// The variable names in this trio do not follow the recipe names. This recipe produces ID
		// 15 from IDs 5 and 106, the next produces 35 from 25 and 106, and the third produces 55
		// from 45 and 106.
		CraftingReceipe hotloadMediumRifleAmmo = new CraftingReceipe ("Small Calibre Rounds (HL)", 0, 15, 5, 1, 10, 30, 3, 1, 0.125f, new List <int> () {5, 106}, new List <int> () {10, 1}, hotloadRifleAmmoDescription, -1);
		masterReceipeList.Add (hotloadMediumRifleAmmo);

		CraftingReceipe hotloadHighRifleAmmo = new CraftingReceipe ("Medium Calibre Rounds (HL)", 1, 35, 5, 1, 10, 45, 3, 3, 0.175f, new List <int> () {25, 106}, new List <int> () {10, 1}, hotloadRifleAmmoDescription, -1);
		masterReceipeList.Add (hotloadHighRifleAmmo);

		CraftingReceipe hotloadLightRifleAmmo = new CraftingReceipe ("High Calibre Rounds (HL)", 2, 55, 5, 10, 10, 60, 3, 4, 0.225f, new List <int> () {45, 106}, new List <int> () {10, 1}, hotloadRifleAmmoDescription, -1);
		masterReceipeList.Add (hotloadLightRifleAmmo);

		string hotloadShotgunAmmoDescription = "Increasing the amount of gunpowder in a bullet results in more damage to the target and to the firearm.";

		// Same pattern for shells: ID 75 from 65 and 106.
		CraftingReceipe hotloadShotgunAmmo = new CraftingReceipe ("Shotgun Shells (HL)", 3, 75, 5, 10, 10, 45, 3, 3, 0.175f, new List <int> () {65, 106}, new List <int> () {10, 1}, hotloadShotgunAmmoDescription, -1);
		masterReceipeList.Add (hotloadShotgunAmmo);




		string trauma2Description = "Improve the Trauma kit by adding high grade medical supplies.";
		
		// Trauma kits chain upward: this recipe makes ID 13 from 3 and 46, recipe 10 makes 33 from
		// 13 and 46, and recipe 28 makes 43 from 13, 46 and 26.
		CraftingReceipe trauma2 = new CraftingReceipe ("Trauma Kit MK II", 4, 13, 3, 2, 3, 35, 4, 2, 0.2f, 
			new List <int> () {3, 46}, new List <int> () {3, 1}, trauma2Description, -1);
		masterReceipeList.Add (trauma2);



		string lightArmourDescription = "Basic Personal Armour offers limited protection, but must be repaired between engagements to maintain its protecting qualities.";

		CraftingReceipe pArmour1 = new CraftingReceipe ("Personal Armour MK I", 5, 14, 4, 2, 1, 30, 0, 1, 2.5f, new List <int>() {56, 116, 126}, new List <int>() {2, 4, 4}, lightArmourDescription, -1);
		masterReceipeList.Add (pArmour1);


		string rifleUpgradeDescription = "The upgraded General Arms Patriot improves on the damage, accuracy, and capacity of the base model.";
		// First upgrade recipe. Its second argument, 6, is the number the matching ranged entry
		// carries as its final constructor argument, and its only input is ID 86.
		CraftingReceipe patriotPlus = new CraftingReceipe ("General Arms Patriot +", 6, 101, 1, 5, 1, 45, 0, 2, 1.5f, new List <int> () {86}, new List <int> () {1}, rifleUpgradeDescription, -1);
		upgradeReceipeList.Add (patriotPlus);

		// Upgrade recipe 7, which produces ID 50. Its description is written inline instead of
		// being held in a local.
		CraftingReceipe reinforcedBat = new CraftingReceipe ("Reinforced Bat", 7, 50, 0, 4, 1, 35, 0, 1, 1, new List <int> () {86}, new List <int> () {1}, "A heavy, hard hitting, reinforced baseball bat. Attacks cost 5AP.", -1);
		upgradeReceipeList.Add (reinforcedBat);

		string grenadeMKIIDescription = "The Incendiary Grenade MK II replaces the naphthenic and palmitic acid with higher grade materials, resulting in increased temperature and damage.";
		CraftingReceipe incendiaryGrenadeMKII = new CraftingReceipe ("Incendiary Grenade MK II", 8, 32, 2, 4, 3, 45, 0, 2, 0.3f, new List <int> () {2, 36}, new List <int> () {3, 1}, grenadeMKIIDescription, -1);
		masterReceipeList.Add (incendiaryGrenadeMKII);

		string iedMKIIDescription = "Replacing the contained explosives with higher grade variants improves the destructive yield and damage.";
		CraftingReceipe iedMKII = new CraftingReceipe ("IED MK II", 9, 42, 2, 4, 3, 45, 0, 2, 0.3f, new List <int> () {12, 36}, new List <int> () {3, 1}, iedMKIIDescription, -1);
		masterReceipeList.Add (iedMKII);

		string trauma3Description = "Improve the Trauma kit by adding higher grade medical supplies.";
		CraftingReceipe trauma3 = new CraftingReceipe ("Trauma Kit MK III", 10, 33, 3, 2, 3, 45, 4, 3, 0.25f, new List <int> () {13, 46}, new List <int> () {3, 1}, trauma3Description, -1);
		masterReceipeList.Add (trauma3);

		// Formats with f0, unlike the EMT Kit item's own description. The two texts can therefore
		// differ when the percentage is not a whole number.
		string emtKitDescription = "The EMT kit contains specialised supplies for medical emergencies, and increases the effectiveness of Trauma Kits by " + ((Enums.emtKitHealingMultiplier - 1) * 100f).ToString ("f0") + "%";
		CraftingReceipe emtKit = new CraftingReceipe ("EMT Kit", 11, 18, 3, 2, 1, 40, 4, 2, 1.5f, new List <int> (){46, 16, 26}, new List <int> (){2, 3, 2}, emtKitDescription, -1);
		masterReceipeList.Add (emtKit);

		string mediumArmourPlateDescription = "This Light Armour Plate is worn over body armour and reduces incoming damage by "
			+ ((1 - Enums.lightArmourPlatingDamageReductionMultiplier) * 100f).ToString ("f0") + "%";
		// The variable is named for a medium plate, but the text reads the light plating constant
		// and the recipe produces ID 28, the Armour Plate item.
		CraftingReceipe armourPlate = new CraftingReceipe ("Armour Plate", 12, 28, 3, 2, 1, 45, 0, 2, 1.5f, new List <int> () {66, 16}, new List <int> () {3, 2}, mediumArmourPlateDescription, -1);
		masterReceipeList.Add (armourPlate);

		string skiMaskDescription = "By adding Teflar and Padding to a Ski Mask you can reduce the chance of being hit critically by " + ((1 - Enums.armouredSkiMaskCriticalReductionMultiplier) * 100f).ToString ("f0") + "%";
		CraftingReceipe skiMask = new CraftingReceipe ("Armoured Ski Mask", 13, 38, 3, 2, 1, 60, 0, 3, 2, new List <int> () {116, 56, 16}, new List <int> () {1, 1, 2}, skiMaskDescription, -1);
		masterReceipeList.Add (skiMask);

		string gripsDescription = "Athletic grips, custom made for your footware, will help you react more quickly to danger, increasing initiative by " + Enums.shoeGripsInitiativeBonus;
		CraftingReceipe athleticGrips = new CraftingReceipe ("Athletic Grips", 14, 48, 3, 2, 1, 30, 0, 1, 1, new List <int> () {66, 16}, new List <int> () {1, 1}, gripsDescription, -1);
		masterReceipeList.Add (athleticGrips);

		string speedLoaderDescription = "Less time spent fumbling with bullets means more time firing them. A speed loader grants a free reload, once per battle.";
		CraftingReceipe speedLoader = new CraftingReceipe ("Speed Loader", 15, 58, 3, 2, 1, 45, 0, 2, 1.5f, new List <int> () {66, 6}, new List <int> () {2, 1}, speedLoaderDescription, -1);
		masterReceipeList.Add (speedLoader);

		string sawedOrthrus = "The sawn off orthrus increases damage and the cone of attack angle, but reduces range";
		// Upgrade recipe 16, producing ID 131. Its recipe name is not the name of that entry.
		CraftingReceipe sawedOrthrusCrafting = new CraftingReceipe ("Sawed Off Shotgun", 16, 131, 1, 5, 1, 50, 0, 2, 1.5f, new List <int> () {86}, new List <int> () {1}, sawedOrthrus, -1);
		upgradeReceipeList.Add (sawedOrthrusCrafting);

		string orthrusPlus = "Yep, it's a frigging machine gun. That is all.";
		// Recipe 17 goes to masterReceipeList even though it produces a weapon, so
		// ReturnUpgradeReciepeWithID cannot find it.
		CraftingReceipe eurocorpAres = new CraftingReceipe ("Eurocorp Ares", 17, 291, 1, 9, 1, 90, 0, 5, 4, new List <int> () {96, 86, 6}, new List <int> () {1, 2, 5}, orthrusPlus, -1);
		masterReceipeList.Add (eurocorpAres);

		string nobukiPlus = "This customised Nobuki Ronin boasts improved accuracy, critical chance, and magazine capacity";
		CraftingReceipe nobukiPlusCrafting = new CraftingReceipe ("Nobuki Ronin +", 18, 201, 1, 7, 1, 70, 0, 3, 2.5f, new List <int> () {86}, new List <int> () {1}, nobukiPlus, -1);
		upgradeReceipeList.Add (nobukiPlusCrafting);

		string knucklesDescription = "Increased unarmed damage by " + ((Enums.knuckleDustersUnarmedDamageBonusMultiplier - 1) * 100f).ToString ("f0") + "%";
		CraftingReceipe knuckless = new CraftingReceipe ("Knuckle Duster", 19, 68, 3, 1, 1, 30, 0, 1, 1, new List <int> () {66}, new List <int> () {2}, knucklesDescription, -1);
		masterReceipeList.Add (knuckless);

		string lockpickKitDescription = "Increases Bypass Skill by " + Enums.lockpickKitBypassBonus;
		CraftingReceipe lockpickKit = new CraftingReceipe ("Lockpick Kit", 20, 88, 3, 1, 1, 55, 0, 3, 1.5f, new List <int> () {66}, new List <int> () {2}, lockpickKitDescription, -1);
		masterReceipeList.Add (lockpickKit);

		string samuraiPlus = "Installing a higher grade barrel increases damage and range, while a larger magazine increases capacity.";
		CraftingReceipe samuraiPlusCrafting = new CraftingReceipe ("Nobuki Samurai +", 21, 221, 1, 9, 1, 70, 0, 3, 2.5f, new List <int> () {86}, new List <int> () {1}, samuraiPlus, -1);
		upgradeReceipeList.Add (samuraiPlusCrafting);

		string katanaPlus = "Improving a meticulously crafted blade is no mean feat, and will increase damage, critical chance, and the chance to inflict bleeding.";
		// Upgrade recipe 22, producing ID 130. The footwear recipe below also passes 22 as its
		// second argument, but it lives in masterReceipeList, which the upgrade lookup never
		// searches.
		CraftingReceipe katanaPlusCrafting = new CraftingReceipe ("Katana +", 22, 130, 0, 9, 1, 80, 0, 4, 3.5f, new List <int> () {86}, new List <int> () {1}, katanaPlus, -1);
		upgradeReceipeList.Add (katanaPlusCrafting);

		// The "1" in this text is a literal, unlike the utility item's description, which reads
		// Enums.lightweightFootwearMoveAP.
		string lightweightFootware = "Increases move AP by 1";
		CraftingReceipe lightweightFootwareCrafting = new CraftingReceipe ("Lightweight Footwear", 22, 78, 3, 1, 1, 55, 0, 3, 2, new List <int> (){16, 56}, new List <int> (){2, 1}, lightweightFootware, -1);
		masterReceipeList.Add (lightweightFootwareCrafting);

		string smallCalibreRoundsDescription = "Small calibre rounds, typically used in handguns and SMGs.";
		// Turns gunpowder (106) into plain small rounds (5). The gunpowder recipe further down
		// does the reverse.
		CraftingReceipe smallCalibreRounds = new CraftingReceipe ("Small Calibre Rounds", 24, 5, 5, 1, 10, 25, 3, 1, 0.1f, new List <int> () {106}, new List <int> () {1}, smallCalibreRoundsDescription, -1);
		masterReceipeList.Add (smallCalibreRounds);

		string mediumCalibreRoundsDescription = "Medium calibre rounds, most commonly used in rifles.";
		CraftingReceipe mediumCalibreRounds = new CraftingReceipe ("Medium Calibre Rounds", 1, 25, 5, 1, 5, 35, 3, 2, 0.15f, new List <int> () {106}, new List <int> () {1}, mediumCalibreRoundsDescription, -1);
		masterReceipeList.Add (mediumCalibreRounds);

		string highCalibreRoundsDescription = "Large calibre rounds, typically used in heavy rifles";
		CraftingReceipe highCalibreRounds = new CraftingReceipe ("High Calibre Rounds", 2, 45, 5, 10, 3, 50, 3, 3, 0.2f, new List <int> () {106}, new List <int> () {1}, highCalibreRoundsDescription, -1);
		masterReceipeList.Add (highCalibreRounds);

		string shotGunAmmoDescription = "Shotgun shells, for y'know, shotguns.";
		CraftingReceipe shotGunAmmo = new CraftingReceipe ("Shotgun Shells", 3, 65, 5, 10, 5, 35, 3, 2, 0.15f, new List <int> () {106}, new List <int> () {1}, shotGunAmmoDescription, -1);
		masterReceipeList.Add (shotGunAmmo);

		string trauma4Description = "Improve the Trauma kit by adding higher grade medical supplies and chemicals.";
		CraftingReceipe trauma4 = new CraftingReceipe ("Trauma Kit MK IV", 28, 43, 3, 2, 3, 60, 4, 4, 0.325f, 
			new List <int> () {13, 46, 26}, new List <int> () {3, 1, 1}, trauma4Description, -1);
		masterReceipeList.Add (trauma4);

		string grenadeMKIIIDescription = "The Incendiary Grenade MK III replaces the naphthenic and palmitic acid with higher grade materials, resulting in increased temperature and damage.";
		CraftingReceipe incendiaryGrenadeMKIII = new CraftingReceipe ("Incendiary Grenade MK III", 29, 52, 2, 4, 3, 60, 0, 4, 0.45f, new List <int> () {32, 36}, new List <int> () {3, 1}, grenadeMKIIIDescription, -1);
		masterReceipeList.Add (incendiaryGrenadeMKIII);

		string iedMKIIIDescription = "Replacing the contained explosives with higher grade variants improves the destructive yield and damage.";
		CraftingReceipe iedMKIII = new CraftingReceipe ("IED MK III", 30, 62, 2, 4, 3, 60, 0, 4, 0.45f, new List <int> () {42, 36}, new List <int> () {3, 1}, iedMKIIIDescription, -1);
		masterReceipeList.Add (iedMKIII);

		string sledgeHammer = "How to improve the power of a giant sledgehammer? Make it bigger!";
		CraftingReceipe sledgeHammerUpgrade = new CraftingReceipe ("Sledgehammer +", 31, 140, 0, 9, 1, 75, 0, 4, 3, new List <int> () {86}, new List <int> () {1}, sledgeHammer, -1);
		upgradeReceipeList.Add (sledgeHammerUpgrade);

		string smallCalibreRoundsDescription2 = "Breaking down small calibre rounds allows you to retrieve the gunpowder within.";
		// Reverse of the small calibre rounds recipe: item 5 in, item 106 out.
		CraftingReceipe smallCalibreRounds2 = new CraftingReceipe ("Gunpowder", 32, 106, 5, 1, 1, 25, 3, 1, 0.1f, new List <int> () {5}, new List <int> () {15}, smallCalibreRoundsDescription2, -1);
		masterReceipeList.Add (smallCalibreRounds2);

		string backPackDescription = "Increases carry weight by " + Enums.backPackWeightBonus + " lbs";
		CraftingReceipe backPack = new CraftingReceipe ("Backpack", 33, 118, 3, 1, 1, 30, 0, 1, 1, new List <int> () {16}, new List <int> () {2}, backPackDescription, -1);
		masterReceipeList.Add (backPack);

		string laserSightDescription = "Increases ranged CTH by " + Enums.laserSightRangedCTHBonus + "%";
		CraftingReceipe laserSight = new CraftingReceipe ("Laser Sight", 34, 128, 3, 1, 1, 60, 0, 3, 2, new List <int> () {66, 76}, new List <int> () {1, 2}, laserSightDescription, -1);
		masterReceipeList.Add (laserSight);

		// Repeats the literal 8% used by the goggles item description.
		string nightVisionDescription = "Removes the night time ranged penalty of 8%";
		CraftingReceipe nightVision = new CraftingReceipe ("Night Vision Goggles", 35, 98, 3, 1, 1, 60, 0, 3, 2, new List <int> () {66, 76}, new List <int> () {1, 2}, nightVisionDescription, -1);
		masterReceipeList.Add (nightVision);

		string surveillanceKitDescription = "Increases surveillance skill by " + Enums.surveillanceKitBonus + "%";
		CraftingReceipe surveillanceKit = new CraftingReceipe ("Surveillance Kit", 36, 138, 3, 1, 1, 55, 0, 3, 2, new List <int> () {66, 76}, new List <int> () {1, 2}, surveillanceKitDescription, -1);
		masterReceipeList.Add (surveillanceKit);

		string handCraftedWeaponDescription = "A custom pistol, meticulously crafted from high quality parts. Accurate and quick to use.";
		// One of four crafted-weapon recipes that take a part component, ID 86 and ID 6.
		CraftingReceipe handCraftedWeapon = new CraftingReceipe ("Hand Crafted Pistol", 37, 301, 1, 9, 1, 80, 0, 4, 4, new List <int> () {136, 86, 6}, new List <int> () {1, 1, 3}, handCraftedWeaponDescription, -1);
		masterReceipeList.Add (handCraftedWeapon);

		string artyom87Description = "A restored, high powered, modern military sniper rifle.";
		CraftingReceipe artyom87 = new CraftingReceipe ("Artyom 87", 38, 321, 1, 9, 1, 90, 0, 5, 4, new List <int> () {146, 86, 6}, new List <int> () {1, 2, 4}, artyom87Description, -1);
		masterReceipeList.Add (artyom87);

		string artyomSG251Description = "A brutal, semi automatic shotgun used by police and military forces worldwide";
		CraftingReceipe artyomSG251 = new CraftingReceipe ("Artyom SG", 39, 311, 1, 9, 1, 85, 0, 4, 4, new List <int> () {156, 86, 6}, new List <int> () {1, 2, 4}, artyomSG251Description, -1);
		masterReceipeList.Add (artyomSG251);

		string medArmourPlateDescription = "This Medium Armour Plate is worn over body armour and reduces incoming damage by "
			+ ((1 - Enums.mediumArmourPlatingDamageReductionMultiplier) * 100f).ToString ("f0") + "%";
		// Takes ID 28, the lighter plate, as an input, so plates chain: 28 into 178 here, and 178
		// into 188 in the heavy plate recipe.
		CraftingReceipe medArmourPlate = new CraftingReceipe ("Medium Armour Plate", 40, 178, 3, 2, 1, 75, 0, 4, 3, new List <int> () {28, 66, 126}, new List <int> () {1, 2, 2}, medArmourPlateDescription, -1);
		masterReceipeList.Add (medArmourPlate);

		string tacticalBatonDescription = "A high quality, fast, highly ergonomic baton used by special forces units.";
		CraftingReceipe tacticalBatonCrafting = new CraftingReceipe ("Tactical Baton", 41, 150, 0, 4, 1, 50, 0, 3, 1, new List <int> () {86}, new List <int> () {1}, tacticalBatonDescription, -1);
		upgradeReceipeList.Add (tacticalBatonCrafting);

		string grenadeMKIDescription = "A basic incendiary device which will set tiles and enemies alight.";
		CraftingReceipe incendiaryGrenadeMKI = new CraftingReceipe ("Incendiary Grenade MK I", 42, 2, 2, 1, 1, 30, 0, 1, 0.1f, new List <int> () {36}, new List <int> () {1}, grenadeMKIDescription, -1);
		masterReceipeList.Add (incendiaryGrenadeMKI);

		string IEDMKIDescription = "A basic improvised explosive";
		CraftingReceipe iedMKI = new CraftingReceipe ("IED MK I", 43, 12, 2, 1, 1, 30, 0, 1, 0.1f, new List <int> () {36}, new List <int> () {1}, IEDMKIDescription, -1);
		masterReceipeList.Add (iedMKI);

		string bellum9PlusDescription = "Improves on the damage, durability, and accuracy of the base model.";
		CraftingReceipe bellum9Plus = new CraftingReceipe ("Bellum 9 +", 44, 331, 1, 4, 1, 45, 0, 2, 1.5f, new List <int> () {86}, new List <int> () {1}, bellum9PlusDescription, -1);
		upgradeReceipeList.Add (bellum9Plus);

		string sharpenedMacheteDescription = "Sharpening the blade results in greater damage and increased chance of inflicting bleeding.";
		CraftingReceipe sharpenedMacheteCrafting = new CraftingReceipe ("Sharpened Machete", 45, 170, 0, 4, 1, 35, 0, 1, 1, new List <int> () {86}, new List <int> () {1}, sharpenedMacheteDescription, -1);
		upgradeReceipeList.Add (sharpenedMacheteCrafting);

		string trauma1Description = "Trauma Kits allow for basic treatment of battlefield trauma.";
		CraftingReceipe trauma1 = new CraftingReceipe ("Trauma Kit MK I", 46, 3, 3, 1, 3, 25, 4, 1, 0.15f, new List <int> () {46, 16}, new List <int> () {1, 1}, trauma1Description, -1);
		masterReceipeList.Add (trauma1);

		string smokeGrenadeMK1Description = "Smoke Grenades can be deployed to gain additional protection from firearms attacks.";
		CraftingReceipe smokeGrenadeMK1 = new CraftingReceipe ("Smoke Grenade MK I", 47, 22, 3, 1, 2, 25, 0, 1, 0.1f, new List <int> () {26}, new List <int> () {1}, smokeGrenadeMK1Description, -1);
		masterReceipeList.Add (smokeGrenadeMK1);

		string smokeGrenadeMK2Description = "Smoke Grenades MK 2 disperses denser smoke, which lasts two turns longer";
		CraftingReceipe smokeGrenadeMK2 = new CraftingReceipe ("Smoke Grenade MK II", 48, 72, 3, 5, 2, 45, 0, 3, 0.15f, new List <int> () {22, 26}, new List <int> () {2, 1}, smokeGrenadeMK2Description, -1);
		masterReceipeList.Add (smokeGrenadeMK2);

		string heavyArmourPlateDescription = "The Heavy Armour Plate is worn over body armour and reduces incoming damage by " 
			+ ((1 - Enums.heavyArmourPlatingDamageReductionMultiplier) * 100f).ToString ("f0") + "%";
		// Takes ID 178, the medium plate, completing the plate chain.
		CraftingReceipe heavyArmourPlate = new CraftingReceipe ("Heavy Armour Plate", 49, 188, 3, 5, 1, 85, 0, 5, 3.5f, new List <int> () {178, 66, 126}, new List <int> () {1, 3, 3}, heavyArmourPlateDescription, -1);
		masterReceipeList.Add (heavyArmourPlate);

		string artyomPlusDescription = "The Artemis + is more powerful, accurate and has the highest critical chance of all precision rifles.";
		CraftingReceipe artyomPlusCrafting = new CraftingReceipe ("Eurocorp Artemis +", 50, 341, 1, 5, 1, 50, 0, 1, 1, new List <int> () {86}, new List <int> () {1}, artyomPlusDescription, -1);
		upgradeReceipeList.Add (artyomPlusCrafting);

		// The logged count covers only the recipes added above this line. The recipes that follow
		// are added after it prints.
		Debug.Log ("ItemDataBase.InitialiseReceipeList. Method complete. Number of receipes in list is: " + masterReceipeList.Count);

		string flameResistantClothingDescription = "Protects the wearer from fire damage";
		CraftingReceipe flameResistantClothing = new CraftingReceipe ("Flame Resistant Clothing", 51, 218, 3, 2, 1, 40, 0, 2, 1.25f, new List <int> (){16, 26}, new List <int> (){2, 1}, flameResistantClothingDescription, -1);
		masterReceipeList.Add (flameResistantClothing);

		string skiMask2Description = "Further reinforcing a Ski Mask with Teflar and Padding reduces the chance of being critically hit to "
			+ ((1 - Enums.armouredSkiMaskMKIICriticalReductionMultiplier) * 100f).ToString ("f0") + "%";
		CraftingReceipe skiMaskMKII = new CraftingReceipe ("Armoured Ski Mask MKII", 52, 238, 3, 2, 1, 60, 0, 3, 2, new List <int> () {38, 116, 56}, new List <int> () {1, 2, 1}, skiMask2Description, -1);
		masterReceipeList.Add (skiMaskMKII);

		string backpackMKIIDescription = "More advanced load distribution increases carry weight to " + Enums.backPackMKIIWeightBonus + " lbs";
		CraftingReceipe backpackMKII = new CraftingReceipe ("Backpack MK II", 53, 248, 3, 1, 1, 60, 0, 3, 1.5f, new List <int> () {118, 16, 66}, new List <int> () {1, 2, 1}, backpackMKIIDescription, -1);
		masterReceipeList.Add (backpackMKII);

		string sharpeningStoneDescription = "Increases bleeding chance +" + Enums.sharpeningStoneBleedingBonus + "% & critical chance by +" + Enums.sharpeningCritBonus + "% with bladed weapons";
		CraftingReceipe sharpeningStone = new CraftingReceipe ("Knife Sharpener", 54, 268, 3, 1, 1, 40, 0, 2, 1.5f, new List <int> () {66}, new List <int> () {2}, sharpeningStoneDescription, -1);
		masterReceipeList.Add (sharpeningStone);

		string weightMKIIDescription = "Blunt weapon concussion chance +" + Enums.bluntWeightConcussionBonus + "% and blunt damage +" + ((Enums.bluntWeightDamageBonus - 1) * 100f).ToString ("f0") + "%";
		CraftingReceipe weightMKII = new CraftingReceipe ("Weight", 55, 278, 3, 1, 1, 40, 0, 2, 1.5f, new List <int> () {66}, new List <int> () {2}, weightMKIIDescription, -1);
		masterReceipeList.Add (weightMKII);

		string tacticalKatanaPlus = "Improves the damage and critical chance of the tactical katana, making it a viable alternative to the Katana +";
		// Placed in upgradeReceipeList, so ReturnUpgradeReciepeWithID(56) returns it; 56 is the
		// final argument of the Tactical Katana entry.
		CraftingReceipe tacticalKatanaPlusCrafting = new CraftingReceipe ("Tactical Katana +", 56, 190, 3, 1, 1, 80, 0, 4, 3, new List <int> () {86}, new List <int> () {1}, tacticalKatanaPlus, -1);
		upgradeReceipeList.Add (tacticalKatanaPlusCrafting);

		string prestonMuleUpgrade = "Improves damage, capacity and improves the firing mechanism to support burst fire";
		// Last upgrade recipe, number 57, producing ID 351. The full set of upgrade numbers is 6,
		// 7, 16, 18, 21, 22, 31, 41, 44, 45, 50, 56 and 57.
		CraftingReceipe prestonMulePlus = new CraftingReceipe ("Preston Mule +", 57, 351, 3, 1, 1, 45, 0, 2, 3, new List <int> () {86}, new List <int> () {1}, prestonMuleUpgrade, -1);
		upgradeReceipeList.Add (prestonMulePlus);
	}

	/// <summary>
	/// Linear search of upgradeReceipeList for the first recipe whose receipeID equals idIn.
	/// masterReceipeList is never consulted, so a number that only a crafting recipe uses finds
	/// nothing.
	/// </summary>
	public CraftingReceipe ReturnUpgradeReciepeWithID(int idIn)
	{
		for (int i = 0; i < upgradeReceipeList.Count; i++) {
			if (upgradeReceipeList [i].receipeID == idIn) {
				return upgradeReceipeList [i];
			}
		}
		// Returned when no upgrade recipe matches, for example for -1, the final argument most
		// weapon entries carry.
		return null;
	}

	/// <summary>
	/// Fills two distinct loot container kinds for a raid on the given gang and returns every item
	/// from both as one list. The tier ceiling is the gang's finalEquipmentLevel plus
	/// itemQualityBonusIn, and the cash budget for ammo and components grows with that ceiling.
	/// </summary>
	public List <Item> GetRaidItems(int gangNoIn, int itemQualityBonusIn)
	{
		// gangNoIn must be a valid index into gangList.
		int equipmentLevel = gameDataScript.gangDataScript.gangList [gangNoIn].finalEquipmentLevel;
		Debug.Log ("ItemDataBase.GetRaidItem. Base equipment level is: " + equipmentLevel + " item quality bonus is: " + itemQualityBonusIn);
		// Shifts the ceiling for every container: level 4 with a bonus of 1 gives 5.
		equipmentLevel += itemQualityBonusIn;
		// Seven container kinds: 0 melee, 1 ranged, 2 explosives, 3 medkits, 5 ammo, and 4 and 6
		// both components. Kinds 4 and 6 lead to the same picker, so components are the likeliest
		// outcome.
		List <int> accessibleLootContainers = new List<int> (){ 0, 1, 2, 3, 4, 5, 6};

		int randomLootContainer = -1;
		int lootContainer = -1;
		List <Item> totalItems = new List <Item> ();

		// Exactly two containers per raid.
		for (int i = 0; i < 2; i++) {
			// Unity's integer Random.Range excludes its upper bound, so the pick is a valid
			// position in the shrinking list: 0 to 6 on the first pass and 0 to 5 on the second.
			randomLootContainer = Random.Range (0, accessibleLootContainers.Count);
			lootContainer = accessibleLootContainers [randomLootContainer];
			// Removing the chosen kind by value guarantees that the second container is a
			// different kind from the first.
			accessibleLootContainers.Remove (lootContainer);

			LootContainer newLootContainer;
			// Kinds 0 and 1 are passed through unchanged, and GetWeaponForLootContainer uses them
			// to choose the melee or ranged list.
			if (lootContainer == 1 || lootContainer == 0) {
				newLootContainer = GetWeaponForLootContainer (lootContainer, equipmentLevel);
			} else if (lootContainer == 2) {
				newLootContainer = GetExplosivesForLootContainer (equipmentLevel);
			} else if (lootContainer == 3) {
				newLootContainer = GetMedkitsForLootContainer (equipmentLevel);
			} else if (lootContainer == 5) {
				// The cash budget is 50 + level × 20, so level 3 gives 110 and level 5 gives 150.
				newLootContainer = GetAmmoForLootContainer (50 + (equipmentLevel * 20), equipmentLevel);
			} else {
				// Reached for kinds 4 and 6, with the same budget formula as ammo.
				newLootContainer = GetComponentsForLootContainer (50 + (equipmentLevel * 20), equipmentLevel);
			}
			for (int j = 0; j < newLootContainer.containerItems.Count; j++) {
				Debug.Log ("ItemDataBase.GetRaidItems. Container: " + i + " item: " + j + " of " + newLootContainer.containerItems.Count + " is: " + newLootContainer.containerItems [j].name + " x " + newLootContainer.containerItems[j].numberOfItems);
				totalItems.Add (newLootContainer.containerItems [j]);
			}
			// Emptying the container afterwards leaves totalItems intact, because the loop above
			// has already copied each Item reference into it.
			newLootContainer.containerCash = 0;
			newLootContainer.containerItems.Clear ();
		}
		// Holds the items from both containers, in container order.
		return totalItems;
	}

	/// <summary>
	/// Builds a weapon container from one list: melee when itemTypeIn is 0, ranged when it is 1. It
	/// gathers candidates at or below maxItemLevelIn into the shared scratch lists, sorts them by
	/// tier and draws from the top tier present. When the requested tier itself is present, the
	/// container holds one weapon; otherwise it holds two.
	/// </summary>
	public LootContainer GetWeaponForLootContainer(int itemTypeIn, int maxItemLevelIn)
	{
		// Both scratch lists are cleared first, so nothing left over from an earlier picker leaks
		// into this pool.
		possibleContainerLootIDs.Clear ();
		possibleContainerLootTiers.Clear ();
		if (itemTypeIn == 0) {
			for (int i = 0; i < masterMeleeWeaponList.Count; i++) {
				Item tempItem = masterMeleeWeaponList [i];
				// Melee candidates must also have displayItem set. The ranged branch below does
				// not check it.
				if (tempItem.tier <= maxItemLevelIn && tempItem.isCraftOnly == false && tempItem.displayItem == true) {
					// IDs 0 (Unarmed) and 4 never enter the pool. Only 0 actually occurs in the
					// weapon lists.
					if (tempItem.itemID == 4 || tempItem.itemID == 0) {
						continue;
					}
					Debug.Log ("ItemDataBase.GetWeaponForLootContainer. Method called. This added item ID: " + tempItem.itemID);
					possibleContainerLootIDs.Add (tempItem.itemID);
					possibleContainerLootTiers.Add (tempItem.tier);
				}
			}
		}
		else if (itemTypeIn == 1) {
			for (int i = 0; i < masterRangedWeaponList.Count; i++) {
				Item tempItem = masterRangedWeaponList [i];
				// Ranged candidates need only the tier ceiling and isCraftOnly false, so unique
				// entries can be drawn here.
				if (tempItem.tier <= maxItemLevelIn && tempItem.isCraftOnly == false) {
					if (tempItem.itemID == 4 || tempItem.itemID == 0) {
						continue;
					}
					possibleContainerLootIDs.Add (masterRangedWeaponList [i].itemID);
					possibleContainerLootTiers.Add (masterRangedWeaponList [i].tier);
				}
			}
		}
		Debug.Log ("ItemDatabase.GetWeaponForLootContainer. Method called: Number of items found with a max level  " + maxItemLevelIn + " is: " + possibleContainerLootIDs.Count);

		// After sorting, the last position holds the highest tier in the pool. From here on the
		// pool must be non-empty, because both branches read its last element.
		SortItemTiersAndIdsForLootContainer ();
		PrintPotentialLootIDs ();
		for (int i = 0; i < possibleContainerLootTiers.Count; i++) {
			Debug.Log ("ItemDataBase.GetWeaponForLootContainer. Method called. Pos " + i + " id: " + possibleContainerLootIDs[i] + " tier: " + possibleContainerLootTiers [i]);
		}
		List <Vector2> itemIDAndQuantity = new List <Vector2> ();
		// When an item exists at exactly the requested tier, one is drawn from that tier's block
		// at the end of the sorted lists. With tiers [1, 2, 3, 5, 5] and level 5, the first 5 is
		// at position 3, and Random.Range(3, 5) picks position 3 or 4.
		if (possibleContainerLootTiers [possibleContainerLootTiers.Count - 1] == maxItemLevelIn) {
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxItemLevelIn);
			Debug.Log ("ItemDataBase.GetWeaponForLootContainer. Item at top tier for container: " + maxItemLevelIn + " is available. Position of ");
			// The upper bound is the list length, so the draw covers every position from the first
			// match of the top tier to the end.
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);

			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 1));
		} else {
			// Otherwise the container gets two weapons: one from the highest tier present and one
			// from anywhere in the pool, which can be the same entry twice. With tiers [1, 2, 3,
			// 3] and level 5, maxTier is 3, its first position is 2, and the first draw is
			// position 2 or 3.
			Debug.Log ("ItemDataBase.GetWeaponForLootContainer. Item at top tier for container: " + maxItemLevelIn + " is not available.");
			int maxTier = possibleContainerLootTiers [possibleContainerLootTiers.Count - 1];
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxTier);
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 1));

			// Drawn over the whole pool, so low tiers are as likely as high ones for this second
			// weapon.
			int otherItemPos = Random.Range (0, possibleContainerLootTiers.Count);
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [otherItemPos], 1));
		}
		// Every weapon goes in with quantity 1, and the cash argument 0 leaves the container
		// without money.
		LootContainer lootContainerWeapon = CreateLootContainer (itemIDAndQuantity, 0);
		return lootContainerWeapon;
	}

	/// <summary>
	/// Same top-tier scheme as the weapon picker, but the container holds a single stack. The stack
	/// is 3 of an item at the requested tier when one exists, and 4 of an item from the best lower
	/// tier otherwise.
	/// </summary>
	public LootContainer GetExplosivesForLootContainer(int maxItemLevelIn)
	{
		possibleContainerLootIDs.Clear ();
		possibleContainerLootTiers.Clear ();
		Debug.Log ("ItemDataBase.GetExplosiveForLootContainer. Max item level: " + maxItemLevelIn);
		for (int i = 0; i < masterExplosiveWeaponList.Count; i++) {
			// Explosives are filtered only by tier and isCraftOnly; there is no ID or displayItem
			// check. The pool must not be empty, because the last element is read below.
			if (masterExplosiveWeaponList [i].tier <= maxItemLevelIn && masterExplosiveWeaponList[i].isCraftOnly == false) {
				possibleContainerLootIDs.Add (masterExplosiveWeaponList [i].itemID);
				possibleContainerLootTiers.Add (masterExplosiveWeaponList [i].tier);
			}
		}
		SortItemTiersAndIdsForLootContainer ();
		PrintPotentialLootIDs ();

		Debug.Log ("ItemDataBase.GetExplosiveForLootContainer. Number of items found: " + possibleContainerLootIDs.Count);

		List <Vector2> itemIDAndQuantity = new List <Vector2> ();
		// With tiers [1, 1, 4, 4, 5, 6] and level 6, the first 6 is at position 5, so the draw is
		// Random.Range(5, 6), always position 5.
		if (possibleContainerLootTiers [possibleContainerLootTiers.Count - 1] == maxItemLevelIn) {
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxItemLevelIn);
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 3));
		} else {
			int maxTier = possibleContainerLootTiers [possibleContainerLootTiers.Count - 1];
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxTier);
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);
			// The larger stack of 4 is given when the requested tier is absent.
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 4));
		}
		LootContainer lootContainerExplosives = CreateLootContainer (itemIDAndQuantity, 0);
		return lootContainerExplosives;
	}

	/// <summary>
	/// Builds a one-stack container of equipment whose equipmentSubType is 0, using the same 3-or-4
	/// quantity rule as explosives.
	/// </summary>
	public LootContainer GetMedkitsForLootContainer(int maxItemLevelIn)
	{
		possibleContainerLootIDs.Clear ();
		possibleContainerLootTiers.Clear ();
		for (int i = 0; i < masterEquipmentList.Count; i++) {
			Item tempEquipment = masterEquipmentList [i];
			// Besides the tier and isCraftOnly checks, the candidate must have equipmentSubType 0.
			// A tier ceiling below the lowest such entry leaves the pool empty, and the read of
			// the last element below needs at least one candidate.
			if (tempEquipment.tier <= maxItemLevelIn && tempEquipment.equipmentSubType == 0 && tempEquipment.isCraftOnly == false) {
				possibleContainerLootIDs.Add (masterEquipmentList [i].itemID);
				possibleContainerLootTiers.Add (masterEquipmentList [i].tier);
			}
		}
		SortItemTiersAndIdsForLootContainer ();
		PrintPotentialLootIDs ();

		List <Vector2> itemIDAndQuantity = new List <Vector2> ();
		// The trauma kits were added in rising tier order, but the sort still runs, so this check
		// does not depend on insertion order.
		if (possibleContainerLootTiers [possibleContainerLootTiers.Count - 1] == maxItemLevelIn) {
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxItemLevelIn);
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 3));
		} else {
			int maxTier = possibleContainerLootTiers [possibleContainerLootTiers.Count - 1];
			int topTier = GetFirstPositionsOfIntsWithRequestedValueInSortedList (possibleContainerLootTiers, maxTier);
			int itemPos = Random.Range (topTier, possibleContainerLootTiers.Count);
			itemIDAndQuantity.Add (new Vector2 (possibleContainerLootIDs [itemPos], 4));
		}
		LootContainer lootContainerMedkits = CreateLootContainer (itemIDAndQuantity, 0);
		return lootContainerMedkits;
	}

	/// <summary>
	/// Builds an ammo container worth about cashValueOfAmmoIn. It chooses one or two plain ammo
	/// types, depending on the tier, and converts each type's share of the cash into a count using
	/// that ammo's baseCost.
	/// </summary>
	public LootContainer GetAmmoForLootContainer(int cashValueOfAmmoIn, int containerItemTierIn)
	{
		Debug.Log ("ItemDataBase.GetAmmoForLootContainer. Method called. Cash value of ammo: " + cashValueOfAmmoIn + " container level: " + containerItemTierIn);
		// ID 5 is always a candidate, so even tier 0 yields small calibre rounds.
		List <int> possibleAmmoTypesInContainer = new List<int>(){5};
		int numberOfAmmoInContainer = 1;
		// A tier above 2 adds IDs 25 and 65. A tier above 4 adds 45 and takes two types. Tier 3
		// therefore draws one of three types, and tier 5 draws two of four.
		if (containerItemTierIn > 2) {
			possibleAmmoTypesInContainer.Add (25);
			possibleAmmoTypesInContainer.Add (65);
		}
		if (containerItemTierIn > 4) {
			possibleAmmoTypesInContainer.Add (45);
			numberOfAmmoInContainer = 2;
		}
		List <int> typesOfAmmoInContainer = new List<int> (); //Element 0 and 1 are the IDs of the 2 ammo types.
		for (int i = 0; i < numberOfAmmoInContainer; i++) {
			// RemoveAt after each draw keeps the two types distinct at tier 5 and above.
			int tView = Random.Range (0, possibleAmmoTypesInContainer.Count);
			typesOfAmmoInContainer.Add (possibleAmmoTypesInContainer [tView]);
			possibleAmmoTypesInContainer.RemoveAt (tView);
		}
		// Integer division: 150 over two types gives 75 each, and any remainder is dropped.
		int ammoCashForEachAmmoType = cashValueOfAmmoIn / numberOfAmmoInContainer;
		Debug.Log ("ItemDatabase.GetAmmoForLootContainer. Cash per ammo type: " + ammoCashForEachAmmoType);
		List <Vector2> ammoAmounts = new List <Vector2> ();
		for (int i = 0; i < typesOfAmmoInContainer.Count; i++) {
			// A full copy is made only to read baseCost. The count is the share divided by that
			// cost with the remainder dropped, so a cost of 2 turns 75 into 37. A cost above the
			// share gives a count of 0.
			Item tempAmmoItem = CopyAndReturnItem (typesOfAmmoInContainer [i]);
			int tempAmmoItemValue = tempAmmoItem.baseCost;
			int quantityOfAmmo = ammoCashForEachAmmoType / tempAmmoItemValue;
			ammoAmounts.Add (new Vector2 (typesOfAmmoInContainer[i], quantityOfAmmo));
		}
		LootContainer lootContainerAmmo = CreateLootContainer (ammoAmounts, 0);
		return lootContainerAmmo;
	}

	/// <summary>
	/// Fills a components container by repeatedly drawing random components at or below the tier
	/// and paying for them out of cashValueOfContainerIn. It buys 2 when twice the cost fits and 1
	/// when only a single one fits, merging repeats into one stack. It stops after five
	/// unaffordable draws in total.
	/// </summary>
	public LootContainer GetComponentsForLootContainer(int cashValueOfContainerIn, int containerItemTierIn)
	{
		possibleContainerLootIDs.Clear ();
		possibleContainerLootTiers.Clear ();
		List <int> tempComponentsList = new List <int> ();
		List <int> tempComponentsCostList = new List <int> (); 
		for (int i = 0; i < masterComponentsList.Count; i++) {
			// Components are filtered only by tier, so the part components of tier 9 can appear
			// once the tier reaches 9. The scratch lists cleared above are not used by this
			// picker.
			if (masterComponentsList [i].tier <= containerItemTierIn) {
				tempComponentsList.Add (masterComponentsList [i].itemID);
				tempComponentsCostList.Add (masterComponentsList [i].baseCost);
			}
		}
		Debug.Log ("ItemDataBase.GetComponentsForLootContainer. Container level is: " + containerItemTierIn + " number of components: " + tempComponentsList.Count + " cash available: " + cashValueOfContainerIn);
		bool lootContainerFull = false;
		List <Vector2> itemIDAndQuantity = new List<Vector2> ();
		int componentsFindingAttempts = 0;
		bool doubleComponentSelected = false;
		// The loop ends only through the failure counter. Each affordable draw lowers the cash,
		// which eventually makes every draw unaffordable.
		while (!lootContainerFull) {
			// The pool must hold at least one component: on an empty pool Random.Range returns 0,
			// and position 0 is then read.
			int componentNo = Random.Range (0, tempComponentsList.Count);
			int componentCashValue = tempComponentsCostList [componentNo];
			doubleComponentSelected = false;
			if (componentCashValue <= cashValueOfContainerIn) {
				int componentId = tempComponentsList [componentNo];
				bool componentFoundInItems = false;
				// Looks for an existing stack of this ID, so a component drawn again grows its
				// stack instead of adding a second entry.
				for (int i = 0; i < itemIDAndQuantity.Count; i++) {
					if ((int)itemIDAndQuantity [i].x == componentId) {
						// Example with 110 cash: a component costing 40 passes 80 ≤ 110, so its
						// stack grows by 2 and 30 cash remains. Drawing it again then fails the
						// affordability check above.
						if (componentCashValue * 2 <= cashValueOfContainerIn) {
							doubleComponentSelected = true;
							itemIDAndQuantity [i] = new Vector2 ((int)itemIDAndQuantity [i].x, (int)itemIDAndQuantity [i].y + 2);
						} else {
							itemIDAndQuantity [i] = new Vector2 ((int)itemIDAndQuantity [i].x, (int)itemIDAndQuantity [i].y + 1);
						}
						componentFoundInItems = true;
						break;
					}
				}
				// A new stack starts at 2 when twice the cost fits and at 1 otherwise, following
				// the same rule as an existing stack.
				if (componentFoundInItems == false) {
					if (componentCashValue * 2 <= cashValueOfContainerIn) {
						doubleComponentSelected = true;
						itemIDAndQuantity.Add (new Vector2 (componentId, 2));
					} else {
						itemIDAndQuantity.Add (new Vector2 (componentId, 1));
					}
				}
				// The amount deducted matches the quantity just added: one cost or two.
				if (doubleComponentSelected == false) {
					cashValueOfContainerIn -= componentCashValue;
				} else {
					cashValueOfContainerIn -= (componentCashValue * 2);
				}
			} else {
				// Failures accumulate over the whole loop and are never reset by a success, so the
				// container closes after the fifth unaffordable draw, even if cheaper components
				// remain.
				componentsFindingAttempts++;
				if (componentsFindingAttempts >= 5) {
					lootContainerFull = true;
				}
			}
		}
		for (int i = 0; i < itemIDAndQuantity.Count; i++) {
			Debug.Log ("ItemDatabase.GetComponentsForLootContainer. ID: " + itemIDAndQuantity[i].x + " quantity: " + itemIDAndQuantity[i].y);
		}
		Debug.Log ("ItemDatabase.GetComponentsForLootContainer. leftover cash: " + cashValueOfContainerIn);
		LootContainer lootContainerComponents = CreateLootContainer (itemIDAndQuantity, 0);
		return lootContainerComponents;
	}

	/// <summary>
	/// Turns (ID, quantity) pairs into fresh Item copies and wraps them with cashIn in a new
	/// LootContainer. Each copy gets the requested count; the catalogue entries keep their own.
	/// </summary>
	public LootContainer CreateLootContainer(List<Vector2> itemIDAndQuantityIn, int cashIn)
	{
		List <Item> itemList = new List<Item> ();
		for (int i = 0; i < itemIDAndQuantityIn.Count; i++) {
			// Vector2 stores both numbers as floats. The int casts truncate, which is exact for
			// the whole numbers the pickers store.
			Item droppedItem = CopyAndReturnItem ((int)itemIDAndQuantityIn [i].x, (int)itemIDAndQuantityIn[i].y);
			itemList.Add (droppedItem);
		}
		LootContainer lootContainer = new LootContainer (itemList, cashIn);
		return lootContainer;
	}

	/// <summary>
	/// Insertion sort on possibleContainerLootTiers that moves the matching ID along with each
	/// tier. For example, tiers [3, 1, 3, 2] with IDs [10, 20, 30, 40] become tiers [1, 2, 3, 3]
	/// with IDs [20, 40, 10, 30].
	/// </summary>
	public void SortItemTiersAndIdsForLootContainer()
	{
		int i	= 1;
		int j;
		int selectedTier1, selectedId1;
		while (i < possibleContainerLootTiers.Count) {
			selectedTier1 = possibleContainerLootTiers [i];
			selectedId1 = possibleContainerLootIDs [i];
			j = i - 1;
			// The strict > keeps equal tiers in their original order, so the sort is stable: in
			// the example, ID 10 stays ahead of ID 30.
			while (j >= 0 && possibleContainerLootTiers [j] > selectedTier1) {
				possibleContainerLootTiers [j + 1] = possibleContainerLootTiers [j];
				possibleContainerLootIDs [j + 1] = possibleContainerLootIDs [j];
				j--;
			}
			// Drops the held pair into the gap left after shifting. j + 1 is 0 when every earlier
			// tier was larger.
			possibleContainerLootTiers [j + 1] = selectedTier1;
			possibleContainerLootIDs [j + 1] = selectedId1;
			i++;
		}
	}

	/// <summary>
	/// Returns the first index holding requestedValueIn. On an ascending list this is the start of
	/// that value's block. It returns 0 when the value is absent or the list is empty; the pickers
	/// avoid that case by passing a value they have just read from the list.
	/// </summary>
	public int GetFirstPositionsOfIntsWithRequestedValueInSortedList(List<int> sortedListIn, int requestedValueIn)
	{
		int firstPosition = 0;
		for (int i = 0; i < sortedListIn.Count; i++) {
			if (sortedListIn [i] == requestedValueIn) {
				firstPosition = i;
				break;
			}
		}
		return firstPosition;
	}

	/// <summary>
	/// Logs each candidate ID in its current order. The pickers call it after sorting, so the log
	/// shows the order the draws index into.
	/// </summary>
	public void PrintPotentialLootIDs()
	{
		for (int i = 0; i < possibleContainerLootIDs.Count; i++) {
			Debug.Log ("ItemDataBase.PrintPotentialContainerLootIds. Object " + i + " ID: " + possibleContainerLootIDs [i]);
		}
	}

	/// <summary>
	/// Returns a copy of the highest armour whose tier is within both limits. For example, limits 5
	/// and 4 skip tiers 8 and 6 and return the tier 4 entry, MK II.
	/// </summary>
	public Item GetGangArmourAtMaxLevel(int equipmentLevelArmourIn, int maxArmourLevelFromSpecialisationIn)
	{
		// Scans from the end and stops at the first fit. This returns the highest allowed armour
		// only because masterArmourList is built in rising tier order.
		for (int i = masterArmourList.Count - 1; i > -1; i--) {
			if (masterArmourList [i].tier <= equipmentLevelArmourIn && masterArmourList [i].tier <= maxArmourLevelFromSpecialisationIn) {
				// Copies the entry, so the gang member's armour is separate from the catalogue's.
				Item returnItem = new Item (masterArmourList [i]);
				return returnItem;
			}
		}
		Debug.Log ("ItemDataBase.ReturnGangArmourAtMaxLevel. NO ARMOUR FOUND!");
		// Reached only when no entry fits: No Armour has tier 0, so this needs a negative limit.
		return null;
	}

	/// <summary>
	/// Chooses a random item from the highest qualifying tier for a gang member. weaponType 0 means
	/// melee, 1 to 3 ranged subtypes, 4 explosives and 5 equipment. It walks the chosen list
	/// backward from the end, fixes the tier of the first qualifying entry, and collects further
	/// entries at that tier until it meets a lower-tier entry that is neither craft-only nor
	/// unique.
	/// </summary>
	public Item GetGangItemAtMaxLevel(int weaponType, int equipmentLevel, int numberOfItems)
	{	
		bool highestLevelItemFound = false;
		int itemTier = 0;
		List <int> highestItemIds = new List<int> ();
		// Any weaponType below 4 other than 0 (negatives included) gets the ranged list, and any
		// type above 5 gets the melee list.
		List <Item> itemListBeingSearched = GetCorrectWeaponListForGangMemberWeaponSearch (weaponType);

		// The walk runs from the last position to the first, so "highest" means the first fit
		// found from the end of the list, not the largest tier anywhere in it.
		for (int i = itemListBeingSearched.Count - 1; i > -1; i--) {
			if (highestLevelItemFound == false) {//find the highest tier item at or below the equipment level which can be used by the gang member, add the ID
				if (weaponType == 0) {
					// Melee excludes craft-only and unique entries. If the first fit is Unarmed
					// (ID 0), its tier is recorded but its ID is not added. Because Unarmed sits
					// at position 0, nothing is scanned after it, so the fallback below returns
					// Unarmed.
					if (itemListBeingSearched [i].tier <= equipmentLevel && !itemListBeingSearched [i].isCraftOnly && !itemListBeingSearched [i].isUniqueItem) {
						highestLevelItemFound = true;
						itemTier = itemListBeingSearched [i].tier;
						if (itemListBeingSearched [i].itemID != 0) {
							highestItemIds.Add (itemListBeingSearched [i].itemID);
						}
					}
				} else if (weaponType == 4) {
					// Explosives must have rangedWeaponClass 0. This first check does not exclude
					// unique entries, but the same-tier gathering below does.
					if (itemListBeingSearched [i].tier <= equipmentLevel && !itemListBeingSearched [i].isCraftOnly && itemListBeingSearched[i].rangedWeaponClass == 0) {
						highestLevelItemFound = true;
						itemTier = itemListBeingSearched [i].tier;
						highestItemIds.Add (itemListBeingSearched [i].itemID);
					}
				} else if (weaponType < 4) {
					// For types 1 to 3 the entry's rangedWeaponSubType plus 1 must equal the type,
					// so type 2 wants subtype 1. Entries of rangedWeaponClass 3, craft-only
					// entries and unique entries are skipped.
					if (itemListBeingSearched [i].tier <= equipmentLevel && !itemListBeingSearched [i].isCraftOnly && !itemListBeingSearched [i].isUniqueItem && weaponType == itemListBeingSearched [i].rangedWeaponSubType+1 && itemListBeingSearched[i].rangedWeaponClass != 3) {
						highestLevelItemFound = true;
						itemTier = itemListBeingSearched [i].tier;
						highestItemIds.Add (itemListBeingSearched [i].itemID);
					}
				} else if (weaponType == 5) {
					// Equipment needs equipmentSubType 0. Because of the break, only the first fit
					// from the end is ever collected, so the pool holds one ID.
					if (itemListBeingSearched [i].tier <= equipmentLevel && !itemListBeingSearched [i].isCraftOnly && itemListBeingSearched [i].equipmentSubType == 0) {
						highestLevelItemFound = true;
						itemTier = itemListBeingSearched [i].tier;
						highestItemIds.Add (itemListBeingSearched [i].itemID);
						break;//For ammo types medkits, only select the highest level medkit, which is why there is the break. 
					}
				}
			} else {
				// Entries at the fixed tier join the pool if they are neither craft-only nor
				// unique. Ranged entries must also match the requested subtype.
				if (itemListBeingSearched [i].tier == itemTier) {
					if (itemListBeingSearched [i].isCraftOnly == false && !itemListBeingSearched [i].isUniqueItem) {
						if (weaponType == 0 || weaponType == 4 || weaponType == 5) {//Melee weapons, explosives and equipment.
							highestItemIds.Add (itemListBeingSearched [i].itemID);
						} else if (weaponType < 4) {//Ranged weapons of different types. If the itemType doesn't match the weaponType, discard the item.
							if (weaponType == (itemListBeingSearched [i].rangedWeaponSubType + 1)) {
								highestItemIds.Add (itemListBeingSearched [i].itemID);
							}
						}
					}
				} else if (itemListBeingSearched [i].tier < itemTier) {//don't keep looking for items otherwise you'll include an item at a lower tier level.
					// A lower-tier entry that is craft-only or unique does not end the walk, so
					// the scan steps past such entries and can still collect same-tier entries
					// earlier in the list.
					if (itemListBeingSearched [i].isCraftOnly == false && !itemListBeingSearched [i].isUniqueItem) {
						break;
					}
				}
			}
		}
		bool validItemFound = false;
		if (highestItemIds.Count > 0) {
			validItemFound = true;
		}
		if (validItemFound) {
			// Each collected ID is equally likely.
			int tempItemViewer = Random.Range (0, highestItemIds.Count);
			// Melee and ranged copies keep the count stored on the catalogue entry. Explosives and
			// equipment have numberOfItems written onto the copy.
			if (weaponType < 4) {
				Item returnItem = CopyAndReturnItem (highestItemIds[tempItemViewer]);
				return returnItem;
			} else if (weaponType == 4 || weaponType == 5) {
				// Both branches make the same call, so explosives and equipment are handled alike.
				if (weaponType == 4) {
					Item returnItem = CopyAndReturnItem (highestItemIds[tempItemViewer], numberOfItems);
					return returnItem;
				} else {
					Item returnItem = CopyAndReturnItem (highestItemIds[tempItemViewer], numberOfItems);
					return returnItem;
				}
			} else {
				return CopyAndReturnItem (0); //Unarmed 
			}
		}
		// Fallback when no entry qualified: a copy of ID 0, the Unarmed entry, whatever type was
		// requested.
		return CopyAndReturnItem (0);
	}

	/// <summary>
	/// Maps a gang weapon type to the list to search: 0 melee, anything else below 4 ranged, 4
	/// explosives, 5 equipment, and any other value melee.
	/// </summary>
	public List<Item> GetCorrectWeaponListForGangMemberWeaponSearch(int weaponTypeIn)
	{
		if (weaponTypeIn == 0) {
			return masterMeleeWeaponList;
		} else if (weaponTypeIn < 4) {
			return masterRangedWeaponList;
		} else if (weaponTypeIn == 4) {
			return masterExplosiveWeaponList;
		} else if (weaponTypeIn == 5) {
			return masterEquipmentList;
		}
		return masterMeleeWeaponList;
	}

	/// <summary>
	/// Looks the ID up with FindAndReturnItem and returns the stored entry's name. An unknown ID
	/// logs a warning first.
	/// </summary>
	public string GetItemIdName(int itemIdIn)
	{
		Debug.Log ("ItemDataBase.GetItemIdName. Requesting item of ID " + itemIdIn);
		Item item = FindAndReturnItem (itemIdIn);
		if (item == null) {
			Debug.LogWarning ("!!! ItemDataBase.GetItemIdName. Item id " + itemIdIn + " not found!");
		}
		Debug.Log ("IDB.GetItemIdIn. Item name is: " + item.name);
		return item.name;
	}

	/// <summary>
	/// Copies through the single-argument overload, then overwrites the copy's count. The catalogue
	/// entry keeps its own numberOfItems.
	/// </summary>
	public Item CopyAndReturnItem(int itemIdIn, int numberOfItemsIn)
	{
		Item item = CopyAndReturnItem (itemIdIn);
		item.numberOfItems = numberOfItemsIn;
		return item;
	}

	/// <summary>
	/// Wraps the stored entry in new Item(...) so the caller gets a separate object instead of the
	/// catalogue instance. An unknown ID logs a warning first.
	/// </summary>
	public Item CopyAndReturnItem(int itemIdIn)
	{
		Item itemFound = FindAndReturnItem (itemIdIn);
		if (itemFound == null) {
			Debug.LogWarning ("!!! ItemDataBase.CopyAndReturnItem. Item id " + itemIdIn + " not found!");
		}
		Item newCopy = new Item (itemFound);
		return newCopy;
	}

	/// <summary>
	/// Returns the stored catalogue entry itself, not a copy, so changes made through the result
	/// alter the catalogue. Returns null when the routed list has no matching ID or the ID's last
	/// digit routes nowhere.
	/// </summary>
	public Item FindAndReturnItem(int itemIdIn)
	{
		// The last decimal digit picks the list: 0 melee, 1 ranged, 2 explosive, 3 equipment, 4
		// armour, 5 ammo, 6 components, 8 utility. For example, 131 % 10 = 1 sends the search to
		// the ranged list. Digits 7 and 9 have no branch. Negative IDs give a negative remainder
		// in C# (-1 % 10 is -1), so they always return null.
		int bodyNumber = itemIdIn % 10;
		if (bodyNumber == 0) {
			for (int i = 0; i < masterMeleeWeaponList.Count; i++) {
				if (masterMeleeWeaponList [i].itemID == itemIdIn) {
					return masterMeleeWeaponList[i];
				}
			}
		} else if (bodyNumber == 1) {
			for (int i = 0; i < masterRangedWeaponList.Count; i++) {
				if (masterRangedWeaponList [i].itemID == itemIdIn) {
					return masterRangedWeaponList [i];
				}
			}
		} else if (bodyNumber == 2) {
			for (int i = 0; i < masterExplosiveWeaponList.Count; i++) {
				if (masterExplosiveWeaponList [i].itemID == itemIdIn) {
					return masterExplosiveWeaponList [i];
				}
			}
		} else if (bodyNumber == 3) {
			for (int i = 0; i < masterEquipmentList.Count; i++) {
				if (masterEquipmentList [i].itemID == itemIdIn) {
					return masterEquipmentList [i];
				}
			}
		} else if (bodyNumber == 8) {
			// The digit-8 branch sits between 3 and 4, but the order of these branches does not
			// matter because each digit matches only one branch.
			for (int i = 0; i < masterUtilityItemsList.Count; i++) {
				if (masterUtilityItemsList [i].itemID == itemIdIn) {
					return masterUtilityItemsList [i];
				}
			}
		} else if (bodyNumber == 4) {
			for (int i = 0; i < masterArmourList.Count; i++) {
				if (masterArmourList [i].itemID == itemIdIn) {
					return masterArmourList [i];
				}
			}
		} else if (bodyNumber == 5) {
			for (int i = 0; i < masterAmmoList.Count; i++) {
				if (masterAmmoList [i].itemID == itemIdIn) {
					return masterAmmoList [i];
				}
			}
		} else if (bodyNumber == 6) {
			for (int i = 0; i < masterComponentsList.Count; i++) {
				if (masterComponentsList [i].itemID == itemIdIn) {
					return masterComponentsList [i];
				}
			}
		}
		// Reached for an unknown ID in a routed list, for digits 7 and 9, and for negative IDs.
		return null;
	}

	/// <summary>
	/// Returns the ID of the first ammo entry whose ammoType equals ammoTypeIn, searching in
	/// insertion order. If none matches, it logs a warning and returns -1.
	/// </summary>
	public int GetItemIDFromAmmoType(int ammoTypeIn)
	{
		for (int i = 0; i < masterAmmoList.Count; i++) {
			if (masterAmmoList [i].ammoType == ammoTypeIn) {
				return masterAmmoList [i].itemID;
			}
		}
		Debug.LogWarning ("ItemDataBase.GetItemIDFromAmmoType. Ammo type: " + ammoTypeIn + " not found");
		return -1;
	}

	/// <summary>
	/// Returns (ID, tier) pairs for every entry of one typed list at or below maxTier that is
	/// neither unique nor craft-only, leaving out IDs 0 and 4. For example, type 4 with maxTier 4
	/// yields the armour with IDs 14 and 24, provided neither is unique or craft-only.
	/// </summary>
	public List <IntVector2> GetAllItemsWithTierLessEqualTo(int itemTypeIn, int maxTier)
	{
		// itemTypeIn must be 0 to 6, the indices InitialiseItemDatabase creates. The utility list
		// is not among them.
		List <Item> itemsList = masterItemList [itemTypeIn];
		List <IntVector2> itemList = new List<IntVector2> ();
		for (int i = 0; i < itemsList.Count; i++) {
			Item tempItem = itemsList [i];
			bool addItem = true;
			if (tempItem.isUniqueItem) {
				addItem = false;
			}
			if (tempItem.tier > maxTier) {
				addItem = false;
			}
			if (tempItem.isCraftOnly) {
				addItem = false;
			}
			// ID 0 is Unarmed and ID 4 is No Armour. Both are left out whatever their tier or
			// flags.
			if (tempItem.itemID == 0 || tempItem.itemID == 4) {
				addItem = false;
			}
			if (addItem) {
				IntVector2 newItem = new IntVector2 (tempItem.itemID, tempItem.tier);
				itemList.Add (newItem);
			}
		}
		Debug.Log ("ItemDatabase.GetAllItemsWithTierLessEqualTo. Found " + itemList.Count + " items");
		return itemList;
	}
}
