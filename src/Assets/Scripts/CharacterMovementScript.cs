using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.Serialization;
public class CharacterMovementScript : MonoBehaviour {

	//Script References
	public BattleControlScript battleControlScript;			//Reference to Battle Control Script via the Battle Controller Object
	public CharacterMainScript characterMainScript;			//Reference to the Character Main Script
	public CharacterAIScript characterAIScript;             //Reference to character ai script
	public Transform myTransform;							//Reference to this gameObject transform component, save repeated calls to get component
	private CharacterController controller;					//Reference to the Character Controller component, used for moving
	public Animator animator;								//Refrence to the component thas contains animations from the character
	private LineRenderer pathRenderer;						//Reference to renderer used to draw paths.
	public WeaponListObjectScript weaponListObjectScript;	//Reference to the weaponlist of this game object
	public IKScript ikScript;								//Reference to the IKScript attached to this gameObject
	public AudioSource attackSFXSource;						//Reference to the audio source that plays attack sounds for this character
	public AudioSource footstepSFXSource;					//Reference to the audio source that plays footstep sounds for this character
	public Collider characterCollider;                      //Reference to this characters collider

	//Public variables for this script
	public Vector3 nextMoveTilePosition;					//Stores the physical position of the next tile in the path this character is on
	public TileScript nextMoveTile;							//Reference to the next move tile script
	public MovementPath path;								//When a path to destination is generated, it is stored here, and tells this character script which tiles to move through

	public bool isOnLastTile = false;						//Flag for whether this character is on the last tile
	public bool isOnFirstTile = false;						//Flag for whether this character is on the first tile

	private Vector2 lastTileGridPos;						//Stores the grid position of the tile before the next tile, used for orthagonal move calculation		
	private Vector2 nextTileGridPos;						//Stores the grid position of the next tile, used for orthagonal move calculation
	private bool isOrthagonalMove;							//Flag stores whether next move is orthagonal (less distance to move therefore play faster)
	 
	public Vector2 movementStartTile;						//Stores the start tile, to update this character's tile occupied state on tilemap
	public bool isInStrafeOrigin = true;					//Flag for whether the character is currently in the orgiin of the strafe (ie. the place it initiated from)

	public bool isStrafing;									//Flag for whether the character is strafing	
	public bool isStrafingToOrigin;							//Flag for whether the character is in the process of returning to the origin of the strafe
	public TileScript strafeOriginTile;					//Origin tile for the strafe
	public TileScript strafeDestinationTile;			//Destination tile for the strafe
	public Vector3 strafeToPhysicalPosition;				//Physical position that character is strafing to
	public Vector3 strafeFromPhysicalPosition;				//Physical position that the character is strafing from	

	public CharacterMainScript targetScript;				//Reference to the target character script
	public InteractableEnvironmentObject ieoScript;	//Reference to target environment object, if environment object strafe
	public int itemUseMode = 0;								//Integer for the item use mode of a ranged attack
	public float bodyPartCTHModifier = 1.0f;				//Store for CTH modifier for when this character performs side step attack
	public float bodyPartDamageModifier = 1.0f;				//Store for Damage modifier for when this character performs side step attack
	public int bodyPartStatusEffect = -1;					//Store for status effect modifier for targetted shot. -1 indicates none.
	public bool isOverwatchStrafe;							//Flag for whether this strafe is an overwatch strafe
	public bool isAOO;                                      //Flag for whether this is an attack of opportunity
	public bool isTargettedShot = false;					//Flag for whether the character strafe is for targetted attack. If not, is Sidestep attack
	public bool isEnvironmentObjectStrafe = false;			//Flag for whether the strafe is for an environment object target
	public bool isOverwatchEnemyStrafing;					//Flag for whether an overwatching character is strafing side to side
	public bool isOverwatchBeingResolved;					//Flag for whether this character has an overwatch attack being resolved

	public bool suspendMovement;							//Flag for whether this character is having movement suspended, due to overwatch
	public bool isMoving;									//Flag for whether the character is in move mode
	public bool hasPath;									//Flag for detecting whether the character has a path
	public bool isRotating;									//Flag for detecting whether the character is rotating. There is a stationary rotation and as a side effect of movement.
	public bool hasStopMovementRequest;						//Flag for when a stop movement request is made, usually from an external event
	private Vector3 stationaryRotationDirection;			//Vector3 that stores the direction the character is rotating to face	

	public int pathPosition = 0;							//Int stores the current position the character is on in the current path. It will decrement until it reaches the destination. 

	public Vector3 currentTilePhysicalPosition;				//stores the world position that the character is currently moving toward	
	private float moveStartTime;							//Store for when the movement started.
	public float percentageMoveComplete;					//Store for how far in percentage between the current move tile and next we are
	public float currentTileLerpTime;						//Store for how far we are in the lap between tiles

	public Vector3 velocity = Vector3.zero;					//Initialisation of the velocity used for move animation with smoothdamp
	public float rotationLerpTime = 0.4f;					//How many seconds rotation occures in
	private float rotationSpeed = 6;						//How fast the character rotates						
	public float minNextTileDistance = 0.07f;				//How close the character has to get to the next tile before going to the next one

	public bool playFootstepSFX;							//Flag for playing footsteps from animations
	public int surfaceType;									//Store for surface type
	public int movementType;								//Store for movement type
	public float footstepInterval = 0.25f;					//Duration between footstep sounds

	public bool hasAdjacentMeleeOpponent;					//Flag for whether this character has a melee opponent
	public int defaultFightStance = 1;						//Initial stance for this character
	public string animationStateToWatch;					//Animationg state that will be watched for a change
	public bool checkAnimationState;						//Flag for checking animation states
	public bool canAnimateRangedHit = true;                 //Flag for whether this character can animate a ranged hit when attacked

	private float tileMovementDuration = 0.11f;				//How long moving across an individual tile should take	
	private float baseTileMovementDuration = 0.11f;			//How long moving across an individual tile should take normally	

	//END PUBLIC VARIABLES FOR THIS SCRIPT

	#region Awake, Start and Update _______________________________________________________________________________________________
	
	void Awake () {

		// The references, especially animator, must be fetched before the animator is used below.
		GetReferences();
		defaultFightStance = (int)Enums.animationTypeEnum.RangedOneHand;
		animator.SetInteger("defaultFightStance", (int)Enums.animationTypeEnum.RangedOneHand);

		// Two separate sources are added so footsteps and attack sounds can overlap. The footstep
		// source is pitched up and quieter.
		attackSFXSource = gameObject.AddComponent<AudioSource>(); //Add a combat sound component
		footstepSFXSource = gameObject.AddComponent<AudioSource>();
		footstepSFXSource.pitch = 2;
		footstepSFXSource.volume = 0.5f;

		characterCollider = gameObject.GetComponent<Collider>();
	}

	// Use this for initialization
	void Start () 
	{
		weaponListObjectScript = gameObject.GetComponentInChildren<WeaponListObjectScript>();
		if(weaponListObjectScript == null){
			Debug.LogWarning("CharacterMovementScript.Awake. Method called. Weapon list object script is null");
		}
		characterMainScript.weaponListObjectScript = weaponListObjectScript;

		GameObject battleSFXObject = Instantiate(battleControlScript.battleSFXPrefab, weaponListObjectScript.transform.position, Quaternion.identity) as GameObject;
		BattleSceneSFXScript thisBattleSFXScript = battleSFXObject.GetComponent<BattleSceneSFXScript>();
		// The SFX object is parented to the weapon list, so it follows the character's weapon.
		battleSFXObject.transform.SetParent(weaponListObjectScript.transform);
		weaponListObjectScript.weaponSFXScript = thisBattleSFXScript;
	}

	// Update is called once per frame
	void Update () 
	{
		if (isRotating) {			
			StationaryRotateTowards ();
		}

		// Strafing takes priority over path movement, and it runs whether or not isMoving is set.
		// Stationary rotation above runs independently of both.
		if (isMoving) {
			if (isStrafing) {
				HandleStrafe();
			} else {
				HandleMovement ();
			}
		} else if (isStrafing) {
			HandleStrafe();
		} else {
			return;
		}
	}
	#endregion

	#region Setup references________________________________________________________________________________________________
	public void GetReferences(){//Get needed references outside of the member classes

		//Get battle control script reference
		controller = GetComponent<CharacterController> ();
		animator = GetComponentInChildren<Animator>();
		characterMainScript = GetComponent<CharacterMainScript>();
		characterAIScript = GetComponent<CharacterAIScript> ();
		battleControlScript = GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
		myTransform = transform;
	}

