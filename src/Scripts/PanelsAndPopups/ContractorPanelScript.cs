using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

// This script controls each contractor panel shown on the "Contractors" tab. It gets and 
// sets information on the character, and also handles what happens when the button on the panel is pressed
public class ContractorPanelScript : MonoBehaviour {
	// ------------------------- PUBLIC VARIABLES ------------------

	// Reference to the main UI manager script
	public UIManagerScript uiManagerScript;

	// Reference for which contractor this panel relates to - leave this for potential future use
	public int allyId; 

	// Reference to the character container variable
	public CharacterContainer thisCharContainer;

	// Position in the all allies list, so this real container can be confidently retrieved from the UI manager
	public int positionInAllAlliesList;

	// Public refernces to the textfields and UI images on the panel
	public Text characterNameText;
	public Text characterOccupationText;
	public Text characterAgeText;
	public Text characterHeightText;
	public Text characterWeightText;
	public Text statusText;
	public Text allyNotesText;
	public Text characterRelationshipText;
	public Text characterMaxHPText;
	public GameObject addRemoveButton;
	public GameObject activeRestButton;
	public Image contractorPortait;
	public Image relationshipBarImage;
	public Image maxHPBarImage;
	public Text addToTeamButtonText;
	public Text restButtonText;

	// -------------------------- PRIVATE VARIABLES ------------
		
		// Strings to hold each contractor's occupation
		private List<string> allyOccupations = new List<string>
		{
			"Revenge",
			"Police Lieutenant",
			"Private Detective",
			"Fugitive Army Officer",
			"Fire Fighter",
			"Narcotics Offcier"
		};

		// Strings to hold each contractor's age	
		private List<string> allyAge = new List<string>
		{
			"37",
			"32",
			"35",
			"43",
			"41",
			"29"
		};

		// Strings to hold each contractor's height
		private List<string> allyHeight = new List<string>
		{
			"175cm",
			"165cm",
			"181cm",
			"178cm",
			"190cm",
			"177cm"
		};

		// Strings to hold each contractor's weight
		private List<string> allyWeight = new List<string>
		{
			"68kg",
			"64kg",
			"86kg",
			"84kg",
			"94kg",
			"65kg"
		};

		// Strings to hold each contractor's key skills
		private List<string> allyKeySkills = new List<string>
		{
			"Key Skills: Firearms, Surveillance",
			"Key Skills: Medicine, Firearms, Close Combat",
			"Key Skills: Close Combat, Bypass, Surveillance",
			"Key Skills: Presence, Firearms, Surveillance",
			"Key Skills: Close Combat, Explosives, Crafting",
			"Key Skills: Close Combat, Firearms"
		};

	// ------------------------ MY METHODS ----------------------

	// Called on first frame
	void Awake()
	{
	}

