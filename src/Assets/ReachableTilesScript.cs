/*
 * Finds which grid tiles a character can step to and draws them as one generated texture on a
 * plane laid over the map. After Setup sizes tileMoveCost2DArray, both searches grow outward one
 * ring of steps at a time through the eight tile connections, with currentStepTileList and
 * nextStepTileList as the frontier. ReturnReachableTileList gathers free tiles into a list; the
 * SearchForReachableTiles coroutine instead marks cells 0, 1 or -2, then has
 * BuildReachableTilesTexture crop the marked cells, paste a 64-pixel atlas block per cell and fit
 * the plane. The array, step lists and draw-request flag are shared by both searches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// This script sets the texture on an object. It is used to calculate where the character can move to.

public class ReachableTilesScript : MonoBehaviour {

    // declarations. 
	public BattleControlScript battleControlScript;
    /// <summary>
    /// Source of mapWidth and mapHeight in Setup; nothing else in this class reads it.
    /// </summary>
    public MapDataScript mapDataScript;
    /// <summary>
    /// The instance created from reachableTileDisplayPlanePrefab in Start; its Transform and
    /// MeshRenderer are cached in the next two fields.
    /// </summary>
    public GameObject reachableTileDisplayGameObject;
    /// <summary>
    /// Rescaled to 1.2 per covered tile and moved over the bounding box of marked cells each time a
    /// texture is built.
    /// </summary>
    public Transform reachableTileDisplayPlaneTransform;
    /// <summary>
    /// Start overwrites this with the plane instance's renderer. Its first shared material receives
    /// each built texture, and HideGrid disables it and destroys that texture, so both need Start
    /// to have run first.
    /// </summary>
    public MeshRenderer meshRenderer;
    /// <summary>
    /// Needs a MeshRenderer, since Start reads one from the instance and every draw or hide goes
    /// through it.
    /// </summary>
    public GameObject reachableTileDisplayPlanePrefab;

    /// <summary>
    /// Picks the branch in ProcessNeighbourTile: true for the marking search that fills
    /// tileMoveCost2DArray, false for the list search that fills returnTilesList. Each search sets
    /// it on entry.
    /// </summary>
    public bool isReachableTileGridDrawRequest;

    // Reachable tiels stuff 
    public int[,] tileMoveCost2DArray;   // 2D array for pathfinding cost
    /// <summary>
    /// Copied from mapDataScript in Setup; the bounds checks in this class compare against these
    /// two values, not against the array's own lengths.
    /// </summary>
    public int mapHeight;
    public int mapWidth;
    /// <summary>
    /// Remaining ring budget of the drawing search; the search stops on the pass that takes it
    /// below zero. With 4 AP, 2 move AP and no crouch it starts at 6.
    /// </summary>
    public int currentStepAPLeft;
    /// <summary>
    /// Rings still inside the move-and-use budget: a newly reached cell gets 0 while this is at
    /// least zero and 1 once it has gone negative. It is negative from the start when current AP
    /// cannot pay for the use mode.
    /// </summary>
    public int maxStepsWithUseMode;
    /// <summary>
    /// Tiles whose neighbours are expanded in the current pass. It is filled only by copying
    /// nextStepTileList across, never directly by ProcessNeighbourTile.
    /// </summary>
    public List<TileScript> currentStepTileList = new List<TileScript>();
    /// <summary>
    /// Receives every neighbour accepted in a pass, whichever list the caller hands to
    /// AddValidNeighbourTilesToList; its contents become the next ring.
    /// </summary>
    public List<TileScript> nextStepTileList = new List<TileScript>();
    /// <summary>
    /// Result of ReturnReachableTileList, replaced by a new list on each call, so a list handed out
    /// earlier keeps its contents. HandleCleanup does not touch it.
    /// </summary>
    public List<TileScript> returnTilesList = new List<TileScript>();
    public enum tileListType {Current, Next};

    // var declarations for construction of texture for reachable tile highlight
    public int outlinesOnThisSquare;
    /// <summary>
    /// Pixel size of one tile block, both in the atlases and in the built texture;
    /// BuildReachableTilesTexture sets it to 64 before any atlas block is read.
    /// </summary>
    public int tileResolution;

	// orange ones are greys. 
	public Texture2D oneOutlineSides, twoAndZeroOutlineSides, threeOutlineSides, oneOutlineSidesOrange, twoAndZeroOutlineSidesOrange, threeOutlineSidesOrange, transparentTexture, oneOutlineSidesNotFilled, twoAndZeroOutlineSidesNotFilled, threeOutlineSidesNotFilled, oneOutlineSidesOrangeNotFilled, twoAndZeroOutlineSidesOrangeNotFilled, threeOutlineSidesOrangeNotFilled;

	// New reachable tile integration - 07/02/2016
	public Texture2D unreachableTileV2;
	/// <summary>
	/// Used only when reachableTilesDisplayType is 1: one plain block per cell with no outline
	/// work. unreachableTileV2 covers move-only cells and this one move-and-use cells.
	/// </summary>
	public Texture2D reachableTileV2;

	// end new reachable tile integration

    // variables used to build reachable texture
    public int maxXSize;
    /// <summary>
    /// Width in tiles of the bounding box of cells valued 0 or 1, counted from startXPosition; the
    /// texture is maxXSize * tileResolution pixels wide.
    /// </summary>
    public int maxZSize;
    /// <summary>
    /// Lowest column holding a 0 or 1 cell. GetStartAndMaxmapWidth first sets it to 100 and treats
    /// a value still at 100 as nothing found.
    /// </summary>
    public int startXPosition  = -1;
    /// <summary>
    /// Lowest row holding a 0 or 1 cell, also found by GetStartAndMaxmapWidth;
    /// GetStartAndMaxmapHeight subtracts it, so that method has to run second.
    /// </summary>
    public int startZPosition  = -1;
    /// <summary>
    /// Set by GetStartAndMaxmapWidth when no cell is 0 or 1; BuildReachableTilesTexture then makes
    /// no texture and leaves the plane and renderer as they were.
    /// </summary>
    public bool cancelReachableTileGeneration;
    public bool foundStartXPosition; // - 12-6-15 - May be useful later for optimising reachable tiles display. 
    public bool foundStartZPosition;

	/// <summary>
	/// Counts cells accepted by the marking search. Each cell counts at most once, because a cell
	/// set to 0 or 1 fails the not-processed check afterwards. The list search resets it but never
	/// adds to it.
	/// </summary>
	public int totalReachableTiles;

    // Use this for initialization
    void Start () {
        // Creates the overlay plane at the origin turned 180 degrees about Y;
        // BuildReachableTilesTexture later moves and scales it.
        reachableTileDisplayGameObject = Instantiate(reachableTileDisplayPlanePrefab, Vector3.zero, Quaternion.Euler(0,180, 0)) as GameObject;
        reachableTileDisplayPlaneTransform = reachableTileDisplayGameObject.GetComponent<Transform>();
        meshRenderer = reachableTileDisplayGameObject.GetComponent<MeshRenderer>();


    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Must run before either search or any display call, and again if the map size changes,
    /// because tileMoveCost2DArray is null until here and is sized from mapDataScript.
    /// </summary>
    public void Setup()
    {
        mapHeight = mapDataScript.mapHeight;
        mapWidth = mapDataScript.mapWidth;

        // Indexed [x, z]: the first index runs to mapWidth and the second to mapHeight, the order
        // every method in this class uses.
        tileMoveCost2DArray = new int[mapWidth, mapHeight];

        ResetArrayValuesToDefault();

    }

    // Array set up. Create the default array size, which is the map size, then populate that array with values. 
    public void ResetArrayValuesToDefault()
    {

        // Sets every cell to -1, the unprocessed value that
        // CheckIf2DArrayTileIsInBoundsAndHasNotAlreadyBeenProcessed accepts. The loops use the
        // stored mapWidth and mapHeight, so the array must have been allocated by Setup at that
        // size.
        for (int zIndex = 0; zIndex < mapHeight; zIndex++)
        {
            for (int xIndex = 0; xIndex < mapWidth; xIndex++)
            {
                tileMoveCost2DArray[xIndex, zIndex] = -1;
            }
        }


    }


    /// <summary>
    /// Breadth search without drawing: returns in-map tiles that are walkable and unoccupied within
    /// reach, with each of the eight directions costing one step. With 3 AP and no crouch it
    /// gathers tiles up to three steps away; with 0 AP, or 1 AP while crouched, the budget is
    /// negative and an empty list comes back. Fire is not checked here, unlike the marking search.
    /// </summary>
    public List<TileScript> ReturnReachableTileList(TileScript currentTilescriptIn, CharacterMainScript characterMainScriptIn)
    {

        Debug.Log("ReachableTileScript.ReturnReachableTileList. Method called. Current tile is: " + currentTilescriptIn.tileGridPosition+" physical position: "+currentTilescriptIn.tilePhysicalPosition);

        // Clears the shared array and step lists left by an earlier search before this one starts.
        HandleCleanup();
        returnTilesList = new List<TileScript>();
        // Sends ProcessNeighbourTile down its list branch, which fills returnTilesList instead of
        // marking the array.
        isReachableTileGridDrawRequest = false;
        totalReachableTiles = 0;

        // The budget here is current AP alone; the drawing search also adds currentMoveAP.
        int currentStepApleft = characterMainScriptIn.charContainer.actionPointsCurrent;

        // Crouching costs one step of the budget.
        if (characterMainScriptIn.isCrouched) { currentStepApleft--; }

        Debug.Log("ReachableTileScript.ReturnReachableTileList. Character AP left: " + currentStepApleft);

        // Pays for the first ring, which is added before the loop.
        currentStepApleft--;

        if (currentStepApleft >= 0)
        {
            // add in tile neighbours for first step
            AddValidNeighbourTilesToList(currentTilescriptIn, currentStepTileList);

            bool searchForAllViablePaths = true;

            // The first expansion put its tiles in nextStepTileList, so the first pass finds
            // currentStepTileList empty, spends one step and only moves them across; each later
            // pass expands one ring.
            while (searchForAllViablePaths)
            {

                // look for neighbours for each tile in current step tile list, add them to next step list. 
                for (int tileNumber = 0; tileNumber < currentStepTileList.Count; tileNumber++)
                {
                    // The list branch has no processed check, so earlier rings and the start tile
                    // can be added again; duplicates are dropped only within nextStepTileList and
                    // within returnTilesList.
                    AddValidNeighbourTilesToList(currentStepTileList[tileNumber], nextStepTileList);
                }

                currentStepApleft--;
                // The loop ends on the pass that takes the budget below zero, after that pass's
                // ring has already gone into returnTilesList.
                if (currentStepApleft < 0)
                {
                    searchForAllViablePaths = false;
                    // Resets the array and step lists; returnTilesList is left alone and holds the
                    // result.
                    HandleCleanup();
                }
                else
                {
                    // clear current step 
                    currentStepTileList.Clear();

                    // move next step tiles to current step tile list
                    for (int tileNumber = 0; tileNumber < nextStepTileList.Count; tileNumber++)
                    {
                        currentStepTileList.Add(nextStepTileList[tileNumber]);
                    }

                    // clear next step stuff. 
                    nextStepTileList.Clear();
                }
                                    
            } // end while searchForAllViablePaths

        } // end if       


        Debug.Log("ReachableTileScript.ReturnReachableTileList. Number of tiles found: "+returnTilesList.Count);

        return returnTilesList;

    }

    /// <summary>
    /// Coroutine that marks tileMoveCost2DArray ring by ring, waiting for the end of the frame
    /// after each pass, and builds the display texture once the budget runs out. It shares the step
    /// lists, array and draw flag with ReturnReachableTileList, so calling that method while this
    /// one is waiting clears them in the middle of the search.
    /// </summary>
    public IEnumerator SearchForReachableTiles(TileScript currentTilescriptIn, CharacterMainScript characterMainScriptIn, int useModeAPIn, float delayIn = 0f, bool isRepositionIn = false, int bonusRepositionIn = 0)
    {

        // Makes ProcessNeighbourTile mark cells instead of filling returnTilesList.
        isReachableTileGridDrawRequest = true;
        
        // Hides the previous overlay and destroys its texture first, so nothing stale shows while
        // the search spans several frames, and the overlay stays hidden if nothing ends up drawn.
        HideGrid();
        HandleCleanup();
		totalReachableTiles = 0; 

		// Sniper perk integration: 8/7/2016. Sniper perk holders in firing position with a sniper weapon need one more AP for the use mode. 
		if(characterMainScriptIn.charContainer.charPerkList[57]) // perk 57 is sniper perk. 
		{
			if(characterMainScriptIn.isFiringPositionActive)
			{
				if (characterMainScriptIn.selectedItem.rangedWeaponClass == 4)
				{
					// The use mode then needs one more AP, which lowers maxStepsWithUseMode below
					// by one.
					useModeAPIn++;
				}					
			}
		}

        currentStepAPLeft = 0;

        // Reposition uses its own budget of bypass tiles plus the bonus instead of AP, and
        // ProcessNeighbourTile marks every accepted cell 0 in that mode.
        if (isRepositionIn)
        {
            currentStepAPLeft = characterMainScriptIn.charContainer.numberOfBypassTiles + bonusRepositionIn;

        }
        else
        {

            // A normal move may spend both current AP and move AP, one per ring.
            currentStepAPLeft = characterMainScriptIn.charContainer.actionPointsCurrent + characterMainScriptIn.charContainer.currentMoveAP;
        }

        // Move-and-use budget is the AP left after paying for the use mode. Example: 4 AP, use
        // mode 2, move AP 2, not crouched gives 4 - 2 = 2, then 2 + 2 = 4 below, while
        // currentStepAPLeft is 4 + 2 = 6.
        maxStepsWithUseMode = characterMainScriptIn.charContainer.actionPointsCurrent - useModeAPIn;

        // Crouching takes one step from both budgets.
        if(characterMainScriptIn.isCrouched)
        {
            currentStepAPLeft--;
            maxStepsWithUseMode--;
        }

        // Move AP is added only when current AP covers the use mode; otherwise the budget stays
        // negative and every reached cell is marked 1.
        if (maxStepsWithUseMode >= 0)
        {
            maxStepsWithUseMode += characterMainScriptIn.charContainer.currentMoveAP;
        }

        // Marks the start cell so it shows in the texture: 0 when some move-and-use budget
        // remains, 1 when only moving is left, and left at -1 when neither budget is positive.
        if (maxStepsWithUseMode > 0)
        {
            if (characterMainScriptIn.charContainer.actionPointsCurrent >= useModeAPIn)
            {
                Set2DArrayTileValue((int)currentTilescriptIn.tileGridPosition.x, (int)currentTilescriptIn.tileGridPosition.y, 0);
            }
            else
            {
                Set2DArrayTileValue((int)currentTilescriptIn.tileGridPosition.x, (int)currentTilescriptIn.tileGridPosition.y, 1);
            }
        }
        else if (currentStepAPLeft > 0)
        {
            Set2DArrayTileValue((int)currentTilescriptIn.tileGridPosition.x, (int)currentTilescriptIn.tileGridPosition.y, 1);
        }
      
        // set both of these at same time otherwise if statements may not work due to inconsistent values set below. 
        currentStepAPLeft--;
        maxStepsWithUseMode--;

        // Each pass marks its new ring with the current maxStepsWithUseMode, then both budgets
        // drop by one. With the example budgets of 6 and 4, the rings at distance 1 to 4 get 0 and
        // rings 5 and 6 get 1.
        if (currentStepAPLeft >= 0)
        {

            // add in tile neighbours for first step
            AddValidNeighbourTilesToList(currentTilescriptIn, currentStepTileList);

            bool searchForAllReachableTiles = true;
            
            while (searchForAllReachableTiles)
            {

                // look for neighbours for each tile in current step tile list, add them to next step list. 
                for (int tileNumber = 0; tileNumber < currentStepTileList.Count; tileNumber++)
                {

                    // Cells already set to 0 or 1 are skipped, so each tile keeps the value of the
                    // first ring that reached it; cells set to -2 stay processable and are checked
                    // again from other sides.
                    AddValidNeighbourTilesToList(currentStepTileList[tileNumber], nextStepTileList, isRepositionIn);

                }

                currentStepAPLeft--;
                maxStepsWithUseMode--;

                // The texture is built from the array before HandleCleanup resets it to -1; in the
                // other order the build would find no marked cell and cancel.
                if (currentStepAPLeft < 0)
                {
                    searchForAllReachableTiles = false;

                    CreateReachablePathDisplay();
                    yield return new WaitForEndOfFrame();

                    HandleCleanup();
                }
                else
                {
                    // clear current step 
                    currentStepTileList.Clear();

                    // move next step tiles to current step tile list
                    for (int tileNumber = 0; tileNumber < nextStepTileList.Count; tileNumber++)
                    {
                        currentStepTileList.Add(nextStepTileList[tileNumber]);
                    }

                    // clear next step stuff. 
                    nextStepTileList.Clear();

                }

                // One pass per frame, so the display only appears after the final pass.
                yield return new WaitForEndOfFrame();
            
            } // end while      


        } // end if
      

    }

    // Builds the array that contains the reachable tiles. Easier than setting a float value on tile which would need to be cleared all the time. 
    public void AddValidNeighbourTilesToList(TileScript currentTileIn, List<TileScript> tileListToAddScriptsIn, bool isRepositionIn = false)
    {

        // nconnections listed below.
        ProcessNeighbourTile(currentTileIn, currentTileIn.nConnection, 0, -1, tileListToAddScriptsIn, isRepositionIn);
        // Offsets follow each connection's direction in grid terms: north is z - 1, south z + 1,
        // east x + 1, west x - 1, and diagonals combine them, so a diagonal step costs the same as
        // a straight one.
        ProcessNeighbourTile(currentTileIn, currentTileIn.neConnection, 1, -1, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.eConnection, 1, 0, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.seConnection, 1, 1, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.sConnection, 0, 1, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.swConnection, -1, 1, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.wConnection, -1, 0, tileListToAddScriptsIn, isRepositionIn);
        ProcessNeighbourTile(currentTileIn, currentTileIn.nwConnection, -1, -1, tileListToAddScriptsIn, isRepositionIn);

    }

    // Tile Move Cost Values:
    /// -2 Tile not walkable. 
    /// -1 Default. Used by initialisation
    /// 0 : Move AND Use -> This is the reachable tiles value for the selectedCharacter
    /// 1 : Move ONLY -> This is the reachable tiles value for the selectedCharacter

    // neighbour script is the tile script that is referenced. so currenttile.nConnection == neighbour script
    public void ProcessNeighbourTile(TileScript currentTile, TileScript neighbourScript, int neighbourXModiferIn, int neighbourZModifierIn, List<TileScript> tileListToAddScriptsIn, bool isRepositionIn)
    {
        // The grid position is a Vector2 whose y holds the z index.
        int currentTileX = (int)currentTile.tileGridPosition.x;
        int currentTileZ = (int)currentTile.tileGridPosition.y;

        // The array cell is the current tile's position plus the offset; the neighbour's own
        // stored position is not read.
        int targetTileXPosition = (currentTileX + neighbourXModiferIn);
        int targetTileZPosition = (currentTileZ + neighbourZModifierIn);

        if (neighbourScript != null)
        {

            // boolean check to make sure null grids arent being tampered with. e.g. if neighbour is a null grid, there is no need to add it to the array for display purposes
            //  nor should the neighbours from it be looked at because it can be assumed that cannot move further through the walls for more revealing reachable grids.. 

            if (isReachableTileGridDrawRequest)
            {
                // -2 = no connection
                // 0 = move and use
                // 1 = move
                if (CheckIf2DArrayTileIsInBoundsAndHasNotAlreadyBeenProcessed(targetTileXPosition, targetTileZPosition))
                {
                    // Reposition only needs a walkable tile: occupied and burning tiles are
                    // accepted, and every accepted cell is marked 0.
                    if (isRepositionIn)
                    {
                        // test for empty tile
                        if (!neighbourScript.isWalkable)
                        {
                            // A blocked tile is marked but not added to nextStepTileList, so the
                            // search never passes through it.
                            Set2DArrayTileValue(targetTileXPosition, targetTileZPosition, -2);

                        }
                        else
                        {

							totalReachableTiles++;
                            Set2DArrayTileValue(targetTileXPosition, targetTileZPosition, 0);
                            nextStepTileList.Add(neighbourScript);

                        }

                    }
                    else
                    {
                        // test for empty tile
                        if (!neighbourScript.isWalkable || neighbourScript.isOccupied ||  neighbourScript.isOnFire)
                        {
                            Set2DArrayTileValue(targetTileXPosition, targetTileZPosition, -2);

                        }
                        else
                        {

							totalReachableTiles++;

                            // maxStepsWithUseMode belongs to the pass, so every tile of one ring
                            // gets the same value.
                            if (maxStepsWithUseMode >= 0)
                            {
                                Set2DArrayTileValue(targetTileXPosition, targetTileZPosition, 0);
                            }
                            else
                            {
                                Set2DArrayTileValue(targetTileXPosition, targetTileZPosition, 1);
                            }

                            // No duplicate check is needed: once marked 0 or 1 the cell fails the
                            // processed test, so a tile joins nextStepTileList at most once per
                            // search.
                            nextStepTileList.Add(neighbourScript);

                        }

                    }

                }

            }
            else
            {
                // 0 = move and use
                // 1 = move

                // check array bounds, doesnt need to check if processed. 
                if (CheckIf2DArrayTileIsInBounds(targetTileXPosition, targetTileZPosition))
                {

                    // test for empty tile
                    if (neighbourScript.isWalkable && !neighbourScript.isOccupied)
                    {

                        // Without a processed check the same tile can be reached from several
                        // tiles in one pass; Contains keeps one copy in this pass's list and one
                        // in the result.
                        if (!nextStepTileList.Contains(neighbourScript))
                        {

                            nextStepTileList.Add(neighbourScript);
                        }

                        if (!returnTilesList.Contains(neighbourScript))
                        {
                            returnTilesList.Add(neighbourScript);
                        }

                    }
                }


            }

        }

    }

    public void ScrapMethod()
    {

    }


    // Creates the display for character reposition. 
    public void CreateRepositionAreaDisplay(Vector2 characterPositionIn, int repositionTiles)
    {

        // Starts from an all -1 array so cells from an earlier search don't show; the marks stay
        // after the build, as nothing here resets them.
        ResetArrayValuesToDefault();

        // Gets the area within repositionTiles of the character as grid positions, with z carried
        // in y.
        List<Vector2> repositionArea = battleControlScript.GetSurroundingTiles(characterPositionIn, repositionTiles,false, false, true, true);

        for (int tileCount = 0; tileCount < repositionArea.Count; tileCount++)
        {

            Vector2 currentVector = repositionArea[tileCount];
            // Positions outside the map are dropped by Set2DArrayTileValue.
            Set2DArrayTileValue((int)currentVector.x, (int)currentVector.y, 0);

        }

        // Built regardless of battleControlScript.displayReachableTiles, unlike
        // CreateReachablePathDisplay.
        BuildReachableTilesTexture(tileMoveCost2DArray);
    }


    // create the display for the reachable path
    public void CreateReachablePathDisplay()
    {

        // With the option off, no texture is built and the overlay stays hidden from the HideGrid
        // call at the start of the search.
        if (battleControlScript.displayReachableTiles)
        {
            BuildReachableTilesTexture(tileMoveCost2DArray);
        }
       
    }

    public void ResetReachableTileTexture()
    {
        // Each build creates a new texture, so this destroys the previous one. sharedMaterials is
        // the material asset itself, so the change reaches every renderer that shares it.
        Destroy(meshRenderer.sharedMaterials[0].mainTexture);
    }


    // Graphic stuff
    public void BuildReachableTilesTexture(int[,] reachableTileResultsIn)
    {
        // Cleared here and set again by GetStartAndMaxmapWidth if no cell is 0 or 1.
        cancelReachableTileGeneration = false;

        GameObject battleControlObject = GameObject.FindGameObjectWithTag("BattleControlObject");

        if (battleControlObject == null)
        {
            Debug.Log("MouseMapScript.BuildWalkableTileTexture: Tile data object not found");
        }
    
        int count = 0;
        tileResolution = 64;    // tilesize.
        
        // The width scan runs first because it also sets startZPosition, which the height scan
        // subtracts.
        GetStartAndMaxmapWidth(reachableTileResultsIn);
        
        GetStartAndMaxmapHeight(reachableTileResultsIn);
        
        // don't bother building the texture if there is no reachable tiles found. 
        if (!cancelReachableTileGeneration)
        {

            // These locals hold pixel sizes and shadow the map-size fields inside this method;
            // CheckForReachableTileOutline still bounds-checks against the fields, the map size.
            // Example: a box of 3 by 2 tiles gives a 192 by 128 texture.
            int mapWidth = maxXSize * tileResolution;  
         

            int mapHeight = maxZSize * tileResolution;
            Texture2D reachableTilesTexture = new Texture2D(mapWidth, mapHeight);
        
            // Walks only the bounding box: maxZSize rows from startZPosition and maxXSize columns
            // from startXPosition.
            for (int zPosition = startZPosition; zPosition < maxZSize + startZPosition; zPosition++)
            {
                for (int xPosition = startXPosition; xPosition < maxXSize + startXPosition; xPosition++)
                {
                    // 1 is move only: display type 1 pastes a plain block, type 0 builds an
                    // outlined tile, and any other type writes nothing for this cell.
                    if (reachableTileResultsIn[xPosition, zPosition] == 1)
                    {

                        // new addition - 07/02/2016
                        if (battleControlScript.uiManagerScript.gameOptionsScript.reachableTilesDisplayType == 1)
                        {

                            Color[] unreachableTile = unreachableTileV2.GetPixels(0, 0, tileResolution, tileResolution);
                            // Texture2D pixel rows start at the bottom, so the row is flipped to
                            // put the lowest z at the top. Example: startZPosition 3 and maxZSize
                            // 4 put z = 3 at pixel row 192 and z = 6 at row 0; x is only shifted
                            // by startXPosition.
                            reachableTilesTexture.SetPixels((xPosition - startXPosition) * tileResolution, (maxZSize - 1 - zPosition + startZPosition) * tileResolution, tileResolution, tileResolution, unreachableTile);

                        }
                        // end new addition - 07/02/2016

                        else if (battleControlScript.uiManagerScript.gameOptionsScript.reachableTilesDisplayType == 0)
                        {

                            // Reset before the four checks, each of which adds one for an outlined
                            // side; the total is read as an argument to ReturnCorrectTexture after
                            // them.
                            outlinesOnThisSquare = 0;
                            count++;

                            // Find outlines
                            bool hasNorthOutline = CheckForReachableTileOutline(reachableTileResultsIn, 1, xPosition, zPosition, 0); // north outline
                            bool hasEastOutline = CheckForReachableTileOutline(reachableTileResultsIn, 1, xPosition, zPosition, 1); // east
                            bool hasSouthOutline = CheckForReachableTileOutline(reachableTileResultsIn, 1, xPosition, zPosition, 2); // south
                            bool hasWestOutline = CheckForReachableTileOutline(reachableTileResultsIn, 1, xPosition, zPosition, 3); // west  

                            // The display type is passed as the style, so type 0 picks the filled
                            // atlases, and outline type 1 picks the Orange set.
                            Color[] unreachableTileTexture = ReturnCorrectTexture(battleControlScript.uiManagerScript.gameOptionsScript.reachableTilesDisplayType, 1, outlinesOnThisSquare, hasNorthOutline, hasEastOutline, hasSouthOutline, hasWestOutline);

                            reachableTilesTexture.SetPixels((xPosition - startXPosition) * tileResolution, (maxZSize - 1 - zPosition + startZPosition) * tileResolution, tileResolution, tileResolution, unreachableTileTexture);

                        }

                    }
                    else if (reachableTileResultsIn[xPosition, zPosition] == 0)
                    {
                      
                       
                        // Type 1 pastes the plain block; every other type, not only 0, builds an
                        // outlined tile, and ReturnCorrectTexture uses the NotFilled atlases for
                        // any style other than 0.
                        if(battleControlScript.uiManagerScript.gameOptionsScript.reachableTilesDisplayType == 1)
                        {
                            
                            Color[] reachableTile = reachableTileV2.GetPixels(0, 0, tileResolution, tileResolution); 
                         
                            reachableTilesTexture.SetPixels((xPosition-startXPosition) * tileResolution, (maxZSize - 1 - zPosition + startZPosition) * tileResolution, tileResolution, tileResolution, reachableTile);
                                               
                        }
                        else
                        {
                            
                            outlinesOnThisSquare = 0;
                            count++;

                            // Find outlines
                            bool hasNorthOutline = CheckForReachableTileOutline(reachableTileResultsIn, 0, xPosition, zPosition, 0); // north outline
                            bool hasEastOutline = CheckForReachableTileOutline(reachableTileResultsIn, 0, xPosition, zPosition, 1); // east
                            bool hasSouthOutline = CheckForReachableTileOutline(reachableTileResultsIn, 0, xPosition, zPosition, 2); // south
                            bool hasWestOutline = CheckForReachableTileOutline(reachableTileResultsIn, 0, xPosition, zPosition, 3); // west  

                            Color[] reachableTileTexture = ReturnCorrectTexture(battleControlScript.uiManagerScript.gameOptionsScript.reachableTilesDisplayType, 0, outlinesOnThisSquare, hasNorthOutline, hasEastOutline, hasSouthOutline, hasWestOutline);

                            reachableTilesTexture.SetPixels((xPosition - startXPosition) * tileResolution, (maxZSize - 1 - zPosition + startZPosition) * tileResolution, tileResolution, tileResolution, reachableTileTexture);

                        }

                    } // end 1,0 outline if statements

                        // transparent colour setting on default tile - 25/04/2016
                    else 
                    {
                        // Cells in the box that are -1 or -2 get a transparent block, so the plane
                        // only shows marked tiles.
                        count++;
                        Color[] reachableTileTexture = transparentTexture.GetPixels(0, 0, tileResolution, tileResolution);                        
                        reachableTilesTexture.SetPixels((xPosition - startXPosition) * tileResolution, (maxZSize - 1 - zPosition + startZPosition) * tileResolution, tileResolution, tileResolution, reachableTileTexture);
                    }

                } // end x for

            } // end z for
        
            // Uploads the pixels written by SetPixels; the changes are not shown until this runs.
            reachableTilesTexture.Apply();

			// Object world scale height was being set at like 0.1 which was making the tiles create a weird shadow like outline around movable tiles when the images were transparent. - 21/04/2016
			reachableTileDisplayPlaneTransform.localScale = new Vector3(1.2f * maxXSize, 0f, 1.2f * maxZSize);
			
			// Placed from the start tile's position: x moves 0.6 back then half the scaled width
			// forward, z moves 0.6 forward then half the scaled depth back. Example: a box 3 tiles
			// wide has scale x 3.6, so x shifts by -0.6 + 1.8 = 1.2.
			Vector3 positionVector = battleControlScript.GetTilePhysicalPosition(new Vector2(startXPosition, startZPosition));
        
            positionVector.x = positionVector.x - 0.6f;
            positionVector.x = positionVector.x + (reachableTileDisplayPlaneTransform.localScale.x / 2);
        
            // Fixed height of 0.075 whatever the start tile's own height.
            positionVector.y = 0.075f;
        
            positionVector.z = positionVector.z + 0.6f;
            positionVector.z = positionVector.z - (reachableTileDisplayPlaneTransform.localScale.z / 2);
        
            reachableTileDisplayPlaneTransform.position = positionVector;

			// Setting texture. 
        meshRenderer.sharedMaterials[0].mainTexture = reachableTilesTexture;
		// The whole texture maps once across the plane.
		meshRenderer.sharedMaterials[0].SetTextureScale ("_MainTex", new Vector2 (1F, 1F));
		
        // Shows the overlay again after HideGrid turned it off.
        meshRenderer.enabled = true;
    

        }
        else // display something to indicate tile generation has failed. 
        {
            // No texture is made and the renderer keeps its state; after the HideGrid in the
            // search it stays hidden.
            Debug.LogWarning("ReachableTileScript.BuildReachableTilesTexture. Building texture map cancelled ");
            Debug.Log("ReachableTileScript.GetStartAndMapWidth. Method called. Reachable tile array: " + reachableTileResultsIn.GetLength(0) + " / " + reachableTileResultsIn.GetLength(1)+"");
        }
    } // end build method

    /// Gets the first and last x's and saves them to some x variables for later storing
    public void GetStartAndMaxmapWidth(int[,] reachableTileResultsIn)
    {

        // Scans every row for cells valued 0 or 1, keeping the lowest x, the lowest z and, per
        // row, the last such x plus one. Example: marks at x 2 to 5 in one row and x 3 to 7 in
        // another give a far edge of 8, startXPosition 2 and maxXSize 8 - 2 = 6.
        maxXSize = -1;
        int xLengthThisRun = 0;
        int xPositionCount = 0;


        // 100 means not found; if either start survives the scan at 100 the build is cancelled.
        startXPosition = 100;
        startZPosition = 100;


        for (int zPosition = 0; zPosition < mapHeight; zPosition++)
        {

            xPositionCount = 0;

            while (xPositionCount < mapWidth)
            {
                
                if((reachableTileResultsIn[xPositionCount, zPosition] == 1 || reachableTileResultsIn[xPositionCount,zPosition] == 0 ) )
                {
                    if(xPositionCount < startXPosition)
                    {
                        startXPosition = xPositionCount;
                    }

                    if(zPosition < startZPosition)
                    {
                        startZPosition = zPosition;
                    }

                    if ((xPositionCount + 1) > xLengthThisRun)
                    {
                        xLengthThisRun = xPositionCount + 1;
                    }
                }
               

                xPositionCount++;
            }

            // Keeps the furthest far edge over all rows; a row with no mark leaves xLengthThisRun
            // at 0 and never wins.
            if(xLengthThisRun > maxXSize)
            {
                maxXSize = xLengthThisRun; 
            }

            xLengthThisRun = 0; 
        }

		// Turns the far edge into a width counted from the first marked column.
		maxXSize -= startXPosition;
        
        if((startXPosition == 100) || (startZPosition == 100))
        {
            Debug.Log("ReachableTileScript.GetStartAndMaxMapWidth. Cancelling reachable tile map generation. Start X: " + startXPosition+" start z: "+startZPosition);
            cancelReachableTileGeneration = true;
        }
        
    }

    /// Gets the first and last z's and saves them to some z variables for later storing when arrays are built 
    public void GetStartAndMaxmapHeight(int[,] reachableTileResultsIn)
    {

        // Same scan by columns for the furthest z plus one, then subtracts startZPosition from the
        // width scan, so this must run after it. Example: marks at z 4 to 6 with startZPosition 4
        // give 7 - 4 = 3 rows.
        maxZSize = -1;
        int zLengthThisRun = 0;
        int zPositionCount = 0;

        for (int xPosition = 0; xPosition < mapWidth; xPosition++)
        {
            zPositionCount = 0;

            while (zPositionCount < mapHeight)
            {
                if ((reachableTileResultsIn[xPosition, zPositionCount] == 1) || (reachableTileResultsIn[xPosition, zPositionCount] == 0))
                {
                    if ((zPositionCount + 1) > zLengthThisRun)
                    {
                        zLengthThisRun = zPositionCount + 1;
                    }
                }

                zPositionCount++;

            }

            if (zLengthThisRun > maxZSize)
            {
                maxZSize = zLengthThisRun;
            }

            zLengthThisRun = 0;
        }

		maxZSize -= startZPosition;

    }

    /// <summary>
    /// Copies one tileResolution square out of an atlas. Style 0 reads the filled atlases and any
    /// other style the NotFilled ones; outline type 0 reads the plain set and any other value the
    /// Orange set. The block is a column index times tileResolution, in row 0 or row 1.
    /// </summary>
    public Color[] ReturnCorrectTexture(int outlineStyleIn, int outLineTypeIn, int numberOfOutlinesIn, bool hasNorthOutlineIn, bool hasEastOutlineIn, bool hasSouthOutlineIn, bool hasWestOutlineIn)
    {
        
        if (outlineStyleIn == 0) // transparent style outline
        {

            // node: These are all opposite (++, -+, +-, and -- all switched and back for rendering how the grid appears in editor)
            if (numberOfOutlinesIn == 0) // no outlines to find
            {

                if (outLineTypeIn == 0)
                {
                    return twoAndZeroOutlineSides.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                }
                else
                {
                    return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                }

            }
            else if (numberOfOutlinesIn == 1) // transparent texture with one outline (the transparency offset for unwanted texture is 4x the tileresolution)
            {

                // One side: column 3 for north, 2 for east, 0 for south, 1 for west, checked in
                // that order.
                if (hasNorthOutlineIn) // has to be z- as ++ doesn't exist on 2d arrays
                {

                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSides.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrange.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }

                }
                else if (hasEastOutlineIn) // x + 
                {

                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSides.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrange.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                }
                else if (hasSouthOutlineIn) // z +
                {

                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSides.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrange.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }

                }
                else // has West Outline
                {
                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSides.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrange.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                }
            }
            else if (numberOfOutlinesIn == 2)
            {

                // 1
                if (hasNorthOutlineIn)
                {
                    // Two sides: north-west is column 1 and north-east column 0 in row 1,
                    // north-south column 1 in row 0; south-west is column 3 and south-east column
                    // 2 in row 1; the remaining pair, east and west, is column 0 in row 0.
                    if (hasWestOutlineIn) // --
                    {

                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSides.GetPixels(tileResolution * 1, tileResolution, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 1, tileResolution, tileResolution, tileResolution);
                        }


                    }
                    else if (hasEastOutlineIn) // -+
                    {

                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSides.GetPixels(tileResolution * 0, tileResolution, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 0, tileResolution, tileResolution, tileResolution);
                        }
                    }
                    else // +-
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSides.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                        }
                    }
                }
                // 2
                else if (hasSouthOutlineIn)
                {
                    if (hasWestOutlineIn) // --
                    {

                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSides.GetPixels(tileResolution * 3, tileResolution * 1, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 3, tileResolution * 1, tileResolution, tileResolution);
                        }
                    }
                    else // +-
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSides.GetPixels(tileResolution * 2, tileResolution * 1, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 2, tileResolution * 1, tileResolution, tileResolution);
                        }
                    }
                }
                // 3
                else
                {
                    if (outLineTypeIn == 0)
                    {
                        return twoAndZeroOutlineSides.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return twoAndZeroOutlineSidesOrange.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                }


            }
            else
            {
                // Three or more sides: picked by the side without an outline, with the same
                // columns as the one-side case. A count of 4, from a cell with no same-valued
                // neighbour, has every flag set and falls to the last branch, column 1.
                if (!hasNorthOutlineIn)
                {
                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSides.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrange.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }

                }
                else if (!hasEastOutlineIn)
                {

                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSides.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrange.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                }
                else if (!hasSouthOutlineIn)
                {

                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSides.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrange.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                }
                else // has no West Outline
                {

                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSides.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrange.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                }
            }
        } // end if transparent

        else // non-transparent outline texture
        {

            // Same block positions as the filled branch, read from the NotFilled atlases.
            if (numberOfOutlinesIn == 0) // no outlines to find
            {
                if (outLineTypeIn == 0)
                {
                    return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                }
                else
                {
                    return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                }
            }
            else if (numberOfOutlinesIn == 1) // texture with one outline
            {

                if (hasNorthOutlineIn) // has to be z- as ++ doesn't exist on 2d arrays
                {
                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSidesNotFilled.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }

                }
                else if (hasEastOutlineIn) // x + 
                {
                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSidesNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                }
                else if (hasSouthOutlineIn) // z +
                {
                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSidesNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                }
                else // has West Outline
                {
                    if (outLineTypeIn == 0)
                    {
                        return oneOutlineSidesNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return oneOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                }
            }
            else if (numberOfOutlinesIn == 2)
            {

                // 1
                if (hasNorthOutlineIn)
                {
                    if (hasWestOutlineIn) // --
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 1, tileResolution, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 1, tileResolution, tileResolution, tileResolution);
                        }

                    }
                    else if (hasEastOutlineIn) // -+
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 0, tileResolution, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 0, tileResolution, tileResolution, tileResolution);
                        }

                    }
                    else // +-
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                        }
                    }
                }
                // 2
                else if (hasSouthOutlineIn)
                {
                    if (hasWestOutlineIn) // --
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 3, tileResolution * 1, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 3, tileResolution * 1, tileResolution, tileResolution);
                        }
                    }
                    else // +-
                    {
                        if (outLineTypeIn == 0)
                        {
                            return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 2, tileResolution * 1, tileResolution, tileResolution);
                        }
                        else
                        {
                            return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 2, tileResolution * 1, tileResolution, tileResolution);
                        }
                    }
                }
                // 3
                else
                {
                    if (outLineTypeIn == 0)
                    {
                        return twoAndZeroOutlineSidesNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return twoAndZeroOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                }
            }
            else
            {
                if (!hasNorthOutlineIn)
                {

                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSidesNotFilled.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 3, 0, tileResolution, tileResolution);
                    }

                }
                else if (!hasEastOutlineIn)
                {

                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSidesNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 2, 0, tileResolution, tileResolution);
                    }
                }
                else if (!hasSouthOutlineIn)
                {
                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSidesNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 0, 0, tileResolution, tileResolution);
                    }
                }
                else // has no West Outline
                {
                    if (outLineTypeIn == 0)
                    {
                        return threeOutlineSidesNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                    else
                    {
                        return threeOutlineSidesOrangeNotFilled.GetPixels(tileResolution * 1, 0, tileResolution, tileResolution);
                    }
                }
            }



        } // end else 

    }

    
    // reachabletilescript. Method where the connection that is been checked on. 
    public bool CheckForReachableTileOutline(int[,] reachableTileResultsIn, int reachableTileTypeIn, int currentTileXIn, int currentTileYIn, int connectionCheckIn)
    {
        /// 0 - north
        /// 1 - east
        /// 2 - south
        /// 3 - west

        // adjust opposite direction, which is what will be checked in the 2 d array.
        int neighbourXModifier = 0;
        // Decides whether one side of a cell gets an outline and, if so, adds one to
        // outlinesOnThisSquare. A direction other than 0 to 3 leaves both offsets at 0, so the
        // cell is compared with itself and gets no outline.
        int neighbourZModifier = 0;

        // check what direction we are going in. Note. This is backwards because these are literal direction checks, not z/x axis. 
        if (connectionCheckIn == 0) // n neighbour
        {
            neighbourZModifier = -1;
        }
        else if (connectionCheckIn == 1) // e
        {
            neighbourXModifier = 1;
        }
        else if (connectionCheckIn == 2) // s
        {

            neighbourZModifier = 1;
        }
        else if (connectionCheckIn == 3) // w
        {
            neighbourXModifier = -1;
        }

        // adjust current scanned tile for neighbour. 
        currentTileXIn += neighbourXModifier;
        currentTileYIn += neighbourZModifier;

        // check that the current tile is in bounds. 
        if (currentTileXIn >= 0 && currentTileXIn < mapWidth && currentTileYIn >= 0 && currentTileYIn < mapHeight)
        {

            // A move-only cell gets no outline against a move-and-use neighbour, so the border
            // between the two areas is drawn once, on the 0 side, where the neighbour's 1 differs.
            if (reachableTileTypeIn == 1 && reachableTileResultsIn[currentTileXIn, currentTileYIn] == 0)
            {
                return false;
            }
            else if (reachableTileResultsIn[currentTileXIn, currentTileYIn] != reachableTileTypeIn)
            {

                // Any other differing value, such as -1 or -2, outlines this side.
                outlinesOnThisSquare++;
                return true;
            }
            else
            {
                return false;
            }


        }
        else // out of bounds counts as an outline
        {
            outlinesOnThisSquare++;
            return true;
        }

    }

    // Begin Graphic Methods. 
    public void ShowGrid()
    {
    }

    /// <summary>
    /// Needs Start to have created the renderer. Runs at the start of each drawing search, before
    /// the new texture exists.
    /// </summary>
    public void HideGrid()
    {
        meshRenderer.enabled = false;
        ResetReachableTileTexture();
    }

   

    /// 2d array methods  start
    public void Set2DArrayTileValue(int xPosIn, int zPosIn, int valueIn)
    {

        // Off-map positions are ignored without error, so callers can pass neighbour offsets past
        // the edge without checking first.
        if ((xPosIn > -1 && xPosIn < mapWidth) && (zPosIn > -1 && zPosIn < mapHeight))
        {
            tileMoveCost2DArray[xPosIn, zPosIn] = valueIn;
        }

    }


    /// <summary>
    /// True for in-map cells still below 0, that is -1 never reached or -2 blocked; false once a
    /// cell is 0 or 1, or lies off the map.
    /// </summary>
    public bool CheckIf2DArrayTileIsInBoundsAndHasNotAlreadyBeenProcessed(int xPosIn, int zPosIn)
    {

        if ((xPosIn > -1 && xPosIn < mapWidth) && (zPosIn > -1 && zPosIn < mapHeight))
        {
            if (tileMoveCost2DArray[xPosIn, zPosIn] < 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }

    }


    /// <summary>
    /// Used by the list search, which has no processed marks to test.
    /// </summary>
    public bool CheckIf2DArrayTileIsInBounds(int xPosIn, int zPosIn)
    {
        if ((xPosIn > -1 && xPosIn < mapWidth) && (zPosIn > -1 && zPosIn < mapHeight))
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    // Clears stuff that gets stored in lists. No unnecessary CPU load with previous references existing. 
    public void HandleCleanup()
    {

        // Does not clear returnTilesList or change the draw flag; each search sets those itself.
        ResetArrayValuesToDefault();
        currentStepTileList.Clear();
        nextStepTileList.Clear();

    }
    /// 2d array methods end. 
}
