/*
 * Data holders for movement and action planning. An Order is one action, with its target tile,
 * character, path, environment object, item slot, use mode and AP cost. A MovementPath is a list
 * of tile grid positions with a list of movement costs, plus fire and smoke flags. A MetaOrder
 * bundles a list of Orders with rating values and a total AP cost. Each constructor only assigns
 * its arguments, so lists and objects are kept by reference and nothing is checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ratings are stored as given; nothing here combines them or compares metaOrderTotalAPCost
/// with the orders' own orderAPCost values.
/// </summary>
[System.Serializable]
public class MetaOrder
{
    public List<Order> orderList;
    public float meleeDamageRating;
    public float rangedDamageRating;
    public float explosiveDamageRating;
    public float tileRangedCoverLevel;
    public float avgDistanceFromEnemies;
    public int minDistanceFromEnemy;
    public float defenderHealthRating;//should not add value if all orders are against one defender
    public int metaOrderTotalAPCost;

    public MetaOrder(List<Order> orderListIn, float meleeDamageRatingIn, float rangedDamageRatingIn, float explosiveDamageRatingIn, float tileRangedCoverLevelIn, float avgDistanceFromEnemiesIn, int minDistanceFromEnemyIn, float defenderHealthRatingIn, int totalAPCostIn)
    {
        orderList = orderListIn;
        meleeDamageRating = meleeDamageRatingIn;
        rangedDamageRating = rangedDamageRatingIn;
        explosiveDamageRating = explosiveDamageRatingIn;
        tileRangedCoverLevel = tileRangedCoverLevelIn;
        avgDistanceFromEnemies = avgDistanceFromEnemiesIn;
        minDistanceFromEnemy = minDistanceFromEnemyIn;
        defenderHealthRating = defenderHealthRatingIn;
        metaOrderTotalAPCost = totalAPCostIn;
    }   
}

[System.Serializable]
public class MovementPath
{
    /// <summary>
    /// Positions and costs are held as two separate lists, and the constructor does not require
    /// them to be the same length.
    /// </summary>
    public List<Vector2> tileGridPositionList;
    public List<int> movementCostList;
    public int numberOfFireTilesPassedThrough;
    public bool stopsOnFireTile;
    public bool stopsOnSmokeTile;

    public MovementPath(List<Vector2> tileGridPositionsIn, List<int> movementCostIn, int numberOfFireTilesPassedThroughIn,
        bool stopsOnFireTileIn, bool stopsOnSmokeTileIn)
    {
        tileGridPositionList = tileGridPositionsIn;
        movementCostList = movementCostIn;
        numberOfFireTilesPassedThrough = numberOfFireTilesPassedThroughIn;
        stopsOnFireTile = stopsOnFireTileIn;

        stopsOnSmokeTile = stopsOnSmokeTileIn;
     }
}

/// <summary>
/// The constructor takes every reference field, including the character, path and environment
/// object, and accepts any of them as null.
/// </summary>
[System.Serializable]
public class Order
{
    public int orderType;
    public Vector2 referenceTile;
    public CharacterMainScript referenceCharacter;
    public MovementPath referencePath;
    public InteractableEnvironmentObject ieoScript;
    public int itemPosition;
    public int itemUseMode;
    public int orderAPCost;

    public Order(int orderTypeIn, Vector2 referenceTileIn, int itemPositionIn, int itemUseModeIn, CharacterMainScript referenceCharacterIn,
        MovementPath referencePathIn, InteractableEnvironmentObject ieoScriptIn, int orderAPCostIn)
    {
        orderType = orderTypeIn;

        referenceTile = referenceTileIn;
        itemPosition = itemPositionIn;
        itemUseMode = itemUseModeIn;
        referenceCharacter = referenceCharacterIn;      

        referencePath = referencePathIn;

        ieoScript = ieoScriptIn;

        orderAPCost = orderAPCostIn;
    }
}
