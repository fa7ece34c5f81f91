/*
 * Passes Character-tagged colliders entering and leaving this trigger to the owning
 * CommandRadiusScript. It does so only while the owner is combat capable, and only for other
 * characters that are combat capable themselves.
 */
using UnityEngine;

public class CommandRadiusDetector : MonoBehaviour {

	public GameObject parentObject;

	public CommandRadiusScript commandRadiusScript;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Character")
		{
			if (commandRadiusScript.commandRadiusCharacterScript.isCombatCapable)
			{
				CharacterMainScript colliderTargetScript = other.gameObject.GetComponent<CharacterMainScript>();
				// The owner's own collider also enters this trigger, so it is filtered out by
				// reference.
				if (colliderTargetScript != null && colliderTargetScript != commandRadiusScript.commandRadiusCharacterScript && colliderTargetScript.isCombatCapable)
				{
					commandRadiusScript.HandleCharacterEnteringCommandRadius(colliderTargetScript);
				}
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Character")
		{
			if (commandRadiusScript.commandRadiusCharacterScript.isCombatCapable)
			{
				Debug.Log("CommandRadiusDetector.OnTriggerEnter. Character has exited collider. Name: " + other.gameObject.name);
				CharacterMainScript colliderTargetScript = other.gameObject.GetComponent<CharacterMainScript>();
				// An exit is skipped when the leaving character is no longer combat capable, so
				// that character's fear and terror entries are not removed here.
				if (colliderTargetScript != null && colliderTargetScript != commandRadiusScript.commandRadiusCharacterScript && colliderTargetScript.isCombatCapable)
				{
					commandRadiusScript.HandleCharacterExitingCommandRadius(colliderTargetScript);
				}
			}
		}
	}

}
