/*
 * Builds and maintains the combat turn-order portrait strip. GenerateCombatantIcons destroys the
 * old icons and spawns new ones for combat-capable characters from BattleControlScript's selected
 * list position onward. It then tops up with post-turn characters and moves the first
 * combat-capable icon into the current-combatant slot. Icon objects and icon scripts sit in two
 * parallel lists that must stay index-aligned, so every add or remove touches both at the same
 * index. The current combatant is held in separate fields outside the lists. Most ID lookups
 * therefore check it first and then scan the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CombatQueueManager : MonoBehaviour
{
	public UIManagerScript uiManagerScript;
	public BattleControlScript battleControlScript;

	public GameObject currentCombatantIconGameObject;
	public List<GameObject> combatantIconDisplayObjectList = new List<GameObject>();

	public CombatantIconScript currentCombatantIconScript;
	public List <CombatantIconScript> combatantIconScriptList = new List <CombatantIconScript>();

	int combatQueueSize = 9; //Number of icons to display below the in combat active resource bar (to the left of THIS portait)

	public GameObject currentCombatantIconParent;
	public GameObject combatantIconPrefab;
	public GameObject combatantIconBackgroundPanel;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void GenerateCombatantIcons ()
	{
		// Counts only icons made by the first loop; it caps that loop and sets how many post-turn
		// icons are requested.
		int createdIconCount = 0;
		currentCombatantIconScript = null;

		for (int i = 0; i < combatantIconScriptList.Count; i++)
		{
			combatantIconScriptList.RemoveAt (i);
		}
		combatantIconScriptList.Clear();


		for (int i = 0; i < combatantIconDisplayObjectList.Count; i++)
		{
			Destroy (combatantIconDisplayObjectList [i]);
		}
		combatantIconDisplayObjectList.Clear();

		currentCombatantIconScript = null;

		// The old current icon is destroyed here so the icon promoted at the end can take its
		// place without a leftover object.
		Destroy (currentCombatantIconGameObject);
		currentCombatantIconGameObject = null;

		for (int i = battleControlScript.selectedCharacterListPosition; i < battleControlScript.characterScriptList.Count; i ++) //Logic switch to disable icons after we've filled two rows
		{
			bool canCreateIcon = false;
			if (battleControlScript.characterScriptList [i].isCombatCapable) 
			{
				canCreateIcon = true;
			} 

			// This check runs after the capability check, so it overrides it once the queue is
			// full.
			if (createdIconCount >= combatQueueSize) //Limit icons to only active characters, plus a preset number after
			{
				canCreateIcon = false;
			}

			if (canCreateIcon) //iterate icons created and generate icon on UI
			{
				
				createdIconCount++;

				GenerateCombatantIcon (i);
			} 
		} //end of for loop over list position

		// Example: selected position 5 of 12 characters, all combat capable, gives icons for 5 to
		// 11, so 7 are created and 2 are requested as post-turn portraits.
		int remainingIconsToCreate = combatQueueSize - createdIconCount; //find out how many icons remain to be created

		if (remainingIconsToCreate > 0) 
		{
			// Each returned position goes through GenerateCombatantIcon, which skips non-capable
			// characters, so the queue can end up shorter than combatQueueSize.
			List<int> postTurnCharPositionList = battleControlScript.GetCharScriptListPositionsForPostTurnPortraits (remainingIconsToCreate);

			for (int i = 0; i < postTurnCharPositionList.Count; i++)
			{
				GenerateCombatantIcon (postTurnCharPositionList [i]);
			}
		}
		// The promoted icon is removed from both lists, so afterwards the lists hold only the
		// waiting combatants.
		MoveListPosZeroCharacterIntoCurrentPosition ();

		combatantIconBackgroundPanel.SetActive (true);
	}

	/// <summary>
	/// Adds nothing when the character at that list index is not combat capable. Otherwise it adds
	/// the object and its script to their lists together, keeping the indices matched.
	/// </summary>
	public void GenerateCombatantIcon (int posInCharListIn)
	{
		CharacterMainScript debugCharScript = battleControlScript.characterScriptList [posInCharListIn];

		if (debugCharScript.isCombatCapable) 
		{
			CharacterContainer debugCharContainer = debugCharScript.charContainer;
			GameObject spawnedCombatantIconObject = Instantiate (combatantIconPrefab);

			CombatantIconScript spawnedCombatantIconScript = spawnedCombatantIconObject.GetComponent<CombatantIconScript> ();

			spawnedCombatantIconScript.SetCombatantPortrait (debugCharScript.charContainer.smallPortait);

			// With worldPositionStays false the icon keeps its local layout values relative to the
			// background panel.
			spawnedCombatantIconObject.transform.SetParent(combatantIconBackgroundPanel.transform, false);

			spawnedCombatantIconScript.SetCharacterID (battleControlScript.characterScriptList [posInCharListIn].characterID);
			spawnedCombatantIconScript.SetFactionID (battleControlScript.characterScriptList [posInCharListIn].charContainer.faction);
			spawnedCombatantIconScript.uiManagerScript = uiManagerScript;
			spawnedCombatantIconScript.isCombatCapable = true; //Console - should always be the case, set redundantly

			if (debugCharScript.characterAIScript.isFleeing) 
			{
				spawnedCombatantIconScript.EnableFleeingIcon ();
			}

			// Health bar and HP text start from the character's current values, so the icon is
			// correct before any UpdateCombantantIcon call.
			spawnedCombatantIconScript.SetHealthBarSize (debugCharScript.healthPercentCurrentMax);
			spawnedCombatantIconScript.SetHPText (debugCharContainer.hitPointsCurrent, debugCharContainer.GetCurrentMaxHP ());

			combatantIconDisplayObjectList.Add (spawnedCombatantIconObject);
			combatantIconScriptList.Add (spawnedCombatantIconScript);
		} 
	}

	public void RemoveCombatantIconWithID (int characterIdIn)
	{
		bool currentCombatantRemoved = false;

		int entriesRemoved = 0;

		if (currentCombatantIconScript != null && currentCombatantIconScript.characterID == characterIdIn) 
		{
			Destroy (currentCombatantIconScript);
			Destroy (currentCombatantIconGameObject);
			currentCombatantIconGameObject = null;
			currentCombatantIconScript = null;
		}

		if (!currentCombatantRemoved) 
		{
			// Iterates backwards so each RemoveAt cannot shift entries not yet visited; every icon
			// with a matching ID is removed. The object is read before its list entry is removed
			// and is destroyed afterwards.
			for (int i = combatantIconScriptList.Count - 1; i > - 1; i--) 
			{
				if (combatantIconScriptList [i].characterID == characterIdIn) 
				{
					combatantIconScriptList.RemoveAt (i);
					GameObject debugGameObject = combatantIconDisplayObjectList [i];
					combatantIconDisplayObjectList.RemoveAt (i);
					Destroy (debugGameObject);
					entriesRemoved++;
				}
			}
		}
	}

	public void EnableFleeingIcon (int characterIDIn)
	{
		bool isCurrentCombatant = false;
		Debug.Log ("CombatQueueManager.SetFleeingIcon. Character ID: " + characterIDIn);

		if (currentCombatantIconScript != null && currentCombatantIconScript.characterID == characterIDIn) 
		{
			currentCombatantIconScript.EnableFleeingIcon ();
			isCurrentCombatant = true;
		}

		// When the current combatant matched, the waiting list is not searched.
		if (!isCurrentCombatant) 
		{
			for (int i = 0; i < combatantIconScriptList.Count; i++) 
			{
				if (combatantIconScriptList [i].characterID == characterIDIn) 
				{
					combatantIconScriptList [i].EnableFleeingIcon ();
				}
			}
		}
	}

	/// <summary>
	/// Only the waiting list is changed; the current-combatant icon is left as it is. Every
	/// matching entry is marked.
	/// </summary>
	public void SetCombatantIconInactive (int characterIDIn)
	{
		for (int i = 0; i < combatantIconScriptList.Count; i++) 
		{
			if (combatantIconScriptList [i].characterID == characterIDIn) 
			{
				combatantIconScriptList [i].isActive = false;
			}
		}
	}


	/// <summary>
	/// Unlike the fleeing method, the lists are searched even after the current icon matched. At
	/// zero or less health an icon is marked not combat capable and hidden rather than removed, so
	/// list indices stay stable and ManageCharacterIconQueue later counts it as dead.
	/// </summary>
	public void UpdateCombantantIcon (int characterIDIn, float currentHealthIn, int currentMaxHealthIn, float healthPercentIn)
	{
		bool foundCurrentCombatantIcon = false;

		if (currentCombatantIconScript != null && currentCombatantIconScript.characterID == characterIDIn) 
		{
			if (currentHealthIn <= 0) 
			{
				currentCombatantIconScript.SetNotCombatCapable ();
				currentCombatantIconGameObject.SetActive (false);
			} 
			else 
			{
				if (GameOptionsScript.playerLogEnabled) 
				{
					Debug.Log ("CombatQueueManager.UpdateCombatantIcon. character health is: " + currentHealthIn);
				}
				currentCombatantIconScript.SetHealthBarSize (healthPercentIn);
				currentCombatantIconScript.SetHPText (currentHealthIn, currentMaxHealthIn);
			}

			foundCurrentCombatantIcon = true;
		}

		for (int i = 0; i < combatantIconScriptList.Count; i++) 
		{
			if (combatantIconScriptList [i].characterID == characterIDIn) 
			{
				if (currentHealthIn <= 0) 
				{
					combatantIconScriptList [i].SetNotCombatCapable ();
					combatantIconDisplayObjectList [i].SetActive (false);
				} 
				else 
				{
					combatantIconScriptList [i].SetHealthBarSize (healthPercentIn);
					combatantIconScriptList [i].SetHPText (currentHealthIn, currentMaxHealthIn);
				}
			}
		}
	}

	/// <summary>
	/// Scans from index 0 for the first combat-capable icon and promotes it; for example, if
	/// entries 0 and 1 are not capable, entry 2 becomes current. If none is capable, the loop ends
	/// when the counter reaches Count and the current slot is left unchanged.
	/// </summary>
	public void MoveListPosZeroCharacterIntoCurrentPosition ()
	{
		bool currentCombatIconisSet = false;
		int debugLoopCounter = 0;
		while (!currentCombatIconisSet && debugLoopCounter < combatantIconScriptList.Count) 
		{
			if (combatantIconScriptList [debugLoopCounter].isCombatCapable) {
				combatantIconDisplayObjectList [debugLoopCounter].transform.SetParent (null, false);
				// Placed under the current-combatant parent with local layout values kept,
				// matching how icons sit under the background panel.
				combatantIconDisplayObjectList [debugLoopCounter].transform.SetParent (currentCombatantIconParent.transform, false);
				
				Destroy (currentCombatantIconGameObject);

				currentCombatantIconGameObject = combatantIconDisplayObjectList [debugLoopCounter];
				// Both lists lose the same index, so the pair stays aligned.
				combatantIconDisplayObjectList.RemoveAt (debugLoopCounter);

				currentCombatantIconScript = combatantIconScriptList [debugLoopCounter];
				combatantIconScriptList.RemoveAt (debugLoopCounter);

				currentCombatIconisSet = true;
			}
			else 
			{
				debugLoopCounter++;
				if (debugLoopCounter > combatantIconScriptList.Count) //We ended up checking through the whole for array without finding a character. IE. there are no combat capable characters left
				{
					currentCombatIconisSet = false;
				}
			}
		}
	}

	/// <summary>
	/// Sets which waiting icons are visible. A capable icon is shown while its index is below
	/// combatQueueSize plus the dead icons seen so far, so hidden dead entries don't use up visible
	/// slots. Example: size 9 with 2 dead icons before index 10 gives 10 &lt; 11, so it is shown as
	/// the ninth capable icon.
	/// </summary>
	public void ManageCharacterIconQueue()
	{
		Debug.Log("CombatQueueManager.ManageCharacterIconQueue. Method called. Number of scripts: " + combatantIconScriptList.Count);
        int deadIconCount = 0;
        for (int i = 0;  i < combatantIconScriptList.Count; i++)
        {
            
			if (combatantIconScriptList [i].isCombatCapable) 
			{
				if (i < combatQueueSize + deadIconCount) 
				{
					combatantIconScriptList [i].gameObject.SetActive (true);
				} 
				else 
				{
					Debug.Log ("CombatQueueManager.ManageCharacterIconQueue. Disabling icon " + i + " combat capable but should not be visible");
					combatantIconScriptList [i].gameObject.SetActive (false);
				}
			} 
			else 
			{
                deadIconCount++;
                combatantIconScriptList[i].gameObject.SetActive(false);
                Debug.Log("CombatQueueManager.ManageCharacterIconQueue. Disabling icon " + i + " not combat capable");
			}
			
		}	
    }

	/// <summary>
	/// The matching icon plays its mouse-over state and every other waiting icon is reset. The
	/// current-combatant icon is not touched.
	/// </summary>
	public void AnimateCombatantIconOfSelectedModel (int characterIDIn)
	{
		for (int i = 0; i < combatantIconScriptList.Count; i++) 
		{
			if (combatantIconScriptList [i].characterID == characterIDIn) 
			{
				combatantIconScriptList [i].HandleMouseOverCharacterModel ();
			} 
			else 
			{
				combatantIconScriptList [i].HandleMouseExitCharacterModel ();
			}
		}
	}

    /// <summary>
    /// Position 0 is the current-combatant slot and position n maps to waiting list index n - 1.
    /// For example, position 3 focuses the icon at index 2.
    /// </summary>
    public void HandleFocusOnCharacterRequest(int positionOfCombatantIcon)
    {
        if (positionOfCombatantIcon == 0)
        {
            if (currentCombatantIconScript != null)
            {
                int factionID = currentCombatantIconScript.factionID;
                int characterID = currentCombatantIconScript.characterID;
                // Gets the character's world position from faction and character ID and hands its
                // components to the camera.
                Vector3 debugURV3 = uiManagerScript.battleControlScript.GetPhysicalPositionOfCharacterFromID(factionID, characterID);
                uiManagerScript.battleControlScript.cameraControlScript.GetRequiredCameraPosition(debugURV3.x, debugURV3.y, debugURV3.z);
            }
        }
        else if (positionOfCombatantIcon - 1 < combatantIconScriptList.Count)
        {
            if (combatantIconScriptList[positionOfCombatantIcon - 1] != null)
            {
                int factionID = combatantIconScriptList[positionOfCombatantIcon - 1].factionID;
                int characterID = combatantIconScriptList[positionOfCombatantIcon - 1].characterID;
                Vector3 debugURV3 = uiManagerScript.battleControlScript.GetPhysicalPositionOfCharacterFromID(factionID, characterID);
                uiManagerScript.battleControlScript.cameraControlScript.GetRequiredCameraPosition(debugURV3.x, debugURV3.y, debugURV3.z);
            }
        }
    }

	public void StopAnimatingAllCombatantIcons () //Generally used when hovering the mouse over UI icons. Stops all animations from playing except for the character hovered
	{
		for (int i = 0; i < combatantIconScriptList.Count; i++) 
		{
			combatantIconScriptList [i].HandleMouseExitCharacterModel ();
		}
	}
}
