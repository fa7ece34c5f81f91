/*
 * Builds and resolves the loot screen shown after a mission. HandlePostMissionLootObjectCreation
 * works out an item tier and a per-difficulty value from the character level, reads the party's
 * best Bypass and Surveillance skills, and then spawns UI container objects. These are one or two
 * containers for the unfound loot passed in, plus, when the loot level is 2, extra random
 * containers and the facility containers for an enemy facility.
 * CheckWhichContainersRevealedBySurveillance later rolls whether each container is found and swaps
 * the start panel for the found panel. Cash and items gained go both into the game data and into
 * battle control's per-mission tallies, and DisplayLootItems redraws the icon row from those
 * tallies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PostMissionLootManager : MonoBehaviour
{
    public UIManagerScript uiManagerScript;

    public GameObject startLootPanel;
    public GameObject lootFoundPanel;
    public GameObject lootMainPanel;
    public GameObject lootTextListPanel;

    public Text cashLabel;

    public GameObject lootContainerUIPrefab;
    public GameObject lootObjectPrefab;
    /// <summary>
    /// InstantiateUILootContainer fills this list and the script list below in step, one entry each
    /// per container, and the surveillance check walks the script list in creation order.
    /// </summary>
    public List<GameObject> lootContainerGameObjectList = new List<GameObject>();
    public List<LootContainerUIScript> lootContainerScriptList = new List<LootContainerUIScript>();

    /// <summary>
    /// Holds the icon objects spawned by DisplayLootItems so ClearExistingLootDisplay can destroy
    /// them before each redraw.
    /// </summary>
    public List<GameObject> lootObjectDisplayObjectList;
    public List<ItemDisplayObjectScript> lootItemDisplayObjectScriptList;

    public Transform lootDisplayPanelTransform;

    public int numberOfLootContainers = 0;
    public int numberOfLootContainersInstantiated = 0;

    /// <summary>
    /// These four are filled by GetCharactersWithHighestSurveillanceAndBypass before any container
    /// is created, because InstantiateUILootContainer copies the bypass value into each container.
    /// </summary>
    public int posOfCharacterWithHighestBypass;
    public int highestBypassSkillValue;
    public int posOfCharacterWithHighestSurveillance;
    public int highestPartySurveillanceSkillValue;

    public int playerCharacterLevel;
    /// <summary>
    /// Set in HandlePostMissionLootObjectCreation as 1 + level / 4 with integer division, then
    /// raised by one for an enemy facility.
    /// </summary>
    public int defaultContainerItemTier; //changes depending on character level. 1-3 = 1, 4-7 = 2, 8-11 = 3,

    /// <summary>
    /// Kept parallel to the list from GetAdditionalContainerDifficultyList: 1 for each random extra
    /// container and 2 for the enemy facility one, passed on as the container's display type.
    /// </summary>
    public List<int> lootContainerTypeList = new List<int>();

    /// <summary>
    /// Per-difficulty value is base 40 scaled by 1 + 0.025 × level and truncated to int; for
    /// example, level 8 gives 1.2 × 40 = 48.
    /// </summary>
    float contentsValuePerDifficultyLevelBase = 40;
    int contentsValuePerDifficultyLevelFinal = 40;
    float playerLevelContentValueModifier = 1;
    float perPlayerLevelContainerContentValueBonus = 0.025f; // 1+ (0.025 x player level)

    public static List<float> surveillanceScalingPerPlayerLevel = new List<float> { 2.4f, 3.7f, 4.7f  };

    public int baseBypassAndSurveillance = 24;

    /// <summary>
    /// Indexed by container difficulty 0, 1 or 2 in GetLootForContainers, moving the item tier down
    /// one, leaving it, or moving it up one.
    /// </summary>
    public List<int> containerDifficultyItemTierModifier = new List<int> { -1, 0, 1 };

    
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    /// <summary>
    /// Cash is counted twice on purpose: once in the mission tally that the label shows and once in
    /// the player's stored cash.
    /// </summary>
    public void AddCash(int cashToAddIn)
    {
        uiManagerScript.battleControlScript.cashGainedFromMission += cashToAddIn;
        uiManagerScript.gameDataScript.IncreaseCash(cashToAddIn);

        UpdateCashLabel();
    }

    public void UpdateCashLabel()
    {
        // Shows only the cash gained in this mission, not the player's total.
        cashLabel.text = "€" + uiManagerScript.battleControlScript.cashGainedFromMission;
    }

    /// <summary>
    /// Each item is stored in the inventory and also recorded by ID and quantity in the mission
    /// loot tally, which is what DisplayLootItems draws from. An empty list changes nothing and
    /// skips the redraw.
    /// </summary>
    public void AddLootItems(List<Item> lootItemsIn)
    {
        for(int i =0; i < lootItemsIn.Count; i++)
        {
            Item thisItem = lootItemsIn[i];
            uiManagerScript.gameDataScript.AddItemToCorrectInventory(thisItem, 0);
            uiManagerScript.battleControlScript.AddMissionLoot(thisItem.itemID, thisItem.numberOfItems);
        }

        if(lootItemsIn.Count > 0)
        {
            DisplayLootItems();
        }        
    }

    public void DisplayLootItems()
    {
        // Clearing first keeps icons from stacking up, since each redraw covers the whole mission
        // tally and not only the new items.
        ClearExistingLootDisplay();

        for ( int i = 0; i < uiManagerScript.battleControlScript.missionLootIds.Count; i++)
        {
            // Relies on missionLootIds and missionLootQuantity being parallel lists: the ID at
            // index i is copied from the database only to get its icon, and the quantity comes
            // from the same index.
            Item thisItem = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(uiManagerScript.battleControlScript.missionLootIds[i]);

            GameObject lootObjectToInstantiate = Instantiate(lootObjectPrefab) as GameObject;
            lootObjectDisplayObjectList.Add(lootObjectToInstantiate);
            // Passing false keeps the prefab's local layout values instead of keeping its world
            // position under the new parent.
            lootObjectToInstantiate.transform.SetParent(lootDisplayPanelTransform, false);

            PostMissionLootObjectScript lootObjectScript = lootObjectToInstantiate.GetComponent<PostMissionLootObjectScript>();
            lootObjectScript.SetupLootObject(thisItem.itemIcon, uiManagerScript.battleControlScript.missionLootQuantity[i]);
        }
    }

    public void ClearExistingLootDisplay()
    {
        for(int i = lootObjectDisplayObjectList.Count-1; i > -1; i--)
        {
            Destroy(lootObjectDisplayObjectList[i]);
        }
        // Destroy in Unity takes effect at the end of the frame, so the list is cleared here so
        // the next redraw does not destroy the same objects again.
        lootObjectDisplayObjectList.Clear();
    }

    public void ExitPostMissionLooting()
    {
        Debug.Log("ExitPostMissionLooting.Method called");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        uiManagerScript.battleControlScript.HandleMissionExitLogic();
    }

    /// <summary>
    /// The ordinal values 0 to 2 line up with the plain int difficulties passed around below and
    /// with the indexes of containerDifficultyItemTierModifier.
    /// </summary>
    public enum lootContainerDifficulty
    {
        Easy,
        Normal,
        Hard,
    }

    /// <summary>
    /// The ordinal values 0 to 2 match the typeIn values that InstantiateUILootContainer uses to
    /// pick a container's name and image.
    /// </summary>
    public enum lootContainerTypes
    {
        UnfoundLoot,
        AdditionalLoot,
        FacilityLoot,
    }


    #region POST MISSION LOOT LOGIC
    /// <summary>
    /// The order matters: the tier, the content value and the party skills must be set before any
    /// container is built, because GetLootForContainers and InstantiateUILootContainer read them.
    /// </summary>
    public void HandlePostMissionLootObjectCreation(List<Item> unfoundLootIn, int unfoundCashIn, int gangNoIn, int characterLevelIn, bool isEnemyFacilityIn, int facilityLevelIn, int facilityTypeIn)
    {
        Debug.Log("PostMissionLootManager.HandlePostMissionLootObjectCreation. Method called. Loot level is: " + uiManagerScript.victoryDefeatConditionManager.lootLevel);
        playerCharacterLevel = characterLevelIn;

        // A facility level of -1 skips the bonus; otherwise it pays 300 per level, so level 3 adds
        // 900 to both cash totals.
        if (isEnemyFacilityIn && facilityLevelIn != -1)
        {
            AddCash(300 * facilityLevelIn);
        }

        // Integer division steps the tier every four levels; for example, level 9 gives 1 + 2 = 3,
        // and an enemy facility then makes it 4.
        defaultContainerItemTier = 1 + playerCharacterLevel / 4;

        Debug.Log("PostMissionLootManager.DetermineContainerDefaultItemTier. Player level: " + playerCharacterLevel + " default item tier: " + defaultContainerItemTier);

        if (isEnemyFacilityIn)
        {
            defaultContainerItemTier++;
        }

        // Level 10 gives a modifier of 1.25, so the final per-difficulty value is (int)(40 × 1.25)
        // = 50.
        playerLevelContentValueModifier = 1 + (perPlayerLevelContainerContentValueBonus * playerCharacterLevel );

        contentsValuePerDifficultyLevelFinal = (int)(contentsValuePerDifficultyLevelBase * playerLevelContentValueModifier);

        GetCharactersWithHighestSurveillanceAndBypass();

        if (unfoundLootIn.Count > 0 || unfoundCashIn > 0)
        {
            HandleUnfoundLootContainers(unfoundLootIn, unfoundCashIn);
        }

        // Extra containers appear only when the victory manager's loot level is exactly 2.
        if (uiManagerScript.victoryDefeatConditionManager.lootLevel == 2)
        {
            HandleAdditionalLootContainers(isEnemyFacilityIn, gangNoIn);
        }

        UpdateCashLabel();

        uiManagerScript.battleControlScript.mouseTrackerScript.SetCheckingForInput(false);
    }

    /// <summary>
    /// Spawns one container under the main loot panel, registers it in both lists and gives it a
    /// back-reference to this manager. It also gives it its cash, items, surveillance difficulty
    /// and the party's best Bypass value, with one attempt.
    /// </summary>
    public void InstantiateUILootContainer(List<Item> containerLoot, int cashIn, int findDifficultyIn, int bypassDifficultyIn, int attemptsLeft, int typeIn)
    {
        GameObject lootObjectContainerIn = Instantiate(lootContainerUIPrefab) as GameObject;
        lootContainerGameObjectList.Add(lootObjectContainerIn);
        lootObjectContainerIn.transform.SetParent(lootMainPanel.transform, false);

        LootContainerUIScript lootContainerUIScript = lootObjectContainerIn.GetComponent<LootContainerUIScript>();
        lootContainerScriptList.Add(lootContainerUIScript);

        lootContainerUIScript.postMissionLootManager = this;
        lootContainerUIScript.thisContainerCash = cashIn;
        lootContainerUIScript.thisContainerLoot = containerLoot;
        lootContainerUIScript.numberOfAttemptsLeft = 1;

        lootContainerUIScript.thisContainerSurveillanceDifficultyLevel = findDifficultyIn;
        lootContainerUIScript.highestPartyBypassSkill = highestBypassSkillValue;

        lootContainerUIScript.SetBypassDifficultyRating(bypassDifficultyIn, playerCharacterLevel);
        lootContainerUIScript.SetSurveillanceDifficultyRating(findDifficultyIn, playerCharacterLevel);
  
        lootContainerUIScript.SetTextFields();

        // Type 0 (unfound loot) shows as a storm drain outside and a safe inside, type 1 as a
        // suspicious vehicle outside and a safe inside, and type 2 is always a safe. Any other
        // value leaves the prefab's own header and image.
        if(typeIn == 0)
        {

            if (!uiManagerScript.battleControlScript.isInteriorLevel)
            {
                lootContainerUIScript.lootNameHeaderText.text = "STORM DRAIN";
                // Resources.Load looks the sprite up by path under a Resources folder at runtime.
                lootContainerUIScript.lootImage.sprite = Resources.Load<Sprite>("LootImages/StormDrain");
            }
            else
            {
                lootContainerUIScript.lootNameHeaderText.text = "SAFE";
                lootContainerUIScript.lootImage.sprite = Resources.Load<Sprite>("LootImages/Safe");
            }
        } else if(typeIn == 1)
        {
            if(!uiManagerScript.battleControlScript.isInteriorLevel)
            {
                lootContainerUIScript.lootNameHeaderText.text = "SUSPICIOUS VEHICLE";
                lootContainerUIScript.lootImage.sprite = Resources.Load<Sprite>("LootImages/Vehicle");
            }
            else
            {
                lootContainerUIScript.lootNameHeaderText.text = "SAFE";
                lootContainerUIScript.lootImage.sprite = Resources.Load<Sprite>("LootImages/Safe");
            }
        } else if (typeIn == 2)
        {
            lootContainerUIScript.lootNameHeaderText.text = "SAFE";
            lootContainerUIScript.lootImage.sprite = Resources.Load<Sprite>("LootImages/Safe");
        }
    }

    public void GetCharactersWithHighestSurveillanceAndBypass()
    {
        // The returned Vector2 packs the skill value in x and the party position in y, and both
        // are cast back to int.
        Vector2 bypassReturnValue = uiManagerScript.battleControlScript.ReturnValueAndPositionOfPlayerCharacterWithHighestSkill((int)Enums.charSkillsEnum.Bypass);
        posOfCharacterWithHighestBypass = (int)bypassReturnValue.y;
        highestBypassSkillValue = (int)bypassReturnValue.x;


        Vector2 scoutReturnValue = uiManagerScript.battleControlScript.ReturnValueAndPositionOfPlayerCharacterWithHighestSkill((int)Enums.charSkillsEnum.Surveillance);
        posOfCharacterWithHighestSurveillance = (int)scoutReturnValue.y;
        highestPartySurveillanceSkillValue = (int)scoutReturnValue.x;
    }

    /// <summary>
    /// Rolls every container before swapping panels, so all surveillance results are settled when
    /// the found panel appears. The cash label and loot icons are then refreshed.
    /// </summary>
    public void CheckWhichContainersRevealedBySurveillance()
    {
        Debug.Log("PostMissionLootManager.CheckWhichContainersRevealedBySurveillance. Method called");
        for (int i = 0; i < lootContainerScriptList.Count; i++)
        {
            IsThisContainerRevealedBySurveillance(lootContainerScriptList[i]);
        }

        lootFoundPanel.SetActive(true);
        startLootPanel.SetActive(false);

        UpdateCashLabel();
        DisplayLootItems();

    }

    /// <summary>
    /// Gets a find chance from the container using the party's best Surveillance, rolls it, and
    /// passes the result to the container. On success, Surveillance skill progress gains the full
    /// per-use amount when the best scout is at party position 0 and half of it otherwise.
    /// </summary>
    public void IsThisContainerRevealedBySurveillance(LootContainerUIScript thisLootContainerScriptIn)
    {
        Debug.Log("PostMissionLootManager.IsThisContainerRevealedBySurveillance. Searching for container: " + thisLootContainerScriptIn.lootNameHeaderText.text);

        int findChance = thisLootContainerScriptIn.GetSurveillanceFindChance(highestPartySurveillanceSkillValue);
      
        bool isFound = thisLootContainerScriptIn.CheckSuccessOfBypassSurveillance(findChance);

        if(isFound)
        {
            Debug.Log("PostMissionLootManager.IsThisContainerRevealedBySurveillance. Container: " + thisLootContainerScriptIn.lootNameHeaderText.text + " has been found through surveillance");
            thisLootContainerScriptIn.HandleSurveillanceOutcome(true);
            if (posOfCharacterWithHighestSurveillance == 0)
            {
                uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Surveillance, Enums.skillGainPerUse);
            }
            else
            {
                uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel((int)Enums.charSkillsEnum.Surveillance, Enums.skillGainPerUse / 2f);
            }
        }
        else
        {
            thisLootContainerScriptIn.HandleSurveillanceOutcome(false);
        }
    }
    
    /// <summary>
    /// Up to five items make one container that holds all the items and cash. More than five are
    /// sorted by value and split into an easy container and a medium one. The sort and the RemoveAt
    /// calls work on the caller's own list, so that list is changed.
    /// </summary>
    public void HandleUnfoundLootContainers(List<Item> unfoundLootItemsIn, int unfoundCashIn)
    {
        Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. Number of unfound dropped items: " + unfoundLootItemsIn);

        int containersToCreate = 0;

        if(unfoundLootItemsIn.Count > 0 || unfoundCashIn > 0)
        {
            Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. There is loot, creating 1 loot container");
            numberOfLootContainers = 1;
        }

        List<List<Item>> unfoundLootContainerItemsArrays = new List<List<Item>>();
        List<int> unfoundCashAmounts = new List<int>();
               
        if (unfoundLootItemsIn.Count > 5)
        {
            Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. Creating 2 unfound item loot containers");
            //we have more than 5 unfound drops, so 2 loot containers will be made, one for the 'easy container'
            //and one for the medium containers.

            int easyContainerCash = unfoundCashIn / 3;
            // The easy container gets a third of the cash with integer division and the medium one
            // gets the rest, so 100 splits into 33 and 67 with nothing lost.
            int mediumContainerCash = unfoundCashIn - easyContainerCash;

            Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. Easy container: " + easyContainerCash + " med cash: " + mediumContainerCash);

            unfoundCashAmounts.Add(easyContainerCash);
            unfoundCashAmounts.Add(mediumContainerCash);

            containersToCreate = 2;

            //then sort by value
            unfoundLootItemsIn = SortLootListByValue(unfoundLootItemsIn);

            List<Item> easyContainer = new List<Item>();
            easyContainer.Add(unfoundLootItemsIn[0]); //this should start as the least valuable items in the first third of the pool
            easyContainer.Add(unfoundLootItemsIn[1]);

            List<Item> mediumContainer = new List<Item>();
            mediumContainer.Add(unfoundLootItemsIn[unfoundLootItemsIn.Count - 1]); //this should start as the most valuable items in the first third of the pool
            mediumContainer.Add(unfoundLootItemsIn[unfoundLootItemsIn.Count - 2]);
            
            //remove the items most and least valuable items already sorted
            unfoundLootItemsIn.RemoveAt(unfoundLootItemsIn.Count - 1);
            unfoundLootItemsIn.RemoveAt(unfoundLootItemsIn.Count - 1);

            // Index 1 is removed before index 0, because removing index 0 first would shift the
            // second cheapest item down and the wrong item would go.
            unfoundLootItemsIn.RemoveAt(1);
            unfoundLootItemsIn.RemoveAt(0);

            Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. Most and least valuable items have been moved into appropriate containers. Items left in orig list: " + unfoundLootItemsIn.Count);

            //alternate loop here, starting at the most valuable end of the array, alternating between medium container and easy container
            bool options = true;
            // Deals the remaining items from most valuable down, medium first. With eight items v0
            // to v7, easy ends with v0, v1, v4, v2 and medium with v7, v6, v5, v3.
            for (int i = unfoundLootItemsIn.Count -1; i > -1; i--)
            {
                if(options)
                {
                    mediumContainer.Add(unfoundLootItemsIn[i]);
                    options = false;
                } else
                {
                    easyContainer.Add(unfoundLootItemsIn[i]);
                    options = true;
                }
            }

            unfoundLootContainerItemsArrays.Add(easyContainer);
            unfoundLootContainerItemsArrays.Add(mediumContainer);
        } else
        {
            Debug.Log("PostMissionLootManager.HandleUnfoundLootContainers. Creating 1 unfound item loot containers");
            unfoundLootContainerItemsArrays.Add(unfoundLootItemsIn);
            unfoundCashAmounts.Add(unfoundCashIn);
        }

       
        numberOfLootContainers = containersToCreate;
        //at this point, the amount of containers required should be set. 
        for (int i = 0; i < unfoundLootContainerItemsArrays.Count; i++)
        {

            // The first container gets find and bypass difficulty 0 and the second gets 1. Both
            // use display type 0.
            if (i == 0)
            {
                InstantiateUILootContainer(unfoundLootContainerItemsArrays[i], unfoundCashAmounts[i], 0, 0, 1, 0);
            }
            else
            {
                InstantiateUILootContainer(unfoundLootContainerItemsArrays[i], unfoundCashAmounts[i], 1, 1, 1, 0);
            }
        }
    }
    
    /// <summary>
    /// Builds the random extra containers, plus, for an enemy facility, a fixed container of preset
    /// items and 300 cash at difficulty 0 with display type 2.
    /// </summary>
    public void HandleAdditionalLootContainers(bool isEnemyFacilityIn, int gangNoIn)
    {
        List<int> containerDifficultyList = GetAdditionalContainerDifficultyList(isEnemyFacilityIn);

        List<int> faceOrGangColourRefList = new List<int>();
        Debug.Log("PostMissionLootManager.HandleAdditionalLootContainers. Method called. Number of containers: " + containerDifficultyList.Count);


        List<int> gangReferenceList = new List<int> { 0,1,2,3,4,5,6 };

        // gangNoIn 2 fixes the first container's contents type at 1 and gangNoIn 1 fixes it at 0.
        // Any other value leaves every slot to the random draw below.
        if(gangNoIn == 2)
        {
            faceOrGangColourRefList.Add(1);
        }else if(gangNoIn == 1)
        {
            faceOrGangColourRefList.Add(0);
        }

        // Draws contents types 0 to 6 without replacement for the remaining containers, so the
        // random picks never repeat each other, though one may match a fixed first pick.
        for (int i = faceOrGangColourRefList.Count; i < containerDifficultyList.Count; i++)
        {         
            // Unity's int Random.Range excludes its upper bound, so this picks a valid index into
            // the shrinking list.
            int rand = UnityEngine.Random.Range(0, gangReferenceList.Count);
            faceOrGangColourRefList.Add(gangReferenceList[rand]);
            gangReferenceList.RemoveAt(rand);
        }

        for (int i = 0; i < containerDifficultyList.Count; i++)
        {
            LootContainer lootContainer = GetLootForContainers(containerDifficultyList[i], faceOrGangColourRefList[i]);
            // The same difficulty is used for both finding and bypassing. For an enemy facility
            // this loop also builds the third, difficulty 2 container with display type 2.
            InstantiateUILootContainer(lootContainer.containerItems, lootContainer.containerCash, containerDifficultyList[i], containerDifficultyList[i], 1, lootContainerTypeList[i]);
        }

        if(isEnemyFacilityIn)
        {
            List<Item> facilityLoot = new List<Item>();
            Item disk = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(116, 6);
            facilityLoot.Add(disk);
            Item drone = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(126,6);
            facilityLoot.Add(drone);
            Item disguise = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(56, 3);
            facilityLoot.Add(disguise);
            Item device = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(6, 5);
            facilityLoot.Add(device);
            Item tracker = uiManagerScript.gameDataScript.itemDataBase.CopyAndReturnItem(66, 2);
            facilityLoot.Add(tracker);

            // The facility container's contents don't depend on level or tier.
            LootContainer facilityLootContainer = new LootContainer(facilityLoot, 300);

            InstantiateUILootContainer(facilityLootContainer.containerItems, facilityLootContainer.containerCash , 0, 0, 1, 2);
        }
    }

    public List<int> GetAdditionalContainerDifficultyList(bool isEnemyFacilityIn)
    {
        List<int> containerDifficultyList = new List<int>();
        containerDifficultyList.Add(GetRandomLootContainerDifficulty());
        containerDifficultyList.Add(GetRandomLootContainerDifficulty());

        // The type list is a field that outlives each call, so it is cleared and refilled to stay
        // index-aligned with the difficulty list returned here.
        lootContainerTypeList.Clear();
        lootContainerTypeList.Add(1);
        lootContainerTypeList.Add(1);

        if (isEnemyFacilityIn)
        {
            // An enemy facility always adds a third container at the hardest difficulty, 2.
            containerDifficultyList.Add(2);
            Debug.Log("PostMissionLootManager.GetAdditionalContainerDifficultyList. Enemy facility. Adding 2 extra containers.");
            lootContainerTypeList.Add(2);
        }

        return containerDifficultyList;
    }

    public int GetRandomLootContainerDifficulty()
    {
        // The upper bound is excluded, so each of 0, 1 and 2 is equally likely.
        int lootContainerDifficulty = UnityEngine.Random.Range(0, 3);
        return lootContainerDifficulty;
    }

    /// <summary>
    /// The tier starts at the default tier plus the difficulty modifier, may rise by one, and is
    /// capped at 9. The contents type then chooses which database helper fills the container: 0 or
    /// 1 weapons, 2 explosives, 3 medkits, 4 plain cash, 5 ammo, and anything else components.
    /// </summary>
    public LootContainer GetLootForContainers(int containerDifficultyIn, int containerContentsTypesIn)
    {
        // The default tier is at least 1, so an easy container can reach tier 0 here; for example,
        // default 1 at difficulty 0 gives 0.
        int containerItemTier = defaultContainerItemTier + containerDifficultyItemTierModifier[containerDifficultyIn];

        if (UnityEngine.Random.Range(0, 5) == 0) //20% chance for increase per value above the default
        {
            containerItemTier++;
        }

        if (containerItemTier > 9) //9 is the top item tier number
        {
            containerItemTier = 9;
        }

        Debug.Log("PostMissionLootManager.GetLootForContainers. Difficulty: " + containerDifficultyIn + "/ item tier: " + containerItemTier);

        // The contents type itself is passed to the weapon lookup, so types 0 and 1 can ask for
        // different weapons.
        if (containerContentsTypesIn == 1 || containerContentsTypesIn == 0) //weapons
        {
            //min of item tier 1 here
            if (containerItemTier == 0)
            {
                containerItemTier = 1;
            }

            LootContainer thisLootContainer = uiManagerScript.gameDataScript.itemDataBase.GetWeaponForLootContainer(containerContentsTypesIn, containerItemTier);
            return thisLootContainer;
        } else if (containerContentsTypesIn == 2) //explosive
        {
            //min of item tier 1 here
            if (containerItemTier == 0)
            {
                containerItemTier = 1;
            }

            LootContainer thisLootContainer = uiManagerScript.gameDataScript.itemDataBase.GetExplosivesForLootContainer(containerItemTier);
            return thisLootContainer;

        }
        else if (containerContentsTypesIn == 3) //medkit
        {
            // Unlike weapons and explosives, medkits get no minimum of 1, so tier 0 can reach this
            // lookup.
            LootContainer thisLootContainer = uiManagerScript.gameDataScript.itemDataBase.GetMedkitsForLootContainer(containerItemTier);
            return thisLootContainer;
        }
        else if (containerContentsTypesIn == 4) //cash
        {
            // The cash scales with difficulty; with a per-difficulty value of 48, a hard container
            // (difficulty 2) gives 48 × 3 = 144.
            int baseCash = contentsValuePerDifficultyLevelFinal * (1 + containerDifficultyIn);
            LootContainer thisLootContainer = new LootContainer(new List<Item>(), baseCash);
            return thisLootContainer;
        } else if(containerContentsTypesIn == 5) //ammo
        {
            int baseCash = contentsValuePerDifficultyLevelFinal * (1 + containerDifficultyIn);

            LootContainer thisLootContainer = uiManagerScript.gameDataScript.itemDataBase.GetAmmoForLootContainer(baseCash, containerItemTier);
            return thisLootContainer;
        }
        else
        {
            int baseCash = contentsValuePerDifficultyLevelFinal * (1 + containerDifficultyIn);
            // Components get the same value plus a flat 40, so 48 at difficulty 0 asks for 88.
            LootContainer thisLootContainer = uiManagerScript.gameDataScript.itemDataBase.GetComponentsForLootContainer((baseCash + 40),  containerItemTier);
            return thisLootContainer;
        }
    }

    /// <summary>
    /// An in-place insertion sort, ascending by baseCost × numberOfItems. The strict comparison
    /// keeps equal values in their original order, and the same list instance is returned. For
    /// example, stack values 30, 10, 20 become 10, 20, 30. Empty and one-item lists are left
    /// unchanged.
    /// </summary>
    public List<Item> SortLootListByValue(List<Item> unfoundLootItemsIn)
    {
        int i, j;
       
        for (i = 1; i < unfoundLootItemsIn.Count; i++)
        {
            Item itemHolder = unfoundLootItemsIn[i];
            j = i - 1;
            while (j >= 0 && unfoundLootItemsIn[j].baseCost * unfoundLootItemsIn[j].numberOfItems > itemHolder.baseCost * itemHolder.numberOfItems)
            {
                unfoundLootItemsIn[j + 1] = unfoundLootItemsIn[j];
                j--;
            }
            unfoundLootItemsIn[j + 1] = itemHolder;
        }

        for(int x = 0; x < unfoundLootItemsIn.Count; x++)
        {
            Debug.Log("PostMissionLootManager.SortLootListByValue. Item " + x +": " + unfoundLootItemsIn[x].name + " x" + unfoundLootItemsIn[x].numberOfItems + " value: " + (unfoundLootItemsIn[x].numberOfItems * unfoundLootItemsIn[x].baseCost));
        }

        return unfoundLootItemsIn;
    }
    #endregion

}
