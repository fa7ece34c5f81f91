using UnityEngine;
using UnityEngine.UI;

//This class works in unison with the UI for choosing the interrogator at the start of the mini game
public class ChooseInterrogatorUIScript : MonoBehaviour
{

    //reference to the interrogation manage script
    public InterrogationManager interrogationManager;

    //The sprite image for this character
    public Image interrogatorImage;

    //text to show the player this character's 
    public Text closeCombatSkillAmountText, firearmsSkillAmountText;

    //An integer that stores for which character this button refers to in the player team list
    public int posInPlayerTeamList;


    //Method to configure this interrogator, called by UI manager at the start of mini game
    public void SetupChooseInterrogatorButton(int posInPlayerTeamListIn, Sprite charPortrait, int closeCombatSkillAmtIn, int firearmsSkillAmtIn)
    {
        //Set the integer to find this character in the acutal player team list
        posInPlayerTeamList = posInPlayerTeamListIn;

        //Set the image of the character portrait of this interrogator
        interrogatorImage.sprite = charPortrait;

        //Set the skill texts
        closeCombatSkillAmountText.text = closeCombatSkillAmtIn.ToString();
        // posInPlayerTeamList is an index into the player team list, so these buttons must be set
        // up again if that list changes order.
        firearmsSkillAmountText.text = firearmsSkillAmtIn.ToString();

    }


    //This method is called on 'click' by the user to choose the interrogator they want to play as in the mini game
    public void ChooseThisInterrogator()
    {
        // Until SetupChooseInterrogatorButton runs, the index sent is whatever the field holds.
        Debug.Log("ChooseInterrogatorUIScript.ChooseThisInterrogator. Method called.");

        //Relay this object's position in the player team list to the interrogation manager
        interrogationManager.ChooseInterrogator(posInPlayerTeamList);
    }
}
