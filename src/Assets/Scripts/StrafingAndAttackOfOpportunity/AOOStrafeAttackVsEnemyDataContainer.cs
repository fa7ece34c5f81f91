/*
 * Bundles the arguments of one attack on an enemy character: the current and destination tiles,
 * the strafing direction flag, the target, the item use mode, targeted-shot modifiers and
 * overwatch data. The constructor copies each argument into its matching field and does nothing
 * else.
 */
using UnityEngine;

[System.Serializable]
public class AOOStrafeAttackVsEnemyDataContainer : MonoBehaviour
{

    public TileScript currentTileScript;
    public TileScript destinationTileScript;
    public bool isStrafingToOrigin;
    public CharacterMainScript targetScript;
    public int itemUseMode;

    public bool targettedShot;
    public float cthModifier;
    public float damageModifier;
    public int statusEffectPos;

    public bool isOverwatch;
    public int overwatchStrafeTile;

    /// <summary>
    /// The int chance and damage modifiers widen into the float fields. overwatchStrafeTile is 0
    /// when its argument is left out.
    /// </summary>
    public AOOStrafeAttackVsEnemyDataContainer(TileScript currentTileScriptIn, TileScript destinationTileScriptIn, bool isStrafingToOriginIn, CharacterMainScript targetScriptIn, int itemUseModeIn, bool targettedShotIn, int cthModifierIn, int damageModifierIn, int statusEffectPosIn, bool overwatchIn, int overWatchStrafeTileIn = 0)
    {
        currentTileScript = currentTileScriptIn;
        destinationTileScript = destinationTileScriptIn;
        isStrafingToOrigin = isStrafingToOriginIn;
        targetScript = targetScriptIn;
        itemUseMode = itemUseModeIn;
        targettedShot = targettedShotIn;
        cthModifier = cthModifierIn;
        damageModifier = damageModifierIn;
        statusEffectPos = statusEffectPosIn;
        isOverwatch = overwatchIn;
        overwatchStrafeTile = overWatchStrafeTileIn;
    }

}
