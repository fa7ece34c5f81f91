/*
 * A serializable upgrade table for one weapon type. It holds lists of upgrade types, maximum
 * upgrade levels, minimum crafting skill per tier and workshop level required. It also holds the
 * fixed amount each tier adds for damage, range, hit chance, critical hits, reload AP, clip size,
 * durability, spread, melee special and armour damage.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class WeaponUpgradeData {

	public int weaponType;
	public List<int> upgradeTypes;
	public List<int> maxUpgradeLevel;
	public List<int> minCraftingSkillByTier;
	public List<int> workshopLevelRequired;
	public float damageMultiplierPerTier;
	public int effectiveRangeIncreasePerTier;
	public int bonusCTHIncreasePerTier;
	public int criticalHitBonusPerTier;
	public int reloadAPReductionPerTier;
	public int clipSizeIncreasePerTier;
	public float durabilityBonusPerTier; 
	public int spreadAngleIncreasePerTier;
	public int meleeSpecialIncreasePerTier;
	public int armourDamageIncreasePerTier;

	/// <summary>
	/// Each argument maps to one field, except that the workshop-level list comes last and the
	/// argument named clipSizeMultiplier is stored in clipSizeIncreasePerTier. The lists are kept
	/// by reference, so later changes to the caller's lists show up here.
	/// </summary>
	public WeaponUpgradeData (int weaponTypeIn, List<int> upgradeTypesIn, List<int> maxUpgradeLevelsIn, List<int> minCraftingSkillByTierIn, float damageMultiplierByTierIn, int effectiveRangeIncreasePerTierIn, int bonusCTHIncreasePerTierIn, int criticalHitBonusPerTierIn, int reloadAPReductionPerTierIn, int clipSizeMultiplierPerTierIn, float durabilityBonusPerTierIn, int spreadAngleIncreasePerTierIn, int meleeSpecialIncreasePerTierIn, int armourDamageIncreasePerTierIn, List<int> workshopLevelRequiredIn){

		weaponType = weaponTypeIn;
		upgradeTypes = upgradeTypesIn;
		maxUpgradeLevel = maxUpgradeLevelsIn;
		minCraftingSkillByTier = minCraftingSkillByTierIn;
		damageMultiplierPerTier = damageMultiplierByTierIn;
		effectiveRangeIncreasePerTier = effectiveRangeIncreasePerTierIn;
		bonusCTHIncreasePerTier = bonusCTHIncreasePerTierIn;
		criticalHitBonusPerTier = criticalHitBonusPerTierIn;
		reloadAPReductionPerTier = reloadAPReductionPerTierIn;
		clipSizeIncreasePerTier = clipSizeMultiplierPerTierIn;
		durabilityBonusPerTier = durabilityBonusPerTierIn;
		spreadAngleIncreasePerTier = spreadAngleIncreasePerTierIn;
		meleeSpecialIncreasePerTier = meleeSpecialIncreasePerTierIn;
		armourDamageIncreasePerTier = armourDamageIncreasePerTierIn;
		workshopLevelRequired = workshopLevelRequiredIn;
	}
}
