/*
 * Holds the data for one inventory item (stackables, consumables, weapons or armour) and the rules
 * that change that data during play. Five constructors fill the same fields from different
 * argument sets and give the unused parts of each category neutral values; a sixth copies another
 * item. Wear runs through itemCondition: use and hits lower it, ReturnItemConditionPercent turns
 * it into a 0–1 ratio and sets isBroken, and UpdateArmourCurrentProtection scales the max armour
 * values into the current ones that ReturnDamageAfterResistance reads. The ammo methods compare
 * and spend currentClip against a use mode's numberOfUses.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attribute lets Unity serialize this class's public fields when an instance is held by a
/// serialized object.
/// </summary>
[System.Serializable]
public class Item
{
    /// <summary>
    /// The name is also the sprite key: every constructor and UpgradeItemToNewType load the icon
    /// from "ItemImages/" plus this name, so renaming an item means renaming its sprite too.
    /// </summary>
    public string name;
    /// <summary>
    /// ApplyDamageToArmour compares this against 4, and an item with that ID never loses condition
    /// from hits.
    /// </summary>
    public int itemID;
    public int withinCategoryLevel; //store its level within its item category

    //Item properties shared across all items
    public int tier; //levels to group items at various strength levels. Common, uncommon, rare, epic, etc.
    /// <summary>
    /// Code here branches on this value: at 4 the armour and copy constructors copy the upgrade
    /// flags, and at 1 ApplyDeteriorationFromUse jams a worn-out item instead of breaking it.
    /// </summary>
    public int itemType; //consumable, weapon, buff etc
    public int inventoryItemType;
    /// <summary>
    /// Never copied between items; each constructor and UpgradeItemToNewType reload it by name.
    /// </summary>
    public Sprite itemIcon;
    public bool isUsable;
    public string itemDescription;
    public float weight;
    public int baseCost;
    /// <summary>
    /// Every constructor and UpgradeItemToNewType set this to baseCost, and no method here changes
    /// it afterwards.
    /// </summary>
    public int finalValue;
    public bool isStackable;
    public int numberOfItems;
    public bool displayItem;
    public bool isCraftOnly;
    public bool isUniqueItem; //UNIQUE items only allow one copy in the player's inventory at any given time, should not be craftable

    //weapon upgrade variables
    public int weaponType;
    /// <summary>
    /// Per-slot counts. ReturnUpgradeCount adds up the positive entries, and the copy constructor
    /// rebuilds this list entry by entry.
    /// </summary>
    public List<int> weaponUpgrades;

    //equipment properties (armour, weapons, tools etc)
    public float itemMaxCondition;
    /// <summary>
    /// Lowered by ApplyDeteriorationFromUse and ApplyDamageToArmour and held at a minimum of 0.
    /// Raised by UnjamWeapon, but never above itemMaxCondition.
    /// </summary>
    public float itemCondition;
    /// <summary>
    /// A cached copy of itemCondition / itemMaxCondition. It is only up to date after
    /// ReturnItemConditionPercent or ApplyDeteriorationFromUse has run.
    /// </summary>
    public float itemConditionPercent;
    public float deteriorationPerUse;
    /// <summary>
    /// Set whenever the condition ratio is found to be 0 or less. No method here sets it back to
    /// false, so raising the condition does not clear it.
    /// </summary>
    public bool isBroken;
    /// <summary>
    /// Set only by ApplyDeteriorationFromUse, for itemType 1, and cleared by UnjamWeapon.
    /// </summary>
    public bool isJammed;

    //armour variables
    public int maxArmourClass;
    public float maxMeleeDR;
    public float maxMeleeResistance;
    public float maxFirearmDR;
    public float maxFirearmResistance;
    public float maxExplosiveDR;
    public float maxExplosiveResistance;
    /// <summary>
    /// The current values are the max values multiplied by the condition ratio, written only by
    /// UpdateArmourCurrentProtection. The armour constructor leaves them at 0 until that method
    /// runs, yet ReturnDamageAfterResistance reads them.
    /// </summary>
    public int currentArmourClass;
    public float currentMeleeDR;
    public float currentMeleeResistance;
    public float currentFirearmDR;
    public float currentFirearmResistance;
    public float currentExplosiveDR;
    public float currentExplosiveResistance;
    /// <summary>
    /// One flag per damage-type index: 0 is melee, 1 is firearm and other indices are explosive, as
    /// UpgradeArmourDamageResistance uses them. ReturnNumberOfArmourUpgrades reads the first three
    /// entries.
    /// </summary>
    public List<bool> armourUpgradeList;
    public int damageTypeUpgradeCraftingSkill;
    public int damageTypeUpgradeWorkshopLevel;
    /// <summary>
    /// These nested lists are passed on by reference by the copy constructor and
    /// UpgradeItemToNewType, so related items share the same list objects.
    /// </summary>
    public List<List<int>> upgradeComponentIdList;
    public List<List<int>> upgradeComponentQuantityList;
    public int upgradedItemID; //transitionary item when the item is upgraded, e.g. armourPiece_9 buried boot upgrades to armourPiece_9a, the 'base' armourPiece_9
    public bool thisItemCanBeUpgraded; //is this item/armour a 'base' item that can be changed by crafting
    /// <summary>
    /// Indexed by the same damage-type index as armourUpgradeList.
    /// </summary>
    public List<float> armourUpgradeDRBonus;
    public List<float> armourUpgradeResistanceBonus;
    public int armourUpgradeCraftingSkill;
    public int armourUpgradeWorkshopLevel;


    public int equipmentSubType;
    /// <summary>
    /// Indexed by use-mode position. The numberOfUses of each mode sets the attack count for wear,
    /// the ammo check and the ammo spent.
    /// </summary>
    public List<ItemUseMode> useModes;
    public int animationType;
    public int weaponListPosition;
    public int rangedWeaponSubType; //pistol, rifle, shotgun for ranged weapons
    public int rangedWeaponClass; //specific type of weapon, e.g. Mastwork II vs Mastwork III
    public int damageType;
    /// <summary>
    /// The full weapon constructor sets baseDamage equal to damage. The copy constructor sets it
    /// from the source's current damage, not its baseDamage. The ammo constructor stores damage but
    /// leaves baseDamage at 0.
    /// </summary>
    public float baseDamage;
    public float damage;
    public int minimumLethality;
    public int areaOfEffect;
    public int minimumRange;
    public int maxEffectiveRange;
    public float accuracy;
    public float criticalChance;
    /// <summary>
    /// Shots left in the clip. ReduceAmmo subtracts from it with no lower bound.
    /// </summary>
    public int currentClip;
    public int clipCapacity;
    public int reloadAP;
    public int ammoType;
    public bool isHotLoaded;
    public int ikPosition;
    public int bulletSpawnPointPosition;
    /// <summary>
    /// All three sound indices start at -1 from these initialisers. Only the full weapon
    /// constructor and the copy constructor overwrite them; UpgradeItemToNewType leaves them as
    /// they are.
    /// </summary>
    public int weaponAttackSoundInt = -1; //determines which weaponShotsInCombatSounds[index] object this weapon uses. Permits passing non-int method parameter for sound handling
    public int weaponReloadSoundInt = -1; //determines which weaponReloadInCombatSounds[index] object this weapon uses. Permits passing non-int method parameter for sound handling
    public int weaponDryFireSoundInt = -1; //determines which weaponDryFireInCombatSounds[index] object this weapon uses. Permits passing non-int method parameter for sound handling
    /// <summary>
    /// 0 in every constructor; only the copy constructor carries a non-zero value over.
    /// </summary>
    public int cthUpgradeBonus;

    /// <summary>
    /// Set only by the full weapon constructor and by copies.
    /// </summary>
    public int itemQuality;

    public Item(string nameIn, int itemIDIn, int tierIn, string itemDescriptionIn, int itemTypeIn, int inventoryItemTypeIn, bool isUsableIn, bool isStackableIn, int numberOfItemsIn,
        int baseCostIn, float weightIn, bool displayItemIn, int ammoTypeIn, float damageIn, bool isCraftOnlyIn, bool canBeUpgraded)
    {   //'skeleton' ammo constructor
        // Gives every weapon and armour field its neutral value: -1 for indices and skill
        // requirements, 0 for stats, and empty lists. Only damage and ammoType come from the
        // arguments. useModes is not assigned and stays null, so the use-mode methods must not be
        // called on an item built this way.
        name = nameIn;
        itemID = itemIDIn;
        tier = tierIn;
        itemType = itemTypeIn;
        inventoryItemType = inventoryItemTypeIn;
        // Resources.Load returns null when no sprite matches the path, so a wrong name still
        // builds the item, just without an icon.
        itemIcon = Resources.Load<Sprite>("ItemImages/" + nameIn);
        isUsable = isUsableIn;
        numberOfItems = numberOfItemsIn;
        isStackable = isStackableIn;
        baseCost = baseCostIn;
        // The sale value starts equal to the base cost.
        finalValue = baseCost;
        weight = weightIn;
        displayItem = displayItemIn;
        isCraftOnly = isCraftOnlyIn;
        isUniqueItem = false;
        weaponType = -1;
        weaponUpgrades = new List<int>();
        withinCategoryLevel = -1;
        armourUpgradeList = new List<bool>();
        damageTypeUpgradeCraftingSkill = -1;
        damageTypeUpgradeWorkshopLevel = -1;
        upgradeComponentIdList = new List<List<int>>();
        upgradeComponentQuantityList = new List<List<int>>();
        upgradedItemID = -1;
        thisItemCanBeUpgraded = canBeUpgraded;
        armourUpgradeDRBonus = new List<float>();
        armourUpgradeResistanceBonus = new List<float>();
        armourUpgradeCraftingSkill = -1;
        armourUpgradeWorkshopLevel = -1;
        // A condition of 1 out of 1 gives a ratio of 1, so the item is not broken. With
        // deteriorationPerUse at 0, use never wears it down.
        itemMaxCondition = 1;
        itemCondition = 1;
        deteriorationPerUse = 0;
        equipmentSubType = -1;
        animationType = -1;
        damageType = -1;
        rangedWeaponSubType = 0;
        // The damage argument is kept here while baseDamage stays 0.
        damage = damageIn;
        baseDamage = 0;
        minimumLethality = 0;
        areaOfEffect = 0;
        maxEffectiveRange = 0;
        minimumRange = 0;
        accuracy = 0;
        criticalChance = 0;
        currentClip = 0;
        clipCapacity = 0;
        reloadAP = 0;
        ammoType = ammoTypeIn;
        isHotLoaded = false;
        ikPosition = -1;
        bulletSpawnPointPosition = -1;
        cthUpgradeBonus = 0;
        itemQuality = 0;
    }

    public Item(string nameIn, int itemIDIn, int tierIn, string itemDescriptionIn, int itemTypeIn, int inventoryItemTypeIn, bool isUsableIn, bool isStackableIn, int numberOfItemsIn,
        int baseCostIn, float weightIn, bool displayItemIn, List<ItemUseMode> useModesIn, bool isUniqueItemIn)
    { //constructor for consumable items

        // Consumable shape: use modes and uniqueness come from the arguments, isCraftOnly is
        // always false, damageType is 0, and condition is fixed at 1 of 1.
        name = nameIn;
        tier = tierIn;
        itemID = itemIDIn;
        itemType = itemTypeIn;
        itemDescription = itemDescriptionIn;
        inventoryItemType = inventoryItemTypeIn;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + nameIn);
        isUsable = isUsableIn;
        numberOfItems = numberOfItemsIn;
        isStackable = isStackableIn;
        baseCost = baseCostIn;
        finalValue = baseCost;
        weight = weightIn;
        displayItem = displayItemIn;
        isCraftOnly = false;
        isUniqueItem = isUniqueItemIn;
        weaponType = -1;
        weaponUpgrades = new List<int>();
        withinCategoryLevel = -1;
        maxArmourClass = 0;
        maxMeleeResistance = 0;
        maxMeleeDR = 0;
        maxFirearmResistance = 0;
        maxExplosiveResistance = 0;
        armourUpgradeList = new List<bool>();
        damageTypeUpgradeCraftingSkill = -1;
        damageTypeUpgradeWorkshopLevel = -1;
        upgradeComponentIdList = new List<List<int>>();
        upgradeComponentQuantityList = new List<List<int>>();
        upgradedItemID = -1;
        armourUpgradeDRBonus = new List<float>();
        armourUpgradeResistanceBonus = new List<float>();
        armourUpgradeCraftingSkill = -1;
        armourUpgradeWorkshopLevel = -1;
        thisItemCanBeUpgraded = false;
        itemMaxCondition = 1;
        itemCondition = 1;
        deteriorationPerUse = 0;
        equipmentSubType = -1;
        animationType = -1;
        // Stored by reference; the caller's list becomes this item's list.
        useModes = useModesIn;
        rangedWeaponSubType = 0;

        damageType = 0;
        damage = 0;
        baseDamage = 0;
        minimumLethality = 0;
        areaOfEffect = 0;
        maxEffectiveRange = 0;
        minimumRange = 0;
        accuracy = 0;
        criticalChance = 0;
        currentClip = 0;
        clipCapacity = 0;
        reloadAP = 0;
        ammoType = 0;
        isHotLoaded = false;
        ikPosition = -1;
        bulletSpawnPointPosition = -1;
        cthUpgradeBonus = 0;
        itemQuality = 0;
    }

    public Item(string nameIn, int itemIDIn, int tierIn, int itemCategoryLevelIn, string itemDescriptionIn, 
        int itemTypeIn, int inventoryItemTypeIn, bool isUsableIn, bool isStackableIn, int numberOfItemsIn,
        int baseCostIn, float weightIn, bool displayItemIn, int equipmentSubTypeIn, int weaponListPositionIn, int animationTypeIn, List<ItemUseMode> useModesIn,
            bool isCraftOnlyIn)  //constructor for few special items like melee & throwing weapons
    {
        // Adds the category level, equipment subtype, weapon list position and animation type to
        // the consumable shape. Every combat stat stays 0 and condition stays at 1 of 1, so items
        // built this way never wear out.
        name = nameIn;
        itemID = itemIDIn;
        tier = tierIn;
        itemType = itemTypeIn;
        itemDescription = itemDescriptionIn;
        inventoryItemType = inventoryItemTypeIn;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + nameIn);
        isUsable = isUsableIn;
        numberOfItems = numberOfItemsIn;
        isStackable = isStackableIn;
        baseCost = baseCostIn;
        finalValue = baseCost;
        weight = weightIn;
        displayItem = displayItemIn;
        isCraftOnly = isCraftOnlyIn;
        isUniqueItem = false;
        weaponType = -1;
        weaponUpgrades = new List<int>();
        withinCategoryLevel = itemCategoryLevelIn;
        maxArmourClass = 0;
        maxMeleeDR = 0;
        maxMeleeResistance = 0;
        maxFirearmDR = 0;
        maxFirearmResistance = 0;
        maxExplosiveDR = 0;
        maxExplosiveResistance = 0;
        armourUpgradeList = new List<bool>();
        damageTypeUpgradeCraftingSkill = -1;
        damageTypeUpgradeWorkshopLevel = -1;
        upgradeComponentIdList = new List<List<int>>();
        upgradeComponentQuantityList = new List<List<int>>();
        upgradedItemID = -1;
        armourUpgradeDRBonus = new List<float>();
        armourUpgradeResistanceBonus = new List<float>();
        armourUpgradeCraftingSkill = -1;
        armourUpgradeWorkshopLevel = -1;
        thisItemCanBeUpgraded = false;
        // Fixed at full condition with no wear per use.
        itemMaxCondition = 1;
        itemCondition = 1;
        deteriorationPerUse = 0;

        weaponListPosition = weaponListPositionIn;
        equipmentSubType = equipmentSubTypeIn;
        animationType = animationTypeIn;
        useModes = useModesIn;
        damageType = 0;
        rangedWeaponSubType = 0;
        damage = 0;
        baseDamage = 0;
        areaOfEffect = 0;
        maxEffectiveRange = 0;
        minimumRange = 0;
        accuracy = 0;
        criticalChance = 0;
        currentClip = 0;
        clipCapacity = 0;
        reloadAP = 0;
        ammoType = 0;
        isHotLoaded = false;
        minimumLethality = 0;
        ikPosition = -1;
        bulletSpawnPointPosition = -1;
        cthUpgradeBonus = 0;
        itemQuality = 0;
    }

    //NOTE: damageType here refers to the type of damage the weapon does, e.g. ranged, melee, explosive etc, not resistance damage type (melee, firearm, explosive) in other constructors
    public Item(string nameIn, int itemIDIn, int tierIn, int itemCategoryLevelIn, string itemDescriptionIn,
        int itemTypeIn, int inventoryItemTypeIn, bool isUsableIn, bool isStackableIn, int numberOfItemsIn,
        int baseCostIn, float weightIn, bool displayItemIn, int equipmentSubTypeIn, int animationTypeIn, 
        int weaponListPositionIn, int ikPositionIn, int bulletSpawnPointPositionIn, List<ItemUseMode> useModesIn, float itemMaxConditionIn,
        float itemConditionIn, float deteriorationPerUseIn, int damageTypeIn, List<int> weaponUpgradesIn, int weaponTypeIn,
        int weaponSubTypeIn, int weaponClassIn, float damageIn, int minimumLethalityIn, int minimumRangeIn, int rangeIn, 
        float accuracyIn, int areaOfEffectIn, float criticalChanceIn, int currentClipIn, int clipCapacityIn,
        int reloadAPIn, int ammoTypeIn, bool isCraftOnlyIn, int attackSoundIntIn, int reloadSoundIntIn, int dryFireSoundIntIn, bool thisItemCanbeUpgradedIn, int itemQualityIn, bool isUniqueItemIn, int recipeID = -1)
    {
        // Full weapon constructor: the condition, combat stats, clip, upgrade slots, quality and
        // sound indices all come from the arguments, and every armour value is neutral.
        name = nameIn;
        itemID = itemIDIn;
        withinCategoryLevel = itemCategoryLevelIn;
        tier = tierIn;
        itemDescription = itemDescriptionIn;
        itemType = itemTypeIn;
        inventoryItemType = inventoryItemTypeIn;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + nameIn);
        isUsable = isUsableIn;
        numberOfItems = numberOfItemsIn;
        isStackable = isStackableIn;
        baseCost = baseCostIn;
        finalValue = baseCost;
        weight = weightIn;
        displayItem = displayItemIn;
        isCraftOnly = isCraftOnlyIn;
        isUniqueItem = isUniqueItemIn;

        weaponType = weaponTypeIn;
        weaponUpgrades = weaponUpgradesIn;
        maxArmourClass = 0;
        maxMeleeResistance = 0;
        maxMeleeDR = 0;
        maxFirearmResistance = 0;
        maxFirearmDR = 0;
        maxExplosiveResistance = 0;
        maxExplosiveDR = 0;
        armourUpgradeList = new List<bool>();
        damageTypeUpgradeCraftingSkill = -1;
        damageTypeUpgradeWorkshopLevel = -1;
        upgradeComponentIdList = new List<List<int>>();
        upgradeComponentQuantityList = new List<List<int>>();
        // The optional recipeID defaults to -1 and is stored as upgradedItemID.
        upgradedItemID = recipeID;
        armourUpgradeDRBonus = new List<float>();
        armourUpgradeResistanceBonus = new List<float>();
        armourUpgradeCraftingSkill = -1;
        armourUpgradeWorkshopLevel = -1;
        thisItemCanBeUpgraded = thisItemCanbeUpgradedIn;
        itemMaxCondition = itemMaxConditionIn;
        itemCondition = itemConditionIn;
        deteriorationPerUse = deteriorationPerUseIn;


        weaponListPosition = weaponListPositionIn;
        equipmentSubType = equipmentSubTypeIn;
        animationType = animationTypeIn;
        useModes = useModesIn;

        damageType = damageTypeIn;
        rangedWeaponSubType = weaponSubTypeIn;
        rangedWeaponClass = weaponClassIn;
        damage = damageIn;
        // baseDamage records the starting damage, so damage can later change while this value
        // stays fixed.
        baseDamage = damage;
        minimumLethality = minimumLethalityIn;
        areaOfEffect = areaOfEffectIn;
        minimumRange = minimumRangeIn;
        maxEffectiveRange = rangeIn;
        accuracy = accuracyIn; //how wide fill pattern should be
        criticalChance = criticalChanceIn; //chance weapon will score a critical hit on a body part
        currentClip = currentClipIn; //how many (more) of these shots can be fired before reload. 0 for melee
        clipCapacity = clipCapacityIn; //how many rounds does this weapon have in its clip. 0 for melee
        // Always starts at 0 here, whatever the other arguments are.
        cthUpgradeBonus = 0;
        reloadAP = reloadAPIn; //ap cost of a reload action
        ammoType = ammoTypeIn; //what ammo can be used in this weapon. 0 for melee
        isHotLoaded = false; //weapon has been 'hot loaded' with the super ammunition (boosted damage and higher deterioration)
        ikPosition = ikPositionIn; //IK angle for weapon
        bulletSpawnPointPosition = bulletSpawnPointPositionIn; //where 3D Muzzle flash spawns
        itemQuality = itemQualityIn;
        
        //Sounds
        weaponAttackSoundInt = attackSoundIntIn;
        weaponReloadSoundInt = reloadSoundIntIn;
        weaponDryFireSoundInt = dryFireSoundIntIn;

        // Runs after both condition fields are set, because the ratio needs them. For example, a
        // condition of 0 out of 100 gives 0 and marks the weapon broken.
        if(ReturnItemConditionPercent() <= 0)
        {
            isBroken = true;
        }
    }

    public Item(string nameIn, int itemIDIn, int tierIn, string itemDescriptionIn, int itemTypeIn, int inventoryItemTypeIn,
        bool isUsableIn, bool isStackableIn, int numberOfItemsIn,
        int baseCostIn, float weightIn, bool displayItemIn, List<ItemUseMode> useModesIn, float itemMaxConditionIn,
        float itemConditionIn, float deteriorationPerUseIn, int maxArmourClassIn,
        float meleeResistanceIn, float meleeDRIn, float firearmResistanceIn, float firearmDRIn, float explosiveResistanceIn,
        float explosiveDRIn, List<bool> armourUpgradeListIn, bool isCraftOnlyIn, int damageTypeUpgradeCraftingSkillIn, int damageTypeUpgradeWorkshopLevelIn,
        int armourUpgradeCraftingSkillIn, int armourUpgradeWorkshopLevelIn, List<List<int>> upgradeComponentIdListIn, List<List<int>> upgradeComponentQuantityListIn, List<float> armourUpgradeResistanceBonusIn,
        List<float> armourUpgradeDRBonusIn, int upgradedItemIDIn, bool thisItemCanBeUpgradedIn) //ARMOUR item constructor_02
    {
        // Armour shape: the max protection, upgrade requirements and bonus lists come from the
        // arguments. The current protection fields are not set, so UpdateArmourCurrentProtection
        // must run before the item can mitigate damage.
        name = nameIn;
        itemID = itemIDIn;
        tier = tierIn;
        itemType = itemTypeIn;
        itemDescription = itemDescriptionIn;
        inventoryItemType = inventoryItemTypeIn;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + nameIn);
        isUsable = isUsableIn;
        numberOfItems = numberOfItemsIn;
        isStackable = isStackableIn;
        baseCost = baseCostIn;
        finalValue = baseCost;
        weight = weightIn;
        displayItem = displayItemIn;
        isCraftOnly = isCraftOnlyIn;

        // The parameters list resistance before DR for each damage type, and these assignments
        // match them by name. Callers must follow the parameter order, not the order of the
        // fields.
        maxArmourClass = maxArmourClassIn;
        maxMeleeDR = meleeDRIn;
        maxMeleeResistance = meleeResistanceIn;
        maxFirearmDR = firearmDRIn;
        maxFirearmResistance = firearmResistanceIn;
        maxExplosiveDR = explosiveDRIn;
        maxExplosiveResistance = explosiveResistanceIn;
        damageTypeUpgradeCraftingSkill = damageTypeUpgradeCraftingSkillIn;
        damageTypeUpgradeWorkshopLevel = damageTypeUpgradeWorkshopLevelIn;
        // The component and bonus lists are kept by reference rather than copied.
        upgradeComponentIdList = upgradeComponentIdListIn;
        upgradeComponentQuantityList = upgradeComponentQuantityListIn;
        upgradedItemID = upgradedItemIDIn;
        thisItemCanBeUpgraded = thisItemCanBeUpgradedIn;
        armourUpgradeDRBonus = armourUpgradeDRBonusIn;
        armourUpgradeResistanceBonus = armourUpgradeResistanceBonusIn;
        armourUpgradeCraftingSkill = armourUpgradeCraftingSkillIn;
        armourUpgradeWorkshopLevel = armourUpgradeWorkshopLevelIn;

        // The flags are copied into a new list only when itemType is 4. Any other type gets an
        // empty list, and ReturnNumberOfArmourUpgrades or UpgradeArmourDamageResistance would then
        // index past its end.
        armourUpgradeList = new List<bool>();
        if(itemType == 4)
        {
            for (int k = 0; k < armourUpgradeListIn.Count; k++)
            {
                armourUpgradeList.Add(armourUpgradeListIn[k]);
            }
        }

        itemMaxCondition = itemMaxConditionIn;
        itemCondition = itemConditionIn;
        deteriorationPerUse = deteriorationPerUseIn;
        weaponType = -1;
        weaponUpgrades = new List<int>();
        weaponListPosition = -1;
        equipmentSubType = -1;
        animationType = -1;
        // The caller's use-mode list is shared rather than copied.
        useModes = useModesIn;

        damageType = 0;
        rangedWeaponSubType = 0;
        damage = 0;
        baseDamage = damage;
        minimumLethality = 0;
        areaOfEffect = 0;
        maxEffectiveRange = 0;
        minimumRange = 0;
        accuracy = 0;
        criticalChance = 0;
        currentClip = 0;
        clipCapacity = 0;
        reloadAP = 0;
        ammoType = 0;
        isHotLoaded = false;
        ikPosition = -1;
        bulletSpawnPointPosition = -1;
        cthUpgradeBonus = 0;
        itemQuality = 0;

        // The same broken check as the weapon constructor, run once the condition fields are set.
        if (ReturnItemConditionPercent() <= 0)
        {
            isBroken = true;
        }
    }

    //COPY CONSTRUCTOR
    public Item(Item itemIn)
    {
        if(itemIn == null)
        {
            Debug.Log("Item.CopyConstructor. Item is null");
        }
        // Copies each field from itemIn. The icon is reloaded by name, finalValue is reset to
        // baseCost rather than taken from itemIn.finalValue, and baseDamage is taken from itemIn's
        // current damage.
        name = itemIn.name;
        itemID = itemIn.itemID;
        tier = itemIn.tier;
        withinCategoryLevel = itemIn.withinCategoryLevel;
        itemDescription = itemIn.itemDescription;
        itemType = itemIn.itemType;
        inventoryItemType = itemIn.inventoryItemType;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + itemIn.name);
        isUsable = itemIn.isUsable;
        numberOfItems = itemIn.numberOfItems;
        isStackable = itemIn.isStackable;
        baseCost = itemIn.baseCost;
        finalValue = itemIn.baseCost;
        weight = itemIn.weight;
        displayItem = itemIn.displayItem;
        isCraftOnly = itemIn.isCraftOnly;
        isUniqueItem = itemIn.isUniqueItem;

        weaponType = itemIn.weaponType;
        // A new list filled entry by entry, so changes to the copy's upgrades do not reach the
        // source.
        weaponUpgrades = new List<int>();
        for (int j = 0; j < itemIn.weaponUpgrades.Count; j++)
        {
            weaponUpgrades.Add(itemIn.weaponUpgrades[j]);
        }

        maxArmourClass = itemIn.maxArmourClass;
        maxMeleeDR = itemIn.maxMeleeDR;
        maxMeleeResistance = itemIn.maxMeleeResistance;
        maxFirearmDR = itemIn.maxFirearmDR;
        maxFirearmResistance = itemIn.maxFirearmResistance;
        maxExplosiveDR = itemIn.maxExplosiveDR;
        maxExplosiveResistance = itemIn.maxExplosiveResistance;
        // Starts empty and is filled below only for itemType 4.
        armourUpgradeList = new List<bool>();
        thisItemCanBeUpgraded = itemIn.thisItemCanBeUpgraded;
        damageTypeUpgradeCraftingSkill = itemIn.damageTypeUpgradeCraftingSkill;
        damageTypeUpgradeWorkshopLevel = itemIn.damageTypeUpgradeWorkshopLevel;
        // These lists are assigned by reference, as is useModes further down, so the copy and the
        // source share them.
        upgradeComponentIdList = itemIn.upgradeComponentIdList;
        upgradeComponentQuantityList = itemIn.upgradeComponentQuantityList;
        upgradedItemID = itemIn.upgradedItemID;
        armourUpgradeDRBonus = itemIn.armourUpgradeDRBonus;
        armourUpgradeResistanceBonus = itemIn.armourUpgradeResistanceBonus;
        armourUpgradeCraftingSkill = itemIn.armourUpgradeCraftingSkill;
        armourUpgradeWorkshopLevel = itemIn.armourUpgradeWorkshopLevel;
        if (itemType == 4)
        {
            for (int k = 0; k < itemIn.armourUpgradeList.Count; k++)
            {
                armourUpgradeList.Add(itemIn.armourUpgradeList[k]);
            }
        }

        itemMaxCondition = itemIn.itemMaxCondition;
        itemCondition = itemIn.itemCondition;
        deteriorationPerUse = itemIn.deteriorationPerUse;
        weaponListPosition = itemIn.weaponListPosition;
        equipmentSubType = itemIn.equipmentSubType;
        animationType = itemIn.animationType;
        useModes = itemIn.useModes;

        damageType = itemIn.damageType;
        rangedWeaponClass = itemIn.rangedWeaponClass;
        rangedWeaponSubType = itemIn.rangedWeaponSubType;
        damage = itemIn.damage;
        // Uses the just-copied damage, so a source whose damage had changed from its own
        // baseDamage passes on the changed value as the copy's baseDamage.
        baseDamage = damage;
        minimumLethality = itemIn.minimumLethality;
        areaOfEffect = itemIn.areaOfEffect;
        minimumRange = itemIn.minimumRange;
        maxEffectiveRange = itemIn.maxEffectiveRange;
        accuracy = itemIn.accuracy; //how wide fill pattern should be
        criticalChance = itemIn.criticalChance; //chance weapon will score a critical hit on a body part
        currentClip = itemIn.currentClip; //how many (more) of these shots can be fired before reload. 0 for melee
        clipCapacity = itemIn.clipCapacity; //how many rounds does this weapon have in its clip. 0 for melee
        cthUpgradeBonus = itemIn.cthUpgradeBonus;
        reloadAP = itemIn.reloadAP; //ap cost of a reload action
        ammoType = itemIn.ammoType; //what ammo can be used in this weapon. 0 for melee
        isHotLoaded = itemIn.isHotLoaded; //weapon has been 'hot loaded' with the super ammunition (boosted damage and higher deterioration)
        ikPosition = itemIn.ikPosition; //IK angle for weapon
        bulletSpawnPointPosition = itemIn.bulletSpawnPointPosition; //where 3D Muzzle flash spawns
        itemQuality = itemIn.itemQuality;
        
        //Sounds
        weaponAttackSoundInt = itemIn.weaponAttackSoundInt;
        weaponReloadSoundInt = itemIn.weaponReloadSoundInt;
        weaponDryFireSoundInt = itemIn.weaponDryFireSoundInt;

        // Recomputes the broken flag from the copied condition rather than reading
        // itemIn.isBroken.
        if (ReturnItemConditionPercent() <= 0)
        {
            isBroken = true;
        }
    }

    /// <summary>
    /// Divides itemCondition by itemMaxCondition, clamps the result to 0–1, caches it and returns
    /// it. For example, 30 out of 120 gives 0.25, and 150 out of 120 is clamped to 1. It also sets
    /// isBroken when the ratio is 0 or less, so even a caller that only wants the value marks a
    /// worn-out item broken.
    /// </summary>
    public float ReturnItemConditionPercent()
    {
        itemConditionPercent = itemCondition / itemMaxCondition;
        if(itemConditionPercent <= 0)
        {
            itemConditionPercent = 0;
            isBroken = true;
        }
        else if (itemConditionPercent > 1)
        {
            itemConditionPercent = 1;
        }
        return itemConditionPercent;
    }

    public void ApplyDeteriorationFromUse(int useModePositionIn, bool hasWellOiledPerk)
    {
        // Lowers condition by deteriorationPerUse multiplied by the number of attacks, by 1.5 if
        // hot loaded, and by the well-oiled modifier. For example, wear of 2 per use, a mode with
        // 3 uses and hot loading costs 2 × 1.5 × 3 = 9 condition before the perk.
        int numberOfAttacks = 1;
        float wellOiledModifier = 1.0f;
        if(hasWellOiledPerk)
        {
            // The perk scales wear by one minus the shared reduction fraction, which
            // ApplyDamageToArmour also uses for Tinker.
            wellOiledModifier = 1 - Enums.wellOiledDeteriorationReduction;
        }
        // -1 means a single attack. Any other value indexes useModes and must be within its range.
        if(useModePositionIn != -1)
        {
            numberOfAttacks = useModes[useModePositionIn].numberOfUses;
        }
        if (isHotLoaded)
        {
            itemCondition -= deteriorationPerUse * 1.5f * numberOfAttacks * wellOiledModifier;
        }
        else
        {
            itemCondition -= deteriorationPerUse * numberOfAttacks * wellOiledModifier;
        }

        // Condition is held at 0. An itemType 1 item jams and can be recovered through
        // UnjamWeapon; any other type is flagged broken.
        if (itemCondition <= 0)
        {
            itemCondition = 0; //item cannot break entirely, is restrained to '0'
            if(itemType == 1)
            {
                isJammed = true;
            }
            else
            {
                isBroken = true;
            }            
        }
        // Refreshes the cached ratio directly rather than through ReturnItemConditionPercent, so
        // only the branch above sets a flag here.
        itemConditionPercent = itemCondition / itemMaxCondition;
    }

    public void UnjamWeapon(int craftingSkillIn)
    {
        // Clears the jam, then restores craftingSkill / 10 percent of max condition. For example,
        // skill 50 on a max of 200 restores 200 / 100 × 5 = 10 condition, up to the max.
        isJammed = false;
        float percentageConditionToRestore = craftingSkillIn / 10f;
        float amountConditionToRestore = (itemMaxCondition / 100) * percentageConditionToRestore;
        itemCondition += amountConditionToRestore;
        if(itemCondition > itemMaxCondition)
        {
            itemCondition = itemMaxCondition;
        }
        // Refreshes the cached ratio. If isBroken was already set, it stays set.
        ReturnItemConditionPercent();

        Debug.Log("Item.UnjamWeapon. Method called. Crafting: " + craftingSkillIn + " percent condition to restore: " + percentageConditionToRestore + " amount of condition to restore: " + amountConditionToRestore);
    }

    public int ReturnUpgradeCount()
    {
        // Adds up the positive slot values and ignores zero and negative entries. For example, [2,
        // 0, -1, 1] gives 3.
        int tempCount = 0;
        for(int i = 0; i < weaponUpgrades.Count; i++)
        {
            if (weaponUpgrades[i] > 0)
            {
                tempCount += weaponUpgrades[i];
            }
        }
        return tempCount;
    }

    public int ReturnNumberOfArmourUpgrades()
    {
        // Counts the true flags among exactly the first three entries. The list must have at least
        // three elements, which only the armour and copy constructors provide, and then only for
        // itemType 4.
        int tempUpgradeCount = 0;
        for(int i = 0; i < 3; i++)
        {
            if(armourUpgradeList[i] == true)
            {
                tempUpgradeCount++;
            }
        }
        return tempUpgradeCount;
    }

    public void UpgradeArmourDamageResistance(int damageTypeUpgrade)
    {
        // Sets the flag and adds that index's resistance and DR bonuses to the max values. It does
        // not check whether the flag was already set, so a second call adds the bonuses again. The
        // current values change only on the next UpdateArmourCurrentProtection.
        armourUpgradeList[damageTypeUpgrade] = true;
        Debug.Log("Item.UpgradeArmour. Method called. Armour is: " + name + " damage type upgrade: " + damageTypeUpgrade);
        // The index must be valid for armourUpgradeList and both bonus lists. 0 is melee, 1 is
        // firearm, and every other index takes the explosive branch.
        if (damageTypeUpgrade == 0) //melee upgrade
        {
            maxMeleeResistance += armourUpgradeResistanceBonus[damageTypeUpgrade];
            maxMeleeDR += armourUpgradeDRBonus[damageTypeUpgrade];
            Debug.Log("Item.UpgradeArmour. New melee resistance is: " + maxMeleeResistance + " bonus: " + armourUpgradeResistanceBonus[damageTypeUpgrade]);
        }
        else if (damageTypeUpgrade == 1) //firearm upgrade
        {
            maxFirearmResistance += armourUpgradeResistanceBonus[damageTypeUpgrade];
            maxFirearmDR += armourUpgradeDRBonus[damageTypeUpgrade];
            Debug.Log("Item.UpgradeArmour. New firearm resistance is: " + maxFirearmResistance + " bonus: " + armourUpgradeResistanceBonus[damageTypeUpgrade]);
        }
        else //explosives upgrade
        {
            maxExplosiveResistance += armourUpgradeResistanceBonus[damageTypeUpgrade];
            maxExplosiveDR += armourUpgradeDRBonus[damageTypeUpgrade];
            Debug.Log("Item.UpgradeArmour. New explosive resistance is: " + maxExplosiveResistance + " bonus: " + armourUpgradeResistanceBonus[damageTypeUpgrade]);
        }
    }

    public void UpgradeItemToNewType(Item itemIn)
    {
        Debug.Log("Item.UpgradeArmourToNewType.");
        // Turns this object into the item passed in, in place, so anything holding a reference to
        // it now sees the new type. withinCategoryLevel, isUniqueItem, weaponType, weaponUpgrades,
        // cthUpgradeBonus, itemQuality, the sound indices, isBroken, isJammed, the cached ratio
        // and the current protection values keep this item's old values.
        name = itemIn.name;
        itemID = itemIn.itemID;
        tier = itemIn.tier;
        itemDescription = itemIn.itemDescription;
        itemType = itemIn.itemType;
        inventoryItemType = itemIn.inventoryItemType;
        itemIcon = Resources.Load<Sprite>("ItemImages/" + itemIn.name);
        isUsable = itemIn.isUsable;
        numberOfItems = itemIn.numberOfItems;
        isStackable = itemIn.isStackable;
        baseCost = itemIn.baseCost;
        finalValue = itemIn.baseCost;
        weight = itemIn.weight;
        displayItem = itemIn.displayItem;
        isCraftOnly = itemIn.isCraftOnly;

        maxArmourClass = itemIn.maxArmourClass;
        maxMeleeResistance = itemIn.maxMeleeResistance;
        maxMeleeDR = itemIn.maxMeleeDR;
        maxFirearmResistance = itemIn.maxFirearmResistance;
        maxFirearmDR = itemIn.maxFirearmDR;
        maxExplosiveResistance = itemIn.maxExplosiveResistance;
        maxExplosiveDR = itemIn.maxExplosiveDR;
        // Assigned by reference, unlike in the copy constructor, so this item and itemIn now share
        // one flag list, and setting a flag on either shows on both.
        armourUpgradeList = itemIn.armourUpgradeList;
        damageTypeUpgradeCraftingSkill = itemIn.damageTypeUpgradeCraftingSkill;
        damageTypeUpgradeWorkshopLevel = itemIn.damageTypeUpgradeWorkshopLevel;
        upgradeComponentIdList = itemIn.upgradeComponentIdList;
        upgradeComponentQuantityList = itemIn.upgradeComponentQuantityList;
        upgradedItemID = itemIn.upgradedItemID;
        armourUpgradeDRBonus = itemIn.armourUpgradeDRBonus;
        armourUpgradeResistanceBonus = itemIn.armourUpgradeResistanceBonus;
        armourUpgradeCraftingSkill = itemIn.armourUpgradeCraftingSkill;
        armourUpgradeWorkshopLevel = itemIn.armourUpgradeWorkshopLevel;
        thisItemCanBeUpgraded = itemIn.thisItemCanBeUpgraded;

        itemMaxCondition = itemIn.itemMaxCondition;
        // Condition comes from the template, so the old item's wear is not carried over. The
        // current protection values stay out of date until UpdateArmourCurrentProtection runs.
        itemCondition = itemIn.itemCondition;
        deteriorationPerUse = itemIn.deteriorationPerUse;
        weaponListPosition = itemIn.weaponListPosition;
        equipmentSubType = itemIn.equipmentSubType;
        animationType = itemIn.animationType;
        useModes = itemIn.useModes;

        damageType = itemIn.damageType;
        rangedWeaponClass = itemIn.rangedWeaponClass;
        rangedWeaponSubType = itemIn.rangedWeaponSubType;
        damage = itemIn.damage;
        baseDamage = itemIn.baseDamage;
        minimumLethality = itemIn.minimumLethality;
        areaOfEffect = itemIn.areaOfEffect;
        minimumRange = itemIn.minimumRange;
        maxEffectiveRange = itemIn.maxEffectiveRange;
        accuracy = itemIn.accuracy; //how wide fill pattern should be
        criticalChance = itemIn.criticalChance; //chance weapon will score a critical hit on a body part
        currentClip = itemIn.currentClip; //how many (more) of these shots can be fired before reload. 0 for melee
        clipCapacity = itemIn.clipCapacity; //how many rounds does this weapon have in its clip. 0 for melee
        reloadAP = itemIn.reloadAP; //ap cost of a reload action
        ammoType = itemIn.ammoType; //what ammo can be used in this weapon. 0 for melee
        isHotLoaded = itemIn.isHotLoaded; //weapon has been 'hot loaded' with the super ammunition (boosted damage and higher deterioration)
        ikPosition = itemIn.ikPosition; //IK angle for weapon
        bulletSpawnPointPosition = itemIn.bulletSpawnPointPosition; //where 3D Muzzle flash spawns
    }

    public float ReturnDamageAfterResistance(float damageIn, int damageTypeIn, CharacterContainer attackedCharacterIn) //checks item for relevant resistance and DR, and calculates damage to take after all that
    {
        // Computes the part of a hit that passes the armour. damageTaken is the part absorbed by
        // resistance, damageReduced is the part stopped by DR, and their sum is subtracted from
        // the hit. Both modifiers are fractions, so they are multiplied by 100 to add to the
        // percentage resistances.
        float damageTaken = 0;
        float traitBonus = 0;
        float damageReduced = 0;

        float damageMitigationHelperVar = 0;
        float tauntArmourModifier = 0;
        // Taunt adds its fraction to the mitigation.
        if(attackedCharacterIn.isTauntActive)
        {
            tauntArmourModifier = Enums.tauntIncomingDamageReductionModifier;
        }

        if(attackedCharacterIn.charPerkList[51]) //charPerkList[51] is Behemoth, Armour effectiveness increased by 20%
        {
            damageMitigationHelperVar = Enums.behemothDamageReductionModifier;
        }
        // A generic hit skips armour and is mitigated only by the Behemoth and taunt fractions.
        // For example, 10 damage with a total of 0.2 absorbs 2 and returns 8.
        if(damageTypeIn == -1) //hit by barbed wire or something generic
        {
            damageTaken = damageIn * ((damageMitigationHelperVar) + tauntArmourModifier);
        }
        else
        {
            // Refreshes the cached ratio, but the current protection values used below come from
            // the last UpdateArmourCurrentProtection call.
            ReturnItemConditionPercent();
            if (damageTypeIn == 0) //attack is melee attack
            {
                if(GameOptionsScript.playerLogEnabled)
                {
                }
                if(attackedCharacterIn.isMeleeResistant) //warforged have a flat percentage bonus to their melee resistance
                {
                    traitBonus = Enums.traitResistanceBonus;
                }
                damageReduced = currentMeleeDR;
                // Example: a 20-damage hit, DR 5, resistance 30 and every other modifier neutral
                // absorbs (20 − 5) × 0.30 = 4.5.
                damageTaken = (damageIn - damageReduced) * (((currentMeleeResistance + traitBonus) + ((damageMitigationHelperVar + tauntArmourModifier) * 100)) * 0.01f) * attackedCharacterIn.utilityItemIncomingDamageReductionMultiplier;
            }
            else if (damageTypeIn == 1) //attack is firearm attack
            {
                if (attackedCharacterIn.isFirearmResistant) //covenant have a flat percentage bonus to their firearm resistance
                {
                    traitBonus = Enums.traitResistanceBonus;
                }
                damageReduced = currentFirearmDR;
                damageTaken = (damageIn - damageReduced) * (((currentFirearmResistance + traitBonus) + ((damageMitigationHelperVar + tauntArmourModifier) * 100)) * 0.01f) * attackedCharacterIn.utilityItemIncomingDamageReductionMultiplier;
            }
            else if (damageTypeIn == 4 && attackedCharacterIn.resistsAllFireDamage) //if is fire damage (4) and target resists it completely
            {
                // With damageTaken still 0, armourDamageTaken equals damageIn, so the method
                // returns exactly 0.
                damageReduced = damageIn; //level out the damage so no damage is taken e.g. damageTaken = 0
            }
            else //damage point and area of effect are considered Explosive damage
            {
                // Covers every type other than -1, 0 and 1, including 4 when the target does not
                // fully resist fire, and also applies the explosive multiplier.
                damageReduced = currentExplosiveDR;
                damageTaken = (damageIn - damageReduced) * (((currentExplosiveResistance + (damageMitigationHelperVar + tauntArmourModifier) * 100)) * 0.01f) * attackedCharacterIn.utilityItemIncomingDamageReductionMultiplier * attackedCharacterIn.utilityItemIncomingExplosiveDamageReductionMultiplier;
            }
        }
        
        // Continuing the melee example: 4.5 + 5 = 9.5 is stopped, and 20 − 9.5 = 10.5 is returned.
        float armourDamageTaken = damageTaken + damageReduced;
        float flatDamageTaken = damageIn - armourDamageTaken;

        // When DR exceeds the hit, for example 4 damage against DR 5 with resistance 30, the total
        // stopped is 5 − 0.3 = 4.7, which is more than 4, so 0 is returned instead of a negative
        // amount.
        if(armourDamageTaken > damageIn)
        {
            return 0f;
        }
        return flatDamageTaken;
    }

    public void ApplyDamageToArmour(float damageAmountIn, int baseArmourDamageLevelIn, bool isCriticalIn, bool isWreckingBallAttackIn, 
        bool hasTargettedBodyIn, bool hasTinkerIn)
    {
        if(GameOptionsScript.playerLogEnabled)
        {
        }
        // Nothing happens for itemID 4 or when the base level is 0, so critical, wrecking-ball and
        // targeted hits add no armour wear unless a base level is given.
        if (itemID != 4 && baseArmourDamageLevelIn != 0)
        {
            float damageAmp = 0;
            // Each level adds 3 percent of the hit as wear.
            float baseDamageAmp = (float)baseArmourDamageLevelIn * 0.03f;
            float criticalDamageAmp = 0;
            if (isCriticalIn)
            {
                criticalDamageAmp = 0.03f;
            }
            float wreckingBallDamageAmp = 0;
            if(isWreckingBallAttackIn)
            {
                wreckingBallDamageAmp = 0.08f;
            }
            float bodyPartDamageAmp = 0;
            if(hasTargettedBodyIn)
            {
                bodyPartDamageAmp = 0.04f;
            }
            damageAmp = baseDamageAmp + criticalDamageAmp + wreckingBallDamageAmp + bodyPartDamageAmp;
            // Example: level 2 (0.06), a critical (0.03) and a targeted body part (0.04) give
            // 0.13, so a 50-damage hit removes 6.5 condition.
            float finalArmourDamageAmount = (damageAmp * damageAmountIn);

            if(hasTinkerIn)
            {
                // Tinker removes the same fraction of armour wear that the well-oiled perk removes
                // from use wear.
                float damageReductionAmount = finalArmourDamageAmount * Enums.wellOiledDeteriorationReduction;
                finalArmourDamageAmount -= damageReductionAmount;
                Debug.Log("Item.ApplyDamageToArmour. Tinker has reduced armour damage by " + damageReductionAmount + ". New damage is: " + finalArmourDamageAmount);
            }
            itemCondition -= finalArmourDamageAmount;
            // Condition is held at 0 here. isBroken is set through UpdateArmourCurrentProtection,
            // which calls ReturnItemConditionPercent.
            if(itemCondition < 0)
            {
                itemCondition = 0;
            }
            UpdateArmourCurrentProtection();
        }
    }

    public void UpdateArmourCurrentProtection()
    {
        // Refreshes the ratio first, so every current value scales by the same up-to-date
        // fraction.
        ReturnItemConditionPercent();
        // The cast truncates. For example, a max armour class of 12 at ratio 0.55 gives 6.6, which
        // becomes 6, while a max melee DR of 10 gives 5.5.
        currentArmourClass = (int)(maxArmourClass * itemConditionPercent);
        currentMeleeDR = maxMeleeDR * itemConditionPercent;
        currentMeleeResistance = maxMeleeResistance * itemConditionPercent;
        currentFirearmDR = maxFirearmDR * itemConditionPercent;
        currentFirearmResistance = maxFirearmResistance * itemConditionPercent;
        currentExplosiveDR = maxExplosiveDR * itemConditionPercent;
        currentExplosiveResistance = maxExplosiveResistance * itemConditionPercent;
    }

    public int GetNumberOfAttacksInUseMode(int useModeIn)
    {
        // The index must be valid for useModes, which is null on items from the ammo constructor.
        return useModes[useModeIn].numberOfUses;
    }

    public bool CheckIfEnoughAmmoForAttack(int useModeIn)
    {
        // For example, a clip of 2 against a three-use mode returns false, and a clip of 3 returns
        // true.
        if(currentClip >= useModes[useModeIn].numberOfUses)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int GetNumberOfBulletsNeededToFillWeapon()
    {
        // For example, a capacity of 12 with 5 loaded needs 7.
        return (clipCapacity - currentClip);
    }

    public int GetNumberOfBulletsInClip()
    {
        return currentClip;
    }

    public void ReduceAmmo(int useModeIn)
    {
        // Subtracts with no check, so callers should confirm with CheckIfEnoughAmmoForAttack
        // first, or currentClip can go negative.
        currentClip -= useModes[useModeIn].numberOfUses;
    }
}
