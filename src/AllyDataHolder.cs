/*
 * Holds the fixed data of the six contractors the player can hire and hands out their starting
 * kit. InitialiseContractorData rebuilds contractorDataList from literals and fetches the
 * ItemDataBase on the same object. GetContractor then finds an entry by its contractorId, and
 * GetContractorStartingEquipment asks that item database for items. The list starts empty, so
 * lookups made before initialisation find nothing, and the equipment method depends on the item
 * database reference that initialisation sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllyDataHolder : MonoBehaviour
{
    /// <summary>
    /// Set by InitialiseContractorData and read by GetContractorStartingEquipment, so
    /// initialisation has to run before any starting equipment is requested.
    /// </summary>
    public ItemDataBase itemDataBase;
    public List<ContractorData> contractorDataList = new List<ContractorData>();

    public void InitialiseContractorData()
    {
        Debug.Log("AllyDataHolder.InitialiseContractorData. Method called");
        // GetComponent looks only on this same GameObject, so the ItemDataBase must sit beside
        // this component, as it does on the game-data object built by Scenes.GameData.
        itemDataBase = this.gameObject.GetComponent<ItemDataBase>();
        // A new list rather than appending to the old one, so calling this method again replaces
        // the six entries instead of doubling them.
        contractorDataList = new List<ContractorData>();

        ///Stats: Utility, Prowess, Leadership, Instinct, Fleetness, Toughness
        ///Skills: Close Combat, Firearms, Explosives, Bypass, Crafting, Medicine, Trade, Presence, Surveillance

        //0: Elena Furey. Revenge. Key Skills: Firearms, Surveillance. Grudge - Survivalists.
        ContractorData elenaFurey = new ContractorData("Elena Furey", (int)Enums.contractorEnum.ElenaFurey, 100,
            new List<List<int>> { new List<int> { 3, 4, 3, 7, 5, 3 } },
            new List<List<int>> { new List<int> { 2, 9, 0, 0, 0, 0, 0, 0, 4 } },
            3, (int)Enums.attitudeToKilling.SurvivalistRevenge, false, true,
            new List<int> { 3, 4, 3, 1, 3, 5, 4, 3, 0, 1, 3, 2 },
            new List<float> { 0.15f, 0.45f, 0.05f, 0.05f, 0f, 0.05f, 0f, 0f, 0.25f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        // Each entry passes its six stats and nine skills as a single inner list wrapped in an
        // outer list, in the orders given above. The nine floats follow the skill order and sum to
        // 1.0, with the largest values on the key skills: here 0.45 on Firearms and 0.25 on
        // Surveillance.
        contractorDataList.Add(elenaFurey);

        //1: Emilia De Soto. Police Lieutenant. Key Skills: Medicine, Firearms, Close Combat. Paramedic.
        ContractorData emiliaDeSoto = new ContractorData("Emilia De Soto", (int)Enums.contractorEnum.EmiliaDeSoto, 100,
            new List<List<int>> { new List<int> { 5, 4, 3, 5, 4, 4 } },
            new List<List<int>> { new List<int> { 3, 4, 0, 0, 0, 8, 0, 0, 0 } },
            4, (int)Enums.attitudeToKilling.Opposed, true, false,
            new List<int> { 0, 3, 1, 5, 0, 4, 3, 2, 0, 1, 3, 5 },
            new List<float> { 0.2f, 0.25f, 0f, 0f, 0f, 0.35f, 0.05f, 0.1f, 0.05f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        // Entries are added in the enum order given by the comments, but GetContractor matches on
        // contractorId, so the order of the Add calls does not affect lookups.
        contractorDataList.Add(emiliaDeSoto);

        //2: Ray Case. Private Detective. Key Skills: Close Combat, Bypass, Surveillance. An Eye For Weakness.
        ContractorData rayCase = new ContractorData("Ray Case", (int)Enums.contractorEnum.RayCase, 100,
            new List<List<int>> { new List<int> { 4, 5, 3, 4, 3, 6 } },
            new List<List<int>> { new List<int> { 6, 0, 0, 5, 0, 0, 0, 0, 4 } },
            14, (int)Enums.attitudeToKilling.Opposed, true, false,
            new List<int> { 1, 5, 0, 3, 1, 5, 2, 4, 1, 0, 3, 5 },
            new List<float> { 0.3f, 0.1f, 0f, 0.25f, 0f, 0f, 0f, 0.1f, 0.25f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        contractorDataList.Add(rayCase);

        //3: Arcadi. Fugitive Army Officer. Key Skills: Presence, Firearms, Surveillance. Stand Fast.
        ContractorData arcadi = new ContractorData("Arcadi", (int)Enums.contractorEnum.Arcadi, 100,
            new List<List<int>> { new List<int> { 3, 3, 7, 6, 3, 3 } },
            new List<List<int>> { new List<int> { 0, 6, 0, 0, 0, 0, 0, 6, 3 } },
            38, (int)Enums.attitudeToKilling.Ambivalent, true, true,
            new List<int> { 2, 3, 2, 3, 5, 1, 4, 2, 3, 0, 2, 3 },
            new List<float> { 0.1f, 0.3f, 0f, 0f, 0f, 0.05f, 0.05f, 0.3f, 0.2f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        contractorDataList.Add(arcadi);

        //4: Edgar Kowalski. Fire Fighter. Key Skills: Close Combat, Explosives, Crafting. Volatile.
        ContractorData edgar = new ContractorData("Edgar Kowalski", (int)Enums.contractorEnum.Edgar, 100,
            new List<List<int>> { new List<int> { 4, 7, 3, 3, 3, 5 } },
            new List<List<int>> { new List<int> { 5, 0, 6, 0, 4, 0, 0, 0, 0 } },
            47, (int)Enums.attitudeToKilling.Ambivalent, true, true,
            new List<int> { 1, 5, 0, 1, 5, 0, 3, 4, 1, 5, 0, 2 },
            new List<float> { 0.3f, 0f, 0.3f, 0.05f, 0.25f, 0.1f, 0f, 0f, 0f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        contractorDataList.Add(edgar);

        //5: Caia Winters. Narcotics Officer. Key Skills: Close Combat, Firearms. Atheist.
        ContractorData caia = new ContractorData("Caia Winters", (int)Enums.contractorEnum.Caia, 100,
            new List<List<int>> { new List<int> { 3, 5, 3, 5, 6, 3 } },
            new List<List<int>> { new List<int> { 7, 7, 0, 0, 0, 0, 0, 0, 1 } },
            52, (int)Enums.attitudeToKilling.Ambivalent, true, true,
            new List<int> { 1, 3, 4, 1, 3, 4, 5, 0, 1, 3, 4, 2 },
            new List<float> { 0.4f, 0.4f, 0f, 0.1f, 0f, 0f, 0f, 0f, 0.1f },
            new List<float> { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f });
        contractorDataList.Add(caia);

        // Logs 6 on every call, because the list is rebuilt from scratch above.
        Debug.Log("AllyDataHolder.InitialiseContractorData. Number of contractors: " + contractorDataList.Count);
    }

    public ContractorData GetContractor(int contractorIdIn)
    {
        // A linear search by contractorId rather than an index into the list, so the entries need
        // not sit in id order. If two entries ever shared an id, the first one found would be
        // returned.
        for (int i = 0; i < contractorDataList.Count; i++)
        {
            if (contractorDataList[i].contractorId == contractorIdIn)
            {
                return contractorDataList[i];
            }
        }
        // Reached when there is no match, which includes any call made before
        // InitialiseContractorData has filled the list. Callers get null and must check for it.
        Debug.LogWarning("AllyDataHolder.GetContractor. Contractor id " + contractorIdIn + " not found!");
        return null;
    }

    public List<Item> GetContractorStartingEquipment(int contractorIdIn)
    {
        Debug.Log("AllyDataHolder.GetContractorStartingEquipment. Method called. Contractor id: " + contractorIdIn);
        List<Item> startingEquipment = new List<Item>();
        // Each branch asks the item database for items by item id, and the two-argument calls are
        // the rounds, kit and grenade entries. An id that matches none of the six contractors
        // falls through every branch and yields an empty list, not null.
        if (contractorIdIn == (int)Enums.contractorEnum.ElenaFurey)
        {
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(1)); //Abramovich 9
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(30)); //Combat Knife
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(5, 30)); //Small Calibre Rounds
        }
        else if (contractorIdIn == (int)Enums.contractorEnum.EmiliaDeSoto)
        {
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(1)); //Abramovich 9
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(70)); //Baton
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(3, 4)); //Trauma Kit MK I
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(5, 24)); //Small Calibre Rounds
        }
        else if (contractorIdIn == (int)Enums.contractorEnum.RayCase)
        {
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(1)); //Abramovich 9
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(20)); //Claw Hammer
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(15, 12)); //Small Calibre Rounds (HL)
        }
        else if (contractorIdIn == (int)Enums.contractorEnum.Arcadi)
        {
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(61)); //Eurocorp Hades
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(30)); //Combat Knife
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(5, 30)); //Small Calibre Rounds
        }
        else if (contractorIdIn == (int)Enums.contractorEnum.Edgar)
        {
            // Edgar's kit is the only one without a firearm and its rounds: an axe and grenades.
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(100)); //Fire Axe
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(2, 3)); //Incendiary Grenade MK I
        }
        else if (contractorIdIn == (int)Enums.contractorEnum.Caia)
        {
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(41)); //Preston Mule
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(30)); //Combat Knife
            startingEquipment.Add(itemDataBase.CopyAndReturnItem(65, 12)); //Shotgun Shells
        }
        // A new list is made on every call, so the caller can add to it or hand it on without
        // affecting other calls.
        return startingEquipment;
    }
}
