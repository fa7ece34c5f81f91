using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllyOperationsManager : MonoBehaviour
{
    public UIManagerScript uiManagerScript;

    public GameObject contractorOperationInfoPanelPrefab;

    //General buttons and text
    [SerializeField]
    public Button startOperationButton;

    [SerializeField]
    public Text durationText; //Displays how long the operation will take

    //Parents to enable / disable
    public GameObject operationTypeSelectParentPanel; //Shows while a contractor is being selected to do an operation
    public GameObject operationTargetSelectParentPanel; //Shows while a target is being selected
    public GameObject operationInfoParentPanel;

    //Allocation 
    [SerializeField]
    public CharacterContainer selectedOperativeCharContainer;
    [SerializeField]
    public AllyOperationClass selectedAllyOperation;
    [SerializeField]
    public int thisOperationTargetGangNumber; //The gang number of the gang we're attacking

    //For manipulating the buttos on screen
    public List<OperativeButtonScript> operativeButtonScriptList;
    public List<OperatiionTypeButtonScript> operationTypeButtonScriptList;
    public List<OperationTargetButtonScript> operationTargetButtonScriptList;

    //For managing intel operations
    public List<int> gangsToCheckForIntelOn = new List<int>();
    public List<bool> gangsWithRacketIntel = new List<bool> { false, false, false };
    public List<bool> gangsWithLieutenantIntel = new List<bool>();

    //For managing and displaying completed operatios
    public List<GameObject> contractorOPInfoPanelList;
    public bool isShowingCurrentOps = true;


    //METHODS

    public void ConfigureAllyOperationsPanel()
    {
        //First, fill in the operative buttons
        ConfigureOperativeButtons();

        //Disable the remaining parents
        SetOperationTypeButtonPanelActiveState(false);
        SetOperationTargetButtonPanelActiveState(false);

        //Clear all display text
        durationText.text = string.Empty;

        //Disable the start operation button
        startOperationButton.gameObject.SetActive(false);

        //Reset any potentiallyu selected operations
        selectedAllyOperation = null;
        selectedOperativeCharContainer = null;
        thisOperationTargetGangNumber = -1;

        //Reset the operations display
        ManageCompletedOpsPanels();
    }

    public void SetOperationTypeButtonPanelActiveState(bool requestedStateIn)
    {
        operationTypeSelectParentPanel.SetActive(requestedStateIn);
    }

    public void SetOperationTargetButtonPanelActiveState(bool requestedStateIn)
    {
        operationTargetSelectParentPanel.SetActive(false);
    }

    public void ConfigureOperativeButtons()
    {
        //Declare Variables
        CharacterContainer loopCharContainer;
        int allyCount = 0;

        //Loop through the contractor list and load data where needed
        for (int i = 0; i < uiManagerScript.gameDataScript.allAlliesContainerList.Count; i++)
        {
            loopCharContainer = uiManagerScript.gameDataScript.allAlliesContainerList[i];

            if (!loopCharContainer.isPlayerCharacter && loopCharContainer.isAvailableForCombatMissions)
            {
                operativeButtonScriptList[allyCount].ConfigureButton(loopCharContainer);

                allyCount++;
            }
        }

        //Disable the remaining buttons
        for (int i = allyCount; i < 6; i++)
        {
            operativeButtonScriptList[i].DisableOperativeButton();
        }
    }

    public void SetOperativeContractorID(int contractorIDIn)
    {
        //Set the operative var
        selectedOperativeCharContainer = uiManagerScript.gameDataScript.allAlliesContainerList[uiManagerScript.gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(contractorIDIn)];

        //Disable all contractorHighlight boxes
        for (int i = 0; i < operativeButtonScriptList.Count; i++)
        {
            operativeButtonScriptList[i].DisableSelectedOperativeGameObject();
        }

        //Show the operation buttons
        SetOperationTypeButtonPanelActiveState(true);

        //Disable the selected operation var
        selectedAllyOperation = null;

        //Configure the avilable operations panel here
        PopulateOptionsForOperationType();

        //Hide the start operation button
        startOperationButton.gameObject.SetActive(false);

        //Hide the target selection menu
        SetOperationTargetButtonPanelActiveState(false);

        //Reset the target var
        thisOperationTargetGangNumber = -1;

        DisableAllSelectedTargetIcons();
        DisableAllSelectedOperationIcons();

        //Check if the start op button can be shown
        HandleStartOpButtonEnableState();
    }

    public void PopulateOptionsForOperationType()
    {
        Debug.Log("UIManagerScript.PopulateOptionsForOperationType. Method called.");

        if (selectedOperativeCharContainer == null)
        {
            Debug.Log("UIManagerScript.PopulateOptionsForOperationType. No selected operative");

            //Disable all operation type buttons
            for (int i = 0; i < operationTypeButtonScriptList.Count; i++)
            {
                operationTypeButtonScriptList[i].DisableButton();
            }

            return;
        }

        Debug.Log("UIManagerScript.PopulateOptionsForOperationType. Loading operations for: " + selectedOperativeCharContainer.characterName);

        //Fetch the operation objeact
        AllyOperationClass operationClass;
        bool canOperate = true; //For the primary requirements
        int skillAllowedID = 0;
        int skillAllowedAmount = 0;
        bool canOperateSecondary = false; //For the secondary requirements
        int skillSecondaryAllowedID = 0;
        int skillSecondaryAllowedAmount = 0;

        //Renew the scriptobject bool variables
        bool showOperation = true;

        //Loop through all buttons and check their requirements against the presently selected operative
        for (int i = 0; i < operationTypeButtonScriptList.Count; i++)
        {
            Debug.Log("AllyOperationsManager.PopulateOptionsForOperationType. Checking requirements for operation: " + i);

            //Fetch the relevant operation class
            operationClass = uiManagerScript.gameDataScript.allyOperationsData.allyOperationList[i];

            //Reset these bools
            showOperation = true;

            if (i == 1) //Racket Information
            {
                //Set the gang racket intel bools
                SetAvailableRacketIntelBoolsByGang();
                showOperation = false;

                Debug.Log("AllyOperationsManager.PopulateOptionsForOperationType. Checkint if Gang Racket operation button should show.");

                //Check if the operation button should show
                for (int j = 0; j < gangsWithRacketIntel.Count; j++)
                {
                    if (gangsWithRacketIntel[j])
                    {
                        showOperation = true;

                        Debug.Log("AllyOperationsManager.PopulateOptionsForOperationType. Gang Racket operation button should show.");

                        break;
                    }
                }
            }

            else if (i == 2) //LIeutenant Information
            {
                SetAvailableLieutenantIntelBoolsByGang();
                showOperation = false;

                //Check if the operation button should show
                for (int j = 0; j < gangsWithLieutenantIntel.Count; j++)
                {
                    if (gangsWithLieutenantIntel[j])
                    {
                        showOperation = true;

                        break;
                    }
                }
            }

            else if (i == 3) //Acquire boss intel
            {
                showOperation = false;
            }

            //Only run the calculations and enable / disable functions below if this button should show
            if (showOperation)
            {
                //Turn the button back on
                operationTypeButtonScriptList[i].gameObject.SetActive(true);

                //Reset these bools
                canOperate = true;
                canOperateSecondary = false;

                //Loop through their primary skill requirements
                for (int j = 0; j < operationClass.requiredSkillsID.Count; j++)
                {
                    skillAllowedID = operationClass.requiredSkillsID[j];
                    skillAllowedAmount = operationClass.requiredSkillsAmount[j];

                    if (selectedOperativeCharContainer.charSkillList[skillAllowedID].finalSkillValue < skillAllowedAmount)
                    {
                        canOperate = false;
                    }
                }

                //Loop through their secondary skill requirements, but only if they can operate using their primary requirements
                //We only need to check whether this operation has any secondary skills here
                if (operationClass.secondarySkillsID.Count > 0)
                {
                    if (canOperate)
                    {
                        for (int j = 0; j < operationClass.secondarySkillsID.Count; j++)
                        {
                            skillSecondaryAllowedID = operationClass.secondarySkillsID[j];
                            skillSecondaryAllowedAmount = operationClass.secondarySkillsAmount[j];

                            if (selectedOperativeCharContainer.charSkillList[skillSecondaryAllowedID].finalSkillValue >= skillSecondaryAllowedAmount)
                            {
                                canOperateSecondary = true;

                                break;
                            }
                        }
                    }

                    //If no primary skill req is met, there's no need to 
                    else
                    {
                        canOperateSecondary = false;
                    }
                }

                //However, if there are no secondary reqs AND no 
                else
                {
                    canOperateSecondary = true;
                }

                //If this want operation is completely possible, turn on the operation button, otwerwise disable it
                if (canOperateSecondary && canOperate)
                {
                    operationTypeButtonScriptList[i].EnableButton();
                }

                else
                {
                    operationTypeButtonScriptList[i].DisableButton();
                }
            }

            //If not, hide the button
            else
            {
                Debug.Log("AllyOperationsManager.PopulateOptionsForOperationType. Hiding Operation " + i + " button");

                operationTypeButtonScriptList[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetAvailableRacketIntelBoolsByGang()
    {
        gangsWithRacketIntel.Clear();

        //Cycle through the numvber of gangs
        for (int i = 0; i < 3; i++)
        {
            AllyOperationIntel racketIntel = CheckForValidIntelOfType(2, i, false);

            if (racketIntel == null)
            {
                gangsWithRacketIntel.Add(false);
            }

            else
            {
                gangsWithRacketIntel.Add(true);
            }
        }
    }

    public void SetAvailableLieutenantIntelBoolsByGang()
    {
        gangsWithLieutenantIntel.Clear();

        //Cycle through the numvber of gangs
        for (int i = 0; i < 3; i++)
        {
            //Search for lieutenant intel
            AllyOperationIntel checkedIntel = CheckForValidIntelOfType(3, i, false);

            if (checkedIntel == null)
            {
                gangsWithLieutenantIntel.Add(false);
            }

            else
            {
                gangsWithLieutenantIntel.Add(true);
            }
        }
    }

    public void HandleOperationTargetButtonEnabledState()
    {
        //Turn off ond on as needed
        if (selectedAllyOperation.operationType == 2)
        {
            //Check for racket intel
            for (int i = 0; i < 3; i++)
            {
                if (gangsWithRacketIntel[i])
                {
                    //Turn the button on
                    operationTargetButtonScriptList[i].gameObject.SetActive(true);

                    //And turn off the greyed out version
                    operationTargetButtonScriptList[i + 3].gameObject.SetActive(false);
                }

                else
                {
                    //Turn the button off
                    operationTargetButtonScriptList[i].gameObject.SetActive(false);

                    //And turn on the greyed out version
                    operationTargetButtonScriptList[i + 3].gameObject.SetActive(true);
                }
            }
        }

        else if (selectedAllyOperation.operationType == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                if (gangsWithLieutenantIntel[i])
                {
                    //Turn the button on
                    operationTargetButtonScriptList[i].gameObject.SetActive(true);

                    //And turn off the greyed out version
                    operationTargetButtonScriptList[i + 3].gameObject.SetActive(false);
                }

                else
                {
                    //Turn the button off
                    operationTargetButtonScriptList[i].gameObject.SetActive(false);

                    //And turn on the greyed out version
                    operationTargetButtonScriptList[i + 3].gameObject.SetActive(true);
                }
            }
        }

        //Otherwise, turn off all greyed out target buttons
        else
        {
            for (int i = 3; i < 6; i++)
            {
                operationTargetButtonScriptList[i].gameObject.SetActive(false);
            }
        }
    }

    public void HandleOperationSelection(int operationTypeIn)
    {
        Debug.Log("UIManagerScript.HandleOperationSelection. Method called. Operation Type: " + operationTypeIn);

        selectedAllyOperation = uiManagerScript.gameDataScript.allyOperationsData.allyOperationList[operationTypeIn - 1];

        DisableAllSelectedOperationIcons();

        //Check for the ally operation to show additional options
        durationText.text = (selectedAllyOperation.durationInMinutes / 60) + " Hours";

        if (selectedAllyOperation.operationType == 4) //(fetch new ally)
        {
            Debug.Log("UIManagerScript.HandleOperationSelection. Operation type is: " + selectedAllyOperation.operationType + " an ally operation");

            operationTargetSelectParentPanel.SetActive(false);
        }

        else
        {
            Debug.Log("UIManagerScript.HandleOperationSelection. Operation type is: " + selectedAllyOperation.operationType);
            operationTargetSelectParentPanel.SetActive(true);
        }

        HandleStartOpButtonEnableState();

        //Check for the options to show in the other selector to hide
        HandleOperationTargetButtonEnabledState();
    }

    public void DisableAllSelectedOperationIcons()
    {
        //Disable all outlines
        for (int i = 0; i < operationTypeButtonScriptList.Count; i++)
        {
            operationTypeButtonScriptList[i].DisableSelectedOperationImage();
        }
    }

    public void DisableAllSelectedTargetIcons()
    {
        //Disable all outlines
        for (int i = 0; i < operationTargetButtonScriptList.Count; i++)
        {
            operationTargetButtonScriptList[i].DisableSelectedOperationImage();
        }
    }

    public void HandleTargetSelectionButtonPress(int targetGangNumberIn)
    {
        thisOperationTargetGangNumber = targetGangNumberIn;

        //Make all the selected icons invisible
        DisableAllSelectedTargetIcons();

        //Check for enabling the start button allowance
        HandleStartOpButtonEnableState();
    }

    public void HandleStartOpButtonEnableState()
    {
        //If for some reason the operative object is null make sure the button can;t be pressed
        if (selectedOperativeCharContainer == null)
        {
            startOperationButton.gameObject.SetActive(false);
        }

        //Likewise if the operation object is null
        else if (selectedAllyOperation == null)
        {
            startOperationButton.gameObject.SetActive(false);
        }

        //Do we need a valid tesrget to start the operation, or can the button just be pressed?
        else if (selectedAllyOperation.operationType == 4) //(fetch new ally)
        {
            startOperationButton.gameObject.SetActive(true);
        }

        else if (thisOperationTargetGangNumber != -1)
        {
            startOperationButton.gameObject.SetActive(true);
        }

        //If the conditions to grant access to the start operation button aren't met in any given method call, make sure the button cannot be pressed
        else
        {
            startOperationButton.gameObject.SetActive(false);
        }
    }

    public void ManageCompletedOpsPanels()
    {
        Debug.Log("AllyOperationManager.ManageCompletedOpsPanels. Method called. Number of completed operation panels: " + contractorOPInfoPanelList.Count);

        //First reset the info log
        for (int i = contractorOPInfoPanelList.Count - 1; i > -1; i--)
        {
            Destroy(contractorOPInfoPanelList[i]);
        }

        contractorOPInfoPanelList.Clear();

        CompletedContractorOperationData comletedOperation;

        for (int i = 0; i < uiManagerScript.gameDataScript.completedContractorOperations.Count; i++)
        {
            comletedOperation = uiManagerScript.gameDataScript.completedContractorOperations[i];

            //Instantiate a new info panel copy
            GameObject newPanel = Instantiate(contractorOperationInfoPanelPrefab);

            //Parent and position it
            newPanel.transform.SetParent(operationInfoParentPanel.transform, false);

            //Add the new panel to the debttlist for reseting later
            contractorOPInfoPanelList.Add(newPanel);

            //Configure it
            AllyOperationInfoPanelUIScript infoPanelScript = newPanel.GetComponent<AllyOperationInfoPanelUIScript>();
            infoPanelScript.uiManagerScript = uiManagerScript;

            if (infoPanelScript == null)
            {
                Debug.Log("AllyOperationsManager.ManageCompletedOpsPanels. The panel script is null");
            }

            infoPanelScript.ConfigureAllyOperationPanel(comletedOperation.outcomeString, comletedOperation.contractorPortrait, comletedOperation.completedContractorOPID);
        }
    }

    public void StartOperation()
    {
        Debug.Log("AllyOperationsManager.StartOperation. Method called. Operation type: " + selectedAllyOperation.operationType);

        //Time for the operational intel search. First we see if this is an intel operastion and behave appropriately
        if (selectedAllyOperation.operationType == 1 || selectedAllyOperation.operationType == 2 || selectedAllyOperation.operationType == 3)
        {
            //Search for intel and save it locally
            AllyOperationIntel currentIntelResult = CheckForValidIntelOfType(selectedAllyOperation.operationType, thisOperationTargetGangNumber, false);

            Debug.Log("AllyOperationsManager.StartOperation. Method called. Is intel operation. Type: " + selectedAllyOperation.operationType);

            //If there is an intel result, start a full operation
            if (currentIntelResult != null)
            {
                //Set the duration time
                TimeDateObject endTimeDateObjectFin;

                if (selectedOperativeCharContainer.charPerkList[72])
                {
                    endTimeDateObjectFin = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes((int)(selectedAllyOperation.durationInMinutes * .6f));
                }

                else
                {
                    endTimeDateObjectFin = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(selectedAllyOperation.durationInMinutes);
                }

                int requiredSkillID = selectedAllyOperation.requiredSkillsID[0];
                List<int> allyCharSkillAmounts = new List<int>();
                allyCharSkillAmounts.Add(selectedOperativeCharContainer.charSkillList[requiredSkillID].finalSkillValue);

                //The operatives taking part
                List<int> operativeIDList = new List<int>();
                operativeIDList.Add(selectedOperativeCharContainer.contractorID);

                //Create a new contractor oo class
                ContractorOperation newContractorOperation = new ContractorOperation(selectedAllyOperation.operationType, currentIntelResult.gangID, operativeIDList, endTimeDateObjectFin, endTimeDateObjectFin, selectedAllyOperation.requiredSkillsAmount[0], -1, allyCharSkillAmounts[0], -1, true);

                uiManagerScript.gameDataScript.contractorOperations.Add(newContractorOperation);

                Debug.Log("AllyOperationsManager.StartOperation. Intel found. Starting full operation.");
            }

            //Otherwise start the fake operation
            else
            {
                TimeDateObject endTimeDateObjectFake = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(12 * 60);
                TimeDateObject endTimeDateObjectFin = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(selectedAllyOperation.durationInMinutes);

                //The fake operation receives a substantial time halving
                if (selectedOperativeCharContainer.charPerkList[72])
                {
                    endTimeDateObjectFake = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(432);
                    endTimeDateObjectFin = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes((int)(selectedAllyOperation.durationInMinutes * .6f));
                }

                else
                {
                    endTimeDateObjectFake = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(12 * 60);
                    endTimeDateObjectFin = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(selectedAllyOperation.durationInMinutes);
                }

                //The operatives taking part
                List<int> operativeIDList = new List<int>();
                operativeIDList.Add(selectedOperativeCharContainer.contractorID);

                //Create a new contractor oo class
                ContractorOperation newContractorOperation = new ContractorOperation(selectedAllyOperation.operationType, thisOperationTargetGangNumber, operativeIDList, endTimeDateObjectFake, endTimeDateObjectFin, -1, -1, -1, -1, false);

                uiManagerScript.gameDataScript.contractorOperations.Add(newContractorOperation);

                Debug.Log("AllyOperationsManager.StartOperation. Intel not found. Starting fake operation.");
            }
        }

        else //We start an operation without any further requirements
        {
            Debug.Log("AllyOperationsManager.StartOperation. Not intel requirement.");

            //Set the duration time
            TimeDateObject endTimeDateObject;

            if (selectedOperativeCharContainer.charPerkList[72])
            {
                endTimeDateObject = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes((int)(selectedAllyOperation.durationInMinutes * .6f));
            }

            else
            {
                endTimeDateObject = uiManagerScript.gameDataScript.timeManagerScript.GetDateTimeObjectAfterPassedMinutes(selectedAllyOperation.durationInMinutes);
            }

            //In the case of an ally search operation
            if (selectedAllyOperation.operationType == 4)
            {
                Debug.Log("AllyOperationsManager.StartOperation. Find ally operation");

                //The operatives taking part
                List<int> operativeIDList = new List<int>();
                operativeIDList.Add(selectedOperativeCharContainer.contractorID);

                //Create a new contractor oo class
                ContractorOperation newContractorOperation = new ContractorOperation(selectedAllyOperation.operationType, -1, operativeIDList, endTimeDateObject, endTimeDateObject, -1, -1, -1, -1, true);

                uiManagerScript.gameDataScript.contractorOperations.Add(newContractorOperation);
            }

            //In the case of a raid supplies operation
            else
            {
                Debug.Log("AllyOperationsManager.StartOperation. Raid supplies operation");

                //First, lets load up the character skilll values
                List<int> charSkillAmounts = new List<int>();
                for (int i = 0; i < selectedAllyOperation.secondarySkillsID.Count; i++)
                {
                    charSkillAmounts.Add(selectedOperativeCharContainer.charSkillList[selectedAllyOperation.secondarySkillsID[i]].finalSkillValue);
                }

                //Now let's fetch the param skill
                int requiredSkillID = selectedAllyOperation.requiredSkillsID[0];

                Debug.Log("AllyOperationsManager.StartOperation. Required skill ID: " + requiredSkillID + " ally skills count: " + charSkillAmounts.Count);

                //The operatives taking part
                List<int> operativeIDList = new List<int>();
                operativeIDList.Add(selectedOperativeCharContainer.contractorID);

                //Create a new contractor oo class
                ContractorOperation newContractorOperation = new ContractorOperation(selectedAllyOperation.operationType, thisOperationTargetGangNumber, operativeIDList, endTimeDateObject, endTimeDateObject, selectedAllyOperation.requiredSkillsAmount[0], selectedAllyOperation.secondarySkillsAmount[0], selectedOperativeCharContainer.charSkillList[requiredSkillID].finalSkillValue, charSkillAmounts[0], true);

                uiManagerScript.gameDataScript.contractorOperations.Add(newContractorOperation);
            }
        }

        //Set this contractor to being busy
        selectedOperativeCharContainer.isAvailableForCombatMissions = false;
        selectedOperativeCharContainer.isOnCurrentTeam = false;
        selectedOperativeCharContainer.isResting = false;

        //Remove this ally from the current team
        uiManagerScript.gameDataScript.RemoveAllyFromCurrentTeam(selectedOperativeCharContainer.contractorID);

        ConfigureAllyOperationsPanel(); //Close and reset the panel

        uiManagerScript.UpdateContractorPanels(); //Update the screen icons

        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    //Removes a gang from the possible found intel list
    public void RemoveGangFromRelevantIntelSearch(int gangIDToRemoveIn)
    {
        //Cycle through the list itself
        for (int i = gangsToCheckForIntelOn.Count - 1; i > -1; i--)
        {
            if (gangsToCheckForIntelOn[i] == gangIDToRemoveIn) //If they match, remove this entry form the list
            {
                gangsToCheckForIntelOn.RemoveAt(i);

                break;
            }
        }
    }

    //Need to search for and refer to used intel
    public AllyOperationIntel CheckForValidIntelOfType(int intelTypeIn, int requestedGangNoIn, bool revealIntelNowIn)
    {
        //Logic: We try three times to generate an operation output for a given type, The first try is always on the target gang. If this turns up nothing, we pick two other random gangs to search for data on

        //For searching through more than one gang for available intel
        gangsToCheckForIntelOn = new List<int> { 0, 1, 2 };

        //First, we remove the original target gang from the list
        RemoveGangFromRelevantIntelSearch(requestedGangNoIn);

        //Run the search for gang corrdinates to reveal data on intel
        if (intelTypeIn == 1)
        {
            //Return result early if theres successfull intel data found
            AllyOperationIntel intelResult = SearchForGangCityDistrictIntel(requestedGangNoIn, revealIntelNowIn);

            if (intelResult != null)
            {
                return intelResult;
            }

            //Setup a loop to cycle twice
            for (int i = 0; i < 2; i++)
            {
                //Then, since no coordinates are available, run a search for all three types on two secondary gangs (if possible)
                int randomInt = Random.Range(0, gangsToCheckForIntelOn.Count);
                int selectedgang = gangsToCheckForIntelOn[randomInt];

                //Remove this gang from the list now that we're going to search for data on it
                RemoveGangFromRelevantIntelSearch(selectedgang);

                //Return result early if theres successfull intel data found
                intelResult = SearchForGangCityDistrictIntel(selectedgang, revealIntelNowIn);

                if (intelResult != null)
                {
                    return intelResult;
                }
            }

            //If no intel was found on any gang, return null
            return null;
        }

        //Search for racket intel data
        else if (intelTypeIn == 2)
        {
            //Return result early if theres successfull intel data found
            AllyOperationIntel intelResult = CheckIfAnyRacketIntelCanBeRevealed(requestedGangNoIn, revealIntelNowIn);

            if (intelResult != null)
            {
                return intelResult;
            }

            //Setup a loop to cycle twice
            for (int i = 0; i < 2; i++)
            {
                //Then, since no coordinates are available, run a search for all three types on two secondary gangs (if possible)
                int randomInt = Random.Range(0, gangsToCheckForIntelOn.Count);
                int selectedgang = gangsToCheckForIntelOn[randomInt];

                //Remove this gang from the list now that we're going to search for data on it
                RemoveGangFromRelevantIntelSearch(selectedgang);

                //Return result early if theres successfull intel data found
                intelResult = CheckIfAnyRacketIntelCanBeRevealed(selectedgang, revealIntelNowIn);

                if (intelResult != null)
                {
                    return intelResult;
                }
            }

            //And finally, if no valid searches were found, return null
            return null;
        }

        //Search for lieutenant intel data
        else if (intelTypeIn == 3)
        {
            //Return result early if theres successfull intel data found
            AllyOperationIntel intelResult = CheckIfAnyLieutenantIntelCanBeRevealedForThisGang(requestedGangNoIn, revealIntelNowIn);

            if (intelResult == null)
            {
                //Setup a loop to cycle twice
                for (int i = 0; i < 2; i++)
                {
                    //Then, since no coordinates are available, run a search for all three types on two secondary gangs (if possible)
                    int randomInt = Random.Range(0, gangsToCheckForIntelOn.Count);
                    int selectedgang = gangsToCheckForIntelOn[randomInt];

                    //Remove this gang from the list now that we're going to search for data on it
                    RemoveGangFromRelevantIntelSearch(selectedgang);

                    //Return result early if theres successfull intel data found
                    intelResult = CheckIfAnyLieutenantIntelCanBeRevealedForThisGang(selectedgang, revealIntelNowIn);

                    if (intelResult != null)
                    {
                        return intelResult;
                    }
                }

                //And finally, if no valid searches were found, return null
                return null;
            }

            Debug.Log("AllyOperationManager.CheckForValidIntelOfType. Found lieutenant intel for gang: " + requestedGangNoIn);

            return intelResult;
        }

        //Search for boss intel data
        else
        {
            Debug.Log("AllyOperationsManager.CheckForValidIntelOfType: Boss");

            //Return result early if theres successfull intel data found
            AllyOperationIntel intelResult = CheckIfAnyBossIntelCanBeRevealedForThisGang(requestedGangNoIn, revealIntelNowIn);

            if (intelResult == null)
            {
                Debug.Log("AllyOperationManager.CheckForValidIntelOfType. No boss intel found for gang " + requestedGangNoIn + " searching for other boss intel");

                //Setup a loop to cycle twice
                for (int i = 0; i < 2; i++)
                {
                    //Then, since no coordinates are available, run a search for all three types on two secondary gangs (if possible)
                    int randomInt = Random.Range(0, gangsToCheckForIntelOn.Count);
                    int selectedgang = gangsToCheckForIntelOn[randomInt];

                    //Remove this gang from the list now that we're going to search for data on it
                    RemoveGangFromRelevantIntelSearch(selectedgang);

                    //Return result early if theres successfull intel data found
                    intelResult = CheckIfAnyBossIntelCanBeRevealedForThisGang(selectedgang, revealIntelNowIn);

                    if (intelResult != null)
                    {
                        Debug.Log("AllyOperationManager.CheckForValidIntelOfType. Boss intel found!");

                        return intelResult;
                    }
                }

                //And finally, if no valid searches were found, return null
                return null;
            }

            Debug.Log("AllyOperationManager.CheckForValidIntelOfType. Boss intel founf for gang: " + requestedGangNoIn);

            return intelResult;
        }
    }

    public AllyOperationIntel CheckIfAnyRacketIntelCanBeRevealed(int gangNumberIn, bool revealIntelNowIn)
    {
        List<Racket> racketList = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangRackets;

        //Search for racket without 
        int passedRacketPosition = -1;
        for (int i = 0; i < racketList.Count; i++)
        {
            if (!racketList[i].isMainBase && !racketList[i].isPlayerAwareOfRacket)
            {
                passedRacketPosition = i;
            }
        }

        if (passedRacketPosition != -1)
        {
            AllyOperationIntel newIntel = new AllyOperationIntel(gangNumberIn, racketList[passedRacketPosition].racketID, -1, -1);

            Debug.Log("AllyOperationsManager.Info revealed on Racket: " + passedRacketPosition + " gang: " + gangNumberIn);

            if (revealIntelNowIn)
            {
                //Reveal specific intel on this racket
                uiManagerScript.interrogationManager.RevealInfoOnSpecificRacketAndReturnIntelString(racketList[passedRacketPosition]);
            }

            return newIntel;

        }

        else
        {
            Debug.Log("AllyOperationsManager. No racket intel found");

            return null;
        }
    }

    public AllyOperationIntel CheckIfAnyLieutenantIntelCanBeRevealedForThisGang(int gangNumberIn, bool revealIntelNowIn)
    {
        List<GangLeader> gangLeaderList = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangLeaderList;
        int passedLeaderPosition = -1;

        //Search for leader to get location of
        for (int i = gangLeaderList.Count - 1; i > -1; i--)  //Cycle throught he target gang's leader list
        {
            if (!gangLeaderList[i].isBoss && !gangLeaderList[i].canBeFound)
            {
                passedLeaderPosition = i;

                Debug.Log("AllyOperationManager.CheckIfAnyLieutenantIntelCanBeRevealedForThisGang. Found lieutenant to reveal intel on at pos: " + passedLeaderPosition);

                break;
            }
        }

        if (passedLeaderPosition != -1)
        {
            AllyOperationIntel newIntel = new AllyOperationIntel(gangNumberIn, gangLeaderList[passedLeaderPosition].criminalID, -1, -1);

            if (revealIntelNowIn)
            {
                uiManagerScript.interrogationManager.RevealOnePieceOfIntelOnPassedGangLeader(gangLeaderList[passedLeaderPosition], false);
            }

            return newIntel;
        }

        else
        {
            Debug.Log("AllyOperationManager.CheckIfAnyLieutenantIntelCanBeRevealedForThisGang. No lieutenant intel found in search");

            return null;
        }
    }

    public AllyOperationIntel CheckIfAnyBossIntelCanBeRevealedForThisGang(int gangNumberIn, bool revealIntelNowIn)
    {
        List<GangLeader> gangLeaderList = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangLeaderList;
        int bossLeaderPosition = -1;

        Debug.Log("AllyOperationManager.CheckIfAnyBossIntelCanBeRevealedForThisGang. Gang number: " + gangNumberIn + " / number of leaders: " + gangLeaderList.Count);

        //Search for leader to get location of
        for (int i = gangLeaderList.Count - 1; i > -1; i--)  //Cycle throught he target gang's leader list
        {
            if (gangLeaderList[i].isBoss && !gangLeaderList[i].canBeFound)
            {
                bossLeaderPosition = i;

                Debug.Log("AllyOperationManager.CheckIfAnyBossIntelCanBeRevealedForThisGang. Found boss to reveal intel on at pos: " + bossLeaderPosition);

                break;
            }
        }

        if (bossLeaderPosition != -1)
        {
            AllyOperationIntel newIntel = new AllyOperationIntel(gangNumberIn, gangLeaderList[bossLeaderPosition].criminalID, -1, -1);

            if (revealIntelNowIn)
            {
                uiManagerScript.interrogationManager.RevealOnePieceOfIntelOnPassedGangLeader(gangLeaderList[bossLeaderPosition], true);
            }

            Debug.Log("AllyOperationManager.CheckIfAnyBossIntelCanBeRevealedForThisGang. Boss intel found in search");

            if (newIntel == null)
            {
                Debug.Log("AllyOperationManager.CheckIfAnyBossIntelCanBeRevealedForThisGang. This ally operation intel operation is null");
            }

            return newIntel;
        }

        else
        {
            Debug.Log("AllyOperationManager.CheckIfAnyBossIntelCanBeRevealedForThisGang. No Boss intel found in search");

            return null;
        }
    }

    public AllyOperationIntel SearchForGangCityDistrictIntel(int gangNoRequestedIn, bool revealIntelNowIn)
    {
        //First, we cycle through the gang tiles
        Debug.Log("AllyOperationManager.SearchGangTilesForUnrevealedIntel. Method called. Gang no: " + gangNoRequestedIn);

        List<CityMapTileScript> gangTiles = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNoRequestedIn].gangTiles;

        bool intelFound = false;

        //Search vars
        int foundTilePos = -1;
        int intelIntType = -1;

        for (int i = 0; i < gangTiles.Count; i++)
        {
            CityMapTileScript currentTile = gangTiles[i];

            if (!currentTile.isOccupyingGangKnown)
            {
                if (revealIntelNowIn)
                {
                    currentTile.isOccupyingGangKnown = true;
                    currentTile.surveillanceLevel = (Enums.minSurveillanceToRevealGang[gangNoRequestedIn] + 2);
                }

                foundTilePos = i;
                intelIntType = 0;
                Debug.Log("AllyOperationManager.SearchGangTilesForUnrevealedIntelOfLevel. Tile " + currentTile.cityTileGridPosition + " has revealed occupying gang");

                intelFound = true;

                break;
            }
        }

        //If no tiles with no occupying gang revealed were found, search for a tile with an undiscovered danger level
        if (!intelFound)
        {
            Debug.Log("AllyOperationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed occupying gang. Checking for unrevealed danger level");

            for (int i = 0; i < gangTiles.Count; i++)
            {
                CityMapTileScript currentTile = gangTiles[i];

                if (!currentTile.tileDangerLevelKnown)
                {
                    Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Danger level revealed at tile: " + currentTile.cityTileGridPosition);

                    if (revealIntelNowIn)
                    {
                        currentTile.tileDangerLevelKnown = true;
                        currentTile.surveillanceLevel = (currentTile.tileDangerLevelDiscoveredAt + 2);
                    }
                    foundTilePos = i;
                    intelIntType = 1;

                    intelFound = true;

                    break;
                }
            }

            //If this fails, check for crime rate
            if (!intelFound)
            {
                Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed danger level, checking for unrevealed crime rate");

                for (int i = 0; i < gangTiles.Count; i++)
                {
                    CityMapTileScript currentTile = gangTiles[i];

                    if (!currentTile.crimeRateKnown)
                    {
                        Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Crime Rate revealed at tile: " + currentTile.cityTileGridPosition);

                        if (revealIntelNowIn)
                        {
                            currentTile.crimeRateKnown = true;
                            currentTile.surveillanceLevel = (currentTile.crimeRateDiscoveredAt + 2);
                        }
                        foundTilePos = i;
                        intelIntType = 2;

                        intelFound = true;

                        break;
                    }
                }

                //If this fails, check for current wealth
                if (!intelFound)
                {
                    Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed danger level, checking for unrevealed tile wealth");

                    for (int i = 0; i < gangTiles.Count; i++)
                    {
                        CityMapTileScript currentTile = gangTiles[i];

                        if (!currentTile.tileWealthKnown)
                        {
                            Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Tile wealth revealed in : " + currentTile.cityTileGridPosition);

                            if (revealIntelNowIn)
                            {
                                currentTile.tileWealthKnown = true;
                                currentTile.surveillanceLevel = (currentTile.tileWealthDiscoveredAt + 2);
                            }
                            foundTilePos = i;
                            intelIntType = 3;

                            intelFound = true;

                            break;
                        }
                    }
                }
            }
        }

        Debug.Log("AllyOperationManager.SearchForGangCityDistrictIntel. Has intel been found: " + intelFound);

        //Return result early if theres successfull intel data found
        if (intelFound)
        {
            AllyOperationIntel intelResult = new AllyOperationIntel(gangNoRequestedIn, (int)gangTiles[foundTilePos].cityTileGridPosition.x, (int)gangTiles[foundTilePos].cityTileGridPosition.y, intelIntType);
            return intelResult;
        }

        return null;
    }
}
