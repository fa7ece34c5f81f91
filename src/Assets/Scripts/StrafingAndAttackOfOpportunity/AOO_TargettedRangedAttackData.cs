/*
 * Holds the target, the chance and damage modifiers and the status effect value for one targeted
 * ranged attack, copied unchanged from the constructor arguments.
 */
using UnityEngine;

public class AooTargettedRangedAttackData {

    public CharacterMainScript targetScript;

    public float cthModifier;
    public float damageModifier;
    public int statusEffect;

    public AooTargettedRangedAttackData(CharacterMainScript targetCharacterScriptIn, float cthModifierIn, float damageModifierIn, int statusEffectIn) {
        targetScript = targetCharacterScriptIn;
        cthModifier = cthModifierIn;
        damageModifier = damageModifierIn;
        statusEffect = statusEffectIn;
}

}
