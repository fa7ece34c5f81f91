/*
 * Forwards trigger-collider events to the linked InteractableEnvironmentObject. When an object
 * tagged "Character" that carries a CharacterMainScript enters or leaves this collider, the
 * matching enter or leave handler is called, which keeps that object's adjacency lists in step.
 */
using UnityEngine;

public class IEODetector : MonoBehaviour {

    public InteractableEnvironmentObject ieoScript;

    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "Character")
        {
            Debug.Log("IEODetector.OnTriggerEnter. Character has entered collider. Name: " + other.gameObject.name);
            // Objects tagged Character that have no CharacterMainScript are logged but otherwise
            // ignored.
            CharacterMainScript newCharScript = other.gameObject.GetComponent<CharacterMainScript>();
            if (newCharScript != null)
            {
                ieoScript.HandleCharacterEnteringEffectRadius(newCharScript);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Character")
        {
            Debug.Log("IEODetector.OnTriggerExit. Character has exited collider. Name: " + other.gameObject.name);
            CharacterMainScript newCharScript = other.gameObject.GetComponent<CharacterMainScript>();
            if (newCharScript != null)
            {
                ieoScript.HandleCharacterLeavingEffectRadius(newCharScript);
            }
        }
    }

}
