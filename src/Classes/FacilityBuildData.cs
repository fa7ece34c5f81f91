/*
 * Tracks one facility under construction: minutes of work left, a list of contractor slots where
 * -2 marks an empty slot, and a work rate derived from who fills them. Adding or removing an ally
 * rewrites a slot and recomputes the rate; HandleConstructionProgress then burns down the
 * remaining time by minutes times rate. On completion it upgrades the facility, returns the
 * contractors to duty, checks achievements against the total facility level and asks the owning
 * data script to drop this record. Neither constructor sets facilityDataScript, so it must be
 * assigned before these methods run.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FacilityBuildData{

    public FacilityDataScript facilityDataScript;

    public int facilityID, timeUntilCompletion;
    public List<int> contractorsWorkingOnConstruction;
    /// <summary>
    /// Starting at 1 keeps the rate, and the divisor in ReturnTimeUntilConstruction, above zero
    /// before SetWorkRate runs; SetWorkRate itself never yields less than 1.
    /// </summary>
    public int workRate = 1;

    /// <summary>
    /// Leaves the contractor list null; it needs a list before any slot method is called.
    /// </summary>
    public FacilityBuildData()
    {

    }
	public FacilityBuildData(int facilityIDIn, int timeUntilCompletionIn, List<int> contractorsWorkingOnConstructionIn)
    {
        facilityID = facilityIDIn;
        timeUntilCompletion = timeUntilCompletionIn;
        contractorsWorkingOnConstruction = contractorsWorkingOnConstructionIn;
    }

    public void AddAllyToThisFacilityConstruction(int allyIDIn, int positionIn)
    {
        Debug.Log("FacilityBuildData.AddAllyToThisFacilityConstruction. Adding char ID: " + allyIDIn + " / position: " + positionIn);
        // Overwrites the slot without returning any ally already in it to duty; positionIn must be
        // a valid index of the existing list.
        contractorsWorkingOnConstruction[positionIn] = allyIDIn;
        SetWorkRate();

        facilityDataScript.gameDataScript.RemoveAllyFromCurrentTeam(allyIDIn);
    }

    public void RemoveAllyFromThisFacilityConstruction(int allyIDIn)
    {
        // Searches from the end and clears only the first match found, marking that slot empty
        // with -2.
        for(int i = contractorsWorkingOnConstruction.Count -1; i > -1; i--)
        {
            if(contractorsWorkingOnConstruction[i] == allyIDIn)
            {
                Debug.Log("FacilityBuildData.RemoveAllyFromThisFacilityConstruction. Method called. Ally removed from pos: " + i);
                contractorsWorkingOnConstruction[i] = -2;
                break;
            }
        }
        SetWorkRate();
    }

    /// <summary>
    /// Integer division truncates: 100 minutes at rate 3 reports 33.
    /// </summary>
    public int ReturnTimeUntilConstruction()
    {
        return timeUntilCompletion / workRate;
    }

    public void SetWorkRate()
    {
        // Each filled slot adds 1 and each ally with perk 69 adds 1 more; for example, two allies
        // with one holding the perk give 1 + 2 + 1 = 4, while an all-empty list gives 1.
        int numberOfContractors = 0, specialistsWorking = 0;
        for(int i = 0; i < contractorsWorkingOnConstruction.Count; i++)
        {
            if(contractorsWorkingOnConstruction[i] != -2)
            {
                numberOfContractors += 1;
                if(facilityDataScript.gameDataScript.ReturnCharacterContainerOfAllyWithPassedAllyIDInAllAlliesList(contractorsWorkingOnConstruction[i]).charPerkList[69] == true)
                {
                    specialistsWorking += 1;
                    if(GameOptionsScript.playerLogEnabled == true)
                    {
                        Debug.Log("FacilityBuildData.SetWorkRate. Ally ID: " + contractorsWorkingOnConstruction[i] + " is support specialist");
                    }
                }
            }
        }

        workRate =  1 + numberOfContractors + specialistsWorking;
       
    }

    public void HandleConstructionProgress(int minutesIn)
    {
        // At rate 4, 30 minutes remove 120 minutes of work; overshooting below zero still counts
        // as completion.
        int timeToRemove = minutesIn * workRate;
        timeUntilCompletion -= timeToRemove;
        if (timeUntilCompletion <= 0)
        {
            // Upgrading before the levels are summed puts the new level into the total, so a build
            // that brings the total to exactly 1 or 25 triggers its achievement.
            facilityDataScript.UpgradeFacility(facilityID);

            for(int i = contractorsWorkingOnConstruction.Count -1; i > -1; i--)
            {
                if (contractorsWorkingOnConstruction[i] != -2)
                {
                    facilityDataScript.gameDataScript.SetCharacterAsAvailableForDutyByID(contractorsWorkingOnConstruction[i]);
                }
            }
            int totalFacilityLevel = 0;
            for(int i = 0; i < facilityDataScript.facilityLevels.Count; i++)
            {
                totalFacilityLevel += facilityDataScript.facilityLevels[i];
            }

            if(totalFacilityLevel == 1)
            {
                if (SteamAchievements.instance != null)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_28);
                }
            }
            else if (totalFacilityLevel == 25)
            {
                if(SteamAchievements.instance != null)
                {
                    SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_29);
                }
            }

            // Removing the record comes last, after the contractor slots have been read.
            facilityDataScript.RemoveFacilityBuildData(facilityID);
        }
       
    }

}
