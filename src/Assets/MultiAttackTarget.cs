/*
 * Holds one character caught in a multi-target attack: the character, its ID copied at
 * construction, the chance to hit, and result lists that start empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class MultiAttackTarget
{
    public CharacterMainScript targetCharacterScript;

    //For readability in single attack resolve:
    public int characterID;
    public int chanceToHit;

    //Results List
    public List<bool> hitMissList;
    public List<bool> critHitList;
    public List<float> damageList;

    public MultiAttackTarget(CharacterMainScript targetCharacterScriptIn, int chanceToHitIn)
    {
        targetCharacterScript = targetCharacterScriptIn;
        // The ID is read from the target here, so the target passed in must not be null.
        characterID = targetCharacterScript.characterID;
        chanceToHit = chanceToHitIn;

        hitMissList = new List<bool>();
        critHitList = new List<bool>();
        damageList = new List<float>();
    }
}
