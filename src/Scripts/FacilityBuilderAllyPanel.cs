/*
 * Represents one builder slot in the facility construction panel and tracks which ally fills it by
 * ID. Assigning an ally marks them unavailable for combat, off the team and not resting, then
 * registers them with the facility data for the selected facility. Removing an ally restores the
 * combat flag and unregisters them. Both paths then have the manager redraw the building panel
 * after the data change.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacilityBuilderAllyPanel : MonoBehaviour {

    public FacilityManager facilityManager;

    /// <summary>
    /// -2 means no ally is assigned; it differs from the -1 that the position lookup returns for an
    /// unknown ID.
    /// </summary>
    public int thisAllyId = -2;
    public int thisSlotPosition;

    public Image allyImage;
    public GameObject removeSlotBuilderButton;

    public void SetThisSlotBuilderByID(int allyIDIn) {
        thisAllyId = allyIDIn;

        SetImageOfAllyWithPositionInAllAlliesList();
    }

    public void SetImageOfAllyWithPositionInAllAlliesList() {
        int allyListPosition = facilityManager.uiManagerScript.gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(thisAllyId);

        // When the ID isn't found, the image and the remove button are left unchanged.
        if(allyListPosition != -1) {
            allyImage.sprite = facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].smallPortait;
            removeSlotBuilderButton.gameObject.SetActive(true);
        }
    }

    public void SetSlotAsNotAssignedToAlly() {
        thisAllyId = -2;

        allyImage.sprite = facilityManager.noAssignedAllySprite;
        removeSlotBuilderButton.gameObject.SetActive(false);
    }

    public void HandleRequestForFacilityBuilder() {
        facilityManager.ShowAvailableFacilityBuilders(thisSlotPosition);
    }

    public void ShowAlliesAvailableForConstruction() {

    }

    public void RemoveFacilityBuilder() {
        Debug.Log("FacilityBuilderAllyPanel.RemoveFacilityBuilder. Method called. This ally ID: " + thisAllyId);
        //set ally to available for combat missions if we have an ally assigned to this slot builder already, find position in all allies, then remove from arrays from FacilityData
        if (thisAllyId != -2) {
            // The lookup result is used directly as an index, so the ID must exist in the
            // all-allies list.
            int allyListPosition = facilityManager.uiManagerScript.gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(thisAllyId);
            facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].isAvailableForCombatMissions = true;
            // Removal is by contractor ID from the selected facility, not by slot position.
            facilityManager.uiManagerScript.gameDataScript.facilityDataScript.RemoveAllyFromFacilityConstruction(facilityManager.selectedFacilityNo, facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].contractorID);
            thisAllyId = -2;
        }

        //visually repopulate building panel
        facilityManager.PopulateBuildingPanel();

        //visually sort out build text
        facilityManager.HandleFacilityBuildTimeText(true);
    }

    /// <summary>
    /// Passing -2 clears the ID without touching ally flags or facility data, then redraws.
    /// </summary>
    public void SetFacilityBuilder(int allyIdIn) {
        thisAllyId = allyIdIn;

        //remove ally from combat missions available
        if (thisAllyId != -2) {
            int allyListPosition = facilityManager.uiManagerScript.gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(thisAllyId);
            // The slot position goes to the facility data along with the contractor ID, so the
            // data records which slot this ally fills.
            facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].isAvailableForCombatMissions = false;
            facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].isOnCurrentTeam = false;
            facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].isResting = false;

            //assign ally as builder
            facilityManager.uiManagerScript.gameDataScript.facilityDataScript.AddAllyToFacilityConstruction(facilityManager.selectedFacilityNo, facilityManager.uiManagerScript.gameDataScript.allAlliesContainerList[allyListPosition].contractorID, thisSlotPosition);
        }        

        facilityManager.PopulateBuildingPanel();
    }
}
