/*
 * Holds the six values describing an item effect, each set directly by the constructor: type,
 * amount, chance, duration, and an X by Y size.
 */
using UnityEngine;

public class ItemEffect{
	
	public int effectType;
	public float effectAmount;
	public int effectChance;
	public int effectDuration;
	public int effectXSize;
	public int effectYSize;

	public ItemEffect(int effectTypeIn, float effectAmountIn, int effectChanceIn, int effectDurationIn, int effectXSizeIn, int effectYSizeIn){
		effectType = effectTypeIn;
		effectAmount = effectAmountIn;
		effectChance = effectChanceIn;
		effectDuration = effectDurationIn;
		effectXSize = effectXSizeIn;
		effectYSize = effectYSizeIn;
	}

}
