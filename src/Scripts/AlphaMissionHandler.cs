/*
 * Holds three scripted mission entries, each an ID with a title and description, and copies allies
 * into the current level's roster. Start fills the mission data only when the list is empty. The
 * ally lookup reads and writes lists on gameDataScript, which must be assigned before it is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlphaMissionData
{
    public int alphaMissionID;
    public string alphaMissionTitle;
    public string alphaMissionDescription;

    public AlphaMissionData(int alphaMissionIDIn, string alphaMissionTitleIn, string alphaMissionDescriptionIn)
    {
        alphaMissionID = alphaMissionIDIn;
        alphaMissionTitle = alphaMissionTitleIn;
        alphaMissionDescription = alphaMissionDescriptionIn;
    }
}

public class AlphaMissionHandler : MonoBehaviour
{
    public GameDataScript gameDataScript;
    public List<AlphaMissionData> alphaMissionData = new List<AlphaMissionData>();

    // Start is called before the first frame update
    void Start()
    {
        // The count check stops entries assigned before Start from being doubled, since
        // InitialiseAlphaMissionData appends without clearing.
        if (alphaMissionData.Count == 0)
        {
            InitialiseAlphaMissionData();
        }
    }

    public void InitialiseAlphaMissionData()
    {
        // IDs start at 0 and follow insertion order, so each mission's ID equals its list index.
        AlphaMissionData caseFile1 = new AlphaMissionData(0, "Just Walk Away", "Sam walks into the tail end of a violent mugging. Reason and a sense of self preservation scream at him to walk away, yet he cannot.");
        alphaMissionData.Add(caseFile1);
        AlphaMissionData caseFile2 = new AlphaMissionData(1, "Hell Hath No Fury", "Sam and a newfound, potential ally must extracate themselves from a trap.");
        alphaMissionData.Add(caseFile2);
        AlphaMissionData caseFile3 = new AlphaMissionData(2, "Another Night In Reiker", "Sam and Elena Furey go on a night patrol in mafia occupied territory.");
        alphaMissionData.Add(caseFile3);
    }

    public void AddCurrentLevelAllyFromAllLevelAlly(int characterIDIn)
    {
        Debug.Log("AlphaMissionHandler.AddCurrentLevelAllyFromAllLevelAlly. Method called.");

        bool characterFoundAndAdded = false;

        // The loop does not stop at the first match, so every container entry with that ID is
        // added.
        for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i++)
        {
            if (gameDataScript.allAlliesContainerList[i].contractorID == characterIDIn)
            {
                gameDataScript.currentLevelAllyList.Add(gameDataScript.allAlliesContainerList[i]);
                characterFoundAndAdded = true;
            }
        }

        if (!characterFoundAndAdded)
        {
            Debug.Log("AlphaMissionHandler.AddCurrentLevelAllyFromAllLevelAlly. Method called. Character wil contractor ID: "
                + characterIDIn + " not found in all allies container. Adding");
            // The fallback call does not receive characterIDIn; it always passes the fixed
            // arguments 0 and true.
            gameDataScript.GenerateContractor(0,true);
        }
    }
}
