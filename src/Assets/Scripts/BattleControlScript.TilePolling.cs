using System.Collections.Generic;
using UnityEngine;

public partial class BattleControlScript : MonoBehaviour 
{
	/// <summary>
	/// Walks from the start tile toward the end tile one tile per step, moving each axis by -1, 0
	/// or +1. The start tile is left out, and the step count is the larger axis gap. Example: (2,5)
	/// to (2,1) gives yStep -1 and four tiles: (2,4), (2,3), (2,2), (2,1). Equal start and end give
	/// an empty list.
	/// </summary>
	public List<Vector2> ReturnVector2TileGridRange (Vector2 startV2In, Vector2 endV2In) //used to find tiles the player can import MissionArea a a path for mission area tiles
	{
		// The (int) casts truncate toward zero, unlike the RoundToInt used by the occupant and
		// bounds lookups below.
		int startXPos = (int)startV2In.x;
		int startYPos = (int)startV2In.y;

		int endXPos = (int)endV2In.x;
		int endYPos = (int)endV2In.y;

		int xStep = Mathf.Clamp (endXPos - startXPos, -1, 1);
		int yStep = Mathf.Clamp (endYPos - startYPos, -1, 1);

		Debug.Log ("BattleControlScript.ReturnVector2TileGridRange. start V2: " + startV2In + " end V2 In: " + endV2In + " xStep: " + xStep + " y step: " + yStep);

		int yMagnitude = Mathf.Abs (endYPos - startYPos);
		int xMagnitude = Mathf.Abs (endXPos - startXPos);

		int totalMagnitude = 0; //We take the axis with the highest magnitude so we can ensure we cover every tile
		if (yMagnitude >= xMagnitude) 
		{
			totalMagnitude = yMagnitude;
		} 
		else 
		{
			totalMagnitude = xMagnitude;
		}
		List<Vector2> newTileRange = new List<Vector2> ();
		for (int i = 0; i < totalMagnitude; i++) 
		{
			// Using i + 1 puts the first entry one step past the start, so the end tile is the
			// last entry.
			newTileRange.Add (new Vector2 (startXPos + (xStep * (i + 1)), startYPos + (yStep * (i + 1))));
            Debug.Log("BattleControlScript.ReturnVectorTileRange. Added " + newTileRange[newTileRange.Count - 1]);
		}
		return newTileRange;

	}

	/// <summary>
	/// Scans the (2 * range + 1) square centred on centreTile row by row, clipped to the map, so
	/// range 1 gives at most 9 tiles. Null tiles are skipped. A tile is kept only if every enabled
	/// filter passes.
	/// </summary>
	public List<Vector2> GetSurroundingTiles(Vector2 centreTile, int range, bool includeUnwalkable, bool includeOccupied, bool includeSelf = false, bool includeNoLOS = true)
	{
		int xPos = (int)centreTile.x; //store x/y doubles as ints for easy for loop use. Only used for scanning the map and returning a list of positions, doesn't need to be doubles
		int yPos = (int)centreTile.y;

		List<Vector2> returnedTileArray = new List<Vector2> ();

		for (int y = (-range + yPos); y < (0 + 1 + range + yPos); y++) 
		{
			for (int x = (-range + xPos); x < ( 0 + 1 + range + xPos); x++) 
			{
				if (y >= 0 && y < mapDataScript.mapHeight && x >= 0 && x < mapDataScript.mapWidth) //ensure we're within the bound of the array
				{
					if (mapDataScript.tileDataArray [x, y] != null) 
					{
						bool passedAllChecks = true;
						if (!includeSelf) //if we're excluding self
						{
							if (x == xPos && y == yPos) //check if x / y match current tile position
							{
								passedAllChecks = false; //if yes fail, can't target yourself
							} 
						}
						if (!includeUnwalkable) 
						{
							if (!mapDataScript.tileDataArray [x, y].isWalkable) 
							{
								passedAllChecks = false;
							}
						}
						if (!includeOccupied) 
						{
							if (mapDataScript.tileDataArray [x, y].isOccupied) 
							{
								// With includeSelf, an occupied centre tile survives the occupied
								// filter, but only if it has not already failed the walkable
								// check.
								if (includeSelf && x == xPos && y == yPos && passedAllChecks) //Occupied by self and include self is true
								{
									passedAllChecks = true;
								} 
								else 
								{
									passedAllChecks = false;
								}
							}
						}

						//If all inclusion checks passed, add tile to array of tiles to be returned
						if (passedAllChecks) 
						{
							returnedTileArray.Add (new Vector2 (x, y));
						}
					} 
				}
			}
		}
		return returnedTileArray;
	}

