/*
 * A serializable description of one way to use an item: its name, type, AP cost, number of uses
 * and effect, its hit, critical and damage adjustments, and the perk and status effect tied to it.
 */
using UnityEngine;

[System.Serializable]
public class ItemUseMode{

	public string useModeName;
	public int useModeType;
	public int apCost;
	public int numberOfUses;
	public ItemEffect itemEffect;
	public float chanceToHitModifier;
	public float criticalAdjustment;
	public float damageModifier;
	public int requisitePerk;
	public int statusEffect;

	/// <summary>
	/// This short form fills the three extra fields with defaults: damageModifier is 1, and
	/// requisitePerk and statusEffect are both -1.
	/// </summary>
	public ItemUseMode(string useModeNameIn, int useModeTypeIn, int apCostIn, int numberOfUsesIn, ItemEffect itemEffectIn, float chanceToHitModifierIn, float criticalAdjustmentIn){

		useModeName = useModeNameIn;
		useModeType = useModeTypeIn;
		apCost = apCostIn;
		numberOfUses = numberOfUsesIn;
		itemEffect = itemEffectIn;
		chanceToHitModifier = chanceToHitModifierIn;
		criticalAdjustment = criticalAdjustmentIn;
		damageModifier = 1f;
		requisitePerk = -1;
		statusEffect = -1;
	}
	/// <summary>
	/// This long form sets all ten fields directly from its arguments.
	/// </summary>
	public ItemUseMode(string useModeNameIn, int useModeTypeIn, int apCostIn, int numberOfUsesIn, ItemEffect itemEffectIn, float chanceToHitModifierIn, float criticalAdjustmentIn, float damageModifierIn, int requisitePerkIn, int statusEffectIn){

		useModeName = useModeNameIn;
		useModeType = useModeTypeIn;
		apCost = apCostIn;
		numberOfUses = numberOfUsesIn;
		itemEffect = itemEffectIn;
		chanceToHitModifier = chanceToHitModifierIn;
		criticalAdjustment = criticalAdjustmentIn;
		damageModifier = damageModifierIn;
		requisitePerk = requisitePerkIn;
		statusEffect = statusEffectIn;
	}
}
