/*
 * Holds one interactable environment object caught in a multi-target attack, with its ID, its
 * chance to hit, an empty hit/miss list, and isAHit starting false.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class MultiAttackTargetEnvironmentObject
{
    public InteractableEnvironmentObject ieoScript;

    //For readability in single attack resolve:
    public int objectId;
    public int chanceToHit;

    //Results List
    public List<bool> hitMissList;
    public bool isAHit;

    public MultiAttackTargetEnvironmentObject(InteractableEnvironmentObject ieoScriptIn, int objectIdIn, int chanceToHitIn)
    {
        ieoScript = ieoScriptIn;
        // The ID comes from the caller rather than from ieoScript; the cone leave handler matches
        // entries on this value.
        objectId = objectIdIn;
        chanceToHit = chanceToHitIn;
        hitMissList = new List<bool>();
        isAHit = false;
    }
}
