/*
 * Runs the facility screen: choosing a facility stores its number and calls ShowFacility, which
 * rereads the level, caches this level's and the next level's Facility data, looks up any build in
 * progress and refreshes every widget from that state. Levels run from 0, which is shown as an
 * empty site, to 5, the maximum, and most display methods branch on these two ends. Benefit lines
 * are written one after another into a fixed pool of Text elements, using the shared counter
 * noTextElementsUsed, and unused elements are hidden afterwards. Builder selection creates one
 * panel per eligible ally, and each panel gets a reference back to this manager and the slot it
 * fills. The upgrade button charges cash and starts construction unless the facility is at level
 * 5, the player cannot afford it or it is already building.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class FacilityManager : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    
    /// <summary>
    /// Panels created by ShowAvailableFacilityBuilders; both the show and hide methods destroy
    /// every object listed here.
    /// </summary>
    public List<GameObject> facilityButtonList = new List<GameObject>();
    public Image selectedFacilityImage;
    public Text selectedFacilityUpgradeCostText;
    /// <summary>
    /// Pool of text rows for benefit lines, filled in order from index 0; it must hold at least as
    /// many rows as SetFacilityBenefitText writes for any facility and level, or the indexing goes
    /// out of range.
    /// </summary>
    public List<Text> facilityBenefitsTextList;
    public Text facilityNameText;
    public Text upgradeButtonText;
	public Text facilityBuildTimeText;
    
    public GameObject facilityBuilderPanel;
    /// <summary>
    /// Indexed by slot position 0 and 1; PopulateBuildingPanel reads both slots.
    /// </summary>
    public List<FacilityBuilderAllyPanel> facilityBuilderPanelScriptList;
    public List<GameObject> selectFacilityBuilderGameObjectList = new List<GameObject>();
    public Sprite noAssignedAllySprite;
    public Transform selectFacilityBuilderPanel;
    public GameObject selectFacilityBuilderPrefab;
    /// <summary>
    /// Build record for the selected facility, or null when it is not under construction;
    /// CheckIfFacilityUnderConstruction sets it and the build time text and builder panel read it.
    /// </summary>
    public FacilityBuildData facilityBuildData;
    
    public int selectedFacilityNo;
    public int selectedFacilityLevel;
    public bool isFacilityUnderConstruction;
    
    public Facility selectedFacility;
    /// <summary>
    /// Next level's data; it is only refreshed while the level is below 5, so at level 5 it keeps
    /// whatever was cached before and the display methods avoid it.
    /// </summary>
    public Facility nextLevelFacility;
    public int selectedFacilityUpgradeCost;
    
    /// <summary>
    /// Running index into facilityBenefitsTextList; it is reset to 0 at the start of each benefit
    /// refresh and each line written increments it.
    /// </summary>
    public int noTextElementsUsed;
    public FacilityBuildData currentFacilityBuildData;
    

    // Use this for initialization
    void Start()
    {
       
    }

   // Update is called once per frame
    void Update()
    {
    
    }
	
	/// <summary>
	/// Passing true requires facilityBuildData to be non-null, because the remaining minutes are
	/// read from it.
	/// </summary>
	public void HandleFacilityBuildTimeText(bool displayFacilityBuildTime)
	{
		if(displayFacilityBuildTime == false)
		{
			facilityBuildTimeText.gameObject.SetActive(false);
		}else{
			facilityBuildTimeText.gameObject.SetActive(true);
			
			int timeUntilConstructionMins = facilityBuildData.ReturnTimeUntilConstruction();
			// Integer division and remainder split the minutes, so 135 minutes gives 2 hours and
			// 15 minutes and 59 minutes gives 0 hours and 59 minutes.
			int numberOfCompleteHours = timeUntilConstructionMins/60;
			int minsRemaining = timeUntilConstructionMins%60;
			
			facilityBuildTimeText.text = "COMPLETED IN " + numberOfCompleteHours + " HOURS " + minsRemaining + " MINUTES";
		}
	}
	
	/// <summary>
	/// Scans the game's list of build records and returns the first one whose facilityID equals the
	/// selected facility number, or null when none matches; a null result is what marks the
	/// facility as not under construction.
	/// </summary>
	public FacilityBuildData IsThisFacilityUnderConstruction()
	{
		for(int i = 0; i < uiManagerScript.gameDataScript.facilityDataScript.facilityBuildData.Count; i++)
		{
			if(uiManagerScript.gameDataScript.facilityDataScript.facilityBuildData[i].facilityID == selectedFacilityNo)
			{
				return uiManagerScript.gameDataScript.facilityDataScript.facilityBuildData[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Hides the builder panel when there is no build in progress, and otherwise fills both
	/// contractor slots from the build record.
	/// </summary>
	public void PopulateBuildingPanel()
	{
		if(facilityBuildData == null)
		{
			facilityBuilderPanel.SetActive(false);
		}else{
			facilityBuilderPanel.SetActive(true);

			for(int i = 0; i < 2; i++)
			{
				// A contractor entry of -2 is treated as an empty slot; any other value is passed
				// on as an ally ID.
				if(facilityBuildData.contractorsWorkingOnConstruction[i] != -2)
				{
					facilityBuilderPanelScriptList[i].SetThisSlotBuilderByID(facilityBuildData.contractorsWorkingOnConstruction[i]);
				}else{
					facilityBuilderPanelScriptList[i].SetSlotAsNotAssignedToAlly();
				}
			}	
		}
	}
	
	


	/// <summary>
	/// Rebuilds the ally picker for one builder slot by destroying the panels from the last call
	/// and then creating one panel for each qualifying ally.
	/// </summary>
	public void ShowAvailableFacilityBuilders(int slotPositionIn)
	{
		for(int i = 0; i < selectFacilityBuilderGameObjectList.Count; i++)
		{
			Destroy(selectFacilityBuilderGameObjectList[i]);
		}

		selectFacilityBuilderPanel.gameObject.SetActive(true);

		// Starts from index 1, so the first entry of the ally list never gets a panel.
		for(int i = 1; i < uiManagerScript.gameDataScript.allAlliesContainerList.Count; i++)
		{
			// Only allies flagged as available for combat missions are offered as builders.
			if(uiManagerScript.gameDataScript.allAlliesContainerList[i].isAvailableForCombatMissions == true)
			{
				GameObject selectFacilityBuilderPanelObj = Instantiate(selectFacilityBuilderPrefab);
				// Passing false to SetParent keeps the prefab's local layout values under the UI
				// parent rather than keeping its world position.
				selectFacilityBuilderPanelObj.transform.SetParent(selectFacilityBuilderPanel.transform, false);
				selectFacilityBuilderGameObjectList.Add(selectFacilityBuilderPanelObj);

				SelectFacilityBuilderPanel selectFacilityBuilderPanelScript = selectFacilityBuilderPanelObj.GetComponent<SelectFacilityBuilderPanel>();
				selectFacilityBuilderPanelScript.ConfigureSelectFacilityBuilderPanel(uiManagerScript.gameDataScript.allAlliesContainerList[i], slotPositionIn);
				// The panel is given this manager and the slot number so that picking an ally can
				// be sent back to the right slot.
				selectFacilityBuilderPanelScript.facilityManager = this;
				selectFacilityBuilderPanelScript.thisSlotPosition = slotPositionIn;
			}
		}
	}
	
	public void HideAvailableFacilityBuilders()
	{
		for(int i = 0; i < selectFacilityBuilderGameObjectList.Count; i++)
		{
			Destroy(selectFacilityBuilderGameObjectList[i]);
		}

		selectFacilityBuilderPanel.gameObject.SetActive(false);
	}	
	
	/// <summary>
	/// After the slot's builder is set, the build time text is redrawn, since a change of builders
	/// can change the time that facilityBuildData reports.
	/// </summary>
	public void AddCharacterWithPassedAllyIdToFacilityBuilding(int allyIdIn, int slotPositionIn)
	{
		facilityBuilderPanelScriptList[slotPositionIn].SetFacilityBuilder(allyIdIn);
		HandleFacilityBuildTimeText(true);
	}
	
	/// <summary>
	/// Only clears the slot panel; the build time text is not refreshed here, unlike when a builder
	/// is added.
	/// </summary>
	public void RemoveCharacterAtSlotPosition(int slotPositionIn)
	{

		facilityBuilderPanelScriptList[slotPositionIn].RemoveFacilityBuilder();
	}
	
	
    /// <summary>
    /// Three checks in order: level 5 is refused, a cost above current cash is refused, and an
    /// upgrade is only started when no build is in progress; a press while building makes no sound.
    /// </summary>
    public void HandleUpgradeFacilityButtonPress()
    {
        if(selectedFacilityLevel != 5)
        {
            if(selectedFacilityUpgradeCost > uiManagerScript.gameDataScript.cash)
            {
                uiManagerScript.uiInputAudioScript.PlayUINegative();
            }else{
                if(isFacilityUnderConstruction == false)
                {
                    // Cash is taken and the label updated before the build record is created, so
                    // ShowFacility, which runs next, colours the cost against the reduced balance.
                    uiManagerScript.gameDataScript.ReduceCash(selectedFacilityUpgradeCost);
                    uiManagerScript.UpdatePlayerCashLabel();
                    uiManagerScript.uiInputAudioScript.PlayUIPositive();
					// The build record has to exist before ShowFacility runs, because that refresh
					// finds it to show the build time, the builder panel and the BUILDING label.
					uiManagerScript.gameDataScript.facilityDataScript.CreateFacilityBuildData(selectedFacilityNo);
					ShowFacility();
                    
                    // Set directly after the refresh so that a second press is refused even if the
                    // new record was not found by the lookup.
                    isFacilityUnderConstruction = true;
                }
                


            }
        }else{
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }
    }

    /// <summary>
    /// Entry point when a facility is chosen: it stores the number, plays the positive sound and
    /// redraws the whole screen.
    /// </summary>
    public void SetFacilityToDisplay(int facilityToDisplayIn)
    {
        selectedFacilityNo = facilityToDisplayIn;

        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        ShowFacility();
    }

	/// <summary>
	/// Construction takes priority over the level, so a build in progress shows BUILDING even when
	/// the level is 5.
	/// </summary>
	public void SetUpgradeButtonText(bool facilityUnderConstructionIn)
	{
		if(facilityUnderConstructionIn)
		{
			upgradeButtonText.text = "BUILDING";
		}else{
			if(selectedFacilityLevel == 5)
			{
				upgradeButtonText.text = "MAX LEVEL";
			}else{
				upgradeButtonText.text = "UPGRADE";
			}
		}
	}

    /// <summary>
    /// Order matters: the level must be read before CacheFacility uses it, and the construction
    /// check must set facilityBuildData and isFacilityUnderConstruction before the build time text,
    /// builder panel and button label read them.
    /// </summary>
    public void ShowFacility()
    {
        selectedFacilityLevel = uiManagerScript.gameDataScript.facilityDataScript.GetFacilityLevel(selectedFacilityNo);

        CacheFacility();

        CheckIfFacilityUnderConstruction();

		HandleFacilityBuildTimeText(isFacilityUnderConstruction);
	
		PopulateBuildingPanel();
		
        ShowFacilityImage();
        
        ShowFacilityName();
            
        SetUpgradeButtonText(isFacilityUnderConstruction);
            
        SetFacilityBenefitText();
            
        GetAndSetFacilityUpgradeCost();
    }
    
    /// <summary>
    /// Stores the lookup result in facilityBuildData and derives the flag from it: non-null means
    /// under construction.
    /// </summary>
    public void CheckIfFacilityUnderConstruction()
    {
        facilityBuildData = IsThisFacilityUnderConstruction();
             
        isFacilityUnderConstruction = false;

        if(facilityBuildData == null)
        {
            isFacilityUnderConstruction = false;
        }else{
            isFacilityUnderConstruction = true;
        }
    }
	
	public void CacheFacility()
	{
		//Cached facility for easier recall later on when showing benefits
        Debug.Log("FacilityManager.CacheFacility. Method called");
        // Fetches the data for the current level; the next level is only fetched below 5, because
        // there is no level 6.
        selectedFacility = uiManagerScript.gameDataScript.facilityDataScript.ReturnFacility(selectedFacilityNo, selectedFacilityLevel);
        
        if(selectedFacilityLevel < 5)
        {
            nextLevelFacility = uiManagerScript.gameDataScript.facilityDataScript.ReturnFacility(selectedFacilityNo, selectedFacilityLevel + 1);
        }
	}
	
	/// <summary>
	/// Level 0 uses a shared empty-site sprite; other levels load a sprite named from the facility
	/// type string and the level, so level 3 of a type loads that type's name followed by 3 from
	/// the Facilities resource folder.
	/// </summary>
	public void ShowFacilityImage()
	{
		if(selectedFacilityLevel == 0)
        {
            selectedFacilityImage.sprite = Resources.Load<Sprite>("Facilities/" + "NoFacility");
        }else{
            selectedFacilityImage.sprite = Resources.Load<Sprite>("Facilities/" + Enums.facilityTypeStrings[selectedFacilityNo] + selectedFacilityLevel.ToString());
        }
	}
	
	/// <summary>
	/// Level 0 shows the type name in capitals followed by SITE; other levels show the type
	/// followed by LEVEL and the number.
	/// </summary>
	public void ShowFacilityName()
	{
		if(selectedFacilityLevel == 0)
        {
            facilityNameText.text = Enums.facilityTypeStrings[selectedFacilityNo].ToUpper() + " SITE";  
        }else{
            facilityNameText.text = Enums.facilityTypeStrings[selectedFacilityNo].ToUpper() + " LEVEL " + selectedFacilityLevel;
        }
	}
	
	/// <summary>
	/// Each Display method writes its lines at the current counter and advances it, so the order of
	/// these calls sets the order of the lines on screen.
	/// </summary>
	public void SetFacilityBenefitText()
	{
		noTextElementsUsed = 0;
        DisplayFacilityLevel();
        DisplayCraftLevel();

        DisplayFacilitySkillBonuses();
        DisplayFacilityDamageHealingBonus();

        DisplayPlayerStat();
        DisplayTeamStat();
        DisplaySkillGainBonus();
        DisplayHealingRateBonus();
        DisplayFacilityFreeItems();
		
		//Turn off all text elements not used
        for(int i = 0; i < facilityBenefitsTextList.Count; i++)
        {
            // Rows below the counter were written during this refresh and are shown; rows left
            // from an earlier facility with more lines are hidden.
            if(i < noTextElementsUsed)
            {
                facilityBenefitsTextList[i].gameObject.SetActive(true);
            }else{
                facilityBenefitsTextList[i].gameObject.SetActive(false);
            }
        }
	}
	
    /// <summary>
    /// The label reads craftLevel from the cached Facility, and below level 5 the next level's
    /// value is added after an arrow when next-level data is cached.
    /// </summary>
    public void DisplayFacilityLevel()
    { 
        string levelString = string.Empty;
        if(selectedFacilityLevel == 5)
        {
            levelString = "Facility Level: " +  selectedFacility.craftLevel;
        }else{
            levelString = "Facility Level: " + selectedFacility.craftLevel; 
			if(nextLevelFacility != null)
			{
				levelString += "->" + nextLevelFacility.craftLevel;
			}
        }
        facilityBenefitsTextList[noTextElementsUsed].text = levelString;
        noTextElementsUsed++;
    }

    public void DisplayCraftLevel()
    {
        // A craft level line is only shown for facility numbers 0, 3 and 4, and below level 5 it
        // compares with the next level's value.
        if(selectedFacilityNo == 0 || selectedFacilityNo == 4 || selectedFacilityNo == 3) 
        {
            string facilityLevelText = "Craft Level: " + selectedFacility.craftLevel;
            if(selectedFacilityLevel != 5)
            {
                facilityLevelText += "->" + nextLevelFacility.craftLevel;
            }
			
            facilityBenefitsTextList[noTextElementsUsed].text = facilityLevelText;
            noTextElementsUsed++;
        }
    }

    /// <summary>
    /// The value shown is skillGainPerFacilityLevel times the level, so if that constant were 2,
    /// level 3 would show 6-&gt;8; at level 0 the skill list comes from the next level because the
    /// current level has none.
    /// </summary>
    public void DisplayFacilitySkillBonuses()
    {
        if(selectedFacilityLevel == 0)
        {
            //At level 0 there are no skill bonuses
            for(int i = 0; i < nextLevelFacility.teamSkillBonusID.Count; i++)
            {
                string skillBonusString = Enums.charSkillsStrings[nextLevelFacility.teamSkillBonusID[i]] + " Skill Bonus: 0" + "->" + (Enums.skillGainPerFacilityLevel * (selectedFacilityLevel + 1));


                facilityBenefitsTextList[noTextElementsUsed].text = skillBonusString;
                noTextElementsUsed++;
            }

        }else if(selectedFacilityLevel == 5){
            //At max facility level (5) there are bonuses but dont need to factor a level up
            for(int i = 0; i < selectedFacility.teamSkillBonusID.Count; i++)
            {


                string skillBonusString = Enums.charSkillsStrings[selectedFacility.teamSkillBonusID[i]] + " Skill Bonus: " + (Enums.skillGainPerFacilityLevel * (selectedFacilityLevel));

                facilityBenefitsTextList[noTextElementsUsed].text = skillBonusString;
                noTextElementsUsed++;
            }
        }else{
            //This happens in all other cases
            for(int i = 0; i < nextLevelFacility.teamSkillBonusID.Count; i++)
            {
                string skillBonusString = Enums.charSkillsStrings[nextLevelFacility.teamSkillBonusID[i]] + " Skill Bonus: " + (Enums.skillGainPerFacilityLevel * (selectedFacilityLevel)) + "->" + (Enums.skillGainPerFacilityLevel * (selectedFacilityLevel + 1));

                facilityBenefitsTextList[noTextElementsUsed].text = skillBonusString;
                noTextElementsUsed++;
            }
        }
    }

    public void DisplayFacilityDamageHealingBonus()
    {
        if(selectedFacilityLevel == 0)
        {
            // An ID of -1 means the facility has no damage or healing bonus, and no line is
            // written.
            if(nextLevelFacility.damageOrHealingTeamBonusId != -1)
            {
                // The per-level fraction is multiplied by 100 and by the level, so if it were
                // 0.05, level 0 would show 0%->5% and level 2 would show 10%->15%.
                string damageHealingBonusText = Enums.facilityBonusStrings[nextLevelFacility.damageOrHealingTeamBonusId] + " Damage Bonus: 0%" + "->" + (Enums.damageHealingBonusPerFacilityLevel * 100f * (selectedFacilityLevel + 1)) + "%";

                facilityBenefitsTextList[noTextElementsUsed].text = damageHealingBonusText;
                noTextElementsUsed++;
            }

        }else if(selectedFacilityLevel == 5){
            if(selectedFacility.damageOrHealingTeamBonusId != -1)
            {
                string damageHealingBonusText = Enums.facilityBonusStrings[selectedFacility.damageOrHealingTeamBonusId] + " Damage Bonus: " + (Enums.damageHealingBonusPerFacilityLevel * 100f * (selectedFacilityLevel)) + "%";
                facilityBenefitsTextList[noTextElementsUsed].text = damageHealingBonusText;
                noTextElementsUsed++;
            }
        }else{
            if(selectedFacility.damageOrHealingTeamBonusId != -1)
            {
                string damageHealingBonusText = Enums.facilityBonusStrings[selectedFacility.damageOrHealingTeamBonusId] + " Damage Bonus: " + (Enums.damageHealingBonusPerFacilityLevel * 100f * (selectedFacilityLevel)) + "%" + "->" + (Enums.damageHealingBonusPerFacilityLevel * 100f * (selectedFacilityLevel + 1)) + "%";

                facilityBenefitsTextList[noTextElementsUsed].text = damageHealingBonusText;
                noTextElementsUsed++;
            }
        }
    }
	
    /// <summary>
    /// No player stat lines are written at level 0; level 5 lists the cached facility's bonuses,
    /// and levels 1 to 4 compare each next-level bonus with the current one.
    /// </summary>
    public void DisplayPlayerStat()
    {
        if(selectedFacilityLevel == 5)
        {
            for(int i = 0; i < selectedFacility.playerStatBonusID.Count; i++)
            {
                int statBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnPlayerStatBonus(selectedFacilityNo, selectedFacilityLevel, i);

                string playerBonusString = "Player " + Enums.charStatStrings[selectedFacility.playerStatBonusID[i]] + " Bonus: " + statBonus ;

                facilityBenefitsTextList[noTextElementsUsed].text = playerBonusString;
                noTextElementsUsed++;
            }

        }else if(selectedFacilityLevel > 0){
            Debug.Log("FacilityManager.DisplayPlayerStat. Number of player stat bonuses in next level facility: " + nextLevelFacility.teamStatBonusID.Count);
            //Use current and next level for comparison
            for(int i = 0; i < nextLevelFacility.playerStatBonusID.Count; i++)
            {
                // Both values are requested by the same index i, so the current and next levels'
                // bonus lists are matched by position.
                int currentStatBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnPlayerStatBonus(selectedFacilityNo, selectedFacilityLevel, i);
                int nextLevelStatBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnPlayerStatBonus(selectedFacilityNo, selectedFacilityLevel + 1, i);
                // Entries with ID -1 are skipped; when the value does not change between levels,
                // only the single value is shown, without an arrow.
                if(nextLevelFacility.playerStatBonusID[i] != -1)
                {

                    if(currentStatBonus == nextLevelStatBonus)
                    {
                        string playerBonusString = "Player " + Enums.charStatStrings[nextLevelFacility.playerStatBonusID[i]] + " Bonus: " + currentStatBonus;
                        facilityBenefitsTextList[noTextElementsUsed].text = playerBonusString; 
                        noTextElementsUsed++;
                    }else{
                        string playerBonusString = "Player " + Enums.charStatStrings[nextLevelFacility.playerStatBonusID[i]] + " Bonus: " + currentStatBonus + "->" + nextLevelStatBonus;
                        facilityBenefitsTextList[noTextElementsUsed].text = playerBonusString;
                        noTextElementsUsed++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same structure as DisplayPlayerStat, but for team stats: nothing at level 0, the cached
    /// values at level 5, and a comparison for levels 1 to 4.
    /// </summary>
    public void DisplayTeamStat()
    {
        if(selectedFacilityLevel == 5)
        {
            for(int i = 0; i < selectedFacility.teamStatBonusID.Count; i++)
            {
                int statBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnTeamStatBonus(selectedFacilityNo, selectedFacilityLevel, i);

                string teamBonusString = "Team " + Enums.charStatStrings[selectedFacility.teamStatBonusID[i]] + " Bonus: " + statBonus;
                facilityBenefitsTextList[noTextElementsUsed].text = teamBonusString;
                noTextElementsUsed++;
            }
        }else if(selectedFacilityLevel > 0){
            Debug.Log("FacilityManager.DisplayTeamStat. Number of team stat bonuses in next level facility: " + nextLevelFacility.teamStatBonusID.Count);
            //Use current and next level for comparison
            for(int i = 0; i < nextLevelFacility.teamStatBonusID.Count; i++)
            {
                int currentStatBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnTeamStatBonus(selectedFacilityNo, selectedFacilityLevel, i);
                int nextLevelStatBonus = uiManagerScript.gameDataScript.facilityDataScript.ReturnTeamStatBonus(selectedFacilityNo, selectedFacilityLevel + 1, i);
                // A line is only written when the next level's bonus equals 1; any other value is
                // only logged.
                if(nextLevelStatBonus == 1)
                {
                    if(currentStatBonus == nextLevelStatBonus)
                    {
                        string teamBonusText = "Team " + Enums.charStatStrings[nextLevelFacility.teamStatBonusID[i]] + " Bonus: " + currentStatBonus;
                        facilityBenefitsTextList[noTextElementsUsed].text = teamBonusText; 
                        noTextElementsUsed++;
                    }else{
                        string teamBonusText = "Team " + Enums.charStatStrings[nextLevelFacility.teamStatBonusID[i]] + " Bonus: " + currentStatBonus + "->" + nextLevelStatBonus; 
                        facilityBenefitsTextList[noTextElementsUsed].text = teamBonusText;
                        noTextElementsUsed++;
                    }
                }else{
                    Debug.Log("FacilityManager.DisplayTeamStat: Stat " + selectedFacility.teamStatBonusID[i] + " current level: " + currentStatBonus + " next level: " + nextLevelStatBonus);
                }
            }
        }
    }

    /// <summary>
    /// Only facility number 1 shows skill gain; GetSkillGain returns a multiplier that is shown as
    /// a percentage, so 1.1 is shown as 110%, and level 0 is shown as the 100% base.
    /// </summary>
    public void DisplaySkillGainBonus()
    {
        if(selectedFacilityNo == 1)
        {
            if(selectedFacilityLevel == 0)
            {
                string skillGainText = "Skill Gain: 100" + "%->" + uiManagerScript.gameDataScript.facilityDataScript.GetSkillGain(1)*100f + "%";
                facilityBenefitsTextList[noTextElementsUsed].text = skillGainText;
                noTextElementsUsed++;
            }else if(selectedFacilityLevel == 5){
                string skillGainText = "Skill Gain: " + uiManagerScript.gameDataScript.facilityDataScript.GetSkillGain(5) * 100f + "%";
                facilityBenefitsTextList[noTextElementsUsed].text = skillGainText;
                noTextElementsUsed++;
            }else{
                string skillGainText = "Skill Gain: " + uiManagerScript.gameDataScript.facilityDataScript.GetSkillGain(selectedFacilityLevel) * 100f + "%" + "->" + uiManagerScript.gameDataScript.facilityDataScript.GetSkillGain(selectedFacilityLevel + 1) * 100f + "%";
                facilityBenefitsTextList[noTextElementsUsed].text = skillGainText;
                noTextElementsUsed++;
            }
        }
    }

    /// <summary>
    /// Only facility number 4 shows a healing rate line; level 0 is shown as 0 moving to the level
    /// 1 value.
    /// </summary>
    public void DisplayHealingRateBonus()
    {
        if(selectedFacilityNo == 4)
        {
            if(selectedFacilityLevel == 0)
            {
                string healingBonusText = "Healing Rate Bonus: 0" + "->" + uiManagerScript.gameDataScript.facilityDataScript.GetHealingRateBonus(1);
                facilityBenefitsTextList[noTextElementsUsed].text = healingBonusText;
                noTextElementsUsed++;
            }else if(selectedFacilityLevel == 5){
                string healingBonusText = "Healing Rate Bonus: " + uiManagerScript.gameDataScript.facilityDataScript.GetHealingRateBonus(5);
                facilityBenefitsTextList[noTextElementsUsed].text = healingBonusText;
                noTextElementsUsed++;
            }else{
                string healingBonusText = "Healing Rate Bonus: " + uiManagerScript.gameDataScript.facilityDataScript.GetHealingRateBonus(selectedFacilityLevel) + "->" + uiManagerScript.gameDataScript.facilityDataScript.GetHealingRateBonus(selectedFacilityLevel + 1);
                facilityBenefitsTextList[noTextElementsUsed].text = healingBonusText;
                noTextElementsUsed++;
            }
        }
    }

    /// <summary>
    /// Lists free items: at level 0 each next-level item is shown rising from 0, at level 5 the
    /// cached quantities are shown, and levels 1 to 4 compare each next-level item with the current
    /// level.
    /// </summary>
    public void DisplayFacilityFreeItems()
    {
        Debug.Log("FacilityManager.DisplayFacilityFreeItems. Method called. Facility is: " + Enums.facilityTypeStrings[selectedFacilityNo]);
        if(selectedFacilityLevel == 0)
        {
            for(int i = 0; i < nextLevelFacility.facilityBonusItems.Count; i++)
            {
                
                string itemBonusText = "Free " + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(nextLevelFacility.facilityBonusItems[i].itemID) + ": 0 ->" + nextLevelFacility.facilityBonusItems[i].itemQuantity;

                facilityBenefitsTextList[noTextElementsUsed].text = itemBonusText;
                noTextElementsUsed++;
            }

        }else if(selectedFacilityLevel == 5){
            for(int i = 0; i < selectedFacility.facilityBonusItems.Count; i++)
            {
                string itemBonusText = "Free " + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(selectedFacility.facilityBonusItems[i].itemID) + ": " + selectedFacility.facilityBonusItems[i].itemQuantity;

                facilityBenefitsTextList[noTextElementsUsed].text = itemBonusText;
                noTextElementsUsed++;
            }
        }else{
            Debug.Log("FacilityManager.DisplayFacilityFreeItems. Number of items: " + nextLevelFacility.facilityBonusItems.Count);
            for(int i = 0; i < nextLevelFacility.facilityBonusItems.Count; i++)
            {

                // Looks up where the item sits in the current level's item list; -1 means it is
                // not produced yet, and any other value is used as an index into
                // selectedFacility.facilityBonusItems.
                int itemIsHereInt = uiManagerScript.gameDataScript.facilityDataScript.CheckIfFreeItemCreatedInFacilityOfThisLevelAndReturnPosition(selectedFacilityNo, selectedFacilityLevel, nextLevelFacility.facilityBonusItems[i].itemID);
                if(itemIsHereInt == -1)
                {
                    Debug.Log("FacilityManager.DisplayFacilityFreeItems. Item " +  uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(nextLevelFacility.facilityBonusItems[i].itemID) + " NOT available at current facility level. i: " + i);
                    string itemBonusText = "Free " + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(nextLevelFacility.facilityBonusItems[i].itemID) + ": 0 ->" + nextLevelFacility.facilityBonusItems[i].itemQuantity;

                    facilityBenefitsTextList[noTextElementsUsed].text = itemBonusText;
                }else{
                    Debug.Log("FacilityManager.DisplayFacilityFreeItems. Item " +  uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(nextLevelFacility.facilityBonusItems[i].itemID) + " IS available at current facility level. i " + i + " selected count: " + selectedFacility.facilityBonusItems.Count + " next facility count: " + nextLevelFacility.facilityBonusItems.Count);
                    // The current quantity is read by the looked-up position rather than by i,
                    // because the item may sit at a different index in the two levels' lists.
                    string itemBonusText = "Free " + uiManagerScript.gameDataScript.itemDataBase.GetItemIdName(nextLevelFacility.facilityBonusItems[i].itemID) + ": " + selectedFacility.facilityBonusItems[itemIsHereInt].itemQuantity + " ->" + nextLevelFacility.facilityBonusItems[i].itemQuantity;

                    facilityBenefitsTextList[noTextElementsUsed].text = itemBonusText;
                }
                
                // Incremented once per item after either branch, so each next-level item takes
                // exactly one row.
                noTextElementsUsed++;
            }
        }
    }

    /// <summary>
    /// At level 5 the cost label is hidden and the stored cost is left unchanged; the upgrade
    /// button already refuses level 5 by itself.
    /// </summary>
    public void GetAndSetFacilityUpgradeCost()
    {

        if(selectedFacilityLevel == 5)
        {
            selectedFacilityUpgradeCostText.gameObject.SetActive(false);
        }else{

            // The cost is looked up by the current level alone, so every facility type at the same
            // level has the same upgrade price.
            selectedFacilityUpgradeCost = uiManagerScript.gameDataScript.facilityDataScript.GetFacilityUpgradeCost(selectedFacilityLevel);

            // Red marks a cost above the current cash, the same test the upgrade button uses to
            // refuse; an exact match stays white and can be afforded.
            if(selectedFacilityUpgradeCost > uiManagerScript.gameDataScript.cash)
            {
                selectedFacilityUpgradeCostText.color = Color.red;
            }else{
                selectedFacilityUpgradeCostText.color = Color.white;
            }
            selectedFacilityUpgradeCostText.text = "Cost €" + selectedFacilityUpgradeCost.ToString();
            selectedFacilityUpgradeCostText.gameObject.SetActive(true);
        }



    }

}
