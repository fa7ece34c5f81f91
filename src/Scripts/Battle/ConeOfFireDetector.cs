/*
 * Passes colliders entering and leaving this trigger to the owning ConeOfFireScript, sorted by
 * tag. Character-tagged colliders other than the owner go to the enemy handlers, and interactable
 * environment objects that carry their component go to the object handlers.
 */
using UnityEngine;

public class ConeOfFireDetector : MonoBehaviour {

	public GameObject parentObject;

	public ConeOfFireScript coneOfFireScript;

	private void OnTriggerEnter(Collider other)
	{
	
		string objectTag = other.gameObject.tag;
		if (objectTag == "Character")
		{
			CharacterMainScript colliderTargetScript = other.gameObject.GetComponent<CharacterMainScript>();
			if (colliderTargetScript != null)
			{
				if (colliderTargetScript != coneOfFireScript.characterMainScript)
				{
					// Entry requires combat capability but exit does not check it, so a character
					// incapacitated inside the cone is still reported when it leaves.
					if (colliderTargetScript.isCombatCapable)
					{
						coneOfFireScript.HandleEnemyEnteringConeOfFire(colliderTargetScript);
					}
				}
			}
		}
		else if (objectTag == "InteractableEnvObject")
		{
			InteractableEnvironmentObject hitIEO = other.gameObject.GetComponent<InteractableEnvironmentObject>();
			// Objects with this tag but without the component are skipped.
			if (hitIEO != null)
			{
				coneOfFireScript.HandleInteractableObjectEnteringConeOfFire(hitIEO);
			}
		}


	}

	void OnTriggerExit(Collider other)
	{
		string objectTag = other.gameObject.tag;
		if (other.gameObject.tag == "Character")

		{
			CharacterMainScript colliderTargetScript = other.gameObject.GetComponent<CharacterMainScript>();
			if (colliderTargetScript != null)
			{
				if (colliderTargetScript != coneOfFireScript.characterMainScript)
				{
					coneOfFireScript.HandleEnemyLeavingConeOfFire(colliderTargetScript);
				}
			}
		}
		else if (objectTag == "InteractableEnvObject")
		{
			InteractableEnvironmentObject hitIEO = other.gameObject.GetComponent<InteractableEnvironmentObject>();
			if (hitIEO != null)
			{
				coneOfFireScript.HandleInteractableObjectLeavingConeOfFire(hitIEO);
			}
		}
	}
}