	// This method calls when the game session starts, and performs setup
	public void ConfigureContractorPanel(CharacterContainer charContainerIn)
	{
		// Link to the character's container
		thisCharContainer = charContainerIn;

		// Get this character's id
		allyId = charContainerIn.contractorID;

		// Local string for displaying names
		string displayName = string.Empty;

		// If this is Emila or Edgar, display alternative name strings
		if (allyId == 1)
		{
			// Contractor IDs 1 and 4 use these fixed names instead of the container's
			// characterName.
			displayName = "EMILIA DE SOTO";
		}
		else if (allyId == 4)
		{
			displayName = "EDGAR";
		}
		else
		{
			displayName = charContainerIn.characterName.ToUpper ();
		}

		// Set the contractor portait
		contractorPortait.sprite = thisCharContainer.smallPortait;

		// Configure the UI elements
		characterNameText.text = displayName;
		// allyId indexes the six-entry lists directly. Each list is ordered by contractor ID, so
		// the ID must be 0 to 5.
		characterOccupationText.text = allyOccupations[allyId];
		characterAgeText.text = "Age: " + allyAge[allyId];
		characterHeightText.text = "Physical: " + allyHeight[allyId] + " / " + allyWeight[allyId];



		// Set the notes, depending on attitude to killing
		if (charContainerIn.attitudeToKilling == 0) // Normal
		{
			// attitudeToKilling 0 gives the normal notes, 1 the survivalist notes, and any other
			// value the vigilante notes. The notes text is reassigned here, so calling this method
			// again does not duplicate the notes appended below.
			allyNotesText.text = "+ " + allyKeySkills[allyId] + "\n" + 
								 "+ Moderate relationship penalty if this character kills\n" +
								 "+ Smaller penalty if a party member kills\n" +
								 "+ No killing penalties if a party member is KO\n" +
								 "+ Relationship bonus from incapacitating enemies\n";
			
		}
		else if (charContainerIn.attitudeToKilling == 1) // Surivalist
		{
			allyNotesText.text = "+ " + allyKeySkills[allyId] + "\n" + 
								 "+ Indifferent to killing / incapacitating\n" +
								 "+ Small bonus from killing or incapacitating enemies\n";
		}
		else // Vigilante
		{
			allyNotesText.text = "+ " + allyKeySkills[allyId] + "\n" + 
								 "+ Moderate relationship bonus for killing survialists\n" +
								 "+ Small bonus for killing member of other gang\n" +
								 "+ Small bonus if team member kills a survivalist\n" +
								 "+ Large penalty if no survivalist killed when facing them\n";
		}


		// Incorporate additional notes depending on physical awareness check
		if (allyId == 0) // Elena Furey
		{
			// The note is added at most once, and only when leader 12 in gang 2 has a known
			// physical description.
			for (int i = 0; i < uiManagerScript.gameDataScript.gangDataScript.gangList [2].gangLeaderList.Count; i++)
			{
				if (uiManagerScript.gameDataScript.gangDataScript.gangList [2].gangLeaderList [i].leaderID == 12 && uiManagerScript.gameDataScript.gangDataScript.gangList [2].gangLeaderList [i].isPhysicalDescriptionKnown) 
				{
					allyNotesText.text += "<color=cyan>+ Elena Furey wants to be there when you confront Kurt Renko.</color>";

					// Break from the loop
					break;
				}
			}
		}
		if (allyId == 1) // Emilia
		{
			for (int i = 0; i < uiManagerScript.gameDataScript.gangDataScript.gangList [0].gangLeaderList.Count; i++)
			{
				// Same check for leader 3 in gang 0.
				if (uiManagerScript.gameDataScript.gangDataScript.gangList [0].gangLeaderList [i].leaderID == 3 && uiManagerScript.gameDataScript.gangDataScript.gangList [0].gangLeaderList [i].isPhysicalDescriptionKnown) 
				{
					allyNotesText.text += "<color=cyan>+ Emilia De Soto wants to be there when you confront Sylvestra Venturi.</color>";

					// Break from the loop
					break;
				}
			}
		}



		// Call a method to update the text elements
		UpdateContractorPanels();
	}

	// This method updates the information shown in the contractor panel
	public void UpdateContractorPanels()
	{
		// Update the active state text
		SetCharacterStatus ();

		// Update the character's max hit points
		characterMaxHPText.text = "Max HP: " + thisCharContainer.GetCurrentMaxHP () + "/" + thisCharContainer.hitPointsMax;

		// Update the character's HP bar
		maxHPBarImage.fillAmount = (thisCharContainer.GetCurrentMaxHP() / thisCharContainer.hitPointsMax);

		// Update the character's relationship information
		relationshipBarImage.fillAmount = ((thisCharContainer.reputation + 50f) / 100f);

		// Get the relationship string
		int relationshipPositionString = uiManagerScript.gameDataScript.GetRelationshipPosition(thisCharContainer);
		string relationshipString = uiManagerScript.gameDataScript.relationshipStrings[relationshipPositionString];

		// Reputation is shown to one decimal place, so 12.34 reads "[12.3]". The bar above maps
		// -50 to empty and 50 to full, so 10 fills 0.6.
		characterRelationshipText.text = relationshipString + "  [" + thisCharContainer.reputation.ToString("f1") + "]";

		// Update the add or remove text
		SetAddRemoveButtonText();

		// Update the hospitalise and activate display
		SetActiveStateButtonText();

		Debug.Log("ContractorPanelScript.UpdateContractorPanels. Method called. Rep: " + thisCharContainer.reputation);
	}

