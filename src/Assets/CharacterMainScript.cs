using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ParticlePlayground;

public partial class CharacterMainScript : MonoBehaviour
{
	//gameobject holding all "model" objects for this character
	public GameObject characterActiveObject;
	//particle system for this character, parented to the transform gizmo above the character's head
	public PlaygroundParticlesC activeCharacterParticleScript;
	//object for on fire particle system; particle system on instantiated prefab
	public GameObject charOnFireParticles;
	public PlaygroundParticlesC charOnFireParticlesScript;
	//battle control script
	public BattleControlScript battleControlScript;
	//game data script GameObject in scene
	public GameDataScript gameDataScript;
	//extra references for BattleControlScript
	private CharacterMainScript targetScript;
	//reference to the grenade prefab
	public GameObject grenadePrefab;
	//reference to the ingame camera
	private Transform mainCameraTransform;
	//reference to the bullet prefab 1
	public GameObject bulletPrefab;
	//weapon resource data holder
	public WeaponListObjectScript weaponListObjectScript;
	//character voice script
	public CharacterVoiceScript characterVoiceScript;
	//target cth display script
	public AdditionalTargetCTH additionalTargetCTHDisplay;
	//scripts for cone of fire object
	public GameObject coneOfFireObject;
	public ConeOfFireScript coneOfFireScript;
	//object for enemy fleeing notification
	public GameObject enemyFleeIcon;
	//transform that handles main game pathing
	public Transform characterTransform;
	//all the other scripts in the GameObject assigned to characterTransform
	public CharacterMovementScript characterMovementScript;
	public CharacterAIScript characterAIScript;
	//assigned from charcontainer gameobject after character is instantiated
	public CharacterContainer charContainer;
	//character model object; used for disabling/enabling of character
	public GameObject characterModel;
	//transform from which floating text spawns
	public Transform floatingTextOrigin;
	//floating text prefab to instantiate
	public GameObject floatingTextPrefab;
	public GameObject floatingTextPrefabOil;
	//transform for the "target point" of this character; generally center of body mass/head,
	public Transform headTargetTransform;
	public Transform headTargetBackTransform;
	public Transform bodyTargetTransform;
	public Transform bodyTargetBackTransform;
	//bone that attaches weaponmodel to character, for reference by bullet instantiation
	public Transform weaponAttachBone;
	//combat dialogue scripts
	public CombatDialogueScript combatDialogueScript;
	//delay for combat dialogue text display
	private float combatDialogueDelay = 0.5f;
	private string currentFloatingTextString = string.Empty;

	//temporary delay damage/animation parameters
	public CharacterMainScript delayDamageAttackerScript;
	//temporary character radius storage
	public CommandRadiusScript commandRadiusScript;
	//blood particle GO
	public GameObject bloodPrefab;
	//second blood GO, larger
	public GameObject deathBloodPrefab;

	//lethal combat modifier float
	public float lethalCombatModeMultiplier = 1.15f;
	//scene name
	public string sceneName;

	//is unit allowed to enter combat
	public bool isCombatCapable;
	//is unit currently in combat
	public bool isCurrentlyInvolvedInCombat;
	public bool combatModeIsLethal = false;
	//lethal combat toggle cooldown
	public int turnsUntilCanToggleCombatMode = 0;

	//character ID
	public int characterID;

	//bool for characterAI; bool for whether the character AI has a LOS to an opponent for attack purposes
	public bool playerCharacterHasLOSForAttack = false;

