using System;
using UnityEngine;

[Serializable()]
public class GangStrategicOrder
{
    //order types: 1 - annex tile, 2 - upgrade racket, 3 - fill troop vacancy, 4 - replenish racket troop, 5 - replenish racket equipment,
    //6 - swap out an underperforming troop for new recruit
    public int orderType;
    public Vector2 selectedTile;
    public int racketId;
    public int cost;
    public float troopScore;
    public float incomeScore;
    public float strategicOrderFinalScore;

    public GangStrategicOrder() {}

    /// <summary>
    /// strategicOrderFinalScore stays 0 until CalculateTotalScore is called.
    /// </summary>
    public GangStrategicOrder(int orderTypeIn, Vector2 selectedTileIn, int racketIdIn, int costIn, float troopScoreIn, float incomeScoreIn)
    {
        orderType = orderTypeIn;
        selectedTile = selectedTileIn;
        racketId = racketIdIn;
        cost = costIn;
        troopScore = troopScoreIn;
        incomeScore = incomeScoreIn;
    }

    //weight the troop and income scores by the gang's current needs
    public void CalculateTotalScore(int gangIdIn, float gangIncomeNeedIn, float gangTroopNeedIn)
    {
        // Example: troopScore 2 with troop need 0.5 gives 1. incomeScore 4 with income need 1
        // gives 4. The final score is 5.
        float troopScoreComponent = troopScore * gangTroopNeedIn;
        float incomeScoreComponent = incomeScore * gangIncomeNeedIn;
        strategicOrderFinalScore = troopScoreComponent + incomeScoreComponent;
    }


}
