/*
 * Button for one operation type: a press reports operationType to the ally operations manager and
 * shows this button's selected marker, and other code can hide the marker or toggle whether the
 * button is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class OperatiionTypeButtonScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public Button thisOperationButton;
    public GameObject selectedOperationImage;
    public int operationType;

    /// <summary>
    /// The marker is only switched on here; clearing the markers on other buttons is left to
    /// callers of DisableSelectedOperationImage.
    /// </summary>
    public void HandleButtonPress()
    {
        uiManagerScript.allyOperationsManager.HandleOperationSelection(operationType);
        EnableSelectedOperationImage();
    }

    public void ShowTooltip()
    {
    }

    public void DisableSelectedOperationImage()
    {
        selectedOperationImage.SetActive(false);
    }

    public void EnableSelectedOperationImage()
    {
        selectedOperationImage.SetActive(true);
    }

    public void DisableButton()
    {
        thisOperationButton.interactable = false;
    }

    public void EnableButton()
    {
        thisOperationButton.interactable = true;
    }
}
