/*
 * Sends a button press to the UI manager, which commits skill and stat points and then switches
 * character, and shows or hides this button's parent object.
 */
using UnityEngine;

public class AllySwitcherButton : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public GameObject parentObject;
    public int thisCharacterID;

    //Will engage the character swapping on button pres
    public void HandleCharacterButtonPress()
    {
        uiManagerScript.CommitSkillPoints();
        uiManagerScript.CommitStatPoints();
        // thisCharacterID is passed as the position argument.
        uiManagerScript.SwitchToCharacterAtPosition(thisCharacterID);
    }

    //Enables the button
    public void SetAllyButtonSwitcherEnabledState(bool requestedStateIn)
    {
        parentObject.SetActive(requestedStateIn);
    }
}
