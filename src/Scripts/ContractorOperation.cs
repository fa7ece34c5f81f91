/*
 * Serializable record of a dispatched contractor operation: target gang, contractors, end times,
 * skill requirements and an outcome fixed at creation.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ContractorOperation
{
    public int operationType;
    public int targetGang;
    public List<int> contractorIDList;
    public TimeDateObject operationEndTime;
    public TimeDateObject operationDisplayEndTime;
    public bool operationComplete;
    public int targetCityTileX;
    public int targetCityTileY;

    public bool isSuccessfulOperation;

    public int minimumPrimarySkill;
    public int minimumSecondarySkill;

    public int operativePrimarySkill;
    public int operativeSecondarySkill;

    public ContractorOperation (int operationTypeIn,
        int targetGangIn,
        List<int> contractorIDListIn,
        TimeDateObject operationEndTimeIn,
        TimeDateObject operationDisplayEndTimeIn,
        int minimumPrimarySkillIn,
        int minimumSecondarySkillIn,
        int operativePrimarySkillIn,
        int operativeSecondarySkillIn,
        bool isSuccessfulOperationIn)
    {
        operationType = operationTypeIn;
        targetGang = targetGangIn;
        contractorIDList = contractorIDListIn;
        operationEndTime = operationEndTimeIn;
        operationDisplayEndTime = operationDisplayEndTimeIn;
        // Every new operation starts incomplete, and the constructor never sets the target tile
        // coordinates, which stay 0 until assigned.
        operationComplete = false;

        // The success result is passed in, so it is settled when the operation is created rather
        // than when it ends.
        isSuccessfulOperation = isSuccessfulOperationIn;

        minimumPrimarySkill = minimumPrimarySkillIn;
        minimumSecondarySkill = minimumSecondarySkillIn;

        operativePrimarySkill = operativePrimarySkillIn;
        operativeSecondarySkill = operativeSecondarySkillIn;
    }

    /// <summary>
    /// Leaves every field at its default: null lists and times, zero numbers and false flags.
    /// </summary>
    public ContractorOperation () { }
}