	#endregion
	#region Set player path ________________________________________________________________________________________________________
	
	public void SendPathToCharMovement (MovementPath pathIn)
	{//Function that receives a path from the mouseTracker Script object and sends it to this character's movement script

		if (pathIn != null) {
			// A list of one tile means the destination is the current tile. Both this early return
			// and a null pathIn leave any earlier path and hasPath unchanged.
			if (pathIn.tileGridPositionList.Count < 2) {//Check standing on destination tile
				return; //Cancel this function if destination tile is origin tile
			}
			path = pathIn;
			// Index 0 is the destination and the last index is the tile the character stands on,
			// so movement counts pathPosition down to 0. For example, a four-tile list starts at
			// 2, steps to 1 and ends at 0.
			pathPosition = path.tileGridPositionList.Count - 2; //gets the second last element in list, as the last is the tile this character is standing on.
			hasPath = true;
		}
	}

	#endregion
	#region Prepare for strafe and conduct an attack against a character target___________________________________________________

	public void SetupStrafe(TileScript currentTile, 
	                        TileScript destinationTile, 
	                        bool isStrafingToOriginIn, 
	                        CharacterMainScript targetScriptIn, 
	                        int itemUseModeIn = -1,
	                        bool isTargettedShotIn = false, 
	                        float cthModifierIn = 1, 
	                        float damageModifierIn = 1, 
	                        int statusEffectPosIn = -1,
	                        bool isOverwatchAttackIn = false,
	                        bool isAOOIn = false){
		//Function tells this character movement script to strafe this character to and from a position after it has been given a move request

		targetScript = targetScriptIn;
		itemUseMode = itemUseModeIn;
		bodyPartCTHModifier = cthModifierIn;
		bodyPartDamageModifier = damageModifierIn;
		bodyPartStatusEffect = statusEffectPosIn;
		isOverwatchStrafe = isOverwatchAttackIn;
		isTargettedShot = isTargettedShotIn;
		isEnvironmentObjectStrafe = false;
        isAOO = isAOOIn;

		Debug.Log ("CharacterMovementScript.SetupStrafe. Method called. " +
		           "is strafing to origin: " + isStrafingToOriginIn + 
		           " is overwatch strafe: " + isOverwatchStrafe);

		// The character turns to face the target only when an overwatch strafe is returning or an
		// attack of opportunity is going out. With no target it only logs, and the strafe
		// coroutine still starts.
		if (((isOverwatchStrafe && isStrafingToOriginIn) || (isAOOIn && !isStrafingToOriginIn))) {
			if (targetScriptIn != null) {
				Debug.Log ("CharacterMovementScript.SetupStrafe. Starting rotation to target.");
				StartStationaryRotationToTilePosition (targetScriptIn.currentTile.tileGridPosition);
			} else {
				Debug.Log ("CharacterMovementScript.SetupStrafe. Method called. NO TARGET SCRIPT! - Returning from strafe");
			}
		} 
		StartCoroutine (StartStrafe(currentTile, destinationTile, isStrafingToOriginIn));
	}

	public void SetupStrafeAgainstEnvironmentObject(TileScript currentTile, 
	                                                TileScript destinationTile, 
	                                                bool isStrafingToOriginIn, 
	                                                InteractableEnvironmentObject ieoScriptIn,
	                                                int itemUseModeIn){
		ieoScript = ieoScriptIn;
		isEnvironmentObjectStrafe = true;
		isOverwatchStrafe = false;
		isTargettedShot = false;
		itemUseMode = itemUseModeIn;
		StartStationaryRotationToTilePosition (ieoScriptIn.tileGridPosition);
		StartCoroutine (StartStrafe(currentTile, destinationTile, isStrafingToOriginIn));
	}
	
	IEnumerator StartStrafe(TileScript currentTile, TileScript destinationTile, bool isStrafingToOriginIn){
		// This one-second wait gives the stationary rotation started by the caller time to finish
		// before the strafe animation starts.
		yield return new WaitForSeconds (1);

		isStrafingToOrigin = isStrafingToOriginIn; //SET STRAFE DIRECTION HERE

		if (isStrafingToOrigin) {
			strafeFromPhysicalPosition = currentTile.tilePhysicalPosition;
			strafeToPhysicalPosition = destinationTile.tilePhysicalPosition;
		} else {
			// The origin tile is recorded only on the outward strafe. Strafing back leaves the
			// first origin in place.
			strafeOriginTile = currentTile;
			strafeFromPhysicalPosition = currentTile.tilePhysicalPosition;
			strafeToPhysicalPosition = destinationTile.tilePhysicalPosition;
		}

		bool shouldCharStrafeRight = ShouldCharacterStrafeRight (currentTile.tileGridPosition, destinationTile.tileGridPosition);
		Debug.Log ("CharacterMovementScript.StartStrafe. Should character strafe right: " + shouldCharStrafeRight);
		SetStrafeDirectionAnimationParameter (shouldCharStrafeRight);
		SetStrafingAnimationParameter (true);

		// isStrafing is set only after this extra delay, so Update starts moving the body 0.125 s
		// after the strafe animation parameters are set.
		yield return new WaitForSeconds (0.125f);

		isStrafing = true;
	}

	public void HandleStrafe(){
		//Check if at destination, if not then move towards
		if ((strafeToPhysicalPosition - myTransform.position).sqrMagnitude < (minNextTileDistance * minNextTileDistance)) { // check distance = next tile distance
			isStrafing = false; //Reaches a threshold of minimum distance
			SetStrafingAnimationParameter(false);
			characterMainScript.playerCharacterHasLOSForAttack = false;

			if (isStrafingToOrigin) {
				isInStrafeOrigin = true;
				SetIsAimingAnimationParameter(false, 0);
				characterMainScript.selectedFullCoverMovePosition = -1;
				Debug.Log ("CharacterMovementScript.HandleStrafe. RETURNED TO ORIGIN. Is overwatch strafe: " + isOverwatchStrafe);
				
				if (isOverwatchStrafe) {  //Overwatch Strafe
					Debug.Log("CharacterMovementScript.HandleStrafe. In overwatch strafe code block");
					isOverwatchStrafe = false;
				}
				
			} else { //Damaging strafe
				// Reaching the outward point is what fires the attack. The caller has to request
				// the strafe back to the origin separately.
				isInStrafeOrigin = false; //Update origin tile

				if (!isEnvironmentObjectStrafe) {
					characterMainScript.SetupRangedAttack (targetScript,
					                                       itemUseMode,
					                                       isTargettedShot,
					                                       bodyPartCTHModifier, 
					                                       bodyPartDamageModifier, 
					                                       bodyPartStatusEffect,
					                                       isOverwatchStrafe, true, isAOO);
				} else {
					characterMainScript.SetupRangedAttackAgainstEnvironmentObject(ieoScript, itemUseMode, true);
				}
				
			}
		} else { //move towards to position
			MoveTowards(strafeToPhysicalPosition, false, true);
		}
		
	}

	public bool ShouldCharacterStrafeRight(Vector3 strafeFromTilePosition, Vector3 strafeToTilePosition){

		Vector3 strafeDirection = strafeToTilePosition - strafeFromTilePosition;
		int strafeDirectionX = (int)strafeDirection.x;
		int strafeDirectionY = (int)strafeDirection.y;
		Debug.Log ("CharacterMovementScript.DetermineStrafeAnimationDirection. From position: " + strafeFromTilePosition + 
		           " to position: " + strafeToTilePosition + 
		           " strafe direction X: " + strafeDirectionX + 
		           " strafe direction y: " + strafeDirectionY);

		// Full cover is checked in the order north, south, east, and the first side that has it
		// decides the direction. The differences are truncated to int, so only whole grid steps
		// count.
		if (characterMainScript.coverLevelNorth == (int)Enums.coverLevelEnums.fullCover) {
			
			Debug.Log ("CharacterMovementScript.DetermineStrafeAnimationDirection. North facing cover, strafe x: " + strafeDirectionX);
			//COVER IS NORTH
			
			if (strafeDirectionX > 0) {
				return true;
			} else {
				return true;
			}

		} else if (characterMainScript.coverLevelSouth == (int)Enums.coverLevelEnums.fullCover) {

			Debug.Log ("CharacterMovementScript.DetermineStrafeAnimationDirection. South facing cover, strafe x: " + strafeDirectionX);
			
			if (strafeDirectionX > 0) {
				return false;
			} else {
				return true;			
			}

		} else if (characterMainScript.coverLevelEast == (int)Enums.coverLevelEnums.fullCover) {
		
			if (strafeDirectionY > 0) {
				return true;			
			} else {
				return false;
			}

		} else {
		
			if (strafeDirectionY > 0) {
				return false;	
			} else {
				return true;						
			}
		}
	}

