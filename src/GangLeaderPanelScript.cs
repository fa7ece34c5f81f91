/*
 * Fills one leader card (boss or lieutenant) from a GangLeader record. Each field shows real data
 * only once the matching piece of intel is known, and "Unknown" otherwise. GangIntelManager calls
 * ConfigureGangLeader for each visible card. The card reads its owner's gangNumber for the
 * unknown-portrait sprite and for the portrait choice, while it reads the leader's own gangNumber
 * for the rank text and the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GangLeaderPanelScript : MonoBehaviour
{

    public UIManagerScript uiManagerScript;
    public GangIntelManager gangIntelManager;
    public Image gangLeaderImage;
    public Text gangLeaderUnknownQuestionMark, gangLeaderNameText, gangLeaderRankText, gangLeaderLevelText, 
        gangLeaderRetinueText, districtNameText, detectionProgress, physicalText, hairEyesText, hangoutTextA;
    public Image gangLeaderEliminatedImage;

    /// <summary>
    /// Fields are set in a fixed order. Every branch writes its text, so a reused card never keeps
    /// stale values from an earlier leader.
    /// </summary>
    public void ConfigureGangLeader(GangLeader thisGangLeaderIn)
    {
        // The eliminated marker is shown only for a boss. A lieutenant with isLeaderEliminated set
        // still shows no marker.
        if(thisGangLeaderIn.isBoss == true && thisGangLeaderIn.isLeaderEliminated == true)
        {
            gangLeaderEliminatedImage.gameObject.SetActive(true);
        }
        else
        {
            gangLeaderEliminatedImage.gameObject.SetActive(false);
        }
        if(thisGangLeaderIn.isNameKnown == true)
        {
            gangLeaderNameText.text = thisGangLeaderIn.leaderName;
        }
        else
        {
            gangLeaderNameText.text = "Unknown";
        }
        // detectionProgress is treated as a fraction and shown as a whole percentage. Example:
        // 0.456 becomes "46%".
        detectionProgress.text = (thisGangLeaderIn.detectionProgress * 100).ToString("f0") + "%";


        // The rank label comes from the troop-name table for the leader's gang, indexed by
        // specialisation. Gang 1's label gets a trailing space.
        string finalString = string.Empty;
        if(thisGangLeaderIn.gangNumber == 1)
        {
            finalString += (Enums.churchTroopStrings[thisGangLeaderIn.specialisation]) + " ";
        }
        else if(thisGangLeaderIn.gangNumber == 0)
        {
            finalString += (Enums.mafiaTroopStrings[thisGangLeaderIn.specialisation]);
        }
        else
        {
            finalString += (Enums.survivalistTroopStrings[thisGangLeaderIn.specialisation]);
        }
        Debug.Log("GangLeaderPanelScript.ConfigureGangLeader. Gang number: " + thisGangLeaderIn.gangNumber + " specialisation: " + thisGangLeaderIn.specialisation + " rank string: " + finalString);
        gangLeaderRankText.text = finalString;

        if(thisGangLeaderIn.canBeFound == true)
        {
            // homeLocationTile is truncated to integer x/y to index the city tile grid, which
            // supplies the district name.
            districtNameText.text = uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[(int)thisGangLeaderIn.homeLocationTile.x, (int)thisGangLeaderIn.homeLocationTile.y].cityTileName;
        }
        else
        {
            districtNameText.text = "Unknown";
        }

        //then, physical description
        if (thisGangLeaderIn.isPhysicalDescriptionKnown == false)
        {
            physicalText.text = "Unknown";
            hairEyesText.text = "Unknown";
            gangLeaderLevelText.text = "Unknown";
            gangLeaderRetinueText.text = "Unknown";
            gangLeaderImage.sprite = gangIntelManager.unknownGangLeaderSprites[gangIntelManager.gangNumber];
            gangLeaderUnknownQuestionMark.gameObject.SetActive(true);
        }
        else
        {
            physicalText.text = thisGangLeaderIn.leaderHeight + " / " + thisGangLeaderIn.leaderWeight;
            hairEyesText.text = thisGangLeaderIn.leaderHairColour + " / " + thisGangLeaderIn.leaderEyeColour;
            // Shown level is the gang's final character level plus this leader's bonus. Example:
            // gang level 5 with bonus 2 shows "7".
            gangLeaderLevelText.text = "" + (uiManagerScript.gameDataScript.gangDataScript.gangList[thisGangLeaderIn.gangNumber].finalGangCharacterLevel + thisGangLeaderIn.leaderLevelBonus);
            gangLeaderRetinueText.text = "" + thisGangLeaderIn.gangLeaderRetinue.Count;

            // For gang 1, only the boss uses its own portrait path, and every lieutenant shares
            // one fixed Resources sprite. Other gangs always load portraitLocation.
            if (gangIntelManager.gangNumber == 1)
            {
                if (thisGangLeaderIn.isBoss == true)
                {
                    gangLeaderImage.sprite = Resources.Load<Sprite>(thisGangLeaderIn.portraitLocation);
                }
                else
                {
                    gangLeaderImage.sprite = Resources.Load<Sprite>("CharacterPortraits/ChurchPortraits/ChurchLieutenant");
                }
            }
            else
            {
                gangLeaderImage.sprite = Resources.Load<Sprite>(thisGangLeaderIn.portraitLocation);
            }
            gangLeaderUnknownQuestionMark.gameObject.SetActive(false);
        }

        // The hangout text is independent of the physical description and depends only on
        // isGeneralLocationKnown.
        if (thisGangLeaderIn.isGeneralLocationKnown == true)
        {
            hangoutTextA.text = thisGangLeaderIn.generalLocation;

        }
        else
        {
            hangoutTextA.text = "Unknown";

        }
    }

}
