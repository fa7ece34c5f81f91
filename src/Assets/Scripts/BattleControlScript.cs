using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This script should be on the CombatArenaControl GameObject. This script houses all key information & logic for a combat arena - what elements are 
/// in the arena, what the human player is currently doing
/// </summary>
public partial class BattleControlScript : MonoBehaviour
{


    #region Components & Objects
    public ScriptReferenceScript scriptReferenceScript;
    public MapDataScript mapDataScript;
    public PathFindingScript pathFindingScript;
    public ReachableTilesScript reachableTileScript;
    public GameObject mainCamera;
    public TimeOfDayWeatherScript timeOfDayWeatherScript;
    public GameObject timeOfDayWeatherObject;
    public CameraControlScript cameraControlScript;
    public GameDataScript gameDataScript;
    public GameObject UIManagerObject;
    public UIManagerScript uiManagerScript;
    public MeleeAnimationData meleeAnimationData;
    public MouseTrackerScript mouseTrackerScript;
    public MouseMapScript mouseMapScript;
    public DialogueManager dialogueManager;
    public GameObject cursorSelectionCubeGameObject;
    public CTHDisplayObjectScript cthDisplayObjectScript;
    public ConfigurationProps configurationProps;
    public BattleControlAudio battleControlAudio;
    public MusicManagerSingle musicManagerScript;
    public GameObject musicManagerObject;
    public BattleDialogueScript battleDialogueScript;
    public DrawPathScript drawPathScript;
    public MissionData currentLevelMissionData;
    public CharacterInfoPanelScript charInfoPanelScript;
    public CharacterInfoPanelScript thrownWeaponFreeAimCTHPanelScript;
    public OverwatchManager overwatchManager;
    public InteractableEnvironmentObjectManager ieoManagerScript;
    public Sprite cashSprite;


    public List<int> missionLootIds = new List<int>();
    public List<int> missionLootQuantity = new List<int>();
    public List<int> dialogueConditions = new List<int>();

    public GameObject charOnFireParticles;

    public GameObject lootContainerPrefab;
    public GameObject fixedLootContainerPrefab;

    public List<Vector4> enemySpeakerStartTiles = new List<Vector4>();
    public GameObject reachableTileWithUseModePrefab;
    public GameObject reachableTileNoUseModePrefab;
    public int lastPlacedReachableNoUseMode;
    public int lastPlacedReachableWithUseMode;
    public GameObject mapBoundaryPrefab;
    public GameObject bulletPrefab;
    public GameObject grenadePrefab;
    public GameObject charHandWeaponObject;
    public GameObject activeAlliedCharacterParticleDisplay;
    public GameObject activeEnemyCharacterParticleDisplay;
    public GameObject enemyFleeIndicatorPrefab;
    public GameObject oneHandRangedLeftHandPos;
    public GameObject battleSFXPrefab;
    public LineRenderer bulletTrailPrefab;
    public GameObject timeOfDayWeatherObjectPrefab;
    public GameObject bulletRicochetPrefab;

    public GameObject combatDialoguePrefab; // Physical element, created at runtime, that holds combat dialogue

    public GameObject bloodPrefab;
    public GameObject bulletBloodPrefab;
    public GameObject deathBloodPrefab;
    public GameObject additionalTargetCTHDisplayPrefab;
    public GameObject coneOfFirePrefab;
    public GameObject strafeLocationMarker;
    public GameObject commandRadiusPrefab;
    public GameObject standardFloatingTextPrefab;
    public GameObject oilPaintFloatingTextPrefab;



    public Color enemySelectedCharacterColour;
    #endregion


    public bool instantiateOBGeometry;
    public int tempMapSizeX;
    public int tempMapSizeZ;
    public int currentCharacterID;
    public List<CharacterMainScript> criminalsUnawareOfPlayers;
    public bool areAllEnemiesAwareOfPlayer;
    public bool isInteriorLevel;


    public int timeInHours;
    public int weatherCondition;
    public int rainIntensity;
    public float gangGlobalDamageMultiplier = 1f;




    public bool skipPostMissionDialogue;
    public int cashGainedFromMission;




    // User game input stuff

