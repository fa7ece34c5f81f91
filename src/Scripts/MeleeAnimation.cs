using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One reaction animation with its start time relative to the attacker's impact.
/// </summary>
public class AnimationTimingPair
{
    public string animationName;
    public int animationType;
    public bool useIK;
    /// <summary>
    /// Example: with impactTime 0.8 and offset -0.2, the reaction starts at 0.6.
    /// </summary>
    public float timingOffset;//Impact time + timing offset = animation start time. (If offset negative, animation begins before impact)
    public float animationDuration;
    public int tileClippingOffset; //Degrees measured clockwise from target compass to animation direction to get cover type. Modify to 45/135/225/315, -45/-135/-225/-315 or 0 to guarantee a full/half/no cover animation.
    
    //Animation info key
    // 0 = Evade
    // 1 = Impact
    // 2 = Heavy Impact
    // 3 = Knockout

    public AnimationTimingPair(string animationNameIn, int animationTypeIn, bool useIKIn, float timingOffsetIn, float animationDurationIn, int tileClippingOffsetIn)
    {
        animationName = animationNameIn;
        animationType = animationTypeIn;
        useIK = useIKIn;
        timingOffset = timingOffsetIn;
        animationDuration = animationDurationIn;
        tileClippingOffset = tileClippingOffsetIn;
    }
}

/// <summary>
/// Like AnimationTimingPair, but takes a list of clipping offsets and a doesNotClip flag. The flag
/// defaults to false when omitted.
/// </summary>
public class KnockoutTimingPair
{
    public string animationName;
    public int animationType;
    public bool useIK;
    public float timingOffset;//Impact time + timing offset = animation start time. (If offset negative, animation begins before impact)
    public float animationDuration;
    /// <summary>
    /// Order in this list matters, because later values overwrite earlier ones.
    /// </summary>
    public List<int> tileClippingOffset; //Floor from start to end, ceiling from start to end degrees measured clockwise from target compass to animation direction to get cover type.
    //Modify to 45/135/225/315, -45/-135/-225/-315, 0 or [above] as later values overwrite earlier ones to guarantee a full/half/no/floor+ceiling cover animation.
    public bool doesNotClip;

    //Animation info key
    // 0 = Evade
    // 1 = Impact
    // 2 = Heavy Impact
    // 3 = Knockout

    public KnockoutTimingPair(string animationNameIn, int animationTypeIn, bool useIKIn, float timingOffsetIn, float animationDurationIn, List<int> tileClippingOffsetIn, bool doesNotClipIn = false)
    {
        animationName = animationNameIn;
        animationType = animationTypeIn;
        useIK = useIKIn;
        timingOffset = timingOffsetIn;
        animationDuration = animationDurationIn;
        tileClippingOffset = tileClippingOffsetIn;
        doesNotClip = doesNotClipIn;
    }
}

/// <summary>
/// One attack animation. Each reaction list holds candidate target animations, all timed against
/// impactTime.
/// </summary>
public class MeleeAnimation
{
    public string animationName;
    public int attackType; //Key:
    //0 = 'Light normal attack'
    //1 = 'Light extended attack'
    //2 = 'Heavy normal attack'
    //3 = 'Heavy extended attack'
    //4 = 'Disarm'

    public float impactTime;
    /// <summary>
    /// Defaults to false when the constructor argument is omitted.
    /// </summary>
    public bool minimisesCoverClipping;
    public List<int> clockwiseFromTargetCompassClippingOffset; //Degrees measured clockwise from target compass to animation direction to get cover floor
    //Modify to 45/135/225/315, -45/-135/-225/-315 or 0 to guarantee a full/half/no cover animation.

    public List<AnimationTimingPair> evadeAnimationPairs;//Evade animation used when the target attempts to evade the attack, blocks will overwrite this though
    public List<AnimationTimingPair> impactAnimationPairs; //Impact animation for a normal successful hit
    public List<AnimationTimingPair> heavyImpactAnimationPairs; //Heavy Impact animation for successful heavy hit, currently used for critical hits
    public List<KnockoutTimingPair> knockoutAnimationPairs; //Knockout, key:
    //0 = 'Normal'
    //1 = 'Extreme/Execution'
    //2 = 'Non-lethal/Capture'

    public int hitlocation;

    //Animation info key
    // 0 = Evade
    // 1 = Impact
    // 2 = Heavy Impact
    // 3 = Knockout

    public MeleeAnimation(string animationNameIn, float impactTimeIn, int attackTypeIn, List<int> clockwiseFromTargetCompassClippingOffsetIn, List<AnimationTimingPair> evadeAnimationPairsIn,
        List<AnimationTimingPair> impactAnimationPairsIn, List<AnimationTimingPair> heavyImpactAnimationPairsIn, List<KnockoutTimingPair> knockoutAnimationPairsIn, int hitlocationIn = 0,
        bool minimisesCoverClippingIn = false)
    {
        animationName = animationNameIn;
        // Every timingOffset in the reaction lists is added to this value, so changing it shifts
        // all reaction start times.
        impactTime = impactTimeIn;
        attackType = attackTypeIn;
        minimisesCoverClipping = minimisesCoverClippingIn;
        clockwiseFromTargetCompassClippingOffset = clockwiseFromTargetCompassClippingOffsetIn;
        evadeAnimationPairs = evadeAnimationPairsIn;
        impactAnimationPairs = impactAnimationPairsIn;
        heavyImpactAnimationPairs = heavyImpactAnimationPairsIn;
        // Lists are stored by reference, so sharing one list between animations shares any later
        // edits.
        knockoutAnimationPairs = knockoutAnimationPairsIn;
        // Defaults to 0 when omitted.
        hitlocation = hitlocationIn;
    }
}
