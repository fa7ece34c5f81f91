/*
 * Holds a list of items and an amount of cash for a container. CheckIfAnyLootInContainer destroys
 * the container's game object once its list is empty, unless the container is flagged as fixed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LootContainerScript : MonoBehaviour {

	public List<Item> lootList = new List<Item>();

	public bool isFixedLootContainer;

	public int cash;

	public void DestroyThisObject () {
		Destroy(this.gameObject);
	}

	public void AddLootToContainer(List<Item> lootListIn) {
		// The caller's list is stored by reference, so later changes the caller makes to it show
		// up here.
		lootList = lootListIn;
	}

	public void CheckIfAnyLootInContainer() {
		if(lootList.Count < 1) {
			Debug.Log("LootContainerScript.CheckIfAnyLootInContainer. Number of loot items in container: " + lootList.Count + " is fixed loot container." + isFixedLootContainer);
			if(!isFixedLootContainer) {
				Destroy(this.gameObject);
			}	
		}
	}

	public void SetLootContainerCash (int cashAmtIn) {
		cash = cashAmtIn;
	}
}
