/*
 * Drives the city map's side panel for one selected district: it shows what is known about the
 * tile's gang, danger, crime, wealth, intel, racket and gang leader, and toggles the action
 * buttons to match. GetDistrictInformation is the hub: it stores the selected grid position and
 * current tile, fills every text and icon, and finishes with HandleCityUIButtonEnabledState. Later
 * actions such as surveillance, deployment type changes and danger tooltips read that stored tile
 * and position. Unknown stats are hidden by activating a cover object and showing the UI manager's
 * unknown sprite. The team panel rebuilds ally icons from game data each time it opens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CityUIScript : MonoBehaviour

{
    /// <summary>
    /// Central link to game data, city map data, tutorial, time passing and the shared sprite
    /// lists; nearly every method reads through it, so it must be assigned before any panel method
    /// runs.
    /// </summary>
    public UIManagerScript uiManagerScript;
    /// <summary>
    /// Tile currently shown in the panel. GetDistrictInformation sets it; SetDeploymentType and the
    /// danger tooltip read it later, so both need a district to have been selected first.
    /// </summary>
    public CityMapTileScript currentCityTileScript;
    /// <summary>
    /// Position and rotation used when spawning the floating intel-gained text.
    /// </summary>
    public Transform cityMapSelectorTextSpawnPoint;

    // References for info graphic generation
    public CityMapInfoGraphicScript cityMapInfoGraphicScript;

    // Scripts that need reference to change / cancel info panel
    // References to switch panels
    public GameObject cityInformationPanel;
    public GameObject cityTeamPanel;
    public GameObject showCityInfoButton;
    public GameObject showTeamButton;
    /// <summary>
    /// Each instance's AllyCityMapIconScript is used straight away, so the prefab must carry that
    /// component.
    /// </summary>
    public GameObject teamMemberIconPrefab;
    public GameObject floatingTextPrefab;

    // References for data panel
    public Text districtNameText;
    public Text districtGangNameText;
    public Text districtCrimeLevelText;
    public Text districtDangerLevelText;
    public Text districtWealthText;
    public Text districtGangLeaderText;
    public Text districtRacketText;
    public Text districtSurveillanceLevelText;
    public Text autoRepairTimeText;
    public Image districtGangIcon;
    public Image dangerLevelIcon;
    public Image crimeRateIcon;
    public Image surveillanceLevelIcon;
    public Image wealthLevelIcon;
    public Image gangLeaderIcon;
    public Image racketIcon;
    /// <summary>
    /// Cover objects are switched on to hide an icon whose information the player doesn't know yet,
    /// and switched off once it is known.
    /// </summary>
    public GameObject coverDistrictGangIcon;
    public GameObject coverDangerLevelIcon;
    public GameObject coverCrimeRateIcon;
    public GameObject coverWealthLevelIcon;
    public GameObject coverGangLeaderIcon;
    public GameObject coverRacketIcon;
    /// <summary>
    /// Shown only when a gang leader or racket is found in the selected tile; otherwise the unknown
    /// sprite is used.
    /// </summary>
    public Sprite leaderSprite;
    public Sprite racketSprite;

    /// <summary>
    /// Visible only while the city map data still holds revealed but unfound allies.
    /// </summary>
    public GameObject unfoundAllyPanel;

    // Deployment Choice References
    public Toggle closeRangeDeploymentToggle;
    public Toggle longRangeDeploymentToggle;
    public Text deploymentSuccessChanceText;
    // used to calculate deployment chance
    private int deploymentScorePerEnemyLevel = 2;
    /// <summary>
    /// Indexed by occupying gang number, so it has entries for gangs 0 to 2 only; it is read only
    /// when the gang value is below 3.
    /// </summary>
    private List<int> deploymentScoreByFaction = new List<int>() { 15, 10, 20 };
    private int deploymentScorePerTileDifficulty = 7;
    private int deploymentScorePerDangerLevel = 4;

    /// <summary>
    /// Raw chance before truncation and clamping.
    /// </summary>
    public float deploymentSuccessChanceFloat;
    /// <summary>
    /// Chance shown to the player, clamped to 5..95.
    /// </summary>
    public int deploymentSuccessChance;

    /// <summary>
    /// One shared text field for all tooltips; an empty string hides it.
    /// </summary>
    public Text cityMapTooltipText;

    // Ally panel
    public List<AllyCityMapIconScript> activeTeamAllyScriptList = new List<AllyCityMapIconScript>();
    public List<GameObject> activeTeamAllyObjectList = new List<GameObject>();
    public Transform activeTeamParentPanel;

    public List<AllyCityMapIconScript> reserveTeamAllyScriptList = new List<AllyCityMapIconScript>();
    public List<GameObject> reserveTeamAllyObjectList = new List<GameObject>();
    public Transform reserveTeamParentPanel;

    // Button references to turn off
    public GameObject patrolButton;
    public GameObject playerSurveillanceButton;
    public GameObject raidButton;
    public GameObject districtViewButton;
    public GameObject teamViewButton;
    public GameObject targetRacketButton;
    public GameObject targetGangLeaderButton;

    // Variables to keep button states consistent. 
    public int selectedCityTileX;
    public int selectedCityTileY;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Used for testing
        if (Input.GetKeyUp(KeyCode.I))
        {
            if (currentCityTileScript == null)
            {
                Debug.Log("CityUIScript.Update. Current City Tile Script is null");
            }
            else
            {
                Debug.Log("CityUIScript.Update. Current city tile pos: " + currentCityTileScript.cityTileGridPosition);
            }
        }



    }

    /// <summary>
    /// Prepares the panel when the city map opens. It shows district info for tile (0,0), moves the
    /// selection cube to the origin to match, refreshes the team's highest surveillance and bypass,
    /// and sets the auto-repair text.
    /// </summary>
    public void SetupCityUI()
    {
        // Turn on the relevant swap button.
        SwitchOnCityInformationPanel();

        // Resets the selection to grid (0,0), which also refreshes the stored X/Y and the button
        // states.
        GetDistrictInformation(Vector2.zero);

        // Ensure that the selected tile is set back to the 0,0
        uiManagerScript.cityMapMouseTrackerScript.selectionCubeParentTransfrom.position = Vector3.zero;
        // Set surveillance and bypass bonuses based on team members remaining in active team

        uiManagerScript.gameDataScript.GetHighesSurveillanceAndBypassOnActiveTeam();

        // Have to include repair, as this might be the last step in playing the tutorial.
        if (uiManagerScript.gameDataScript.autoRepairTeamEquipped)
        {
            // Repair time is given in minutes and shown in red.
            int repairTime = uiManagerScript.gameDataScript.GetRepairTimeForTooltip(true);
            autoRepairTimeText.text = "Time to repair equipped team items: <color=red>" + repairTime + " mins</color>";
        }
        else
        {
            autoRepairTimeText.text = "Enable automatic repair to fix team items before launching a mission";
        }

        

    }

    /// <summary>
    /// Shows the district panel, so the show-city-info button is hidden because it would only
    /// return to this view.
    /// </summary>
    public void SwitchOnCityInformationPanel()
    {
        
        cityTeamPanel.SetActive(false);
        cityInformationPanel.SetActive(true);
        showCityInfoButton.SetActive(false);
    }

    /// <summary>
    /// Icons are rebuilt on every open so the panel matches the current team and reserve lists.
    /// </summary>
    public void SwitchOnTeamInformationPanel()
    {
        cityTeamPanel.SetActive(true);
        cityInformationPanel.SetActive(false);
        showCityInfoButton.SetActive(true);
        GenerateActiveTeamIcons();
        GenerateReserveTeamIcons();
        
    }

    /// <summary>
    /// Loads the tile at the given grid position into the panel. It stores the tile and its
    /// truncated X/Y, fills every stat line and icon, then updates the action buttons.
    /// </summary>
    public void GetDistrictInformation(Vector2 cityTileGridPos)
    {

        // Float coordinates are truncated to ints; they must fall inside tileDataArray or the
        // lookup throws.
        selectedCityTileX = (int)cityTileGridPos.x;
        selectedCityTileY = (int)cityTileGridPos.y;

        currentCityTileScript = uiManagerScript.cityMapDataScript.tileDataArray[selectedCityTileX, selectedCityTileY];


        string occupyingGangString = uiManagerScript.cityMapDataScript.tileDataArray[selectedCityTileX, selectedCityTileY].GetOccupyingGangName();
        string tileNameString = currentCityTileScript.cityTileName;

        districtNameText.text = "DISTRICT: " + tileNameString + " [" + Enums.environmentTypeStrings[currentCityTileScript.environmentType] + "]";

        // GetOccupyingGangInt indexes gangSpriteList directly, so the list needs one sprite for
        // every value it can return.
        districtGangIcon.sprite = uiManagerScript.gangSpriteList[currentCityTileScript.GetOccupyingGangInt()];

        // Three cases. If the gang is known and is 0 to 2, it is named and the deployment chance
        // is shown. If it is known and is 3 or more, the district has no gang. If it is unknown,
        // the panel shows insufficient intel. Only the first case shows a deployment chance.
        if (currentCityTileScript.isOccupyingGangKnown)
        {
            if (currentCityTileScript.occupyingGang < 3)
            {
                // Enable the gang icon panel
                coverDistrictGangIcon.SetActive(false);
                districtGangNameText.text = "This district is occupied by the <color=cyan>" + occupyingGangString + "</color>";
                // Also turns the chance text on; in the other two branches it is switched off.
                GetAndShowChanceToDeploy(currentCityTileScript);
                

            }
            else
            {
                // If there is no gang
                coverDistrictGangIcon.SetActive(false);
                districtGangNameText.text = "This district has <color=cyan>no criminal activity</color>";
                SetDeploymentChanceTextEnabledState(false);


            }
            
        }
        else
        {
            // Disable the gang icon panel
            coverDistrictGangIcon.SetActive(true);
            districtGangNameText.text = "<color=cyan>Insufficient intel</color> to determine if a gang occupies this district.";
            SetDeploymentChanceTextEnabledState(false);
        }


        // Set wealth level icon
        SetTileWealthLevelIcon(currentCityTileScript);
        // The wealth text comes from the tile whether or not wealth is known; only the icon is
        // covered when unknown.
        districtWealthText.text = currentCityTileScript.GetTileWealthLevelString();


        // Calculate danger level
        currentCityTileScript.CalculateAndReturnTileDangerLevel();

        // Enable the danger level panel
        SetDangerLevelIconAndText(currentCityTileScript);
        // Runs after the tile's danger level is recalculated, so the danger display uses the fresh
        // value.
        SetCrimeLevelIconAndText(currentCityTileScript);

        // Set the surveillance text
        districtSurveillanceLevelText.text = "Intel Level for this district is: <color=cyan>" + currentCityTileScript.GetDistrictSurveillanceLevelString() + "</color>";

        // Racket
        SetRacketIconAndText(currentCityTileScript);

        // Gang Leader
        SetGangLeaderIconAndText(currentCityTileScript);

        // Runs last so the buttons reflect the tile that was just loaded.
        HandleCityUIButtonEnabledState(selectedCityTileX, selectedCityTileY);

        

    }

    /// <summary>
    /// Shows the danger text, plus the danger icon when the player is entitled to see it. A known
    /// no-gang tile (gang 3) always shows its icon, and any other tile shows it only once its
    /// danger level is known. dangerLevelSprites is indexed by tileDangerLevel, so it needs an
    /// entry for each level.
    /// </summary>
    public void SetDangerLevelIconAndText(CityMapTileScript cmtsIn)
    {
        districtDangerLevelText.text = cmtsIn.GetTileDangerLevelString();
        // The no-gang check reads the stored current tile, which matches cmtsIn when this is
        // called from GetDistrictInformation.
        if (currentCityTileScript.isOccupyingGangKnown && currentCityTileScript.occupyingGang == 3)
        {
            dangerLevelIcon.sprite = uiManagerScript.dangerLevelSprites[cmtsIn.tileDangerLevel];

            coverDangerLevelIcon.SetActive(false);

        }
        else
        {
            if (cmtsIn.tileDangerLevelKnown)
            {
                // only show icon if danger level is known
                coverDangerLevelIcon.SetActive(false);
                dangerLevelIcon.sprite = uiManagerScript.dangerLevelSprites[cmtsIn.tileDangerLevel];

            }
            else
            {
                coverDangerLevelIcon.SetActive(true);
                dangerLevelIcon.sprite = uiManagerScript.unknownSprite;
            }

        }


    }

    /// <summary>
    /// Shows the crime rate text and icon. A known no-gang tile gets the first crime sprite. Other
    /// tiles show the UI manager's chosen sprite only once their crime rate is known.
    /// </summary>
    public void SetCrimeLevelIconAndText(CityMapTileScript cmtsIn)
    {
        districtCrimeLevelText.text = cmtsIn.GetDistrictCrimeRateString();
        if (currentCityTileScript.isOccupyingGangKnown && currentCityTileScript.occupyingGang == 3)
        {
            crimeRateIcon.sprite = uiManagerScript.crimeRateSprites[0];
            coverCrimeRateIcon.SetActive(false);
        }
        else
        {
            if (cmtsIn.crimeRateKnown)
            {
                float tempCrimeRate = cmtsIn.crimeRateActual;
                int crimeRateInt = 0 + (int)(tempCrimeRate / 25f);
                if (crimeRateInt > 3)
                {
                    crimeRateInt = 3;
                }

                coverCrimeRateIcon.SetActive(false);
                // The sprite choice is delegated to the UI manager, which receives the whole tile.
                crimeRateIcon.sprite = uiManagerScript.ReturnCrimeRateSprite(cmtsIn);
            }
            else
            {
                // Disable the crime rate icon (0 = 0, 1 = 1 - 24, 2 = 25 - 49, 3 = 50 - 74, 4 = 75 - 100)
                coverCrimeRateIcon.SetActive(true);
                crimeRateIcon.sprite = uiManagerScript.unknownSprite;
            }
        }
        
    }

    /// <summary>
    /// The wealth icon is taken from wealthLevelSprites at the index GetTileWealthLevel returns,
    /// but only once the tile's wealth is known.
    /// </summary>
    public void SetTileWealthLevelIcon(CityMapTileScript cmtsIn)
    {

        if (cmtsIn.tileWealthKnown)
        {
            wealthLevelIcon.sprite = uiManagerScript.wealthLevelSprites[cmtsIn.GetTileWealthLevel()];

            coverWealthLevelIcon.SetActive(false);
        }
        else
        {
            wealthLevelIcon.sprite = uiManagerScript.unknownSprite;

            coverWealthLevelIcon.SetActive(true);
        }
    }

    

    /// <summary>
    /// A racket is shown only if the tile has one and racketCanBeFound is set. A hidden racket and
    /// no racket produce the same insufficient-intel text and cover, so the panel never reveals an
    /// unfound racket.
    /// </summary>
    public void SetRacketIconAndText(CityMapTileScript cmtsIn)
    {
        districtRacketText.text = cmtsIn.GetRacketString();

        if (cmtsIn.tileRacket != null)
        {
            Racket tempRacket = cmtsIn.tileRacket;
            if (tempRacket.racketCanBeFound)
            {
                coverRacketIcon.SetActive(false);
                racketIcon.sprite = racketSprite;
                // Builds text such as "A level 2 <gang> <racket type> with a danger level of 3 is
                // located in this district."; owner and type index the static name arrays.
                districtRacketText.text = "A level " + tempRacket.racketLevel + " " + Enums.gangNameStrings[tempRacket.racketOwner] + " "
                    + RacketDataScript.racketStrings[tempRacket.racketType] + " with a danger level of " + tempRacket.racketDangerLevel + " is located in this district.";

            }
            else
            {
                coverRacketIcon.SetActive(true);
                racketIcon.sprite = uiManagerScript.unknownSprite;
                districtRacketText.text = "<color=cyan>Insufficient intel</color> to determine if an enemy racket has been established in this district.";

            }

        }
        else
        {
            coverRacketIcon.SetActive(true);
            racketIcon.sprite = uiManagerScript.unknownSprite;
            districtRacketText.text = "<color=cyan>Insufficient intel</color> to determine if an enemy racket has been established in this district.";
        }

    }

    /// <summary>
    /// The leader text always comes from the tile. The leader icon appears only when the tile has a
    /// leader, the leader can be found, and the leader's home tile is this tile; otherwise the icon
    /// is covered.
    /// </summary>
    public void SetGangLeaderIconAndText(CityMapTileScript cmtsIn)
    {
        districtGangLeaderText.text = cmtsIn.GetGangLeaderString();

        if (cmtsIn.thisTileGangLeader != null)
        {
            if (cmtsIn.hasGangLeader && cmtsIn.thisTileGangLeader.canBeFound && cmtsIn.thisTileGangLeader.homeLocationTile == cmtsIn.cityTileGridPosition)
            {
                gangLeaderIcon.sprite = leaderSprite;
                coverGangLeaderIcon.SetActive(false);
            }
            else
            {
                coverGangLeaderIcon.SetActive(true);
                gangLeaderIcon.sprite = uiManagerScript.unknownSprite;
            }
        }
        else
        {
            coverGangLeaderIcon.SetActive(true);
            gangLeaderIcon.sprite = uiManagerScript.unknownSprite;
        }

        

    }

    /// <summary>
    /// Destroys the previous active-team icons, then spawns one icon per entry in
    /// currentLevelAllyList, in order. Each icon is configured with its ally and that ally's index
    /// in this list.
    /// </summary>
    public void GenerateActiveTeamIcons()
    {
        Debug.Log("CityUIScript.GenerateActiveTeamAllyIcons. Method called. Number of characters in active team: " + uiManagerScript.gameDataScript.currentLevelAllyList.Count);
        // Runs back to front, so destroying objects never disturbs indexes still to be visited.
        for (int i = activeTeamAllyObjectList.Count - 1; i > -1; i--)
        {
            Destroy(activeTeamAllyObjectList[i]);
        }

        activeTeamAllyObjectList.Clear();

        for (int i = activeTeamAllyScriptList.Count - 1; i > -1; i--)
        {
            activeTeamAllyScriptList.RemoveAt(i);
        }

        activeTeamAllyScriptList.Clear();

        for (int i = 0; i < uiManagerScript.gameDataScript.currentLevelAllyList.Count; i++)
        {
            // Instantiate a circular icon button with stats, stamina etc
            GameObject newAllyButton = Instantiate(teamMemberIconPrefab);

            // grab script and configure
            AllyCityMapIconScript allyPrefabScript = newAllyButton.GetComponent<AllyCityMapIconScript>();
            allyPrefabScript.ConfigureCityMapAllyIcon(uiManagerScript.gameDataScript.currentLevelAllyList[i], i);
            allyPrefabScript.uiManagerScript = uiManagerScript;

            // Passing false keeps the prefab's local layout values instead of its world position
            // when it joins the UI panel.
            newAllyButton.transform.SetParent(activeTeamParentPanel, false);

            // Add to array
            activeTeamAllyObjectList.Add(newAllyButton);
            activeTeamAllyScriptList.Add(allyPrefabScript);




        }
    }

    /// <summary>
    /// Rebuilds reserve icons from allAlliesContainerList, skipping index 0 and any ally marked
    /// isOnCurrentTeam. With zero or one allies the reserve panel stays empty.
    /// </summary>
    public void GenerateReserveTeamIcons()
    {

        Debug.Log("CityUIScript.GenerateReserveTeamIcons. Method called. Number of characters in all allies: " + uiManagerScript.gameDataScript.allAlliesContainerList.Count);
        for (int i = reserveTeamAllyObjectList.Count - 1; i > -1; i--)
        {
            Destroy(reserveTeamAllyObjectList[i]);
        }

        reserveTeamAllyObjectList.Clear();

        for (int i = reserveTeamAllyScriptList.Count - 1; i > -1; i--)
        {
            reserveTeamAllyScriptList.RemoveAt(i);
        }

        reserveTeamAllyScriptList.Clear();

        if (uiManagerScript.gameDataScript.allAlliesContainerList.Count > 1)
        {

            Debug.Log("CityUIScript.GenerateReserveTeamIcons. More than one ally in all allies");
            // Starts at 1, so the first entry of the full ally list never appears as a reserve
            // icon.
            for (int i = 1; i < uiManagerScript.gameDataScript.allAlliesContainerList.Count; i++)
            {


                if (!uiManagerScript.gameDataScript.allAlliesContainerList[i].isOnCurrentTeam)
                {
                    // Instantiate a circular icon button with stats, stamina etc
                    GameObject newAllyButton = Instantiate(teamMemberIconPrefab);

                    // grab script and configure
                    AllyCityMapIconScript allyPrefabScript = newAllyButton.GetComponent<AllyCityMapIconScript>();

                    if (allyPrefabScript == null)
                    {
                        Debug.Log("CityUIScript.GenerateAllyIcons. Icon null");
                    }

                    if (uiManagerScript == null)
                    {
                        Debug.Log("CityUIScript.GenerateAllyIcons. UI Manager Script is null");
                    }

                    // Here i is the ally's index in allAlliesContainerList, not its position among
                    // reserve icons; for example, the allies at indexes 1 and 3 get indexes 1 and
                    // 3.
                    allyPrefabScript.ConfigureCityMapAllyIcon(uiManagerScript.gameDataScript.allAlliesContainerList[i], i);
                    allyPrefabScript.uiManagerScript = uiManagerScript;
                    Debug.Log("CityUIScript.GenerateAllyIcons. Ally " + i + " is on reserve team");
                    newAllyButton.transform.SetParent(reserveTeamParentPanel, false);

                    // Add to array
                    reserveTeamAllyObjectList.Add(newAllyButton);
                    reserveTeamAllyScriptList.Add(allyPrefabScript);
                }

                



            }

        }


    }

    #region == City Map UI Button Control Buttons =====

    /// <summary>
    /// Enables each city action button from the given tile's state. Patrol needs a known gang 0 to
    /// 2 with at least one gang member. Surveillance needs intel below 100. Raid needs an active
    /// raid. The racket and gang leader buttons need a racket or leader the player can find.
    /// </summary>
    public void HandleCityUIButtonEnabledState(int selectedCityTileXIn, int selectedCityTileYIn)
    {

        CityMapTileScript tileScript1 = uiManagerScript.cityMapDataScript.tileDataArray[selectedCityTileXIn, selectedCityTileYIn];
        

        // ==== Deploy / patrol button ======
        if (tileScript1.isOccupyingGangKnown && tileScript1.GetOccupyingGangInt() < 3)
        {
            // A known gang with an empty member list has no one to fight, so patrol stays off.
            if (tileScript1.tileGangMemberDataList.Count == 0)
            {
                patrolButton.SetActive(false);

            }
            else
            {
                patrolButton.SetActive(true);
            }
        }
        else
        {
            patrolButton.SetActive(false);
        }



        // ==== Surveillance Button =========
        if (tileScript1.surveillanceLevel < 100)
        {
            playerSurveillanceButton.SetActive(true);
        }
        else
        {
            playerSurveillanceButton.SetActive(false);
        }

        // ==== Raid Button =======
        if (tileScript1.isRaidActiveInThisTile)
        {
            raidButton.SetActive(true);
        }
        else
        {
            raidButton.SetActive(false);
        }

        // ======= Racket Button ============
        if (tileScript1.tileRacket != null)
        {
            Racket tempRacketScript = tileScript1.tileRacket;
            if (tempRacketScript.racketCanBeFound)
            {
                targetRacketButton.SetActive(true); 
            }
            else
            {
                // If player does not know this info i.e. the racket hasn't been found, so don't provide button to deploy to racket
                targetRacketButton.SetActive(false);
            }
        }
        else
        {
            targetRacketButton.SetActive(false);
        }

        // ======== Gang Leader Button ============
        if (tileScript1.hasGangLeader)
        {
            if (tileScript1.thisTileGangLeader != null)
            {
                // The leader must be findable and based in this very tile; a leader whose home is
                // elsewhere gives no button here.
                if ((tileScript1.thisTileGangLeader.canBeFound) && (tileScript1.cityTileGridPosition == tileScript1.thisTileGangLeader.homeLocationTile))
                {
                    
                    targetGangLeaderButton.SetActive(true);
                    
                }
                else
                {
                    // If the gangleader is in another tile, but it hasn't been found, don't show the deploy button
                    
                    targetGangLeaderButton.SetActive(false);
                }
            }
            else
            {
                // A tile flagged with a leader but holding no leader object only logs an error,
                // and the button keeps whatever state the previous tile left.
                Debug.LogError("UIManagerScript.HandleCityUIButtonEnabledState. Tile with gang leader " + tileScript1.cityTileGridPosition + " has a null reference to the leader");
            }
            

        }
        else
        {
            
            targetGangLeaderButton.SetActive(false);
        }

        
    }


    #endregion

    #region ==== Player Surveillance ====
    /// <summary>
    /// Starts a surveillance operation on the stored tile. The tutorial is closed first, then the
    /// contractor check runs. With no contractor, the tile is marked as not an ally tile and
    /// surveillance runs at once. With a contractor, the intervention screen is shown instead,
    /// carrying the contractor number and the tile.
    /// </summary>
    public void SetupPlayerSurveillanceOperation()
    {
        Debug.Log("SetupPlayerSurveillanceOperation.Method called");

        // Exit the tutorial in case it's in play
        uiManagerScript.tutorialManager.ExitTutorial();

        // Check if in plot points, if so use
        IntBoolObject tempBool1 = uiManagerScript.gameDataScript.CheckIfPlayerMeetsContractor(selectedCityTileX, selectedCityTileY);


        // IF the player is not in a plot point, make tile not an ally tile
        if (tempBool1.thisBool == false)
        {
            // Marks the tile so it can no longer hold an ally, then runs the operation at once.
            uiManagerScript.gameDataScript.cityMapDataScript.tileDataArray[selectedCityTileX, selectedCityTileY].SetNotPossibleAllyTile();
            RunPlayerSurveillanceOperationOnCityTile();
        }
        // IF the player did meet a contractor, give the idea to intervene
        else
        {
            CityMapTileScript tempTileScript1 = uiManagerScript.gameDataScript.uiManagerScript.cityMapDataScript.tileDataArray[selectedCityTileX, selectedCityTileY];
            uiManagerScript.ShowContractorInterventionScreen(tempBool1.thisInt, tempTileScript1, 3);
        }
        
    }

    /// <summary>
    /// Applies surveillance to the stored tile, advances game time, then redraws the district
    /// panel. Any open overlays are also regenerated in refresh mode so they show the new intel.
    /// </summary>
    public void RunPlayerSurveillanceOperationOnCityTile()
    {
        Debug.Log("UIManagerScript.RunPlayerSurveillanceOperationOnCityTile. Button pressed");

        uiManagerScript.gameDataScript.HandlePlayerSurveillanceOperation(selectedCityTileX, selectedCityTileY);
        // Time passed comes from missionTypeDurationInMinutes at index 3.
        uiManagerScript.PassTime(Enums.missionTypeDurationInMinutes[3], 4); 

        // update tile UI
        GetDistrictInformation(new Vector2(selectedCityTileX, selectedCityTileY));

        // The ownership overlay is rebuilt only while it is showing, with the refresh flag set
        // first.
        if (cityMapInfoGraphicScript.isShowingGangInfo)
        {
            cityMapInfoGraphicScript.SetIsRefreshState(true);
            cityMapInfoGraphicScript.ToggleTileOwnershipGraphic();
        }


        // A lastShownInfoGraphic of -1 means no info graphic is on screen, so nothing is
        // regenerated.
        if (cityMapInfoGraphicScript.lastShownInfoGraphic != -1)
        {
            cityMapInfoGraphicScript.SetIsRefreshState(true);
            cityMapInfoGraphicScript.HandleInfoGraphicGeneration(cityMapInfoGraphicScript.lastShownInfoGraphic);
        }

        

    }

    /// <summary>
    /// Spawns the floating text prefab at the selector's spawn point and passes it the intel amount
    /// to display; that prefab must carry IntelGainedScriptText.
    /// </summary>
    public void InstantiateFloatingTextToShowIntelGained(float intelGainedIn)
    {
        Debug.Log("CityUIScript.InstantiateFloatingTextToShowIntelGained. Method called. Intel gained: " + intelGainedIn);
        GameObject intelTextGameObject = Instantiate(floatingTextPrefab, cityMapSelectorTextSpawnPoint.position, cityMapSelectorTextSpawnPoint.rotation) as GameObject;
        IntelGainedScriptText intelGainedScript1 = intelTextGameObject.GetComponent<IntelGainedScriptText>();

        intelGainedScript1.SetIntelGainedText(intelGainedIn);
    }

    #endregion

    // ====== Ally findings ====

    public void SetEnabledStateOfAllyPanel()
    {
        // Shows the unfound-ally panel and info graphic 0 while any revealed ally is still
        // unfound; otherwise hides the panel.
        Debug.Log("CityUIScript.SetEnabledStateOfAllyPanel. Method called. Unrevealed ally count: "
            + uiManagerScript.gameDataScript.cityMapDataScript.unfoundRevealedAllies.Count);

        if (uiManagerScript.gameDataScript.cityMapDataScript.unfoundRevealedAllies.Count > 0)
        {
            unfoundAllyPanel.SetActive(true);
            cityMapInfoGraphicScript.HandleInfoGraphicGeneration(0);
        }
        else
        {
            unfoundAllyPanel.SetActive(false);
        }
    }


    #region ==== Deployment UI ====

    /// <summary>
    /// Passing -1 reads the stored deployment type and turns on the matching toggle. Any other
    /// value is stored as the new type. Both paths then recompute the chance for the selected tile,
    /// so a district must already be selected.
    /// </summary>
    public void SetDeploymentType(int deploymentTypeIn)
    {
        Debug.Log("CityUIScript.SetDeploymentType. Passed deployment type: " + deploymentTypeIn);
        if (deploymentTypeIn == -1)
        {
            // Any stored value other than 0 turns on the long range toggle.
            deploymentTypeIn = uiManagerScript.gameDataScript.deploymentType; // Close = 0, Far = 1
            if (deploymentTypeIn == 0)
            {
                Debug.Log("CityUIScript.SetDeploymentType. Turning on close");
                closeRangeDeploymentToggle.isOn = true;
            }
            else
            {
                longRangeDeploymentToggle.isOn = true;
                Debug.Log("CityUIScript.SetDeploymentType. Turning on long");
            }
        }
        else
        {
            // Deployment Setting: 0 = Close, 1 = Far
            uiManagerScript.gameDataScript.deploymentType = deploymentTypeIn;
        }
        
        GetAndShowChanceToDeploy(currentCityTileScript);
    }

    /// <summary>
    /// Shows the deployment chance for a tile with a known gang 0 to 2, and does nothing for any
    /// other tile. Chance = (best bypass + best surveillance) × 50 ÷ enemy score, truncated and
    /// clamped to 5..95. Example: team 10 + 15 = 25. Gang 0 gives 15, first member level 3 ×2 = 6,
    /// difficulty 2 ×7 = 14 and danger 1 ×4 = 4, so the enemy score is 39. Close range makes that
    /// 46.8, and 25×50/46.8 = 26.7 shows 26%.
    /// </summary>
    public void GetAndShowChanceToDeploy(CityMapTileScript cmtsIn)
    {
        if ((cmtsIn.isOccupyingGangKnown) && (cmtsIn.occupyingGang < 3))
        {


            float tempTeamScore = uiManagerScript.gameDataScript.highestTeamBypass + uiManagerScript.gameDataScript.highestTeamSurveillance;

            
    
            float enemyLevelBonus = 0;

            // With no gang members, the enemy level bonus stays 0.
            if (cmtsIn.tileGangMemberDataList.Count > 0)
            {
                // Only the first gang member's level counts.
                enemyLevelBonus = cmtsIn.tileGangMemberDataList[0].level * deploymentScorePerEnemyLevel;
            }

            float tempEnemyScore = deploymentScoreByFaction[cmtsIn.occupyingGang] + enemyLevelBonus 
                + (cmtsIn.tileDifficulty * deploymentScorePerTileDifficulty) + (cmtsIn.tileDangerLevel * deploymentScorePerDangerLevel);

            
            if (uiManagerScript.gameDataScript.deploymentType == 0)
            {
                // Close range (type 0) makes the enemy score 20% harder; long range leaves it
                // unchanged.
                tempEnemyScore *= 1.2f;
            }

            deploymentSuccessChanceFloat = (tempTeamScore * 50 / tempEnemyScore);

            deploymentSuccessChance = (int)deploymentSuccessChanceFloat;
            // A result such as 130 shows as 95, and 2 shows as 5.
            if (deploymentSuccessChance > 95)
            {
                deploymentSuccessChance = 95; // max chance at 95%
            }
            else if (deploymentSuccessChance < 5)
            {
                deploymentSuccessChance = 5;
            }

            deploymentSuccessChanceText.text = deploymentSuccessChance + "%\nSuccess";

            SetDeploymentChanceTextEnabledState(true);

        }
    }

    /// <summary>
    /// Shows or hides the chance text's whole object, not just its string.
    /// </summary>
    public void SetDeploymentChanceTextEnabledState(bool requestedStateIn)
    {
        deploymentSuccessChanceText.gameObject.SetActive(requestedStateIn);
    }
    #endregion

    #region ===== City Map Tooltip Methods ====

    /// <summary>
    /// All tooltip methods below route through this single text field.
    /// </summary>
    public void ShowCityMapTooltip(string tooltipIn)
    {
        cityMapTooltipText.text = tooltipIn;
    }

    public void HideCityMapTooltip()
    {
        cityMapTooltipText.text = string.Empty;
    }

    #region ==== City Map Relevant Tooltips ====

    public void ShowCityMapGangTooltip()
    {
        ShowCityMapTooltip("Displays the gang occupying this district, if known.");
    }


    public void ShowCityMapDangerLevelTooltip()
    {
        // Reads the tile last loaded by GetDistrictInformation through the UI manager's reference
        // to this panel.
        CityMapTileScript tileScript1 = uiManagerScript.cityUIScript.currentCityTileScript;


        if (tileScript1.tileDangerLevelKnown)
        {
            // Levels 0 and 1 list no bonuses. Higher levels read HP and damage bonuses from arrays
            // indexed by danger level.
            if (tileScript1.tileDangerLevel <= 1)
            {
                ShowCityMapTooltip("<color=cyan>Danger Level: " + tileScript1.tileDangerLevel + ".</color> Bonuses: None.");
            }
            else
            {
                ShowCityMapTooltip("<color=cyan>Danger Level: " + tileScript1.tileDangerLevel + "</color>\nEnemy HP: +" + GangDataScript.dangerLevelHPBonuses[tileScript1.tileDangerLevel] + "%" +
                        "\nEnemy Damage: +" + GangDataScript.dangerLevelDamageBonuses[tileScript1.tileDangerLevel] + "%");
            }
        }
        else
        {
            // With the danger level unknown, a known no-gang tile is reported as level 0; every
            // other case gives the generic unknown message.
            if (tileScript1.isOccupyingGangKnown)
            {
                if (tileScript1.occupyingGang == 3)
                {
                    ShowCityMapTooltip("There's no notable criminal activity in this District. The <color=cyan>Danger Level</color> is 0.");
                }
                else
                {
                    ShowCityMapTooltip("The <color=cyan>Danger Level</color> for this district is not known. High Danger Levels results in enemy buffs and more enemies in tactical missions.");
                }
            }
            else
            {
                ShowCityMapTooltip("The <color=cyan>Danger Level</color> for this district is not known. High Danger Levels results in enemy buffs and more enemies in tactical missions.");
            }

        }

        

    }


    public void ShowCityMapCrimeLevelTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Crime Rate</color> indicates the extent to which a criminal organisation controls a city district, and determines the % of the tile wealth they earn from the district.");
    }

    public void ShowIntelLevelTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Intel Level</color> is a measure of your awareness of district gang activity. Increasing intel level through surveillance reveals additional information such as Danger Level and Crime Rate.");
    }

    public void ShowWealthLevelTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Wealth Level</color> is a measure of the potential wealth this district offers the occupying criminal gang.");
    }

    public void ShowRacketTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Rackets</color> are hidden criminal operations, which provide buffs and income to their owners.");
    }

    public void ShowRaidTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Raids</color> are special scenarios in which you must prevent criminals from fleeing an area with stolen goods.");
    }

    public void ShowGangLeaderTooltip()
    {
        ShowCityMapTooltip("<color=cyan>Gang Leaders</color> are powerful opponents which must be taken down to destroy a gang.");
    }
    


    public void ShowCityInfoGraphicsTooltip()
    {
        ShowCityMapTooltip("Click this to reveal where allies are located. You will have to find them by yourself in the final game," +
            " but there will be more allies, making them easier to find.");
    }




    #endregion

    #region ==== City Map Method Specific Tooltips ====

    public void ShowReturnToMainUITooltip()
    {
        ShowCityMapTooltip("Return to Home Screen.");
    }

    public void ShowTeamSelectTooltip()
    {
        ShowCityMapTooltip("View the party members who will accompany you on tactical missions.");

    }

    public void ShowSurveillanceTooltip()
    {
        ShowCityMapTooltip("Start a surveillance operation in the selected district. Surveillance operations increase intel, and you may even encounter another Vigilante.");
    }

    public void ShowTacticalMissionTooltip()
    {
        ShowCityMapTooltip("Launch a tactical mission against the criminal presence in the selected tile.");
    }

    public void ShowGangLeaderMissionTooltip()
    {
        ShowCityMapTooltip("Launch an attack on the gang leader in this district.");
    }

    public void ShowRacketMissionTooltip()
    {
        ShowCityMapTooltip("Assault the criminal racket in this district.");
    }
    #endregion

    #endregion

}
