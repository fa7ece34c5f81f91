/*
 * Holds a serializable record of one gang leader: identity, combat bonuses, a retinue of gang
 * members, and what the player has learned about the leader's name, description and whereabouts.
 * The full constructor copies its arguments, decides whether the name is known from the boss flag
 * and campaign length, builds the portrait path from the gang number, and recomputes detection
 * progress from the knowledge flags. Because the constructor ends with SetLeaderPortraitLocation
 * and CalculateDetectionProgress, the portrait path and detection progress passed in are
 * overwritten. CalculateDetectionProgress should be called again after any knowledge flag changes,
 * so progress stays in step with the flags.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[Serializable()]
public class GangLeader
{
	//leader details
	public string leaderName;
	public string portraitLocation = string.Empty;
	public string modelLocation = string.Empty;
	public int gangNumber;
	public int leaderID;
	public int criminalID;
	public int specialisation;
    public int leaderGender;
	public int leaderLevelBonus;
	public int leaderDangerLevel;
    public bool isBoss;
    public bool isLeaderEliminated;
	//leader retinue details
	public List<GangMemberScript> gangLeaderRetinue;
	public int retinueLevelBonus;
	public int retinueEquipmentBonus;
	public int preferredSpecialistID;
    public int additionalInstantiatedEnemies;
    //leader location details
    public bool isNameKnown;
    public bool isPhysicalDescriptionKnown;
    public bool isGeneralLocationKnown;
    public string leaderHeight;
    public string leaderWeight;
    public string leaderHairColour;
    public string leaderEyeColour;
    public string generalLocation;
    public Vector2 homeLocationTile;
    public Vector2 currentLocationTile;
    public bool isAtHome;
    public bool canBeFound;
    public int foundAtSurveillanceLevel;
    public bool hasBeenDetected;
    public float detectionProgress;
    public bool isWanderingLeader;

    /// <summary>
    /// Leaves every field at its default: both path strings start empty, and the retinue list stays
    /// null.
    /// </summary>
    public GangLeader() {}

	public GangLeader(string leaderNameIn, int leaderIDIn, int criminalIDIn, int gangNumberIn, int specialisationIn, int gangLeaderGenderIn,
        bool isBossIn, int leaderLevelBonusIn, int leaderDangerLevelIn, string modelPortraitStringIn,
        List<GangMemberScript> gangLeaderRetinueIn, int additionalInstantiatedTroopsIn, 
        int retinueLevelBonusIn, int retinueEquipmentBonusIn, int preferedSpecialistIDIn, string heightIn, 
        string weightIn, string hairColourIn, string leaderEyeColourIn, string generalLocationIn, Vector2 homeLocationTileIn,
        Vector2 currentLocationTileIn, bool isAtHomeIn, int foundAtSurveillanceLevelIn, bool canBeFoundIn, bool hasBeenDetectedIn, float detectionProgressIn, bool isWanderingLeaderIn)
	{
		leaderName = leaderNameIn;
		gangNumber = gangNumberIn;
		leaderID = leaderIDIn;
		criminalID  = criminalIDIn;
		specialisation = specialisationIn;
        leaderGender = gangLeaderGenderIn;
		leaderLevelBonus = leaderLevelBonusIn;
		leaderDangerLevel = leaderDangerLevelIn;
        isBoss = isBossIn;
		// The same string feeds both fields. modelLocation keeps it as given, while
		// portraitLocation is rebuilt from it by SetLeaderPortraitLocation below.
		portraitLocation = modelPortraitStringIn;
		modelLocation = modelPortraitStringIn;
		gangLeaderRetinue = gangLeaderRetinueIn;
		retinueLevelBonus = retinueLevelBonusIn;
		retinueEquipmentBonus = retinueEquipmentBonusIn;
		additionalInstantiatedEnemies = additionalInstantiatedTroopsIn;
		preferredSpecialistID = preferedSpecialistIDIn;

        //mission boss name always known when the campaign length is 0
        if(isBoss == true)
        {
            // Bosses start with their name unknown unless campaignLength is 0, so in that case
            // their detection progress begins at 0.33 rather than 0.
            if(DifficultyManager.campaignLength == 0)
            {
                isNameKnown = true;
            }
            else
            {
                isNameKnown = false;
            }
        }
        else
        {
            isNameKnown = true; //lesser leaders have names too
        }
        
        // Description and location always start unknown, so the CalculateDetectionProgress call
        // below can only give 0.33 or 0 here, whatever detectionProgressIn was.
        isPhysicalDescriptionKnown = false;
        isGeneralLocationKnown = false;
        leaderHeight = heightIn;
        leaderWeight = weightIn;
        leaderHairColour = hairColourIn;
        leaderEyeColour = leaderEyeColourIn;
        generalLocation = generalLocationIn;
        homeLocationTile = homeLocationTileIn;
        currentLocationTile = currentLocationTileIn;
        isAtHome = isAtHomeIn;
        foundAtSurveillanceLevel = foundAtSurveillanceLevelIn;
        canBeFound = canBeFoundIn;
        hasBeenDetected = hasBeenDetectedIn;
        detectionProgress = detectionProgressIn;
        // Must run after gangNumber and modelLocation are assigned, since it reads both to build
        // the path.
        SetLeaderPortraitLocation();
        CalculateDetectionProgress();
        isWanderingLeader = isWanderingLeaderIn;
	}

    /// <summary>
    /// Maps the most advanced knowledge flag to a fixed progress value. The checks run from
    /// strongest to weakest, so a known location gives 1.0 even if the name is unknown. Only the
    /// location case sets canBeFound and hasBeenDetected; the lower cases leave those flags as they
    /// are.
    /// </summary>
    public void CalculateDetectionProgress()
    {
        if (isGeneralLocationKnown == true)
        {
            detectionProgress = 1.0f;
            canBeFound = true;
            hasBeenDetected = true;
        }
        else if (isPhysicalDescriptionKnown == true)
        {
            detectionProgress = 0.66f;
        }
        else if (isNameKnown == true)
        {
            detectionProgress = 0.33f;
        }
        else
        {
            detectionProgress = 0.0f;
        }        
    }

    /// <summary>
    /// Prefixes modelLocation with a folder chosen by gang. For example, gangNumber 1 with
    /// modelLocation "a" gives "CharacterPortraits/ChurchPortraits/a". Any gang number other than 0
    /// or 1, including negatives, falls into the survivalist folder.
    /// </summary>
    public void SetLeaderPortraitLocation()
    {
        string locationString = "CharacterPortraits/";
        if (gangNumber == 0)
        {
            locationString = locationString + "MafiaPortraits/";
        }
        else if (gangNumber == 1)
        {
            locationString = locationString + "ChurchPortraits/";
        }
        else
        {
            locationString = locationString + "SurvivalistPortraits/";
        }
        locationString = locationString + modelLocation;
        portraitLocation = locationString;
    }

    /// <summary>
    /// Bosses rank 3 and every other leader 2, above the 1 given to racket specialists and the 0
    /// given to regular defenders.
    /// </summary>
    public int GetLeadershipLevel()
    {
        if (isBoss == true)
        {
            return 3;
        }
        else
        {
            return 2;
        }
    }

}
