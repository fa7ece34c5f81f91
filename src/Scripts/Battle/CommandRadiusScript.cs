/*
 * Applies fear and terror from a character's command radius to enemies that walk into it.
 * ConfigureCommandRadius must run first to cache the owner's faction, switch on the detector and
 * size the radius; after that, CommandRadiusDetector calls the enter and exit handlers. Each
 * effect is recorded on both sides, in the target's inflictor list and the owner's victim list,
 * and leaving the radius clears all four lists for that pair.
 */
using UnityEngine;

public class CommandRadiusScript : MonoBehaviour {

	public GameObject commandRadiusDisplayObject;

	public GameObject commandRadiusDetectorObject;

	public GameObject parentGameObject;

	public CharacterMainScript commandRadiusCharacterScript;

	/// <summary>
	/// Set by ConfigureCommandRadius; until then the handlers compare against the default 0.
	/// </summary>
	public int characterFaction;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ConfigureCommandRadius()
	{
		characterFaction = commandRadiusCharacterScript.charContainer.faction;
		ActivateDetector();
		SetCommandRadiusScale(commandRadiusCharacterScript.charContainer.commandRadius);
	}

	public void SetCommandRadiusScale(float commandRadiusIn)
	{
		Debug.Log("CommandRadiusScript.SetCommandRadiusScale. Command radius is: " + commandRadiusIn + " char name: " + commandRadiusCharacterScript.charContainer.characterName);

		// Only x and z are scaled; for example, a command radius of 4 gives a local scale of (4,
		// 1, 4).
		parentGameObject.transform.localScale = new Vector3(commandRadiusIn, 1.0f, commandRadiusIn);
	}

	public void ActivateDetector()
	{
		commandRadiusDetectorObject.SetActive(true);
	}
	public void DeactivateDetector()
	{
		commandRadiusDetectorObject.SetActive(false);
	}

	public void SetEnabledStateOfInfluenceRadiusDisplay(bool requestedStateIn)
	{
		commandRadiusDisplayObject.gameObject.SetActive(requestedStateIn);
	}

