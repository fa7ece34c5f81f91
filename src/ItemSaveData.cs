/*
 * Records one item for saving, with three constructors for three shapes of item. The first is a
 * stackable item with a count. The second is an unstackable item with a count, a condition and
 * melee, ranged and explosives upgrade flags. The third is a single unstackable item with quality,
 * condition, an upgrade id list, a currentClip value and a hotloaded flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemSaveData
{
    public int itemID;
    public bool isStackable;
    public int itemCount;

    public int quality;
    public int currentClip;
    public bool hotloaded;
    public float itemCondition;
    public List<int> upgradeList;
    public bool hasMeleeUpgrade;
    public bool hasExplosivesUpgrade;
    public bool hasRangedUpgrade;

    /// <summary>
    /// Leaves upgradeList null and quality at 0, unlike the other constructors, which set quality
    /// and give upgradeList a new or supplied list.
    /// </summary>
    public ItemSaveData()
    {

    }

    /// <summary>
    /// Stackable form with condition 1.0, quality 1, an empty upgrade list and all flags off. For
    /// example, (7, 20) stores twenty of item 7 in one entry.
    /// </summary>
    public ItemSaveData(int itemIDIn, int itemCountIn)
    {
        itemID = itemIDIn;
        itemCount = itemCountIn;
        isStackable = true;

        quality = 1;
        currentClip = 0;
        hotloaded = false;
        itemCondition = 1.0f;
        upgradeList = new List<int>();
        hasMeleeUpgrade = false;
        hasExplosivesUpgrade = false;
        hasRangedUpgrade = false;
    }

    /// <summary>
    /// Marks the item unstackable but still keeps itemCountIn as given rather than forcing 1.
    /// </summary>
    public ItemSaveData(int itemIDIn, int itemCountIn, float itemConditionIn, bool hasMeleeUpgradeIn, bool hasRangedUpgradeIn, bool hasExplosivesUpgradeIn)
    {
        itemID = itemIDIn;
        itemCondition = itemConditionIn;
        hasMeleeUpgrade = hasMeleeUpgradeIn;
        hasRangedUpgrade = hasRangedUpgradeIn;
        hasExplosivesUpgrade = hasExplosivesUpgradeIn;

        isStackable = false;
        itemCount = itemCountIn;
        quality = 1;
        currentClip = 0;
        hotloaded = false;
        upgradeList = new List<int>();

    }

    /// <summary>
    /// Forces itemCount to 1 and all three upgrade flags to false, and keeps the caller's upgrade
    /// list itself rather than a copy.
    /// </summary>
    public ItemSaveData(int itemIDIn, int itemQualityIn, float itemConditionIn, List<int> upgradeListIn, int currentClipIn, bool hotloadedIn)
    {
        itemID = itemIDIn;
        quality = itemQualityIn;
        itemCondition = itemConditionIn;
        upgradeList = upgradeListIn;
        currentClip = currentClipIn;
        hotloaded = hotloadedIn;

        isStackable = false;
        itemCount = 1;
        hasMeleeUpgrade = false;
        hasRangedUpgrade = false;
        hasExplosivesUpgrade = false;

    }


}
