/*
 * Shows paged in-game help text in one UI panel and remembers, for each tutorial, whether the
 * player wants to see it again. Callers pass a tutorial index from the enum to DisplayTutorial, or
 * during a mission to StartTutorialWithSceneName. DisplayTutorial checks the global option and the
 * tutorial's own flag, builds that tutorial's page list through GetTutorial, positions and opens
 * the panel, and shows page one. The next and previous buttons then step through the shared page
 * fields, and SetTutorialText redraws the page and its counter. The "don't show" toggle writes
 * into showTutorialBoolList at currentTutorialNumber, so that list must be filled first, by
 * InitialiseTutorialBools or SetShowTutorialBoolList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds at most one open tutorial at a time. The page list, the current and last page positions
/// and the open tutorial number are shared by every display and navigation method, so opening a
/// tutorial overwrites whatever the previous one left in them.
/// </summary>
public class TutorialManager : MonoBehaviour
{

    /// <summary>
    /// Each value's integer is used directly as an index, both into showTutorialBoolList and in the
    /// GetTutorial switch. NumberOfTutorials is the count (19), not a tutorial. Flag lists handed
    /// to SetShowTutorialBoolList are matched by position only, so moving a value would make a
    /// stored flag apply to a different tutorial; a value added just before NumberOfTutorials gets
    /// a padded true instead.
    /// </summary>
    public enum tutorialEnums { NewGame, HomeScene1, Inventory, Shop, MissionSelect, Mission1, Mission2, Projects, CityMap, Rest, TeamScreen, HomeScene2, HomeScene3, Injuries, Facilities, GangIntel, Team, Raid, Duel, NumberOfTutorials }

    /// <summary>
    /// DisplayTutorial reads the global tutorial option, the notification manager and the
    /// notification images through this. The page buttons play their negative sound through it. It
    /// must be assigned before any of those methods run.
    /// </summary>
    public UIManagerScript uiManagerScript; //reference to the ui manager script
    public GameObject tutorialPanel; //reference to the tutorial panel
    /// <summary>
    /// Receives one page at a time, and pages may carry &lt;color=cyan&gt; rich text markup.
    /// </summary>
    public Text tutorialText; //reference to the temp text
    /// <summary>
    /// Shows "current/total" with both numbers counted from one, e.g. "3/8" on the third of eight
    /// pages.
    /// </summary>
    public Text tutorialProgressText; //reference to the tutorial progress text
    /// <summary>
    /// Acts as a "don't show again" switch: on means the open tutorial's flag becomes false.
    /// DisplayTutorial forces it off each time a tutorial opens.
    /// </summary>
    public Toggle showTutorialToggle; //reference to the show tutorial toggle

    /// <summary>
    /// HandleDisableEnableIndividualTutorial uses this as its index into showTutorialBoolList.
    /// During DisplayTutorial it briefly holds 99 so that resetting the toggle cannot write to any
    /// flag.
    /// </summary>
    public int currentTutorialNumber; //the currently open tutorial
    /// <summary>
    /// Rebuilt by GetTutorial on every display. It is null when the requested number has no
    /// builder, and in that case the panel is hidden before any page is read.
    /// </summary>
    public List<string> tutorialStrings; //the strings of the currently open tutorial
    /// <summary>
    /// Zero-based page index, kept between 0 and lastTutorialStringPos by the next and previous
    /// methods.
    /// </summary>
    public int currentTutorialStringPos; //the current position in the tutorial strings
    /// <summary>
    /// Always tutorialStrings.Count - 1 after a display, e.g. 18 for the 19 Mission1 pages, which
    /// the counter shows as "19/19" on the final page.
    /// </summary>
    public int lastTutorialStringPos; //the last position in the tutorials string

    /// <summary>
    /// Indexed by tutorial enum value; true means the tutorial may be shown. It starts empty, and
    /// while it is empty CheckIfThisTutorialShouldBeDisplayed answers true for every number.
    /// </summary>
    public List<bool> showTutorialBoolList = new List<bool>(); //a bool for each tutorial stating whether it should be shown

   /// <summary>
   /// Replaces the list with a fresh one holding one true per tutorial, 19 in all, so any earlier
   /// flags are discarded and every tutorial becomes eligible again.
   /// </summary>
   public void InitialiseTutorialBools()
    {
        //initialise one spot in the list for each tutorial
        showTutorialBoolList = new List<bool>();
        // Casting NumberOfTutorials yields the tutorial count because the enum values start at 0
        // and run consecutively.
        for(int i=0; i < (int)tutorialEnums.NumberOfTutorials; i=i+1)
        {
            showTutorialBoolList.Add(true);
        }
    }

    /// <summary>
    /// Keeps the passed list itself rather than a copy, and pads that same list, so the caller's
    /// list also grows. A list of 15 flags gets 4 trues appended to reach 19. A list at or above 19
    /// keeps its length and contents. The argument must not be null, because its Count is read for
    /// the log message first.
    /// </summary>
    public void SetShowTutorialBoolList(List<bool> tutorialBoolsIn)
    {
        Debug.Log("TutorialManager.SetShowTutorialBoolList. Method called. Number of tutorial bools passed: " + tutorialBoolsIn.Count);
        //set the show tutorial bool list
        showTutorialBoolList = tutorialBoolsIn;

        //ensure called number of tutorial bools is not less than default amount. If so, pad it out.
        for(int i=showTutorialBoolList.Count; i<(int)tutorialEnums.NumberOfTutorials; i=i+1)
        {
            // Each padded entry is true, so a tutorial with no stored flag is shown.
            showTutorialBoolList.Add(true);
        }
    }

    /// <summary>
    /// Runs whenever the toggle value changes, including the change DisplayTutorial makes itself.
    /// The guard skips the write when the list is null or the index lies past its end; the 99
    /// sentinel depends on that.
    /// </summary>
    public void HandleDisableEnableIndividualTutorial()
    {
        //called when the tutorial panel toggle is changed in the options panel, wired in the inspector of the tutorial panel toggle

        if(showTutorialBoolList!=null && currentTutorialNumber < showTutorialBoolList.Count)
        {
            // The toggle means "don't show", so the stored flag is its inverse: on stores false,
            // off stores true.
            if(showTutorialToggle.isOn == true)
            {
                //set the show tutorial for this tutorial to false
                showTutorialBoolList[currentTutorialNumber] = false;
            }
            else
            {
                //set the show tutorial for this tutorial to true
                showTutorialBoolList[currentTutorialNumber] = true;
            }
        }

    }

    /// <summary>
    /// Returns the stored flag for the number, treating any index past the end of the list as
    /// shown.
    /// </summary>
    public bool CheckIfThisTutorialShouldBeDisplayed(int tutorialNumberIn)
    {
        // With a 19-entry list, index 5 (Mission1) returns entry 5. With the empty list from the
        // field initialiser, the same call falls through and returns true.
        if(tutorialNumberIn < showTutorialBoolList.Count)
        {
            return showTutorialBoolList[tutorialNumberIn];
        }
        else
        {
            //default option. The player has a save game from an older version, which does not have the tutorial toggles

            return true;
        }

    }

    /// <summary>
    /// Opens the tutorial with the given enum index if allowed, otherwise hides the panel. The
    /// order of steps matters: pages are built and checked, the page fields are reset, the panel is
    /// placed and shown, text is drawn, and only then is the toggle reset and the new number
    /// stored.
    /// </summary>
    public void DisplayTutorial(int tutorialNumberIn)
    {
        // Both gates must pass: the global tutorials option in the game options, and this
        // tutorial's own flag.
        if(uiManagerScript.gameOptionsScript.tutorialsBool == true && CheckIfThisTutorialShouldBeDisplayed(tutorialNumberIn)==true)
        {
            //get which tutorial to display
            tutorialStrings = GetTutorial(tutorialNumberIn);

            //special case
            if(tutorialNumberIn == (int)tutorialEnums.MissionSelect)
            {
                // This notification is posted before the null check below. GetTutorial has no case
                // for MissionSelect and returns null, so for that index only the notification
                // appears and the panel is hidden. Index 10 is used as the image as it stands.
                uiManagerScript.notificationManager.InstantiateNotification("Don't forget to reload your firearms and repair your equipment!",
                    uiManagerScript.skillNotificationImages[10]);
            }

            // Null comes back for MissionSelect, TeamScreen or any number without a builder.
            // Returning here leaves currentTutorialNumber, the toggle and the page positions as
            // they were.
            if(tutorialStrings == null)
            {
                tutorialPanel.SetActive(false);
                return;
            }

            //get the number of the last string position
            lastTutorialStringPos = tutorialStrings.Count - 1;
            //default start at the first string position
            currentTutorialStringPos = 0;

            // Places the panel at one of three fixed anchored positions: CityMap and Projects each
            // have their own, and every other tutorial shares one. The position is set on every
            // display because the RectTransform keeps whatever was last assigned.
            if(tutorialNumberIn == (int)tutorialEnums.CityMap)
            {
                tutorialPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-621f, -86f);
            }else if(tutorialNumberIn == (int)tutorialEnums.Projects)
            {
                tutorialPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-66f, -980f);
            }
            else
            {
                 tutorialPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(719f, -84f);
            }
                

            tutorialPanel.SetActive(true);
            // This needs the page fields reset above; with the previous tutorial's position it
            // could index past the end of a shorter list. After this call the number is parked at
            // 99 before the toggle is forced off. If forcing it off changes its value, the wired
            // handler runs with index 99, fails its range check against a 19-entry list, and
            // writes nothing. Without the sentinel, the previous tutorial's flag would be
            // rewritten to true. The new number is stored only after the reset.
            SetTutorialText();

            //reset the current tutorial number to an invalid value before setting the tutorial toggle
            currentTutorialNumber = 99;
            //disable the 'don't show tutorial' toggle
            showTutorialToggle.isOn = false;

            //set the last tutorial number - needs to be set AFTER the tutorial toggle 
            currentTutorialNumber = tutorialNumberIn;
        }
        else
        {
            // Either gate failing hides the panel, which also closes any tutorial already open.
            // The page fields and currentTutorialNumber keep their old values.
            tutorialPanel.SetActive(false);
        }

        

    }

    /// <summary>
    /// Requires tutorialStrings to be non-null and currentTutorialStringPos to lie between 0 and
    /// lastTutorialStringPos; DisplayTutorial and the two navigation methods ensure this before
    /// calling. Example: position 2 with lastTutorialStringPos 7 shows the third page and "3/8".
    /// </summary>
    public void SetTutorialText()
    {
        
        tutorialText.text = tutorialStrings[currentTutorialStringPos];
        tutorialProgressText.text = (currentTutorialStringPos + 1).ToString() + "/" + (lastTutorialStringPos + 1).ToString();
    }

    /// <summary>
    /// Advances one page unless already on the final one. On the last page the index stays put and
    /// the negative UI sound plays, so pressing next on "8/8" changes nothing visible.
    /// </summary>
    public void ShowNextTutorialString()
    {
        if(currentTutorialStringPos<lastTutorialStringPos)
        {
            currentTutorialStringPos = currentTutorialStringPos + 1;
            // The counter and text are redrawn only after the index moves, so both always describe
            // the same page.
            SetTutorialText();
        }
        else
        {
            //the next button has no effect
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }

    }

    /// <summary>
    /// Steps back one page, for the previous button. On the first page (index 0) the position is
    /// unchanged and the negative UI sound plays instead.
    /// </summary>
    public void ShowLastTutorialString()
    {
        if(currentTutorialStringPos>0)
        {
            currentTutorialStringPos = currentTutorialStringPos - 1;
            SetTutorialText();
        }
        else
        {
            //the previous button has no effect
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }


    }

    /// <summary>
    /// Only hides the panel. The pages, positions, currentTutorialNumber and flags stay as they
    /// are; any "don't show" choice was already stored when the toggle changed.
    /// </summary>
    public void ExitTutorial()
    {
        tutorialPanel.SetActive(false);
    }

    /// <summary>
    /// Picks a mission tutorial from the mission's scene name and configuration, then hands it to
    /// DisplayTutorial, which still applies its own option and flag checks.
    /// currentLevelMissionDataIn is read only when the scene name matches, because &amp;&amp; stops
    /// at a false first operand. A null mission data therefore matters only for the two names
    /// tested.
    /// </summary>
    public void StartTutorialWithSceneName(string sceneNameIn, MissionData currentLevelMissionDataIn)
    {
        //start tutorials that occur during a mission.
        //There is no variable that stores what scene we are currently in, as it's over written when we return to home scene
        //so we get what scene we need to start it by passing in the scene name from the missciondata. 
        //This is only used during a mission so this works

        int tutorialToStart = -1;

        // The name must match exactly (ordinal, case-sensitive string equality) and
        // sceneConfiguration must be -1. For example, "SlumMed3" with configuration 2 starts
        // nothing.
        if (sceneNameIn == "SlumMed3" && currentLevelMissionDataIn.sceneConfiguration == -1)
        {
            tutorialToStart = (int)tutorialEnums.Mission1;
        }

        // This check is independent of the one above. The two names differ, so at most one of them
        // can set the tutorial.
        if (sceneNameIn == "Alleys2" && currentLevelMissionDataIn.sceneConfiguration == -1)
        {
            tutorialToStart = (int)tutorialEnums.Mission2;
        }

        // -1 marks "no match", so other scenes return without touching the panel.
        if (tutorialToStart != -1)
        {
            DisplayTutorial(tutorialToStart);
        }

    }

    /// <summary>
    /// Maps an enum index to its page builder. Each call returns a newly built list, so text that
    /// embeds cInput key names is read again every time the tutorial is displayed.
    /// </summary>
    public List<string> GetTutorial(int tutorialNumberIn)
    {
        switch (tutorialNumberIn)
        {
            case (int)tutorialEnums.NewGame:
                return GetNewGameTutorial();
            case (int)tutorialEnums.HomeScene1:
                return GetHomeSceneTutorial1();
            case (int)tutorialEnums.Inventory:
                return GetInventoryTutorial();
            case (int)tutorialEnums.Shop:
                return GetShopTutorial();
            case (int)tutorialEnums.Mission1:
                return GetMission1Tutorial();
            case (int)tutorialEnums.Mission2:
                return GetMission2Tutorial();
            case (int)tutorialEnums.Projects:
                return GetProjectsTutorial();
            case (int)tutorialEnums.CityMap:
                return GetCityMapTutorial();
            case (int)tutorialEnums.Rest:
                return GetRestingTutorial();
            case (int)tutorialEnums.Injuries:
                return GetInjuriesTutorial();
            case (int)tutorialEnums.HomeScene2:
                return GetHomeSceneTutorial2();
            case (int)tutorialEnums.HomeScene3:
                return GetHomeSceneTutorial3();
            case (int)tutorialEnums.Facilities:
                return GetFacilitiesTutorial();
            case (int)tutorialEnums.GangIntel:
                return GetGangIntelTutorial();
            case (int)tutorialEnums.Team:
                return GetTeamTutorial();
            case (int)tutorialEnums.Raid:
                return GetRaidTutorial();
            case (int)tutorialEnums.Duel:
                return GetDuelTutorial();
            // Reached for MissionSelect, TeamScreen, NumberOfTutorials and any integer outside the
            // enum. The warning names the number, and DisplayTutorial hides the panel when it
            // receives null.
            default:
                Debug.LogWarning("TutorialManager.GetTutorial. Invalid tutorial number: " + tutorialNumberIn);
                return null;
        }
    }

    /// <summary>
    /// Builds the 8 NewGame pages. Like every builder below, it returns a new list each call, and
    /// the order of the Add calls is the page order.
    /// </summary>
    public List<string> GetNewGameTutorial()
    {
        List<string> newGameTutorial = new List<string>();

        // A string split with + across source lines is one page; only each Add call creates a new
        // page.
        string stringToAdd = "Here you can choose Sam's stats and skills, or choose a Close Combat or Firearms preset build by " +
            "clicking the buttons at the top of the screen.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "A character's effectiveness at various actions is determined by Core Stats, Derived Stats, and Skills.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Hover over any stat or skill to get additional information.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Core stats are the character's basic physical and mental characteristics, such as how strong, tough, or fast they are.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Core stats determine derived stats, such as action points, hitpoints, and initiative.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Each skill is linked to a core stat. Increasing the stat improves the associated skill.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Vigilantes is a combat orientated RPG, so developing Close Combat or Firearms from the start is essential.";
        newGameTutorial.Add(stringToAdd);

        stringToAdd = "Once you have allocated Stat and Skill points, click the arrow button in at the top of the screen to procced";
        newGameTutorial.Add(stringToAdd);

        return newGameTutorial;
    }

    /// <summary>
    /// Builds the 5 HomeScene1 pages. The &lt;color=cyan&gt; tags are Unity UI rich text that
    /// colours the enclosed words in tutorialText.
    /// </summary>
    public List<string> GetHomeSceneTutorial1()
    {
        List<string> homeSceneTutorial1 = new List<string>();

        string stringToAdd = "Welcome to <color=cyan>Home Base</color>, a warehouse you have leased to serve as the hub for your crusade against the criminal underworld " +
            "of Reiker.";
        homeSceneTutorial1.Add(stringToAdd);

        stringToAdd = "You are currently viewing the <color=cyan>Character</color> screen, which allows you to view your character's stats, " +
            "skills, perks and injuries.";
        homeSceneTutorial1.Add(stringToAdd);

        stringToAdd = "The orange buttons along the top allow you to perform a variety of tasks. From left to right, these access the Character, " +
            "Inventory, Cityscape, Rest, and Medical Aid Screens.";
        homeSceneTutorial1.Add(stringToAdd);

        stringToAdd = "More options, such as the Projects, Gang Intel, and Base Facilities screen will become available later.";
        homeSceneTutorial1.Add(stringToAdd);

        stringToAdd = "Mouse over the buttons to get a tooltip, and click on each";
        homeSceneTutorial1.Add(stringToAdd);

        return homeSceneTutorial1;
    }

    /// <summary>
    /// Builds the 4 HomeScene2 pages.
    /// </summary>
    public List<string> GetHomeSceneTutorial2()
    {
        List<string> homeSceneTutorial2 = new List<string>();

        string stringToAdd = "You can now access the Shop, Projects, and Facilities.";
        homeSceneTutorial2.Add(stringToAdd);

        stringToAdd = "Cuda will buy and sell equipment. His stock is limited at present, but will grow as you trade with him.";
        homeSceneTutorial2.Add(stringToAdd);

        stringToAdd = "Projects allows you to craft items. Crafting requires the correct base facility, components, and sufficient crafting skill.";
        homeSceneTutorial2.Add(stringToAdd);

        stringToAdd = "Facilities allows you to build up your base. There are 5 facilities. Each can each be upgraded 5 times, to provide buffs, " +
            "bonus items and crafting options.";
        homeSceneTutorial2.Add(stringToAdd);

        return homeSceneTutorial2;
    }

    /// <summary>
    /// Builds the 5 HomeScene3 pages.
    /// </summary>
    public List<string> GetHomeSceneTutorial3()
    {
        List<string> homeSceneTutorial3 = new List<string>();

        string stringToAdd = "Great, now you have an ally to call in for backup. There are other individuals roaming Reiker who can be recruited to your team, " +
            "if you can find them.";
        homeSceneTutorial3.Add(stringToAdd);

        stringToAdd = "You can now access the Cityscape, Team and Gang Intel screens. Also, from here on, you will be able to interrogate enemies " +
            "or search their bodies for intel.";
        homeSceneTutorial3.Add(stringToAdd);

        stringToAdd = "The Team screen gives information on allies and allows you to select which allies will accompany you into combat.";
        homeSceneTutorial3.Add(stringToAdd);

        stringToAdd = "The Gang Intel screen shows intel you have uncovered on the gangs, their leaders and rackets.";
        homeSceneTutorial3.Add(stringToAdd);

        stringToAdd = "The Cityscape allows you to run surveillance operations to locate criminal activity and launch tactical missions against enenmies.";
        homeSceneTutorial3.Add(stringToAdd);

        return homeSceneTutorial3;
    }

    /// <summary>
    /// Builds the 7 Inventory pages, shown at the shared default panel position.
    /// </summary>
    public List<string> GetInventoryTutorial()
    {
        List<string> inventoryTutorial = new List<string>();

        string stringToAdd = "In the inventory, you can equip your team.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "On the left is the home inventory. On the right is the personal inventory: the items the selected character is carrying.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "The six buttons on the left of the screen allow you to filter by item type: All, Weapons, Equipment, Armour, Ammo, and Components.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "The centre of the screen shows your equipped items: armour, weapons, equipment, and utility items.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "You can equip 2 items at once and can switch between them at no action points cost. Only weapons or equipment can be equipped and hand-to-hand combat will always be available.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "Utility items are buff providing items, which are usually crafted. The number that can be equipped is based on your utility stat.";
        inventoryTutorial.Add(stringToAdd);

        stringToAdd = "You can repair, upgrade, reload and unload items from the inventory. You can also reload or repair your entire team's equipment by " +
            "clicking on the buttons below the character portrait.";
        inventoryTutorial.Add(stringToAdd);

        return inventoryTutorial;
    }

    /// <summary>
    /// Builds the 8 Shop pages; the first page is a tip, so the counter reads "1/8" on the tip.
    /// </summary>
    public List<string> GetShopTutorial()
    {
        List<string> shopTutorial = new List<string>();

        string stringToAdd = "Tip: Consider stockpiling armour and weapon upgrade components, such as Teflar, Carbon Fiber, Padding, Weapon Parts and Weapon Upgrade " +
            "Kits.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "Here, you can buy and sell items. Your current cash is in the top left of the screen.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "As with the inventory, the buttons on the left filter items by type.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "When buying, the larger inventory panel displays the shop's inventory. When selling, the larger panel displays your home inventory.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "The smaller panel on the right will show the goods being bought or sold.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "To buy or sell an item, either click or drag from the large to the small panel. The value of the transaction will display on the bottom right.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "To complete the transaction, press the Buy or Sell button in the bottom right. Each transaction increases your Trade skill.";
        shopTutorial.Add(stringToAdd);

        stringToAdd = "The shop level will increase as you trade with Cuda, providing more and better equipment.";
        shopTutorial.Add(stringToAdd);

        return shopTutorial;
    }

    /// <summary>
    /// Builds the 7 Projects pages. DisplayTutorial gives this tutorial its own panel position.
    /// </summary>
    public List<string> GetProjectsTutorial()
    {
        List<string> projectsTutorial = new List<string>();

        string stringToAdd = "Here, you can create new items.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "Click on the buttons on the top right to switch between available and unavailable crafting option.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "To get more information on a crafting option, click on it.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "A new tab will appear on the left, providing information about the item and the requirements to make it. " +
            "If all requirements are satisfied, the craft button will appear.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "If you lack components, the component count will be red. Extra components can be purchased from the shop.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "Components must be stored in the home inventory to be counted as available. Crafted items will be placed in the home inventory.";
        projectsTutorial.Add(stringToAdd);

        stringToAdd = "Many items can also be upgraded. To upgrade an existing item, go to the inventory, and click on the chevron on the top right of the item.";
        projectsTutorial.Add(stringToAdd);

        return projectsTutorial;
    }

    /// <summary>
    /// Builds the 17 CityMap pages, the second-longest list. DisplayTutorial moves the panel to the
    /// CityMap position for it.
    /// </summary>
    public List<string> GetCityMapTutorial()
    {
        List<string> cityMapTutorial = new List<string>();

        string stringToAdd = "Time is of key importance in Vigilantes. The gangs do not passively wait around. You are in a race with them for supremacy, " +
            "especially above Vigilante difficulty.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Tip: Three danger level 1 districts are revealed. Attack these districts first, rather than spending time running surveillance. Use the danger level " +
            "display button below the map to locate these districts.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Criminals level up over time, and each gang has a strategic AI which governs recruitment, racket building, " +
            "and the purchase of upgrades to improve equipment, troop level, and cash flow.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "If the gangs are left to their own devices, they will flourish economically and develop their combat capabilities rapidly. If you become severely outclassed, it may " +
            "be impossible to win.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "The Cityscape allows you to co-ordinate your efforts against the criminal underworld. Reiker City is divided into a number of <color=cyan>Districts</color>. Many, but not" +
            " all, have a criminal presence.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Move the cursor over the cityscape. Any information you have on a district will be displayed on the right " +
            "of the screen. If no information is displayed, you lack sufficient intel on that district.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "You must run <color=cyan>surveillance operations</color> to gain <color=cyan>intel</color>, thereby discovering if a gang is present, " +
            "and the strength of their operations in the district.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Right click on a district to lock the selector on it, then left click on the surveillance button at the bottom right of the screen. Discovering if a gang" +
            " is present may require multiple surveillance ops.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "A surveillance op will consume time, and provide an amount of intel on the selected district based on your surveillance skill.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Information is revealed in the following order: <color=cyan>Occupying Gang, Danger Level, Crime Rate, District Wealth.</color>";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "<color=cyan>Danger level</color> is based on the number of enemies present. High danger levels provide buffs to enemies. " +
            "Attacking a district without knowing its danger level isn't recommended.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "<color=cyan>Crime Rate</color> is a measure of a gang's control of a district. Higher crime rates result in greater numbers of enemies being deployed in combat.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "<color=cyan>Wealth</color> is a measure of the inherent wealth of a district. Criminals located in high wealth districts are likely to be better equipped.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "Crime rate also represents the percentage of a district's wealth that the gangs are extracting through criminal operations as cash into their accounts.";
        cityMapTutorial.Add(stringToAdd);

        stringToAdd = "To launch a <color=cyan>tactical mission</color>, you must determine if a gang is present. Then, lock on to the district and " +
            "click the arrow button on the bottom right of the screen.";
        cityMapTutorial.Add(stringToAdd);

        // The blank line before the Add has no effect; the tip is still the next page.
        stringToAdd = "Tip: Potential ally locations will be revealed by newspaper articles, but they can also be found by surveillance.";

        cityMapTutorial.Add(stringToAdd);

        // Final CityMap page, the seventeenth, so the counter reads "17/17" here.
        stringToAdd = "Tip: <color=cyan>Rackets</color> and <color=cyan>gang leaders</color> can't be discovered by surveillance alone.";

        cityMapTutorial.Add(stringToAdd);

        return cityMapTutorial;
    }

    /// <summary>
    /// Builds the 19 Mission1 pages, the longest list, so lastTutorialStringPos becomes 18.
    /// StartTutorialWithSceneName opens it for "SlumMed3" with configuration -1.
    /// </summary>
    public List<string> GetMission1Tutorial()
    {
        List<string> mission1Tutorial = new List<string>();

        string stringToAdd = "Click on the arrow at the bottom right of the dialogue panel to advance dialogue.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "After a few clicks, if you have high enough <color=cyan>Presence Skill</color>, you can select a blue dialogue option to get an advantage over your opponents.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "Continue through the dialogue. Before combat begins, you can <color=cyan>Reposition</color>. If you opt to do this, you must pass a <color=cyan>Bypass Skill</color> check.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "If you succeed, you can reposition before combat starts. The number of tiles you can move will increase with your bypass skill.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "The number of actions you can perform in a turn is determined by your action points <color=cyan>(AP)</color>. You can see the number of AP you have at the bottom of the screen.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "When all your AP are used, you must end your turn, allowing other characters to act. When all characters have acted, your AP will be restored.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "Green shows the number of AP you have left. Yellow shows the number of AP the current action will use. Red shows used AP.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "The orange and blue display shows the tiles you can reach in this turn.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Blue Area</color> shows tiles you can reach with enough AP remaining to use your equipped item.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "Moving into the <color=cyan>Orange Area</color> means you won't be able to use your equipped item this turn.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "To move, <color=cyan>Right Click</color> on a tile. The first click will draw the path. The second right click will begin movement. " +
            "Moving costs <color=cyan>1AP</color> per tile.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "To <color=cyan>change your equipped item</color>, left click the currently equipped item in the bottom left. Then, select the item you'd like to equip from the list.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "Time to take down the cultists. If you prefer <color=cyan>Close Combat</color>, move next to an enemy, and right click on them to " +
            "attack. Or, delay your turn and let them come to you.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "If you prefer <color=cyan>Firearms</color>, draw your weapon, mouse over an enemy and right click to fire.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "Focus on an enemy until they are incapacitated. As a character's HP decreases, they gain wounded status effects, " +
            "which makes them less efficient in combat.";
        mission1Tutorial.Add(stringToAdd);

        // cInput.GetText is given the input name "Attack Mode" and its returned text is placed
        // inside the brackets when the list is built. The name must match an input defined with
        // cInput.
        stringToAdd = "You can change a weapon's <color=cyan>Attack Mode</color> by <color=cyan>Left Clicking</color>, while mousing over an enemy or " +
            "pressing <color=cyan>(" + cInput.GetText("Attack Mode") + ")</color>.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "If your hitpoints (HP) are running low, heal by <color=cyan>Left Clicking</color> the currently equipped item, selecting a <color=cyan>Trauma Kit</color>, " +
        "and right clicking on yourself.";
        mission1Tutorial.Add(stringToAdd);

        stringToAdd = "After you have dealt with your opponents, <color=cyan>dropped items are automatically looted.</color>";
        mission1Tutorial.Add(stringToAdd);

        // The same lookup for the "Inventory" input supplies the key shown in this page.
        stringToAdd = "Looting during combat is generally ill advised. To do so, stand on the same tile as a dropped backpack, " +
            "and press the <color=cyan>Inventory Key (" + cInput.GetText("Inventory") + ")</color> and drag the items to your inventory.";
        mission1Tutorial.Add(stringToAdd);

        return mission1Tutorial;
    }

    /// <summary>
    /// Builds the 12 Mission2 pages. StartTutorialWithSceneName opens it for "Alleys2" with
    /// configuration -1.
    /// </summary>
    public List<string> GetMission2Tutorial()
    {
        List<string> mission2Tutorial = new List<string>();

        string stringToAdd = "This time it's the Mafia, who are tougher than your last opponents, and may be equipped with firearms.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "Mafia are strong generalist fighters, equally skilled in firearms and close combat.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "Again, focus on one enemy until incapacitated, and avoid standing in the open.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "For <color=cyan>Firearms</color> users, keep to cover, and prefer enemies who are not in cover. Changing the attack mode to normal will cost an extra AP, " +
            "but increase the chance to hit.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "For <color=cyan>Close Combat</color> users, advance using cover and attack, or take cover and <color=cyan>Delay Your Turn</color> to see if an enemy will come to you.";
        mission2Tutorial.Add(stringToAdd);

        // The "Target Body Part" input's text is inserted between the colour tags when the list is
        // built.
        stringToAdd = "You can <color=cyan>Target Body Parts</color> to inflict extra damage or status effects by holding down <color=cyan>" + cInput.GetText("Target Body Part") +
            "</color> while right clicking an enemy.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "You can choose between lethal and non lethal attacks. Lethal attacks do <color=cyan>increased damage</color>, but if you reduce an enemy's HP to 0 with a lethal attack, you will kill them.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "Non lethal attacks do less damage, and incapacitate rather than kill enemies, allowing the police and legal system to deal with them.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "<color=cyan>Killing negatively affects your reputation</color>, which will effect the outcome of a number " +
            "of encounters and the ending of the game.";
        mission2Tutorial.Add(stringToAdd);

        // Inserts the "Attack Lethality" input's text without colour tags, unlike the other key
        // lookups.
        stringToAdd = "You are currently in non lethal. To toggle to lethal attack mode, you can press " + cInput.GetText("Attack Lethality") + " but beware, you must wait 2 turns before toggling back.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "You can also enter <color=cyan>Overwatch</color>. This will trigger an attack against the first enemy that moves in your line of sight, using the currently equipped weapon.";
        mission2Tutorial.Add(stringToAdd);

        stringToAdd = "This isn't useful now, as you have line of sight to both enemies, but it will allow you to set up ambushes in the future.";
        mission2Tutorial.Add(stringToAdd);

        return mission2Tutorial;
    }


    /// <summary>
    /// Builds the 6 pages returned for the Rest enum value.
    /// </summary>
    public List<string> GetRestingTutorial()
    {
        List<string> restingTutorial = new List<string>();

        string stringToAdd = "When a character takes damage, a % of the damage is converted into <color=cyan>Max HP Damage</color>. " +
            "This temporarily reduces the maximum HP this character can have.";
        restingTutorial.Add(stringToAdd);

        stringToAdd = "While Current HP is restored after every mission, Max HP is not.";
        restingTutorial.Add(stringToAdd);

        stringToAdd = "Max HP can be found in derived stats. The first figure shows the current maximum HP, whereas the second figure shows the " +
            "absolute maximum HP this character can have.";
        restingTutorial.Add(stringToAdd);

        stringToAdd = "In order to restore Max HP, you must pass time outside combat and surveillance. The derived stat <color=cyan>Healing Rate</color> determines " +
            "number of Max HP restored per hour.";
        restingTutorial.Add(stringToAdd);

        stringToAdd = "Max HP is restored at the regular Rate while repairing and crafting. <color=cyan>Resting, or remaining at home when the active party engages in operations doubles the healing rate.</color>";
        restingTutorial.Add(stringToAdd);

        stringToAdd = "Resting or passing time also reduces the amount of time until an <color=cyan>Injury</color> is healed.";
        restingTutorial.Add(stringToAdd);

        return restingTutorial;
    }

    /// <summary>
    /// Builds the 9 Injuries pages; the list is returned straight after the last Add.
    /// </summary>
    public List<string> GetInjuriesTutorial()
    {
        List<string> injuriesTutorial = new List<string>();

        string stringToAdd = "If critically hit during combat, a character must pass a check on their <color=cyan>Resilience</color> derived stat to avoid an <color=cyan>Injury</color>.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "Injuries don't go away when combat ends. Injuries reduce your character's core stats and must be treated or allowed to heal naturally.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "There are 6 injuries. Each is linked to an area of the body and a core stat.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "The first injury to an area of the body results in a level 1 injury. Subsequent injuries to the same area will increase the injury level by 1, up to level 3.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "For each level of injury, the linked core stat will be reduced by 1. Any derived stats and skills dependent on this core stat will be negatively affected.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "There are 3 ways to heal injuries.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "Option 1: allow the injury to heal naturally by passing time. Time spent resting removes injuries twice as quickly.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "Option 2: get Doc to treat the injury. This costs money, but guarantees the removal of an injury.";
        injuriesTutorial.Add(stringToAdd);

        stringToAdd = "Option 3: have a team member attempt to treat it. This requires a Surgery of sufficient level, sufficient medical skill, medical supplies, and" +
            " may not always be successful.";
        injuriesTutorial.Add(stringToAdd);
        return injuriesTutorial;
    }

    /// <summary>
    /// Builds the 10 Facilities pages, one of them for each of the five facilities.
    /// </summary>
    public List<string> GetFacilitiesTutorial()
    {
        List<string> facilitiesTutorial = new List<string>();

        string stringToAdd = "In addition to providing a centre of operations and a place to store equipment, a number of facilities can be built in your base.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "Facilities cost money, and take time to build. In addition to stat, skill, damage and healing bonuses, " +
            "facilities enhance your crafting options, and provide free items on a daily basis.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "An ally can be assigned to speed up the construction of a facility.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The five facilities are: Workshop, Library, Gym, Firing Range and Surgery. Each facility can be upgraded to level 5, " +
            "and provides enhanced bonuses at each level.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Workshop</color> improves Crafting skill, Utility stat, Explosive damage, along with improving weapon and armour crafting options.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Library</color> improves skill gain speed, Surveillance, Presence and Trade skills, and the Leadership stat.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Gym</color> improves Close Combat and Explosives skills, Prowess and Fleetness stats, and Close Combat damage.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Firing Range</color> improves the Firearms skill, Firearm damage, the Instinct stat, and enhances ammo crafting options.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "The <color=cyan>Surgery</color> improves Medicine skill, Toughness stat, medical equipment crafting options, the rate at which characters heal, and " +
            "trauma kit effectiveness.";
        facilitiesTutorial.Add(stringToAdd);

        stringToAdd = "To view a facility, click on the facility icon on the left of the screen. To build or upgrade a facility, press the build/upgrade button at the bottom left.";
        facilitiesTutorial.Add(stringToAdd);

        return facilitiesTutorial;
    }

    /// <summary>
    /// Builds the 7 pages for the Team enum value. TeamScreen, a separate value, has no builder and
    /// yields null.
    /// </summary>
    public List<string> GetTeamTutorial()
    {
        List<string> teamTutorial = new List<string>();

        string stringToAdd = "The team screen allows you to rest allies, assign them to the active party, and dispatch them on operations.";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "Actions which modify your relationships with allies are also explained below.";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "Your relationship with all allies improves slightly if Sam heals them, and worsens considerably if they are incapacitated.";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "Improving your relationship with allies grants them stat bonuses, while having a poor relationship result in stat penalties.";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "To send an ally on an operation, click their portrait on the top-right of the screen, select the operation, the target, then click 'Start Op'";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "Once an ally has been dispatched, they will be unavailble until the operation has completed.";
        teamTutorial.Add(stringToAdd);

        stringToAdd = "Each operation type has skill requirements. Mouse over each operation for more information.";
        teamTutorial.Add(stringToAdd);

        return teamTutorial;
    }

    /// <summary>
    /// Builds the 12 GangIntel pages.
    /// </summary>
    public List<string> GetGangIntelTutorial()
    {
        List<string> gangIntelTutorial = new List<string>();

        string stringToAdd = "The <color=cyan>Gang Intel Screen</color> provides a summary of the intel you have on each gang. " +
            "To gain intel, you will have to <color=cyan>interrogate</color> incapacitated enemies or <color=cyan>search the bodies</color> of dead ones";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Searching bodies occurs when all enemies have been killed in combat, or no living enemies are in a fit state to interrogate. " +
            "Killing fewer enemies results in a better chance to find an interrogation subject.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "With sufficient presence skill and a supply of sodium thiopental, interrogation is typically the more reliable method of gaining intel.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "The top three buttons on the left allow you to switch between the gangs. The next two buttons allow you to switch between <color=cyan>Gang Leadership</color> and <color=cyan>Rackets</color>.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Each Gang's Leadership is made up of up to <color=cyan>three or four Lieutenants</color>, and a <color=cyan> Boss</color>. To eliminate the gang you need to locate and confront the Boss.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Rackets are bonus providing facilities which gangs can build in city districts.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "The Gang's Leadership and Rackets start the game hidden. You must gather intel to reveal the district they are located in.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "The type of intel a gang member can reveal is based on their rank. To get more useful intel, you'll have to work your way up the chain.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Intel on Lieutenants and Rackets can be gained from interrogating or searching the bodies of mid ranking gang members.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Examples of mid ranking gang members include: Mafia Hitman & Enforcer, survivialist Gunner & Sharpshooter, and Church of the Final Exodus Fanatic & Chaplain.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Mid ranking troops will occur more frequently as the game progresses.";
        gangIntelTutorial.Add(stringToAdd);

        stringToAdd = "Intel on each gang's Boss is a closely guarded secret that can only be gained through Lieutenants and occasionally through Rackets.";
        gangIntelTutorial.Add(stringToAdd);

        return gangIntelTutorial;
    }

    /// <summary>
    /// Builds the 2 Raid pages, so the counter runs "1/2" to "2/2".
    /// </summary>
    public List<string> GetRaidTutorial()
    {
        List<string> raidTutorial = new List<string>();

        string stringToAdd = "During a raid, criminals will attempt to flee the area with stolen goods. For each criminal that escapes, the gang will gain cash.";
        raidTutorial.Add(stringToAdd);

        stringToAdd = "Additional enemies will spawn at intervals. Some will attempt to flee, whereas others will engage you in combat.";
        raidTutorial.Add(stringToAdd);

        return raidTutorial;
    }

    /// <summary>
    /// Builds the 2 Duel pages. Like the Raid list, the next button plays the negative sound from
    /// the second page.
    /// </summary>
    public List<string> GetDuelTutorial()
    {
        List<string> duelTutorial = new List<string>();

        string stringToAdd = "It's just you and your foe. One on one. Last character standing wins. The loser's team will be afflicted with the Ronin status effect.";
        duelTutorial.Add(stringToAdd);

        stringToAdd = "Should you damage an enemy not involved in the duel, the duel will end, with neither side being penalised.";
        duelTutorial.Add(stringToAdd);

        return duelTutorial;
    }
}