    public bool isInDialogue;
    public bool allowUseModeChange; // True when the player is dragging an item, this disables the usage/movement mode from changing
    public bool userGameInputLocked; // True when the game is waiting for game events to complete, then the game accepts user input once events are complete
    public float timeUntilUserInputAccepted;
    public bool userGameInputAccepted = true; // True if the game is accepting user input

    public bool isPlayerTurn;
    public bool isDuel;
    public bool canEndTurn;
    public bool isEndTurnLogicProcessing;




    public int playerCharacterCurrentMoveAPCost;
    public int playerCharacterCurrentActionAPCost;






    public bool hasNewPathfindingRequest;
    public float latestPathRequestTime;



    // Perk stuff that needs to be accessed in any number of scripts
    public bool usingActivePerk;
    public int activePerkNumber; // 0 = Fear Reduction, 1 = Standfast, 2 = Only Cowards

    public bool playerGetsFreeTacticalDelay;
    public bool playerTeamHasFearReduction;
    public bool playerTeamHasPreventiveMedicine;



    public bool antiKillingAlliesAcceptLethality;



    public bool hasASurvivalistBeenKilled;


    public int playerTeamLeaderCTHBonus;
    public float playerTeamLeaderCTHRadius;

    public int criminalTeamLeaderCTHBonus;
    public float criminalTeamLeaderCTHRadius;




    //SPAWN POINT STUFF:

    // Spawn points for players & criminals, this is for teams of six not five but some levels
    //are made for 4 characters
    public List<Vector3> playerStartTiles;    // Four arrays for setting up levels with normal starting positions
    public List<Vector3> altStartPosition;
    public List<Vector3> playerExitTiles;     // Maps can have multiple exit points if u wish		


    // Recreated on level startup from data in MissionData.cs
    public List<Vector3> enemyStartTiles;
    public List<Vector3> enemySpawnTiles;
    public List<Vector3> additionalEnemyStartTiles;
    public int fleeTestTiles;
    public List<Vector3> enemyExitTiles;

    // In escort/assassinate missions the contractor has a specific start position
    public Vector3 contractorStartTile;

    public bool updateFullCoverTilesAfterEnemyKO;


    // EscortMissionCond stuff
    public CharacterMainScript escortCharacterMainScript;



    #region Escape Mission Stuff
    public int numberOfEnemySpawnAreas;
    public int escortSpawnTilesPerGroup;
    public int totalEscapingEnemies;
    public int escapingEnemiesStopped;
    public int escapeMissionLootingLevel;


    public int fledEnemiesCount;
    public bool hasEnemyJustFled;
    #endregion



    public int noEnemiesKilled;
    public int noEnemiesDisabled;
    public float reputationChangeThisLevel;
    public bool gangLieutenantEliminated; // Reduces area's *order* when victory is scored
    public bool gangLieutenantAssassinated; // Like lieutenant eliminated but produces fewer reinforcements during level
    public bool gangLeaderEliminated;

    // The below help us set an accurate end of level report summary.
    public string eliminatedGangLeaderName;
    public Sprite eliminatedGangLeaderPortrait;
    public bool racketDestroyed; // Represents whether the racket was destroyed. Will just remain false in some scenarios as we only need to know if they destroy it.
    public List<RacketBonus> racketBonusList = new List<RacketBonus>();




    public float reputationChange; // Holds net change in reputation statistic over level
    public float crimeRateDrop; // Holds the crime rate drop the player has achieved in this level, if any

    public float damageDealt; // Holds a count of all damage player has dealt during level
    public float damageTaken; // Holds a count of all damage player has taken during level

    public List<GameObject> reachableTilePlusUseModePool;
    public List<GameObject> reachableTileNoUseModePool;
    public int numberOfPathDisplayObjectsUsed;
    public Vector3 defaultPathDisplayObjectPosition = new Vector3(0f, 100f, 0f);
    public Vector2 thisCombatArenaGridPos;
    public List<int> criminalIDsToRemoveFromTile;
    public int turnNumber;

    public int additionalMissionTimeMinutes;


    public bool isInCombat;
    public int turnsUntilSpawningBegins = 1;
    public int maxEnemySpawnsPerTurn = 1;
    public int numberOfCharactersExpectedToEmbark;
    public int currentNumberOfCharactersEmbarked;
    public List<CharacterMainScript> characterScriptList;
    public List<CharacterMainScript> playerTeamList;
    public List<CharacterMainScript> criminalTeamList;

