/*
 * Builds the table of five ally operations that contractors can be sent on, each created from an
 * ID, a duration in minutes, the allowed character types, a primary skill threshold, two extra
 * integer lists and a description. The static durations and thresholds are read only when
 * InitialiseAllyOperationData runs, so changing them afterwards leaves operations already built
 * unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllyOperationsDataScript : MonoBehaviour
{
    public List<AllyOperationClass> allyOperationList;

    /// <summary>
    /// Durations are in minutes: 720 is 12 hours, 1440 is 24 hours and 2160 is 36 hours, a value
    /// that racket and lieutenant intel share.
    /// </summary>
    public static int basicIntelAllyDurationMinutes = 720;
    public static int racketLieutenantDurationMinutes = 2160;
    public static int raidSuppliesDurationMinutes = 1440;
    public static int findAllyDurationMinutes = 1440;

    /// <summary>
    /// Surveillance thresholds rise with the depth of intel: district intel needs 30, finding
    /// allies 35, racket intel 50 and lieutenant intel 60.
    /// </summary>
    public static int basicIntelSurveillanceSkill = 30;
    public static int findAlliesSurveillanceSkill = 35;
    public static int racketIntelSurveillanceSkill = 50;
    public static int lieutenantIntelSurveillanceSkill = 60;

    /// <summary>
    /// Supply raids are the only operation given a second threshold; raidBypassSkill goes in the
    /// second of its two extra lists.
    /// </summary>
    public static int raidSuppliesSurveillanceSkill = 50;
    public static int raidBypassSkill = 50;

    public void InitialiseAllyOperationData()
    {
        // Each call replaces the list rather than appending to it, and operations are added in ID
        // order, so the entry at index n has ID n + 1.
        allyOperationList = new List<AllyOperationClass>();

        // This one list object, holding only type 8, is handed to all five operations.
        List<int> characterTypesAbleDoOperation =  new List<int>();
        characterTypesAbleDoOperation.Add(8);

        // Left empty and passed as both extra lists for operations 1 to 4.
        List<int> customOperationCharacters = new List<int>();

        //Passive Intel Operations:
        //1. Town Operation (ongoing): Gain basic intel on a random district of the city.
        AllyOperationClass intelTownHierarchyOperation = new AllyOperationClass(1,
            basicIntelAllyDurationMinutes,
            characterTypesAbleDoOperation,
            new List<int>{basicIntelSurveillanceSkill},
            customOperationCharacters,
            customOperationCharacters,
            "Dispatch an operative to gain basic intel on a random city district belonging to the selected gang.");
        allyOperationList.Add(intelTownHierarchyOperation);

        //2: Racket Intel Operation (ongoing): Gain intel about an enemy racket
        AllyOperationClass intelGangRacketOperation = new AllyOperationClass(2,
            racketLieutenantDurationMinutes,
            characterTypesAbleDoOperation,
            new List<int> { racketIntelSurveillanceSkill },
            customOperationCharacters,
            customOperationCharacters,
            "Dispatch an operative to uncover intel on an enemy racket.");
        allyOperationList.Add(intelGangRacketOperation);

        //3: Lieutenant Intel Operation (ongoing): Gain intel about the gang's lieutenant
        AllyOperationClass intelLieutenantOperation = new AllyOperationClass(3,
            racketLieutenantDurationMinutes,
            characterTypesAbleDoOperation,
            new List<int> { lieutenantIntelSurveillanceSkill },
            customOperationCharacters,
            customOperationCharacters,
            "Dispatch an operative to uncover intel on an enemy lieutenant.");
        allyOperationList.Add(intelLieutenantOperation);

        //4: Find Other Allies (ongoing): Locate other individuals in conflict with the city's underworld.
        AllyOperationClass findAllyOperation = new AllyOperationClass(4,
            findAllyDurationMinutes,
            characterTypesAbleDoOperation,
            new List<int> { findAlliesSurveillanceSkill },
            customOperationCharacters,
            customOperationCharacters,
            "Dispatch an operative to locate other individuals in conflict with the city's underworld.");
        allyOperationList.Add(findAllyOperation);

        //5. Raid enemy supplies.
        List<int> raidSuppliesOperationCharacters = new List<int>();
        // In place of the shared empty list, the raid's first extra list holds 3 and its second
        // holds the bypass threshold of 50.
        raidSuppliesOperationCharacters.Add(3);

        List<int> raidSuppliesOperationCharacters2 = new List<int>();
        raidSuppliesOperationCharacters2.Add(raidBypassSkill);

        AllyOperationClass supplyRaidOperation = new AllyOperationClass(5,
            raidSuppliesDurationMinutes,
            characterTypesAbleDoOperation,
            new List<int> { raidSuppliesSurveillanceSkill },
            raidSuppliesOperationCharacters,
            raidSuppliesOperationCharacters2,
            "Dispatch an operative to perform quick raids to capture enemy supplies.");
        allyOperationList.Add(supplyRaidOperation);
    }
}
