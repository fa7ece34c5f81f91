/*
 * Plain data record for one ranged attack against a character. It holds the target, the use-mode
 * index, whether the target was picked, body-part chance and damage modifiers, a status effect
 * code, and overwatch and strafe flags. The constructor copies its eight arguments into these
 * fields in order, with no checks.
 */
using UnityEngine;
using System;

[Serializable]
public class RangedAttackVersusEnemyContainer
{
    public CharacterMainScript targetScript;
    public int rangedAttackUseModePos;
    public bool isTargetted;
    public float bodyPartsCTHModifier;
    public float bodyPartDamageModifier;
    public int bodyPartStatusEffect;
    public bool isOverwatch;
    public bool isStrafe;

	public RangedAttackVersusEnemyContainer(CharacterMainScript targetScriptIn, int rangedAttackUseModePosIn, bool isTargettedIn, float bodyPartCTHModifierIn, float bodyPartDamageModifierIn, int bodyPartStatusEffectIn, bool isOverwatchIn, bool isStrafeIn)
    {
        targetScript = targetScriptIn;
        rangedAttackUseModePos = rangedAttackUseModePosIn;
        isTargetted = isTargettedIn;
        bodyPartsCTHModifier = bodyPartCTHModifierIn;
        bodyPartDamageModifier = bodyPartDamageModifierIn;
        bodyPartStatusEffect = bodyPartStatusEffectIn;
        isOverwatch = isOverwatchIn;
        isStrafe = isStrafeIn;
    }
}
