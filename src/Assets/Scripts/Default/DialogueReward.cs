/*
 * Bundles what a dialogue reward grants: cash, reputation and item quantities.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogueReward : MonoBehaviour {

    public int cashAmount;
    public int reputationAmount;
    //x for ID, y for quantity
    public List<Vector2> itemIDAndQuantity;

    /// <summary>
    /// The field initializer runs before either constructor, so the constructor taking amounts also
    /// leaves this at -1.
    /// </summary>
    public int rewardType = -1;

	public DialogueReward()
    {
        rewardType = -1;
        cashAmount = 0;
        reputationAmount = 0;
        itemIDAndQuantity = new List<Vector2>();
    }

    public DialogueReward(int cashAmountIn, int reputationAmountIn, List<Vector2> itemIDAndQuantityIn)
    {
        cashAmount = cashAmountIn;
        reputationAmount = reputationAmountIn;
        itemIDAndQuantity = itemIDAndQuantityIn;
    }
}
