/*
 * Holds one link from a dialogue node to the node numbered destinationNodeID; plain links carry no
 * text, while response links carry their text and a requisite.
 */
using UnityEngine;

public class DialogueLink {

	public int destinationNodeID;
	public bool isReponseLink;
	public string responseDialogue; // If not a response this just `= null`.
	public DialogueAdvantageRequisite responseRequisite;

	// This is for normal dialogue, not a response:
	public DialogueLink (int destinationNodeIDIn){

		destinationNodeID = destinationNodeIDIn;
		isReponseLink = false;
		responseDialogue = null;
		// Without a supplied requisite, one with type, ID and quantity of -1 and minimum team size
		// 1 is used.
		responseRequisite = new DialogueAdvantageRequisite (-1, -1, -1, 1);
	}

	public DialogueLink (int destinationNodeIDIn, string responseDialogueIn){
		
		destinationNodeID = destinationNodeIDIn;
		isReponseLink = true;
		responseDialogue = responseDialogueIn;
		responseRequisite = new DialogueAdvantageRequisite (-1, -1, -1, 1);
	}

	public DialogueLink (int destinationNodeIDIn, string responseDialogueIn, DialogueAdvantageRequisite responseRequisiteIn){
		
		destinationNodeID = destinationNodeIDIn;
		isReponseLink = true;
		responseDialogue = responseDialogueIn;
		responseRequisite = responseRequisiteIn;
	}


}
