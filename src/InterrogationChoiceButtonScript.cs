/*
 * A choice button in directed interrogation that forwards its stored intel type and list position
 * to InterrogationManager when pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterrogationChoiceButtonScript : MonoBehaviour
{
    public InterrogationManager interrogationManager;
    public Text buttonText;
    public int intelType, intelListPosition;

    public void HandleButtonPress()
    {
        interrogationManager.HandleDirectedInterrogationChoice(intelType, intelListPosition);
    }

    public void SetButtonText(string nameIn, int detectionProgressIn)
    {
        // Example: name "Boss" with 40 gives "Boss - 40% detected".
        buttonText.text = nameIn + " - " + detectionProgressIn + "% detected";
    }
}
