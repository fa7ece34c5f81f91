using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

//this script is a custom game manager for the battle scene. Mission generation, player setup and enemy spawning managed here. 
public partial class BattleControlScript : MonoBehaviour
{
    //BATTLE CONTROL LIFECYCLE METHODS
    //_________________________________________________________________________________
    public void BeginLevelSetup()
    {
        Debug.Log("BCS.BeginLevelSetup. Method called.");

        // Reset before InstantiateGeometry, which may overwrite it from saved options. In test
        // mode it stays true.
        instantiateOBGeometry = true;

        if(isInTestMode == false)
        {
            //acquire mission specific data of possible enemies on this level, player exit points, floor prefab etc. for tile map generation 
            GetMissionData();
            //If selected in the options menu, instantiate OB background geometry
            InstantiateGeometry();
            // Configs outside -1 to 4 activate no prop group, and prop groups that are not
            // assigned are skipped.
            EnableConfigSpecificProps();
            // Must come before SpawnLevelCharacters, since it fills the start, spawn and exit tile
            // lists used for placement.
            SetupMissionAreas();
            uiManagerScript.tutorialManager.StartTutorialWithSceneName(uiManagerScript.sceneName, currentLevelMissionData);

        }     
        else
        {
            gameDataScript.GetReferences();
            gameDataScript.InitialiseGameData(false, true);
            SetupMissionAreas();
            gameDataScript.PrepareMainCharacterForCharacterCreation();

            // These four generated enemies fill the criminal list that test spawning indexes into.
            gameDataScript.GenerateEnemy();
            gameDataScript.GenerateEnemy();
            gameDataScript.GenerateEnemy();
            gameDataScript.GenerateEnemy();

            gameDataScript.PopulateInventoryWithTestItemsCombatScene();
            InstantiateGeometry();

        }


        //Setup the map level
        mapDataScript.SetupDataLayer();   //create the 2D representation of the tiles
        reachableTileScript.Setup(); //prepare tile sprite and highlight for calculation of reachable tiles when character tries to move

        SetupMapBoundary();
        
        cameraControlScript.CalculateMapBoundaries(); //setup camera control script
        // Must follow SetupDataLayer, because it writes into tileDataArray. Exit tile x and y are
        // used directly as grid indices.
        SetPlayerExitTilesInMapData();

        //cache current time and weather before spawning characters
        CacheWeatherAndTimeSettings();

        //setup skybox and weather if applicable
        if(isInTestMode == false)
        {
            // CacheWeatherAndTimeSettings must run first, because these fields are only filled
            // there.
            timeOfDayWeatherScript.SetupLightingAndWeather(timeInHours, weatherCondition, rainIntensity, false, isInteriorLevel);
        }
        else
        {
            // Test mode uses fixed values: time 12, weather condition 0, rain intensity 3 and an
            // interior level.
            timeOfDayWeatherScript.SetupLightingAndWeather(12, 0, 3, false, true);
        }
        
        // This reads partOfDayCyle from the time of day script, so it runs after lighting and
        // weather setup.
        SetConditionSpecificCombatModifiers();

        // setup storage data for combat
        SetupCombatDataRecording();

        //Restreive user set game options information
        uiManagerScript.gameOptionsScript.RetrieveOptionsData();

        if(isInTestMode == false)
        {
            SetGangBonuses();
        }

        //get the difficulty level and apply the relevant bonus/debuff for the player.
        SetDifficultyLevelCTHBonus();

        // The list is recreated empty before spawning, dropping any characters from an earlier
        // setup.
        InitialiseCharacterScriptList();

        SpawnLevelCharacters(); //get mission deployment data and spawn all characters

        PopulateAdjacentTilesList();

        LoadCloseCombatAnimations();

        // Squad leaders below are picked after these faction lists are built.
        SetupFactionCharacterScriptLists(); //do after spawn characters is complete

        SetPlayerSquadLeader();
        SetEnemySquadLeader();

        uiManagerScript.HideAreaOptionsPanel();
        GetTraitRevealChance();


        // areAllEnemiesAwareOfPlayer is only loaded from mission data outside test mode.
        if(areAllEnemiesAwareOfPlayer == false)
        {
            HandleMissionStartEnemyAwareOfPlayerState();
        }

        
        //nullifies dialogue if in test mode - need so special dialogue can be coded via the inspector.
        if(isInTestMode == true)
        {
            // This also alters the shared mission data, so test mode always takes the no-dialogue
            // branch below.
            currentLevelMissionData.preMissionDialogue = null;
        }
        //Handle onset of dialogue before mission commences, else just hand focus on players and start mission straight up. 
        if (currentLevelMissionData.preMissionDialogue != null)
        {
            SetupDialogue(currentLevelMissionData.preMissionDialogue);

            //mute current music, this can resume after mission
            StartCoroutine(musicManagerScript.PlayTrack("lurkingLoop", 0, 0.0f, true, -1.0f));

            // Dialogue input only opens after a two second delay.
            StartCoroutine(dialogueManager.SetDialogueInputActive(2.0f));
        }
        else
        {
            Debug.Log("BattleControlScript.BeginLevelSetup. No dialogue. Focusing camera on player.");
            // At least one player character must have spawned. Index 0 is the first ally in
            // currentLevelAllyList.
            cameraControlScript.target = playerTeamList[0].transform;

            cameraControlScript.GetRequiredCameraPosition(-999, -999, -999);

            //a camera filter type of 1 is the oil painting filter
            if (uiManagerScript.gameOptionsScript.cameraFilterType == 1)
            {
                cameraControlScript.TurnOnOilPaintingFilter();
            }

            //Guard against trying to present the alert status when there is a dialogue selection tree in play, becasue it will obfuscate it.
            HandleDeploymentOutcomeNotification();
            //this handles initial tactical reposition move before the player is able to issue any commands.
            StartCoroutine(uiManagerScript.tacticalRepositionManager.PresentOptionForTacticalReposition(1.5f));
        }

        // Runs whether or not dialogue is shown, but only acts on ambush missions.
        RevealOnePieceOfIntelOnGangLeaderIfThisIsAmbush();

        //setup up consumable data for mission type objective

        uiManagerScript.victoryDefeatConditionManager.GetStartupData();

    }

