using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Portrait, health bar and faction background for one combatant. Clicks and hovers are routed to
/// the UI manager using characterID and factionID.
/// </summary>
public class CombatantIconScript : MonoBehaviour
{
    // -------------------- PUBLIC VARIABLES -----------------

    // Link to the main UI manager
    public UIManagerScript uiManagerScript;

    // Animator
    public Animator combatantIconAnimator;
    public int characterID;
    public int factionID;

    // Links for several icon components
    public GameObject parentPanel;
    public Image allyLayer;
    public Image enemyLayer;
    public Image combatantPortrait;
    public Image combatantHealthBar;
    public Image combatantHealthBarFrame;
    public Text combatantHealthText;
    public Image fleeingIcon;

    // Links for the ally and enemy background sprites
    public Sprite allyBG;
    public Sprite enemyBG;

    // Starting values
    public bool isCombatCapable = true;
    public bool isActive = true;

    // --------------------- MY METHODS -----------------------

    // This method takes and sets the character icon
    public void SetCombatantPortrait(Sprite portraitIn)
    {
        combatantPortrait.sprite = portraitIn;
    }

    // This method changes the size of the health bar. This is called in HandleCombatantIcons, so active
    public void SetHealthBarSize(float healthPercentIn)
    {
        // Image.fillAmount is clamped to 0..1, so 0.5 fills half the bar.
        combatantHealthBar.fillAmount = healthPercentIn;
    }

    // This method sets the HP text for the combatant
    public void SetHPText(float currentHPIn, int maxCurrentHPIn)
    {
        // HP is rounded up, so 12.1 HP shows as "13/..." and a combatant with any HP left never
        // shows 0.
        combatantHealthText.text = Mathf.CeilToInt(currentHPIn) + "/" + maxCurrentHPIn;
    }

    // This method allows the character ID to be set via a call from the battle control script
    public void SetCharacterID(int characterIDIn)
    {
        characterID = characterIDIn;
    }

    // Call from the UI Manager, to see which character this is
    public int GetCharacterID()
    {
        return characterID;
    }

    // This method sets the faction
    public void SetFactionID(int factionIDIn)
    {
        // factionID 1 shows the enemy layer and any other value the ally layer. Neither branch
        // hides the other layer.
        factionID = factionIDIn;

        // If this is a enemy, show the appropriate BG colour
        if (factionIDIn == 1)
        {
            enemyLayer.gameObject.SetActive(true);
        }
        else // Show the ally bg
        {
            allyLayer.gameObject.SetActive(true);
        }
    }

    // This method is called at the start, when combatant is incapacitated
    public void SetNotCombatCapable()
    {
        isCombatCapable = false;
    }

    // ------------------------ EVENT HANDLERS --------------

    // This method is called when mouse is over, calls the highlighting method
    public void HandleMouseOverCharacterPortrait()
    {
        uiManagerScript.HighlightSelectedCharacter(characterID);
    }

    // Calls the associated method from the UI manager
    public void HandleMouseOffCharacterPortrait()
    {
        uiManagerScript.UnHighLightSelectedCharacter(characterID);
    }

    // This method is called when the mouse is over this combat icon
    public void HandleMouseOverCharacterModel()
    {
        // Check if this is active - this also handles dead and KO's
        if (isActive && combatantIconAnimator.isActiveAndEnabled)
        {
            // Play restarts the scaling state on each hover. Both animator calls are skipped while
            // the animator is inactive or disabled.
            combatantIconAnimator.SetBool("MouseIsOverCharacter", true);
            combatantIconAnimator.Play("MouseOverCombatantIconScaling");
        }
    }

    // This method is called when the mouse stops being over the character
    public void HandleMouseExitCharacterModel()
    {
        // Check if this is active - this also handles dead and KO's
        if (isActive && combatantIconAnimator.isActiveAndEnabled)
        {
            combatantIconAnimator.SetBool("MouseIsOverCharacter", false);
        }
    }

    // This method handle a click on the character portrait
    public void HandleClickOnCharacterPortrait()
    {
        // Call in the required position of this combatant
        Vector3 requiredPosition = uiManagerScript.battleControlScript.GetPhysicalPositionOfCharacterFromID(factionID, characterID);

        // The lookup needs both factionID and characterID, so both must be set before a click.
        uiManagerScript.battleControlScript.cameraControlScript.GetRequiredCameraPosition(requiredPosition.x, requiredPosition.y, requiredPosition.z);
    }

    // Called by 'EventManager', turns the fleeing icon on
    public void EnableFleeingIcon()
    {
        fleeingIcon.gameObject.SetActive(true);
    }
}