	/// <summary>
	/// A diagonal step counts as one tile, so the distance is the larger axis gap. Example: (1,1)
	/// to (4,3) gives 3.
	/// </summary>
	public int GetTileDistance (Vector2 currentTilePositionIn, Vector2 targetTilePositionIn) //Vector2 x = x, y = y. We ignore z as it's not applicable to third person game ;)
	{
		int xMagnitude = (int)Mathf.Abs (targetTilePositionIn.x - currentTilePositionIn.x);
		int yMagnitude = (int)Mathf.Abs (targetTilePositionIn.y - currentTilePositionIn.y);

		int totalMagnitude = 0;
		if (xMagnitude >= yMagnitude) {
			totalMagnitude = xMagnitude;
		} else {
			totalMagnitude = yMagnitude;
		}

		return totalMagnitude;
	}

	public Vector3 GetTilePhysicalPosition (Vector2 tileIn) 
	{
		int xPos = (int)tileIn.x;
		int yPos = (int)tileIn.y;

		return mapDataScript.tileDataArray [xPos, yPos].tilePhysicalPosition;
	}

	public Vector3 GetTilePhysicalPosition (int xPosIn, int yPosIn) 
	{
		
		return mapDataScript.tileDataArray [xPosIn, yPosIn].tilePhysicalPosition;
	}

	public CharacterMainScript GetGridPosCharacterScript (Vector2 gridPos)
	{
		int xPos = Mathf.RoundToInt (gridPos.x);
		int yPos = Mathf.RoundToInt (gridPos.y);
		return mapDataScript.tileDataArray[xPos,  yPos].occupantScript;
	}
		
	public float ConvertXGridPositionTo3DX (int xGridIn)
	{
		// Returns the X of the tile's centre. Example: tileSize 2 and x 3 give 3 * 2 + 1 = 7.
		return xGridIn * mapDataScript.tileSize + (mapDataScript.tileSize / 2f);
	}

	public float ConvertYGridPositionTo3DZ (int yGridIn)
	{
		// Grid Y maps to negative world Z, so higher rows lie further along -Z. Example: tileSize
		// 1 and y 2 give -2 + 0.5 = -1.5.
		return -yGridIn * mapDataScript.tileSize + (1f - (mapDataScript.tileSize / 2f));
	}

	public bool CheckIfTileOccupied (Vector2 tileIn) 
	{
		int xPos = Mathf.RoundToInt (tileIn.x);
		int yPos = Mathf.RoundToInt (tileIn.y);
		return mapDataScript.tileDataArray [xPos, yPos].isOccupied;
	}
		
	public bool CheckIfTileWithinMapBounds (Vector2 tileIn) 
	{
		int xPos = Mathf.RoundToInt (tileIn.x);
		int yPos = Mathf.RoundToInt (tileIn.y);

		// Bounds come from mouseMapScript, with grid Y checked against mapZSize, not from
		// mapDataScript.
		if (xPos > -1 && xPos < mouseMapScript.mapXSize && yPos > -1 && yPos < mouseMapScript.mapZSize) 
		{
			return true;
		}
		return false;
	}

	public void SetTileUnoccupied (Vector2 tileIn)
	{
		int xPos = (int)tileIn.x;
		int yPos = (int)tileIn.y;
		mapDataScript.tileDataArray [xPos, yPos].isOccupied = false;
	}

    public void CacheCurrentCharacter()
    {
        currentCharacterScript = characterScriptList[selectedCharacterListPosition];

        cameraControlScript.target = currentCharacterScript.characterMovementScript.myTransform;

        if (isInDialogue)
        {
            //If mission dialogue active, the camera is handled by the dialogue manager
        }
        else if (uiManagerScript.gameOptionsScript.cameraControlType < 2)
        {
            cameraControlScript.GetRequiredCameraPosition(-999, -999, -999); //-999 means no camera position is passed, so it'll just use the last shoulder left / right value set
        }

        if (currentCharacterScript == null)
        {
            Debug.Log("BCS.CacheCurrentCharacter. Current character script is null");
        }
        currentCharacterScript.ShowCharacterActive();

        uiManagerScript.DisplayCurrentlyEquippedItem();

        showGameGUI = true;
       
    }

    /// <summary>
    /// Adds every on-map tile in the inclusive rectangle from (x, y) to (z, w). The Z of each added
    /// Vector3 holds the rotation, not a height.
    /// </summary>
    public void ConvertAndAddVector4TileRangeToVectorGridPositionList(Vector4 tileRangeIn, float yRotationIn, List <Vector3> listToAddTilePositionsTo)
    {
        int tileXMin = (int)tileRangeIn.x;
        int tileYMin = (int)tileRangeIn.y;
        int tileXMax = (int)tileRangeIn.z;
        int tileYMax = (int)tileRangeIn.w;

        for (int x = tileXMin; x <= tileXMax; x++)
        {
            for (int y = tileYMin; y <= tileYMax; y++)
            {
                if (x >= 0 && x < mouseMapScript.mapXSize && y >= 0 && y < mouseMapScript.mapZSize) //Ensure we are within the map
                {
                    listToAddTilePositionsTo.Add(new Vector3(x, y, yRotationIn));
                }
            }
        }

    }

