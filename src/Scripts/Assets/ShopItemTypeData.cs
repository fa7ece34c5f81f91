using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The constructor keeps the caller's lists themselves, so later changes to them show up here.
/// </summary>
public class ShopItemTypeData {	//Store information that all items of a given ItemType will share

	public List<int> maxItemTier;
	public List<int> noItemsToGenerate;
	public List<int> itemTypeKeyItemIDs;

	public ShopItemTypeData(List<int> maxItemTierIn, List<int> noItemsToGenerateIn, List<int> itemTypeKeyItemsIn) {
		maxItemTier = maxItemTierIn;
		noItemsToGenerate = noItemsToGenerateIn;
		itemTypeKeyItemIDs = itemTypeKeyItemsIn;
	}
}
