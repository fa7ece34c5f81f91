/*
 * Holds one character injury: its name, the stat it affects, its level and the minutes left before
 * it downgrades. InjuryDataScript creates these by copying templates, raises them with
 * UpgradeInjury and reads level and stat to index its table. The timer is lowered through
 * ReduceInjuryTimeMinutes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class InjuryV2
{
    public string injuryName;

    public int injuryStat;
    public int injuryLevel;//maps to level in list, so level 1 is list posit 0 

    public int injuryTimeToDowngrade;//time in minutes

    public InjuryV2(string injuryNameIn, int injuryStatIn, int injuryLevelIn, int injuryTimeToDowngradeIn)
    {
        injuryName = injuryNameIn;
        injuryStat = injuryStatIn;
        injuryLevel = injuryLevelIn;

        injuryTimeToDowngrade = injuryTimeToDowngradeIn;
    }

    /// <summary>
    /// Field-by-field copy. All fields are value types or strings, so the copy shares no mutable
    /// state with the source.
    /// </summary>
    public InjuryV2(InjuryV2 injuryToCopyIn)
    {
        injuryName = injuryToCopyIn.injuryName;
        injuryStat = injuryToCopyIn.injuryStat;
        injuryLevel = injuryToCopyIn.injuryLevel;

        injuryTimeToDowngrade = injuryToCopyIn.injuryTimeToDowngrade;
    }

    public InjuryV2()
    {

    }

    /// <summary>
    /// Raises the level by one and resets the timer to the full time of the new level; for example,
    /// going from level 1 to 2 sets 5760 minutes. It must only be called below level 3, since level
    /// 4 would index past the three-entry table. The name is passed in because this class has no
    /// reference to the template table.
    /// </summary>
    public void UpgradeInjury(string injuryNameIn)
    {
        Debug.Log("InjuryV2.UpgradeInjury. PRE. Level: " + injuryLevel + " injury time: " + injuryTimeToDowngrade + " name: " + injuryName);

        injuryLevel += 1;
        injuryTimeToDowngrade = InjuryDataScript.injuryDowngradeMinutes[(injuryLevel - 1)];
        injuryName = injuryNameIn;

        Debug.Log("InjuryV2.UpgradeInjury. POST. Level: " + injuryLevel + " injury time: " + injuryTimeToDowngrade + " name: " + injuryName);
    }

    /// <summary>
    /// Subtracts with no floor at zero, so the value can go negative.
    /// </summary>
    public void ReduceInjuryTimeMinutes(int minutesToReduceByIn)
    {
        injuryTimeToDowngrade -= minutesToReduceByIn;
    }

    /// <summary>
    /// Example: 3000 minutes gives 2 days (2880), leaving 120, so 2 hours and 0 minutes, shown as
    /// "Heal Time: 2D 2H 0M". The stat effect shown equals the level, the same figure
    /// CalculateInjuryPenalties applies.
    /// </summary>
    public string GetInjuryInfo()
    {
        string returnString = string.Empty;

        returnString += "Injury Level: " + injuryLevel + "\n";
        returnString += "Injury Effect: -" + injuryLevel + " " + Enums.charStatStrings[injuryStat] + "\n";

        int tempTime = injuryTimeToDowngrade;

        int days = injuryTimeToDowngrade / (24 * 60);
        tempTime -= (days * (24 * 60));

        int hours = tempTime / 60;
        tempTime -= hours * 60;

        int minutes = (tempTime % 60);

        returnString += "Heal Time: " + days + "D " + hours + "H " + minutes + "M";

        return returnString;
    }
}