	// This method sets the character status
	public void SetCharacterStatus()
	{
		string status = string.Empty;

		// If on (generally) the current team, display combat status
		if (thisCharContainer.isAvailableForCombatMissions)
		{
			// Both branches show both buttons; they only differ in the status prefix.
			if (thisCharContainer.isOnCurrentTeam)
			{
				status = "On Assault Team; ";

				// If on current team, display the Add To Team and Active State buttons
				SetStateOfAddRemoveAndActiveRestButtons(true, true);
			}
			else
			{
				status = string.Empty;

				// If available but not on the current team, display both buttons as well
				SetStateOfAddRemoveAndActiveRestButtons(true, true);
			}

			// The resting state is appended after any prefix, for example "On Assault Team;
			// Resting".
			if (thisCharContainer.isResting)
			{
				status += "Resting";
			}
			else
			{
				status += "Ready For Assignment";
			}
		}
		else // Character is off doing something else
		{
			// Get the ally operation relating to this ally ID
			ContractorOperation thisOp = uiManagerScript.gameDataScript.GetContractorOperationByContractorID(thisCharContainer.contractorID);

			// A null operation is treated as facility construction.
			if (thisOp != null)
			{
				// Work out the string for the time in the month
				int monthString = thisOp.operationDisplayEndTime.endMonth;
				// endMinute is split into hours and minutes, so 605 gives 10 and 5. endMonth is
				// 1-based, which is why it is reduced by one when indexing MonthOfYearList.
				int hourString = thisOp.operationDisplayEndTime.endMinute / 60;
				int minuteString = thisOp.operationDisplayEndTime.endMinute % 60;

				// Edit the update string
				if (minuteString < 10)
				{
					// The extra "0" pads single-digit minutes, so 10 and 5 read "10:05".
					status = "On Operation: " + Enums.allyOperationShortStrings[thisOp.operationType] + " [" + thisOp.operationDisplayEndTime.endDay + " " + Enums.MonthOfYearList[monthString - 1] + " " + hourString + ":0" + minuteString + "]";
				}
				else
				{
					status = "On Operation: " + Enums.allyOperationShortStrings[thisOp.operationType] + " [" + thisOp.operationDisplayEndTime.endDay + " " + Enums.MonthOfYearList[monthString - 1] + " " + hourString + ":" + minuteString + "]";
				}

				// Character is on an operation, so remove both buttons
				SetStateOfAddRemoveAndActiveRestButtons(false, false);
			}
			else // This character must be working on a Facility construction project
			{
				status = "Building Facility";

				// Hide the add/remove button, keep the active/rest button
				SetStateOfAddRemoveAndActiveRestButtons(false, true);
			}
		}

		statusText.text = status;
	}

	// This mehod sets the state of the add/remove button and the active/rest button - this is needed mainly for when character is off doing a mission
	public void SetStateOfAddRemoveAndActiveRestButtons(bool requestedAddRemoveStateIn, bool requestedActiveRestStateIn)
	{
		addRemoveButton.SetActive(requestedAddRemoveStateIn);
		activeRestButton.SetActive(requestedActiveRestStateIn);
	}

	// This method sets the text on the contractors add or remove button
	public void SetAddRemoveButtonText()
	{
		// If this contractor is on the current team, iterate the string
		bool isOnCurrentTeam = false;

		// Check is this character is on the current team, update the string
		for (int i = 1; i < uiManagerScript.gameDataScript.currentLevelAllyList.Count; i++)
		{
			// The search starts at index 1, so entry 0 of currentLevelAllyList is never compared.
			if (uiManagerScript.gameDataScript.currentLevelAllyList [i].contractorID == thisCharContainer.contractorID) 
			{
				isOnCurrentTeam = true;

				// Break from the loop
				break;
			}
		}

		// Update the string, if player is on current team
		if (isOnCurrentTeam == true)
		{
			addToTeamButtonText.text = "Remove";
		}
		else
		{
			addToTeamButtonText.text = "Add To Team";
		}

	}

	// This method sets the text of the hospitalise / activate button
	public void SetActiveStateButtonText()
	{
		// If they are not active, set the string
		if (thisCharContainer.isResting == true)
		{
			restButtonText.text = "Stop Resting";
		}
		else // If we are active, make the mission resting option available
		{
			restButtonText.text = "Rest";
		}
	}

