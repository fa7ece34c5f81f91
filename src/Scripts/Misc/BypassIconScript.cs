using UnityEngine;
using UnityEngine.UI;


//This class handles the setting up of the bypass queue icons
public class BypassIconScript : MonoBehaviour
{
    //The images that identify the character and shows the amount of steps to completion
    public Image characterPortrait;
    public Text characterBypassSteps;


    //Method configures this icon
    public void SetupBypassIcon(Sprite characterSprite, int numberOfStepsIn)
    {
        //Set the character portraits and number of steps indicators
        characterPortrait.sprite = characterSprite;
        // The step count is shown exactly as passed, with no range check.
        characterBypassSteps.text = numberOfStepsIn.ToString();
    }
}
