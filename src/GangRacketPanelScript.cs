/*
 * Shows one racket in a panel. It first writes placeholder values, and only when the player is
 * aware of the racket does it overwrite them with real type, level, danger, position, income,
 * defender count and intel requirement. Detection progress is always shown, whether or not the
 * racket is known.
 */
using UnityEngine;
using UnityEngine.UI;

public class GangRacketPanelScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public GangIntelManager gangIntelManager;
    public Image racketImage;
    public Text typeText, levelText, dangerLevelText, detectionProgressText, intelToFindText, districtText, incomeText, defenderCountText;
    public string questionMark = "?";

    /// <summary>
    /// Calling the reset first means that an unknown racket never shows values left over from a
    /// previous racket.
    /// </summary>
    public void ConfigureRacketUIElement(Racket thisRacketIn)
    {
        SetAllRacketTextToUnknownValues(thisRacketIn);
        if(thisRacketIn.isPlayerAwareOfRacket == true)
        {
            typeText.text = RacketDataScript.racketStrings[thisRacketIn.racketType];
            levelText.text = thisRacketIn.racketLevel.ToString();
            dangerLevelText.text = thisRacketIn.racketDangerLevel.ToString();
            // District is shown as the racket's grid coordinates, rounded to whole numbers with a
            // slash between them, not as a district name.
            districtText.text = thisRacketIn.racketGridPos.x.ToString("f0") + "/" + thisRacketIn.racketGridPos.y.ToString("f0");
            incomeText.text = "€" + thisRacketIn.racketIncome;
            defenderCountText.text = thisRacketIn.racketDefenderList.Count.ToString();
            intelToFindText.text = thisRacketIn.intelLevelRequiredToFindRacket + "%";
        }
    }

    public void SetAllRacketTextToUnknownValues(Racket thisRacketIn)
    {
        typeText.text = "Unknown Racket";
        // detectionProgress is scaled from a fraction with no number format. Example: 0.5 shows
        // "50%".
        detectionProgressText.text = (thisRacketIn.detectionProgress * 100) + "%";
        levelText.text = questionMark;
        dangerLevelText.text = questionMark;
        intelToFindText.text = questionMark;
        districtText.text = questionMark;
        incomeText.text = questionMark;
        defenderCountText.text = questionMark;
    }
}
