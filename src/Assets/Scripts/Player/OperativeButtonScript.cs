/*
 * Button for one contractor on the operations screen. ConfigureButton shows it with the
 * character's small portrait and stores contractorID. A press sends that ID to the ally operations
 * manager and swaps the unselected image for the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class OperativeButtonScript : MonoBehaviour
{

    public UIManagerScript uiManagerScript;
    public Image allyImage;

    public GameObject selectedOperativeHighlight;
    public GameObject unselectedOperativeImage;

    public int contractorID;

    /// <summary>
    /// Also activates the button's GameObject, undoing DisableOperativeButton.
    /// </summary>
    public void ConfigureButton(CharacterContainer charContainerIn)
    {
        this.gameObject.SetActive(true);
        allyImage.sprite = charContainerIn.smallPortait;
        contractorID = charContainerIn.contractorID;
    }

    /// <summary>
    /// Restores the unselected look, reversing the swap made in HandleButtonPress.
    /// </summary>
    public void DisableSelectedOperativeGameObject()
    {
        selectedOperativeHighlight.SetActive(false);
        unselectedOperativeImage.SetActive(true);
    }

    public void DisableOperativeButton()
    {
        this.gameObject.SetActive(false);
    }

    public void HandleButtonPress()
    {
        uiManagerScript.allyOperationsManager.SetOperativeContractorID(contractorID);

        selectedOperativeHighlight.SetActive(true);
        unselectedOperativeImage.SetActive(false);
    }
}