    public CharacterMainScript currentCharacterScript;
    public int selectedCharacterListPosition;

    public List<Item> unfoundDroppedItems = new List<Item>();
    public List<Item> additionalLootList = new List<Item>();


    public int lastSpawnedEnemyPosition;
    public int numberOfEnemiesSpawned;
    public int numberOfEnemiesSpawnedSinceInitialDeployment;
    public bool areAdditionalEnemiesAvailableToBeSpawned;

    /// <summary>
    /// -1 means not yet set, so a value of 0 or more comes from a loaded save.
    /// </summary>
    public int playerTeamSquadLeaderPosition = -1; // Initially set to -1 so we know whether this was set from save or not on load.
    public int criminalTeamSquadLeaderPosition = -1;




    public GameObject player;

    // *The grid position of the mouse pointer
    public Vector2 selectedUnitGridPosition;
    public TileScript selectedTile;
    private int mouseGridPosX;
    private int mouseGridPosY;

    public Transform cameraTargetObject;

    public bool oneShotPreventCameraMovement;
    public bool oilPaintFilterActive;



    // GUI STUFF
    public GUISkin battleGUISkin; // the GUI attached to this object
    public bool showGameGUI; // bool used to turn off the GUI, we don't want it running when we prompt the user to select new settings

    private float repChangeForEnemyKilled = -0.3f;
    private float repChangeForEnemyDisabled = 0.1f;


    public List<MeleeAnimation> orthagonalUnarmedAnimations;
    public List<MeleeAnimation> diagonalUnarmedAnimations;
    public List<MeleeAnimation> ortagonalTwoHandedMeleeAnimations;
    public List<MeleeAnimation> diagonalTwoHandedMeleeAnimations;
    public List<MeleeAnimation> orthagonalOneHandedMeleeAnimations;
    public List<MeleeAnimation> diagonalOneHandedMeleeAnimations;

    //Pathfinding stuff
    public List<Vector2> adjacentTilesList;

    public int unfoundDroppedCash;


    /// <summary>
    /// Each cardinal cover arc spans 135 degrees and neighbouring arcs overlap by 45 degrees. North
    /// starts at 292.5, peaks at 0 and ends at 67.5, so it wraps past 360; east starts at 22.5,
    /// inside the north arc, which puts diagonal angles in two arcs.
    /// </summary>
    private float northCoverBeginAngle = 292.5f;
    private float northCoverMaxCoverAngle = 0f;
    private float northCoverEndAngle = 67.5f;

    private float eastCoverBeginAngle = 22.5f;
    private float eastCoverMaxCoverAngle = 90f;
    private float eastCoverEndAngle = 157.5f;

    private float southCoverBeginAngle = 112.5f;
    private float southCoverMaxCoverAngle = 180f;
    private float southCoverEndAngle = 247.5f;

    private float westCoverBeginAngle = 202.5f;
    private float westCoverMaxCoverAngle = 270f;
    private float westCoverEndAngle = 337.5f;


    public bool spawnedEnemiesHaveHotloadedAmmo;
    public int chanceOfGangSpecificBuff;
    public int chanceOfHotloadedAmmo;
    public int chanceOfBonusArmourLevel;
    public int chanceOfBonusMeleeLevel;
    public bool hasPlayerTeamLostLeader;
    public bool hasCriminalTeamLostLeader;

    public int difficultyLevelCTHBonus;

    // Night time modifiers
    public bool nightTimeModifiersActive;
    public int nightTimeFirearmCTHPenalty = 8;
    public float nightTimeCoverBonusMultiplier = 1.1f;

    public int currentFirearmCTHPenalty;

    // Interior level modifiers
    public int interiorLevelRifleCTHPenalty = 5;
    public int currentInteriorLevelRifleCTHPenalty;

    public float currentCoverBonusMultiplier = 1f;

    private int smokeCoverBonus = 90;

    // Shot taking variables
    private int shotDifficultyBaseValue = 60; // Target has no cover, crouch or distance
    private int perTileShotDifficulty = 11; // Actual per tile distance is now calculated in the tile info, this is the default generic per tile increase - shouldn't normally be used now

    private int outsideEffectiveRangePenatlyMultiplier = 4;