    public void GetMissionData()
    {
        currentLevelMissionData = gameDataScript.currentLevelMissionData;

        areAllEnemiesAwareOfPlayer = currentLevelMissionData.enemiesAreAwareOfPlayer;

        Debug.Log("BattleControlScript.GetMissionData. Method called. ");

    }

    public void CacheWeatherAndTimeSettings()
    {
         timeInHours = gameDataScript.timeManagerScript.displayHours;
         weatherCondition = gameDataScript.weatherControlScript.currentWeatherCondition;
         rainIntensity = gameDataScript.weatherControlScript.rainIntensity;

    }

    public void SetConditionSpecificCombatModifiers()
    {
        if(isInteriorLevel == true)
        {
            Debug.Log("BattleControlScript.SetConditionSpecificCombatModifiers. Is interior level");
            // Interior levels only take the rifle penalty. Night modifiers are never applied
            // indoors, whatever the time.
            currentInteriorLevelRifleCTHPenalty = interiorLevelRifleCTHPenalty;
        }
        else
        {
            Debug.Log("BattleControlScript.SetConditionSpecificCombatModifiers. Not interior. Part of day cycle: " + timeOfDayWeatherScript.partOfDayCyle);
            //A cycle value of 1 indicates night time
            if(timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
            {
                // On exterior levels outside night, the cover multiplier and firearm penalty are
                // left with their existing values.
                nightTimeModifiersActive = true;
                currentCoverBonusMultiplier = nightTimeCoverBonusMultiplier;
                currentFirearmCTHPenalty = nightTimeFirearmCTHPenalty;
            }
        }

        // This runs after the modifiers are set, so the environment effects shown match them.
        uiManagerScript.statusEffectInfoManager.EnableRelevantEnvironmentEffects();
    }


    //Instantiate level specific prop collections according to the paramters set out in the level config properties script, attached the Battle Control Script
    public void InstantiateGeometry()
    {
        if (isInTestMode == true)
        {
             // Test mode switches the combat UI on at once and skips both the OB and the cover
             // geometry.
             StartCoroutine(uiManagerScript.SwitchOnCombatUI(0));
        }
        else
        {
            //Instantiate OB geometry if this has been set in options scree
            if (ES2.Exists("Options/ShowCityBG") == true)
            {
                // The saved option decides OB geometry. When the key has never been saved, OB
                // geometry is shown by default.
                instantiateOBGeometry = ES2.Load<bool>("Options/ShowCityBG");
            }
            else
            {
                instantiateOBGeometry = true;
            }


            if (instantiateOBGeometry == true)
            {
                //turn on the border for the OB that the player will notice as they move around the level
                if (configurationProps.borderGeometry != null)
                {
                    configurationProps.borderGeometry.SetActive(true);
                }


                // The string "None" marks a level with no OB prefab. Any other value is loaded
                // from Resources under Geometry/OB/.
                if (currentLevelMissionData.obPrefabLocation != "None") //Mission Data for a level brings this into lits setting
                {
                    GameObject obPrefab;

                    string prefabLocation = "Geometry/OB/" + currentLevelMissionData.obPrefabLocation;
                    obPrefab = Resources.Load<GameObject>(prefabLocation);
                    Instantiate(obPrefab, currentLevelMissionData.obgOffset, Quaternion.identity);
                }
            }
            else
            {
                //turn on the cover geometry that block the mission border area.
                if (configurationProps.coverGeometry != null)
                {
                    configurationProps.coverGeometry.SetActive(true);
                }
            }

        }



    }

    //Turn on relevant prop collections according to the mission level config
    public void EnableConfigSpecificProps()
    {
        Debug.Log("BattleControlScript.EnableConfigSpecificProps: Method called. Mission type is: " + currentLevelMissionData.missionType + " config: " + currentLevelMissionData.sceneConfiguration);

        //Config can be switch don each levels scene mission area, so check this in Mission Data first before checking individual props gameobject
        switch (currentLevelMissionData.sceneConfiguration)
        {
            case -1: //special configuration
                if (configurationProps.specialConfigProps != null)
                {

                    configurationProps.specialConfigProps.SetActive(true);
                }
                break;
            case 0:
                if (configurationProps.config0Props != null)
                {
                    configurationProps.config0Props.SetActive(true);
                }

                break;
            case 1:
                if (configurationProps.config1Props != null)
                {
                    configurationProps.config1Props.SetActive(true);
                }
                break;
            case 2:
                if (configurationProps.config2Props != null)
                {
                    configurationProps.config2Props.SetActive(true);
                }
                break;
            case 3:
                if (configurationProps.config3Props != null)
                {
                    configurationProps.config3Props.SetActive(true);
                }
                break;

            case 4:
                if (configurationProps.config4Props != null)
                {

                    configurationProps.config4Props.SetActive(true);
                }
                break;
        }


    }


    public void SetupMissionAreas()
    {
        GameObject[] allMissionAreas = GameObject.FindGameObjectsWithTag("MissionArea");
        // This reads currentLevelMissionData even in test mode. Test mode never calls
        // GetMissionData, so the mission data must already be set before BeginLevelSetup runs.
        int configLevel = currentLevelMissionData.sceneConfiguration;
        Debug.Log("BattleControlScript.SetupMissionAreas. Method called. Number of mission area gameobjects is: " + allMissionAreas.Length + " mission scene config is: " + configLevel);

        int missionType = 1;

        if(isInTestMode == false)
        {
            missionType = currentLevelMissionData.missionType;
        }
        else
        {
            //test config ref is for test combat scenes, where the corridor scene is setup for machine gun testing and don't want to player to start there.
            configLevel = testConfig;
        }

        //find any mission area gameobjects in the level, and check if they are relevant to the current level based on their scene configuration. 
        //If they are not configured to this level, deactivate them!
        for (int i = 0; i < allMissionAreas.Length; i++)
        {

            MissionAreaScript tempMA = allMissionAreas[i].GetComponent<MissionAreaScript>();
            int missionAreaConfig = tempMA.sceneConfiguration;

            //check the mission area is relevant to this map level config.
            if (configLevel == missionAreaConfig)
            {
                //check if we are dealing with a valid mission area
                ProcessValidMissionAreaScript(tempMA);
            }

            //Turn-off unnecessary mission area scripts in the scene, whether valid or not!
            allMissionAreas[i].SetActive(false);

        }

        //mission type 8 is an escort mission
        if(currentLevelMissionData.missionType == 8)
        {

            // Integer division drops any remainder, so 10 spawn tiles over 3 spawn areas gives 3
            // tiles per group. There must be at least one enemy spawn area (missionAreaType 1) in
            // the active config.
            escortSpawnTilesPerGroup = enemySpawnTiles.Count / numberOfEnemySpawnAreas;
            Debug.Log("BattleControlScript.SetupMissionArea. Escort spawn tiles per group: " + escortSpawnTilesPerGroup);
           
        }
       

    }

    public void RevealOnePieceOfIntelOnGangLeaderIfThisIsAmbush()
    {
        //mission type 2 is an ambush mission
        if(currentLevelMissionData.missionType == 2)
        {
           Vector2 cityArea = currentLevelMissionData.cityTileGridPos;
           int xPos = (int)cityArea.x;
           int zPos =(int) cityArea.y;

            // The grid position is cast to int, which truncates, and its y component is used as
            // the z index.
            if (gameDataScript.cityMapDataScript.tileDataArray[xPos, zPos].hasGangLeader == true && gameDataScript.cityMapDataScript.tileDataArray[xPos, zPos].thisTileGangLeader != null)
            {
                GangLeader tempLeader = gameDataScript.cityMapDataScript.tileDataArray[xPos, zPos].thisTileGangLeader;
                // Intel is only given for a leader who is away from home and whose general
                // location is still unknown.
                if(tempLeader.isAtHome == false && tempLeader.isGeneralLocationKnown == false)
                {
                    uiManagerScript.interrogationManager.RevealOnePieceOfIntelOnPassedGangLeader(tempLeader, false);
                    uiManagerScript.notificationManager.InstantiateNotification("Your contact with " + tempLeader.leaderName + " has gained you 1 piece of intel on them.", uiManagerScript.skillNotificationImages[14]);
                }
               
            }
            

        }


    }

    //takes the current Mission Area u=script and adds it to the correct data list according to its purpose in the mission level
    public void ProcessValidMissionAreaScript(MissionAreaScript missionAreaScriptIn)
    {
        // Area types other than 0 to 3, and factions not listed below, add no tiles.
        Vector4 tileArray = GetTilesCoveredByMissionArea(missionAreaScriptIn);

        int missionAreaType = missionAreaScriptIn.missionAreaType;
        int missionAreaConfig = missionAreaScriptIn.missionAreaFaction;

        
        //mission area types 0 = start, 1 = enemy spawn, 2 = exit, 3 = alternative start

        if(missionAreaType == 0)
        {
            //sort by faction - they share mission area type of start
            if(missionAreaConfig == 0) //player start
            {
                ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, playerStartTiles);
            }
            else if( missionAreaConfig == 1) //criminal faction
            {
                // A speaker position of -1 means a normal criminal start area. Any other value
                // adds a single speaker tile handled separately.
                if(missionAreaScriptIn.speakerPosition == -1) //no speaker spawned on this tile
                {
                    ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, enemyStartTiles);
                }
                else
                {
                    //add this enemy sepearately so we handle it specifically in the SpawnCharactermethod. 
                    AddEnemySpeakerStartTile(missionAreaScriptIn);
                }
                
            }
            else if( missionAreaConfig == 5) //extra criminals that will be spawned in 
            {
                ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, additionalEnemyStartTiles);
            }
            else if(missionAreaConfig == 4) //contractor
            {
                //only have one start tile for contractor - don't need to check since standard characters don't reference a contractor start tile
                contractorStartTile = new Vector3((int)tileArray.x, (int)tileArray.y, missionAreaScriptIn.characterRotation);

            }
        }
        else if(missionAreaType == 1)
        {
            ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, enemySpawnTiles);
            // This counts areas, not tiles, and the escort tile grouping divides by it.
            numberOfEnemySpawnAreas++;
        }
        else if(missionAreaType == 2)
        {
            if(missionAreaConfig == 0)
            {
                ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, playerExitTiles);
                Debug.Log("BattleControlScript.NumberOfPlayerExitTiles: " + playerExitTiles.Count);
            }
            else if(missionAreaConfig == 1)
            {
                ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, enemyExitTiles);
            }

        }
        else if(missionAreaType == 3)
        {
            ConvertAndAddVector4TileRangeToVectorGridPositionList(tileArray, missionAreaScriptIn.characterRotation, altStartPosition);
        }

    }

    public void SetPlayerExitTilesInMapData()
    {
        for(int i = 0; i < playerExitTiles.Count; i++)
        {
            if (mapDataScript == null)
            {
                Debug.Log("BattleControlScript.NumberOfPlayerExitTiles: Map data script is null");
            }
            if(mapDataScript.tileDataArray == null)
            {
                Debug.Log("BattleControlScript.NumberOfPlayerExitTiles: Tile data array is null");
            }
            // Each player exit tile is marked in the map data so a character standing there can
            // flee.
            mapDataScript.tileDataArray[(int)playerExitTiles[i].x, (int)playerExitTiles[i].y].isPlayerFleeTile = true;
        }
    }

    public Vector4 GetTilesCoveredByMissionArea(MissionAreaScript missionAreaScriptIn)
    {
        Vector3 MA_objectPosition = missionAreaScriptIn.thisMissionAreaTransform.position;

        Vector3 MA_objectScale = missionAreaScriptIn.thisMissionAreaTransform.localScale;

        //transform to 10*10 unit size of tile objects
        MA_objectPosition.x = MA_objectPosition.x / Enums.tileSize;
        MA_objectPosition.z = MA_objectPosition.z / Enums.tileSize;
        float MA_scaleInTiles_x = MA_objectScale.x / Enums.tileSize;
        float MA_scaleInTiles_z = MA_objectScale.z / Enums.tileSize;

        int MA_firstGridPosX = Mathf.RoundToInt(MA_objectPosition.x - (MA_scaleInTiles_x / 2));
        // The z axis is flipped so that more negative world z gives a larger grid row, after a
        // shift of one tile. With a tile size of 10, a position of (55, -40) and a scale of (30,
        // 20) give a first tile of (4, 4). Mathf.RoundToInt rounds exact halves to the even
        // integer, so 4.5 becomes 4.
        int MA_firstGridPosY = Mathf.RoundToInt(((MA_objectPosition.z - 1) * -1) - (MA_scaleInTiles_z / 2)); //Takes the non-1 space tile into account (and source mesh part of the object has been offet by 1 (integer))

        int MA_sizeInPosX = Mathf.RoundToInt(MA_scaleInTiles_x);
        int MA_sizeInPosZ = Mathf.RoundToInt(MA_scaleInTiles_z);

        int MA_lastGridPosX = MA_firstGridPosX + MA_sizeInPosX - 1;
        int MA_lastGridPosY = MA_firstGridPosY + MA_sizeInPosZ - 1;

        // The result holds (firstX, firstY, lastX, lastY), and both ends are inclusive. In the
        // example above it is (4, 4, 6, 5).
        Vector4 MA_tileArray = new Vector4( MA_firstGridPosX, MA_firstGridPosY, MA_lastGridPosX, MA_lastGridPosY);

        return MA_tileArray;


    }

    public void SetupMapBoundary()
    {

        Debug.Log("BattleControlScript.SetupMapBoundary. Method called. Instantiate OB Geometry: " + instantiateOBGeometry);
        if(instantiateOBGeometry ==false)
        {
            Debug.Log("BattleControlScript.SetupMapBoundary. Instantiating No OB Geometry ");
        }

    }

    public void LoadCloseCombatAnimations()
    {
        orthagonalUnarmedAnimations = meleeAnimationData.LoadOrthagonalUnarmedAnimationData();
        diagonalUnarmedAnimations = meleeAnimationData.LoadDiagonalUnarmedAnimationData();
        ortagonalTwoHandedMeleeAnimations = meleeAnimationData.LoadOrthagonalTwoHandedMeleeAnimations();
        diagonalTwoHandedMeleeAnimations = meleeAnimationData.LoadDiagonalTwoHandedMeleeAnimations();
        orthagonalOneHandedMeleeAnimations = meleeAnimationData.LoadOrtagonalOneHandedMeleeAnimationData();
        diagonalOneHandedMeleeAnimations = meleeAnimationData.LoadDiagonalOneHandedMeleeAnimationData();
    }

    public void SetupCombatDataRecording()
    {
        thisCombatArenaGridPos = gameDataScript.currentlyAttackingGridPos;
        // The removal list starts empty on every level setup.
        criminalIDsToRemoveFromTile = new List<int>();


    }

    //__________________________________________________________________________________'
    //MUSIC MANAGEMENT
    public void SearchForMusicManager()
    {
        // FindGameObjectWithTag only finds an active object. If none is found, a fresh manager is
        // created from the prefab, and either way the UI manager gets the same reference.
        GameObject foundMusicManager = GameObject.FindGameObjectWithTag("MusicManager");
        if(foundMusicManager == null)
        {
            Debug.LogWarning("BattleControlScript.SearchForMusicManager. Music Manager is null. Instantiating");

            musicManagerObject = Instantiate(Resources.Load<GameObject>("Music/MusicManagerSingle"));
            musicManagerScript = musicManagerObject.GetComponent<MusicManagerSingle>();
            uiManagerScript.musicManager = musicManagerScript;
        }
        else
        {
            Debug.LogWarning("BattleControlScript.SearchForMusicManager. Music Manager is found");
            musicManagerObject = foundMusicManager;
            musicManagerScript = musicManagerObject.GetComponent<MusicManagerSingle>();
            uiManagerScript.musicManager = musicManagerScript;
        }

    }

    //_____________________________________________________________________________________________
    //PLAYER BONUS CTH
    public void SetDifficultyLevelCTHBonus()
    {
        // gameDifficulty is used as an array index and must lie within the bounds of
        // playerCTHBonus.
        difficultyLevelCTHBonus = DifficultyManager.playerCTHBonus[DifficultyManager.gameDifficulty];
        Debug.Log("BattleControlScript.SetDifficultylevelCTHBonus. Difficulty level: " + DifficultyManager.gameDifficulty + " bonus: " + difficultyLevelCTHBonus);
    }

    //__________________________________________________________________________________________
    //SPAWNING NEW CHARACTERS INTO THE BATTLE
    #region

    public void CheckIfAllEnemiesHaveBeenSpawned()
    {

        // Compares against the whole criminal list, not the instantiation cap. The flag stays true
        // until every container has been spawned at least once.
        if(numberOfEnemiesSpawned >= gameDataScript.currentLevelCriminalContainerList.Count)
        {
            areAdditionalEnemiesAvailableToBeSpawned = false;
            Debug.Log("BattleControlScript.CheckIfAllEnemiesHaveBeenSpawned. No more enemies to be spawned.");
        }
        else
        {
            areAdditionalEnemiesAvailableToBeSpawned = true;
            Debug.Log("BattleControlScript.CheckIfAllEnemiesHaveBeenSpawned. More enemies must be spawned.");
        }
    }

    public int GetNumberOfEnemiesThatCanBeSpawnedBeforeMaxInstantiatedEnemiesExceeded()
    {
        int currentNumberOfLivingAndActiveEnemiesInArena = 0;

        //detremine how many enemies are actually living on the map - no of active enemies can't exceed max instantiated enemeis on the mission level
        for (int i = 0; i < criminalTeamList.Count; i++)
        {
            if (criminalTeamList[i].isCombatCapable == true)
                {
                    currentNumberOfLivingAndActiveEnemiesInArena++;
                }
        }
        Debug.Log("BattleControlScript.GetNumberOfEnemiesThatCanBeSpawnedBeforeMaxInstantiatedEnemiesExceeded. Max instantiated enemies: " + currentLevelMissionData.maxInstantiatedEnemies + " current enemies: " + currentNumberOfLivingAndActiveEnemiesInArena);

        // Can be zero or negative when more enemies are combat capable than the cap allows. With a
        // cap of 6 and 4 capable, 2 more may spawn.
        return (currentLevelMissionData.maxInstantiatedEnemies - currentNumberOfLivingAndActiveEnemiesInArena);

    }
    #endregion

    public void HandleDeploymentOutcomeNotification()
    {
        if(gameDataScript.isDeploymentAmbush == true)
        {
            uiManagerScript.notificationManager.SetAmbushedTextAndAnimatorState(true);
        }
        else
        {
            uiManagerScript.notificationManager.SetDeploymentSuccessTextAndAnimatorState(true);
        }
    }

    //_____________________________________________________________________________
    //CHARACTERS

    public void InitialiseCharacterScriptList()
    {
        characterScriptList = new List<CharacterMainScript>();
    }

    //SPAWN CHARACTERS

    public void SpawnLevelCharacters()
    {
        // The player team spawns first, and the contractor and temporary characters use
        // contractorStartTile. SetupMissionAreas must therefore have filled the start tiles before
        // this runs.
        SpawnPlayerTeam();

        //mission type 6 has no criminal team
        if (currentLevelMissionData.missionType != 6)
        {
            SpawnCriminalTeam();
        }
    }

   
    public void SpawnPlayerTeam()
    {
        Debug.Log("BCS.SpawnPlayerTeam. Method called. Number of allied units for this level: " + gameDataScript.currentLevelAllyList.Count);

        //Hihger level player deployment method is created to spawn all allies on the level as soon as it begins

        if (isInTestMode == false)
        {

            for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
            {
                CharacterContainer tempCC = gameDataScript.currentLevelAllyList[i];
                // The enum value is used as an index into charPerkList, so that list must be
                // longer than 65 entries.
                if(tempCC.charPerkList[(int)Perks.TacticalDelay] == true)
                {
                    playerGetsFreeTacticalDelay = true;
                }
                if(tempCC.charPerkList[(int)Perks.KnowNoFear] == true)
                {
                    playerTeamHasFearReduction = true;
                }

                //mission type 4 is a contractor mission
                if (currentLevelMissionData.missionType == 4)
                {
                //if the current character is the same as the contractorID on the mission, else spawn ally at required start position.
                    if (tempCC.contractorID == currentLevelMissionData.contractorID)
                    {
                        SpawnCharacter((int)contractorStartTile.x, (int)contractorStartTile.y, tempCC, 1, contractorStartTile.z, false, false);
                    }
                    else
                    {
                        Vector3 start = GetCharacterStartPosition(true, -1);
                        SpawnCharacter((int)start.x, (int)start.y, tempCC, 0, start.z, false, false);
                    }
                }
                else
                {
                    if (tempCC.isTemporaryCharacter == false)
                    {
                        Vector3 start = GetCharacterStartPosition(true, -1);
                        SpawnCharacter((int)start.x, (int)start.y, tempCC, 0, start.z, false, false);
                    }
                    else
                    {
                        // Outside contractor missions, temporary characters take
                        // contractorStartTile. This needs a contractor mission area (start type,
                        // faction 4) in the scene config.
                        SpawnCharacter((int)contractorStartTile.x, (int)contractorStartTile.y, tempCC, 2, contractorStartTile.z, false, false);
                    }
                }

               // This sets a second flag from the same perk. Neither flag is ever cleared here, so
               // each can only turn true.
               if(tempCC.charPerkList[(int)Perks.TacticalDelay] == true)
                {
                    playerTeamHasFreeDelays = true;
                }
            }
        }
        else
        {
            // Test mode spawns only the first ally, at tile (20, 20).
            SpawnCharacter(20, 20, gameDataScript.currentLevelAllyList[0], 0, 0, false, false);
        }

    }

    public void SpawnCriminalTeam()
    {
        Debug.Log("BCS.SpawnCriminalTeam. Method called: Number of criminals for this level: " + gameDataScript.currentLevelCriminalContainerList.Count + " max instantiated: " + currentLevelMissionData.maxInstantiatedEnemies + " mission type: " + currentLevelMissionData.missionType + " chance of gangSpecific buff: " + chanceOfGangSpecificBuff);

        //This if check is used when spawning criminals as a part of level generation.

        if (isInTestMode == false)
        {
            //mission type 7 is a protect mission
            if (gameDataScript.currentLevelMissionData.missionType == 7)
            {
                uiManagerScript.tutorialManager.DisplayTutorial(17);
                //the mission objective is to prevent the enemy from fleeing the map!
                int enemiesToSpawn = gameDataScript.currentLevelAllyList.Count + 1; //enemies is formula for player is current allies available to deploy + player)

                //get enemies number
                if (gameDataScript.currentLevelMissionData.gangNumber == (int)Enums.gangEnum.Mafia) //put in mission data being passed in???
                {
                    enemiesToSpawn++;
                }
                else if (gameDataScript.currentLevelMissionData.gangNumber == (int)Enums.gangEnum.ChurchOfNewWay)
                {
                    enemiesToSpawn = enemiesToSpawn + 2;
                }

                Debug.Log("BattleControl.SpawnCriminalTeam. Mission object is to prevent enemy team fleeing.");

                for (int i = 0; i < enemiesToSpawn; i++)
                {

                    if (i < gameDataScript.currentLevelCriminalContainerList.Count) //guard against trying to spawn non-existent criminals
                    {
                        Vector3 enemyStart = GetCharacterStartPosition(false, gameDataScript.currentLevelCriminalContainerList[i].requiredStartTile);

                        // Every odd list index spawns as a fleeing enemy, so 7 spawns give 3
                        // fleeing and 4 standing.
                        if(i % 2 == 1)
                        {
                            SpawnCharacter((int)enemyStart.x, (int)enemyStart.y, gameDataScript.currentLevelCriminalContainerList[i], -1, enemyStart.z, true, false);
                            Debug.Log("BattleControl.SpawnCriminalTeam. This enemy is fleeing");
                            totalEscapingEnemies++;
                        }
                        else
                        {
                            SpawnCharacter((int)enemyStart.x, (int)enemyStart.y, gameDataScript.currentLevelCriminalContainerList[i], -1, enemyStart.z, false, false);
                        }
                        
                        numberOfEnemiesSpawned++;
                    }
                }

                int totalEnemies = gameDataScript.currentLevelCriminalContainerList.Count;
                // This assumes numberOfEnemiesSpawned started this method at zero. Otherwise the
                // remaining count, and so the escaping total, comes out too low.
                int remainingEnemies = totalEnemies - numberOfEnemiesSpawned;

                // Enemies left in the container list are not spawned now, but half of them,
                // rounded up, still count as escaping. With 10 criminals and 7 spawned, indices 1,
                // 3 and 5 flee, giving 3. The 3 remaining add 1 for the odd count and 1 for 3 / 2,
                // for a total of 5.
                if (remainingEnemies % 2 == 1)
                {
                    totalEscapingEnemies++;
                }

                totalEscapingEnemies = totalEscapingEnemies +(remainingEnemies / 2);

                Debug.Log("BattleControlScript.SpawnCriminalTeam. Number of escaping enemies: " + totalEscapingEnemies);
            }
            else if (gameDataScript.currentLevelMissionData.missionType == 8)
            //escort mission: can't spawn more than the number of enemy start tiles
            {
                int enemiesToSpawn = gameDataScript.currentLevelAllyList.Count + 1; //enemies is formula for player is current allies available to deploy + player)

                Debug.Log("BattleControl.SpawnCriminalTeam. Mission objective is ESCORT. Criminals to spawn: " + enemiesToSpawn + " /spawn tiles: " + enemyStartTiles.Count);

                //ensure number of enemies spawned onto the map is <= the number of start tiles
                if (enemiesToSpawn > enemyStartTiles.Count)
                {
                    enemiesToSpawn = enemyStartTiles.Count;
                    Debug.Log("BattleControl.SpawnCriminalTeam. Mission objective is ESCORT. New Criminals to spawn: " + enemiesToSpawn);

                }


                for (int i = 0; i < enemiesToSpawn; i++)
                {
                    if (i < gameDataScript.currentLevelCriminalContainerList.Count) //guard against trying to spawn non-existent criminals
                    {
                        Vector3 enemyStart = GetCharacterStartPosition(false, gameDataScript.currentLevelCriminalContainerList[i].requiredStartTile);
                        SpawnCharacter((int)enemyStart.x, (int)enemyStart.y, gameDataScript.currentLevelCriminalContainerList[i], -1, enemyStart.z, false, false);
                        numberOfEnemiesSpawned++;
                    }
                }
            }
            else
            {
                Debug.Log("BattleControlScript.SpawnCriminalTeam. Max instantiated enemies: " + gameDataScript.currentLevelMissionData.maxInstantiatedEnemies + " enemies to spawn: " + gameDataScript.currentLevelCriminalContainerList.Count);

                if (gameDataScript.currentLevelMissionData.maxInstantiatedEnemies > gameDataScript.currentLevelCriminalContainerList.Count)
                {
                    Debug.Log("BattlControlScript.SpawnCriminalTeam. Max instantiated enemies is greater that total level enmeies. All enemies can be immediately spawned");
                    
                    //ensure the mapped instantiated enemies reflects number of character being spawnd
                    gameDataScript.currentLevelMissionData.maxInstantiatedEnemies = gameDataScript.currentLevelCriminalContainerList.Count;

                    for (int i = 0; i < gameDataScript.currentLevelMissionData.maxInstantiatedEnemies; i++)
                    {
                        Vector3 enemyStart = GetCharacterStartPosition(false, gameDataScript.currentLevelCriminalContainerList[i].requiredStartTile);
                        SpawnCharacter((int)enemyStart.x, (int)enemyStart.y, gameDataScript.currentLevelCriminalContainerList[i], -1, enemyStart.z, false, false);
                        numberOfEnemiesSpawned++;
                    }
                }
                else
                {
                    Debug.Log("BattlControlScript.SpawnCriminalTeam. Max instantiated enemies is less that current level enemies. Reinforcements will be required.");

                    // Also reached when the cap equals the list size, in which case every criminal
                    // is spawned. Only the first maxInstantiatedEnemies entries appear now: 12
                    // criminals with a cap of 8 spawn 8 and leave 4 for later.
                    for (int i = 0; i < gameDataScript.currentLevelMissionData.maxInstantiatedEnemies; i++)
                    {
                        Vector3 enemyStart = GetCharacterStartPosition(false, gameDataScript.currentLevelCriminalContainerList[i].requiredStartTile);
                        SpawnCharacter((int)enemyStart.x, (int)enemyStart.y, gameDataScript.currentLevelCriminalContainerList[i], -1, enemyStart.z, false, false);
                        numberOfEnemiesSpawned++;
                    }
                }
              
            }
        }

        else
        {

            // Test mode always spawns list entries 0 and 1 on the diagonal tiles (22, 22) and (23,
            // 23). The criminal list therefore needs at least two entries.
            for (int i = 0; i < 2; i++)
            {
                SpawnCharacter(22 + i, 22 + i, gameDataScript.currentLevelCriminalContainerList[i], -1, 0, false, false);
            }
        }

        // Mission type 6 never reaches this, so the reinforcement flag keeps whatever value it had
        // before.
        CheckIfAllEnemiesHaveBeenSpawned();
    }

    //perk ids (PerkDataScript): 39 Tactical Delay (free delays), 65 Know No Fear (fear reduction)
    public enum Perks
    {
        TacticalDelay = 39,
        KnowNoFear = 65
    }
}
