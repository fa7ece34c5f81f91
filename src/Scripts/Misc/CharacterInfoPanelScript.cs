using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//This class is for the information panel that appears when the user mouses over a character at battle
public class CharacterInfoPanelScript : MonoBehaviour
{

    //A reference to the main camera, as we need to translate physical points into points relative to this panel
    public Camera mainCamera;

    //a refernce to the character container of the currently inspected character
    public CharacterContainer inspectedCharacter;

    //reference to the UI manager script
    public UIManagerScript uiManagerScript;

    //Store a reference to transform and rect transform for this, so that we can modify its screen position
    public Transform thisPanelTransform;
    /// <summary>
    /// In PositionPanel the panel is shifted right by 0.6 of its own width, so it sits beside the
    /// tile: a 200-wide panel moves 120 to the right. It is also raised by 0.075 of the canvas
    /// height, which is 81 on a 1080-high canvas.
    /// </summary>
    public RectTransform thisPanelRectTransform;
    //And for the 'canvas' which will serve reference all the UI elements for battle, which can be repositioned
    public RectTransform canvasRectTransform;

    //Need to be able to enable/disable this panel so that it can only be seen when a tile is moused over
    public GameObject parentPanel;

    //Need access to each of the pieces of text, so that we can adjust the values based on what is being inputted
    public Text cthText, nameText;

    //The bar that represents the health value and the text of this health value as a fraction
    public Image healthBar, healthBarFrame;
    /// <summary>
    /// criticalChanceText is not switched off by SetEnabledStateOfCharacterInfoPanelComponents; the
    /// environment object path blanks it instead.
    /// </summary>
    public Text healthText, criticalChanceText;

    //The status effect icons on the inspected character
    public List<StatusEffectInfoScript> charInfoPanelStatusEffectIcons;

    //Whether this panel is showing the details for a character or not
    public bool showingCharacterInfo;


    //UI IMAGE COMPONENTS FOR ENV OBJECTS
    //The image component on the character info panel for env object details
    public Image intEnvObjectImage;
    //The text component on the character info panel for env object details
    public Text intEnvObjectCTHText, intEnvObjectDescription;


    //Data we need to refresh the character info panel
    public int characterID;
    public Vector3 tilePhysicalPos;
    public Sprite characterPortrait;
    /// <summary>
    /// Copies kept by PopulateCharacterInfoPanel, so RefreshCharacterInfoPanel can redraw the name
    /// and position without being passed them again.
    /// </summary>
    public string characterName;

    //Is this info panel being shown because the user enabled KTE mode?
    public bool isKnowThineEnemyActive;
    //The Ui panel containing the additional information for when the player active KTE mode
    public GameObject knowThineEnemyPanel;
    //Image components for the additional informaiton for KTE mode
    public Image armourFillImage;
    public Text armourLevelText;
    /// <summary>
    /// Each icon is switched on or off explicitly per enemy, so none carries over from a previously
    /// inspected one.
    /// </summary>
    public GameObject meleeWeaponImage, firearmWeaponImage, explosivesWeaponImage, traumaKitImage;



