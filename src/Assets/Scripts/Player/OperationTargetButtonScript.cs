/*
 * Button for a target gang: a press passes gangNumber to the ally operations manager and shows the
 * button's selected marker, and DisableSelectedOperationImage hides the marker again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OperationTargetButtonScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public Button thisOperationTargetButton;
    public GameObject selectedTargetImage;
    public int gangNumber;

    public void HandleButtonPress()
    {
        uiManagerScript.allyOperationsManager.HandleTargetSelectionButtonPress(gangNumber);
        EnableSelectedOperationImage();
    }

    public void ShowTooltip()
    {
    }

    public void DisableSelectedOperationImage()
    {
        selectedTargetImage.SetActive(false);
    }

    public void EnableSelectedOperationImage()
    {
        selectedTargetImage.SetActive(true);
    }
}