	//bool for whether this GO is the leader
	public bool isLeader;
	//bool for whether the currently targetted enemy unit is within the minimum and maximum range for firearm use. Set in BattleControlScript.RefreshCurrentCover()
	public bool currentTargetIsUnderMinimumFirearmRange = false;
	//bool for character firing state
	public bool isFiring = false;
	//bool for character changing weapons
	public bool isChangingWeapons = false;
	//bool for shotgun user's firemode
	public bool isInShotgunFireMode = false;
	public bool hasDeathKOBeenProcessed = false;
	//for use in turn order UI
	public bool isDelayingTurn = false;
	public bool isRangedOverwatching;
	//overwatch decision numbers
	public CharacterMainScript overwatchTarget;
	public int preAOOItemPos;
	public int preAOOUseMode;
	public bool changeWeaponAfterAOO;

	//delay turn bools
	//for whether this character is delaying its turn
	public bool isCharacterDelayingTurn;
	//how many turns to skip if a delaying character does not act first
	public int turnsToSkip;
	//for storage of character history (e.g. backstab)
	public int criticalChanceCharge;
	//for character history (e.g. bloodlust)
	public int incomingAttacksCriticalPenalty;
	//for use with catching grenade
	public bool opponentHasCaughtGrenadeJustThrownByThisCharacter;

	//perk instantiation management
	public bool isFearsomePresence;
	public bool isTerrifyingPresence;
	public bool isWeakSpotActive;
	public bool isFiringPositionActive;

	//variables for fear inflicting presence(s), as used in incoming attack summary calculations
	public List<CharacterMainScript>fearVictimList = new List<CharacterMainScript>();
	public List<CharacterMainScript>terrorVictimList = new List<CharacterMainScript>();
	public List<CharacterMainScript>fearInflicterList = new List<CharacterMainScript>();
	public List<CharacterMainScript>terrorInflicterList = new List<CharacterMainScript>();

	//grudge damage modifier storage
	public float grudgeDamageModifier = 1.0f;

	//nocturnal combat mod
	public float nocturnalDamageDealtModifier = 1.0f;

	//aggression storage mod
	public float aggressionModifier = 1.0f;

	//for multihit
	public List<MultiAttackTarget>multiTargetList = new List<MultiAttackTarget>();
	public List<MultiAttackTarget>noLosMultiTargetList = new List<MultiAttackTarget>();
	public List<MultiAttackTargetEnvironmentObject>multiAttackTargetEnvironmentObjectList = new List<MultiAttackTargetEnvironmentObject>();
	public List<MultiAttackTargetEnvironmentObject>noLosMultiAttackTargetEnvironmentObjectList = new List<MultiAttackTargetEnvironmentObject>();

	public List<CharacterMainScript>adjacentEnemiesList = new List<CharacterMainScript>();
	public List<InteractableEnvironmentObject>adjacentIEOs = new List<InteractableEnvironmentObject>();

	//critical damage storage float
	public float thisCharacterCriticalDamageMultiplier = 1.0f;

	//full cover adjacent movement tiles
	public List<TileScript>fullCoverAdjacentMovementTiles = new List<TileScript>();
	public int selectedFullCoverMovePosition = -1;
	public int selectedTargetCoverTargetPosition = -1;

	//terrain and status effect variables
	//position of character in grid
	public Vector2 currentTilePosition;
	//tilescript of the character's active tile
	public TileScript currentTile;
	public TileScript shotgunOriginTile;
	public bool isInShotgunOrigin = true;
	public bool isCrouched = false;
	public bool isInCover = false;
	public bool getsCoverAimBonus = false;
	public int overwatchActivationThresholdPosition = 1;
	public int overwatchMinimumCTH = 25;

	public int coverLevelNorth;
	public int coverLevelEast;
	public int coverLevelSouth;
	public int coverLevelWest;
	public bool isInFireTile = false;
	//storage float for firetile damage
	public float fireDamagePerTurn;
	public bool isInSmoke = false;

	//bools for ending turn
	public bool isReloading = false;
	public bool attackIsSuccessful = false;

	//float values to be compared aginst staged combat targets and burn tiles
	public float healthPercent = 0f;
	public float healthPercentCurrentMax = 0f;
	private float percentDamageSustainedAsMaxCurrentHPDamage = 0.25f;