	public void HandleCharacterEnteringCommandRadius(CharacterMainScript colliderTargetScriptIn)
	{
		// Same-faction characters are ignored entirely, so allies never gain or lose fear or
		// terror here.
		if (colliderTargetScriptIn.charContainer.faction != characterFaction)
		{
			Debug.Log("CommandRadiusScript.HandleCharacterEnteringCommandRadius. Enemy: " + colliderTargetScriptIn.charContainer.characterName + " has entered command radius");

			// Terrifying is checked before fearsome, so an owner with both traits only ever
			// applies the terrifying rules.
			if (commandRadiusCharacterScript.isTerrifyingPresence)
			{
				Debug.Log("CommandRadiusScript.HandleCharacterEnteringCommandRadius. Applying initimidated to : " + colliderTargetScriptIn.charContainer.characterName);
				//If the target character already has the terrifying trait, they are immune, and so shouldn't become the victim of terror
				//  - They also instead gain fear from the inflictor
				//If target is afraid but not terrifying, then they simply become afraid again
				//If the target isn't afraid or terrifying, they become terrified!

				if (colliderTargetScriptIn.isTerrifyingPresence == false)
				{
					// This is reached only for a target that is not terrifying, so a terrifying
					// target gets nothing. A fearsome target gets fear instead of terror, unless
					// it is player controlled and the player team has fear reduction, in which
					// case it gets nothing.
					if (colliderTargetScriptIn.isFearsomePresence)
					{
						//By default, this should only trigger if colliderTargetScriptIn is an enemy
						if (colliderTargetScriptIn.charContainer.isPlayerControlled == true)
						{
							if (colliderTargetScriptIn.battleControlScript.playerTeamHasFearReduction == false)
							{
								colliderTargetScriptIn.AddCharacterToFearInflictorList(commandRadiusCharacterScript);
								commandRadiusCharacterScript.AddCharacterToFearVictimList(colliderTargetScriptIn);
							}
						}
						else
						{
							colliderTargetScriptIn.AddCharacterToFearInflictorList(commandRadiusCharacterScript);
							commandRadiusCharacterScript.AddCharacterToFearVictimList(colliderTargetScriptIn);
						}
					}
					else
					{
						//By default, this should only trigger if colliderTargetScriptIn is an enemy
						if (colliderTargetScriptIn.charContainer.isPlayerControlled == true)
						{
							// For a player-controlled target without the fearsome trait, fear
							// reduction downgrades terror to fear rather than blocking it.
							if (colliderTargetScriptIn.battleControlScript.playerTeamHasFearReduction)
							{
								colliderTargetScriptIn.AddCharacterToFearInflictorList(commandRadiusCharacterScript);
								commandRadiusCharacterScript.AddCharacterToFearVictimList(colliderTargetScriptIn);
							}
							else
							{
								colliderTargetScriptIn.AddCharacterToTerrorInflictorList(commandRadiusCharacterScript);
								commandRadiusCharacterScript.AddCharacterToTerrorVictimList(colliderTargetScriptIn);
							}
						}
						else
						{
							colliderTargetScriptIn.AddCharacterToTerrorInflictorList(commandRadiusCharacterScript);
							commandRadiusCharacterScript.AddCharacterToTerrorVictimList(colliderTargetScriptIn);
						}
					}
				}

				// Only faction 1 owners reveal the trait, and they do so even when the target was
				// immune.
				if (commandRadiusCharacterScript.charContainer.faction == 1)
				{
					commandRadiusCharacterScript.charContainer.RevealTrait(5);
				}
			}
			else if (commandRadiusCharacterScript.isFearsomePresence)
			{
				//Character only becomes afraid if
				//they are not fearsome and not terrifying

				//Fear reduction increases resistance
				//If the target already has the fearsome trait, they
				//should not become afraid

				if (colliderTargetScriptIn.isFearsomePresence == false && colliderTargetScriptIn.isTerrifyingPresence == false)
				{
					// Player-controlled targets are spared entirely when the team has fear
					// reduction; all other qualifying targets get fear.
					if (colliderTargetScriptIn.charContainer.isPlayerControlled == true)
					{
						if (colliderTargetScriptIn.battleControlScript.playerTeamHasFearReduction == false)
						{
							Debug.Log("CommandRadiusScript.HandleCharacterEnteringCommandRadius. Applying fear to : " + colliderTargetScriptIn.charContainer.characterName);
							colliderTargetScriptIn.AddCharacterToFearInflictorList(commandRadiusCharacterScript);
							commandRadiusCharacterScript.AddCharacterToFearVictimList(colliderTargetScriptIn);
						}
					}
					else
					{
						Debug.Log("CommandRadiusScript.HandleCharacterEnteringCommandRadius. Applying fear to : " + colliderTargetScriptIn.charContainer.characterName);
						colliderTargetScriptIn.AddCharacterToFearInflictorList(commandRadiusCharacterScript);
						commandRadiusCharacterScript.AddCharacterToFearVictimList(colliderTargetScriptIn);
					}
				}
				// As above, a faction 1 owner reveals the trait whether or not fear was applied.
				if (commandRadiusCharacterScript.charContainer.faction == 1)
				{
					commandRadiusCharacterScript.charContainer.RevealTrait(4);
				}
			}
		}
	}

	public void HandleCharacterExitingCommandRadius(CharacterMainScript colliderTargetScriptIn)
	{
		if (colliderTargetScriptIn.charContainer.faction != characterFaction)
		{
			Debug.Log("CommandRadiusScript.HandleCharacterLeavingCommandRadius. Removing terror from : " + colliderTargetScriptIn.charContainer.characterName);
			// Terror and fear are removed together, whatever was applied on entry, so one exit
			// clears every link between the pair.
			colliderTargetScriptIn.RemoveCharacterFromTerrorInflictorList(commandRadiusCharacterScript);
			commandRadiusCharacterScript.RemoveCharacterFromTerrorVictimList(colliderTargetScriptIn);
			colliderTargetScriptIn.RemoveCharacterFromFearInflictorList(commandRadiusCharacterScript);
			commandRadiusCharacterScript.RemoveCharacterFromFearVictimList(colliderTargetScriptIn);
		}
	}

}
