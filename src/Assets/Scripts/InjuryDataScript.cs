/*
 * Holds the injury table and runs the injury rules for the party: it adds a random injury,
 * downgrades or removes one, pays a doctor, or self-treats with a dice roll. InitialiseInjuryData
 * builds injuryData as six lists, one per stat, each holding level 1 to 3 templates at index
 * level-1. Nearly every other method indexes that table by injuryStat and injuryLevel, so it must
 * be filled first. Treatment methods change a CharacterContainer's charInjuries list, then call
 * gameDataScript to recalculate the character, spend cash or supplies, pass game time and refresh
 * the injury UI. The two Get...Requirements methods build rich-text summaries and a pass flag for
 * doctor and self-treatment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InjuryDataScript : MonoBehaviour
{
    /// <summary>
    /// Source of cash, inventory, party skills and facility levels, and the route to the UI
    /// manager; every treatment path reads or writes through it.
    /// </summary>
    public GameDataScript gameDataScript;

    /// <summary>
    /// Outcome values are cast to int and used as indexes into outcomeHeaderStrings, so the enum
    /// order and that list's order must stay aligned.
    /// </summary>
    public enum SelfTreatmentOutcomes
    {
        CriticalFailure,
        NoChange,
        ReduceInjury,
        RemoveInjury
    }

    /// <summary>
    /// Set true by GetMedicalAssistanceForInjury and false by DoSomeDIYHealthcare, so it reflects
    /// whichever treatment path ran last.
    /// </summary>
    public bool wasInjuryTreatedByDoc = false;

    /// <summary>
    /// Full heal-down time per level, at index level-1: 2, 4 and 6 days in minutes (2880, 5760,
    /// 8640). It is static so InjuryV2.UpgradeInjury can reset its timer without a reference to
    /// this script.
    /// </summary>
    public static List<int> injuryDowngradeMinutes = new List<int>() { (24 * 2 * 60), (24 * 4 * 60), (24 * 6 * 60) };

    /// <summary>
    /// Doctor price grows linearly with level: a level 2 injury costs 2 * 200 = 400.
    /// </summary>
    public int injuryTreatmentCostPerLevel = 200;

    /// <summary>
    /// Treatment time also grows linearly with level. DIY treatment reuses this same figure, so a
    /// level 3 injury takes 180 minutes either way.
    /// </summary>
    public int minutesForDocToTreatInjuryPerLevel = 60;

    /// <summary>
    /// Surgery facility level needed to self-treat, indexed by injury level - 1: level 1 needs 1,
    /// level 2 needs 3, level 3 needs 4.
    /// </summary>
    public List<int> selfTreatmentSurgeryLevelsForInjury = new List<int>() { 1, 3, 4 };

    /// <summary>
    /// Medicine skill threshold per injury level, at index level-1. It gates self-treatment in
    /// GetSelfTreatmentRequirementsString and is the divisor in the DIY success score.
    /// </summary>
    public List<int> medicineSkillByInjuryLevelList = new List<int>() { 25, 50, 75 };

    /// <summary>
    /// The outer index is the injury stat (0 to 5, in the order InitialiseInjuryData adds them);
    /// the inner index is level-1. Entries are templates that callers copy, not per-character
    /// state.
    /// </summary>
    public List<List<InjuryV2>> injuryData;

    public List<string> outcomeHeaderStrings = new List<string>() { "CRITICAL FAILURE!", "NO IMPROVEMENT", "INJURY STABILISED", "INJURY TREATED" };

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Picks a random stat from those whose injury is not already level 3, then either raises the
    /// existing injury on that stat by one level or adds a fresh level 1 copy of its template. The
    /// same list is changed and returned. At least one stat must be below level 3: with all six
    /// maxed, viableInjuries is empty and indexing it throws.
    /// </summary>
    public List<InjuryV2> AddInjuryToCharacter(List<InjuryV2> charInjuriesIn)
    {
        // Stat indexes 0 to 5, matching the six lists in injuryData.
        List<int> viableInjuries = new List<int>() { 0, 1, 2, 3, 4, 5 };
        int j = 0;
        for (int i = 0; i < charInjuriesIn.Count; i++)
        {
            if (charInjuriesIn[i].injuryLevel == 3)//if level is 3 that's the highest level - remove non -high injuries
            {
                for (j = 0; j < viableInjuries.Count; j++)
                {
                    if (viableInjuries[j] == charInjuriesIn[i].injuryStat)
                    {
                        viableInjuries.RemoveAt(j);
                    }
                }
            }
        }
        Debug.Log("InjuryDataScript.AddInjuryToCharacter. Number of viable injuries: " + viableInjuries.Count);
        // Unity's integer Random.Range excludes the upper bound, so the result is always a valid
        // index into viableInjuries.
        int newInjuryArrayPos = UnityEngine.Random.Range(0, viableInjuries.Count);
        int newInjuryPos = viableInjuries[newInjuryArrayPos];
        bool injuryOfStatTypeAlreadyPresent = false;

        for (j = 0; j < charInjuriesIn.Count; j++)
        {
            InjuryV2 thisInjury = charInjuriesIn[j];
            if (thisInjury.injuryStat == newInjuryPos)
            {
                // Index injuryLevel, not level-1, is the next level's template. For example, a
                // level 1 wrist injury reads index 1, "Fractured Wrist". The chosen stat is below
                // level 3, so the index stays in range.
                string tempString = injuryData[thisInjury.injuryStat][thisInjury.injuryLevel].injuryName;

                thisInjury.UpgradeInjury(tempString);
                
                injuryOfStatTypeAlreadyPresent = true;                
            }
        }
        if (injuryOfStatTypeAlreadyPresent == false)
        {
            // Copies the template so that later upgrades change this character's injury and not
            // the shared table.
            charInjuriesIn.Add(new InjuryV2(injuryData[newInjuryPos][0]));
        }
        return charInjuriesIn;
    }

    /// <summary>
    /// Returns a new copy of the template one level lower. Level L sits at index L-1, so L-2 is
    /// level L-1; for level 3, index 1 gives the level 2 template. Level 1 would index -1, which is
    /// why ReduceInjuryLevel handles level 1 itself.
    /// </summary>
    public InjuryV2 GetDowngradedInjury(InjuryV2 injuryToDowngradeIn)
    {
        InjuryV2 injuryToHave = new InjuryV2(injuryData[injuryToDowngradeIn.injuryStat][injuryToDowngradeIn.injuryLevel - 2]);
        return injuryToHave;
    }

    public void ReduceInjuryLevel(CharacterContainer thisCharContainerIn, int injuryPositionIn)
    {
        Debug.Log("InjuryDataScript.ReduceInjuryLevel. Method called. Reducing injury for " + thisCharContainerIn.characterName + " at pos: " + injuryPositionIn);

        if (thisCharContainerIn.charInjuries[injuryPositionIn].injuryLevel == 1)//level one is the lowest. So delete entirely.
        {
            Debug.Log("InjuryDataScript.ReduceInjuryHealTime. Injury " + injuryPositionIn + " is: " + thisCharContainerIn.charInjuries[injuryPositionIn].injuryName + " has been healed");

            thisCharContainerIn.charInjuries.RemoveAt(injuryPositionIn);
        }
        else
        {
            Debug.Log("GameDataScript.ReduceInjuryHealTime. Injury " + injuryPositionIn + " is: " + thisCharContainerIn.charInjuries[injuryPositionIn].injuryName + " has been downgraded");

            InjuryV2 newTidyedUpInjury = GetDowngradedInjury(thisCharContainerIn.charInjuries[injuryPositionIn]);
            Debug.Log("GameDataScript.ReduceInjuryHealTime. Downgraded injury name is: " + newTidyedUpInjury.injuryName + " level: " + newTidyedUpInjury.injuryLevel);

            // The downgraded copy is appended, not put back at the same position, so later
            // injuries shift down by one and injuryPositionIn no longer points at it. Its timer is
            // the lower level's full template time.
            thisCharContainerIn.charInjuries.RemoveAt(injuryPositionIn);
            thisCharContainerIn.charInjuries.Add(newTidyedUpInjury);
        }
    }

    /// <summary>
    /// Writes each injury's level as the penalty on the stat it affects; stats with no injury are
    /// not written here. The &lt; 6 check keeps the index within the six stats.
    /// </summary>
    public void CalculateInjuryPenalties(CharacterContainer thisCharContainerIn)
    {
        for (int i = 0; i < thisCharContainerIn.charInjuries.Count; i++)
        {
            InjuryV2 thisInjury = thisCharContainerIn.charInjuries[i];
            if (thisCharContainerIn.charInjuries[i].injuryStat < 6)
            {
                thisCharContainerIn.charStatsList[thisInjury.injuryStat].injuryStatPenalty = thisInjury.injuryLevel;
            }
        }
    }

    public string GetInjuryName(int injuryStatIn, int injuryLevelIn)
    {
        return injuryData[injuryStatIn][injuryLevelIn].injuryName;
    }

    /// <summary>
    /// treatedByDocIn only matters in the final case, where it picks the doctor text over the
    /// self-treatment text. Any outcome value other than the first three reaches that case.
    /// </summary>
    public string GetOutcomeInformationString(int outcomeIn, bool treatedByDocIn)
    {
        if (outcomeIn == (int)SelfTreatmentOutcomes.CriticalFailure)
        {
            return "It was all going so well. Then there was the slipped scalpel, followed by an over enthuasiastic application of a telescoping hammer. We won't even mention what happened with the bone saw. As a result of these mishap, the severity of your injury has increased.";
        }
        else if (outcomeIn == (int)SelfTreatmentOutcomes.NoChange)
        {
            return "It looked so much easier on Youtube. Despite a couple of minor mishaps, your condition hasn't worsened, though you aren't any better off.";
        }
        else if (outcomeIn == (int)SelfTreatmentOutcomes.ReduceInjury)
        {
            return "Not bad. Not bad at all. You've made a pretty good go of it, managing to stabilise the injury and reduce its severity.";
        }
        else if (treatedByDocIn == true)
        {
            return "Doc's swearing, an inventive anatomy based, invective stream steadily grows as he becomes increasingly tippled. After lots of squinting, some staggering, and anxious inhalations between clenched teeth when things get serious, Doc proclaims you fit and well. Time to hit the streets.";
        }
        else
        {
            return "Impressive. You've managed to completely treat the injury. Time to hit the streets.";
        }
    }

    /// <summary>
    /// Pays the doctor to remove the injury outright, whatever its level; if cash is short, nothing
    /// happens and no message is shown. The injury is removed before RecalculateCharacter so that
    /// the rebuilt stats drop its penalty.
    /// </summary>
    public void GetMedicalAssistanceForInjury(CharacterContainer injuredCharacterContainerIn, int injuryPositionIn)
    {
        Debug.Log("UIManagerScript.GetMedicalAssistanceForInjury. Method called.");

        InjuryV2 injuryToTreatIn = injuredCharacterContainerIn.charInjuries[injuryPositionIn];

        int costOfTreatment = GetDocInjuryTreatmentCost(injuryToTreatIn);

        if (costOfTreatment <= gameDataScript.cash)
        {
            int timeToTreat = GetDocInjuryTreatmentTime(injuryToTreatIn);

            wasInjuryTreatedByDoc = true;
            // The doctor route gives a quarter of the skill gain a DIY attempt by position 0
            // earns: level * medicineSkillGainPerInjuryLevel / 4, computed in float so a small
            // level doesn't truncate to zero.
            float medicineSkillGain = (float)injuryToTreatIn.injuryLevel * Enums.medicineSkillGainPerInjuryLevel / 4f;

            gameDataScript.IncreaseSkillAmountToNextLevel(5, medicineSkillGain);

            injuredCharacterContainerIn.charInjuries.RemoveAt(injuryPositionIn);

            gameDataScript.ReduceCash(costOfTreatment);
            gameDataScript.uiManagerScript.UpdatePlayerCashLabel();
            gameDataScript.RecalculateCharacter(injuredCharacterContainerIn, true);

            gameDataScript.uiManagerScript.PassTime(timeToTreat, 2);

            gameDataScript.uiManagerScript.injuryUIManager.RefreshCharacterInjuries(false);
            // The outcome on this path is always RemoveInjury, and passing true selects the
            // doctor's text.
            gameDataScript.uiManagerScript.injuryUIManager.HandleTreatmentOutcome(outcomeHeaderStrings[(int)SelfTreatmentOutcomes.RemoveInjury], GetOutcomeInformationString((int)SelfTreatmentOutcomes.RemoveInjury, true));
            gameDataScript.uiManagerScript.UpdateCharacterUI();
        }
    }

    /// <summary>
    /// Builds the cash and time lines shown for doctor treatment; the flag is false only when cash
    /// is below the cost. A shortfall wraps the cost in a Unity rich-text red colour tag, with the
    /// current balance in brackets.
    /// </summary>
    public StringBoolObject GetDocTreatmentRequirements(InjuryV2 injuryIn)
    {
        string returnString = string.Empty;
        bool meetsRequirements = true;

        //Money
        int costOfTreatment = GetDocInjuryTreatmentCost(injuryIn);

        if (gameDataScript.cash >= costOfTreatment)
        {
            returnString += "Cash: €" + costOfTreatment + " (€" + gameDataScript.cash + ")\n";
        }
        else
        {
            returnString += "Cash: <color=red>€" + costOfTreatment + "</color> (€" + gameDataScript.cash + ")\n ";
            meetsRequirements = false;
        }

        //Time
        returnString += "Time: " + GetDocInjuryTreatmentTime(injuryIn) + " minutes";

        StringBoolObject returnObject = new StringBoolObject(returnString, meetsRequirements);

        return returnObject;
    }

    /// <summary>
    /// Same price rule as the InjuryV2 overload, with the injury looked up from the character's
    /// list.
    /// </summary>
    public int GetDocInjuryTreatmentCost(CharacterContainer injuredCharacterContainerIn, int injuryPositionIn)
    {
        int costToTreatInjury = injuredCharacterContainerIn.charInjuries[injuryPositionIn].injuryLevel * injuryTreatmentCostPerLevel;

        return costToTreatInjury;
    }

    public int GetDocInjuryTreatmentCost(InjuryV2 injuryIn)
    {
        int costToTreatInjury = injuryIn.injuryLevel * injuryTreatmentCostPerLevel;

        return costToTreatInjury;
    }

    public int GetDocInjuryTreatmentTime(InjuryV2 injuryIn)
    {
        int timeToTreatInjury = injuryIn.injuryLevel * minutesForDocToTreatInjuryPerLevel;

        return timeToTreatInjury;
    }

    /// <summary>
    /// Self-treatment spends one medical supply, credits medicine skill, rolls for an outcome, then
    /// passes time and refreshes the UI. The supply and the skill gain are taken before the roll,
    /// so they are spent whatever the result.
    /// </summary>
    public void DoSomeDIYHealthcare(CharacterContainer injuredCharacterContainerIn, int injuryPositionIn)
    {
        Debug.Log("InjuryDataScript.DoSomeDIYHealthcare. Method called");

        InjuryV2 injuryToTreat = injuredCharacterContainerIn.charInjuries[injuryPositionIn];

        wasInjuryTreatedByDoc = false;

        int medicalSuppliesNeeded = 1;
        // Finds the first stack of item 46 in inventory 0. The Vector3's x, y and z are passed
        // back as the three coordinates of the stack to reduce.
        Vector3 firstItemPosition = gameDataScript.GetPositionOfItemIdInInventory(0, 46);
        gameDataScript.ReduceInventoryItemAmount((int)firstItemPosition.x, (int)firstItemPosition.y, (int)firstItemPosition.z, medicalSuppliesNeeded);//using the first position in the inventory that's Medical Supplies

        Debug.Log("InjuryDataScript.DoSomeDIYHealthcare. Method called. Medical supplies required: " + medicalSuppliesNeeded + " /");

        // Removes stacks left at zero by the deduction above.
        gameDataScript.ClearZeroCountItems(0);

        Vector2 highestMedicineSkillPositionAndValue = new Vector2(-1, -1);

        highestMedicineSkillPositionAndValue = gameDataScript.GetHighestPartySkillLevelPositionAndValue(5, true, false);

        // If the lookup reports no character (x == -1), the first ally's own skill value is used
        // and that ally is treated as the user.
        if (highestMedicineSkillPositionAndValue.x == -1)
        {
            highestMedicineSkillPositionAndValue.x = 0;
            highestMedicineSkillPositionAndValue.y = gameDataScript.allAlliesContainerList[0].charSkillList[5].finalSkillValue;
        }

        int medSkillLevel = (int)highestMedicineSkillPositionAndValue.y;
        int medicalSuppliesUser = (int)highestMedicineSkillPositionAndValue.x;

        int timeToTreatInjury = GetDocInjuryTreatmentTime(injuryToTreat);

        float medicineSkillGain = 0f;
        // The gain is full when position 0 does the treating and half for anyone else: with a gain
        // per level of g, a level 2 injury gives 2g or g.
        if (medicalSuppliesUser == 0)
        {
            medicineSkillGain = injuryToTreat.injuryLevel * Enums.medicineSkillGainPerInjuryLevel;
        }
        else
        {
            medicineSkillGain = ((float)injuryToTreat.injuryLevel * (float)Enums.medicineSkillGainPerInjuryLevel) / 2;
        }

        gameDataScript.IncreaseSkillAmountToNextLevel(5, medicineSkillGain);

        float minimumMedicalSkillToTreatInjury = GetMinimumMedicineSkillToTreatInjury(injuryToTreat);
        // This is float division, since the minimum is a float. Example: skill 40 on a level 2
        // injury (minimum 50) gives 40/50*50 = 40, and the removal score is (int)(40/1.5) = 26.
        // Skill at twice the minimum gives 100, so every roll does at least as well as a
        // reduction.
        int scoreForNoChangeOrBetter = (int)((medSkillLevel / minimumMedicalSkillToTreatInjury) * 50);
        int scoreForRemoveInjury = (int)(scoreForNoChangeOrBetter / 1.5f);

        Debug.Log("UIManagerScript.DoSomeDIYHealthcare. skill for 50 chance of success of reduce: " + scoreForNoChangeOrBetter + " med skill: " + medSkillLevel + " full heal score: " + scoreForRemoveInjury);

        // Rolls 1 to 100 inclusive. The checks run from the best outcome down, so a roll at or
        // below the removal score is taken first; in the example above, 1-26 removes and 27-40
        // reduces.
        int diceRoll = UnityEngine.Random.Range(1, 101);
        if (scoreForRemoveInjury >= diceRoll)
        {
            HandleDIYHealthcareOutcome(injuredCharacterContainerIn, injuryToTreat, injuryPositionIn, (int)SelfTreatmentOutcomes.RemoveInjury);
        }
        else if (scoreForNoChangeOrBetter >= diceRoll)
        {
            HandleDIYHealthcareOutcome(injuredCharacterContainerIn, injuryToTreat, injuryPositionIn, (int)SelfTreatmentOutcomes.ReduceInjury);

        }
        else if (injuryToTreat.injuryLevel != 3)//level 3 is the hardest to fail. So you always get a reduce for that one
        {
            // Random.Range(0, 101) gives 0 to 100, so 81 to 100 (20 of 101 values) is a critical
            // failure and the rest give no change.
            if (UnityEngine.Random.Range(0, 101) > 80)
            {
                HandleDIYHealthcareOutcome(injuredCharacterContainerIn, injuryToTreat, injuryPositionIn, (int)SelfTreatmentOutcomes.CriticalFailure);
            }
            else
            {
                HandleDIYHealthcareOutcome(injuredCharacterContainerIn, injuryToTreat, injuryPositionIn, (int)SelfTreatmentOutcomes.NoChange);
            }
        }
        else
        {
            // A failed roll on a level 3 injury never reaches the critical-failure roll, so it
            // cannot be pushed past the top level.
            HandleDIYHealthcareOutcome(injuredCharacterContainerIn, injuryToTreat, injuryPositionIn, (int)SelfTreatmentOutcomes.NoChange);
        }

        gameDataScript.uiManagerScript.PassTime(timeToTreatInjury, 2);

        gameDataScript.uiManagerScript.injuryUIManager.RefreshCharacterInjuries(false);
        gameDataScript.uiManagerScript.UpdateCharacterUI();
    }

    /// <summary>
    /// Applies the chosen outcome, shows its header and text, then recalculates the character.
    /// NoChange alters nothing but still shows its message. CriticalFailure upgrades the injury in
    /// place, using the next level's name from injuryData[stat][level]. DoSomeDIYHealthcare only
    /// picks CriticalFailure below level 3, so that lookup and UpgradeInjury's timer index stay in
    /// range.
    /// </summary>
    public void HandleDIYHealthcareOutcome(CharacterContainer injuredCharContainerIn, InjuryV2 injuryToAddressIn, int injuryPositionIn, int outcomeIn)
    {
        Debug.Log("InjuryDataScript.SelfTreatInjury. Method called. Character " + injuredCharContainerIn.characterName + " /injury: " + injuryToAddressIn.injuryName + " outcome: " + outcomeIn);

        if (outcomeIn == (int)SelfTreatmentOutcomes.RemoveInjury)
        {
            injuredCharContainerIn.charInjuries.RemoveAt(injuryPositionIn);
        }
        else if (outcomeIn == (int)SelfTreatmentOutcomes.ReduceInjury)
        {
            // ReduceInjuryLevel either deletes a level 1 injury or moves its downgraded copy to
            // the end of the list.
            ReduceInjuryLevel(injuredCharContainerIn, injuryPositionIn);
        }
        else if (outcomeIn == (int)SelfTreatmentOutcomes.CriticalFailure)//upgrade
        {
            injuryToAddressIn.UpgradeInjury(GetInjuryName(injuryToAddressIn.injuryStat, injuryToAddressIn.injuryLevel));
        }

        gameDataScript.uiManagerScript.injuryUIManager.HandleTreatmentOutcome(outcomeHeaderStrings[outcomeIn], GetOutcomeInformationString(outcomeIn, false));
        gameDataScript.RecalculateCharacter(injuredCharContainerIn, true);
    }

    /// <summary>
    /// Checks the three self-treatment requirements for the injury's level and adds one line for
    /// each, in red when not met, then a time line. Every line is written even after one fails, and
    /// the flag stays true only if all three pass. Example: a level 2 injury needs surgery level 3,
    /// medicine 50 and one supply.
    /// </summary>
    public StringBoolObject GetSelfTreatmentRequirementsString(InjuryV2 injuryIn)
    {
        string returnString = string.Empty;
        bool meetsRequirements = true;

        //Surgery
        if (gameDataScript.facilityDataScript.facilityLevels[4] < selfTreatmentSurgeryLevelsForInjury[injuryIn.injuryLevel - 1])
        {
            returnString += "Surgery Level: <color=red>" + gameDataScript.facilityDataScript.facilityLevels[4] + " (" + selfTreatmentSurgeryLevelsForInjury[injuryIn.injuryLevel - 1] + ")</color>\n";
            meetsRequirements = false;
        }
        else
        {
            returnString += "Surgery Level: " + gameDataScript.facilityDataScript.facilityLevels[4] + "(" + selfTreatmentSurgeryLevelsForInjury[injuryIn.injuryLevel - 1] + ")\n";
        }

        //Medical Skill
        Vector2 highestMedicineSkillPositionAndValue = new Vector2(-1, -1);

        highestMedicineSkillPositionAndValue = gameDataScript.GetHighestPartySkillLevelPositionAndValue(5, true, false);

        // Same fallback as DoSomeDIYHealthcare, so the skill shown here is the one the roll will
        // use.
        if (highestMedicineSkillPositionAndValue.x == -1)
        {
            highestMedicineSkillPositionAndValue.x = 0;
            highestMedicineSkillPositionAndValue.y = gameDataScript.allAlliesContainerList[0].charSkillList[5].finalSkillValue;
        }

        if ((int)highestMedicineSkillPositionAndValue.y < medicineSkillByInjuryLevelList[injuryIn.injuryLevel - 1])
        {
            returnString += "Medicine Skill:<color=red> " + (int)highestMedicineSkillPositionAndValue.y + " (" + medicineSkillByInjuryLevelList[injuryIn.injuryLevel - 1] + ")</color>\n";
            meetsRequirements = false;
        }
        else
        {
            returnString += "Medicine Skill: " + (int)highestMedicineSkillPositionAndValue.y + " (" + medicineSkillByInjuryLevelList[injuryIn.injuryLevel - 1] + ")\n";
        }
               

        //Check for enough medical supplies
        int numberOfMedicalSuppliesInHomeInventory = GetNumberOfMedicalSuppliesInHomeInventory();

        if (numberOfMedicalSuppliesInHomeInventory < 1)
        {
            returnString += "Med Supplies:<color=red> " + numberOfMedicalSuppliesInHomeInventory + " (" + 1 + ")</color>\n";
            meetsRequirements = false;
        }
        else
        {
            returnString += "Med Supplies: " + numberOfMedicalSuppliesInHomeInventory + " (" + 1 + ")\n";
        }

        //Time
        returnString += "Time: " + GetDocInjuryTreatmentTime(injuryIn) + " minutes";

        StringBoolObject returnObject = new StringBoolObject(returnString, meetsRequirements);

        return returnObject;
    }

    /// <summary>
    /// Counts item 46 in inventory 0, the same item DoSomeDIYHealthcare spends. The count is
    /// fetched twice, once for the log and once for the result.
    /// </summary>
    public int GetNumberOfMedicalSuppliesInHomeInventory()
    {
        Debug.Log("InjuryDataScript.GetNumberOfMedicalSuppliesInHomeInventory. Count: " + gameDataScript.GetNumberOfItemTypeInInventory(0, 46));

        return gameDataScript.GetNumberOfItemTypeInInventory(0, 46);
    }

    /// <summary>
    /// Expects injuryLevel 1 to 3. DoSomeDIYHealthcare divides the party's medicine skill by this
    /// value.
    /// </summary>
    public int GetMinimumMedicineSkillToTreatInjury(InjuryV2 injuryIn)
    {
        return medicineSkillByInjuryLevelList[injuryIn.injuryLevel - 1];
    }

    /// <summary>
    /// Rebuilds the whole table. The Add order sets the outer index each stat's list answers to,
    /// which must match the injuryStat values stored in injuries. Each builder returns levels 1, 2
    /// and 3 in order, so index level-1 works.
    /// </summary>
    public void InitialiseInjuryData()
    {
        injuryData = new List<List<InjuryV2>>();

        injuryData.Add(InitialiseUtilityWristInjuries());
        injuryData.Add(InitialiseProwessShoulderInjury());
        injuryData.Add(InitialiseLeadershipHeadInjuries());
        injuryData.Add(InitialiseInstinctEyeInjuries());
        injuryData.Add(InitialiseFleetnessAnkleInjuries());
        injuryData.Add(InitialiseToughnessChestInjuries());
    }

    /// <summary>
    /// Each builder makes three templates for one stat, with timers taken from
    /// injuryDowngradeMinutes for that level.
    /// </summary>
    public List<InjuryV2> InitialiseUtilityWristInjuries()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();
        InjuryV2 tempInjury1 = new InjuryV2("Sprained Wrist", (int)Enums.charStatsEnum.Utility, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Fractured Wrist", (int)Enums.charStatsEnum.Utility, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Shattered Wrist", (int)Enums.charStatsEnum.Utility, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }

    public List<InjuryV2> InitialiseProwessShoulderInjury()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();

        InjuryV2 tempInjury1 = new InjuryV2("Rotator Cuff Tear", (int)Enums.charStatsEnum.Prowess, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Fractured Shoulder", (int)Enums.charStatsEnum.Prowess, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Shattered Shoulder", (int)Enums.charStatsEnum.Prowess, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }

    public List<InjuryV2> InitialiseLeadershipHeadInjuries()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();

        InjuryV2 tempInjury1 = new InjuryV2("Mild Concussion", (int)Enums.charStatsEnum.Leadership, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Moderate Concussion", (int)Enums.charStatsEnum.Leadership, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Severe Shoulder", (int)Enums.charStatsEnum.Leadership, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }

    public List<InjuryV2> InitialiseInstinctEyeInjuries()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();

        InjuryV2 tempInjury1 = new InjuryV2("Corneal Abrasions", (int)Enums.charStatsEnum.Instinct, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Orbital Fracture", (int)Enums.charStatsEnum.Instinct, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Detached Retina", (int)Enums.charStatsEnum.Instinct, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }

    public List<InjuryV2> InitialiseFleetnessAnkleInjuries()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();
        InjuryV2 tempInjury1 = new InjuryV2("Sprained Ankle", (int)Enums.charStatsEnum.Fleetness, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Fractured Ankle", (int)Enums.charStatsEnum.Fleetness, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Shattered Ankle", (int)Enums.charStatsEnum.Fleetness, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }

    /// <summary>
    /// Added last, so these entries sit at outer index 5 of injuryData.
    /// </summary>
    public List<InjuryV2> InitialiseToughnessChestInjuries()
    {
        List<InjuryV2> tempInjuryList = new List<InjuryV2>();
        InjuryV2 tempInjury1 = new InjuryV2("Minor Chest Wound", (int)Enums.charStatsEnum.Toughness, 1, InjuryDataScript.injuryDowngradeMinutes[0]);
        tempInjuryList.Add(tempInjury1);

        InjuryV2 tempInjury2 = new InjuryV2("Moderate Chest Wound", (int)Enums.charStatsEnum.Toughness, 2, InjuryDataScript.injuryDowngradeMinutes[1]);
        tempInjuryList.Add(tempInjury2);

        InjuryV2 tempInjury3 = new InjuryV2("Severe Chest Wound", (int)Enums.charStatsEnum.Toughness, 3, InjuryDataScript.injuryDowngradeMinutes[2]);
        tempInjuryList.Add(tempInjury3);

        return tempInjuryList;
    }
}