	#endregion
	#region Character movement across tilemap____________________________________________________________________________________

	public void HandleMovement(){
		//check if at tile position here

		if (hasStopMovementRequest) {
			Debug.Log("CharMoveScript.HandleMovement. Stopping movement by request");
			HandleEndOfMovement ();
			HandleReturnOfControl();
		}
		else if ((nextMoveTilePosition - myTransform.position).sqrMagnitude < (minNextTileDistance * minNextTileDistance) ) 
		{ // check if position reached +/-, reached within the threshold of min distance to next tile from path		

			//Check overwatch here, if it causes an AOO
			if (!characterMainScript.charContainer.isPlayerControlled) {
				// This runs for every non-player character on each frame it is inside the arrival
				// threshold. If it sets suspendMovement, the tile is not yet processed. The AP
				// charge and the step to the next tile then happen on the first frame after
				// movement resumes, while the character is still near this tile.
				battleControlScript.overwatchManager.HandleOverwatchAgainstMovingCharacter (characterMainScript);
			}

			if (!suspendMovement) {

				if(path == null){

					Debug.Log("CharMoveScript.HandleMovement. Path is null");
				}

				// movementCostList holds running totals that grow toward index 0, so this
				// difference is the cost of the single step just finished. For example, totals of
				// 0, 2, 3 and 5 from the start tile to the destination charge 2 on reaching the
				// first tile. pathPosition never exceeds Count - 2, so pathPosition + 1 is always
				// a valid index.
				characterMainScript.ReduceMoveAP (path.movementCostList [pathPosition] - path.movementCostList [pathPosition + 1]);

				//Check if the character is on a fire tile at this position, and update character container if so
				bool isOnFiretile = characterMainScript.CheckIfStandingOnFireTile ((int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y);
				
				//Update firstTile bool
				if(isOnFirstTile) {isOnFirstTile = false;}
				
				//Call, check and/or do character action based on what kind of tile is being stood on
				if (isOnFiretile) {characterMainScript.HandleStandingOnFireTile ((int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y);		}
				
				//End movement if no AP left
				if(characterMainScript.charContainer.actionPointsCurrent + characterMainScript.charContainer.currentMoveAP == 0){ //No AP so ends character movement

					if(characterMainScript.charContainer.isPlayerControlled){

						//Check if the auto end turn bool is on 
						if(battleControlScript.uiManagerScript.gameOptionsScript.autoEndTurnBool && !characterMainScript.currentTile.isPlayerFleeTile){
							currentTilePhysicalPosition = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition;
							HandleEndOfMovement (); //Update UI, etc
							Invoke ("InvokeEndCharacterTurn", 0.5f);
						} else { //Handle return of control
							currentTilePhysicalPosition = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition;
							HandleEndOfMovement ();
							HandleReturnOfControl ();
						}
							
					} else {
						currentTilePhysicalPosition = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition;
						
						HandleEndOfMovement ();
						Invoke ("InvokeEndCharacterTurn", 0.5f);
					}
				} else if (pathPosition == 0) {//Movement request completed. destination reached: Tile [0] is our destination

					currentTilePhysicalPosition = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition;
					
					HandleEndOfMovement ();
					HandleReturnOfControl ();
				} else {					
					
					lastTileGridPos = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tileGridPosition;
					currentTilePhysicalPosition = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition;
					
					// lastTileGridPos and currentTilePhysicalPosition must be read from the tile
					// just reached before this decrement. The linear lerp in MoveTowards starts
					// from currentTilePhysicalPosition.
					pathPosition -= 1;
					
					nextMoveTile = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y];
					nextTileGridPos = nextMoveTile.tileGridPosition;
					
					isOrthagonalMove = battleControlScript.IsOrthagonalMelee (lastTileGridPos, nextTileGridPos); //Check if move is orthagonal, if so then move faster
					nextMoveTilePosition = nextMoveTile.tilePhysicalPosition;
					
					//reset movement animation lerp time
					moveStartTime = Time.time;
					currentTileLerpTime = 0;

					if (isOrthagonalMove) {
						tileMovementDuration = baseTileMovementDuration;
					} else {
						// A diagonal step gets 1.7 times the time of an orthogonal step: 0.11 s
						// becomes 0.187 s.
						tileMovementDuration = baseTileMovementDuration * 1.7f;
					}
					// Setting this makes the final leg use SmoothDamp in MoveTowards, so the
					// character eases into the destination instead of stopping at lerp speed.
					if (pathPosition == 0) {isOnLastTile = true;} 
				}
			}
		}

		if (!suspendMovement) {
			MoveTowards (nextMoveTilePosition, true, false);
		}
	}

	public void InvokeStartMovement(){
		if(path == null){
			return;
		}
		StartStationaryRotationToPhysicalPosition (battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y].tilePhysicalPosition);
		// The 0.5 s delay outlasts the 0.4 s turn in HandleStationaryRotation, so walking begins
		// facing the first tile.
		Invoke ("SetupMovement", 0.5f);
	}

	public IEnumerator HandleResumeMovementAfterOverwatchWithDelay(float delayIn){
		yield return new WaitForSeconds (delayIn);
		Debug.Log ("CharacterMovementScript.HandleResumeMovementAfterOverwatchWithDelay. Path position is: " + pathPosition);
		SetIsMovingState (true);
		SetWalkAnimationParameter (1);
		suspendMovement = false;
	}

	public void SetIsMovingState(bool requestedStateIn){isMoving = requestedStateIn;}

	/// <summary>
	/// The start tile and position are captured before any movement. HandleEndOfMovement later
	/// frees the start tile, and the lerp starts from this position.
	/// </summary>
	public void SetupMovement(){
		//Set 3D World Movement animations and start movement coroutine

		Debug.Log ("CharMoveScript.SetupMovement. Method called");
		isRotating = false;
		isOnLastTile = false;
		isOnFirstTile = true;
		movementStartTile = characterMainScript.currentTile.tileGridPosition;
		currentTilePhysicalPosition = characterMainScript.currentTile.tilePhysicalPosition;
		characterMainScript.isCrouched = false;

		ResetPathRenderer ();

		if (!characterMainScript.charContainer.isPlayerControlled) {
			battleControlScript.cameraControlScript.SetCameraUnderPlayerControl (false);
			battleControlScript.cameraControlScript.blockCameraFollowing = false;

		} else { //Player character, hide reachable tiles after moving starts

			characterMainScript.HideReachableTiles ();
			StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
		}

		//Check AOO here to see if any character attacks this character
		if (battleControlScript.overwatchManager.CheckIfMovementCausesAttackOfOpportunity (characterMainScript) > 0) {
			battleControlScript.overwatchManager.SetAOOBeingResolvedState(true);
			StartCoroutine(battleControlScript.overwatchManager.StartNextAttackOfOpportunity(0.5f, (int)OverwatchManager.aooTypeEnum.movement));
		} else {
			//Safe to move
			StartMovement();
		}
	}

