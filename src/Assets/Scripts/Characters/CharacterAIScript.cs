using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Plans a non-player character's turn. Candidate meta orders are gathered by chained coroutines,
/// scored by behaviour type, and the best one is executed order by order, with ReturnControlToAI
/// advancing between orders.
/// </summary>
public class CharacterAIScript : MonoBehaviour
{

  public BattleControlScript battleControlScript;
  public CharacterMainScript characterMainScript;
  public CharacterMovementScript characterMovementScript;

  public bool hasMeleeWeapon = true;

  public bool hasExecutedOrderThisTurn = false;

  /// <summary>
  /// Candidate plans for the current planning pass. Each meta order is a sequence of orders
  /// executed one after another.
  /// </summary>
  public List<MetaOrder> metaOrderList;

  /// <summary>
  /// -1 until a meta order is chosen. ExecuteNextAIOrder indexes the list with these positions.
  /// </summary>
  public int chosenMetaOrderPosition = -1;
  public int currentOrderPosition = -1;
  public int numberOfOrdersInMeta = -1;

  public bool attackAfterMove = false;

  public bool openFixedLootContainerAfterMove = false;

  public bool hasRangedWeapon = false;
  public bool hasThrownWeapon = false;
  public bool hasHealingItem = false;

  public bool cantMoveThisTurn = false;

  public TileScript targetLootTile = null;


  public int behaviourType = -1;
  public int rangedOrdersThisTurn = 0;
  public int nonZeroDamageRangedOrdersThisTurn = 0;

  /// <summary>
  /// Out of ten. A heal is considered when a 1 to 10 roll is at or below this value.
  /// </summary>
  private int outOfTenChanceToHeal = 1;
  public float minHealthPercentBeforeHeal = 0.3f;
  private int healsThisTurn = 0;
  private int maxHealsPerTurn = 1;

  public int turnsSinceHoldOrder = 0;

  private float AIDamageScoreMultiplier = 2f;
  private float AIMeleeDamageScoreModifier = 1.05f;
  private float AIRangedDamageScoreModifier = 1f;
  private float AIExplosiveDamageScoreModifier = 1f;
  private float AICoverScoreMultiplier = 0.4f;

  private float minChanceToHit = 0.40f;

  private float aggressiveAIScorePerAverageEnemyDistanceDecrease = 0.3f;
  /// <summary>
  /// Per percentage point. Example: a 50% attack of opportunity chance removes 0.75.
  /// </summary>
  private float orderScoreReductionPerAOOPercentPoint = 0.015f;

  public float optimalAvgEnemyDistance = 6.0f;
  private float cautiousAIOptimalDistanceScore = 7.5f;
  private float rolloverAPScore = 0.15f;

  private int cautiousAIProximityAlertDistance = 6;

  private float ratioOfRangedDamageUsedForMoveCloserCalc = 0.08f;

  private int tileDetectionDistance = 5;

  private int fireState = -1;

  public List<int> meleeWeaponList;
  public List<int> rangedWeaponList;
  public List<int> thrownWeaponList;
  public List<int> healingItemList;

  public int noOfMeleeWeapons;

  public float optimalRangedWeaponRange = 0f;

  private List<MovementPath> pathStorage;

  private MovementPath currentPath;

  public bool movementComplete = false;

  private List<CharacterMainScript> enemyCharacterScripts;

  private CharacterMainScript targetScript;
  private InteractableEnvironmentObject targetInteractableObject;
  public bool isTargettingCharacter = false;

  public bool hasTarget = false;

  public float timeForNextDetectionCheck = Time.time;

  public bool isFleeing = false;
  public bool hasFled = false;

  public bool hasFoundFleeTile = false;

  public bool isEscaping = false;

  public TileScript fleeDestinationTileScript;

  /// <summary>
  /// -1 until GetNoMoveReuseableData runs. Read by the melee and environment object orders that do
  /// not move.
  /// </summary>
  public float noMoveTileRangedCoverLevel = -1;
  public float noMoveAvgDistanceToEnemies = -1f;
  public float noMoveMinDistanceToEnemies = -1;

  void Awake()
  {
    GetReferences();
    SetupCharacter();
  }

  void Start()
  {

  }


  void Update()
  {

  }

  public void GetReferences()
  {
    characterMainScript = GetComponent<CharacterMainScript>();
    characterMovementScript = GetComponent<CharacterMovementScript>();
    // Requires an object tagged BattleControlObject in the scene.
    battleControlScript = GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
    if (battleControlScript == null)
    {
      Debug.Log("CharAIScript.GetExternalReferences. Battlecontrol script is null");
    }
  }

  public void SetupCharacter()
  {
    movementComplete = false;

    metaOrderList = new List<MetaOrder>();
  }


