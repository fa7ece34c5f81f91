/*
 * Drives the game's interface across the main menu, new campaign, home and combat scenes. Awake
 * records the scene name, and almost every method branches on that name. At home, character
 * screens read gameDataScript.allAlliesContainerList[selectedCharacterPosition]; in combat they
 * read battleControlScript.currentCharacterScript. Start then finds or creates the persistent game
 * data and music objects and shows the panels that scene needs. After that, buttons and other
 * scripts call in to switch panels, move items between inventories, spend stat, skill and perk
 * points, run combat buttons and change scenes. ChangeActivePanel is the central switch: it
 * empties any pending shop cart of the last panel before opening the next one, and it commits
 * point changes on the way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most public fields are references filled in the Unity Inspector. Each method assumes that the
/// fields used by its own scene are set. gameDataScript, musicManager, battleControlScript,
/// cityMapDataScript and cityMapMouseTrackerScript are also reassigned at run time.
/// </summary>
public class UIManagerScript : MonoBehaviour {



    [Header("Configuration Settings")]

    // VERY IMPORTANT: KEEP USED FOR GAME DEVELOPMENT, SET TO FALSE FOR BUILD/RELEASE
    public bool isInAlphaMode = false;

    // Game Data Configs
    public GameObject gameDataObjectInstance;
    /// <summary>
    /// Assigned by GetGameDataObject in every scene except MainMenu. Nearly all game state (cash,
    /// allies, time, inventories) is read and changed through it, so it must be set before
    /// ConfigureForScene runs.
    /// </summary>
    public GameDataScript gameDataScript;

    public GameObject musicManagerObject;
    /// <summary>
    /// Filled by SearchForMusicManager, which runs in Start before ConfigureForScene. This order
    /// matters because SetupHomeScene fades and plays tracks through this field.
    /// </summary>
    public MusicManagerSingle musicManager;

    public TutorialManager tutorialManager;

    /// <summary>
    /// The character that the stat, skill, perk, reputation and default-weapon methods read and
    /// change. StartCharacterCreation, GetAndDisplayProtagonistData and
    /// SetPositionOfDisplayCharacterInAllAlliesList reassign it, and it can point either at a home
    /// ally or at the current combat character's container.
    /// </summary>
    public CharacterContainer thisCharacterContainer;

    #region Other Script Variables
    public ShoppingCartScript shoppingCartScript;
    public ScriptReferenceScript scriptReferenceScript;
    /// <summary>
    /// Null outside combat until GetReferences copies it from scriptReferenceScript. Update checks
    /// it for null before handling Escape in combat scenes, and SwitchOffCombatUI also tests it.
    /// </summary>
    public BattleControlScript battleControlScript;
    public CityMapDataScript cityMapDataScript;
    public TooltipManagerScript tooltipManagerScript;
    public CraftAndRepairManager craftAndRepairManager;
    public UtilityScript utilityScript;
    public GameOptionsScript gameOptionsScript;
    public APDisplayScript apDisplayScript;
    public UIInputAudioScript uiInputAudioScript;
    public NotificationManager notificationManager;
    public FadeUIScript fadeCanvasUIScript;
    public CombatQueueManager combatQueueManager;
    public CharacterInfoPanelScript charInfoPanelScript;
    /// <summary>
    /// A second info panel script; here it is only used to close the thrown-weapon free-aim panel
    /// when a turn is delayed.
    /// </summary>
    public CharacterInfoPanelScript thrownWeaponFreeAimCTHPanelScript;
    public TacticalRepositionManager tacticalRepositionManager;
    public PostMissionLootManager postMissionLootManager;
    public HUDFPS hudFPSScript;
    public GameObject hudFPSObject;
    public DebriefingManager debriefingManager;
    public CityUIScript cityUIScript;
    public BodyPartTargettingUIScript bodyPartTargettingUIScript;
    public ActivePerkManager activePerkManager;
    public MouseTrackerScript cityMapMouseTrackerScript;
    public CTHDisplayObjectScript tileSelectionIndicatorHome;
    public VictoryDefeatConditionManager victoryDefeatConditionManager;
    public CityMapInputHandler cityMapInputHandler;
    public InterrogationManager interrogationManager;
    public GangIntelManager gangIntelManager;
    public FacilityManager facilityManager;
    public InjuryUIManager injuryUIManager;
    public CommonSpriteReferences commonSpriteReferences;
    public BarkManager barkManager;
    public StatusEffectInfoManager statusEffectInfoManager;
    /// <summary>
    /// DestroyItemBeingDragged checks this for a non-null value before it destroys the static
    /// DragHandler.itemBeingDragged object.
    /// </summary>
    public DragHandler activeDragHandler;
    public AllyOperationsManager allyOperationsManager;
    public HelpPanelScript helpPanelScript;
    public DiaryNewspaperManager diaryNewspaperManager;
    #endregion
    #region Canvases
    [Header("Canvases")]
    public Canvas mainUI;
    /// <summary>
    /// Switched on only through the SwitchOnCombatUI coroutine, which can delay it, and switched
    /// off directly by SwitchOffCombatUI.
    /// </summary>
    public Canvas combatUI;
    public Canvas cityUI;
    public Canvas contractorEncounterUI;
    public Canvas promptCanvas;
    public Canvas notificationCanvas;
    public Canvas debriefingCanvas;
    public Canvas dialogueCanvas;
    public Canvas loadingScreenCanvas;
    public Canvas fadeCanvas;
    public Canvas postMissionLootingCanvas;
    #endregion
    #region Prefabs
    [Header("Prefabs")]
    public GameObject gameDataObjectPrefab;
    public GameObject contractorPanelPrefab;
    public GameObject musicManagerPrefab;
    #endregion

    #region Meta Game States
    // What kind of state is the game in - what stage the game is in
    // initial setup - arriving from main menu
    public string sceneName;
    /// <summary>
    /// True when GetGameDataObject found no existing game data object and had to create one.
    /// SetupHomeScene then loads the save instead of running the fresh-arrival setup.
    /// </summary>
    public bool isLoadedGame;

    // is it combat:
    public bool cityMapInputAccepted;
    /// <summary>
    /// Set to false when ground loot is copied out of the character's tile by
    /// GetCurrentCharacterTileLoot. Set to true when GetAndDisplayLootAtTile shows a container's
    /// own list in place.
    /// </summary>
    public bool currentLootContainerIsFixed;

    // Can stats and skills be changed?
    public bool lockStatChanges = false;
    public bool lockSkillChanges = false;
    #endregion

    #region UI View Variables
    /// <summary>
    /// Set to true by SetRestMode; no other method here reads or clears it.
    /// </summary>
    public bool isResting = true;
    /// <summary>
    /// Index into gameDataScript.allAlliesContainerList of the ally shown on home screens. The next
    /// and previous switchers wrap it around, and the inventory, utility slot, weight and rest text
    /// methods all index with it.
    /// </summary>
    public int selectedCharacterPosition;
    public bool isInMenu;
    /// <summary>
    /// True while the perk panel (9) is open. The character switchers use it to refresh the perk
    /// list for the new character.
    /// </summary>
    public bool isViewingPerks;
    /// <summary>
    /// True only while panel 8 is open. ChangeActivePanel clears it for every other panel, and the
    /// character switchers use it to refresh injuries.
    /// </summary>
    public bool isViewingInjuries;
    /// <summary>
    /// Set to true by SwitchOnMainUI and to false when the combat back button closes the main UI;
    /// SwitchOffMainUI leaves it unchanged.
    /// </summary>
    public bool mainUIActive;
    #endregion

    public GameObject consoleObject;

    #region Main Menu Data
    public GameObject mainMenuUIObject;
    public MainMenuUIScript mainMenuUIScript;
    #endregion

    #region Combat UI Data
    [Header("Combat UI Data")]
    public Image combatBeginsImage;
    public FadeUIScript combatImageFadeScript;

    [Header("Combat Upper Left Selected Items Data")]
    public GameObject allCombatSelectedItemsMainPanel;
    /// <summary>
    /// Tracks whether the extra selected-item icons are shown, so ToggleShowAllSelectedItems knows
    /// whether to build or destroy them.
    /// </summary>
    public bool isShowingAllCombatSelectedItems = false;
    public GameObject combatSelectedItemPrefab;
    /// <summary>
    /// Holds the icon objects built by InstantiateIconsForAllCombatSelectedItems.
    /// DestroyCombatSelectedItemDisplay destroys and clears them, which keeps repeated toggles from
    /// stacking duplicates.
    /// </summary>
    public List <GameObject> allCombatSelectedItemsList; 
    public GameObject selectedItemBackgroundPanel;
    public CombatSelectedItemScript selectedItemScript;
    public Image selectedItemImage;
    public Text selectedItemUseModeAPText;

    [Header("Combat Left Side Button Data")]
    // 0 = Clip/Reload
    // 1 = Crouch
    // 2 = Stand
    // 3 = Kill
    // 4 = Nonlethal
    // 5 = Toggle Grenade/Move
    // 6 = Grenade throw mode
    // 7 = Shotgun move mode
    // 8 = Shotgun fire mode
    // 9 = Weapon attack mode select
    // 10 = Flee button
    // 11 = Melee Movement options
    // 12 = AoO options
    public List<GameObject> leftSidePanelButtonList;
    public GameObject grenadeThrowMoveToggleButton;
    public Sprite cashSprite;


    [Header("Use Mode Display")]
    public List<UseModeSelectorButton> useModeButtonList;
    /// <summary>
    /// Flipped by DisplayWeaponUseModeInformation and HideWeaponUseModeInformation so that
    /// ToggleWeaponUseModeInformation can act as a two-way switch.
    /// </summary>
    public bool isShowingWeaponUseModeInformation = false;
    public GameObject useModeInfoPanel;
    public GameObject bodyPartTargettingPanel;

    [Header("LMB and RMB Click Text")]
    public Text lmbActionText;
    public Text rmbActionText;

    [Header("Combat UI Right Side Buttons")]
    public GameObject combatRightSideMainPanel;
    public Text selectedCharHpText;
    public Image selectedCharPortrait;
    public Button combatSceneCharacterScreen;

    public Button topPanelCharacterScreenButton;

    public GameObject areaOptionPanel;
    public GameObject startCombatButton; 
    public GameObject endCombatButton;
    public Button leaveAreaButton;

    [Header("Status Effect Icons")]
    public GameObject effectsPanel;
    public GameObject charStatusEffectIconText;
    public Text charStatusEffectImage;
    public List <StatusEffectInfoScript> playerStatusEffectIconList;
    /// <summary>
    /// Index of the last filled status effect icon. EnablePlayerStatusEffect writes the next icon
    /// one past it, and DisableAllCurrentCharacterStatusEffectIcons resets it to 0.
    /// </summary>
    public int posOfLastActivePlayerStatusEffectIcon;

    #endregion

    #region City UI Data
    public List<Sprite> gangSpriteList;

    public Sprite unknownSprite;
    /// <summary>
    /// ReturnCrimeRateSprite reads indexes 0 to 3 only, with 0 used for tiles whose occupying gang
    /// value is 3.
    /// </summary>
    public List <Sprite> crimeRateSprites;
    /// <summary>
    /// Indexed directly by a tile's tileDangerLevel when the occupying gang is known.
    /// </summary>
    public List <Sprite> dangerLevelSprites;
    /// <summary>
    /// Indexed directly by a tile's tileDifficulty, with no known-gang check.
    /// </summary>
    public List <Sprite> wealthLevelSprites;
    #endregion


    #region Home UI Data
    // Note: All these top panels show up on all the scenes between home and the city map
    public List<GameObject> homeUITopButtons = new List<GameObject>();

    // Top Panel Icons
    public Image weatherIcon; // These two need to be set methodically for each scene
    public Image cityUIWeatherIcon;

    // Update Active Time
    public Text cashLabel;
    public Text combatCashLabel;

    // Time display
    public Text timeDisplayText;
    public Text dateDisplayText;
    public Text cityUICashLabel;
    public Text cityTimeDisplayText;
    public Text cityDateDisplayText;

    // Top Home Buttons
    public GameObject homeRepairReloadPanel;
    public GameObject homeUnloadAllPanel;

    [Header("Character Screen Button Selectors")]
    public List<AllySwitcherButton> charScreenCharacterSwitcherButtons;
    public List<AllySwitcherButton> invScreenCharacterSwitcherButtons;

    // Character Screen Switcher Button Panels
    public GameObject charScreenSwitcherButtonPanels;
    public GameObject invScreenSwitcherButtonPanels;

    /// <summary>
    /// Number of the panel last opened through ChangeActivePanel or PassWeaponForUpgrade.
    /// ChangeActivePanel passes the old value to ReplaceItemsLeftInCartInOriginInventory before
    /// overwriting it, and the shop methods test it for 5 (buy) and 6 (sell).
    /// </summary>
    public int activePanelNo = 0;
    // Panel numbers passed to ChangeActivePanel (the shop shows the player's own items in panel 6, the sell side)
    public enum AllPanelTypes { INVENTORY_AND_STATS = 1, CRAFTING = 2, SHOP = 6 }

    // Main UI Panels
    public GameObject charScreenPanel;
    public GameObject inventoryScreenPanel;
    public GameObject projectScreenPanel;
    public GameObject shopScreenPanel;
    public GameObject facilitiesScreenPanel;
    public GameObject perkSelectionPanel;

    // Different Gameplay Panels
    public GameObject shopBuyScreen;
    public GameObject shopSellScreen;
    public GameObject restScreen;
    public GameObject medicalAidPanel;
    public GameObject teamPanel;
    public GameObject allyPanel;
    public GameObject gangIntelPanel;

    public GameObject tempMissionSelectPanel;

    public GameObject helpPanel;
    public GameObject diaryPanel;
    #endregion

    #region Tooltip Game Objects
    [Header("Tooltip Game Objects")]
    public List < GameObject > tooltipPanelList = new List<GameObject>();
    public GameObject singleLineTooltipPanel;
    public GameObject doubleLineTooltipPanel;
    public GameObject smallTooltipPanel;
    public GameObject meleeItemTooltipPanel;
    public GameObject firearmTooltipPanel;
    public GameObject armorTooltipPanel;
    public GameObject equipmentTooltipPanel;
    #endregion

    // based on fontsize:
    // 0: Use char container
    // 1: Use large char container

    #region Loading Screen:
    [Header("Loading Screen Data")]
    public Image loadingScreenBackground;
    public Text gameTipText;
    #endregion


    #region Notification Data

    [Header("Prompt UI")]
    public Text promptUIText;
    public string promptString;
    #endregion

    #region Contractor Encounter Data
    [Header("Contractor Encounter Data")]
    public Image contractorEncounterImage;
    public GameObject contractorEncounterBackgroundPanel;
    public GameObject contractorEncounterButtonPanel;
    /// <summary>
    /// Encounter details cached by ShowContractorInterventionScreen so that the later Intervene or
    /// Ignore button press can act on them.
    /// </summary>
    public int contractorEncounterTempContractorID;
    /// <summary>
    /// Compared with the Surveillance mission type in IgnoreContractorEncounter to pick between a
    /// surveillance run and a player-only mission.
    /// </summary>
    public int contractorEncounterTempMissionType;
    /// <summary>
    /// Tile passed on to the encounter or mission setup when the player answers the prompt.
    /// </summary>
    public CityMapTileScript contractorEncounterTempCityTile;
    #endregion Contractor Encounter Data

    #region Dialogue Data
    [Header("Dialogue UI")]
    public Image dialoguePortraitImage;
    public Image dialoguePortraitImageLarge;
    public Text dialoguePortraitText;
    public Text dialoguePortraitTextLarge;
    public Text dialogueText;
    public Text dialogueTextLarge;
    public GameObject dialogueMainPanel;
    public GameObject dialogueMainPanelLarge;
    public GameObject dialogueTextPanel;
    public GameObject dialogueTextPanelLarge;
    public GameObject dialogueResponsePanel;
    public GameObject dialogueResponsePanelLarge;
    public GameObject advanceDialogueButton;
    public GameObject advanceDialogueButtonLarge;
    #endregion Dialogue Data

    // 0 = Normal
    // 1 = large
    public int fontSize = 0;

    #region Debriefing UI Data
    [Header("Debriefing UI Data")]
    public GameObject debriefingInfoPanel;
    public GameObject debriefingItemPrefab;
    public List <GameObject> debriefingItemList;
    public GameObject debriefingEventPanel;
    public GameObject debriefingEventPrefab;
    public List <GameObject> debriefingEventList;

    #endregion
    #region Combat UI Data

    // Effects Panel
    public Text AOOText;
    /// <summary>
    /// HighlightCurrentlySelectedOverwatchThreshold keeps exactly one of these active, the one
    /// whose index matches the chosen threshold.
    /// </summary>
    public List<Button> overwatchTriggerLevelButtonList;


    #endregion Combat UI Data

    #region City UI Data
    /// <summary>
    /// Panel objects built by CreateContractorPanels, one for each ally that is not the player
    /// character. They are destroyed there before a rebuild.
    /// </summary>
    public List<GameObject> contractorPanelObjectList;
    /// <summary>
    /// Scripts of the same panels, in the same order; cleared and rebuilt by CreateContractorPanels
    /// and walked by UpdateContractorPanels.
    /// </summary>
    public List<ContractorPanelScript> contractorPanelScriptList;

    #endregion City UI Data
    #region Team Data
    [Header("Team Screen Data")]
    public Transform teamParentPanel;
    #endregion Team Data


    #region Event Display Data
    // What items do we have for the ItemDetailAndDamageSpriteList?
    // 1. Melee weapon
    // 2. Firearm
    // 3. SMG
    // 4. Shotgun
    // 5. Melee damage
    // 6. Firearms damage
    // 7. Bonus
    // 8. Update
    // 9. Penalty
    // 10. City Event
    // 11. Notification

    public List <Sprite> itemDetailAndLevelSprites = new List<Sprite>();
    #endregion Event Display Data
    #region Other Game Object Data
    // Main UI
    public Text actionDurationText;
    public int actionDurationMinutes;

    // These sets the top panel that's displayed
    public GameObject topPanelHome;
    public GameObject topPanelNewCampaign;
    public GameObject topPanelCombat;

    /// <summary>
    /// Rebuilt by AddMainGUIPanelsToList. The list position of each panel is the panel number that
    /// ChangeActivePanel and HandleEnabledStateOfMainUIPanels use to show it.
    /// </summary>
    private List<GameObject> guiPanelList;
    #endregion Other Game Object Data

    #region Stat and Skill Button Panels
    [Header("Stat and Skill Button Panels")]
    public GameObject homeSceneStatButtonPanel;
    /// <summary>
    /// One plus button per primary stat, indexed like charStatsList. SetStatButtonPanelActiveState
    /// hides the ones for stats already at the maximum.
    /// </summary>
    public List<GameObject> statButtonPlus;
    public GameObject homeSceneSkillButtonPanel;
    public GameObject characterSelectPanel;
    public GameObject shopSwitchBuySellButton;
    public Text shopSwitchBuySellText;
    public GameObject autoReloadButton;
    #endregion

    #region Inventory Data
    [Header("Inventory Data")]
    public int dragFromInventoryID;
    public int dragFromItemType;
    public Item dragFromItem;
    public GameObject homeInventoryDisplay;
    public GameObject personalInventoryDisplayPanel;
    /// <summary>
    /// At home this shows the home stash. In combat it shows the ground loot of the character's
    /// tile, which is why GetReferences sets its header to GROUND.
    /// </summary>
    public InventoryDisplayScript homeInventoryDisplayScript;
    /// <summary>
    /// Shows the selected character's own carried inventory, either one item type or all types.
    /// </summary>
    public InventoryDisplayScript personalInventoryDisplayScript;
    public Scrollbar inventoryHomeInventoryScrollbar;
    public Scrollbar inventoryPersonalInventoryScrollbar;
    public Scrollbar shopScrollbar;
    public InventoryDisplayScript shopMainAreaDisplayScript;
    public InventoryDisplayScript shopBuySellCartDisplayScript;
    public Text timeUntilShopRegeneratesText;
    public Text homeInventoryHeaderText;
    public Text personalInventoryHeaderText;
    public Image inventoryCharacterPortrait;
    public GameObject invSelectedCharacterPanel;
    public GameObject charScreenNextCharButton;
    public GameObject charScreenLastCharButton;
    public Text combatInventoryCurrentCharacterAPText;
    public GameObject shopSellAllItems;
    public GameObject perkScreenNextCharButton;
    public GameObject perkScreenLastCharButton;
    public GameObject injuriesScreenNextCharButton;
    public GameObject injuriesScreenLastCharButton;
    public Text weightAmountText;
    public Text defaultWeaponText;
    public Text lethalityText;
    public Text autoRepairTeamEquippedText;
    /// <summary>
    /// Last filter passed to SwitchHomeInventoryItemType; -1 means all item types. It is reapplied
    /// when the displayed character changes.
    /// </summary>
    public int currentInventoryItemType;
    public List<ItemSlot> equippedItemSlots;
    public ItemSlot equippedSlot1;
    public ItemSlot equippedSlot2;
    public ItemSlot equippedSlot3;
    public ItemSlot equippedSlot4;
    public ItemSlot armourSlot;
    /// <summary>
    /// Five utility slot objects; PopulateEquippedUtilityItemSlots shows only as many as the
    /// character's utility slot limit.
    /// </summary>
    public List<GameObject> utilitySlotsGameObjectList;
    /// <summary>
    /// Slot scripts in the same order as utilitySlotsGameObjectList.
    /// </summary>
    public List<ItemSlot> utilitySlotScriptList;
    public GameObject craftedItemParentPanel;
    #endregion

    #region Item Stack Transfer Data
    [Header("Item Stack Transfer Data")]
    public GameObject itemStackTransferBackground;
    public ItemStackTransferScript itemStackTransferScript;
    public Text itemStackLeaveText;
    public Text itemStackMoveText;
    public GameObject cashAmountPanel;
    public Text cashAmountText;
    public Slider itemStackSlider;
    #endregion

    #region Rest Data
    [Header("Rest Data")]
    public Text restDurationText;
    public Text restEndTimeText;
    public Slider restSlider;
    public Text restButtonText;
    #endregion

    #region Shop Level Data
    [Header("Shop Level Data")]
    public Text shopLevelText;
    public Image shopFillImage;
    #endregion

    #region Character Screen Data
    [Header("Character Screen Data")]
    public Text nameText;
    public Text levelText;
    public Text reputationPosName;
    public Text reputationNegName;
    public Image reputationPosBar;
    public Image reputationNegBar;
    /// <summary>
    /// Per-stat count of points added since the last commit, indexed like charStatsList. Outside
    /// character creation, DecreaseStat refunds only these points, and CommitStatPoints zeroes
    /// them.
    /// </summary>
    public List<int> primaryStatChangeList = new List<int>() { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Per-skill count of points added since the last commit. Outside character creation,
    /// DecreaseGainedSkill refunds only these, and CommitSkillPoints zeroes them.
    /// </summary>
    public List<int> skillChangeList = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    public GameObject lockStatChangeButton;
    public Text availablePrimaryStatsText;
    public Text utilityStatAmountText;
    public Text powerStatAmountText;
    public Text leadershipStatAmountText;
    public Text instinctStatAmountText;
    public Text fleetnessStatAmountText;
    public Text toughnessStatAmountText;
    public GameObject availableSkillPointsGameObject;
    public Text availableSkillPointsText;
    public Text meleeSkillAmountText;
    public Text firearmSkillAmountText;
    public Text throwingSkillAmountText;
    public Text bypassSkillAmountText;
    public Text craftingSkillAmountText;
    public Text medicineSkillAmountText;
    public Text tradeSkillAmountText;
    public Text presenceSkillAmountText;
    public Text surveillanceSkillAmountText;
    public GameObject skillButtonPanel;
    public List<GameObject> skillPlusButtons;
    public Image characterLevelProgressBar;
    /// <summary>
    /// Rebuilt by AddSkillProgressBarsToList in the same order as charSkillList, so
    /// SetSkillProgressBarLength can use one index for both.
    /// </summary>
    public List<Image> skillProgressBarList = new List<Image>();
    public Image closeCombatProgressBar;
    public Image firearmsProgressBar;
    public Image explosivesProgressBar;
    public Image bypassProgressBar;
    public Image craftingProgressBar;
    public Image medicineProgressBar;
    public Image tradeProgressBar;
    public Image presenceProgressBar;
    public Image surveillanceProgressBar;
    public List<Sprite> skillNotificationImages;
    public Image currentCharacterFullIllustration;
    #endregion

    #region Derived Stat Data
    [Header("Derived Stat Data")]
    public Text currentHPText;
    public Text maxHPText;
    public Text healingRateText;
    public Text resilienceText;
    public Text apPerTurnText;
    public Text maxAPText;
    public Text meleeDamageBonusText;
    public Text bluntDamagePercentText;
    public Text bladedDamagePercentText;
    public Text maxThrowRangeText;
    public Text initiativeText;
    public Text evasionText;
    public Text criticalChanceText;
    public Text carryWeightText;
    public Text commandText;
    public Text commandRadiusText;
    public Text commandBonusText;
    #endregion

    #region Perk Data
    [Header("Perk Data")]
    public GameObject charScreenPerkMainPanel;
    public Text availablePerkPointsText;
    public GameObject perkButtonPrefab;
    public GameObject perkListPanel;
    public List<GameObject> perkDisplayButtonList;
    public Text PerksHeader;
    public Scrollbar perkScrollbar;
    public GameObject perkIndividualDisplayPanel;
    /// <summary>
    /// Perk numbers for the ownership type being viewed; replaced by GetSelectedPerkOwnershipList.
    /// </summary>
    public List<int> perkNumberList;
    /// <summary>
    /// Perk button objects built by DisplayRequestedOwnershipTypePerks, which are destroyed before
    /// a redisplay.
    /// </summary>
    public List<GameObject> availablePerkDisplayObjects;
    public GameObject availablePerkDisplayPanel;
    public GameObject availablePerkDisplayButtonPrefab;
    public GameObject choosePerkButton;
    public GameObject viewPerkButton;
    public GameObject cycleBetweenPerkListButton;
    public GameObject addPerkButton;
    /// <summary>
    /// Index into PerkOwnershipType and perkOwnershipTypeStrings: 0 available, 1 owned, 2
    /// unavailable.
    /// </summary>
    public int currentlyViewingPerkOwnershipType;
    /// <summary>
    /// Perk type to show; -1 shows every type and makes the header read "ALL ... PERKS".
    /// </summary>
    public int perkTypeFilter = -1;
    public Text perkOwnershipTypeHeader;
    public Text perkSelectionNameText;
    public Text perkInformationText;
    public Text perkDescriptionText;
    public Text perkScreenAvailablePerkPointsText;
    public Image perkScreenCharacterPortrait;
    /// <summary>
    /// Perk last shown by DisplayIndividualPerk, which is the one AddPerkToCharacter grants. It
    /// starts at -1 until a perk is shown.
    /// </summary>
    public int selectedPerkNumber = -1;
    #endregion

    /// <summary>
    /// Seconds left before the end turn button accepts another click. HandleEndTurnButtonPress sets
    /// it to 0.5 and a coroutine counts it down.
    /// </summary>
    public float timeUntilEndTurnClickAllowed;

    #region Raid Data
    [Header("Raid Data")]
    public GameObject raidObject;
    public Text raidInformation;
    #endregion

    /// <summary>
    /// Lowest base stat value that DecreaseStat allows during character creation.
    /// </summary>
    private int minStatLevel = 3;
    /// <summary>
    /// Suppresses the positive click sound on the first panel change after startup, and again right
    /// after leaving the city map through ChangeActivePanel.
    /// </summary>
    private bool blockFirstUISound = true;

    /// <summary>
    /// The scene name is read in Awake so that Start here, and any other script's Start, can
    /// already branch on sceneName.
    /// </summary>
    void Awake()
    {
        GetSceneName();
        // Logs the persistent data folder, where save files are written on this platform.
        Debug.Log("application path: " + Application.persistentDataPath);
    }

	// Use this for initialization
	void Start () {

        // The main menu has no game data object. Every other scene needs gameDataScript set before
        // the scene configuration below reads it.
        if (sceneName != "MainMenu")
        {
            GetGameDataObject();
        }

        // Order matters: the music manager must exist before ConfigureForScene, because
        // SetupHomeScene uses musicManager. ConfigureForScene must also run before ConfigureUI,
        // because the setup methods create the data that the panels display.
        SearchForMusicManager();
        ConfigureForScene();
        ConfigureUI();
        // Option UI setup and saved option retrieval run last, after the menu canvas has been
        // hidden by ConfigureUI.
        gameOptionsScript.RunOptionsUISetup();
        gameOptionsScript.RetrieveGameOptionsData();
    }

    // Update is called once per frame
    void Update()
    {

        // Escape is the only key handled here; what it does depends on the scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // At home and in the main menu, Escape toggles the options canvas. Closing it also
            // ends any tutorial, cancels a pending stack transfer and hides the contractor
            // encounter prompt.
            if (sceneName == "HomeScene" || sceneName == "MainMenu")
            {
                if (gameOptionsScript.menuCanvas.active == true)
                {
                    tutorialManager.ExitTutorial();
                    gameOptionsScript.SwitchOffMenuCanvas();
                    itemStackTransferScript.CancelItemTransfer();
                    contractorEncounterUI.gameObject.SetActive(false);
                }
                else
                {
                    gameOptionsScript.SwitchOnMenuCanvas();
                }
            }
            else if (sceneName == "NewCampaignScene")
            {
                // Do nothing when in game creation menu
            }
            else
            {
                // Any other scene is treated as a combat scene.
                Debug.Log("UIManagerScript.Update. In combat");
                // Only do this if the battle control script is not null
                if (battleControlScript != null)
                {
                    Debug.Log("UIManagerScript.Update. BCS not null");
                    // Escape is ignored while a dialogue is running, while the team is being
                    // repositioned, or while game data is loading. Each check can only clear the
                    // flag, never set it.
                    bool enableInputCheck = true;

                    // Prevent opening the menu
                    if (battleControlScript.isInDialogue)
                    {
                        // Disable input check
                        enableInputCheck = false;
                        Debug.Log("UIManagerScript.Update. In dialogue - can't enter menu");
                    }

                    if (tacticalRepositionManager.isRepositioning)
                    {
                        // Disable input check
                        enableInputCheck = false;
                        Debug.Log("UIManagerScript.Update. Repositioing - can't enter menu");
                    }

                    if (gameDataScript.isLoading)
                    {
                        enableInputCheck = false;
                    }

                    if (enableInputCheck == true)
                    {
                        // This enables it to be bi- directional
                        if (mainUI.gameObject.active == true)
                        {
                            // Closing the screens while an item is being dragged would leave the
                            // dragged object stranded, so the player is asked to drop it first.
                            if (DragHandler.isItemBeingDragged == false)
                            {
                                // Passing true also lets the battle script destroy or create the
                                // tile loot container after the inventory closes.
                                HandleBackButtonPressInCombatScene(true);
                                itemStackTransferScript.CancelItemTransfer();
                            }
                            else
                            {
                                notificationManager.InstantiateCombatNotification("Release dragged item to exit!");
                            }

                        }
                        else if (gameOptionsScript.menuCanvas.active == true)
                        {
                            // With the main UI closed, Escape closes the options menu if it is
                            // open and otherwise opens it.
                            gameOptionsScript.SwitchOffMenuCanvas();
                        }
                        else
                        {
                            gameOptionsScript.SwitchOnMenuCanvas();
                            itemStackTransferScript.CancelItemTransfer();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Must run before any combat method here that reads battleControlScript. It also hands the
    /// same reference to the combat queue manager.
    /// </summary>
    public void GetReferences()
    {
        // Get reference to battle control script from script reference
        battleControlScript = scriptReferenceScript.battleControlScript;
        // Pass reference to combatqueuemanager
        combatQueueManager.battleControlScript = battleControlScript;

        // In combat the home inventory panel lists the loot on the ground, hence the fixed header.
        homeInventoryHeaderText.text = "GROUND";
    }

    #region Scene Configuration Methods
    // Called from Start Method
    public void GetSceneName()
    {
        // Application.loadedLevelName is the older Unity API for the name of the scene that was
        // loaded.
        sceneName = Application.loadedLevelName;
    }

    /// <summary>
    /// Finds the game data object that survives scene loads by its tag. If none exists, the scene
    /// was entered directly from a save, so a new one is created from the prefab and isLoadedGame
    /// is set to true.
    /// </summary>
    public void GetGameDataObject()
    {
        gameDataObjectInstance = GameObject.FindGameObjectWithTag("GameDataObject");
        if (gameDataObjectInstance == null)
        {
            Debug.Log("UIManagerScript.GetGameDataObject. No instance of game data object. This is a loaded game.");
            // Instantiated at the origin with no rotation; its GetComponent call below assumes the
            // prefab has a GameDataScript.
            gameDataObjectInstance = Instantiate(gameDataObjectPrefab, Vector3.zero, Quaternion.identity);
            gameDataScript = gameDataObjectInstance.GetComponent<GameDataScript>();
            isLoadedGame = true;
        }
        else
        {
            Debug.Log("UIManagerScript.GetGameDataObject. GameData object found: this is not a loaded game");
            gameDataScript = gameDataObjectInstance.GetComponent<GameDataScript>();
            isLoadedGame = false;
        }
        // Pass the reference to the two to the GameDataObject
        gameDataScript.GetReferences();
    }

    #endregion


    // Kind of a setup method
    public void ConfigureForScene()
    {
        // This method will only run ONCE, and then the game will be fully locked and query free.
        if (sceneName == "NewCampaignScene")
        {
            // Runs once per scene load, from Start, before ConfigureUI.
            SetupNewCampaign();
        }
        else if (sceneName == "HomeScene")
        {
            SetupHomeScene();
        }
        else if (sceneName == "MainMenu")
        {
            SetupMainMenu();
        }

        // Tooltip panels are collected and hidden in every scene, including combat scenes that
        // match none of the branches above. AddTooltipPanelsToList appends, so this is meant to
        // run once per scene.
        AddTooltipPanelsToList();
        SwitchOffTooltipPanels();
    }


    /// <summary>
    /// Sets which top bar and canvases are visible for the scene. The new campaign and combat
    /// branches also build the panel and skill bar lists here, while the home scene builds them
    /// earlier in SetupHomeSceneCommonLogic.
    /// </summary>
    public void ConfigureUI()
    {
        // Character creation: the main UI stays open with the new campaign top bar, and everything
        // else is hidden.
        if (sceneName == "NewCampaignScene")
        {
            topPanelNewCampaign.SetActive(true);
            topPanelHome.SetActive(false);
            topPanelCombat.SetActive(false);
            itemStackTransferBackground.SetActive(false);

            charScreenPerkMainPanel.SetActive(false);

            SwitchOnMainUI();
            SwitchOffCombatUI();
            SwitchOffCityUI();
            HidePromptPanel();
            SwitchOffDebriefingCanvas();
            gameOptionsScript.SwitchOffMenuCanvas();
            contractorEncounterUI.gameObject.SetActive(false);

            AddMainGUIPanelsToList();
            AddSkillProgressBarsToList();

            // StartCharacterCreation prepares the protagonist before ChangeActivePanel(0) draws
            // the character screen. It must come after AddMainGUIPanelsToList, because
            // ChangeActivePanel indexes guiPanelList.
            StartCharacterCreation();
            ChangeActivePanel(0);
        }
        else if (sceneName == "HomeScene")
        {
            // At home the main UI is left as it is and only the combat, city, prompt, debriefing,
            // menu and encounter layers are hidden.
            topPanelHome.SetActive(true);
            topPanelNewCampaign.SetActive(false);
            topPanelCombat.SetActive(false);
            itemStackTransferBackground.SetActive(false);

            SwitchOffCombatUI();
            SwitchOffCityUI();
            HidePromptPanel();
            SwitchOffDebriefingCanvas();
            gameOptionsScript.SwitchOffMenuCanvas();
            contractorEncounterUI.gameObject.SetActive(false);
        }
        else
        {
            // Combat: the main UI starts closed and the combat canvas is also hidden here. It is
            // turned on later, for example by ShowCombatBeginsText or the back button.
            topPanelNewCampaign.SetActive(false);
            topPanelHome.SetActive(false);
            topPanelCombat.SetActive(true);
            itemStackTransferBackground.SetActive(false);

            // Skill point buttons are not offered on the combat character screen.
            skillButtonPanel.SetActive(false);

            SwitchOffCityUI();
            HidePromptPanel();
            SwitchOffMainUI();
            SwitchOffDebriefingCanvas();
            SwitchOffCombatUI();
            contractorEncounterUI.gameObject.SetActive(false);

            // Turn off auto reload button - shouldn't need this for the combat ui
            autoReloadButton.SetActive(false);

            // Inventory type 6 makes the home display act as the ground loot display in combat.
            homeInventoryDisplayScript.thisInventoryType = 6;
            // Combat UI

            AddMainGUIPanelsToList();
            AddSkillProgressBarsToList();
        }
    }

    #region List Adding Methods
    /// <summary>
    /// Panel numbers follow insertion order: 0 character, 1 inventory, 2 projects, 3 shop, 4
    /// facilities, 5 shop buy, 6 shop sell, 7 rest, 8 medical aid, 9 perk selection, 10 team, 11
    /// gang intel, 12 help, 13 diary. Reordering these lines renumbers every ChangeActivePanel
    /// call.
    /// </summary>
    public void AddMainGUIPanelsToList()
    {
        guiPanelList = new List<GameObject>();
        guiPanelList.Add(charScreenPanel);
        guiPanelList.Add(inventoryScreenPanel);
        guiPanelList.Add(projectScreenPanel);
        guiPanelList.Add(shopScreenPanel);
        guiPanelList.Add(facilitiesScreenPanel);
        guiPanelList.Add(shopBuyScreen);
        guiPanelList.Add(shopSellScreen);
        guiPanelList.Add(restScreen);
        guiPanelList.Add(medicalAidPanel);
        guiPanelList.Add(perkSelectionPanel);
        guiPanelList.Add(teamPanel);
        guiPanelList.Add(gangIntelPanel);

        guiPanelList.Add(helpPanel);
        guiPanelList.Add(diaryPanel);
    }

    /// <summary>
    /// Appends to the existing list without clearing it, so calling it twice would add each panel
    /// twice.
    /// </summary>
    public void AddTooltipPanelsToList()
    {
        tooltipPanelList.Add(singleLineTooltipPanel);
        tooltipPanelList.Add(doubleLineTooltipPanel);
        tooltipPanelList.Add(smallTooltipPanel);
        tooltipPanelList.Add(meleeItemTooltipPanel);
        tooltipPanelList.Add(firearmTooltipPanel);
        tooltipPanelList.Add(armorTooltipPanel);
        tooltipPanelList.Add(equipmentTooltipPanel);
    }

    /// <summary>
    /// Order must match the skill order of charSkillList, because SetSkillProgressBarLength fills
    /// bar i from skill i.
    /// </summary>
    public void AddSkillProgressBarsToList()
    {
        skillProgressBarList = new List<Image>();
        skillProgressBarList.Add(closeCombatProgressBar);
        skillProgressBarList.Add(firearmsProgressBar);
        skillProgressBarList.Add(explosivesProgressBar);
        skillProgressBarList.Add(bypassProgressBar);
        skillProgressBarList.Add(craftingProgressBar);
        skillProgressBarList.Add(medicineProgressBar);
        skillProgressBarList.Add(tradeProgressBar);
        skillProgressBarList.Add(presenceProgressBar);
        skillProgressBarList.Add(surveillanceProgressBar);
    }

    /// <summary>
    /// Gathers the four equipped slot references into one list in slot order.
    /// </summary>
    public void AddItemSlotsToList()
    {
        equippedItemSlots = new List<ItemSlot>();
        equippedItemSlots.Add(equippedSlot1);
        equippedItemSlots.Add(equippedSlot2);
        equippedItemSlots.Add(equippedSlot3);
        equippedItemSlots.Add(equippedSlot4);
    }

    #endregion

    #region Setup Methods
    // This method is called from the NewCampaignScene
    public void SetupNewCampaign()
    {
        // Runs from ConfigureForScene before ConfigureUI, so the new game data exists by the time
        // StartCharacterCreation reads allAlliesContainerList[0]. Tutorial 0 is the first one
        // shown in a new campaign.
        Debug.Log("UIManagerScript.SetupNewCampaign. Method called");
        // Setup Initial Inventory
        gameDataScript.StartNewGame();
        // Set skill button panel active
        homeSceneSkillButtonPanel.SetActive(true);
        // Start first tutorial
        tutorialManager.DisplayTutorial(0);
    }

    /// <summary>
    /// Builds the home scene after a mission or a load. The common setup finds references and
    /// builds the panel lists, the home track starts, and then either the fresh-arrival chores or
    /// the save load run. The panels, labels, tutorials, HP and recipes are refreshed afterwards,
    /// and isLoading is cleared at the very end.
    /// </summary>
    public void SetupHomeScene()
    {
        SetupHomeSceneCommonLogic();

        // The current track is faded out before the home track starts, so a combat or menu track
        // does not carry over.
        musicManager.FadeCurrentTrackImmediately(1.0f, 0);
        StartCoroutine(musicManager.PlayTrack("ThroughTheNight2", 0, 1.0f, true, -1));

        // A fresh arrival reloads equipped weapons, strips ammo from stored firearms and reloads
        // tutorial flags. A loaded game does none of this, because the save restores that state.
        if (isLoadedGame == false)
        {
            Debug.Log("UIManagerScript.SetupHomeScene. Method called. This game IS NOT loaded");
            gameDataScript.weatherControlScript.GetAndSetWeatherIcon(true);
            gameDataScript.AutomaticallyReloadEquippedWeapons();
            gameDataScript.RemoveAmmoFromFirearmsInHomeInventory();
            gameDataScript.loadSaveManager.LoadTutorialBools();

            // The one-time team notice is cleared even when it is not shown, so it fires at most
            // once per flag. It only appears when there are more than two allies.
            if (gameDataScript.flashNotificationToReAssignCombatTeam == true)
            {
                // Disable notification
                gameDataScript.flashNotificationToReAssignCombatTeam = false;

                if (gameDataScript.allAlliesContainerList.Count > 2)
                {
                    notificationManager.InstantiateNotification("You must re-assign members to your Assault Team", gameDataScript.allAlliesContainerList[0].smallPortait);
                }
            }
        }
        else
        {
            // Pass values to a map management script
            cityMapDataScript.PrepareCityMapForLoading();

            Debug.Log("UIManagerScript.SetupHomeScene. Method called. This game IS loaded");
            // Game data is reset before LoadGame fills it, so nothing from the default state
            // survives into the loaded one.
            gameDataScript.InitialiseGameData(true, false);
            gameDataScript.loadSaveManager.LoadGame();
        }

        // Main UI Setup
        ChangeActivePanel(0);


        UpdateTimeDisplay();
        UpdatePlayerCashLabel();
        DetermineWhichHomeSceneTopPanelButtonsToShow();

        gameDataScript.diaryNewsDatabase.CheckIfDiaryOrNewspaperShouldUnlockFromReputation();

        // Tutorial flags are initialised only on the first patrol, so later visits keep which
        // tutorials were already seen.
        if (gameDataScript.numberOfPatrols == 1)
        {
            tutorialManager.InitialiseTutorialBools();
        }

        // The character select panel appears only when more than one ally is in the current level
        // list.
        HandleCharacterSelectPanelState();
        gameDataScript.RestoreTeamCurrentHP();

        // -1 shows all item types in both inventory panels.
        SwitchHomeInventoryItemType(-1);

        gameDataScript.GetAvailableAndUnavailableCraftingReceipes();

        // Clearing isLoading last re-enables Escape handling and anything else that waits on
        // loading to finish.
        gameDataScript.isLoading = false;
        Debug.Log("UIManagerScript.SetupHomeScene. No Longer loading");
    }

    #region Setup Home Scene Common Logic
    /// <summary>
    /// Shared start of the home setup: labels, the city map and mouse tracker references, and the
    /// panel and skill bar lists that ChangeActivePanel needs.
    /// </summary>
    public void SetupHomeSceneCommonLogic()
    {
        UpdatePlayerCashLabel();
        UpdateTimeDisplay();
        // Set up references
        cityMapDataScript = gameDataScript.cityMapDataScript;
        // Requires an object tagged MouseMap in the home scene; GetComponent is called on the
        // result without a null check.
        cityMapMouseTrackerScript = GameObject.FindGameObjectWithTag("MouseMap").GetComponent<MouseTrackerScript>();

        AddMainGUIPanelsToList();
        AddSkillProgressBarsToList();

        DetermineWhichHomeSceneTopPanelButtonsToShow();
    }
    #endregion


    /// <summary>
    /// The main menu only needs a reference to its own menu script, found by tag.
    /// </summary>
    public void SetupMainMenu()
    {
        mainMenuUIObject = GameObject.FindGameObjectWithTag("MainMenuObject");
        mainMenuUIScript = mainMenuUIObject.GetComponent<MainMenuUIScript>();
    }
    #endregion

    #region Combat UI Methods

    /// <summary>
    /// Keeps a single music manager across scenes by looking for a tagged one first. Only a newly
    /// created manager starts the theme track, so an existing manager keeps whatever it is playing.
    /// </summary>
    public void SearchForMusicManager()
    {
        Debug.Log("UIManagerScript.SearchForMusicManager. Method called. ");

        GameObject tempSearchForMusicObject = GameObject.FindGameObjectWithTag("MusicManager");
        if (tempSearchForMusicObject == null)
        {
            // Create a music manager object instance
            musicManagerObject = Instantiate(musicManagerPrefab);
            // Get a reference to the music manage script
            musicManager = musicManagerObject.GetComponent<MusicManagerSingle>();

            StartCoroutine(musicManager.PlayTrack("ForHireTheme", 0, 0.0f, true, -1));
        }
        else
        {
            musicManagerObject = tempSearchForMusicObject;
            musicManager = musicManagerObject.GetComponent<MusicManagerSingle>();
        }
    }

    public void SetLMBActionText(string textIn)
    {
        lmbActionText.text = textIn;
    }

    public void SetRMBActionText(string textIn)
    {
        rmbActionText.text = textIn;
    }

    /// <summary>
    /// Fades the combat banner in for 0.5 s, holds it until 1.5 s have passed, and fades it out
    /// over 0.5 s. After 1 s more it hides the banner and starts the combat UI, about 2.5 s in
    /// total.
    /// </summary>
    public IEnumerator ShowCombatBeginsText()
    {

        combatBeginsImage.enabled = true;
        combatImageFadeScript.SetupFadeIn(0.5f, 0.0f);
        yield return new WaitForSeconds(1.5f);

        combatImageFadeScript.SetupFadeOut(0.5f, 0.0f);
        yield return new WaitForSeconds(1.0f);
        combatBeginsImage.enabled = false;
        StartCoroutine(SwitchOnCombatUI(0.0f));
    }

    /// <summary>
    /// Ignored while a body part is being targeted. Passing true always closes the panel and
    /// destroys its icons; false opens it only if it is closed, and closes it if it is open.
    /// </summary>
    public void ToggleShowAllSelectedItems(bool switchOffIn)
    {
        if (bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            if (isShowingAllCombatSelectedItems == true || switchOffIn == true)
            {
                isShowingAllCombatSelectedItems = false;
                allCombatSelectedItemsMainPanel.SetActive(false);
                DestroyCombatSelectedItemDisplay();

            }
            else
            {
                // Display the combat selected items
                Debug.Log("UIManagerScript.ToggleShowAllSelectedItems. Panel is currently hidden: show");
                // Icons are built before the panel is shown, and are destroyed each time it
                // closes.
                InstantiateIconsForAllCombatSelectedItems();
                isShowingAllCombatSelectedItems = true;
                allCombatSelectedItemsMainPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Builds one icon for each selected-item position from 0 to maxEquippedSlots inclusive,
    /// skipping the item in hand and any position past the end of the list. With maxEquippedSlots
    /// 2, a list of 3 items and item 1 in hand, icons are built for positions 0 and 2.
    /// </summary>
    public void InstantiateIconsForAllCombatSelectedItems()
    {
        // Get reference to currently equipped character
        CharacterMainScript currentCharacterScriptTemp = battleControlScript.currentCharacterScript;

        // Grab the currently equipped selected item position
        int currentEquippedItemPos = currentCharacterScriptTemp.selectedEquippedItemPos;

        Debug.Log("UIManagerScript.InstantiateIconsForAllCombatSelectedItems. currently equipped item pos is: " + currentEquippedItemPos);

        for (int i =0; i < currentCharacterScriptTemp.charContainer.maxEquippedSlots+1; i++)
        {
            if ((i != currentEquippedItemPos) && (i < currentCharacterScriptTemp.charContainer.charSelectedItemsList.Count))
            {
                GameObject temp = Instantiate(combatSelectedItemPrefab);
                temp.transform.SetParent(allCombatSelectedItemsMainPanel.transform, false);
                CombatSelectedItemScript tempScript = temp.GetComponent<CombatSelectedItemScript>();
                // Each icon remembers its list position and this manager, so a click on it can
                // switch the character to that item.
                tempScript.selectedItemPosition = i;
                tempScript.uiManagerScript = this;
                tempScript.DisplayThisSelectedItem(currentCharacterScriptTemp, currentCharacterScriptTemp.charContainer.charSelectedItemsList[i], false);
                allCombatSelectedItemsList.Add(temp);
            }
        }

    }

    /// <summary>
    /// Walks from the end and then clears the list, so no destroyed object stays referenced.
    /// </summary>
    public void DestroyCombatSelectedItemDisplay()
    {
        for (int i = allCombatSelectedItemsList.Count - 1; i > -1; i--)
        {
            Destroy(allCombatSelectedItemsList[i]);
        }
        allCombatSelectedItemsList.Clear();
    }

    #region Combat Left Panel Button Methods

    /// <summary>
    /// Redraws the combat buttons for the current character and its selected item, using the index
    /// meanings listed at leftSidePanelButtonList. Each pair of mode buttons (crouch or stand, kill
    /// or nonlethal, grenade move or throw, shotgun move or fire) shows only the button for the
    /// mode the character is in.
    /// </summary>
    public void HandleCombatUILeftSideButtons()
    {
        // Grab the item type of the character
        int currentEquippedItemType = battleControlScript.currentCharacterScript.selectedItem.itemType;

        // Display try different weapon attack types
        if (battleControlScript.currentCharacterScript.selectedItem.useModes.Count > 1)
        {
            // The attack mode selector appears only for items with more than one use mode.
            leftSidePanelButtonList[9].SetActive(true);
        }
        else
        {
            leftSidePanelButtonList[9].SetActive(false);
        }

        // The attack-of-opportunity options button is always shown.
        leftSidePanelButtonList[12].SetActive(true);

        if (battleControlScript.currentCharacterScript.isCrouched == true)
        {
            leftSidePanelButtonList[1].SetActive(true);
            leftSidePanelButtonList[2].SetActive(false);
        }
        else
        {
            leftSidePanelButtonList[1].SetActive(false);
            leftSidePanelButtonList[2].SetActive(true);
        }

        // For item type 3 the lethality pair and the melee movement button are all hidden. For
        // other types one lethality button shows, chosen by combatModeIsLethal.
        if (currentEquippedItemType != 3)
        {
            if (battleControlScript.currentCharacterScript.combatModeIsLethal == false)
            {
                leftSidePanelButtonList[3].SetActive(true);
                leftSidePanelButtonList[4].SetActive(false);
            }
            else
            {
                leftSidePanelButtonList[3].SetActive(false);
                leftSidePanelButtonList[4].SetActive(true);
            }

            // Configure the melee toggle button
            if (currentEquippedItemType == 2)
            {
                // Item type 2 never shows the melee movement options.
                leftSidePanelButtonList[11].SetActive(false);
            }
            else
            {
                leftSidePanelButtonList[11].SetActive(true);
            }

        }
        else
        {
            leftSidePanelButtonList[3].SetActive(false);
            leftSidePanelButtonList[4].SetActive(false);
            leftSidePanelButtonList[11].SetActive(false);
        }

        // Only item type 2 gets the grenade toggles, picked by isInGrenadeThrowMode on the
        // character container.
        if (currentEquippedItemType == 2)
        {
            if (battleControlScript.currentCharacterScript.charContainer.isInGrenadeThrowMode == false)
            {
                leftSidePanelButtonList[6].SetActive(false);
                leftSidePanelButtonList[5].SetActive(true);
            }
            else
            {
                leftSidePanelButtonList[6].SetActive(true);
                leftSidePanelButtonList[5].SetActive(false);
            }
        }
        else
        {
            leftSidePanelButtonList[6].SetActive(false);
            leftSidePanelButtonList[5].SetActive(false);
        }

        // Only item type 1 shows the reload button. Among those, only ranged weapon class 3 also
        // shows a shotgun move or fire toggle, chosen by isInShotgunFireMode.
        if (currentEquippedItemType == 1)
        {
            // Set the reload button active
            leftSidePanelButtonList[0].SetActive(true);

            if (battleControlScript.currentCharacterScript.selectedItem.rangedWeaponClass == 3)
            {
                if (battleControlScript.currentCharacterScript.isInShotgunFireMode == true)
                {
                    leftSidePanelButtonList[8].SetActive(true);
                    leftSidePanelButtonList[7].SetActive(false);
                }
                else
                {
                    leftSidePanelButtonList[8].SetActive(false);
                    leftSidePanelButtonList[7].SetActive(true);
                }
            }
            else
            {
                leftSidePanelButtonList[8].SetActive(false);
                leftSidePanelButtonList[7].SetActive(false);
            }

        }
        else
        {
            leftSidePanelButtonList[0].SetActive(false);
            leftSidePanelButtonList[8].SetActive(false);
            leftSidePanelButtonList[7].SetActive(false);
        }

        // Flee is offered only on a player flee tile, and only while the level is neither won nor
        // failed.
        if (battleControlScript.currentCharacterScript.currentTile.isPlayerFleeTile == true)
        {
            if ((victoryDefeatConditionManager.levelWon == true) || (victoryDefeatConditionManager.missionFailed == true))
            {
                SetFleeButtonEnableState(false);
            }
            else
            {
                SetFleeButtonEnableState(true);
            }
        }
        else
        {
            SetFleeButtonEnableState(false);
        }

    }

    public void DisableFleeButton()
    {
        SetFleeButtonEnableState(false);
    }

    public void SetFleeButtonEnableState(bool enableStateIn)
    {
        // Index 10 is the flee button in leftSidePanelButtonList.
        leftSidePanelButtonList[10].SetActive(enableStateIn);
    }

    /// <summary>
    /// Leaving throw mode also hides the splash area marker, so it does not linger on the map. The
    /// buttons are redrawn afterwards to swap the toggle.
    /// </summary>
    public void HandleGrenadeMoveThrowToggleButtonPress()
    {
        if (battleControlScript.currentCharacterScript.charContainer.isInGrenadeThrowMode == true)
        {
            battleControlScript.currentCharacterScript.charContainer.isInGrenadeThrowMode = false;

            // Hide the grenade splash target object
            battleControlScript.cthDisplayObjectScript.HideGrenadeSplashArea();
        }
        else
        {
            battleControlScript.currentCharacterScript.charContainer.isInGrenadeThrowMode = true;
        }

        HandleCombatUILeftSideButtons();
    }

    /// <summary>
    /// The character script flips its own shotgun mode; the buttons are then redrawn to match.
    /// </summary>
    public void HandleShotgunMoveFireToggleButtonPress()
    {
        battleControlScript.currentCharacterScript.ToggleShotgunFiringMode();
        HandleCombatUILeftSideButtons();

    }
    #endregion


    #region Player Control Button Methods
    public void ToggleCombatMode()
    {
        Debug.Log("UIManagerScript.ToggleCombatMode. Method called. Turns until can change combat mode: " + battleControlScript.currentCharacterScript.turnsUntilCanToggleCombatMode);
        // Changing combat mode is blocked while turnsUntilCanToggleCombatMode is above 0, and the
        // message tells the player how many turns remain.
        if (battleControlScript.currentCharacterScript.turnsUntilCanToggleCombatMode <= 0)
        {
            battleControlScript.currentCharacterScript.ToggleCombatMode();
            HandleCombatUILeftSideButtons();
        }
        else
        {
            uiInputAudioScript.PlayUINegative();
            notificationManager.InstantiateCombatNotification("You must wait " + battleControlScript.currentCharacterScript.turnsUntilCanToggleCombatMode + " turns before changing combat mode");
        }
    }

    // Toggle character stance between crouch and stand
    public void ToggleCrouchMode()
    {
        // In combat with no body part being targeted, a stance change costs 1 AP. Move AP is spent
        // first; if none is left, 1 action AP is spent instead. Standing in cover blocks the
        // change either way, because cover already gives the better defence.
        if (battleControlScript.isInCombat == true && bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            Debug.Log("UIManagerScript.ToggleCrouch. Method called. Is in combat");
            // First check how much AP it costs: always 1

            // Then check if they have 1 AP available
            if (battleControlScript.currentCharacterScript.charContainer.currentMoveAP > 0)
            {
                // We can cost it against the movement: 
                // Will also have to check if they're in cover
                if (battleControlScript.currentCharacterScript.isInCover == false)
                {
                    // Decrement move AP by 1
                    battleControlScript.currentCharacterScript.charContainer.currentMoveAP -= 1;
                    // Finally: we cost

                    battleControlScript.currentCharacterScript.ToggleCharacterCrouchMode();
                }
                else
                {
                    // Play negative sound
                    uiInputAudioScript.PlayUINegative();
                    // Notify the player
                    notificationManager.InstantiateCombatNotification("You are already receiving a greater defensive bonus from cover!");
                } 
            }
            else if (battleControlScript.currentCharacterScript.CheckIfEnoughAP(1, false) == true)
            {
                // We don't have sufficient move AP: in this case, need action ap
                if (battleControlScript.currentCharacterScript.isInCover == false)
                {
                    // Decrement AP
                    battleControlScript.currentCharacterScript.ReduceAP(1);
                    // Finally, we cost
                    battleControlScript.currentCharacterScript.ToggleCharacterCrouchMode();


                }
                else
                {
                    // Play negative sound
                    uiInputAudioScript.PlayUINegative();
                    // Notify the player
                    notificationManager.InstantiateCombatNotification("You are already receiving a greater defensive bonus from cover!");
                } 
            }
            else
            {
                // Player cannot afford it: play negative sound
                // Play the cant do that sound if they can't
                StartCoroutine(battleControlScript.currentCharacterScript.characterVoiceScript.PlayVoiceClip(0, 0.0f));
                // Notify the player
                notificationManager.InstantiateCombatNotification("Not enough AP!");
            }
        }
        else
        {
            // Outside combat, or while a body part is being targeted, the stance toggles for free
            // unless the character is in cover.
            Debug.Log("UIManagerScript.ToggleCrouch. Method called. Is not in combat");
            if (battleControlScript.currentCharacterScript.isInCover == false)
            {
                battleControlScript.currentCharacterScript.ToggleCharacterCrouchMode();

            }
        }

        // Update the UI
        HandleCombatUILeftSideButtons();
    }

    public void FleePlayerCharacter()
    {
        // The character's AI script removes it from play; the flee button only appears on a flee
        // tile.
        battleControlScript.currentCharacterScript.characterAIScript.RemoveFleeingCharacterFromPlay();
    }

    public void HandleOverWatchButtonPress()
    {
        // Ignored while game input is blocked or a body part is being targeted; the character
        // script decides whether overwatch can actually start.
        if (battleControlScript.userGameInputAccepted == true && bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            // We want to check if we can enter overwatch, and only disable data
            battleControlScript.currentCharacterScript.CheckIfCanEnterOverwatch();
        }
    }

    /// <summary>
    /// Stores the threshold on the character, then shows only the matching button.
    /// </summary>
    public void HandleOverwatchActivationThreshold(int thresholdPosIn)
    {
        battleControlScript.currentCharacterScript.SetOverwatchActivationThreshold(thresholdPosIn);
        HighlightCurrentlySelectedOverwatchThreshold(thresholdPosIn);
    }

    /// <summary>
    /// Every button except the one at the chosen index is hidden, so the visible button marks the
    /// current threshold.
    /// </summary>
    public void HighlightCurrentlySelectedOverwatchThreshold(int buttonPosToActivateIn)
    {
        for (int i = 0; i < overwatchTriggerLevelButtonList.Count; i++)
        {
            if (i == buttonPosToActivateIn)
            {
                overwatchTriggerLevelButtonList[i].gameObject.SetActive(true);
            }
            else
            {
                overwatchTriggerLevelButtonList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// For example, 35 with true reads "AOO: 35%", and 35 with false reads "Interrupt: 35%".
    /// </summary>
    public void SetAOOTextAndDisplay(int AOOValueIn, bool isAooIn)
    {
        if (isAooIn == true)
        {
            AOOText.text = "AOO: " + AOOValueIn + "%";
        }
        else
        {
            AOOText.text = "Interrupt: " + AOOValueIn + "%";
        }

        AOOText.gameObject.SetActive(true);
    }

    public void HideAOOText()
    {
        AOOText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Before handing the delay request to the overwatch manager, this closes every open combat
    /// overlay: the selected items, use modes, free-aim panel, movement grid, active perk and
    /// status effect panels. It also turns off shotgun fire mode.
    /// </summary>
    public void HandleDelayActionButtonPress()
    {
        if (battleControlScript.userGameInputAccepted == true && bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            // Disable showing the all selected items panel
            ToggleShowAllSelectedItems(true);
            // Hide the show attak modes panel
            HideWeaponUseModeInformation();
            // Turn off the free aim info panel
            thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

            // Hide the movement grid
            battleControlScript.reachableTileScript.HideGrid();

            // Set the shotgun fire mode off
            if (battleControlScript.currentCharacterScript.isInShotgunFireMode == true)
            {
                // Deactivate the shotgun firemode if so
                battleControlScript.currentCharacterScript.ToggleShotgunFiringMode();
            }

            // Hide the currently displayed active perk panels
            activePerkManager.HideActivePerkPanel();
            // Hide status effect info panels
            statusEffectInfoManager.ToggleStatusEffectPanels(false);

            // The overwatch manager carries out the delay itself.
            battleControlScript.overwatchManager.HandleDelayTurnRequest();
        }
    }

    #endregion

    #region Status Effect Methods
    /// <summary>
    /// Rebuilds the status icons from scratch for player faction characters only; other factions
    /// are left with every icon disabled. Icon i shows effect i from the character's list, using
    /// that effect number to index the sprite list.
    /// </summary>
    public void UpdateCurrentCharacterEffects()
    {
        // Disable all the images first
        DisableAllCurrentCharacterStatusEffectIcons();

        // Get the list of - unique - status effect numbers
        List <int> charEffectsListTemp = battleControlScript.currentCharacterScript.charContainer.ReturnIntListOfStatusEffects();

        // Only show player controlled circumstatnces
        if (battleControlScript.currentCharacterScript.charContainer.faction == 0)
        {
            // Loop through the list, assigning each new sprite to the active icon
            for (int i = 0; i < charEffectsListTemp.Count; i++)
            {
                // Assumes the character has no more distinct effects than there are icons, since
                // the icon list is indexed directly.
                playerStatusEffectIconList[i].ConfigureStatusEffectIcon(statusEffectInfoManager.spriteList[charEffectsListTemp[i]], charEffectsListTemp[i]);

                posOfLastActivePlayerStatusEffectIcon = i;
            }
        }
    }

    /// <summary>
    /// Each icon gets effect number 0 and is disabled, so the searches for an effect number, such
    /// as the one in HandleEnableStateOfMinRangeIcon, find nothing left over.
    /// </summary>
    public void DisableAllCurrentCharacterStatusEffectIcons()
    {
        // Loop through the Status Effect Icons
        for (int i = 0; i < playerStatusEffectIconList.Count; i++)
        {
            // Deactivate them
            playerStatusEffectIconList[i].statusEffectNumber = 0;
            playerStatusEffectIconList[i].DisableObject();
        }
        // Reset the counter to 0: this is done after updating the UI
        posOfLastActivePlayerStatusEffectIcon = 0;
    }

    /// <summary>
    /// Adds one icon after the last filled one, and does nothing once the last icon in the list is
    /// in use.
    /// </summary>
    public void EnablePlayerStatusEffect(int statusEffectNumberIn)
    {
        // Don't let it go beyond the list length
        if (posOfLastActivePlayerStatusEffectIcon < playerStatusEffectIconList.Count - 1)
        {
            posOfLastActivePlayerStatusEffectIcon += 1;
            playerStatusEffectIconList[posOfLastActivePlayerStatusEffectIcon].ConfigureStatusEffectIcon(statusEffectInfoManager.spriteList[statusEffectNumberIn], statusEffectNumberIn);
        }

    }

    /// <summary>
    /// Turning taunt on appends effect 10. Turning it off does not remove a single icon; it
    /// rebuilds every icon from the character's status effect list.
    /// </summary>
    public void EnableTauntIcon(bool tauntState)
    {
        if (tauntState == true)
        {
            EnablePlayerStatusEffect(10);
        }
        else
        {
            UpdateCurrentCharacterEffects();
        }
    }

    /// <summary>
    /// Same pattern with effect 8: add on true, full rebuild on false.
    /// </summary>
    public void HandleEnableStateOfLeadershipIcon(bool leadershipState)
    {
        if (leadershipState == true)
        {
            EnablePlayerStatusEffect(8);
        }
        else
        {
            UpdateCurrentCharacterEffects();
        }
    }

    /// <summary>
    /// Effect 11 is added only if no icon already shows it, so repeated calls do not stack copies.
    /// Passing false rebuilds every icon instead.
    /// </summary>
    public void HandleEnableStateOfMinRangeIcon(bool hasMinimumRangePenaltyIn)
    {
        Debug.Log("UIManagerScript.HandleEnableStateOfMinRangeIcon. Try to enable: " + hasMinimumRangePenaltyIn);
        bool growStatusEffectArray = true;

        if (hasMinimumRangePenaltyIn == true)
        {
            for (int i =0; i < playerStatusEffectIconList.Count; i++)
            {
                if (playerStatusEffectIconList[i].statusEffectNumber == 11)
                {
                    growStatusEffectArray = false;
                    Debug.Log("UIManagerScript.HandleEnableStateOfMinRangeIcon. Minimum range icon already enabled");
                    break;
                }
            }
        }

        if (hasMinimumRangePenaltyIn == true)
        {
            if (growStatusEffectArray == true)
            {
                EnablePlayerStatusEffect(11);
            }
        }
        else
        {
            UpdateCurrentCharacterEffects();
        }
    }

    /// <summary>
    /// Same pattern with effect 9: add on true, full rebuild on false.
    /// </summary>
    public void HandleEnableStateOfCrowdedIcon(bool enableCrowdedIcon)
    {
        if (enableCrowdedIcon == true)
        {
            EnablePlayerStatusEffect(9);
        }
        else
        {
            UpdateCurrentCharacterEffects();
        }
    }
    #endregion

    #region Player Control Visibility Methods
    /// <summary>
    /// Shows the portrait, HP, right-side panel, selected item, status effects and AP display for a
    /// player-controlled turn.
    /// </summary>
    public void ShowPlayerControlledCharacterCombatPanels()
    {
        SetActiveCharacterPortrait();
        SetActiveCharacterHPAP();
        combatRightSideMainPanel.SetActive(true);
        selectedItemBackgroundPanel.SetActive(true);
        effectsPanel.SetActive(true);
        apDisplayScript.SwitchOnAPDisplay();
    }

    /// <summary>
    /// Also hides the area options panel and both AP display parts, so nothing from a player turn
    /// shows while another side acts.
    /// </summary>
    public void HidePlayerControlledCharacterCombatPanels()
    {
        combatRightSideMainPanel.SetActive(false);
        selectedItemBackgroundPanel.SetActive(false);
        areaOptionPanel.SetActive(false);
        effectsPanel.SetActive(false);
        // Switch off the no ap button
        apDisplayScript.SwitchOffNoAPPanel();
        // Switch off the ap display
        apDisplayScript.SwitchOffAPDisplay();
    }
    #endregion

    #region Enemy Control Visibility Methods
    public void SetActiveCharacterPortrait()
    {
        selectedCharPortrait.sprite = battleControlScript.currentCharacterScript.charContainer.smallPortait;
    }

    /// <summary>
    /// Current HP is rounded up, so 7.2 of a maximum of 20 reads "8/20". The maximum comes from
    /// GetCurrentMaxHP rather than hitPointsMax.
    /// </summary>
    public void SetActiveCharacterHPAP()
    {
        if (battleControlScript.currentCharacterScript != null)
        {
            selectedCharHpText.text = Mathf.CeilToInt(battleControlScript.currentCharacterScript.charContainer.hitPointsCurrent).ToString() + "/" + battleControlScript.currentCharacterScript.charContainer.GetCurrentMaxHP();
        }
    }


    #endregion

    #region Area Options Visibility Methods
    public void HideAreaOptionsPanel()
    {
        Debug.LogWarning("UIManagerScript.HideAreaOptionsPanel. Method called. ");
        areaOptionPanel.SetActive(false);
    }

    public void ShowAreaOptionsPanel()
    {
        Debug.LogWarning("UIManagerScript.ShowAreaOptionsPanel. Method called. ");
        areaOptionPanel.SetActive(true);
    }

    /// <summary>
    /// The button's own GameObject is activated through its transform.
    /// </summary>
    public void MakeLeaveAreaButtonVisible()
    {
        leaveAreaButton.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only logs; starting combat is handled elsewhere.
    /// </summary>
    public void HandleStartCombatButtonPress()
    {
        Debug.Log("UIManagerScript.HandleStartCombatButtonPress. Method called");
    }
    #endregion

    // Ending and ending turn
    public void HandleEndTurnButtonPress()
    {
        // A 0.5 second lockout after each accepted click stops a double click from ending two
        // turns.
        if (timeUntilEndTurnClickAllowed <= 0)
        {
            battleControlScript.EndCharacterTurn(true);
            timeUntilEndTurnClickAllowed = 0.5f;
            StartCoroutine(CountdownTimeUntilEndTurnButtonClickAllowed());
        }
    }

    /// <summary>
    /// Counts down by frame time; clicks are allowed again once the value reaches 0 or below.
    /// </summary>
    public IEnumerator CountdownTimeUntilEndTurnButtonClickAllowed()
    {
        while (timeUntilEndTurnClickAllowed > 0)
        {
            timeUntilEndTurnClickAllowed -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
    }

    // This just handles the switching between game states
    public void StartHandleLeaveAreaCoroutine()
    {
        StartCoroutine(HandleLeaveAreaButtonPress());
    }

    /// <summary>
    /// Ends a mission. It marks loading, hides the combat UI and fades the screen over 2.5 s, then
    /// resets each team member's combat-only state. It then routes to interrogation, the
    /// post-mission loot screen or a direct exit, depending on mission type and outcome.
    /// </summary>
    public IEnumerator HandleLeaveAreaButtonPress()
    {
        Debug.Log("UIManagerScript.HandleLeaveAreaButtonPress. Method called.");
        // Setting isLoading makes Update ignore Escape for the rest of the exit.
        gameDataScript.isLoading = true;
        Debug.Log("VictoryDefeatConditionManager.HandleMissionOutcome. Is now loading");
        SwitchOffCombatUI();
        fadeCanvasUIScript.ActivateFadeCanvasAndSetStartAlpha(0.0f);
        fadeCanvasUIScript.SetupFadeIn(0.75f, 0.25f);
        yield return new WaitForSeconds(2.5f);
        fadeCanvasUIScript.SetupFadeOut(0.75f, 0.0f);
        tutorialManager.ExitTutorial();

        // Check if No Friendlies Incapacitated
        if ((SteamAchievements.instance != null) && (battleControlScript.currentLevelMissionData.dangerLevel == 3) && (victoryDefeatConditionManager.incapacitatedAlliesCount == 0))
        {
            // Unlocked only when the achievements instance exists, the mission's danger level is 3
            // and no ally was incapacitated.
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_30);
        }


        // Handle combatant loss and injury
        for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
        {
            // Wounded and surrounded states and controlled breathing are battle-only, so they are
            // cleared before the team leaves.
            CharacterMainScript endBattleConfigPlayer = battleControlScript.playerTeamList[i];

            // Reset the woundedState variable
            endBattleConfigPlayer.charContainer.woundedState = 0;
            endBattleConfigPlayer.charContainer.surroundedState = 0;
            endBattleConfigPlayer.charContainer.isControlledBreathingActive = false;
            endBattleConfigPlayer.charContainer.controlledBreathingCTHModifier = 0;
            endBattleConfigPlayer.charContainer.controlledBreathingTurns = 0;

            // Reset penalty if they had <=1 health left
            if (endBattleConfigPlayer.charContainer.maxHitPointsPenalty + 1 > endBattleConfigPlayer.charContainer.hitPointsMax)
            {
                // The max HP penalty is capped at one below the maximum, so at least 1 max HP
                // remains. For example, with hitPointsMax 20 and a penalty of 20, the penalty
                // becomes 19.
                endBattleConfigPlayer.charContainer.maxHitPointsPenalty = endBattleConfigPlayer.charContainer.hitPointsMax - 1;
            }
        }

        // Mission type 6 skips loot, interrogation and district reports and exits straight away.
        if (battleControlScript.currentLevelMissionData.missionType != 6)
        {
            if ((battleControlScript.currentLevelMissionData.missionType == 0) && (gameDataScript.numberOfPatrols > 3))
            {
                // From the fourth patrol on, a type 0 mission tells the target gang that its
                // district was attacked.
                Debug.Log("UIManagerScript.HandleLeaveAreaButtonPress. Method called. Is Patrol, city tile not null, and patrols > 3");
                gameDataScript.gangDataScript.gangList[battleControlScript.currentLevelMissionData.gangNumber].ReportAttackOnDistrict(battleControlScript.currentLevelMissionData.cityTileGridPos);
            }

            // Loot the tiles the player has not found
            battleControlScript.AutoLootTiles();

            // Handle Elena on three man mission
            battleControlScript.HandleRelationshipWithElenaFureyOnSurvivalistMission();

            Debug.Log("UIManagerScript.HandleLeaveAreaButtonPress. Is interrogation possible: " + victoryDefeatConditionManager.interrogationPossible);
            // When interrogation is possible it replaces the loot screen. Mission type 1 runs the
            // racket intel version, and every other type runs the raid interrogation.
            if (victoryDefeatConditionManager.interrogationPossible == true)
            {
                // Check if the mission type
                if (battleControlScript.currentLevelMissionData.missionType == 1)
                {
                    // Race Setup is for protection racket missions
                    interrogationManager.SetupInterrogationOrRacketIntelGathering(true);
                }
                else
                {
                    // Not a race it's an enemy raid
                    interrogationManager.SetupInterrogationOrRacketIntelGathering(false);
                }
            }
            else
            {
                // A loot level of 0 skips the loot screen and exits the mission directly.
                if (victoryDefeatConditionManager.lootLevel != 0)
                {
                    // This method will set the active state to true
                    bool isRacketAttack = false;
                    int racketLevel = -1;
                    int racketType = -1;
                    if (battleControlScript.currentLevelMissionData.missionType == 1)
                    {
                        isRacketAttack = true;
                        racketLevel = battleControlScript.currentLevelMissionData.racketLevel;
                        racketType = battleControlScript.currentLevelMissionData.racketType;
                    }
                    // Unfound dropped items and cash go to the loot screen, along with the gang
                    // and the level of the first ally in the current level. Racket level and type
                    // stay -1 unless the mission type is 1.
                    postMissionLootManager.HandlePostMissionLootObjectCreation(battleControlScript.unfoundDroppedItems, battleControlScript.unfoundDroppedCash, 
                        battleControlScript.currentLevelMissionData.gangNumber, battleControlScript.gameDataScript.currentLevelAllyList[0].characterLevel,
                        isRacketAttack, racketLevel, racketType);

                    postMissionLootingCanvas.gameObject.SetActive(true);
                }
                else
                {
                    battleControlScript.HandleMissionExitLogic();
                }
            }
        }
        else
        {
            // Is a non combat encounter: we want to autoexit. This doesn't have a post mission loot
            Debug.Log("HandleLeaveAreaButtonPress. Method called. Is non combat encounter.");
            battleControlScript.HandleMissionExitLogic();
        }
    }

    #region Handle Mission Over Logic

    // If not from the combat/debrief UI these two methods will crash: obviously don't want that
    // ONLY TURN THESE BUTTONS ON IN THE DEBRIEFING, OR ELSE NEED TO PLUG THESE CALLS INTO OTHER REMOTE METHODS
    public void RetryMission()
    {
        // Only safe from the combat or debriefing screens, as the note above says, because it
        // reads battleControlScript.
        Debug.Log("UIManagerScript.RetryMission. Method called.");

        // This fixes the final stand combat character always retry issue
        if (sceneName == "SlumMed3" &&
            battleControlScript.currentLevelMissionData.sceneConfiguration == -1)
        {
            // For SlumMed3 with scene configuration -1, the game data is destroyed and a new
            // campaign starts, instead of retrying from home.
            Destroy(gameDataScript.gameObject);
            SceneManager.LoadScene("NewCampaignScene");
        }
        else
        {
            // Every other retry goes back to the home scene from the autosave.
            RestartFromHome();
        }
    }

    /// <summary>
    /// Sets each player team member's current HP to its current maximum, which is the value after
    /// any max HP penalty.
    /// </summary>
    public void RestorePlayerTeamHealth()
    {
        Debug.Log("UIManagerScript.RestorePlayerTeamHealth. Method called.");
        // Fix the current hit points
        for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
        {
            battleControlScript.playerTeamList[i].charContainer.hitPointsCurrent = battleControlScript.playerTeamList[i].charContainer.GetCurrentMaxHP();
        }
    }


    #endregion

    #region Debriefing UI Methods

    // Highlight
    public void HighlightSelectedCharacter(int characterIDIn)
    {
        // Highlights the first combat character whose ID matches and stops there.
        for (int i = 0; i < battleControlScript.characterScriptList.Count; i++)
        {
            if (battleControlScript.characterScriptList[i].characterID == characterIDIn)
            {
                battleControlScript.characterScriptList[i].ShowCharacterActive();
                break;
            }
        }
    }

    /// <summary>
    /// After the hovered character loses its highlight, the current character is highlighted again,
    /// so the active unit stays marked even when it was the one just un-highlighted.
    /// </summary>
    public void UnHighLightSelectedCharacter(int characterIDIn)
    {
        for (int i = 0; i < battleControlScript.characterScriptList.Count; i++)
        {
            if (battleControlScript.characterScriptList[i].characterID == characterIDIn)
            {
                battleControlScript.characterScriptList[i].ShowCharacterInactive();
                break;
            }
        }
        // Also need to make sure the currently selected character gets highlighted
        battleControlScript.currentCharacterScript.ShowCharacterActive();
    }

    #endregion

    #region In Game UI Methods

    #region Combat Inventory Management
    // This one is from the in combat 
    public void SwitchActiveCharacterCombatInventoryItemType(int itemTypeIn)
    {
        // Shows only one item type of the current combat character's carried inventory in the
        // personal panel.
        personalInventoryDisplayScript.SetItemsList(battleControlScript.currentCharacterScript.charContainer.charInventoryList[itemTypeIn], itemTypeIn);
    }

    public void GetCurrentCharacterTileLoot()
    {
        // Moves the tile's loot into a separate list of copied items and empties the container, so
        // items taken or left in the inventory screen are no longer shared with the container.
        // Copying from the end, so that RemoveAt is safe, leaves the copies in reverse order.
        Debug.Log("UIManagerScript.GetCurrentCharacterTileLoot. Method called.");
        LootContainerScript lootContainerScriptTemp = battleControlScript.ReturnLootFromCurrentCharacterTile();

        if (lootContainerScriptTemp != null)
        {
            // Clear the current loot inventory
            List<Item> groundLootListTemp = new List<Item>();

            // We have to deep copy the loot - not just copy the refernece
            for (int i = lootContainerScriptTemp.lootList.Count - 1; i > -1; i--)
            {
                // The Item copy constructor builds the new object that the ground display will
                // own.
                Item copyItemTemp = new Item(lootContainerScriptTemp.lootList[i]);
                groundLootListTemp.Add(copyItemTemp);
                lootContainerScriptTemp.lootList.RemoveAt(i);
            }

            // Display this inventory
            homeInventoryDisplayScript.SetItemsList(groundLootListTemp, 0);

            Debug.Log("UIManager.GetCurrentCharacterTileLoot. Number of items deep copied: " + groundLootListTemp.Count + " number of items still in loot container: " + lootContainerScriptTemp.lootList.Count);
            int lootContainerCash = lootContainerScriptTemp.cash;
            // Container cash goes to the player at once with a notification and is zeroed, so it
            // cannot be collected twice.
            if (lootContainerCash > 0)
            {
                notificationManager.InstantiateNotification("You found €" + lootContainerCash, cashSprite);
                IncreaseCash(lootContainerCash);
                lootContainerScriptTemp.cash = 0;
            }
            Debug.Log("UIManagerScript.GetAndDisplayLootAtTile. Cash: " + lootContainerCash);
            // The ground list is now separate from the container, which the battle script checks
            // when the inventory closes.
            currentLootContainerIsFixed = false;
        }
    }

    public void GetAndDisplayCurrentCharacterInventory()
    {
        personalInventoryDisplayScript.SetItemsList(battleControlScript.currentCharacterScript.charContainer.charInventoryList[0], 0);
    }

    /// <summary>
    /// Unlike GetCurrentCharacterTileLoot, the container's own list is shown, with no copies, and
    /// cash is added straight to gameDataScript.cash without a notification or a label refresh. The
    /// inventory panel (1) then opens whether or not a container was found.
    /// </summary>
    public void GetAndDisplayLootAtTile(int tileXPosIn, int tileZPosIn)
    {
        LootContainerScript lootContainerScriptTemp = battleControlScript.ReturnLootFromTilePosition(tileXPosIn, tileZPosIn);

        if (lootContainerScriptTemp != null)
        {
            homeInventoryDisplayScript.SetItemsList(lootContainerScriptTemp.lootList, 0);
            int lootContainerCash = lootContainerScriptTemp.cash;

            gameDataScript.cash += lootContainerCash;
            lootContainerScriptTemp.cash = 0;
            Debug.Log("UIManagerScript.GetAndDisplayLootAtTile. Cash: " + lootContainerCash);
            currentLootContainerIsFixed = true;
        }

        SwitchOnMainUI();
        ChangeActivePanel(1);
    }
    #endregion

    #region Weapon Use Mode Buttons
    /// <summary>
    /// The use mode panel is closed first, because its entries belong to the item being switched
    /// away from.
    /// </summary>
    public void SwitchToItemAtPos(int posToSwitchTo)
    {
        HideWeaponUseModeInformation();
        battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].SwitchToWeaponAtPos(posToSwitchTo);
    }

    /// <summary>
    /// Steps to the next use mode of the selected item. If a body part is being targeted, the
    /// targeting panel is redrawn with the new mode's hit chance.
    /// </summary>
    public void ToggleUseMode()
    {
        uiInputAudioScript.PlayUIPositive();

        battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].SwitchToNextUseMode();

        if (bodyPartTargettingUIScript.isTargettingBodyPart == true)
        {
            UpdateBodyPartTargettingUIUseMode();
        }
    }

    /// <summary>
    /// Same as ToggleUseMode, but jumps to the given use mode index instead of the next one.
    /// </summary>
    public void SelectUseModeAtPassedPosition(int selectedUseModePosIn)
    {
        uiInputAudioScript.PlayUIPositive();

        battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].SwitchToUseModeAtPassedPosition(selectedUseModePosIn);

        if (bodyPartTargettingUIScript.isTargettingBodyPart == true)
        {
            UpdateBodyPartTargettingUIUseMode();
        }
    }

    /// <summary>
    /// Recomputes the hit chance against the targeted character for the current use mode and
    /// redraws the body part panel and AP display. Equipped item type 0 takes the melee path; any
    /// other type takes the ranged path.
    /// </summary>
    public void UpdateBodyPartTargettingUIUseMode()
    {
        if (battleControlScript.currentCharacterScript.selectedEquippedItemType == 0)
        {
            // The melee path passes the use mode's hit chance modifier into GetMeleeChanceToHit.
            // Its AP preview includes the move AP cost of reaching the target.
            float useModeModifierTemp = battleControlScript.currentCharacterScript.selectedItem.useModes[battleControlScript.currentCharacterScript.selectedEquippedItemUseMode].chanceToHitModifier;

            int finalChanceToHitTemp = battleControlScript.GetMeleeChanceToHit(battleControlScript.currentCharacterScript, bodyPartTargettingUIScript.targettedCharacterScript,
                battleControlScript.currentCharacterScript.selectedItem, 1.0f, useModeModifierTemp, false);

            bodyPartTargettingUIScript.ActivateBodyPartPanel(0, bodyPartTargettingUIScript.targettedCharacterScript, battleControlScript.currentCharacterScript,
                battleControlScript.currentCharacterScript.selectedFullCoverMovePosition, finalChanceToHitTemp,
                battleControlScript.currentCharacterScript.selectedItem.weaponType);

            // Also update the AP displays
            apDisplayScript.HandleAPDisplay(
                battleControlScript.currentCharacterScript.selectedEquippedItemAPCost + 1,
                battleControlScript.playerCharacterCurrentMoveAPCost,
                battleControlScript.currentCharacterScript.charContainer);
        }
        else
        {
            // The ranged path fires from the character's current tile, so its AP preview passes 0
            // move AP.
            int finalChanceToHitTemp = battleControlScript.GetRangedChanceToHit(battleControlScript.currentCharacterScript,
                battleControlScript.currentCharacterScript.currentTilePosition, bodyPartTargettingUIScript.targettedCharacterScript,
                0, battleControlScript.currentCharacterScript.selectedEquippedItemUseMode, 1.0f, false, false);

            battleControlScript.uiManagerScript.bodyPartTargettingUIScript.ActivateBodyPartPanel(1, bodyPartTargettingUIScript.targettedCharacterScript,
                battleControlScript.currentCharacterScript, battleControlScript.currentCharacterScript.selectedFullCoverMovePosition,
                finalChanceToHitTemp, battleControlScript.currentCharacterScript.selectedItem.weaponType);

            // Both paths show the item's AP cost plus 1.
            apDisplayScript.HandleAPDisplay(
                battleControlScript.currentCharacterScript.selectedEquippedItemAPCost + 1,
                0,
                battleControlScript.currentCharacterScript.charContainer);
        }
    }

    /// <summary>
    /// Opening the use mode list also closes the selected items panel, so the two lists never show
    /// together.
    /// </summary>
    public void ToggleWeaponUseModeInformation()
    {
        if (isShowingWeaponUseModeInformation == false)
        {
            DisplayWeaponUseModeInformation();
            // Move all selected items off
            ToggleShowAllSelectedItems(true);
        }
        else
        {
            HideWeaponUseModeInformation();
        }
    }

    /// <summary>
    /// Fills buttons one after another with only the use modes the character can use. A mode needs
    /// either no requisite perk (-1) or the perk owned in charPerkList. Each button keeps the
    /// mode's original index i, so skipped modes do not shift the index passed back when the button
    /// is clicked.
    /// </summary>
    public void DisplayWeaponUseModeInformation()
    {
        CharacterMainScript currentAttackingCharacterTemp = battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition];

        List<ItemUseMode> weaponUseModes = currentAttackingCharacterTemp.selectedItem.useModes;

        Debug.Log("UIManagerScript.DisplayWeaponUseModeInformation. Use modes: " + weaponUseModes.Count);

        if (weaponUseModes.Count > 1)
        {
            uiInputAudioScript.PlayUIPositive();

            // Activate the individual objects for each one 
            int useModeButtonCounter = 0;

            for (int i = 0; i < weaponUseModes.Count; i++)
            {
                ItemUseMode useModeTemp = weaponUseModes[i];

                int perkPosToCheck = weaponUseModes[i].requisitePerk;

                if (perkPosToCheck == -1)
                {
                    useModeButtonList[useModeButtonCounter].SetUseModeDescription(useModeTemp, i);
                    useModeButtonCounter++;
                }
                else if (currentAttackingCharacterTemp.charContainer.charPerkList[perkPosToCheck] == true)
                {
                    useModeButtonList[useModeButtonCounter].SetUseModeDescription(useModeTemp, i);
                    useModeButtonCounter++;
                }
            }
            useModeInfoPanel.SetActive(true);
            isShowingWeaponUseModeInformation = true;
        }
        else
        {
            // Items with a single use mode only get a notice, and the panel stays closed.
            notificationManager.InstantiateCombatNotification("This item has only 1 attack type.");
        }
    }

    /// <summary>
    /// Every button is disabled, whether or not it was used, so stale entries from a weapon with
    /// more modes do not remain.
    /// </summary>
    public void HideWeaponUseModeInformation()
    {
        // Deactivate all the child objects
        for (int i = 0; i < useModeButtonList.Count; i++)
        {
            useModeButtonList[i].DisableUseModeButton();
        }
        isShowingWeaponUseModeInformation = false;
        useModeInfoPanel.SetActive(false);
    }

    #endregion

    #region Weapon Buttons
    /**
	 * If it's not jammed: reload it
	 * If not: unjam it
	 */
    public void AttemptReload()
    {
        // A jammed weapon is unjammed instead of reloaded. The unjam costs the weapon's reloadAP
        // and needs that much action AP in full.
        if (battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].selectedItem.isJammed == true)
        {
            int unjamCostInAP = battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].selectedItem.reloadAP;
            // Check if character has sufficient AP to unjam
            int currentCharacterAP = battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer.actionPointsCurrent;
            if (currentCharacterAP >= unjamCostInAP)
            {
                // Player has sufficient AP: unjam
                battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].ReduceAP(unjamCostInAP);
                // The character's final Crafting skill value is passed to the weapon's unjam
                // method.
                battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].selectedItem.UnjamWeapon(battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer.charSkillList[(int)Enums.charSkillsEnum.Crafting].finalSkillValue);
                StartCoroutine(battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].HandleReloadAnimationAndInput());
                // Reduce the player AP
                apDisplayScript.HandleAPDisplay(0, 0, battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer);
                DisplayCurrentlyEquippedItem();
            }
            else
            {
                // Play the cant do that sound if they can't
                StartCoroutine(battleControlScript.currentCharacterScript.characterVoiceScript.PlayVoiceClip(0, 0.0f));
                // Notify the player
                notificationManager.InstantiateCombatNotification("Not enough AP!");
            }

        }
        else
        {
            // Reloading is not offered while a body part is being targeted; the character script
            // decides whether a reload is possible.
            if (bodyPartTargettingUIScript.isTargettingBodyPart == false)
            {
                battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].CheckIfWeaponCanBeReloaded();
            }
        }
    }

    /// <summary>
    /// Redraws the main selected item display for the selected combat character, with true marking
    /// it as the item in hand.
    /// </summary>
    public void DisplayCurrentlyEquippedItem()
    {
        Item activeItem = battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].selectedItem;

        selectedItemScript.DisplayThisSelectedItem(battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition], activeItem, true);
    }

    /// <summary>
    /// A stackable item gives its count, for example "(5)". A non-stackable item of type 1 gives
    /// clip contents and capacity, for example "(3/6)". Anything else gives an empty string.
    /// </summary>
    public string ReturnItemAmmoQuantityDetails(Item detailItemIn)
    {
        string itemString = string.Empty;
        if (detailItemIn.isStackable == true)
        {
            itemString += "(" + detailItemIn.numberOfItems + ")";
        }
        else
        {
            if (detailItemIn.itemType == 1)
            {
                itemString += "(" + detailItemIn.currentClip + "/" + detailItemIn.clipCapacity + ")";
            }
        }
        return itemString;
    }

    #endregion

    #region Structure Configuration Methods

    /// <summary>
    /// Picks the flee area object for scene configurations 0 to 4 and toggles it. Showing it also
    /// centres the camera on it. Other configurations have no flee area here and only log.
    /// </summary>
    public void ToggleDisplayPlayerFleeArea()
    {
        if (bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            GameObject fleeAreaTemp = null;

            if (battleControlScript.currentLevelMissionData.sceneConfiguration == 0)
            {
                fleeAreaTemp = battleControlScript.configurationProps.config0PlayerFleeArea;
            }
            else if (battleControlScript.currentLevelMissionData.sceneConfiguration == 1)
            {
                fleeAreaTemp = battleControlScript.configurationProps.config1PlayerFleeArea;
            }
            else if (battleControlScript.currentLevelMissionData.sceneConfiguration == 2)
            {
                fleeAreaTemp = battleControlScript.configurationProps.config2PlayerFleeArea;
            }
            else if (battleControlScript.currentLevelMissionData.sceneConfiguration == 3)
            {
                fleeAreaTemp = battleControlScript.configurationProps.config3PlayerFleeArea;
            }
            else if (battleControlScript.currentLevelMissionData.sceneConfiguration == 4)
            {
                fleeAreaTemp = battleControlScript.configurationProps.config4PlayerFleeArea;
            }

            if (fleeAreaTemp != null)
            {
                if (fleeAreaTemp.activeSelf == true)
                {
                    fleeAreaTemp.SetActive(false);
                }
                else
                {
                    fleeAreaTemp.SetActive(true);
                    // Centre the camera on the flee area
                    battleControlScript.cameraControlScript.GetRequiredCameraPosition(fleeAreaTemp.transform.position.x, fleeAreaTemp.transform.position.y, fleeAreaTemp.transform.position.z);
                }
            }
            else
            {
                Debug.Log("UIManagerScript.ToggleDisplayPlayerFleeArea. Method called.");
            }
        }
    }

    #endregion
    #endregion
    #endregion

    #region Outside Combat UI Methods

    // Home Scene: Change the active panel
    public void ChangeActivePanel(int panelNumberIn)
    {

        // Switches the main UI to a panel number from guiPanelList. First the shop cart of the
        // panel being left is returned. Then the shared state, sounds and tutorials are set, and
        // the panel-specific setup runs. Outside character creation it ends by committing stat and
        // skill changes, so they can no longer be refunded.
        ReplaceItemsLeftInCartInOriginInventory(activePanelNo);

        activePanelNo = panelNumberIn;

        // VERY IMPORTANT
        Debug.Log("UIManager.ChangeActivePanel. Method called. Panel number is: " + panelNumberIn);

        // Called while the city map is open, this first leaves the city map for the main UI and
        // silences the next click sound.
        if (cityMapInputAccepted == true)
        {
            tooltipManagerScript.DisableAllToolips();
            SwitchToMainUI();
            blockFirstUISound = true;
        }

        // The first call after startup, or after the city map, plays no click. Later calls play
        // one except on panels 1, 3, 5 and 6, which make no sound here.
        if (blockFirstUISound)
        {
            blockFirstUISound = false;
        }
        else
        {
            if (activePanelNo != 1 && activePanelNo != 3 && activePanelNo != 5 && activePanelNo != 6)
            {
                uiInputAudioScript.PlayUIPositive();
            }
        }
        

        // Want to hide the lethality button
        if (activePanelNo != 8)
        {
            // Leaving panel 8 clears the injury view flag, so the character switchers stop
            // refreshing injuries.
            isViewingInjuries = false;
        }

        // Opening facilities (4) hides the facility builder choices before the facility view is
        // shown.
        if (activePanelNo == 4)
        {
            facilityManager.HideAvailableFacilityBuilders();
        }

        // Exactly one panel from guiPanelList is left active: the one at activePanelNo.
        HandleEnabledStateOfMainUIPanels(activePanelNo);

        // The character screen (0) reloads the displayed character. At home it also shows the
        // tutorial for patrols 1 to 3, or leaves tutorials on later patrols. In combat it closes
        // the combat UI.
        if (panelNumberIn == 0)
        {
            isViewingPerks = false;
            // Create a reference to the currently select all allies container
            GetAndDisplayProtagonistData();

            // Configure for sceneDependant things
            if (sceneName == "HomeScene")
            {
                // Show Introduction Tutorial
                if (gameDataScript.numberOfPatrols == 1)
                {
                    tutorialManager.DisplayTutorial(1);
                }
                // Show Stat/Skill Tutorial
                else if (gameDataScript.numberOfPatrols == 2)
                {
                    tutorialManager.DisplayTutorial(11);
                }
                // Show Switcher Tutorial
                else if (gameDataScript.numberOfPatrols == 3)
                {
                    tutorialManager.DisplayTutorial(12);
                }
                else
                {
                    tutorialManager.ExitTutorial();
                }

                // Show home scene only repair reload buttons
                ShowHomeOnlyRepairReloadPanel();
                // Only allies present in allAlliesContainerList get their switcher button enabled.
                EnableAllyButtonsForCharacterScreen();
            }
            else if (sceneName == "NewCampaignScene")
            {
                // Configure for new campaign
                HideNextLastCharacterButtons();
            }
            else
            {
                SwitchOffCombatUI();
                UpdatePlayerCashLabel();
                // Hide the next and last character buttons
                HideNextLastCharacterButtons();
            }
        }

        // The inventory (1) scrolls both lists to the top and fills the slots, portrait, all-types
        // filter and weight. At home it also refreshes the default weapon, lethality and
        // auto-repair labels. In combat it shows the current character's AP, because moving items
        // costs AP.
        if (panelNumberIn == 1)
        {
            // Switch Scrollbars to top
            inventoryHomeInventoryScrollbar.value = 1.0f;
            inventoryPersonalInventoryScrollbar.value = 1.0f;

            PopulateEquippedItemSlots();
            PopulateEquippedUtilityItemSlots();
            SetupInventoryCharacterPortraits();
            SwitchHomeInventoryItemType(-1);
            RecalculateCurrentCharacterWeightAndUpdateUI();
            // Switches the craft and repair manager's inventory panel state off whenever the
            // inventory opens.
            craftAndRepairManager.SetInventoryPanelState(false);
            // Configure divergences
            if (sceneName == "HomeScene" || sceneName == "NewCampaignScene")
            {
                ShowHomeOnlyRepairReloadPanel();
                tutorialManager.DisplayTutorial(2);

                if (sceneName == "HomeScene")
                {
                    EnableAllyButtonsForInventoryScreen();

                    UpdateAutoRepairText();
                    UpdateDefaultWeaponLabel();
                    UpdateLethalityLabel();
                }
            }
            else
            {
                SwitchOffCombatUI();
                HideNextLastCharacterButtons();

                UpdatePlayerCashLabel();
                UpdateCombatSceneCharacterCharacterAP();
            }

        }
        else if (panelNumberIn == 2)
        {
            // Crafting (2) hides the last crafted item, recomputes which recipes are available and
            // starts a crafting session.
            tutorialManager.DisplayTutorial(7);
            craftedItemParentPanel.SetActive(false);
            gameDataScript.GetAvailableAndUnavailableCraftingReceipes();

            craftAndRepairManager.SetCraftingUpgradeSessionType((int)Enums.sessionCraftingType.Crafting);
            craftAndRepairManager.SetRecipeAvailabilityText();
        }
        else if (panelNumberIn == 4)
        {
            // Facilities (4) show their tutorial and the facility view.
            tutorialManager.DisplayTutorial(14);
            facilityManager.ShowFacility();

        }
        else if (panelNumberIn == 5)
        {
            // Buy (5) and sell (6) both recompute the price multipliers and point both shop
            // displays the same way. The main area lists the shop's goods when buying and the
            // player's goods when selling, and the cart holds what is being traded.
            gameDataScript.CalculateBuyAndSellMultipliers();

            tutorialManager.DisplayTutorial(3);
            // Switch Scrollbars to top
            shopScrollbar.value = 1.0f;
            // Redundant with HandleEnabledStateOfMainUIPanels, which has already activated panel
            // 5.
            guiPanelList[5].SetActive(true);
            SetTimeUntilShopRegenerates();
            // Both shop displays and the cart must agree on direction, or items would be priced
            // and moved the wrong way.
            shopMainAreaDisplayScript.isPlayerSellingGoods = false;
            shopBuySellCartDisplayScript.isPlayerSellingGoods = false;
            shoppingCartScript.SetIsPlayerPurchasing(true);
            shopSellAllItems.SetActive(false);
            shopMainAreaDisplayScript.SetInventoryType();
            shopBuySellCartDisplayScript.SetInventoryType();
            SwitchShopItemType(-1);
            PassShoppingCartInventory();
            SetShopBuySellSwitchButtonText();
            SetShopLevelTextAndFillBar();
        }
        else if (panelNumberIn == 6)
        {
            // The sell view differs from buy in its direction flags and in showing the sell-all
            // button.
            gameDataScript.CalculateBuyAndSellMultipliers();

            tutorialManager.DisplayTutorial(3);
            // Switch Scrollbars to top
            shopScrollbar.value = 1.0f;

            SetTimeUntilShopRegenerates();
            shopMainAreaDisplayScript.isPlayerSellingGoods = true;
            shopBuySellCartDisplayScript.isPlayerSellingGoods = true;
            shoppingCartScript.SetIsPlayerPurchasing(false);

            shopSellAllItems.SetActive(true);
            shopMainAreaDisplayScript.SetInventoryType();
            shopBuySellCartDisplayScript.SetInventoryType();
            SwitchShopItemType(-1);
            PassShoppingCartInventory();
            SetShopBuySellSwitchButtonText();
            SetShopLevelTextAndFillBar();
        }
        else if (panelNumberIn == 7)
        {
            tutorialManager.DisplayTutorial(9);
            // Rest (7) also activates the character screen (panel 0) next to the rest screen, then
            // refreshes the rest preview text.
            guiPanelList[0].SetActive(true);
            UpdateRestDuration();
            Debug.Log("UIManagerScript.ChangeActivePanel. Updating after rest time");
        }
        else if (panelNumberIn == 8)
        {
            // Injuries (8) show the switcher buttons only at home, because in combat the character
            // is fixed.
            tutorialManager.DisplayTutorial(13);
            isViewingInjuries = true;

            injuryUIManager.RefreshCharacterInjuries(true);
            if (sceneName == "HomeScene")
            {
                ShowNextLastCharacterInjuryScreenButtons();
            }
            else
            {
                HideNextLastCharacterInjuryScreenButtons();
            }
        }
        else if (panelNumberIn == 9)
        {
            // Perks (9) set the flag the character switchers read, and show the switcher buttons
            // only at home.
            isViewingPerks = true;

            if (sceneName == "HomeScene")
            {
                ShowNextLastCharacterPerkScreenButtons();
            }
            else
            {
                HideNextLastCharacterPerkScreenButtons();
            }
            UpdatePerksForCurrentCharacter();
        }
        else if (panelNumberIn == 10)
        {
            // Team (10) rebuilds one contractor panel per non-player ally and sets up ally
            // operations.
            tutorialManager.DisplayTutorial(16);
            CreateContractorPanels();
            allyOperationsManager.ConfigureAllyOperationsPanel();
        }
        else if (panelNumberIn == 11)
        {
            tutorialManager.DisplayTutorial(15);
            gangIntelManager.DisplayGangLeaders();
        }
        else if (panelNumberIn == 13)
        {
            // Diary (13) resets to the entry list before loading entries, so it never opens on a
            // stale entry.
            diaryNewspaperManager.ReturnToEntryList();
            diaryNewspaperManager.LoadDiaryNewspaperEntries();
        }

        // Committing zeroes the change counters, so points spent before this panel change can no
        // longer be refunded. During character creation they stay refundable.
        if (sceneName != "NewCampaignScene")
        {
            // Lock in the attributes and skill ranks
            CommitStatPoints();
            CommitSkillPoints();
            // Disable tooltips from existing
            tooltipManagerScript.HandleMouseOffStaticTooltip();
        }
    }

    /// <summary>
    /// Walks every panel in guiPanelList, activating only the one at the given index; an index
    /// outside the list hides them all.
    /// </summary>
    public void HandleEnabledStateOfMainUIPanels(int panelToEnableIn)
    {
        for (int i = 0; i < guiPanelList.Count; i++)
        {
            if (i == panelToEnableIn)
            {
                guiPanelList[i].SetActive(true);
            }
            else
            {
                guiPanelList[i].SetActive(false);
            }
        }

    }

    // Character Screen Switcher Buttons functions
    public void EnableAllyButtonsForCharacterScreen()
    {
        // Matches each ally's contractorID against the buttons' character IDs. Buttons for absent
        // allies are left as they were, not disabled.
        charScreenSwitcherButtonPanels.SetActive(true);

        int allyCharacterID = 0;
        for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i++)
        {
            allyCharacterID = gameDataScript.allAlliesContainerList[i].contractorID;

            for (int j = 0; j < charScreenCharacterSwitcherButtons.Count; j++)
            {
                if (allyCharacterID == charScreenCharacterSwitcherButtons[j].thisCharacterID)
                {
                    charScreenCharacterSwitcherButtons[j].SetAllyButtonSwitcherEnabledState(true);
                    break;
                }
            }
        }
    }

    // Inventory Screen Switcher Buttons functions
    public void EnableAllyButtonsForInventoryScreen()
    {
        // Same matching as the character screen, for the inventory switcher buttons.
        invScreenSwitcherButtonPanels.SetActive(true);

        int allyCharacterID = 0;
        for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i++)
        {

            allyCharacterID = gameDataScript.allAlliesContainerList[i].contractorID;

            for (int j = 0; j < invScreenCharacterSwitcherButtons.Count; j++)
            {
                if (allyCharacterID == invScreenCharacterSwitcherButtons[j].thisCharacterID)
                {
                    invScreenCharacterSwitcherButtons[j].SetAllyButtonSwitcherEnabledState(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Top home buttons by index: 0, 1, 3, 4 and 5 are always shown. 2, 7 and 8 need
    /// gameDataScript.hasMetCuda. 6 and 9 need more than two patrols. Every other index is hidden,
    /// including 10, 11 and 12.
    /// </summary>
    public void DetermineWhichHomeSceneTopPanelButtonsToShow()
    {
        for (int i = 0; i < homeUITopButtons.Count; i++)
        {
            if (i < 2)
            {
                homeUITopButtons[i].SetActive(true);
            }
            // Facilities
            else if (i == 4 || i == 5 || i == 3)
            {
                homeUITopButtons[i].SetActive(true);
            }
            // Rewards
            else if (i == 2 || i == 8 || i == 7)
            {
                if (gameDataScript.hasMetCuda == true)
                {
                    homeUITopButtons[i].SetActive(true);
                }
                else
                {
                    homeUITopButtons[i].SetActive(false);
                }
            }
            // Ally operations and gang intel
            else if (i == 9 || i == 6)
            {
                if (gameDataScript.numberOfPatrols > 2)
                {
                    homeUITopButtons[i].SetActive(true);
                }
                else
                {
                    homeUITopButtons[i].SetActive(false);
                }

            }
            else
            {
                homeUITopButtons[i].SetActive(false);
            }
        }

        // Once any diary or newspaper entry is unlocked, one of buttons 11 and 12 is shown again:
        // 12 when something new is waiting, otherwise 11.
        if ((gameDataScript.diaryNewsDatabase.unlockedDiaryEntries.Count > 0) || (gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries.Count > 0))
        {
            if (gameDataScript.diaryNewsDatabase.isThereANewDiaryOrNewspaperEntry == true)
            {
                SetThereIsNewDiaryEntry();
            }
            else
            {
                SetNoNewDiaryEntry();
            }
        }
    }

    /// <summary>
    /// Buttons 11 and 12 form a pair, and only one of them shows at a time.
    /// </summary>
    public void SetNoNewDiaryEntry()
    {
        homeUITopButtons[12].SetActive(false);
        homeUITopButtons[11].SetActive(true);
    }

    public void SetThereIsNewDiaryEntry()
    {
        homeUITopButtons[12].SetActive(true);
        homeUITopButtons[11].SetActive(false);
    }

    /// <summary>
    /// Redraws both inventory panels and, at home, both shop displays, whichever panel is active.
    /// Passing true also refills the equipped and utility slots after items may have been moved in
    /// or out of them.
    /// </summary>
    public void RefreshInventory(bool updateEquippedItemSlotsIn)
    {
        homeInventoryDisplayScript.RefreshInventory();
        personalInventoryDisplayScript.RefreshInventory();

        if (sceneName == "HomeScene")
        {
            // Handle the shopping cart check in here
            if (activePanelNo == 5)
            {
                shopMainAreaDisplayScript.RefreshInventory();
                shopBuySellCartDisplayScript.RefreshInventory();
            }
            else
            {
                shopMainAreaDisplayScript.RefreshInventory();
                shopBuySellCartDisplayScript.RefreshInventory();
            }
        }

        if (updateEquippedItemSlotsIn == true)
        {
            PopulateEquippedItemSlots();
            PopulateEquippedUtilityItemSlots();
        }
    }

    /// <summary>
    /// Uses the selected home ally or the current combat character, recomputes its load, and writes
    /// a two-line label. For example, 60 of 100 lbs reads "60.0 / 100.0 lbs (60%)" followed by the
    /// encumbrance line.
    /// </summary>
    public void RecalculateCurrentCharacterWeightAndUpdateUI()
    {
        CharacterContainer weightCharContainerTemp;
        if (sceneName == "HomeScene")
        {
            Debug.Log("UIManagerScript.RecalculateCurrentCharacterWeightAndUpdateUI. Selected character position: " + selectedCharacterPosition);
            weightCharContainerTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition];
        }
        else
        {
            weightCharContainerTemp = battleControlScript.currentCharacterScript.charContainer;
        }
        float currentCharacterWeight = CalculatePassedCharacterCarryWeight(weightCharContainerTemp);

        string weightTextTemp = currentCharacterWeight.ToString("f1")
                                  + " / " + weightCharContainerTemp.carryWeightMax.ToString("f1") + " lbs"
                                  + " (" + ((currentCharacterWeight * 100) / weightCharContainerTemp.carryWeightMax).ToString("f0") + "%)" + "\n";

        // The text follows the encumbered state that CalculatePassedCharacterCarryWeight has just
        // set.
        if (weightCharContainerTemp.encumberedState == (int)Enums.EncumberedState.UnEncumbered)
        {
            weightTextTemp += "Not Encumbered";
        }
        else if (weightCharContainerTemp.encumberedState == (int)Enums.EncumberedState.LighlyEncumbered)
        {
            weightTextTemp += "Lightly Encumbered";
        }
        else
        {
            weightTextTemp += "Heavily Encumbered";
        }

        weightAmountText.text = weightTextTemp;
    }

    /// <summary>
    /// Adds up armour, equipped items (times their count), utility items (counted once each) and
    /// every carried item (times its count). It stores the total, the maximum and the encumbrance
    /// on the container, and also recomputes initiative, which may depend on the new load.
    /// </summary>
    public float CalculatePassedCharacterCarryWeight(CharacterContainer weightCharContainerIn)
    {
        // Start by getting the max carry weight based on the Utility and Power
        float maxCarryWeight = gameDataScript.CalculateMaxCarryWeight(weightCharContainerIn) + weightCharContainerIn.utilityCarryWeightBonus;

        // And store this value:
        weightCharContainerIn.carryWeightMax = maxCarryWeight;

        // We also want to get a counter for the total weight
        float currentWeightTemp = 0.0f;

        // Add the weight of the armour
        currentWeightTemp += weightCharContainerIn.equippedArmor.weight;

        // Also check the equipped items weight
        for (int i = 0; i < weightCharContainerIn.charSelectedItemsList.Count; i++)
        {
            // Equipped stackables weigh weight times numberOfItems, so 3 grenades of 1.5 lbs add
            // 4.5 lbs.
            currentWeightTemp += weightCharContainerIn.charSelectedItemsList[i].weight * weightCharContainerIn.charSelectedItemsList[i].numberOfItems;
        }

        // Also check the equipped utility items
        for (int i = 0; i < weightCharContainerIn.equippedUtilityItems.Count; i++)
        {
            // Multiplying by the number of items here would be incorrect
            currentWeightTemp += weightCharContainerIn.equippedUtilityItems[i].weight;
        }

        // Also check all the items in the stashes

        for (int i = 0; i < weightCharContainerIn.charInventoryList.Count; i++)
        {
            for (int j = 0; j < weightCharContainerIn.charInventoryList[i].Count; j++)
            {
                // Each carried item type list is walked the same way as the equipped items.
                currentWeightTemp += weightCharContainerIn.charInventoryList[i][j].weight * weightCharContainerIn.charInventoryList[i][j].numberOfItems;
            }
        }

        // Compare to the max carry weight
        if (currentWeightTemp > maxCarryWeight * 0.75f)
        {
            // Above 75% of the maximum the state is 2, above 50% it is 1, otherwise 0. With a
            // maximum of 100, a load of 60 gives 1 and a load of 80 gives 2.
            weightCharContainerIn.SetEncumberedState(2);
        }
        else if (currentWeightTemp > maxCarryWeight * 0.5f)
        {
            weightCharContainerIn.SetEncumberedState(1);
        }
        else
        {
            weightCharContainerIn.SetEncumberedState(0);
        }

        // Change the current character weight values
        weightCharContainerIn.carryWeightCurrent = currentWeightTemp;

        // Initiative is recomputed after the encumbrance state changes, so it reflects the new
        // load.
        weightCharContainerIn.initiative = gameDataScript.CalculateInitiative(weightCharContainerIn, false);

        return currentWeightTemp;
    }
    #region Home UI
    #region Shop UI



    /// <summary>
    /// Called with the panel being left. Items still in the cart go back to inventory 2 when
    /// leaving buy (5) or inventory 0 when leaving sell (6). The cart list is then emptied and the
    /// order cost and sale value are zeroed. Any other panel number only logs.
    /// </summary>
    public void ReplaceItemsLeftInCartInOriginInventory(int lastPanelPosIn)
    {
        // Buy Screen
        if (lastPanelPosIn == 5)
        {
            Debug.Log("UIManagerScript.ReplaceItemsLeftInCartInOriginInventory. BUY SCREEN. (PRE) Number of items in cart prior to clear: " + shopBuySellCartDisplayScript.activeItemList.Count);

            for (int i = 0; i < shopBuySellCartDisplayScript.activeItemList.Count; i++)
            {
                // Want to put them back into the original inventory
                // Buy screen: second down
                gameDataScript.AddItemToCorrectInventory(shopBuySellCartDisplayScript.activeItemList[i], 2);
            }

            shopBuySellCartDisplayScript.activeItemList.Clear();
            shoppingCartScript.orderCost = 0;
            shoppingCartScript.saleValue = 0;

            Debug.Log("UIManagerScript.ReplaceItemsLeftInCartInOriginInventory. BUY SCREEN. (POST) Number of items in cart prior to clear: " + shopBuySellCartDisplayScript.activeItemList.Count);
            // Sell screen
        }
        else if (lastPanelPosIn == 6)
        {
            Debug.Log("UIManagerScript.ReplaceItemsLeftInCartInOriginInventory. SELL SCREEN. (PRE) Number of items in cart prior to clear: " + shopBuySellCartDisplayScript.activeItemList.Count);

            for (int i = 0; i < shopBuySellCartDisplayScript.activeItemList.Count; i++)
            {
                // Want to put them back into the original inventory
                // sell screen: first down
                gameDataScript.AddItemToCorrectInventory(shopBuySellCartDisplayScript.activeItemList[i], 0);
            }
            shopBuySellCartDisplayScript.activeItemList.Clear();
            shoppingCartScript.orderCost = 0;
            shoppingCartScript.saleValue = 0;

            Debug.Log("UIManagerScript.ReplaceItemsLeftInCartInOriginInventory. SELL SCREEN. (POST) Number of items in cart prior to clear: " + shopBuySellCartDisplayScript.activeItemList.Count);
        }
        else
        {
            Debug.Log("UIManagerScript.ReplaceItemsLeftInCartInOriginInventory. Last panel is not a shop panel");
        }
    }
    #endregion
    #region Inventory UI

    #region Inventory Utilities
    // We want to do this whenever we regenerate an inventory
    // This should be run when:
    // 1. The inventory is populated: switch for : a) Home and b) combat
    // 2. The selected character changes
    // 3. An item is dragged and dropped
    // 3. Any change of setting between 1. and 2.
    public void SwitchHomeInventoryItemType(int itemTypeIn)
    {
        // Stores the filter so a character switch can reapply it. At home both panels read the
        // home stash and the selected ally's inventory. In combat the ground panel keeps its
        // current list and the personal panel reads the current combat character.
        currentInventoryItemType = itemTypeIn;
        uiInputAudioScript.PlayUIPositive();
        // Need to distinguish between the three use cases here:
        if (sceneName == "HomeScene")
        {
            if (itemTypeIn == -1)
            {
                // -1 passes whole inventories to SetAllItemsList; any other value passes one
                // sub-list of that type to SetItemsList.
                homeInventoryDisplayScript.SetAllItemsList(gameDataScript.GetInventory(0), itemTypeIn);
                personalInventoryDisplayScript.SetAllItemsList(gameDataScript.allAlliesContainerList[selectedCharacterPosition].charInventoryList, itemTypeIn);
            }
            else
            {
                // Switch the item types
                homeInventoryDisplayScript.SetItemsList(gameDataScript.GetSubInventory(0, itemTypeIn), itemTypeIn);
                personalInventoryDisplayScript.SetItemsList(gameDataScript.allAlliesContainerList[selectedCharacterPosition].charInventoryList[itemTypeIn], itemTypeIn);
            }
        }
        else
        {
            if (itemTypeIn == -1)
            {
                // In combat the ground panel is given its own active list back, so the filter
                // value changes but the ground items stay where they are.
                homeInventoryDisplayScript.SetItemsList(homeInventoryDisplayScript.activeItemList, itemTypeIn);
                personalInventoryDisplayScript.SetAllItemsList(battleControlScript.currentCharacterScript.charContainer.charInventoryList, itemTypeIn);
            }
            else
            {
                // Switch the item types
                homeInventoryDisplayScript.SetItemsList(homeInventoryDisplayScript.activeItemList, itemTypeIn);
                personalInventoryDisplayScript.SetItemsList(battleControlScript.currentCharacterScript.charContainer.charInventoryList[itemTypeIn], itemTypeIn);
            }
        }
    }

    /// <summary>
    /// Moves everything shown in the personal panel to the home or ground panel, walking from the
    /// end so RemoveAt is safe. At home this is free. In combat each item costs 1 action AP, and
    /// the transfer is refused as a whole if AP is short, unless the level is won.
    /// </summary>
    public void TransferAllItemsFromPersonalInventory()
    {
        uiInputAudioScript.PlayUIPositive();
        Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Method called.");

        // Check for home scene or not
        if (sceneName == "HomeScene")
        {
            Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Is at home");

            if (personalInventoryDisplayScript.isSingleInventory == true)
            {
                Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Personal inv is filtered to single type");
                // Transfer single items in here
                for (int i = personalInventoryDisplayScript.activeItemList.Count - 1; i > -1; i--)
                {
                    // The target display places each item in the inventory list that matches its
                    // type.
                    homeInventoryDisplayScript.PlaceItemInCorrectInventory(personalInventoryDisplayScript.activeItemList[i]);
                    personalInventoryDisplayScript.activeItemList.RemoveAt(i);
                }
            }
            else
            {
                Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Personal inv is filtered to ALL");
                // do for all items in here
                for (int j = personalInventoryDisplayScript.activeAllItemList.Count - 1; j > -1; j--)
                {
                    for (int k = personalInventoryDisplayScript.activeAllItemList[j].Count - 1; k > -1; k--)
                    {
                        homeInventoryDisplayScript.PlaceItemInCorrectInventory(personalInventoryDisplayScript.activeAllItemList[j][k]);
                        personalInventoryDisplayScript.activeAllItemList[j].RemoveAt(k);
                    }
                }
            }
        }
        else
        {
            // At combat scene - need to handle the ap limits
            Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Is in combat");
            if (personalInventoryDisplayScript.isSingleInventory == true)
            {
                Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Personal inv is filtered to single type");
                // Check if the character has sufficient action points
                if ((battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent >= personalInventoryDisplayScript.activeItemList.Count) || victoryDefeatConditionManager.levelWon == true)
                {
                    // Transfer single items in here
                    for (int i = personalInventoryDisplayScript.activeItemList.Count - 1; i > -1; i--)
                    {
                        // In combat 1 AP is deducted for each item moved, even when the level-won
                        // case let the AP check pass.
                        homeInventoryDisplayScript.PlaceItemInCorrectInventory(personalInventoryDisplayScript.activeItemList[i]);
                        personalInventoryDisplayScript.activeItemList.RemoveAt(i);

                        battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent -= 1;
                    }

                    UpdateCombatSceneCharacterCharacterAP();
                }
                else
                {
                    notificationManager.InstantiateCombatNotification("Not Enough AP!");
                    uiInputAudioScript.PlayUINegative();
                }

            }
            else
            {
                Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. Personal inv is filtered to ALL");
                // do for all items in here
                int totalNumberOfItemsToTransferTemp = 0;
                // Counts the items in every type list first, so the AP check covers the whole
                // transfer before anything moves.
                for (int j = personalInventoryDisplayScript.activeAllItemList.Count - 1; j > -1; j--)
                {
                    for (int k = personalInventoryDisplayScript.activeAllItemList[j].Count - 1; k > -1; k--)
                    {
                        totalNumberOfItemsToTransferTemp += 1;
                    }
                }


                // A won level sets the cost check to 0, so the transfer always goes ahead. The
                // loop below still deducts 1 AP per item.
                if (victoryDefeatConditionManager.levelWon == true)
                {
                    totalNumberOfItemsToTransferTemp = 0;
                }

                if (battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent >= totalNumberOfItemsToTransferTemp)
                {
                    // Transfer single items in here
                    for (int j = personalInventoryDisplayScript.activeAllItemList.Count - 1; j > -1; j--)
                    {
                        for (int k = personalInventoryDisplayScript.activeAllItemList[j].Count - 1; k > -1; k--)
                        {
                            homeInventoryDisplayScript.PlaceItemInCorrectInventory(personalInventoryDisplayScript.activeAllItemList[j][k]);
                            personalInventoryDisplayScript.activeAllItemList[j].RemoveAt(k);

                            battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent -= 1;
                        }
                    }

                    // This logs the single-type list count, not the number of items moved by the
                    // all-types loop.
                    Debug.Log("UIManagerScript.TransferAllItemsFromPersonalInventory. All inventory. Reducing " + battleControlScript.currentCharacterScript.charContainer.characterName + " AP by " + personalInventoryDisplayScript.activeItemList.Count);
                    UpdateCombatSceneCharacterCharacterAP();
                }
                else
                {
                    notificationManager.InstantiateCombatNotification("Not Enough AP!");
                    uiInputAudioScript.PlayUINegative();
                }
            }
        }
        // Regenerate inventories and equipped item slots
        RecalculateCurrentCharacterWeightAndUpdateUI();
        // Weight is recomputed and both panels redrawn after either branch, including a refused
        // transfer.
        homeInventoryDisplayScript.RefreshInventory();
        personalInventoryDisplayScript.RefreshInventory();
    }

    /// <summary>
    /// Mirror of TransferAllItemsFromPersonalInventory, from the home or ground panel into the
    /// personal inventory. In combat only the single-list form is used, at 1 AP per item, and a won
    /// level lets the transfer through even without enough AP.
    /// </summary>
    public void TransferAllItemsFromHomeOrGroundToPersonalInventory()
    {
        uiInputAudioScript.PlayUIPositive();
        // Home scene: simple, no restriction
        if (sceneName == "HomeScene")
        {
            if (homeInventoryDisplayScript.isSingleInventory == true)
            {
                // Transfer single items in here
                for (int i = homeInventoryDisplayScript.activeItemList.Count - 1; i > -1; i--)
                {
                    personalInventoryDisplayScript.PlaceItemInCorrectInventory(homeInventoryDisplayScript.activeItemList[i]);
                    homeInventoryDisplayScript.activeItemList.RemoveAt(i);
                }
            }
            else
            {
                // do for all items in here
                for (int j = homeInventoryDisplayScript.activeAllItemList.Count - 1; j > -1; j--)
                {
                    for (int k = homeInventoryDisplayScript.activeAllItemList[j].Count - 1; k > -1; k--)
                    {
                        personalInventoryDisplayScript.PlaceItemInCorrectInventory(homeInventoryDisplayScript.activeAllItemList[j][k]);
                        homeInventoryDisplayScript.activeAllItemList[j].RemoveAt(k);
                    }
                }
            }
        }
        else
        {
            // At combat scene - need to handle the ap limits
            if ((battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent >= homeInventoryDisplayScript.activeItemList.Count) || victoryDefeatConditionManager.levelWon == true)
            {
                // Transfer single items in here
                for (int i = homeInventoryDisplayScript.activeItemList.Count - 1; i > -1; i--)
                {
                    // Items go into the personal inventory list that matches their type.
                    personalInventoryDisplayScript.PlaceItemInCorrectInventory(homeInventoryDisplayScript.activeItemList[i]);
                    homeInventoryDisplayScript.activeItemList.RemoveAt(i);
                    battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent -= 1;
                }

                // Update the character AP after the loop has completed
                UpdateCombatSceneCharacterCharacterAP();
            }
            else
            {
                notificationManager.InstantiateCombatNotification("Not Enough AP!");
                uiInputAudioScript.PlayUINegative();
            }

        }
        // Regenerate inventories and equipped item slots
        RecalculateCurrentCharacterWeightAndUpdateUI();
        homeInventoryDisplayScript.RefreshInventory();
        personalInventoryDisplayScript.RefreshInventory();
    }

    /// <summary>
    /// Only at home, moves every item shown in the shop's main area into the cart list. The order
    /// is then recalculated so the cost or sale value matches the cart.
    /// </summary>
    public void TransferAllItemsFromHomeToShop()
    {
        Debug.Log("UIManagerScript.TransferAllItemsFromHomeToShop. Method called.");
        uiInputAudioScript.PlayUIPositive();
        // Home scene: simple, no restriction
        if (sceneName == "HomeScene")
        {
            if (shopMainAreaDisplayScript.isSingleInventory == true)
            {
                // Transfer single items in here
                for (int i = shopMainAreaDisplayScript.activeItemList.Count - 1; i > -1; i--)
                {
                    // Items are appended to the cart's list directly, not placed by type, since
                    // the cart is one flat list.
                    shopBuySellCartDisplayScript.activeItemList.Add(shopMainAreaDisplayScript.activeItemList[i]);
                    shopMainAreaDisplayScript.activeItemList.RemoveAt(i);
                }
            }
            else
            {
                // do for all items in here
                for (int j = shopMainAreaDisplayScript.activeAllItemList.Count - 1; j > -1; j--)
                {
                    for (int k = shopMainAreaDisplayScript.activeAllItemList[j].Count - 1; k > -1; k--)
                    {
                        shopBuySellCartDisplayScript.activeItemList.Add(shopMainAreaDisplayScript.activeAllItemList[j][k]);
                        shopMainAreaDisplayScript.activeAllItemList[j].RemoveAt(k);
                    }
                }
            }
        }
        // Regenerate inventories and equipped item slots
        shopMainAreaDisplayScript.RefreshInventory();
        shopBuySellCartDisplayScript.RefreshInventory();
        shoppingCartScript.UpdateOrder();
    }


    public void SetTimeUntilShopRegenerates()
    {
        // Hours are the minutes divided by 60 and minutes the remainder; with a whole-number
        // count, 135 reads as 2 HOURS 15 MINUTES.
        timeUntilShopRegeneratesText.text = "NEW INVENTORY IN\n" + gameDataScript.minutesUntilShopRegenerates / 60 + " HOURS " + gameDataScript.minutesUntilShopRegenerates % 60 + " MINUTES";
    }

    /// <summary>
    /// Asks the battle script to collect loot from tiles the player has not searched.
    /// </summary>
    public void StartAutoLoot()
    {
        Debug.Log("UIManagerScript.StartAutoLoot. Method called.");
        uiInputAudioScript.PlayUIPositive();

        battleControlScript.AutoLootTiles();
    }

    /// <summary>
    /// Shows an externally built loot list in the ground panel, as type 0.
    /// </summary>
    public void PassGroundLootInventory(List <Item> groundLootIn)
    {
        homeInventoryDisplayScript.SetItemsList(groundLootIn, 0);
    }

    #endregion Inventory Utilities
    #region Transfer Amount Methods
    /// <summary>
    /// Points the shop's main area at one item type of the home stash (inventory 0).
    /// </summary>
    public void SetShopSellHomeInventoryType(int itemTypeIn)
    {
        shopMainAreaDisplayScript.SetItemsList(gameDataScript.GetSubInventory(0, itemTypeIn), itemTypeIn);
    }

    /// <summary>
    /// Hands the dragged stack and both displays to the stack transfer dialogue. A null object is
    /// only logged, not stopped.
    /// </summary>
    public void OpenItemTransferAmountDialogue(GameObject transferAmountGO, InventoryDisplayScript fromInventory, InventoryDisplayScript toInventory, bool showCostIn)
    {
        Debug.Log("HBS.OpenItemTransferAmountDialogue. Method called");
        if (transferAmountGO == null)
        {
            Debug.Log("HBS.OpenItemTransferAmountDialogue. transfer object is null");
        }
        itemStackTransferScript.PassItemAndInventoryDisplays(transferAmountGO, fromInventory, toInventory, showCostIn);
    }

    /// <summary>
    /// Fills the five utility slots for the selected home ally or the current combat character,
    /// falling back to the first player team member when no combat character is set. Slots below
    /// the character's utility slot limit show an equipped item or a copy of database item 8. Slots
    /// at or past the limit are hidden, except slot 0, which then shows item 8 with the second
    /// display argument false.
    /// </summary>
    public void PopulateEquippedUtilityItemSlots()
    {
        CharacterContainer selectedCharacterContainerTemp;

        if (sceneName == "HomeScene")
        {
            Debug.Log("UIManagerScript.PopulateEquippedUtilityItemSlots. Is at home.");
            selectedCharacterContainerTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition];
        }
        else
        {
            Debug.Log("UIManagerScript.PopulateEquippedUtilityItemSlots. Is in combat.");
            if (battleControlScript.currentCharacterScript == null)
            {
                Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Current Character script is null");
                // Unlike PopulateEquippedItemSlots, this fallback only reads the first team member
                // and does not change battleControlScript.currentCharacterScript.
                selectedCharacterContainerTemp = battleControlScript.playerTeamList[0].charContainer;
            }
            else
            {
                Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Current Character script is NOT null");
                selectedCharacterContainerTemp = battleControlScript.currentCharacterScript.charContainer;
            }
        }


        // Determine this every time to fix the problem where items aren't populated evenly in combat
        selectedCharacterContainerTemp.SetCharacterEquippedUtilityItemsCount(true);

        // The equipped utility item count is refreshed just above, so these two values reflect the
        // items the character carries now.
        int maxUtilitySlotsTemp = selectedCharacterContainerTemp.maxEquippedUtilitySlots;
        int equippedUtilityItemCountTemp = selectedCharacterContainerTemp.equippedUtilityItems.Count;
        Debug.Log("UIManagerScript.PopulateEquippedUtilityItemSlots. Method called for: " + thisCharacterContainer.characterName + " . Utility slots: " + maxUtilitySlotsTemp + " utility items in inventory: " + equippedUtilityItemCountTemp);

        // Five is the number of utility slot objects; for example, a limit of 2 with 1 equipped
        // item shows the item, then item 8, then hides slots 2 to 4.
        for (int i = 0; i < 5; i++)
        {
            // Activate the game objects
            if (i < maxUtilitySlotsTemp)
            {
                // DISPLAY utility item
                utilitySlotsGameObjectList[i].SetActive(true);

                if (i < equippedUtilityItemCountTemp)
                {
                    utilitySlotScriptList[i].thisSlotItem = selectedCharacterContainerTemp.equippedUtilityItems[i];
                    utilitySlotScriptList[i].CreateDisplayObject(true, true);
                }
                else
                {
                    // Blank utility item
                    utilitySlotScriptList[i].thisSlotItem = gameDataScript.itemDataBase.CopyAndReturnItem(8);
                    // Each empty slot gets its own copy of item 8 from the database, not a shared
                    // instance.
                    utilitySlotScriptList[i].CreateDisplayObject(true, true);
                }
            }
            else
            {
                // A character with no utility slots still shows slot 0, built with false as the
                // second argument.
                if (i == 0)
                {
                    utilitySlotScriptList[i].thisSlotItem = gameDataScript.itemDataBase.CopyAndReturnItem(8);
                    utilitySlotScriptList[i].CreateDisplayObject(true, false);
                }
                else
                {
                    // DON'T DISPLAY utility item
                    utilitySlotsGameObjectList[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Clears the slots and then fills display slots 1 to 3 from charSelectedItemsList positions 1
    /// to 3, up to the character's maxEquippedSlots. Position 0 is the fallback for any missing
    /// position: with two items and three slots, slot 1 shows item 1 and slots 2 and 3 show item 0.
    /// The armour slot is filled last, and slot 3 is hidden for a two-slot character.
    /// </summary>
    public void PopulateEquippedItemSlots()
    {
        ClearEquippedItemSlots();

        int maxEquippedItemsTemp = 0;

        // If in home scene display the equipped items of the protagonist
        if (sceneName == "HomeScene")
        {

            // At home the slots show the selected ally; in combat they show the current combat
            // character.
            maxEquippedItemsTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition].maxEquippedSlots;

            Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Is home scene. Populating equipment slots for main character");

            // First Equipped item slot: there is always an item in the first equipped item slot (the unarmed strike)
            for (int i = 1; i < gameDataScript.allAlliesContainerList[selectedCharacterPosition].maxEquippedSlots + 1; i++)
            {
                if (i == 1)
                {
                    bool useFallBackTemp = true;
                    if (gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                    }

                    if (useFallBackTemp == false)
                    {
                        // Display slot 1 takes list position 1 when it exists and position 0
                        // otherwise.
                        equippedSlot1.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[i];
                        equippedSlot1.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot1.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[0];
                        equippedSlot1.CreateDisplayObject(false, true);
                    }
                }
                // Second Equipped item slot: there is always an item in the first equipped item slot (the unarmed strike)
                else if (i == 2)
                {
                    bool useFallBackTemp = true;
                    if (gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                    }

                    if (useFallBackTemp == false)
                    {
                        equippedSlot2.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[i];
                        equippedSlot2.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot2.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[0];
                        equippedSlot2.CreateDisplayObject(false, true);
                    }
                }
                // Third Equipped item slot: there is always an item in the first equipped item slot (the unarmed strike)
                else if (i == 3)
                {
                    bool useFallBackTemp = true;
                    if (gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                        Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Selected item count is <= " + i);
                    }

                    if (useFallBackTemp == false)
                    {
                        equippedSlot3.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[i];
                        equippedSlot3.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot3.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].charSelectedItemsList[0];
                        equippedSlot3.CreateDisplayObject(false, true);
                    }                  
                }
            }
            // The armour slot always shows the character's equipped armour.
            armourSlot.thisSlotItem = gameDataScript.allAlliesContainerList[selectedCharacterPosition].equippedArmor;
            armourSlot.CreateDisplayObject(false, true);
        }
        else
        {

            if (battleControlScript.currentCharacterScript == null)
            {
                Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Current Character script is null");
                // With no current combat character, the first player team member becomes the
                // current character, which changes battle state as well as the display.
                battleControlScript.currentCharacterScript = battleControlScript.playerTeamList[0];
            }

            maxEquippedItemsTemp = battleControlScript.currentCharacterScript.charContainer.maxEquippedSlots;

            // The combat branch follows the same slot rules as the home branch, for the current
            // combat character.
            for (int i = 1; i < battleControlScript.currentCharacterScript.charContainer.maxEquippedSlots + 1; i++)
            {
                Debug.Log("UIManagerScript.PopulateEquippedItemSlots. In combat Populating slots for character: " + battleControlScript.currentCharacterScript.charContainer.characterName);
                if (i == 1)
                {
                    bool useFallBackTemp = true;
                    if (battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                        Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Selected item count is <= " + i);
                    }

                    if (useFallBackTemp == false)
                    {
                        equippedSlot1.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[i];
                        equippedSlot1.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot1.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[0];
                        equippedSlot1.CreateDisplayObject(false, true);
                    }
                }
                // Second Equipped item slot: there is always an item in the first equipped item slot (the unarmed strike)
                else if (i == 2)
                {
                    bool useFallBackTemp = true;
                    if (battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                        Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Selected item count is <= " + i);
                    }

                    if (useFallBackTemp == false)
                    {
                        equippedSlot2.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[i];
                        equippedSlot2.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot2.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[0];
                        equippedSlot2.CreateDisplayObject(false, true);
                    }
                }
                // Third Equipped item slot: there is always an item in the first equipped item slot (the unarmed strike)
                else if (i == 3)
                {
                    bool useFallBackTemp = true;
                    if (battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList.Count > i)
                    {
                        useFallBackTemp = false;
                        Debug.Log("UIManagerScript.PopulateEquippedItemSlots. Selected item count is <= " + i);
                    }

                    if (useFallBackTemp == false)
                    {
                        equippedSlot3.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[i];
                        equippedSlot3.CreateDisplayObject(false, true);
                    }
                    else
                    {
                        equippedSlot3.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.charSelectedItemsList[0];
                        equippedSlot3.CreateDisplayObject(false, true);
                    }
                }
            }
            armourSlot.thisSlotItem = battleControlScript.currentCharacterScript.charContainer.equippedArmor;
            armourSlot.CreateDisplayObject(false, true);
        }

        // Two slots hide the third display slot and three show it. Any other value leaves it as it
        // was. Slot 4 is cleared above but never filled.
        if (maxEquippedItemsTemp == 2)
        {
            equippedSlot3.gameObject.SetActive(false);
        }
        else if (maxEquippedItemsTemp == 3)
        {
            equippedSlot3.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The inventory portrait shows the same character the slots were filled from.
    /// </summary>
    public void SetupInventoryCharacterPortraits()
    {
        if (sceneName == "HomeScene")
        {
            inventoryCharacterPortrait.sprite = gameDataScript.allAlliesContainerList[selectedCharacterPosition].smallPortait;
        }
        else
        {
            inventoryCharacterPortrait.sprite = battleControlScript.currentCharacterScript.charContainer.smallPortait;
        }
    }

    /// <summary>
    /// Clears all four slots, including slot 4, which PopulateEquippedItemSlots never fills.
    /// </summary>
    public void ClearEquippedItemSlots()
    {
        // Clear all equipped item slots
        equippedSlot1.ClearSlotContents();
        equippedSlot2.ClearSlotContents();
        equippedSlot3.ClearSlotContents();
        equippedSlot4.ClearSlotContents();
    }

    #endregion


    #region Cash Display Methods
    /// <summary>
    /// Changes cash through the game data and then refreshes all three cash labels.
    /// </summary>
    public void ReduceCash(int reduceCashBy)
    {
        gameDataScript.ReduceCash(reduceCashBy);
        UpdatePlayerCashLabel();
    }

    public void IncreaseCash(int cashIn)
    {
        gameDataScript.IncreaseCash(cashIn);
        UpdatePlayerCashLabel();
    }

    /// <summary>
    /// The home, city and combat cash labels all show the same euro amount, so any cash change
    /// should end here.
    /// </summary>
    public void UpdatePlayerCashLabel()
    {
        Debug.Log("UIManager.UpdatePlayerCashLabel. Metho called. Cash is: " + gameDataScript.cash);

        cashLabel.text = "€" + gameDataScript.cash;
        cityUICashLabel.text = "€" + gameDataScript.cash;
        combatCashLabel.text = "€" + gameDataScript.cash;
    }

    /// <summary>
    /// Shows the current combat character's remaining action AP on the inventory screen, where item
    /// moves spend it.
    /// </summary>
    public void UpdateCombatSceneCharacterCharacterAP()
    {
        combatInventoryCurrentCharacterAPText.gameObject.SetActive(true);
        combatInventoryCurrentCharacterAPText.text = battleControlScript.currentCharacterScript.charContainer.actionPointsCurrent + "AP";
    }
    #endregion Cash Display Methods
    #region Game Time Methods
    /// <summary>
    /// Home and city clocks both show zero-padded hours and minutes, for example "07:05". The date
    /// shows a two-digit day and the month name.
    /// </summary>
    public void UpdateTimeDisplay()
    {
        timeDisplayText.text = string.Empty + gameDataScript.timeManagerScript.displayHours.ToString("D2") + ":" + gameDataScript.timeManagerScript.displayMinutes.ToString("D2");
        cityTimeDisplayText.text = string.Empty + gameDataScript.timeManagerScript.displayHours.ToString("D2") + ":" + gameDataScript.timeManagerScript.displayMinutes.ToString("D2");
        // Called first because it refreshes displayMonthName before the date labels read it.
        gameDataScript.timeManagerScript.GetDisplayMonthName();
        dateDisplayText.text = string.Empty + gameDataScript.timeManagerScript.displayDayDate.ToString("D2") + " " + gameDataScript.timeManagerScript.displayMonthName;
        cityDateDisplayText.text = string.Empty + gameDataScript.timeManagerScript.displayDayDate.ToString("D2") + " " + gameDataScript.timeManagerScript.displayMonthName;
        Debug.Log("UIManagerScript.UpdateTimeDisplay. Display month is: " + gameDataScript.timeManagerScript.displayMonthName);
    }
    #endregion Game Time Methods
    #region Save and Load Buttons

    /// <summary>
    /// Saving is done entirely by the game data script.
    /// </summary>
    public void HandleSaveButtonPress()
    {
        // Save to file
        gameDataScript.SaveGame();
    }

    /// <summary>
    /// Resets game data before loading, the same order SetupHomeScene uses for a loaded game.
    /// </summary>
    public void HandleLoadButtonPress()
    {
        gameDataScript.InitialiseGameData(true, false);
        gameDataScript.loadSaveManager.LoadGame();
    }

    #endregion Save and Load Buttons
    #region Stats Tab Methods

    #region Tooltip Panel Methods
    /// <summary>
    /// Hides every registered tooltip panel.
    /// </summary>
    public void SwitchOffTooltipPanels()
    {
        for (int i = 0; i < tooltipPanelList.Count; i++)
        {
            tooltipPanelList[i].SetActive(false);
        }
    }
    #endregion

    #region Stat/Skill Tab Button Panel Methods
    /// <summary>
    /// Shows every plus button, then hides those for the stat indexes in maxedStatsIn, so stats
    /// that have stopped being maxed get their button back.
    /// </summary>
    public void SetStatButtonPanelActiveState(bool activeStateIn, List <int> maxedStatsIn)
    {
        // Clear existing hidden plus buttons
        for (int i = 0; i < statButtonPlus.Count; i++)
        {
            statButtonPlus[i].SetActive(true);
        }

        // Hide plus buttons based on maxed stats
        for (int i =0; i < maxedStatsIn.Count; i++)
        {
            statButtonPlus[maxedStatsIn[i]].SetActive(false);
        }
        
        homeSceneStatButtonPanel.SetActive(activeStateIn);
    }

    /// <summary>
    /// Same as the stat version for skill plus buttons, except that the panel state is set before
    /// the buttons are reset.
    /// </summary>
    public void SetSkillButtonPanelActiveState(bool activeStateIn, List <int> maxedSkillsIn)
    {
        homeSceneSkillButtonPanel.SetActive(activeStateIn);

        // Clear existing hidden plus buttons
        for (int i = 0; i < skillPlusButtons.Count; i++)
        {
            skillPlusButtons[i].SetActive(true);
        }

        for (int i = 0; i < maxedSkillsIn.Count; i++)
        {
            skillPlusButtons[maxedSkillsIn[i]].SetActive(false);
        }

    }

    #endregion

    #region Character Select Panel Methods
    /// <summary>
    /// Only at home: the character select panel appears when more than one ally is in the current
    /// level.
    /// </summary>
    public void HandleCharacterSelectPanelState()
    {
        if (sceneName == "HomeScene")
        {
            // Switch On: check the current ally portraits list
            if (gameDataScript.currentLevelAllyList.Count > 1)
            {
                SwitchOnCharacterSelectPanel();
            }
            else
            {
                SwitchOffCharacterSelectPanel();
            }
        }
    }

    public void SwitchOnCharacterSelectPanel()
    {
        characterSelectPanel.SetActive(true);
    }

    public void SwitchOffCharacterSelectPanel()
    {
        characterSelectPanel.SetActive(false);
    }
    #endregion

    #region Crafting Methods
    /// <summary>
    /// Crafting and upgrades remove the need for smiths
    /// </summary>
    public void PassArmourForUpgrade(Item thisArmourIn)
    {
        // Stores the armour for the craft and repair manager; no panel changes here.
        craftAndRepairManager.thisArmourToUpgrade = thisArmourIn;
    }

    /// <summary>
    /// Sets activePanelNo to 2 and shows the crafting panel directly, without going through
    /// ChangeActivePanel. The cart return and the crafting setup there are skipped.
    /// </summary>
    public void PassWeaponForUpgrade(Item thisWeaponIn)
    {
        Debug.Log("UIManagerScript.PassWeaponForUpgrade. Method called. This weapon: " + thisWeaponIn.name + " receipe: " + thisWeaponIn.upgradedItemID);
        activePanelNo = 2;
        HandleEnabledStateOfMainUIPanels(activePanelNo);
        craftAndRepairManager.thisWeaponToUpgrade = thisWeaponIn;
    }

    #endregion

    #region Shopping Methods

    /// <summary>
    /// -1 lists every item type of the main area's current inventory; any other value lists one
    /// type. The inventory comes from thisInventoryType, which the display set for buy or sell
    /// mode.
    /// </summary>
    public void SwitchShopItemType(int itemTypeIn)
    {
        uiInputAudioScript.PlayUIPositive();
        if (itemTypeIn == -1)
        {
            shopMainAreaDisplayScript.SetAllItemsList(gameDataScript.GetInventory(shopMainAreaDisplayScript.thisInventoryType), itemTypeIn);
        }
        else
        {
            // Switch the item types
            shopMainAreaDisplayScript.SetItemsList(gameDataScript.GetSubInventory(shopMainAreaDisplayScript.thisInventoryType, itemTypeIn), itemTypeIn);
        }
    }

    /// <summary>
    /// The cart display shows the shopping cart inventory's first sub-list.
    /// </summary>
    public void PassShoppingCartInventory()
    {
        shopBuySellCartDisplayScript.SetItemsList(gameDataScript.GetSubInventory((int)Enums.inventoryMainTypeEnum.shoppingCartInventory, 0), 0);
    }

    /// <summary>
    /// Points the cart display at the shop sale area inventory instead.
    /// </summary>
    public void PassShopSaleInventory()
    {
        Debug.Log("HBS.PassShopSaleInventory. Method called");
        shopBuySellCartDisplayScript.SetItemsList(gameDataScript.GetSubInventory((int)Enums.inventoryMainTypeEnum.shopSaleAreaInventory, 0), 0);
    }

    /// <summary>
    /// Swaps between buy (5) and sell (6) through ChangeActivePanel, so the cart is emptied back
    /// into its origin on every swap. Called from any other panel, it opens buy.
    /// </summary>
    public void SwitchShopBetweenBuyAndSell()
    {
        if (activePanelNo == 5)
        {
            ChangeActivePanel(6);
        }
        else
        {
            ChangeActivePanel(5);
        }

        SetShopBuySellSwitchButtonText();
    }

    /// <summary>
    /// The button names the other mode, so "SELL ITEMS" shows while buying.
    /// </summary>
    public void SetShopBuySellSwitchButtonText()
    {
        if (activePanelNo == 5)
        {
            shopSwitchBuySellText.text = "SELL ITEMS";
        }
        else
        {
            shopSwitchBuySellText.text = "BUY ITEMS";
        }
    }

    /// <summary>
    /// Level 19 shows a full bar. Below that, the bar is cash put towards the next level divided by
    /// the cost of the current level; for example, 250 of 1000 fills it to 0.25.
    /// </summary>
    public void SetShopLevelTextAndFillBar()
    {
        shopLevelText.text = "SHOP LEVEL: " + gameDataScript.GetShopLevel();
        if (gameDataScript.shopLevel == 19)
        {
            Debug.Log("UIManagerScript.SetShopLevelTextAndFillBar. Shop level is maxed");
            shopFillImage.fillAmount = 1.0f;
        }
        else
        {
            int cashToNextLevel = gameDataScript.cashToIncreaseShopLevelList[gameDataScript.shopLevel];

            float percentComplete = ((float)gameDataScript.cashTowardsNextShopLevel) / ((float)cashToNextLevel);
            shopFillImage.fillAmount = percentComplete;
            Debug.Log("UIManagerScript.SetShopLevelTextAndFillBar. Cash toward next level: " + gameDataScript.cashTowardsNextShopLevel + " required: " + cashToNextLevel + " progress: " + percentComplete + " (" + percentComplete + ")");
        }
    }
    
    

    #endregion
    #endregion
    #endregion

    #region Notification UI Methods

    /// <summary>
    /// Stores and shows the prompt text and opens the prompt canvas.
    /// </summary>
    public void ShowPrompt(string promptIn)
    {
        Debug.Log("UIManagerScript.ShowNotification. Method called. Notification is: " + promptIn);
        promptString = promptIn;
        promptUIText.text = promptString;
        promptCanvas.gameObject.SetActive(true);

    }

    // This method directly sets the notification panel to inactive
    public void HidePromptPanel()
    {
        promptCanvas.gameObject.SetActive(false);
    }
    #endregion

    #region Contractor Encounter Methods
    /// <summary>
    /// Caches the encounter details for the later button press and opens the encounter screen.
    /// </summary>
    public void ShowContractorInterventionScreen(int contractorIDIn, CityMapTileScript targetCityTileIn, int missionTypeIn)
    {
        Debug.Log("UIManagerScript.ShowContractorInterventionScreen. Method called");
        // Pass references
        contractorEncounterTempCityTile = targetCityTileIn;
        contractorEncounterTempContractorID = contractorIDIn;
        contractorEncounterTempMissionType = missionTypeIn;

        // Show the UI
        contractorEncounterUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// Intervening passes the cached contractor and tile to the encounter setup.
    /// </summary>
    public void InterveneInContractorEncounter()
    {
        Debug.Log("UIManagerScript.InterveneInContractorEncounter. Method called");
        contractorEncounterUI.gameObject.SetActive(false);

        gameDataScript.SetupContractorEncounter(contractorEncounterTempContractorID, contractorEncounterTempCityTile);
    }

    // Hide the panel
    public void IgnoreContractorEncounter()
    {
        // Ignoring a surveillance encounter runs the player's surveillance on the tile. Any other
        // mission type starts the mission with only the player team, passing false and -1.
        Debug.Log("UIManagerScript.IgnoreContractorEncounter. Method called. Player chose to ignore contractor encounter. Mission type is : " + contractorEncounterTempMissionType);

        if (contractorEncounterTempMissionType == (int)Enums.MissionTypeEnums.Surveillance)
        {
            contractorEncounterUI.gameObject.SetActive(false);
            // Run the surveillance event
            cityUIScript.RunPlayerSurveillanceOperationOnCityTile();
        }
        else
        {
            contractorEncounterUI.gameObject.SetActive(false);
            // Setup a mission with just the player team
            gameDataScript.SetupPatrolRacketLeaderMission(contractorEncounterTempCityTile, contractorEncounterTempMissionType, false, -1);
        }


    }
    #endregion

    #region Activities UI Methods
    public void SetRestMode()
    {
        isResting = true;
    }

    public void HandleRestTrainButtonPress()
    {
        Rest();
    }


    /// <summary>
    /// Each slider hour is 60 minutes, passed with time passage type 3. The preview text is
    /// refreshed and the character screen reopened afterwards.
    /// </summary>
    public void Rest()
    {

        // Move time forward
        // Heal party members
        PassTime((int)restSlider.value * 60, 3);

        uiInputAudioScript.PlayUIPositive();

        // We need to update the action duration text method again
        UpdateRestDuration();

        ChangeActivePanel(0);
    }

    /// <summary>
    /// Moves the clock forward and applies everything that runs on elapsed minutes: max HP
    /// recovery, injury healing, shop regeneration, raid timers, gang level-ups and facility
    /// building. Completed events are checked last, after every timer has moved.
    /// </summary>
    public void PassTime(int minutesToPassIn, int timePassageTypeIn)
    {
        gameDataScript.timeManagerScript.IncrementMinutes(minutesToPassIn);
        // Restore team members HP
        gameDataScript.RestoreTeamMaxHP(minutesToPassIn, timePassageTypeIn);
        gameDataScript.ReduceCharacterInjuryHealTime(minutesToPassIn, timePassageTypeIn);
        gameDataScript.CountdownMinutesUntilShopRegenerates(minutesToPassIn);
        gameDataScript.CountdownMinutesForRaidCheckAndExpiry(minutesToPassIn);
        gameDataScript.CountdownMinutesUntilGangLevelUps(minutesToPassIn);
        injuryUIManager.RefreshCharacterInjuries(false);
        gameDataScript.facilityDataScript.AdvanceFacilityBuildProgress(minutesToPassIn);
        UpdateTimeDisplay();

        // Runs after the time display is updated, so events see the new time.
        gameDataScript.CheckForCompletedEvents();
    }

    public void UpdateRestTrainDuration()
    {
        UpdateRestDuration();
    }

    /// <summary>
    /// Restored max HP is healing rate plus the facility bonus, times hours, times 2. A rate of 2
    /// with a bonus of 1 over 4 hours shows +24. One hour uses the singular wording.
    /// </summary>
    public void UpdateRestDuration()
    {
        int sliderValueTemp = (int)restSlider.value;
        float healingRateBonusTemp = gameDataScript.facilityDataScript.healingRateBonus;
        if (sliderValueTemp == 1)
        {
            restDurationText.text = "Rest for " + sliderValueTemp + " hour (+" + (gameDataScript.allAlliesContainerList[selectedCharacterPosition].healingRate + healingRateBonusTemp) * 2 + " Max HP Restored)";
        }
        else
        {
            restDurationText.text = "Rest for " + sliderValueTemp + " hours (+" + (gameDataScript.allAlliesContainerList[selectedCharacterPosition].healingRate + healingRateBonusTemp) * sliderValueTemp * 2 + " Max HP Restored)";
        }

        // The end time is the current time plus the slider's hours in minutes.
        restEndTimeText.text = "Ends: " + gameDataScript.timeManagerScript.GetTimeAfterPassedMinutes(sliderValueTemp * 60);
        restButtonText.text = "Rest";
    }

    #endregion

    #region Dialogue UI Methods
    /// <summary>
    /// Reads the saved font size option through ES2 and uses Normal when none is saved; the
    /// dialogue methods pick normal or large panels from it.
    /// </summary>
    public void GetFontSize()
    {
        if (ES2.Exists("Options/FontSizeInt") == true)
        {
            fontSize = ES2.Load<int>("Options/FontSizeInt");
        }
        else
        {
            fontSize = (int)Enums.FontType.Normal;
        }
    }

    /// <summary>
    /// Every dialogue show or hide method acts only on the panel set that matches fontSize, normal
    /// or large.
    /// </summary>
    public void ShowAdvanceDialogueButton()
    {
        if (fontSize == (int)Enums.FontType.Normal)
        {
            advanceDialogueButton.SetActive(true);
        }
        else
        {
            advanceDialogueButtonLarge.SetActive(true);
        }
    }

    public void HideAdvanceDialogueButton()
    {
        if (fontSize == (int)Enums.FontType.Normal)
        {
            advanceDialogueButton.SetActive(false);
        }
        else
        {
            advanceDialogueButtonLarge.SetActive(false);
        }
    }

    /// <summary>
    /// Loads the portrait from a Resources path and puts it on both the normal and the large panel.
    /// </summary>
    public void SetDialogueSpeakerPortrait(string portraitLocationStringIn)
    {
        Sprite tempPortraitSprite = Resources.Load<Sprite>(portraitLocationStringIn);
        dialoguePortraitImage.sprite = tempPortraitSprite;
        dialoguePortraitImageLarge.sprite = tempPortraitSprite;
    }

    /// <summary>
    /// Speaker name and dialogue text are written to both sizes, so switching sizes shows current
    /// text.
    /// </summary>
    public void SetDialogueSpeakerName(string speakerNameIn)
    {
        dialoguePortraitText.text = speakerNameIn;
        dialoguePortraitTextLarge.text = speakerNameIn;
    }

    public void SetDialogueText(string dialogueTextIn)
    {
        dialogueText.text = dialogueTextIn;
        dialogueTextLarge.text = dialogueTextIn;
    }

    /// <summary>
    /// The response panel and the dialogue text take turns in the same space.
    /// </summary>
    public void ShowDialoguePanelHideResponsePanel()
    {
        if (fontSize == (int)Enums.FontType.Normal)
        {
            dialogueResponsePanel.SetActive(false);
            dialogueText.gameObject.SetActive(true);
        }
        else
        {
            dialogueResponsePanelLarge.SetActive(false);
            dialogueTextLarge.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Passes through to the battle script's occupied tile check.
    /// </summary>
    public void PollOccupiedTiles()
    {
        battleControlScript.PollForOccupiedTiles();
    }

    public void ShowResponsePanelHideDialoguePanel()
    {
        if (fontSize == (int)Enums.FontType.Normal)
        {
            dialogueResponsePanel.SetActive(true);
            // This has to be false
            dialogueText.gameObject.SetActive(false);
        }
        else
        {
            dialogueResponsePanelLarge.SetActive(true);
            // This has to be false
            dialogueTextLarge.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Advancing is handled by the battle script's dialogue manager.
    /// </summary>
    public void AdvanceDialogue()
    {
        battleControlScript.dialogueManager.AdvanceDialogue();
    }
    #endregion

    #region Menu UI Methods
    /// <summary>
    /// Closes the main UI and reopens the combat canvas with no delay.
    /// </summary>
    public void SwitchToCombatUI()
    {
        SwitchOffMainUI();
        StartCoroutine(SwitchOnCombatUI(0.0f));
    }

    // Toggle between combat and UI
    public void HandleBackButtonPressInCombatScene(bool checkIfLootContainerShouldBeDestroyed = true)
    {
        // Closes the inventory and character screens in combat. It commits point changes and
        // settles the tile loot container, and destroys any dragged item. Then it checks that the
        // selected item still exists, recalculates movement and status icons, and clears the
        // ground display. The order matters: reachable tiles are updated before the icons, and the
        // ground list is emptied before the combat buttons are redrawn.
        Debug.Log("UIManagerScript.HandleBackButtonPressInCombatScene. Method called");
        // Switch Off Menu UI
        SwitchOffMainUI();
        mainUIActive = false;
        // Switch On Combat UI
        StartCoroutine(SwitchOnCombatUI(0.0f));

        CommitStatPoints();
        CommitSkillPoints();

        // The battle script decides whether the container should be removed or created after the
        // player took or dropped items.
        if (checkIfLootContainerShouldBeDestroyed)
        {
            battleControlScript.CheckIfLootContainerNeedsToBeDestroyed();

            battleControlScript.CheckIfLootContainerNeedsToBeInstantiated();
        }

        // Destroy the dragged UI item
        DestroyItemBeingDragged();

        // A removed item in hand is detected first, before movement and icons are recalculated.
        if (battleControlScript.currentCharacterScript != null)
        {
            // Also do a safety check here to see what items have been removed, and if the active item has been removed
            battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].CheckIfSelectedItemRemoved();
            // Recalculate movement tiles before refreshing inventory, as that re-calculates effect counts
            if (battleControlScript.currentCharacterScript.charContainer.isPlayerControlled == true)
            {
                battleControlScript.currentCharacterScript.UpdateReachableTiles();
            }

            // Swap the all selected items VERY IMPORTANTLY
            ToggleShowAllSelectedItems(true);

            // Status icons are rebuilt only for player-controlled characters, like reachable
            // tiles.
            if (battleControlScript.currentCharacterScript.charContainer.isPlayerControlled == true)
            {
                UpdateCurrentCharacterEffects();
            }
        }


        // Clear out the item lists just in case of duplicate item bug
        if (sceneName != "HomeScene")
        {
            // Clear the inventory display
            Debug.Log("UIManager.HandleBackButtonPress. Clearing active item list (" + homeInventoryDisplayScript.activeItemList.Count + ") and display objects" + homeInventoryDisplayScript.itemDisplayList.Count);
            // The ground list and its display objects are emptied, so the next opening of the
            // inventory starts from the tile's loot and not from the previous view.
            homeInventoryDisplayScript.activeItemList.Clear();
            homeInventoryDisplayScript.ClearItemDisplayList();
            homeInventoryDisplayScript.ClearItemDisplayScriptList();
            battleControlScript.mouseTrackerScript.SetCheckingForInput(true);


            // Update the UI states
            HandleCombatUILeftSideButtons();
            DisplayCurrentlyEquippedItem();
        }

        tooltipManagerScript.DisableAllToolips();
    }

    /// <summary>
    /// Only destroys the static dragged item when a drag handler is registered here.
    /// </summary>
    public void DestroyItemBeingDragged()
    {
        if (activeDragHandler != null)
        {
            Debug.Log("UIManagerScript.HandleBackButtonPressInCombat. There is an active drag handler.");
            Destroy(DragHandler.itemBeingDragged);
        }
    }

    /// <summary>
    /// Hides the main UI before opening the options menu, so the two are not shown together.
    /// </summary>
    public void SwitchOnMenu()
    {
        Debug.Log("UIManagerScript.SwitchOnMenu. Method called");
        mainUI.gameObject.SetActive(false);
        gameOptionsScript.SwitchOnMenuCanvas();
    }

    // Switch to combat method: works from combat and home inventory
    /// <param name="activePanelIn">Changed to int for character paper doll button</param>
    public void SwitchToMainUICombatSceneAndSetActivePanel(int activePanelIn)
    {
        // Ignored while a body part is being targeted. Outside home it also closes selected items
        // and barks, hides the choose perk button, and copies the current tile's loot into the
        // ground panel.
        if (bodyPartTargettingUIScript.isTargettingBodyPart == false)
        {
            // Switch On Main UI
            SwitchOnMainUI();
            HideWeaponUseModeInformation();

            ChangeActivePanel(activePanelIn);
            // Disable combat UI
            if (sceneName != "HomeScene")
            {
                ToggleShowAllSelectedItems(true);
                barkManager.HideBarks();
                choosePerkButton.SetActive(false);
                // The ground loot is copied after the panel opens, so the inventory shows the
                // tile's items.
                GetCurrentCharacterTileLoot();
            }
        }
    }

    /// <summary>
    /// Leaves the city map at home or the combat UI elsewhere, then opens the main UI. If the
    /// character screen is the active panel, its stats are recalculated.
    /// </summary>
    public void SwitchToMainUI()
    {
        uiInputAudioScript.PlayUIPositive();

        if (sceneName == "HomeScene")
        {
            tutorialManager.ExitTutorial();
            cityMapMouseTrackerScript.UnlockCityMapSelectionCube();
            SwitchOffCityUI();
        }
        else
        {
            SwitchOffCombatUI();
        }

        SwitchOnMainUI();

        if (activePanelNo == 0)
        {
            RecalculateCharacterAndUpdateUI();
        }
    }

    // Turns on main UI
    public void SwitchOnMainUI()
    {
        // Also sets mainUIActive; SwitchOffMainUI leaves that flag alone.
        mainUI.gameObject.SetActive(true);
        mainUIActive = true;
    }



    // Turns off main UI
    public void SwitchOffMainUI()
    {
        mainUI.gameObject.SetActive(false);
    }



    /// <summary>
    /// Waits delayIn seconds before activating the combat canvas, so callers can delay it behind a
    /// banner or fade.
    /// </summary>
    public IEnumerator SwitchOnCombatUI(float delayIn)
    {
        yield return new WaitForSeconds(delayIn);

        combatUI.gameObject.SetActive(true);
    }

    // Turns off out UI
    public void SwitchOffCombatUI()
    {
        // In combat scenes, map mouse input is stopped together with the combat UI, so clicks on
        // menus do not reach the map.
        if (sceneName != "HomeScene" && battleControlScript != null)
        {
            battleControlScript.mouseTrackerScript.SetCheckingForInput(false);
        }

        combatUI.gameObject.SetActive(false);
    }
    #endregion

    #region Dialogue UI methods

    public void SwitchOffDialogueUI()
    {
        dialogueCanvas.gameObject.SetActive(false);
    }

    public void SwitchOnDialogueUI()
    {
        dialogueCanvas.gameObject.SetActive(true);
    }

    #endregion

    #region City UI Methods
    /// <summary>
    /// From patrol 3 on, this opens the city map with input, tutorial 8, an automatic reload and
    /// the city tile setup. Patrol 1 starts the second mission and patrol 2 starts the first ally
    /// encounter instead. With 0 patrols nothing happens.
    /// </summary>
    public void SwitchToCityUI()
    {
        if (gameDataScript.numberOfPatrols > 2)
        {
            SwitchOffMainUI();
            SwitchOnCityUI();

            tooltipManagerScript.DisableStaticTooltips();
            tooltipManagerScript.HandleMouseOffStaticTooltip();
            tutorialManager.DisplayTutorial(8);

            gameDataScript.AutomaticallyReloadEquippedWeapons();
            // Call to setup the city ui tile stuff
            cityUIScript.SetupCityUI();

            uiInputAudioScript.PlayUIPositive();
        }
        else if (gameDataScript.numberOfPatrols == 1)
        {
            gameDataScript.StartSecondMission(0);
        }
        else if (gameDataScript.numberOfPatrols == 2)
        {
            gameDataScript.SetupFirstAllyEncounter();
        }
    }

    /// <summary>
    /// Disables city map input and clears cityMapInputAccepted, which ChangeActivePanel checks to
    /// know it is leaving the map. At home it also refreshes the shop countdown.
    /// </summary>
    void SwitchOffCityUI()
    {
        if (cityMapInputHandler != null)

        {
            cityMapInputHandler.enabled = false;
        }

        if (sceneName == "HomeScene")
        {
            SetTimeUntilShopRegenerates();
        }

        cityUI.gameObject.SetActive(false);
        cityMapInputAccepted = false;
    }

    /// <summary>
    /// Enables city map input and sets the flag, resets the deployment type to -1 and shows the
    /// raid banner only while a raid is active.
    /// </summary>
    void SwitchOnCityUI()
    {
        if (cityMapInputHandler != null)
        {
            cityMapInputHandler.enabled = true;
        }
        cityUI.gameObject.SetActive(true);
        cityMapInputAccepted = true;
        tooltipManagerScript.DisableStaticTooltips();

        cityUIScript.SetDeploymentType(-1);

        if (gameDataScript.isRaidActive == true)
        {
            raidObject.gameObject.SetActive(true);
            // The banner names the raiding gang in plural, then the district letter from
            // raidVector.x followed by raidVector.y. For example, a raidVector of (2, 5) gives the
            // letter at index 2 followed by 5.
            raidInformation.text = Enums.gangNameStringsPlural[gameDataScript.raidGang] + " are raiding " + Enums.districtLetters[(int)gameDataScript.raidVector.x] + (int)gameDataScript.raidVector.y+". Mouse over the district and press the raid button at the bottom right to intervene!";
        }
        else
        {
            raidObject.gameObject.SetActive(false);
        }
        cityUIScript.SetEnabledStateOfAllyPanel();
    }

    public void SwitchOffDebriefingCanvas()
    {
        debriefingCanvas.gameObject.SetActive(false);
    }

    public void SwitchOnDebriefingCanvas()
    {
        debriefingCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// An unknown occupying gang hides the danger level behind unknownSprite.
    /// </summary>
    public Sprite ReturnDangerLevelSprite(CityMapTileScript cmtsIn)
    {
        if (cmtsIn.isOccupyingGangKnown == true)
        {
            return dangerLevelSprites[cmtsIn.tileDangerLevel];
        }
        else
        {
            return unknownSprite;
        }
    }

    /// <summary>
    /// Wealth is shown whether or not the gang is known.
    /// </summary>
    public Sprite ReturnWealthLevelSprite(CityMapTileScript cmtsIn)
    {
        return wealthLevelSprites[cmtsIn.tileDifficulty];
    }

    /// <summary>
    /// With a known gang, an occupying gang value of 3 shows sprite 0. Otherwise the level is 1
    /// plus the whole quarters of the crime rate, capped at 3: a rate of 10 gives 1, 30 gives 2,
    /// and 60 or 80 give 3.
    /// </summary>
    public Sprite ReturnCrimeRateSprite(CityMapTileScript cmtsIn)
    {
        if (cmtsIn.isOccupyingGangKnown == true)
        {
            // If the gang is none in the gang: return now and don't do anym ore
            if (cmtsIn.occupyingGang == 3)
            {
                return crimeRateSprites[0];
            }

            float crimeRateActualTemp = cmtsIn.crimeRateActual;

            int maxCrimeLevelTemp = 1 + ((int)(crimeRateActualTemp / 25.0f));

            // Cap the crime rate at three: 50+ is the highest level
            if (maxCrimeLevelTemp > 3)
            {
                maxCrimeLevelTemp = 3;
            }

            return crimeRateSprites[maxCrimeLevelTemp];
        }
        else
        {
            return unknownSprite;
        }
    }

    /// <summary>
    /// Looks up the tile selected on the city map, repairs every character's equipment first if
    /// team auto-repair is on, and then asks game data to set up the mission there.
    /// </summary>
    public void SetupNextMission(int missionTypeIn)
    {
        CityMapTileScript selectedCityTileTemp = gameDataScript.ReturnCityTile(cityUIScript.selectedCityTileX, cityUIScript.selectedCityTileY);

        if (gameDataScript.autoRepairTeamEquipped == true)
        {
            if (GameOptionsScript.playerLogEnabled) Debug.Log("UIManagerScript.SetupNextMission. Auto Repair pre time H: " + gameDataScript.timeManagerScript.displayHours + " M: " + gameDataScript.timeManagerScript.displayMinutes + " current mins: " + gameDataScript.timeManagerScript.currentDayMinutes);
            // Repairs run before the mission is set up; the logs around them record the clock,
            // which repairs may move.
            RepairAllCharactersEquippedItems();
            if (GameOptionsScript.playerLogEnabled) Debug.Log("UIManagerScript.SetupNextMission. Auto Repair post time H: " + gameDataScript.timeManagerScript.displayHours + " M: " + gameDataScript.timeManagerScript.displayMinutes + " current mins: " + gameDataScript.timeManagerScript.currentDayMinutes);
        }

        // Let the game data script know the type of mission to be going on

        gameDataScript.SetupNextMission(selectedCityTileTemp, missionTypeIn);
    }
    #endregion

    #region Game State Switching Methods
    /// <summary>
    /// Leaves character creation only after every stat and skill point is spent. The protagonist's
    /// HP is then set to its maximum before the prologue starts.
    /// </summary>
    public void BeginGame()
    {
        Debug.Log("UIManagerScript.BeginGame. Method called.");
        if (thisCharacterContainer.availableSkillPoints == 0 && thisCharacterContainer.availableStatPoints == 0)
        {
            //set player hp to max
            gameDataScript.allAlliesContainerList[0].hitPointsCurrent = gameDataScript.allAlliesContainerList[0].hitPointsMax;
            StartCoroutine(BeginGameCoroutine());
        }
        else
        {
            uiInputAudioScript.PlayUINegative();
            notificationManager.InstantiateCombatNotification("Spend all Stat and Skill points to proceed!");
        }
    }

    /// <summary>
    /// Sets the prologue cutscene for the protagonist, fades the music over 1.5 s, and fades the
    /// screen in after 0.75 s. About 0.8 s later it loads the Cutscene scene.
    /// </summary>
    IEnumerator BeginGameCoroutine()
    {
        // Set Cutscene details: 0 = prologue scene with 0 = protagonist 
        gameDataScript.SetCutsceneDetails(0, 0);
        // Switch off music
        musicManager.FadeCurrentTrackImmediately(1.5f, 0);
        yield return new WaitForSeconds(0.75f);
        fadeCanvasUIScript.SetupFadeIn(0.75f, 0.0f);
        yield return new WaitForSeconds(0.8f);
        SceneManager.LoadScene("Cutscene");
    }

    /// <summary>
    /// Writes the string "Autosave/" under the key held in Enums.currentLoadFolderFileName through
    /// ES2, and then starts the fade back to home.
    /// </summary>
    public void RestartFromHome()
    {
        ES2.Save("Autosave/", Enums.currentLoadFolderFileName);

        StartCoroutine(RestartMissionFromHomeCoroutine());
    }

    /// <summary>
    /// Destroys the game data object before loading HomeScene, so the home scene finds none and
    /// loads the save as a loaded game.
    /// </summary>
    IEnumerator RestartMissionFromHomeCoroutine()
    {
        fadeCanvasUIScript.SetupFadeIn(0.5f, 0.0f);
        // Switch off music
        musicManager.FadeCurrentTrackImmediately(0.5f, 0);

        yield return new WaitForSeconds(1.0f);

        Destroy(gameDataObjectInstance);

        SceneManager.LoadScene("HomeScene");
    }

    /// <summary>
    /// Loads the home scene directly, without a fade and without destroying game data.
    /// </summary>
    public void ReturnToHomeScene()
    {
        SceneManager.LoadScene("HomeScene");
    }

    #endregion

    #region Contractor UI Methods

    /// <summary>
    /// Destroys the old contractor panels and builds one per non-player ally, parented to the ally
    /// panel. Each panel stores its index in allAlliesContainerList, so later actions can find the
    /// ally.
    /// </summary>
    public void CreateContractorPanels()
    {
        Debug.Log("UIManagerScript.CreateContractorPanels. Method called. Number of elements in all allies: " + gameDataScript.allAlliesContainerList.Count);

        // Clear existing panels
        for (int i = contractorPanelObjectList.Count - 1; i > -1; i--)
        {
            Destroy(contractorPanelObjectList[i]);
        }

        contractorPanelScriptList.Clear();
        for (int i = 0; i < gameDataScript.allAlliesContainerList.Count; i++)
        {
            if (gameDataScript.allAlliesContainerList[i].isPlayerCharacter == false)
            {
                GameObject temp = Instantiate(contractorPanelPrefab);
                temp.transform.SetParent(allyPanel.transform, false);
                ContractorPanelScript tempScript = temp.GetComponent<ContractorPanelScript>();
                tempScript.uiManagerScript = this;
                tempScript.positionInAllAlliesList = i;
                tempScript.ConfigureContractorPanel(gameDataScript.allAlliesContainerList[i]);

                contractorPanelObjectList.Add(temp);
                contractorPanelScriptList.Add(tempScript);
            }
        }
    }

    /// <summary>
    /// Asks each contractor panel to refresh itself.
    /// </summary>
    public void UpdateContractorPanels()
    {
        for (int i = 0; i < contractorPanelScriptList.Count; i++)
        {
            contractorPanelScriptList[i].UpdateContractorPanels();
        }
    }

    /// <summary>
    /// Makes the given ally the displayed character and redraws its stats, slots, portraits and
    /// inventory with the remembered item filter. At home the default weapon, lethality and
    /// auto-repair labels are refreshed as well.
    /// </summary>
    public void SetPositionOfDisplayCharacterInAllAlliesList(int newPositionIn)
    {
        selectedCharacterPosition = newPositionIn;
        thisCharacterContainer = gameDataScript.allAlliesContainerList[newPositionIn];
        RecalculateCharacterAndUpdateUI();
        // Switch Scrollbars to top
        inventoryHomeInventoryScrollbar.value = 1.0f;
        inventoryPersonalInventoryScrollbar.value = 1.0f;
        PopulateEquippedItemSlots();
        PopulateEquippedUtilityItemSlots();
        SwitchHomeInventoryItemType(currentInventoryItemType);
        if (sceneName == "HomeScene")
        {
            UpdateDefaultWeaponLabel();
            UpdateLethalityLabel();
            UpdateAutoRepairText();
        }
    }

    #region Character Switcher Methods
    /// <summary>
    /// Contractor view keeps only top buttons 0, 1 and 10 and hides every other top button.
    /// </summary>
    public void HandleButtonStateForContractorViewMode()
    {
        for (int i = 0; i < homeUITopButtons.Count; i++)
        {
            if (i != 0 && i != 1 && i != 10)
            {
                homeUITopButtons[i].SetActive(false);
            }
            else
            {
                homeUITopButtons[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Switches by contractor ID, not list index, then refreshes the portrait and weight. The perk
    /// or injury view is refreshed if it is open.
    /// </summary>
    public void SwitchToCharacterAtPosition(int characterIDIn)
    {
        int characterPosInAllAlliesList = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(characterIDIn);

        SetPositionOfDisplayCharacterInAllAlliesList(characterPosInAllAlliesList);
        SetupInventoryCharacterPortraits();
        RecalculateCurrentCharacterWeightAndUpdateUI();

        if (isViewingPerks == true)
        {
            UpdatePerksForCurrentCharacter();
        }
        else if (isViewingInjuries == true)
        {
            injuryUIManager.RefreshCharacterInjuries(true);
        }
    }

    /// <summary>
    /// At home only, commits pending points and moves to the next ally, wrapping from the last back
    /// to 0. With three allies, position 2 goes to 0.
    /// </summary>
    public void SwitchToNextCharacter()
    {
        if (sceneName == "HomeScene")
        {
            CommitSkillPoints();
            CommitStatPoints();
            // The position is turned into an ID and back into a position through the game data
            // lookup before the display is updated.
            if (selectedCharacterPosition < gameDataScript.allAlliesContainerList.Count - 1)
            {
                selectedCharacterPosition += 1;

                int newSelectedCharacterIDTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition].contractorID;

                int newPositionFromCharacterIDTemp = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(newSelectedCharacterIDTemp);

                SetPositionOfDisplayCharacterInAllAlliesList(newPositionFromCharacterIDTemp);
            }
            else
            {
                selectedCharacterPosition = 0;

                int newSelectedCharacterIDTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition].contractorID;

                int newPositionFromCharacterIDTemp = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(newSelectedCharacterIDTemp);

                SetPositionOfDisplayCharacterInAllAlliesList(newPositionFromCharacterIDTemp);
            }
            SetupInventoryCharacterPortraits();
            RecalculateCurrentCharacterWeightAndUpdateUI();

            if (isViewingPerks == true)
            {
                UpdatePerksForCurrentCharacter();
            }
            else if (isViewingInjuries == true)
            {
                injuryUIManager.RefreshCharacterInjuries(true);
            }
        }
    }

    /// <summary>
    /// At home only, commits pending points and moves to the previous ally, wrapping from 0 to the
    /// last position.
    /// </summary>
    public void SwitchToPreviousCharacter()
    {
        if (sceneName == "HomeScene")
        {
            CommitSkillPoints();
            CommitStatPoints();
            if (selectedCharacterPosition == 0)
            {
                Debug.Log("UIManagerScript.SwitchToPreviousCharacter. Current pos: " + selectedCharacterPosition);
                selectedCharacterPosition = gameDataScript.allAlliesContainerList.Count - 1;

                int newSelectedCharacterIDTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition].contractorID;

                int newPositionFromCharacterIDTemp = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(newSelectedCharacterIDTemp);

                SetPositionOfDisplayCharacterInAllAlliesList(newPositionFromCharacterIDTemp);
            }
            else
            {
                selectedCharacterPosition -= 1;

                int newSelectedCharacterIDTemp = gameDataScript.allAlliesContainerList[selectedCharacterPosition].contractorID;

                int newPositionFromCharacterIDTemp = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(newSelectedCharacterIDTemp);

                SetPositionOfDisplayCharacterInAllAlliesList(newPositionFromCharacterIDTemp);
            }
            SetupInventoryCharacterPortraits();
            RecalculateCurrentCharacterWeightAndUpdateUI();

            if (isViewingPerks == true)
            {
                UpdatePerksForCurrentCharacter();
            }
            else if (isViewingInjuries == true)
            {
                injuryUIManager.RefreshCharacterInjuries(true);
            }
        }
    }

    /// <summary>
    /// Hides the inventory character panel and the character screen's next and previous buttons,
    /// used in combat and character creation.
    /// </summary>
    public void HideNextLastCharacterButtons()
    {
        invSelectedCharacterPanel.SetActive(false);
        charScreenLastCharButton.SetActive(false);
        charScreenNextCharButton.SetActive(false);
    }

    /// <summary>
    /// Shows the home-only repair, reload and unload panels along with the inventory character
    /// panel.
    /// </summary>
    public void ShowHomeOnlyRepairReloadPanel()
    {
        invSelectedCharacterPanel.SetActive(true);
        homeRepairReloadPanel.SetActive(true);
        homeUnloadAllPanel.SetActive(true);
    }

    public void ShowNextLastCharacterPerkScreenButtons()
    {
        perkScreenLastCharButton.SetActive(true);
        perkScreenNextCharButton.SetActive(true);
    }

    public void HideNextLastCharacterPerkScreenButtons()
    {
        perkScreenLastCharButton.SetActive(false);
        perkScreenNextCharButton.SetActive(false);
    }

    public void ShowNextLastCharacterInjuryScreenButtons()
    {
        injuriesScreenLastCharButton.SetActive(true);
        injuriesScreenNextCharButton.SetActive(true);
    }

    public void HideNextLastCharacterInjuryScreenButtons()
    {
        injuriesScreenLastCharButton.SetActive(false);
        injuriesScreenNextCharButton.SetActive(false);
    }
    #endregion
    #endregion

    #region Character Screen UI Methods

    /// <summary>
    /// Locks stat changes only once no stat points remain, then redraws the character, which hides
    /// the stat buttons.
    /// </summary>
    public void LockStatChanges()
    {
        if (thisCharacterContainer.availableStatPoints < 1)
        {
            Debug.Log("UIManagerScript.LockStatChanges.Method called. Stat points locked.");
            lockStatChanges = true;
            GetAndDisplayProtagonistData();
        }
        else
        {
            Debug.Log("UIManagerScript.LockStatChanges.Method called. Start points still available, not locking stat changes");
        }
    }

    /// <summary>
    /// Prepares the protagonist in game data and displays allAlliesContainerList[0] for creation.
    /// </summary>
    public void StartCharacterCreation()
    {
        gameDataScript.PrepareMainCharacterForCharacterCreation();
        thisCharacterContainer = gameDataScript.allAlliesContainerList[0];
        RecalculateCharacterAndUpdateUI();
    }

    /// <summary>
    /// At home or in creation the displayed character is the ally at selectedCharacterPosition. In
    /// combat it is the current combat character.
    /// </summary>
    public void GetAndDisplayProtagonistData()
    {
        Debug.Log("UIManagerScript.GetAndDisplayProtagonistData. Number of elements in gamedata.allalliescontainer: " + gameDataScript.allAlliesContainerList.Count);
        if (sceneName == "HomeScene" || sceneName == "NewCampaignScene")
        {
            thisCharacterContainer = gameDataScript.allAlliesContainerList[selectedCharacterPosition];
        }
        else
        {
            thisCharacterContainer = battleControlScript.currentCharacterScript.charContainer;
        }
        RecalculateCharacterAndUpdateUI();
    }

    /// <summary>
    /// Writes the typed name straight to the container and refreshes the name and level fields.
    /// </summary>
    public void UpdateCharacterNameInput(string charName)
    {
        thisCharacterContainer.characterName = charName;
        PopulateBasicCharacterFields();
    }

    #region Attribute and Skill Methods
    /// <summary>
    /// Recalculates the character's derived values through game data, sets which plus buttons
    /// appear and which perk button shows, then redraws the character screen.
    /// </summary>
    public void RecalculateCharacterAndUpdateUI()
    {
        gameDataScript.RecalculateCharacter(thisCharacterContainer, true);

        // Handle Button States
        if (thisCharacterContainer.availableStatPoints > 0)
        {
            // Stats whose base value has reached the game's maximum stat level get their plus
            // button hidden.
            List <int> maxedStatsTemp = new List<int>();
            for (int i = 0; i < thisCharacterContainer.charStatsList.Count; i++)
            {
                if (thisCharacterContainer.charStatsList[i].baseStatValue >= gameDataScript.maxStatLevel)
                {
                    maxedStatsTemp.Add(i);
                }
            }


            // Pass the list here
            SetStatButtonPanelActiveState(true, maxedStatsTemp);
        }
        else
        {
            // With no stat points left, the stat panel is hidden only after LockStatChanges has
            // run.
            if (lockStatChanges == true)
            {
                homeSceneStatButtonPanel.SetActive(false);
            }
        }

        if (thisCharacterContainer.availableSkillPoints > 0)
        {
            List <int> maxedSkillListTemp = new List<int>();
            for (int i = 0; i < thisCharacterContainer.charSkillList.Count; i++)
            {
                // A skill counts as maxed when base plus gained value reaches the maximum skill
                // level.
                if (thisCharacterContainer.charSkillList[i].baseSkillValue + thisCharacterContainer.charSkillList[i].gainedSkillValue >= gameDataScript.maxSkillLevel)
                {
                    maxedSkillListTemp.Add(i);
                    Debug.Log("UIManager.RecalculateCharacterAndUpdateUI. Skill " + i + " is maxed. Value: " + (thisCharacterContainer.charSkillList[i].baseSkillValue + thisCharacterContainer.charSkillList[i].gainedSkillValue) + " Max: " + gameDataScript.maxSkillLevel);
                }
            }
            SetSkillButtonPanelActiveState(true, maxedSkillListTemp);
        }

        // Logic for choose / view perk button
        if (thisCharacterContainer.availablePerkPoints > 0)
        {
            // Choosing a perk is offered only at home, while the view perk button hides whenever
            // points are available, whatever the scene.
            if (sceneName == "HomeScene")
            {
                choosePerkButton.SetActive(true);
            }
            viewPerkButton.SetActive(false);
        }
        else
        {
            choosePerkButton.SetActive(false);
            viewPerkButton.SetActive(true);
        }

        UpdateCharacterUI();
    }

    // UI Methods
    public void UpdateCharacterUI()
    {
        // Fills the text fields, progress bars and portraits. Outside character creation it also
        // shows perk points and refreshes injuries without redrawing the panel.
        PopulateBasicCharacterFields();
        PopulateStatAmountFields();
        PopulateDerivedStatFields();
        PopulateSkillAmountFields();
        SetLevelUpProgressBar();
        SetSkillProgressBarLength();

        currentCharacterFullIllustration.sprite = thisCharacterContainer.fullCharacterPortrait;
        perkScreenCharacterPortrait.sprite = thisCharacterContainer.fullCharacterPortrait;
        injuryUIManager.characterPortrait.sprite = thisCharacterContainer.fullCharacterPortrait;

        if (sceneName != "NewCampaignScene")
        {
            ShowAvailablePerkPoints();
            injuryUIManager.RefreshCharacterInjuries(false);
        }
    }

    public void PopulateBasicCharacterFields()
    {
        nameText.text = thisCharacterContainer.characterName.ToUpper();
        levelText.text = " Level: " + thisCharacterContainer.characterLevel;
        PopulateReputationField();
    }

    /// <summary>
    /// The player character shows reputation and allies show their relationship. Both map a value
    /// from -50 to 50 onto the bar: -50 fills 0, 0 fills 0.5 and 50 fills 1.
    /// </summary>
    public void PopulateReputationField()
    {
        // Player character
        if (thisCharacterContainer.isPlayerCharacter == true)
        {
            float tempReputationOutOf100 = gameDataScript.GetReputation();
            reputationPosName.text = "Reputation: " + gameDataScript.GetReputationString() + " (" + tempReputationOutOf100.ToString("f1") + ")";
            reputationPosBar.fillAmount = (tempReputationOutOf100 + 50.0f) / 100.0f;
        }
        // Ally
        else
        {
            float tempAllyRelationship = thisCharacterContainer.reputation;

            // The relationship string is read with the unclamped position, before the clamp to 0
            // to 4 below.
            int tempRelationshipPosition = gameDataScript.GetRelationshipPosition(thisCharacterContainer);

            string tempRelationshipString = gameDataScript.relationshipStrings[tempRelationshipPosition];

            Debug.Log("UIManagerScript.PopulateReputationField. Method called. " + thisCharacterContainer.characterName + " relationship pos: " + tempRelationshipPosition + " relationship: " + tempAllyRelationship);

            if (tempRelationshipPosition < 0)
            {
                tempRelationshipPosition = 0;
            }
            else if (tempRelationshipPosition > 4)
            {
                tempRelationshipPosition = 4;
            }

            reputationPosBar.gameObject.SetActive(true);
            reputationPosName.gameObject.SetActive(true);

            reputationPosBar.fillAmount = (tempAllyRelationship + 50.0f) / 100.0f;
            reputationPosName.text = "Relationship: " + tempRelationshipString + " (" + tempAllyRelationship.ToString("f1") + ")";
        }
    }

    /// <summary>
    /// Shows unspent stat points and each stat's final value string.
    /// </summary>
    public void PopulateStatAmountFields()
    {
        // Skill and stat screen UI
        availablePrimaryStatsText.text = thisCharacterContainer.availableStatPoints.ToString();
        utilityStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Utility);
        powerStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Prowess);
        leadershipStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Leadership);
        instinctStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Instinct);
        fleetnessStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Fleetness);
        toughnessStatAmountText.text = thisCharacterContainer.GetFinalStatValueString((int)Enums.charStatsEnum.Toughness);

    }

    /// <summary>
    /// Character creation shows full HP of the maximum. The other scenes show current over maximum
    /// HP.
    /// </summary>
    public void PopulateDerivedStatFields()
    {
        if (sceneName == "NewCampaignScene")
        {
            currentHPText.text = thisCharacterContainer.hitPointsMax.ToString("F0") + "/" + thisCharacterContainer.hitPointsMax.ToString("F0"); 
        }
        else if (sceneName == "HomeScene")
        {
            currentHPText.text = thisCharacterContainer.hitPointsCurrent.ToString("F0")
                                  + "/" + thisCharacterContainer.hitPointsMax.ToString("F0");
        }
        else
        {
            currentHPText.text = thisCharacterContainer.hitPointsCurrent.ToString("F0")
                                  + "/" + thisCharacterContainer.hitPointsMax.ToString("F0");
        }

        // We call this here in case the protagonist is wearing superior armour, and they have gained levels
        thisCharacterContainer.equippedArmor.UpdateArmourCurrentProtection();

        // Max HP shows the current maximum, after penalties, over the base maximum.
        maxHPText.text = "  Max HP: " + thisCharacterContainer.GetCurrentMaxHP().ToString("F0") + "/" + thisCharacterContainer.hitPointsMax.ToString("F0");
        healingRateText.text = "  Healing Rate: " + thisCharacterContainer.healingRate + " + " + gameDataScript.facilityDataScript.healingRateBonus;
        resilienceText.text = "  Resilience: " + thisCharacterContainer.resilience + "%";
        apPerTurnText.text = "  AP Per Turn: " + thisCharacterContainer.actionPointsPerTurn;
        maxAPText.text = "  Max AP: " + thisCharacterContainer.actionPointsMax;
        meleeDamageBonusText.text = "  HTH Damage Bonus: " + thisCharacterContainer.meleeDamageBonus.ToString("f1");
        bluntDamagePercentText.text = "  Blunt Damage: " + (thisCharacterContainer.bluntDamagePercent * 100).ToString("f1") + "%";
        bladedDamagePercentText.text = "  Bladed Damage: " + (thisCharacterContainer.bladedDamagePercent * 100).ToString("f1") + "%";
        maxThrowRangeText.text = "  Throwing Range: " + thisCharacterContainer.maxThrowRange;
        initiativeText.text = "  Initiative: " + thisCharacterContainer.initiative;
        // Armour class is shown as evasion plus the armour's current class, which is refreshed
        // just above.
        evasionText.text = "  Armour Class: " + thisCharacterContainer.evasion + " + " + thisCharacterContainer.equippedArmor.currentArmourClass;
        criticalChanceText.text = "  Crit Chance: " + thisCharacterContainer.criticalChance.ToString("F1") + "%";
        carryWeightText.text = "  Max Weight: " + thisCharacterContainer.carryWeightMax + " LBS";
        commandText.text = "  Command: " + thisCharacterContainer.command;
        commandRadiusText.text = "  Influence Radius: " + thisCharacterContainer.commandRadius + "m";
        commandBonusText.text = "  Command CTH Bonus: " + thisCharacterContainer.commandBonus + "%";
    }

    /// <summary>
    /// Shows unspent skill points and each skill's final value by enum index.
    /// </summary>
    public void PopulateSkillAmountFields()
    {
        // Skill and stat screen UI
        availableSkillPointsText.text = string.Empty + thisCharacterContainer.availableSkillPoints;
        meleeSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.CloseCombat].finalSkillValue;

        firearmSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Firearms].finalSkillValue;
        throwingSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Explosives].finalSkillValue;
        bypassSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Bypass].finalSkillValue;
        craftingSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Crafting].finalSkillValue;
        medicineSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Medicine].finalSkillValue;

        tradeSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Trade].finalSkillValue;
        presenceSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Presence].finalSkillValue;
        surveillanceSkillAmountText.text = string.Empty + thisCharacterContainer.charSkillList[(int)Enums.charSkillsEnum.Surveillance].finalSkillValue;
    }

    /// <summary>
    /// Level 35 and above shows a full bar. Below that, the bar is the game's shared count of skill
    /// gains towards the next level divided by what this character's level needs.
    /// </summary>
    public void SetLevelUpProgressBar()
    {
        if (thisCharacterContainer.characterLevel >= 35)
        {
            characterLevelProgressBar.fillAmount = 1.0f;
        }
        else
        {
            // Get the amount so far
            int skillGainsSoFar = gameDataScript.skillGainsTowardNextLevel;

            // Get the amount for the next level up
            int skillGainsRequired = gameDataScript.GetSkillGainsRequiredForCharacterLevelUp(thisCharacterContainer.characterLevel);

            // Obviously this is not accurate, but is a close enough approximation --- main point is the player knows they're close or far away
            float percentage = ((float)skillGainsSoFar) / ((float)skillGainsRequired);

            characterLevelProgressBar.fillAmount = percentage;
        }
    }

    /// <summary>
    /// Each bar shows the skill's progress to its next level, divided by the requirement that
    /// skillData lists for the current base plus gained value.
    /// </summary>
    public void SetSkillProgressBarLength()
    {
        for (int i = 0; i < thisCharacterContainer.charSkillList.Count; i++)
        {
            int currentPlusBaseTemp = thisCharacterContainer.charSkillList[i].gainedSkillValue + thisCharacterContainer.charSkillList[i].baseSkillValue;
            float skillToNextLevelGainTemp = (float)thisCharacterContainer.charSkillList[i].skillToNextLevelAmount;
            float skillToNextLevelRequiredTemp = (float)gameDataScript.skillData[currentPlusBaseTemp];

            float percentageTemp = skillToNextLevelGainTemp / skillToNextLevelRequiredTemp;
            skillProgressBarList[i].fillAmount = percentageTemp;
        }
    }

    /// <summary>
    /// Zeroes the stat change counters, so points spent so far can no longer be refunded. When
    /// achievements are available, it also unlocks the matching achievement for any stat whose
    /// final value is exactly 12.
    /// </summary>
    public void CommitStatPoints()
    {
        primaryStatChangeList = new List <int>() { 0, 0, 0, 0, 0, 0 };

        if (SteamAchievements.instance != null)
        {
            for (int i = 0; i < thisCharacterContainer.charStatsList.Count; i++)
            {
                if (thisCharacterContainer.charStatsList[i].finalStatValue == 12)
                {
                    if (i == (int)Enums.charStatsEnum.Utility)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_22);
                    }
                    else if (i == (int)Enums.charStatsEnum.Prowess)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_23);
                    }
                    else if (i == (int)Enums.charStatsEnum.Leadership)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_24);
                    }
                    else if (i == (int)Enums.charStatsEnum.Instinct)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_25);
                    }
                    else if (i == (int)Enums.charStatsEnum.Fleetness)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_26);
                    }
                    else if (i == (int)Enums.charStatsEnum.Toughness)
                    {
                        SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_27);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spends one stat point on a stat whose base value is below 15 and records it so it can be
    /// undone before the next commit. At home, raising stat index 5 also restores current HP.
    /// </summary>
    public void IncreaseStat(int statToIncreaseIn)
    {
        Debug.Log("HomeBaseScript.IncreaseStat. Method called.");
        if (thisCharacterContainer.availableStatPoints > 0 && thisCharacterContainer.charStatsList[statToIncreaseIn].baseStatValue < 15)
        {
            uiInputAudioScript.PlayUIPositive();
            thisCharacterContainer.charStatsList[statToIncreaseIn].baseStatValue += 1;
            thisCharacterContainer.availableStatPoints -= 1;
            primaryStatChangeList[statToIncreaseIn] += 1;

            // Hardcoded
            if ((statToIncreaseIn == 5) && (sceneName == "HomeScene"))
                thisCharacterContainer.RestoreCurrentHP();

            RecalculateCharacterAndUpdateUI();
        }
        else
        {
            uiInputAudioScript.PlayUINegative();
        }
    }

    /// <summary>
    /// During character creation a stat can go down to minStatLevel (3), with the point refunded.
    /// Elsewhere only points added since the last commit can be taken back.
    /// </summary>
    public void DecreaseStat(int statToDecreaseIn)
    {
        if (sceneName == "NewCampaignScene")
        {
            if (thisCharacterContainer.charStatsList[statToDecreaseIn].baseStatValue > minStatLevel)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.charStatsList[statToDecreaseIn].baseStatValue -= 1;
                thisCharacterContainer.availableStatPoints += 1;
                primaryStatChangeList[statToDecreaseIn] -= 1;

                RecalculateCharacterAndUpdateUI();
            }
            else
            {
                uiInputAudioScript.PlayUINegative();
            }
        }
        else
        {
            if (primaryStatChangeList[statToDecreaseIn] > 0)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.charStatsList[statToDecreaseIn].baseStatValue -= 1;
                thisCharacterContainer.availableStatPoints += 1;
                primaryStatChangeList[statToDecreaseIn] -= 1;

                RecalculateCharacterAndUpdateUI();
            }
            else
            {
                uiInputAudioScript.PlayUINegative();
            }
        }
    }

    /// <summary>
    /// Zeroes the skill change counters, so skill points spent so far become permanent.
    /// </summary>
    public void CommitSkillPoints()
    {
        skillChangeList = new List <int>() { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    }

    /// <summary>
    /// Spends one skill point on a skill below the maximum skill level and records it for undo.
    /// </summary>
    public void IncreaseGainedSkill(int skillPosToIncrease)
    {
        if (thisCharacterContainer.availableSkillPoints > 0)
        {
            Skill tempSkill = thisCharacterContainer.charSkillList[skillPosToIncrease];
            if ((tempSkill.baseSkillValue + tempSkill.gainedSkillValue) < gameDataScript.maxSkillLevel)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.availableSkillPoints -= 1;
                thisCharacterContainer.charSkillList[skillPosToIncrease].gainedSkillValue += 1;
                skillChangeList[skillPosToIncrease] += 1;
                RecalculateCharacterAndUpdateUI();
            }
            else
            {
                uiInputAudioScript.PlayUINegative();
            }
        }
        else
        {
            uiInputAudioScript.PlayUINegative();
        }
    }

    /// <summary>
    /// During character creation any gained skill value can be refunded. Elsewhere only points
    /// added since the last commit can be.
    /// </summary>
    public void DecreaseGainedSkill(int skillPosToDecrease)
    {
        if (sceneName == "NewCampaignScene")
        {
            if (thisCharacterContainer.charSkillList[skillPosToDecrease].gainedSkillValue > 0)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.charSkillList[skillPosToDecrease].gainedSkillValue -= 1;
                thisCharacterContainer.availableSkillPoints += 1;
                RecalculateCharacterAndUpdateUI();
            }
            else
            {
                uiInputAudioScript.PlayUINegative();
            }
        }
        else
        {
            if (skillChangeList[skillPosToDecrease] > 0)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.charSkillList[skillPosToDecrease].gainedSkillValue -= 1;
                thisCharacterContainer.availableSkillPoints += 1;
                skillChangeList[skillPosToDecrease] -= 1;
                RecalculateCharacterAndUpdateUI();
            }
            else
            {
                uiInputAudioScript.PlayUINegative();
            }
        }
    }
    #endregion

    #region Perk Methods

    /// <summary>
    /// Rebuilds the perk list for the displayed character and shows the first perk, then updates
    /// the points text and the header.
    /// </summary>
    public void UpdatePerksForCurrentCharacter()
    {
        // 1. Clear the list variables
        ClearAvailablePerkNumberAndDisplayObjectList();

        // 2. Loop through the perk list, and store the position of all matching ID's in the perk container
        GetSelectedPerkOwnershipList();

        // 3. Loop through the position of matching perk number
        DisplayRequestedOwnershipTypePerks();

        // 4. Display the first perk the default type
        if (perkNumberList.Count > 0)
            DisplayIndividualPerk(perkNumberList[0]);

        // Also update the available perk points
        perkScreenAvailablePerkPointsText.text = "PERK POINTS: " + thisCharacterContainer.availablePerkPoints.ToString();

        SetCurrentPerkTypeHeader();
    }

    /// <summary>
    /// Shows the displayed character's unspent perk points on the character screen.
    /// </summary>
    public void ShowAvailablePerkPoints()
    {
        availablePerkPointsText.text = thisCharacterContainer.availablePerkPoints.ToString();
    }

    /// <summary>
    /// Sets the perk type filter (-1 for all) and rebuilds the perk list.
    /// </summary>
    public void SetPerkFilterTypeAndUpdatePerks(int perkFilterTypeIn)
    {
        perkTypeFilter = perkFilterTypeIn;

        uiInputAudioScript.PlayUIPositive();
        UpdatePerksForCurrentCharacter();
    }

    /// <summary>
    /// Empties the perk number list and destroys the perk button objects.
    /// </summary>
    public void ClearAvailablePerkNumberAndDisplayObjectList()
    {
        // Clear the lists
        perkNumberList.Clear();
        for (int i = availablePerkDisplayObjects.Count - 1; i >= 0; i--)
        {
            Destroy(availablePerkDisplayObjects[i]);
        }
    }
    #endregion

    #region Perk Owner Methods
    // For Perk Screen Header
    public enum PerkOwnershipType
    {
        /// <summary>
        /// Values 0 to 2 line up with perkOwnershipTypeStrings and
        /// currentlyViewingPerkOwnershipType.
        /// </summary>
        Available, Owned, Unavailable
    };

    /// <summary>
    /// Switches between available, owned and unavailable perks, redraws the list and scrolls to the
    /// top. The add perk button can only show for the available view.
    /// </summary>
    public void SetPerkOwnershipTypeToView(int perkOwnershipTypeIn)
    {
        Debug.Log("UIManagerScript.CyclePerkOwnershipType. Method called.");

        uiInputAudioScript.PlayUIPositive();

        currentlyViewingPerkOwnershipType = perkOwnershipTypeIn;

        GetSelectedPerkOwnershipList();
        DisplayRequestedOwnershipTypePerks();

        if (currentlyViewingPerkOwnershipType == (int)PerkOwnershipType.Available)
        {
            CheckIfAddPerkButtonShouldBeDisplayed();
        }
        else
        {
            addPerkButton.SetActive(false);
        }
        SetCurrentPerkTypeHeader();
        perkScrollbar.value = 1.0f;
    }

    /// <summary>
    /// The add perk button shows only while the displayed character has perk points to spend.
    /// </summary>
    public void CheckIfAddPerkButtonShouldBeDisplayed()
    {
        // CheckButton Panel
        if (thisCharacterContainer.availablePerkPoints > 0)
        {
            addPerkButton.SetActive(true);
        }
        else
        {
            addPerkButton.SetActive(false);
        }
    }

    /// <summary>
    /// With no filter the header reads, for example, "ALL OWNED PERKS". With a filter it reads the
    /// ownership word, the perk type and "PERKS".
    /// </summary>
    public void SetCurrentPerkTypeHeader()
    {
        Debug.Log("UIManagerScript.SetCurrentPerkTypeHeader. Method called. Current perk ownership type: " + currentlyViewingPerkOwnershipType);
        if (perkTypeFilter == -1)
        {
            perkOwnershipTypeHeader.text = "ALL " + perkOwnershipTypeStrings[currentlyViewingPerkOwnershipType] + " PERKS";
        }
        else
        {
            perkOwnershipTypeHeader.text = perkOwnershipTypeStrings[currentlyViewingPerkOwnershipType] + " " + Enums.perkTypeStrings[perkTypeFilter] + " PERKS";
        }
    }

    /// <summary>
    /// Indexed by currentlyViewingPerkOwnershipType, in the same order as PerkOwnershipType.
    /// </summary>
    private List<string> perkOwnershipTypeStrings = new List<string>()
    {
        "AVAILABLE", "OWNED", "UNAVAILABLE"
    };

    /// <summary>
    /// Asks the perk data for the character's perk numbers of the viewed ownership type, and checks
    /// the add button when viewing available perks.
    /// </summary>
    public void GetSelectedPerkOwnershipList()
    {
        // Clear the perk list
        perkNumberList.Clear();
        // Generate the list
        perkNumberList = gameDataScript.perkDataScript.GetPerkNumberListByOwnershipType(thisCharacterContainer, currentlyViewingPerkOwnershipType);
        // Show the Add Perk Button (if available perks type)
        if (currentlyViewingPerkOwnershipType == (int)PerkOwnershipType.Available)
        {
            CheckIfAddPerkButtonShouldBeDisplayed();
            
        }
    }

    /// <summary>
    /// Builds a button for each listed perk that passes the type filter. Each button carries its
    /// perk number and this manager, and is not marked as owned.
    /// </summary>
    public void DisplayRequestedOwnershipTypePerks()
    {
        // Clear the display
        for (int i = 0; i < availablePerkDisplayObjects.Count; i++)
        {
            Destroy(availablePerkDisplayObjects[i]);
        }

        // Loop through the list
        bool canBeDisplayed = false;
        for (int i = 0; i < perkNumberList.Count; i++)
        {
            if (perkTypeFilter == -1)
            {
                canBeDisplayed = true;
            }
            else if (gameDataScript.perkDataScript.perkList[perkNumberList[i]].perkType == perkTypeFilter)
            {
                canBeDisplayed = true;
            }
            else
            {
                canBeDisplayed = false;
            }

            if (canBeDisplayed == true)
            {
                GameObject temp = Instantiate(availablePerkDisplayButtonPrefab);
                PerkDisplayButtonScript tempScript = temp.GetComponent<PerkDisplayButtonScript>();
                if (tempScript == null)
                {
                    Debug.Log("UIManagerScript.DisplayAllAvailablePerks. temp perk display button is null");
                }
                if (gameDataScript == null)
                {
                    Debug.Log("UIManagerScript.DisplayAllAvailablePerks. game data script is null");
                }
                tempScript.thisButtonText.text = gameDataScript.perkDataScript.perkList[perkNumberList[i]].perkName.ToUpper();
                tempScript.thisPerkNumber = perkNumberList[i];
                tempScript.uiManagerScript = this;
                tempScript.isOwnedPerk = false;
                temp.transform.SetParent(availablePerkDisplayPanel.transform, false);

                // After each button is added, the first perk in the list is shown in the detail
                // view.
                availablePerkDisplayObjects.Add(temp);

                // Pass the first ensuing perk ID into the individual perk display method
                DisplayIndividualPerk(perkNumberList[0]);
            }
        }
    }
    #endregion

    #region Individual Perk Methods
    /// <summary>
    /// Fills the detail view with the name, requirements, effect and use type: 0 passive, 1
    /// activated, anything else unlocks an attack. It records the perk so the add button grants
    /// this one.
    /// </summary>
    public void DisplayIndividualPerk(int perkNoIn)
    {
        perkSelectionNameText.text = (gameDataScript.perkDataScript.perkList[perkNoIn].perkName).ToUpper();
        perkInformationText.text = "<color=cyan>Requirements:</color> " + gameDataScript.perkDataScript.GetPerkRequirementString(perkNoIn) + "\n";
        perkInformationText.text += "<color=cyan>Effect:</color> " + gameDataScript.perkDataScript.perkList[perkNoIn].perkEffect + "\n";

        if (gameDataScript.perkDataScript.perkList[perkNoIn].perkUseType == 0)
        {
            perkInformationText.text += "<color=cyan>Type:</color> Passive Bonus";
        }
        else if (gameDataScript.perkDataScript.perkList[perkNoIn].perkUseType == 1)
        {
            perkInformationText.text += "<color=cyan>Type:</color> Activated Ability";
        }
        else
        {
            perkInformationText.text += "<color=cyan>Type:</color> Unlocks Attack";
        }

        // A cost of -1 marks a perk without an AP cost; any other value adds AP cost and cooldown
        // lines.
        if (gameDataScript.perkDataScript.perkList[perkNoIn].activePerkAPCost != -1)
        {
            perkInformationText.text += "\n" + "<color=cyan>AP Cost:</color> " + gameDataScript.perkDataScript.perkList[perkNoIn].activePerkAPCost + "\n" +
                "<color=cyan>Cooldown:</color> " + gameDataScript.perkDataScript.perkList[perkNoIn].activePerkCooldownTurns + " turns";
        }
        

        perkDescriptionText.text = gameDataScript.perkDataScript.perkList[perkNoIn].perkDescription;

        // This passes the info at this moment in time: doesn't change
        selectedPerkNumber = perkNoIn;
    }

    /// <summary>
    /// Grants selectedPerkNumber by setting its flag in charPerkList, spending a point and applying
    /// its one-off bonus, then rebuilds the list. At home, perk 44 sets three equipped slots and
    /// perk 76 returns two more points. In combat the granting code reads the selected combat
    /// character's container, while the checks after it read thisCharacterContainer.
    /// </summary>
    public void AddPerkToCharacter()
    {
        Debug.Log("UIManagerScript.AddPerkToCharacter. Method called. Selected Perk number is: " + selectedPerkNumber);

        if (sceneName == "HomeScene")
        {
            if (thisCharacterContainer.availablePerkPoints > 0)
            {
                uiInputAudioScript.PlayUIPositive();
                thisCharacterContainer.charPerkList[selectedPerkNumber] = true;
                thisCharacterContainer.availablePerkPoints -= 1;

                gameDataScript.perkDataScript.AddPerkPermanentOnceOffBonus(thisCharacterContainer, gameDataScript.perkDataScript.perkList[selectedPerkNumber]);

                // Hardcoded fix for Combat Rigging
                if (selectedPerkNumber == 44)
                {
                    // Perk 44 sets the equipped slot limit to 3, which PopulateEquippedItemSlots
                    // uses to show the third slot.
                    thisCharacterContainer.maxEquippedSlots = 3;
                    Debug.Log("UIManagerScript.AddPerkToCharacter. Has picked combat rigging. Attempting to increasing slots for " + thisCharacterContainer.characterName + " to 3: result: " + thisCharacterContainer.maxEquippedSlots);
                }
                else if (selectedPerkNumber == 76)
                {
                    // Perk 76 adds two perk points after its own point was spent, and only in the
                    // home branch.
                    thisCharacterContainer.availablePerkPoints += 2;
                }

                ClearAvailablePerkNumberAndDisplayObjectList();
                GetSelectedPerkOwnershipList();
                DisplayRequestedOwnershipTypePerks();
                Debug.Log("UIManagerScript.AddPerkToCharacter. Perk number is " + selectedPerkNumber);
            }
            // At home the add button state is updated even when no point was spent.
            if (thisCharacterContainer.availablePerkPoints > 0)
            {
                addPerkButton.SetActive(true);
            }
            else
            {
                addPerkButton.SetActive(false);
            }
        }
        else
        {
            // Combat Scene
            if (battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer.availablePerkPoints > 0)
            {
                // In combat the perk is written to the selected combat character's container.
                uiInputAudioScript.PlayUIPositive();
                battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer.charPerkList[selectedPerkNumber] = true;
                battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer.availablePerkPoints -= 1;

                gameDataScript.perkDataScript.AddPerkPermanentOnceOffBonus(battleControlScript.characterScriptList[battleControlScript.selectedCharacterListPosition].charContainer, gameDataScript.perkDataScript.perkList[selectedPerkNumber]);

                ClearAvailablePerkNumberAndDisplayObjectList();
                GetSelectedPerkOwnershipList();
                DisplayRequestedOwnershipTypePerks();

                // Want to set the active perk indices
                if (thisCharacterContainer.hasActivePerks == false)
                {
                    // Active perk detection runs only while the container reports no active perks,
                    // so a newly learned active perk can be found.
                    thisCharacterContainer.CheckForActivePerks();
                }

                if (thisCharacterContainer.availablePerkPoints > 0)
                {
                    addPerkButton.SetActive(true);
                }
                else
                {
                    addPerkButton.SetActive(false);
                }
            }
        }

        // Runs after either branch, even when no perk was granted, so having 44 selected always
        // sets three slots here.
        if (selectedPerkNumber == 44)
        {
            thisCharacterContainer.maxEquippedSlots = 3;
        }

        perkScreenAvailablePerkPointsText.text = "PERK POINTS: " + thisCharacterContainer.availablePerkPoints.ToString();
    }


    // New back button for individual perk display
    public void SwitchFromIndividualToPerkListPanel()
    {
        // Returns from the single perk view to the list.
        perkIndividualDisplayPanel.SetActive(false);
        perkListPanel.SetActive(true);
    }
    #endregion

    /// <summary>
    /// This method transfers items from the home inventory into the character inventories
    /// This method also handles items that the player has upgraded and is currently equipped
    /// </summary>
    public void HandleAutomaticReload()
    {
        // Reloading is done by game data; the reload sound plays afterwards whatever the result.
        Debug.Log("UIManagerScript.HandleAutomaticReload. Method called.");
        gameDataScript.AutomaticallyReloadEquippedWeapons();
        uiInputAudioScript.PlayReloadSoundEffect();
    }

    /// <summary>
    /// Passes straight through to game data to unload the firearms in the home stash.
    /// </summary>
    public void HandleRemoveAmmoFromFirearmsInHomeInventory()
    {
        gameDataScript.RemoveAmmoFromFirearmsInHomeInventory();
    }

    /// <summary>
    /// Repairs the displayed character's equipment; passing null repairs every character's.
    /// </summary>
    public void RepairThisCharactersEquippedItems()
    {
        gameDataScript.ProcessRepairEquipmentRequest(thisCharacterContainer);
    }

    public void RepairAllCharactersEquippedItems()
    {
        gameDataScript.ProcessRepairEquipmentRequest(null);
    }

    // Default weapons:
    public void ToggleDefaultWeapon()
    {
        // Toggles the default weapon of the displayed character by contractor ID and refreshes its
        // label.
        gameDataScript.ToggleDefaultWeapon(thisCharacterContainer.contractorID);
        UpdateDefaultWeaponLabel();
    }

    /// <summary>
    /// The label shows "Unarmed" when melee is the default and "Slot 1" otherwise.
    /// </summary>
    public void UpdateDefaultWeaponLabel()
    {
        if (gameDataScript.IsMeleeDefaultWeapon(thisCharacterContainer.contractorID))
        {
            defaultWeaponText.text = "Default: Unarmed";
        }
        else
        {
            defaultWeaponText.text = "Default: Slot 1";
        }
    }

    /// <summary>
    /// Toggles default lethality for the displayed character and refreshes the label.
    /// </summary>
    public void ToggleDefaultLethality()
    {
        gameDataScript.ToggleLethalityDefault(thisCharacterContainer.contractorID);
        UpdateLethalityLabel();
    }

    public void UpdateLethalityLabel()
    {
        if (gameDataScript.IsLethalDefault(thisCharacterContainer.contractorID))
        {
            lethalityText.text = "Lethal";
        }
        else
        {
            lethalityText.text = "Non Lethal";
        }
    }

    /// <summary>
    /// Toggles the team-wide auto repair flag that SetupNextMission checks, then refreshes its
    /// label.
    /// </summary>
    public void ToggleTeamAutoRepair()
    {
        gameDataScript.ToggleAutoRepairTeamEquipped();
        UpdateAutoRepairText();
    }

    public void UpdateAutoRepairText()
    {
        if (gameDataScript.autoRepairTeamEquipped == true)
        {
            autoRepairTeamEquippedText.text = "Auto Repair Team Equipped: On";
        }
        else
        {
            autoRepairTeamEquippedText.text = "Auto Repair Team Equipped: Off";
        }
    }
    #endregion
    #endregion
    #endregion

    #region Utility Methods
    /// <summary>
    /// Random.Range with integers excludes the upper bound, so the roll is 1 to 100. A roll
    /// succeeds when the chance is strictly greater: 30 succeeds on rolls 1 to 29, and 0 or less
    /// never succeeds.
    /// </summary>
    public bool CheckIfRollSucceeds(int chanceOutOf100In)
    {
        int randomNumberTemp = Random.Range(1, 101);
        if (chanceOutOf100In > randomNumberTemp)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // Exit the game
    public void ExitApplication()
    {
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }
    #endregion

    #region Unit Test Methods
    /// <summary>
    /// Test helper that puts every combat character into test mode.
    /// </summary>
    public void SetAllCharactersInTestMode()
    {
        for (int i = 0; i < battleControlScript.characterScriptList.Count; i++)
        {
            battleControlScript.characterScriptList[i].isInTestMode = true;
        }
    }

    /// <summary>
    /// Test helper that sets cover level parameter 1 on every criminal team member's movement
    /// script.
    /// </summary>
    public void CrouchAllHostiles()
    {
        for (int i = 0; i < battleControlScript.criminalTeamList.Count; i++)
        {
            battleControlScript.criminalTeamList[i].characterMovementScript.SetCoverLevelParameter(1);
        }
    }

    /// <summary>
    /// Test helper that sets cover level parameter 0 on every criminal team member.
    /// </summary>
    public void StandAllHostiles()
    {
        for (int i = 0; i < battleControlScript.criminalTeamList.Count; i++)
        {
            battleControlScript.criminalTeamList[i].characterMovementScript.SetCoverLevelParameter(0);
        }
    }

    /// <summary>
    /// Test helper that moves the first criminal to its next selected-item position. The position
    /// wraps to 0 once it passes the list count.
    /// </summary>
    public void SwitchHostileEquipment()
    {
        int temp = battleControlScript.criminalTeamList[0].selectedEquippedItemPos;

        temp++;

        if (temp > battleControlScript.criminalTeamList[0].charContainer.charSelectedItemsList.Count)
        {
            temp = 0;
        }

        battleControlScript.criminalTeamList[0].SwitchToWeaponAtPos(temp);
    }

    /// <summary>
    /// Test helper that drops every criminal's current HP to 1.
    /// </summary>
    public void TestReduceEnemyHealthToOne()
    {
        for (int i = 0; i < battleControlScript.criminalTeamList.Count; i++)
        {
            battleControlScript.criminalTeamList[i].charContainer.hitPointsCurrent = 1.0f;
        }
    }

    /// <summary>
    /// Test helper that turns on the aiming animation parameter for every criminal, with a delay of
    /// 0.
    /// </summary>
    public void TestSetAimingBoolsTrue()
    {
        for (int i = 0; i < battleControlScript.criminalTeamList.Count; i++)
        {
            battleControlScript.criminalTeamList[i].characterMovementScript.SetIsAimingAnimationParameter(true, 0.0f);
        }
    }

    /// <summary>
    /// Diagnostic pass-through to the map data's fire tile check.
    /// </summary>
    public void PollFireTiles()
    {
        battleControlScript.mapDataScript.PollForFireTiles();
    }

    // Diagnostic function that puts the occupied tiles into the console
    public void PollForOccupiedTiles()
    {
        // Diagnostic pass-through to the map data's occupied tile check.
        battleControlScript.mapDataScript.PollForOccupiedTiles();
    }

    /// <summary>
    /// Test preset that sets the protagonist's six base stats and nine gained skills directly and
    /// zeroes the unspent points. It bypasses IncreaseStat and the change lists, then redraws the
    /// character.
    /// </summary>
    public void SetMeleeBuild()
    {
        uiInputAudioScript.PlayUIPositive();
        // Primary stats
        gameDataScript.allAlliesContainerList[0].charStatsList[0].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[1].baseStatValue = 6;
        gameDataScript.allAlliesContainerList[0].charStatsList[2].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[3].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[4].baseStatValue = 5;
        gameDataScript.allAlliesContainerList[0].charStatsList[5].baseStatValue = 5;
        gameDataScript.allAlliesContainerList[0].availableStatPoints = 0;
        // Skill Points
        gameDataScript.allAlliesContainerList[0].charSkillList[0].gainedSkillValue = 12;
        gameDataScript.allAlliesContainerList[0].charSkillList[1].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[2].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[3].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[4].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[5].gainedSkillValue = 3;
        gameDataScript.allAlliesContainerList[0].charSkillList[6].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[7].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[8].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].availableSkillPoints = 0;

        RecalculateCharacterAndUpdateUI();
    }

    /// <summary>
    /// Test preset that differs from the melee one in which stat gets 6 and which skill gets 12; it
    /// also zeroes unspent points and redraws.
    /// </summary>
    public void SetRangedBuild()
    {
        uiInputAudioScript.PlayUIPositive();

        gameDataScript.allAlliesContainerList[0].charStatsList[0].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[1].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[2].baseStatValue = 3;
        gameDataScript.allAlliesContainerList[0].charStatsList[3].baseStatValue = 6;
        gameDataScript.allAlliesContainerList[0].charStatsList[4].baseStatValue = 5;
        gameDataScript.allAlliesContainerList[0].charStatsList[5].baseStatValue = 5;
        gameDataScript.allAlliesContainerList[0].availableStatPoints = 0;

        //Skill Points
        gameDataScript.allAlliesContainerList[0].charSkillList[0].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[1].gainedSkillValue = 12;
        gameDataScript.allAlliesContainerList[0].charSkillList[2].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[3].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[4].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[5].gainedSkillValue = 3;
        gameDataScript.allAlliesContainerList[0].charSkillList[6].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[7].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].charSkillList[8].gainedSkillValue = 0;
        gameDataScript.allAlliesContainerList[0].availableSkillPoints = 0;

        RecalculateCharacterAndUpdateUI();
    }
    #endregion
}