	public bool playerCharacterHasFled = false;

	//whether this character has melee-alerted an enemy
	public bool hasMeleeAlertedEnemy = false;
	//for use with UI icon feedback
	public CharacterMainScript meleeAlertedEnemy;

	//list of melee-attacked enemies this turn
	public List<CharacterMainScript>meleeAttackedEnemiesThisTurnCharList = new List<CharacterMainScript>();

	//bool for testing purposes only
	public bool isInTestMode;

	private int battleDialogueChance = 1; //%

	//weapon/equipped item data

	public bool weaponSelected = true;
	private int maxSelectedItems = 3;

	//selected (and sometimes active) item
	public Item selectedItem;
	//to be assigned the position of the SELECTED weapon in the charSelectedItemsList
	public int selectedEquippedItemPos;
	public int selectedEquippedItemType;
	//subtype
	public int selectedEquippedItemEquipmentSubType;
	//selected item animationtype
	public int selectedEquippedItemAnimationType;
	//weapon model position (related to weapon type and hand)
	public int selectedEquippedItemModelPosition;
	//attack model bullet spawn point
	public int selectedEquippedItemBulletSpawnPoint;
	public int selectedEquippedItemUseMode;
	//current use mode type (1 = single, 2 = burst, shotgun, 3 = auto)
	public int selectedEquippedItemUseModeType;
	//holder for ap cost of use mode
	public int selectedEquippedItemAPCost;
	//stored use modes for weapons not currently selected
	public List<UseModeRecord>useModeRecords;

	//data for previously selected weapon
	public bool weaponAnimationChanged = false;
	public int lastEquippedItemAnimationType;
	public int lastEquippedItemModelPosition;
	public int lastEquippedItemPos;
	public int lastEquippedUseModePos;

	private bool hasDroppedLoot = false;

	public int orthagonalAttackNumber;
	public int diagonalAttackNumber;
	public int testMeleeAnimationNo;

	public float tempRangedDamage = 5f;
	public int tempRangedAP = 4;
	public float ikImpactEnableDelay = 0.2f;

	void Awake()
	{
		GetReferences();

		//establish that character by default is not in test mode
		isInTestMode = false;

		sceneName = Application.loadedLevelName;

		characterTransform = this.gameObject.transform;
		if (characterTransform == null)
		{
			Debug.Log("CharacterMainScript.Start. character transform is null");
		}
	}
		
	void Start()
	{
		//additional setup stuff placed in SetupCharacter function 
	}

	void Update()
	{
	}

	public void GetReferences()
	{
		mainCameraTransform = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
		characterMovementScript = this.GetComponent<CharacterMovementScript>();
		characterAIScript = this.GetComponent<CharacterAIScript>();

		battleControlScript = GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
		gameDataScript = battleControlScript.gameDataScript;
		characterVoiceScript = this.gameObject.GetComponent<CharacterVoiceScript>();
	}
		
	public void SetHpMaxApToZero()
	{
		if (charContainer.isPlayerCharacter)
		{
			//only set HP to max if hp is 0, do not heal the player after missions
			if (charContainer.hitPointsCurrent == 0f)
			{
				charContainer.hitPointsCurrent = charContainer.GetCurrentMaxHP();
			}		
		}
		else
		{
			
			charContainer.hitPointsCurrent = charContainer.GetCurrentMaxHP();
		}

		charContainer.actionPointsCurrent = 0;

		CalculateHealthPercent();			
	}