    private int shotDifficultyPerTileIncrease = 1;
    private int shotDifficultyIncreaseForCrouchedTarget = 20;
    private int shotDifficultyIncreasePerCoverLevel = 60;

    // Shotgun Targets
    public List<CharacterMainScript> additionalShotgunTargets = new List<CharacterMainScript>();

    // Throw target variables
    private int throwDifficultyBaseValue = 40; // Target has no cover, crouch or distance
    private int throwDifficultyFirstTile = 9;
    private int throwDifficultyPerTileIncrease = 1;


    // Melee attack values
    private float meleeAttackMultiplier = 37.5f;
    public bool isInTestMode;
    public bool combatUIDisplayed;
    public bool displayReachableTiles = true;


    // These LayerMasks contain only geometry that should block LoS, or NOT be blocked by a capsule cast etc.
    public LayerMask rangedLosMask;
    public LayerMask animationClearanceLayerMask;
    public LayerMask missedRangedAttackShotAngleLayerMask;


    // Stand fast stuff
    public int playerTeamStandFastRemaining;
    public int criminalTeamStandFastRemaining;


    // Preventive medicine
    public bool playerTeamHasFreeDelays;


    // Surveillance rank
    public int highestPlayerSurveillanceSkill;
    public int chanceToRevealTrait;


    private int testTimeHours = 22;
    private int testConfig = 1;

    // Audio force bool
    public bool areEnemiesAwareOfPlayerInTestMode;

    // Critical hits
    public static float criticalHitDamageModifier = 1.3f;


    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake ()
	{
		// Set battle sfx prefab
		battleSFXPrefab = Resources.Load<GameObject>( "OtherPrefabs/BattleSFX" ) as GameObject;
		if( battleSFXPrefab == null )
		{
            Debug.LogWarning( "BattleControlScript.Awake. Could not find battle sfx prefab." );
        }



        // Bullet trail pref
        bulletTrailPrefab = Resources.Load<LineRenderer> ( "OtherPrefabs/BulletTrail" );
        if ( bulletTrailPrefab == null )
        {
            Debug.LogWarning ( "BattleControlScript.Awake. Could not find battle bullet trail prefab." );
        }


	}


	// Use this for initialization
	void Start()
    {
    }




    void Update()
    {
        // Runs every frame. GetKeyUp is true only on the release frame, so each press is handled
        // once.
        CheckForInput();
    }


