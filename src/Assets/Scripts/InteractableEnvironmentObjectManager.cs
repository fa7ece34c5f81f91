/*
 * Holds the list of live interactable environment objects and the flags the turn logic reads.
 * Detonating objects remove themselves by objectID through RemoveInteractableEnvironmentObject,
 * which refreshes interactableObjectsRemain. CheckHowManyIEOsTrigger returns indices of armed
 * objects, and TriggerIEOAtPassedPosition detonates one at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractableEnvironmentObjectManager : MonoBehaviour
{
    public bool interactableObjectsRemain;
    public List<InteractableEnvironmentObject> ieoScriptList = new List<InteractableEnvironmentObject>();
    public bool interactableObjectTriggersAtEndTurn;
    public Gradient triggeredGradient;

    public void CheckIfAnyIEORemaining ()
    {
        if (ieoScriptList.Count > 0)
        {
            interactableObjectsRemain = true;
        }
        else
        {
            interactableObjectsRemain = false;
        }

    }

    public void RemoveInteractableEnvironmentObject (int requestedObjectIdIn)
    {
        // Removes every entry with the ID, not just the first, and walks backwards so that
        // removals don't shift indices not yet visited.
        for (int i = ieoScriptList.Count-1; i > -1; i--)
        {
            if (ieoScriptList[i].objectID == requestedObjectIdIn)
            {
                ieoScriptList.RemoveAt(i);
            }
        }

        CheckIfAnyIEORemaining();
    }

    public List<int> CheckHowManyIEOsTrigger ()
    {
        List<int> ieoTriggerPositions = new List<int>();
        // Indices come out highest first; for example, armed objects at 1 and 4 give [4, 1].
        // Detonating in that order removes later entries before earlier ones, so the remaining
        // indices stay valid.
        for (int i = ieoScriptList.Count-1; i > -1; i--)
        {
            if (ieoScriptList[i].willDetonateAtTurnEnd)
            {
                ieoTriggerPositions.Add(i);
            }
        }
        return ieoTriggerPositions;
    }

    public void TriggerIEOAtPassedPosition (int positionOfIeoToTriggerIn)
    {
        ieoScriptList[positionOfIeoToTriggerIn].DetonateIEO();
    }

}