	public void SetupCharacter(bool defaultToUnarmed = false)
	{
		//stat calculation logic
		gameDataScript.CalculateFinalStatValues(charContainer);
		gameDataScript.CalculateDerivedStats(charContainer);
		gameDataScript.CalculateCommandBonus(charContainer);

		//check if character is AI (use AI method) or PC (use PC method) for weapon setup
		if (!charContainer.isPlayerControlled)
		{
			//for AI characters, use this method to populate weaponType list
			characterAIScript.SetupAIWeapons();

			//behaviour type handling; use default behaviour assigned to charcontainer
			SetAICharacterBehaviourType(charContainer.aiBehaviourType);
		}
		else
		{
			if (charContainer.isTemporaryCharacter)
			{
				selectedItem = charContainer.charSelectedItemsList[0];
				selectedEquippedItemPos = 0;
			}
			else
			{
				Debug.Log("CharacterMainScript.SetupCharacter. Name: " + charContainer.characterName + " Default to unarmed: " + defaultToUnarmed);
				if (defaultToUnarmed)
				{
					selectedItem = charContainer.charSelectedItemsList[0];
					selectedEquippedItemPos = 0;
				}
				else
				{
					if (charContainer.charSelectedItemsList.Count > 1)
					{
						if (charContainer.charSelectedItemsList[1] == null)
						{
							selectedItem = charContainer.charSelectedItemsList[0];
							selectedEquippedItemPos = 0;
						}
						else
						{
							selectedItem = charContainer.charSelectedItemsList[1];
							selectedEquippedItemPos = 1;
						}					
					}

					//failsafe
					else
					{
						selectedItem = charContainer.charSelectedItemsList[0];
						selectedEquippedItemPos = 0;
					}
				}
			}
		}

		//set hp = max, ap = 0, percent calcs
		SetHpMaxApToZero();

		//first round AP bonus is skill dependent
		AddFirstRoundAPBonus();

		isCombatCapable = true;

		//getting perk cooldown count
		charContainer.SetMissionStartActivePerkCooldowns();
		charContainer.CheckForActivePerks();
	}
		
	public void SetAICharacterBehaviourType(int behaviourTypeIn)
	{
		characterAIScript.behaviourType = behaviourTypeIn;
		characterAIScript.SetupBehaviourFields();
	}
		
	public IEnumerator SetCanEndTurn(float delayIn, bool boolStateIn = true)
	{
		yield return new WaitForSeconds(delayIn);

		battleControlScript.canEndTurn = boolStateIn;

		if(boolStateIn)
		{
			if(charContainer.isPlayerControlled)
			{
				battleControlScript.cthDisplayObjectScript.SetParticleSelectorReadyForInput();
			}
		}
		else
		{
			if(charContainer.isPlayerControlled)
			{
				battleControlScript.cthDisplayObjectScript.SetParticleSelectorBusy();
			}
		}
	}

	public void SetCurrentTileUnoccupied()
	{
		battleControlScript.mapDataScript.tileDataArray[(int)currentTilePosition.x,(int)currentTilePosition.y].isOccupied = false;
		battleControlScript.mapDataScript.tileDataArray[(int)currentTilePosition.x,(int)currentTilePosition.y].occupantScript = null;
	}

	public void SetCurrentTileOccupied()
	{
		battleControlScript.mapDataScript.tileDataArray[(int)currentTilePosition.x,(int)currentTilePosition.y].isOccupied = true;
		battleControlScript.mapDataScript.tileDataArray[(int)currentTilePosition.x,(int)currentTilePosition.y].occupantScript = this;
	}

	//disabled; remove from character arrays on defeat
	public void DisableCharacter()
	{
		this.gameObject.SetActive(false);
	}

	public void ToggleCharacterCrouchMode()
	{
		Debug.Log("CharacterMainScript.ToggleCharacterCrouchMode. Method called.");

		if(!isInCover)
		{
			if(isCrouched)
			{
				isCrouched = false;
			}
			else
			{
				isCrouched = true;
			}

			GetCoverLevel(true);
			characterMovementScript.ikScript.HandleIKStateForPostureAndWeapon(selectedEquippedItemAnimationType, 0f, false);
			battleControlScript.UpdatePlayerCharacterCurrentActionCost(0);
			UpdateReachableTiles();
			battleControlScript.uiManagerScript.uiInputAudioScript.PlayUIPositive();

			if(charContainer.isPlayerControlled)
			{
				battleControlScript.uiManagerScript.apDisplayScript.HandleAPDisplay(0, 0, charContainer);
			}
		}
	}

