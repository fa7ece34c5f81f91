/*
 * Runs the injury screen for the character in uiManagerScript.thisCharacterContainer.
 * RefreshCharacterInjuries rebuilds one button per injury, each tagged with its list index. A
 * click calls DisplayInjuryTreatmentOptions, which records that index in currentInjuryPosition and
 * shows self and doctor treatment panels. The two treatment buttons pass the character and that
 * stored index to injuryDataScript, then hide both panels. HandleTreatmentOutcome shows the result
 * text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InjuryUIManager : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    /// <summary>
    /// Index of the injury chosen last, read by both treatment button handlers. It is only
    /// meaningful after DisplayInjuryTreatmentOptions has run.
    /// </summary>
    public int currentInjuryPosition;
    public CharacterContainer injuryCharacterContainer;
    public GameObject injuryDisplayPrefab;
    public Image characterPortrait;
    public Text injuriesHeader;
    public Transform injuryListPanel;
    public GameObject selfTreatmentPanel, selfTreatmentUnavailableImage;
    public Text selfTreatmentRequirementsText;
    public GameObject docTreatmentPanel, docTreatmentUnavailableImage;
    public Text docTreatmentRequirementsText;
    public GameObject outcomePanel;
    public Text outcomeHeaderText, outcomeInfoText;

    public List<GameObject> charInjuryDisplayObjects;

    /// <summary>
    /// Old rows are destroyed before new ones are built, so that row indices always match the
    /// current injury list. Treatment panels are hidden until an injury is picked again. Passing
    /// false keeps an outcome message visible across the refresh.
    /// </summary>
    public void RefreshCharacterInjuries(bool disableOutcomePanelIn)
    {
        //first, destroy an existing injuries.
        for(int i = charInjuryDisplayObjects.Count - 1; i >= 0; i--)
        {
            Destroy(charInjuryDisplayObjects[i]);
        }
        charInjuryDisplayObjects.Clear();
        injuryCharacterContainer = uiManagerScript.thisCharacterContainer;

        for(int i = 0; i < injuryCharacterContainer.charInjuries.Count; i++)
        {
            InjuryV2 checkInjury = injuryCharacterContainer.charInjuries[i];
            GameObject injuryDisplayObject = Instantiate(injuryDisplayPrefab);
            injuryDisplayObject.transform.SetParent(injuryListPanel.transform, false);
            charInjuryDisplayObjects.Add(injuryDisplayObject);
            InjuryDisplayButtonScript thisInjuryDisplayScript = injuryDisplayObject.GetComponent<InjuryDisplayButtonScript>();
            thisInjuryDisplayScript.injuryUIManager = this;
            // The row icon is chosen by indexing the shared stat sprite list with the injury's
            // stat, and the row's position is its loop index i.
            thisInjuryDisplayScript.SetupInjuryDisplayObject(uiManagerScript.commonSpriteReferences.charStatSprites[checkInjury.injuryStat], i, checkInjury.injuryName, checkInjury.GetInjuryInfo());
            

        }

        SetSelfTreatmentPanelActiveState(false);
        SetDocTreatmentPanelActiveState(false);
        if (disableOutcomePanelIn == true)
        {
            SetOutcomePanelActiveState(false);
        }

        
        if (injuryCharacterContainer.charInjuries.Count == 0)
        {
            injuriesHeader.text = "NO INJURIES";
        }
        else
        {
            injuriesHeader.text = "INJURIES";
        }
    }

    /// <summary>
    /// The index is stored before the panels are filled, so that a following treatment button press
    /// acts on this injury. Any earlier outcome message is hidden.
    /// </summary>
    public void DisplayInjuryTreatmentOptions(int injuryPositionIn)
    {
        InjuryV2 workInjury = injuryCharacterContainer.charInjuries[injuryPositionIn];
        currentInjuryPosition = injuryPositionIn;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        DisplaySelfTreatInformation(workInjury);
        DisplayDocTreatInformation(workInjury);
        SetOutcomePanelActiveState(false);
    }


    public void DisplaySelfTreatInformation(InjuryV2 treatmentInjury)
    {
        // The result carries the requirements text and a flag. The "unavailable" overlay is shown
        // exactly when the flag is false.
        StringBoolObject checkObject = uiManagerScript.gameDataScript.injuryDataScript.GetSelfTreatmentRequirementsString(treatmentInjury);
        selfTreatmentPanel.SetActive(true);
        selfTreatmentRequirementsText.text = checkObject.thisString;
        if(checkObject.thisBool == true)
        {
            selfTreatmentUnavailableImage.gameObject.SetActive(false);
        }
        else
        {
            selfTreatmentUnavailableImage.gameObject.SetActive(true);
        }
    }

    public void DisplayDocTreatInformation(InjuryV2 treatmentInjury)
    {
        StringBoolObject checkObject = uiManagerScript.gameDataScript.injuryDataScript.GetDocTreatmentRequirements(treatmentInjury);
        docTreatmentPanel.SetActive(true);
        docTreatmentRequirementsText.text = checkObject.thisString;
        if (checkObject.thisBool == true)
        {
            docTreatmentUnavailableImage.gameObject.SetActive(false);
        }
        else
        {
            docTreatmentUnavailableImage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hands the character and the stored injury index to the data layer, then hides both treatment
    /// panels, because the choice has been made.
    /// </summary>
    public void HandleGetMedicalAssistanceButtonPress()
    {
        uiManagerScript.gameDataScript.injuryDataScript.GetMedicalAssistanceForInjury(injuryCharacterContainer, currentInjuryPosition);
        SetDocTreatmentPanelActiveState(false);
        SetSelfTreatmentPanelActiveState(false);
    }

    public void HandDIYHealthcareButtonPress()
    {
        uiManagerScript.gameDataScript.injuryDataScript.DoSomeDIYHealthcare(injuryCharacterContainer, currentInjuryPosition);
        SetDocTreatmentPanelActiveState(false);
        SetSelfTreatmentPanelActiveState(false);
    }

    public void HandleTreatmentOutcome(string headerStringIn, string outcomeStringIn)
    {
        Debug.Log("InjuryUIManager.HandleTreatmentOutcome. Method called. Header: " + headerStringIn + " outcome: " + outcomeStringIn);
        SetOutcomePanelActiveState(true);
        outcomeHeaderText.text = headerStringIn;
        outcomeInfoText.text = outcomeStringIn;
    }

    public void SetDocTreatmentPanelActiveState(bool desiredStateIn)
    {
        docTreatmentPanel.SetActive(desiredStateIn);
    }

    public void SetSelfTreatmentPanelActiveState(bool desiredStateIn)
    {
        selfTreatmentPanel.SetActive(desiredStateIn);
    }

    public void SetOutcomePanelActiveState(bool desiredStateIn)
    {
        Debug.Log("InjuryUIManager.SetOutcomePanelActiveState. Method called, state: " + desiredStateIn);
        outcomePanel.SetActive(desiredStateIn);
    }

}
