/*
 * Tracks the mouse over this object's collider each frame and snaps a selection cube to the tile
 * under the cursor. It then turns that tile into a grid position and hands it to the battle
 * controller in battle scenes, or to the city UI in "HomeScene". In battle scenes, moving onto a
 * new tile refreshes the cover icons, the chance-to-hit panel and the tile particles, and the tile
 * is reported again only if the mouse stays on it for 0.1 seconds. Start sets itself up only in
 * "HomeScene". In any other scene GetReferences has to run before InitialiseMouseTracker, which
 * then turns input checking on. Two serializable data holders for bonus items and gang leader
 * loadouts come after the tracker class.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;


/// <summary>
/// Unity adds a MouseMapScript whenever this component is added. The Collider that Update raycasts
/// against is not required by this attribute, so it must be present on the object anyway.
/// </summary>
[RequireComponent(typeof(MouseMapScript))]
public class MouseTrackerScript : MonoBehaviour

{
    /// <summary>
    /// Supplies tileSize, the map sizes and, on the city map, the mousemapTransform origin used to
    /// offset the cursor.
    /// </summary>
    public MouseMapScript mouseMapScript;

    public UIManagerScript uiManagerScript;

    public ScriptReferenceScript scriptReferenceScript;
    /// <summary>
    /// Receives every battle input report. It is assigned only in the non-city branch of
    /// GetReferences, so city code must never touch it.
    /// </summary>
    BattleControlScript battleControlScript;
    private MapDataScript mapDataScript;

    public CoverLevelDisplayManager coverLevelDisplayManager;
    public CTHDisplayObjectScript cthDisplayObjectScript;
    public Transform selectionCubeParentTransfrom;
    public GameObject selectionCubeParentGameObject;
    public MeshRenderer selectionCubeRenderer;
    public GameObject selectionCubeParticleParent;

    /// <summary>
    /// Master gate for Update. While false, no tracking or clicks are processed.
    /// </summary>
    public bool startCheckingForInput;
    /// <summary>
    /// While true, the cube stops following the mouse and city district lookups pause, but mouse
    /// clicks are still handled.
    /// </summary>
    public bool selectionCubeLockedInPosition;

    /// <summary>
    /// Chooses the behaviour. "HomeScene" is the city map, "NewCampaignScene" skips tracking and
    /// left clicks, and any other name is treated as a battle scene.
    /// </summary>
    string sceneName;
    /// <summary>
    /// Last battle world position at which a tile change was handled. Update compares it with
    /// selectionWorldPosition to fire cover and CTH updates once per tile rather than every frame.
    /// </summary>
    Vector3 oldSelectionWorlPosition;

    Vector3 selectionWorldPosition;
    /// <summary>
    /// Grid tile under the cursor, with y holding the map's z row. The delay coroutine reads it
    /// later to check that the mouse has not moved.
    /// </summary>
    public Vector2 selectionGridPosition;
    /// <summary>
    /// Copy of the grid position that the cover, CTH and tile-selection methods read. Update must
    /// set it before calling them.
    /// </summary>
    Vector2 coverSelectionGridPosition;

    /// <summary>
    /// Starts at (-1,-1) so the first valid city tile always differs from it and triggers a
    /// district lookup.
    /// </summary>
    public Vector2 oldCityMapWorldPos = new Vector2(-1, -1);
    public bool displayTileSelectionIcon;

    /// <summary>
    /// These three values are copied from mouseMapScript in InitialiseMouseTracker and are zero
    /// until then.
    /// </summary>
    public float tileSize;
    public int mapXSize;
    public int mapZSize;


    #region Setup Methods

    void Awake()
    {


    } // End of Awake method

    /// <summary>
    /// Only the city map initialises itself here. Other scenes rely on GetReferences and
    /// InitialiseMouseTracker being called later, after scriptReferenceScript is available.
    /// </summary>
    void Start()
    {
        //Store a reference to the name of the current scene
        sceneName = Application.loadedLevelName;
        Debug.Log("MouseTrackerScript.Start. SCENE NAME IS: " + sceneName);
        //If this is being called from the city map then get the necessary components for that scene
        if (sceneName == "HomeScene")
        {
            GetReferences();
            InitialiseMouseTracker();
        }

    } // End of Start method

    /// <summary>
    /// Runs three stages in order each frame: cursor tracking (skipped while locked), left click,
    /// then right click.
    /// </summary>
    void Update()
    { //Called when the game is running. Checks for mouse position etc.
        if (startCheckingForInput)
        {
            if (!selectionCubeLockedInPosition)
            {
                // Casts from the main camera through the mouse position. Camera.main must exist in
                // the scene.
                Ray mouseForRaycast = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit floorRayCheckHit;

                // Raycasts against this object's own collider only, so other scene geometry cannot
                // block the floor hit.
                if (GetComponent<Collider>().Raycast(mouseForRaycast, out floorRayCheckHit, Mathf.Infinity))
                {
                    //Is this the main scene or the city map?
                    if (sceneName != "HomeScene" && sceneName != "NewCampaignScene")
                    { //Main scene

                        //Convert the mouse position to the mouse map
                        int tileXPos = Mathf.FloorToInt(floorRayCheckHit.point.x / mouseMapScript.tileSize);
                        // Example with tileSize 1 and a hit at (2.4, 0, -3.6). x is floor(2.4)=2
                        // and z is ceil(-3.6)=-3, so the cube goes to world (2, 0, -4), which
                        // GetSelectionObjectGridPosition turns into grid (2, 4). Row n covers z in
                        // (-n, -(n-1)].
                        int tileZPos = Mathf.CeilToInt(floorRayCheckHit.point.z / mouseMapScript.tileSize);

                        // The divisor above is mouseMapScript.tileSize while these multiply by the
                        // copied field. The two match only after InitialiseMouseTracker.
                        // selectionWorldPosition.y is never assigned, so the cube sits at y 0.
                        selectionWorldPosition.x = tileXPos * tileSize;
                        selectionWorldPosition.z = (tileZPos - 1) * tileSize;

                        selectionCubeParentTransfrom.position = selectionWorldPosition;

                        // Cursor feedback and reports are suppressed during dialogue and tactical
                        // repositioning, although the cube still moves.
                        if (!battleControlScript.isInDialogue && !battleControlScript.uiManagerScript.tacticalRepositionManager.isRepositioning)
                        {

                            // Only a player-faction character's turn drives cover, CTH and
                            // reports.
                            if (battleControlScript.currentCharacterScript.charContainer.faction == (int)Enums.factionEnum.Player)
                            {

                                // In shotgun fire mode the grid position is recomputed every
                                // frame, so a report is sent each frame even when the tile has not
                                // changed.
                                if (battleControlScript.currentCharacterScript.selectedItem.rangedWeaponClass == (int)Enums.RangedWeaponClassEnum.Shotgun && battleControlScript.currentCharacterScript.isInShotgunFireMode)
                                {

                                    selectionGridPosition = GetSelectionObjectGridPosition();

                                    coverSelectionGridPosition = selectionGridPosition;

                                    //Only display cover and CTH if the mouse has moved to a new tile
                                    //If the mouse is still on the same tile, just report the grid position back to the battlecontrolscript
                                    if (selectionWorldPosition.x != oldSelectionWorlPosition.x || selectionWorldPosition.z != oldSelectionWorlPosition.z)
                                    {
                                        //Update old value
                                        oldSelectionWorlPosition.x = selectionWorldPosition.x;
                                        oldSelectionWorlPosition.z = selectionWorldPosition.z;

                                        // The old position is updated before this bounds check. A
                                        // cursor off the map therefore still counts as a tile
                                        // change, and moving back onto the map fires again.
                                        if (selectionGridPosition.x > -1 && selectionGridPosition.x < mapXSize && selectionGridPosition.y > -1 && selectionGridPosition.y < mapZSize)
                                        {
                                            DisplayTileCover();
                                            CheckIfCTHShouldBeDisplayed();

                                            // The two reports in this branch differ only in the
                                            // fifth argument: true when the tile just changed,
                                            // false for repeated frames on the same tile.
                                            battleControlScript.ReportPlayerInput(selectionGridPosition, false, false, true, true, false); //This mousebutton bool referes to the right mousebutton - Fire/Throw
                                        }

                                    }
                                    else
                                    { //Report mouseover for battlecontrol display
                                        battleControlScript.ReportPlayerInput(selectionGridPosition, false, false, true, false, false); //This mousebutton bool referes to the right mousebutton - Fire/Throw
                                    }

                                }
                                else if (selectionWorldPosition.x != oldSelectionWorlPosition.x || selectionWorldPosition.z != oldSelectionWorlPosition.z)
                                {

                                    //Update old value
                                    oldSelectionWorlPosition.x = selectionWorldPosition.x;
                                    oldSelectionWorlPosition.z = selectionWorldPosition.z;

                                    // In this non-shotgun branch, the grid position and everything
                                    // below run only when the cursor enters a new tile.
                                    selectionGridPosition = GetSelectionObjectGridPosition();

                                    coverSelectionGridPosition = selectionGridPosition;

                                    if (selectionGridPosition.x > -1 && selectionGridPosition.x < mapXSize && selectionGridPosition.y > -1 && selectionGridPosition.y < mapZSize)
                                    {
                                        DisplayTileCover();
                                        // Turns the tile particle effects on or off for the new
                                        // tile, as decided by battle control.
                                        CheckIfDisplayTileSelectionDisplayObject();

                                        //Check to make sure the input isn't over a placement tile when battle is waiting to begin
                                        if (!battleControlScript.uiManagerScript.tacticalRepositionManager.isRepositioning)
                                        {
                                            CheckIfCTHShouldBeDisplayed();

                                            // Defers the report by 0.1 seconds. If the cursor
                                            // leaves the tile before then, that coroutine reports
                                            // nothing. Several coroutines can be pending at once,
                                            // and each one checks only its own tile.
                                            StartCoroutine(CheckThatMouseRemainsOnTileBeforeProcessingInput(selectionGridPosition, false));
                                        }
                                    }

                                }
                            }
                        }

                    }
                    else if (sceneName == "HomeScene" && uiManagerScript.cityMapInputAccepted)
                    {
                        //City map

                        int tileXPos = Mathf.FloorToInt((floorRayCheckHit.point.x - mouseMapScript.mousemapTransform.position.x) / mouseMapScript.tileSize);
                        // The x offset is taken from the mouse map origin, and z is mirrored
                        // because city rows run toward negative z. Example with the origin at
                        // (10,0,5), tileSize 1 and a hit at (12.3, 0, 1.5): x is floor(2.3)=2 and
                        // z is ceil(-1.5+5)-1=3, so the world position is (2, 0, -3) and the grid
                        // is (2, 3).
                        int tileZPos = Mathf.CeilToInt(((floorRayCheckHit.point.z * -1) + mouseMapScript.mousemapTransform.position.z) / mouseMapScript.tileSize) - 1;

                        selectionWorldPosition.x = tileXPos * tileSize;
                        selectionWorldPosition.z = (tileZPos * tileSize) * -1;

                        selectionCubeParentTransfrom.position = selectionWorldPosition;

                        selectionGridPosition = GetSelectionObjectGridPosition();

                        // Bounds come from mouseMapScript here rather than from the copied fields
                        // used in the battle branch.
                        if ((int)selectionGridPosition.x >= 0 && (int)selectionGridPosition.x < mouseMapScript.mapXSize && (int)selectionGridPosition.y >= 0 && (int)selectionGridPosition.y < mouseMapScript.mapZSize)
                        {

                            // The district panel is queried only when the hovered city tile
                            // changes, which avoids a lookup every frame.
                            if (selectionGridPosition.x != oldCityMapWorldPos.x || selectionGridPosition.y != oldCityMapWorldPos.y)
                            {
                                oldCityMapWorldPos = selectionGridPosition;

                                uiManagerScript.cityUIScript.GetDistrictInformation(selectionGridPosition);

                            }
                        }

                    }

                } //End of if( GetComponent<Collider>().Raycast(mouseForRaycast, out floorRayCheckHit, Mathf.Infinity) )

            } //End of if( !selectionCubeLockedInPosition )

            // A left click is ignored when the pointer is over a UI element from the EventSystem,
            // and in both the city and new-campaign scenes. It is not affected by the cube lock.
            if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject() && sceneName != "HomeScene" && sceneName != "NewCampaignScene")
            {    //Mouse button preesed

                battleControlScript.ReportLeftClick();

            }

            //Right mouse button used
            if (Input.GetMouseButtonDown(1) && GUIUtility.hotControl == 0)
            { //Mouse button preesed

                // Reuses the last tracked world position, so while the cube is locked the click
                // refers to the locked tile rather than to the mouse.
                selectionGridPosition = GetSelectionObjectGridPosition();

                if (sceneName != "HomeScene")
                {
                    // Sent in every scene not named "HomeScene". The second argument marks it as
                    // the right-click report.
                    battleControlScript.ReportPlayerInput(selectionGridPosition, true, false, true, false, false); //This mousebutton bool referes to the right mousebutton - Fire/Throw

                }




                //City map code
                if (sceneName == "HomeScene" && uiManagerScript.cityMapInputAccepted)
                {

                    // In the city, a right click toggles the lock, freezing or releasing the cube
                    // on the current tile.
                    if (!selectionCubeLockedInPosition)
                    {
                        LockCityMapSelectionCube();
                    }
                    else
                    {
                        UnlockCityMapSelectionCube();
                    }


                }

            } //End of right mouse button


        }  //End of if( startCheckingForInput )

    } // End of Update method


    /// <summary>
    /// Branches on sceneName, which is set only in Start. Called before Start, the battle branch is
    /// taken.
    /// </summary>
    public void GetReferences()
    {
        if (sceneName == "HomeScene")
        {
            uiManagerScript = GameObject.FindGameObjectWithTag("UIManagerObject").GetComponent<UIManagerScript>();
        }
        else
        {
            // scriptReferenceScript must already be assigned, since every battle reference is read
            // from it.
            mouseMapScript = scriptReferenceScript.mouseMapScript;

            mapDataScript = scriptReferenceScript.mapDataScript;
            battleControlScript = scriptReferenceScript.battleControlScript;

            // The CTH display and cover manager are looked up on the tagged cursor cube itself. If
            // either is missing, only a warning is logged and execution continues.
            selectionCubeParentGameObject = GameObject.FindGameObjectWithTag("CursorSelectionCube");

            selectionCubeParentTransfrom = selectionCubeParentGameObject.transform;
            cthDisplayObjectScript = selectionCubeParentGameObject.GetComponent<CTHDisplayObjectScript>();

            coverLevelDisplayManager = selectionCubeParentGameObject.GetComponent<CoverLevelDisplayManager>();

            if (cthDisplayObjectScript == null)
            {
                Debug.LogWarning("MouseTrackerScript.GetReferences. CTH Display object script is NULL");
            }

            if (coverLevelDisplayManager == null)
            {
                Debug.LogWarning("MouseTrackerScript.GetReferences. Cover Level Display Manager is NULL");
            }
        }

        Debug.Log("MouseTrackerScript.GetReferences. Method complete");

    } // End of GetReferences method


    /// <summary>
    /// Copies the tile and map sizes from the mouse map, falling back to a tagged lookup when no
    /// reference is set. In battle scenes it uses selectionCubeParentTransfrom and
    /// cthDisplayObjectScript, so GetReferences must have run first.
    /// </summary>
    public void InitialiseMouseTracker()
    {

        if (mouseMapScript == null)
        {
            Debug.Log("MouseTrackerScript.InitialiseMouseTracker. MouseMapScript is null.");
            mouseMapScript = GameObject.FindGameObjectWithTag("MouseMap").GetComponent<MouseMapScript>();
        }

        tileSize = mouseMapScript.tileSize;
        mapXSize = mouseMapScript.mapXSize;
        mapZSize = mouseMapScript.mapZSize;

        // Starting at the origin means a first hover on the tile at world (0,0) is not seen as a
        // change until the cursor leaves and returns.
        oldSelectionWorlPosition = new Vector3(0, 0, 0);


        if (sceneName != "HomeScene")
        {
            //Set the initial position of the cursor selection cube
            selectionCubeParentTransfrom.position = new Vector3(tileSize / 2, .02f, 1 - (tileSize / 2));

            //Update the scale of the cone splash object

            cthDisplayObjectScript.grenadeSplashAreaBase.transform.localScale = new Vector3(tileSize * 3.33f, .02f, tileSize * 3.33f);
            // With tileSize 1 the splash base sits at local (0.5, 0.02, 0.5), the same offset as
            // the cube's starting position, and is scaled to tileSize times 3.33 on x and z.
            cthDisplayObjectScript.grenadeSplashAreaBase.transform.localPosition = new Vector3(tileSize / 2, .02f, 1 - (tileSize / 2));


            // Battle scenes go through SetCheckingForInput, which logs. The city sets the flag
            // directly, because battleControlScript is never assigned there.
            SetCheckingForInput(true);
        }
        else
        {
            startCheckingForInput = true;
        }

    } //End of InitialiseMouseTracker method

    #endregion //End of Setup Methods

    #region Mouse Tracking and Placement Methods


    /// <summary>
    /// Coroutine that waits delayIn seconds and then re-queues the 0.1 second report for the
    /// current tile. A report therefore arrives no sooner than delayIn plus 0.1 seconds, and only
    /// when a player character is current.
    /// </summary>
    public IEnumerator RefreshInput(float delayIn)
    {
        yield return new WaitForSeconds(delayIn);

        //When the character is actively selected, refresh the inputted grid position
        if (battleControlScript.currentCharacterScript != null && battleControlScript.currentCharacterScript.charContainer.faction == (int)Enums.factionEnum.Player)
        {
            // Logs the grid position held before the recomputation below.
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("MouseTrackerScript.RefreshInput. Method called. Grid position is: " + selectionGridPosition); }

            selectionGridPosition = GetSelectionObjectGridPosition();

            base.StartCoroutine(CheckThatMouseRemainsOnTileBeforeProcessingInput(selectionGridPosition, false));

        }



    } //End of RefreshInput method


    /// <summary>
    /// Passing false also hides the character info and free-aim panels, which requires
    /// battleControlScript. Passing true only sets the flag.
    /// </summary>
    public void SetCheckingForInput(bool checkingForInputIn)
    {
        startCheckingForInput = checkingForInputIn;
        Debug.LogWarning("MouseTrackerScript.SetCheckingForInput. Method called. Is checking for input: " + startCheckingForInput);

        if (!checkingForInputIn)
        { //false entered - deactivate

            //Deactivate any active character info panels
            battleControlScript.charInfoPanelScript.DeactivateCharacterInfoPanel();
            battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();
        }

    } //End of SetCheckingForInput method


    /// <summary>
    /// Captures the tile, waits 0.1 seconds, and reports it only if selectionGridPosition still
    /// equals it. This filters out tiles the cursor merely passes over.
    /// </summary>
    IEnumerator CheckThatMouseRemainsOnTileBeforeProcessingInput(Vector2 inputTilePositionIn, bool isRightClickIn)
    {
        Vector2 tempInputTilePosition = inputTilePositionIn;

        yield return new WaitForSeconds(0.1f);

        //Check that the mouse remains over the target tile before the code processes any results
        if (tempInputTilePosition == selectionGridPosition)
        {
            battleControlScript.ReportPlayerInput(tempInputTilePosition, false, true, true, false, false);
        }

    } //End of CheckThatMouseRemainsOnTileBeforeProcessingInput method

    /// <summary>
    /// Fills the UI for the tile in coverSelectionGridPosition. On a player turn it picks the panel
    /// by target (enemy, ally or empty tile) and by selected item type. On other turns it only
    /// animates the hovered combatant's icon and hides the panels.
    /// </summary>
    public void CheckIfCTHShouldBeDisplayed()
    {
        CharacterMainScript attackingCharScript = battleControlScript.currentCharacterScript;

        if (attackingCharScript.charContainer.faction == (int)Enums.factionEnum.Player)
        { //player character execution - otherwise ignore

            // An occupied tile shows a character panel. An unoccupied tile may show an
            // interactable object or clear the UI.
            if (battleControlScript.CheckIfTileOccupied(coverSelectionGridPosition))
            {
                //Grab the targeted character's script
                CharacterMainScript targetCharacterScript = battleControlScript.GetGridPosCharacterScript(coverSelectionGridPosition);

                if (targetCharacterScript == null)
                {
                    Debug.Log("MouseTrackerScript.CheckIfCTHShouldBeDisplayed. Cursor Target is null. Grid position checked: " + coverSelectionGridPosition.x + "/" + coverSelectionGridPosition.y);
                }

                //Display the targetted character's combat icon
                battleControlScript.uiManagerScript.combatQueueManager.AnimateCombatantIconOfSelectedModel(targetCharacterScript.characterID);

                // For a target of another faction, melee weapons and explosives get a
                // chance-to-hit panel, and other types hide the panels.
                if (targetCharacterScript.charContainer.faction != (int)Enums.factionEnum.Player)
                {//Character not of the same faction - display a CTH

                    if (attackingCharScript.selectedItem.itemType == (int)Enums.itemTypeEnum.MeleeWeapon)
                    {
                        int attackingUseModeType = attackingCharScript.GetUseModeType();
                        int currentUseMode = attackingCharScript.selectedEquippedItemUseMode;
                        int useModeAPCost = attackingCharScript.selectedItem.useModes[currentUseMode].apCost;

                        //Critical Chance
                        float criticalChance = attackingCharScript.GetCriticalChance(targetCharacterScript, 0);

                        // The melee chance includes the current use mode's chanceToHit modifier.
                        // The crit chance above is shown rounded to whole percent.
                        int meleeCtH = battleControlScript.GetMeleeChanceToHit(attackingCharScript, targetCharacterScript, attackingCharScript.selectedItem, 1, attackingCharScript.selectedItem.useModes[currentUseMode].chanceToHitModifier, true);

                        battleControlScript.allowUseModeChange = true;

                        //Populate the character info panel with the character information
                        battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID,
                            targetCharacterScript.charContainer.smallPortait, targetCharacterScript.charContainer.characterName,
                            meleeCtH.ToString() + "%", false, criticalChance.ToString("F0") + "%", targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());

                        battleControlScript.uiManagerScript.SetLMBActionText(string.Empty);
                        battleControlScript.uiManagerScript.SetRMBActionText("RMB: Attack");

                    }
                    else if (attackingCharScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Explosive)
                    {
                        // The throw chance is computed before the range check and is shown only
                        // when the target is within maxThrowRange tiles. Otherwise a red "Range"
                        // label replaces it.
                        int cthUpdate = battleControlScript.GetThrowingChanceToHit(attackingCharScript, attackingCharScript.currentTilePosition, coverSelectionGridPosition, 0, attackingCharScript.selectedEquippedItemUseMode);

                        battleControlScript.allowUseModeChange = true;

                        int attackingUseModeType = attackingCharScript.GetUseModeType();
                        int currentUseMode = attackingCharScript.selectedEquippedItemUseMode;
                        int useModeAPCost = attackingCharScript.selectedItem.useModes[currentUseMode].apCost;

                        //Check if this target is within throw range
                        if (battleControlScript.GetTileDistance(attackingCharScript.currentTile.tileGridPosition, targetCharacterScript.currentTile.tileGridPosition) <= attackingCharScript.charContainer.maxThrowRange)
                        {
                            //Populate the character info panel with the character information
                            battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID,
                                targetCharacterScript.charContainer.smallPortait, targetCharacterScript.charContainer.characterName,
                                cthUpdate.ToString("F0") + "%", false, "0%", targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());
                        }
                        else
                        { //Out of range
                            //Populate the character info panel with the character information
                            battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID,
                                targetCharacterScript.charContainer.smallPortait, targetCharacterScript.charContainer.characterName,
                                "<color=red>Range</color>", false, "0%", targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());
                        }


                        battleControlScript.uiManagerScript.SetLMBActionText("LMB: Fire Mode");
                        battleControlScript.uiManagerScript.SetRMBActionText("RMB: Throw");

                    }
                    else if (attackingCharScript.selectedItem.itemType != 1)
                    {
                        // Any item type other than the listed ones and the one with value 1
                        // disables use-mode changes and hides both panels. Value 1 leaves the
                        // panels as they were.
                        battleControlScript.allowUseModeChange = false;
                        battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

                        //Deactivate character info panel
                        battleControlScript.charInfoPanelScript.DeactivateCharacterInfoPanel();

                    }

                }
                else if (attackingCharScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Equipment)
                { //Medical item - character target is of same faction

                    // A healing item on a same-faction target always shows "100%" with no crit
                    // text.
                    if (attackingCharScript.selectedItem.equipmentSubType == (int)Enums.equipmentSubTypeEnum.Healing)
                    {
                        int attackingUseModeType = attackingCharScript.GetUseModeType();
                        int currentUseMode = attackingCharScript.selectedEquippedItemUseMode;
                        int useModeAPCost = attackingCharScript.selectedItem.useModes[currentUseMode].apCost;

                        //Populate the character info panel with the character information
                        battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID, targetCharacterScript.charContainer.smallPortait,
                            targetCharacterScript.charContainer.characterName, "100%", false, string.Empty, targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());

                        battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

                        battleControlScript.uiManagerScript.SetLMBActionText(string.Empty);
                        battleControlScript.uiManagerScript.SetRMBActionText("RMB: Heal");

                    }

                }
                else if (attackingCharScript.selectedItem.itemType == (int)Enums.itemTypeEnum.Explosive)
                {
                    //Optional - display information about the friendly
                    int throwingCTH = battleControlScript.GetThrowingChanceToHit(attackingCharScript, attackingCharScript.currentTilePosition, coverSelectionGridPosition, 0, attackingCharScript.selectedEquippedItemUseMode);

                    // An explosive aimed at a same-faction target shows the same range-checked
                    // panel and button hints as one aimed at an enemy.
                    battleControlScript.allowUseModeChange = true;

                    int attackingUseModeType = attackingCharScript.GetUseModeType();
                    int currentUseMode = attackingCharScript.selectedEquippedItemUseMode;
                    int useModeAPCost = attackingCharScript.selectedItem.useModes[currentUseMode].apCost;

                    //Check if this target is within throw range
                    if (battleControlScript.GetTileDistance(attackingCharScript.currentTile.tileGridPosition, targetCharacterScript.currentTile.tileGridPosition) <= attackingCharScript.charContainer.maxThrowRange)
                    {
                        //Populate the character info panel with the character information
                        battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID,
                            targetCharacterScript.charContainer.smallPortait, targetCharacterScript.charContainer.characterName,
                            throwingCTH.ToString("F0") + "%", false, "0%", targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());
                    }
                    else
                    { //Out of range
                        //Populate the character info panel with the character information
                        battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID,
                            targetCharacterScript.charContainer.smallPortait, targetCharacterScript.charContainer.characterName,
                            "<color=red>Range</color>", false, "0%", targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());
                    }

                    battleControlScript.uiManagerScript.SetLMBActionText("LMB: Fire Mode");
                    battleControlScript.uiManagerScript.SetRMBActionText("RMB: Throw");

                }
                else
                { //Friendly target

                    //Populate the character info panel with the character information
                    battleControlScript.charInfoPanelScript.PopulateCharacterInfoPanel(targetCharacterScript.charContainer, targetCharacterScript.currentTile.tilePhysicalPosition, targetCharacterScript.characterID, targetCharacterScript.charContainer.smallPortait,
                        targetCharacterScript.charContainer.characterName, "Ally", false, "0%",
                        targetCharacterScript.healthPercentCurrentMax, targetCharacterScript.charContainer.hitPointsCurrent, targetCharacterScript.charContainer.GetCurrentMaxHP());


                }


            }
            else
            {
                //An empty tile

                int gridX = (int)coverSelectionGridPosition.x;
                // These coordinates index tileDataArray directly. Update calls this only after its
                // bounds check, so they stay within mapXSize and mapZSize.
                int gridZ = (int)coverSelectionGridPosition.y;

                //Check if it contains an interactable object
                if (mapDataScript.tileDataArray[gridX, gridZ].interactableEnvObjectScript != null)
                { //Yes - display object info

                    // Only a melee weapon shows the object's info, at "100%". With any other item
                    // the panels are left unchanged.
                    bool displayInfoIcon = false;
                    string chanceToHitString = "0%";

                    InteractableEnvironmentObject interactableObjectScript = mapDataScript.tileDataArray[gridX, gridZ].interactableEnvObjectScript;

                    //RMB ID'ing

                    if (attackingCharScript.selectedItem.itemType == (int)Enums.itemTypeEnum.MeleeWeapon)
                    {
                        displayInfoIcon = true;
                        chanceToHitString = "100%";
                    }


                    //Display the info panel
                    if (displayInfoIcon)
                    {
                        //Object info
                        battleControlScript.uiManagerScript.charInfoPanelScript.PopulateCharInfoPanelWithInteractableEnvObjectData(interactableObjectScript, interactableObjectScript.thisObject.transform.position, chanceToHitString, false);

                    }
                }
                else
                {
                    // A truly empty tile clears the panels and icons and advertises a right-click
                    // move.
                    battleControlScript.allowUseModeChange = false;
                    battleControlScript.charInfoPanelScript.DeactivateCharacterInfoPanel();
                    battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

                    //Ensure combat icons are cleared
                    battleControlScript.uiManagerScript.combatQueueManager.StopAnimatingAllCombatantIcons();

                    battleControlScript.uiManagerScript.SetLMBActionText(string.Empty);
                    battleControlScript.uiManagerScript.SetRMBActionText("RMB: Move");
                }


            }

        }
        else
        { //Enemy's turn - deactivate all other icons

            //Display targeted unit's combat icon
            if (battleControlScript.CheckIfTileOccupied(coverSelectionGridPosition))
            {
                //Grab the targeted character's script
                CharacterMainScript targetCharacterScript = battleControlScript.GetGridPosCharacterScript(coverSelectionGridPosition);

                //Display the targetted character's combat icon
                battleControlScript.uiManagerScript.combatQueueManager.AnimateCombatantIconOfSelectedModel(targetCharacterScript.characterID);

            }
            else
            {
                // Clears any icon left over from an earlier hovered combatant.
                battleControlScript.uiManagerScript.combatQueueManager.StopAnimatingAllCombatantIcons();
            }

            // On non-player turns both info panels are always hidden, whatever is hovered.
            battleControlScript.allowUseModeChange = false;
            battleControlScript.charInfoPanelScript.DeactivateCharacterInfoPanel();
            battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();

        }

    } //End of CheckIfCTHShouldBeDisplayed method



    /// <summary>
    /// Called when a new tile is moused over. Deactivates
    /// all cover level icons, and then activates them for the gridPosition in focus
    /// </summary>
    public void DisplayTileCover()
    {
        // Reads coverSelectionGridPosition, so the caller must update it first. The icons are
        // disabled before the new list is shown, so no icon from the previous tile lingers.
        List<int> tileCoverLevels = battleControlScript.GetTileCoverLevelForDisplay(coverSelectionGridPosition);

        //Deactivate all cover level indicator icons
        coverLevelDisplayManager.DisableCoverIcons();
        coverLevelDisplayManager.DisplayTileCoverLevel(tileCoverLevels);

    } //End of DisplayTileCover method


    public void CheckIfDisplayTileSelectionDisplayObject()
    {
        // Battle control decides from the tile, and the result is kept in displayTileSelectionIcon
        // for other readers.
        displayTileSelectionIcon = battleControlScript.DetermineIfTileSelectionObjectShouldDisplay(coverSelectionGridPosition);

        if (displayTileSelectionIcon)
        {
            cthDisplayObjectScript.EnableSelectionTileParticleEffects();

        }
        else
        {
            cthDisplayObjectScript.DisableSelectionTileParticleEffects();
        }


    } //End of CheckIfDisplayTileSelectionDisplayObject method


    /// <summary>
    /// Converts the cube's world position back to a grid position. In battle, the x and z world
    /// coordinates are divided by tileSize and rounded, with z negated, so (2, 0, -4) at tileSize 1
    /// gives (2, 4). In the city, the world coordinates are truncated without dividing, so the
    /// result equals the tile index only when tileSize is 1.
    /// </summary>
    public Vector2 GetSelectionObjectGridPosition()
    {
        Vector2 tempInt = new Vector2(0, 0);

        //Check if on the city map
        if (sceneName == "HomeScene")
        {
            tempInt.x = (int)selectionWorldPosition.x;
            tempInt.y = (int)selectionWorldPosition.z;

            tempInt.y = tempInt.y * -1;

        }
        else
        {
            tempInt.x = Mathf.RoundToInt(selectionWorldPosition.x / tileSize);
            // Rows grow toward negative world z, so negating gives a non-negative row. Rounding
            // absorbs float error from the multiply in Update.
            tempInt.y = -Mathf.RoundToInt(selectionWorldPosition.z / tileSize);
        }


        return tempInt;

    } //End of getSelectionObjectGridPosition method

    /// <summary>
    /// While locked, Update stops moving the cube and stops district lookups. The city selector
    /// particles switch to their busy state.
    /// </summary>
    public void LockCityMapSelectionCube()
    {

        Debug.Log("MouseTrackerScript.LockCityMapSelectionCube. Locking city map selection cube.");
        selectionCubeLockedInPosition = true;

        uiManagerScript.tileSelectionIndicatorHome.SetParticleSelectorCityBusy();

    } //End of LockCityMapSelectionCube method


    /// <summary>
    /// Clears the lock so the cube follows the mouse again, and switches the city selector
    /// particles back to the ready state.
    /// </summary>
    public void UnlockCityMapSelectionCube()
    {

        selectionCubeLockedInPosition = false;

        uiManagerScript.tileSelectionIndicatorHome.SetParticleSelectorCityReadyForInput();

    } //End of UnlockCityMapSelectionCube method




    #endregion

}

/// <summary>
/// Stores the ID and quantity of an item to be given to the player when restoring avenues etc.
/// </summary>
[Serializable]
public class FacilityBonusItem
{
    /// <summary>
    /// Public fields on a Serializable class, so Unity can store and edit them. The constructor
    /// assigns each value exactly as given, without range checks.
    /// </summary>
    public int itemID;
    public int itemQuantity;
    public int chanceOfFreeItem;

    public FacilityBonusItem(int itemIdIn, int itemQuantityIn, int chanceOfFreeItemIn)
    {
        itemID = itemIdIn;
        itemQuantity = itemQuantityIn;
        chanceOfFreeItem = chanceOfFreeItemIn;

    } //End of constructor

} //End of FacilityBonusItem class

#region Gang Weapon Classes
/// <summary>
/// This class stores the data associated with a particular gang leader.
/// Each gang has a preset equipment list that is drawn from using this class
/// </summary>
[Serializable]
public class GangLeaderLoadout
{
    /// <summary>
    /// Plain data record filled by its constructor. Each Vector2 packs two numbers into one value,
    /// and leaderStats holds a list of stat values.
    /// </summary>
    public int leaderID;
    public int aiType;
    public List<Vector2> weaponList;
    public Vector2 thrownWeaponIDCount;
    public Vector2 traumaKitIDCount;
    public List<Vector2> additionalItemList;
    public int armourID;
    public List<int> leaderStats;

    //Constructor
    public GangLeaderLoadout(int leaderIDIn, int aiTypeIn, List<Vector2> weaponListIn, List<Vector2> additionalItemListIn, Vector2 thrownWeaponIDCountIn,
        Vector2 traumaKitIdCountIn, int armourIDIn, List<int> leaderStatsIn)
    {

        leaderID = leaderIDIn;
        aiType = aiTypeIn;
        // The lists are stored by reference, not copied, so later changes made through the
        // caller's list objects show up in this loadout.
        weaponList = weaponListIn;
        additionalItemList = additionalItemListIn;
        thrownWeaponIDCount = thrownWeaponIDCountIn;
        traumaKitIDCount = traumaKitIdCountIn;
        armourID = armourIDIn;
        leaderStats = leaderStatsIn;

    } //End of constructor

} //End of Gang Leader Item List class

#endregion
