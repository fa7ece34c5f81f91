using System.Collections.Generic;
using UnityEngine;

public class WeaponUpgradeDataScript : MonoBehaviour
{
    //One WeaponUpgradeData per weapon type (Enums.weaponTypeEnum), in weapon type order
    public List<WeaponUpgradeData> weaponUpgradeDataList = new List<WeaponUpgradeData>();

    //Old save data kept one upgrade level per weapon stat upgrade type (Enums.upgradeTypes Damage - ArmourDamage).
    //For each weapon type: the position in the new upgradeTypes list of each old upgrade, -1 where the upgrade no longer exists
    public List<List<int>> oldWeaponUpgradeData = new List<List<int>>();

    public void InitialiseWeaponUpgradeDataConversionPositions()
    {
        Debug.Log("WeaponUpgradeDataScript.InitialiseWeaponUpgradeDataConversionPositions. Method called");
        oldWeaponUpgradeData = new List<List<int>>();

        //Old positions:                          Damage, Range, CTH, Crit, Reload, Clip, Durability, Spread, Special, Armour Damage
        oldWeaponUpgradeData.Add(new List<int> { 0, -1, -1, 1, -1, -1, -1, -1, 2, 3 }); //Unarmed
        oldWeaponUpgradeData.Add(new List<int> { 0, -1, -1, 1, -1, -1, -1, -1, 2, 3 }); //Bladed
        oldWeaponUpgradeData.Add(new List<int> { 0, -1, -1, 1, -1, -1, -1, -1, 2, 3 }); //Blunt
        oldWeaponUpgradeData.Add(new List<int> { 0, 1, 2, 3, 4, 5, -1, -1, -1, -1 }); //Pistol
        oldWeaponUpgradeData.Add(new List<int> { 0, 1, 2, 3, 4, 5, -1, -1, -1, -1 }); //SMG
        oldWeaponUpgradeData.Add(new List<int> { 0, 1, -1, -1, 2, 3, -1, 4, -1, -1 }); //Shotgun
        oldWeaponUpgradeData.Add(new List<int> { 0, 1, 2, 3, 4, 5, -1, -1, -1, -1 }); //Assault Rifle
        oldWeaponUpgradeData.Add(new List<int> { 0, 1, 2, 3, 4, 5, -1, -1, -1, -1 }); //Sniper Rifle
    }

    public void InitialiseWeaponUpgradeData()
    {
        Debug.Log("WeaponUpgradeDataScript.InitialiseWeaponUpgradeData. Method called");
        weaponUpgradeDataList = new List<WeaponUpgradeData>();

        //Melee weapons: the item's maxEffectiveRange holds its special effect chance (winded, bleeding, concussion) and minimumRange its armour damage level
        List<int> meleeUpgradeTypes = new List<int> { (int)Enums.upgradeTypes.Damage, (int)Enums.upgradeTypes.CriticalChance, (int)Enums.upgradeTypes.MeleeSpecial, (int)Enums.upgradeTypes.ArmourDamage };
        List<int> firearmUpgradeTypes = new List<int> { (int)Enums.upgradeTypes.Damage, (int)Enums.upgradeTypes.MaxRange, (int)Enums.upgradeTypes.BonusCTH, (int)Enums.upgradeTypes.CriticalChance, (int)Enums.upgradeTypes.ReloadAP, (int)Enums.upgradeTypes.ClipSize };
        //Shotguns: the item's areaOfEffect is the arc of the spread
        List<int> shotgunUpgradeTypes = new List<int> { (int)Enums.upgradeTypes.Damage, (int)Enums.upgradeTypes.MaxRange, (int)Enums.upgradeTypes.ReloadAP, (int)Enums.upgradeTypes.ClipSize, (int)Enums.upgradeTypes.SpreadAngle };

        //Parameters: weapon type, upgrade types, max level of each upgrade, min crafting skill by tier, damage multiplier per tier, range per tier, bonus CTH per tier,
        //critical chance per tier, reload AP reduction per tier, clip size per tier, durability per tier, spread angle per tier, melee special per tier, armour damage per tier, workshop level by tier
        WeaponUpgradeData unarmed = new WeaponUpgradeData((int)Enums.weaponTypeEnum.Unarmed, meleeUpgradeTypes, new List<int> { 3, 2, 3, 1 }, new List<int> { 25, 40, 60 },
            0.1f, 0, 0, 2, 0, 0, 0f, 0, 5, 1, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(unarmed);

        WeaponUpgradeData bladed = new WeaponUpgradeData((int)Enums.weaponTypeEnum.Bladed, meleeUpgradeTypes, new List<int> { 3, 3, 3, 1 }, new List<int> { 30, 50, 70 },
            0.1f, 0, 0, 2, 0, 0, 0f, 0, 5, 1, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(bladed);

        WeaponUpgradeData blunt = new WeaponUpgradeData((int)Enums.weaponTypeEnum.Blunt, meleeUpgradeTypes, new List<int> { 3, 2, 3, 1 }, new List<int> { 30, 50, 70 },
            0.1f, 0, 0, 2, 0, 0, 0f, 0, 5, 1, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(blunt);

        WeaponUpgradeData pistol = new WeaponUpgradeData((int)Enums.weaponTypeEnum.Pistol, firearmUpgradeTypes, new List<int> { 3, 2, 3, 2, 1, 2 }, new List<int> { 30, 50, 70 },
            0.08f, 1, 4, 2, 1, 2, 0f, 0, 0, 0, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(pistol);

        WeaponUpgradeData smg = new WeaponUpgradeData((int)Enums.weaponTypeEnum.SMG, firearmUpgradeTypes, new List<int> { 3, 1, 3, 2, 1, 3 }, new List<int> { 35, 55, 75 },
            0.08f, 1, 4, 2, 1, 3, 0f, 0, 0, 0, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(smg);

        WeaponUpgradeData shotgun = new WeaponUpgradeData((int)Enums.weaponTypeEnum.Shotgun, shotgunUpgradeTypes, new List<int> { 3, 1, 1, 2, 2 }, new List<int> { 35, 55, 75 },
            0.08f, 1, 0, 0, 1, 1, 0f, 5, 0, 0, new List<int> { 1, 2, 3 });
        weaponUpgradeDataList.Add(shotgun);

        WeaponUpgradeData assaultRifle = new WeaponUpgradeData((int)Enums.weaponTypeEnum.AssaultRifle, firearmUpgradeTypes, new List<int> { 3, 2, 3, 2, 2, 3 }, new List<int> { 40, 60, 80 },
            0.08f, 1, 4, 2, 1, 4, 0f, 0, 0, 0, new List<int> { 2, 3, 4 });
        weaponUpgradeDataList.Add(assaultRifle);

        WeaponUpgradeData sniperRifle = new WeaponUpgradeData((int)Enums.weaponTypeEnum.SniperRifle, firearmUpgradeTypes, new List<int> { 3, 3, 3, 3, 1, 2 }, new List<int> { 40, 60, 80 },
            0.08f, 1, 5, 3, 1, 1, 0f, 0, 0, 0, new List<int> { 2, 3, 4 });
        weaponUpgradeDataList.Add(sniperRifle);

        Debug.Log("WeaponUpgradeDataScript.InitialiseWeaponUpgradeData. Number of weapon types: " + weaponUpgradeDataList.Count);
    }

    public int GetNumberOfStatUpgradesForThisWeaponType(int weaponTypeIn)
    {
        return weaponUpgradeDataList[weaponTypeIn].upgradeTypes.Count;
    }
}
