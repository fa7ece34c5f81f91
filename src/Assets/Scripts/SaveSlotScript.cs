/*
 * Drives one row in the save and load list. In the save panel, a press hides the slot button and
 * opens the row's name field. That field is filled with the pending new save name if there is one,
 * or else the slot name. The press also highlights the row and gives GameOptionsScript the slot
 * type, position and names. In the load panel, a press only picks this save to load and highlights
 * it. Highlighting sets the panel alpha, and GameOptionsScript unhighlights the other rows by
 * position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SaveSlotScript : MonoBehaviour
{
	public GameOptionsScript gameOptionsScript;

	public string thisSaveName;

	public Image mainPanel;

	public GameObject saveSlotButton;

	public bool isInSavePanel;

	public Text realWorldTimeDateText;

	public Text saveNameDisplayText;

	public Text difficultyLevelText;

	public int slotPositionInList;

	public int slotSaveType;

	public ulong realWorldTimeValue;

	public string difficulty;

	public InputField inputField;


	/// <summary>
	/// The difficulty label copies the difficulty field, so that field must be set before this
	/// call.
	/// </summary>
	public void ConfigureLoadSaveDisplayObjects(string saveNameIn, string timeDateStringIn){

		thisSaveName = saveNameIn;
		saveNameDisplayText.text = thisSaveName;
		realWorldTimeDateText.text = timeDateStringIn;
		difficultyLevelText.text = difficulty;


	}

    public void HandleSaveSlotButtonPress()
    {
        Debug.Log("SaveSlotScript.HandleButtonPress. This button is: " + thisSaveName);

        if(isInSavePanel)
        {
            saveSlotButton.SetActive(false);

            InputField selectedInputField = saveNameDisplayText.GetComponentInParent<InputField>();
            selectedInputField.ActivateInputField();
            // An empty pending name falls back to this slot's own name, so an existing save shows
            // its name ready to overwrite.
            if (gameOptionsScript.newSaveFileLocationString != string.Empty)
            {
                selectedInputField.text = gameOptionsScript.newSaveFileLocationString;
            } else
            {
                selectedInputField.text = thisSaveName;
            }

            selectedInputField.Select();

            HighlightSaveSlot();
            gameOptionsScript.SetSaveType(slotSaveType);
            gameOptionsScript.SetActiveSlotPosition(slotPositionInList);
            gameOptionsScript.SetNewSaveFileStringLocation(thisSaveName);
            // The delete target is read from the display text rather than thisSaveName.
            gameOptionsScript.SetDeleteFileStringLocation(saveNameDisplayText.text);
        }
        else
        {
            gameOptionsScript.SetLoadFileLocationString(thisSaveName);
            HighlightSaveSlot();
        }
    }

    /// <summary>
    /// Sends whatever is currently typed in the field as the new save name.
    /// </summary>
    public void UpdateSaveString()
    {
        gameOptionsScript.SetNewSaveFileStringLocation(inputField.text);
    }

    public void SetExistingText()
    {
        if (GameOptionsScript.playerLogEnabled)
            Debug.Log("SaveSlotScript.SetExistingText. Method called.");

        inputField.text = thisSaveName;
    }

    public void HighlightSaveSlot()
	{
		Color tempColor = mainPanel.color;
		// Only the alpha changes, so the panel keeps its colour while becoming fully visible;
		// unhighlighting sets the alpha back to 0.
		tempColor.a = 1f;
		mainPanel.color = tempColor;

		gameOptionsScript.UnhighlightAllExceptSelectedSaveSlot(slotPositionInList);
	}

	public void UnhighlightLoadSaveSlot()
	{
		Color tempColor = mainPanel.color;
		tempColor.a = 0f;
		mainPanel.color = tempColor;
	}
}
