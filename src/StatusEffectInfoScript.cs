/*
 * Controls one status or environment row: the configure methods set its sprite, text and effect
 * number and then show it, and the hover methods pass the stored number to the tooltip manager.
 * Showing and hiding act on parentGameObject, not necessarily on this component's own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusEffectInfoScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public GameObject parentGameObject;
    public Image statusEffectImage;
    public Text statusEffectText;

    public int statusEffectNumber; //only spesiffied through battleground tooltiups page - used for detailed tooltips on envieonment effects

    /// <summary>
    /// This icon variant sets the sprite and number but leaves the row's text as it was.
    /// </summary>
    public void ConfigureStatusEffectIcon(Sprite statusEffectSpriteIn, int statusEffectNumberIn)
    {
        statusEffectImage.sprite = statusEffectSpriteIn;
        statusEffectNumber = statusEffectNumberIn;
        EnableObject();
    }

    public void ConfigureStatusEffectPrefab(Sprite statusEffectSpriteIn, string statusEffectTextIn, int statusEffectNumberIn )
    {
        SetTextOnStatusEffectInfoPanel(statusEffectTextIn);
        statusEffectImage.sprite = statusEffectSpriteIn;
        statusEffectNumber = statusEffectNumberIn;
        EnableObject();
    }

    public void SetTextOnStatusEffectInfoPanel(string statusEffectTextIn)
    {
        statusEffectText.text = statusEffectTextIn;
    }

    public void DisplayPlayerStatusEffectTooltip()
    {
        // Uses the number from the last configure call, or the Inspector value if no configure
        // call has run.
        uiManagerScript.tooltipManagerScript.ShowStatusEffectTooltip(statusEffectNumber);
    }

    public void HidePlayerStatusEffectTooltip()
    {
        uiManagerScript.tooltipManagerScript.HideStatusEffectTooltip();
    }

    public void EnableObject()
    {
        parentGameObject.SetActive(true);
    }
    public void DisableObject()
    {
        parentGameObject.SetActive(false);
    }
}