    // Start is called before the first frame update
    void Start()
    {
        mainCamera = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {

    }





    //This method, invoked by the UI manager, populates the data on this panel
    public void PopulateCharacterInfoPanel(CharacterContainer charContainerIn, Vector3 tilePhysicalPosIn, int characterIDIn, Sprite characterPortraitIn, string characterNameIn,
        string cthTextIn, bool hasCTHPenalty, string criticalCTH, float healthBarPercentIn, float currentHealthIn, int maxHealthIn)
    {

        //Undo the commmand radius for the current character before the new one has its radius rendered
        if(inspectedCharacter != null && inspectedCharacter != charContainerIn)
        {
            // This runs before inspectedCharacter is replaced below, since the previous character
            // is needed to switch its radius off. Inspecting the same character again leaves its
            // radius on.
            if(inspectedCharacter.characterMainScript != null && inspectedCharacter.characterMainScript.commandRadiusScript != null)
            {


                //Disable the influence radius display inside the new function
                inspectedCharacter.characterMainScript.commandRadiusScript.SetEnabledStateOfInfluenceRadiusDisplay(false);
            }
        }


        //Handle the command radial display here, if they have the relevant perk or they are fearsome/terrifying presence
        if(charContainerIn.isPlayerControlled == true)
        {
            //If they are on the player's team and have the command perk, also implement the influence radius display for them
            if(charContainerIn.charPerkList[(int)Enums.PerkIndexes.FearsomePresence] == true)
            {
                //Enable the influence radius display inside the new function
                charContainerIn.characterMainScript.commandRadiusScript.SetEnabledStateOfInfluenceRadiusDisplay(true);
            }
        }
        else
        {
            //If this is from a hostile character, check if they have fearsome/terrifying presence to enable their influence radius
            if(charContainerIn.characterMainScript.isFearsomePresence == true || charContainerIn.characterMainScript.isTerrifyingPresence == true)
            {
                //Enable the influence radius display inside the new function
                charContainerIn.characterMainScript.commandRadiusScript.SetEnabledStateOfInfluenceRadiusDisplay(true);
            }
        }

        //Update whether this panel is displaying character information or not
        showingCharacterInfo = true;

        //Update the current character being inspected in the UI
        inspectedCharacter = charContainerIn;

        //Make a copy for refreshing the panel
        tilePhysicalPos = tilePhysicalPosIn;
        characterPortrait = characterPortraitIn;
        characterName = characterNameIn;


        //DISABLE THE INTERACTIVE ENV OBJECT UI COMPONENTS
        //Disable the components for interacting with environment objects
        SetEnabledStateOfIntEnvObjectsUIComponents(false);
        //Disable / Enable the components for interacting with characters
        SetEnabledStateOfCharacterInfoPanelComponents(true);



        //Update the character's ID
        characterID = characterIDIn;

        //Update the name of the character
        nameText.text = characterNameIn;

        //Update the display for the chance to hit the character
        cthText.text = cthTextIn;

        //If the character has a CTH penalty give the text a red colour, otherwise, leave it white
        if(hasCTHPenalty == true)
        {
            cthText.color = Color.red;
        }
        else
        {
            cthText.color = Color.white;
        }

        //Modify this text based on three possible states - unknown, known by standard, known by skilled (critical estimate)
        criticalChanceText.text = criticalCTH;

        //Modify the fill of the health bar UI element
        healthBar.fillAmount = healthBarPercentIn;

        //Modify the text of the character's health
        healthText.text = Mathf.CeilToInt(currentHealthIn) + "/" + maxHealthIn;


        //Here is where we position the character info panel relative to the tile the user is moused over
        PositionPanel(tilePhysicalPosIn);


        //Disable all the status effect icons then reenable them according to the list the charcter has
        DisableAllStatusEffectIcons();

        //Get a list of all status effect integers for applicable to the character
        List<int> statusEffectsForCharacter = charContainerIn.ReturnIntListOfStatusEffects();

        //Reenable only the ones that the character has
        EnableStatusEffectsFromList(statusEffectsForCharacter);


        //Enable the actual panel
        ActivateCharacterInfoPanel();


        //Handle the enabling of the additional UI elements if KTE mode is active
        HandleKnowThineEnemyAdditionalInfo();

    }



    //Method refreshes the UI data for the character info panel
    public void RefreshCharacterInfoPanel(string cthTextIn, bool hasCTHPenalty, string criticalCTH, float healthBarPercentIn, float currentHealthIn, int maxHealthIn)
    {

        //Make sure the character info panel hasn't been exited before this method can run
        if(inspectedCharacter != null)
        {

            //This is necessary in case the user hovers over an object then the opponent, since the opponent info panel data will no longer be refreshed

            //DISABLE THE INTERACTIVE ENV OBJECT UI COMPONENTS
            //Disable the components for interacting with environment objects
            SetEnabledStateOfIntEnvObjectsUIComponents(false);
            //Disable / Enable the components for interacting with characters
            SetEnabledStateOfCharacterInfoPanelComponents(true);

            //Update whether this panel is displaying character information or not
            showingCharacterInfo = true;



            // Uses the stored name and position. Nothing here activates parentPanel, so a refresh
            // never reopens a hidden panel. After DeactivateCharacterInfoPanel, inspectedCharacter
            // is null and the whole refresh is skipped.
            nameText.text = characterName;
            cthText.text = cthTextIn;

            //If the character has a CTH penalty give the text a red colour, otherwise, leave it white
            if (hasCTHPenalty == true)
            {
                cthText.color = Color.red;
            }
            else
            {
                cthText.color = Color.white;
            }

            //Modify this text based on three possible states - unknown, known by standard, known by skilled (critical estimate)
            criticalChanceText.text = criticalCTH;

            //Modify the fill of the health bar UI element
            healthBar.fillAmount = healthBarPercentIn;

            //Modify the text of the character's health
            healthText.text = Mathf.CeilToInt(currentHealthIn) + "/" + maxHealthIn;

            //Position the panel with the tile physical positions that are stored for this inspected character
            PositionPanel(tilePhysicalPos);


            //Disable all the status effect icons then reenable them according to the list the charcter has
            DisableAllStatusEffectIcons();

            //Get a list of all status effect integers for applicable to the character
            List<int> statusEffectsForCharacter = inspectedCharacter.ReturnIntListOfStatusEffects();

            //Reenable only the ones that the character has
            EnableStatusEffectsFromList(statusEffectsForCharacter);




            //Handle the enabling of the additional UI elements if KTE mode is active
            HandleKnowThineEnemyAdditionalInfo();

        }

    }


    //This method checks if KTE mode is active, then sets the relevant UI game objects to 'active' if so
    public void HandleKnowThineEnemyAdditionalInfo()
    {

        //Test to see if the KTE toggle is true
        if (isKnowThineEnemyActive == true)
        {
            //Ensure that we are populating this panel with information from an enemy charcter, not a wall or some other interactive battle object
            if (inspectedCharacter != null)
            {
                //Ensure it is not the player character the user is mousing over
                if(inspectedCharacter.isPlayerControlled == false)
                {

                    //Enable the UI panel containing this additional information
                    knowThineEnemyPanel.SetActive(true);


                    //Implement the armour level and armour image fill accordingly, AND if the char has no armour, set the armour level to show as 0
                    if(inspectedCharacter.equippedArmor == null)
                    {
                        // No armour shows an empty bar and level 0.
                        armourFillImage.fillAmount = 0.0f;
                        armourLevelText.text = "0";
                    }
                    else
                    {
                        // itemConditionPercent is used as a 0–1 fill; Image clamps values outside
                        // that range.
                        armourFillImage.fillAmount = inspectedCharacter.equippedArmor.itemConditionPercent;
                        armourLevelText.text = inspectedCharacter.equippedArmor.tier.ToString();
                    }



                    //Plenty of game objects to handle now the icons are live and not static anymore
                    if(inspectedCharacter.characterMainScript.characterAIScript.hasMeleeWeapon == true)
                    {
                        // Each icon gets both branches because the panel is reused. Dropping the
                        // false branch would leave the previous enemy's icons visible.
                        meleeWeaponImage.SetActive(true);
                    }
                    else
                    {
                        meleeWeaponImage.SetActive(false);
                    }
                    if (inspectedCharacter.characterMainScript.characterAIScript.hasRangedWeapon == true)
                    {
                        firearmWeaponImage.SetActive(true);
                    }
                    else
                    {
                        firearmWeaponImage.SetActive(false);
                    }
                    if (inspectedCharacter.characterMainScript.characterAIScript.hasThrownWeapon == true)
                    {
                        explosivesWeaponImage.SetActive(true);
                    }
                    else
                    {
                        explosivesWeaponImage.SetActive(false);
                    }
                    if (inspectedCharacter.characterMainScript.characterAIScript.hasHealingItem == true)
                    {
                        traumaKitImage.SetActive(true);
                    }
                    else
                    {
                        traumaKitImage.SetActive(false);
                    }
                }
                else
                {

                    //Disable the UI panel containing this additional information
                    knowThineEnemyPanel.SetActive(false);
                }
                

            }
            else
            {
                //Disable the UI panel containing this additional information
                knowThineEnemyPanel.SetActive(false);
            }
            
            
        }
        else
        {
            //Disable the UI panel containing this additional information
            knowThineEnemyPanel.SetActive(false);
        }

    }






    /// <summary>
    /// Shows an interactable environment object instead of a character. inspectedCharacter is left
    /// unchanged, which is why RefreshCharacterInfoPanel switches the character components back on.
    /// An object that will detonate at turn end closes the panel instead.
    /// </summary>
    public void PopulateCharInfoPanelWithInteractableEnvObjectData(InteractableEnvironmentObject ieoIN, Vector3 physicalPositionIn, 
        string cthTextIn, bool hasCTHPenaltyIn)
    {


        //DO NOT Display a panel if the float is counting down, as it can't be interacted with
        if (ieoIN.willDetonateAtTurnEnd == false)
        {

            //Update whether this panel is displaying character information or not
            showingCharacterInfo = false;




            //DISABLE THE INTERACTIVE ENV OBJECT UI COMPONENTS
            //Disable the components for interacting with environment objects
            SetEnabledStateOfIntEnvObjectsUIComponents(true);
            //Disable / Enable the components for interacting with characters
            SetEnabledStateOfCharacterInfoPanelComponents(false);


            intEnvObjectCTHText.text = cthTextIn;
            intEnvObjectDescription.text = ieoIN.whatDoesThisDo;



            //Critical chance modifier isn't computed for env objects
            criticalChanceText.text = string.Empty;

            //Position the panel with the tile physical positions that are stored for this inspected character
            PositionPanel(physicalPositionIn);


            //Disable all the status effect icons then reenable them according to the list the charcter has
            DisableAllStatusEffectIcons();


            //Enable the actual panel
            ActivateCharacterInfoPanel();
        }
        else
        {

            //Disable the panel if the character is currently on a floating interactive env object info panel but leaves the object whilst its floating
            DeactivateCharacterInfoPanel();
        }

    }




    //Method sets all the character info panel UI comp
    public void SetEnabledStateOfCharacterInfoPanelComponents(bool requestedStateIn)
    {

        //Disable the relevant UI components for when it is an object this UI is for rather than a character
        nameText.gameObject.SetActive(requestedStateIn);
        // Only these five elements are toggled; critical text and status icons are handled by each
        // populate method.
        cthText.gameObject.SetActive(requestedStateIn);
        healthBar.gameObject.SetActive(requestedStateIn);
        healthBarFrame.gameObject.SetActive(requestedStateIn);
        healthText.gameObject.SetActive(requestedStateIn);
    }


    //Method set all the environment object UI components
    public void SetEnabledStateOfIntEnvObjectsUIComponents(bool requestedStateIn)
    {
        //Disable the relevant UI components for when it is an env object this UI is for rather than a character
        intEnvObjectImage.gameObject.SetActive(requestedStateIn);
        intEnvObjectCTHText.gameObject.SetActive(requestedStateIn);
        intEnvObjectDescription.gameObject.SetActive(requestedStateIn);
    }




    //Method to demonstrate CTH when it is the thrown modes
    public void ShowFreeAimThrownWeaponCTH(Vector3 tilePhysicalPosIn, string cthTextIn, int textColourIn)
    {

        //Show the cth for the char hovered over, become a thrown free aim item is not held
        if(textColourIn == 0)
        {
            // textColourIn 0 gives white text, any other value red. Only the CTH text and position
            // change here; name, health and icons keep what the previous populate left.
            cthText.color = Color.white;
        }
        else
        {
            cthText.color = Color.red;
        }

        cthText.text = cthTextIn;

        //Position at the relevant position
        PositionPanel(tilePhysicalPosIn);

        ActivateCharacterInfoPanel();


    }





    //Method which updates the character info panel, only if characterIDIn is of this current character, so that the wrong bar doesn't get updated
    public void UpdateHealthUIComponents(int characterIDIn, float healthBarPercentIn, float currentHealthIn, int maxHealthIn)
    {

        //Check that this the intended character health panel gets updated
        if(characterIDIn == characterID)
        {

            // The id check stops health changes on another character from overwriting this panel.
            // Health text rounds up: 12.1 of 30 shows "13/30", so any health above zero never
            // reads 0.
            healthBar.fillAmount = healthBarPercentIn;
            healthText.text = Mathf.CeilToInt(currentHealthIn) + "/" + maxHealthIn;
        }


    }


    //Method to position the info panel relative to the mouse
    public void PositionPanel(Vector3 tilePhysicalPosIn)
    {

        //Set the Y of the physical position to a 'high up' position to account for the characters height
        tilePhysicalPosIn.y = 1.5f;

        //Use the physical X and Z of the tile position transformed to a 2D position on the screen to allow us to position the UI panel there
        Vector2 ViewportPosition = Camera.main.WorldToViewportPoint(tilePhysicalPosIn);
        //Calibrate this to screen position
        Vector2 WorldObject_ScreenPosition = new Vector2(
        ((ViewportPosition.x * canvasRectTransform.sizeDelta.x) - (canvasRectTransform.sizeDelta.x * 0.5f) + (thisPanelRectTransform.sizeDelta.x * 0.6f)),
        ((ViewportPosition.y * canvasRectTransform.sizeDelta.y) - (canvasRectTransform.sizeDelta.y * 0.425f)));

        //now you can set the position of the ui element
        thisPanelRectTransform.anchoredPosition = WorldObject_ScreenPosition;
    }



    //Method enables the parent character info panel
    public void ActivateCharacterInfoPanel()
    {
        // Showing is kept separate from populating, so callers fill text and position before the
        // panel becomes visible.
        parentPanel.SetActive(true);
    }


    //Disables the parent character info panel
    public void DeactivateCharacterInfoPanel()
    {


        //Undo the commmand radius for the current character before the new one has its radius rendered
        if (inspectedCharacter != null)
        {
            // Same guard as in PopulateCharacterInfoPanel: the radius is switched off only when
            // both references exist.
            if (inspectedCharacter.characterMainScript != null && inspectedCharacter.characterMainScript.commandRadiusScript != null)
            {

                //Disable the influence radius display inside the new function
                inspectedCharacter.characterMainScript.commandRadiusScript.SetEnabledStateOfInfluenceRadiusDisplay(false);
            }
        }



        //Clear this, as we are leaving a character information panel
        inspectedCharacter = null;

        // With inspectedCharacter cleared, later refresh calls are skipped and the KTE panel stays
        // off.
        parentPanel.SetActive(false);
    }




    #region status effects

    //Method to disable all the status effect icons on the character info panel
    public void DisableAllStatusEffectIcons()
    {
        //Iterate through the list of status effect icons for the character info panel
        for (int i = 0; i < charInfoPanelStatusEffectIcons.Count; i++)
        {
            // Every slot is cleared so icons from a previous character don't linger.
            // EnableStatusEffectsFromList then fills slots from index 0 and drops any effects
            // beyond the slot count.
            charInfoPanelStatusEffectIcons[i].DisableObject();
        }
    }


    //Method to enable all the status effect icons based on the list of status effect integers contained in the list
    public void EnableStatusEffectsFromList(List<int> statusEffectsIn)
    {
        //Iterate through the list that has been passed to the method
        for (int i = 0; i < statusEffectsIn.Count; i++)
        {

            //Ensure we are not enabling an index integer that is invalid
            if (i < charInfoPanelStatusEffectIcons.Count)
            {

                //Configure this status effect icon slot with...
                //...The Sprite image for the status, stored in the status effect info manager, return with the int at the position in the list
                //...The actual int at the position in the list as well
                charInfoPanelStatusEffectIcons[i].ConfigureStatusEffectIcon(
                    uiManagerScript.statusEffectInfoManager.GetStatusEffectImageAtPosition(statusEffectsIn[i]), statusEffectsIn[i]);

            }

        }
    }

    #endregion

}
