/*
 * Drives the hover tooltips in the UI: static tooltips looked up by number from a list built at
 * start-up, one-off text tooltips, a detailed item panel, status-effect descriptions and random
 * game tips. A static tooltip begins with StartTooltipCountdown. Update counts down half a second,
 * then ShowStaticTooltip fills the panel the entry names, measures it, clamps its origin and moves
 * it to the mouse, while HandleMouseOffStaticTooltip stops the countdown, refills it and hides the
 * panels. The item panel is built by a coroutine that dispatches on item type to a setup method
 * filling shared Text lists, then waits for the end of the frame before measuring and placing it.
 * Panels and labels are addressed by their positions in tooltipPanelList and
 * tooltipTextObjectList, which AddTooltipsObjectsAndTextToList fixes. The measure, bounds and
 * position steps share fields and must run in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System;

public class TooltipManagerScript : MonoBehaviour
{
    /// <summary>
    /// Read for the current and inspected characters, battle bonuses, game data, skill sprites and
    /// the manager used by GetRepairTimeTooltip; it must be assigned before any method that reads
    /// through it runs.
    /// </summary>
    public UIManagerScript uiManagerScript; // pertinent ref

    /// <summary>
    /// Indexed by panel position as filled in AddTooltipsObjectsAndTextToList: 0 single line, 1
    /// double line, 2 small, 3 small with icon, 4 item. Every tooltip size number used in this
    /// class is an index into this list.
    /// </summary>
    public List<GameObject> tooltipPanelList = new List<GameObject>();
    /// <summary>
    /// Holds only the four labels of the text panels, so only sizes 0 to 3 can carry text here; the
    /// item panel at position 4 has no label in this list and cannot be shown through
    /// ShowStaticTooltip or ShowDynamicSingleStringTooltip.
    /// </summary>
    public List<Text> tooltipTextObjectList = new List<Text>();
    /// <summary>
    /// Seconds left before a pending static tooltip appears; Update lowers it while
    /// countingDownTooltip is set. Only HandleMouseOffStaticTooltip and DisableAllToolips put it
    /// back to the reset value, so a second countdown started without one of them in between fires
    /// on the next frame.
    /// </summary>
    private float timeUntilTooltip = 0.5f;
    /// <summary>
    /// Value the countdown is refilled to, which gives the half-second hover delay before a static
    /// tooltip shows.
    /// </summary>
    private float timeUntilTooltipReset = 0.5f;

    // Show Character Container during status encludes conditional info depending on team
    public CharacterContainer tooltipCharacterContainer; // this is the current character showing the tooltip (could be different than active character with AI attack preview)
    /// <summary>
    /// Panel index of the tooltip being shown: the static entry's size, the caller's size for
    /// dynamic text, or 4 for the item panel.
    /// </summary>
    public int tooltipListPosition; // current active tooltip list position

    // on screen positioning
    public RectTransform activeTooltipRectTransform; // for the tooltip running for display
    /// <summary>
    /// Panel size in screen pixels, scaled from the panel rect by the ratio of the current screen
    /// to a 1920 by 1080 reference; written by SetActiveTooltipDimensions and read by
    /// CalculateInBoundsMaxValues.
    /// </summary>
    public float activeTooltipWidth;
    public float activeTooltipHeight;

    // screen dimension stuff
    public float screenWidth;
    public float screenHeight;
    /// <summary>
    /// Largest x and smallest y the tooltip origin may take so that the panel plus a margin stays
    /// on screen; recomputed for each panel before PositionTooltip clamps the pointer position
    /// against them.
    /// </summary>
    public float toolTipMaxXOrigin; // when tooltip poistion is adjusted, what what is the maximum x value
    public float tooltipMinYOrigin;

    public enum tooltipSizes
    {
        singleLine, verySmall, small, smallImage
    }

    // item tooltip stuff
    public Item tooltipDisplayItem; // the item currently selected for display
    public Color tooltipHighlightColour; // for AP usage, incapacictation etc
    public GameObject singleLineTooltip;
    public GameObject doubleLineTooltip;
    public GameObject smallTooltip;
    public GameObject smallIconTooltip;
    /// <summary>
    /// The detailed item panel, position 4 in tooltipPanelList; it is made transparent through
    /// itemTooltipCanvasGroup while it is laid out and measured.
    /// </summary>
    public GameObject itemTooltip;
    public CanvasGroup itemTooltipCanvasGroup;
    
    public Text singleLineTooltipText;
    public Text doubleLineTooltipText;
    public Text smallTooltipText;
    public Text smallIconTooltipText;

    public Text itemHeaderText;
    public Text itemTypeText;
    public Text itemCostText;
    public Text itemWeightText;
    /// <summary>
    /// Stat lines of the item panel, shared by every item type; each setup method writes the first
    /// n entries and then EnableAndDisbleAppropriateStandardToolipTexts shows exactly those n and
    /// hides the rest.
    /// </summary>
    public List<Text> standardItemTextList = new List<Text>();
    /// <summary>
    /// One line per use mode, indexed by the mode's position in the item's useModes; explosives
    /// also write one extra effect line after the last mode.
    /// </summary>
    public List<Text> attackTypeAndAP = new List<Text>();
    /// <summary>
    /// Indexed over the same range as attackTypeAndAP when the attack lines are toggled, so it
    /// needs at least as many entries as that list.
    /// </summary>
    public List<Text> attackDPAP = new List<Text>();
    /// <summary>
    /// Per-mode effect lines; the item coroutine hides all of them first, and a setup method shows
    /// one only for a mode whose effect type is not None.
    /// </summary>
    public List<Text> attackEffect = new List<Text>();
    /// <summary>
    /// Separators of the item panel, addressed as entries 0 to 2 by EnableDisableTooltipBreakers.
    /// </summary>
    public List<Text> breakerList = new List<Text>();
    public Text equipmentDescriptionText;
    public Image smallIconTooltipImage;

    /// <summary>
    /// Set by StartTooltipCountdown and cleared when the countdown fires or the pointer leaves;
    /// Update only counts down while it is true.
    /// </summary>
    public bool countingDownTooltip;
    /// <summary>
    /// Set true when DisableDynamicTooltips starts the item tooltip, and false on mouse-off or when
    /// a dynamic tooltip is hidden.
    /// </summary>
    public bool tooltipActive;

    // Static tooltips
    public int currentTooltipNumber;
    /// <summary>
    /// Static tooltip entries indexed by tooltip number; InitialiseStaticTooltips rebuilds it, so
    /// an entry's position in the list is the number callers pass.
    /// </summary>
    public List<TooltipObject> staticToolTipList = new List<TooltipObject>();

    // Status Effect Tooltips
    public GameObject statusEffectTooltipGameobject;
    public Text statusEffectTooltipText;

    // GameTips
    public List<string> gameTipsList = new List<string>();

    /// <summary>
    /// Screen size is taken here and read again in SetActiveTooltipDimensions each time a panel is
    /// measured, so a resolution change after start-up is picked up at the next tooltip.
    /// </summary>
    private void Awake()
    {
        // capture pertinent screen dimensions
        screenWidth = Screen.width;
        screenHeight = Screen.height;        
    }

    // Use this for initialization
    void Start ()
    {
        // These three calls fill separate lists, and all of them must have run before any tooltip
        // is requested, since the static lookup, the panel lookups and RetrieveGameTip all index
        // into what they build.
        InitialiseStaticTooltips();
        AddTooltipsObjectsAndTextToList();
        InitialiseGameTips();
	}

    private void Update()
    {
        // The delay runs per frame in Update rather than in a coroutine, so cancelling it only
        // needs the flag cleared.
        if (countingDownTooltip == true)
        {
            // Time.deltaTime is scaled game time, so the countdown does not advance while
            // Time.timeScale is 0.
            timeUntilTooltip -= Time.deltaTime;
            if (timeUntilTooltip <= 0)
            {
                // The flag is cleared before showing so the tooltip is shown once;
                // timeUntilTooltip stays at or below zero until a mouse-off refills it.
                countingDownTooltip = false;
                ShowStaticTooltip();
            }
        }
    }

    /// <summary>
    /// The order of these calls fixes the panel indices used everywhere: a static entry of size 3,
    /// for example, shows panel 3, the small icon panel, with label 3. The calls append, so these
    /// indices hold only if both lists start out empty.
    /// </summary>
    public void AddTooltipsObjectsAndTextToList()
    {
        tooltipPanelList.Add(singleLineTooltip);
        tooltipPanelList.Add(doubleLineTooltip);
        tooltipPanelList.Add(smallTooltip);
        tooltipPanelList.Add(smallIconTooltip);
        tooltipPanelList.Add(itemTooltip);

        tooltipTextObjectList.Add(singleLineTooltipText);
        tooltipTextObjectList.Add(doubleLineTooltipText);
        tooltipTextObjectList.Add(smallTooltipText);
        tooltipTextObjectList.Add(smallIconTooltipText);
    }

    /// <summary>
    /// Entry point when the pointer enters a static UI element: it records which tooltip to show
    /// and starts the delay that Update counts down, without showing anything yet.
    /// </summary>
    public void StartTooltipCountdown(int tooltipNumberIn)
    {
        currentTooltipNumber = tooltipNumberIn;
        countingDownTooltip = true;

        // non-player characters show relationship instead of reputation
        if(currentTooltipNumber == 28 && uiManagerScript.thisCharacterContainer.isPlayerCharacter == false)
        {
            // Entry 28 is the reputation text and entry 80 the relationship text in
            // staticToolTipList, so a non-player character shown in the UI gets relationship
            // instead. This reads uiManagerScript.thisCharacterContainer, which has to be set
            // whenever number 28 is requested.
            currentTooltipNumber = 80;
        }
    }

    // display a tooltip for a static UI element
    public void ShowStaticTooltip()
    {
        // Looks up the number stored by StartTooltipCountdown; a number past the end of the list
        // gives null and nothing is shown.
        TooltipObject thisTooltip = GetStaticTooltip(currentTooltipNumber); // aligned with number
        if (thisTooltip != null)
        {
            // The entry's size selects both the label and the panel, so it must be 0 to 3 because
            // tooltipTextObjectList holds only four labels.
            tooltipListPosition = thisTooltip.tooltipSizePosition;
            tooltipTextObjectList[tooltipListPosition].text = thisTooltip.tooltipText;
            tooltipPanelList[tooltipListPosition].SetActive(true);

            // The icon image is changed only for sprite positions above -1; the core stat and
            // skill entries pass 0 to 14, indices into uiManagerScript.skillNotificationImages.
            if (thisTooltip.tooltipSpritePosition > -1)
            {
                smallIconTooltipImage.sprite = uiManagerScript.skillNotificationImages[thisTooltip.tooltipSpritePosition];
            }

            // Measure, bounds and position must run in this order, since each step reads the
            // fields the one before it wrote.
            activeTooltipRectTransform = tooltipPanelList[tooltipListPosition].GetComponent<RectTransform>();
            SetActiveTooltipDimensions(activeTooltipRectTransform);
            CalculateInBoundsMaxValues();
            PositionTooltip();
        }
    }

    /// <summary>
    /// Converts the panel's rect size, laid out for a 1920 by 1080 reference, into screen pixels.
    /// Example: a 300 by 100 rect on a 1280 by 720 screen gives 300 × 1280 / 1920 = 200 wide and
    /// 100 × 720 / 1080 ≈ 66.7 high.
    /// </summary>
    public void SetActiveTooltipDimensions(RectTransform tooltipRectTransformIn)
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        activeTooltipWidth = tooltipRectTransformIn.rect.width * (screenWidth /1920f);
        activeTooltipHeight = tooltipRectTransformIn.rect.height * (screenHeight / 1080f);
    }

    /// <summary>
    /// Leaves room for the panel width plus 10% right of the origin and its height plus 5% below
    /// it. With the 200 by 66.7 panel on a 1280 wide screen: max x = 1280 − 220 = 1060 and min y ≈
    /// 70. It uses the screenWidth last read in SetActiveTooltipDimensions, so that call must come
    /// first.
    /// </summary>
    public void CalculateInBoundsMaxValues()
    {
        toolTipMaxXOrigin = screenWidth - (activeTooltipWidth * 1.1f);
        tooltipMinYOrigin = activeTooltipHeight * 1.05f;
    }

    // disable any tooltips as required as player mosues off a static UI object
    public void HandleMouseOffStaticTooltip()
    {
        // Clearing the flag stops a pending countdown before it fires, and refilling the timer
        // restores the half-second delay for the next hover.
        countingDownTooltip = false;
        tooltipActive = false;
        timeUntilTooltip = timeUntilTooltipReset;

        DisableStaticTooltips();
    }

    /// <summary>
    /// Hides the four text panels, positions 0 to 3, and leaves the item panel at position 4 alone;
    /// the Count check lets this run while the list is still short or empty.
    /// </summary>
    public void DisableStaticTooltips()
    {
        for (int i = 0; i < 4; i++)
        {
            if (tooltipPanelList != null) // this shouldn't be null, but Unity is being arsey
            {
                if (i < tooltipPanelList.Count)
                {
                    tooltipPanelList[i].SetActive(false);
                }
            }
        }

        // singleLineTooltip is panel 0, so it is hidden even when the loop skipped it because the
        // list had not been filled yet.
        singleLineTooltip.SetActive(false);
    }

    // different to above as this can specify if the player tooltip is active
    public void DisableDynamicTooltips(int mouseExitTooltipNumberIn)
    {
        // Argument 4 hides the item panel and any other value hides panel 0;
        // ShowDynamicSingleStringTooltip passes 4 to clear an item tooltip before showing its
        // text.
        if (mouseExitTooltipNumberIn != 4)
        {
            tooltipPanelList[0].SetActive(false); // basic tooltip
        }
        else
        {
            tooltipPanelList[mouseExitTooltipNumberIn].SetActive(false);
        }
        
        tooltipActive = false;

        // item tooltip
        if (mouseExitTooltipNumberIn == 0)
        {
            // Argument 0 swaps the single-line tooltip for the item panel, which the coroutine
            // builds from tooltipDisplayItem, so SetTooltipDisplayItem must have been called
            // beforehand.
            tooltipListPosition = 4;
            activeTooltipRectTransform = tooltipPanelList[tooltipListPosition].GetComponent<RectTransform>();

            // StartCoroutine runs the builder up to its first yield at once, so the panel is
            // filled and active but transparent when this returns; measuring and positioning
            // follow at the end of the frame.
            StartCoroutine(GenerateItemTooltipForDisplayObject());
            tooltipActive = true;
        }
    }

    /// <summary>
    /// Hides every panel, the item one included, stops the countdown and refills it. The loop
    /// assumes all five panels are in tooltipPanelList; with fewer entries it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void DisableAllToolips()
    {
        DisableStaticTooltips();
        countingDownTooltip = false;

        for (int i = 0; i < 5; i++)
        {
            tooltipPanelList[i].SetActive(false);
        }

        timeUntilTooltip = timeUntilTooltipReset;
    }

    // Notification Display - determine which one
    public void ShowDynamicSingleStringTooltip(string tooltipStringIn, int tooltipSizePosIn)
    {
        // tooltipSizePosIn selects panel and label, so it must be 0 to 3; GetRepairTimeTooltip,
        // for instance, passes 0 for the single-line panel.
        tooltipListPosition = tooltipSizePosIn;

        DisableDynamicTooltips(4); // disable items too
        
        activeTooltipRectTransform = tooltipPanelList[tooltipListPosition].GetComponent<RectTransform>();
        SetActiveTooltipDimensions(activeTooltipRectTransform);
        CalculateInBoundsMaxValues();

        tooltipTextObjectList[tooltipListPosition].text = tooltipStringIn;
        tooltipPanelList[tooltipListPosition].SetActive(true);

        PositionTooltip();
    }

    /// <summary>
    /// Moves the active panel to the pointer, pulled left or up only as far as needed to stay
    /// inside the bounds. With max x 1060 and min y 70, a pointer at (1200, 30) places the panel at
    /// (1060, 70), while one at (500, 400) is used as it is. Only the right and bottom edges are
    /// clamped.
    /// </summary>
    public void PositionTooltip()
    {
        Vector3 mousePosition = Input.mousePosition;
        
        if (mousePosition.x > toolTipMaxXOrigin)
        {
            mousePosition.x = toolTipMaxXOrigin;   
        }

        if (mousePosition.y < tooltipMinYOrigin)
        {
            mousePosition.y = tooltipMinYOrigin;   
        }

        activeTooltipRectTransform.position = mousePosition;
    }

    /// <summary>
    /// Returns the entry at the given index, or null past the end of the list; a negative number
    /// reaches the indexer and throws.
    /// </summary>
    public TooltipObject GetStaticTooltip(int staticTooltipToGet)
    {
        // cornercase for encouraging patrols
        // UIManagerScript.nextPatrolButtonTooltip
        if(staticTooltipToGet == 45 && uiManagerScript.gameDataScript.numberOfPatrols < 3)
        {
            // While fewer than 3 patrols have been done, number 45 gets a freshly built tutorial
            // tooltip on the small panel (size 2) in place of the list entry; from the third
            // patrol on, the normal entry is returned.
            string missionTutorialString = "Later, you can explore the city and choose missions at will. First, there are some people you should meet. Rest before clicking this button to start your next patrol, if you need to."; // static tooltip manager list aligned with order given in Unity, starting at 0
            TooltipObject missionTutorialTooltip = new TooltipObject(missionTutorialString, 2); //small Sprite
            return missionTutorialTooltip;
        }

        if (staticTooltipToGet < staticToolTipList.Count)
        {
            return staticToolTipList[staticTooltipToGet];
        }
        else
        {
            return null;
        }
    }

    public void GetRepairTimeTooltip(bool isTeamRepairIn)
    {
        // Asks game data for the repair time in minutes, team-wide or single, and shows it on the
        // single-line panel with the figure in red, e.g. 45 gives "Repair Time: 45 mins".
        int minutesToUsageIn = uiManagerScript.gameDataScript.GetRepairTimeForTooltip(isTeamRepairIn);
        string tooltipText = "Repair Time: <color=red>" + minutesToUsageIn + " mins</color>";
        uiManagerScript.tooltipManagerScript.ShowDynamicSingleStringTooltip(tooltipText, 0);
    }

    public void SetTooltipDisplayItem(Item tooltipItemIn)
    {
        // Only stores the item; the item panel is built from it later, when
        // DisableDynamicTooltips(0) starts the coroutine.
        tooltipDisplayItem = tooltipItemIn;
    }

    /// <summary>
    /// Coroutine so that the panel can be laid out before it is measured. tooltipDisplayItem must
    /// be set, or reading its name on the first step throws.
    /// </summary>
    public IEnumerator GenerateItemTooltipForDisplayObject()
    {
        Item tooltipItemIn = tooltipDisplayItem;
        // Fixed at 4 because the item panel is the fifth entry in tooltipPanelList.
        tooltipListPosition = 4; // the last list position

        itemHeaderText.text = tooltipItemIn.name;
        itemWeightText.text = GetItemWeight(tooltipItemIn); // not the best idea but eh
        // Cost is shown as a euro amount of finalValue, e.g. 250 gives "€250".
        itemCostText.text = "€" + tooltipItemIn.finalValue.ToString();

        // The description and every effect line start hidden because the Text objects are shared
        // by all item types; each setup method turns on only what its item needs.
        equipmentDescriptionText.gameObject.SetActive(false);

        for (int i = 0; i < attackEffect.Count; i++) // for dynamic lists, it locallly iterates thorugh all of them #coupling
        {
            attackEffect[i].gameObject.SetActive(false);
        }

        // Type numbers as used here: 0 melee, 1 ranged, 4 armour, 2 explosive, 3 equipment, 8
        // utility, 5 ammo; any other value gets the component layout.
        if (tooltipItemIn.itemType == 0) // melee weapons
        {
            SetupMeleeWeaponTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 1) // ranged weapons
        {
            SetupFirearmTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 4) // armour
        {
            SetupArmourTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 2) // explosives
        {
            SetupExplosiveItemTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 3) // equipment
        {
            SetupEquipmentTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 8) // utility items
        {
            SetupUtilityItemTooltip(tooltipItemIn);
        }
        else if (tooltipItemIn.itemType == 5) // ammo
        {
            SetupAmmoTooltip(tooltipItemIn);
        }
        else
        {
            SetupComponentTooltip(tooltipItemIn);
        }

        // The panel is activated but fully transparent, so its layout is done without it being
        // seen at its old place or size.
        itemTooltipCanvasGroup.alpha = 0;
        tooltipPanelList[tooltipListPosition].gameObject.SetActive(true);

        // Waiting until the end of the frame lets layout run on the new texts before the rect is
        // read, so the measured size belongs to this item.
        yield return new WaitForEndOfFrame();

        activeTooltipRectTransform = tooltipPanelList[tooltipListPosition].GetComponent<RectTransform>();
        SetActiveTooltipDimensions(activeTooltipRectTransform);
        CalculateInBoundsMaxValues();

        // Made visible only once it has been measured; it is then moved to the clamped pointer
        // position in the same step.
        itemTooltipCanvasGroup.alpha = 1;
        PositionTooltip();
    }

    /// <summary>
    /// Shows the first n stat lines and hides the rest: n = 8 shows entries 0 to 7 and hides 8
    /// onward, n = 0 hides all of them, and an n above the list length throws in the first loop.
    /// </summary>
    public void EnableAndDisbleAppropriateStandardToolipTexts(int firstUnusedTextPositionIn) // firearms, melee, explosive, equipment ; provided as n (e.g. 6) will utilse 0 - 5
    {
        for (int i = 0; i < firstUnusedTextPositionIn; i++)
        {
            standardItemTextList[i].gameObject.SetActive(true);
        }

        for (int i = firstUnusedTextPositionIn; i < standardItemTextList.Count; i++)
        {
            standardItemTextList[i].gameObject.SetActive(false);
        }
    }

    public void EnableAndDisableAppropriateAttackInfoTooltipTexts(int firstUnusedTextPositionIn)
    {
        for(int i = 0; i < firstUnusedTextPositionIn; i++)
        {
            attackTypeAndAP[i].gameObject.SetActive(true);
            attackDPAP[i].gameObject.SetActive(false);
        }

        for (int i = firstUnusedTextPositionIn; i < attackTypeAndAP.Count; i++)
        {
            attackTypeAndAP[i].gameObject.SetActive(false);
            attackDPAP[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Separators 1 and 2 follow their flags: armour and ammo pass (true, false, true), which hides
    /// separator 1 and shows separator 2.
    /// </summary>
    public void EnableDisableTooltipBreakers(bool enableBreaker1, bool enableBreaker2, bool enableBreaker3)
    {
        if(enableBreaker1) // item qualities are always signalled for this
        {
            breakerList[0].gameObject.SetActive(false);
        }
        else
        {
            breakerList[0].gameObject.SetActive(false);
        }

        if (enableBreaker2)
        {
            breakerList[1].gameObject.SetActive(true);
        }
        else
        {
            breakerList[1].gameObject.SetActive(false);
        }

        if (enableBreaker3) // item qualities always signalled
        {
            breakerList[2].gameObject.SetActive(true);
        }
        else
        {
            breakerList[2].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Firearm layout: eight stat lines, a ninth for shotguns, then one line per use mode with AP
    /// cost, name and damage per AP, plus an effect line for each mode that has an effect.
    /// </summary>
    public void SetupFirearmTooltip(Item tooltipItemIn)
    {
        itemTypeText.text = GetItemSubClass(tooltipItemIn);

        standardItemTextList[0].text = GetDamageString(tooltipItemIn);
        standardItemTextList[1].text = GetWeaponRange(tooltipItemIn);
        standardItemTextList[2].text = GetClipSize(tooltipItemIn);
        standardItemTextList[3].text = GetAmmoType(tooltipItemIn);
        standardItemTextList[4].text = GetWeaponAccuracy(tooltipItemIn);
        standardItemTextList[5].text = GetCriticalChance(tooltipItemIn);
        standardItemTextList[6].text = GetReloadAP(tooltipItemIn);
        standardItemTextList[7].text = GetItemCondition(tooltipItemIn);

        EnableAndDisbleAppropriateStandardToolipTexts(8);

        // Shotguns turn on entry 8 after the eight-line reset above; other firearms leave it
        // hidden by that reset.
        if(tooltipItemIn.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun)
        {
            standardItemTextList[8].text = "50% damage at max range";
            standardItemTextList[8].gameObject.SetActive(true);
        }

        // Mode i writes to attackTypeAndAP[i], so there must be at least as many attack lines as
        // modes. Example line: "4 AP Aimed - 2.1 Dam/AP".
        for (int i = 0; i < tooltipItemIn.useModes.Count; i++)
        {
            ItemUseMode thisUseMode = tooltipItemIn.useModes[i];

            attackTypeAndAP[i].text = thisUseMode.apCost + " AP " + thisUseMode.useModeName + " - " + CalculateDamagePerActionPoints(tooltipItemIn, thisUseMode);

            // A mode whose effect type is None keeps its effect line hidden, as the coroutine left
            // it.
            if (thisUseMode.itemEffect.effectType != (int)Enums.itemEffectEnums.None) // no standard item effect here... there may be a conditional effect
            {
                attackEffect[i].text = GetUseModeEffect(thisUseMode);
                attackEffect[i].gameObject.SetActive(true);
            }
        }

        // The mode count is the first unused attack line, so every written mode line is shown and
        // all later ones are hidden.
        int firstUnusedTextPosition = tooltipItemIn.useModes.Count;
        EnableAndDisableAppropriateAttackInfoTooltipTexts(firstUnusedTextPosition);
        EnableDisableTooltipBreakers(true, true, true);
    } // end of setting up firearm tooltip

    /// <summary>
    /// Melee layout: four base stat lines, up to two extra lines, then one line per mode that needs
    /// no perk.
    /// </summary>
    public void SetupMeleeWeaponTooltip(Item tooltipItemIn)
    {
        itemTypeText.text = GetItemSubClass(tooltipItemIn);

        int extraStatsToDisplay = 0;
        standardItemTextList[0].text = GetDamageString(tooltipItemIn);
        standardItemTextList[1].text = GetCriticalChance(tooltipItemIn);
        standardItemTextList[2].text = GetItemCondition(tooltipItemIn);
        standardItemTextList[3].text = GetMeleeWeaponSpecialEffect(tooltipItemIn);

        // The knuckleduster puts maxEffectiveRange as a bleeding chance on entry 4, which moves
        // the CTH bonus to entry 5; other weapons put the bonus on entry 4. extraStatsToDisplay
        // counts these lines, so a knuckleduster with a +5 bonus shows 4 + 2 = 6 lines.
        if (tooltipItemIn.itemID == 90) // knuckleduster
        {
            standardItemTextList[4].text = "Bleeding Effect: " + tooltipItemIn.maxEffectiveRange + "%";
            extraStatsToDisplay += 1;

            if(tooltipItemIn.cthUpgradeBonus > 0)
            {
                standardItemTextList[5].text = "+ " + tooltipItemIn.cthUpgradeBonus + "% CTH";
                extraStatsToDisplay += 1;
            }
        }
        else if(tooltipItemIn.cthUpgradeBonus > 0)
        {
            standardItemTextList[4].text = "+ " + tooltipItemIn.cthUpgradeBonus + "% CTH";
            extraStatsToDisplay += 1;
        }

        // 4 plus the extra count shows exactly the lines written above: 4, 5 or 6.
        EnableAndDisbleAppropriateStandardToolipTexts(4 + extraStatsToDisplay);

        int numberOfAttackModes = 0;

        for (int i = 0; i < tooltipItemIn.useModes.Count; i++)
        {
            // Modes that require a perk are left out of both the written lines and the count.
            if(tooltipItemIn.useModes[i].requisitePerk == -1)
            {
                ItemUseMode thisUseMode = tooltipItemIn.useModes[i];
                // Melee lines put the name first, e.g. "Swing - 3AP", and write the damage per AP
                // separately to attackDPAP.
                attackTypeAndAP[i].text = thisUseMode.useModeName + " - " + thisUseMode.apCost + "AP"; // name and AP cost
                attackDPAP[i].text = CalculateDamagePerActionPoints(tooltipItemIn, thisUseMode); // damage possible
                
                if (thisUseMode.itemEffect.effectType != (int)Enums.itemEffectEnums.None) // no standard item effect here... there may be a conditional effect
                {
                    attackEffect[i].text = GetUseModeEffect(thisUseMode);
                    attackEffect[i].gameObject.SetActive(true);
                }

                numberOfAttackModes += 1;
            }           
        }

        EnableAndDisableAppropriateAttackInfoTooltipTexts(numberOfAttackModes);        
        EnableDisableTooltipBreakers(true, true, true); // item qualities are always signalled for this
    }

    /// <summary>
    /// Explosive layout: three stat lines, one line per use mode, and one more line after them when
    /// the first mode carries an effect. useModes must not be empty, because mode 0 is always read.
    /// </summary>
    public void SetupExplosiveItemTooltip(Item tooltipItemIn)
    {
        itemTypeText.text = GetItemSubClass(tooltipItemIn);

        bool hasAdditionalStatusEffect = false;

        standardItemTextList[0].text = GetDamageString(tooltipItemIn);
        standardItemTextList[1].text = GetWeaponAccuracy(tooltipItemIn);
        standardItemTextList[2].text = GetCriticalChance(tooltipItemIn);
        
        EnableAndDisbleAppropriateStandardToolipTexts(3);

        for (int i = 0; i < tooltipItemIn.useModes.Count; i++)
        {
            ItemUseMode thisUseMode = tooltipItemIn.useModes[i];
            attackTypeAndAP[i].text = thisUseMode.apCost + " AP " + thisUseMode.useModeName + " - " + CalculateDamagePerActionPoints(tooltipItemIn, thisUseMode); //damage possible                                                                                                                                  
        }

        if (tooltipItemIn.useModes[0].itemEffect.effectType != (int)Enums.itemEffectEnums.None ) // firebomb, basic only
        {
            hasAdditionalStatusEffect = true;
            ItemUseMode thisUseMode = tooltipItemIn.useModes[0];
            // Writes the effect type number to the Unity console each time such an explosive's
            // tooltip is built.
            Debug.Log("TooltipManagerScript.SetupExplosiveItemTooltip. This use mode type is: " + thisUseMode.itemEffect.effectType);

            if (thisUseMode.itemEffect.effectType == (int)Enums.itemEffectEnums.Smoke) // smoke grenade
            {
                attackTypeAndAP[tooltipItemIn.useModes.Count].text = "+ Smoke " + thisUseMode.itemEffect.effectDuration + " turns";
            }

            else if (thisUseMode.itemEffect.effectType == (int)Enums.itemEffectEnums.Burning) // firebomb
            {
                attackTypeAndAP[tooltipItemIn.useModes.Count].text = "+ Fire Damage " + tooltipItemIn.damage + " X " + thisUseMode.itemEffect.effectDuration + " turns";
            }

        }

        int extraMode = tooltipItemIn.useModes.Count;

        if(hasAdditionalStatusEffect == true)
        {
            extraMode += 1;
        }

        // extraMode is the mode count plus one when an effect line was written, so the extra line
        // shows only in that case.
        EnableAndDisableAppropriateAttackInfoTooltipTexts(extraMode); // + hasAdditionalStatusEffect
        EnableDisableTooltipBreakers(true, true, true); // item qualities are always signalled for this
    }

    public void SetupArmourTooltip(Item tooltipItemIn)
    {
        // Armour's current protection is updated first, so the current figures below are read
        // after that update.
        tooltipItemIn.UpdateArmourCurrentProtection();

        itemTypeText.text = "Body Armour";

        standardItemTextList[0].text = GetArmourClass(tooltipItemIn);
        standardItemTextList[1].text = GetMeleeResist(tooltipItemIn);
        standardItemTextList[2].text = GetFirearmResist(tooltipItemIn);
        standardItemTextList[3].text = GetExplosiveResist(tooltipItemIn);
        standardItemTextList[4].text = GetMeleeDamageThresholdString(tooltipItemIn);
        standardItemTextList[5].text = GetFirearmDamageThresholdString(tooltipItemIn);
        standardItemTextList[6].text = GetExplosiveDamageThresholdString(tooltipItemIn);
        standardItemTextList[7].text = GetItemCondition(tooltipItemIn);
        // Entries 8 and 9 carry a two-part warning in red, and all ten stat lines are shown while
        // every attack line is hidden.
        standardItemTextList[8].text = "Once equipped, armour can't";
        standardItemTextList[9].text = "be removed, only replaced!";
        standardItemTextList[8].color = Color.red;
        standardItemTextList[9].color = Color.red;

        EnableAndDisbleAppropriateStandardToolipTexts(10);
        EnableAndDisableAppropriateAttackInfoTooltipTexts(0);
        EnableDisableTooltipBreakers(true, false, true); // item qualities are always signalled for this
    }

    public void SetupEquipmentTooltip(Item tooltipItemIn)
    {
        // Every stat and attack line is hidden first, and the subtype branch then turns on only
        // the lines it writes, so a subtype matched by neither branch shows no lines.
        EnableAndDisbleAppropriateStandardToolipTexts(0); // disable all texts
        EnableAndDisableAppropriateAttackInfoTooltipTexts(0);

        // item multiple use modes

        if(tooltipItemIn.equipmentSubType == (int)Enums.equipmentSubTypeEnum.Healing)
        {
            // Each healing mode gets a line with its name and AP cost, and its effect is added
            // when it has one, e.g. "Bandage - 3AP - " followed by the effect text.
            itemTypeText.text = "Health Restoration";

            for (int i = 0; i < tooltipItemIn.useModes.Count; i++)
            {
                ItemUseMode thisUseMode = tooltipItemIn.useModes[i];
                attackTypeAndAP[i].text = thisUseMode.useModeName + " - " + thisUseMode.apCost + "AP";
                attackTypeAndAP[i].gameObject.SetActive(true);

                if (thisUseMode.itemEffect.effectType != (int)Enums.itemEffectEnums.None)
                {
                    attackTypeAndAP[i].text = attackTypeAndAP[i].text + " - " + GetUseModeEffect(thisUseMode);
                }
            }

            int tooltipAttackModeAPTextListLength = tooltipItemIn.useModes.Count;   
        }

        else if (tooltipItemIn.equipmentSubType == (int)Enums.equipmentSubTypeEnum.TruthSerum)
        {
            // For this item, weaponListPosition holds the interrogation bonus, shown as a
            // percentage on the first attack line.
            itemTypeText.text = "Truth Serum";
            attackTypeAndAP[0].text = "Interrogation Bonus: " + tooltipItemIn.weaponListPosition.ToString() + "%";
            attackTypeAndAP[0].gameObject.SetActive(true);
        }

        EnableDisableTooltipBreakers(false, false, true); // item qualities are always signalled for this
    }

    public void SetupUtilityItemTooltip(Item tooltipItemIn)
    {
        // Utility items show only their description; this is the only layout that turns
        // equipmentDescriptionText back on after the coroutine hid it.
        itemTypeText.text = "Utility Item";
        equipmentDescriptionText.gameObject.SetActive(true);
        equipmentDescriptionText.text = tooltipItemIn.itemDescription;

        EnableAndDisbleAppropriateStandardToolipTexts(0); // disable all texts
        EnableAndDisableAppropriateAttackInfoTooltipTexts(0);
    }

    public void SetupAmmoTooltip(Item tooltipItemIn)
    {
        // Ammo shows its damage multiplier, plus a second line when hot loaded: two lines in that
        // case, one otherwise.
        itemTypeText.text = "Ammunition";
        standardItemTextList[0].text = GetDamageModifier(tooltipItemIn);

        if(tooltipItemIn.isHotLoaded == true)
        {
            standardItemTextList[1].text = "Hot Loaded";
            EnableAndDisbleAppropriateStandardToolipTexts(2);
        }
        else
        {
            EnableAndDisbleAppropriateStandardToolipTexts(1);
        }

        EnableAndDisableAppropriateAttackInfoTooltipTexts(0);
        EnableDisableTooltipBreakers(true, false, true); // item qualities are always signalled for this
    }

    public void SetupComponentTooltip(Item tooltipItemIn)
    {
        // Components show only this type label and the header, weight and cost the coroutine
        // already set.
        itemTypeText.text = "Component";
        EnableAndDisbleAppropriateStandardToolipTexts(0); // disable all texts
        EnableAndDisableAppropriateAttackInfoTooltipTexts(0);
        EnableDisableTooltipBreakers(false, false, true); // item qualities are always signalled for this
    }

    public string CalculateDamagePerActionPoints(Item itemIn, ItemUseMode useModeIn)
    {
        float tempDamage = itemIn.damage;

        // Melee and explosives: damage divided by the mode's AP cost, rounded to one decimal;
        // damage 12 at 4 AP gives "3 Dam / AP".
        if (itemIn.itemType == (int)Enums.itemTypeEnum.MeleeWeapon || itemIn.itemType == (int)Enums.itemTypeEnum.Explosive) // calculation for melee or explosives
        {
            float melee_dp_per_ap = (float)Math.Round((tempDamage / useModeIn.apCost), 1);
            String tempString = melee_dp_per_ap + " Dam / AP";
            return tempString;
        }

        else
        {
            // Other items: damage of a full clip over the AP needed to fire all of it and reload.
            // Example: clip 30, damage 5, a mode costing 5 AP that uses 3 rounds, reload 5 AP: 150
            // damage over 5 × 10 + 5 = 55 AP ≈ 2.7 "Dam/AP".
            float numberOfClipRounds = itemIn.clipCapacity;
            float thisReloadAP = itemIn.reloadAP;
            float totalDamageFromClip = (numberOfClipRounds * tempDamage);
            float totalAPNeededToFireClipAndReload = ((useModeIn.apCost * (numberOfClipRounds / useModeIn.numberOfUses) ) + thisReloadAP);
            float damagePerAP = (float)Math.Round((totalDamageFromClip / totalAPNeededToFireClipAndReload), 1);

            String tempStringTwo = damagePerAP + " Dam/AP";
            return tempStringTwo;
        }
    }

    public string GetCriticalChance(Item itemIn)
    {
        return itemIn.criticalChance + "% Critical Chance";
    }

    public string GetWeaponRange(Item itemIn)
    {
        // Non-shotguns show a min–max band, e.g. 2 and 12 give "2-12m (tiles) Effective Range"; a
        // shotgun with range 6 and area 45 gives "6m 45 Degree Arc".
        if (itemIn.rangedWeaponClass != (int)Enums.RangedWeaponClassEnum.Shotgun)
        {
            return itemIn.minimumRange + "-" + itemIn.maxEffectiveRange + "m (tiles) Effective Range";
        }
        else
        {
            return itemIn.maxEffectiveRange + "m " + itemIn.areaOfEffect + " Degree Arc";
        }
    }

    public string GetClipSize(Item itemIn)
    {
        // Capacity first, then the rounds loaded, e.g. "6 Round Capacity (4)".
        return itemIn.clipCapacity + " Round Capacity (" + itemIn.currentClip + ")";
    }

    public string GetReloadAP(Item itemIn)
    {
        return itemIn.reloadAP + " Reload AP";
    }

    public string GetAmmoType(Item itemIn)
    {
        // ammoType indexes Enums.ammoTypeStrings directly, so it must lie within that array.
        return Enums.ammoTypeStrings[itemIn.ammoType];
    }

    public string GetWeaponAccuracy(Item itemIn)
    {
        // Accuracy is stored as a fraction and scaled to a percentage; 0.5 with a +5 bonus reads
        // "50% Accuracy (+ 5% CTH)".
        if (itemIn.cthUpgradeBonus > 0)
        {
            return (itemIn.accuracy * 100f) + "% Accuracy (+ " + itemIn.cthUpgradeBonus + "% CTH)";
        }
        else
        {
            return (itemIn.accuracy * 100f) + "% Accuracy";
        }
    }

    public string GetItemCondition(Item itemIn)
    {
        // The raw figures print to one decimal, while the percentage is truncated: condition 7.56
        // of 10 with a ratio of 0.756 shows "7.6/10.0 (75%) Durability".
        int percentageCondition = (int)(itemIn.ReturnItemConditionPercent() * 100);
        return itemIn.itemCondition.ToString("F1") + "/" + itemIn.itemMaxCondition.ToString("F1") + " (" + percentageCondition.ToString() + "%) Durability";
    }

    public string GetMeleeWeaponSpecialEffect(Item itemIn)
    {
        // Bare hands report a winded chance, bladed weapons a bleeding chance and everything else
        // a concussion chance, all read from maxEffectiveRange; only the concussion text ends in a
        // newline.
        if(itemIn.itemID == Enums.Items.BareHands) // bare knuckles
        {
            return "Winded Effect: " + itemIn.maxEffectiveRange + "%";
        }
        else
        {
            if(itemIn.damageType == (int)Enums.damageTypeEnum.Bladed)
            {
                return "Bleeding Effect: " + itemIn.maxEffectiveRange + "%";
            }
            else
            {
                return "Concussion Effect: " + itemIn.maxEffectiveRange + "%" + "\n";
            }
        }        
    }

    public string GetItemWeight(Item itemIn)
    {
        return itemIn.weight + " LBS";
    }

    public string GetArmourClass(Item itemIn)
    {
        return itemIn.currentArmourClass + "/" + itemIn.maxArmourClass + " Armour";
    }

    /// <summary>
    /// These resist and reduction strings all print current and max values to one decimal, e.g.
    /// "12.5/20.0% Melee Absorb".
    /// </summary>
    public string GetMeleeResist(Item itemIn)
    {
        return itemIn.currentMeleeResistance.ToString("f1") + "/" + itemIn.maxMeleeResistance.ToString("f1") + "% Melee Absorb";
    }

    public string GetFirearmResist(Item itemIn)
    {
        return itemIn.currentFirearmResistance.ToString("f1") + "/" + itemIn.maxFirearmResistance.ToString("f1") + "% Firearm Absorb";
    }

    public string GetExplosiveResist(Item itemIn)
    {
        return itemIn.currentExplosiveResistance.ToString("f1") + "/" + itemIn.maxExplosiveResistance.ToString("f1") + "% Explosive Absorb";
    }

    public string GetMeleeDamageThresholdString(Item itemIn)
    {
        return itemIn.currentMeleeDR.ToString("f1") + "/" + itemIn.maxMeleeDR.ToString("f1") + " Melee Reduction";
    }

    public string GetFirearmDamageThresholdString(Item itemIn)
    {
        return itemIn.currentFirearmDR.ToString("f1") + "/" + itemIn.maxFirearmDR.ToString("f1") + " Firearm Reduction";
    }

    public string GetExplosiveDamageThresholdString(Item itemIn)
    {
        return itemIn.currentExplosiveDR.ToString("f1") + "/" + itemIn.maxExplosiveDR.ToString("f1") + " Explosive Reduction";
    }

    public string GetAOE(Item itemIn)
    {
        return "AOE: " + itemIn.areaOfEffect + "\n";
    }

    public string GetDamageModifier(Item itemIn)
    {
        // For ammunition, damage holds a multiplier: 1.2 reads "120% Damage".
        return (itemIn.damage * 100f) + "% Damage";
    }

    /// <summary>
    /// Builds name, amount, then an optional duration and chance: amount 5, duration 3, chance 50
    /// gives the effect name followed by " 5 x 3 turns(50)". A duration of 0 drops the turns part
    /// and a chance of exactly 100 drops the bracket. effectType indexes Enums.itemEffectStrings.
    /// </summary>
    public string GetUseModeEffect(ItemUseMode thisUseMode)
    {
        string returnString = Enums.itemEffectStrings[thisUseMode.itemEffect.effectType];
        returnString = returnString + " " + thisUseMode.itemEffect.effectAmount;

        if (thisUseMode.itemEffect.effectDuration != 0)
        {
            returnString = returnString + " x " + thisUseMode.itemEffect.effectDuration + " turns";
        }

        if (thisUseMode.itemEffect.effectChance != 100)
        {
            returnString = returnString + "(" + thisUseMode.itemEffect.effectChance + ")";
        }

        return returnString;
    }

    /// <summary>
    /// Reads only the first use mode, so useModes must not be empty; the chance is multiplied by
    /// 100 before it is printed.
    /// </summary>
    public string GetEffectChance(Item itemIn)
    {
        // 45 % Torch
        return "Effect Chance: " + (itemIn.useModes[0].itemEffect.effectChance * 100) + "%" + "\n";
    }

    /// <summary>
    /// Damage is printed with one decimal, e.g. 12 gives "12.0 Damage".
    /// </summary>
    public string GetDamageString(Item itemIn)
    {
        return itemIn.damage.ToString("f1") + " Damage";
    }

    /// <summary>
    /// Gives the label under the item name: firearms by their ranged class string, melee as
    /// Unarmed, Bladed or Blunt, explosives by weapon list position among three grenade kinds, and
    /// an empty string for anything else, an unlisted explosive included.
    /// </summary>
    public string GetItemSubClass(Item itemIn)
    {
        if (itemIn.itemType == (int)Enums.itemTypeEnum.Firearm) //ranged weapons
        {
            return Enums.RangedWeaponClassStrings[itemIn.rangedWeaponClass];
        }
        else if (itemIn.itemType == (int)Enums.itemTypeEnum.MeleeWeapon) // melee weapons
        {
            if (itemIn.itemID == Enums.Items.BareHands)
            {
                return "Unarmed";
            }
            else
            {
                if (itemIn.damageType == (int)Enums.damageTypeEnum.Bladed)
                {
                    return "Bladed Weapon";
                }
                else
                {
                    return "Blunt Weapon";
                }
            }
        }
        else if (itemIn.itemType == (int)Enums.itemTypeEnum.Explosive) // explosives
        {
            if (itemIn.weaponListPosition == (int)Enums.weaponListPositions.gren_ied)
            {
                return "Grenade";
            }
            else if (itemIn.weaponListPosition == (int)Enums.weaponListPositions.gren_incendiary)
            {
                return "Incendiary Grenade";
            }
            else if (itemIn.weaponListPosition == (int)Enums.weaponListPositions.gren_smoke)
            {
                return "Smoke Grenade";
            }
            else
            {
                return String.Empty;
            }
        }
        else
        {
            return String.Empty;
        }
    }

    public float GetDamageFloat(Item itemIn)
    {
        return itemIn.damage;
    }

    /// <summary>
    /// Replaces the list and appends entries in a fixed order, so an entry's position is its
    /// tooltip number, and inserting or removing one shifts every number after it. The second
    /// constructor argument is the panel size, 0 to 3, and the optional third a sprite index for
    /// the icon panel.
    /// </summary>
    public void InitialiseStaticTooltips()
    {
        staticToolTipList = new List<TooltipObject>(); // start para added as appropriate

        // skills
        // utility
        string utilityString = "<color=orange>Utility</color> represents a character's ability to create, repair, and heal. <color=orange>Utility</color> improves <color=cyan>Crafting</color>, <color=cyan>Bypass</color>, and <color=cyan>Medicine</color>. <color=cyan>Utility Slots</color> are unlocked at 3, 5, 7, 10 and 13."; // 0 
        TooltipObject utilityTooltip = new TooltipObject(utilityString, 3, 0);
        staticToolTipList.Add(utilityTooltip);

        // prowess
        string prowessString = "<color=orange>Prowess</color> improves the <color=cyan>Close Combat</color> and <color=cyan>Explosives</color>,  increases <color=cyan>Close Combat Damage</color>, <color=cyan>Throwing Range</color>, <color=cyan>Critical Chance</color>, and <color=cyan>Max Weight</color>."; // 1 
        TooltipObject prowessTooltip = new TooltipObject(prowessString, 3, 1);
        staticToolTipList.Add(prowessTooltip);

        // leadership
        string leadershipString = "<color=orange>Leadership</color> improves the <color=cyan>Presence</color> and <color=cyan>Trade</color> skills, provides bonuses to allies by increasing <color=cyan>Command Bonus</color> and unlocks team enhancing perks."; // 2 
        TooltipObject leadershipTooltip = new TooltipObject(leadershipString, 3, 2);
        staticToolTipList.Add(leadershipTooltip);

        // instinct
        string instinctString = "<color=orange>Instinct</color> is a character's ability to act quickly, based on gut instinct and feel, rather than logic. Affects <color=cyan>Firearms</color> and <color=cyan>Surveillance</color>, and provides a bonus to <color=cyan>Critical Chance</color> and <color=cyan>Bladed Damage</color>"; // 3 
        TooltipObject instinctTooltip = new TooltipObject(instinctString, 3, 3);
        staticToolTipList.Add(instinctTooltip);

        // fleetness
        string fleetnessString = "<color=orange>Fleetness</color> provides a measure of a character's physical and reaction speed. <color=orange>Fleetness</color> affects <color=cyan>AP Per Turn</color>, <color=cyan>Max AP</color>, <color=cyan>Initiative</color> and <color=cyan>Armour Class</color>."; // 4 
        TooltipObject fleetnessTooltip = new TooltipObject(fleetnessString, 3, 4);
        staticToolTipList.Add(fleetnessTooltip);

        // toughness
        string toughnessString = "<color=orange>Toughness</color> is a measure of how much punishment a character's can take and remain standing. <color=orange>Toughness</color> affects <color=cyan>Hitpoints</color>, <color=cyan>Max AP</color>, and <color=cyan>Resilience</color>."; // 5 
        TooltipObject toughnessTooltip = new TooltipObject(toughnessString, 3, 5);
        staticToolTipList.Add(toughnessTooltip);

        // num badge overview stuff

        // stat points
        string maximumHPString = "<color=orange>Max Hitpoints</color> is the maximum HP a character can have as determined by <color=cyan>Toughness</color> and <color=cyan>Level</color>. Max HP is reduced by taking damage, and can be restored by resting"; // 6 
        // Derived stat entries 6 to 16 use the small panel without an icon.
        TooltipObject maximumHPTooltip = new TooltipObject(maximumHPString, 2);
        staticToolTipList.Add(maximumHPTooltip);

        string apPerTurnString = "The number of <color=orange>Action Points</color> a character generates per turn. Determined by <color=cyan>Fleetness</color>."; // 7 
        TooltipObject apPerTurnTooltip = new TooltipObject(apPerTurnString, 2);
        staticToolTipList.Add(apPerTurnTooltip);

        string criticalDamageString = "Determines the amount of bonus damage a character inflicts in hand to hand combat. Determined by <color=cyan>Level</color> and <color=cyan>Prowess</color>."; // 8 
        TooltipObject criticalDamageTooltip = new TooltipObject(criticalDamageString, 2);
        staticToolTipList.Add(criticalDamageTooltip);

        string initiativeString = "<color=orange>Initiative</color> determines the order in which characters get to act, and their chance of interrupting enemies. Determined by <color=cyan>Fleetness</color>."; // 9 
        TooltipObject initiativeTooltip = new TooltipObject(initiativeString, 2);
        staticToolTipList.Add(initiativeTooltip);

        string criticalChanceString = "<color=orange>Critical Chance</color> determines the chance of a regular attack becoming a more damaging critical attack. Determined by <color=cyan>Instinct</color>, <color=cyan>Prowess</color> and <color=cyan>Level</color>"; // 10 
        TooltipObject criticalChanceTooltip = new TooltipObject(criticalChanceString, 2);
        staticToolTipList.Add(criticalChanceTooltip);

        string maxCarryWeightString = "<color=orange>Max Weight</color> detemines the maximum amount of equipment a character can carry without being encumbered. Determined by <color=cyan>Prowess</color>."; // 11 
        TooltipObject maxCarryWeightTooltip = new TooltipObject(maxCarryWeightString, 2);
        staticToolTipList.Add(maxCarryWeightTooltip);

        string resilienceString = "<color=orange>Resilience</color>, determined by <color=cyan>Toughness</color>, represents a character's chance to resist injuries when critically hit."; // 12
        TooltipObject resilienceTooltip = new TooltipObject(resilienceString, 2);
        staticToolTipList.Add(resilienceTooltip);

        string maxAPString = "The maximum number of action points a character may begin a turn with. Determined by <color=cyan>Fleetness</color> and <color=cyan>Toughness</color>."; // 13 
        TooltipObject maxAPTooltip = new TooltipObject(maxAPString, 2);
        staticToolTipList.Add(maxAPTooltip);

        string maxThrowDistanceString = "The maximum distance a character may throw an object. Determined by <color=cyan>Prowess</color>."; // 14 
        TooltipObject maxThrowDistanceTooltip = new TooltipObject(maxThrowDistanceString, 2);
        staticToolTipList.Add(maxThrowDistanceTooltip);

        string armourClassString = "<color=orange>Armour Class</color> represents a character's chance to evade an attack. Determined by <color=cyan>Fleetness</color> and <color=cyan>Armour</color>"; // 15 
        TooltipObject armourClassTooltip = new TooltipObject(armourClassString, 2);
        staticToolTipList.Add(armourClassTooltip);

        string influenceRangeString = "<color=orange>Influence Range</color> is the distance at which this character, with relevent perks, can inflict fear/terror on opponents. Determined by <color=cyan>Leadership</color> and <color=cyan>Presence</color>."; // 16 
        TooltipObject influenceRangeTooltip = new TooltipObject(influenceRangeString, 2);
        staticToolTipList.Add(influenceRangeTooltip);

        // skills
        string closeCombatSkillString = "<color=orange>Close Combat</color> represents a character's ability to land, evade, and inflict more damage with unarmed and melee weapon attacks. Also increases chance to interrupt enemies. Linked to <color=cyan>Prowess</color>."; // 17 
        // Skill entries 17 to 25 return to the icon panel with sprites 6 to 14.
        TooltipObject closeCombatSkillTooltip = new TooltipObject(closeCombatSkillString, 3, 6);
        staticToolTipList.Add(closeCombatSkillTooltip);

        string FirearmsSkillString = "<color=orange>Firearms</color> determines a character's ability to hit with firearms. Linked to <color=cyan>Instinct</color>."; // 18 
        TooltipObject firearmsSkillTooltip = new TooltipObject(FirearmsSkillString, 3, 7);
        staticToolTipList.Add(firearmsSkillTooltip);

        string explosivesSkillString = "<color=orange>Explosives</color> determines a character's skill at throwing explosives. Linked to <color=cyan>Prowess</color>."; // 19 
        TooltipObject explosivesSkillTooltip = new TooltipObject(explosivesSkillString, 3, 8);
        staticToolTipList.Add(explosivesSkillTooltip);

        string bypassSkillString = "<color=orange>Bypass</color> represents a character's ability at bypassing locks and repositioning before combat starts. Linked to <color=cyan>Utility</color>."; // 20 
        TooltipObject bypassSkillTooltip = new TooltipObject(bypassSkillString, 3, 9);
        staticToolTipList.Add(bypassSkillTooltip);

        string craftingSkillString = "<color=orange>Crafting</color> is a measure of a character's ability at fabricating new items, and repairing existing ones. Linked to <color=cyan>Utility</color>."; // 21 
        TooltipObject craftingSkillTooltip = new TooltipObject(craftingSkillString, 3, 10);
        staticToolTipList.Add(craftingSkillTooltip);

        string medicineSkillString = "<color=orange>Medicine</color> determines the effectiveness of healing items, and a character's ability to treat injuries. Linked to <color=cyan>Utility</color>."; // 22 
        TooltipObject medicineSkillTooltip = new TooltipObject(medicineSkillString, 3, 11);
        staticToolTipList.Add(medicineSkillTooltip);

        string tradeSkillString = "A high <color=orange>Trade</color> skill allows for the selling of items at a higher price, and the purchase of items at a lower price. Linked to <color=cyan>Leadership</color>."; // [23]
        TooltipObject tradeSkillTooltip = new TooltipObject(tradeSkillString, 3, 12);
        staticToolTipList.Add(tradeSkillTooltip);

        string presenceSkillString = "<color=orange>Presence</color> improves the likelihood of positive outcomes when interacting with others, and influences <color=cyan>Command CTH Bonus</color>. Linked to <color=cyan>Leadership</color>."; // [24]
        TooltipObject presenceSkillTooltip = new TooltipObject(presenceSkillString, 3, 13);
        staticToolTipList.Add(presenceSkillTooltip);

        string surveillanceSkillString = "<color=orange>Surveillance</color> determines the amount of intel gained from surveillance operations, and your ability to find additiona items after combat. Linked to <color=cyan>Instinct</color>."; // [25]
        TooltipObject surveillanceSkillTooltip = new TooltipObject(surveillanceSkillString, 3, 14);
        staticToolTipList.Add(surveillanceSkillTooltip);

        string charNameString = "Your name. If you aren't sure what it is, find it out, then resume playing."; // 26 
        TooltipObject charNameTooltip = new TooltipObject(charNameString, 2);
        staticToolTipList.Add(charNameTooltip);

        string levelString = "<color=orange>Character Level</color> provides an indication of how powerful you are. Character level can be increased by gaining skills, which occurs when they are used."; // 27 
        TooltipObject levelTooltip = new TooltipObject(levelString, 2);
        staticToolTipList.Add(levelTooltip);

        // Entry 28; StartTooltipCountdown redirects it to 80 for non-player characters.
        string reputationString = "<color=orange>Reputation</color> provides an indication of how the inhabitants of Reiker City perceive you, and affects the outcome of your crusade against crime in Reiker."; // 28 
        TooltipObject reputationTooltip = new TooltipObject(reputationString, 2);
        staticToolTipList.Add(reputationTooltip);

        // num badge overview stuff
        string statPointsString = "The number of <color=orange>Primary Stat Points</color> currently available for allocation."; // 29
        // Entries 29 to 31 describe the unspent stat, skill and perk point counts.
        TooltipObject statPointsTooltip = new TooltipObject(statPointsString, 2);
        staticToolTipList.Add(statPointsTooltip);

        string skillPointsString = "The number of <color=orange>Skill Points</color> currently available for allocation."; // 30
        TooltipObject skillPointsTooltip = new TooltipObject(skillPointsString, 2);
        staticToolTipList.Add(skillPointsTooltip);

        string perkPointsString = "The number of <color=orange>Perk Points</color> currently available for allocation."; // 31
        TooltipObject perkPointsTooltip = new TooltipObject(perkPointsString, 1);
        staticToolTipList.Add(perkPointsTooltip);

        // hover stuff
        string primaryStatsString = "<color=orange>Primary Stats</color> are the basic characteristics which determines your character's ability in a range of areas. <color=orange>Core Stats</color> can be gained through increasing <color=cyan>character level</color> and <color=cyan>perks</color>."; // 32 
        TooltipObject primaryStatsTooltip = new TooltipObject(primaryStatsString, 2);
        staticToolTipList.Add(primaryStatsTooltip);

        string derivedStatsString = "<color=orange>Derived Stats</color> are a variety of physical and mental characteristics which result from <color=cyan>Core Stats</color>. Can be increased by increasing <color=cyan>Core Stats</color> or by acquiring certain <color=cyan>Perks</color>."; // 33 
        TooltipObject derivedStatsTooltip = new TooltipObject(derivedStatsString, 2);
        staticToolTipList.Add(derivedStatsTooltip);

        string skillsString = "<color=orange>Skills</color> describes your effectiveness at a variety of essential crime-fighting skills. <color=orange>Skills</color> are determined by the linked <color=cyan>Core Stat</color>, and may be increased <color=cyan>through use</color>."; // 34 
        TooltipObject skillsTooltip = new TooltipObject(skillsString, 2);
        staticToolTipList.Add(skillsTooltip);

        string perksString = "<color=orange>Perks</color> are varied in nature and benefit, but all improve your character. <color=orange>Perks</color> are gained through <color=cyan>increasing character level</color>."; // 35 
        TooltipObject perksTooltip = new TooltipObject(perksString, 2);
        staticToolTipList.Add(perksTooltip);

        string injuriesString = "<color=orange>Injuries</color> are to expected in your line of work, and will reduce your <color=cyan>Core Stats</color> until healed."; // 36 
        TooltipObject injuriesTooltip = new TooltipObject(injuriesString, 2);
        staticToolTipList.Add(injuriesTooltip);

        string healingTooltipString = "<color=orange>Healing Rate</color> is max hitpoints healed per hour. Characters heal at 1x rate while crafting, repairing or if left home during combat, and at 2x rate when resting. Determined by <color=cyan>Toughness</color>."; // 37 
        TooltipObject healingTooltip = new TooltipObject(healingTooltipString, 2);
        staticToolTipList.Add(healingTooltip);

        string commandTooltipString = "<color=orange>Command Chance To Hit Bonus</color> determines the general chance to hit bonus provided by the leader to team members within command radius."; // 38 
        TooltipObject commandTooltip = new TooltipObject(commandTooltipString, 2);
        staticToolTipList.Add(commandTooltip);

        // nav menu stuff
        string characterMenuString = "The <color=orange>Character</color> screen allows you to view and improve your character."; // 39 
        // Navigation entries 39 to 45 use the double-line panel; during the first patrols
        // GetStaticTooltip replaces 45 with the tutorial text.
        TooltipObject characterMenuTooltip = new TooltipObject(characterMenuString, 1);
        staticToolTipList.Add(characterMenuTooltip);

        string inventoryMenuString = "The <color=orange>Inventory</color> screen allows you to view and interact with your equipment."; // 40 
        TooltipObject inventoryMenuTooltip = new TooltipObject(inventoryMenuString, 1);
        staticToolTipList.Add(inventoryMenuTooltip);

        string shopMenuString = "The <color=orange>Shop</color> screen allows you to purchase and sell equipment."; // 41
        TooltipObject shopMenuTooltip = new TooltipObject(shopMenuString, 1);
        staticToolTipList.Add(shopMenuTooltip);

        string projectsMenuString = "<color=orange>Projects</color> section allows for the creation of items to assist your crime-fighting activities."; // 42
        TooltipObject projectsMenuTooltip = new TooltipObject(projectsMenuString, 1);
        staticToolTipList.Add(projectsMenuTooltip);

        string basesMenuString = "The <color=orange>Facilities</color> screen allows you to view and upgrade the facilities present in your base of operations."; // 43
        TooltipObject basesMenuTooltip = new TooltipObject(basesMenuString, 1);
        staticToolTipList.Add(basesMenuTooltip);

        string tacticalMenuString = "The <color=orange>Team</color> screen allows you to choose which companions will accompany you in combat."; // 44
        TooltipObject tacticalMenuTooltip = new TooltipObject(tacticalMenuString, 1);
        staticToolTipList.Add(tacticalMenuTooltip);

        string cityScapeMenuString = "View the <color=orange>Cityscape.</color>"; // 45
        TooltipObject cityScapeMenuTooltip = new TooltipObject(cityScapeMenuString, 1);
        staticToolTipList.Add(cityScapeMenuTooltip);

        // misc
        string restButtonString = "Taking damage reduces your Max HP. <color=orange>Resting restores Max HP.</color>"; // 46
        TooltipObject restButtonTooltip = new TooltipObject(restButtonString, 1);
        staticToolTipList.Add(restButtonTooltip);

        string gangIntelButtonString = "View <color=orange>intel</color> gained on Reiker's criminal gangs"; // 47
        TooltipObject gangIntelButtonTooltip = new TooltipObject(gangIntelButtonString, 1);
        staticToolTipList.Add(gangIntelButtonTooltip);

        string medicalButtonString = "Get <color=orange>Medical Aid</color> for injuries you and your allies have sustained"; // 48
        TooltipObject medicalButtonTooltip = new TooltipObject(medicalButtonString, 1);
        staticToolTipList.Add(medicalButtonTooltip);

        // props
        string hitpointString = "<color=orange>Current Hitpoints</color>, determined by <color=cyan>Toughness</color> and <color=cyan>Level</color>, is the amount of damage a character can sustain before becoming incapacitated. The maximum amount of current hitpoints is reduced by taking damage, and can be restored by resting";
        // Entries from here on until 61 have no number in their comments: this one is 49, and the
        // inventory filters that follow are 50 to 55.
        TooltipObject hitpointTooltip = new TooltipObject(hitpointString, 2);
        staticToolTipList.Add(hitpointTooltip);

        string itemInvString = "Shows all items in displayed inventories.";
        TooltipObject itemInvTooltip = new TooltipObject(itemInvString, 1);
        staticToolTipList.Add(itemInvTooltip);

        string weaponInvString = "Shows all weapons in displayed inventories.";
        TooltipObject weaponInvTooltip = new TooltipObject(weaponInvString, 1);
        staticToolTipList.Add(weaponInvTooltip);

        string equipInvString = "Shows all equipment in displayed inventories.";
        TooltipObject equipInvTooltip = new TooltipObject(equipInvString, 1);
        staticToolTipList.Add(equipInvTooltip);

        string armourInvString = "Shows all armour in displayed inventories.";
        TooltipObject armourInvTooltip = new TooltipObject(armourInvString, 1);
        staticToolTipList.Add(armourInvTooltip);

        string ammoInvString = "Shows all ammo in displayed inventories.";
        TooltipObject ammoInvTooltip = new TooltipObject(ammoInvString, 1);
        staticToolTipList.Add(ammoInvTooltip);

        string compInvString = "Shows all components in displayed inventories.";
        TooltipObject compInvTooltip = new TooltipObject(compInvString, 1);
        staticToolTipList.Add(compInvTooltip);

        string critDamRatioString = "The percentage of a blunt weapon's damage that is applied when used by this character. Determined by <color=cyan>Prowess</color>";
        TooltipObject critDamRatioTooltip = new TooltipObject(critDamRatioString, 2);
        staticToolTipList.Add(critDamRatioTooltip);

        string partialCritDamString = "The percentage of a bladed weapon's damage that is applied when used by this character. Determined by <color=cyan>Prowess</color> and to a lesser extent, <color=cyan>Instinct</color>";
        TooltipObject partialCritDamTooltip = new TooltipObject(partialCritDamString, 2);
        staticToolTipList.Add(partialCritDamTooltip);

        string apPercentString = "AP remaining";
        // Entries 58 to 60 are short enough for the single-line panel.
        TooltipObject apPercentTooltip = new TooltipObject(apPercentString, 0);
        staticToolTipList.Add(apPercentTooltip);

        string hpPercentString = "HP remaining";
        TooltipObject hpPercentTooltip = new TooltipObject(hpPercentString, 0);
        staticToolTipList.Add(hpPercentTooltip);

        string charCreationString = "Start the game!";
        TooltipObject charCreationTooltip = new TooltipObject(charCreationString, 0);
        staticToolTipList.Add(charCreationTooltip);

        // 61
        string closeCombatString = "Choose a Close Combat Build";
        TooltipObject closeCombatTooltip = new TooltipObject(closeCombatString, 0);
        staticToolTipList.Add(closeCombatTooltip);

        // 62
        string firearmsBuildString = "Choose a Firearms Build";
        TooltipObject firearmsBuildTooltip = new TooltipObject(firearmsBuildString, 0);
        staticToolTipList.Add(firearmsBuildTooltip);

        // 63 - perk menu unlocked
        string perkMenuString = "Show perks available to the character";
        TooltipObject perkMenuTooltip = new TooltipObject(perkMenuString, 1);
        staticToolTipList.Add(perkMenuTooltip);

        // 64
        string projectsButtonString = "View the items you can currently craft";
        TooltipObject projectsMenuButtonTooltip = new TooltipObject(projectsButtonString, 1);
        staticToolTipList.Add(projectsMenuButtonTooltip);

        // 65
        string backToMainButtonString = "Return to Home Screen.";
        TooltipObject backToMainButtonTooltip = new TooltipObject(backToMainButtonString, 1);
        staticToolTipList.Add(backToMainButtonTooltip);

        // 66
        string teamButtonString = "View Team Infomation";
        TooltipObject teamButtonTooltip = new TooltipObject(teamButtonString, 1);
        staticToolTipList.Add(teamButtonTooltip);

        // 67
        string districtButtonString = "View District Infomation";
        TooltipObject districtButtonTooltip = new TooltipObject(districtButtonString, 1);
        staticToolTipList.Add(districtButtonTooltip);

        // 68 
        string surveilOpsButtonString = "Start Surveillance Operation";
        TooltipObject surveilOpsButtonTooltip = new TooltipObject(surveilOpsButtonString, 1);
        staticToolTipList.Add(surveilOpsButtonTooltip);

        // 69
        string tacticalButtonString = "Launch Tactical Mission";
        TooltipObject tacticalButtonTooltip = new TooltipObject(tacticalButtonString, 1);
        staticToolTipList.Add(tacticalButtonTooltip);

        // 70
        string withMeButtonString = "Your active team will accompany you on tactical missions.";
        TooltipObject withMeButtonTooltip = new TooltipObject(withMeButtonString, 1);
        staticToolTipList.Add(withMeButtonTooltip);

        // 71
        string postButtonString = "Your reserve team will not accompany you on tactical missions.";
        TooltipObject postButtonTooltip = new TooltipObject(postButtonString, 1);
        staticToolTipList.Add(postButtonTooltip);

        // 72
        string activePerksButtonString = "View and activate <color=cyan>Active Perks</color>.";
        TooltipObject onButtonTooltip = new TooltipObject(activePerksButtonString, 1);
        staticToolTipList.Add(onButtonTooltip);

        // 73
        string unlockedPerksString = "Show perks not available to the character";
        TooltipObject unlockedPerkTooltip = new TooltipObject(unlockedPerksString, 1);
        staticToolTipList.Add(unlockedPerkTooltip);

        // 74
        string unownedPerksString = "Show perks already owned by this character";
        TooltipObject unownedPerksTooltip = new TooltipObject(unownedPerksString, 1);
        staticToolTipList.Add(unownedPerksTooltip);

        // 75
        string otherCraftingButtonString = "View the items you are unable to craft";
        TooltipObject otherCraftButtonTooltip = new TooltipObject(otherCraftingButtonString, 1);
        staticToolTipList.Add(otherCraftButtonTooltip);

        // 76-79
        TooltipObject activeLowOW = new TooltipObject(">0% CTH activates Overwatch", 1);
        // Entries 76 to 79, one per Overwatch threshold in rising order.
        staticToolTipList.Add(activeLowOW);

        TooltipObject activeMedOW = new TooltipObject(">25% CTH activates Overwatch", 1);
        staticToolTipList.Add(activeMedOW);

        TooltipObject activeHighOW = new TooltipObject(">50% CTH activates Overwatch", 1);
        staticToolTipList.Add(activeHighOW);

        TooltipObject activeCeaseOW = new TooltipObject(">75% CTH activates Overwatch", 1);
        staticToolTipList.Add(activeCeaseOW);

        // 80
        string relationshipString = "<color=orange>Relationship</color> determines how well this ally likes Sam, and can result in stat bonuses or penalties.";
        TooltipObject relationshipTooltip = new TooltipObject(relationshipString, 2);
        // Entry 80, the text StartTooltipCountdown substitutes for 28.
        staticToolTipList.Add(relationshipTooltip);

        // 81
        string fleeAreaString = "Displays and focuses on the flee area.";
        TooltipObject fleeButtonTooltip = new TooltipObject(fleeAreaString, 1);
        staticToolTipList.Add(fleeButtonTooltip);

        // 82
        string enviroFactorString = "Toggles the display of environmental factors which affect combat.";
        TooltipObject enviroTooltip = new TooltipObject(enviroFactorString, 2);
        staticToolTipList.Add(enviroTooltip);

        // 83 - 87
        string basicIntelString = "Gain basic intel on a random city district" + "\n<color=orange>Duration:</color> " + (int)(AllyOperationsDataScript.basicIntelAllyDurationMinutes / 60) + " Hours           <color=orange>Surveillance:</color> " + AllyOperationsDataScript.basicIntelSurveillanceSkill;
        // Operation entries 83 to 87 take durations and skill requirements from
        // AllyOperationsDataScript once, at Start, so later changes to those values do not show.
        // Minutes divided by 60 are truncated to whole hours: 180 gives 3, 150 gives 2.
        TooltipObject basicIntelTooltip = new TooltipObject(basicIntelString, 1);
        staticToolTipList.Add(basicIntelTooltip);

        string racketIntelString = "Get intel on a gang racket" + "\n<color=orange>Duration:</color> " + (int)(AllyOperationsDataScript.racketLieutenantDurationMinutes / 60) + " Hours           <color=orange>Surveillance:</color> " + AllyOperationsDataScript.racketIntelSurveillanceSkill;
        TooltipObject racketIntelTooltip = new TooltipObject(racketIntelString, 1);
        staticToolTipList.Add(racketIntelTooltip);

        // The lieutenant entry takes its duration from the same racketLieutenantDurationMinutes
        // value as the racket entry above.
        string lieutenantIntelString = "Gain intel on a gang lieutenant" + "\n<color=orange>Duration:</color> " + (int)(AllyOperationsDataScript.racketLieutenantDurationMinutes / 60) + " Hours           <color=orange>Surveillance:</color> " + AllyOperationsDataScript.lieutenantIntelSurveillanceSkill;
        TooltipObject lieuIntelTooltip = new TooltipObject(lieutenantIntelString, 1);
        staticToolTipList.Add(lieuIntelTooltip);

        string findAllyString = "Locate a potential ally" + "\n<color=orange>Duration:</color> " + (int)(AllyOperationsDataScript.findAllyDurationMinutes / 60) + " Hours           <color=orange>Surveillance:</color> " + AllyOperationsDataScript.findAlliesSurveillanceSkill;
        TooltipObject findAllyTooltip = new TooltipObject(findAllyString, 1);
        staticToolTipList.Add(findAllyTooltip);

        // The supplies raid lists two skill requirements, Surveillance and Bypass, on a separate
        // line.
        string raidSuppliesString = "Steal enemy supplies" + "\n<color=orange>Duration:</color> " + (int)(AllyOperationsDataScript.raidSuppliesDurationMinutes / 60) + " Hours" + "\n<color=orange>Surveillance:</color> " + AllyOperationsDataScript.raidSuppliesSurveillanceSkill + "     AND    <color=orange>Bypass:</color> " + AllyOperationsDataScript.raidBypassSkill;
        TooltipObject raidSuppliesTooltip = new TooltipObject(raidSuppliesString, 1);
        staticToolTipList.Add(raidSuppliesTooltip);

        // 88
        TooltipObject unknownNPC = new TooltipObject("Locate potential allies in Reiker", 1);
        staticToolTipList.Add(unknownNPC);

        // 89
        TooltipObject districtGangString = new TooltipObject("Displays which gangs are present in city districts", 1);
        staticToolTipList.Add(districtGangString);

        // different levels
        TooltipObject dangerString = new TooltipObject("Displays the Danger Level of Reiker's districts", 1);
        // Entries 90 to 92 are the district map layers: danger, crime and wealth.
        staticToolTipList.Add(dangerString);

        TooltipObject crimeString = new TooltipObject("Displays the Crime Rate of Reiker's districts", 1);
        staticToolTipList.Add(crimeString);

        TooltipObject wealthString = new TooltipObject("Displays the Wealth of Reiker's districts", 1);
        staticToolTipList.Add(wealthString);

        // 93
        TooltipObject infoNPCString = new TooltipObject("Displays Gang Leaders you have discovered", 1);
        staticToolTipList.Add(infoNPCString);

        // 94
        TooltipObject infoRacketsString = new TooltipObject("Displays Gang Rackets you have discovered", 1);
        staticToolTipList.Add(infoRacketsString);

        // 95, 96
        TooltipObject charDeployClose = new TooltipObject("Deploy close to the enemy, and gain +1 initiative and + 1 AP for the battle", 1);
        staticToolTipList.Add(charDeployClose);

        TooltipObject charDeployFar = new TooltipObject("Deploy further away from enemies.", 1);
        staticToolTipList.Add(charDeployFar);

        // Entries 97 to 104 are the perk filter buttons.
        TooltipObject perkAll = new TooltipObject("Show all perks", 1);
        staticToolTipList.Add(perkAll);

        TooltipObject perkMelee = new TooltipObject("Show melee perks", 1);
        staticToolTipList.Add(perkMelee);

        TooltipObject perkFirearm = new TooltipObject("Show firearms perks", 1);
        staticToolTipList.Add(perkFirearm);

        TooltipObject perkAPInit = new TooltipObject("Show AP + Initiative perks", 1);
        staticToolTipList.Add(perkAPInit);

        TooltipObject perkExplosives = new TooltipObject("Show explosives perks", 1);
        staticToolTipList.Add(perkExplosives);

        TooltipObject perkLead = new TooltipObject("Show leadership and morale perks", 1);
        staticToolTipList.Add(perkLead);

        TooltipObject perkMisc = new TooltipObject("Show miscellanious perks", 1);
        staticToolTipList.Add(perkMisc);

        TooltipObject perkMed = new TooltipObject("Show survivability and medicine perks", 1);
        staticToolTipList.Add(perkMed);

        // 105
        TooltipObject unloadAllFirearmsHome = new TooltipObject("Unload all firearms in home inventory.", 0);
        staticToolTipList.Add(unloadAllFirearmsHome);

        // 106
        TooltipObject notebookIconTooltip = new TooltipObject("View help information", 0);
        staticToolTipList.Add(notebookIconTooltip);

        // 107
        TooltipObject diaryIconTooltip = new TooltipObject("View Diary entries and Newspaper articles", 0);
        staticToolTipList.Add(diaryIconTooltip);

        TooltipObject toggleBareHandedAttack = new TooltipObject("Toggle between starting combat unarmed, or with the item in the first equipped slot.", 1); //108
        staticToolTipList.Add(toggleBareHandedAttack);

        TooltipObject toggleLethal = new TooltipObject("Toggle the attack lethality mode this character starts combat in.", 1); //109
        staticToolTipList.Add(toggleLethal);

        TooltipObject autoRepairString = new TooltipObject("Toggle automatically repairing current team equipped item. Repairing occurs before before launching a tactical mission.", 1);//110
        staticToolTipList.Add(autoRepairString);

        // Entries 111 to 116 describe the armour rows, flat reductions followed by percentages;
        // 116 is the last entry.
        TooltipObject flatMeleeAbsorbString = new TooltipObject("The flat reduction to melee damage provided by this armour. Applied before melee resist.", 1); //111
        staticToolTipList.Add(flatMeleeAbsorbString);

        TooltipObject flatFirearmsAbsorbString = new TooltipObject("The flat reduction to firearms damage provided by this armour. Applied before firearms resist.", 1); //112
        staticToolTipList.Add(flatFirearmsAbsorbString);

        TooltipObject flatExplosiveAbsorbString = new TooltipObject("The flat reduction to explosive & fire damage provided by this armour. Applied before explosive resist.", 1); //113
        staticToolTipList.Add(flatExplosiveAbsorbString);

        TooltipObject meleeAbsorbString = new TooltipObject("Percent reduction to melee damage provided by this armour. Applied after melee absorb.", 1); //114
        staticToolTipList.Add(meleeAbsorbString);

        TooltipObject firearmsAbsorbString = new TooltipObject("Percent reduction to firearms damage provided by this armour. Applied after firearms absorb.", 1); //115
        staticToolTipList.Add(firearmsAbsorbString);

        TooltipObject explosiveAbsorbString = new TooltipObject("Percent reduction to explosive & fire damage provided by this armour. Applied after explosive absorb.", 1); //116
        staticToolTipList.Add(explosiveAbsorbString);
    }
    /// <summary>
    /// Always describes the effect for the character whose battle turn it is, since it passes true
    /// to GetStatusEffectTooltip.
    /// </summary>
    public void ShowStatusEffectTooltip(int statusEffectNumberIn)
    {
        statusEffectTooltipText.text = GetStatusEffectTooltip(statusEffectNumberIn, true);
        statusEffectTooltipGameobject.SetActive(true);
    }

    public void HideStatusEffectTooltip()
    {
        statusEffectTooltipGameobject.SetActive(false);
    }

    /// <summary>
    /// Chooses the character to describe, keeps it in tooltipCharacterContainer, then builds the
    /// text for one status effect number. With no character it returns "Error", and an effect
    /// number with no case returns an empty string.
    /// </summary>
    public string GetStatusEffectTooltip(int statusEffectNumberIn, bool isCurrentCharacter)
    {
        if (isCurrentCharacter == true)
        {
            // True reads the current battle character and false the one inspected in the character
            // info panel; each path goes through a script on uiManagerScript that must exist.
            tooltipCharacterContainer = uiManagerScript.battleControlScript.currentCharacterScript.charContainer;
        }
        else
        {
            tooltipCharacterContainer = uiManagerScript.charInfoPanelScript.inspectedCharacter;
        }

        if(tooltipCharacterContainer != null)
        {
            int tooltipCharacterFaction = tooltipCharacterContainer.faction;
            switch (statusEffectNumberIn)
            {
                case (int)Enums.statusEffects.Bleeding:
                    // Fractions are scaled and printed without decimals: a bleeding fraction of
                    // 0.05 reads "5%", followed by the character's remaining bleeding turns.
                    return "Bleeding: Lose " + (Enums.regularBleedingDamagePercent * 100f).ToString("f0") + "% health at the beginning of each turn for " + tooltipCharacterContainer.bleedingTurns + " turns.";
                case (int)Enums.statusEffects.Winded:
                    return "Winded: Suffering from an AP penalty for " + tooltipCharacterContainer.windedTurns + " turns.";
                case (int)Enums.statusEffects.Concussed:
                    return "Concussed: Suffers a " + Enums.concussedCTHPenalty + "% CTH penalty on all attacks and when defending from close combat attacks";
                case (int)Enums.statusEffects.Crowded:
                    return "Crowded: Has an adjacent enemy and is trying to use a rifle, resulting in a CTH penalty.";
                case (int)Enums.statusEffects.Demoralised:
                    return "Demoralised: Believes they will lose the engagement, resulting in -1 initiative, -1 AP and Max AP";
                case (int)Enums.statusEffects.Distracted:
                    return "Distracted: Starts the next turn with 50% AP.";
                case (int)Enums.statusEffects.HighMorale:
                    return "High Morale: Believes they will win the engagement, resulting in increases prowess and instinct stats.";
                case (int)Enums.statusEffects.LeadershipBonus:
                    // Faction 0 reads the player team's leader bonus; any other faction reads the
                    // criminal team's.
                    if (tooltipCharacterFaction == 0)
                    {
                        return "Leader Bonus: Close to leader and receiving a CTH Bonus of: " + uiManagerScript.battleControlScript.playerTeamLeaderCTHBonus + "%";
                    }
                    else
                    {
                        return "Leader Bonus: Close to leader and receiving a CTH Bonus of: " + uiManagerScript.battleControlScript.criminalTeamLeaderCTHBonus + "%";
                    }
                case (int)Enums.statusEffects.MinimumRange:
                    return "Min Range Penalty: Aiming at an enemy, who is closer than the minimum range of this weapon.";
                case (int)Enums.statusEffects.OnFire:
                    // Fire damage per turn comes from the character's main script and is printed
                    // to one decimal.
                    return "On Fire: Will suffer " + tooltipCharacterContainer.characterMainScript.fireDamagePerTurn.ToString("f1") + " damage for the next " + tooltipCharacterContainer.turnsUntilFireExtinguished + " turns";
                case (int)Enums.statusEffects.WeaknessFound:
                    return "Weakness: A weakness which can be exploited to deal 30% extra damage has been identified.";
                case (int)Enums.statusEffects.Taunting:
                    return "Taunting: Enemies are more likely to attack this character for " + tooltipCharacterContainer.tauntTurnDuration + " turns";
                case (int)Enums.statusEffects.Paralyzed:
                    return "Paralyzed: This character is paralyzed and will miss their next turn. They cannot dodge melee attacks, until the paralysis is removed.";
                case (int)Enums.statusEffects.Hamstrung:
                    return "Hamstrung: Suffering from an AP penalty for " + tooltipCharacterContainer.hamstrungTurns + " turns.";
                case (int)Enums.statusEffects.ShakyHands:
                    return "Shaky Hands: Chance to hit reduced by " + Enums.shakyHandsCTHPenalty + "% for " + tooltipCharacterContainer.shakyHandsTurns + " turns.";
                case (int)Enums.statusEffects.Fear:
                    return "Fear: Chance to hit reduced by " + Enums.fearCTHPenalty + "%.";
                case (int)Enums.statusEffects.HunkerDown:
                    // The explosive modifier is shown as the share it removes: a multiplier of
                    // 0.75 reads as 25%.
                    return "Hunkered Down: Enemy Chance to hit reduced by " + Enums.hunkerDownEnemyCTHPenalty + "% & explosive damage reduced by " + ((1f - Enums.hunkerDownExplosiveDamageModifier) * 100f) + "%";
                case (int)Enums.statusEffects.Tagged:
                    // Tagged, All Out Offensive and Court Martial print (multiplier − 1) × 100,
                    // the share added on top of normal damage.
                    return "Tagged: Damage against this enemy increased by " + (Enums.taggedDamageModifier - 1f) * 100f + " for 2 turns";
                case (int)Enums.statusEffects.HeavyBleeding:
                    // Heavy bleeding shows twice the regular rate: a regular fraction of 0.05
                    // reads "10%".
                    return "Heavy Bleeding: Lose " + (Enums.regularBleedingDamagePercent * 100f * 2f).ToString("f0") + "% health at the beginning of each turn for " + tooltipCharacterContainer.heavyBleedingTurns + " turns.";
                case (int)Enums.statusEffects.HeavyConcussion:
                    return "Heavily Concussed: Inflicts a " + Enums.heavyConcussedCTHPenalty + "% CTH penalty on attacks and when defending in close combat";
                case (int)Enums.statusEffects.LightWounds:
                    // Light and heavy wounds read entries 1 and 2 of the penalty arrays, and the
                    // CTH penalty value serves for both the attack and the defence figure.
                    return "Light Wounds: AP -" + Enums.woundedAPPenalty[1] + ". Suffers a " + Enums.woundedCTHPenalty[1] + "% CTH penalty and is " + Enums.woundedCTHPenalty[1] + "% easier to hit";
                case (int)Enums.statusEffects.HeavyWounds:
                    return "Heavy Wounds: AP -" + Enums.woundedAPPenalty[2] + ". Suffers a " + Enums.woundedCTHPenalty[2] + "% CTH penalty and is " + Enums.woundedCTHPenalty[2] + "% easier to hit";
                case (int)Enums.statusEffects.Traumatised:
                    return "Traumatised: Increased chance to flee and all incoming damage increased by " + Enums.traumatisedDamageMultiplier * 100f + "%";
                case (int)Enums.statusEffects.Insulted:
                    return "Insulted: Critical attacks against this character are " + Enums.insultCriticalBonus + "% more likely";
                case (int)Enums.statusEffects.JackedUp:
                    return "Jacked Up: Someone's been inhaling plant fertiliser again! Increases Prowess and Fleetness by 1";
                case (int)Enums.statusEffects.HooRa:
                    return "Oohrah: Increases Instinct and Fleetness by 1";
                case (int)Enums.statusEffects.TheOldCountry:
                    return "The Old Country: Increases Prowess and Instinct by 1";
                case (int)Enums.statusEffects.Surrounded:
                    // numberOfSurroundingEnemies indexes surroundedCountDefensivePenalty, so the
                    // array must cover every count that can occur.
                    return "Surrounded: This character is surrounded by " + tooltipCharacterContainer.numberOfSurroundingEnemies + " enemies and is " + Enums.surroundedCountDefensivePenalty[tooltipCharacterContainer.numberOfSurroundingEnemies] + "% easier to hit";
                case (int)Enums.statusEffects.HeavilySurrounded:
                    return "Heavily Surrounded: This character is surrounded by " + tooltipCharacterContainer.numberOfSurroundingEnemies + " enemies and is " + Enums.surroundedCountDefensivePenalty[tooltipCharacterContainer.numberOfSurroundingEnemies] + "% easier to hit";
                case (int)Enums.statusEffects.AllOutOffensive:
                    return "All Out Offensive: Is receiving tactical guidance from the leader. Attacks do " + (Enums.allOutOffensiveDamageMultiplier - 1f) * 100f + "% more damage this turn";
                case (int)Enums.statusEffects.Ronin:
                    return "Ronin: This team's leader has been incapacitated, resulting in -1 initiative, -1 AP and Max AP";
                case (int)Enums.statusEffects.Terror:
                    return "Terror: Chance to hit reduced by " + Enums.terrorCTHPenalty + "%.";
                case (int)Enums.statusEffects.Leader:
                    return "Leader: This character provides a CTH bonus to nearby allies.";
                case (int)Enums.statusEffects.ControlledBreathing:
                    return "Controlled Breathing: " + Enums.controlledBreathingTurn1RangedCTHBonus + "% ranged CTH bonus in this turn " + Enums.controlledBreathingTurn2RangedCTHPenalty + " penalty next turn";
                case (int)Enums.statusEffects.MeleeResistant:
                    return "Close Combat Resistance: " + Enums.traitResistanceBonus + "% resistance to close combat attacks.";
                case (int)Enums.statusEffects.FirearmResistant:
                    return "Bullet Resistance: " + Enums.traitResistanceBonus + "% resistance to attacks from firearms.";
                case (int)Enums.statusEffects.MartialArtist:
                    return "Martial Artist: Knows Kung Fu. Has a " + Enums.martialArtistCTHBonus + "% higher chance to deliver and avoid close combat attacks";
                case (int)Enums.statusEffects.Marksman:
                    return "Marksman: Has a " + Enums.marksmanCTHBonus + "% higher chance to hit with firearms";
                case (int)Enums.statusEffects.FearsomePresence:
                    return "Fearsome Presence: This character inflicts fear on nearby enemies.";
                case (int)Enums.statusEffects.TerrifyingPresence:
                    return "Terrifying Presence: This character inflicts terror on nearby enemies.";
                case (int)Enums.statusEffects.UnknownTrait:
                    return "Enemy Unknown: Something unusual about this character, but you don't know what it is.";
                case (int)Enums.statusEffects.LightlyEncumbered:
                    return "Lightly Encumbered: Carrying too much! -1 initiative.";
                case (int)Enums.statusEffects.HeavilyEncumbered:
                    return "Heavily Encumbered: Carrying too much! -2 initiative, -1 AP";
                case (int)Enums.statusEffects.CourtMartial:
                    return "Court Martial: Inflicts " + (Enums.courtMartialPostLeaderKODamage - 1f) * 100f + "% bonus damage";
                default:
                    return string.Empty;
            }
        }
        else
        {
            return "Error";
        }              
    }

    /// <summary>
    /// Rebuilds the tip list at Start. Two tips include the key currently bound through cInput,
    /// fetched once here, so a later rebinding does not show until the list is rebuilt.
    /// </summary>
    public void InitialiseGameTips()
    {
        gameTipsList = new List<string>();

        gameTipsList.Add("You can adjust camera rotation between 45 and 90 degrees, in Menu → Options → Game Options.");
        gameTipsList.Add("You can adjust the level of automation in camera control in Menu → Options → Game Options.");
        gameTipsList.Add("Most weapons have multiple attack modes. To change a weapon's attack mode, left click when targeting an enemy or by pressing " + cInput.GetText("Attack Mode"));
        gameTipsList.Add("There are a variety of settings to balance visual quality with performance in Menu → Options → Performance.");
        gameTipsList.Add("Tactical Repositioning: the highest bypass skill party member must pass a skill check. If successful, each character can move a number of tiles depending on their Bypass skill.");
        gameTipsList.Add("In Vigilantes, there are no XP. Sam's skills increase through use. Character level is also increased through levelling up skills.");
        gameTipsList.Add("Allies level up when Sam does, though they are one level lower.");
        gameTipsList.Add("When an ally levels up, some skill points are automatically distributed, but you can choose how to distribute stat points, perks, and the remaining skill points.");
        gameTipsList.Add("Each ally has a unique perk, which only they can own.");
        gameTipsList.Add("The display around your character show the tiles you can reach this turn. Blue tiles leave enough AP to use your equipped item, whereas orange tiles don't.");
        gameTipsList.Add("Shotguns have a cone of fire, which hits all characters in the area, including allies.");
        gameTipsList.Add("Repair your equipment before going into combat, by clicking the spanner icon in damaged items in the inventory.");
        gameTipsList.Add("Firearms in a poor state of repair can jam, melee weapons can break, while armour loses its ability to absorb damage.");
        gameTipsList.Add("Armour, once equipped, can not be removed, only replaced.");
        gameTipsList.Add("To view the status effects effecting a character, mouse over them and press " + cInput.GetText("Show Status Effects"));
        gameTipsList.Add("Attempting to use a firearm or explosive when adjacent to a melee equipped character can trigger a free melee interrupt");
        gameTipsList.Add("Attempting to move away from an adjacent enemy has a risk of triggering an attack of opportunity.");
        gameTipsList.Add("Smoke grenades provide additional protection from firearms to characters standing in tiles covered by smoke.");
        gameTipsList.Add("Once all Lieutenants have been dispatched, Boss Intel can be gained from specialists, such as Hitmen, Snipers, and Fanatics.");
        gameTipsList.Add("In the first turn of combat, characters start with Max AP. In subsequent turns, their AP is equal to AP leftofter + AP per turn.");
        gameTipsList.Add("Your relationship with an ally will improve slightly if Sam heals them, and decrease considerably if they are incapacitated.");
        gameTipsList.Add("CTH - Chance to Hit, the chance a character has (out of 100) to make a successful attack");
        gameTipsList.Add("LOS - Line of Sight is required to make an attack with a firearm. Full cover, such as buildings, blocks LOS.");
    }

    public string RetrieveGameTip()
    {
        // UnityEngine.Random.Range with int bounds excludes the upper bound, so every index from 0
        // to Count − 1 can come out; an empty list would make the indexing throw.
        int tipNumber = UnityEngine.Random.Range(0, gameTipsList.Count);
        return gameTipsList[tipNumber];
    }

    //tooltip types of ItemDynamicTooltipScript.HandleTooltipGeneration: 4 the item tooltip, 6 the upgrade tooltip
    public enum TooltipType
    {
        /// <summary>
        /// ITEM has the value 4, the same as the item panel's position in tooltipPanelList.
        /// </summary>
        ITEM = 4,
        ITEM_UPGRADE = 6
    }
}
