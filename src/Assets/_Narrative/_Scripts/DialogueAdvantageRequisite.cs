using UnityEngine;

/// <summary>
/// One condition that gates a dialogue option or advantage. requisiteID and requisiteQuantity mean
/// different things depending on requisiteType, so always read them together with the type.
/// </summary>
public class DialogueAdvantageRequisite {

	/// <summary>
	/// 0 = requires income
	/// 1 = requires item
	/// 2 = requires job skill
	/// 3 = requires combat skill
	/// 4 = requires XP for training
	/// 5 = time requirement (must be more or less than the value stored as requisite ID)
	/// 6 = specialty team member available
	/// 7 = disposition requirement - so the enemy won't accept the offer
	/// 8 = unit availability status - so certain unit types won't accept the advantage, eg a smart alec (sentinel)
	/// will only bribe animals and droids, whereas an unscrupulous georgie (lugger) will only accept
	/// a bribe if there are humans in the defending team to double-cross...
	/// 9 = difficulty of battle
	/// </summary>
	public int requisiteType;
	/// <summary>
	/// The minimum team size required to get this advantage. If the criminal team is smaller
	/// the advantage is not available.
	/// </summary>
	public int minimumTeamSize;
	/// <summary>
	/// The requisite I.d.
	/// When the requisiteType is 0, thiis is the amount of income needed.
	/// When the requisite type is 1, the first two numbers (eg 10) represent the category of the inventory object
	/// (initiate, drugs, weapons & ordinance, a.i.). The last number represents
	/// the type of consumable (alpha, beta, mu, etc).
	/// When the requisite type is 2, this represents the job skill type (medical, tech, etc).
	/// The requisite quantity will be the job skill type required (1, 2 or 3).
	/// When the requisite type is 3, this represents the combat skill index (see BaseEnemySkills).
	/// 4 is XP for training. Amount in quantity.
	/// 5 is time, so amount is the turn to be above or below. Quantity = 0 for less than, 1 = greater than.
	/// 6 = Specialty team member. The ID is represented as per the number of environment - Only the first digit is used, so Dormitory is 0,Sentinel section is 2, Explosives Lab is 5,
	/// and warehouse is 8.
	/// 7 = disposition requirement. Requisite ID is the disposition type, and the requisite quantity
	/// is the required amount of disposition to get this option at the available level. 
	/// 8 = Enemy team unit type - the ID is the type of unit and the quantity is how many meet the requirement.
	/// 9 = Enemy team difficulty rating. ID is the type of difficulty rating, eg threat. Then the quantity is how much they need to be above to access the advantage. See
	/// DialoguerScript.CheckDialogueAdvantageAvailable for more information on the type of difficulty
	/// rating that's checked and how that function returns whether the requirement is
	/// satisfied.
	/// 10 = Status condition of a friendly team member.
	/// 11 = Related to resident alien status.
	/// 12 = Requires specific story trigger item (eg probe plans)
	/// </summary>
	public int requisiteID;
	/// <summary>
	/// The requisite quantity. See requisiteID for more information..
	/// </summary>
	public int requisiteQuantity;
	
	/// <summary>
	/// minimumTeamSize defaults to 1, so a requisite built without it never blocks a team that has
	/// at least one member. DialogueLink builds a placeholder requisite by passing -1 for type, ID
	/// and quantity.
	/// </summary>
	public DialogueAdvantageRequisite (int requisiteTypeIn, int requisiteIDIn, int requisiteQuantityIn, 
	                                   int minimumTeamSizeIn = 1){
		
		// Values are stored exactly as given. Nothing here checks that the ID and quantity make
		// sense for the type.
		requisiteType = requisiteTypeIn;
		minimumTeamSize = minimumTeamSizeIn;
		requisiteID = requisiteIDIn;
		requisiteQuantity = requisiteQuantityIn;

	}
}
