using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This class manages the bark objects that display the 'speech bubbles' over the characters to indicate they are interrogated
public class BarkManager : MonoBehaviour
{

    //We create a list of all the speech bubble objects that display during battle
    public List<BarkDisplayScript> barkDisplayScriptList;


    //This method decides whether a barks can display, and if so, calls the method to display it
    public IEnumerator AttemptToDisplayBark(float delayIn, Vector3 tilePhysicalPosIn, Sprite charPortraitIn, bool isPlayerTeamIn, string barkTextIn)
    {
        //Wait for the delay period first
        yield return new WaitForSeconds(delayIn);


        //Iterate through the list of bark objects
        for (int i = 0; i < barkDisplayScriptList.Count; i++)
        {
            //Check if the bark display is disabled
            if (barkDisplayScriptList[i].CanThisBarkDisplayBeUsed() == true)
            {
               //If this is true, make the bark active at the given tile 3d position, above the character
               // with the portrait given as the argument
               //We also pass whether the character is on the player's team or not to set the speech bubble to the right colour
               //Finally, the actual text on the speech bubble, which is the final string entered as an argument
               //We break the loop as we only want to grab one bark from this list and use it
               barkDisplayScriptList[i].ConfigureAndDisplayBarkObject(tilePhysicalPosIn, charPortraitIn, isPlayerTeamIn, barkTextIn);
               // Only the first free bubble is used. The check runs after the delay, so a bubble
               // freed during the wait counts. If every bubble is still visible, the bark is
               // dropped without notice.
               break;
            }

        }


    }



    //Use this to force disable all active speech bubbles. Call it when we need to use the mouse to interrogate, to ensure that speech bubbles don't
    //cover arrows for interrogation or key characters
    public void HideBarks()
    {
        // Every bubble is sent a disable, visible or not. This zeroes its alpha and ends its
        // PositionBark loop.
        for (int i = 0; i < barkDisplayScriptList.Count; i++)
        {
            //Start the coroutine that disables the bark display script with a 0 delay to ensure it is disabled
            StartCoroutine(barkDisplayScriptList[i].DisableUIElement(0.0f));
        }
    }
}
