/*
 * One choice in the facility builder picker: it shows an ally's small portrait, and when chosen it
 * clears its slot position, adds that ally there and hides the list of available builders.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectFacilityBuilderPanel : MonoBehaviour
{
    public FacilityManager facilityManager;

    public int thisAllyID;
    public int thisSlotPosition;

    public Image allyImage;

    public void ConfigureSelectFacilityBuilderPanel(CharacterContainer characterContainerIn, int thisSlotPositionIn)
    {
        allyImage.sprite = characterContainerIn.smallPortait;
        thisAllyID = characterContainerIn.contractorID;
        thisSlotPosition = thisSlotPositionIn;
    }

    public void SetAllyAsFacilityBuilder()
    {
        // The slot position is cleared before the chosen ally is added to that same position.
        facilityManager.RemoveCharacterAtSlotPosition(thisSlotPosition);
        facilityManager.AddCharacterWithPassedAllyIdToFacilityBuilding(thisAllyID, thisSlotPosition);

        facilityManager.HideAvailableFacilityBuilders();        
    }
}
