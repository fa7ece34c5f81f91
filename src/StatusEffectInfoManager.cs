/*
 * Drives two panels on the character info panel from pools of info rows set up in the editor. For
 * status effects, the inspected character's effect numbers are read through charInfoPanelScript.
 * Each number picks a sprite from spriteList and tooltip text from the tooltip manager, rows are
 * filled in order, and the leftover rows are hidden. For the environment panel, rows are enabled
 * from battle state just before the panel is shown. Two flags record whether each panel is
 * switched on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Manages sub-prefab instances of status effect info prefab on character info panel
/// </summary>
public class StatusEffectInfoManager : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public CharacterInfoPanelScript charInfoPanelScript;

    public GameObject statusEffectInfoPanel;
    public GameObject environmentInfoPanel;

    public List<Sprite> spriteList;

    public List<Sprite> environmentConditionsSpritesList;

    public CharacterContainer thisCharContainer;
    public List<StatusEffectInfoScript> statusEffectInfoScriptList;

    public bool statusEffectsEnabled;
    public bool environmentEffectsEnabled;

    public List<StatusEffectInfoScript> environmentEffectsInfoScriptList;         //0 - no effects, 1 - night, 2 - carbine penalty/interior level, 3 - reinforcements . this is setup in editor

    /// <summary>
    /// Returns sprite for defined status effect
    /// </summary>
    /// <param name="requestedSpritePosition"></param>
    /// <returns></returns>
    public Sprite GetStatusEffectImageAtPosition(int requestedSpritePosition)
    {
        // The effect number is used directly as the list index, so spriteList must hold a sprite
        // for every effect number a character can carry.
        return spriteList[requestedSpritePosition];
    }

    /// <summary>
    /// Called from CharacterInfoPanelScript, controls whether or not status info panels show on character info panel
    /// </summary>
    /// <param name="showIn"></param>
    public void ToggleStatusEffectPanels(bool showIn)
    {
        // Showing rebuilds the rows from the currently inspected character rather than restoring
        // earlier ones; hiding clears every row before closing the panel.
        if (showIn)
        {
            statusEffectsEnabled = true;
            EnableCharacterStatusInfoPanelsForCharacter();
        }
        else
        {
            statusEffectsEnabled = false;
            DisableAllStatusEffectIcons();
            DisableStatusEffectInfoPanel();
        }
    }

    //this will set up the character status info panel according to all of the status effects that were found on the character
    //loops through statusEffectInfoScriptList and sets the appropriate sprite from spriteList
    //and then sets the appropriate text from uiManagerScript.tooltipManagerScript with GetStatusEffectTooltip

    public void EnableCharacterStatusInfoPanelsForCharacter()
    {
        Debug.Log("StatusEffectInfoManager.EnableCharacterStatusInfoPanelsForCharacter. Method called");
        if (charInfoPanelScript != null)
        {
            // The inspected character is cached in thisCharContainer each time the rows are
            // rebuilt.
            thisCharContainer = charInfoPanelScript.inspectedCharacter;

            if (thisCharContainer != null)
            {
                List<int> effectList = thisCharContainer.ReturnIntListOfStatusEffects();

                int thisInt = 0;

                if (effectList.Count > 0)
                {
                    Debug.Log("StatusEffectInfoManager.EnableCharacterStatusInfoPanelsForCharacter. Number of status effects: " + effectList.Count);
                    statusEffectInfoPanel.SetActive(true);
                    statusEffectsEnabled = true;

                    for (int i = 0; i < effectList.Count; i++)
                    {
                        // Effects beyond the pool size are dropped: with five effects and four
                        // rows, only the first four appear.
                        if (i < statusEffectInfoScriptList.Count)
                        {
                            thisInt = effectList[i];

                            // The same effect number picks the sprite and the tooltip text, and it
                            // is the number the row keeps for its hover tooltip.
                            statusEffectInfoScriptList[i].ConfigureStatusEffectPrefab(spriteList[thisInt], uiManagerScript.tooltipManagerScript.GetStatusEffectTooltip(thisInt, false), thisInt);
                        }
                    }

                    // Hides rows the current character does not fill: with two effects and four
                    // rows, rows 2 and 3 are disabled; when the effects match or exceed the pool,
                    // this loop does not run.
                    for (int i = effectList.Count; i < statusEffectInfoScriptList.Count; i++)
                    {
                        statusEffectInfoScriptList[i].DisableObject();
                    }
                }
                else
                {
                    //theres no status effects
                    DisableAllStatusEffectIcons();
                    DisableStatusEffectInfoPanel(); 
                }
            }
        }
        else
        {
            DisableAllStatusEffectIcons();
            DisableStatusEffectInfoPanel(); 
        }
    }

    /// <summary>
    /// Disables status info panel
    /// </summary>
    public void DisableStatusEffectInfoPanel()
    {
        statusEffectInfoPanel.SetActive(false);
    }

    public void DisableAllStatusEffectIcons()
    {
        for (int i = 0; i < statusEffectInfoScriptList.Count; i++)
        {
            statusEffectInfoScriptList[i].DisableObject();
        }
    }

    public void EnableRelevantEnvironmentEffects()
    {
        int numberOfEnvironmentalEffectsThatApply = 0;

        // Each condition that applies enables its own fixed row and increments the counter used
        // for the fallback row below.
        if (uiManagerScript.battleControlScript.nightTimeModifiersActive)
        {
            numberOfEnvironmentalEffectsThatApply++;
            environmentEffectsInfoScriptList[1].SetTextOnStatusEffectInfoPanel("<color=orange>Night:</color> Ranged attacks suffers a " + uiManagerScript.battleControlScript.nightTimeFirearmCTHPenalty + "% CTH Penalty and cover is more effective");
            environmentEffectsInfoScriptList[1].EnableObject();
        }
        // The enclosed-space row appears only while the current interior penalty is above zero.
        if (uiManagerScript.battleControlScript.currentInteriorLevelRifleCTHPenalty > 0)
        {
            numberOfEnvironmentalEffectsThatApply++;
            environmentEffectsInfoScriptList[2].SetTextOnStatusEffectInfoPanel("<color=orange>Enclosed Space:</color> Attacks with rifles suffer a " + uiManagerScript.battleControlScript.interiorLevelRifleCTHPenalty + "% CTH Penalty");
            environmentEffectsInfoScriptList[2].EnableObject();
        }

        Debug.Log("StatusEffectInfoManager.EnableRelevantEnvironmentEffects. Know thine enemy active: " + uiManagerScript.charInfoPanelScript.isKnowThineEnemyActive);
        if (uiManagerScript.charInfoPanelScript.isKnowThineEnemyActive)
        {
            numberOfEnvironmentalEffectsThatApply++;
            // Remaining reinforcements are the level's criminal list size minus those already
            // spawned, e.g. 12 listed and 9 spawned shows 3.
            environmentEffectsInfoScriptList[3].SetTextOnStatusEffectInfoPanel("<color=orange>Reinforcements:</color> There are " + (uiManagerScript.gameDataScript.currentLevelCriminalContainerList.Count - uiManagerScript.battleControlScript.numberOfEnemiesSpawned) + " enemy reinforcements remaining.");
            environmentEffectsInfoScriptList[3].EnableObject();
        }

        // Row 0 appears only when none of rows 1 to 3 were enabled above.
        if (numberOfEnvironmentalEffectsThatApply == 0)
        {
            environmentEffectsInfoScriptList[0].EnableObject();
        }
    }

    public void ToggleEnvironmentEffectsPanel()
    {
        // Only this method flips environmentEffectsEnabled; calling EnableEnvironmentEffectsPanel
        // or DisableEnvironmentEffectsPanel directly leaves the flag unchanged.
        if (!environmentEffectsEnabled)
        {
            EnableEnvironmentEffectsPanel();
            environmentEffectsEnabled = true;
        }
        else
        {
            DisableEnvironmentEffectsPanel();
            environmentEffectsEnabled = false; 
        }
    }

    public void EnableEnvironmentEffectsPanel()
    {
        // Rows are filled before the panel is activated, so the panel opens showing the current
        // night, interior and reinforcement values.
        EnableRelevantEnvironmentEffects();

        environmentInfoPanel.SetActive(true);
    }

    public void DisableEnvironmentEffectsPanel()
    {
        environmentInfoPanel.SetActive(false);
    }
}
