using UnityEngine;

/// <summary>
/// Serializable lets Unity save these fields and show them in the inspector.
/// </summary>
[System.Serializable]
public class TileScript {
	
	public float tileSize; // The size of this tile in game coords.
	public Vector3 tilePhysicalPosition; // The position of the tile in game coords.
	public Vector2 tileGridPosition; // The position of the tile on the master grid (x and y ints).


	public bool isWalkable;
	public bool isOccupied;
	public bool isVaultable;
	public bool isPlayerFleeTile;
	/// <summary>
	/// 0=no cover, 1=low cover, 2=high cover
	/// </summary>
	public int thisTileCoverLevel;
	public int northCoverLevel;
	public int eastCoverLevel;
	public int southCoverLevel;
	public int westCoverLevel;

	public CharacterMainScript occupantScript;
	public InteractableEnvironmentObject interactableEnvObjectScript;

	/// <summary>
	/// Pathfinding scratch values. totalCost changes only when CalculateTotalCost runs.
	/// </summary>
	public int heuristicValue;
	public int moveCost;
	public int totalCost;
	
	public TileScript parentTile; // For pathfinding.


	// Connections (used in the GetTileConnections method, where these tiles will be
	// used to calculate cover. Note that every tile has the SAME references here as they
	// just point to the tiles themselves.
	public TileScript nConnection;
	public TileScript neConnection;
	public TileScript eConnection;
	public TileScript seConnection;
	public TileScript sConnection;
	public TileScript swConnection;
	public TileScript wConnection;
	public TileScript nwConnection;

	// Loot:
	public bool isFixedLootContainer;
	public GameObject tileLootObject;
	public LootContainerScript tileLootContainerScript;

	// Fire:
	public TileFireEffectsScript tileFireEffectsScript;
	public int positionOfTileFireEffectsScript;
	public bool isOnFire;
	public int turnsUntilFireExtinguished;
	public int unitContactFireDuration;
	public float fireDamagePerTurn;
	public bool isOnSmoke;
	public int turnsUntilSmokeDisapated;

	public TileScript (Vector2 tileGridPositionIn, float tileSizeIn, bool walkableIn){
		
		// Assign all the values:
		tileGridPosition = tileGridPositionIn;
		tileSize = tileSizeIn;
		// Tile centre in world space, with grid y running along negative z. For size 1 and grid
		// (2,3): x = 2*1 + 0.5 = 2.5 and z = -3 + (1 - 0.5) = -2.5.
		Vector3 tilePhysicalPositionIn = new Vector3((tileGridPosition.x * tileSizeIn + tileSizeIn/2), 0, -(tileGridPosition.y * tileSizeIn) + (1 - (tileSizeIn/2)));
		tilePhysicalPosition = tilePhysicalPositionIn;
		isWalkable = walkableIn;
		isOccupied = false;
		isVaultable = false;
		occupantScript = null;
		// Each step costs 1 unless a caller changes it.
		moveCost = 1;
		thisTileCoverLevel = 0;
		isFixedLootContainer = false;
		isPlayerFleeTile = false;
		isOnFire = false;
		isOnSmoke = false;
		tileFireEffectsScript = null;
	}


	/// <summary>
	/// Set heuristicValue first. For example, heuristic 4 plus moveCost 1 stores and returns 5.
	/// </summary>
	public int CalculateTotalCost() {
		
		totalCost = heuristicValue + moveCost;
		return totalCost;
		
	}

	/// <summary>
	/// Clears the reference and the flag together so they never disagree.
	/// </summary>
	public void SetTileUnoccupied (){

		occupantScript = null;
		isOccupied = false;

	}


