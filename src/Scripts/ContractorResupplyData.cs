using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ContractorResupplyData
{
    //Class to for resupplying ammo and supplies

    public int ammoResupplyValue;
    //Item types and quantities stored in Vector 2. If quantity is x.5, a random quantity of the item up to x is given i.e. 2.5 1-2
    public List<Vector2> itemsAndQuantities;

    /// <summary>
    /// The list is stored, not copied, so later edits by the caller change this resupply.
    /// </summary>
    public ContractorResupplyData(int ammoResupplyValueIn, List<Vector2> itemsAndQuantitiesIn)
    {
        ammoResupplyValue = ammoResupplyValueIn;
        itemsAndQuantities = itemsAndQuantitiesIn;
    }
}