	public void GetCoverLevel(bool animatePostureChangeIn)
	{
		//for crouch movement handling
		currentTile = battleControlScript.mapDataScript.tileDataArray [(int)currentTilePosition.x, (int)currentTilePosition.y];
		this.coverLevelNorth = currentTile.northCoverLevel;
		this.coverLevelEast = currentTile.eastCoverLevel;
		this.coverLevelSouth = currentTile.southCoverLevel;
		this.coverLevelWest = currentTile.westCoverLevel;

		if(this.coverLevelNorth == 0 & this.coverLevelEast == 0 && coverLevelSouth == 0 && coverLevelWest == 0)
		{
			if(isCrouched)
			{									
				Debug.Log ("CharMainScript.GetCoverLevel. This character is in the open, but crouched");

				SetMinimumCoverLevel(1);
				characterMovementScript.animator.SetInteger ("coverLevel", 1);
				isInCover = false;
			}
			else
			{
				getsCoverAimBonus = false;
				isInCover = false;
				characterMovementScript.animator.SetInteger ("coverLevel", 0);
			}
		}
		else
		{
			isInCover = true;
				
			if(coverLevelNorth == 2 || coverLevelSouth == 2 || coverLevelEast == 2 || coverLevelWest == 2)
			{
				if(animatePostureChangeIn)
				{					
					characterMovementScript.animator.SetInteger ("coverLevel", 1);
					isCrouched = false;				
				}
				else
				{
					isCrouched = false;
				}

				SetMinimumCoverLevel(1);
			}
			else
			{
				characterMovementScript.animator.SetInteger ("coverLevel", 2);
				isCrouched = false;

				SetMinimumCoverLevel(1);
			}						
		}
	}
		
	//used for setting minimum cover level values on all sides
	public void SetMinimumCoverLevel(int minCoverLevelIn)
	{
		//for CCTH mod application
		getsCoverAimBonus = true;

		if(coverLevelNorth < minCoverLevelIn)
		{
			coverLevelNorth = minCoverLevelIn;
		}
		if(coverLevelEast < minCoverLevelIn)
		{
			coverLevelEast = minCoverLevelIn;
		}
		if(coverLevelSouth < minCoverLevelIn)
		{
			coverLevelSouth = minCoverLevelIn;
		}
		if(coverLevelWest < minCoverLevelIn)
		{
			coverLevelWest = minCoverLevelIn;
		}
	}
		