	/// <summary>
	/// Sets this tile the fire and checks if there is an occupant that needs to be set on fire.
	/// FUNCTION RETURNS FALSE IF THIS TILE WAS PREVIOUSLY NOT ALREADY SET ON FIRE.
	/// </summary>
	/// <param name="attackerScriptIn">Attacker script in.</param>
	/// <param name="turnsUntilExtinguishedIn">Turns until extinguished in.</param>
	/// <param name="damagePerTurnIn">Damage per turn in.</param>
	public bool SetTileAndOccupantOnFire (CharacterMainScript attackerScriptIn, int turnsUntilExtinguishedIn, float damagePerTurnIn){

		// The return value reports the state before this call, so callers can tell a new fire from
		// one being topped up.
		bool wasAlreadyOnFire = false;
		if (isOnFire){
			wasAlreadyOnFire = true;
		}

		// Check if the new fire duration extiguishes the fire after the fire is already on the tile. If the new fire duration is longer,
		// its stats are appended to the tile.
		if (turnsUntilExtinguishedIn > turnsUntilFireExtinguished){
			turnsUntilFireExtinguished = turnsUntilExtinguishedIn;
			// The contact duration is reset only when the fire gets longer. A shorter or equal new
			// fire leaves both durations as they were.
			unitContactFireDuration = turnsUntilExtinguishedIn;
		}
		// Damage is raised independently of duration, so overlapping fires keep the highest of
		// each. For example, 3 turns at 5 damage followed by 2 turns at 8 damage leaves 3 turns at
		// 8.
		if (damagePerTurnIn > fireDamagePerTurn){
			fireDamagePerTurn = damagePerTurnIn;
		}

		isOnFire = true;

		// Only combat-capable occupants are set alight. They get the tile's current duration,
		// which may be longer than this call's, along with this call's damage.
		if (occupantScript != null && occupantScript.isCombatCapable){
			Debug.Log ("TileScript.SetTileAndOccupantOnFire. Tile: " + tileGridPosition + " occupant is: " + occupantScript.charContainer.characterName);
			// Pass the fire damage stats to the occupant:
			occupantScript.SetThisCharOnFire(turnsUntilFireExtinguished, damagePerTurnIn, true);
		}

		// If there is an interactable environment object that is not already on fire, we set it on fire.
		if (interactableEnvObjectScript != null && !interactableEnvObjectScript.willDetonateAtTurnEnd){
			// The willDetonateAtTurnEnd check keeps a second fire on the same tile from priming
			// the object again.
			interactableEnvObjectScript.PrepareInteractableObjectForDetonation (attackerScriptIn);
		}

		// Return whether this tile was set on fire before:
		return wasAlreadyOnFire;
	}

	/// <summary>
	/// Reduces the turns until the fire is extinguished by one and removes the effects
	/// if the duration hits zero. FUNCTION RETURNS TRUE IF THE FIRE IS EXTINGUISHED
	/// ON THE TILE.
	/// </summary>
	/// <returns><c>true</c>, if fire was extinguished, <c>false</c> otherwise.</returns>
	public bool ReduceTurnsOnFire (){
		
		// Decrements before testing, so a duration of 3 clears on the third call. A tile already
		// at 0 clears on the next call.
		turnsUntilFireExtinguished--;
		bool cleared = false;
		if (turnsUntilFireExtinguished <= 0){
			ExtinguishTileFire ();
			cleared = true;
		}
		return cleared;
	}
	
	
	/// <summary>
	/// Resets the tile fire effects to false.
	/// </summary>
	public void ExtinguishTileFire(){
		
		// Needs tileFireEffectsScript to be assigned, because the constructor leaves it null.
		isOnFire = false;
		turnsUntilFireExtinguished = 0;
		unitContactFireDuration = 0;
		fireDamagePerTurn = 0;
		// Make sure the flame particles turn off:
		tileFireEffectsScript.DisableFlameParticlesAtPos(positionOfTileFireEffectsScript);
	}

	/// <summary>
	/// Sets the tile on smoke. FUNCTION RETURNS TRUE IF THIS TILE WAS ALREADY ON SMOKE.
	/// IF PREVIOUSLY CLEAR, THIS FUNCTION RETURNS FALSE.
	/// </summary>
	/// <param name="turnsUntilSmokeDisapatedIn">Turns until smoke disapated in.</param>
	public bool SetTileOnSmoke (int turnsUntilSmokeDisapatedIn){

		bool wasAlreadyOnSmoke = false;
		if (isOnSmoke){
			wasAlreadyOnSmoke = true;
		}

		isOnSmoke = true;
		// Unlike fire, the new smoke duration replaces the old one even when it is shorter.
		turnsUntilSmokeDisapated = turnsUntilSmokeDisapatedIn;

		// Any occupant is marked as in smoke, whether or not it is combat capable.
		if (occupantScript != null){
			occupantScript.SetThisCharInSmoke (true);
		}

		return wasAlreadyOnSmoke;

	}


	/// <summary>
	/// Reduces the turns until smoke disapated by one and removes the effects if the
	/// if the duration hits zero. FUNCTION RETURNS TRUE IF THE SMOKE WA CLEARED.
	/// </summary>
	public bool ReduceTurnsOnSmoke (){
		
		turnsUntilSmokeDisapated--;
		bool cleared = false;
		if (turnsUntilSmokeDisapated <= 0){
			RemoveTileSmoke();
			cleared = true;

			// The occupant is released from smoke only when the smoke clears here. RemoveTileSmoke
			// by itself leaves the occupant flagged.
			if (occupantScript != null){
				occupantScript.SetThisCharInSmoke (false);
			}
		}
		return cleared;
	}
	
	
	/// <summary>
	/// Resets the tile smoke effects to false.
	/// </summary>
	public void RemoveTileSmoke(){
		
		isOnSmoke = false;
		turnsUntilSmokeDisapated = 0;
	}

}
