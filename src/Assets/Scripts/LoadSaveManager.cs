/*
 * Saves and restores a whole campaign through ES2, storing each piece under a path built as
 * "SaveData/" + saveFolder + a short key. SaveGame and LoadGame each walk a fixed sequence of
 * paired helpers. The helper loaders check ES2.Exists first; when a key is absent they keep the
 * current value, fall back to a default or pass an empty list on, so saves that lack newer keys
 * still load. Live items, contractors, tiles, gangs and rackets are flattened into small save-data
 * containers on the way out and rebuilt by gameDataScript and its sub-scripts on the way in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadSaveManager : MonoBehaviour {

    /// <summary>
    /// Scene reference through which most helpers read and write game state, so it must be assigned
    /// before SaveGame or LoadGame runs.
    /// </summary>
    public GameDataScript gameDataScript;
    public UIManagerScript uiManagerScript;
    public static int completedContractorOperationID;
    /// <summary>
    /// Folder name under "SaveData/". It ends in "/" once SetupSaveGame (for save types 0 to 2) or
    /// LoadGame has set it, so keys join as "SaveData/" + saveFolder + key. The default here only
    /// matters if a helper runs before either of those.
    /// </summary>
    public string saveFolder = "Save2/";
    /// <summary>
    /// Static counter for criminal IDs, shared across instances. SaveGangLeaders hands out values
    /// from it and advances it, SaveCurrentCriminalID writes it, and LoadCriminalID restores it or
    /// resets it to 0 when the key is missing.
    /// </summary>
    public static int criminalID = 0;

    /// <summary>
    /// The enum value is used directly as an index into charPerkList in LoadProtagonistPerks, so it
    /// must match that perk's position in the bool list.
    /// </summary>
    public enum Perks { CombatRigging = 44 }    //perk id (PerkDataScript) of Combat Rigging, the perk that gives the third equipped slot

    
    /*          SAVE GAME METHODS           */
    public void SaveGame()
    {
        // Writes into whatever saveFolder currently holds; SetupSaveGame picks the folder before
        // calling this. Within SaveMapData, gang leaders are saved before the criminal ID counter,
        // so the saved counter includes any IDs handed out during this same save.
        Debug.Log("LoadSaveManager.SaveGame. Method called");
        SaveRealWorldTimeDate();
        SaveWeatherConditions();
        SaveProtagonistData();
        SaveShopInventory();
        SaveContractorData();
        SaveGameEventData();
        SaveDataForUnlockedDiaryAndNewspaper();
        SaveContractorOperationsData();
        SaveDateTimeData();
        SaveTutorialBools();
        SaveDeploymentInfo();
        SaveMapData();
        SaveHomeInventory();
        SaveShopInventory();
        SaveFacilityLevels();
        SaveFacilityBuildData();
        SaveDifficultyLevel();
        SaveCampaignLength();
        SaveDialogueEncounterBools();
        SaveTeamDefaultInformation();
    }

    /// <summary>
    /// saveTypeIn 0 and 1 both write into the named folder, and 2 writes into a freshly cleared
    /// "Autosave/" folder; any other value keeps the current saveFolder. For example,
    /// newSaveLocationIn "Slot1" gives saveFolder "Slot1/" and keys such as
    /// "SaveData/Slot1/mcName".
    /// </summary>
    public void SetupSaveGame(int saveTypeIn, string newSaveLocationIn)
    {
        Debug.Log("LoadSaveManager.SetupSaveGame. Method called. Save type: " + saveTypeIn + " save location: " + newSaveLocationIn);

        //if we need to make a new save game, or overwrite a previous one
        if (saveTypeIn == 0 || saveTypeIn == 1)
        {
            // An empty name is only logged, not rejected, so saveFolder becomes "/" and keys take
            // the form "SaveData//mcName".
            if(newSaveLocationIn == string.Empty)
            {
                Debug.Log("LoadSaveManager.SetupGameSave. New save location is an empty string");
            }

            saveFolder = newSaveLocationIn + "/";
        }
        //if we are making an autosave
        else if(saveTypeIn == 2)
        {
            // Clearing the old autosave first means no key from a previous autosave survives into
            // the new one unless SaveGame writes it again.
            DeleteSaveFolder("Autosave");
            saveFolder = "Autosave/";
        }

        // SaveGame runs with saveFolder already set. The folder name itself is then stored under
        // the top-level key "currentLoadFolderFileName", outside SaveData. LoadGame restores
        // saveFolder from the key named by Enums.currentLoadFolderFileName.
        SaveGame();

        //set the save location which is read upon loading
        ES2.Save(saveFolder, "currentLoadFolderFileName");
    }

    /// <summary>
    /// Takes a folder name without the trailing slash; for example "Autosave" becomes the path
    /// "SaveData/Autosave/", which is deleted if ES2 finds it. A missing folder is only logged.
    /// </summary>
    public void DeleteSaveFolder(string saveFolderLocationIn)
    {
        saveFolderLocationIn = saveFolderLocationIn + "/";

        //search all folders within save data
        if (ES2.Exists("SaveData/" + saveFolderLocationIn)) {
            ES2.Delete("SaveData/"+ saveFolderLocationIn);
            Debug.Log("LoadSaveManager.DeleteSaveFolder. Deleting folder:SaveData/" + saveFolderLocationIn);
        }
        else
        {
            Debug.Log("LoadSaveManager.DeleteSaveFolder. Can't find folder:SaveData/" + saveFolderLocationIn);
        }
    }

    /// <summary>
    /// Stores the save moment twice: as a readable string for display, and as the 64-bit
    /// DateTime.ToBinary value, which keeps the exact time and its kind.
    /// </summary>
    public void SaveRealWorldTimeDate() {
        DateTime saveTime = DateTime.Now;

        // Custom format: 24-hour hours and minutes, then day, abbreviated month name and
        // four-digit year. In .NET custom formats ":" and "/" are replaced by the current
        // culture's time and date separators, and MMM gives that culture's month abbreviation.
        string timeDateString = saveTime.ToString("HH:mm dd/MMM/yyyy");

        ES2.Save(timeDateString, "SaveData/" + saveFolder + "timeDate");


        /*  RW time is stored as long, but needs to be cast to ulong to be read correctly
            Not sure why this is... Anyway, it's cast as unsigned long and sent to save game   */
        ulong DateTimeAsUlong = (ulong)saveTime.ToBinary();
        if(GameOptionsScript.playerLogEnabled)
            Debug.Log("LoadSaveManager.SaveRealWorldTimeDate. Real world value: " + DateTimeAsUlong);
        // The cast from long to ulong keeps the same 64 bits, so a negative binary value is stored
        // as a large unsigned number. It has to be cast back to long before DateTime.FromBinary
        // can read it.
        ES2.Save(DateTimeAsUlong, "SaveData/" + saveFolder + "rwTime");
    }

    /*          LOAD GAME METHODS           */
    public void LoadGame() {

        //load file that defines save folder location, easiest way to pass data to 'next' load game scene
        if (ES2.Exists(Enums.currentLoadFolderFileName)) {
            // If the folder-name key is missing, the error is logged and loading goes on with
            // whatever saveFolder already holds.
            saveFolder = ES2.Load<string>(Enums.currentLoadFolderFileName);
        }
        else {
            Debug.LogError("LoadSaveManager.LoadGame. Could not find:" + Enums.currentLoadFolderFileName);
        }

        // A name saved without a trailing slash gets one; for example "Slot1" becomes "Slot1/", so
        // the "SaveData/" + saveFolder + key paths stay valid. The check reads the last character,
        // so saveFolder must not be empty at this point.
        if(saveFolder[saveFolder.Length - 1].ToString() != "/")
        {
            Debug.Log("LoadSaveManager.LoadGame. Last char of string is not /. Appending");
            saveFolder = saveFolder + "/";
        }

        Debug.Log("LoadSaveManager.LoadGame. Method called. Folder name is: " + saveFolder);
        

        //gamedata
        LoadProtagonistData();
        LoadGameEventData();
        LoadDateTimeData();
        LoadWeatherConditions();
        LoadTutorialBools();
        LoadDialogueEncounterBools();

        //Game options
        RetrieveDeploymentInfo();

        //gang data - has to go after gameeventdata
        LoadContractorData(); //this needs to happen before contractor operations!
        LoadContractorOperationsData();


        LoadDataForUnlockedDiaryAndNewspapers();


        LoadMapData();
        // Home and shop inventories fill inventory indices 0 and 2. The protagonist's personal
        // inventory has already gone to index 1 in LoadProtagonistData.
        LoadHomeInventory();
        LoadShopInventory();
        LoadDifficultyLevel();
        LoadCampaignLength();
        LoadFacilityLevels();
        LoadFacilityBuildData();
        // Runs after LoadFacilityBuildData and LoadContractorData, because it reads the loaded
        // build records and writes availability flags into allAlliesContainerList.
        SetAlliesBuildingFacilitiesAsNotAvailable();
        LoadTeamDefaultInformation();
    }

    /// <summary>
    /// For each facility build record, every listed contractor ID other than -2 (an empty slot) is
    /// looked up in allAlliesContainerList and flagged unavailable for combat missions. For
    /// example, a record listing [5, -2] marks only the ally with ID 5.
    /// </summary>
    public void SetAlliesBuildingFacilitiesAsNotAvailable()
    {
        int alliesList = 0;

        //if any facility is being built, find the ally and mark him as NOT AVAILABLE!
        for (int i = 0; i < gameDataScript.facilityDataScript.facilityBuildData.Count; i++)
        {
            for(int j = 0; j < gameDataScript.facilityDataScript.facilityBuildData[i].contractorsWorkingOnConstruction.Count; j++)
            {
                //there is actually an ally working on construction. Find him and mark him NOT AVAILABLE
                if (gameDataScript.facilityDataScript.facilityBuildData[i].contractorsWorkingOnConstruction[j] != -2 )
                {
                    // The returned position is used directly as an index, so every ID in a build
                    // record must belong to an ally in allAlliesContainerList.
                    alliesList = gameDataScript.FindAndReturnContractorPositionInAllAlliesListByID(gameDataScript.facilityDataScript.facilityBuildData[i].contractorsWorkingOnConstruction[j]);
                    gameDataScript.allAlliesContainerList[alliesList].isAvailableForCombatMissions = false;
                }
            }            
        }
    }




    /// <summary>
    /// The protagonist is taken from entry 0 of allAlliesContainerList, while SaveContractorData
    /// starts at entry 1. Each sub-helper writes its own keys.
    /// </summary>
    public void SaveProtagonistData()
    {
        CharacterContainer protagonist = gameDataScript.allAlliesContainerList[0];

        SaveProtagonistBasicInfo(protagonist);
        SaveProtagonistPrimaryStats(protagonist);
        SaveProtagonistGainedSkills(protagonist);
        SaveProtagonistSkillGainTowardNextSkillLevel(protagonist);
        SaveProtagonistPerks(protagonist);
        SaveProtagonistInjuries(protagonist);
        SaveProtagonistEquippedItems(protagonist);
        SaveProtagonistEquippedUtilityItems(protagonist);
        SaveProtagonistEquippedArmour(protagonist);
        SaveProtagonistPersonalInventory(protagonist);
    }

    /// <summary>
    /// Rebuilds the protagonist as a fresh CharacterContainer. Stats, skills, skill progress and
    /// perks go in first, CalculateLoadedProtagonistCharacterContainer runs on that base, and only
    /// then are weapons, utility items, armour and inventory attached. Utility bonuses are added
    /// after the utility items so that AddBonusesFromUtilityItems works on the loaded list.
    /// </summary>
    public void LoadProtagonistData() {
        CharacterContainer protagonist = new CharacterContainer();

        LoadProtagonistBasicInfo(protagonist);
        LoadProtagonistPrimaryStats(protagonist);
        LoadProtagonistGainedSkills(protagonist);
        // Must follow LoadProtagonistGainedSkills, because progress values are written into the
        // Skill objects that call appends to charSkillList.
        LoadProtagonistSkillGainTowardNextSkillLevel(protagonist);
        LoadProtagonistPerks(protagonist);

        //handle injuries
        protagonist.charInjuries = LoadProtagonistInjuries();

        // Set before CalculateLoadedProtagonistCharacterContainer runs. charInjuries may be null
        // at this point when the save has no injury key.
        protagonist.isAvailableForCombatMissions = true;
        gameDataScript.CalculateLoadedProtagonistCharacterContainer(protagonist);

        //handle character equipped items
        List<ItemSaveData> loadedWeapons = LoadProtagonistEquippedItems();
        gameDataScript.AddSavedEquippedItems(protagonist, loadedWeapons, false);
        protagonist.SetCharacterEquippedUtilityItemsCount(false);
        List<ItemSaveData> loadedUtilityItems = LoadProtagonistEquippedUtilityItems();
        Debug.Log("LoadSaveManager.LoadProtagonistData. Number of Utility items for SAM : " + loadedUtilityItems);
        gameDataScript.AddSavedEquippedItems(protagonist, loadedUtilityItems, true);
        protagonist.AddBonusesFromUtilityItems();

        //handle equipped armour
        ItemSaveData loadedEquippedArmour = LoadProtagonistEquippedArmour();
        gameDataScript.AddSavedEquippedArmour(protagonist, loadedEquippedArmour);

        //handle personal inventory
        List<ItemSaveData> loadedInventory = LoadProtagonistPersonalInventory();
        // Only the index 1 tells AddSavedItemsToPassedInventory which inventory to fill; the
        // protagonist container itself is not passed.
        gameDataScript.AddSavedItemsToPassedInventory(loadedInventory, 1);
    }

    /// <summary>
    /// Besides name, level and reputation, this writes skillGainsTowardNextLevel and cash, which
    /// live on gameDataScript rather than on the container.
    /// </summary>
    public void SaveProtagonistBasicInfo(CharacterContainer protagonistIn)
    {
        ES2.Save(protagonistIn.characterName, "SaveData/" + saveFolder + "mcName");
        ES2.Save(protagonistIn.characterLevel, "SaveData/" + saveFolder + "mcLevel");
        ES2.Save(protagonistIn.reputation, "SaveData/" + saveFolder + "mcRep");
        ES2.Save(gameDataScript.skillGainsTowardNextLevel, "SaveData/" + saveFolder + "skillGainsToNextLevel");
        ES2.Save(gameDataScript.cash, "SaveData/" + saveFolder + "cash");
    }

    /// <summary>
    /// Each value is read only if its key exists, so a missing key leaves whatever the new
    /// container or gameDataScript already holds. The fields set after the loads are never saved
    /// and are reset on every load.
    /// </summary>
    public void LoadProtagonistBasicInfo(CharacterContainer protagonistIn)
    {
        if (ES2.Exists("SaveData/" + saveFolder + "mcName"))
        {
            protagonistIn.characterName = ES2.Load<string>("SaveData/" + saveFolder + "mcName");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "mcLevel"))
        {
            protagonistIn.characterLevel = ES2.Load<int>("SaveData/" + saveFolder + "mcLevel");

            // Saved levels above 35 are clamped; a stored 40 loads as 35, while 35 or below is
            // kept.
            if (protagonistIn.characterLevel > 35)
            {
                protagonistIn.characterLevel = 35;
            }
        }
        if (ES2.Exists("SaveData/" + saveFolder + "mcRep"))
        {
            protagonistIn.reputation = ES2.Load<float>("SaveData/" + saveFolder + "mcRep");
            Debug.Log("LoadSaveManager.LoadProtagonistBasicInfo. Reputation: " + protagonistIn.reputation);
        }

        if (ES2.Exists("SaveData/" + saveFolder + "skillGainsToNextLevel"))
            gameDataScript.skillGainsTowardNextLevel = ES2.Load<int>("SaveData/" + saveFolder + "skillGainsToNextLevel");

        if (ES2.Exists("SaveData/" + saveFolder + "cash"))
            gameDataScript.cash = ES2.Load<int>("SaveData/" + saveFolder + "cash");

        //set up faction information. May no longer be required since we ...
        //load character data from CharacterDataBase rather than passing an empty
        //character container
        protagonistIn.faction = 0;
        protagonistIn.isPlayerCharacter = true;
        protagonistIn.isPlayerControlled = true;
        protagonistIn.isAlive = true;
        protagonistIn.aiBehaviourType = 0;
        protagonistIn.prefabName = "Protagonist";
        protagonistIn.smallPortait = Resources.Load<Sprite>("CharacterPortraits/ProtagonistPortrait");
        // The full portrait path is built from the loaded character name. Resources.Load returns
        // null when no matching sprite exists, leaving fullCharacterPortrait null.
        protagonistIn.fullCharacterPortrait = Resources.Load<Sprite>("CharacterPortraits/FullCharacterPortraits/" + protagonistIn.characterName);
    }

    /// <summary>
    /// Only each stat's baseStatValue is written, as a list of ints in charStatsList order. On
    /// load, new Stat objects are built from those ints.
    /// </summary>
    public void SaveProtagonistPrimaryStats(CharacterContainer protagonistIn)
    {
        List<int> baseStatValues_TEMP = new List<int>();

        //convert stats into list of ints
        for (int i = 0; i < protagonistIn.charStatsList.Count; i++)
        {
            baseStatValues_TEMP.Add(protagonistIn.charStatsList[i].baseStatValue);
        }

        ES2.Save(baseStatValues_TEMP, "SaveData/" + saveFolder + "mcStats");
        ES2.Save(protagonistIn.availableStatPoints, "SaveData/" + saveFolder + "mcAvailStats");

        ES2.Save(protagonistIn.hitPointsCurrent, "SaveData/" + saveFolder + "mcHP");
        ES2.Save(protagonistIn.maxHitPointsPenalty, "SaveData/" + saveFolder + "mcMaxHPPenalty");
    }

    /// <summary>
    /// Stats are appended to charStatsList in saved order, so index i on load matches index i at
    /// save. With no key, no stats are added.
    /// </summary>
    public void LoadProtagonistPrimaryStats(CharacterContainer protagonistIn)
    {
        List<int> baseStatValues_TEMP = new List<int>();

        if (ES2.Exists("SaveData/" + saveFolder + "mcStats"))
        {
            baseStatValues_TEMP = ES2.LoadList<int>("SaveData/" + saveFolder + "mcStats");
        }

        //convert list of ints into a Stat
        for (int i = 0; i < baseStatValues_TEMP.Count; i++)
        {
            Stat newStat = new Stat(baseStatValues_TEMP[i]);
            protagonistIn.charStatsList.Add(newStat);
        }

        if (ES2.Exists("SaveData/" + saveFolder + "mcAvailStats"))
        {
            protagonistIn.availableStatPoints = ES2.Load<int>("SaveData/" + saveFolder + "mcAvailStats");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "mcHP"))
        {
            protagonistIn.hitPointsCurrent = ES2.Load<float>("SaveData/" + saveFolder + "mcHP");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "mcMaxHPPenalty"))
        {
            protagonistIn.maxHitPointsPenalty = ES2.Load<float>("SaveData/" + saveFolder + "mcMaxHPPenalty");
        }
    }

    /// <summary>
    /// Saves gainedSkillValue per skill in charSkillList order, together with unspent skill points.
    /// Progress toward each next skill level is saved separately.
    /// </summary>
    public void SaveProtagonistGainedSkills(CharacterContainer protagonistIn)
    {
        List<int> gainedSkills_TEMP = new List<int>();

        
        for (int i = 0; i < protagonistIn.charSkillList.Count; i++)
        {
            gainedSkills_TEMP.Add(protagonistIn.charSkillList[i].gainedSkillValue);
        }

        ES2.Save(gainedSkills_TEMP, "SaveData/" + saveFolder + "mcGainedSkills");
        ES2.Save(protagonistIn.availableSkillPoints, "SaveData/" + saveFolder + "mcAvailableSkillPoints");
    }

    /// <summary>
    /// Creates one Skill per saved value and appends it, so the skill count after loading equals
    /// the number of saved values, or zero if the key is missing.
    /// </summary>
    public void LoadProtagonistGainedSkills(CharacterContainer protagonistIn)
    {
        List<int> gainedSkillValues_TEMP = new List<int>();

        if (ES2.Exists("SaveData/" + saveFolder + "mcGainedSkills"))
        {
            gainedSkillValues_TEMP = ES2.LoadList<int>("SaveData/" + saveFolder + "mcGainedSkills");
        }

        for (int i = 0; i < gainedSkillValues_TEMP.Count; i++)
        {
            protagonistIn.charSkillList.Add(new Skill(gainedSkillValues_TEMP[i]));
        }


        if (ES2.Exists("SaveData/" + saveFolder + "mcAvailableSkillPoints"))
        {
            protagonistIn.availableSkillPoints = ES2.Load<int>("SaveData/" + saveFolder + "mcAvailableSkillPoints");
        }
    }

    /// <summary>
    /// Progress floats are written in charSkillList order, so they line up by index with the
    /// gained-skill list.
    /// </summary>
    public void SaveProtagonistSkillGainTowardNextSkillLevel(CharacterContainer protagonistIn)
    {
        Debug.Log("LoadSaveManager.SaveProtagonistSkillGainTowardNextSkillLevel. Method called");
        List<float> skillGainedToNextLevel_TEMP = new List<float>();
        for (int i = 0; i < protagonistIn.charSkillList.Count; i++)
        {
            skillGainedToNextLevel_TEMP.Add(protagonistIn.charSkillList[i].skillToNextLevelAmount);
        }

        ES2.Save(skillGainedToNextLevel_TEMP, "SaveData/" + saveFolder + "mcSkillGainedTowardNextSkillLevel");
    }

    /// <summary>
    /// Reads progress by index for every skill already on the container, so the saved list needs at
    /// least as many entries as charSkillList. When the key is missing, the error is logged and
    /// progress stays as the Skill objects were created.
    /// </summary>
    public void LoadProtagonistSkillGainTowardNextSkillLevel(CharacterContainer protagonistIn)
    {
        List<float> skillGainedToNextLevel_TEMP = new List<float>();
        if (ES2.Exists("SaveData/" + saveFolder + "mcSkillGainedTowardNextSkillLevel"))
        {
            skillGainedToNextLevel_TEMP = ES2.LoadList<float>("SaveData/" + saveFolder + "mcSkillGainedTowardNextSkillLevel");

            for(int i = 0; i < protagonistIn.charSkillList.Count; i++)
            {
                protagonistIn.charSkillList[i].skillToNextLevelAmount = skillGainedToNextLevel_TEMP[i];
            }
        }
        else
        {
            Debug.LogError("LoadSaveManager.LoadProtagonistSkillGainTowardNextSkillLevel. Cannot find file: SaveData/" + saveFolder + "mcSkillGainedTowardNextSkillLevel");
        }
    }

    /// <summary>
    /// The perk list holds one bool per perk ID and is saved as it stands, together with unspent
    /// perk points.
    /// </summary>
    public void SaveProtagonistPerks(CharacterContainer protagonistIn)
    {
        ES2.Save(protagonistIn.charPerkList, "SaveData/" + saveFolder + "mcPerkList");
        ES2.Save(protagonistIn.availablePerkPoints, "SaveData/" + saveFolder + "availPerkPoints");
    }

    public void LoadProtagonistPerks(CharacterContainer protagonistIn)
    {
        if (ES2.Exists("SaveData/" + saveFolder + "mcPerkList"))
        {
            protagonistIn.charPerkList = ES2.LoadList<bool>("SaveData/" + saveFolder + "mcPerkList");
        }

        //a new perk has been introduced (more perks in game than player has)
        if (protagonistIn.charPerkList.Count < Enums.numberOfPerks)
        {
            // Pads with false so that every perk ID below Enums.numberOfPerks has an entry. For
            // example, 40 saved bools against 46 perks adds 6 false entries; a list already that
            // long or longer is left unchanged.
            int diff = Enums.numberOfPerks - protagonistIn.charPerkList.Count;
            Debug.Log("LoadSaveManager.LoadProtagonistPerks. Not enough perk bools. Adding: " + diff);
            for(int i = 0; i < diff; i++)
            {
                protagonistIn.charPerkList.Add(false);
            }
            Debug.Log("LoadSaveManager.LoadProtagonistPerks. Total perks: " + Enums.numberOfPerks + " perk bools: " + protagonistIn.charPerkList.Count);
        }


        //retain the correct equipped slots
        if (protagonistIn.charPerkList[(int)Perks.CombatRigging])
        {
            // Owning Combat Rigging raises the slot limit to 3 on load; without it,
            // maxEquippedSlots keeps the container's default.
            protagonistIn.maxEquippedSlots = 3;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "availPerkPoints"))
        {
            protagonistIn.availablePerkPoints = ES2.Load<int>("SaveData/" + saveFolder + "availPerkPoints");
        }
    }

    public void SaveProtagonistInjuries(CharacterContainer protagonistIn)
    {
        ES2.Save(protagonistIn.charInjuries, "SaveData/" + saveFolder + "mcInjList");

        Debug.Log("LoadSaveManager.SaveProtagonistInjuries. Method complete. Number of injuries saved: " + protagonistIn.charInjuries.Count);
    }

    /// <summary>
    /// Returns the saved injury list. When the key is missing it logs an error and returns null,
    /// and LoadProtagonistData assigns the result straight to charInjuries in either case.
    /// </summary>
    public List<InjuryV2> LoadProtagonistInjuries()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "mcInjList"))
        {
            List<InjuryV2> returnedInjuryList = ES2.LoadList<InjuryV2>("SaveData/" + saveFolder + "mcInjList");
            return returnedInjuryList;
        }
        else
        {
            Debug.LogError("LoadSaveManager.LoadProtagonistInjuries. Saved injuries not found at:SaveData/" + saveFolder + "mcInjList");
            return null;
        }
    }

    /// <summary>
    /// Converts each selected item through GetItemSaveData in list order. During this step an item
    /// of inventoryItemType 0 may have -1 appended to its own weaponUpgrades list.
    /// </summary>
    public void SaveProtagonistEquippedItems(CharacterContainer protagonistIn)
    {
        //initialise save list
        List<ItemSaveData> charEqItems1 = new List<ItemSaveData>();

        for (int i = 0; i < protagonistIn.charSelectedItemsList.Count; i++)
        {
            charEqItems1.Add(GetItemSaveData(protagonistIn.charSelectedItemsList[i])); //cannot send null to save! 
        }
        ES2.Save(charEqItems1, "SaveData/" + saveFolder + "mcEquippedWeapons");
    }

    /// <summary>
    /// Returns an empty list rather than null when nothing was saved, so AddSavedEquippedItems then
    /// gets an empty list.
    /// </summary>
    public List<ItemSaveData> LoadProtagonistEquippedItems()
    {
        List<ItemSaveData> loadedList = new List<ItemSaveData>();

        if (ES2.Exists("SaveData/" + saveFolder + "mcEquippedWeapons"))
        {
            loadedList = ES2.LoadList<ItemSaveData>("SaveData/" + saveFolder + "mcEquippedWeapons");
        }
        return loadedList;
    }

    public void SaveProtagonistEquippedUtilityItems(CharacterContainer protagonistIn)
    {
        //initialise save list
        List<ItemSaveData> equippedUtilityItems_TEMP = new List<ItemSaveData>();

        for (int i = 0; i < protagonistIn.equippedUtilityItems.Count; i++)
        {
            equippedUtilityItems_TEMP.Add(GetItemSaveData(protagonistIn.equippedUtilityItems[i])); //cannot send null to save! 
            Debug.Log("GameDataScript.SaveProtagonistEquippedUtilityItems. Item: " + i + "ID:" + equippedUtilityItems_TEMP[i].itemID);
        }

        Debug.Log("GameDataScript.SaveProtagonistEquippedUtilityItems. Number of equipped utility items: " + equippedUtilityItems_TEMP.Count);

        ES2.Save(equippedUtilityItems_TEMP, "SaveData/" + saveFolder + "mcUtilityItems");
    }

    public List<ItemSaveData> LoadProtagonistEquippedUtilityItems()
    {
        List<ItemSaveData> loadedList = new List<ItemSaveData>();

        if (ES2.Exists("SaveData/" + saveFolder + "mcUtilityItems"))
        {
            loadedList = ES2.LoadList<ItemSaveData>("SaveData/" + saveFolder + "mcUtilityItems");
        }
        return loadedList;
    }

    /// <summary>
    /// Armour is saved as a single ItemSaveData built by GetItemSaveData, so equippedArmor must be
    /// set when saving.
    /// </summary>
    public void SaveProtagonistEquippedArmour(CharacterContainer protagonistIn)
    {
        ES2.Save(GetItemSaveData(protagonistIn.equippedArmor), "SaveData/" + saveFolder + "mcArmour");
    }

    /// <summary>
    /// With no saved armour this returns a default-constructed ItemSaveData, which
    /// AddSavedEquippedArmour then receives.
    /// </summary>
    public ItemSaveData LoadProtagonistEquippedArmour()
    {
        ItemSaveData loadedSaveData = new ItemSaveData();

        if (ES2.Exists("SaveData/" + saveFolder + "mcArmour"))
        {
            loadedSaveData = ES2.Load<ItemSaveData>("SaveData/" + saveFolder + "mcArmour");
        }

        return loadedSaveData;
    }

    /// <summary>
    /// Flattens the list-of-lists inventory into one list. Sub-list boundaries are not stored, so
    /// on load AddSavedItemsToPassedInventory has to place each item again.
    /// </summary>
    public void SaveProtagonistPersonalInventory(CharacterContainer protagonistIn)
    {
        //create new save data list (List of ItemSaveData)
        List<ItemSaveData> personalInventory_TEMP = new List<ItemSaveData>();

        for (int i = 0; i < protagonistIn.charInventoryList.Count; i++)
        {
            for (int j = 0; j < protagonistIn.charInventoryList[i].Count; j++)
            {
                personalInventory_TEMP.Add(GetItemSaveData(protagonistIn.charInventoryList[i][j]));
            }
        }

        //save item list
        ES2.Save(personalInventory_TEMP, "SaveData/" + saveFolder + "personalInv");
    }

    public List<ItemSaveData> LoadProtagonistPersonalInventory()
    {
        //create new save data list (List of ItemSaveData)
        List<ItemSaveData> loadedPersonalInventory = new List<ItemSaveData>();


        if (ES2.Exists("SaveData/" + saveFolder + "personalInv"))
        {
            loadedPersonalInventory = ES2.LoadList<ItemSaveData>("SaveData/" + saveFolder + "personalInv");
        }

        return loadedPersonalInventory;
    }

    //save data relating to whether the player has met characters/encounted events etc
    public void SaveGameEventData()
    {
        ES2.Save(gameDataScript.hasMetDoc, "SaveData/" + saveFolder + "metDoc");
        ES2.Save(gameDataScript.hasMetCuda, "SaveData/" + saveFolder + "metCuda");

        //number of gang patrols to show in rackets information
        ES2.Save(gameDataScript.numberOfPatrols, "SaveData/" + saveFolder + "noPatrols");

        ES2.Save(gameDataScript.hasWealthOfNations, "SaveData/" + saveFolder + "hasWON");
    }

    /// <summary>
    /// Missing flags and counts keep their current values, except hasWealthOfNations, which falls
    /// back to false.
    /// </summary>
    public void LoadGameEventData()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "metDoc"))
        {
            gameDataScript.hasMetDoc = ES2.Load<bool>("SaveData/" + saveFolder + "metDoc");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "metCuda"))
        {
            gameDataScript.hasMetCuda = ES2.Load<bool>("SaveData/" + saveFolder + "metCuda");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "noPatrols"))
        {
            gameDataScript.numberOfPatrols = ES2.Load<int>("SaveData/" + saveFolder + "noPatrols");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "hasWON"))
        {
            gameDataScript.hasWealthOfNations = ES2.Load<bool>("SaveData/" + saveFolder + "hasWON");
        }
        else
        {
            gameDataScript.hasWealthOfNations = false;
        }
        
    }

    //stores IDs for info that has been unlocked (e.g. previously looked at)
    public void SaveDataForUnlockedDiaryAndNewspaper()
    {
        // Diary and newspaper unlocks are stored as two separate lists of int IDs.
        ES2.Save(gameDataScript.diaryNewsDatabase.unlockedDiaryEntries, "SaveData/" + saveFolder + "unlockedDiary");
        ES2.Save(gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries, "SaveData/" + saveFolder + "unlockedNews");
    }

    /// <summary>
    /// A missing key resets the matching list to a new empty list instead of keeping the current
    /// one.
    /// </summary>
    public void LoadDataForUnlockedDiaryAndNewspapers()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "unlockedDiary"))
        {
            gameDataScript.diaryNewsDatabase.unlockedDiaryEntries = ES2.LoadList<int>("SaveData/" + saveFolder + "unlockedDiary");
        }
        else
        {
            gameDataScript.diaryNewsDatabase.unlockedDiaryEntries = new List<int>();
        }

        if (ES2.Exists("SaveData/" + saveFolder + "unlockedNews"))
        {
            gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries = ES2.LoadList<int>("SaveData/" + saveFolder + "unlockedNews");
        }
        else
        {
            gameDataScript.diaryNewsDatabase.unlockedNewspaperEntries = new List<int>();
        }
    }

    public void SaveDeploymentInfo()
    {
        ES2.Save(gameDataScript.deploymentType, "SaveData/" + saveFolder + "deploymentType");
    }

    public void RetrieveDeploymentInfo()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "deploymentType"))
        {
            gameDataScript.deploymentType = ES2.Load<int>("SaveData/" + saveFolder + "deploymentType");
        }
        else
        {
            //if we cant find the file, it means an old save game has created it, which means it can
            //only ever be a black suited operative dep.
            gameDataScript.deploymentType = 1;
        }
    }

    /// <summary>
    /// Only the current condition and rain intensity are saved; LoadWeatherConditions refreshes the
    /// icon from them after loading.
    /// </summary>
    public void SaveWeatherConditions()
    {
        ES2.Save(gameDataScript.weatherControlScript.currentWeatherCondition, "SaveData/" + saveFolder + "currentWeatherCondition");
        ES2.Save(gameDataScript.weatherControlScript.rainIntensity, "SaveData/" + saveFolder + "currentRainIntensity");
    }

    public void LoadWeatherConditions()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "currentWeatherCondition"))
        {
            gameDataScript.weatherControlScript.currentWeatherCondition = ES2.Load<int>("SaveData/" + saveFolder + "currentWeatherCondition");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "currentRainIntensity"))
        {
            gameDataScript.weatherControlScript.rainIntensity = ES2.Load<int>("SaveData/" + saveFolder + "currentRainIntensity");
        }

        //have to do this here since gameDataScript Start method (that does the same thing) is called before this...
        gameDataScript.weatherControlScript.GetAndSetWeatherIcon(true);
    }

    //handles tutorial windows
    public void SaveTutorialBools()
    {
        ES2.Save(gameDataScript.uiManagerScript.tutorialManager.showTutorialBoolList, "SaveData/" + saveFolder + "DisabledTutorials");

        Debug.Log("LoadSaveManager.LoadTutorialBools. Number of bools found: " + gameDataScript.uiManagerScript.tutorialManager.showTutorialBoolList);
    }

    public void LoadTutorialBools()
    {
        Debug.Log("LoadSaveManager.LoadTutorialBools. Method called.");
        if (ES2.Exists("SaveData/" + saveFolder + "DisabledTutorials"))
        {
            Debug.Log("LoadSaveManager.LoadTutorialBools. Found tutorial bools.");
            gameDataScript.uiManagerScript.tutorialManager.SetShowTutorialBoolList(ES2.LoadList<bool>("SaveData/" + saveFolder + "DisabledTutorials"));
        }
        else 
        {
            //resets to false so player can see tutorials on new game
            Debug.Log("LoadSaveManager.LoadTutorialBools. Didn't find bools.");
            gameDataScript.uiManagerScript.tutorialManager.InitialiseTutorialBools();
        }
    }


    //booleans for dialogue encounters - because the events are in a gameDataScript list, which is continously re-loaded, 
    //current game option lets the dialogue generator know which encounters to retrieve on load and not retrieve
    public void SaveDialogueEncounterBools()
    {
        ES2.Save(gameDataScript.dialogueEncounterBools, "SaveData/" + saveFolder + "dialogueEncounters");
        Debug.Log("LoadSaveManager.SaveDialogueEncounterBools. Saved: " + gameDataScript.dialogueEncounterBools.Count + " datum");
    }

    /// <summary>
    /// Saves the team's default-melee and default-lethal bool lists and the auto-repair flag under
    /// three keys.
    /// </summary>
    public void SaveTeamDefaultInformation()
    {
        ES2.Save(gameDataScript.defaultToMeleeList, "SaveData/" + saveFolder + "defaultItemList");
        ES2.Save(gameDataScript.defaultToLethal, "SaveData/" + saveFolder + "defaultLethalityList");
        //team default.
        ES2.Save(gameDataScript.autoRepairTeamEquipped, "SaveData/" + saveFolder + "autoRepair");

    }

    /// <summary>
    /// When a list key is missing, that list is left unchanged and a message is logged only if
    /// player logging is on. Auto repair instead defaults to true.
    /// </summary>
    public void LoadTeamDefaultInformation()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "defaultItemList"))
        {
            gameDataScript.defaultToMeleeList = ES2.LoadList<bool>("SaveData/" + saveFolder + "defaultItemList");
        }
        else if(GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("LoadSaveManager.LoadTeamDefaultInformation. No information found for default item!");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "defaultLethalityList"))
        {
            gameDataScript.defaultToLethal = ES2.LoadList<bool>("SaveData/" + saveFolder + "defaultLethalityList");
        }
        else if (GameOptionsScript.playerLogEnabled)
        {
            Debug.Log("LoadSaveManager.LoadTeamDefaultInformation. No information found for default lethality");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "autoRepair"))
        {
            gameDataScript.autoRepairTeamEquipped = ES2.Load<bool>("SaveData/" + saveFolder + "autoRepair");
        }
        else
        {
            gameDataScript.autoRepairTeamEquipped = true;
        }
    }

    /// <summary>
    /// Copies loaded values into the existing dialogueEncounterBools by index instead of replacing
    /// the list, so entries beyond the saved count keep their current values. For example, 10 saved
    /// bools against a 12-entry list overwrite entries 0 to 9 and leave 10 and 11. The existing
    /// list needs at least as many entries as the saved one.
    /// </summary>
    public void LoadDialogueEncounterBools()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "dialogueEncounters"))
        {
            List<bool> loadedDialogueEncounterList = ES2.LoadList<bool>("SaveData/" + saveFolder + "dialogueEncounters");

            for (int i = 0; i < loadedDialogueEncounterList.Count; i++)
            {
                gameDataScript.dialogueEncounterBools[i] = loadedDialogueEncounterList[i];
            }
        }
        else //if there isnt a save game encounter list, set all bools to false (off)
        {
            Debug.Log("LoadSaveManager.LoadDialogueEncounterBools. WARNING: DIALOGUE BOOLS NOT LOADED");
            gameDataScript.InitialiseDialogueEncounterBools();
        }
    }

    /// <summary>
    /// Flattens homeInventoryAll into one list the same way as the personal inventory. itemsSaved
    /// ends equal to that list's count and is used only for logging.
    /// </summary>
    public void SaveHomeInventory()
    {
        List<ItemSaveData> itemsToAddToSaveFile_TEMP = new List<ItemSaveData>();
        int itemsSaved = 0;

        Debug.Log("LoadSaveManager.SaveHomeInventory. Number of sub inventories in home inv all is: " + gameDataScript.homeInventoryAll.Count);
        for(int i = 0; i < gameDataScript.homeInventoryAll.Count; i++)
        {
            for(int j = 0; j < gameDataScript.homeInventoryAll[i].Count; j++)
            {
                itemsToAddToSaveFile_TEMP.Add(GetItemSaveData(gameDataScript.homeInventoryAll[i][j]));
                itemsSaved++;
            }
        }

        ES2.Save(itemsToAddToSaveFile_TEMP, "SaveData/" + saveFolder + "homeInv");
        Debug.Log("LoadSaveManager.SaveHomeInventory. Number of items saved: " + itemsSaved);
    }

    /// <summary>
    /// A missing key still calls AddSavedItemsToPassedInventory, passing an empty list.
    /// </summary>
    public void LoadHomeInventory()
    {
        List<ItemSaveData> itemSaveDataIDsLoaded_TEMP = new List<ItemSaveData>();
        if (ES2.Exists("SaveData/" + saveFolder + "homeInv"))
        {
            itemSaveDataIDsLoaded_TEMP = ES2.LoadList<ItemSaveData>("SaveData/" + saveFolder + "homeInv");
        }            //our method adds the required reference to the passed in array
        gameDataScript.AddSavedItemsToPassedInventory(itemSaveDataIDsLoaded_TEMP, 0); //home inventory - index is [0]
        Debug.Log("LoadSaveManager.LoadHomeInventory. Number of items retrieved: " + itemSaveDataIDsLoaded_TEMP.Count);
    }

    /// <summary>
    /// Shop items are flattened the same way. Shop level, minutes until regeneration and cash
    /// toward the next level are saved alongside under separate keys.
    /// </summary>
    public void SaveShopInventory()
    {
        //all inventory is in shopInventory[], even though it is acutally subdivided that way.
        //Because it's a list of list of Item we need to serialise it into a a smaller payload first
        List<ItemSaveData> itemsToAddToSaveFile_TEMP = new List<ItemSaveData>();


        for (int i = 0; i < gameDataScript.shopInventoryAll.Count; i++)
        {
            for (int j = 0; j < gameDataScript.shopInventoryAll[i].Count; j++)
            {
                itemsToAddToSaveFile_TEMP.Add(GetItemSaveData(gameDataScript.shopInventoryAll[i][j]));
            }
        }

        ES2.Save(gameDataScript.shopLevel, "SaveData/" + saveFolder + "shopLevel");
        ES2.Save(gameDataScript.minutesUntilShopRegenerates, "SaveData/" + saveFolder + "shopRegenMins");
        ES2.Save(gameDataScript.cashTowardsNextShopLevel, "SaveData/" + saveFolder + "shopCashToNextLevel");
        ES2.Save(itemsToAddToSaveFile_TEMP, "SaveData/" + saveFolder + "shopInv");
    }

    /// <summary>
    /// Scalars are restored before the items are added at inventory index 2. Cash toward the next
    /// level defaults to 0 and level defaults to 1. A negative regeneration timer is raised to 0,
    /// so -15 loads as 0, while a missing timer key leaves the current value.
    /// </summary>
    public void LoadShopInventory()
    {
        List<ItemSaveData> itemSaveDataIDsLoaded_TEMP = new List<ItemSaveData>();
        if (ES2.Exists("SaveData/" + saveFolder + "shopInv"))
        {
            itemSaveDataIDsLoaded_TEMP = ES2.LoadList<ItemSaveData>("SaveData/" + saveFolder + "shopInv");
        }

        if (ES2.Exists("SaveData/" + saveFolder + "shopCashToNextLevel"))
        {
            gameDataScript.cashTowardsNextShopLevel = ES2.Load<int>("SaveData/" + saveFolder + "shopCashToNextLevel");
        }
        else
        {
            gameDataScript.cashTowardsNextShopLevel = 0;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "shopLevel"))
        {
            gameDataScript.shopLevel = 1; //protection against saves that havent had shoplevel assigned
            gameDataScript.shopLevel = ES2.Load<int>("SaveData/" + saveFolder + "shopLevel");
        }
        else //defaults to basic shop level which has contactless payment and is technically start of the game
            //replication and so doesn't hinder the player.
        { gameDataScript.shopLevel = 1; }

        if (ES2.Exists("SaveData/" + saveFolder + "shopRegenMins"))
        {
            gameDataScript.minutesUntilShopRegenerates = ES2.Load<int>("SaveData/" + saveFolder + "shopRegenMins");
            if (gameDataScript.minutesUntilShopRegenerates < 0)
            {
                gameDataScript.minutesUntilShopRegenerates = 0;
            }
        }

        Debug.Log("LoadSaveManager.LoadShopInventory. Method called, number of shop items: " + itemSaveDataIDsLoaded_TEMP.Count);
        gameDataScript.AddSavedItemsToPassedInventory(itemSaveDataIDsLoaded_TEMP, 2);
    }

    /// <summary>
    /// Difficulty and campaign length are static fields on DifficultyManager, so one saved value
    /// serves every reader.
    /// </summary>
    public void SaveDifficultyLevel()
    {
        ES2.Save(DifficultyManager.gameDifficulty, "SaveData/" + saveFolder + "diff");
    }

    /// <summary>
    /// The static field is overwritten on every call and becomes 1 when the key is missing.
    /// </summary>
    public void LoadDifficultyLevel()
    {
        int difficulty = 1;

        if (ES2.Exists("SaveData/" + saveFolder + "diff"))
        {
            difficulty = ES2.Load<int>("SaveData/" + saveFolder + "diff");
        }

        DifficultyManager.gameDifficulty = difficulty;

        Debug.Log("LoadSaveManager.LoadDifficultyLevel. Method called. Difficulty is: " + difficulty + " at: SaveData/" 
            + saveFolder + "diff");
    }

    public void SaveCampaignLength()
    {
        ES2.Save(DifficultyManager.campaignLength, "SaveData/" + saveFolder + "cLength");
    }

    /// <summary>
    /// A missing key sets campaign length to 0.
    /// </summary>
    public void LoadCampaignLength()
    {
        int campaignLength = 0;

        if (ES2.Exists("SaveData/" + saveFolder + "cLength"))
        {
            campaignLength = ES2.Load<int>("SaveData/" + saveFolder + "cLength");
        }

        DifficultyManager.campaignLength = campaignLength;
    }

    public void SaveFacilityLevels()
    {
        Debug.Log("LoadSaveManager.SaveFacilities. Method called: ");
        ES2.Save(gameDataScript.facilityDataScript.facilityLevels, "SaveData/" + saveFolder + "facilityLevels");
    }

    /// <summary>
    /// LoadFacilities is called even when nothing was saved, and then receives an empty list.
    /// </summary>
    public void LoadFacilityLevels()
    {
        List<int> retrievedLevels = new List<int>();

        if (ES2.Exists("SaveData/" + saveFolder + "facilityLevels"))
        {
            retrievedLevels = ES2.LoadList<int>("SaveData/" + saveFolder + "facilityLevels");            
        }

        gameDataScript.facilityDataScript.LoadFacilities(retrievedLevels);

        Debug.Log("LoadSaveManager.LoadFacilities. Number of facilities retrieved: " + retrievedLevels.Count);
    }

    public void SaveFacilityBuildData()
    {
        ES2.Save(gameDataScript.facilityDataScript.facilityBuildData, "SaveData/" + saveFolder + "facilityBuildData");
    }

    /// <summary>
    /// Each loaded build record is re-linked to the live facilityDataScript before SetWorkRate is
    /// called on it. Without a saved key, the existing facilityBuildData is kept.
    /// </summary>
    public void LoadFacilityBuildData()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "facilityBuildData"))
        {
            gameDataScript.facilityDataScript.facilityBuildData = ES2.LoadList<FacilityBuildData>("SaveData/" + saveFolder + "facilityBuildData");

            for (int i = 0; i < gameDataScript.facilityDataScript.facilityBuildData.Count; i++)
            {
                gameDataScript.facilityDataScript.facilityBuildData[i].facilityDataScript = gameDataScript.facilityDataScript;
                gameDataScript.facilityDataScript.facilityBuildData[i].SetWorkRate();
            }
        }

    }

    /// <summary>
    /// Only displayed minute, hour, day, month, year and the days-played count go into the saved
    /// record.
    /// </summary>
    public void SaveDateTimeData()
    {
        TimeManagerScript tms = gameDataScript.timeManagerScript;
        TimeDateSaveData newDataToSave = new TimeDateSaveData(tms.displayMinutes, tms.displayHours, tms.displayDayDate,
            tms.currentMonthInt, tms.displayYear, tms.numberOfDaysPlayed);

        ES2.Save(newDataToSave, "SaveData/" + saveFolder + "timeDateData");

        Debug.Log("LoadSaveManager.SaveDateTimeData. Method complete");
    }

    /// <summary>
    /// If the key is missing, the error is logged and a default-constructed TimeDateSaveData is
    /// still passed to OverwriteRetrievedTimeDateData.
    /// </summary>
    public void LoadDateTimeData()
    {
        TimeDateSaveData retrievedDate = new TimeDateSaveData();

        if (ES2.Exists("SaveData/" + saveFolder + "timeDateData"))
        {
            retrievedDate = ES2.Load<TimeDateSaveData>("SaveData/" + saveFolder + "timeDateData");
        }
        else
        {
            Debug.LogError("LoadSaveManager.LoadDateTimeData. Time Date Data could not be found!");
        }

        gameDataScript.timeManagerScript.OverwriteRetrievedTimeDateData(retrievedDate);

    }

    /// <summary>
    /// Starts at index 1 because entry 0 is the protagonist, saved by SaveProtagonistData; with
    /// only the protagonist present, an empty list is saved. Each contractor is flattened into one
    /// ContractorSaveData holding stats, skills, perks, injuries, items and status flags.
    /// </summary>
    public void SaveContractorData()
    {
        List<ContractorSaveData> contractorSaveDataList = new List<ContractorSaveData>();

        List<bool> minSkillLevelList = new List<bool>();

        if (gameDataScript.allAlliesContainerList.Count > 1)
        {

            for (int contractorIndex = 1; contractorIndex < gameDataScript.allAlliesContainerList.Count; contractorIndex++)
            {
                CharacterContainer contractorContainer = gameDataScript.allAlliesContainerList[contractorIndex];

                bool restingbool = contractorContainer.isResting;
                int idInt = contractorContainer.contractorID;
                int levelInt = contractorContainer.characterLevel;
                int equipmentifInt = contractorContainer.equipmentLevel;
                float repFloat = contractorContainer.reputation;
                float hpFloat = contractorContainer.hitPointsCurrent;
                bool canUse = contractorContainer.isOnCurrentTeam;
                bool isAvailable = contractorContainer.isAvailableForCombatMissions;
                bool canSwitchLethal = contractorContainer.canAutonomouslySwitchToNonLethal;
                bool canSwitchNonLethal = contractorContainer.canAutonomouslySwitchToLethal;

                float maxHPPenaltyTemp = contractorContainer.maxHitPointsPenalty;

                //sub lists and arrays
                List<int> baseStatValues_TEMP = new List<int>();

                //convert stats into list of ints
                for (int loadStats = 0; loadStats < contractorContainer.charStatsList.Count; loadStats++)
                {
                    baseStatValues_TEMP.Add(contractorContainer.charStatsList[loadStats].baseStatValue);
                }

                //after stats convert
                int availStatsInt = contractorContainer.availableStatPoints;
                int availSkillsInt = contractorContainer.availableSkillPoints;

                List<int> gainedSkillValues_TEMP = new List<int>();
                for (int loadSkills = 0; loadSkills < contractorContainer.charSkillList.Count; loadSkills++)
                {
                    gainedSkillValues_TEMP.Add(contractorContainer.charSkillList[loadSkills].gainedSkillValue);
                }

                // Skill progress and perk bools are handed to ContractorSaveData as the
                // contractor's own lists, not converted the way stats and skills are.
                List<float> contractorSkillGainProgress_TEMP = contractorContainer.contractorSkillGainProgress;

                List<bool> perkBools_temp = contractorContainer.charPerkList;

                int availPerkPointsInt = contractorContainer.availablePerkPoints;

                //armour
                ItemSaveData equippedArmour = GetItemSaveData(contractorContainer.equippedArmor);

                //initialise save list
                List<ItemSaveData> charEqItems1 = new List<ItemSaveData>();
                for (int charItems = 0; charItems < contractorContainer.charSelectedItemsList.Count; charItems++)
                {
                    charEqItems1.Add(GetItemSaveData(contractorContainer.charSelectedItemsList[charItems])); //cannot send null to save! 
                }

                //this is a list of list which needs to be split into a two dimensional array...  baaad
                List<ItemSaveData> personalInventory_TEMP = new List<ItemSaveData>();

                for (int charInvList = 0; charInvList < contractorContainer.charInventoryList.Count; charInvList++)
                {
                    for (int charInvInner = 0; charInvInner < contractorContainer.charInventoryList[charInvList].Count; charInvInner++)
                    {
                        personalInventory_TEMP.Add(GetItemSaveData(contractorContainer.charInventoryList[charInvList][charInvInner]));
                    }
                }

                //utility item save data
                List<ItemSaveData> utilityItemsSaveData = new List<ItemSaveData>();
                for (int i = 0; i < contractorContainer.equippedUtilityItems.Count; i++)
                {
                    utilityItemsSaveData.Add(GetItemSaveData(contractorContainer.equippedUtilityItems[i])); //cannot send null to save! 
                }
                Debug.Log("LoadSaveManager.SaveContractorData. Number of equipped utility items saved for: " + contractorContainer.characterName + " is: " + utilityItemsSaveData.Count);

                // Arguments are passed by position, so their order must match the
                // ContractorSaveData constructor exactly. Adjacent values of the same type, such
                // as the bools or the int lists, would be swapped without any compile error if
                // reordered.
                contractorSaveDataList.Add(new ContractorSaveData(idInt, hpFloat, levelInt, repFloat, isAvailable, canUse,
                    contractorContainer.charInjuries, equippedArmour, charEqItems1, personalInventory_TEMP, utilityItemsSaveData,
                    canSwitchLethal, restingbool, baseStatValues_TEMP, availStatsInt, gainedSkillValues_TEMP, availSkillsInt,
                    contractorSkillGainProgress_TEMP, perkBools_temp, availPerkPointsInt, maxHPPenaltyTemp));

            }

        }


        ES2.Save<ContractorSaveData>(contractorSaveDataList, "SaveData/" + saveFolder + "contractors");
    }

    //note that if an ally is deleted, then this method will throw errors, as it cannot match the ID of the ally to the global
    //list of allies
    public void LoadContractorData()
    {
        //attempt to load saved data
        //if there is no saved data, the method within gamedataScript automatically
        //sets up protagonist data
        List<ContractorSaveData> loadedContractors = new List<ContractorSaveData>();
        if (ES2.Exists("SaveData/" + saveFolder + "contractors"))
        {
            loadedContractors = ES2.LoadList<ContractorSaveData>("SaveData/" + saveFolder + "contractors");
        }

        gameDataScript.LoadContractors(loadedContractors);
    }

    public void SaveContractorOperationsData()
    {
        ES2.Save(gameDataScript.contractorOperations, "SaveData/" + saveFolder + "contractorOps");
    }

    /// <summary>
    /// The operations list is replaced only when a saved one exists, and
    /// CheckIfAlliesOnOperationsAfterLoading runs only in that case.
    /// </summary>
    public void LoadContractorOperationsData()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "contractorOps"))
        {
            gameDataScript.contractorOperations = ES2.LoadList<ContractorOperation>("SaveData/" + saveFolder + "contractorOps");
            gameDataScript.CheckIfAlliesOnOperationsAfterLoading();
        }
    }

    //save master method for saving map specific data (racket, gang, city tile data and so on)
    public void SaveMapData()
    {
        // Tiles, rackets and gangs are written first. SaveGangLeaders must come before
        // SaveCurrentCriminalID because it can advance the static criminalID counter while
        // renumbering retinues.
        SaveCityTileData();
        SaveRackets();
        SaveGangData();

        //go after gang data
        SaveGangLeaders();
        SaveCurrentCriminalID();
        SaveRaidData();
        SaveRevealedAllyData();

    }

    //go after map data, since we need the racket data etc initialised before we can pass the city tile data
    //to the new city map data array in the game data script 
    public void LoadMapData()
    {
        //load all data
        List<List<CityMapTileDataContainer>> loadedMapData = LoadCityTileData();
        // Tiles and rackets are read first and passed together to CompleteLoadedGameMapSetup.
        // LoadRaidData below indexes tileDataArray, so it stays after that setup.
        List<RacketDataContainer> loadedRackets = LoadRackets();

        //call master method to handle the loaded data
        gameDataScript.cityMapDataScript.CompleteLoadedGameMapSetup(loadedMapData, loadedRackets);

        //go after above three
        LoadGangData();

        LoadGangLeaders();
        LoadCriminalID();
        LoadRaidData();
        LoadRevealedAllyData();
       
    }

    /// <summary>
    /// RacketDataScript.currentRacketID is another static counter and is saved alongside the
    /// criminal ID.
    /// </summary>
    public void SaveCurrentCriminalID()
    {
        //sava curren criminal ID (largest ID belonging to any gang leader), is useful when losing/re-aquiring a base
        //and allowing it to be recognised as new or not
        ES2.Save(criminalID, "SaveData/" + saveFolder + "CriminalID");
        ES2.Save(RacketDataScript.currentRacketID, "SaveData/" + saveFolder + "RacketID");

    }

    /// <summary>
    /// Both static counters fall back to 0 when their keys are missing.
    /// </summary>
    public void LoadCriminalID()
    {

        if (ES2.Exists("SaveData/" + saveFolder + "CriminalID"))
        {
            criminalID = ES2.Load<int>("SaveData/" + saveFolder + "CriminalID");
        }
        else
        {
            criminalID = 0;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "RacketID"))
        {
            RacketDataScript.currentRacketID = ES2.Load<int>("SaveData/" + saveFolder + "RacketID");
        }
        else
        {
            RacketDataScript.currentRacketID = 0;
        }


    }

    /// <summary>
    /// Writes one key per tile, named "ct" followed by x and then y, so tile x=3, y=5 in folder
    /// "Slot1/" goes to "SaveData/Slot1/ct35". Each tile becomes a CityMapTileDataContainer with
    /// its gang, crime, danger, surveillance, wealth, gang-member and contractor data.
    /// </summary>
    public void SaveCityTileData()
    {

        //iterrate through and save all! We will need to load in to the map data manager at same level to ensure, that
        //it springs up in the correct place
        for(int y = 0; y < gameDataScript.cityMapDataScript.mapHeight; y++)
        {
            for (int x = 0; x < gameDataScript.cityMapDataScript.mapWidth; x++)
            {
                CityMapTileScript tileToSave = gameDataScript.cityMapDataScript.tileDataArray[x, y];

                //fill with data that is stored
                CityMapTileDataContainer dataToSave = new CityMapTileDataContainer(tileToSave.occupyingGang,
                    tileToSave.isOccupyingGangKnown, tileToSave.crimeRateActual,
                    tileToSave.tileDangerLevel, tileToSave.surveillanceLevel, tileToSave.tileWealth,
                    tileToSave.tileGangMemberDataList, tileToSave.contractorID,
                    tileToSave.contractorDiscoveryChance, tileToSave.tileDifficulty);

                ES2.Save(dataToSave, "SaveData/" + saveFolder + "ct" + x + "" + y);
            }
        }

        Debug.Log("LoadSaveManager.SaveCityTileData. Tiles saved x: " + gameDataScript.cityMapDataScript.mapWidth 
            + " y: " + gameDataScript.cityMapDataScript.mapHeight);
    }

    /// <summary>
    /// Builds rows indexed by y, each holding tiles in x order, so loadedMapData[y][x] corresponds
    /// to tileDataArray[x, y]. Both loops use the current mapWidth and mapHeight, which must equal
    /// the values used at save time for the keys to match. A missing tile is logged and skipped, so
    /// that row comes back one entry shorter.
    /// </summary>
    public List<List<CityMapTileDataContainer>> LoadCityTileData()
    {
        List<List<CityMapTileDataContainer>> loadedMapData = new List<List<CityMapTileDataContainer>>(); //returned list

        for(int i = 0; i < gameDataScript.cityMapDataScript.mapHeight; i++)
        {
            List<CityMapTileDataContainer> tempRow = new List<CityMapTileDataContainer>();
            for (int j = 0; j < gameDataScript.cityMapDataScript.mapWidth; j++)
            {

                if (ES2.Exists("SaveData/" + saveFolder + "ct" + j + "" + i))
                {
                    CityMapTileDataContainer tempContainer = ES2.Load<CityMapTileDataContainer>("SaveData/" + saveFolder + "ct" + j + "" + i);
                    tempRow.Add(tempContainer);
                }
                else
                {
                    Debug.LogWarning("!!! LoadSaveManager.LoadCityTileData. Cannot find saved tile: " + j + "/" + i);
                }

            }
            loadedMapData.Add(tempRow);
        }

        return loadedMapData;
        
    }

    public void SaveGangData()
    {
        List<GangSaveObject> gangDataList_TEMP = new List<GangSaveObject>();

        // Saves the shared time-based level-up countdown first, then one GangSaveObject per gang
        // in gangList order.
        ES2.Save(gameDataScript.minutesUntilTimeBasedGangLevelUp, "SaveData/" + saveFolder + "minutesUntilTimeBasedGangLevelUp");

        for (int i = 0; i < gameDataScript.gangDataScript.gangList.Count; i++)
        {
            Gang gangToSave = gameDataScript.gangDataScript.gangList[i];

            //don't save strategic order if it doesn't exist yet (e.g. big weddding gang isn't in yet)
            GangSaveObject gangDataToSave;
            if (gangToSave.hasChosenStrategicOrder)
            {
                Debug.Log("LoadSaveManager.SaveGangData. Gang " + i + " has strategic order");
                gangDataToSave = new GangSaveObject(gangToSave.gangId, gangToSave.isActive, gangToSave.hasChosenStrategicOrder,
                   gangToSave.chosenStrategicOrder,
                   gangToSave.incomeNeed, gangToSave.troopUpgradeNeed,
                   gangToSave.gangMembersLostInDistrictsToday,
                   gangToSave.numberOfStartingGangMembers, gangToSave.numberOfGangMembers,
                   gangToSave.maxNoOfRecruitmentsPerDay,
                    gangToSave.currentCash,
                   gangToSave.equipmentLevelsFromPermanentUpgrades,
                   gangToSave.gangCharacterLevelsFromPermanentUpgrades,
                   gangToSave.gangCharacterLevelsFromTimeBasedUpgrades,
                   gangToSave.operationalEfficiencyLevelsFromPermanentUpgrades,
                    gangToSave.ownableRacketsCurrent,
                    gangToSave.lastAttackedTiles);
            }
            else
            {
                Debug.Log("LoadSaveManager.SaveGangData. Gang " + i + " has NO strategic order");
                gangDataToSave = new GangSaveObject(gangToSave.gangId, gangToSave.isActive, gangToSave.hasChosenStrategicOrder, new GangStrategicOrder(),
                   gangToSave.incomeNeed, gangToSave.troopUpgradeNeed,
                   gangToSave.gangMembersLostInDistrictsToday,
                   gangToSave.numberOfStartingGangMembers, gangToSave.numberOfGangMembers,
                   gangToSave.maxNoOfRecruitmentsPerDay,
                    gangToSave.currentCash,
                   gangToSave.equipmentLevelsFromPermanentUpgrades,
                   gangToSave.gangCharacterLevelsFromPermanentUpgrades,
                    gangToSave.gangCharacterLevelsFromTimeBasedUpgrades,
                   gangToSave.operationalEfficiencyLevelsFromPermanentUpgrades,
                    gangToSave.ownableRacketsCurrent,
                    gangToSave.lastAttackedTiles);
            }

            gangDataList_TEMP.Add(gangDataToSave);

        }

        Debug.Log("LoadSaveManager.SaveGangData. Number of gangs saved: " + gangDataList_TEMP.Count);

        ES2.Save(gangDataList_TEMP, "SaveData/" + saveFolder + "GangData");
    }


    /// <summary>
    /// A missing countdown key falls back to 4320. The gang list, empty when its key is missing, is
    /// always passed to OverwriteGangDataWithRetrievedData.
    /// </summary>
    public void LoadGangData()
    {
        if(ES2.Exists("SaveData/" + saveFolder + "minutesUntilTimeBasedGangLevelUp"))
        {
            gameDataScript.minutesUntilTimeBasedGangLevelUp = ES2.Load<int>("SaveData/" + saveFolder + "minutesUntilTimeBasedGangLevelUp");
        }
        else
        {
            gameDataScript.minutesUntilTimeBasedGangLevelUp = 4320;
        }

        List<GangSaveObject> gangDataList_TEMP = new List<GangSaveObject>();

        if (ES2.Exists("SaveData/" + saveFolder + "GangData"))
        {
            gangDataList_TEMP = ES2.LoadList<GangSaveObject>("SaveData/" + saveFolder + "GangData");
        }

        gameDataScript.gangDataScript.OverwriteGangDataWithRetrievedData(gangDataList_TEMP);

    }


    /// <summary>
    /// Rackets from every gang go into one flat list in gang order. Main bases are saved with an
    /// empty defender list, and every other racket keeps its racketDefenderList.
    /// </summary>
    public void SaveRackets()
    {
        int numSaved = 0;
        List<RacketDataContainer> gameRackets_TEMP = new List<RacketDataContainer>();

        for (int i = 0; i < gameDataScript.gangDataScript.gangList.Count; i++)
        {
            for (int j = 0; j < gameDataScript.gangDataScript.gangList[i].gangRackets.Count; j++)
            {
                Racket racketToAdd = gameDataScript.gangDataScript.gangList[i].gangRackets[j];

                if (racketToAdd.isMainBase)
                {
                    //we have to save the data with empty defender list
                    RacketDataContainer dataToAdd = new RacketDataContainer(racketToAdd.racketType, racketToAdd.racketID,
                        racketToAdd.racketLevel, racketToAdd.racketOwner, racketToAdd.thisRacketGangLeaderID,
                        racketToAdd.racketGridPos, new List<GangMemberScript>(), racketToAdd.isPlayerAwareOfRacket,
                        false, false, //we just pass bools as retrieval method overrides them..
                        racketToAdd.racketHasBeenFound, racketToAdd.racketCanBeFound);

                    gameRackets_TEMP.Add(dataToAdd);
                    numSaved++;
                }
                else
                {
                    RacketDataContainer dataToAdd = new RacketDataContainer(racketToAdd.racketType, racketToAdd.racketID,
                        racketToAdd.racketLevel, racketToAdd.racketOwner, racketToAdd.thisRacketGangLeaderID,
                        racketToAdd.racketGridPos, racketToAdd.racketDefenderList, racketToAdd.isPlayerAwareOfRacket,
                        false, false, //we just pass bools as retrieval method overrides them..
                        racketToAdd.racketHasBeenFound, racketToAdd.racketCanBeFound);

                    gameRackets_TEMP.Add(dataToAdd);
                    numSaved++;
                }

            }
        }

        ES2.Save(gameRackets_TEMP, "SaveData/" + saveFolder + "gangRacketList");

        Debug.Log("LoadSaveManager.SaveRackets. No rackets saved: " + numSaved);
    }

    public List<RacketDataContainer> LoadRackets()
    {
        List<RacketDataContainer> loadedRackets = new List<RacketDataContainer>();

        if (ES2.Exists("SaveData/" + saveFolder + "gangRacketList"))
        {
            loadedRackets = ES2.LoadList<RacketDataContainer>("SaveData/" + saveFolder + "gangRacketList");
        }

        Debug.Log("LoadSaveManager.LoadRacket. Number of rackets retrieved : " + loadedRackets.Count);

        return loadedRackets;
    }

    /// <summary>
    /// Collects every gang's leaders into one list. If a leader's criminalID equals that of its
    /// first retinue member, the whole retinue first gets fresh IDs from the static criminalID
    /// counter. For example, with the counter at 20 and three retinue members, they become 20, 21
    /// and 22 and the counter ends at 23. The renumbering is applied to the live leader objects,
    /// and each leader needs at least one retinue entry because entry 0 is read.
    /// </summary>
    public void SaveGangLeaders()
    {
        List<GangLeader> savedGangLeaders = new List<GangLeader>();
        
        for(int i = 0; i < gameDataScript.gangDataScript.gangList.Count; i++)
        {
      
            for(int j = 0; j < gameDataScript.gangDataScript.gangList[i].gangLeaderList.Count; j++)
            {
                //retinue uses the same criminal IDs, so we have to change that so our ctime save method below operates properly
                if(gameDataScript.gangDataScript.gangList[i].gangLeaderList[j].criminalID ==
                    gameDataScript.gangDataScript.gangList[i].gangLeaderList[j].gangLeaderRetinue[0].criminalID)
                {
                    for(int r = 0; r < gameDataScript.gangDataScript.gangList[i].gangLeaderList[j].gangLeaderRetinue.Count; r++)
                    {
                        gameDataScript.gangDataScript.gangList[i].gangLeaderList[j].gangLeaderRetinue[r].criminalID = criminalID;
                        criminalID++;
                    }
                }

                

                savedGangLeaders.Add(gameDataScript.gangDataScript.gangList[i].gangLeaderList[j]);
            }
        }

        Debug.Log("LoadSaveManager.SaveGangLeaders. Number of gang leaders to save: " + savedGangLeaders.Count);

        ES2.Save(savedGangLeaders, "SaveData/" + saveFolder + "gangLeaders");
    }

    /// <summary>
    /// The loaded list, empty when the key is missing, is passed to HandleRetrievedGangLeaders; in
    /// the missing case an error is logged first.
    /// </summary>
    public void LoadGangLeaders()
    {
        List<GangLeader> loadedGangLeaders = new List<GangLeader>();

        if (ES2.Exists("SaveData/" + saveFolder + "gangLeaders"))
        {
            loadedGangLeaders = ES2.LoadList<GangLeader>("SaveData/" + saveFolder + "gangLeaders");

        }
        else
        {
            Debug.LogError("LoadSaveManager.LoadGangLeaders. Could not retrieve gang leader data");
        }

        gameDataScript.gangDataScript.HandleRetrievedGangLeaders(loadedGangLeaders);

    }

    public void SaveRaidData()
    {
        ES2.Save(gameDataScript.isRaidActive, "SaveData/" + saveFolder + "raidActive");
        ES2.Save(gameDataScript.raidVector, "SaveData/" + saveFolder + "raidVector");
        ES2.Save(gameDataScript.raidGang, "SaveData/" + saveFolder + "raidGang");
        ES2.Save(gameDataScript.raidDangerLevel, "SaveData/" + saveFolder + "raidDangerLevel");
        ES2.Save(gameDataScript.minutesUntilRaidCheck, "SaveData/" + saveFolder + "minutesUntilRaidCheck");
        ES2.Save(gameDataScript.numberOfRaids, "SaveData/" + saveFolder + "numberOfRaids");
        ES2.Save(gameDataScript.minutesUntilRaidExpires, "SaveData/" + saveFolder + "minutesUntilRaidExpires");
    }

    /// <summary>
    /// Each raid value has its own default when missing: inactive, vector (-1, -1), gang 0, danger
    /// 1, raid check in 1440 minutes, zero raids and zero minutes to expiry.
    /// </summary>
    public void LoadRaidData()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "raidActive"))
        {
            gameDataScript.isRaidActive = ES2.Load<bool>("SaveData/" + saveFolder + "raidActive");
        }
        else
        {
            gameDataScript.isRaidActive = false;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "raidVector"))
        {
            gameDataScript.raidVector = ES2.Load<Vector2>("SaveData/" + saveFolder + "raidVector");

            if (gameDataScript.isRaidActive)
            {
                // isRaidActive is already loaded, so the tile is flagged only for an active raid.
                // The float x and y are truncated to ints and must lie within tileDataArray.
                gameDataScript.cityMapDataScript.tileDataArray[(int)gameDataScript.raidVector.x, (int)gameDataScript.raidVector.y].isRaidActiveInThisTile = true;
            }
        }
        else
        {
            gameDataScript.raidVector = new Vector2(-1.0f, -1.0f);
        }

        if (ES2.Exists("SaveData/" + saveFolder + "raidGang"))
        {
            gameDataScript.raidGang = ES2.Load<int>("SaveData/" + saveFolder + "raidGang");
        }
        else
        {
            gameDataScript.raidGang = 0;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "raidDangerLevel"))
        {
            gameDataScript.raidDangerLevel = ES2.Load<int>("SaveData/" + saveFolder + "raidDangerLevel");
        }
        else
        {
            gameDataScript.raidDangerLevel = 1;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "minutesUntilRaidCheck"))
        {
            gameDataScript.minutesUntilRaidCheck = ES2.Load<int>("SaveData/" + saveFolder + "minutesUntilRaidCheck");
        }
        else
        {
            gameDataScript.minutesUntilRaidCheck = 1440;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "numberOfRaids"))
        {
            gameDataScript.numberOfRaids = ES2.Load<int>("SaveData/" + saveFolder + "numberOfRaids");
        }
        else
        {
            gameDataScript.numberOfRaids = 0;
        }

        if (ES2.Exists("SaveData/" + saveFolder + "minutesUntilRaidExpires"))
        {
            gameDataScript.minutesUntilRaidExpires = ES2.Load<int>("SaveData/" + saveFolder + "minutesUntilRaidExpires");
        }
        else
        {
            gameDataScript.minutesUntilRaidExpires = 0;
        }
    }

    /// <summary>
    /// Stores the two revealed-ally ID lists, then scans every tile and packs each possible-ally
    /// tile as a Vector3 of (x, y, ally ID). For example, tile (4, 7) holding ally 12 is saved as
    /// (4, 7, 12).
    /// </summary>
    public void SaveRevealedAllyData()
    {
        ES2.Save(gameDataScript.cityMapDataScript.unfoundRevealedAllies, "SaveData/" + saveFolder + "unfoundRevealedAllies");
        ES2.Save(gameDataScript.cityMapDataScript.revealedAlliesAll, "SaveData/" + saveFolder + "allRevealedAllies");

        //if there are tiles marked as possibly having an ally
        List<Vector3> possibleAllyTilePositionList = new List<Vector3>();

        for (int y = 0; y < gameDataScript.cityMapDataScript.mapHeight; y++)
        {
            for(int x = 0; x < gameDataScript.cityMapDataScript.mapWidth; x++)
            {
                if (gameDataScript.cityMapDataScript.tileDataArray[x, y].isPossibleAllyTile)
                {
                    //save both positional and ally ID data (ally ID could technically be obtained from list, however we cannot guarentee that map will be loaded
                    //before gameDataScript)
                    possibleAllyTilePositionList.Add(new Vector3(x, y, gameDataScript.cityMapDataScript.tileDataArray[x,y].possibleAllyID));
                }
            }
        }

        Debug.Log("LoadSaveManager.SaveRevealedAllyData. Number of ally tiles: " + possibleAllyTilePositionList.Count);

        // The key is written only when at least one tile qualifies. Otherwise any copy left in
        // this folder from an earlier save is deleted, because LoadRevealedAllyData calls
        // LoadTilesMarkedAsPossiblyHavingAnAlly whenever the key exists.
        if (possibleAllyTilePositionList.Count > 0)
        {
            ES2.Save(possibleAllyTilePositionList, "SaveData/" + saveFolder + "possibleAllyTiles");
        }
        else if (ES2.Exists("SaveData/" + saveFolder + "possibleAllyTiles"))
        {
            ES2.Delete("SaveData/" + saveFolder + "possibleAllyTiles");
        }
    }

    public void LoadRevealedAllyData()
    {
        if (ES2.Exists("SaveData/" + saveFolder + "unfoundRevealedAllies"))
        {
            gameDataScript.cityMapDataScript.unfoundRevealedAllies = ES2.LoadList<int>("SaveData/" + saveFolder + "unfoundRevealedAllies");
        }
        else
        {
            gameDataScript.cityMapDataScript.unfoundRevealedAllies = new List<int>();
        }

        if (ES2.Exists("SaveData/" + saveFolder + "allRevealedAllies"))
        {
            gameDataScript.cityMapDataScript.revealedAlliesAll = ES2.LoadList<int>("SaveData/" + saveFolder + "allRevealedAllies");
        }
        else
        {
            gameDataScript.cityMapDataScript.revealedAlliesAll = new List<int>();
        }

        // Without this key, tile marks stay as they are and LoadTilesMarkedAsPossiblyHavingAnAlly
        // is not called.
        if (ES2.Exists("SaveData/" + saveFolder + "possibleAllyTiles"))
        {
            List<Vector3> possibleAllyTilePositionList = ES2.LoadList<Vector3>("SaveData/" + saveFolder + "possibleAllyTiles");
            gameDataScript.cityMapDataScript.LoadTilesMarkedAsPossiblyHavingAnAlly(possibleAllyTilePositionList);
        }

    }

    /*          SUPPORT METHODS         */

    //gets a save data object from a 'proper item object', this is useful when saving a 'pass by name' item list
    public ItemSaveData GetItemSaveData(Item itemIn)
    {
        // Builds the compact record for one item, taking the first case that matches. Stackable
        // items keep only ID and count. inventoryItemType 0 also keeps condition, upgrades,
        // current clip and hot-loaded state. Type 2 keeps condition and three upgrade flags, and
        // every other item is saved with a count of 1. A null item cannot be converted, since this
        // first check reads its fields.
        if (itemIn.isStackable)
        {
            ItemSaveData saveData = new ItemSaveData(itemIn.itemID, itemIn.numberOfItems);
            return saveData;
        }
        else if (itemIn.inventoryItemType == 0)
        {
            // The upgrade list must end with -1; if it does not, -1 is appended to the item's own
            // list, so [3, 5] becomes [3, 5, -1] while [3, -1] is left alone. The list needs at
            // least one entry because its last element is read.
            if (itemIn.weaponUpgrades[itemIn.weaponUpgrades.Count - 1] != -1)
            {
                itemIn.weaponUpgrades.Add(-1);

                Debug.Log("LoadSaveManager.GetItemSaveData. Adding -1 to " + itemIn.name);
            }

            ItemSaveData saveData = new ItemSaveData(itemIn.itemID, itemIn.numberOfItems, itemIn.itemCondition,
                itemIn.weaponUpgrades, itemIn.currentClip, itemIn.isHotLoaded);
            return saveData;
        }
        else if (itemIn.inventoryItemType == 2)
        {
            bool bulletResistantUpgrade = false;
            bool reflectiveUpgrade = false;
            bool pouchUpgrade = false;

            // Only the first three entries of armourUpgradeList are read, so the list needs at
            // least three.
            if (itemIn.armourUpgradeList[0]) { bulletResistantUpgrade = true; }
            if (itemIn.armourUpgradeList[1]) { reflectiveUpgrade = true; }
            if (itemIn.armourUpgradeList[2]) { pouchUpgrade = true; }


            ItemSaveData saveData = new ItemSaveData(itemIn.itemID, itemIn.numberOfItems, itemIn.itemCondition,
                bulletResistantUpgrade, reflectiveUpgrade, pouchUpgrade);

            return saveData;
        }
        else
        {
            ItemSaveData saveData = new ItemSaveData(itemIn.itemID, 1, itemIn.itemCondition,
                false, false, false);

            return saveData;
        }

    
    }

    /// <summary>
    /// Packs an Injury into a Vector4 as (location, damage source, level, minutes until healed),
    /// with each value converted to float.
    /// </summary>
    public Vector4 GetInjurySaveVector(Injury injuryIn)
    {
        Vector4 resultVector = new Vector4((float)injuryIn.injuryLocation, (float)injuryIn.thisInjuryDamageSource, (float)injuryIn.injuryLevel, (float)injuryIn.minutesUntilThisInjuryHealed);
        return resultVector;
    }

}