  /// <summary>
  /// Behaviour 0 and 1 are the aggressive and cautious types scored below. Type 2 sets weights
  /// only, and type 3 keeps the field defaults.
  /// </summary>
  public void SetupBehaviourFields()
  {
    if (behaviourType == 0)
    {
      AIDamageScoreMultiplier = 2f;
      AIMeleeDamageScoreModifier = GetMeleeDamageMultiplierByFaction(characterMainScript.charContainer.gangNo);
      AIRangedDamageScoreModifier = 1.6f;
      AIExplosiveDamageScoreModifier = 5f;
      AICoverScoreMultiplier = 0.02f;

      minHealthPercentBeforeHeal = 0.5f;
      outOfTenChanceToHeal = 2;

      optimalAvgEnemyDistance = 4f;

      minChanceToHit = 0.40f;
    }
    else if (behaviourType == 1)
    {
      AIDamageScoreMultiplier = 0.75f;
      AIMeleeDamageScoreModifier = 0.75f;
      AIRangedDamageScoreModifier = 1.6f;
      AIExplosiveDamageScoreModifier = 5.0f;
      AICoverScoreMultiplier = 0.025f;

      minHealthPercentBeforeHeal = 0.6f;
      outOfTenChanceToHeal = 4;

      optimalAvgEnemyDistance = 8f;
      if (hasRangedWeapon)
      {
        // The ranged values read the weapon lists, so SetupAIWeapons must run before this.
        // Example: range 10 gives an optimal distance of 8.
        optimalAvgEnemyDistance = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]].maxEffectiveRange * 0.8f;
        // Example: damage 30 gives a cover multiplier of 0.05.
        AICoverScoreMultiplier = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]].damage / 600f;

        minChanceToHit = 0.35f;
      }
    }
    else if (behaviourType == 3)
    {

    }
    else if (behaviourType == 2)
    {
      AIDamageScoreMultiplier = 2.5f;
      AIMeleeDamageScoreModifier = 1.5f;
      AIRangedDamageScoreModifier = 1f;
      AIExplosiveDamageScoreModifier = 1.0f;
      AICoverScoreMultiplier = 0.02f;

      minHealthPercentBeforeHeal = 0.40f;

      optimalAvgEnemyDistance = 3;

      minChanceToHit = 0.2f;

    }
  }

  /// <summary>
  /// Gang 1 gets 1.4, gang 0 gets 1.2, and any other gang 1.1. Only the aggressive behaviour uses
  /// this.
  /// </summary>
  public float GetMeleeDamageMultiplierByFaction(int characterGangNoIn)
  {
    if (characterGangNoIn == 1)
    {
      return 1.4f;
    }
    else if (characterGangNoIn == 0)
    {
      return 1.2f;
    }
    else
    {
      return 1.1f;
    }
  }

  /// <summary>
  /// The order matters: the type lists are built first, the flags read the lists, and the starting
  /// weapon is chosen last.
  /// </summary>
  public void SetupAIWeapons()
  {
    UpdateEquippedItemTypeList();
    SetItemTypeBools();
    PickStartingWeapon();
  }

  public void InvokeGetPossibleOrdersForTurn(float delayIn)
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.InvokeGetPossibleOrdersForTurn. Method called. Character is: " + characterMainScript.charContainer.characterName + " delay"); }
    // Clearing the list and resetting the order position here means a paralysed or fleeing
    // character never runs leftover orders.
    ClearMetaOrderList();
    currentOrderPosition = 0;

    // first check if character is paralysed. If paralyzed, remove paralysis and end turn
    if (characterMainScript.charContainer.isParalyzed)
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.InvokeGetPossibleOrdersForTurn. Character " + characterMainScript.charContainer.characterName + " is paralyzed - removing paralysis"); }
      // Paralysis costs exactly one turn, since it is cleared before the turn ends.
      characterMainScript.charContainer.isParalyzed = false;
      characterMovementScript.SetParalysedAnimationParameter(false);
      characterMovementScript.SetAimingAnimationParameterFalse(); // Flatten pistol
      EndCharacterTurn();
    }
    else
    // Check if character is fleeing
    {
      // Only characters with leadership below 2 roll to flee, and a character already fleeing
      // never rolls again.
      if (!isFleeing && characterMainScript.charContainer.leadershipLevel < 2)
      {
        CheckIfShouldFlee();
      }

      // A fleeing character skips normal planning entirely, and the return stops the delayed call
      // below from also starting.
      if (isFleeing)
      {
        if (!hasFoundFleeTile)
        {
          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.InvokeGetPossibleOrdersForTurn. Flee destination tile script NOT FOUND"); }
          GetFleeDestinationTileScript();
        }
        else
        {
          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.InvokeGetPossibleOrdersForTurn. Flee destination tile script ALREADY FOUND"); }
        }

        GetPathAndFlee();
        return;
      }

      // Invoke finds the method by name, so renaming GetPossibleOrdersForTurn breaks this call
      // without a compile error.
      Invoke("GetPossibleOrdersForTurn", delayIn);
    }
  }


  public void GetPossibleOrdersForTurn()
  {
    Debug.Log("CharacterAIScript.DetermineCharacterActionForTurn. Method called");

    // Reset per planning pass; the cautious path reads it to decide whether to search for flanking
    // moves.
    rangedOrdersThisTurn = 0;

    // If no AP - end turn
    if (characterMainScript.charContainer.actionPointsCurrent > 0)
    {
      // Check if character is has AP
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.DetermineCharacterActionForTurn. Character Has AP"); }

      // If player has already failed the mission, do not get any more orders
      if (!battleControlScript.uiManagerScript.victoryDefeatConditionManager.missionFailed)
      {
        GetOrdersBasedOnBehaviourType();
      }
      else
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetPossibleOrdersForTurn. Player has failed the mission, not getting any further orders"); }
      }
    }
    else
    // End turn if no AP remaining
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.DetermineCHaracterAction. Out of AP"); }
      EndCharacterTurn();
    }
  }

  /// <summary>
  /// Get data about tile location which can be reused for subsequent orders
  /// </summary>
  public void GetNoMoveReuseableData()
  {
    // Cached once per planning pass for orders that leave the character where it stands.
    noMoveTileRangedCoverLevel = GetTileProtectionFromRangedAttacks(characterMainScript.currentTile.tileGridPosition);
    noMoveAvgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(characterMainScript.currentTile.tileGridPosition);
  }

  /// <summary>
  /// This is the base method for generating orders.  This method will evaluate the character and take the neccesary actions depending upon their behaviour type
  /// </summary>
  public void GetOrdersBasedOnBehaviourType()
  {
    // The list is replaced, not cleared, so nothing from an earlier planning pass is scored.
    metaOrderList = new List<MetaOrder>();

    // this method checks only passively movement costs etc. No character actions should be executed at this point to give the AI the freedom to explore all possible options.

    bool healPossible = false;
    // Unity's integer Random.Range excludes the upper bound, so this rolls 1 to 10. Example: a
    // chance of 2 passes on rolls of 1 or 2, 20% of the time.
    int thisHealRoll = UnityEngine.Random.Range(1, 11); // roll a 10 sided die

    if (outOfTenChanceToHeal >= thisHealRoll)
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetOrdersBasedOnBehaviourType. Character has passed heal precheck."); }
      healPossible = true;
    }


    // First check if the char can heal & needs to heal
    if (hasHealingItem &&
        characterMainScript.healthPercent < minHealthPercentBeforeHeal
        && healPossible
        && healsThisTurn < maxHealsPerTurn //  Check to ensure has not already healed this turn
        && battleControlScript.currentLevelMissionData.dangerLevel > 1)
    {
      Debug.Log("CharAIScript.GetOrdersBaseOnBehaviourType. This character is considering a heal order");
      GetHealSelfOrder();
      // The heal counter only resets through ResetHealsThisTurn, so at most maxHealsPerTurn heals
      // are planned between resets.
      healsThisTurn++;
    }
    else
    {
      // Only behaviour types 0 and 1 generate orders here. Other types produce none.
      GetNoMoveReuseableData();
      // Calculate orders based upon the behaviour type of this character
      if (behaviourType == 0) // Aggressive
      {
        if (hasMeleeWeapon)
        {
          StartCoroutine(GetMeleeAttackOrderForMaxDamageOpponent(false));
        }
      }

      if (behaviourType == 1)
      {
        if (hasMeleeWeapon) // Cautious AI as well as the rushdown AI can use melee, but they use differentiate strategies
        {
          StartCoroutine(GetMeleeAttackOrderForMaxDamageOpponent(true));
        }
      }
    }
  }


  public void ClearMetaOrderList()
  {
    metaOrderList.Clear();
  }


  /// <summary>
  /// Score and select the best meta order
  /// </summary>
  public void ScoreAndChooseMetaOrder()
  {
    int bestMetaOrderPosition = -1;

    // The fire state is stored in the field as well as passed on, because the no-move branch of
    // GetFireScoreMultiplier reads the field. This assignment must run before any meta order is
    // scored.
    fireState = GetFireState();
    bool isInSmoke = characterMainScript.isInSmoke;


    if (behaviourType == 0)
    {
      bestMetaOrderPosition = CalculateAggressiveOrderScore(fireState, isInSmoke);
    }
    else if (behaviourType == 1)
    {
      bestMetaOrderPosition = CalculateCautiousOrderScore(fireState, isInSmoke);
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.ScoreAndChooseMetaOrder. Chosen order position is: " + bestMetaOrderPosition); }
    // Check if a move was returned for the chosen order.  If no order valid, just end turn instead of begin executing order
    if (bestMetaOrderPosition != -1)
    {
      // Execution always starts at the first order of the chosen meta.
      currentOrderPosition = 0;
      chosenMetaOrderPosition = bestMetaOrderPosition;

      numberOfOrdersInMeta = metaOrderList[chosenMetaOrderPosition].orderList.Count;

      // A chosen meta with no orders ends the turn.
      if (numberOfOrdersInMeta < 1)
      {
        battleControlScript.EndCharacterTurn(false);
      }
      else
      {
        StartCoroutine(ExecuteNextAIOrder());
      }


    }
    else
    {
      battleControlScript.EndCharacterTurn(false);
    }
  }

  public int CalculateAggressiveOrderScore(int fireStateIn, bool isInSmokeIn)
  {
    int returnValue = -1;

    // An order must score above -0.010 to be chosen, so an order scoring exactly 0 can still win.
    float bestMetaOrderScore = -0.010f; // aggressive AI will fail if no valid meta orders

    float currentAverageEnemyDistance = battleControlScript.GetAverageTileDistanceToEnemies(characterMainScript.currentTilePosition);

    // The aggressive scorer falls back to move closer orders when planning produced nothing.
    if (metaOrderList.Count == 0)
    {
      GetMoveCloserOrder();
    }

    // variables declared outside loop are just to prevent reassignment costs
    float meleeDamageRatingToAdd = 0f;
    float rangedDamageRatingToAdd = 0f;
    float percentageDamageFromDistance = 0f;
    float explosiveDamageRatingToAdd = 0f;

    float totalDamageRating = 0f;

    float tileRangedCoverRating = 0f;
    float myNearestOpponentDistanceScore = 0f;

    float AOOpreventionScore = 0f;

    float currentFireScoreMultiplier = 0f;
    float currentSmokeScoreMultiplier = 0f;

    for (int n = 0; n < metaOrderList.Count; n++)
    {
      MetaOrder thisMetaOrder = metaOrderList[n];

      float currentMetaOrderScore = 0f;

      // Check if metaorder will allow AOO opportunity and calculate score accordingly
      float attackOfOpportunityChance = 0f;
      // The attack of opportunity check is passed only the character, not the path, so every meta
      // order containing a move gets the same penalty.
      for (int i = 0; i < thisMetaOrder.orderList.Count; i++)
      {
        if (thisMetaOrder.orderList[i].orderType == 0) // Move
        {
          attackOfOpportunityChance = battleControlScript.overwatchManager.CheckIfMovementCausesAttackOfOpportunity(characterMainScript);
        }
      }

      // First add damage ratings - weighting melee value higher as this (currently) is the AIs preferred method of increasing damage on other characters
      meleeDamageRatingToAdd = thisMetaOrder.meleeDamageRating * AIMeleeDamageScoreModifier * AIDamageScoreMultiplier;
      rangedDamageRatingToAdd = thisMetaOrder.rangedDamageRating * AIRangedDamageScoreModifier * AIDamageScoreMultiplier;

      if (rangedDamageRatingToAdd > 0 && thisMetaOrder.avgDistanceFromEnemies > optimalRangedWeaponRange + 3)
      {
        // Ranged scores fall off once the average distance exceeds the weapon range by more than
        // 3. Example: range 8 at average distance 15 gives 8 / 18 = 0.44 of the ranged score.
        percentageDamageFromDistance = optimalRangedWeaponRange / (thisMetaOrder.avgDistanceFromEnemies * 1.2f);

        // This caps the fall-off so it can never raise the ranged score.
        if (percentageDamageFromDistance > 1)
        {
          percentageDamageFromDistance = 1;
        }
        rangedDamageRatingToAdd = rangedDamageRatingToAdd * percentageDamageFromDistance;
      }

      explosiveDamageRatingToAdd = thisMetaOrder.explosiveDamageRating * AIExplosiveDamageScoreModifier * AIDamageScoreMultiplier;

      totalDamageRating = meleeDamageRatingToAdd + rangedDamageRatingToAdd + explosiveDamageRatingToAdd;

      // aggressive AI gives cover a reduced weight
      tileRangedCoverRating = thisMetaOrder.tileRangedCoverLevel * AICoverScoreMultiplier * 0.6f;

      // Evaluate if this tile decreases average enemy distance and calculate score accordingly
      myNearestOpponentDistanceScore = (currentAverageEnemyDistance - thisMetaOrder.avgDistanceFromEnemies) * aggressiveAIScorePerAverageEnemyDistanceDecrease;

      //  subtract score based on aoo  chance
      AOOpreventionScore = attackOfOpportunityChance * orderScoreReductionPerAOOPercentPoint;

      // orders that increase the distance to enemies are not scored below zero
      if (myNearestOpponentDistanceScore < 0)
      {
        myNearestOpponentDistanceScore = 0f;
      }

      // Add a little extra score for leftover ap to distinguish order with 2 ap from same with 1 move ap for example
      // Also to favour orders with leftover ap over equal orders that lack leftover ap 
      float rollOverAPScore = GetRolloverAP(thisMetaOrder.metaOrderTotalAPCost) * rolloverAPScore;

      // Get fire score multiplier
      currentFireScoreMultiplier = GetFireScoreMultiplier(fireStateIn, thisMetaOrder);

      // get smoke score multiplier
      currentSmokeScoreMultiplier = GetSmokeScoreMultiplier(isInSmokeIn, thisMetaOrder);

      // Example: damage 4, cover 0.5, moving from average distance 10 to 6 gives (10 - 6) × 0.3 =
      // 1.2, rollover 2 × 0.15 = 0.3, and a 20% attack of opportunity chance costs 0.3. The result
      // is 5.7 before the fire and smoke multipliers.
      currentMetaOrderScore = (totalDamageRating + tileRangedCoverRating + myNearestOpponentDistanceScore + rollOverAPScore - AOOpreventionScore) * currentFireScoreMultiplier * currentSmokeScoreMultiplier;

      // Strict comparison: on equal scores the earlier meta order is kept.
      if (currentMetaOrderScore > bestMetaOrderScore)
      {
        returnValue = n;
        bestMetaOrderScore = currentMetaOrderScore;
      }
    }

    return returnValue;
  }

  public int CalculateCautiousOrderScore(int fireStateIn, bool isInSmokeIn)
  {
    int returnValue = -1;

    float bestMetaOrderScore = -0.010f; // cautious AI will still attempt to attack a player if all metaorder scores are 0, with a special case placed in 

    // Track whether a hold order already exists - only the first hold order in the list is examined
    bool holdOrderFound = false;

    float currentAverageEnemyDistance = battleControlScript.GetAverageTileDistanceToEnemies(characterMainScript.currentTilePosition);

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.CalculateCautionOrderScore. Scoring orders for cautious character. Average distance to enemy: " + currentAverageEnemyDistance); }

    // Go through each meta order in the list and calculate it's individual score
    for (int n = 0; n < metaOrderList.Count; n++)
    {
      MetaOrder thisMetaOrder = metaOrderList[n];

      float thisMetaOrderScore = 0;

      // check if this is a hold order and cap number that are valid or increase score accordingly
      bool zeroThisOrder = false;
      bool isHoldOrder = false;
      // Only the first meta order in the list that contains a hold is flagged. Any later hold
      // order is scored like a normal order, without zeroing or cover halving.
      if (!holdOrderFound)
      {
        for (int o = 0; o < metaOrderList[n].orderList.Count; o++)
        {
          if (metaOrderList[n].orderList[o].orderType == 6) // 6 = Hold
          {
            isHoldOrder = true;
            holdOrderFound = true;
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.CalculateCautionOrderScore. This order is a hold. Turns since hold order: " + turnsSinceHoldOrder); }
          }
        }
      }


      // A hold scores zero until at least four turns have passed since the last one. The counter
      // is only increased by this class's EndCharacterTurn and is set back to 0 when a hold order
      // executes.
      if (isHoldOrder && turnsSinceHoldOrder < 4)
      {
        zeroThisOrder = true;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.CalculateCautionOrderScore. This order is a hold. Turns since: " + turnsSinceHoldOrder + " zeroing this order."); }
      }

      // Check if metaorder will allow AOO opportunity and calculate score accordingly
      float attackOfOpportunityChance = 0f;
      for (int i = 0; i < thisMetaOrder.orderList.Count; i++)
      {
        if (thisMetaOrder.orderList[i].orderType == 0) // Move
        {
          attackOfOpportunityChance = battleControlScript.overwatchManager.CheckIfMovementCausesAttackOfOpportunity(characterMainScript);
        }
      }

      // First add damage ratings - weighting melee value higher as this (currently) is the AIs preferred method of increasing damage on other characters
      float meleeDamageRatingToAdd = thisMetaOrder.meleeDamageRating * AIMeleeDamageScoreModifier * AIDamageScoreMultiplier;
      float rangedDamageRatingToAdd = thisMetaOrder.rangedDamageRating * AIRangedDamageScoreModifier * AIDamageScoreMultiplier;
      float explosiveDamageRatingToAdd = thisMetaOrder.explosiveDamageRating * AIExplosiveDamageScoreModifier * AIDamageScoreMultiplier;

      float totalDamageRating = meleeDamageRatingToAdd + rangedDamageRatingToAdd + explosiveDamageRatingToAdd;

      // Get AOO chance score reduction
      float AOOpreventionScore = attackOfOpportunityChance * orderScoreReductionPerAOOPercentPoint;

      // Add cover bonus to score
      float tileRangedCoverRating = thisMetaOrder.tileRangedCoverLevel * AICoverScoreMultiplier;

      if (isHoldOrder)
      {
        // Holding keeps only half the cover value.
        tileRangedCoverRating /= 2;
      }

      float rollOverAPScore = GetRolloverAP(thisMetaOrder.metaOrderTotalAPCost) * rolloverAPScore;

      // Get fire score multiplier
      float currentFireScoreMultiplier = GetFireScoreMultiplier(fireStateIn, thisMetaOrder);

      // get smoke score multiplier
      float currentSmokeScoreMultiplier = GetSmokeScoreMultiplier(isInSmokeIn, thisMetaOrder);

      // Calculate distance relative to optimal distance score - being closer than optimal is penalised more heavily than being further
      float ADistanceScore = cautiousAIOptimalDistanceScore;

      // Distance score from a base of 7.5. Being farther than optimal loses 5% per tile and being
      // closer loses 10% per tile, floored at 0. Example: optimal 8, distance 12 gives 6.0, and
      // distance 4 gives 4.5.
      float distanceFromOptimalDistance = thisMetaOrder.avgDistanceFromEnemies - optimalAvgEnemyDistance;

      // if distance from enemies is greater than optimal distance
      if (distanceFromOptimalDistance >= 0)
      {
        float positiveDistanceScoreModifier = 1 - Mathf.Abs((distanceFromOptimalDistance) * 0.05f);

        ADistanceScore = ADistanceScore * positiveDistanceScoreModifier;

        if (ADistanceScore < 0)
        {
          ADistanceScore = 0;
        }
      }
      else
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.CalculateCautionOrderScore. Enemies too close: " + distanceFromOptimalDistance); }
        float negativeDistanceScoreModifier = 1 - Mathf.Abs((distanceFromOptimalDistance) * 0.1f);

        ADistanceScore = ADistanceScore * negativeDistanceScoreModifier;

        if (ADistanceScore < 0)
        {
          ADistanceScore = 0;
        }
      }

      // Unlike the aggressive scorer, this sum has no rollover AP term.
      thisMetaOrderScore = (ADistanceScore + totalDamageRating + tileRangedCoverRating - AOOpreventionScore) * currentFireScoreMultiplier * currentSmokeScoreMultiplier;

      // cautious AI should not favour holding on every move, and so a hold order scores zero until 4 turns have passed since the last hold
      if (zeroThisOrder)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.CalculateCautionOrderScore. Zeroing this order"); }
        // A zeroed hold order still beats the starting best score of -0.010, so it is chosen
        // whenever every other meta order scores zero or below.
        thisMetaOrderScore = 0f;
      }

      if (thisMetaOrderScore > bestMetaOrderScore)
      {
        returnValue = n;
        bestMetaOrderScore = thisMetaOrderScore;
      }
    }

    // After choosing, check whether firing from the current tile beats firing from the
    // destination. The damage summed below is predicted from where the character stands now, with
    // distance modifier 0. rangedDamageRating was predicted from the order's firing tile.
    if (returnValue != -1)
    {
      // Determine if potential firing before moving would cause more damage than moving before firing
      MetaOrder chosenMetaorder = metaOrderList[returnValue];
      CharacterMainScript potentialRangedAttackTarget = null;
      int movePositionInMeta = -1;
      float thisMetaOrderPotentialRangedDamage = 0f;

      for (int o = 0; o < chosenMetaorder.orderList.Count; o++)
      {
        if (chosenMetaorder.orderList[o].orderType == 2)
        {
          potentialRangedAttackTarget = chosenMetaorder.orderList[o].referenceCharacter;

          // Every ranged order is re-predicted with the first ranged weapon, whatever item
          // position the order holds.
          thisMetaOrderPotentialRangedDamage += PredictRangedDamage(potentialRangedAttackTarget, characterMainScript.currentTilePosition, 0, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]], chosenMetaorder.orderList[o].itemUseMode);
        }

        if (chosenMetaorder.orderList[o].orderType == 0)
        {
          movePositionInMeta = o;
        }
      }

      // check if firing before moving would be more beneficial than moving first - if true, we switch those orders
      if (thisMetaOrderPotentialRangedDamage > chosenMetaorder.rangedDamageRating && movePositionInMeta != -1)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.ScoreAndChooseMetaOrder. Firing before moving causes more damage"); }
        // The move is removed and appended, so every other order in the meta, reloads included,
        // now runs before it. Example: 9 predicted from here against 6 after moving swaps the
        // order; 5 against 6 leaves it alone.
        Order moveOrder = chosenMetaorder.orderList[movePositionInMeta];
        chosenMetaorder.orderList.RemoveAt(movePositionInMeta);
        chosenMetaorder.orderList.Add(moveOrder);
      }
    }

    return returnValue;
  }

  public int GetFireState()
  {
    // The tile is checked first, so a burning character standing on a fire tile counts as state 0.
    // State 1 is a burning character off fire, state 2 neither.
    if (battleControlScript.IsTileOnFire((int)characterMainScript.currentTilePosition.x, (int)characterMainScript.currentTilePosition.y))
    {
      return 0;
    }
    else if (characterMainScript.charContainer.isOnFire)
    {
      return 1;
    }
    else
    {
      return 2;
    }
  }

  public float GetFireScoreMultiplier(int fireStateIn, MetaOrder thisMetaOrderIn)
  {
    Order thisMoveOrder = null;

    // get move order - if this meta order contains no move order, the character stays on its current tile
    for (int i = 0; i < thisMetaOrderIn.orderList.Count; i++)
    {
      if (thisMetaOrderIn.orderList[i].orderType == 0)
      {
        thisMoveOrder = thisMetaOrderIn.orderList[i];
        break;
      }
    }

    // NO MOVE ORDER
    if (thisMoveOrder == null)
    {
      // Without a move the character ends on its current tile, and staying on a burning tile
      // halves the score.
      Vector2 currentGridPos = characterMainScript.currentTilePosition;
      bool isOnFireTile = battleControlScript.IsTileOnFire((int)currentGridPos.x, (int)currentGridPos.y);

      if (fireState == 0 && isOnFireTile) // if char is already on fire tile and doesn't move off in this order set then harshly penalise this order
      {
        return 0.5f;
      }
      else
      {
        return 1;
      }

    }
    // MOVE ORDER
    else
    {
      // Only the first move order in the meta is considered.
      bool pathingStopsOnFireTile = thisMoveOrder.referencePath.stopsOnFireTile;

      int fireTilesPassedThrough = thisMoveOrder.referencePath.numberOfFireTilesPassedThrough;

      float fireTilesPassedPenalty = 0;

      // Calculate fire tiles passed penalty
      if (fireTilesPassedThrough > 0)
      {
        // The first fire tile passed through costs 0.2 and each further one 0.1. Example: 3 tiles
        // cost 0.4, so leaving a fire tile scores 1.5 - 0.4 = 1.1.
        fireTilesPassedPenalty = 0.2f + ((fireTilesPassedThrough - 1) * 0.1f);
      }

      // char starts on fire tile
      if (fireStateIn == 0)
      {
        if (!pathingStopsOnFireTile) // CHAR starts on fire tile, and moves to non fire tile
        {
          float theModifier = 1.5f - (fireTilesPassedPenalty);
          if (theModifier < 0f)
          {
            // The floor only applies once the value drops below zero; a result between 0 and the
            // floor is returned unchanged.
            theModifier = 0.1f;
          }
          return theModifier;
        }
        else // CHAR starts on fire tile, and the path will end on a fire tile
        {
          float theModifier = 0.8f - (fireTilesPassedPenalty);
          if (theModifier < 0f)
          {
            theModifier = 0.1f;
          }

          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetFireScoreMultiplier. Starts on fire tile, moves to fire tile: 0.5f"); }

          return theModifier;
        }
      }
      else if (fireStateIn == 1) // char starts on fire
      {
        if (pathingStopsOnFireTile)// CHar starts on fire and ends on fire
        {
          float theModifier = 0.8f - (fireTilesPassedPenalty);
          if (theModifier < 0f)
          {
            theModifier = 0.1f;
          }

          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetFireScoreMultiplier. Not on fire tile, but on fire. Path ends on fire tile. 0.5"); }

          return theModifier;
        }
        else // CHar starts on fire and moves off
        {
          float theModifier = 1.5f - (fireTilesPassedPenalty);
          if (theModifier < 0f)
          {
            theModifier = 0.1f;
          }

          return theModifier;
        }
      }
      else // char does NOT start on fire
      {
        if (pathingStopsOnFireTile) // char does not start on fire, but ends on fire
        {
          float theModifier = 0.5f - (fireTilesPassedPenalty);
          if (theModifier < 0f)
          {
            theModifier = 0.05f;
          }
          return theModifier;
        }
        else // char does not start on fire and does not end on fire
        {
          if (fireTilesPassedThrough > 0)
          {
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetFireScoreMultiplier. Not on fire, or on fire tile. Passes through fire tile. 0.25"); }
            float theModifier = 0.65f - (fireTilesPassedPenalty);
            if (theModifier < 0f)
            {
              theModifier = 0.1f;
            }
            return theModifier;
          }
          else // No fire issue - neither on nor passing through fire
          {
            return 1;
          }
        }
      }
    }
  }

  public float GetSmokeScoreMultiplier(bool isInSmokeIn, MetaOrder thisMetaOrderIn)
  {
    float theMultipler = 1f;

    Order thisMoveOrder = null;

    // get move order - NOTE: Most AI orders will include a move order, BUT in certain circumstances, this is not the case.
    for (int i = 0; i < thisMetaOrderIn.orderList.Count; i++)
    {
      if (thisMetaOrderIn.orderList[i].orderType == 0)
      {
        thisMoveOrder = thisMetaOrderIn.orderList[i];
        break;
      }
    }

    // No move required
    if (thisMoveOrder == null)
    {
      // Staying in smoke or moving into it gives 1.1, leaving smoke gives 0.9, and anything else
      // 1.
      if (isInSmokeIn)
      {
        return 1.1f;
      }
      else
      {
        return 1f;
      }
    }
    // path required
    else
    {
      bool moveToSmokeTile = thisMoveOrder.referencePath.stopsOnSmokeTile;

      if (moveToSmokeTile)
      {
        if (isInSmokeIn)
        {
          return 1f;
        }
        else
        {
          return 1.1f;
        }

      }
      else
      {
        if (isInSmokeIn)
        {
          return 0.9f;
        }
        else
        {
          return 1f;
        }
      }

    }
  }


  public int GetRolloverAP(int metaOrderAPCostIn)
  {
    // Leftover AP is capped at the difference between max AP and AP gained per turn. Example: 8
    // current, cost 5, max 12, per turn 8 gives 3, within the cap of 4. A cost above current AP
    // gives a negative value.
    int leftoverAP = characterMainScript.charContainer.actionPointsCurrent - metaOrderAPCostIn;
    int rolloverCap = characterMainScript.charContainer.actionPointsMax - characterMainScript.charContainer.actionPointsPerTurn;

    if (leftoverAP >= rolloverCap)
    {
      leftoverAP = rolloverCap;
    }

    return leftoverAP;
  }


  IEnumerator GetRangedAttackOrderForMaxDamage()
  {

    // Requires a ranged weapon, since the first entry of rangedWeaponList is read directly.
    Item thisRangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];

    List<APDistributionOption> apDistributionPossibilities = GetAPDistributionOptions(characterMainScript, true);

    // With no affordable distribution, the meta orders already gathered are scored straight away.
    if (apDistributionPossibilities.Count > 0)
    {
      if (characterMainScript.charContainer.faction == 1) // Only get ranged orders VS players
      {
        for (int j = 0; j < battleControlScript.playerTeamList.Count; j++)
        {
          if (battleControlScript.playerTeamList[j].isCombatCapable)
          {
            int highestPredictedDamagePosition = -1;
            // Starting below zero ensures a distribution is recorded even when every prediction is
            // 0.
            float highestPredictedDamage = -1;

            for (int k = 0; k < apDistributionPossibilities.Count; k++)
            {
              float predictedAttackDamage = 0;

              for (int m = 0; m < apDistributionPossibilities[k].selectedUseMode.Count; m++)
              {
                if (apDistributionPossibilities[k].selectedUseMode[m] > -1)
                {
                  // The leftover AP is passed negated as the distance modifier for this
                  // prediction.
                  predictedAttackDamage += PredictRangedDamage(battleControlScript.playerTeamList[j], characterMainScript.currentTilePosition, apDistributionPossibilities[k].leftoverAP * -1, thisRangedWeapon, apDistributionPossibilities[k].selectedUseMode[m]);
                }
              }

              if (predictedAttackDamage > highestPredictedDamage)
              {
                highestPredictedDamage = predictedAttackDamage;
                highestPredictedDamagePosition = k;
              }
            }

            if (highestPredictedDamagePosition > -1)
            {
              int leftoverAP = apDistributionPossibilities[highestPredictedDamagePosition].leftoverAP;

              // Firing positions are sought within the winning distribution's leftover AP.
              List<Vector2> prePathCheckAdjacentTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, leftoverAP, false, false, true, true);

              for (int t = 0; t < prePathCheckAdjacentTiles.Count; t++)
              {
                GetRangedMetaOrder(battleControlScript.playerTeamList[j], prePathCheckAdjacentTiles[t], apDistributionPossibilities[highestPredictedDamagePosition], true, true, true, false);
                // Yield once per candidate tile so path requests are spread over frames.
                yield return null;
              }
            }
          }
        }
      }

      // Move closer and environment object orders are added even when no player could be targeted.
      GetSimpleMoveCloserOrder();

      GetRangedOrdersAgainstEnvironmentObjects();

      if (hasThrownWeapon && !battleControlScript.isDuel)
      {
        StartCoroutine(GetThrownWeaponOrders());
      }
      else
      {
        ScoreAndChooseMetaOrder();
      }


    }
    else
    // Just choose a meta order (will be move likely) because no AP to attack
    {
      ScoreAndChooseMetaOrder();
    }
  }

  IEnumerator GetRangedOrderForCautiousAI()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetRangedOrderForCautiousAI. Method Called."); }
    List<APDistributionOption> apDistributionPossibilities = GetAPDistributionOptions(characterMainScript, false);

    int distroPos1 = -1;
    int distroPos1NoOfAttacks = -1;
    int distroPos2 = -1;
    int distroPos2NoOfAttacks = -1;

    for (int i = 0; i < apDistributionPossibilities.Count; i++)
    {
      // Keep the two distributions with the most attacks. Comparisons are strict, so on a tie the
      // earlier distribution keeps its place.
      if (apDistributionPossibilities[i].numberOfAttacks > distroPos1NoOfAttacks)
      {
        distroPos2NoOfAttacks = distroPos1NoOfAttacks;
        distroPos2 = distroPos1;

        distroPos1NoOfAttacks = apDistributionPossibilities[i].numberOfAttacks;
        distroPos1 = i;
      }
      else if (apDistributionPossibilities[i].numberOfAttacks > distroPos2NoOfAttacks)
      {
        distroPos2NoOfAttacks = apDistributionPossibilities[i].numberOfAttacks;
        distroPos2 = i;
      }
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. Distro 1 no of attacks: " + distroPos1NoOfAttacks + " Distro 1 pos: " + distroPos1 + " Distro 2 no of attacks: " + distroPos2NoOfAttacks + " Distro 2 pos: " + distroPos2); }

    // loop backwards and eliminate all but these two distributions
    for (int i = apDistributionPossibilities.Count - 1; i > -1; i--)
    {
      if (i != distroPos1 && i != distroPos2)
      {
        apDistributionPossibilities.RemoveAt(i);
      }
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. All but selected distributions have been removed. Number remaining: " + apDistributionPossibilities.Count); }


    if (characterMainScript.charContainer.faction == 1) // Only get ranged orders VS players
    {
      // Get hold scores for CA
      GetHoldPositionMetaOrder();

      // baseline check at present position
      for (int i = 0; i < apDistributionPossibilities.Count; i++)
      {
        GetRangedMetaOrder(null, characterMainScript.currentTilePosition, apDistributionPossibilities[i], true, true, true, false);
      }

      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. Number of meta orders after baseline: " + metaOrderList.Count); }

      List<Vector2> lowestLeftoverAPTiles = new List<Vector2>();
      List<Vector2> highestLeftoverAPTiles = new List<Vector2>();

      int distributionWithLeastLeftoverAPPosition = -1;
      int distributionWithMostLeftoverAPPosition = -1;

      if (apDistributionPossibilities.Count > 1)
      {
        int lowestLeftoverAP = 999;

        for (int i = 0; i < apDistributionPossibilities.Count; i++)
        {
          if (apDistributionPossibilities[i].leftoverAP < lowestLeftoverAP)
          {
            lowestLeftoverAP = apDistributionPossibilities[i].leftoverAP;
            distributionWithLeastLeftoverAPPosition = i;
          }
        }


        // The distribution with less leftover AP is searched within its own AP radius, and the
        // other within its larger or equal radius. The two remaining distributions keep their
        // original list order, which is why only indexes 0 and 1 are tested.
        if (distributionWithLeastLeftoverAPPosition == 0)
        {
          lowestLeftoverAPTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, apDistributionPossibilities[0].leftoverAP, false, false, false, true);
          highestLeftoverAPTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, apDistributionPossibilities[1].leftoverAP, false, false, false, true);
          distributionWithMostLeftoverAPPosition = 1;
        }
        else
        {
          lowestLeftoverAPTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, apDistributionPossibilities[1].leftoverAP, false, false, false, true);
          highestLeftoverAPTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, apDistributionPossibilities[0].leftoverAP, false, false, false, true);
          distributionWithMostLeftoverAPPosition = 0;
        }
      }
      else if (apDistributionPossibilities.Count == 1)
      {
        distributionWithLeastLeftoverAPPosition = 0;
        lowestLeftoverAPTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, apDistributionPossibilities[0].leftoverAP, false, false, false, true);
      }


      // Check all tiles before evaluating high leftover distro
      if (apDistributionPossibilities.Count > 0)
      {

        if (highestLeftoverAPTiles != null)
        {
          Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. (PRE LOWEST LEFTOVER DISTRIBUTION REMOVES) Number of high leftover ap tiles: " + highestLeftoverAPTiles.Count);
        }

        // Check move closer metaorders
        for (int i = 0; i < apDistributionPossibilities.Count; i++)
        {
          if (i == 0)
          {
            for (int j = 0; j < lowestLeftoverAPTiles.Count; j++)
            {
              Vector2 tilePositionToCheck = lowestLeftoverAPTiles[j];

              // A tile in both sets is removed from the high-leftover set, so it is evaluated
              // once, under the distribution with less leftover AP. This must happen before the
              // second distribution's pass over the high-leftover tiles.
              if (highestLeftoverAPTiles.Count > 0)
              {
                highestLeftoverAPTiles.Remove(tilePositionToCheck);
              }


              GetRangedMetaOrder(null, tilePositionToCheck, apDistributionPossibilities[distributionWithLeastLeftoverAPPosition], true, true, true, false);
              yield return null;
            }
          }
          else
          {
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. (PRE LOWEST LEFTOVER DISTRIBUTION REMOVES) Number of high leftover ap tiles: " + highestLeftoverAPTiles.Count); }

            for (int j = 0; j < highestLeftoverAPTiles.Count; j++)
            {
              Vector2 tilePositionToCheck = highestLeftoverAPTiles[j];

              GetRangedMetaOrder(null, tilePositionToCheck, apDistributionPossibilities[distributionWithMostLeftoverAPPosition], true, true, true, false);
              yield return null;
            }
          }
        }

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. Number of meta orders after baseline movement variant : " + metaOrderList.Count); }
      }
    }


    if (rangedOrdersThisTurn == 0)
    {

      // if there are no ranged orders this turn, try searching for movement orders close to enemies
      if (rangedOrdersThisTurn == 0)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. No Ranged Orders. Searching for flanking movement orders. Number of existine meta orders: " + metaOrderList.Count); }
        StartCoroutine(SampleClearLOSToTargetForFlanking());

      }
      else
      {
        bool moveCloserToEnemies = false;

        float avgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(characterMainScript.currentTilePosition);

        if (avgDistanceToEnemies >= optimalAvgEnemyDistance)
        {
          moveCloserToEnemies = true;
        }

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrderForCautiousAI. Trying to get closer to enemies: " + moveCloserToEnemies); }

        StartCoroutine(GetMovementDirectionToFromEnemies(moveCloserToEnemies));

      }
    }
    else
    {
      if (hasThrownWeapon && !battleControlScript.isDuel)
      {
        StartCoroutine(GetThrownWeaponOrders());
      }
      else
      {
        ScoreAndChooseMetaOrder();
      }
    }
  }

  public void GetRangedOrdersAgainstEnvironmentObjects()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrdersAgainstEnvironmentObjects. Method called. There are: " + battleControlScript.ieoManagerScript.ieoScriptList + " IEOS. Current meta orders: " + metaOrderList.Count); }

    int playersMinusAlliesAdjecentToIEO = 0;
    // Position of the ranged weapon in the character's item list
    int rangedWeaponPosition = rangedWeaponList[0];

    // We also need to know which use mode of the weapon has the most damage (which we will use as the active use mode in meta orders)  Also, we need the AP cost of this action
    Vector2 highestAPUseModePosAndCost = GetPosAndAPCostOfHighestAPUseModeForThisRangedWeapon();
    int highestAPUseModeCost = (int)highestAPUseModePosAndCost.y;
    int highestAPUseModePos = (int)highestAPUseModePosAndCost.x;

    InteractableEnvironmentObject thisIEOScript;
    // Targets are only considered while environment objects remain and a use mode is affordable.
    if (highestAPUseModeCost != -1 && battleControlScript.ieoManagerScript.interactableObjectsRemain)
    {
      for (int i = 0; i < battleControlScript.ieoManagerScript.ieoScriptList.Count; i++)
      {
        thisIEOScript = battleControlScript.ieoManagerScript.ieoScriptList[i];

        playersMinusAlliesAdjecentToIEO = thisIEOScript.GetEnemiesMinusAlliesAdjacentToEnvironmentObject(-1);
        // Only objects with more adjacent enemies than allies are targeted.
        if (playersMinusAlliesAdjecentToIEO > 0)
        {
          // ieos can be targetted through cover - so no need for LOS check
          // but wee need to confirm there is clear LOS between the tiles (as might be disrupted by smoke or flames)
          if (battleControlScript.CheckIfClearLOSBetweenTiles(characterMainScript.currentTile.tileGridPosition, thisIEOScript.tileGridPosition))
          {
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedOrdersAgainstEnvironmentObjects. And character has LOS to: " + i); }
            GetRangedMetaOrderAgainstEnvironmentObject(thisIEOScript, rangedWeaponPosition, highestAPUseModePos, highestAPUseModeCost, playersMinusAlliesAdjecentToIEO);
          }
        }
      }
    }
  }

  public void GetRangedMetaOrderAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, int weaponPositionInCharWeaponsIn, int highestAPUseModePosIn, int highestAPUseModeCostIn, int playersMinusAlliesAdjacentToEnvironmentObjectIn)
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedVSIEOOrder. Method called. Highest AP use mode pos:  " + highestAPUseModePosIn + " ap cost" + highestAPUseModeCostIn); }

    // So not only does the order need to know the target (ieoScript) it needs to know which position in the char weapons list this weapon is, and also which use mode to use in order to get the most AP of that weapon

    Order rangedVSIEO = new Order(8, ieoScriptIn.tileGridPosition, weaponPositionInCharWeaponsIn, highestAPUseModePosIn, null, null, ieoScriptIn, highestAPUseModeCostIn);

    List<Order> newOrderList = new List<Order>();
    newOrderList.Add(rangedVSIEO);

    // Determine damage rating
    float actionIEODamageRating = 0f;

    // Fuel barrels are valued at four turns of burn damage
    if (ieoScriptIn.environemntObjectType == 0)
    {
      // The damage is scaled by net adjacent enemies and 1.2. Example: 10 per turn × 4 = 40, × 2
      // net enemies × 1.2 = 96, stored as explosive rating.
      actionIEODamageRating = ieoScriptIn.fuelBarrelPerTurnDamage * 4;
    }
    else
    {
      actionIEODamageRating = ieoScriptIn.gasCanDamage;
    }

    // No move is involved, so the reusable no-move cover and distance values are used.
    // GetNoMoveReuseableData must have run first.
    MetaOrder ieoScriptMetaOrder = new MetaOrder(newOrderList, 0, 0, actionIEODamageRating * playersMinusAlliesAdjacentToEnvironmentObjectIn * 1.2f, noMoveTileRangedCoverLevel, noMoveAvgDistanceToEnemies, 0, 0, highestAPUseModeCostIn);

    metaOrderList.Add(ieoScriptMetaOrder);
  }


  public void GetSimpleMoveCloserOrder()
  {
    int closestCharIndexInList = -1;
    int closestPathIndexInList = -1;
    int closestCharPathCount = 99;
    List<MovementPath> movePathList = new List<MovementPath>();
    CharacterMainScript enemyTarget = null;

    // j counts only the stored non-null paths, so it indexes movePathList while i indexes the
    // player list.
    int j = 0;
    for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
    {
      if (battleControlScript.playerTeamList[i].isCombatCapable)
      {
        MovementPath tempPath = RequestPathTo(battleControlScript.playerTeamList[i].currentTilePosition, true, true, false);

        if (tempPath != null)
        {
          movePathList.Add(tempPath);

          if (tempPath.movementCostList[0] < closestCharPathCount)
          {
            closestCharIndexInList = i;
            closestPathIndexInList = j;
            closestCharPathCount = tempPath.movementCostList[0];
          }

          j++;
        }

      }
    }
    if (closestCharIndexInList != -1)
    {
      enemyTarget = battleControlScript.playerTeamList[closestCharIndexInList];
      MovementPath thisMovePath = movePathList[closestPathIndexInList];

      if (thisMovePath != null)
      {
        // This picks the path tile at Count minus current AP. Example: a 12 tile path with 8 AP
        // gives index 4. A negative index, where AP exceeds the path length, generates nothing.
        int positionInPath = thisMovePath.tileGridPositionList.Count - characterMainScript.charContainer.actionPointsCurrent;

        if (positionInPath > -1)
        {
          Vector2 positionAfterMaxMove = thisMovePath.tileGridPositionList[positionInPath];

          List<Vector2> adjacentTiles = battleControlScript.GetSurroundingTiles(positionAfterMaxMove, 1, false, false, true, true);

          float movementCloserTileRangedCover = 0;
          float movementCloserAvgDistanceToEnemies = 0;

          for (int k = 0; k < adjacentTiles.Count; k++)
          {
            MovementPath movePathToPositionAfterMaxMove = RequestPathTo(adjacentTiles[k], false, false, false);

            Item thisCharRangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];

            if (movePathToPositionAfterMaxMove != null)
            {

              Order moveOrder = new Order(0, enemyTarget.currentTilePosition, 0, 0, enemyTarget, movePathToPositionAfterMaxMove, null, movePathToPositionAfterMaxMove.movementCostList[0]);

              List<Order> moveCloserNewOrderList = new List<Order>();

              moveCloserNewOrderList.Add(moveOrder);

              Vector2 evaluationTile;
              evaluationTile = movePathToPositionAfterMaxMove.tileGridPositionList[0];

              movementCloserTileRangedCover = GetTileProtectionFromRangedAttacks(evaluationTile);
              movementCloserAvgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(evaluationTile);

              // The rating grows with path length. Example: damage 30 × 0.08 = 2.4, plus 10 steps
              // × 0.02 = 0.2, gives 2.6.
              float thisRangedDamage = thisCharRangedWeapon.damage * ratioOfRangedDamageUsedForMoveCloserCalc + (movePathToPositionAfterMaxMove.movementCostList.Count) * 0.02f;

              MetaOrder tempMetaOrder = new MetaOrder(moveCloserNewOrderList, thisRangedDamage, 0, 0, movementCloserTileRangedCover, movementCloserAvgDistanceToEnemies, 0, 0, 0);

              metaOrderList.Add(tempMetaOrder);
            }
          }
        }
      }
    }
  }

  IEnumerator GetMovementDirectionToFromEnemies(bool getDirectionToGetCloserIn)
  {
    int apSampleStep = 2;

    Vector2 currentGridPos = characterMainScript.currentTilePosition;
    int characterAP = characterMainScript.charContainer.actionPointsCurrent;

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Method called. Current grid pos: " + currentGridPos + " character AP: " + characterAP); }

    // The eight neighbour offsets in rotational order from (0, -1). The list index is the
    // direction number used in the logs.
    List<Vector2> gridTranslations = new List<Vector2>();
    // direction 0
    gridTranslations.Add(new Vector2((0), (-1)));
    // direction 1
    gridTranslations.Add(new Vector2((1), (-1)));
    // direction 2
    gridTranslations.Add(new Vector2((1), (0)));
    // direction 3
    gridTranslations.Add(new Vector2((1), (1)));
    // direction 4
    gridTranslations.Add(new Vector2((0), (1)));
    // direction 5
    gridTranslations.Add(new Vector2((-1), (1)));
    //direction 6
    gridTranslations.Add(new Vector2((-1), (0)));
    // direction 7
    gridTranslations.Add(new Vector2((-1), (-1)));

    float currentAVGDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(characterMainScript.currentTile.tileGridPosition);

    List<float> avgEnemyDistanceInDirectionList = new List<float>();
    for (int i = 0; i < 8; i++)
    {
      Vector2 sampleGridPos = currentGridPos + gridTranslations[i] * apSampleStep;

      if (battleControlScript.mapDataScript.CheckIfTileIsWithinBounds(sampleGridPos))
      {
        avgEnemyDistanceInDirectionList.Add(battleControlScript.GetAverageTileDistanceToEnemies(sampleGridPos));
      }
      else
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Tile: " + sampleGridPos + " is not in bounds. Direction" + i + "set to current value"); }
        // An out of bounds direction reuses the current distance. Because the comparisons are
        // strict, it can never be chosen.
        avgEnemyDistanceInDirectionList.Add(currentAVGDistanceToEnemies);
      }
    }

    // determine position of lowest and 2nd lowest avg enemy distance directions
    if (getDirectionToGetCloserIn)
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Trying to reduce distance to enemies"); }

      int lowestAVGDistanceDirection = -1;
      float lowestAVGDistanceValue = currentAVGDistanceToEnemies;
      int secondLowestAVGDistanceDirection = -1;
      float secondLowestAVGDistanceValue = currentAVGDistanceToEnemies;

      for (int i = 0; i < avgEnemyDistanceInDirectionList.Count; i++)
      {
        if (avgEnemyDistanceInDirectionList[i] < lowestAVGDistanceValue)
        {
          secondLowestAVGDistanceDirection = lowestAVGDistanceDirection;
          secondLowestAVGDistanceValue = lowestAVGDistanceValue;

          lowestAVGDistanceValue = avgEnemyDistanceInDirectionList[i];
          lowestAVGDistanceDirection = i;
        }
        else if (avgEnemyDistanceInDirectionList[i] < secondLowestAVGDistanceValue)
        {
          secondLowestAVGDistanceValue = avgEnemyDistanceInDirectionList[i];
          secondLowestAVGDistanceDirection = i;
        }
      }


      if (lowestAVGDistanceDirection != -1)
      {
        List<int> moveCloserDirections = new List<int>();
        moveCloserDirections.Add(lowestAVGDistanceDirection);
        moveCloserDirections.Add(secondLowestAVGDistanceDirection);


        List<bool> continueSearchingDirections = new List<bool>();
        continueSearchingDirections.Add(true);
        continueSearchingDirections.Add(true);

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Lowest value: " + lowestAVGDistanceValue + " lowest direction: " + lowestAVGDistanceDirection + " 2nd value: " + secondLowestAVGDistanceValue + " 2nd direction: " + secondLowestAVGDistanceDirection); }

        // remove second best direction if its direction doesn't exist
        if (secondLowestAVGDistanceDirection == -1)
        {
          // With only one improving direction, the second slot is removed from both parallel lists
          // together so their indexes keep matching.
          moveCloserDirections.RemoveAt(1);
          continueSearchingDirections.RemoveAt(1);
        }

        // check if movement could bring char to optimal distance - move maxMoves will be set to optimal distance if character has enough ap, or just one ap associated with moving as way to get the closest possible
        int requiredMovesForOptimalDistance = (int)(currentAVGDistanceToEnemies - optimalAvgEnemyDistance);
        // The cast truncates. Example: 10.7 - 6 = 4.7 gives 4 moves.
        int maxMoves = requiredMovesForOptimalDistance;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. cuurent avg enemy dist: " + currentAVGDistanceToEnemies + " optimal: " + optimalAvgEnemyDistance + " req moves: " + requiredMovesForOptimalDistance); }

        if (requiredMovesForOptimalDistance > characterAP + 1)
        {
          // When the distance needs more than AP plus one moves, the sample distance is AP minus
          // 2.
          maxMoves = characterAP - 2; // - 2 here as other ap could be used to fire and ensure leftover ap
        }

        // sample down the best and 2nd best direction until an unoccupied and walkable tile is found in one direction
        bool searchForMovesCloserToEnemy = true;

        while (searchForMovesCloserToEnemy)
        {
          // Stage 1: Get a single possible movement position from direction(s)
          for (int i = 0; i < moveCloserDirections.Count; i++)
          {
            if (continueSearchingDirections[i])
            {
              Vector2 moveCloserSampleGridPosition = currentGridPos + maxMoves * gridTranslations[moveCloserDirections[i]];

              if (battleControlScript.mapDataScript.CheckIfTileIsWithinBounds(moveCloserSampleGridPosition))
              {
                int sampleXPos = (int)moveCloserSampleGridPosition.x;
                int sampleYPos = (int)moveCloserSampleGridPosition.y;

                if (!(battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isOccupied) && battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isWalkable)
                {
                  continueSearchingDirections[i] = false;

                  // Need to check if a valid path can be OBTAINED to here and how many valid surrounded tiles it has
                  List<Vector2> moveCloserSurroundingTiles = battleControlScript.GetSurroundingTiles(moveCloserSampleGridPosition, 2, false, false, true, true);

                  if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Found tile " + moveCloserSampleGridPosition + " for direction " + i + " no valid surrounding tiles: " + moveCloserSurroundingTiles.Count); }

                  for (int j = 0; j < moveCloserSurroundingTiles.Count; j++)
                  {
                    GetMoveMetaOrder(moveCloserSampleGridPosition, true, true, true);
                    yield return new WaitForEndOfFrame();
                  }
                }
              }
            }

            bool stopSeachingForTiles = true; // means no directions have had possible movements found
            for (int j = 0; j < continueSearchingDirections.Count; j++)
            {
              if (continueSearchingDirections[j])
              {
                stopSeachingForTiles = false;
              }
            }

            if (stopSeachingForTiles)
            {
              searchForMovesCloserToEnemy = false;
            }

            yield return new WaitForEndOfFrame();
          }
        }
      }


    }
    else // Find position to move further from enemies
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Trying to increase distance to enemies"); }
      int highestAVGDistanceDirection = -1;
      float highestAVGDistanceValue = currentAVGDistanceToEnemies;
      int secondHighestAVGDistanceDirection = -1;
      float secondHighestAVGDistanceValue = currentAVGDistanceToEnemies;

      for (int i = 0; i < avgEnemyDistanceInDirectionList.Count; i++)
      {
        if (avgEnemyDistanceInDirectionList[i] > highestAVGDistanceValue)
        {
          secondHighestAVGDistanceDirection = highestAVGDistanceDirection;
          secondHighestAVGDistanceValue = highestAVGDistanceValue;

          highestAVGDistanceValue = avgEnemyDistanceInDirectionList[i];
          highestAVGDistanceDirection = i;
        }
        else if (avgEnemyDistanceInDirectionList[i] > secondHighestAVGDistanceValue)
        {
          secondHighestAVGDistanceValue = avgEnemyDistanceInDirectionList[i];
          secondHighestAVGDistanceDirection = i;
        }
      }

      if (highestAVGDistanceDirection != -1)
      {
        List<int> moveAwayDirections = new List<int>();
        moveAwayDirections.Add(highestAVGDistanceDirection);
        moveAwayDirections.Add(secondHighestAVGDistanceDirection);


        List<bool> continueSearchingDirections = new List<bool>();
        continueSearchingDirections.Add(true);
        continueSearchingDirections.Add(true);

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Lowest value: " + highestAVGDistanceValue + " lowest direction: " + highestAVGDistanceDirection + " 2nd value: " + secondHighestAVGDistanceValue + " 2nd direction: " + secondHighestAVGDistanceDirection); }

        // remove second best direction if its direction doesn't exist
        if (secondHighestAVGDistanceDirection == -1)
        {
          moveAwayDirections.RemoveAt(1);
          continueSearchingDirections.RemoveAt(1);
        }

        // check if movement could bring char to optimal distance - move maxMoves will be set to optimal distance if character has enough ap, or just one ap associated with moving as way to get the closest possible
        int requiredMovesForOptimalDistance = (int)(currentAVGDistanceToEnemies - optimalAvgEnemyDistance);
        int maxMoves = requiredMovesForOptimalDistance;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. cuurent avg enemy dist: " + currentAVGDistanceToEnemies + " optimal: " + optimalAvgEnemyDistance + " req moves: " + requiredMovesForOptimalDistance); }

        if (requiredMovesForOptimalDistance > characterAP + 1)
        {
          maxMoves = characterAP - 2; // - 2 here as other ap could be used to fire and ensure leftover ap
        }

        // sample down the best and 2nd best direction until an unoccupied and walkable tile is found in one direction
        bool searchForMovesCloserToEnemy = true;

        while (searchForMovesCloserToEnemy)
        {
          // Stage 1: Get a single possible movement position from direction(s)
          for (int i = 0; i < moveAwayDirections.Count; i++)
          {
            if (continueSearchingDirections[i])
            {
              Vector2 moveCloserSampleGridPosition = currentGridPos + maxMoves * gridTranslations[moveAwayDirections[i]];

              if (battleControlScript.mapDataScript.CheckIfTileIsWithinBounds(moveCloserSampleGridPosition))
              {
                int sampleXPos = (int)moveCloserSampleGridPosition.x;
                int sampleYPos = (int)moveCloserSampleGridPosition.y;

                if (!(battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isOccupied) && battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isWalkable)
                {
                  continueSearchingDirections[i] = false;

                  // Need to check if a valid path can be OBTAINED to here and how many valid surrounded tiles it has
                  List<Vector2> moveCloserSurroundingTiles = battleControlScript.GetSurroundingTiles(moveCloserSampleGridPosition, 2, false, false, true, true);

                  if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMovementDirectionToFromEnemies. Found tile " + moveCloserSampleGridPosition + " for direction " + i + " no valid surrounding tiles: " + moveCloserSurroundingTiles.Count); }

                  for (int j = 0; j < moveCloserSurroundingTiles.Count; j++)
                  {
                    GetMoveMetaOrder(moveCloserSampleGridPosition, true, true, true);
                    yield return new WaitForEndOfFrame();
                  }
                }
              }
            }

            bool stopSeachingForTiles = true; // means no directions have had possible movements found
            for (int j = 0; j < continueSearchingDirections.Count; j++)
            {
              if (continueSearchingDirections[j])
              {
                stopSeachingForTiles = false;
              }
            }

            if (stopSeachingForTiles)
            {
              searchForMovesCloserToEnemy = false;
            }

            yield return new WaitForEndOfFrame();
          }
        }
      }
    }


    // after all orders for this category of actions are found, execute the next
    if (hasThrownWeapon && !battleControlScript.isDuel)
    {
      StartCoroutine(GetThrownWeaponOrders());
    }
    else
    {
      ScoreAndChooseMetaOrder();
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Coroutine complete"); }
  }

  IEnumerator SampleClearLOSToTargetForFlanking()
  {
    int apSampleStep = 0;

    Vector2 currentGridPos = characterMainScript.currentTilePosition;
    int characterAP = characterMainScript.charContainer.actionPointsCurrent;

    Item thisCharRangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Method called. Current grid pos: " + currentGridPos + " character AP: " + characterAP); }

    List<Vector2> gridTranslations = new List<Vector2>();
    // direction 0
    gridTranslations.Add(new Vector2((0), (-1)));
    // direction 1
    gridTranslations.Add(new Vector2((1), (-1)));
    // direction 2
    gridTranslations.Add(new Vector2((1), (0)));
    // direction 3
    gridTranslations.Add(new Vector2((1), (1)));
    // direction 4
    gridTranslations.Add(new Vector2((0), (1)));
    // direction 5
    gridTranslations.Add(new Vector2((-1), (1)));
    //direction 6
    gridTranslations.Add(new Vector2((-1), (0)));
    // direction 7
    gridTranslations.Add(new Vector2((-1), (-1)));

    List<bool> continueSearchingInDirection = new List<bool>();
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);
    continueSearchingInDirection.Add(true);

    bool continueSampling = true;

    // Sampling steps out 2, 4, 6... tiles in each of the eight directions while the step does not
    // exceed current AP.
    while (continueSampling)
    {
      apSampleStep += 2;

      if (apSampleStep <= characterAP)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToEnemy. Sample step: (" + apSampleStep + ")  is less than/equal to char AP: (" + characterAP + ")"); }

        for (int i = 0; i < 8; i++)
        {
          if (continueSearchingInDirection[i])
          {
            Vector2 sampleGridPos = currentGridPos + gridTranslations[i] * apSampleStep;

            // if tile is in bounds
            if (battleControlScript.mapDataScript.CheckIfTileIsWithinBounds(sampleGridPos))
            {
              int sampleXPos = (int)sampleGridPos.x;
              int sampleYPos = (int)sampleGridPos.y;

              // if tile is unoccupied & walkable
              if (!(battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isOccupied) && battleControlScript.mapDataScript.tileDataArray[sampleXPos, sampleYPos].isWalkable)
              {
                // if tile has LOS to any player team member
                for (int j = 0; j < battleControlScript.playerTeamList.Count; j++)
                {
                  if (battleControlScript.playerTeamList[j].isCombatCapable)
                  {
                    if (battleControlScript.CheckIfClearLOS(sampleGridPos, battleControlScript.playerTeamList[j]))
                    {
                      // Once a direction has produced a LOS tile it is not sampled again.
                      continueSearchingInDirection[i] = false;

                      // Check has path & get path AP value
                      MovementPath flankingPath = null;

                      flankingPath = RequestPathTo(sampleGridPos, true, false, false);

                      if (flankingPath != null)
                      {
                        int pathAP = flankingPath.movementCostList[0];

                        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Found path to sampled flanking position. Path AP: " + pathAP); }

                        // if has enough ap to reach full position - get orders by moving on to position and checking around it
                        if (characterAP >= flankingPath.movementCostList[0])
                        {
                          List<Vector2> losTileAdjacentTiles = battleControlScript.GetSurroundingTiles(sampleGridPos, 1, false, false, true, true);

                          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Direction: " + i + " number of adjacent tiles" + losTileAdjacentTiles.Count); }

                          for (int k = 0; k < losTileAdjacentTiles.Count; k++)
                          {
                            GetFlankingMetaOrder(battleControlScript.playerTeamList[j], losTileAdjacentTiles[k], true, thisCharRangedWeapon, true, true, true, false);
                            yield return new WaitForEndOfFrame();
                          }
                        }
                        else // if not, get orders to reach a tile that they do have enough AP to reach (but which will be in the right general direction to reach the target tile next turn)
                        {
                          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Not enough AP to reach flanking position"); }

                          // get the furthest path position that can be reached while keeping 2 AP in reserve
                          int moveAP = characterAP - 2;

                          // Two AP are kept back. With 2 AP or fewer no partial flanking move is
                          // generated.
                          if (moveAP > 0)
                          {
                            Vector2 targetPathTile = new Vector2(-1, -1);

                            // Path lists run from the destination at index 0 back towards the
                            // start, with costs falling along the way. The first entry whose cost
                            // fits is therefore the furthest reachable tile.
                            for (int k = 0; k < flankingPath.movementCostList.Count; k++)
                            {
                              if (flankingPath.movementCostList[k] <= moveAP)
                              {
                                targetPathTile = flankingPath.tileGridPositionList[k];
                                break;
                              }
                            }


                            // check positions around this path tile to see if any can result in a rangedAttackLOS position
                            List<Vector2> losTileAdjacentTiles = battleControlScript.GetSurroundingTiles(targetPathTile, 2, false, false, true, true);

                            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Target tile: " + targetPathTile + " move AP: " + moveAP); }
                            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Number of tiles surrounding flanking tile found: " + losTileAdjacentTiles); }
                            for (int k = 0; k < losTileAdjacentTiles.Count; k++)
                            {
                              GetFlankingMetaOrder(battleControlScript.playerTeamList[j], losTileAdjacentTiles[k], false, thisCharRangedWeapon, true, true, true, false);
                              yield return new WaitForEndOfFrame();
                            }
                          }
                        }

                      }

                      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Method called. Current grid: " + currentGridPos + " Sample grid pos: " + sampleGridPos + " LOS to " + battleControlScript.playerTeamList[j].charContainer.characterName); }
                      // Finding a tile with LOS stops further steps, but the break only leaves the
                      // player loop. Other directions at the same step are still sampled and may
                      // add orders too.
                      continueSampling = false;
                      break;
                    }
                  }
                }
              }
            }
            else
            {
              if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Tile: " + sampleGridPos + " is not in bounds. No longer sampling in direction: " + i); }
              // An out of bounds sample ends that direction for good, since larger steps only go
              // further out.
              continueSearchingInDirection[i] = false;
            }
          }

          // check all directions
          bool stopSamplingDueToAllDirectionsCovered = true;
          // Stop once every direction is finished. Otherwise the next step is sampled, until it
          // would exceed AP.
          for (int j = 0; j < continueSearchingInDirection.Count; j++)
          {
            if (continueSearchingInDirection[j])
            {
              stopSamplingDueToAllDirectionsCovered = false;
            }
          }

          if (stopSamplingDueToAllDirectionsCovered)
          {
            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. All directions have been covered. Stopping sampling"); }
            continueSampling = false;
          }
        }
      }
      else
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToEnemy. Sample step: (" + apSampleStep + ")  is greater than  char AP: (" + characterAP + ")"); }
        continueSampling = false;
      }
    }

    yield return new WaitForEndOfFrame();

    if (hasThrownWeapon && !battleControlScript.isDuel)
    {
      StartCoroutine(GetThrownWeaponOrders());
    }
    else
    {
      ScoreAndChooseMetaOrder();
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.SampleClearLOSToTargetForFlanking. Coroutine complete"); }

  }

  // Adds a metaorder to move to the given position if the character has enough ap to reach it this turn, with a reload order where possible
  public void GetMoveMetaOrder(Vector2 attackerPositionIn, bool factorInCoverIn, bool includeAvgDistanceToEnemiesIn, bool includePathDistanceToNearestEnemyIn)
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetMoveMetaOrder.. Method called."); }

    bool isValidOrder = true;
    int characterAP = characterMainScript.charContainer.actionPointsCurrent;

    Item rangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];

    // Check if move path fails due to not enough AP
    MovementPath thisMovePathToAttackPosition = null;
    thisMovePathToAttackPosition = RequestPathTo(attackerPositionIn, true, false, false);

    if (thisMovePathToAttackPosition != null)
    {
      if (thisMovePathToAttackPosition.movementCostList[0] > characterAP)
      {
        isValidOrder = false;
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetMoveMetaOrder. Tile " + attackerPositionIn + " cannot be reached with character AP (" + characterAP + ") This meta order isn't valid"); }
      }
    }
    else
    {
      isValidOrder = false;
    }

    // List to store all the orders executed
    if (isValidOrder)
    {
      List<Order> newOrderList = new List<Order>();

      float tilerangedCoverRating = 0;

      float avgDistanceToEnemies = 0;


      if (factorInCoverIn)
      {
        tilerangedCoverRating = GetTileProtectionFromRangedAttacks(attackerPositionIn);
      }

      if (includeAvgDistanceToEnemiesIn)
      {
        avgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(attackerPositionIn);
      }

      // The reload added below costs AP but is not counted in this meta order's cost.
      Order moveOrder = new Order(0, attackerPositionIn, -1, -1, characterMainScript, thisMovePathToAttackPosition, null, thisMovePathToAttackPosition.movementCostList[0]);
      newOrderList.Add(moveOrder);

      // Get ranged damage rating for this position
      float rangedDamageRating = rangedWeapon.damage * ratioOfRangedDamageUsedForMoveCloserCalc;

      // Add a reload order if the weapon is not full and there is enough AP left after the move
      if (rangedWeapon.currentClip < rangedWeapon.clipCapacity && characterAP >= (thisMovePathToAttackPosition.movementCostList[0] + rangedWeapon.reloadAP))
      {
        Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, rangedWeaponList[0], -1, characterMainScript, null, null, rangedWeapon.reloadAP);
        newOrderList.Add(reloadOrder);
      }

      // Only the movement cost is counted here, not the reload cost
      int overallAPCost = newOrderList[0].orderAPCost;

      MetaOrder rangedMetaOrder = new MetaOrder(newOrderList, rangedDamageRating, 1, 0, tilerangedCoverRating, avgDistanceToEnemies, 0, 0, overallAPCost);

      metaOrderList.Add(rangedMetaOrder);

      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetMoveMetaOrder. Meta Order Added"); }
    }
    else
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetMoveMetaOrder. Flanking order not valid"); }
    }
  }

  public void GetFlankingMetaOrder(CharacterMainScript defenderScript, Vector2 attackerPositionIn, bool canMoveToFlankPositionIn, Item rangedWeaponIn, bool factorInCoverIn, bool includeAvgDistanceToEnemiesIn, bool includePathDistanceToNearestEnemyIn, bool includeDefenderHealthRatingIn)
  {

    bool isValidOrder = true;
    // Flanking attacks always use the weapon's first use mode.
    int firstAttackAPCost = rangedWeaponIn.useModes[0].apCost;
    bool isFirstAttackPlusMoveOrder = false;
    int characterAP = characterMainScript.charContainer.actionPointsCurrent;

    // Obviously if the character cannot move to the flanking position, there is no LOS to the target tile - so we don't need to check this
    if (canMoveToFlankPositionIn)
    {
      // Check LOS /  moveLOS mismatch. If so then treat as an invalid move
      if (!(battleControlScript.CheckIfClearLOS(attackerPositionIn, defenderScript)))
      {
        // LOS is only required when the character can reach the flanking tile this turn.
        isValidOrder = false;
      }
    }

    // Check if move path fails due to not enough AP
    MovementPath thisMovePathToAttackPosition = null;
    thisMovePathToAttackPosition = RequestPathTo(attackerPositionIn, true, false, false);

    if (isValidOrder && thisMovePathToAttackPosition != null)
    {
      if (thisMovePathToAttackPosition.movementCostList[0] > characterAP)
      {
        isValidOrder = false;
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetFlankingMetaOrder. Tile " + attackerPositionIn + " cannot be reached with character AP (" + characterAP + ") This meta order isn't valid"); }
      }
      else if ((thisMovePathToAttackPosition.movementCostList[0] + firstAttackAPCost) <= characterAP)
      {
        // A fire order is added when the move plus one attack fits in current AP.
        isFirstAttackPlusMoveOrder = true;
      }
    }
    else
    {
      isValidOrder = false;
    }

    // List to store all the orders executed
    if (isValidOrder)
    {
      List<Order> newOrderList = new List<Order>();

      float tilerangedCoverRating = 0;

      float avgDistanceToEnemies = 0;

      float defenderHealthRating = 0;

      if (factorInCoverIn)
      {
        tilerangedCoverRating = GetTileProtectionFromRangedAttacks(attackerPositionIn);
      }

      if (includeAvgDistanceToEnemiesIn)
      {
        avgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(attackerPositionIn);
      }

      if (includeDefenderHealthRatingIn)
      {
        defenderHealthRating = battleControlScript.GetCharacterHealthRating(defenderScript);
      }

      Order moveOrder = new Order(0, attackerPositionIn, -1, -1, defenderScript, thisMovePathToAttackPosition, null, thisMovePathToAttackPosition.movementCostList[0]);
      newOrderList.Add(moveOrder);

      // Get ranged damage rating score for this order.  Because without firing orders it would not be possible to distinguish between leftover ap and move ap in RecalulateBestMoveActionOrder, as leftoverAP only counts for orders with rangedDamage
      float rangedDamageRating = rangedWeaponIn.damage * ratioOfRangedDamageUsedForMoveCloserCalc + (thisMovePathToAttackPosition.movementCostList.Count) * 0.02f;

      // If the character can move  and fire, add a new order & increase damage rating score by expected damage from first attack
      if (isFirstAttackPlusMoveOrder && canMoveToFlankPositionIn)
      {
        Order fireOrder = new Order(2, defenderScript.currentTilePosition, rangedWeaponList[0], 0, defenderScript, null, null, firstAttackAPCost);
        newOrderList.Add(fireOrder);
        // The attack is predicted from the flanking tile, since it fires after the move.
        rangedDamageRating += PredictRangedDamage(defenderScript, attackerPositionIn, 0, rangedWeaponIn, 0);
      }
      // Otherwise, add a reload order if possible
      else if (rangedWeaponIn.currentClip < rangedWeaponIn.clipCapacity && characterAP >= (thisMovePathToAttackPosition.movementCostList[0] + rangedWeaponIn.reloadAP))
      {
        // When no attack fits, a reload is added if the clip is not full and AP covers move plus
        // reload.
        Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, rangedWeaponList[0], -1, characterMainScript, null, null, rangedWeaponIn.reloadAP);
        newOrderList.Add(reloadOrder);
      }

      int overallAPCost = 0;

      for (int i = 0; i < newOrderList.Count; i++)
      {
        overallAPCost += newOrderList[i].orderAPCost;
      }

      MetaOrder rangedMetaOrder = new MetaOrder(newOrderList, rangedDamageRating, 0, 0, tilerangedCoverRating, avgDistanceToEnemies, 0, defenderHealthRating, overallAPCost);

      metaOrderList.Add(rangedMetaOrder);
    }
    else
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetFlankingMetaOrder. Flanking order not valid"); }
    }
  }

  /// <summary>
  /// When the character would remain in place - this scores the action to reload or hold position if already loaded and as such holds ap
  /// </summary>
  public void GetHoldPositionMetaOrder()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetHoldPositionMetaOrder. method called"); }
    int weaponPositionInCharList = rangedWeaponList[0];
    Item thisGun = characterMainScript.charContainer.charSelectedItemsList[weaponPositionInCharList];

    List<Order> holdPositionNewOrderList = new List<Order>();

    if (thisGun.currentClip < thisGun.clipCapacity)
    {
      Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, weaponPositionInCharList, -1, characterMainScript, null, null, characterMainScript.charContainer.charSelectedItemsList[weaponPositionInCharList].reloadAP);
      holdPositionNewOrderList.Add(reloadOrder);
    }

    // A hold costs no AP, so a hold meta order's total cost is 0 and the rollover term counts all
    // current AP.
    Order holdOrder = new Order(6, characterMainScript.currentTile.tileGridPosition, 0, 0, null, null, null, 0);
    holdPositionNewOrderList.Add(holdOrder);

    Vector2 nowTilePos = characterMainScript.currentTilePosition;

    // Example: damage 30 gives 0.6. Any crowding result above 0 replaces it with -1.
    float simulatedMovementRating = thisGun.damage * 0.02f;

    // Determine if crowding rules impose a penalty on the score for holding
    int crowdedCheck = characterMainScript.CheckIfCrowded(thisGun, nowTilePos, false, false);

    if (crowdedCheck > 0)
    {
      simulatedMovementRating = -1;
    }

    MetaOrder holdingPositionMetaOrder = new MetaOrder(holdPositionNewOrderList, 0, simulatedMovementRating, 0, GetTileProtectionFromRangedAttacks(nowTilePos), battleControlScript.GetAverageTileDistanceToEnemies(nowTilePos), 0, 0, 0);
    metaOrderList.Add(holdingPositionMetaOrder);

  }



  // Returns the sum of the directional cover difficulty of a tile against shots from every player controlled character
  public float GetTileProtectionFromRangedAttacks(Vector2 thisCharacterTileIn)
  {
    float tileRangedProtectionRating = 0;
    List<float> allShotAngles = new List<float>();

    // Every entry in playerTeamList is counted, whether or not it is combat capable. An empty team
    // gives 0.
    for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
    {
      allShotAngles.Add(battleControlScript.GetShotAngle(battleControlScript.playerTeamList[i].currentTilePosition, thisCharacterTileIn));
    }

    for (int i = 0; i < allShotAngles.Count; i++)
    {
      tileRangedProtectionRating += battleControlScript.GetShotDifficultyFromDirectionalCover(thisCharacterTileIn, allShotAngles[i]);
    }

    return tileRangedProtectionRating;
  }

  /// <summary>
  /// When the only available orders are reload or attack, this clears the meta list and sets a single order to reload
  /// </summary>
  public void ClearMetaOrderListAndGetReloadOrder()
  {
    ClearMetaOrderList();
    int rangedWeaponPositionInCharWeapons = rangedWeaponList[0];

    List<Order> orderList = new List<Order>();
    Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, rangedWeaponPositionInCharWeapons, -1, characterMainScript, null, null, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPositionInCharWeapons].reloadAP);
    orderList.Add(reloadOrder);

    MetaOrder reloadOnlyMeta = new MetaOrder(orderList, 0, 0, 0, 0, 0, 0, 0, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPositionInCharWeapons].reloadAP);
    metaOrderList.Add(reloadOnlyMeta);

    // Scoring is bypassed: the single reload meta is selected and executed directly.
    chosenMetaOrderPosition = 0;
    currentOrderPosition = 0;
    numberOfOrdersInMeta = 1;
    attackAfterMove = false;
    StartCoroutine(ExecuteNextAIOrder());
  }

  /// <summary>
  /// Gets a metaorder combination for a particular position, target player and weapon/use mode combinations
  /// </summary>
  /// <param name="defenderScript">target; if null, the visible player who would take the most damage is chosen</param>
  /// <param name="attackerPositionIn"></param>
  /// <param name="chosenAPDistributionIn"></param>
  /// <param name="factorInCoverIn">if set to TRUE, the order will contain a rangedTileRangedCoverRating score</param>
  /// <param name="includeAvgDistanceToEnemiesIn"></param>
  /// <param name="includePathDistanceToNearestEnemyIn"></param>
  /// <param name="includeDefenderHealthRatingIn"></param>
  public void GetRangedMetaOrder(CharacterMainScript defenderScript, Vector2 attackerPositionIn, APDistributionOption chosenAPDistributionIn, bool factorInCoverIn, bool includeAvgDistanceToEnemiesIn, bool includePathDistanceToNearestEnemyIn, bool includeDefenderHealthRatingIn)
  {
    bool isValidOrder = true;

    // Check if a move is required to reach this position
    bool doesMoveOrderExist = false;
    int rangedWeaponPosition = rangedWeaponList[0];

    Item weaponToUse = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPosition];

    // if move pos isn't equal to current pos
    if (attackerPositionIn != characterMainScript.currentTilePosition)
    {
      doesMoveOrderExist = true;
    }

    // Check if move path fails for reasons (like it has too many ap remaining
    MovementPath movePath = null;

    if (doesMoveOrderExist)
    {
      movePath = RequestPathTo(attackerPositionIn, true, false, false);

      if (movePath != null)
      {
        // The move must fit in the distribution's leftover AP. The attacks are already paid for
        // out of the rest.
        if (movePath.movementCostList[0] > chosenAPDistributionIn.leftoverAP)
        {
          isValidOrder = false;
        }
      }
      else
      {
        isValidOrder = false;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetRangedMetaOrder. Not enough ap to reach firing position. " + attackerPositionIn); }
      }



    }

    if (isValidOrder)
    {
      List<Order> newOrderList = new List<Order>();

      float tilerangedCoverRating = 0;
      float avgDistanceToEnemies = 0;

      float defenderHealthRating = 0;

      if (factorInCoverIn)
      {
        tilerangedCoverRating = GetTileProtectionFromRangedAttacks(attackerPositionIn);
      }

      if (includeAvgDistanceToEnemiesIn)
      {
        avgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(attackerPositionIn);
      }

      if (includeDefenderHealthRatingIn)
      {
        defenderHealthRating = battleControlScript.GetCharacterHealthRating(defenderScript);
      }

      if (doesMoveOrderExist)
      {
        Order moveOrder = new Order(0, attackerPositionIn, -1, -1, defenderScript, movePath, null, movePath.movementCostList[0]);
        newOrderList.Add(moveOrder);
      }


      // if the defender script is null, figure out if a valid defender script can be passed by finding a character with LOS.
      if (defenderScript == null)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetRangedMetaOrder. No defender script has been passed. Searching for enemy to whom most damage can be done"); }

        // look through player team for characters in LOS and find the one who would receive the most damage from this distribution
        float highestDamageRating = 0;
        // With no defender given, the visible combat capable player with the highest predicted
        // damage is picked. The >= comparison gives ties to the later player and allows a target
        // with zero predicted damage.
        int thisPlayerTeamMemberPos = -1;

        float tempDamageCalc = 0;

        float currentDamageRating = 0;
        for (int j = 0; j < battleControlScript.playerTeamList.Count; j++)
        {
          if (battleControlScript.playerTeamList[j].isCombatCapable && battleControlScript.CheckIfClearLOS(attackerPositionIn, battleControlScript.playerTeamList[j]))
          {
            currentDamageRating = 0;

            for (int i = 0; i < chosenAPDistributionIn.selectedUseMode.Count; i++)
            {
              if (chosenAPDistributionIn.selectedUseMode[i] > -1)
              {
                tempDamageCalc = PredictRangedDamage(battleControlScript.playerTeamList[j], attackerPositionIn, 0, weaponToUse, chosenAPDistributionIn.selectedUseMode[i]);
                currentDamageRating += tempDamageCalc;
              }
            }

            if (currentDamageRating >= highestDamageRating)
            {
              highestDamageRating = currentDamageRating;
              thisPlayerTeamMemberPos = j;
            }
          }
        }

        // If no player is visible from this tile, nothing is added, not even the move.
        if (thisPlayerTeamMemberPos > -1)
        {
          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetRangedMetaOrder. highest damage enemy position is: " + thisPlayerTeamMemberPos); }
          for (int i = 0; i < chosenAPDistributionIn.selectedUseMode.Count; i++)
          {
            if (chosenAPDistributionIn.selectedUseMode[i] > -1)
            {
              Order rangedOrder = new Order(2, battleControlScript.playerTeamList[thisPlayerTeamMemberPos].currentTilePosition, rangedWeaponPosition, chosenAPDistributionIn.selectedUseMode[i], battleControlScript.playerTeamList[thisPlayerTeamMemberPos], null, null, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPosition].useModes[chosenAPDistributionIn.selectedUseMode[i]].apCost);
              newOrderList.Add(rangedOrder);
            }
            else if (chosenAPDistributionIn.selectedUseMode[i] == -1)
            {
              // Reloads stay at their place in the distribution, between the attacks they refill
              // for.
              Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, rangedWeaponPosition, -1, characterMainScript, null, null, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPosition].reloadAP);
              newOrderList.Add(reloadOrder);
            }
          }

          int overallAPCost = 0;

          for (int i = 0; i < newOrderList.Count; i++)
          {
            overallAPCost += newOrderList[i].orderAPCost;
          }

          // Counts ranged meta orders added during this planning pass. The cautious path uses a
          // count of zero to switch to flanking.
          rangedOrdersThisTurn++;

          MetaOrder rangedMetaOrder = new MetaOrder(newOrderList, 0, highestDamageRating, 0, tilerangedCoverRating, avgDistanceToEnemies, 0, defenderHealthRating, overallAPCost);

          metaOrderList.Add(rangedMetaOrder);

          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetRangedMetaOrder. Meta Order vs unspecificed target added. Damage rating is: " + highestDamageRating); }

        }
      }
      // here we have a valid defender script
      else if (battleControlScript.CheckIfClearLOS(attackerPositionIn, defenderScript))
      {
        // With a defender given, an order is only added when that defender is visible from the
        // firing tile.
        float damageRating = 0;

        for (int i = 0; i < chosenAPDistributionIn.selectedUseMode.Count; i++)
        {
          if (chosenAPDistributionIn.selectedUseMode[i] > -1)
          {
            Order rangedOrder = new Order(2, defenderScript.currentTilePosition, rangedWeaponPosition, chosenAPDistributionIn.selectedUseMode[i], defenderScript, null, null, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPosition].useModes[chosenAPDistributionIn.selectedUseMode[i]].apCost);
            newOrderList.Add(rangedOrder);

            damageRating += PredictRangedDamage(defenderScript, attackerPositionIn, 0, weaponToUse, chosenAPDistributionIn.selectedUseMode[i]);
          }
          else if (chosenAPDistributionIn.selectedUseMode[i] == -1)
          {
            Order reloadOrder = new Order(5, characterMainScript.currentTilePosition, rangedWeaponPosition, -1, characterMainScript, null, null, characterMainScript.charContainer.charSelectedItemsList[rangedWeaponPosition].reloadAP);
            newOrderList.Add(reloadOrder);
          }
        }

        int overallAPCost = 0;

        for (int i = 0; i < newOrderList.Count; i++)
        {
          overallAPCost += newOrderList[i].orderAPCost;
        }

        rangedOrdersThisTurn++;

        MetaOrder rangedMetaOrder = new MetaOrder(newOrderList, 0, damageRating, 0, tilerangedCoverRating, avgDistanceToEnemies, 0, defenderHealthRating, overallAPCost);

        metaOrderList.Add(rangedMetaOrder);
      }
    }
  }


  public Vector2 GetPosAndAPCostOfHighestAPUseModeForThisRangedWeapon()
  {
    int characterAP = characterMainScript.charContainer.actionPointsCurrent;
    Item rangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];


    // Use modes are scanned from the last to the first. The first mode with no required perk whose
    // AP and ammo are available is returned.
    for (int i = rangedWeapon.useModes.Count - 1; i > -1; i--)
    {
      ItemUseMode currentUseMode = rangedWeapon.useModes[i];
      if (currentUseMode.requisitePerk == -1 && characterAP >= rangedWeapon.useModes[i].apCost && rangedWeapon.CheckIfEnoughAmmoForAttack(i))
      {

        return new Vector2(i, rangedWeapon.useModes[i].apCost);
      }
    }

    // (-1, -1) means no usable mode. The caller then builds no environment object orders.
    return new Vector2(-1, -1);
  }

  public List<APDistributionOption> GetAPDistributionOptions(CharacterMainScript charMainScriptIn, bool getAttackMinusOneDistribution)
  {
    int characterAP = charMainScriptIn.charContainer.actionPointsCurrent;

    List<APDistributionOption> distributionOptionsList = new List<APDistributionOption>();

    Item rangedWeapon = characterMainScript.charContainer.charSelectedItemsList[rangedWeaponList[0]];

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetAPDistributionOptions. Ranged weapon is: " + rangedWeapon.name + " number of fire modes: " + rangedWeapon.useModes.Count + " character ap: " + characterAP); }

    List<int> useModeAPCostList = new List<int>();
    List<int> useModeUsesList = new List<int>();

    // populate the two lists ONLY with use modes that can be afforded with the available ap
    for (int i = 0; i < rangedWeapon.useModes.Count; i++)
    {
      int currentAPCost = rangedWeapon.useModes[i].apCost;

      if (currentAPCost <= characterAP)
      {
        useModeAPCostList.Add(currentAPCost);
        useModeUsesList.Add(rangedWeapon.useModes[i].numberOfUses);
      }
    }

    int apAvailable = 0;
    int currentClip = 0;
    int reloadAPCost = 0;

    bool fullAPDistroCalculated = false;

    for (int i = 0; i < useModeAPCostList.Count; i++)
    {

      // Each pass starts at a different affordable mode, from the last in the list down to the
      // first. One distribution is produced per affordable mode, so the result is empty when no
      // mode is affordable.
      int distributionModeApCostListPos = useModeAPCostList.Count - 1 - i; // start at highest and go down

      apAvailable = characterAP;
      currentClip = rangedWeapon.currentClip; // set a temporary clip that can be edited
      reloadAPCost = rangedWeapon.reloadAP;

      fullAPDistroCalculated = false;

      List<int> currentAPDistribution = new List<int>();

      int numberOfAttacks = 0;

      // Greedy fill for one starting use mode. The clip is checked before each attack. If it is
      // too low, a reload (-1) is inserted when AP allows; otherwise the distribution ends.
      // Example: AP 10, modes costing 3 and 5 AP with 1 and 3 uses, clip 4, reload 2. The result
      // is mode 1, reload, mode 0, with 0 AP left and 2 attacks.
      while (!fullAPDistroCalculated)
      {
        // Reloading check: if not enough clip for next shot, reload if there is AP for it
        if (useModeUsesList[distributionModeApCostListPos] > currentClip)
        {
          if (reloadAPCost <= apAvailable)
          {
            // -1 marks a reload. Callers build reload orders from it and skip it when predicting
            // damage.
            currentAPDistribution.Add(-1); // -1 = reload;
            currentClip = rangedWeapon.clipCapacity;
            apAvailable -= rangedWeapon.reloadAP;

            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetAPDistributionOptions. Adding reload order at pos: " + currentAPDistribution.Count + " AP cost: " + reloadAPCost + " leftover AP: " + apAvailable + "current clip: " + currentClip); }
          }
          else
          {
            fullAPDistroCalculated = true;

            if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetAPDistributionOptions. Distribution complete. No AP for reload"); }
          }

        }
        else
        {
          // If there is enough AP, add the use mode at the selected distribution mode ap cost position (because we are looping through best first, this will always be the highest AP possible use mode)
          if (useModeAPCostList[distributionModeApCostListPos] <= apAvailable)
          {
            // Entries added here are positions in useModeAPCostList, which only holds modes the
            // full AP can pay for.
            currentAPDistribution.Add(distributionModeApCostListPos);
            apAvailable -= useModeAPCostList[distributionModeApCostListPos];
            currentClip -= useModeUsesList[distributionModeApCostListPos]; // Take away uses from the clip with the attack

            numberOfAttacks++;
          }
          else
          {
            // When the current mode is too expensive, drop to the previous entry in the list and
            // retry. The distribution only ends once even the first entry cannot be paid.
            if (distributionModeApCostListPos > 0) // If not, reduce the item type being searched and try again
            {
              distributionModeApCostListPos--;
            }
            // if AP was not enough for even the cheapest option, the distribution is complete
            else
            {
              fullAPDistroCalculated = true;
            }
          }
        }
      }



      // Add a new ap distribution options to the list
      APDistributionOption newDistribution = new APDistributionOption(currentAPDistribution, apAvailable, numberOfAttacks);
      distributionOptionsList.Add(newDistribution);
    }

    // if true, this will match a distribution to contain one less attack than the most potent distribution.  This allow the AI more flexibility around ensuring leftoverAP through the scores on ap leftover post order.  Costs extra though so check performance.
    if (getAttackMinusOneDistribution)
    {
      CheckForAttackMinusOneAPDistributions(distributionOptionsList, rangedWeapon);
    }

    return distributionOptionsList;
  }


  /// <summary>
  /// Takes a pre-generated meta order and ensures that there is an associated apDistributionMetaOrder with 1 attackOrder less (if possible)
  /// </summary>
  /// <param name="distributionOptionsListIn"></param>
  /// <param name="thisRangedWeaponIn"></param>
  public void CheckForAttackMinusOneAPDistributions(List<APDistributionOption> distributionOptionsListIn, Item thisRangedWeaponIn)
  {
    // The count is taken before the loop, so distributions appended here are never reduced a
    // second time.
    int initialDistributionOptionsListCount = distributionOptionsListIn.Count;
    // loop through each apDistro looking for distros with more than a single attack

    for (int i = 0; i < initialDistributionOptionsListCount; i++)
    {
      // Only distributions with two or more attacks get a reduced copy, so a copy always keeps at
      // least one attack.
      if (distributionOptionsListIn[i].numberOfAttacks > 1)
      {
        APDistributionOption attackMinOneDistribution = GetAttackMinusOneAPDistribution(distributionOptionsListIn[i], thisRangedWeaponIn);
        if (attackMinOneDistribution != null)
        {
          distributionOptionsListIn.Add(attackMinOneDistribution);
        }
      }

    }

  }


  public APDistributionOption GetAttackMinusOneAPDistribution(APDistributionOption newApDistributionIn, Item rangedWeaponIn)
  {
    bool foundMostAPAttackInSelectedUseMode = false;
    bool allAttacksExamined = false;

    // Search backwards from the end for the last entry that is an attack rather than a reload
    // (-1).
    int currentAttackSearchPos = newApDistributionIn.selectedUseMode.Count;

    // We need to loop back through the result positions and return the first USE MODE position (anything other than -1 which refers to a reload)
    while (!allAttacksExamined)
    {
      if (currentAttackSearchPos > 0)
      {
        currentAttackSearchPos--;
        if (newApDistributionIn.selectedUseMode[currentAttackSearchPos] > -1)
        {
          foundMostAPAttackInSelectedUseMode = true;
          allAttacksExamined = true;
        }
      }
      else
      {
        allAttacksExamined = true;
      }
    }

    if (foundMostAPAttackInSelectedUseMode)
    {
      // Add the attack AP removed to the existing ap leftover
      int newLeftoverAP = newApDistributionIn.leftoverAP;
      int useModeCost = rangedWeaponIn.useModes[newApDistributionIn.selectedUseMode[currentAttackSearchPos]].apCost;

      // The removed attack's AP is refunded. Example: mode 1, reload, mode 0 with 0 AP left and a
      // mode 0 cost of 3 becomes mode 1, reload with 3 AP left and 1 attack. A trailing reload
      // stays in the copy.
      newLeftoverAP += useModeCost;

      // Copy everey use mode into a list, but skip the found attack pos at currentAttackSearchPos
      List<int> newSelectedUseModeList = new List<int>();
      int newNumberOfAttack = newApDistributionIn.numberOfAttacks - 1;
      for (int i = 0; i < newApDistributionIn.selectedUseMode.Count; i++)
      {
        if (i != currentAttackSearchPos)
        {
          newSelectedUseModeList.Add(newApDistributionIn.selectedUseMode[i]);
        }
      }

      APDistributionOption attackMinusOneNewDistribution = new APDistributionOption(newSelectedUseModeList, newLeftoverAP, newNumberOfAttack);

      return attackMinusOneNewDistribution;
    }
    else
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetAttackMinusOneAPDisribution. Attack order to remove not found"); }
      return null;
    }
  }

  public float PredictRangedDamage(CharacterMainScript targetScriptIn, Vector2 attackTileIn, int distanceModifierIn, Item rangedWeaponIn, int useModeIn)
  {
    float rangedHitPercentage = battleControlScript.GetRangedChanceToHit(characterMainScript, attackTileIn, targetScriptIn, distanceModifierIn, useModeIn, 1f, true, false);

    // GetRangedChanceToHit gives a percentage; the division makes it a 0 to 1 fraction.
    rangedHitPercentage = rangedHitPercentage / 100;

    // Hit chances below the behaviour's minimum are cut to 40%. Example: 0.30 with a minimum of
    // 0.40 gives 0.12, × 3 uses × 20 damage × aggression 1 = 7.2.
    if (rangedHitPercentage < minChanceToHit)
    {
      rangedHitPercentage *= 0.4f;
    }

    float aiAggressionModifierOfTarget = targetScriptIn.aggressionModifier;

    float predictedDamageFromRangedWeapon = rangedHitPercentage * rangedWeaponIn.useModes[useModeIn].numberOfUses * rangedWeaponIn.damage * aiAggressionModifierOfTarget;

    return predictedDamageFromRangedWeapon;
  }

  public void GetMoveCloserOrder()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMoveCloserOrder. Method called."); }
    int nearestOpponentPosition = -1;
    CharacterMainScript nearestOpponentScript = null;
    // Despite the method's wording, the first combat capable player in list order is used, not the
    // closest. The path may run through occupied tiles.
    for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
    {
      if (battleControlScript.playerTeamList[i].isCombatCapable)
      {
        nearestOpponentPosition = i;
        nearestOpponentScript = battleControlScript.playerTeamList[i];
        break;
      }
    }

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMoveCloserOrder. Position of player to move closer to: " + nearestOpponentPosition); }
    if (nearestOpponentPosition != -1)
    {
      MovementPath thisPathToCloserTile = RequestPathTo(battleControlScript.playerTeamList[nearestOpponentPosition].currentTilePosition, true, true, true);

      if (thisPathToCloserTile != null)
      {

        List<Vector2> pathToTestTilesOn = thisPathToCloserTile.tileGridPositionList;

        int currentIndexStartPosition = 0;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMoveCloserOrder. Path not null. Number of elements is tile: " + thisPathToCloserTile.tileGridPositionList.Count); }

        // handle failure to gather at least one path node
        if (characterMainScript.charContainer.actionPointsCurrent + 1 > pathToTestTilesOn.Count)
        {
          currentIndexStartPosition = 0;
        }
        else
        {
          // Start testing this many tiles back from the end of the path. Example: a 15 tile path
          // with 6 AP starts at index 8. When AP plus one covers the whole path, every tile is
          // tried.
          currentIndexStartPosition = pathToTestTilesOn.Count - (characterMainScript.charContainer.actionPointsCurrent + 1);
        }

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMoveCloserOrder. start position is: " + currentIndexStartPosition + " char ap: " + characterMainScript.charContainer.actionPointsCurrent); }


        // The last entry in the path is never tested.
        for (int i = currentIndexStartPosition; i < pathToTestTilesOn.Count - 1; i++)
        {
          MovementPath thisMovePathToAttackPosition = RequestPathTo(pathToTestTilesOn[i], true, true, false);

          if (thisMovePathToAttackPosition != null)
          {
            // Because standard validation for cost per square is set to increase by one per square, we need to manually override it here if it is less than 1 per square as we want a cost for every square
            List<int> reversedList = new List<int>();

            // Costs are rewritten to fall by one per tile towards the start. Example: a 5 tile
            // path becomes 4, 3, 2, 1, 0, so the order's cost at index 0 equals the number of
            // steps.
            for (int j = thisMovePathToAttackPosition.tileGridPositionList.Count - 1; j > -1; j--)
            {
              reversedList.Add(j);
            }

            thisMovePathToAttackPosition.movementCostList = reversedList;

            Order moveOrder = new Order(0, nearestOpponentScript.currentTilePosition, 0, 0, nearestOpponentScript, thisMovePathToAttackPosition, null, thisMovePathToAttackPosition.movementCostList[0]);
            List<Order> newOrderList = new List<Order> { moveOrder };

            // The rating argument of 1 and the zero AP cost give every candidate the same base
            // score. The scorer's distance and rollover terms then separate them.
            MetaOrder moveMetaOrder = new MetaOrder(newOrderList, 1, 0, 0, 0, 0, 0, 0, 0);

            metaOrderList.Add(moveMetaOrder);

          }
        }
      }
    }
  }


  IEnumerator GetMeleeAttackOrderForMaxDamageOpponent(bool isCautiousAI)
  {
    if (characterMainScript.charContainer.faction == 1) // Only get melee orders VS players
    {
      for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
      {
        if (battleControlScript.playerTeamList[i].isCombatCapable)
        {
          // Stage 1

          // Get Default order: Path before attack
          MetaOrder meleePreventFirePathingOrder = GetMeleeMetaOrder(battleControlScript.playerTeamList[i], false, false);
          // Two candidates per player: one path that avoids fire and one that may cross it. The
          // scorer's fire multiplier then weighs the risk.
          if (meleePreventFirePathingOrder != null)
          {
            metaOrderList.Add(meleePreventFirePathingOrder);
          }

          // Get optional order allowing pathing through fire
          MetaOrder meleeAllowFirePathingOrder = GetMeleeMetaOrder(battleControlScript.playerTeamList[i], false, true);
          if (meleeAllowFirePathingOrder != null)
          {
            metaOrderList.Add(meleeAllowFirePathingOrder);
          }

          // Yield per player so path requests are spread over frames.
          yield return null;
        }
      }
    }

    // Stage 2
    GetMeleeOrdersAgainstEnvironmentObjects();

    // after all orders for this category of actions are found, execute the next.  Before this is moved into its own method again, we need to refactor battle control script methods which use CharacterAIScript.ScoreAndChooose() method as this will create reenterancy
    // Stage 3
    if (hasRangedWeapon)
    {
      // This coroutine is the first stage of a chain. Each stage starts the next, and only the
      // last one calls ScoreAndChooseMetaOrder.
      if (isCautiousAI)
      {
        GetSimpleMoveCloserOrder();
        StartCoroutine(GetRangedOrderForCautiousAI());
      }
      else
      {
        StartCoroutine(GetRangedAttackOrderForMaxDamage());
      }
    }
    else if (!hasRangedWeapon && hasThrownWeapon && !battleControlScript.isDuel)
    {
      StartCoroutine(GetThrownWeaponOrders());
    }
    else
    {
      ScoreAndChooseMetaOrder();
    }

    yield return null;
  }

  /// <summary>
  /// Gets a single possible metaorder (complete plan) for attacking a target 
  /// </summary>
  /// <returns>The melee attack order for max damage opponent.</returns>
  /// <param name="targetScriptIn">Target script in.</param>
  /// <param name="populateHealthField">If set to <c>true</c> populate health field.</param>
  /// <param name="allowPathingThroughFire">If set to <c>true</c> allow pathing through fire.</param>
  public MetaOrder GetMeleeMetaOrder(CharacterMainScript targetScriptIn, bool populateHealthField, bool allowPathingThroughFire)
  {
    List<Order> newOrderList = new List<Order>();

    List<int> meleeWeaponsToUse;

    bool isValid = true;

    float tempScore = 0;

    float avgDistanceToEnemies = 0f;
    float tilesRangedCoverLevel = 0f;

    Vector2 tilePositionAfterBothMoves = new Vector2();

    Vector2 defenderTilePosition = targetScriptIn.currentTilePosition;

    bool isMoveOrderRequired = false;

    // See if move order is necessary
    if (battleControlScript.GetTileDistance(characterMainScript.currentTilePosition, defenderTilePosition) > 1)
    {
      // A move is needed when the target is more than one tile away.
      isMoveOrderRequired = true;
    }

    // If a diagonal melee will clip cover, then to prevent clipping, a move is necessary
    if (!isMoveOrderRequired && !(battleControlScript.IsOrthagonalMelee(characterMainScript.currentTilePosition, targetScriptIn.currentTilePosition)) && battleControlScript.IsDiagonalAttackClippingCover(characterMainScript.currentTilePosition, targetScriptIn.currentTilePosition))
    {
      // An adjacent diagonal attack that would clip cover also needs a move.
      isMoveOrderRequired = true;
    }

    int characterAP = characterMainScript.charContainer.actionPointsCurrent;


    // Create a move order if neccessary
    if (isMoveOrderRequired)
    {
      if (!allowPathingThroughFire)
      {
        // path that avoids fire tiles
        MovementPath thisMovePathToAttackPosition = RequestPathTo(defenderTilePosition, true, true, false);
        if (thisMovePathToAttackPosition != null)
        {
          Order moveOrder = new Order(0, defenderTilePosition, 0, 0, targetScriptIn, thisMovePathToAttackPosition, null, thisMovePathToAttackPosition.movementCostList[0]);

          // The end tile is taken using the AP held before the move is paid for. It decides the
          // cover and distance values used in the score.
          tilePositionAfterBothMoves = GetPositionAfterExpendingAllAP(thisMovePathToAttackPosition, characterAP);

          newOrderList.Add(moveOrder);

          characterAP -= thisMovePathToAttackPosition.movementCostList[0];
        }
        else
        {
          isValid = false;
        }
      }
      else
      {
        // path that may pass through fire tiles
        MovementPath thisMovePathToAttackPosition = RequestPathTo(defenderTilePosition, false, true, false);
        if (thisMovePathToAttackPosition != null)
        {
          Order moveOrder = new Order(0, defenderTilePosition, 0, 0, targetScriptIn, thisMovePathToAttackPosition, null, thisMovePathToAttackPosition.movementCostList[0]);
          newOrderList.Add(moveOrder);

          tilePositionAfterBothMoves = GetPositionAfterExpendingAllAP(thisMovePathToAttackPosition, characterAP);

          characterAP -= thisMovePathToAttackPosition.movementCostList[0];

        }
        else
        {
          isValid = false;
        }
      }
    }


    // if there are two melee weapons, we check if the player has enough ap to make two uses with each weapon type instead of spamming the slower one
    if (isValid)
    {
      if (meleeWeaponList.Count > 1)
      {
        // The combination search only runs when the first melee weapon is affordable after the
        // move; otherwise only the move is kept.
        if (characterMainScript.charContainer.charSelectedItemsList[meleeWeaponList[0]].useModes[0].apCost <= characterAP)
        {
          meleeWeaponsToUse = GetMeleeWeaponUseOrderForMaxDamage(characterAP);

          for (int i = 0; i < meleeWeaponsToUse.Count; i++)
          {
            Item thisMeleeWeapon = characterMainScript.charContainer.charSelectedItemsList[meleeWeaponsToUse[i]];
            float meleeDamage = battleControlScript.GetMeleeDamage(characterMainScript, targetScriptIn, thisMeleeWeapon);
            float meleeChanceToHit = battleControlScript.GetMeleeChanceToHit(characterMainScript, targetScriptIn, thisMeleeWeapon, 1, characterMainScript.GetCurrentUseModeCTHModifier(), true) / 100;


            tempScore += meleeDamage * meleeChanceToHit;

            tempScore *= targetScriptIn.aggressionModifier;

            Order thisMeleeOrder = new Order(1, defenderTilePosition, meleeWeaponsToUse[i], 0, targetScriptIn, null, null, characterMainScript.charContainer.charSelectedItemsList[meleeWeaponsToUse[i]].useModes[0].apCost);

            newOrderList.Add(thisMeleeOrder);
          }
        }
      }
      else
      // if there is only a single melee weapon we do this instead
      {
        Item thisMeleeWeapon = characterMainScript.charContainer.charSelectedItemsList[meleeWeaponList[0]];

        // Integer division. Example: 7 AP with a 3 AP weapon gives 2 swings and leaves 1 AP
        // unused.
        int timesToUseMeleeWeaponOnTarget = characterAP / thisMeleeWeapon.useModes[0].apCost;

        float meleeDamage = battleControlScript.GetMeleeDamage(characterMainScript, targetScriptIn, thisMeleeWeapon);

        float meleeChanceToHit = battleControlScript.GetMeleeChanceToHit(characterMainScript, targetScriptIn, thisMeleeWeapon, 1, characterMainScript.GetCurrentUseModeCTHModifier(), true) / 100;

        for (int i = 0; i < timesToUseMeleeWeaponOnTarget; i++)
        {
          Order thisMeleeOrder = new Order(1, defenderTilePosition, 0, 0, targetScriptIn, null, null, characterMainScript.charContainer.charSelectedItemsList[meleeWeaponList[0]].useModes[0].apCost);

          newOrderList.Add(thisMeleeOrder);

          tempScore = timesToUseMeleeWeaponOnTarget * meleeChanceToHit * meleeDamage;

          tempScore *= targetScriptIn.aggressionModifier;
        }
      }

      float defenderHealthRating = 0;

      if (populateHealthField)
      {
        defenderHealthRating = battleControlScript.GetCharacterHealthRating(targetScriptIn);
      }


      int metaOrderAPCost = 0;
      for (int i = 0; i < newOrderList.Count; i++)
      {
        metaOrderAPCost += newOrderList[i].orderAPCost;
      }

      // Because there may not be a move order, use the noMove reuseable variables if this is the case - otherwise calculate again using the final tile
      if (!isMoveOrderRequired)
      {
        // With no move, the reusable no-move values are used, so GetNoMoveReuseableData must have
        // run earlier in this planning pass.
        avgDistanceToEnemies = noMoveAvgDistanceToEnemies;
        tilesRangedCoverLevel = noMoveTileRangedCoverLevel;
      }
      else
      {
        avgDistanceToEnemies = battleControlScript.GetAverageTileDistanceToEnemies(tilePositionAfterBothMoves);
        tilesRangedCoverLevel = GetTileProtectionFromRangedAttacks(tilePositionAfterBothMoves);
      }

      MetaOrder meleeMetaOrder = new MetaOrder(newOrderList, tempScore, 0, 0, tilesRangedCoverLevel, avgDistanceToEnemies, 0, defenderHealthRating, metaOrderAPCost);

      return meleeMetaOrder;

    }

    // Null means no path could be found to the target.
    return null;

  }

  // This method can work out the optimal weapon to use for n amount of ap - first get the combinations

  // Design this to work with only two weapons - too much work otherwise - this algorithm at least should be fairly effecicient
  public List<int> GetMeleeWeaponUseOrderForMaxDamage(int apAvailable)
  {
    // The result holds 0 or 1 for each use, the positions of the two weapons in the
    // meleeWeaponList pair. Two melee weapons are required.
    List<int> newMeleeWeaponUseOrder = new List<int>();

    List<float> weaponDamagePerAPUnitList = new List<float>();
    List<int> weaponAPCostList = new List<int>();

    //populate lists
    for (int i = 0; i < 2; i++) // specifically 2 for this method
    {
      Item thisItem = characterMainScript.charContainer.charSelectedItemsList[meleeWeaponList[i]];
      // The value stored is damage per use plus the character's melee bonus, not damage per AP.
      float itemDamage = thisItem.damage + characterMainScript.charContainer.meleeDamageBonus;
      weaponDamagePerAPUnitList.Add(itemDamage);
      weaponAPCostList.Add(thisItem.useModes[0].apCost);
    }

    // figure out which has the lowest AP cost
    int lowestAPWeaponPosition = 0;
    int highestAPWeaponPosition = 1;

    if (weaponAPCostList[0] > weaponAPCostList[1])
    {
      lowestAPWeaponPosition = 1;
      highestAPWeaponPosition = 0;
    }

    int remainingAP = apAvailable;

    // Every split between the two weapons is tried, from as many uses of the costlier weapon as AP
    // allows down to none, with the remainder filled by the cheaper weapon. Example: AP 7, costs 2
    // and 3, damage 4 and 7 gives 14, 15, 12 and 12. The winner is one costly use and two cheap
    // ones.
    int timesThatLowestWeaponCostUsableAP = apAvailable / weaponAPCostList[lowestAPWeaponPosition];
    int timesThatHighestWeaponCostUsableAP = apAvailable / weaponAPCostList[highestAPWeaponPosition];

    float highestDamageContainer = -1;

    for (int i = 0; i < timesThatLowestWeaponCostUsableAP + 1; i++)
    {
      List<int> checklist = new List<int>();
      remainingAP = apAvailable;
      // Once i exceeds the number of costly uses this goes negative and acts as zero, so the last
      // pass repeats the cheap-only split.
      int timesToUseHighestCost = timesThatHighestWeaponCostUsableAP - i;

      bool gotAllPossibleNoOfAPArrangements = false;

      while (!gotAllPossibleNoOfAPArrangements)
      {
        if (timesToUseHighestCost > 0)
        {
          if (remainingAP >= weaponAPCostList[highestAPWeaponPosition])
          {
            checklist.Add(highestAPWeaponPosition);
            remainingAP -= weaponAPCostList[highestAPWeaponPosition];
            timesToUseHighestCost--;
          }

        }
        else if (remainingAP >= weaponAPCostList[lowestAPWeaponPosition])
        {
          checklist.Add(lowestAPWeaponPosition);
          remainingAP -= weaponAPCostList[lowestAPWeaponPosition];
        }
        else
        {
          gotAllPossibleNoOfAPArrangements = true;
        }
      }

      // Check if this is the most damage combination for this AP cost
      float tempDamage = 0;
      for (int i1 = 0; i1 < checklist.Count; i1++)
      {
        tempDamage += weaponDamagePerAPUnitList[checklist[i1]];
      }

      // The comparison is strict, so on a tie the split with more costly uses is kept.
      if (tempDamage > highestDamageContainer)
      {
        newMeleeWeaponUseOrder = checklist;
        highestDamageContainer = tempDamage;
      }
    }

    return newMeleeWeaponUseOrder;
  }

  /// <summary>
  /// Melee rules indicate that no clipping from corners is allowed, and that to attack a target through a wall they need to be on an adjacent tile with a direct path to them
  /// </summary>
  public void GetMeleeOrdersAgainstEnvironmentObjects()
  {
    InteractableEnvironmentObject thisIEOScript;
    int playersMinusAlliesAdjecentToIEO = 0;
    int tileDistance = 0;
    int totalAP = 0;

    bool isMoveRequired = false;

    if (battleControlScript.ieoManagerScript.interactableObjectsRemain)
    {
      for (int i = 0; i < battleControlScript.ieoManagerScript.ieoScriptList.Count; i++)
      {
        thisIEOScript = battleControlScript.ieoManagerScript.ieoScriptList[i];
        // The character's own ID is passed here, while the ranged version passes -1.
        playersMinusAlliesAdjecentToIEO = thisIEOScript.GetEnemiesMinusAlliesAdjacentToEnvironmentObject(characterMainScript.characterID);
        isMoveRequired = false;

        if (playersMinusAlliesAdjecentToIEO > 0)
        {
          if (battleControlScript.GetTileDistance(characterMainScript.currentTilePosition, thisIEOScript.tileGridPosition) > 1)
          {
            isMoveRequired = true;
          }

          // If a diagonal melee will clip cover, then to prevent clipping, a move is necessary
          if (!isMoveRequired && !(battleControlScript.IsOrthagonalMelee(characterMainScript.currentTilePosition, thisIEOScript.tileGridPosition)) && battleControlScript.IsDiagonalAttackClippingCover(characterMainScript.currentTilePosition, thisIEOScript.tileGridPosition))
          {
            isMoveRequired = true;
          }

          if (isMoveRequired)
          {
            // path that avoids fire tiles
            MovementPath movePathToIEONonClip = RequestPathTo(thisIEOScript.tileGridPosition, true, true, false);
            if (movePathToIEONonClip != null)
            {
              tileDistance = movePathToIEONonClip.movementCostList[0];
              // before we allow the order to be generated, we need to check if first the AI has enough AP to move to a position, attack the IEO, and then move out of blast range to avoid it taking damage.  4 AP is reserved for attacking and escaping.
              int escapeBlastAPCost = 4;
              totalAP = tileDistance + escapeBlastAPCost;

              // Path cost plus 4 AP is required: 3 for the attack, with the rest reserved for
              // stepping out of blast range. Example: a 5 AP path needs 9.
              if (characterMainScript.charContainer.actionPointsCurrent >= totalAP)
              {
                if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeOrdersAgainstEnvironmentObject. Move Req. Enough AP. Current AP: " + characterMainScript.charContainer.actionPointsCurrent + " total: " + totalAP + "path cost " + tileDistance + " attack & escape AP: " + escapeBlastAPCost); }
                GetMeleeMetaOrderAgainstEnvironmentObject(thisIEOScript, movePathToIEONonClip, playersMinusAlliesAdjecentToIEO, totalAP, true);
              }
              else if (characterMainScript.charContainer.actionPointsCurrent >= tileDistance + 3 && characterMainScript.charContainer.gangNo == 1)
              {
                // Gang 1 characters may still take the order with 3 AP beyond the path. The escape
                // move is then left out.
                GetMeleeMetaOrderAgainstEnvironmentObject(thisIEOScript, movePathToIEONonClip, playersMinusAlliesAdjecentToIEO, tileDistance + 3, false);
              }
              else
              {
                if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeOrdersAgainstEnvironmentObject. Move Req. Not Enough AP. Current AP: " + characterMainScript.charContainer.actionPointsCurrent + " total: " + totalAP + "path cost " + tileDistance + " attack & escape AP: " + escapeBlastAPCost); }
              }
            }
          }
          else
          {
            tileDistance = 0;
            int escapeBlastAPCost = 4;
            totalAP = tileDistance + escapeBlastAPCost;

            if (characterMainScript.charContainer.actionPointsCurrent >= totalAP)
            {
              if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeOrdersAgainstEnvironmentObject. No move req. Enough AP. Current AP: " + characterMainScript.charContainer.actionPointsCurrent + " total: " + totalAP + "path cost " + tileDistance + " attack & escape AP: " + escapeBlastAPCost); }
              GetMeleeMetaOrderAgainstEnvironmentObject(thisIEOScript, null, playersMinusAlliesAdjecentToIEO, totalAP, true);
            }
            else
            {
              if (characterMainScript.charContainer.actionPointsCurrent >= tileDistance + 3 && characterMainScript.charContainer.gangNo == 1)
              {
                GetMeleeMetaOrderAgainstEnvironmentObject(thisIEOScript, null, playersMinusAlliesAdjecentToIEO, tileDistance + 3, false);
              }
              if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeOrdersAgainstEnvironmentObject. No move req. Not Enough AP. Current AP: " + characterMainScript.charContainer.actionPointsCurrent + " total: " + totalAP + "path cost " + tileDistance + " attack & escape AP: " + escapeBlastAPCost); }

            }
          }
        }
      }
    }
  }

  public void GetMeleeMetaOrderAgainstEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, MovementPath pathIn, int playersMinusAlliesAdjacentToEnvironmentObjectIn, int totalAPCostIn, bool escapesBlastIn)
  {
    int meleeWeaponPosition = meleeWeaponList[0];
    List<Order> meleeVSIEONewOrders = new List<Order>();

    // CHeck if a move was necessary
    if (pathIn == null)
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeVSIEOOrder. Path is null. No move required"); }
      // Melee against an environment object is always costed at 3 AP.
      Order meleeOrder = new Order(7, ieoScriptIn.tileGridPosition, meleeWeaponPosition, 0, null, null, ieoScriptIn, 3);

      meleeVSIEONewOrders.Add(meleeOrder);

      // Add emergency escape orders - First make sure this is possible
      if (escapesBlastIn)
      {
        Vector2 escapeTileToStayAlive = ReturnIEOEscapeTile(characterMainScript.currentTilePosition, ieoScriptIn.tileGridPosition);

        // If a valid escape tile has been found, check if a path can be gotten to it and add the order while there is!
        if (escapeTileToStayAlive.x != -1)
        {
          MovementPath movePathToAssumeSafePosition = RequestPathTo(escapeTileToStayAlive, false, false, false);
          if (movePathToAssumeSafePosition != null)
          {
            Order moveOrder = new Order(0, movePathToAssumeSafePosition.tileGridPositionList[0], 0, 0, null, movePathToAssumeSafePosition, null, movePathToAssumeSafePosition.movementCostList[0]);
            meleeVSIEONewOrders.Add(moveOrder);
          }
        }
      }
    }
    else
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetMeleeVSIEOOrder. Path is not null. A move is required"); }
      Order moveOrder = new Order(0, pathIn.tileGridPositionList[0], 0, 0, null, pathIn, ieoScriptIn, pathIn.movementCostList[0]);
      meleeVSIEONewOrders.Add(moveOrder);

      Order meleeOrder = new Order(7, ieoScriptIn.tileGridPosition, meleeWeaponPosition, 0, null, null, ieoScriptIn, 3);
      meleeVSIEONewOrders.Add(meleeOrder);

      // Add emergency escape orders - first check if this order class requires it
      if (escapesBlastIn)
      {
        Vector2 escapeTileToStayAlive = ReturnIEOEscapeTile(pathIn.tileGridPositionList[0], ieoScriptIn.tileGridPosition);

        // Then, if a valid escape tile has been found, check if a path can be gotten to it and add the order while there is!
        if (escapeTileToStayAlive.x != -1)
        {
          MovementPath movePathToAssumeSafePosition = RequestPathTo(escapeTileToStayAlive, false, false, false);
          if (movePathToAssumeSafePosition != null)
          {
            Order moveOrder2 = new Order(0, movePathToAssumeSafePosition.tileGridPositionList[0], 0, 0, null, movePathToAssumeSafePosition, null, movePathToAssumeSafePosition.movementCostList[0]);
            meleeVSIEONewOrders.Add(moveOrder2);
          }
        }

      }


    }

    float actionIEODamageRating = 0;

    // Fuel barrels are valued at four turns of burn damage
    if (ieoScriptIn.environemntObjectType == 0)
    {
      actionIEODamageRating = ieoScriptIn.fuelBarrelPerTurnDamage * 4;
    }
    // always just use one turn of value from non-regenenrating IEOs
    else
    {
      actionIEODamageRating = ieoScriptIn.gasCanDamage;
    }

    // The cover and distance values always come from the starting tile, even when the order
    // includes a move.
    MetaOrder ieoScriptMetaOrder = new MetaOrder(meleeVSIEONewOrders, 0, 0, actionIEODamageRating * playersMinusAlliesAdjacentToEnvironmentObjectIn * 1.2f, noMoveTileRangedCoverLevel, noMoveAvgDistanceToEnemies, 0, 0, totalAPCostIn);
    metaOrderList.Add(ieoScriptMetaOrder);

    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacerAIScript.GetMeleeMetaOrderAgainstEnvironmentObject. VS IE MELEE Order added."); }
  }

  public Vector2 ReturnIEOEscapeTile(Vector2 charTileGridPosIn, Vector2 ieoTileGridPosIn)
  {
    List<Vector2> adjacentTilesToChar = characterMainScript.battleControlScript.GetSurroundingTiles(charTileGridPosIn, 1, false, false, false, true);
    Vector2 returnVector2 = new Vector2(-1, -1);
    for (int i = 0; i < adjacentTilesToChar.Count; i++)
    {
      // The first adjacent tile more than one tile from the object is taken. (-1, -1) means none
      // was found, which callers test through x.
      if (characterMainScript.battleControlScript.GetTileDistance(ieoTileGridPosIn, adjacentTilesToChar[i]) > 1)
      {
        returnVector2 = adjacentTilesToChar[i];
        break;
      }
    }

    return returnVector2;
  }

  IEnumerator GetThrownWeaponOrders()
  {
    // Get throwable weapon and its characteristics
    Item thisThrownWeapon = characterMainScript.charContainer.charSelectedItemsList[thrownWeaponList[0]];
    int grenadeAOE = thisThrownWeapon.areaOfEffect;
    float tempGrenadeDamage = thisThrownWeapon.damage;
    int throwAP = thisThrownWeapon.useModes[0].apCost;

    // Setup the starting check position for searching for player control chars for it to be a reasonable distance from
    int startCheckPosition = 1;

    // pairs of player team members that are close enough together to be caught in the same blast
    List<Vector2> targetsWithinAOE = new List<Vector2>();

    for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
    {
      if (battleControlScript.playerTeamList[i].isCombatCapable)
      {
        for (int j = startCheckPosition; j < battleControlScript.playerTeamList.Count; j++)
        {
          // only if not the same char and not a dead target
          if (i != j && battleControlScript.playerTeamList[j].isCombatCapable)
          {
            int distanceBetweenPlayers = battleControlScript.GetTileDistance(battleControlScript.playerTeamList[i].currentTilePosition, battleControlScript.playerTeamList[j].currentTilePosition);
            // Two players count as a pair when they are at most twice the area of effect apart.
            // Example: area 2 pairs players up to 4 tiles apart.
            if (distanceBetweenPlayers <= grenadeAOE * 2)
            {
              Vector2 targetsWithinGrenadeAOEVector2 = new Vector2(i, j);

              targetsWithinAOE.Add(targetsWithinGrenadeAOEVector2);
            }
          }
        }

        startCheckPosition++;
      }
    }

    // populate the noOfTargets
    List<int> noOfTargetsAroundThisChar = new List<int>();

    // Populate with zeros
    for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
    {
      noOfTargetsAroundThisChar.Add(0);
    }

    for (int i = 0; i < targetsWithinAOE.Count; i++)
    {
      noOfTargetsAroundThisChar[(int)(targetsWithinAOE[i].x)]++;
      noOfTargetsAroundThisChar[(int)(targetsWithinAOE[i].y)]++;
    }

    // The player in the most pairs becomes the throw centre. Ties go to the earlier player, and
    // with no pairs the first player in the list is used.
    int greatestNoOfSurroundingTargets = -1;
    int positionOfTargetWithMostSurroundingTargets = -1;
    for (int i = 0; i < noOfTargetsAroundThisChar.Count; i++)
    {
      if (noOfTargetsAroundThisChar[i] > greatestNoOfSurroundingTargets)
      {
        positionOfTargetWithMostSurroundingTargets = i;
        greatestNoOfSurroundingTargets = noOfTargetsAroundThisChar[i];
      }
    }

    bool isOrderValid = true;
    // On interior levels, make sure there is a clear LOS between thrower and target so that there is no wall in between
    if (battleControlScript.isInteriorLevel)
    {
      if (battleControlScript.CheckIfClearLOS(characterMainScript.currentTilePosition, battleControlScript.playerTeamList[positionOfTargetWithMostSurroundingTargets]))
      {
        isOrderValid = true;
      }
      else
      {
        isOrderValid = false;
      }

    }

    if (isOrderValid)
    {
      List<Vector2> grenadeTargetTilesToCheck = battleControlScript.GetSurroundingTiles(battleControlScript.playerTeamList[positionOfTargetWithMostSurroundingTargets].currentTilePosition, 1, false, true, true, true);

      // Set up the container which will store the damage ratings for each one of these
      List<float> damageRatingForGrenadeThrow = new List<float>();

      // populate with zeros
      for (int i = 0; i < grenadeTargetTilesToCheck.Count; i++)
      {
        damageRatingForGrenadeThrow.Add(0);
      }

      // Now, for each of the tiles around that char, we loop through again and see how many other characters also surround the tile.  IE there is a potential for multi-targetting.
      for (int i = 0; i < grenadeTargetTilesToCheck.Count; i++)
      {
        List<Vector2> currentGrenadeTargetAdjacentTiles = battleControlScript.GetSurroundingTiles(grenadeTargetTilesToCheck[i], 1, false, true, true, true);

        // If ant of those positions are occupied, figure out who the target is
        for (int j = 0; j < currentGrenadeTargetAdjacentTiles.Count; j++)
        {
          if (battleControlScript.CheckIfTileOccupied(currentGrenadeTargetAdjacentTiles[j]))
          {
            CharacterMainScript tempCharScript = battleControlScript.GetGridPosCharacterScript(currentGrenadeTargetAdjacentTiles[j]);

            // Each faction 0 character next to a candidate tile adds the full damage, and each
            // faction 1 character subtracts half. Example: damage 40 with two players and one ally
            // gives 80 - 20 = 60.
            if (tempCharScript.charContainer.faction == 0)
            {
              damageRatingForGrenadeThrow[i] += tempGrenadeDamage;
            }
            else if (tempCharScript.charContainer.faction == 1)
            {
              damageRatingForGrenadeThrow[i] -= (tempGrenadeDamage / 2);
            }
          }
        }


      }

      int tilePosWithHighestDamage = -1;
      // Starting at -1 means a tile rated below -1 is never picked. When every tile rates that
      // low, no throw order is generated.
      float highestDamage = -1;

      for (int i = 0; i < damageRatingForGrenadeThrow.Count; i++)
      {
        if (damageRatingForGrenadeThrow[i] > highestDamage)
        {
          tilePosWithHighestDamage = i;
          highestDamage = damageRatingForGrenadeThrow[i];
        }
      }

      // Yield between stages so the search is spread over frames.
      yield return null;

      // Get metaOrders for thrown weapon
      // First for current tile
      int leftoverAP = characterMainScript.charContainer.actionPointsCurrent - throwAP;
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetThrownWeaponOrders. Tile pos: " + tilePosWithHighestDamage); }
      // No throw orders are made without AP left for the throw or without a target tile.
      if (leftoverAP >= 0 && tilePosWithHighestDamage >= 0)
      {
        GetThrownMetaOrder(characterMainScript.currentTilePosition, grenadeTargetTilesToCheck[tilePosWithHighestDamage], highestDamage, leftoverAP, thisThrownWeapon);
        yield return null;

        // Candidate throwing tiles lie within the AP left after paying for the throw.
        List<Vector2> prePathCheckAdjacentTiles = battleControlScript.GetSurroundingTiles(characterMainScript.currentTilePosition, leftoverAP, false, false, false, true);

        for (int j = 0; j < prePathCheckAdjacentTiles.Count; j++)
        {
          GetThrownMetaOrder(prePathCheckAdjacentTiles[j], grenadeTargetTilesToCheck[tilePosWithHighestDamage], highestDamage, leftoverAP, thisThrownWeapon);
          yield return null;
        }
      }
    }

    // After generating all orders, score them and choose one
    ScoreAndChooseMetaOrder();


  }

  public void GetThrownMetaOrder(Vector2 attackPositionIn, Vector2 targetTileIn, float damageIn, int leftoverAPIn, Item thisThrownWeaponIn)
  {
    // Try to get a meta order for throwing from the given position after moving there

    int distanceToTarget = battleControlScript.GetTileDistance(attackPositionIn, targetTileIn);

    bool isOrderValid = true;
    bool isMoveOrderRequired = false;
    int minDistanceThrowIsPossible = 1;

    // The target must be at least 3 tiles away, twice the minimum plus one, and within the
    // character's maximum throw range.
    if (distanceToTarget < ((minDistanceThrowIsPossible * 2) + 1))
    {
      isOrderValid = false;
    }

    if (distanceToTarget > characterMainScript.charContainer.maxThrowRange)
    {
      isOrderValid = false;
    }

    // Only orders that move to a different position are generated here
    if (isOrderValid && characterMainScript.currentTilePosition != attackPositionIn)
    {
      MovementPath movePathToPosition = RequestPathTo(attackPositionIn, false, false, false);
      if (movePathToPosition != null)
      {
        // The path must end exactly on the throwing tile, so paths that stop next to the tile are
        // rejected.
        if (movePathToPosition.tileGridPositionList[0] != attackPositionIn)
        {
          isOrderValid = false;
        }
        else if (movePathToPosition.movementCostList[0] > leftoverAPIn)
        {
          isOrderValid = false;
        }
        else
        {
          isMoveOrderRequired = true;
        }
      }
      else
      {
        isOrderValid = false;
      }

      int chanceToHitTarget = 0;

      if (isOrderValid)
      {
        chanceToHitTarget = battleControlScript.GetThrowingChanceToHit(characterMainScript, attackPositionIn, targetTileIn, 0, 0);

        // Throws with under 40% chance to hit are discarded.
        if (chanceToHitTarget < 40)
        {
          isOrderValid = false;
        }

        if (isOrderValid)
        {
          List<Order> meleeNewOrders = new List<Order>();

          if (isMoveOrderRequired)
          {
            Order moveOrder = new Order(0, attackPositionIn, 0, 0, null, movePathToPosition, null, movePathToPosition.movementCostList[0]);
            meleeNewOrders.Add(moveOrder);
          }

          // Expected damage is the damage times the hit chance, and is then weighted by 1.5.
          // Example: 60 × 0.5 × 1.5 = 45.
          damageIn = damageIn * (chanceToHitTarget / 100f);

          Order thrownWeaponOrder = new Order(3, targetTileIn, thrownWeaponList[0], 0, null, null, null, characterMainScript.charContainer.charSelectedItemsList[thrownWeaponList[0]].useModes[0].apCost);

          meleeNewOrders.Add(thrownWeaponOrder);

          int overallAPCost = 0;

          for (int i = 0; i < meleeNewOrders.Count; i++)
          {
            overallAPCost += meleeNewOrders[i].orderAPCost;
          }

          MetaOrder thrownWeaponMetaOrder = new MetaOrder(meleeNewOrders, 0, 0, damageIn * 1.5f, 0, 0, 0, 0, overallAPCost);

          metaOrderList.Add(thrownWeaponMetaOrder);
        }

      }

    }
  }

  public void GetHealSelfOrder()
  {
    // Requires a healing item; the first one in the list is used.
    Item thisItem = characterMainScript.charContainer.charSelectedItemsList[healingItemList[0]];
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.GetHealSeflOrder. This equipment name is: " + thisItem.name); }

    if (thisItem.useModes[0].apCost <= characterMainScript.charContainer.actionPointsCurrent)
    {
      List<Order> newOrderList = new List<Order>();

      // For now, only one use mode per healing item category
      Order healSelfOrder = new Order(4, characterMainScript.currentTilePosition, healingItemList[0], 0, characterMainScript, null, null, thisItem.useModes[0].apCost);

      newOrderList.Add(healSelfOrder);

      MetaOrder healingMetaOrder = new MetaOrder(newOrderList, 0, 0, 0, 0, 0, 0, 0, thisItem.useModes[0].apCost);

      metaOrderList.Add(healingMetaOrder);

      // A heal meta is scored and executed on its own straight away.
      ScoreAndChooseMetaOrder();
    }
    else
    {
      // An unaffordable heal ends the turn instead of falling back to other orders.
      EndCharacterTurn();
    }

  }

  /// <summary>
  /// Determines whether a bot at full ap is allowed to heal this turn
  /// </summary>
  public void ResetHealsThisTurn()
  {
    healsThisTurn = 0;
  }

  /// <summary>
  /// Every turn, determine if this character should flee
  /// </summary>
  public void CheckIfShouldFlee()
  {
    int totalFleeChance = 0;
    bool shouldFlee = false;

    if (characterMainScript.charContainer.woundedState == 1)
    {
      totalFleeChance += Enums.lightlyWoundedFleeChance;
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.CheckIfShouldFlee. " + characterMainScript.charContainer.characterName + " is lightly wounded."); }
    }

    if (characterMainScript.charContainer.woundedState == 2)
    {
      totalFleeChance += Enums.heavilyWoundedFleeChance;
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.CheckIfShouldFlee. " + characterMainScript.charContainer.characterName + " is heavily wounded."); }
    }

    if (characterMainScript.charContainer.isTraumatised)
    {
      totalFleeChance += Enums.traumatisedFleeChance;
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.CheckIfShouldFlee. " + characterMainScript.charContainer.characterName + " is traumatised."); }
    }


    // Mission type 7 never triggers fleeing here.
    if (totalFleeChance > 0 && battleControlScript.currentLevelMissionData.missionType != 7)
    {
      // No fleeing in this scene with its default configuration
      if (battleControlScript.uiManagerScript.sceneName == "SlumMed3" && battleControlScript.currentLevelMissionData.sceneConfiguration == -1) { }
      else
      {
        if (characterMainScript.charContainer.leadershipLevel == 1)
        {
          // Leadership 1 halves the chance with integer division. Example: 25 becomes 12.
          totalFleeChance = totalFleeChance / 2;
        }

        // Leadership 2 or higher never flees. The caller already skips those characters.
        if (characterMainScript.charContainer.leadershipLevel <= 1)
        {
          // The flee roll reuses the attack success roll, with the flee chance as its input.
          shouldFlee = battleControlScript.DetermineIfAttackSuccessful(totalFleeChance);
          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.CheckIfShouldFlee." + characterMainScript.charContainer.characterName + " flee chance: " + totalFleeChance + " will flee: " + totalFleeChance); }
        }
      }


    }

    if (shouldFlee)
    {
      Runaway();
      characterMainScript.DisplayFleeingStartDialogue();
    }
  }

  /// <summary>
  /// Sets this character into flee mode
  /// </summary>
  public void Runaway()
  {
    isFleeing = true;

    characterMainScript.enemyFleeIcon.SetActive(true);
    battleControlScript.uiManagerScript.combatQueueManager.EnableFleeingIcon(characterMainScript.characterID);
  }

  /// <summary>
  /// Picks a random exit tile for this character to flee to
  /// </summary>
  public void GetFleeDestinationTileScript()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.GetFleeDestinationTileScript. Method called. Character: " + characterMainScript.charContainer.characterName + " Number of flee tiles: " + battleControlScript.enemyExitTiles.Count); }

    if (battleControlScript.enemyExitTiles.Count > 0)
    {
      // Any exit tile may be picked, since the upper bound is excluded.
      int posOfFleeTileInList = UnityEngine.Random.Range(0, battleControlScript.enemyExitTiles.Count);
      int xCoord = (int)(battleControlScript.enemyExitTiles[posOfFleeTileInList].x);
      int yCoord = (int)(battleControlScript.enemyExitTiles[posOfFleeTileInList].y);

      fleeDestinationTileScript = battleControlScript.mapDataScript.tileDataArray[xCoord, yCoord];
      hasFoundFleeTile = true;

      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.GetFleeToTileScript. Position of flee tile in list: " + posOfFleeTileInList + " Flee destination tile set. X: " + xCoord + " Y: " + yCoord + " tile position: " + fleeDestinationTileScript.tileGridPosition); }
    }
    else
    {
      // hasFoundFleeTile stays false, so the search is retried next turn. Meanwhile GetPathAndFlee
      // ends the turn because there is no destination.
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterMainScript.GetFleeDestinationTileScript. No Tiles to Flee to"); }
    }
  }

  /// <summary>
  /// If the character has reached the flee location, they are removed from play, otherwise a move towards it is executed.
  /// </summary>
  public void GetPathAndFlee()
  {
    // No destination: the turn is spent doing nothing.
    if (fleeDestinationTileScript == null)
    {
      EndCharacterTurn();
      return;
    }

    if (fleeDestinationTileScript.tileGridPosition != characterMainScript.currentTilePosition)
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetPathAndFlee. Fleeing character: " + characterMainScript.charContainer.characterName + " has not reached flee location"); }
      // Path cost is for all AP.  As such, we just move towards the target without taking into account end of turn restrictions
      MovementPath tempUnlimitedFleePath = RequestPathTo(fleeDestinationTileScript.tileGridPosition, false, false, false);


      // No path to the exit spends the turn without moving.
      if (tempUnlimitedFleePath == null)
      {
        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetPathAndFlee. NO FLEE PATH FOUND. SKIPPING TURN"); }
        EndCharacterTurn();
      }
      else
      {
        // Create an order to move to flee point
        Order currentMoveOrder = new Order(0, characterMainScript.currentTile.tileGridPosition, -1, -1, characterMainScript, tempUnlimitedFleePath, null, 0);
        // The flee move is the only order, so it is always position 0.
        List<Order> currentNewOrderList = new List<Order>();
        currentNewOrderList.Add(currentMoveOrder);

        MetaOrder currentFleeMetaOrder = new MetaOrder(currentNewOrderList, 0, 0, 0, 0, 0, 0, 0, 0);

        metaOrderList.Add(currentFleeMetaOrder);
        chosenMetaOrderPosition = 0;
        numberOfOrdersInMeta = 1;

        if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetPathAndFlee. FLEE PATH FOUND. MOVING TOWARDS FLEE POINT. Number of steps in path: " + tempUnlimitedFleePath.movementCostList.Count + " current order pos: " + currentOrderPosition); }

        StartCoroutine(ExecuteNextAIOrder());
      }
    }
    else
    {
      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.GetPathAndFlee. Fleeing character: " + characterMainScript.charContainer.characterName + " has reached flee location"); }
      RemoveFleeingCharacterFromPlay();
    }
  }

  /// <summary>
  /// Remove this character from play
  /// </summary>
  public void RemoveFleeingCharacterFromPlay()
  {
    if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. (PRE) Number of criminals: " + characterMainScript.battleControlScript.criminalTeamList.Count + " Number of players: " + characterMainScript.battleControlScript.playerTeamList.Count); }

    // Removed from the shared character list before the faction-specific cleanup below.
    characterMainScript.battleControlScript.characterScriptList.Remove(characterMainScript);
    characterMainScript.battleControlScript.fledEnemiesCount++;

    characterMainScript.battleControlScript.hasEnemyJustFled = true;

    // Faction 1 characters are destroyed. Faction 0 characters are only deactivated and recorded
    // as fled.
    if (characterMainScript.charContainer.faction == 1)
    {
      characterMainScript.battleControlScript.criminalTeamList.Remove(characterMainScript);

      characterMainScript.isCombatCapable = false;
      characterMainScript.isCurrentlyInvolvedInCombat = false;

      characterMainScript.currentTile.SetTileUnoccupied();

      if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. Removing " + characterMainScript.charContainer.characterName); }

      characterMainScript.battleControlScript.uiManagerScript.victoryDefeatConditionManager.enemiesFled++;


      // update the city map tile with the criminal who has fled
      int cityTileX = (int)battleControlScript.currentLevelMissionData.cityTileGridPos.x;
      int cityTileY = (int)battleControlScript.currentLevelMissionData.cityTileGridPos.y;

      // Determine if they have been levelled up
      int newAbilityToGive = 0;
      // Only non-specialists get a random new ability
      if (characterMainScript.charContainer.specialisation == 0)
      {
        // Unity's integer Random.Range excludes its upper bound, so non-specialists get an ID from
        // 1 up to Count - 1. Specialists keep 0.
        newAbilityToGive = UnityEngine.Random.Range(1, battleControlScript.gameDataScript.gangDataScript.gangList[characterMainScript.charContainer.gangNo].tier1gangMemberLevelUpToIDs.Count);
      }

      // Fled criminals are recorded back on the city map tile they came from.
      battleControlScript.gameDataScript.cityMapDataScript.tileDataArray[cityTileX, cityTileY].LevelUpCityTileCriminalWithID(characterMainScript.charContainer.criminalID,
                                                                                                                              2,
                                                                                                                              characterMainScript.charContainer.characterName,
                                                                                                                              newAbilityToGive);

      // if this character has managed to escape in the race, then we will also reward their gang
      if (battleControlScript.currentLevelMissionData.missionType == 7)
      {
        int thisGang = characterMainScript.charContainer.gangNo;

        if (isEscaping)
        {
          Debug.Log("CharAIScript.RemoveFleeingCharacterFromPlay. " + Enums.gangNameStrings[thisGang] + " cash before escape: " + battleControlScript.gameDataScript.gangDataScript.gangList[thisGang].currentCash);

          // Only characters flagged as escaping during mission type 7 earn their gang the 500
          // cash.
          battleControlScript.gameDataScript.gangDataScript.gangList[thisGang].currentCash += 500;
          characterMainScript.battleControlScript.uiManagerScript.victoryDefeatConditionManager.criminalsEscaped++;

          if (GameOptionsScript.playerLogEnabled) { Debug.Log("CharAIScript.RemoveFleeingCharacterFromPlay. " + Enums.gangNameStrings[thisGang] + " cash after escape: " + battleControlScript.gameDataScript.gangDataScript.gangList[thisGang].currentCash); }
        }
      }

      characterMainScript.battleControlScript.uiManagerScript.combatQueueManager.RemoveCombatantIconWithID(characterMainScript.characterID);

      EndCharacterTurn();

      // Destroy is deferred to the end of the frame, so the turn end above and the log below can
      // still use this character.
      Destroy(gameObject);

      Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. (POST) Number of criminals: " + characterMainScript.battleControlScript.criminalTeamList.Count + " Number of players: " + characterMainScript.battleControlScript.playerTeamList.Count);

    }
    else if (characterMainScript.charContainer.faction == 0)
    {
      characterMainScript.playerCharacterHasFled = true;
      // Move them to a holding list on the mission mnanger
      characterMainScript.battleControlScript.uiManagerScript.victoryDefeatConditionManager.playersFledIDs.Add(characterMainScript.characterID);

      characterMainScript.isCombatCapable = false;
      characterMainScript.isCurrentlyInvolvedInCombat = false;

      characterMainScript.currentTile.SetTileUnoccupied();

      characterMainScript.gameObject.SetActive(false);

      Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. Removing player");

      if (characterMainScript.charContainer.isTemporaryCharacter)
      {
        characterMainScript.battleControlScript.uiManagerScript.victoryDefeatConditionManager.escortCharacterEscaped = true;
        Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. Escort character has escaped.");
      }

      battleControlScript.cameraControlScript.RemovePlayerCharacterFromSeeThrough(characterMainScript.characterModel);

      characterMainScript.characterModel.SetActive(false);

      characterMainScript.battleControlScript.uiManagerScript.combatQueueManager.RemoveCombatantIconWithID(characterMainScript.characterID);

      // Control is taken from the player before the turn ends.
      battleControlScript.isPlayerTurn = false;

      EndCharacterTurn();
    }
    else
    {
      UnityEngine.Debug.Log("CharacterAIScript.RemoveFleeingCharacterFromPlay. No list to remove this character from");
    }
  }


  // Called whenever a character's equipment changes, to sort the equipped items into melee, ranged, thrown and healing lists
  public void UpdateEquippedItemTypeList()
  {
    // The lists hold positions in charSelectedItemsList and are rebuilt from scratch on every
    // call.
    meleeWeaponList = new List<int>();
    rangedWeaponList = new List<int>();
    thrownWeaponList = new List<int>();
    healingItemList = new List<int>();

    for (int i = 0; i < characterMainScript.charContainer.charSelectedItemsList.Count; i++)
    {
      if (characterMainScript.charContainer.charSelectedItemsList[i].itemType == 0) // melee
      {
        meleeWeaponList.Add(i);
      }

      if (characterMainScript.charContainer.charSelectedItemsList[i].itemType == 1) // ranged
      {
        rangedWeaponList.Add(i);
        // With several ranged items, the range of the last one in the list is kept.
        optimalRangedWeaponRange = characterMainScript.charContainer.charSelectedItemsList[i].maxEffectiveRange;
      }

      if (characterMainScript.charContainer.charSelectedItemsList[i].itemType == 2) // thrown
      {
        thrownWeaponList.Add(i);
      }

      if (characterMainScript.charContainer.charSelectedItemsList[i].itemType == 3) // equipment
      {
        if (characterMainScript.charContainer.charSelectedItemsList[i].equipmentSubType == 0) //healing
        {
          healingItemList.Add(i);
        }
      }
    }
    Debug.Log("CharAIScript.UpdateEquippedItemPos. No melee weapons: " + meleeWeaponList.Count + " No ranged weapons: " + rangedWeaponList.Count + " No explosive items: " + thrownWeaponList.Count + " No healing items: " + healingItemList.Count);
  }

  public void SetItemTypeBools()
  {
    if (rangedWeaponList.Count > 0)
    {
      hasRangedWeapon = true;
    }
    else
    {
      hasRangedWeapon = false;
    }

    if (thrownWeaponList.Count > 0)
    {
      hasThrownWeapon = true;
    }
    else
    {
      hasThrownWeapon = false;
    }

    if (healingItemList.Count > 0)
    {
      hasHealingItem = true;
    }
    else
    {
      hasHealingItem = false;
    }
  }

  /// <summary>
  /// Switches the character to a starting item: player controlled characters take their second item, others a random item of inventory type 0
  /// </summary>
  public void PickStartingWeapon()
  {
    bool foundCorrectItemType = false;

    int itemPosition = 0;

    if (characterMainScript.charContainer.isPlayerControlled)
    {
      // item 0 would always be the unarmed weapon, so we just switch to the next
      if (characterMainScript.charContainer.charSelectedItemsList.Count > 1)
      {
        // Player characters take the second item when there is one, otherwise the first.
        itemPosition = 1;
      }

      int itemTypeToCheck = characterMainScript.charContainer.charSelectedItemsList[itemPosition].animationType;
      characterMainScript.AISwitchToItemAtPos(itemPosition, 0, itemTypeToCheck);
    }
    else
    {
      // Requires at least one item with inventoryItemType 0; the random draw repeats until it
      // finds one.
      while (!foundCorrectItemType)
      {
        itemPosition = UnityEngine.Random.Range(0, characterMainScript.charContainer.charSelectedItemsList.Count);

        if (characterMainScript.charContainer.charSelectedItemsList[itemPosition].inventoryItemType == 0)
        {
          foundCorrectItemType = true;
        }
      }


      int itemTypeToCheck = characterMainScript.charContainer.charSelectedItemsList[itemPosition].animationType;

      characterMainScript.AISwitchToItemAtPos(itemPosition, 0, itemTypeToCheck);
    }

  }




  /// <summary>
  /// Clears the flag recording that an order has been executed this turn
  /// </summary>
  public void ResetHasExecutedOrderFalse()
  {
    hasExecutedOrderThisTurn = false;
  }

  /// <summary>
  /// Resets a flag on the player controller - this prevents multifiring after having movement paid attack
  /// </summary>
  public void ResetPlayerAfterMoveMelee()
  {
    attackAfterMove = false;
  }

  /// <summary>
  /// Called to set the player attack after the movement coroutine is complete
  /// </summary>
  public void ExecutePlayerQueuedMeleeAttack()
  {
    // Both branches clear the flag so the queued attack runs only once.
    if (attackAfterMove)
    {
      if (isTargettingCharacter)
      {
        characterMainScript.SetupMeleeAttack(targetScript, characterMainScript.selectedEquippedItemPos, false, 1f, 1f, -1, false, false, false);
        attackAfterMove = false;
      }

      else
      {
        characterMainScript.SetupMeleeAttackAgainstEnvironmentObject(targetInteractableObject, characterMainScript.selectedEquippedItemPos);
        attackAfterMove = false;
      }
    }
  }

  /// <summary>
  /// Called when the player AI has completed a move and will now display loot at target tile
  /// </summary>
  public void ExecutedPlayerQueuedLootOrder()
  {
    // Loot is only shown when a target tile was set.
    if (targetLootTile != null)
    {
      battleControlScript.uiManagerScript.GetAndDisplayLootAtTile((int)targetLootTile.tileGridPosition.x, (int)targetLootTile.tileGridPosition.y);
      openFixedLootContainerAfterMove = false;
      battleControlScript.EnablePlayerInput();
    }
  }


  /// <summary>
  /// Move through all the orders in the selected meta
  /// </summary>
  IEnumerator ExecuteNextAIOrder()
  {
    // Read by ReturnControlToAI; stays true until ResetHasExecutedOrderFalse is called.
    hasExecutedOrderThisTurn = true;

    // Requires chosenMetaOrderPosition and currentOrderPosition to point into metaOrderList; every
    // caller sets them first.
    Order currentOrder = metaOrderList[chosenMetaOrderPosition].orderList[currentOrderPosition];

    Debug.Log("CharAIScript.ExecuteNextAIOrder. Chosen meta order position is: " + chosenMetaOrderPosition + " current order position is: " + currentOrderPosition + " number of orders is: " + metaOrderList[chosenMetaOrderPosition].orderList.Count + " order type: " + currentOrder.orderType);

    // Order types handled here are 0 move, 1 melee, 2 ranged, 3 thrown, 4 heal, 5 reload, 6 hold,
    // 7 melee against an environment object and 8 ranged against an environment object.
    if (currentOrder.orderType == 0)
    {
      Debug.Log("CharacterAIScript.ExecuteNextAIOrder. Current order is move. Current order position: " + currentOrderPosition + " of: " + metaOrderList[chosenMetaOrderPosition].orderList.Count + " Number of steps: " + metaOrderList[chosenMetaOrderPosition].orderList[currentOrderPosition].referencePath.movementCostList.Count + " ref path count: " + currentOrder.referencePath.movementCostList.Count);
      characterMovementScript.SendPathToCharMovement(currentOrder.referencePath);
      characterMovementScript.InvokeStartMovement();

      if (currentOrderPosition < metaOrderList[chosenMetaOrderPosition].orderList.Count - 1)
      {
        Debug.Log("CharacterAIScript.ExecuteNextAIOrder. There are additional orders in this meta order. Next order type is: " + metaOrderList[chosenMetaOrderPosition].orderList[currentOrderPosition + 1].orderType);

        // When a melee follows the move, cover taking is delayed. EndCharacterTurn clears the flag
        // again.
        if (metaOrderList[chosenMetaOrderPosition].orderList[currentOrderPosition + 1].orderType == 1)
        {
          Debug.Log("CharacterAIScript.ExecuteNextAIOrder. Order after move is melee. Setting animator parameter to prevent character taking cover");
          characterMovementScript.SetDelayTakingCoverAnimationParameter(true);
        }
      }
    }
    else if (currentOrder.orderType == 1)
    {
      int thisWeaponPosition = currentOrder.itemPosition;

      Debug.Log("CharacterAIScript.ExecuteNextOrder. This order is a melee order");


      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);

        // Each item switch waits 2 seconds before acting, so the switch can finish before the
        // attack starts.
        yield return new WaitForSeconds(2);
      }


      // so we are going to start a melee attack. Execute order first, then inside it, check ForCombatActionAfterMovementCompleteAndExecuteThat order
      if (currentOrder.referenceCharacter.isCombatCapable)
      {
        characterMainScript.SetupMeleeAttack(currentOrder.referenceCharacter, currentOrder.itemPosition, false, 1f, 1f, -1, false, false, false);
      }
      else
      {
        // A target that is no longer combat capable ends the whole turn, and any orders left in
        // the meta are dropped.
        EndCharacterTurn();
      }

    }
    else if (currentOrder.orderType == 2)
    {
      // Get correct equipment and switch so we don't do frontal animation for left handed weapon
      int thisWeaponPosition = rangedWeaponList[0];

      // Ranged orders always fire the first ranged weapon; the order's item position is not read
      // here.
      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);
        yield return new WaitForSeconds(2);
      }

      if (currentOrder.referenceCharacter.isCombatCapable)
      {
        // check AOO status - if true, then pass this order to AOO mnaager
        if (battleControlScript.overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(characterMainScript) > 0)
        {
          // create an AOO data structure to pass along, as when we fire the AOO attacks they will not have the same parameeters - and it will likely be multiple use modes requested.
          RangedAttackVersusEnemyContainer thisAIRangedAttack = new RangedAttackVersusEnemyContainer(currentOrder.referenceCharacter, currentOrder.itemUseMode, false, 1f, 1f, -1, false, false);
          // When firing triggers an attack of opportunity, the attack is handed to the overwatch
          // manager instead of being set up directly.
          battleControlScript.overwatchManager.PassRangedVsEnemyObject(thisAIRangedAttack);
          StartCoroutine(battleControlScript.overwatchManager.StartNextAttackOfOpportunity(0.5f, 1));
        }
        else
        {
          characterMainScript.SetupRangedAttack(currentOrder.referenceCharacter, currentOrder.itemUseMode, false, 1f, 1f, -1, false, false, false);
        }
      }
      else
      {
        EndCharacterTurn();
      }
    }
    else if (currentOrder.orderType == 3)
    {
      int thisWeaponPosition = thrownWeaponList[0];

      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);
        yield return new WaitForSeconds(2);
      }


      // check AOO status - if true, then pass this order to AOO mnaager
      if (battleControlScript.overwatchManager.CheckIfFiringWeaponCausesAttackOfOpportunity(characterMainScript) > 0)
      {
        AooThrownAttack thrownAttackData = new AooThrownAttack(currentOrder.referenceTile, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition], 0);

        // Pass thsi to AOO manager for it to keep track
        battleControlScript.overwatchManager.PassThrownPostAooAttack(thrownAttackData);

        // Start the process
        StartCoroutine(battleControlScript.overwatchManager.StartNextAttackOfOpportunity(0.5f, 10));
      }
      else
      {
        characterMainScript.SetupThrownAttack(currentOrder.referenceTile, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition], 0);
      }
    }
    else if (currentOrder.orderType == 4)
    {
      int thisEquipmentPosition = currentOrder.itemPosition;

      Debug.Log("CharAIScript.ExecuteNextOrder. Order type is healing. Equipment position is: " + thisEquipmentPosition);

      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisEquipmentPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisEquipmentPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisEquipmentPosition].animationType);
        yield return new WaitForSeconds(2);
      }

      StartCoroutine(characterMainScript.StartHealBuff(currentOrder.referenceCharacter, thisEquipmentPosition));
    }
    else if (currentOrder.orderType == 5)
    {
      Debug.Log("CharAIScript.ExecuteNextOrder. Order type is reload");
      int thisWeaponPosition = currentOrder.itemPosition;

      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);
        yield return new WaitForSeconds(2);
      }
      StartCoroutine(characterMainScript.Reload(characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition]));
    }
    // hold position - resets the hold counter and ends the turn, keeping the remaining ap
    else if (currentOrder.orderType == 6)
    {
      Debug.Log("CharAIScript.ExecuteNextOrder. Order type is hold");
      // The counter restarts at zero. The hold zeroing in the cautious scorer then applies until
      // four counted turn ends have passed.
      turnsSinceHoldOrder = 0;
      // Forced end: the turn ends without replanning.
      StartCoroutine(ReturnControlToAI(0.2f, true));
    }

    else if (currentOrder.orderType == 8)
    {
      // Get correct equipment and switch so we don't do frontal animation for left handed weapon
      int thisWeaponPosition = rangedWeaponList[0];

      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);
        yield return new WaitForSeconds(2);
      }

      // VS IEO does not need checks against AOO as it can only OCCUR in CLEAR LOS (at current time)
      characterMainScript.SetupRangedAttackAgainstEnvironmentObject(currentOrder.ieoScript, currentOrder.itemUseMode, false);
    }
    else if (currentOrder.orderType == 7)
    {
      int thisWeaponPosition = meleeWeaponList[0];

      if (characterMainScript.selectedEquippedItemAnimationType != characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType)
      {
        characterMainScript.AISwitchToItemAtPos(thisWeaponPosition, characterMainScript.selectedEquippedItemAnimationType, characterMainScript.charContainer.charSelectedItemsList[thisWeaponPosition].animationType);

        yield return new WaitForSeconds(2);
      }
      // VS IEO does not need checks against AOO as it can only OCCUR in CLEAR LOS (at current time)
      characterMainScript.SetupMeleeAttackAgainstEnvironmentObject(currentOrder.ieoScript, thisWeaponPosition);
    }
  }
  /// <summary>
  /// After this character has either completed a move, or combat action, the action is repeated if the character has remaining AP, otherwise the turn is ended.
  /// </summary>
  /// <param name="delayIn">Delay in.</param>
  /// <param name="forceEndTurnIn">End the turn if no orders remain in the meta order.</param>
  public IEnumerator ReturnControlToAI(float delayIn, bool forceEndTurnIn = false)
  {
    yield return new WaitForSeconds(delayIn);
    if (characterMainScript.charContainer.actionPointsCurrent < 1)
    {
      // This and the other direct calls to battleControlScript.EndCharacterTurn skip this class's
      // EndCharacterTurn. The hold counter is not increased and the delay-taking-cover flag is not
      // cleared on these paths.
      battleControlScript.EndCharacterTurn(false);
    }
    else if (characterMainScript.isCombatCapable)
    {
      // check if they have any orders remaining in this metaorder
      if (currentOrderPosition < numberOfOrdersInMeta - 1)
      {
        // currentOrderPosition advances here. ExecuteNextAIOrder only reads it, so each finished
        // order must come back through this method for the next to start.
        currentOrderPosition += 1;
        StartCoroutine(ExecuteNextAIOrder());
      }
      else if (characterMainScript.charContainer.actionPointsCurrent < 4 && hasExecutedOrderThisTurn)
      {
        // Fewer than 4 AP after at least one executed order ends the turn instead of planning
        // again.
        Debug.Log("CharAIScript.ReturnControlToAI. Last order in meta complete. AP: " + characterMainScript.charContainer.actionPointsCurrent + " has executed order this turn: " + hasExecutedOrderThisTurn + " Ending Turn");

        // A melee-alerted enemy is stood down only on this branch.
        if (characterMainScript.hasMeleeAlertedEnemy && characterMainScript.meleeAlertedEnemy != null)
        {
          characterMainScript.meleeAlertedEnemy.characterMovementScript.StandDownFromMelee();
          characterMainScript.meleeAlertedEnemy = null;
          characterMainScript.hasMeleeAlertedEnemy = false;
        }
        battleControlScript.EndCharacterTurn(false);
      }
      else if (forceEndTurnIn)
      {
        // A hold passes forceEndTurn, so the remaining AP is kept rather than spent on new
        // planning.
        battleControlScript.EndCharacterTurn(false);
      }
      else
      {
        // AP remains, the meta is finished and at least 4 AP are left, so a fresh planning pass
        // starts with the same AP.
        GetPossibleOrdersForTurn();
      }
    }
    else
    {
      battleControlScript.EndCharacterTurn(false);
    }
  }

  /// <summary>
  /// Simple heleper method to end the turn or otherwise handle final actions.
  /// </summary>
  public void EndCharacterTurn()
  {
    Debug.Log("CharacterAIScript.EndCharacterTurn. Method called for: " + characterMainScript.charContainer.characterName);
    characterMovementScript.SetDelayTakingCoverAnimationParameter(false);

    // Only turn ends that come through this method advance the hold counter.
    turnsSinceHoldOrder++;

    battleControlScript.EndCharacterTurn(false);
  }


  /// <summary>
  /// Gets the position and after expending all ap.
  /// </summary>
  /// <returns>The position after expending all ap.</returns>
  /// <param name="pathIn">Path in.</param>
  /// <param name="charAP">Char AP.</param>
  public Vector2 GetPositionAfterExpendingAllAP(MovementPath pathIn, int charAP)
  {
    // The walk reaches the path entry at Count minus AP. Example: a 10 tile path with 4 AP gives
    // index 6. When AP covers the whole path, index 0, the destination, is returned.
    if (pathIn.tileGridPositionList.Count > charAP)
    {
      return pathIn.tileGridPositionList[pathIn.tileGridPositionList.Count - charAP];
    }
    else
    {
      return pathIn.tileGridPositionList[0];
    }

  }

  /// <summary>
  /// Sets the target object for having tile that has been clicked on
  /// </summary>
  /// <param name="tileIn">Tile in.</param>
  public void SetTarget(TileScript tileIn)
  {
    // Also marks the target as a character for the queued melee attack.
    targetScript = tileIn.occupantScript;
    isTargettingCharacter = true;
  }

  /// <summary>
  /// Sets the target to an environmentObjectScript which will be attasked in melee attack - player left clicks when holding melee weapon, this sets the characters target.
  /// </summary>
  /// <param name="ieoScriptIn">Ieo script in.</param>
  public void SetTargetIEOScript(InteractableEnvironmentObject ieoScriptIn)
  {
    // Marks the target as an environment object for the queued melee attack.
    targetInteractableObject = ieoScriptIn;
    isTargettingCharacter = false;
  }

  public CharacterMainScript FindOpponentAtLowestAPDistance()
  {
    // 2000 is a sentinel above any path cost. Only faction 1 searches, and on equal cost the first
    // player is kept.
    int lowestAPCost = 2000;
    CharacterMainScript returnScript = null;

    if (characterMainScript.charContainer.faction == 1)
    {
      Debug.Log("CharAIScript.FindOpponentAtLowestAPDistance. Number of units in player team is: " + battleControlScript.playerTeamList.Count);
      for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
      {
        if (battleControlScript.playerTeamList[i].isCombatCapable)
        {
          MovementPath tempPath = RequestPathTo(battleControlScript.playerTeamList[i].currentTilePosition, true, true, false);


          if (tempPath != null && tempPath.movementCostList[0] < lowestAPCost)
          {

            lowestAPCost = tempPath.movementCostList[0];

            Debug.Log("CharAIScript.FindOpponentAtLowestAPDistance. lowest ap cost to target is: " + tempPath.movementCostList[0]);

            returnScript = battleControlScript.playerTeamList[i];

          }
        }
      }
    }

    return returnScript;
  }

  public MovementPath FindPathToNearestOpponent(Vector2 startTileIn)
  {
    int lowestAPTargetPosition = 0;

    int lowestAPCost = 2000;

    bool foundValidPath = false;

    pathStorage = new List<MovementPath>();

    if (characterMainScript.charContainer.faction == 1)
    {
      for (int i = 0; i < battleControlScript.playerTeamList.Count; i++)
      {
        // Non-combat-capable players are included here. The path starts at the given tile but is
        // limited by the character's current AP.
        MovementPath tempPath2 = RequestPathFromTo(startTileIn, battleControlScript.playerTeamList[i].currentTilePosition, true, false);
        if (tempPath2 != null)
        {
          pathStorage.Add(tempPath2);
          foundValidPath = true;

          // Sets targetScript as a side effect, even when the caller does not use the returned
          // path.
          if (tempPath2.movementCostList[0] < lowestAPCost)
          {
            lowestAPTargetPosition = pathStorage.Count - 1;
            lowestAPCost = tempPath2.movementCostList[0];

            // Because we might not use this path
            targetScript = battleControlScript.playerTeamList[i];
          }
        }
      }
    }

    if (foundValidPath)
    {
      MovementPath chosenPath = pathStorage[lowestAPTargetPosition];

      // The shared storage is cleared once the chosen path has been taken out.
      pathStorage.Clear();

      return chosenPath;
    }
    else
    {
      return null;
    }



  }

  /// <summary>
  /// Finds the path to the nearest opponent and starts moving the character along it.
  /// </summary>
  public void MoveToMeleeRangeNearestOpponent()
  {
    currentPath = FindPathToNearestOpponent(characterMainScript.currentTilePosition);

    if (currentPath == null)
    {
      return;
    }

    Debug.Log("CharacterAIScript.MoveToNearestOpponent: path count is : " + currentPath.tileGridPositionList.Count);

    for (int i = 0; i < currentPath.tileGridPositionList.Count; i++)
    {
      Debug.Log("CharAIScript.MoveToMeleeNearestOpponent: Path pos " + i + " is: " + currentPath.tileGridPositionList[i].x + "/" + currentPath.tileGridPositionList[i].y);
    }


    if (currentPath.tileGridPositionList.Count > 0)
    {
      characterMovementScript.SendPathToCharMovement(currentPath);

      characterMovementScript.SetupMovement();
    }
  }

  /// <summary>
  /// Every AI path is limited to the character's current AP.
  /// </summary>
  public MovementPath RequestPathTo(Vector2 requestDestination, bool avoidFireTilesIn, bool allowExitAtTileAdjacentToTargetIn, bool allowPathingThroughOccupiedTilesIn)
  {
    return battleControlScript.HandleAIPathFindingRequest(characterMainScript.currentTilePosition, requestDestination, characterMainScript.charContainer.actionPointsCurrent, avoidFireTilesIn, allowExitAtTileAdjacentToTargetIn, allowPathingThroughOccupiedTilesIn);
  }


  /// <summary>
  /// Paths from this method never pass through occupied tiles.
  /// </summary>
  public MovementPath RequestPathFromTo(Vector2 startTileIn, Vector2 endTileIn, bool avoidFireTilesIn, bool allowExitAtTileAdjacentToTargetIn)
  {
    return battleControlScript.HandleAIPathFindingRequest(startTileIn, endTileIn, characterMainScript.charContainer.actionPointsCurrent, avoidFireTilesIn, allowExitAtTileAdjacentToTargetIn, false);
  }

  public void PrintPath(MovementPath tempPathIn)
  {
    for (int i = 0; i < tempPathIn.tileGridPositionList.Count; i++)
    {
      Debug.Log("CharacterAIScript.PrintPath. Node " + i + " X: " + tempPathIn.tileGridPositionList[i].x + " Y: " + tempPathIn.tileGridPositionList[i].y + " AP total: " + tempPathIn.movementCostList[i]);
    }
  }



}
