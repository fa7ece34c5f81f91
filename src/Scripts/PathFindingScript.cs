/*
 * Runs an A*-style search over a grid of tile objects connected in eight directions and turns the
 * result into a MovementPath. StartPathFinding stores the search options, writes a heuristic onto
 * every walkable tile, then calls FindPath until the target is reached or no open tiles remain.
 * Each FindPath step expands the current tile's neighbours through DetermineNodeValues and moves
 * to the cheapest open tile. TraceAndReturnPath then follows parentTile links back from the end
 * tile and calls PerformCleanup. The search state is stored on the shared TileScript objects
 * themselves, so one search must finish and clean up before the next begins.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathFindingScript : MonoBehaviour
{
	public ScriptReferenceScript scriptReferenceScript;
	public MapDataScript mapDataScript;

	/// <summary>
	/// The open list is kept sorted by totalCost, lowest first, so index 0 is always the next tile
	/// to expand; the closed list holds tiles that are already expanded.
	/// </summary>
	private List<TileScript> openList;
	private List<TileScript> closedList;

	public TileScript currentTile;
	public TileScript startTile;
	public TileScript targetTile;
	

	public bool targetFound = false;
	/// <summary>
	/// When set, FindPath may end the search on a tile next to the target instead of on the target
	/// itself.
	/// </summary>
	public bool allowAlgorithmExitNextToTargetTile;
	public bool allowPathingThroughOccupiedTiles;

	private bool avoidFireTiles = true;
	private bool checkForFireTileContact;
	private bool stopsOnFireTile;
	private bool stopsOnSmokeTile;
	private bool passesThroughFireTile;

	public bool pathFindingNeedsToReset = false;

	private int currentCharacterAP;
	
	
	// Use this for initialization
	public void GetReferences()
	{
		// CalculateHeuristic, FindPath and TraceAndReturnPath all read mapDataScript, so this must
		// run before StartPathFinding.
		mapDataScript = scriptReferenceScript.mapDataScript;
	}//eom
		
	public MovementPath StartPathFinding(TileScript startTileIn, TileScript targetTileIn, int apIn, 
	                           			 bool exitAtTileNextToTarget, bool avoidFireTilesIn, bool checkForFireTileContactIn,
	                                     bool allowPathingThroughOccupiedTilesIn)
	{
		allowAlgorithmExitNextToTargetTile = exitAtTileNextToTarget;
		allowPathingThroughOccupiedTiles = allowPathingThroughOccupiedTilesIn;
		stopsOnFireTile = false;
		passesThroughFireTile = false;
		stopsOnSmokeTile = false;

		avoidFireTiles = avoidFireTilesIn;

		checkForFireTileContact = checkForFireTileContactIn;

		currentCharacterAP = apIn;

		startTile = startTileIn;
		currentTile = startTile;
		targetTile = targetTileIn;
		
		// moveCost starts as a tile's own step cost, which PerformCleanup resets to 1, and becomes
		// the summed cost from the start once the tile is reached. Setting the start to 0 gives
		// each direct neighbour a cost of exactly its own step cost.
		if(startTile.moveCost == 1)
		{
			startTile.moveCost = 0;
		}//eif
		
		// Heuristic values are not cleared by PerformCleanup; they are recomputed here for each
		// new target.
		CalculateHeuristic();
		
		openList = new List<TileScript>();
		closedList = new List<TileScript>();

		openList.Add(startTile);

		AddTileToOpenList(startTile);
		
		// If the open list runs empty first, targetTile keeps no parent, so TraceAndReturnPath
		// gets at most one entry and returns null.
		while(!targetFound && openList.Count > 0)
		{
			FindPath(); 
		}//ewhile
		
		MovementPath movementPath = TraceAndReturnPath();

		return movementPath;
	}//eom
	
	public void FindPath()
	{
		if (!targetFound)
		{
			if(avoidFireTiles == true)
			{
				CheckConnectedNodesAvoidFire();
			}//eif
			else
			{
				CheckConnectedNodesDontAvoidFire();
			}//eif
	
		}//eif
		
		//Active only when pathfinding to an enemy character - to find the closest tile that enables an attack
		if (allowAlgorithmExitNextToTargetTile == true)
		{
			int distance;

			// Chebyshev distance, so diagonal neighbours also count as 1. For example, (3,4)
			// against a target at (4,5) gives 1.
			distance = GetTileDistance(currentTile, targetTile);

			if(distance == 1)
			{
				if(mapDataScript.battleControlScript.IsOrthagonalMelee(targetTile.tileGridPosition, currentTile.tileGridPosition))
				{
					targetFound = true;
					// The adjacent tile becomes the end of the path. If the start tile already
					// qualifies on the first step, the traced path has one entry and the result is
					// null.
					targetTile = currentTile;
				}//e
				else if(!mapDataScript.battleControlScript.IsDiagonalAttackClippingCover(targetTile.tileGridPosition, currentTile.tileGridPosition))
				{
					targetFound = true;
					targetTile = currentTile;
				}//eif
			}//eif
		}//eif

		if(!targetFound)
		{
			closedList.Add(currentTile);
			openList.Remove(currentTile);
			
			if(openList.Count > 0)
			{
				// Because AddTileToOpenList keeps the list sorted, this picks the open tile with
				// the lowest totalCost.
				currentTile = openList[0];
			}//eif
		}//eif

	}//eom
	
	/// <summary>
	/// Burning neighbours are never opened, so a target tile that is on fire cannot be reached in
	/// this mode.
	/// </summary>
	public void CheckConnectedNodesAvoidFire()
	{
		//Determine adjacent tiles and values
		if(currentTile.nConnection != null && currentTile.nConnection.isWalkable && !currentTile.nConnection.isOnFire)
		DetermineNodeValues(currentTile.nConnection);
		if(currentTile.eConnection != null && currentTile.eConnection.isWalkable && !currentTile.eConnection.isOnFire)
		DetermineNodeValues(currentTile.eConnection);
		if(currentTile.sConnection != null && currentTile.sConnection.isWalkable && !currentTile.sConnection.isOnFire)
		DetermineNodeValues(currentTile.sConnection);
		if(currentTile.wConnection != null && currentTile.wConnection.isWalkable && !currentTile.wConnection.isOnFire)
		DetermineNodeValues(currentTile.wConnection);
		if(currentTile.neConnection != null && currentTile.neConnection.isWalkable && !currentTile.neConnection.isOnFire)
		DetermineNodeValues(currentTile.neConnection);
		if(currentTile.seConnection != null && currentTile.seConnection.isWalkable && !currentTile.seConnection.isOnFire)
		DetermineNodeValues(currentTile.seConnection);
		if(currentTile.swConnection != null && currentTile.swConnection.isWalkable && !currentTile.swConnection.isOnFire)
		DetermineNodeValues(currentTile.swConnection);
		if(currentTile.nwConnection != null && currentTile.nwConnection.isWalkable && !currentTile.nwConnection.isOnFire)
		DetermineNodeValues(currentTile.nwConnection);
	}//eom

	public void CheckConnectedNodesDontAvoidFire()
	{
		//Determine adjacent tiles and values
		if(currentTile.nConnection != null && currentTile.nConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.nConnection);
			if(currentTile.nConnection.isOnFire)
			{
				// This is set whenever any expanded neighbour is burning, whether or not that tile
				// ends up on the final path.
				passesThroughFireTile = true;
			}//eif
		}//eif
		if(currentTile.eConnection != null && currentTile.eConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.eConnection);
			if(currentTile.eConnection.isOnFire)
			passesThroughFireTile = true;
		}//eif
		if(currentTile.sConnection != null && currentTile.sConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.sConnection);
			if(currentTile.sConnection.isOnFire)
			passesThroughFireTile = true;
		}//eif
		if(currentTile.wConnection != null && currentTile.wConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.wConnection);
			if(currentTile.wConnection.isOnFire)
			passesThroughFireTile = true;
		}//eif
		if(currentTile.neConnection != null && currentTile.neConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.neConnection);
			if(currentTile.neConnection.isOnFire)
			passesThroughFireTile = true;
		}//eif
		if(currentTile.seConnection != null && currentTile.seConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.seConnection);
			if(currentTile.seConnection.isOnFire)
				passesThroughFireTile = true;
		}//eif
		if(currentTile.swConnection != null && currentTile.swConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.swConnection);
			if(currentTile.swConnection.isOnFire)
				passesThroughFireTile = true;
		}//eif
		if(currentTile.nwConnection != null && currentTile.nwConnection.isWalkable)
		{
			DetermineNodeValues(currentTile.nwConnection);
			if(currentTile.nwConnection.isOnFire)
				passesThroughFireTile = true;
		}//eif
	}//eom
	
	public void DetermineNodeValues(TileScript tileToTest)
	{
		if(tileToTest == targetTile) 
		{
		   // The target's own step cost is added to the current tile's accumulated cost, the same
		   // way a newly opened tile is scored.
		   targetTile.moveCost = tileToTest.moveCost + currentTile.moveCost;
		   targetTile.parentTile = currentTile;
		   closedList.Add(targetTile);
		   targetFound = true;
		}//eif
		else
		{
			if(!allowPathingThroughOccupiedTiles)
			{
				// Occupied tiles return before they can be opened, so they can never become part
				// of a path.
				if(tileToTest.isOccupied)
				{
					closedList.Add(targetTile);
					return;
				}//eif
			}//eif
			if(!closedList.Contains(tileToTest))
			{
			 	//Heuristics/ranking stuff
				//OPEN LIST
				if(openList.Contains(tileToTest))
			 	{
					//resolve movecost
					int movCostCompTotal = (currentTile.moveCost) + 1;
					
					if(movCostCompTotal < tileToTest.moveCost)
					{
						tileToTest.parentTile = currentTile;
						tileToTest.moveCost = movCostCompTotal;
						tileToTest.CalculateTotalCost();
					}//eif
			   	}//eif
			 	else
			 	{
					tileToTest.parentTile = currentTile;
					// The tile's own step cost plus the cost so far. For example, a tile with step
					// cost 1 reached from a tile at 2 becomes 3.
					tileToTest.moveCost = tileToTest.moveCost + currentTile.moveCost;
			   		tileToTest.CalculateTotalCost();
			   		AddTileToOpenList(tileToTest);
			 	}//eif
			}//eif
		}//eif
	}//eom
		
	public void AddTileToOpenList(TileScript tileToAdd)
	{
		openList.Add(tileToAdd);
		
		TileScript currentTileCheck;
		int x;
		// Insertion sort over the whole list after appending. Because the comparison is strict,
		// tiles with equal totalCost keep their insertion order.
		for(int t = 1; t < openList.Count; t++)
		{
			currentTileCheck = openList[t];
			
			for(x = t - 1; (x >= 0 && openList[x].totalCost > currentTileCheck.totalCost); x--)
			{
				openList[x + 1] = openList[x];
			}//efor
				openList[x + 1] = currentTileCheck;
		}//efor
	}//eom
		
	public MovementPath TraceAndReturnPath()
	{
		List<Vector2> tracedTilesPath = new List<Vector2>();
		List<int> tracedTilesMoveCosts = new List<int>();

		int firetiles = 0;

		// The path is collected from the end tile back to the start, so index 0 of both lists is
		// the destination.
		TileScript pathTile = targetTile;

		int y = 0;

		do
		{
			// Only the first tile, the destination, is skipped when it is occupied, for example
			// when it holds the character being approached.
			if(y == 0 && pathTile.isOccupied)
			{
				//occupied end tile: not added to the path
			}//eif
			else
			{
				tracedTilesPath.Add(pathTile.tileGridPosition);
				tracedTilesMoveCosts.Add(pathTile.moveCost);
			}//eif

			// Fire is counted on every tile walked, including a destination that was skipped.
			if(pathTile.isOnFire)
			{
				firetiles++;
			}//eif

			pathTile = pathTile.parentTile;
			y++;
		}//edo
		while(pathTile != null);
		
		MovementPath movementPath;

		// A single entry means only one tile was traced, such as an unreached target or an end
		// tile equal to the start, so no path is returned.
		if(tracedTilesPath.Count > 1)
		{
			Vector2 lastGridPositionInPathfind = tracedTilesPath[0];

			// The grid position is cast back to indices to fetch the tile from the map array.
			TileScript lastTileInPathfind = mapDataScript.tileDataArray[(int)lastGridPositionInPathfind.x, (int)lastGridPositionInPathfind.y];

			if(lastTileInPathfind.isOnFire)
			{
				stopsOnFireTile = true;
				// The burning destination was already counted in the loop and adds one more here.
				firetiles++;
			}//eif
			else
			{
				stopsOnSmokeTile = false;
			}//eif
			
			if(lastTileInPathfind.isOnSmoke)
			{
				stopsOnSmokeTile = true;
			}//eif
			else
			{
				stopsOnSmokeTile = false;
			}//eif



			movementPath = new MovementPath(tracedTilesPath, tracedTilesMoveCosts, firetiles, stopsOnFireTile, stopsOnSmokeTile);

		}//eif
		else
		{

			movementPath = null;
		}//eif





		PerformCleanup();
		
		return movementPath;
	}//eom
		
	public void CalculateHeuristic()
	{
		int targetGridX = (int)targetTile.tileGridPosition.x;
		int targetGridY = (int)targetTile.tileGridPosition.y;
		
		for(int y = 0; y < mapDataScript.mapHeight; y++)
		{
			for(int x = 0; x < mapDataScript.mapWidth; x++)
			{
				if(mapDataScript.tileDataArray[x, y].isWalkable)
				{
					//Heuristic = (max)horizAdvanceAmount, vertAdvanceAmount);
					mapDataScript.tileDataArray[x, y].heuristicValue = Mathf.Max((Mathf.Abs(x - targetGridX)), (Mathf.Abs(y - targetGridY)));
				}//eif
			}//efor
		}//efor
	}//eom
		
	/// <summary>
	/// The parameters shadow the fields of the same names, so this works on any pair of tiles.
	/// </summary>
	public int GetTileDistance(TileScript currentTile, TileScript targetTile)
	{
		int xDif = (int)(Mathf.Abs(currentTile.tileGridPosition.x - targetTile.tileGridPosition.x));
		int yDif = (int)(Mathf.Abs(currentTile.tileGridPosition.y - targetTile.tileGridPosition.y));
		int distance = 0;

		if(xDif >= yDif)
		{
			distance = xDif;
		}//eif
		else
		{
			distance = yDif;
		}//eif

		return distance;
	}//eom
	





	/// <summary>
	/// Only tiles touched by the search are reset. closedList is not cleared here, but
	/// StartPathFinding replaces both lists before the next search.
	/// </summary>
	public void PerformCleanup()
	{
		//Clears all movement costs to prepare for new search

		for(int j = 0; j < openList.Count; j++)
		{
			openList[j].parentTile = null;
			openList[j].totalCost = 0; 
			openList[j].moveCost = 1;
		}//efor

		for(int i = 0; i < closedList.Count; i++)
		{
			closedList[i].parentTile = null;
			closedList[i].totalCost = 0; 
			closedList[i].moveCost = 1;
		}//efor
		
		openList.Clear();
		targetFound = false;
	}//eom
}//eof
