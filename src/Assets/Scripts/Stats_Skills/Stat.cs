/*
 * Holds one character stat as separate parts and combines them into finalStatValue. The
 * constructors only set fields. The value derived from the parts comes only from
 * CalculateFinalStatValue, which must be called again after any part changes.
 */
using UnityEngine;

[System.Serializable]
public class Stat {

	public int baseStatValue;
	public int injuryStatPenalty;
	public int facilityStatBonus;
	public int equipmentStatBonus;
	public int relationshipModifier;
	public int finalStatValue;

	//CONSTRUCTOR
	public Stat(int baseStatValueIn, int permStatModifierIn, int equipmentStatBonusIn, int injuryStatPenaltyIn, int finalStatValueIn) {
		baseStatValue = baseStatValueIn;
		equipmentStatBonus = equipmentStatBonusIn;
		injuryStatPenalty = injuryStatPenaltyIn;
		facilityStatBonus = 0;
		relationshipModifier = 0;
		finalStatValue = finalStatValueIn;
	}

	//CONSTRUCTOR FOR WHEN STATS GET ADJUSTED UP AND DOWN.
	public Stat(int baseStatValueIn) {
		baseStatValue = baseStatValueIn;
		injuryStatPenalty = 0;
		facilityStatBonus = 0;
		relationshipModifier = 0;
		equipmentStatBonus = 0;
		finalStatValue = baseStatValue;

	}

	//CONSTRUCTOR FOR WHEN STATS GET RESET TO 0
	public Stat() {
		baseStatValue = 0;
		injuryStatPenalty = 0;
		facilityStatBonus = 0;
		equipmentStatBonus = 0;
		relationshipModifier = 0;
		finalStatValue = 0;
	}

	//DIVIDER METHOD FOR RECALCULATING FINAL STAT VALUES
	public void CalculateFinalStatValue(bool hasBoozeIn) {

		// With booze, the injury penalty is left out. For example, base 10, facility 2, equipment
		// 1, relationship 0 and injury 3 give 10 without booze and 13 with it.
		if (!hasBoozeIn) {

			finalStatValue = baseStatValue + facilityStatBonus + equipmentStatBonus + relationshipModifier - injuryStatPenalty;

		} else {

			finalStatValue = baseStatValue + facilityStatBonus + equipmentStatBonus + relationshipModifier;
		}
	}

}
