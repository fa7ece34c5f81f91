/*
 * Restocks the shop by picking items at random from the item database and adding copies through
 * game data, with 2 as the second argument on every add. InitialiseShopData must run before
 * GenerateShopInventory, because every generator indexes the per-level tables filled there by the
 * shopLevel field that GenerateShopInventory sets. Each generator starts from a base maximum tier
 * and count for the level. A 1-in-10 roll can raise both by one, and the tier is then clamped to 1
 * through 9. The generator queries the database for IDs at or under that tier and adds the chosen
 * items. Melee and firearms add one copy per pick, while explosives, components and equipment
 * merge repeated picks into one entry with a tally. Ammo splits its count evenly over every
 * matching ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopItemManagerScript : MonoBehaviour 			// Script to manage the types of items created by shops. This then passed off 
{													// to the game data script to generate item objects from item data
	public GameDataScript gameDataScript;

	/// <summary>
	/// Each list filled below has 20 entries, and each one is indexed directly by shopLevel, so
	/// levels 0 to 19 are in range. Entry 0 is 0 in every table.
	/// </summary>
	public List<int> weaponAndComponentMaxTierByShopLevel;
	public List<int> meleeGeneratedPerRefreshByShopLevel;
	public List<int> firearmsGeneratedPerRefreshByShopLevel;
	public List<int> explosivesGeneratedPerRefreshByShopLevel;
	public List<int> componentsGeneratedPerRefreshByShopLevel;
	public List<int> equipmentGeneratedPerRefreshByShopLevel;

	public List<int> ammoMaxTierByShopLevel;
	public List<int> ammoGeneratedPerRefreshByShopLevel;

	/// <summary>
	/// Starts at 1 and is overwritten by GenerateShopInventory. A generator called on its own uses
	/// whatever level was last stored.
	/// </summary>
	private int shopLevel = 1;

	/// <summary>
	/// This must run before any generator, since the generators index these tables by shop level.
	/// </summary>
	public void InitialiseShopData () {
		Debug.Log ("ShopItemManagerScript.InitialiseShopData. Method called");
		InitialiseMaxTierData ();
		ItemGeneratedPerRefreshCounts ();

	}

	public void InitialiseMaxTierData () {
		// Example: at level 5 the weapon and component maximum tier is 4 and the ammo maximum tier
		// is 2.
		weaponAndComponentMaxTierByShopLevel = new List<int>() {0,1,2,3,3,4,4,5,5,6,6,7,7,8,8,9,9,9,9,9};
		ammoMaxTierByShopLevel = new List<int>() {0,1,1,2,2,2,2,2,2,2,2,3,3,3,3,3,3,3,3,3};
	}

	public void ItemGeneratedPerRefreshCounts() {
		// Example: at level 5 a refresh makes 3 melee, 4 firearm, 5 explosive, 13 component and 8
		// equipment picks, and shares 80 ammo among the matching IDs.
		meleeGeneratedPerRefreshByShopLevel = new List<int>() {0,2,2,2,2,3,3,3,3,4,4,4,4,5,5,5,5,6,6,6};
		firearmsGeneratedPerRefreshByShopLevel = new List<int>() {0,3,3,3,3,4,4,4,4,5,5,5,5,6,6,6,6,7,7,7};
		explosivesGeneratedPerRefreshByShopLevel = new List<int>() {0,4,4,4,4,5,5,5,5,6,6,6,6,7,7,7,7,8,8,8};
		componentsGeneratedPerRefreshByShopLevel = new List<int>() {0,11,11,12,12,13,13,14,14,14,15,15,15,16,16,16,17,17,17,16};
		equipmentGeneratedPerRefreshByShopLevel = new List<int>() {0,6,6,7,7,8,8,9,9,10,10,11,11,12,12,13,13,14,14,15};
		ammoGeneratedPerRefreshByShopLevel = new List<int>() {0,60,65,70,75,80,85,90,95,100,105,110,105,120,125,130,135,140,145,150};
	}

	public void GenerateShopInventory () {
		// The level is read once and shared by all six generators through the field. Ammo is
		// generated last, after the fixed items that the equipment generator always adds.
		shopLevel = gameDataScript.GetShopLevel();

		GenerateMeleeShopItems();
		GenerateFirearmShopItems();
		GenerateExplosiveShopItems();
		GenerateComponentShopItems();
		GenerateEquipmentShopItems();

		GenerateAmmoShopItems();

	}

	public void GenerateFirearmShopItems () {
		int maxItemTier = weaponAndComponentMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = firearmsGeneratedPerRefreshByShopLevel[shopLevel];

		// The roll is made separately for each generator, so one category can be bumped while the
		// others are not. The bump raises both the tier and the count by one.
		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateFirearmShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		// The clamp runs after the bump, so it can undo the tier bump while the count stays
		// raised. Example: level 15 gives tier 9, the bump makes it 10, and the clamp returns it
		// to 9. Level 0 gives tier 0, which is raised to 1, but with a count of 0 nothing is
		// picked unless the bump adds one.
		maxItemTier = ClampMaxItemTier(maxItemTier);

		//List of item ids from key that match tier criteria
		List<int> chosenItemIDList = new List<int>();



		// Each generator passes its own first argument to this query. Only the x of each returned
		// pair is read, and it is used as the item ID.
		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(1, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;

		// With no matching IDs nothing is added. Picks are drawn with replacement, so one ID can
		// be chosen several times.
		if (possibleChoicesCount > 0) {
			int randomChoice = 0;
			for (int i = 0; i < noItemsToCreate; i++) {
				// The integer overload of Random.Range excludes the upper bound, so this gives an
				// index from 0 to count minus 1.
				randomChoice = Random.Range(0, possibleChoicesCount);
				chosenItemIDList.Add(tierMatchingItemIDs[randomChoice].x);
			}			
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			// Each pick is copied and added on its own, so a repeated ID becomes separate copies
			// rather than one larger stack.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i]), 2);
		}
		 		
	}

	public void GenerateMeleeShopItems () {
		int maxItemTier = weaponAndComponentMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = meleeGeneratedPerRefreshByShopLevel[shopLevel];

		//Check to see if max tier should be increased.
		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateMeleeShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		maxItemTier = ClampMaxItemTier(maxItemTier);

		//List of item ids from key that match tier criteria
		List<int> chosenItemIDList = new List<int>();



		// This works the same way as the firearm generator, with its own first argument and the
		// melee count table.
		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(0, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;

		if (possibleChoicesCount > 0) {
			int randomChoice = 0;
			for (int i = 0; i < noItemsToCreate; i++) {
				randomChoice = Random.Range(0, possibleChoicesCount);
				chosenItemIDList.Add(tierMatchingItemIDs[randomChoice].x);
			}			
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i]), 2);
		}
		 		
	}


	public void GenerateExplosiveShopItems() {
		int maxItemTier = weaponAndComponentMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = explosivesGeneratedPerRefreshByShopLevel[shopLevel];

		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateExplosiveShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		maxItemTier = ClampMaxItemTier(maxItemTier);

		//List of item ids from key that match tier criteria
		List<IntVector2> chosenItemIDList = new List<IntVector2>();

		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(2, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;


		if (possibleChoicesCount > 0) {
			int randomChoice = 0;
			int itemID = 0;

			for (int i = 0; i < noItemsToCreate; i++) {
				randomChoice = Random.Range(0, tierMatchingItemIDs.Count);
				itemID = tierMatchingItemIDs[randomChoice].x;

				bool intIVexists = false;

				//Search for int2vector in list
				for (int x = 0; x < chosenItemIDList.Count; x++) {
					// A linear search merges a repeated pick into its existing entry. Example:
					// picks 12, 7, 12 leave (12,2) and (7,1).
					if (chosenItemIDList[x].x == itemID) {
						chosenItemIDList[x] = new IntVector2(chosenItemIDList[x].x, chosenItemIDList[x].y + 1);
						intIVexists = true;
						break;
					}
				}

				// An ID not seen before starts a new entry with a tally of 1.
				if (!intIVexists) {
					IntVector2 newInt2Value = new IntVector2(itemID, 1);
					chosenItemIDList.Add(newInt2Value);
				}

			}
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			// Each distinct ID is copied once, and its tally is passed as the second argument to
			// CopyAndReturnItem.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i].x, chosenItemIDList[i].y), 2);
		}
	}

	public void GenerateComponentShopItems() {
		int maxItemTier = weaponAndComponentMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = componentsGeneratedPerRefreshByShopLevel[shopLevel];
		
		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateComponentShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		maxItemTier = ClampMaxItemTier(maxItemTier);

		// The count logged here includes any bump.
		Debug.Log ("ShopItemManager.GenerateComponents. Max tier: " + maxItemTier + " /number of items: " + noItemsToCreate);

		//List of item ids from key that match tier criteria
		List<IntVector2> chosenItemIDList = new List<IntVector2>();
		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(6, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;
		
		int itemID = 0;

		if (possibleChoicesCount > 0) {
			int randomChoice = 0;
			
			bool intIVexists = false;
			for (int i = 0; i < noItemsToCreate; i++) {
				randomChoice = Random.Range(0, tierMatchingItemIDs.Count);
				itemID = tierMatchingItemIDs[randomChoice].x;
				
				// The flag is declared outside the loop, so it has to be reset for every pick
				// before the search.
				intIVexists = false;
				
				//Search for int2vector in list
				for (int x = 0; x < chosenItemIDList.Count; x++) {
					if (chosenItemIDList[x].x == itemID) {
						chosenItemIDList[x] = new IntVector2(chosenItemIDList[x].x, chosenItemIDList[x].y + 1);
						intIVexists = true;
						break;
					}
				}
				
				if (!intIVexists) {
					IntVector2 newInt2Value = new IntVector2(itemID, 1);
					chosenItemIDList.Add(newInt2Value);
				}
				
			}
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			// Merged entries are added as one copy per ID with the tally passed along, the same as
			// for explosives.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i].x, chosenItemIDList[i].y), 2);
		}
	}

	public void GenerateEquipmentShopItems () {
		int maxItemTier = weaponAndComponentMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = equipmentGeneratedPerRefreshByShopLevel[shopLevel];
		

		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateEquipmentShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		// This logs the tier before clamping, so it can show 0 or 10.
		Debug.Log ("ShopItemManager.GenerateEquipment. Max tier: " + maxItemTier + " /number of items: " + noItemsToCreate);

		maxItemTier = ClampMaxItemTier(maxItemTier);

		//List of item ids from key that match tier criteria
		List<IntVector2> chosenItemIDList = new List<IntVector2>();
		
		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(3, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;
		
		// Picks are merged into tallies here the same way as for explosives and components.
		if (possibleChoicesCount > 0) {
			

			int randomChoice = 0;
			int itemID = 0;

			for (int i = 0; i < noItemsToCreate; i++) {
				randomChoice = Random.Range(0, tierMatchingItemIDs.Count);
				itemID = tierMatchingItemIDs[randomChoice].x;
				
				bool intIVexists = false;
				
				//Search for int2vector in list
				for (int x = 0; x < chosenItemIDList.Count; x++) {
					if (chosenItemIDList[x].x == itemID) {
						chosenItemIDList[x] = new IntVector2(chosenItemIDList[x].x, chosenItemIDList[x].y + 1);
						intIVexists = true;
						break;
					}
				}
				
				if (!intIVexists) {
					IntVector2 newInt2Value = new IntVector2(itemID, 1);
					chosenItemIDList.Add(newInt2Value);
				}
				
			}
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			// After the random picks, a fixed set of IDs with fixed amounts is added on every
			// refresh, whatever the shop level.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i].x, chosenItemIDList[i].y), 2);
		}

		// Always add the key items to the shop.

		// 66 Military laptop. 106 Encryption devices. 46 Emergency meds.
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(66, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(106, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(46, 1), 2);
		// Knife
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(6, 2), 2);
		// shotgun shots
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(26, 3), 2);
		//Frag Grenade
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(56, 3), 2);
		//Meds Paercept
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(116, 6), 2);
		//Meds Renew
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(126, 6), 2);
		//Shares of gladigen
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(36, 1), 2);

		//Night vision 22
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(22, 1), 2);

		//Kevlar vest 16
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(16, 2), 2);

		//Missle shots
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(258, 1), 2);

		//Wealth of  nations
		if (!gameDataScript.hasWealthOfNations) {
			// This item is added only while game data's hasWealthOfNations flag is false.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(208, 1), 2);
		}
		
		// Lethal Injection only every 4 days
		if (gameDataScript.timeManagerScript.numberOfDaysPlayed % 4 == 0 && gameDataScript.timeManagerScript.numberOfDaysPlayed != 0) {
			// Example: this is stocked on days 4, 8 and 12. Day 0 is left out by the second test,
			// even though 0 % 4 is 0.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(86, 1), 2);
		}
	}

	public void GenerateAmmoShopItems () {
		int maxItemTier = ammoMaxTierByShopLevel[shopLevel];
		int noItemsToCreate = ammoGeneratedPerRefreshByShopLevel[shopLevel];

		if (CheckIfShouldIncreaseThisItemTypeMaxTierByOne()) {
			maxItemTier++;
			noItemsToCreate++;
			Debug.Log ("ShopManagerScript.GenerateAmmoShopItems. Increasing max item tier by 1, to: " + maxItemTier);
		}

		maxItemTier = ClampMaxItemTier(maxItemTier);

		//List of item ids from key that match tier criteria
		List<IntVector2> chosenItemIDList = new List<IntVector2>();
		List<IntVector2> tierMatchingItemIDs = gameDataScript.itemDataBase.GetAllItemsWithTierLessEqualTo(5, maxItemTier);
		int possibleChoicesCount = tierMatchingItemIDs.Count;
		// Instead of random picks, the ammo count is divided with integer division across every
		// matching ID, and any remainder is dropped. Example: level 5 gives 80, or 81 with a bump.
		// With 3 matching IDs each gets 26, or 27.
		int numberOfItemsToGeneratePerType = tierMatchingItemIDs.Count;
		int itemAmtPerType = noItemsToCreate/numberOfItemsToGeneratePerType;

		for (int i = 0; i < tierMatchingItemIDs.Count; i++) {
			IntVector2 tempInt2 = new IntVector2(tierMatchingItemIDs[i].x, itemAmtPerType);
			chosenItemIDList.Add(tempInt2);
		}

		for (int i = 0; i < chosenItemIDList.Count; i++) {
			// Every matching ID receives one copy, with the same per-type amount as the second
			// argument.
			gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(chosenItemIDList[i].x, chosenItemIDList[i].y), 2);
		}
	}

	public bool CheckIfShouldIncreaseThisItemTypeMaxTierByOne () {
		// Random.Range(0, 10) returns 0 to 9, so this is true about one time in ten.
		if (Random.Range (0, 10) == 0){
			return true;
		}
		return false;
	}

	/// <summary>
	/// This keeps tiers within 1 to 9. Example: 10 becomes 9, 0 becomes 1, and 5 is returned
	/// unchanged.
	/// </summary>
	public int ClampMaxItemTier (int maxItemTierIn) {
		int clampedVal = maxItemTierIn;

		if (clampedVal > 9) {
			clampedVal = 9;
		}
		else if (clampedVal < 1) {
			clampedVal = 1;
		}
		return clampedVal;
	}

	/// <summary>
	/// Adds a fixed list of IDs with fixed amounts, using the same second argument of 2. It does
	/// not read shopLevel or any of the per-level tables.
	/// </summary>
	public void GenerateAlphaInventory () {
		Debug.Log ("ShopItemManagerScript.GenerateAlphaInventory. Method called.");
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(1, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(11, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(21, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(31, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(41, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(51, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(61, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(71, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(81, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(91, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(10, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(20, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(30, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(40, 1), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(2, 10), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(12, 10), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(22, 10), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(3, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(5, 200), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(25, 200), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(45, 200), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(65, 200), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(23, 20), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(106, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(46, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(56, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(116, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(126, 50), 2);
		gameDataScript.AddItemToCorrectInventory(gameDataScript.itemDataBase.CopyAndReturnItem(86, 50), 2);
	}
}
