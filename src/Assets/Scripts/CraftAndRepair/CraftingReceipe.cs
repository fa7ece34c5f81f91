/*
 * A serializable record of one crafting recipe: the item it makes and how many, the skill,
 * facility and facility level it needs, its crafting time, its component item IDs with the amounts
 * required, and an icon index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CraftingReceipe {

	public string craftedItemName;
	public int receipeID;
	public int craftedItemId;
	public int numberOfItemsCreated;
	public int craftingSkillRequired;
	public int requiredFacilityID;
	public int requiredFacilityLevel;
	public float craftingTime;
	public List<int> componentsItemIdList;
	public List<int> componentAmountRequiredList;
	public int itemLevel;
	public int itemType;
	public string craftedItemDescription;
	public int activeIconNumber;


	/// <summary>
	/// Copies each argument into its field. The argument named for a workshop level is stored in
	/// requiredFacilityID. Both component lists are kept by reference, so later changes to the
	/// caller's lists show through here.
	/// </summary>
	public CraftingReceipe(string craftedItemNameIn, int reciepeIDIn, int craftedItemIdIn, int itemTypeIn, int itemLevelIn, int numberOfItemsCreatedIn, int craftingSkillRequiredIn, int workshopLevelRequiredIn, int requiredFacilityLevelIn, float craftingTimeIn, List<int> componentItemIdListIn, List<int> componentsRequiredIn, string craftedItemDescriptionIn, int activeIconNumberIn){
		craftedItemName = craftedItemNameIn;
		receipeID = reciepeIDIn;
		craftedItemId = craftedItemIdIn;
		itemType = itemTypeIn;
		itemLevel = itemLevelIn;
		numberOfItemsCreated = numberOfItemsCreatedIn;
		craftingSkillRequired = craftingSkillRequiredIn;
		requiredFacilityID = workshopLevelRequiredIn;
		requiredFacilityLevel = requiredFacilityLevelIn;
		craftingTime = craftingTimeIn;
		componentsItemIdList = componentItemIdListIn;
		componentAmountRequiredList = componentsRequiredIn;
		craftedItemDescription = craftedItemDescriptionIn;
		activeIconNumber = activeIconNumberIn;
	}
}
