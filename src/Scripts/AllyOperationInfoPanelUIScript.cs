using UnityEngine;
using UnityEngine.UI;

public class AllyOperationInfoPanelUIScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;

	//The text panel that explains the current status of the character or characters part of the operation.
	public Text panelText;

	//The image that shows the character involved in the operation, or the rally sign if battling the 
	//rally forces.
	public Image contractorImage;

	//The button that is used to cancel an allied operation once it's completed.
	public GameObject cancelButton;

	//The ID for the contractor operation that triggered this panel.
	public int completedContractorOperationID;

	/// <summary>
	/// The cancel button is re-shown on every configure. The stored ID is what
	/// DeleteCompletedContractorOperation later acts on.
	/// </summary>
	public void ConfigureAllyOperationPanel (string textIn, Sprite contractorImageIn, int completedContractorOperationIDIn)
	{
		//Configure the display elements of the panel.
		panelText.text = textIn;
		contractorImage.sprite = contractorImageIn;
		cancelButton.SetActive (true);

		//Configure the global variables, so the player has a way to interact with this instance
		//of the panel, e.g. to cancel the completed contractor data or to return to the city map when
		//an event has completed the operation.
		completedContractorOperationID = completedContractorOperationIDIn;

	}


	/// <summary>
	/// Deletes using whatever ID the panel holds, so ConfigureAllyOperationPanel must run first for
	/// the right operation to be removed.
	/// </summary>
	public void DeleteCompletedContractorOperation ()
	{
		Debug.Log ("AllyOperationInfoPanelUIScript.Method called.");
		uiManagerScript.gameDataScript.DeleteCompletedContractorOperation (completedContractorOperationID);
	}

}
