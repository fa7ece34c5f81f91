using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wrapper class so that all loot data which is passed from B.K. to U.I. Manager saved into Game Data.
/// </summary>
public class LootContainer
{
    
    public List<Item> containerItems;
    public int containerCash;

    /// <summary>
    /// Holds the list reference passed in, not a copy.
    /// </summary>
    public LootContainer(List<Item> containerItemsIn, int containerCashIn)
    {
        containerItems = containerItemsIn;
        containerCash = containerCashIn;
    }

}
