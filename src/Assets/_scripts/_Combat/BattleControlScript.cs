/*
 * Runs a slice of a turn-based battle: targeted active perks, loot dropped by defeated enemies,
 * loot containers on map tiles, player and AI path requests, melee hit chance and damage, and
 * neighbour-tile obstruction checks. A perk is armed by SetActivePerkToApply and applied by a
 * later right-click call to HandleActivePerk, which shares usingActivePerk and activePerkNumber
 * with it. HandleEnemyLootDrop splits each drop between the tile's visible loot container and the
 * unfoundDroppedItems and unfoundDroppedCash pools. AutoLootTiles and AddMissionLoot fill the
 * parallel missionLootIds and missionLootQuantity lists. PopulateAdjacentTilesList must run before
 * GetObstructedTiles, whose results are indices into adjacentTilesList.
 */
#pragma warning disable 618

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleControlScript : MonoBehaviour {

	/// <summary>
	/// Applies the armed perk to the character on the clicked tile. A failed right click leaves the
	/// perk armed so the player can pick another tile. Only a call with isRightClickIn false clears
	/// the perk.
	/// </summary>
	public void HandleActivePerk (Vector2 selectedTileGridPositionIn, bool isRightClickIn){
		
		Debug.Log ("BattleControlScript.HandleActivePerk. Method called. Tile pos: " + selectedTileGridPositionIn + " right click: " + isRightClickIn);
		// A left click clears activePerkNumber to 0 before the branches below, so none of them
		// match and the click only cancels the perk.
		if (!isRightClickIn){
			usingActivePerk = false;
			activePerkNumber = 0;
		}
		
		// Each perk branch needs an occupied tile, a character found on it and a different
		// faction. If the tile is occupied but GetGridPosCharacterScript returns null, nothing
		// happens and no notification is shown.
		if (activePerkNumber == 29){
			//Take em down
			Debug.Log ("BattleControlScript.HandleActivePerk. Applying Take Em Down");
			
			if (mapDataScript.tileDataArray[(int)selectedTileGridPositionIn.x, (int)selectedTileGridPositionIn.y].isOccupied){
				
				Debug.Log ("BattleControlScript.HandleActivePerk. Tile occupied");
				
				CharacterMainScript targetScript = GetGridPosCharacterScript(selectedTileGridPositionIn);
				
				if (targetScript != null){
					
					Debug.Log ("BattleControlScript.HandleActivePerk. TargetScript is not null");
					if (targetScript.charContainer.faction != currentCharacterScript.charContainer.faction){
						
						Debug.Log ("BattleControlScript.HandleActivePerk. Character belongs to different faction");
				
						// On success the target gets its status effect first, then the caster's
						// perk is marked active. The cost preview is zeroed, the AP display and
						// reachable tiles are refreshed, and the selector is released.
						targetScript.charContainer.ApplyTaggedStatusEffect();
						
						currentCharacterScript.charContainer.ActivateTaggedPerkForCaster();
						
						UpdatePlayerCharacterCurrentActionCost(0);
								
						uiManagerScript.UpdateCombatSceneCharacterCharacterAP();
							
						currentCharacterScript.UpdateReachableTiles();
						
						CancelActiveTargettedPerk();
					}
					else{
						uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy, or left click to cancel");
					}
				}

				
			}
			else{
				uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy, or left click to cancel");
			}
			
		}
		
		// Same flow as the branch above, with the insulted status on the target and the insult
		// perk on the caster.
		if (activePerkNumber == 36){
			//Insult
			Debug.Log ("BattleControlScript.HandleActivePerk. Applying Take Em Down");
			
			if (mapDataScript.tileDataArray[(int)selectedTileGridPositionIn.x, (int)selectedTileGridPositionIn.y].isOccupied){
				
				Debug.Log ("BattleControlScript.HandleActivePerk. Tile occupied");
				
				CharacterMainScript targetScript = GetGridPosCharacterScript(selectedTileGridPositionIn);
				
				if (targetScript != null){
					
					Debug.Log ("BattleControlScript.HandleActivePerk. TargetScript is not null");
					if (targetScript.charContainer.faction != currentCharacterScript.charContainer.faction){
						
						Debug.Log ("BattleControlScript.HandleActivePerk. Character belongs to different faction");
				
						targetScript.charContainer.ApplyInsultedStatusEffect();
						
						currentCharacterScript.charContainer.ActivateInsultPerkForCaster();
						
						UpdatePlayerCharacterCurrentActionCost(0);
								
						uiManagerScript.UpdateCombatSceneCharacterCharacterAP();
							
						currentCharacterScript.UpdateReachableTiles();
						
						CancelActiveTargettedPerk();
					}
					else{
						uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy, or left click to cancel");
					}
				}

				
			}
			else{
				uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy, or left click to cancel");
			}
			
		}
		
		// Same flow, with one extra rule: the target must still have unrevealed traits. That check
		// runs before the faction check, and both failures show the same notification.
		if (activePerkNumber == 46){
			//Know thine enemy
			Debug.Log ("BattleControlScript.HandleActivePerk. Attempting to apply know thine enemy ");
			
			if (mapDataScript.tileDataArray[(int)selectedTileGridPositionIn.x, (int)selectedTileGridPositionIn.y].isOccupied){
				
				Debug.Log ("BattleControlScript.HandleActivePerk. Tile occupied");
				
				CharacterMainScript targetScript = GetGridPosCharacterScript(selectedTileGridPositionIn);
				
				if (targetScript != null){
					
					Debug.Log ("BattleControlScript.HandleActivePerk. TargetScript is not null");
					
					int unrevealedTraits = targetScript.charContainer.ReturnNumberOfUnrevealedTraits();
					
					if (unrevealedTraits > 0){
						if (targetScript.charContainer.faction != currentCharacterScript.charContainer.faction){
							
							Debug.Log ("BattleControlScript.HandleActivePerk. Character belongs to different faction");
					
							targetScript.charContainer.RevealAllTraits();
							
							currentCharacterScript.charContainer.ActivateKnowThineEnemyPerkForCaster();
							
							UpdatePlayerCharacterCurrentActionCost(0);
									
							uiManagerScript.UpdateCombatSceneCharacterCharacterAP();
								
							currentCharacterScript.UpdateReachableTiles();
								
							CancelActiveTargettedPerk();
						}
						else{
							uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy with unrevealed traits, or left click to cancel.");
						}
					}
					else{
						uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy with unrevealed traits, or left click to cancel.");
					}
				}

				
			}
			else{
				uiManagerScript.notificationManager.InstantiateCombatNotification("Target an enemy with unrevealed traits, or left click to cancel.");
			}
			
		}
		
		
	}//end of HandleActivePerk
	
	
	/// <summary>
	/// Arms a perk for the next HandleActivePerk call and marks the particle selector busy until
	/// the perk is cancelled.
	/// </summary>
	public void SetActivePerkToApply (int activePerkNumberIn){
		Debug.Log ("BattleControlScript.SetActivePerkToApply. Method called. Active perk number is: " + activePerkNumberIn);
		activePerkNumber = activePerkNumberIn;
		usingActivePerk = true;
		cthDisplayObjectScript.SetParticleSelectorBusy();
	}
	
	/// <summary>
	/// Clears usingActivePerk and frees the selector but leaves activePerkNumber unchanged.
	/// </summary>
	public void CancelActiveTargettedPerk(){
		usingActivePerk = false;
		cthDisplayObjectScript.SetParticleSelectorReadyForInput();
	}
	
	/// <summary>
	/// Inventory handling costs 1 AP only while isInCombat is true. Outside combat it costs
	/// nothing.
	/// </summary>
	public void SubtractInventoryManagementAP(){
		if (isInCombat){
			Debug.Log ("BattleControlScript.SubtractInventoryManagementAP. Characters are in combat. Subtracting 1 AP");
			currentCharacterScript.ReduceAP(1);
			
			uiManagerScript.UpdateCombatSceneCharacterCharacterAP();
		}
	}//end SubtractInventoryManagementAP
	
	/// <summary>
	/// Coroutine that builds a defeated character's loot. Every random roll happens before the
	/// half-second wait, and the tile container is created or filled after it. Each non-unique item
	/// either lands in the visible drop list or goes to unfoundDroppedItems.
	/// </summary>
	public IEnumerator HandleEnemyLootDrop (CharacterContainer thisCharContainerIn, Item equippedArmourIn, List<List<Item>> lootDropListIn, TileScript currentTileIn, float lootValueIn){
	
		List <Item> enemyLootDropList = new List<Item>();
		
		int ammoType = -1;
		
		int lootContainerTotalCash = 0;
		
		bool isFirstAidItem = false;
		
		bool hasChanceToDropProteinShake = false;

		//check if character droppes a unique item
		if (thisCharContainerIn.gangNo == 0){
			if(thisCharContainerIn.specialisation == 2){
				hasChanceToDropProteinShake = true;
			}
		}
		else if (thisCharContainerIn.gangNo == 1){
			if(thisCharContainerIn.specialisation == 1){
				hasChanceToDropProteinShake = true;
			}
			else if(thisCharContainerIn.specialisation == 2){
				hasChanceToDropProteinShake = true;
			}
		}
		if (hasChanceToDropProteinShake){
			if (CheckIfRollSucceedsFloat (10f)){
				enemyLootDropList.Add(new Item (gameDataScript.itemDataBase.CopyAndReturnItem(228)));//228 is protein shake
			}
		}
		
		
		Item thisLootItem;
		
		for (int i = 0; i < lootDropListIn.Count; i ++){
			for (int j = 0; j < lootDropListIn[i].Count; j ++){
				// Only entries flagged displayItem are considered. Items without the flag are
				// neither dropped nor added to the unfound pool.
				if (lootDropListIn[i][j].displayItem){
					thisLootItem = lootDropListIn[i][j];
					
					isFirstAidItem = false; // we start of assuming the item isn't first aid
					// Any itemID whose last decimal digit is 3 is treated as first aid. For
					// example, 123 qualifies and 120 does not.
					if (thisLootItem.itemID %10 == 3){
						//this is the 4th digit used by all 1st aid items the is not used by any other item. simples.
						isFirstAidItem = true;
						
					}
					
					//we need to know at what ammo type lootContainer we should spawn for the ammo drop
					if (thisLootItem.itemType == 1){ //it's ammo
						// If several ammo items are present, the last one seen sets ammoType. That
						// decides whether the ammo-conversion cash branch runs further down.
						ammoType = thisLootItem.ammoType;
					}

					
					//DIFF DISPLAY CHANCE
					int dropsToGroundNowInt = Random.Range (1, 101);
					
					//always drops unique
					if (thisLootItem.isUniqueItem){
						enemyLootDropList.Add (lootDropListIn[i][j]);
						
					}
					else{
						if (dropsToGroundNowInt > 25) {
							if (!isFirstAidItem){
								enemyLootDropList.Add (lootDropListIn[i][j]);
							}
							else{
								// A first-aid item survives only when Random.Range(0, 2) returns
								// 0, which is half the time. This applies on both sides of the
								// split, so about half of first-aid items vanish entirely.
								if (isFirstAidItem && Random.Range(0, 2) == 0){
									enemyLootDropList.Add (lootDropListIn[i][j]);
								}

							}
						}else {
							if (!isFirstAidItem){
								unfoundDroppedItems.Add (lootDropListIn[i][j]);
							}
							else{
								if (isFirstAidItem && Random.Range(0, 2) == 0){
									unfoundDroppedItems.Add (lootDropListIn[i][j]);
								}
							}
						}
					}
					
				}
				
				
			}
		}
		
		
		// Extra items listed on the character are always dropped visibly. Each Vector2 is passed
		// as two ints to CopyAndReturnItem.
		if (thisCharContainerIn.additionalItemsList.Count > 0){
				for (int i = 0; i < thisCharContainerIn.additionalItemsList.Count; i ++){
					enemyLootDropList.Add (gameDataScript.itemDataBase.CopyAndReturnItem ((int)thisCharContainerIn.additionalItemsList[i].x, (int)thisCharContainerIn.additionalItemsList[i].y));
					
				}
		}
		
		//armour drop - ignores total cash outcome, because it's the subtoal/residue or whatever you call it
		if (equippedArmourIn != null){
			// Armour with itemID 4 never yields a component. Otherwise Random.Range(0, 3) == 0
			// gives a one-in-three chance, and the chosen component then goes through the same
			// 75/25 visible/unfound split.
			if (equippedArmourIn.itemID != 4){
				if (Random.Range (0, 3) == 0){
					int componentTypeRoll = Random.Range(0,5);
					Item armourComponent;
					if (componentTypeRoll < 2){ //0 - 1. ie, 40%
						armourComponent = gameDataScript.itemDataBase.CopyAndReturnItem(116);//stab vest
					}
					else if (componentTypeRoll < 4){ //2 - 3. ie, 40%
						armourComponent = gameDataScript.itemDataBase.CopyAndReturnItem(126);//gilet ablindage
					}
					else{ //4. ie, 20%
						armourComponent = gameDataScript.itemDataBase.CopyAndReturnItem(56);//vest
					}
					
					int dropsToGroundNowIntTwo = Random.Range (1, 101);
				
					if (dropsToGroundNowIntTwo > 25) {
						enemyLootDropList.Add (armourComponent);
					}
					else {
						unfoundDroppedItems.Add (armourComponent);
					}
				}
			}
		}
		
		
		//CASH DROP
		//cash amount
		if (ammoType == -1){ //no ammo dropped
			// Worked example: if lootValueIn * cashPerLootValue is 100, then 33 goes to
			// unfoundDroppedCash and 67 stays in the container. For a gang 2 character, 100 / 3 =
			// 33, of which 11 is unfound and 22 is left.
			lootContainerTotalCash = (int)(lootValueIn * Enums.cashPerLootValue);
			
			if (thisCharContainerIn.gangNo == 2){//civillian
				lootContainerTotalCash /= 3;
			}
			
			int amountOfUnfoundCash = lootContainerTotalCash / 3;
			
			unfoundDroppedCash += amountOfUnfoundCash;
			lootContainerTotalCash -= amountOfUnfoundCash;
		}
		else{
			//ammo drop - affects actual cash given (ie, lootContainerTotalCash)
			
			lootContainerTotalCash = (int)(lootValueIn * Enums.cashPerLootValue);
			
			// The ammo item's ID comes from the y component of the AmmoTypesAndIds entry for the
			// remembered ammoType.
			int ammoID = (int)Enums.AmmoTypesAndIds[ammoType].y;
			
			Item droppedAmmo = gameDataScript.itemDataBase.CopyAndReturnItem(ammoID);
			
			int ammoCost = droppedAmmo.baseCost * 2;
			
			// Converts 30 to 70 percent of the cash into bullets at twice base cost. Example:
			// total 100 at 0.5 gives 50 for ammo and 50 cash. A baseCost of 5 means a cost of 10
			// and 5 bullets. The 50 cash then splits into 16 unfound and 34 visible.
			float cashValueToConvertToAmmoPercent = Random.Range(0.3f, 0.7f);
			
			int cashValueToConvertToAmmo = (int)(lootContainerTotalCash * cashValueToConvertToAmmoPercent);
			
			int cashToDrop = lootContainerTotalCash - cashValueToConvertToAmmo;
			
			if (thisCharContainerIn.gangNo == 2){//civillian
				// In this branch the gang 2 divide by 3 applies only to the cash left after
				// conversion. The ammo share is not reduced.
				cashToDrop /= 3;
			}
			
			int numberOfBullets =  cashValueToConvertToAmmo / ammoCost;
			
			// Integer division rounds the bullet count down, so a small conversion can give a
			// stack of 0, which is still passed through the drop roll below.
			droppedAmmo.numberOfItems = numberOfBullets;
			
			lootContainerTotalCash = cashToDrop;
			
			int amountOfUnfoundCash = lootContainerTotalCash / 3;
						
			unfoundDroppedCash += amountOfUnfoundCash;
			lootContainerTotalCash -= amountOfUnfoundCash;
			
			int dropsToGroundNowInt = Random.Range (1, 101);
			
			if (dropsToGroundNowInt > 25) {
				enemyLootDropList.Add (droppedAmmo);
			}
			else {
				unfoundDroppedItems.Add (droppedAmmo);
			}
		}

		// Everything after this line runs on a later frame, so the caller must start this method
		// with StartCoroutine for the loot to appear.
		yield return new WaitForSeconds(0.5f);

		//start of loot list stuff
		if (enemyLootDropList.Count > 0){
			
			// With no container on the tile, one is instantiated at the tile position, and the
			// tile keeps the reference that the loot lookups below rely on. The new list object is
			// handed over directly rather than copied.
			if (currentTileIn.tileLootContainerScript == null){

				GameObject lootContainer = (GameObject)Instantiate(lootContainerPrefab, currentTileIn.tilePhysicalPosition, Quaternion.identity); 

				LootContainerScript lootContainerScript = lootContainer.GetComponent<LootContainerScript>();
				
				currentTileIn.tileLootContainerScript = lootContainerScript; 
				
				currentTileIn.tileLootContainerScript.lootList = enemyLootDropList;

				currentTileIn.tileLootContainerScript.SetLootContainerCash(lootContainerTotalCash);
			}
			else{//there is already an item manager on the tile
				
				// An existing container keeps its items and gets the new ones appended. Its cash
				// is then set through SetLootContainerCash with this drop's amount.
				for (int i = 0; i < enemyLootDropList.Count; i ++){
					currentTileIn.tileLootContainerScript.lootList.Add(enemyLootDropList[i]);
				}
				
				currentTileIn.tileLootContainerScript.SetLootContainerCash(lootContainerTotalCash);
			}//end of loot list stuff
			
		}else {
			// With no items to show, any positive cash goes straight into gameDataScript.cash with
			// a notification, and no container is created.
			if (lootContainerTotalCash > 0){

				gameDataScript.cash += lootContainerTotalCash;
				
				uiManagerScript.notificationManager.InstantiateNotification("You found €" + lootContainerTotalCash, cashSprite);

			}

		}//end of cash stuff
		
	}//end of method
	

	/// <summary>
	/// Returns the current character's tile container, or null when the tile has none. This gives
	/// the same result as reading the field directly.
	/// </summary>
	public LootContainerScript ReturnLootFromCurrentCharacterTile (){
		if (currentCharacterScript.currentTile.tileLootContainerScript != null){
			return currentCharacterScript.currentTile.tileLootContainerScript; 
		}
		else{
			return null;
		}
	}
	
	/// <summary>
	/// The map is indexed [x, z]. There is no bounds check, so coordinates must lie within mapWidth
	/// and mapHeight.
	/// </summary>
	public LootContainerScript ReturnLootFromTilePosition (int xPosIn, int zPosIn){
		if (mapDataScript.tileDataArray [xPosIn, zPosIn].tileLootContainerScript != null){
			return mapDataScript.tileDataArray[xPosIn, zPosIn].tileLootContainerScript;	
		}
		else{
			return null;
		}
	}
	
	/// <summary>
	/// Moves items still listed in the home inventory display (items left on the ground) into the
	/// current tile's loot container, creating one if needed. An empty list only nulls the tile's
	/// reference.
	/// </summary>
	public void CheckIfLootContainerNeedsToBeInstantiated (){
		Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. Method called");
		
		if (uiManagerScript.homeInventoryDisplayScript.activeItemList.Count > 0){
			Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. There are items left on the ground. A loot container needs to be present.");
			if (currentCharacterScript.currentTile.tileLootContainerScript == null){
				Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. Tile does not have a loot container. Instantiating now.");
				
				GameObject lootContainer = (GameObject)Instantiate(lootContainerPrefab, currentCharacterScript.currentTile.tilePhysicalPosition, Quaternion.identity); 
				LootContainerScript lootContainerScript = lootContainer.GetComponent<LootContainerScript>();
				// Walking backwards keeps RemoveAt from shifting entries not yet visited. As a
				// result the items land in the container in reverse order.
				for (int i = uiManagerScript.homeInventoryDisplayScript.activeItemList.Count - 1; i >= 0; i --){
					lootContainerScript.lootList.Add(uiManagerScript.homeInventoryDisplayScript.activeItemList[i]);
					uiManagerScript.homeInventoryDisplayScript.activeItemList.RemoveAt(i);
				}
						
				currentCharacterScript.currentTile.tileLootContainerScript = lootContainerScript; 
				
				if (currentCharacterScript.currentTile.tileLootContainerScript == null){
					Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. This tile: " + currentCharacterScript.currentTile.tileGridPosition + " has no reference to a loot container script. It should");
				}
			}
			else{
				Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. Tile with : " + currentCharacterScript.charContainer.characterName + " already has a loot container. There are: " + currentCharacterScript.currentTile.tileLootContainerScript.lootList.Count + " items inside the current loot container. Number of items in home inventory: " + uiManagerScript.homeInventoryDisplayScript.activeItemList.Count);
						for (int i = uiManagerScript.homeInventoryDisplayScript.activeItemList.Count - 1; i >= 0; i --){
					// When adding to an existing container, each item is wrapped in new Item(...),
					// unlike the new-container path above, which adds the same item objects.
					Item itemToAdd = new Item (uiManagerScript.homeInventoryDisplayScript.activeItemList[i]);
					currentCharacterScript.currentTile.tileLootContainerScript.lootList.Add(itemToAdd);
					uiManagerScript.homeInventoryDisplayScript.activeItemList.RemoveAt(i);
				}
				
				Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. Number of items in loot container after adding: " + currentCharacterScript.currentTile.tileLootContainerScript.lootList.Count);
				uiManagerScript.homeInventoryDisplayScript.activeItemList.Clear();
				
				if (currentCharacterScript.currentTile.tileLootContainerScript == null){
					Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. This tile: " + currentCharacterScript.currentTile.tileGridPosition + " has no reference to a loot container script. It should");
				}

			}
		}
		else{
			// Only the tile's reference is cleared here. Any container object already in the scene
			// is not touched by this method.
			currentCharacterScript.currentTile.tileLootContainerScript = null;
			Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeInstantiated. There are NO items left on the ground. A loot container does not need to be instantiated. Setting tile's reference to loot container to null");
		}
		
	}//end of CheckIfLootContainerNeedsToBeInstantiated
	
	/// <summary>
	/// A container is dropped from the tile only when its list is empty. Its
	/// CheckIfAnyLootInContainer runs first, while the tile still references it.
	/// </summary>
	public void CheckIfLootContainerNeedsToBeDestroyed (){
		Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeDestroyed. Method called");
		
		if (currentCharacterScript.currentTile.tileLootContainerScript != null){
			Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeDestroyed. This tile has a loot container.");
			if (currentCharacterScript.currentTile.tileLootContainerScript.lootList.Count <= 0){
				Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeDestroyed. There is no loot in it. Destroying the loot container, and setting the loot container script to null.");
				currentCharacterScript.currentTile.tileLootContainerScript.CheckIfAnyLootInContainer();
				currentCharacterScript.currentTile.tileLootContainerScript = null;
				
			}
		}
		else{
			Debug.Log ("BattleControlScript.CheckIfLootContainerNeedsToBeDestroyed. This tile has No Loot container script.");
		}
		
	}//end of CheckIfLootContainerNeedsToBeDestroyed
	
	/// <summary>
	/// Sweeps the whole map at once, handing every container's cash and items to the player and
	/// recording them as mission loot. The outer loop walks rows (z), the inner loop walks columns
	/// (x), and the array is indexed [x, z].
	/// </summary>
	public void AutoLootTiles(){
		Debug.Log ("BattleControlScript.AutoLootTiles. Method called");
		for (int i = 0; i < mapDataScript.mapHeight; i ++){
			for (int j = 0; j < mapDataScript.mapWidth; j ++){
				if (mapDataScript.tileDataArray[j, i].tileLootContainerScript != null){
					
					TileScript thisTile = mapDataScript.tileDataArray[j, i];
					
					LootContainerScript lootContainerScript = thisTile.tileLootContainerScript;
					
					gameDataScript.IncreaseCash(lootContainerScript.cash);
					cashGainedFromMission += lootContainerScript.cash;
					
					// Items are removed backwards while being added to inventory slot 0 and to the
					// mission tally, leaving the list empty for the CheckIfAnyLootInContainer call
					// below.
					for (int k = lootContainerScript.lootList.Count - 1; k > -1; k --){
						gameDataScript.AddItemToCorrectInventory(lootContainerScript.lootList[k], 0);
						AddMissionLoot(lootContainerScript.lootList[k].itemID, lootContainerScript.lootList[k].numberOfItems);
						lootContainerScript.lootList.RemoveAt(k);
					}
					thisTile.tileLootContainerScript.CheckIfAnyLootInContainer();
					thisTile.tileLootContainerScript = null;
					
				}
			}
		}
	}//end of AutoLootTiles
	
	/// <summary>
	/// Keeps missionLootIds and missionLootQuantity as parallel lists, one entry per item ID.
	/// Example: adding (5, 2) then (5, 3) gives one ID 5 with quantity 5. The loop has no break, so
	/// if an ID ever appeared twice, every copy would be incremented.
	/// </summary>
	public void AddMissionLoot(int itemIdIn, int itemQuantityIn){
		bool itemAlreadyFound = false;
		
		for (int i = 0; i < missionLootIds.Count; i ++){
			if (missionLootIds[i] == itemIdIn){
				missionLootQuantity[i] += itemQuantityIn;
				itemAlreadyFound = true;
			}
		}
		
		if (!itemAlreadyFound){
			missionLootIds.Add (itemIdIn);
			missionLootQuantity.Add (itemQuantityIn);
		}
	}//end of AddMissionLoot
	
	/// <summary>
	/// Returns null when start and target are the same tile, so callers must handle null. This
	/// player path passes false as the final StartPathFinding argument, where the AI request passes
	/// its own flag.
	/// </summary>
	public MovementPath GetPath(TileScript startTileIn, TileScript targetTileIn, int apIn, bool exitAtTileNextToTarget, bool avoidFireTiles, bool checkForContactWithFireTilesIn){
		
		if (startTileIn == targetTileIn){
			Debug.LogWarning ("BattleControlScript.GetPath. start tile is same as target tile");
			return null;
		}
			
		return pathFindingScript.StartPathFinding(startTileIn, targetTileIn, apIn, exitAtTileNextToTarget, avoidFireTiles, checkForContactWithFireTilesIn, false);
	}
	
	public void HandlePlayerPathFindingRequest (bool allowExitNextToTarget, bool drawPathIn, bool isMeleeMoveIn = false){
		Debug.Log ("BattleControlScript.HandlePlayerPathFindingRequest. Character faction is: " + currentCharacterScript.charContainer.faction + " is crouching: " + currentCharacterScript.isCrouched);
		// Stamps the request 0.25 seconds ahead for code that reads latestPathRequestTime.
		latestPathRequestTime = Time.time + 0.25f;
		
		//clear any moving player's current path in case they are moving
		if (currentCharacterScript.charContainer.faction == 0 && currentCharacterScript.characterMovementScript.hasPath){
			currentCharacterScript.characterMovementScript.ClearCurrentLocalPath();
		}
		
		// Must run before the fire checks, because they read selectedUnitGridPosition, which this
		// call refreshes from the current character.
		GetSelectedUnitPosition();
		
		bool selectedUnitOnFire = IsTileOnFire((int)selectedUnitGridPosition.x, (int)selectedUnitGridPosition.y);
		bool targetTileOnFire = IsTileOnFire(mouseGridPosX, mouseGridPosY);
		
		//target fire stuff: if either tile is on fire, allow pathing through fire
		bool avoidFireTiles = true;
		// Pathing through fire is allowed only when the unit or the target tile is already
		// burning. Otherwise fire tiles are avoided.
		if (targetTileOnFire || selectedUnitOnFire){
			avoidFireTiles = false;
		}
		
		MovementPath movePath = GetPath (mapDataScript.tileDataArray[(int)selectedUnitGridPosition.x, (int)selectedUnitGridPosition.y], mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY], currentCharacterScript.charContainer.actionPointsCurrent, allowExitNextToTarget, avoidFireTiles, false);

		
		if (movePath != null){
			if (currentCharacterScript.isCrouched){
				
				Debug.Log ("BattleControlScript.HandlePlayerPathfindingRequest");
				//recalc cost
				for (int i = movePath.movementCostList.Count - 2; i >= 0; i --){
					movePath.movementCostList[i] = movePath.movementCostList[i] + 1;
				}
			}
			
			//melee 'remove extra move'
			if (isMeleeMoveIn){
				// For a melee move, if the second path tile is already one tile from the target,
				// the first entry is dropped. This happens only when the approach is diagonal and
				// does not clip cover. Both lists lose index 0 together so positions and costs
				// stay aligned.
				if (movePath.tileGridPositionList.Count > 1 
					&& GetTileDistance(movePath.tileGridPositionList[1], mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tileGridPosition) == 1){
					
					bool orthagonalMelee = IsOrthagonalMelee(movePath.tileGridPositionList[1], mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tileGridPosition);
					
					
			
					if (!orthagonalMelee && !IsDiagonalAttackClippingCover (movePath.tileGridPositionList[1], mapDataScript.tileDataArray[mouseGridPosX, mouseGridPosY].tileGridPosition)){
						movePath.movementCostList.RemoveAt(0);
						movePath.tileGridPositionList.RemoveAt(0);
						Debug.Log ("BattleControlScript.HandlePlayerPathfindingRequest. Removing unneccescary position 0 tile.");
					}
					
				}
			}//end melee movement check
			
			

			// The path is handed to the movement script before the attack-of-opportunity check,
			// which is given the current character rather than the path. A result above 0 shows
			// its hit chance, and 0 or less hides the text.
			currentCharacterScript.characterMovementScript.SendPathToCharMovement (movePath);
				if (drawPathIn){
					DisplayPath (movePath);
				}
				
				//aoo check - so that we can show a distinctive UI element if the character's move will cause them to get hit with an overwatch 
				
			int aooCTHToDisplay = overwatchManager.CheckIfMovementCausesAttackOfOpportunity(currentCharacterScript);
			if (aooCTHToDisplay > 0){
				uiManagerScript.SetAOOTextAndDisplay(aooCTHToDisplay, true);
			}
			else{
				uiManagerScript.HideAOOText();
			}
		}
	}//end of HandlePlayerPathFindingRequest

	
	/// <summary>
	/// A character already standing in fire may always path through fire, whatever avoidFireIn
	/// says. The search uses the current character's AP and passes true for the fire-contact check.
	/// </summary>
	public MovementPath HandleAIPathFindingRequest (Vector2 start, Vector2 dest, int APIn, bool avoidFireIn, bool allowExitInAdjacentTileIn, bool allowPathingThroughOccupiedIn){
		
		if (mapDataScript.tileDataArray[(int)start.x, (int)start.y].isOnFire){
			Debug.Log ("HandleAIPathFindingRequest. This character is already standing in fire. Allowing movement through fire tiles."); 
			avoidFireIn = false;
		}
		
		return pathFindingScript.StartPathFinding(mapDataScript.tileDataArray[(int)start.x, (int)start.y], mapDataScript.tileDataArray[(int)dest.x, (int)dest.y], currentCharacterScript.charContainer.actionPointsCurrent, allowExitInAdjacentTileIn, avoidFireIn, true, allowPathingThroughOccupiedIn);
	}
	
	/// <summary>
	/// Copies the current character's tile position into selectedUnitGridPosition, which the player
	/// path request uses as its start.
	/// </summary>
	public void GetSelectedUnitPosition (){
		
		selectedUnitGridPosition = currentCharacterScript.currentTilePosition;
	}//end of GetSelectedUnitPosition
	

	
	/// <summary>
	/// Clears both the drawn path and the stored local path together, so no stale route stays
	/// visible or queued.
	/// </summary>
	public void ResetLocalPathAndRenderer (){
		//resets renderer AND local path. For when player hits random button, changes redundant, etc. Not for preparing movement request, those are done at the same time
		currentCharacterScript.characterMovementScript.ResetPathRenderer();

		currentCharacterScript.characterMovementScript.ClearCurrentLocalPath();
	}//end of method
	
	
	//---------------------------------------------------combat stuff
	
	public void HandleBodyPartTargettedMeleeAttack (CharacterMainScript targetScriptIn, float cthModifierIn, float damageModifierIn, int statusEffectPosIn, bool pickAttackToMinimiseCoverClippingIn){
		// Starts a melee attack with the selected equipped item and the body-part modifiers, then
		// closes the body-part panel and zeroes the cost preview.
		Debug.Log ("BattleControlScript.HandleBodyPartTargettedMeleeAttack. CTH mod: " + cthModifierIn + " damage modifer: " + damageModifierIn + " status effect pos in:" + statusEffectPosIn); 
		
		currentCharacterScript.SetupMeleeAttack(targetScriptIn, currentCharacterScript.selectedEquippedItemPos, true, cthModifierIn, damageModifierIn, statusEffectPosIn, false, false, false);
		
		uiManagerScript.bodyPartTargettingUIScript.DeactivateBodyPartPanel(false);
		
		UpdatePlayerCharacterCurrentActionCost(0);
		
	}//end of HandleBodyPartTargettedMeleeAttack
	
	
	/// <summary>
	/// Builds a melee hit chance from a skill ratio, then applies flat additions and penalties,
	/// then clamps. Attacker and defender states mirror each other, so a concussed attacker loses
	/// what a concussed defender gives away.
	/// </summary>
	public int GetMeleeChanceToHit (CharacterMainScript attackerIn, CharacterMainScript defenderIn, Item thisMeleeWeaponIn, float bodyPartCTHMultiplier, float useModeCTHMultiplier, bool clampValuesIn = true){
		
		//get cth damage
		float attackerMeleeSkillValue = attackerIn.charContainer.charSkillList[0].finalSkillValue;
		float defenderMeleeSkillValue = defenderIn.charContainer.charSkillList[0].finalSkillValue * 0.5f;
		float defenderEvasion = defenderIn.charContainer.evasion;
		float defenderArmourClass = defenderIn.charContainer.equippedArmor.currentArmourClass;
		
		// The defender's melee skill counts at half weight. Example: attacker skill 60 against
		// armour class 10, defender skill 40 (counted as 20) and evasion 10 gives 60 / 40 = 1.5.
		float meleeClashValue =  attackerMeleeSkillValue / (defenderArmourClass + defenderMeleeSkillValue + defenderEvasion);
		
		//to turn into a CTH between 0 and 100, multiple by 4
		int finalMeleeCTH = (int)( meleeClashValue * meleeAttackMultiplier * bodyPartCTHMultiplier + ((useModeCTHMultiplier - 1f) * 100f));
		//here we factor in the body part and mode multipliers here. Remeber, these are multipliers, so they can increase or decrease CTH
			
		
		//here we add on any CTH leadership bonus
		if (attackerIn.charContainer.hasLeadershipBonus){
			// With a leadership bonus, player-controlled attackers get the team bonus plus the
			// difficulty bonus. Others get the criminal team bonus.
			if (attackerIn.charContainer.isPlayerControlled){
				finalMeleeCTH += playerTeamLeaderCTHBonus;
				
				//here we add in any bonus from the difficulty level
				finalMeleeCTH += difficultyLevelCTHBonus;
			
			}
			else{
				finalMeleeCTH += criminalTeamLeaderCTHBonus;
			}
		}
		
		
		//if character defending has is surrounged, this value will be negative, so we can just add it in here
		finalMeleeCTH += defenderIn.charContainer.surroundedDefensivePenalty;
		
		//take into account 'bloody nutters'
		if (attackerIn.charContainer.isConcussed){
			finalMeleeCTH -= Enums.concussedCTHPenalty;
		}
		
		if (attackerIn.charContainer.isHeavyConcussion){
			finalMeleeCTH -= Enums.heavyConcussedCTHPenalty;
		}
		//shaky hands
		if (attackerIn.charContainer.hasShakyHands){
			finalMeleeCTH -= Enums.shakyHandsCTHPenalty;
			// The heavy shaky-hands penalty stacks on top of the normal one and is checked only
			// when hasShakyHands is set.
			if (attackerIn.charContainer.isHeavyShakyHands){
				finalMeleeCTH -= Enums.heavyShakyHandsExtraCTHPenalty;
			}
		}
		
		if (defenderIn.charContainer.isConcussed){
			finalMeleeCTH += Enums.concussedCTHPenalty;
		}
		
		if (defenderIn.charContainer.isHeavyConcussion){
			finalMeleeCTH += Enums.heavyConcussedCTHPenalty;
		}
		
		//fear stuff
		if (attackerIn.charContainer.fearState == 1){
			finalMeleeCTH -= Enums.fearCTHPenalty;
		}
		else if (attackerIn.charContainer.fearState == 2){
			finalMeleeCTH -= Enums.terrorCTHPenalty;
		}
		
		if (defenderIn.charContainer.isHunkeredDown){
			finalMeleeCTH -= Enums.hunkerDownEnemyCTHPenalty;
		}

		//wounded check
		if (attackerIn.charContainer.woundedState != 0){
			// woundedState is used directly as an index into woundedCTHPenalty. State 0 is
			// skipped, so any non-zero state must be a valid index.
			int charWoundedPenalty = Enums.woundedCTHPenalty[attackerIn.charContainer.woundedState];
			finalMeleeCTH -= charWoundedPenalty;
		}
		if (defenderIn.charContainer.woundedState != 0){ 
			int targetWoundedPenalty = Enums.woundedCTHPenalty[defenderIn.charContainer.woundedState];
			finalMeleeCTH += targetWoundedPenalty;
		}
		
		//go go nocturnal!
		if (attackerIn.charContainer.charPerkList[34]){
			if (timeOfDayWeatherScript.partOfDayCyle != (int)Enums.PartsOfDayCycle.Night){
				finalMeleeCTH -= Enums.nocturnalDaytimeCTHPenalty;
			}
		}
		
		//martial artist stuff
		if (attackerIn.charContainer.isMartialArtist){
			finalMeleeCTH += Enums.martialArtistCTHBonus;
		}
		
		if (defenderIn.charContainer.isMartialArtist){
			finalMeleeCTH -= Enums.martialArtistCTHBonus;
			
		}
		
		//for manual, we add 'melee weapon upgradebonus'
		finalMeleeCTH += thisMeleeWeaponIn.cthUpgradeBonus;
		
		//paralyzed stuff
		if (defenderIn.charContainer.isParalyzed){
			finalMeleeCTH += 30; 
		}
		
		
		// Clamping keeps the result between 5 and 95. With clampValuesIn false the raw value can
		// fall below 0 or exceed 100.
		if (clampValuesIn){
			//clamp to between 5 and 95
			if (finalMeleeCTH < 5){
				finalMeleeCTH = 5;
			}
			else if (finalMeleeCTH > 95){
				finalMeleeCTH = 95;
			}
		}

		return finalMeleeCTH;
		
	}//end of GetMeleeCTH method
	
	/// <summary>
	/// Melee damage with no random roll. It is the weapon damage scaled by melee skill
	/// effectiveness (skill 0), then by the tagged modifier if the defender is tagged.
	/// </summary>
	public float GetMeleeDamage (CharacterMainScript attackerIn, CharacterMainScript defenderIn, Item meleeWeaponIn){
		
		//builds on skill effectiveness (0 is melee ), and then factors in perk bonus and whether the target is tagged
		
		float rawDamage = 0;
		
		// For unarmed attacks (itemID 0), meleeDamageBonus is added to the base damage before
		// scaling. Other weapons are scaled by the attacker's blunt or bladed percentage.
		if (meleeWeaponIn.itemID == 0){ //unarmed is a special case because the damage stat, increases from skill, rather than vise versa
			rawDamage = (meleeWeaponIn.damage + attackerIn.charContainer.meleeDamageBonus) * attackerIn.charContainer.GetItemEffectivenessFromSkill (0);
		}
		else{
			
			//effectiveness is based off a static damage by the blunt or bladed damage percentage the character has
			
			if (meleeWeaponIn.damageType == 0){ //0 is blunt damage
				rawDamage = meleeWeaponIn.damage * attackerIn.charContainer.bluntDamagePercent * attackerIn.charContainer.GetItemEffectivenessFromSkill (0);
			}else{ //blade
				rawDamage = meleeWeaponIn.damage * attackerIn.charContainer.bladedDamagePercent * attackerIn.charContainer.GetItemEffectivenessFromSkill (0);
			}
			
		}
		
		if (defenderIn.charContainer.isTagged){
			rawDamage *=  Enums.taggedDamageModifier;
		}
		
		return rawDamage;
		
	}
	
	/// <summary>
	/// Fills adjacentTilesList with the eight neighbour offsets, going clockwise from (-1, -1):
	/// indices 0-2 are the y - 1 row, 3 is (1, 0), 4-6 run along the y + 1 row back to x - 1, and 7
	/// is (-1, 0). GetObstructedTiles returns indices in this order, so the order must not change.
	/// </summary>
	public void PopulateAdjacentTilesList (){
		
		adjacentTilesList = new List<Vector2>(8);

		//row 1
		Vector2 topLeft = new Vector2 (-1, -1);
		adjacentTilesList.Add (topLeft);

		Vector2 topMiddle = new Vector2 (0, -1);
		adjacentTilesList.Add (topMiddle);

		Vector2 topRight = new Vector2 (1, -1);
		adjacentTilesList.Add (topRight);

		//row 2
		Vector2 middleRight = new Vector2 (1, 0);
		adjacentTilesList.Add (middleRight);

		Vector2 bottomRight = new Vector2 (1, 1);
		adjacentTilesList.Add (bottomRight);

		//row 3
		Vector2 bottomMiddle = new Vector2 (0, 1);
		adjacentTilesList.Add (bottomMiddle);

		Vector2 bottomLeft = new Vector2 (-1, 1);
		adjacentTilesList.Add (bottomLeft);

		//row 4
		Vector2 middleLeft = new Vector2 (-1, 0);
		adjacentTilesList.Add (middleLeft);
	}

	/// <summary>
	/// Returns the adjacentTilesList indices of neighbours that are on the map and not walkable.
	/// The opponent's tile is skipped, and off-map neighbours never count as obstructed.
	/// </summary>
	public List<int> GetObstructedTiles (Vector2 occupiedTile, Vector2 opponentTile){
		List <int> obstructedTiles = new List<int>();
		//loop through all 8 positions around occupied tile
		
		for (int i = 0; i < 8; i ++){
			//here's the pos of a new tile
			int newTileXPos = (int)(occupiedTile.x + adjacentTilesList[i].x);
			int newTileZPos = (int)(occupiedTile.y + adjacentTilesList[i].y);

			// Example: occupied (0, 0) against opponent (1, 1) skips index 4 as the opponent.
			// Indices 0, 1, 2, 6 and 7 fall off the map, so only indices 3 and 5 are tested.
			if (newTileXPos == (int)opponentTile.x && newTileZPos == (int)opponentTile.y){ //if it's the target tile...
				continue;
			}
			
			//only do checks if this tile is ON THE MAP
			if (newTileXPos >= 0 && newTileXPos < mapDataScript.mapWidth){
				if (newTileZPos >= 0 && newTileZPos < mapDataScript.mapHeight){
					//not isWalkable is correct. iswalkable prohibits even between tile snipes (ie, run and gun)
					if (!mapDataScript.tileDataArray[newTileXPos, newTileZPos].isWalkable){
						obstructedTiles.Add(i);
					}
				}
			}
		}//end of loop
		
		return obstructedTiles;
	}//end of method
	
	
}//end of class
