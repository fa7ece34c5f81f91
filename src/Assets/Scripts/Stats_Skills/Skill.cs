using UnityEngine;

[System.Serializable]
public class Skill {

	public int baseSkillValue;
	public int gainedSkillValue;
	public int facilitySkillBonus;
	public int equipmentSkillBonus;
	public int finalSkillValue;
	public float skillToNextLevelAmount;
	

	//CONSTRUCTOR
	public Skill(int baseSkillValueIn, int gainedSkillValueIn, int skillValueModifierIn, float skillToNextLevelAmountIn) {

		baseSkillValue = baseSkillValueIn;
		gainedSkillValue = gainedSkillValueIn;
		facilitySkillBonus = skillValueModifierIn;
		equipmentSkillBonus = 0;
		// FINAL VALUE HERE IS THE PLAIN SUM WITH NO DIFFICULTY MULTIPLIER. IT STAYS UNSCALED UNTIL
		// RecalculateFinalSkillValue IS CALLED.
		finalSkillValue = baseSkillValue + gainedSkillValue + facilitySkillBonus + equipmentSkillBonus;
		skillToNextLevelAmount = skillToNextLevelAmountIn;

	}

	//CONSTRUCTOR USED TO SET BASE SKILL VALUES AS DIFFICULTY CHANGES, ETC
	public Skill(int gainedSkillValueIn) {

		// EVERY OTHER FIELD KEEPS ITS DEFAULT OF 0, SO finalSkillValue IS 0 UNTIL RECALCULATED.
		gainedSkillValue = gainedSkillValueIn;

	}

	//DIVIDER METHOD FOR RECALCULATING FINAL SKILL VALUES AS CIRCUMSTANCE CHANGES
	public void RecalculateFinalSkillValue(float skillDifficultyMultiplierIn) {

		// THE CAST DROPS THE FRACTION, E.G. A SUM OF 15 TIMES 0.9 IS 13.5 AND GIVES 13.
		finalSkillValue = (int)((baseSkillValue + gainedSkillValue + facilitySkillBonus + equipmentSkillBonus) * skillDifficultyMultiplierIn);
	}

	//ADDITION METHOD FOR ADDING INCRIMENTS OF SKILL TO SKILL THAT ARE GAINED THROUGH TRAINING, EXPERIENCE, ETC
	public void IncreaseSkill(float increaseAmt) {

		// ONLY THE PROGRESS AMOUNT GROWS. gainedSkillValue AND finalSkillValue ARE NOT CHANGED
		// HERE.
		skillToNextLevelAmount += increaseAmt;

	}

}
