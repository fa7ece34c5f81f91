/*
 * Groups one gang member's equipment as plain integers: a weapon for each range band, explosive
 * and healing levels with their counts, and an armour bonus. The constructor copies each argument
 * into the matching field and does not check any ranges.
 */
using UnityEngine;

[System.Serializable()]
public class GangMemberEquipmentLoadout
{
	public int meleeWeapon;
	public int closeCombatFirearm;
	public int generalFirearm;
	public int longRangeFirearm;
	public int explosivesLevel;
	public int explosivesCount;
	public int healingLevelBonus;
	public int healingCount;
	public int armourLevelBonus;

	public GangMemberEquipmentLoadout(int meleeWeaponIn, int closeCombatFirearmIn, int generalFirearmIn, int longRangeFirearmIn, int explosivesLevelIn, int explosivesCountIn, int healingLevelBonusIn, int healingCountIn, int armourLevelBonusIn)
	{
		meleeWeapon = meleeWeaponIn;
		closeCombatFirearm = closeCombatFirearmIn;
		generalFirearm = generalFirearmIn;
		longRangeFirearm = longRangeFirearmIn;
		explosivesLevel = explosivesLevelIn;
		explosivesCount = explosivesCountIn;
		healingLevelBonus = healingLevelBonusIn;
		healingCount = healingCountIn;
		armourLevelBonus = armourLevelBonusIn;
	}
}