    /// <summary>
    /// Each tile of the area is stored with the area's rotation in z and its speakerPosition in w,
    /// which GetCharacterStartPosition matches against.
    /// </summary>
    public void AddEnemySpeakerStartTile (MissionAreaScript missionAreaScriptIn) //Unlike player start positions, one character can occupy multiple open tiles. On more important characters I want them always in the same position, so they can be found in dialogue
    {
        Vector4 degubTileRange = GetTilesCoveredByMissionArea(missionAreaScriptIn);

        int tileXMin = (int)degubTileRange.x;
        int tileYMin = (int)degubTileRange.y;
        int tileXMax = (int)degubTileRange.z;
        int tileYMax = (int)degubTileRange.w;

        for (int x = tileXMin; x <= tileXMax; x++)
        {
            for (int y = tileYMin; y <= tileYMax; y++)
            {
                enemySpeakerStartTiles.Add(new Vector4(x, y, missionAreaScriptIn.characterRotation, missionAreaScriptIn.speakerPosition));
            }
        }
    }

    /// <summary>
    /// Player and non-speaker enemy tiles are drawn at random and removed, so two characters never
    /// get the same tile from one list. The list used must not be empty, or the indexing throws.
    /// Speaker tiles are never removed.
    /// </summary>
    public Vector3 GetCharacterStartPosition(bool isPlayerCharacterIn, int speakerPositionIn)
    {
        if (isPlayerCharacterIn)
        {
            int debugRandomStartTile = Random.Range(0, playerStartTiles.Count);
            Vector3 debugVector3 = playerStartTiles[debugRandomStartTile];
            playerStartTiles.RemoveAt(debugRandomStartTile);
            return debugVector3;
        }
        else if (speakerPositionIn == -1) //Enemy not a speaker
        {
            int debugRandomStartTile = Random.Range(0, enemyStartTiles.Count);
            Vector3 debugVector3 = enemyStartTiles[debugRandomStartTile];
            enemyStartTiles.RemoveAt(debugRandomStartTile);
            return debugVector3;
        }
        else //Enemy is a speaker and is set to be spawned at a particular point
        {
            int listPos = -1;
            // There is no break, so the last tile with a matching speaker position wins. Without
            // any match listPos stays -1 and the indexing below throws.
            for (int i = 0; i < enemySpeakerStartTiles.Count; i++)
            {
                if (speakerPositionIn == (int)enemySpeakerStartTiles[i].w)
                {
                    listPos = i;
                }
            }
            Vector3 debugSpeakerVector3 = new Vector3 (enemySpeakerStartTiles[listPos].x, enemySpeakerStartTiles[listPos].y, enemySpeakerStartTiles[listPos].z);
            return debugSpeakerVector3; //z = rotation. This is somewhat deprecated in actual gameplay and has been replaced with rotation in the relevant tile in the grid system, but we're still using it in the dialogue camera
        }
        
    }
   
    /// <summary>
    /// Diagnostic only: logs occupied tiles and changes no state.
    /// </summary>
    public void PollForOccupiedTiles()
    {
        for (int y = 0; y < mapDataScript.mapHeight; y++)
        {
            for (int x = 0; x < mapDataScript.mapWidth; x++)
            {
                if (mapDataScript.tileDataArray[x, y].isOccupied)
                {
                    Debug.Log("BattleControl.PollForOccupiedTiles: Tile " + x + " / " + y + " is occupied by " + mapDataScript.tileDataArray[x, y].occupantScript.charContainer.characterName);
                    if (mapDataScript.tileDataArray[x, y].occupantScript == null)
                    {
                        Debug.Log("BattleControl.PollForOccupiedTiles: Tile " + x + " / " + y + " occupant script is null");
                    }
                }
            }
        }
    }

    public void PollTilesForItems()
    {
        Debug.Log("BattleControlScript.PollTilesForItems. Method called");
        for (int y = 0; y < mapDataScript.mapHeight; y++)
        {
            for (int x = 0; x < mapDataScript.mapWidth; x++)
            {
                if (mapDataScript.tileDataArray[x, y].tileLootContainerScript != null)
                {
                    for (int i = 0; i < mapDataScript.tileDataArray[x, y].tileLootContainerScript.lootList.Count; i++)
                    {
                        mapDataScript.tileDataArray[x, y].tileLootContainerScript.CheckIfAnyLootInContainer();
                    }
                }

            }
        }
    }

    /// <summary>
    /// Toggles rather than sets. Each criminal flips between crouched (cover parameter 1) and
    /// standing (0), so a second call restores the first state.
    /// </summary>
    public void CrouchAICharacters ()
    {
        Debug.Log ("BattleControlScript.CrouchAICharacters. Method called.");
        for (int i = 0; i < criminalTeamList.Count; i++)
        {
            CharacterMainScript debugCharacter = criminalTeamList[i];

            if (!debugCharacter.isCrouched)
            {
                criminalTeamList[i].characterMovementScript.SetCoverLevelParameter(1);
                criminalTeamList[i].isCrouched = true;
            }
            else
            {
                criminalTeamList[i].characterMovementScript.SetCoverLevelParameter(0);
                criminalTeamList[i].isCrouched = false;
            }
           
        }
    }


}
