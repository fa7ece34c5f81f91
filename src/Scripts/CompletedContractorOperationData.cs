/*
 * Records the portrait and outcome text of a finished contractor operation, with an ID taken from
 * a shared static counter.
 */
using UnityEngine;

[System.Serializable]
public class CompletedContractorOperationData
{
    public int completedContractorOPID;

    public Sprite contractorPortrait;
    public string outcomeString;

    public CompletedContractorOperationData (Sprite contractorPortraitIn, string outcomeStringIn)
    {
        contractorPortrait = contractorPortraitIn;
        outcomeString = outcomeStringIn;
        // If the counter is 7, this record gets ID 7 and the counter becomes 8.
        completedContractorOPID = LoadSaveManager.completedContractorOperationID;
        LoadSaveManager.completedContractorOperationID += 1;

        Debug.Log("CompletedContractorOperationData. Notification string: " + outcomeString);
    }
}
