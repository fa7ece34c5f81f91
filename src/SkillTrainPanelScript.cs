/*
 * Fills one skill-training row: SetupSkillPanel stores the skill number, then uses it to set the
 * skill name and facility label, and turns a numeric gain rate into a word. The skill number
 * indexes Enums.charSkillsStrings directly, so it must be a valid index there.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTrainPanelScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;

    public Image skillImage;
    public Text skillNameText;
    public Text facilityNameText;
    public Text skillGainRateText;
    public Button trainSkillButton;

    public Text skillDescription;

    public int thisSkillNumber;

    public void SetupSkillPanel(int skillNoIn, int skillGainRateIn)
    { 
        thisSkillNumber = skillNoIn;
        SetSkillNameText(thisSkillNumber);
        SetFacilityName(thisSkillNumber);
        SetSkillGainRateText(skillGainRateIn);
    }

    public void SetSkillNameText(int skillNoIn)
    {
        skillNameText.text = Enums.charSkillsStrings[skillNoIn];
    }

    public void SetFacilityName(int skillNoIn)
    {
        // Maps each skill number to an index in Enums.facilityTypeStrings; any number not named in
        // these branches, such as 5, falls through to index 4.
        if (skillNoIn == 3 || skillNoIn == 4) //walls and security are both improved in the mastery centre
        {
            facilityNameText.text = Enums.facilityTypeStrings[0];
        }
        else if (skillNoIn == 0) //construction
        {
            facilityNameText.text = Enums.facilityTypeStrings[2];
        }
        else if (skillNoIn == 7 || skillNoIn == 6 || skillNoIn == 8) //pistol , firearms and rifle
        {
            facilityNameText.text = Enums.facilityTypeStrings[1];
        }
        else if (skillNoIn == 1 || skillNoIn == 2) //communications and intelligence
        {
            facilityNameText.text = Enums.facilityTypeStrings[3];
        }
        else
        {
            facilityNameText.text = Enums.facilityTypeStrings[4];      //melee combat
        }
    }

    public void SetSkillGainRateText(int skillGainRateIn)
    {
        // Zero, one and two each get their own label; every other value, negative ones included,
        // reads as Fast, so 3 and -1 both show Fast.
        if (skillGainRateIn == 0)
        {
            skillGainRateText.text = "Requires Facility";
        }
        else if (skillGainRateIn == 1)
        {
            skillGainRateText.text = "Slow";
        }
        else if (skillGainRateIn == 2)
        {
            skillGainRateText.text = "Moderate";
        }
        else
        {
            skillGainRateText.text = "Fast";
        }
    }
}