	public void StartMovement(){

		//Begin walking animation
		AnimateWalking ();

		Debug.Log("CharMoveScript.StartMovement. Path position is: " + pathPosition);
		Debug.Log("CharMoveScript.StartMovement. next tile in movement is: " + path.tileGridPositionList[pathPosition]);
		nextMoveTile = battleControlScript.mapDataScript.tileDataArray [(int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y];
		nextMoveTilePosition = nextMoveTile.tilePhysicalPosition;
		
		//reset movement animation lerp time
		moveStartTime = Time.time;
		
		SetIsMovingState (true);
		HandleStartOfMovementIK ();
	}

	public void HandleEndOfMovement(){
		//Finish movement	
		if (path != null) {			
			
			SetIsMovingState (false);
			// The start tile is freed before UpdateCurrentTile marks the final tile. If the final
			// tile is the start tile, it ends up occupied.
			battleControlScript.mapDataScript.SetTileUnoccupied (movementStartTile);
			StopFootSteps ();
			
			//Special end of code for combat cpable enemy characters only:
			if (!characterMainScript.isCombatCapable) {
				UpdateCurrentTile (false);
				StartCoroutine(characterMainScript.ExtinguishThisCharFire(0.3f));
			} else {
				UpdateCurrentTile (true);
				characterMainScript.CheckIfCrowded (null, new Vector2 (-1, -1), true, true);			
				
				//Update the player character current tiles
				if (characterMainScript.charContainer.isPlayerControlled) {
					characterMainScript.UpdateReachableTiles ();
					if (characterMainScript.currentTile.isPlayerFleeTile) {
						battleControlScript.uiManagerScript.SetFleeButtonEnableState (true);
					} else {
						battleControlScript.uiManagerScript.SetFleeButtonEnableState (false);
					}
				}
				
				//Check whether this character is on a fire tile or smoke tile
				bool isOnFireTile = characterMainScript.CheckIfStandingOnFireTile ((int)characterMainScript.currentTilePosition.x, (int)characterMainScript.currentTilePosition.y);
				bool isOnSmokeTile = characterMainScript.CheckIfStandingOnSmokeTile ((int)path.tileGridPositionList [pathPosition].x, (int)path.tileGridPositionList [pathPosition].y);
				
				//SMOKE GRENADE FLAG UPDATE
				if (isOnSmokeTile) {
					characterMainScript.SetThisCharInSmoke (true);
				} else {
					characterMainScript.SetThisCharInSmoke (false);
				}
				
				//This will get adjacent info for this character, and check for low cover scenarios here
				characterMainScript.CheckDistanceToAdjacentEnemyLists ();
				
				battleControlScript.UpdateAdjacentEnemiesForStoppedAndStationaryCharacter (characterMainScript);
				characterMainScript.UpdateSurroundedStateForCharacterWhoHasStoppedMovingAndAdjacentEnemies ();
				
				//update adjacent enemy flag on character
				hasAdjacentMeleeOpponent = false;
				if (characterMainScript.adjacentEnemiesList.Count > 0) {
					hasAdjacentMeleeOpponent = true;
				}
				SetAdjacentMeleeOpponentAnimatorParameter (hasAdjacentMeleeOpponent);
				
				//reset local path, so no more movement calls
				ClearCurrentLocalPath ();
				battleControlScript.UpdatePlayerCharacterCurrentMoveCost (0);
				
				//Check for whether this character is now in cover
				characterMainScript.GetCoverLevel (true);
				
				if (characterMainScript.isInCover && !hasAdjacentMeleeOpponent) {
					// A grid y one lower is treated as north and an x one higher as east. The
					// character turns toward the neighbouring tile on the chosen side.
					int coverChangeResults = GetCoverRotationDirection ();
					
					if (coverChangeResults == -1) {
						Debug.LogWarning ("CharMovementScript.HandleEndOfMovement. -1 returned for cover position");
					} else if (coverChangeResults == (int)CoverRotationDirections.NORTH_COVER && characterMainScript.coverLevelNorth < 3) {
						//Set rotation to north
						Vector2 coverDirection = characterMainScript.currentTilePosition;
						coverDirection.y -= 1;
						StartStationaryRotationToTilePosition (coverDirection);
					} else if (coverChangeResults == (int)CoverRotationDirections.EAST_COVER && characterMainScript.coverLevelEast < 3) {
						//Set rotation to east
						Vector2 coverDirection = characterMainScript.currentTilePosition;
						coverDirection.x += 1;
						StartStationaryRotationToTilePosition (coverDirection);
					} else if (coverChangeResults == (int)CoverRotationDirections.SOUTH_COVER && characterMainScript.coverLevelSouth < 3) {
						//Set rotation to south
						Vector2 coverDirection = characterMainScript.currentTilePosition;
						coverDirection.y += 1;
						StartStationaryRotationToTilePosition (coverDirection);
					} else if (coverChangeResults == (int)CoverRotationDirections.WEST_COVER && characterMainScript.coverLevelWest < 3) {
						//Set rotation to west
						Vector2 coverDirection = characterMainScript.currentTilePosition;
						coverDirection.x -= 1;
						StartStationaryRotationToTilePosition (coverDirection);
					}
				}
				
				//Set movement animation conditions to false here. Set walk to false
				SetWalkAnimationParameter (0);
				
				//End IK Sequence here reset IK position 

				HandleEndOfMovementIK ();
				characterMainScript.SetFullCoverMovementTilePosition (-1);
				characterMainScript.GetFullCoverMovementOpportunityTiles ();


				//Check if character is a fleeing AI character
				if(characterMainScript.charContainer.faction == (int)Enums.factionEnum.Criminal && characterAIScript.isFleeing){
					if(characterMainScript.currentTile.tileGridPosition == characterAIScript.fleeDestinationTileScript.tileGridPosition){
						Debug.Log("CharacterMovementScript.HandleEndOfMovement. Character has reached flee point.");
						characterAIScript.RemoveFleeingCharacterFromPlay();
					} else {
						Debug.Log("CharacterMovementScript.HandleEndOfMovement. Character has NOT reached flee point.");

					}
				}
			}
			
			//Refresh : Moving player panel CTH display
			characterMainScript.battleControlScript.uiManagerScript.UpdateCurrentCharacterEffects ();
			
			//STOP FIRING POSITION IF ACTIVE
			if (characterMainScript.isFiringPositionActive) {
				characterMainScript.isFiringPositionActive = false;
				battleControlScript.uiManagerScript.DisplayCurrentlyEquippedItem ();
			}

			StartCoroutine (characterMainScript.SetCanEndTurn (0.5f, true));
			
		} else {Debug.Log("CharacterMovementScript.HandleEndOfMovement. Path IS null");}
	}

	public void HandleStartOfMovementIK(){
		//End stance IK

		//Disable IK
		ikScript.DisableIK ();

		//Disable aimning state
		InvokeSetAimingAnimationParameterFalse(0.2f);
	}

	public void HandleEndOfMovementIK(){
		//Begin stance IK generally

		int newEquipmentType = animator.GetInteger("equippedItemAnimType");
		int coverLevel = animator.GetInteger("coverLevel");
		
		ikScript.HandleIKStateForPostureAndWeapon(newEquipmentType, 0.15f, false); //Disable aiming IK for this weapon
	}

	public void HandleReturnOfControl(){
		//End character move here, return to battle control (for player characters only)
		if (!characterMainScript.charContainer.isPlayerControlled) {
			//Stop ai output
			StartCoroutine(characterAIScript.ReturnControlToAI(0.2f, false));
		} else {

			// A stop request skips any queued melee attack or loot order and hands input straight
			// back.
			if (!hasStopMovementRequest) {
				//Check for whether player has an attack following the move request
				if (characterAIScript.attackAfterMove) {

					Debug.Log ("CharacterMovementScript.HandleMovement: Player has attack order " + characterAIScript.attackAfterMove);
					characterAIScript.ExecutePlayerQueuedMeleeAttack ();


				} else if (characterAIScript.openFixedLootContainerAfterMove) {
					Debug.Log ("CharacterMovementScript.HandleMovement: Player has order to open fixed loot container in tile " + characterAIScript.targetLootTile);
					characterAIScript.ExecutedPlayerQueuedLootOrder ();



				} else {
					//Enable player input
					battleControlScript.EnablePlayerInput ();
				}
			} else {
				//Enable player input
				battleControlScript.EnablePlayerInput ();
			}
		}

		// The stop request is cleared on every path through this method, for AI and player
		// characters alike.
		hasStopMovementRequest = false;
	}

	public void UpdateCurrentTile(bool setTileOccupiedIn){
		if (path != null) {
			//Update the currentTile in the character container here;
			characterMainScript.currentTilePosition = path.tileGridPositionList [pathPosition]; //Update the character grid position here
			characterMainScript.currentTile = battleControlScript.mapDataScript.tileDataArray [(int)characterMainScript.currentTilePosition.x, (int)characterMainScript.currentTilePosition.y];
			
			if (setTileOccupiedIn) {				
				characterMainScript.SetCurrentTileOccupied();
			}
		} 
	}

	public void MoveTowards(Vector3 destinationPosition, bool rotateToNextTileIn, bool moveSlower){
		//Function to make character walk in position and rotate to look at next tile

		Vector3 direction = (destinationPosition) - myTransform.position;
		
		if (rotateToNextTileIn) {
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
		}
		
		if (!moveSlower) { 

			// The first and last legs ease with SmoothDamp. Middle legs use a fixed-time linear
			// lerp from the tile just left, clamped at 100%. For example, 0.055 s into a 0.11 s
			// leg puts the character halfway. The velocity field is shared with strafe movement.
			if (isOnLastTile || isOnFirstTile) {
				transform.position = Vector3.SmoothDamp (transform.position, destinationPosition, ref velocity, 0.1f);
			} else if (!isOnFirstTile) {		

				currentTileLerpTime += Time.deltaTime;
				if (currentTileLerpTime > tileMovementDuration) {
					currentTileLerpTime = tileMovementDuration;
				}
				
				float movePercentage = currentTileLerpTime / tileMovementDuration;
				transform.position = Vector3.Lerp (currentTilePhysicalPosition, destinationPosition, movePercentage);

			}
		} else {
			// Strafing always uses this slower 0.2 s SmoothDamp, whatever the first and last tile
			// flags say.
			transform.position = Vector3.SmoothDamp (transform.position, destinationPosition, ref velocity, 0.2f); //Different movement curve if strafing
		}
	}

	public void SuspendMovementAndMovementAnimation(){//When movement is suspended because of a mandatory attack
		Debug.Log("CharacterMovementScript.SuspendMovementAndMovementAnimation. AUDIO CLIP SHOULD STOP. Name: " + characterMainScript.charContainer.characterName);
		suspendMovement = true;
		SetWalkAnimationParameter (0);
		StopFootSteps ();
	}

	public IEnumerator ResumeMovementAndAnimationPostOverwatch(float timeUntilMovementResumes){

		yield return new WaitForSeconds (timeUntilMovementResumes);
		
		if (characterMainScript.charContainer.hitPointsCurrent <= 0) {
			Debug.Log("CharacterMovementScript.ResumeMovementAndAnimationPostOverwatch. Character HP < 0, not resuming movement.");
			characterMainScript.battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(false);
			StopFootSteps();
            SetIsMovingState(false);

		} else {
			Debug.Log("CharacterMovementScript.ResumeMovementAndAnimationPostOverwatch. Not killed. Outstanding overwatch: " + battleControlScript.overwatchManager.outstandingOverwatchAttacks);

			characterMainScript.battleControlScript.overwatchManager.SetOverwatchBeingResolvedState(false);
			// Movement resumes only after the last outstanding overwatch attack is resolved. The
			// resolving flag is cleared on every attack, including the case where the character is
			// killed.
			if(battleControlScript.overwatchManager.outstandingOverwatchAttacks == 0){
				suspendMovement = false;
				Debug.Log("CharacterMovementScript.ResumeMovementAndAnimationPostOverwatch. Movement no longer suspended.");
				// When pathPosition is 0 the destination tile is already the target, so walking
				// would play in place.
				if(pathPosition != 0){ //Only play walking animation if character has not reached destination
					Debug.Log("CharacterMovementScript.ResumeMovementAndAnimationPostOverwatch. Has not reached destination -> resuming walking animation.");
					SetWalkAnimationParameter (1);
				} else {
					Debug.Log("CharacterMovementScript.ResumeMovementAndAnimationPostOverwatch. Has reached destination -> NOT resuming walking animation.");
				}
			}            
        }
	}
	#endregion
	#region Stationary character rotation_____________________________________________________________________

	public void StartStationaryRotationToTilePosition(Vector2 tileToFace){

		int gridPosX = (int)tileToFace.x;
		int gridPosY = (int)tileToFace.y;

		isRotating = true;
		Vector3 charToTile = battleControlScript.mapDataScript.tileDataArray [gridPosX, gridPosY].tilePhysicalPosition - myTransform.position;
		stationaryRotationDirection = charToTile.normalized;
	}

	public void StartStationaryRotationToPhysicalPosition(Vector3 objectPosition){
		Vector3 directionToPosition = objectPosition - myTransform.position;
		stationaryRotationDirection = directionToPosition.normalized;
		
		StartCoroutine (HandleStationaryRotation ());
	}

	/// <summary>
	/// This turns over a fixed rotationLerpTime, from the rotation captured at the start, and
	/// ignores isRotating. For example, after 0.2 s of 0.4 s it is halfway through the slerp. It
	/// can overlap the Update-driven rotation, since both write the same transform.
	/// </summary>
	IEnumerator HandleStationaryRotation(){

		bool rotating = true;
		Quaternion currentRotation = myTransform.rotation;		
		Quaternion desiredRot = Quaternion.LookRotation (stationaryRotationDirection);
		float currentLerpTime = 0;

		while (rotating) {
			//Increment lerp time
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > rotationLerpTime) {
				currentLerpTime = rotationLerpTime;
				rotating = false;
			}

			float lerpPercent = currentLerpTime / rotationLerpTime; //Normalise lerp time into percentage format

			myTransform.rotation = Quaternion.Slerp (currentRotation, desiredRot, lerpPercent);
			yield return new WaitForEndOfFrame();

		}
	}

	
	public void StationaryRotateTowards(){
		// Using rotationSpeed times deltaTime as the slerp factor closes a fixed fraction of the
		// remaining angle each frame. That is why a tolerance, rather than equality, ends the
		// turn.
		myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (stationaryRotationDirection), rotationSpeed * Time.deltaTime);
		// Only the y component of the two quaternions is compared, with a 0.002 tolerance.
		if (Mathf.Abs (myTransform.rotation.y - Quaternion.LookRotation(stationaryRotationDirection).y) < 0.002f) {//Close enough to destination, so stop rotating
			isRotating = false;
		}
	}

	public void StopStationaryRotation(){
		isRotating = false;
	}

	/// <summary>
	/// Partial cover on any side is preferred over full cover. Within each group the order is
	/// north, east, south, west, and -1 means no cover at all.
	/// </summary>
	public int GetCoverRotationDirection(){ 

		int returnInt = -1;
		
		
		// Partial cover means strictly above noCoverStanding and strictly below fullCover.
		if (characterMainScript.coverLevelNorth > (int)Enums.coverLevelEnums.noCoverStanding && characterMainScript.coverLevelNorth < (int)Enums.coverLevelEnums.fullCover) {//has cover to the North, NORTH WALL
			returnInt = (int)CoverRotationDirections.NORTH_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelEast > (int)Enums.coverLevelEnums.noCoverStanding && characterMainScript.coverLevelEast < (int)Enums.coverLevelEnums.fullCover) {//has cover to the East wall
			returnInt = (int)CoverRotationDirections.EAST_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelSouth > (int)Enums.coverLevelEnums.noCoverStanding && characterMainScript.coverLevelSouth < (int)Enums.coverLevelEnums.fullCover) {//has cover to the South wall
			returnInt = (int)CoverRotationDirections.SOUTH_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelWest > (int)Enums.coverLevelEnums.noCoverStanding && characterMainScript.coverLevelWest < (int)Enums.coverLevelEnums.fullCover) {//has cover to the West
			returnInt = (int)CoverRotationDirections.WEST_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelNorth == (int)Enums.coverLevelEnums.fullCover) { //FULL COVER IN NORTH WALL
			returnInt = (int)CoverRotationDirections.NORTH_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelEast == (int)Enums.coverLevelEnums.fullCover) { //FULL COVER IN EAST WALL
            returnInt = (int)CoverRotationDirections.EAST_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelSouth == (int)Enums.coverLevelEnums.fullCover) { //FULL COVER IN SOUTH WALL
            returnInt = (int)CoverRotationDirections.SOUTH_COVER;
			return returnInt;
		} else if (characterMainScript.coverLevelWest == (int)Enums.coverLevelEnums.fullCover) { //FULL COVER IN WEST WALL
            returnInt = (int)CoverRotationDirections.WEST_COVER;
			return returnInt;
		}
		
		return -1;
	}
	#endregion
	#region Animation calls_________________________________________________________________________________________________________

	public bool GetIsAimingAnimatorParameter(){ //Get whether character is in aiming pose
		return animator.GetBool ("isAiming");
	}
	
	public void SetReloadAnimationTrigger(){
		animator.SetTrigger ("reloadWeapon");	
	}

	public void SetReadyToFireAnimatorParameter(bool readyToFireIn){
		animator.SetTrigger ("readyToFire");	
	}

	public void SetIsAimingAnimationParameter(bool isAimingIn, float ikDelay){
		// Every change to aiming also refreshes the IK for the equipped item's animation type
		// after the given delay.
		animator.SetBool("isAiming", isAimingIn);
		ikScript.HandleIKStateForPostureAndWeapon(characterMainScript.selectedEquippedItemAnimationType, ikDelay, true);
	}

	public void InvokeSetAimingAnimationParameterFalse(float delayIn){Invoke ("SetAimingAnimationParameterFalse", delayIn);}

	public void SetAimingAnimationParameterFalse(){
		animator.SetBool("isAiming", false);
	}

	public void SetRangedDeathTriggerTrue(){

		if (CheckIfEnoughClearanceForBackwardKOAnimation (1.5f)) {
			// The flag is only ever set to true here and is never cleared in this script.
			animator.SetBool ("hasKOClearance", true);
		} 

		ikScript.DisableIK();
		animator.SetTrigger("rangedDeath");
	}

	public bool CheckIfEnoughClearanceForBackwardKOAnimation(float rangeIn){

		//Method casts a ray backward from character to see if any obstacles in the way for the rng backward death animation
		bool hasAnimationClearance = true;

		Vector3 fromPosition = characterMainScript.currentTile.tilePhysicalPosition;
		// The ray starts from the tile centre at a fixed height of 0.5 rather than from the
		// transform, and casts backward along the character's facing.
		fromPosition.y = 0.5f;

		Debug.Log("CharacterMovementScript.CheckIfEnoughClearanceForBackwardKOAnimation. Method called. ");

		if (Physics.Raycast (fromPosition, -transform.forward, rangeIn, battleControlScript.animationClearanceLayerMask)) {
			hasAnimationClearance = false;
			Debug.Log("CharacterMovementScript.CheckIfEnoughClearanceForBackwardKOAnimation. Animation hit blocking object");
		}

		return hasAnimationClearance;
	}

	public void SetRangedImpactTriggerTrue(){
		// Hit reactions are limited to one per second. Further hits within that second are not
		// animated.
		if (canAnimateRangedHit) {
			animator.SetBool ("rangedImpact", true);
			canAnimateRangedHit = false;
			StartCoroutine (CountdownTimeUntilNextRangedHit ());
		}
	}

	IEnumerator CountdownTimeUntilNextRangedHit(){
		yield return new WaitForSeconds (1);
		canAnimateRangedHit = true;
	}

	public void SetFrontHitAnimatorParameter(bool isFrontHitIn){
		animator.SetBool("isFrontRangedImpact", isFrontHitIn);
	}

	public void SetParalysedAnimationParameter(bool stateIn){
		animator.SetBool ("isParalyzed", stateIn);
	}

	public void SetEquipmentAnimationTypeParameter(int equipmentAnimationTypeIn){
		animator.SetInteger("equippedItemAnimType", equipmentAnimationTypeIn);
	}
	
	public void SetAdjacentMeleeOpponentAnimatorParameter(bool hasAdjacentMelee){

		// Animator flags for melee adjacency are only changed while the character can fight.
		if (characterMainScript.isCombatCapable) {//Temporary fix for enemy character animation movement bug
			animator.SetBool ("hasAdjacentMeleeOpponent", hasAdjacentMelee);
		}
	}

	public void SetUnderMeleeAttackAnimatorParameter(bool underMeleeAttackIn){

		if (characterMainScript.isCombatCapable) {//Temporary fix for enemy character animation movement bug
			animator.SetBool ("underMeleeAttack", underMeleeAttackIn);
		}
	}

	public void SetWalkAnimationParameter(float moveSpeedIn){
		
		//Set the move speed in the animator
		animator.SetFloat("walkSpeed", moveSpeedIn);

		// Any walking speed resets the animator's cover level to 0, so the character leaves the
		// cover pose when it starts moving.
		if (moveSpeedIn > 0) {
			animator.SetInteger ("coverLevel", 0);
		}			
	}

	public void SetStrafingAnimationParameter(bool isStrafingIn){
		animator.SetBool ("isStrafing", isStrafingIn);
	}

	public void SetStrafeDirectionAnimationParameter(bool isStrafingRightIn){
		
		animator.SetBool ("isStrafingRight", isStrafingRightIn);
	}

	public void SetCoverLevelParameter(int coverLevelIn){

		animator.SetInteger("coverLevel", coverLevelIn);
	}

	public void SetDelayTakingCoverAnimationParameter(bool delayTakingCoverIn){
		animator.SetBool ("delayTakingCover", delayTakingCoverIn);
	}

	public void AnimateWalking(){

		//Play walking footstep sounds
		StartCoroutine (PlayFootSteps (0, 0, characterMainScript.selectedEquippedItemAnimationType, 0.2f));

		//Set animator speed in animator parameter based on weapon being used
		if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.RangedOneHand) {
			SetWalkAnimationParameter (1f);
		}	else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.RangedTwoHand) {
			SetWalkAnimationParameter (1f);
		}	else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.MeleeOneHandSwing) {
			SetWalkAnimationParameter (1f);
		} else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.Unarmed) {
			SetWalkAnimationParameter (1f);
		} else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.MeleeTwoHandSwing) {
			SetWalkAnimationParameter (1f);
			ikScript.DisableIK();
		} else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.DMR) {
			SetWalkAnimationParameter (1f);
		}
	}

	public IEnumerator PlayFootSteps(int surfaceTypeIn, int movementTypeIn, int animationType, float delayIn){
		surfaceType = surfaceTypeIn;
		movementType = movementTypeIn;

		yield return new WaitForSeconds (delayIn);
		playFootstepSFX = true;
		footstepSFXSource.volume = GameOptionsScript.sfxVolume;
		// The loop runs until StopFootSteps clears the flag. The volume is read once when the loop
		// starts, after the delay.
		while (playFootstepSFX) {
			footstepSFXSource.PlayOneShot (battleControlScript.battleControlAudio.GetFootstepSFX (surfaceType, movementType));
			yield return new WaitForSeconds (footstepInterval);
		}
	}

	public void StopFootSteps(){
		playFootstepSFX = false;
	}

	public void AlertCharacterToImmediateMeleeAttack(Transform targetTransfrom){
		StartStationaryRotationToPhysicalPosition (targetTransfrom.position);
		SetUnderMeleeAttackAnimatorParameter (true);
		ikScript.HandleIKStateForPostureAndWeapon(characterMainScript.selectedEquippedItemAnimationType, 0, false);
	}

	public void StandDownFromMelee(){
		SetUnderMeleeAttackAnimatorParameter (false);
		ikScript.HandleIKStateForPostureAndWeapon(characterMainScript.selectedEquippedItemAnimationType, 0, true);
	}

	public void SelectIdleAnimation(){
		//Play default idle if no enemy adjacent
		animator.CrossFade("Stances.StanceTree", 0.3f);
	}

	public void ToggleAdjacentEnemyAnimationParameter(){
		//Toggles the the animation to go to defensive adjacent enemy stance or not
		if (hasAdjacentMeleeOpponent) {
			SetAdjacentMeleeOpponentAnimatorParameter (true);
		} else {
			SetAdjacentMeleeOpponentAnimatorParameter (false);
		}
	}

	public IEnumerator AnimateMeleeAttackAgainstEnvironmentObject(MeleeAnimation thisMeleeAnimation){
		//Function called to play a melee animation that will be either succeed or misss its target, no moving to be played after
		//Function called by this character: Must be an attack against an environment object adjacent to this character

		//Set animation crossfade
		animator.CrossFade(thisMeleeAnimation.animationName, 0.075f);

		//Wait until melee attack impact time if not a one off kick attack
		if (thisMeleeAnimation.attackType != (int)MeleeAnimationData.meleeSFXType.kick) {
			yield return new WaitForSeconds (0.25f);
		}

		//Wait until melee attack impct time
		yield return new WaitForSeconds (thisMeleeAnimation.impactTime - 0.25f);

		//Shake the camera
		StartCoroutine (battleControlScript.cameraControlScript.Shake (0.1f, 0.2f, 0.15f));

		attackSFXSource.volume = GameOptionsScript.sfxVolume;
		Debug.Log("CharacterMovementScript.AnimateMeleeAttack. Method called. SFX volume is " + GameOptionsScript.sfxVolume);
		attackSFXSource.PlayOneShot(battleControlScript.battleControlAudio.GetFightSFX(thisMeleeAnimation.attackType, 0, true, false));
	}

	public IEnumerator AnimateMeleeAttack(CharacterMainScript targetScriptIn, 
	                                      string meleeAnimationToPlay, 
	                                      int attackTypeIn, 
	                                      int damageTypeIn, 
	                                      float impactTimeIn,
	                                      bool attackSucceedsIn,
	                                      bool isCriticalIn,
	                                      int bloodSpawnLocationIn,
	                                      bool isLethalAttackIn){

		animator.CrossFade(meleeAnimationToPlay, 0.075f);
		
		// For every attack except a side step, the 0.25 s here plus impactTime - 0.25 below makes
		// the hit land at impactTime. For example, 0.25 s plus 0.35 s for an impactTime of 0.6. A
		// side step waits only impactTime - 0.25.
		if (attackTypeIn != (int)MeleeAttackTypes.SIDE_STEP) {
			yield return new WaitForSeconds (0.25f); //Wait until attack impact time has been reached
		}

		// On a miss there is no wait for the impact, so the sound plays straight after the first
		// wait, with no camera shake.
		if (attackSucceedsIn) {
			yield return new WaitForSeconds (impactTimeIn - 0.25f); //Wait until attack impact time has been reached
			StartCoroutine (battleControlScript.cameraControlScript.Shake (0.1f, 0.2f, 0.15f)); //Shake the camera
		}

		//Play the melee attack SFX
		attackSFXSource.volume = GameOptionsScript.sfxVolume;
		attackSFXSource.PlayOneShot(battleControlScript.battleControlAudio.GetFightSFX(attackTypeIn, damageTypeIn, attackSucceedsIn, isCriticalIn));

		//Play the blood particle effect during the attack for targetted and side step attacks
		if(attackSucceedsIn && battleControlScript.uiManagerScript.gameOptionsScript.showBloodBool){ //Blood menu item enabled
			// Blood appears 0.1 s after the hit sound, and only if the blood option is on.
			yield return new WaitForSeconds (0.1f);
			int hitPosition = 0;

			if(damageTypeIn == (int)MeleeAttackTypes.LEFT_ARM){hitPosition = bloodSpawnLocationIn;}

			targetScriptIn.InstantiateBlood(hitPosition, isLethalAttackIn);
		}
	}

	public void AnimateTestMeleeHit(){
		animator.CrossFade ("Impacts.1HMeleeImpactLeft", 0.1f);
	}

	public IEnumerator TestAnimateMeleeAttack(float delayIn){
		//Character animates melee attack at target coordinate
		ikScript.DisableIK();
		yield return new WaitForSeconds (delayIn);
		animator.Play ("1HMelee.1HMelee360High");
		battleControlScript.EnablePlayerInput ();
	}

	public void AnimateTestEvade(){
		animator.CrossFade ("Evasions.Duck", 0.05f);
		animator.CrossFade ("Evasions.SideStep Left", 0.05f);
	}

	public void AnimateTestKO(){
		animator.CrossFade ("KO.Stomach RightTwist",0.075f);

	}

	public void InvokeTestMeleeHit(float timeIn){
		ikScript.DisableIK ();
		Invoke ("AnimateTestMeleeHit", timeIn);
	}

	public void AnimateMeleeHit(string impactClipToPlay){
		animator.CrossFade (impactClipToPlay, 0.1f);
	}

	public void InvokeTestKO(float timeIn){
		ikScript.DisableIK ();
		Invoke ("AnimateTestKO", timeIn);
	}

	public void AnimateCharacterKO(string koClipToPlay){
		//Play the KO aniamtion based on given name
		characterMainScript.isCombatCapable = false;
		ikScript.DisableIK ();
		animator.CrossFade(koClipToPlay, 0.075f);

		battleControlScript.cameraControlScript.Shake (0, 0.2f, 0.25f);

		//Reset other animation states
		SetAdjacentMeleeOpponentAnimatorParameter (false);
		SetUnderMeleeAttackAnimatorParameter (false);
		SetDelayTakingCoverAnimationParameter (false);
		SetIsAimingAnimationParameter (false, 0);
	}

	public void InvokeTestEvade(float timeIn){
		ikScript.DisableIK ();
		Invoke ("AnimateTestEvade", timeIn);
	}

	public void AnimateCharacterEvade(string evadeClipToPlay){
		// Evasions play only for characters that can still fight.
		if (characterMainScript.isCombatCapable) {//Enemy Character Sliding fix

			Debug.Log("CharMoveScript.AnimateMeleeAttack. Animation name is: " + evadeClipToPlay);
			animator.CrossFade (evadeClipToPlay, 0.05f);
		}
	}

	public void AnimateRangedAttack(int animationTypeIn, float animatorCoverLevel){
		if (animationTypeIn == (int)Enums.animationTypeEnum.RangedOneHand) {
			// Only a one-handed ranged attack with an animator cover level of 1 plays a clip.
			// Every other combination does nothing.
			if(animatorCoverLevel == 1){
				animator.CrossFade("Fire[Pistol_IP]", 0.02f);
			}
		}
	}

	public void DodgeBullet(){
		animator.Play ("Evasions.BulletDodgeRight");
	}

	public void AnimateRangedHit(){

		if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.Unarmed) {
				animator.CrossFade ("Impacts.WI Front Back", 0.1f); //For now, one animation for any hit				
		} else if (characterMainScript.selectedEquippedItemAnimationType == (int)Enums.animationTypeEnum.RangedOneHand) {			
			animator.CrossFade ("BulletImpacts.Head_Impact[Pistol]", 0.1f); //For now, one animation for any hit
		}
		
	}

	public void AnimateReload(Item weaponIn){

		if (weaponIn.animationType == (int)Enums.animationTypeEnum.RangedOneHand) {
			animator.CrossFade ("Pistol.PistolReload2", 0.05f);
		}else if (weaponIn.animationType == (int)Enums.animationTypeEnum.RangedTwoHand) {
			animator.CrossFade ("Rifle.RifleReload", 0.05f);
		}	
	}

	public void AnimateThrow(){
		animator.CrossFade ("Grenade.GrenadeThrow", 0.1f);
	}

	public IEnumerator AnimateCatch(float delayTimeIn){
		yield return new WaitForSeconds (delayTimeIn);
		animator.CrossFade ("Unarmed.CatchGrenade", 0.05f);

		//Call UI Script to make character bark something
		characterMainScript.battleControlScript.battleDialogueScript.DisplayDefuserBark (characterMainScript.charContainer, false, 0.3f);
	}

	//Abilities
	public void AnimateExplosiveMovingDeath(){
		ikScript.DisableIK();
		animator.Play ("KO.ExplosiveDeathBackward"); 
		characterCollider.isTrigger = false;
	}

	public void AnimateExplosiveNonMovingDeath(){
		ikScript.DisableIK();
		animator.Play ("KO.ExplosiveDeathBackwardNonMoving"); 
		characterCollider.isTrigger = false;
	}

	public void AnimateHealBuff(){
		Debug.Log ("CharMoveScript.AnimateHealBuff. Method called");
		animator.CrossFade ("Misc.Heal", 0.05f);
	}

	/// <summary>
	/// Holstering runs fully before drawing starts, and Unarmed skips either stage. Each case's
	/// waits roughly match the input lock. For example, a rifle holster waits 0.9 + 0.4 = 1.3 s,
	/// then a pistol draw waits 0.5 + 0.4 = 0.9 s, and the final 0.2 s brings the total to 2.4 s.
	/// </summary>
	public IEnumerator AnimateEquipmentChange(int lastEquipmentTypeIn, int currentEquipmentTypeIn, int weaponListPositionIn){

		if (lastEquipmentTypeIn != (int)Enums.animationTypeEnum.Unarmed) { //No equipment
			switch(lastEquipmentTypeIn) {
				
			case ((int)Enums.animationTypeEnum.MeleeTwoHandSwing):
				AnimateTwoHandedMeleeHolster();
				ikScript.DisableIK();
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1.1f);
				}
				// End of turn is blocked at once and re-allowed after the case's duration, by two
				// separate coroutines.
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.1f, true));
				
				// The weapon model is hidden part-way through the holster clip, not at its start.
				yield return new WaitForSeconds (0.5f);
				weaponListObjectScript.DeactivateAllWeaponObjects();
				yield return new WaitForSeconds (0.6f);
				
				break;
				
			case ((int)Enums.animationTypeEnum.MeleeOneHandSwing): //Removing melee one hand
				AnimateOneHandedMeleeHolster();
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (0.9f, true));
				
				yield return new WaitForSeconds (0.4f);
				weaponListObjectScript.DeactivateAllWeaponObjects();
				yield return new WaitForSeconds (0.6f);
				
				break;
				
			case ((int)Enums.animationTypeEnum.RangedOneHand): //Removing ranged one hand
				AnimatePistolHolster();
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(0.9f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (0.9f, true));
				
				ikScript.DisableIK();
				yield return new WaitForSeconds (0.9f);
				weaponListObjectScript.DeactivateAllWeaponObjects();
				break;
				
			case ((int)Enums.animationTypeEnum.RangedTwoHand): //Removing ranged two hand
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1.3f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.3f, true));
				
				AnimateRifleHolster();
				ikScript.DisableIK();
				
				yield return new WaitForSeconds (0.9f);
				weaponListObjectScript.DeactivateAllWeaponObjects();
				yield return new WaitForSeconds (0.4f);
				
				break;
				
				
			case ((int)Enums.animationTypeEnum.Explosive): //Lethal grenade

				AnimateThrownWeaponHolster();
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1.3f);
				} 
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.3f, true));

				battleControlScript.charInfoPanelScript.DeactivateCharacterInfoPanel();
				battleControlScript.thrownWeaponFreeAimCTHPanelScript.DeactivateCharacterInfoPanel();
				battleControlScript.cthDisplayObjectScript.HideGrenadeSplashArea();

				yield return new WaitForSeconds (1.3f);
				break;

			case ((int)Enums.animationTypeEnum.EquipmentHealing):
				
				AnimateThrownWeaponHolster();
				break;
			default: 
				Debug.LogWarning ("!!! CharMoveScript.AnimateEquipmentChange. Unrecognised last equipment type" + lastEquipmentTypeIn);
				break;
			}
		}

				
				
		if (currentEquipmentTypeIn != (int)Enums.animationTypeEnum.Unarmed) { //No equipment
			switch(currentEquipmentTypeIn) {
			case ((int)Enums.animationTypeEnum.MeleeTwoHandSwing):
				AnimateTwoHandedMeleeDraw();

				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1.05f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.05f, true));


				yield return new WaitForSeconds (0.4f);
				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				
				yield return new WaitForSeconds (0.65f);
				ikScript.EnableIK();
				
				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.25f));
				break;
				
			case ((int)Enums.animationTypeEnum.MeleeOneHandSwing): //Drawing melee one hand
				AnimateOneHandedMeleeDraw();
				
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(0.9f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (0.9f, true));
				
				yield return new WaitForSeconds (0.4f);
				
				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				
				yield return new WaitForSeconds (0.5f);

				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.25f));
				break;

			case ((int)Enums.animationTypeEnum.RangedOneHand): //Drawing ranged one hand
				AnimatePistolDraw(weaponListPositionIn);
				
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(0.9f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (0.9f, true));

                if (GameOptionsScript.playerLogEnabled)
                {
                    Debug.Log("CharacterMovementScript.AnimateEquipmentChange. Player input disabled for 1H Ranged Draw. Time is: " + Time.time);
                }
				
				yield return new WaitForSeconds (0.5f);
				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				
				ikScript.HandleIKStateForPostureAndWeapon(4,1,false);
				yield return new WaitForSeconds (0.4f);
				
				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.01f));
				break;
				
			case ((int)Enums.animationTypeEnum.RangedTwoHand):
				AnimateRifleDraw(weaponListPositionIn);
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1.3f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.3f, true));
				
				yield return new WaitForSeconds (0.4f);
				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				
				yield return new WaitForSeconds (0.3f);

				Debug.Log("CharacterMovementScript.Drawing 2H ranged.");
				ikScript.HandleIKStateForPostureAndWeapon(5,0.2f,false);
				
				yield return new WaitForSeconds (0.61f);
				

				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.01f));
				break;


				
				
			case ((int)Enums.animationTypeEnum.Explosive): //Lethal grenade

				AnimateThrownWeaponDraw(weaponListPositionIn);
				if(characterMainScript.charContainer.isPlayerControlled){
					battleControlScript.DisablePlayerInputForSeconds(1f);
				}
				StartCoroutine (characterMainScript.SetCanEndTurn (0f, false));
				StartCoroutine (characterMainScript.SetCanEndTurn (1.15f, true));

				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				yield return new WaitForSeconds (1.05f);
				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.1f));
				break;

			case ((int)Enums.animationTypeEnum.EquipmentHealing):
				Debug.Log("CharacterMovementScript.AnimateEquipmentChange. Using healing equipment ");
				//Activate weapon gameobject
				weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
				                                                characterMainScript.selectedItem.ikPosition,
				                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
				StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.1f));
				break;
			default:
				Debug.LogWarning("!!! CharMoveScript.AnimateEquipmentChange. Unrecognised equipment type: " + currentEquipmentTypeIn);
				break;
			}
		} else {
			//Refresh input
			StartCoroutine(battleControlScript.mouseTrackerScript.RefreshInput(0.1f));
		}
		
		//Update Animation values
		yield return new WaitForSeconds (0.2f);
		// The animator keeps the old equipment type until the whole change finishes. IK code that
		// reads equippedItemAnimType before then sees the previous item.
		SetEquipmentAnimationTypeParameter (currentEquipmentTypeIn);
		// isChangingWeapons is cleared only after both stages and the final delay.
		characterMainScript.isChangingWeapons = false;
	}

	private IEnumerator HandleChangingWeaponState(float delayIn, bool requestedStateIn){

		Debug.Log ("CharacterMovementScript.HandleChangingWeaponState. Requested State is: " + characterMainScript.isChangingWeapons + " changing in: " + delayIn + "seconds");
		yield return new WaitForSeconds (delayIn);
		characterMainScript.isChangingWeapons = requestedStateIn;
		Debug.Log ("CharacterMovementScript.HandleChangingWeaponState. New state is: " + characterMainScript.isChangingWeapons);
	}
	
	public void AnimateOneHandedMeleeDraw(){
		animator.CrossFade ("1HMelee.1HMeleeDrawM", 0.05f);
	}
	
	public void AnimateOneHandedMeleeHolster(){
		animator.CrossFade ("1HMelee.1HMeleeHolster", 0.05f);
	}
	
	
	public void AnimateTwoHandedMeleeDraw(){
		Debug.Log ("CharMoveScript.AnimateTwoHandedMeleeDraw. Method called");
		animator.CrossFade ("2HMelee.2HMeleeDraw", 0.05f);
	}
	public void AnimateTwoHandedMeleeHolster(){
		Debug.Log ("CharMoveScript.AnimateTwoHandedMeleeHolster. Method called");
		animator.CrossFade ("2HMelee.2HMeleeHolster", 0.05f);
	}

	
	public void AnimatePistolDraw(int weaponListPositionIn){
		
		animator.CrossFade ("Pistol.PistolDraw1", 0.05f);
	}

	public void AnimatePistolHolster(){
		animator.CrossFade ("Pistol.PistolHolster1", 0.05f);
	}
	
	public void AnimateRifleDraw(int weaponListPositionIn){
		animator.CrossFade ("Rifle.RifleDraw", 0.02f);
	}

	public void AnimateRifleHolster(){
		Debug.Log ("CharacterMovementScript.AnimateRifleHolster: Method called");
		animator.CrossFade ("Rifle.RifleHolster2", 0.02f);
	}

	public void AnimateThrownWeaponHolster(){
		Debug.Log ("CharMoveScript.AnimateThrownWeaponHolster: Method called");

		animator.CrossFade ("Grenade.GrenadeHolster", 0.05f);
		weaponListObjectScript.DeactivateAllWeaponObjects();
	}

	public void AnimateThrownWeaponDraw(int weaponListPositionIn){

		Debug.Log ("CharMoveScript.AnimateThrownWeaponDraw: Method called");
		animator.CrossFade ("Grenade.GrenadeDraw", 0.05f);
		weaponListObjectScript.ActivateWeaponGameobject(weaponListPositionIn,
		                                                characterMainScript.selectedItem.ikPosition,
		                                                characterMainScript.selectedItem.bulletSpawnPointPosition);
	}

	#endregion
	#region Draw Path Code ___________________________________________________
	public void ResetPathRenderer (){
		//Disable Renderer
		battleControlScript.drawPathScript.ResetPathRenderer ();
	}

	public int GetPathMoveCost(){
		// Index 0 is the destination, so its running total is the cost of the whole path.
		int currentMoveCost = path.movementCostList [0];			

		return currentMoveCost;
	}

	public void ClearCurrentLocalPath(){
		hasPath = false;	
		path = null;
	}

	#endregion

	#region Misc___________________________________________________________________

	public void InvokeEndCharacterTurn(){
		//Called after pathing of a character no AI, so script can go back to player controls
		battleControlScript.EndCharacterTurn (false);
		
	}
	#endregion

	//returned by GetCoverRotationDirection (-1 = no cover); same order as the north, east, south, west cover levels
	public enum CoverRotationDirections
	{
		NORTH_COVER,
		EAST_COVER,
		SOUTH_COVER,
		WEST_COVER
	}

	//no melee animation in MeleeAnimationData is a side step (attackType keys 0-4) and no weapon damage type is a left arm hit (Enums.damageTypeEnum 0-3)
	public enum MeleeAttackTypes
	{
		SIDE_STEP = 5,
		LEFT_ARM = 6
	}
}