	// This method is called by clicking the add / remove button on the panel - it removes or adds this character from the current level team
	public void AddOrRemoveCharactersToCurrentTeam()
	{
		Debug.Log ("ContractorPanelScript.AddOrRemoveCharactersToCurrentTeam. Method called.");

		// If this is an available ally, just process it in the normal manner
		if (thisCharContainer.isAvailableForCombatMissions)
		{
			if (thisCharContainer.isOnCurrentTeam) 
			{
				// Remove them from the current team
				thisCharContainer.isOnCurrentTeam = false;

				// Removal clears the container flag and also tells the game data, so both stay in
				// step.
				uiManagerScript.gameDataScript.RemoveAllyFromCurrentTeam(thisCharContainer.contractorID);
			}
			else 
			{
				AttemptToAddCharacterToCurrentTeam ();
			}
		}
		else // If not, we need to do round-the-houses stuff with cancelling ally operations, etc
		{
			// Contractors on an operation are left untouched. The rest may be pulled off a
			// facility project.
			if (uiManagerScript.gameDataScript.CheckIfAllyIsOnOperation (thisCharContainer.contractorID) == false)
			{
				// If we are successful doing this, we need to remove any facility building project that they are involved in
				bool addAllySuccessful = AttemptToAddCharacterToCurrentTeam ();

				if (addAllySuccessful == true)
				{
					// Facility work is only dropped after the add succeeded.
					uiManagerScript.gameDataScript.facilityDataScript.RemoveAllyFromAnyFacilityConstruction (thisCharContainer.contractorID);
				}
			}

		}

		// Update the text on the panel
		SetAddRemoveButtonText();

		// Update the hospitalise and activate display
		SetActiveStateButtonText();

		// Call a method to update the text elements
		UpdateContractorPanels();
	}

	// This method adds a contractor to the current team, and allows team sizes up to four
	public bool AttemptToAddCharacterToCurrentTeam()
	{
		// Only add the character if there are less than four characters currently in team
		if (uiManagerScript.gameDataScript.currentLevelAllyList.Count < 4) 
		{
			// Check that the character is actually available
			if (thisCharContainer.isAvailableForCombatMissions == true)
			{
				// Reached only when currentLevelAllyList has fewer than four entries and the
				// contractor is available. With four entries, a fifth add is refused.
				thisCharContainer.isOnCurrentTeam = true;

				uiManagerScript.gameDataScript.AddAllyToCurrentTeam(thisCharContainer.contractorID);

				return true;
			}
			// If ally is not available for new mission, display a notification
			else
			{
				uiManagerScript.notificationManager.InstantiateCombatNotification ("This ally is doing something else, and is not available for combat.");

				return false;
			}
		}
		else // Display a warning
		{
			// Only the full-party refusal plays the negative sound; the unavailable case shows
			// just the notification.
			uiManagerScript.notificationManager.InstantiateCombatNotification ("You can't have more than four character in the active party");
			uiManagerScript.uiInputAudioScript.PlayUINegative ();

			return false;
		}
	}

	// This method sends the character to rest at the hospital or rehab clinics
	public void HandllePressOnActiveRestButton()
	{
		// If character is on the team, the only option is to rest
		if (thisCharContainer.isAvailableForCombatMissions)
		{
			// Toggle the 'is resting' state
			if (thisCharContainer.isResting == true)
			{
				// For available contractors the button simply toggles resting.
				thisCharContainer.isResting = false;
			}
			else 
			{
				thisCharContainer.isResting = true;
			}
		}
		else // If not, we need to do round-the-houses stuff with cancelling ally operations, etc
		{
			// When the contractor is not on an operation, any facility work is dropped and the
			// contractor is made active and available. Later presses then take the toggle branch.
			if (uiManagerScript.gameDataScript.CheckIfAllyIsOnOperation (thisCharContainer.contractorID) == false)
			{
				// Remove this ally from any facility building that they may be doing
				uiManagerScript.gameDataScript.facilityDataScript.RemoveAllyFromAnyFacilityConstruction (thisCharContainer.contractorID);

				// Set resting to false, which puts them back active
				thisCharContainer.isResting = false;
				thisCharContainer.isAvailableForCombatMissions = true;

				// Update the ally operations panel, if it is active
				uiManagerScript.allyOperationsManager.ConfigureOperativeButtons();
			}
		}

		// Update the ADD OR REMOVE button text
		SetAddRemoveButtonText();

		// Update the hospitalise and activate display
		SetActiveStateButtonText();

		// Call a method to update the text elements
		UpdateContractorPanels();
	}

	// This method is called from the button push on the panel, and delegates information to the UI manager
	public void GetContractorInfo()
	{
		Debug.Log ("ContractorPanelScript.GetContractorInfo. Method called. Contracter name is: " + thisCharContainer.characterName);

		// Update the target characters object to match this character in the UI manager
		uiManagerScript.SetPositionOfDisplayCharacterInAllAlliesList (positionInAllAlliesList);

		// The display position must be set before switching to panel 0, so the details panel shows
		// this contractor.
		Debug.Log ("ContractorPanelScript.GetContractorInfo. Personal inventory type is: " + uiManagerScript.personalInventoryDisplayScript.thisInventoryType);

		// Switch to this character's details
		uiManagerScript.ChangeActivePanel(0);
	}
}