	public void GetFullCoverMovementOpportunityTiles()
	{
		//When called, clear list first
		fullCoverAdjacentMovementTiles.Clear ();

		//diagonal tiles; null if off map
		int tilePositionX = (int)this.currentTile.tileGridPosition.x;
		int tilePositionY = (int)this.currentTile.tileGridPosition.y;
		TileScript tileNE = battleControlScript.mapDataScript.ReturnTileAtGridPos (tilePositionX + 1, tilePositionY - 1);
		TileScript tileSE = battleControlScript.mapDataScript.ReturnTileAtGridPos (tilePositionX + 1, tilePositionY + 1);
		TileScript tileNW = battleControlScript.mapDataScript.ReturnTileAtGridPos (tilePositionX - 1, tilePositionY - 1);
		TileScript tileSW = battleControlScript.mapDataScript.ReturnTileAtGridPos (tilePositionX - 1, tilePositionY + 1);

		if (coverLevelNorth == 3) {
			Debug.Log ("CharacterMainScript.GetFullCoverAdjacentTiles. This character has NORTH FACINGfull cover.");
			if (this.currentTile.eConnection != null && tileNE != null && this.currentTile.eConnection.isWalkable && !this.currentTile.eConnection.isOccupied && tileNE.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.eConnection);
			}
			if (this.currentTile.wConnection != null && tileNW != null && this.currentTile.wConnection.isWalkable && !this.currentTile.wConnection.isOccupied && tileNW.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.wConnection);
			}
		}
		if (coverLevelSouth == 3) {
			if (tileSE == null) {
				Debug.Log ("CharacterMainScript.GetFullCoverAdjacentTiles. SE TILE IS NULL");
			}
			if (this.currentTile.eConnection == null) {
				Debug.Log ("CharacterMainScript.GetFullCoverAdjacentTiles. Current tile EConnection IS NULL");
			}

			if (this.currentTile.eConnection != null && tileSE != null && this.currentTile.eConnection.isWalkable && !this.currentTile.eConnection.isOccupied && tileSE.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.eConnection);
			}
			if (this.currentTile.wConnection != null && tileSW != null && this.currentTile.wConnection.isWalkable && !this.currentTile.wConnection.isOccupied && tileSW.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.wConnection);
			}
		}
		if (coverLevelEast == 3) {
			if (this.currentTile.nConnection != null && tileNE != null && this.currentTile.nConnection.isWalkable && !this.currentTile.nConnection.isOccupied && tileNE.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.nConnection);
			}
			if (this.currentTile.sConnection != null && tileSE != null && this.currentTile.sConnection.isWalkable && !this.currentTile.sConnection.isOccupied && tileSE.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.sConnection);
			}
		}
		if (coverLevelWest == 3) {
			Debug.Log ("CharacterMainScript.GetFullCoverAdjacentTiles. This character has WEST FACING full cover.");
			if (this.currentTile.nConnection != null && tileNW != null && this.currentTile.nConnection.isWalkable && !this.currentTile.nConnection.isOccupied && tileNW.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.nConnection);
			}
			if (this.currentTile.sConnection != null && tileSW != null && this.currentTile.sConnection.isWalkable && !this.currentTile.sConnection.isOccupied && tileSW.thisTileCoverLevel < 3) {
				AttemptAddTileToFullCoverAdjacentMovementList (this.currentTile.sConnection);
			}
		}
	}

	public void AttemptAddTileToFullCoverAdjacentMovementList (TileScript tileToAddIn)
	{
		if (fullCoverAdjacentMovementTiles.Contains (tileToAddIn)) {
			return;
		}
		else {
			fullCoverAdjacentMovementTiles.Add (tileToAddIn);
		}
	}

	public void SetFullCoverMovementTilePosition (int fcMovePosIn)
	{
		if (GameOptionsScript.playerLogEnabled) {
				Debug.Log("CharacterMainScript.SetFullCoverTilePosition. Method called. Position is: " + fcMovePosIn);
			}
		selectedFullCoverMovePosition = fcMovePosIn;
	}

	public void SetFullCoverRangedTargetTilePosition (int fdTargetPosIn)
	{		
		selectedTargetCoverTargetPosition = fdTargetPosIn;
	}
		
	public void SetThisCharInSmoke(bool smokeStateIn)
	{
		isInSmoke = smokeStateIn;	
	}		

	public bool CheckIfStandingOnSmokeTile(int gridXPosIn, int gridYPosIn)
	{
		//return true or false on whether character is standing on a smoke tile
		if(battleControlScript.mapDataScript.tileDataArray[gridXPosIn, gridYPosIn].isOnSmoke)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
		
	//called from UseModeButtonActiveC
	public void CallDisplayReachableTileCoroutine()
	{
		StartCoroutine (battleControlScript.reachableTileScript.SearchForReachableTiles (this.currentTile, this, this.selectedEquippedItemAPCost, 0f, false, 0));
	}

	//instantiates floating text display after a delay, also applies color
	//Used for "not enough ammo" notice and multi kill notice
	public void SetupDelayedInstantiateFloatingTextObject (float delayTime, string floatingTextObjectStringIn, int floatingTextTypeIn){
		StartCoroutine(DelayedInstantiateFloatingTextObject(delayTime, floatingTextObjectStringIn, floatingTextTypeIn));
	}
		
	public IEnumerator DelayedInstantiateFloatingTextObject(float delayTime, string floatingTextObjectStringIn, int floatingTextTypeIn)
	{
		yield return new WaitForSeconds(delayTime);

		if (!battleControlScript.oilPaintFilterActive) {
			//create new text
			GameObject floatingText = (GameObject)Instantiate (floatingTextPrefab, floatingTextOrigin.position, Quaternion.identity);
			FloatingTextScript tempFTScript = floatingText.GetComponent<FloatingTextScript> ();

			if (floatingTextTypeIn == 1) {
				tempFTScript.displayText.color = Color.red;
			} else if (floatingTextTypeIn == 2) {
				tempFTScript.displayText.color = new Color32 (0, 255, 76, 255);
			}

			//assign camera reference
			tempFTScript.mainCamera = mainCameraTransform;

			//pass string
			tempFTScript.displayText.text = floatingTextObjectStringIn;
		} else {
			//create new text
			GameObject floatingText = (GameObject)Instantiate (floatingTextPrefabOil, floatingTextOrigin.position, Quaternion.identity);
			FloatingTextScript tempFTScript = floatingText.GetComponent<FloatingTextScript> ();

			if (floatingTextTypeIn == 1) {
				tempFTScript.displayText.color = Color.red;
			} else if (floatingTextTypeIn == 2) {
				Debug.Log("CharacterMainScript.DelayedInstantiateFloatingText. This text should be green.");
				tempFTScript.displayText.color = new Color32 (0, 255, 76, 255);
			}
		
			//assign camera reference
			tempFTScript.mainCamera = mainCameraTransform;

			//pass string
			tempFTScript.displayText.text = floatingTextObjectStringIn;
		}
	}
		
	public void InstantiateFloatingTextObject (string floatingTextObjectStringIn, int floatingTextTypeIn){

		//if oilpaint filter active, instantiate an oil paint version of the floating text object prefab
		if (!battleControlScript.oilPaintFilterActive) {
			//create new text
			GameObject floatingText = (GameObject)Instantiate (floatingTextPrefab, floatingTextOrigin.position, Quaternion.identity);
			FloatingTextScript tempFTScript = floatingText.GetComponent<FloatingTextScript> ();

			if (floatingTextTypeIn == 1)
			{
				tempFTScript.displayText.color = Color.red;
			}
			else if(floatingTextTypeIn == 2)
			{
				Debug.Log("CharacterMainScript.DelayedInstantiateFloatingText. This text should be green.");
				tempFTScript.displayText.color = new Color32(0, 255, 76, 255);
			}

			//assign camera reference
			tempFTScript.mainCamera = mainCameraTransform;

			//pass string
			tempFTScript.displayText.text = floatingTextObjectStringIn;
		}
		else
		{
			//create new text
			GameObject floatingText = (GameObject)Instantiate (floatingTextPrefabOil, floatingTextOrigin.position, Quaternion.identity);
			FloatingTextScript tempFTScript = floatingText.GetComponent<FloatingTextScript> ();

			if (floatingTextTypeIn == 1)
			{
				tempFTScript.displayText.color = Color.red;
			}
			else if(floatingTextTypeIn == 2)
			{
				Debug.Log("CharacterMainScript.DelayedInstantiateFloatingText. This text should be green.");
				tempFTScript.displayText.color = new Color32(0, 255, 76, 255);
			}

			//assign camera reference
			tempFTScript.mainCamera = mainCameraTransform;

			//pass string
			tempFTScript.displayText.text = floatingTextObjectStringIn;
		}
	}

	public void ShowCharacterActive()
	{
		if(characterActiveObject != null)
		{
			characterActiveObject.SetActive(true);
		}
	}

	public void ShowCharacterInactive()
	{
		if(characterActiveObject != null)
		{
			characterActiveObject.SetActive(false);
		}
	}
		
	public void UpdateReachableTiles()
	{
		if (charContainer.actionPointsCurrent + charContainer.currentMoveAP > 0 && battleControlScript.isInCombat)
		{
			StartCoroutine(battleControlScript.reachableTileScript.SearchForReachableTiles(currentTile, this, selectedEquippedItemAPCost, 0f, false, 0));
		}
		else
		{
			battleControlScript.reachableTileScript.HideGrid();
		}
	}

	public void HideReachableTiles()
	{
		battleControlScript.reachableTileScript.HideGrid();
	}
		
	//if distance to last known tile position != 1, remove self and reciprocal actor character from both adjacency lists
	public void CheckDistanceToAdjacentEnemyLists()
	{
		for (int i = adjacentEnemiesList.Count - 1; i >= 0; i--)
		{
			CharacterMainScript loopedCharacter = adjacentEnemiesList[i];

			//check case
			if (battleControlScript.GetTileDistance(currentTilePosition, loopedCharacter.currentTilePosition) > 1)
			{
				Debug.Log("CharacterMainScript.CheckDistanceToAdjacentEnemyLists. Mutually removing " + charContainer.characterName + " and " + adjacentEnemiesList[i].charContainer.characterName);
				loopedCharacter.adjacentEnemiesList.Remove(this);
				loopedCharacter.charContainer.SetSurroundedStateAndPenalty();

				adjacentEnemiesList.RemoveAt(i);
				CheckIfAdjacentEnemiesAndUpdateAnimationParameter();
			}
		}

	}

	public void RemoveThisCharacterFromAdjacentCharacterLists()
	{
		for (int i = adjacentEnemiesList.Count - 1; i >= 0; i--)
		{
			CharacterMainScript loopedCharacter = adjacentEnemiesList[i];

			loopedCharacter.adjacentEnemiesList.Remove(this);
			loopedCharacter.CheckIfAdjacentEnemiesAndUpdateAnimationParameter();
			loopedCharacter.charContainer.SetSurroundedStateAndPenalty();
		}
	}

	//called from CharacterAIScript.ClosingMethod after ExecuteAISnapshotRetreat
	public void UpdateSurroundedStateForCharacterWhoHasStoppedMovingAndAdjacentEnemies()
	{
		charContainer.SetSurroundedStateAndPenalty();

		for (int i = 0; i < adjacentEnemiesList.Count; i++)
		{
			adjacentEnemiesList[i].charContainer.SetSurroundedStateAndPenalty();
		}
	}

	public void CheckIfAdjacentEnemiesAndUpdateAnimationParameter()
	{
		if(adjacentEnemiesList.Count > 0)
		{
			characterMovementScript.SetAdjacentMeleeOpponentAnimatorParameter(true);
		}
		else
		{
			characterMovementScript.SetAdjacentMeleeOpponentAnimatorParameter(false);
		}
	}
		
	//called from toggle attack mode button
	public void NotifyNotEnoughAP()
	{
		battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not Enough AP!");

		StartCoroutine( characterVoiceScript.PlayVoiceClip(0, 0.0f));
	}

	//called from FireWeapon
	public void NotifyNotEnoughAmmo()
	{
		Debug.Log("CharacterMainScript.NotifyNotEnoughAmmo. Method called");
		weaponListObjectScript.weaponSFXScript.PlayEmptyFireSound(selectedItem.weaponDryFireSoundInt);
		battleControlScript.uiManagerScript.notificationManager.InstantiateCombatNotification("Not enough ammo!");

		StartCoroutine(characterVoiceScript.PlayVoiceClip(0, 0.0f));
	}
}
