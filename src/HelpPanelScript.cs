/*
 * Shows one help page out of a list by hiding every page, then showing the requested one, and
 * plays the positive UI sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class HelpPanelScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public List<GameObject> helpPanelList;

	public void EnableHelpPanel(int panelNoIn)
    {
        Debug.Log("HelpPanelScript.EnableHelpPanel. Method called. Panel number: " + panelNoIn);
        for(int i = 0; i < helpPanelList.Count; i++)
        {
            helpPanelList[i].gameObject.SetActive(false);
        }
        // panelNoIn must be a valid index. All pages are already hidden at this point, so exactly
        // this one ends up visible.
        helpPanelList[panelNoIn].SetActive(true);
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }
}
