/*
 * One row in the injury list. It stores its position in the character's injury list, so that a
 * click can tell InjuryUIManager which injury to show treatment options for.
 */
using UnityEngine;
using UnityEngine.UI;

public class InjuryDisplayButtonScript : MonoBehaviour
{
    public InjuryUIManager injuryUIManager;
    public Text thisInjuryHeaderText, thisInjuryInfoText;

    public Image thisInjuryImage;
    /// <summary>
    /// Index into the character's charInjuries, set by InjuryUIManager when the row is built. It
    /// stays valid only until the list is rebuilt.
    /// </summary>
    public int injuryPosition;

    public void SetupInjuryDisplayObject(Sprite injurySpriteIn, int injuryPositionIn, string injuryNameIn, string injuryInfoIn)
    {
        thisInjuryImage.sprite = injurySpriteIn;
        injuryPosition = injuryPositionIn;
        thisInjuryHeaderText.text = injuryNameIn;
        thisInjuryInfoText.text = injuryInfoIn;
    }

    public void HandleInjuryButtonClick()
    {
        injuryUIManager.DisplayInjuryTreatmentOptions(injuryPosition);
    }
}
