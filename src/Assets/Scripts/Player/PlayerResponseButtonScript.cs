/*
 * Dialogue response button: while interactable, a click jumps the dialogue to destinationNode.
 * Once SetAsNotInteractable has run, a click instead plays the negative sound and shows a combat
 * notification saying the requirements are not met.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PlayerResponseButtonScript : MonoBehaviour
{

    public DialogueManager dialogueManager;

    public Text linkText;
    public Button thisButton;

    public int destinationNode;

    public Color unavailableOptionColour;
    public Color unavailableClickColour;

    /// <summary>
    /// Starts true, and only SetAsNotInteractable turns it off.
    /// </summary>
    public bool isInteractable = true;

    public void HandlePlayerResponseButtonClick()
    {
        Debug.Log("PlayerResponseButtonScript.HandlePlayerResponseButtonClick. Method called. Destination node is: " + destinationNode);

        if (isInteractable)
        {
            dialogueManager.JumpToNode(destinationNode);
        }
        else
        {
            dialogueManager.uiManagerScript.uiInputAudioScript.PlayUINegative();
            // Goes through InstantiateCombatNotification, so the message is skipped if another
            // combat notification is still showing.
            dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification("You do not meet the requirements to select this response!");
        }
    }

    public void SetAsAdvantagePlayerChoice()
    {
        linkText.color = Color.cyan;
    }

    /// <summary>
    /// The Button itself stays interactable so clicks still arrive and can show the warning; only
    /// its colour tint changes to the unavailable colours.
    /// </summary>
    public void SetAsNotInteractable()
    {
        // ColorBlock is a struct, so it is copied, edited and assigned back for the change to take
        // effect.
        var tempColour = thisButton.colors;
        tempColour.normalColor = unavailableOptionColour;
        tempColour.highlightedColor = unavailableOptionColour;
        tempColour.pressedColor = unavailableClickColour;
        thisButton.colors = tempColour;

        isInteractable = false;
    }

}