    public void CheckForInput ()
    {

        // Check if player toggled on/off mouse scrolling
        if ( cInput.GetKeyUp( "Toggle Mouse Scrolling" ) )
        {
            cameraControlScript.ToggleMouseScrolling ();
        }


        // Combat key bindings
        if ( userGameInputAccepted && isPlayerTurn )
        {

            // Opens the character screen, override in the body part targetting ui so that char screen isn't inactive if this is open
            if ( cInput.GetKeyUp ( "Character Screen" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
            {
                if ( uiManagerScript.mainUIActive ) // If the main UI is active (we must already be in the inventory window when cInput ticks again)
                {
                    Debug.Log ( "BattleControlScript.Update. Char screen press. Main UI is active" );
                    // Panel 1 is the inventory and panel 0 the character screen. Pressing the
                    // character key from the inventory switches panels; from any other panel it
                    // closes the main UI.
                    if ( uiManagerScript.activePanelNo == 1 ) // If it's the inventory window
                    {
                        // Panels cannot change while an item is being dragged. The player must
                        // drop it first.
                        if ( DragHandler.isItemBeingDragged )
                        {
                            uiManagerScript.notificationManager.InstantiateCombatNotification("Release item to proceed!");
                            uiManagerScript.uiInputAudioScript.PlayUINegative();

                        }
                        else
                        {
                            Debug.Log ( "BattleControlScript.Update. Char screen press. Main UI is active & inventory pressed" );
                            uiManagerScript.tooltipManagerScript.DisableAllToolips ();
                            uiManagerScript.DestroyItemBeingDragged ();
                            uiManagerScript.itemStackTransferScript.CancelItemTransfer ();
                            uiManagerScript.ChangeActivePanel (0); // Goes to char screen
                        }
                    }
                    else
                    {
                        uiManagerScript.HandleBackButtonPressInCombatScene (true); // Otherwise turn the whole thing off
                    }
                }
                else // Otherwise switch to main ui & char screen
                {
                    Debug.Log ( "BattleControlScript.Update. Char screen press. Main UI is NOT active" );

                    uiManagerScript.tooltipManagerScript.DisableAllToolips ();

                    // SWITCH OVER TO CHARACTER SCREEN
                    if ( !currentCharacterScript.charContainer.isTemporaryCharacter )
                    {
                        uiManagerScript.SwitchToMainUICombatSceneAndSetActivePanel ( 0 );
                    }
                    else // Character is a temporary character
                    {
                        uiManagerScript.notificationManager.InstantiateCombatNotification("Character screen of temporary allies is not accessible.");
                    }

                }

            }



            //Not in char screen ie in BSC UI
            else if ( cInput.GetKeyUp ( "Inventory" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
            {
                uiManagerScript.tooltipManagerScript.DisableAllToolips ();



                if ( uiManagerScript.mainUIActive ) // If the main UI is active (we must already be in the inventory window when cInput ticks again)
                {
                    Debug.Log ( "BattleControlScript.Update. Inv screen press. Main UI is active" );
                    // Pressing the inventory key on the character screen switches to the
                    // inventory. On the inventory itself it closes the UI, unless an item is being
                    // dragged.
                    if ( uiManagerScript.activePanelNo == 0 ) // Request the inventory if char screen is active
                    {
                        Debug.Log ( "BattleControlScript.Update. Inv  screen press. Main UI is active & request inventory" );


                        uiManagerScript.ChangeActivePanel ( 1 );



                    }
                    else if ( DragHandler.isItemBeingDragged ) // Otherwise if it's char screen do this 
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative ();

                        uiManagerScript.notificationManager.InstantiateCombatNotification("Release item to proceed!");
                    }
                    else
                    {
                        uiManagerScript.HandleBackButtonPressInCombatScene ( true ); // Otherwise turn the whole thing off
                    }

                }
                else // Otherwise switch to main ui & inventory
                {
                    Debug.Log ( "BattleControlScript.Update. Inv screen press. Main UI is NOT active" );
                    uiManagerScript.SwitchToMainUICombatSceneAndSetActivePanel ( 1 );
                }


            }

            // ******CHECK FOR OTHER KEY UP   ITEMS (***ONLY MAIN UI ISN'T ACTIVE !***)
            if ( !uiManagerScript.mainUIActive )
            {

                // End turn also needs no open menu, no body part targeting and a dialogue script.
                // Any of these blocks it silently.
                if ( cInput.GetKeyUp ( "End Turn" ) && !uiManagerScript.isInMenu && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart && battleDialogueScript != null && userGameInputAccepted )
                {
                    EndCharacterTurn(true);
                }

                // Key down shows the panels and key up hides them, so they stay visible only while
                // the key is held. Because this chain is else-if, a frame that handles this key
                // handles no other key below.
                if ( cInput.GetKeyDown ( "Show Status Effects" ) )
                {
                    uiManagerScript.statusEffectInfoManager.ToggleStatusEffectPanels(true);
                }
                else if ( cInput.GetKeyUp ( "Show Status Effects" ) )
                {
                    uiManagerScript.statusEffectInfoManager.ToggleStatusEffectPanels(false);
                }
                else if ( cInput.GetKeyUp ( "Next Item" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {


                    // Weapon switching is refused while a weapon change or reload is still in
                    // progress, so two item changes can never overlap.
                    if( currentCharacterScript.isChangingWeapons == false && currentCharacterScript.isReloading == false )
                    {
                        Debug.Log ("BattleControlScript.CheckForInput. Can change weapon. Changing weapons: " + currentCharacterScript.isChangingWeapons + " /reload: " + currentCharacterScript.isReloading );
                        int itemNumber = currentCharacterScript.selectedEquippedItemPos;

                        // Cycles forward through the equipped items and wraps to 0 after the last
                        // one. With 3 items, position 2 goes to 0. An empty list gives Count - 1 =
                        // -1, so it also falls to position 0.
                        if ( itemNumber < ( currentCharacterScript.charContainer.charSelectedItemsList.Count - 1 ) )
                        {
                            itemNumber++;

                            uiManagerScript.SwitchToItemAtPos(itemNumber);


                        }
                        else
                        {
                            itemNumber = 0;
                            uiManagerScript.SwitchToItemAtPos(itemNumber);

                        }


                        // Runs after the switch so the shotgun cone is cleared and the AP buttons
                        // reflect the newly selected item, not the old one.
                        currentCharacterScript.coneOfFireScript.DisableShotgunFiringMode(); // turn cof off
                        uiManagerScript.HandleCombatUILeftSideButtons(); // set the right amount of APs for new item
                    }		
                    else
                    {
                        Debug.Log ("BattleControlScript.CheckForInput. Can change weapon. Changing weapons: " + currentCharacterScript.isChangingWeapons + " /reload: " + currentCharacterScript.isReloading );
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        uiManagerScript.notificationManager.InstantiateCombatNotification("Wait Until Current Action Completes!");
                    }


                }





                else if ( cInput.GetKeyUp ( "Reload" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // Condition check here is to prevent button presses while character is reloading
                {


                    // Same guard as weapon cycling: a reload cannot start while a weapon change or
                    // another reload is running.
                    if( currentCharacterScript.isChangingWeapons == false && currentCharacterScript.isReloading == false )
                    {		
                        uiManagerScript.AttemptReload ();						
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        uiManagerScript.notificationManager.InstantiateCombatNotification("Wait Until Current Action Completes!");
                    }


                }
                else if ( cInput.GetKeyUp ( "Attack Mode" ) )
                {

                    uiManagerScript.ToggleUseMode ();
                    // The coroutine runs on this component, so it stops if this GameObject is
                    // deactivated before the 0.25 second delay ends.
                    StartCoroutine ( mouseTrackerScript.RefreshInput ( 0.25f ) );

                }
                else if ( cInput.GetKeyUp ( "Attack Lethality" ) )
                {
                    uiManagerScript.ToggleCombatMode ();
                }
                else if ( cInput.GetKeyUp ( "Delay Turn" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.HandleDelayActionButtonPress ();
                }
                else if ( cInput.GetKeyUp ( "Overwatch" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.HandleOverWatchButtonPress ();
                }
                else if ( cInput.GetKeyUp ( "Change Stance" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.ToggleCrouchMode ();

                    uiManagerScript.charInfoPanelScript.DeactivateCharacterInfoPanel ();
                }
                else if ( cInput.GetKeyUp ( "Toggle Move/Throw" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    if ( currentCharacterScript.selectedItem.itemType == 1 && currentCharacterScript.selectedItem.rangedWeaponClass == 3 ) // Shotgun
                    {
                        uiManagerScript.HandleShotgunMoveFireToggleButtonPress();
                    }
                    else if ( currentCharacterScript.selectedItem.itemType == 2 )
                    {
                        // Must run before the grenade toggle so the toggle sees a selection
                        // position.
                        ReportPlayerInput ( mouseTrackerScript.selectionGridPosition, false, true, false, false, false );
                        // We type in the position even though it's coded not to be required so that we can fake a tile a little way from the character as a target. This forces a center of throw to be displayed.
                        uiManagerScript.HandleGrenadeMoveThrowToggleButtonPress ();
                        // Cleared after both calls above, so the faked tile position used to draw
                        // the throw centre is not later taken as a move target.
                        selectedTile = null; // Also must prevent tile from being returned as move target
                    }
                }
                else if ( cInput.GetKeyUp ( "Toggle Grid" ) )
                {
                    // Grid visibility is read straight from the mouse map renderer, so the key
                    // always toggles the state actually on screen.
                    if ( mapDataScript.mouseMapScript.meshRenderer.enabled )
                    {
                        mapDataScript.mouseMapScript.HideGrid ();
                    }
                    else
                    {
                        mapDataScript.mouseMapScript.ShowGrid ();
                    }
                }
                else if ( cInput.GetKeyUp ( "Flee" ) )
                {
                    // Fleeing works only from a player flee tile and gives no feedback elsewhere.
                    // Once the level is won or the mission failed, it is refused with a
                    // notification.
                    if ( currentCharacterScript.currentTile.isPlayerFleeTile )
                    {
                        if ( uiManagerScript.victoryDefeatConditionManager.levelWon || uiManagerScript.victoryDefeatConditionManager.missionFailed )
                        {
                            uiManagerScript.notificationManager.InstantiateCombatNotification("Cannot Flee!");
                        }
                        else
                        {
                            uiManagerScript.FleePlayerCharacter ();
                        }

                    }

                }
                else if ( cInput.GetKeyUp ( "Focus Active Unit" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    // 0 focuses the active unit and 1 to 6 the following units in the combat
                    // queue.
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 0 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 1 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit +1" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 2 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit +2" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 3 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit +3" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 4 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit +4" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    Debug.Log ( "BattleControlScript.CheckForInput. F6" );
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 5 );
                }
                else if ( cInput.GetKeyUp ( "Focus Next Unit +5" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart )
                {
                    uiManagerScript.combatQueueManager.HandleFocusOnCharacterRequest ( 6 );
                }

                // ACTIVE PERK INPUT CONTROLS
                else if ( cInput.GetKeyUp ( "Activate Perk 1" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // F1
                {
                    // Perk keys 1 to 5 map to perk indexes 0 to 4.
                    uiManagerScript.activePerkManager.HandleKeyboardInputForActivePerk ( 0 );
                }
                else if ( cInput.GetKeyUp ( "Activate Perk 2" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // F2
                {
                    uiManagerScript.activePerkManager.HandleKeyboardInputForActivePerk ( 1 );
                }
                else if ( cInput.GetKeyUp ( "Activate Perk 3" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // F3
                {
                    uiManagerScript.activePerkManager.HandleKeyboardInputForActivePerk ( 2 );
                }
                else if ( cInput.GetKeyUp ( "Activate Perk 4" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // F4
                {
                    uiManagerScript.activePerkManager.HandleKeyboardInputForActivePerk ( 3 );
                }
                else if ( cInput.GetKeyUp ( "Activate Perk 5" ) && !uiManagerScript.bodyPartTargettingUIScript.isTargettingBodyPart ) // F5
                {
                    uiManagerScript.activePerkManager.HandleKeyboardInputForActivePerk ( 4 );
                }


            }

        }
        // Dialogue key bindings
        else if ( isInDialogue )
        {
            if ( cInput.GetKeyUp ( "Activate Perk 1" ) ) // F1
            {
                if ( dialogueManager.availableDialogueChoices != null && ( dialogueManager.availableDialogueChoices.Count > 0 ) )
                {
                    // A false entry marks a choice the player can see but not meet the
                    // requirements for. Pressing its key plays the negative sound instead of
                    // choosing it.
                    if ( dialogueManager.availableDialogueChoices [ 0 ] == true )
                    {
                        gameDataScript.dialogueManager.HandleKeyPressChoice ( 0 );
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification ( "You do not meet the requirements to select this response!" );
                    }
                }
            }
            else if ( cInput.GetKeyUp ( "Activate Perk 2" ) ) // F2
            {
                if ( dialogueManager.availableDialogueChoices != null && ( dialogueManager.availableDialogueChoices.Count > 1 ) )
                {
                    if ( dialogueManager.availableDialogueChoices [ 1 ] == true )
                    {
                        gameDataScript.dialogueManager.HandleKeyPressChoice ( 1 );
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification ( "You do not meet the requirements to select this response!" );
                    }
                }
            }
            else if ( cInput.GetKeyUp ( "Activate Perk 3" ) ) // F3
            {
                if ( dialogueManager.availableDialogueChoices != null && ( dialogueManager.availableDialogueChoices.Count > 2 ) )
                {
                    if ( dialogueManager.availableDialogueChoices [ 2 ] == true )
                    {
                        gameDataScript.dialogueManager.HandleKeyPressChoice ( 2 );
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification ( "You do not meet the requirements to select this response!" );
                    }
                }
            }
            else if ( cInput.GetKeyUp ( "Activate Perk 4" ) ) // F4
            {
                if ( dialogueManager.availableDialogueChoices != null && ( dialogueManager.availableDialogueChoices.Count > 3 ) )
                {
                    if ( dialogueManager.availableDialogueChoices [ 3 ] == true )
                    {
                        gameDataScript.dialogueManager.HandleKeyPressChoice ( 3 );
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification ( "You do not meet the requirements to select this response!" );
                    }
                }
            }
            else if ( cInput.GetKeyUp ( "Activate Perk 5" ) ) // F5
            {
                if ( dialogueManager.availableDialogueChoices != null && ( dialogueManager.availableDialogueChoices.Count > 4 ) )
                {
                    if ( dialogueManager.availableDialogueChoices [ 4 ] == true )
                    {
                        gameDataScript.dialogueManager.HandleKeyPressChoice ( 4 );
                    }
                    else
                    {
                        uiManagerScript.uiInputAudioScript.PlayUINegative();
                        dialogueManager.uiManagerScript.notificationManager.InstantiateCombatNotification ( "You do not meet the requirements to select this response!" );
                    }
                }
            }
        }
    }


    public void GetReferences()
    {

        // Set first because the info panel and free aim panel references below are read from it.
        uiManagerScript = scriptReferenceScript.uiManagerScript;



        mapDataScript = scriptReferenceScript.mapDataScript;
        mouseTrackerScript = scriptReferenceScript.mouseTrackerScript;
        pathFindingScript = scriptReferenceScript.pathFindingScript;
        // Needs a camera tagged MainCamera in the scene; without one Camera.main is null and this
        // line throws.
        mainCamera = Camera.main.gameObject;
        cameraControlScript = mainCamera.GetComponent<CameraControlScript> ();
        if ( cameraControlScript == null )
        {
            Debug.LogWarning ( "BattleControlScript.GetReferences. Camera control script is null" );
            cameraControlScript =  mainCamera.GetComponent<CameraControlScript> ();
        }
        gameDataScript = scriptReferenceScript.gameDataScript;
        meleeAnimationData = gameObject.GetComponent<MeleeAnimationData>();
        // Depends on gameDataScript, assigned just above.
        dialogueManager = gameDataScript.dialogueManager;
        // FindGameObjectWithTag returns null when no object has the tag. The GetComponent calls on
        // these results then throw, so the CursorSelectionCube, IBG and MouseMap tags must exist
        // in the scene.
        cursorSelectionCubeGameObject = GameObject.FindGameObjectWithTag("CursorSelectionCube");
        cthDisplayObjectScript = cursorSelectionCubeGameObject.GetComponent<CTHDisplayObjectScript>();
        configurationProps = GameObject.FindGameObjectWithTag("IBG").GetComponent<ConfigurationProps>();
        // Copied once when references are gathered; later changes to the configuration do not
        // reach this field.
        isInteriorLevel = configurationProps.isInteriorLevel;
        SearchForMusicManager();
        charInfoPanelScript = uiManagerScript.charInfoPanelScript;
        thrownWeaponFreeAimCTHPanelScript = uiManagerScript.thrownWeaponFreeAimCTHPanelScript;

        mouseMapScript = GameObject.FindGameObjectWithTag("MouseMap").GetComponent<MouseMapScript>();
        // Reset fade in script



        uiManagerScript.fadeCanvasUIScript.ActivateFadeCanvasAndSetStartAlpha(1f);
        uiManagerScript.fadeCanvasUIScript.SetupFadeOut(1f, 1f);

        // Pull in the latest graphical recommendations/changes
        uiManagerScript.gameOptionsScript.RetrieveOptionsData();



        if ( charInfoPanelScript == null )
        {
            Debug.LogWarning("BattleControlScript.GetReferences. CharInfoPanel is null.");
        }
        // Get reference to our time of day weather control, either from object not prefab or instantiate
        if ( timeOfDayWeatherObject == null )
        {
            timeOfDayWeatherObject = GameObject.FindGameObjectWithTag( "TimeOfDayWeatherObject" );

            if ( timeOfDayWeatherObject == null )
            {
                timeOfDayWeatherObject = Instantiate(timeOfDayWeatherObjectPrefab) as GameObject;
            }

            timeOfDayWeatherScript = timeOfDayWeatherObject.GetComponent<TimeOfDayWeatherScript> ();
        }
        else
        {
            timeOfDayWeatherScript = timeOfDayWeatherObject.GetComponent<TimeOfDayWeatherScript> ();
        }

        // Activate Tod & Weather
        timeOfDayWeatherScript.SetupTimeAndWeather();


        // The combat UI starts switched off; it is not turned on here.
        uiManagerScript.SwitchOffCombatUI();

        Debug.Log ( "BCS.GetReferences. References Found" );
    }
}
