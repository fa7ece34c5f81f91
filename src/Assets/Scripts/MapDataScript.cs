using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MapDataScript : MonoBehaviour {

	public ScriptReferenceScript scriptReferenceScript;
	public MouseMapScript mouseMapScript;
	public BattleControlScript battleControlScript;

	public bool isInteriorLevelForDataLayerPurposes; // determines what values to set walkbaleTiles to before setting up map cover - typically internal maps are initialized to all not walkable, while external maps have all tiles set to walkable

	public GameObject firePrefab3x3;
	public List<Vector2> tilesOnFireList; // fire effects are applied to the tiles, while particles are instantied on their own. to help nullify fire effects when their duration expires, the tiles on fire list is used to store the positions of tiles that are on fire
	public List<TileFireEffectsScript> activeFireEffectsPrefabScriptList;
	public GameObject explosionPrefab3x3;
	public GameObject smokePrefab3x3;
	public List<TileSmokePrefabScript> activeSmokePrefabScriptList;
	public List<Vector2> tilesOnSmokeList;
	public AudioClip explosionSFX;
	public AudioClip smokeSFX;
	public AudioClip incendiarySFX;

	public TileScript[,] tileDataArray; // stores all info about maps on a tile-by-tilie basis

	private GameObject[] forcedWalkableObjects; // forced walkable objects are set inactive once factored in, so they are kept here to be found again on reset

	// map dimensions
	public int mapWidth;
	public int mapHeight;

	public float tileSize;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetupDataLayer(){
		// Overwritten by GetMapDimensions below.
		tileSize = 1.2f; // temp

		// Order matters here. GetReferences sets battleControlScript, which GetInteriorLevelData
		// reads, and the dimensions must be known before BuildMapData allocates the array.
		GetReferences ();

		GetInteriorLevelData ();

		GetMapDimensions ();

		// build data layer
		if (!isInteriorLevelForDataLayerPurposes) {
			BuildMapData(true); // want tiles to default to walkable, as the external map aspect is mostly dull terrain
			FactorStructuresIntoDataLayer (); // sets up the cover area for external map
			SetupTileAdjacencies (); // sets up the adjacent connections for each tile - done after structures, as the behaviour of adjacency requires knowledge of walkable walls are placed
		} else { // internal map needs the opposite default applied - tiles set to not walkable
			BuildMapData(false); // want tiles to default to not walkable, as the mostly structure aspect is mostly filled with walls
			FactorStructuresIntoDataLayer ();
			SetupTileAdjacencies ();
		}

		// check for interactable environment objects

		FindInteractableEnvironmentObjects ();

		// reassigns each tiles cover level to be the compass points - north compass point tile receives north connections cover level etc.
		SetTileCompassPointCover (); // must be done after structures are factored into data layer, as it implies that structures on this map are in place when determining cover
	}

	public void GetReferences(){
		// Discards any fire-effect entries from an earlier setup. scriptReferenceScript must be
		// assigned before this runs.
		activeFireEffectsPrefabScriptList = new List<TileFireEffectsScript> ();
		mouseMapScript = scriptReferenceScript.mouseMapScript;
		battleControlScript = scriptReferenceScript.battleControlScript;
	}

	public void GetInteriorLevelData(){

		isInteriorLevelForDataLayerPurposes = battleControlScript.configurationProps.isInteriorForDataLayerPurposes;
		Debug.Log ("MapDataScript.GetInteriorLevelData. Method called. Is interior for data layer purposes: " + isInteriorLevelForDataLayerPurposes);
	}

	public void GetMapDimensions(){
		mapWidth = mouseMapScript.mapXSize;
		mapHeight = mouseMapScript.mapZSize;

		tileSize = mouseMapScript.tileSize;
	}


	public void BuildMapData(bool defaultTilesToWalkableIn){
		// Indexed [column, row], that is x then z. Rebuilding replaces every TileScript, so
		// connections and fire and smoke state from a previous array are lost.
		tileDataArray = new TileScript[mapWidth, mapHeight];

		for (int r = 0; r < mapHeight; r++) {
			for (int c = 0; c < mapWidth; c++) {
				Vector2 p = new Vector2(c, r);

				TileScript tempTileScript = new TileScript(p, tileSize, defaultTilesToWalkableIn);
				tileDataArray[c, r] = tempTileScript;
			}
		}
	}

	public void FactorStructuresIntoDataLayer(){
		GameObject[] structureObjects = GameObject.FindGameObjectsWithTag("Structure");
		Debug.Log ("MapDataScript.FactorStructuresIntoDataLayer: Number of Structures found is: " + structureObjects.Length);

		List<StructureScript> structureScriptsList = ReturnStructureScriptLists (structureObjects);
		if (!isInteriorLevelForDataLayerPurposes) {
			FactorStructuresIntoDataLayerExternalMap (structureScriptsList);
		} else {
			FactorStructuresIntoDataLayerInternalMap (structureScriptsList);
		}

		// reenable walkability if structure has 'isWalkable' tags - don't want these structures to impede walkabliity of tile
		GameObject[] structureObjectsBreakableFences = GameObject.FindGameObjectsWithTag("ForcedWalkable");
		// ForcedWalkable structures are applied after the normal ones so they override them. They
		// always go through the external-map routine, even on interior maps.
		if (structureObjectsBreakableFences.Length > 0) {
			forcedWalkableObjects = structureObjectsBreakableFences;
			List<StructureScript> structureScriptsBreakableList = ReturnStructureScriptLists (structureObjectsBreakableFences);
			FactorForcedWalkableAreasIntoDataLayerExternalMap (structureScriptsBreakableList);
			// The objects are deactivated, and FindGameObjectsWithTag returns only active objects.
			// Keeping them in forcedWalkableObjects lets ResetWalkableTiles reactivate them before
			// the tag is searched again. If none are found, the previously stored array is kept.
			for (int r = 0; r < structureObjectsBreakableFences.Length; r++) {
				structureObjectsBreakableFences [r].SetActive (false);
			}
		}
	}

	public void FactorStructuresIntoDataLayerInternalMap(List<StructureScript> structureScriptsListIn){
		Debug.Log ("MapDataScript.FactorStructuresIntoDataLayerInternalMap. Method called. Number of strustures: " + structureScriptsListIn.Count);

		bool stillFactoringInMainStructures = true; // once interior structures are all actioned, then the cover objects should not be any longer processed in this method

		// for internal maps, set all tile walkability to false, excpet for interior structures which are flagged to be true
		for (int i = 0; i < structureScriptsListIn.Count; i++) {
			StructureScript tempStructureScript = structureScriptsListIn [i];
			if (!tempStructureScript.isInteriorStructure) {
				stillFactoringInMainStructures = false;
				Debug.Log ("MapDataScript.FactorStructuresIntoDataLayerInternalMap. No longer processing interior structures.");
			}
			if (stillFactoringInMainStructures) {
				// No bounds check is done on this path, so an interior footprint must lie inside
				// the map or the array access throws.
				int[] structurePositions = GetStructurePosition (tempStructureScript);
				Debug.Log("MapDataScript.FactorStructuresIntoDataLayerInternalMap: Start X: " + structurePositions[0] + " / end X: " + (structurePositions[2] - 1) + " / start Z: " + structurePositions[1] + " / end Z: " + (structurePositions[3] - 1));
				for (int r = structurePositions[1]; r < structurePositions [3]; r++) {
					for (int c = structurePositions [0]; c < structurePositions [2]; c++) {
						tileDataArray [c, r].isWalkable = true;
					}
				}
			} else {
				int[] structurePositions = GetStructurePosition (tempStructureScript);
				Debug.Log("MapDataScript.FactorStructuresIntoDataLayerInternalMap: Start X: " + structurePositions[0] + " / end X: " + (structurePositions[2] - 1) + " / start Z: " + structurePositions[1] + " / end Z: " + (structurePositions[3] - 1));
				for (int r = structurePositions[1]; r < structurePositions [3]; r++) {
					for (int c = structurePositions [0]; c < structurePositions [2]; c++) {
						tileDataArray [c, r].isWalkable = false;
					}
				}
			}
		}
	}

	// Necessary to allow for external maps to have a finite range of walkable tiles as per the structure when there is surrounding terrain from the neighbouring structures
	public void FactorStructuresIntoDataLayerExternalMap(List<StructureScript> structureScriptsListIn){
		for (int i = 0; i < structureScriptsListIn.Count; i++) {
			StructureScript tempStructureScript = structureScriptsListIn [i];
			int[] structurePositions = GetStructurePosition (tempStructureScript);
			Vector4 walkableTileRange = tempStructureScript.structureWalkableTileRange;
			bool structureHasWalkableTiles = CheckIfStructureHasWalkableTiles (walkableTileRange);
			if (tempStructureScript.uniformCover) {
				for (int r = structurePositions [1]; r < structurePositions [3]; r++) {
					for (int c = structurePositions [0]; c < structurePositions [2]; c++) {
						if (structureHasWalkableTiles) {
							// The walkable range is relative to the structure's start tile and
							// inclusive at both ends. Example: start (10, 4) with range (1, 1, 2,
							// 2) leaves columns 11-12 and rows 5-6 with their existing values.
							if (c >= walkableTileRange.x + structurePositions[0] && c <= walkableTileRange.z + structurePositions[0] && r >= walkableTileRange.y + structurePositions[1] && r <= walkableTileRange.w + structurePositions[1]) {
								// do nothing
							} else if (c > -1 && c < (mapWidth) && r > -1 && r < (mapHeight)) {
									tileDataArray [c, r].isWalkable = false;
									tileDataArray [c, r].thisTileCoverLevel = tempStructureScript.coverLevel;
							}
						} else {
							if (c > -1 && c < (mapWidth) && r > -1 && r < (mapHeight)) {
								tileDataArray [c, r].isWalkable = false;
								tileDataArray [c, r].thisTileCoverLevel = tempStructureScript.coverLevel;
							}
						}
					}
				}

				// just deal with exceptions on total level
				for (int k = tempStructureScript.walkableTileExceptions.Count - 1; k > -1; k--) {
					int tempCheckX = (int)tempStructureScript.walkableTileExceptions [k].x + structurePositions[0];
					int tempCheckY = (int)tempStructureScript.walkableTileExceptions [k].y + structurePositions[1];
					tileDataArray [tempCheckX, tempCheckY].isWalkable = false;
					tileDataArray [tempCheckX, tempCheckY].thisTileCoverLevel = tempStructureScript.coverLevel;
				}
			} else {
				// Structures without uniform cover leave the grid untouched.
				Debug.LogWarning ("MapDataScript.FactorStructuresIntoDataLayer. !!! Structure with non uniform cover placed");
			}
		}
	}

	public void FactorForcedWalkableAreasIntoDataLayerExternalMap(List<StructureScript> structureScriptsListIn, bool refactorCoverIn = false){
		Debug.Log ("MapDataScript.FactorForcedWalkableAreasIntoDataLayer. Number of structure scripts: " + structureScriptsListIn.Count);
		for (int i = 0; i < structureScriptsListIn.Count; i++) {
			StructureScript tempStructureScript = structureScriptsListIn [i];
			int[] structurePositions = GetStructurePosition (tempStructureScript);
			if (tempStructureScript.uniformCover) {
				for (int r = structurePositions [1]; r < structurePositions [3]; r++) {
					for (int c = structurePositions [0]; c < structurePositions [2]; c++) {
						if (c > -1 && c < (mapWidth) && r > -1 && r < (mapHeight)) {
							tileDataArray [c, r].isWalkable = true;
							tileDataArray [c, r].thisTileCoverLevel = tempStructureScript.coverLevel;
						}
					}
				}
			} else {
				Debug.LogWarning ("MapDataScript.FactorStructuresIntoDataLayer. !!! Structure with non uniform cover placed");
			}
		}
		// Cardinal connections do not depend on walkability, so compass cover can be recomputed
		// before adjacencies. The adjacency pass then rebuilds the diagonals from the new
		// walkability.
		if (refactorCoverIn) {
			SetTileCompassPointCover (); // must be done after structures are factored into data layer, as it implies that structures on this map are in place when determining cover
			SetupTileAdjacencies ();
		}
	}

	public List<StructureScript> ReturnStructureScriptLists(GameObject[] structureGameObjectsIn){
		Debug.Log ("MapDataScript.ReturnStructureScriptLists. Method called. Number of objects: " + structureGameObjectsIn.Length);
		List<StructureScript> structureScriptsList = new List<StructureScript> ();
		List<StructureScript> coverStructureScriptsList = new List<StructureScript> ();
		// Interior structures are returned first and cover structures after them;
		// FactorStructuresIntoDataLayerInternalMap depends on this order.
		if (isInteriorLevelForDataLayerPurposes) {
			Debug.Log ("MapDataScript.ReturnStructureScriptLists. Is INTERIOR level");

			for (int i = 0; i < structureGameObjectsIn.Length; i++) {
				StructureScript tempStructureScript = structureGameObjectsIn [i].GetComponent<StructureScript> ();
				// Tagged objects without a StructureScript are skipped rather than failing.
				if (tempStructureScript == null) {
					Debug.Log ("MapDataScript.ReturnStructureScriptLists. Can't find structure script on: " + structureGameObjectsIn [i].name);
					continue;
				}
				if (tempStructureScript.isInteriorStructure) {
					structureScriptsList.Add (tempStructureScript);
				} else {
					// Dummy structures are deactivated but still added to the list, so their tiles
					// are factored in on this pass. Once inactive, a later tag search no longer
					// returns them.
					if (tempStructureScript.isDummyStructure) { // dummy structures are placed closer to the ground, but don't really exist as objects that tiles look out over and determine cover from, so just set them inactive
						structureGameObjectsIn [i].SetActive (false);
					}
					coverStructureScriptsList.Add (tempStructureScript);
				}
			}
			Debug.Log ("MapDataScript.ReturnStructureScriptLists. Number of interior structures: " + structureScriptsList.Count + " number of cover objects: " + coverStructureScriptsList.Count);
			for (int i = 0; i < coverStructureScriptsList.Count; i++) {
				structureScriptsList.Add (coverStructureScriptsList[i]);
			}
			return structureScriptsList;
		}
		for (int i = 0; i < structureGameObjectsIn.Length; i++) { // external level. All structures are cover structures
			StructureScript tempStructureScript = structureGameObjectsIn [i].GetComponent<StructureScript> ();
			if (tempStructureScript == null) {
				Debug.Log ("MapDataScript.ReturnStructureScriptLists. Can't find structure script on: " + structureGameObjectsIn [i].name);
				continue;
			}
			if (tempStructureScript.isDummyStructure) { // dummy structures are placed closer to the ground, but don't really exist as objects that tiles look out over and determine cover from, so just set them inactive
				structureGameObjectsIn [i].SetActive (false);
			}
			structureScriptsList.Add (tempStructureScript);
		}
		return structureScriptsList;
	}

	public void SetTileCompassPointCover(){ // this method will assign the north east cover level etc as the cover level of the corresponding connected northEast tile. If the connection doesn't exist, then the cover is nil
		// Reads connections rather than walkability, so SetupTileAdjacencies must have run first.
		// A tile with no connection on a side gets cover 0 there. Example: a tile whose north
		// neighbour has cover level 2 gets northCoverLevel 2.
		for (int r = 0; r < mapHeight; r++) {
			for (int c = 0; c < mapWidth; c++) {
				if (tileDataArray [c, r].nConnection == null) {
					tileDataArray [c, r].northCoverLevel = 0;
				} else {
					tileDataArray [c, r].northCoverLevel = tileDataArray [c, r].nConnection.thisTileCoverLevel;
				}
				
				if (tileDataArray [c, r].eConnection == null) {
					tileDataArray [c, r].eastCoverLevel = 0;
				} else {
					tileDataArray [c, r].eastCoverLevel = tileDataArray [c, r].eConnection.thisTileCoverLevel;
				}
				
				if (tileDataArray [c, r].sConnection == null) {
					tileDataArray [c, r].southCoverLevel = 0;
				} else {
					tileDataArray [c, r].southCoverLevel = tileDataArray [c, r].sConnection.thisTileCoverLevel;
				}
				
				if (tileDataArray [c, r].wConnection == null) {
					tileDataArray [c, r].westCoverLevel = 0;
				} else {
					tileDataArray [c, r].westCoverLevel = tileDataArray [c, r].wConnection.thisTileCoverLevel;
				}
			}
		}
		Debug.Log ("MapDataScript.SetTileCompassPointCover. Method complete");
	}

	/// <summary>
	/// Returns a half-open footprint: tiles run from [0],[1] up to but not including [2],[3].
	/// Example: x position 7.5 with width 4 gives 7 - 2 = 5, and the 0.5 fraction adds 1, so start
	/// 6 and end 10 cover columns 6 to 9. The same position with width 3 gives 6 + 0, covering 6 to
	/// 8.
	/// </summary>
	public int[] GetStructurePosition(StructureScript tempStructureScriptIn){ // returns four element integer array of structure's position, with each element representing: 0 -start X, 1 - start Z, 2- end X, 3 - end Z
		int[] structurePositions = new int[4];

		bool hasStructureEvenX = tempStructureScriptIn.HasStructureEvenX ();

		int tempFirstPlacementX = (int)tempStructureScriptIn.structureDataLayerPosition.x; // .x is the float that corresponds to the structure's x position
		// (int) truncates toward zero, so for a negative position this fraction is negative and
		// falls into the lowest offset band.
		float tempFirstPlacementXMod = tempStructureScriptIn.structureDataLayerPosition.x - tempFirstPlacementX; // .xMod is exclusively the fractional portion of the .x float, ranging from 0.00 to 0.99

		int tempStartXPos = (tempFirstPlacementX) - ((int)tempStructureScriptIn.structureSize.x / 2); // as int takes only the left portino of a float, we want X and Y positions to be the rounded down i.e. the left center tile when it's even e.g. 4x4 starts at tile 7,2 not 8,3

		if (hasStructureEvenX) {
			tempStartXPos += GetEvenStructureOffset (tempFirstPlacementXMod);
		} else {
			tempStartXPos += GetOddStructureOffset (tempFirstPlacementXMod);
		}
		int tempEndXPos = tempStartXPos + (int)tempStructureScriptIn.structureSize.x;

		int tempFirstPlacementZ = (int)tempStructureScriptIn.structureDataLayerPosition.z;
		float tempFirstPlacementZMod = tempStructureScriptIn.structureDataLayerPosition.z - tempFirstPlacementZ;

		int tempStartZPos = tempFirstPlacementZ - ((int)tempStructureScriptIn.structureSize.y / 2);
		// Only the Z start is clamped, and the clamp comes before the rounding and data-layer
		// offsets are added. The returned start can therefore still be -1 or lower, and X is never
		// clamped. Callers that index the grid must check bounds themselves.
		if (tempStartZPos < 0) {
			tempStartZPos = 0;
		}
		bool hasStructureEvenZ = tempStructureScriptIn.HasStructureEvenY ();
		if (hasStructureEvenZ) {
			tempStartZPos += GetEvenStructureOffset (tempFirstPlacementZMod);
		} else {
			tempStartZPos += GetOddStructureOffset (tempFirstPlacementZMod);
		}

		int tempEndZPos = tempStartZPos + (int)tempStructureScriptIn.structureSize.y;


		Vector2 structureDataLayerOffset = tempStructureScriptIn.structureDataLayerOffset;

		structurePositions [0] = tempStartXPos + (int)structureDataLayerOffset.x;
		structurePositions [1] = tempStartZPos + (int)structureDataLayerOffset.y;
		structurePositions [2] = tempEndXPos + (int)structureDataLayerOffset.x;
		structurePositions [3] = tempEndZPos + (int)structureDataLayerOffset.y;

		return structurePositions;
	}

	/// <summary>
	/// Both non-zero branches return 1, so the only boundary is 0.3: a fraction above it moves the
	/// start one tile right. Example: width 2 at 5.0 covers 4 and 5, while at 5.5 it covers 5 and
	/// 6.
	/// </summary>
	public int GetEvenStructureOffset(float dataLayerPositionIn){ // if a structure was twice the width or height of a tile, then the structure occupies 4 tiles, 2x2.
		if (dataLayerPositionIn > 0.3f && dataLayerPositionIn <= 0.8f) { // for example, a 2x2 with origin tile of 5 will have 4 tiles: 4x4, 5x4, 4x5, 5x5
			return 1;
		} else if (dataLayerPositionIn > 0.8f && dataLayerPositionIn < 1.0f) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Fractions in [0.25, 0.75] keep the start. Above 0.75 the start shifts right by one, and
	/// below 0.25 it shifts left, including at an exact whole number. Example: a width-3 structure
	/// at exactly 7.0 starts at 6 - 1 = 5 and covers 5 to 7.
	/// </summary>
	public int GetOddStructureOffset(float dataLayerPositionIn){ // structures with odd dimensions either occupy 3x3, or 1x3. but due to alignment is on a unit's side
		if (dataLayerPositionIn >= 0.25f && dataLayerPositionIn <= 0.75f) {
			return 0;
		} else if (dataLayerPositionIn > 0.75f) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// An all-zero range means none, so a range covering only the structure's first tile, (0, 0, 0,
	/// 0), reads as no range.
	/// </summary>
	public bool CheckIfStructureHasWalkableTiles(Vector4 walkableTileRangeIn){
		if (walkableTileRangeIn != Vector4.zero) {
			return true;
		}
		return false;
	}

	public void ResetWalkableTiles(){
		Debug.Log("MapDataScript.ResetWalkableTiles. Method called.");
		// Only isWalkable is reset to the map default; cover levels and connections keep their
		// values and are not recomputed here. Forced-walkable objects are reactivated so the tag
		// search in FactorStructuresIntoDataLayer finds them again, and the null check skips
		// destroyed ones.
		for (int r = 0; r < (mapHeight); r++) {
			for (int c = 0; c < (mapWidth); c++) {
				tileDataArray [c, r].isWalkable = !isInteriorLevelForDataLayerPurposes;
			}
		}
		if (forcedWalkableObjects != null) {
			for (int i = 0; i < forcedWalkableObjects.Length; i++) {
				if (forcedWalkableObjects [i] != null) {
					forcedWalkableObjects [i].SetActive (true);
				}
			}
		}
		FactorStructuresIntoDataLayer ();
	}

	public void SetupTileAdjacencies(){
		for (int r = 0; r < mapHeight; r++) {
			for (int c = 0; c < mapWidth; c++) {
				// North is row r - 1 and south is row r + 1. Because StructureScript maps larger
				// world z to smaller rows, north points toward positive world z. Edge tiles leave
				// the missing connection unassigned.
				if (r > 0) { // set north connection
					tileDataArray [c, r].nConnection = tileDataArray [c, r - 1];
				} 

				// check east connection != null

				if (c < (mapWidth - 1)) {
					tileDataArray [c, r].eConnection = tileDataArray [c + 1, r] ;
				}

				// check south connection != null

				if (r < (mapHeight - 1)) {
					tileDataArray [c, r].sConnection = tileDataArray [c, r + 1];
				}

				// check west connection != nul

				if (c > 0) {
					tileDataArray [c, r].wConnection = tileDataArray [c - 1, r];
				}

				/* set diagonal connections, in a clockwise manner. Here it sets north east connections such that it checks to see if the tile can even have a north east tile
				 * (e.g. doesn't exceed map dimensions) and additionally needs to check if the adjacent walbility tiles inhibit diagonal movement. If they do not, then null the connection
				 * otherwise, which includes cover, set the connection.
				*/
				if (c < (mapWidth - 1) && r > 0) {
					// A diagonal exists only when both orthogonal neighbours it passes between are
					// walkable, which stops moves cutting past a wall corner. The diagonal tile's
					// own walkability is not checked. The guards above ensure both neighbours were
					// assigned in this pass before they are read.
					if (!tileDataArray [c, r].nConnection.isWalkable || !tileDataArray [c, r].eConnection.isWalkable) {
						tileDataArray [c, r].neConnection = null;
					} else {
						tileDataArray [c, r].neConnection = tileDataArray [c + 1, r - 1];
					}
				}

				if (c < (mapWidth - 1) && r < (mapHeight - 1)) {
					if (!tileDataArray [c, r].sConnection.isWalkable || !tileDataArray [c, r].eConnection.isWalkable) {
						tileDataArray [c, r].seConnection = null;
					} else {
						tileDataArray [c, r].seConnection = tileDataArray [c + 1, r + 1];
					}
				}

				if (c > 0 && r < (mapHeight -1)) {
					if (!tileDataArray [c, r].sConnection.isWalkable || !tileDataArray [c, r].wConnection.isWalkable) {
						tileDataArray [c, r].swConnection = null;
					} else {
						tileDataArray [c, r].swConnection = tileDataArray [c - 1, r + 1];
					}
				}

				if (c > 0 && r > 0) {
					if (!tileDataArray [c, r].nConnection.isWalkable || !tileDataArray [c, r].wConnection.isWalkable) {
						tileDataArray [c, r].nwConnection = null;
					} else {
						tileDataArray [c, r].nwConnection = tileDataArray [c - 1, r - 1];
					}
				}
			}
		}
		Debug.Log ("MapDataScript.SetupTileAdjacencies: Method complete");
	}

	// tells the battle control script that the map has been generated, so that level setup can begin
	public void ReportMapGenerated(){
		battleControlScript.BeginLevelSetup();
	}

	// A function that is being used to find environment objects. Those objects must have a particular tag, and must have a 'structure script' attached to them. Structure scripts are mostly for cover, but for interactable environment objects,
	// they come in quite handy for giving a position and size for the data layer. The reason one would need tiles to know about interactable environment objects is that if someone is performing mass actions at tiles, many effects can ignore
	// walls/non cover objects. For example, someone sprays a burst radar area attack, the code handling the attack checks for walls/non cover objects, however interactable environment objects, e.g. fuel drums, should need to be marked in some
	// manner, which is accomplishing in this function.
	public void FindInteractableEnvironmentObjects(){
		// Runs after SetupTileAdjacencies in SetupDataLayer, so the diagonal connections built
		// there do not reflect walkability changed here. The compass-point cover pass runs
		// afterwards, so it does see these objects' cover levels.
		GameObject[] interactableEnvObjects = GameObject.FindGameObjectsWithTag ("InteractableEnvObject");
		Debug.Log("MapDataScript.FindInteractableEnvironmentObjects. Number of objects found: " + interactableEnvObjects.Length);

		int iEnvObjectCounter = 0;
		List<StructureScript> structureScriptsList = new List<StructureScript> (); // for setting cover values appropriate of interactable objects for external maps (gives their position as walkable and lists it as cover)
		for (int i = 0; i < interactableEnvObjects.Length; i++) {
			// Every tagged object must carry InteractableEnvironmentObject with structureScript
			// and additionalTargetCTHDisplay set, and its truncated origin must lie inside the
			// map; none of this is checked.
			InteractableEnvironmentObject tempInteractableEnvironmentScript = interactableEnvObjects [i].GetComponent<InteractableEnvironmentObject> ();

			tempInteractableEnvironmentScript.mapDataScript = this;
			tempInteractableEnvironmentScript.additionalTargetCTHDisplay.mainCamera = battleControlScript.mainCamera.gameObject.transform;
			battleControlScript.ieoManagerScript.ieoScriptList.Add (tempInteractableEnvironmentScript);
			int tempXPos = (int)tempInteractableEnvironmentScript.structureScript.structureDataLayerPosition.x; // .x is the float that corresponds to the structure's x position
			int tempYPos = (int)tempInteractableEnvironmentScript.structureScript.structureDataLayerPosition.z;
			tempInteractableEnvironmentScript.tileGridPosition = new Vector2 (tempXPos, tempYPos);
			tempInteractableEnvironmentScript.tileScript = tileDataArray [tempXPos, tempYPos];
			// IDs run from 0 in the order the tag search returns the objects.
			tempInteractableEnvironmentScript.objectID = iEnvObjectCounter;
			iEnvObjectCounter += 1;
			// Only the origin tile is linked to the object, and a second object on the same tile
			// replaces the first.
			tileDataArray [tempXPos, tempYPos].interactableEnvObjectScript = tempInteractableEnvironmentScript;

			StructureScript tempStructureScript = interactableEnvObjects [i].GetComponent<StructureScript> ();
			if (tempStructureScript != null)
				structureScriptsList.Add (tempStructureScript);
		}

		battleControlScript.ieoManagerScript.CheckIfAnyIEORemaining ();

		// On interior maps this list is not sorted, so each object's isInteriorStructure flag
		// together with its place in the list decides walkability.
		if (!isInteriorLevelForDataLayerPurposes) {
			FactorStructuresIntoDataLayerExternalMap (structureScriptsList);
		} else {
			FactorStructuresIntoDataLayerInternalMap (structureScriptsList);
		}
	}

	public bool CheckIfTileIsWithinBounds(Vector2 tilePosIn){
		// (int) truncates toward zero, so -0.5 becomes 0 and is reported as in bounds.
		int tempX = (int)tilePosIn.x;
		int tempY = (int)tilePosIn.y;

		if (tempX >= 0 && tempX < mapWidth && tempY >= 0 && tempY < mapHeight) {
			return true;
		} 
	
		return false;
	}

	public bool DoesTileContainUnit(int xCoordIn, int zCoordIn){
		// No bounds check is done, so the caller must pass a tile inside the map.
		if (tileDataArray [xCoordIn, zCoordIn].isOccupied) {
			return true;
		}
		return false;
	}

	public TileScript ReturnTileAtGridPos(int gridPosX, int gridPosY){
		// Returns null outside the map instead of throwing; SetTileUnoccupied relies on that.
		if (gridPosX >= 0 && gridPosX < mapWidth && gridPosY >= 0 && gridPosY < mapHeight) {
			return tileDataArray [gridPosX, gridPosY];
		}
		return null;
	}

	public void SetTileUnoccupied(Vector2 tileGridPositionIn){
		int tempX = (int)tileGridPositionIn.x;
		int tempY = (int)tileGridPositionIn.y;
		TileScript tempTileScript = ReturnTileAtGridPos (tempX, tempY);
		if (tempTileScript != null) {
			tempTileScript.SetTileUnoccupied ();
		} else {
			Debug.LogError ("MapDataScript.SetTileUnoccupied. Could not find tile: " + tempX + "/" + tempY);
		}
	}

	public void HandleExplosionEffect(int gridXIn, int gridYIn){
		Vector3 tilePhysicalPositionMod = tileDataArray [gridXIn, gridYIn].tilePhysicalPosition;
		// The explosion spawns at a fixed height of 0.2 regardless of the tile's height. The shake
		// coroutine runs on this component, so it stops if this object is disabled or destroyed.
		tilePhysicalPositionMod.y = 0.2f;

		Instantiate (explosionPrefab3x3, tilePhysicalPositionMod, Quaternion.identity);

		StartCoroutine(battleControlScript.cameraControlScript.Shake (0.3f, 0.3f, 0.3f));
	}

	public bool DetermineIfSufficientClearanceForExplosiveBlast(List<Vector2> tilePositionsIn){
		bool hasSufficientClearance = true;
		// Tiles outside the map are ignored and count as clear, and an empty list returns true.
		// The first unwalkable tile ends the search.
		for (int i = 0; i < tilePositionsIn.Count; i++) {
			int tempTileX = (int)(tilePositionsIn [i].x);
			int tempTileY = (int)(tilePositionsIn [i].y);

			Debug.Log("MapDataScript.DetermineIfSufficientClearanceForExplosiveBlast. X: " + tempTileX +  " Y: " + tempTileY);
			if (tempTileX >= 0 && tempTileX < mapWidth && tempTileY >= 0 && tempTileY < mapHeight) {
				if (!tileDataArray [tempTileX, tempTileY].isWalkable) {
					Debug.Log ("MapDataScript.DetermineIfSufficientClearanceForExplosiveBlast. Tile X: " + tempTileX + " Y: " + tempTileY + " does not have clearance");
					hasSufficientClearance = false;
					break;
				}
			}
		}
		return hasSufficientClearance;
	}

	// The method name implies setting the tilesOnFire but it just calls a function to apply the effect. For fire effects, SetTilesOnFire is invoked, but for smoke effects, a simpler method is used
	public void ApplyItemEffectsToTiles(CharacterMainScript attackerScriptIn, int effectCentreTileX, int effectCentreTileY, ItemEffect itemEffectIn, float damageIn){
		int itemEffectTypeIn = itemEffectIn.effectType;
		int itemEffectXSizeIn = itemEffectIn.effectXSize;
		int itemEffectYSizeIn = itemEffectIn.effectYSize;
		int itemEffectDurationIn = itemEffectIn.effectDuration;

		// Sizes are radii: the area spans 2 * size + 1 tiles per axis, so size 1 gives 3x3 around
		// the centre. Only types 4 and 5 do anything here.
		int tempStartX = effectCentreTileX - itemEffectXSizeIn;
		int tempEndX = effectCentreTileX + itemEffectXSizeIn;
		int tempStartY = effectCentreTileY - itemEffectYSizeIn;
		int tempEndY = effectCentreTileY + itemEffectYSizeIn;
		if (itemEffectTypeIn == 4) { // set fire start
			StartCoroutine (battleControlScript.cameraControlScript.Shake (0.25f, 0.2f, 0.03f));

			SetTilesOnFire (attackerScriptIn, effectCentreTileX, effectCentreTileY, tempStartX, tempStartY, tempEndX, tempEndY, itemEffectXSizeIn, itemEffectYSizeIn, itemEffectIn.effectDuration, damageIn);
		}
		if (itemEffectTypeIn == 5) { // set smoke
			StartCoroutine(battleControlScript.cameraControlScript.Shake (0.3f, 0.2f, 0.03f));
			for (int r = tempStartY; r <= tempEndY; r++) {
				for (int c = tempStartX; c <= tempEndX; c++) {
					// Every in-bounds tile gets smoke, but only the centre tile spawns the prefab,
					// so a centre outside the map leaves smoke with no prefab.
					bool isCentreTile = false;
					if (c == effectCentreTileX && r == effectCentreTileY) {
						isCentreTile = true;
					}
					if (c > -1 && c < (mapWidth) && r > -1 && r < (mapHeight))
						SetTileOnSmoke (c, r, itemEffectDurationIn, isCentreTile);
				}
			}
		}
	}

	public void SetTilesOnFire(CharacterMainScript attackerScriptIn, int centreXIn, int centreYIn, int startXIn, int startYIn, int endXIn, int endYIn, int itemEffectXSizeIn, int itemEffectYSizeIn, int effectDurationIn, float effectDamageIn){
		Debug.Log ("MapDataScript.SetTilesOnFire. Method called. Centre X: " + centreXIn + " centre Y: " + centreYIn + " start x: " + startXIn + " start Y: " + startYIn + " end x: " + endXIn + " end y: " + endYIn + " effect X Size: " + itemEffectXSizeIn + " effect y size: " + itemEffectYSizeIn);

		// The centre tile is indexed without a bounds check, so the centre must be inside the map
		// even though the surrounding tiles may not be.
		GameObject newFireEffect  = Instantiate(firePrefab3x3, tileDataArray [centreXIn, centreYIn].tilePhysicalPosition, Quaternion.identity) as GameObject;
		TileFireEffectsScript tempFireEffectsScript = newFireEffect.GetComponent<TileFireEffectsScript> ();
		activeFireEffectsPrefabScriptList.Add (tempFireEffectsScript);

		for (int r = startYIn; r <= endYIn; r++) {
			for (int c = startXIn; c <= endXIn; c++) {
				if (r < mapHeight && r > -1 && c < mapWidth && c > -1) { // this check is needed, because for instance, a fire with X and Y size of 1 (hence 8 surrounding tiles from centre tile) might be at a side/top/bottom, thus setting tiles on fire at -1/-1 etc. Check to make sure the tiles x/y values are within the map's bounds
					TileScript tempTileScript = tileDataArray [c, r];
					// A tile already burning only has its fire refreshed. It is not added to
					// tilesOnFireList again and keeps its existing particle index.
					if (tempTileScript.isOnFire) {
						Debug.Log ("MapDataScript.SetTilesOnFire. Tile " + c + "/" + r + " Is already on fire");
						tempTileScript.SetTileAndOccupantOnFire (attackerScriptIn, effectDurationIn, effectDamageIn);
					} else {
						// Unwalkable tiles never catch fire. An interactable object on one is
						// primed once, and the willDetonateAtTurnEnd check stops it being primed
						// again.
						if (!tempTileScript.isWalkable) {
							if (tempTileScript.interactableEnvObjectScript != null) {
								if (!tempTileScript.interactableEnvObjectScript.willDetonateAtTurnEnd) {
									tempTileScript.interactableEnvObjectScript.PrepareInteractableObjectForDetonation (attackerScriptIn);
								}
							}
						} else {
							// Index into the prefab's particle grid, row-major with a row length
							// of 2 * Y size + 1. Example: with size 1 the rows are 3 long, so the
							// tile at startX + 2, startY + 1 gets index 5 and the centre gets 4.
							int tempIndex = ((r - startYIn) * ((itemEffectYSizeIn * 2) + 1) + (c - startXIn)); // prefabs are stored within a list, and the coordinate needs to that on the index on a radar grid
							tilesOnFireList.Add (tempTileScript.tileGridPosition);
							if (tempFireEffectsScript == null) {
								Debug.LogWarning ("MapDataScript.SetTilesOnFire. This tile fire effect script is null.");
							}
							tempFireEffectsScript.EnableFlameParticlesAtPos (tempIndex);
							tempTileScript.tileFireEffectsScript = tempFireEffectsScript; // set the script that the tile holds the reference to
							tempTileScript.positionOfTileFireEffectsScript = tempIndex; // set the x coordinate of the array element where the tile holds the particle list index
							tempTileScript.SetTileAndOccupantOnFire (attackerScriptIn, effectDurationIn, effectDamageIn);
						
						}
					}
				} else {
					Debug.Log ("MapDataScript.SetTilesOnFire. tile x: " + c + " tile y: " + r);
				}
			}
		}
		tempFireEffectsScript.ConfigureEmbersAndGlow ();
	}

	// method is called from the manager script, at start of player turn
	public void ReduceFireTileDuration(){
		for (int i = tilesOnFireList.Count - 1; i >= 0; i--) { // go through all the tiles that are on fire, calling reduce duration function. we dont' use tilesOnFireCounter as some tiles may be on fire simply through unit contact, and those should note be included in the counter
			Vector2 tempVect2 = tilesOnFireList [i];
			int tempTilePosX = (int)tempVect2.x;
			int tempTilePosY = (int)tempVect2.y;

			// A true result means the fire went out. The loop runs backwards so RemoveAt does not
			// shift entries that are still to be visited.
			bool tilesFireWentOutBool = tileDataArray [tempTilePosX, tempTilePosY].ReduceTurnsOnFire ();
			if (tilesFireWentOutBool) {
				tilesOnFireList.RemoveAt (i);
			}
		}

		// Runs backwards for the same reason. A prefab is destroyed and dropped once
		// numberOfFireParticlesActive reaches 0; otherwise its embers and glow are reconfigured.
		for (int k = activeFireEffectsPrefabScriptList.Count - 1; k >= 0; k--) {
			// go through all fire prefabs and see if they should be deleted
			if (activeFireEffectsPrefabScriptList[k].numberOfFireParticlesActive == 0) {
				TileFireEffectsScript tempFirePrefabScript = activeFireEffectsPrefabScriptList [k];
				tempFirePrefabScript.DisableEmbersGlowAndDistortionParticles ();

				tempFirePrefabScript.InvokeDestroyParticles ();
				activeFireEffectsPrefabScriptList.RemoveAt (k);
			} else {
				activeFireEffectsPrefabScriptList[k].ConfigureEmbersAndGlow();
			}
		}
	}

	public void SetTileOnSmoke(int tileXPosIn, int tileYPosIn, int smokeDurationIn, bool isCentreTileIn){
		TileScript tempTileScript = tileDataArray [tileXPosIn, tileYPosIn];
		// Returns whether smoke was already active, so each tile enters tilesOnSmokeList once
		// however often it is re-smoked. There is no bounds check, so callers must pass tiles
		// inside the map.
		bool tileSmokeAlreadyActive = tempTileScript.SetTileOnSmoke (smokeDurationIn);
		if (!tileSmokeAlreadyActive) {
			tilesOnSmokeList.Add (new Vector2 (tileXPosIn, tileYPosIn));
		}

		if (isCentreTileIn) {
			Vector3 tempTilePosition = tempTileScript.tilePhysicalPosition;
			tempTilePosition.y = -0.5f;
			GameObject newSmokeEffect = Instantiate (smokePrefab3x3, tempTilePosition, Quaternion.identity) as GameObject;
			TileSmokePrefabScript tempSmokePrefabScript = newSmokeEffect.GetComponent<TileSmokePrefabScript> ();
			tempSmokePrefabScript.smokeDuration = smokeDurationIn;
			activeSmokePrefabScriptList.Add (tempSmokePrefabScript);
		}
	}

	// method is called from the manager script, at start of player turn
	public void ReduceSmokeTileDuration(){
		// Runs backwards so RemoveAt skips nothing; prefab durations and tile durations are
		// tracked separately.
		for(int i = activeSmokePrefabScriptList.Count -1; i>=0; i--){
			bool shouldTileSmokePrefabBeDeleted = activeSmokePrefabScriptList[i].ReduceTurnsOnSmoke();
			if (shouldTileSmokePrefabBeDeleted) {
				activeSmokePrefabScriptList.RemoveAt (i);
			}
		}
		for (int i = tilesOnSmokeList.Count - 1; i >= 0; i--) { // go through all the tiles that are on smoke, calling reduce duration function
			Vector2 tempVect2 = tilesOnSmokeList [i];
			int tempTilePosX = (int)tempVect2.x;
			int tempTilePosY = (int)tempVect2.y;

			bool tilesSmokeEffectWentOutBool = tileDataArray [tempTilePosX, tempTilePosY].ReduceTurnsOnSmoke ();
			if (tilesSmokeEffectWentOutBool) {
				Debug.Log("MapDataScript.ReduceSmokeTileDuration. Smoke removed from tile: " + tempTilePosX + "/" + tempTilePosY);
				tilesOnSmokeList.RemoveAt (i);
			}
		}
	}

	public void PollForFireTiles(){
		Debug.Log("MapDataScript.PollForFireTiles. Method called.");
		for (int r = 0; r < mapHeight; r++) {
			for (int c = 0; c < mapWidth; c++) {
				if (tileDataArray [c, r].isOnFire) {
					Debug.Log("MapDataScript.PollForFireTiles. Tile: " + c + "/" + r + " is on fire. Damage: " + tileDataArray[c, r].fireDamagePerTurn + " turns: " + tileDataArray[c, r].turnsUntilFireExtinguished + " unit contact fire dur: " + tileDataArray[c, r].unitContactFireDuration);
				}
			}
		}
	}

	public void PollForOccupiedTiles(){
		Debug.Log("MapDataScript.PollForOccupiedTiles. Method called.");
		for (int r = 0; r < mapHeight; r++) {
			for (int c = 0; c < mapWidth; c++) {
				if (tileDataArray [c, r].occupantScript != null) {
					Debug.Log("MapDataScript.PollForOccupiedTiles. Tile: " + c + "/" + r + " is on occupied by: " + tileDataArray[c, r].occupantScript.charContainer.characterName);
				}
			}
		}
	}
}
