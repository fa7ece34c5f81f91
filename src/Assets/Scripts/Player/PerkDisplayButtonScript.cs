/*
 * Perk list button that plays the UI click sound and asks the UI manager to show the detail view
 * for thisPerkNumber.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PerkDisplayButtonScript : MonoBehaviour
{

    public UIManagerScript uiManagerScript;

    public Text thisButtonText;
    public Button thisButton;

    public int thisPerkNumber;
    public bool isOwnedPerk;

    public void HandlePerkButtonClick()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        Debug.Log("PerkDisplayButtonScript.HandlePerkButtonClick. Method called. Is perk owned: " + isOwnedPerk);
        // Both branches make the same call, so owned and unowned perks open the same view.
        if(isOwnedPerk)
        {
            uiManagerScript.DisplayIndividualPerk(thisPerkNumber);
        }
        else
        {
            uiManagerScript.DisplayIndividualPerk(thisPerkNumber);
        }
    }
}
