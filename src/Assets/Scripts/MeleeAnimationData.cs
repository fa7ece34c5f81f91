/*
 * Builds hard-coded melee attack tables. Each public Load method creates a new
 * List<MeleeAnimation>, adds one record per attack clip and returns the list, so records come back
 * in the order they are added. Every record combines an attack clip name, a float, a meleeSFXType
 * value cast to int, a list of ints, and four reaction lists (evasions, weak damages, heavy
 * damages, knockouts) built just above it from AnimationTimingPair and KnockoutTimingPair entries.
 * The methods share no fields and read no outside state, so they can be called in any order and
 * any number of times, and each call allocates fresh lists. The six methods split the attacks into
 * orthagonal and diagonal sets for unarmed, two-handed and one-handed fighting.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class declares no fields. All of its data lives in locals of the Load methods, so an
/// instance carries no state from one call to the next, and two calls return lists that hold equal
/// values but are separate objects.
/// </summary>
[System.Serializable]
public class MeleeAnimationData : MonoBehaviour {
    /// <summary>
    /// Builds six unarmed records in this order: Left Straight, Left Uppercut, High Round Kick L,
    /// High Round-Kick R, Mid-Round Kick L and Mid Round-Kick R. A caller that indexes the result
    /// gets the position of the matching Add call, so inserting a record in the middle shifts every
    /// later index. Each of the six uses the eight-argument MeleeAnimation form, with no trailing
    /// int and bool.
    /// </summary>
    public List<MeleeAnimation> LoadOrthagonalUnarmedAnimationData()
    {
        // Accumulates the records. Nothing else references it until the return, so the caller
        // takes sole ownership of a list that no later call will touch.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();
        // Evasion entries for the Left Straight. The second argument groups them: four entries
        // carry 0, five carry 2, four carry 3, three carry 4 and five carry 5, for 21 in all, and
        // no entry here uses 1. The same clip name can appear under several groups, for example
        // "Evasions.High Left[Head]" under 0, 2 and 5. Duck and DodgeBack entries pass negative
        // fourth arguments (-0.25, -0.15, -0.1), while the rest pass 0.0.
        List<AnimationTimingPair> evasions = new List<AnimationTimingPair>
        {
                new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.0f, 0.9f, 0),
                new AnimationTimingPair("Evasions.High Left[Head]", 0, false, 0.0f, 1.1f, 0),
                new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
                new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
                new AnimationTimingPair("Evasions.Duck", 2, false, -0.25f, 1.3f, 0),
                new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.15f, 1.167f, 4),
                new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.0f, 1.167f, 6),
                new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
                new AnimationTimingPair("Evasions.High Left[Head]", 2, false, 0.0f, 1.1f, 0),
                new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.1f, 1.167f, 4),
                new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.0f, 1.167f, 6),
                new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
                new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.0f, 1.167f, 0),
                new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
                new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
                new AnimationTimingPair("Evasions.Duck", 4, false, -0.25f, 1.3f, 0),
                new AnimationTimingPair("Evasions.Duck", 5, false, -0.25f, 1.3f, 0),
                new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.0f, 1.167f, 2),
                new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, -0.1f, 1.167f, 4),
                new AnimationTimingPair("Evasions.High Left[Head]", 5, false, 0.0f, 1.1f, 0),
                new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
        };
        // Weak-damage entries for the Left Straight, one for each second-argument value 0, 2, 3, 4
        // and 5. Only the entry for 3 passes true as its third argument. All five share the fourth
        // argument 0.1, which matches the float given to the record at the end of this block.
        List<AnimationTimingPair> weakDamages = new List<AnimationTimingPair>
        {
                new AnimationTimingPair("Impacts.WI Front Up", 0, false, 0.1f, 1.25f, 0),
                new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.1f, 1.25f, 0),
                new AnimationTimingPair("Impacts.WI Front Back", 3, true, 0.1f, 1f, 0),
                new AnimationTimingPair("Impacts.WI Front Back", 4, false, 0.1f, 1f, 0),
                new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.1f, 1f, 0),

        };
        // Heavy-damage entries are written in the order 0, 4, 3, 2, 5 rather than ascending, so
        // any code that walks this list by position sees that order. Entries for 2 and 5 use
        // "Impacts.2HRangedBack" with 0.32 and 1.45. The others use "Impacts.HI Front Back" with
        // 0.24 and 4.262.
        List<AnimationTimingPair> heavyDamages = new List<AnimationTimingPair>
        {
                new AnimationTimingPair("Impacts.HI Front Back", 0, false, 0.24f, 4.262f, 0),
                new AnimationTimingPair("Impacts.HI Front Back", 4, false, 0.24f, 4.262f, 0),
                new AnimationTimingPair("Impacts.HI Front Back", 3, false, 0.24f, 4.262f, 0),
                new AnimationTimingPair("Impacts.2HRangedBack", 2, false, 0.32f, 1.45f, 0),
                new AnimationTimingPair("Impacts.2HRangedBack", 5, false, 0.32f, 1.45f, 0),

        };
        // Knockout entries add the second-argument value 8, which appears only in knockout lists
        // across these tables. The three "KO.2HMeleeKOBack" entries use the seven-argument
        // KnockoutTimingPair form with a trailing true and a sixth argument of {0}. The "KO.Head
        // Upward" entries use six arguments with {4}. Each entry builds its own List<int>, so no
        // two entries share a list instance.
        List<KnockoutTimingPair> knockouts = new List<KnockoutTimingPair>
        { 
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0f,    2, new List<int>{ 4 }),
                new KnockoutTimingPair("KO.Head Upward", 2, false, 0f, 2, new List<int>{ 4 }),
                new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.16f, 3, new List<int>(){0}, true),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0f,    2, new List<int>{ 4 }),
                new KnockoutTimingPair("KO.2HMeleeKOBack", 5, false, 0.16f, 3, new List<int>(){0}, true),
                new KnockoutTimingPair("KO.2HMeleeKOBack", 8, false, 0.16f, 3, new List<int>(){0}, true),
        };
        // Adds the Left Straight record with float 0.1, punch (int 0), an empty int list and the
        // four lists above. Because the lists are passed by reference and are not used again in
        // this method, the record is the only holder of them after the return.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Left Straight[Head]", 0.1f, (int)meleeSFXType.punch, new List<int>(), evasions, weakDamages, heavyDamages, knockouts));
        // Uppercut evasions hold 16 entries. They contain no "High Left[Head]" entries; the group
        // for 4 uses "Evasions.High Right[Head]" with fifth argument 0.8. Most 2HMelee dodges pass
        // -0.15 as the fourth argument, against 0.0 or -0.1 for the same clips in the straight's
        // list.
        List<AnimationTimingPair> evasions_uppercut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, -0.15f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, -0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.15f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, -0.15f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, -0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.15f, 1.167f, 4),
            new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.0f, 0.8f, 0),  
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, -0.15f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 5, false, -0.15f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, -0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, -0.15f, 1.6f, 6),
        };
        // Uses the same clip names and second-argument spread as the straight's weak-damage list,
        // but the entries for 3, 4 and 5 pass 0.08 instead of 0.1, and none passes true as the
        // third argument.
        List<AnimationTimingPair> weakDamages_uppercut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Up", 0, false, 0.1f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.1f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 3, false, 0.08f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 4, false, 0.08f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.08f, 1f, 0),
        };
        // Uses the same clips as the straight's heavy list, each with a fourth argument 0.04
        // lower: 0.2 instead of 0.24 for "HI Front Back", and 0.28 instead of 0.32 for
        // "2HRangedBack".
        List<AnimationTimingPair> heavyDamages_uppercut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Back", 0, false, 0.2f, 4.262f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 2, false, 0.28f, 1.45f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 4, false, 0.2f, 4.262f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 3, false, 0.2f, 4.262f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 5, false, 0.28f, 1.45f, 0),
        };
        // Five knockout entries, all with fourth argument 0.15 and none with second argument 8.
        // The "2HMeleeKOBack" entries for 3 and 5 again use the seven-argument form with {0} and
        // true.
        List<KnockoutTimingPair> knockouts_uppercut = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.15f,    2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.15f,    2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.15f, 3, new List<int>(){0}, true),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.15f,    2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 5, false, 0.15f, 3, new List<int>(){0}, true),
        };
        // Adds the Left Uppercut record with float 0.18 and punch (int 0). Unlike the straight,
        // its float does not equal the fourth argument of its weak-damage entries (0.1 and 0.08).
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Left Uppercut[Head]", 0.18f, (int)meleeSFXType.punch, new List<int>(), evasions_uppercut, weakDamages_uppercut, heavyDamages_uppercut, knockouts_uppercut));
        // 21 evasion entries for the left high round kick. Group 0 has four variants: High Back,
        // SideStep Left, High Left and Duck. Duck entries pass -0.2. Groups 2 and 3 each include a
        // "2HMeleeDuck" whose sixth argument is 2, where the straight's list passed 0 for that
        // clip.
        List<AnimationTimingPair> evasions_highToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.High Left[Head]", 0, false, 0.0f, 1.1f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.2f, 1.3f, 0),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.High Left[Head]", 2, false, 0.0f, 1.1f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.0f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, -0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.0f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, -0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.0f, 0.8f, 0),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.2f, 1.3f, 0),
            new AnimationTimingPair("Evasions.High Left[Head]", 5, false, 0.0f, 1.1f, 0),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.2f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, -0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
        };
        // Side-left weak impacts. The entry for 2 uses "Impacts.1HMeleeImpactLeft" with 0.27 and
        // 1.5. The entries for 0, 3, 4 and 5 use "WI Side Left" with 0.24 and 1.4, and only the
        // entry for 3 passes true.
        List<AnimationTimingPair> weakDamages_highToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.24f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.27f, 1.5f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, true, 0.24f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.24f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, false, 0.24f, 1.4f, 0),
        };
        // Every heavy entry is "Impacts.HI Side Left" with fifth argument 3.428 and sixth argument
        // 6. The fourth argument is 0.82 for all groups except 3, which passes 0.1.
        List<AnimationTimingPair> heavyDamages_highToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.82f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.82f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 3, false, 0.1f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.82f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 5, false, 0.82f, 3.428f, 6),
        };
        // Five "KO.Head LeftTwist" entries with {6}, one for each of 0, 2, 3, 4 and 5, plus a
        // seven-argument "KO.2HMeleeKOBack" entry for 8 with fourth argument 0.75, {0} and true.
        List<KnockoutTimingPair> knockouts_highToLeft = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0f,    1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0f,    1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 3, false, 0f,    1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0f,    1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0f,    1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   8, false, 0.75f, 3, new List<int>(){0}, true),
        };
        // Adds the High Round Kick L record with kick (int 1). Its float, 0.24, equals the fourth
        // argument of the "WI Side Left" weak entries above.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.High Round Kick[Head]L", 0.24f, (int)meleeSFXType.kick, new List<int>(), evasions_highToLeft, weakDamages_highToLeft, heavyDamages_highToLeft, knockouts_highToLeft));

        // Eleven evasion entries, all of them right, duck or back variants; no entry in this list
        // moves left. The 2HMeleeDodgeRight entries pass +0.15 as the fourth argument while the
        // 2HMeleeDodgeBack entries pass -0.15.
        List<AnimationTimingPair> evasions_highToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 0, false, 0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.15f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.15f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.15f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, -0.15f, 1.167f, 4),
        };

        // Weak impacts for the right high kick. Entries for 3, 4 and 5 all pass true as the third
        // argument. The entry for 2 uses "1HMeleeImpactRight" with 0.67 and 1.033, unlike the 0.42
        // and 1.3 of the other groups.
        List<AnimationTimingPair> weakDamages_highToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.42f, 1.3f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.67f, 1.033f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, true, 0.42f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, true, 0.42f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, true, 0.42f, 1.3f, 0)
        };
        // All heavy entries use "Impacts.HI Side Right" with 0.5, 3.785 and sixth argument 2. Only
        // the entry for 3 passes true.
        List<AnimationTimingPair> heavyDamage_highToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.5f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.5f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 3, true, 0.5f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.5f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.5f, 3.785f, 2),
        };
        // Holds two entries whose second argument is 5, "KO.Head RightTwist" and a seven-argument
        // "KO.2HMeleeKOBack", and none with 8. The RightTwist entries for 3 and 5 pass true as the
        // third argument and all pass {2}.
        List<KnockoutTimingPair> knockouts_highToRight = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head RightTwist", 0, false, 0.4f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 2, false, 0.4f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 3, true,  0.4f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 4, false, 0.4f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 5, true,  0.4f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   5, false,  0.3f, 3,   new List<int>{ 0 }, true),
        };
        // Adds the High Round-Kick R record with kick. Its float, 0.42, equals the fourth argument
        // shared by the weak entries for 0, 3, 4 and 5.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.High Round-Kick[Head]R", 0.42f, (int)meleeSFXType.kick, new List<int>(), evasions_highToRight, weakDamages_highToRight, heavyDamage_highToRight, knockouts_highToRight));

        // Twelve evasion entries with no High or Duck clips. Group 4 has only the two SideSteps;
        // groups 2, 3 and 5 use 2HMelee clips, with -0.1 on DodgeRight and 2HMeleeDuck.
        List<AnimationTimingPair> evasions_midToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, -0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, -0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, -0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, -0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 5, false, -0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, -0.1f, 1.167f, 2),
        };
        // Gut and chest weak impacts. Groups 0 and 4 use "WI Mid Back[Gut]" with 1.0. Groups 2 and
        // 3 use "WI Mid Back[Chest]" with 1.15. Group 5 uses "WI Front Back" with a later fourth
        // argument of 0.32.
        List<AnimationTimingPair> weakDamages_midToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Mid Back[Gut]", 0, false, 0.2f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Chest]", 2, false, 0.2f, 1.15f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Chest]", 3, false, 0.2f, 1.15f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Gut]", 4, false, 0.2f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.32f, 1f, 0)
        };
        // Five identical heavy entries apart from the second argument: "Impacts.HI Mid Back[Gut]"
        // with 0.2, 4.262 and sixth argument 4, written in the order 0, 2, 4, 3, 5.
        List<AnimationTimingPair> heavyDamages_midToLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 0, false, 0.2f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 2, false, 0.2f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 4, false, 0.2f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 3, false, 0.2f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 5, false, 0.2f, 4.262f, 4)
        };
        // Passed as the knockout list of the Mid-Round Kick[Gut]L record below. It holds
        // "KO.Stomach RightTwist" with 0.2, 1.75 and {6} for each of 0, 2, 3, 4 and 5, and has no
        // entry for 8.
        List<KnockoutTimingPair> knockouts_midToRight = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Stomach RightTwist", 0, false, 0.2f, 1.75f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Stomach RightTwist", 2, false, 0.2f, 1.75f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Stomach RightTwist", 3, false, 0.2f, 1.75f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Stomach RightTwist", 4, false, 0.2f, 1.75f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Stomach RightTwist", 5, false, 0.2f, 1.75f, new List<int>{ 6 }),
        };

        // Adds the Mid-Round Kick[Gut]L record with float 0.275 and kick. Its four lists are the
        // ones defined since the previous Add.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Mid-Round Kick[Gut]L", 0.275f, (int)meleeSFXType.kick, new List<int>(), evasions_midToLeft, weakDamages_midToLeft, heavyDamages_midToLeft, knockouts_midToRight));

        // Groups 0 and 4 hold the same two entries: SideStep Right with 0.3 and 1.35, and Duck
        // with 0 and 1.633. The Duck fifth argument of 1.633 differs from the 1.3 most other Duck
        // entries pass.
        List<AnimationTimingPair> evasions_midToRightHigh = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.3f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 0, false, 0f, 1.633f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.3f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0f, 1.633f, 0),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0f, 1.633f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.1f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.2f, 1.167f, 4)
        };
        // Follows the right high kick's weak list in shape, but with 0.35 and 1.467, a
        // "1HMeleeImpactRight" entry for 2 at 0.6, and true only on the entry for 3.
        List<AnimationTimingPair> weakDamages_midToRightHigh = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.35f, 1.467f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.6f, 1.033f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, true, 0.35f, 1.467f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.35f, 1.467f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, false, 0.35f, 1.467f, 0)
        };
        // The values match the heavy list of the right high kick exactly, except that no entry
        // passes true as the third argument.
        List<AnimationTimingPair> heavyDamages_midToRightHigh = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.5f,   3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.5f,   3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 3, false, 0.5f,   3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.5f,   3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.5f,   3.785f, 2)
        };

        // Five "KO.Stomach LeftTwist" entries with 0.5, 3.0 and {2}, one per second-argument value
        // 0, 2, 3, 4 and 5.
        List<KnockoutTimingPair> knockoutsMidToRightChange = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Stomach LeftTwist", 0, false, 0.5f, 3.0f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 2, false, 0.5f, 3.0f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 3, false, 0.5f, 3.0f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 4, false, 0.5f, 3.0f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 5, false, 0.5f, 3.0f, new List<int>{ 2 }),
        };

        // Adds the Mid Round-Kick[Gut]R record with float 0.55 and kick. Its int list {2} makes it
        // the only unarmed record in this method with a non-empty fourth argument; the other five
        // pass new List<int>().
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Mid Round-Kick[Gut]R", 0.55f, (int)meleeSFXType.kick, new List<int> { 2 }, evasions_midToRightHigh, weakDamages_midToRightHigh, heavyDamages_midToRightHigh, knockoutsMidToRightChange));

        // Returns six records; the caller can modify the list without affecting later calls,
        // because every call builds a new one.
        return meleeAnimationData;
    }
    /// <summary>
    /// Builds three diagonal unarmed records: Spinning Round-Kick, Spin Hook Kick and Right Round
    /// Knee. The first two use the ten-argument MeleeAnimation form with trailing 0 and false; the
    /// knee uses the eight-argument form.
    /// </summary>
    public List<MeleeAnimation> LoadDiagonalUnarmedAnimationData()
    {

        // Starts empty and receives the three records in Add order.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();
        // Sixteen evasion entries, all with fourth arguments of zero or above: 0.0, 0.2, 0.3 or
        // 0.45. Groups 0 and 4 hold the same Duck and SideStep trio, and 2HMeleeDodgeRight passes
        // the largest value, 0.45, in groups 2, 3 and 5.
        List<AnimationTimingPair> evasions_spinKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
        };
        // Weak impacts share the fourth argument 0.58 for groups 0, 3, 4 and 5. Group 3 uses fifth
        // argument 1.467 where 0, 4 and 5 use 1.25, and group 2 uses "1HMeleeImpactRight" with
        // 0.75 and 1.033.
        List<AnimationTimingPair> weakDamages_spinKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.58f, 1.25f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.75f, 1.033f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, false, 0.58f, 1.467f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.58f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, false, 0.58f, 1.25f, 0)
        };
        // All heavy entries are "Impacts.HI Side Right" with 0.78, 3.785 and sixth argument 2.
        List<AnimationTimingPair> heavyDamages_spinKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.78f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.78f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 3, false, 0.78f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.78f, 3.785f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.78f, 3.785f, 2),
        };
        // "KO.Head RightTwist" entries pass 0.55 and 2.25 with {2}. The group-8 "2HMeleeKOBack"
        // entry passes 0.78, 2.98, {2} and true.
        List<KnockoutTimingPair> knockouts_spinKickAbove = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head RightTwist", 0, false, 0.55f, 2.25f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 2, false, 0.55f, 2.25f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 3, false, 0.55f, 2.25f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 4, false, 0.55f, 2.25f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 5, false, 0.55f, 2.25f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   8, false, 0.78f, 2.98f, new List<int>(){2}, true),
        };
        // Adds the Spinning Round-Kick[Head] record with float 0.58, matching its weak-damage
        // fourth argument, followed by the extra arguments 0 and false.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Spinning Round-Kick[Head]", 0.58f, (int)meleeSFXType.kick, new List<int>(), evasions_spinKickAbove, weakDamages_spinKickAbove, heavyDamages_spinKickAbove, knockouts_spinKickAbove, 0, false));
        // Sixteen evasion entries. The group-2 and group-3 "2HMeleeDuck" entries pass sixth
        // argument 2 and fourth argument 0.3, while the dodges in those groups pass 0.25.
        List<AnimationTimingPair> evasions_spinReverseKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.25f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.25f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.3f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.25f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.25f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.3f, 1.167f, 2),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.25f, 1.167f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.25f, 1.167f, 4),
        };
        // Side-left weak impacts with fourth argument 0.7 for groups 0, 3, 4 and 5. Group 2 uses
        // "1HMeleeImpactLeft" with 0.73 and 1.767, and only group 3 passes true.
        List<AnimationTimingPair> weakDamages_spinReverseKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.7f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.73f, 1.767f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, true, 0.7f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.7f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, false, 0.7f, 1.4f, 0)
        };
        // Heavy entries are all "Impacts.HI Side Left" with 0.68, 3.428 and sixth argument 6. The
        // 0.68 is earlier than the 0.7 weak impacts use.
        List<AnimationTimingPair> heavyDamages_spinReverseKickAbove = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.68f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.68f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 3, false, 0.68f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.68f, 3.428f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 5, false, 0.68f, 3.428f, 6),
        };
        // "KO.Head LeftTwist" with 0.7, 2.25 and {6} for groups 0 to 5, plus a group-8
        // "2HMeleeKOBack" at 0.82 with {6} and true.
        List<KnockoutTimingPair> knockouts_spinReverseKickAbove = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0.7f, 2.25f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0.7f, 2.25f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 3, false, 0.7f, 2.25f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0.7f, 2.25f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0.7f, 2.25f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   8, false, 0.82f, 3, new List<int>(){6}, true),
        };
        // Adds the Spin Hook Kick[Head] record with float 0.7 and the trailing 0 and false. The
        // 0.7 equals the fourth argument of the "WI Side Left" weak entries.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Spin Hook Kick[Head]", 0.7f, (int)meleeSFXType.kick, new List<int>(), evasions_spinReverseKickAbove, weakDamages_spinReverseKickAbove, heavyDamages_spinReverseKickAbove, knockouts_spinReverseKickAbove, 0, false));

        // Fourteen evasion entries. Groups 0, 2 and 4 include "High Right[Head]" with 0.9. Groups
        // 2, 3 and 5 use dodges with 0.2, and group 3's DodgeRight passes fifth argument 1.2 where
        // the others pass 1.167.
        List<AnimationTimingPair> evasions_spinRoundhouseBelt = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.High Right[Head]", 0, false, 0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.High Right[Head]", 2, false, 0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.2f, 1.2f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.2f, 1.167f, 4),
        };
        // Groups 0, 2 and 4 use "WI Mid Back[Gut]" at 0.55 and 1.0. Group 3 uses "WI Mid
        // Back[Chest]" with 1.15 and true. Group 5 uses "WI Front Back" with a later 0.67.
        List<AnimationTimingPair> weakDamages_spinRoundhouseBelt = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Mid Back[Gut]", 0, false, 0.55f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Gut]", 2, false, 0.55f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Chest]", 3, true, 0.55f, 1.15f, 0),
            new AnimationTimingPair("Impacts.WI Mid Back[Gut]", 4, false, 0.55f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.67f, 1f, 0)
        };
        // All heavy entries are "Impacts.HI Mid Back[Gut]" with 0.55, 4.262 and sixth argument 4.
        List<AnimationTimingPair> heavyDamages_spinRoundhouseBelt = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 0, false, 0.55f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 2, false, 0.55f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 3, false, 0.55f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 4, false, 0.55f, 4.262f, 4),
            new AnimationTimingPair("Impacts.HI Mid Back[Gut]", 5, false, 0.55f, 4.262f, 4)
        };
        // Groups 0, 2 and 4 use six-argument "KO.Head Upward" entries at 0.44 with {4}. Group 3
        // uses the seven-argument form with an explicit false, while groups 5 and 8 use
        // "KO.2HMeleeKOForward" with true; all three pass 0.58 and {4}.
        List<KnockoutTimingPair> knockouts_spinRoundhouseBelt = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.44f, 2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.44f, 2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.58f, 3, new List<int>(){4}, false),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.44f, 2, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 5, false, 0.58f, 3, new List<int>(){4}, true), 
            new KnockoutTimingPair("KO.2HMeleeKOForward", 8, false, 0.58f, 3, new List<int>(){4}, true),
        };
        
        // Adds the Right Round Knee[Ribs] record with float 0.45 and punch (int 0), using the
        // eight-argument form with an empty int list.
        meleeAnimationData.Add(new MeleeAnimation("Unarmed.Right Round Knee[Ribs]", 0.45f, (int)meleeSFXType.punch, new List<int>(), evasions_spinRoundhouseBelt, weakDamages_spinRoundhouseBelt, heavyDamages_spinRoundhouseBelt, knockouts_spinRoundhouseBelt));
        // Returns the three diagonal unarmed records in Add order.
        return meleeAnimationData;
    }    
    /// <summary>
    /// Builds four two-handed records. Each passes float 0.5, TwoHanded (int 3), the int list {0}
    /// and the eight-argument form: HighLeftSwing, HighRightSwing, UpwardSwing and OverheadSwing.
    /// </summary>
    public List<MeleeAnimation> LoadOrthagonalTwoHandedMeleeAnimations()
    {
        // Filled by four Add calls and returned as-is.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();

        // Sixteen evasion entries with no left-moving clips. The High Back and High Right entries
        // pass 0.05, the Duck entries pass -0.15, and 2HMeleeDuck passes 0.1; every other entry
        // passes 0.0.
        List<AnimationTimingPair> evasions_TwoHAttack_HighSwingLeft = new List<AnimationTimingPair>
        {
                new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.05f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
                new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0f, 1.167f, 4),
                new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.05f, 0.9f, 0),
                new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.0f, 1.167f, 4),
                new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.05f, 0.8f, 0),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.0f, 1.167f, 4),
        };
        // Side-left weak impacts written in the order 0, 2, 4, 3, 5. Group 2 uses
        // "1HMeleeImpactLeft" with 0.45 and 1.8; the others use 0.3 and 1.4.
        List<AnimationTimingPair> weakDamages_TwoHAttack_HighSwingLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.45f, 1.8f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, false, 0.3f, 1.4f, 0)
        };
        // Every heavy entry is "HI Side Left" with 3.8 and sixth argument 6. Groups 0, 2 and 4
        // pass 0.3 while groups 3 and 5 pass 0.2.
        List<AnimationTimingPair> heavyDamages_TwoHAttack_HighSwingLeft = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 3, false, 0.2f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 5, false, 0.2f, 3.8f, 6)
        };
        // "KO.Head LeftTwist" at 0.3 and 1.7 with {6} for each group from 0 to 5, plus a group-8
        // "2HMeleeKOBack" at 0.4 with {6} and true.
        List<KnockoutTimingPair> knockouts_TwoHAttack_HighSwingLeft = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0.3f, 1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0.3f, 1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0.3f, 1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 3, false, 0.3f, 1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0.3f, 1.7f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   8, false, 0.4f, 3, new List<int>(){6}, true),
        };
        // Adds "2HMelee.2HMeleeHighLeftSwing" with float 0.5 and TwoHanded cast to int 3.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeHighLeftSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_TwoHAttack_HighSwingLeft, weakDamages_TwoHAttack_HighSwingLeft, heavyDamages_TwoHAttack_HighSwingLeft, knockouts_TwoHAttack_HighSwingLeft));
                        
        // Fifteen evasion entries with no left-moving clips. 2HMeleeDodgeRight passes 0.45 in
        // groups 2, 3 and 5, and the Duck entries for 4 and 5 pass fifth argument 1.633 where
        // group 0 passes 1.3.
        List<AnimationTimingPair> evasions_LthroughToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.1f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.05f, 0.8f, 0),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.15f, 1.633f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.15f, 1.633f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.45f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.2f, 1.167f, 4),
            
       };
        // Side-right weak impacts at 0.3 and 1.3. Group 2 uses "1HMeleeImpactRight" with 0.47 and
        // 1.1.
        List<AnimationTimingPair> weakDamages_LthroughToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.47f, 1.1f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, false, 0.3f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, false, 0.3f, 1.3f, 0)
        };
        // Heavy entries mirror the high-left swing's with "HI Side Right" and sixth argument 2,
        // all at 0.3 and 3.8; only group 3 passes true.
        List<AnimationTimingPair> heavyDamages_LthroughToRight = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.3f, 3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.3f, 3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.3f, 3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 3, true, 0.3f, 3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.3f, 3.8f, 2)
        };
        // "KO.Head RightTwist" entries at 0.3 and 1.7 with {2}, plus a group-8 "2HMeleeKOBack" at
        // 0.4 with {2} and true.
        List<KnockoutTimingPair> knockouts_LthroughToRight = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head RightTwist", 0, false, 0.3f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 2, false, 0.3f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 4, false, 0.3f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 3, false, 0.3f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 5, false, 0.3f, 1.7f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",   8, false, 0.4f, 3, new List<int>(){2}, true)
        };

        // Adds "2HMelee.2HMeleeHighRightSwing" with the same float, sound type and int list as the
        // left swing.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeHighRightSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_LthroughToRight, weakDamages_LthroughToRight, heavyDamages_LthroughToRight, knockouts_LthroughToRight));

        // Ten evasion entries, with group 3 written before group 2. Only SideStep clips appear for
        // 0 and 4, and only the 2HMelee right and back dodges for 2, 3 and 5, with -0.1 on the
        // back dodge.
        List<AnimationTimingPair> evasions_BtoRHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, -0.1f, 1.167f, 4),
        };
        // Groups 0 and 2 use "WI Front Up" at 0.15 and 1.3. Groups 3, 4 and 5 use "WI Front Back"
        // at 0.2 and 1.0, and all three pass true as the third argument.
        List<AnimationTimingPair> weakDamages_BtoRHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Up", 0, false, 0.15f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.15f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 4, true, 0.2f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 3, true, 0.2f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, true, 0.2f, 1f, 0),
        };
        // Groups 0 and 4 use "HI Front Up" with fourth argument 0, group 2 uses "HI Front Back",
        // group 3 passes true, and group 5 uses "2HRangedBack" with 1.45 and true.
        List<AnimationTimingPair> heavyDamages_BtoRHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Up", 0, false, 0f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 4, false, 0f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 2, false, 0.2f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 3, true, 0.2f, 3.8f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 5, true, 0.2f, 1.45f, 0)
        };
        // Groups 0, 2 and 4 use "KO.Head Upward" at 0.2 and 1.95 with {4}. Groups 3, 5 and 8 use
        // "KO.2HMeleeKOForward" at 0.35 and 2.98, each with {4} and true.
        List<KnockoutTimingPair> knockouts_BtoRHand = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.2f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.2f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.2f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 3, false, 0.35f, 2.98f, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 5, false, 0.35f, 2.98f, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 8, false, 0.35f, 2.98f, new List<int>(){4}, true),
        };
        // Adds "2HMelee.2HMeleeUpwardSwing". The diagonal two-handed method adds a record under
        // the same clip name with different lists, so the name alone does not identify one record
        // across both results.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeUpwardSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_BtoRHand, weakDamages_BtoRHand, heavyDamages_BtoRHand, knockouts_BtoRHand));

        // Eight evasion entries, every one with fourth argument 0.0. Groups 0 and 4 hold the two
        // SideSteps, groups 2 and 3 hold only 2HMeleeDodgeRight, and group 5 mixes a SideStep Left
        // with 2HMeleeDodgeRight.
        List<AnimationTimingPair> evasions_OverheadHandSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.0f, 1.167f, 2)
        };
        
        // Groups 0, 3, 4 and 5 use "WI Front Back" at 0.275 and 1.3. Group 2 uses "WI Front Up" at
        // 0.3 and 1.0.
        List<AnimationTimingPair> weakDamages_OverheadHandSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Back", 0, false, 0.275f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.3f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 4, false, 0.275f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 3, false, 0.275f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.275f, 1.3f, 0)

        };
        // Group 2 switches to "HI Front Up" and group 5 to "2HRangedBack" with 1.45 and true. The
        // rest use "HI Front Back" at 0.25 and 4.2.
        List<AnimationTimingPair> heavyDamages_OverheadHandSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Back", 0, false, 0.25f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 2, false, 0.25f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 4, false, 0.25f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 3, false, 0.25f, 4.2f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 5, true, 0.25f, 1.45f, 0)
        };
        
        // Groups 0, 2 and 4 use "KO.Head Upward" at 0.4 and 1.95. Groups 3, 5 and 8 use
        // seven-argument "KO.2HMeleeKOBack" entries with {4} and true. The 3f on the group-8 entry
        // is the same value as the integer 3 in the other two.
        List<KnockoutTimingPair> knockouts_OverheadHandSwing = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.4f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.4f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.4f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.4f, 3, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 5, false, 0.4f, 3, new List<int>(){4}, true),

            new KnockoutTimingPair("KO.2HMeleeKOBack", 8, false, 0.4f, 3f, new List<int>(){4}, true),
        };
        // Adds "2HMelee.2HMeleeOverheadSwing". As with the upward swing, the diagonal method
        // reuses this clip name for a record with different values.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeOverheadSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_OverheadHandSwing, weakDamages_OverheadHandSwing, heavyDamages_OverheadHandSwing, knockouts_OverheadHandSwing));

        // Returns the four orthagonal two-handed records in Add order.
        return meleeAnimationData;
    }
    /// <summary>
    /// Builds four diagonal two-handed records with float 0.5, TwoHanded and {0}. The first and
    /// last reuse the orthagonal clip names UpwardSwing and OverheadSwing with eight arguments,
    /// while the middle two, HighLeftSwing2 and HighRightSwing2, add the trailing 0 and false.
    /// </summary>
    public List<MeleeAnimation> LoadDiagonalTwoHandedMeleeAnimations()
    {

        // Starts empty and receives the four records in Add order.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();

        // Eighteen evasion entries. Duck passes -0.25, the 2HMelee dodges pass -0.2, and High Back
        // and the SideSteps pass 0.0. Group 5's SideStep Left uses fifth argument 1.785 where
        // groups 0 and 4 use 1.6.
        List<AnimationTimingPair> evasions_LHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.25f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, -0.2f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, -0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, -0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, -0.2f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, -0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, -0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.25f, 1.633f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.25f, 1.633f, 0),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.785f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, -0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, -0.2f, 1.167f, 2),
        };
        // Groups 0, 2 and 4 use "WI Front Up" at 0.15 and 1.3. Groups 3 and 5 use "WI Front Back"
        // at 0.15 and 1.0, and only group 5 passes true.
        List<AnimationTimingPair> weakDamages_LHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Up", 0, false, 0.15f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.15f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 4, false, 0.15f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 3, false, 0.15f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, true, 0.15f, 1f, 0),
        };
        // Every heavy entry passes 0.15 and 3.8, including the group-5 "2HRangedBack" entry.
        // Groups 3 and 5 pass true.
        List<AnimationTimingPair> heavyDamages_LHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Up", 0, false, 0.15f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 2, false, 0.15f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 4, false, 0.15f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 3, true, 0.15f, 3.8f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 5, true, 0.15f, 3.8f, 0)
        };
        // Same layout as the orthagonal upward swing's knockouts: "KO.Head Upward" for 0, 2 and 4
        // at 0.25, and "KO.2HMeleeKOForward" for 3, 5 and 8 at 0.3 with {4} and true.
        List<KnockoutTimingPair> knockouts_LHand = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 3, false, 0.3f, 3, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 5, false, 0.3f, 3, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOForward", 8, false, 0.3f, 3, new List<int>(){4}, true),
        };
        // Adds a record named "2HMelee.2HMeleeUpwardSwing" built from the LHand lists; its values
        // differ from the orthagonal record of the same name.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeUpwardSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_LHand, weakDamages_LHand, heavyDamages_LHand, knockouts_LHand));

        // Fifteen evasion entries. High Back appears for groups 0 and 2, High Right for 4, Duck
        // passes -0.15, and group 5's Duck uses fifth argument 1.633.
        List<AnimationTimingPair> evasions_HighLeftSwingOut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.0f, 0.8f, 0),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.15f, 1.633f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 5, false, 0.0f, 1.35f, 2),
        };
        // Side-left weak impacts written in the order 0, 2, 4, 3, 5. Groups 3 and 5 pass true, and
        // group 2 uses "1HMeleeImpactLeft" with 0.45 and 1.5.
        List<AnimationTimingPair> weakDamages_HighLeftSwingOut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.45f, 1.5f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, true, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, true, 0.3f, 1.4f, 0)
        };
        // Every heavy entry is "HI Side Left" at 0.3 and 3.8 with sixth argument 6; groups 3 and 5
        // pass true.
        List<AnimationTimingPair> heavyDamages_HighLeftSwingOut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 3, true, 0.3f, 3.8f, 6),
            new AnimationTimingPair("Impacts.HI Side Left", 5, true, 0.3f, 3.8f, 6)
        };
        // "KO.Head LeftTwist" at 0.3 and 1.8 with {6} for groups 0 to 5, plus a group-8
        // "KO.2HMeleeKOForward" at 0.4 with {6} and true.
        List<KnockoutTimingPair> knockouts_HighLeftSwingOut = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0.3f, 1.8f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0.3f, 1.8f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0.3f, 1.8f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 3, false, 0.3f, 1.8f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0.3f, 1.8f, new List<int>{ 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOForward",     8, false, 0.4f, 3, new List<int>(){6}, true)
        };
        // Adds "2HMelee.2HMeleeHighLeftSwing2" with the ten-argument form ending in 0 and false.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeHighLeftSwing2", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_HighLeftSwingOut, weakDamages_HighLeftSwingOut, heavyDamages_HighLeftSwingOut, knockouts_HighLeftSwingOut, 0, false));

        // Twenty-one evasion entries, the largest list in this method. Groups 2 and 3 each have
        // four 2HMelee variants, including a DodgeLeft at 0.15 and a DodgeRight at -0.05.
        List<AnimationTimingPair> evasions_HighRightSwingOut = new List<AnimationTimingPair>
        {
                new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.0f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
                new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.0f, 0.9f, 0),
                new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, -0.05f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.15f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.0f, 1.167f, 4),
                new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, -0.05f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.15f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.0f, 1.167f, 4),
                new AnimationTimingPair("Evasions.High Right[Head]", 4, false, 0.0f, 0.8f, 0),
            new AnimationTimingPair("Evasions.Duck", 4, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.Duck", 5, false, -0.15f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, -0.05f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.0f, 1.167f, 4),
            
        };
        // Side-right weak impacts at 0.3 and 1.4, with group 2 using "1HMeleeImpactRight" at 0.47
        // and 1.1; groups 3 and 5 pass true.
        List<AnimationTimingPair> weakDamages_HighRightSwingOut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.30f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.47f, 1.1f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, true, 0.3f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, true, 0.3f, 1.4f, 0),
                       
        };
        // Every heavy entry is "HI Side Right" at 0.3 and 3.8 with sixth argument 2; groups 3 and
        // 5 pass true.
        List<AnimationTimingPair> heavyDamages_HighRightSwingOut = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.3f,   3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.3f,  3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.3f,   3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 3, true,  0.3f,   3.8f, 2),
            new AnimationTimingPair("Impacts.HI Side Right", 5, true,  0.3f,   3.8f, 2),
                        
        };
        // "KO.Head RightTwist" at 0.3 and 1.8 with {2} for groups 0 to 5, plus a group-8 entry
        // "KO.2HKOForward" at 0.4 with {2} and true.
        List<KnockoutTimingPair> knockouts_HighRightSwingOut = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head RightTwist", 0, false, 0.3f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 2, false, 0.3f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 4, false, 0.3f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 3, false, 0.3f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head RightTwist", 5, false, 0.3f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.2HKOForward", 8, false,   0.4f, 3,   new List<int>{ 2 }, true),
            
        };
        // Adds "2HMelee.2HMeleeHighRightSwing2" with the ten-argument form ending in 0 and false.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeHighRightSwing2", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_HighRightSwingOut, weakDamages_HighRightSwingOut, heavyDamages_HighRightSwingOut, knockouts_HighRightSwingOut, 0, false));
        // Eleven evasion entries, all with fourth argument 0.0. Groups 0 and 4 hold both
        // SideSteps, and groups 2, 3 and 5 hold the right and back 2HMelee dodges, with group 5
        // adding a SideStep Left.
        List<AnimationTimingPair> evasions_BtoLLHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.0f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.0f, 1.6f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.0f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.0f, 1.167f, 4),
        };
        // Uses the same clips and fourth arguments as the orthagonal overhead swing's weak list,
        // but with fifth argument 1.0 for "WI Front Back" and 1.25 for "WI Front Up".
        List<AnimationTimingPair> weakDamages_BtoLLHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Back", 0, false, 0.275f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.3f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 4, false, 0.275f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 3, false, 0.275f, 1f, 0),
            new AnimationTimingPair("Impacts.WI Front Back", 5, false, 0.275f, 1f, 0)            
        };
        // Like the orthagonal overhead heavy list, except that groups 0, 3 and 4 pass 0.275, and
        // the group-5 "2HRangedBack" entry passes 4.2 and no true.
        List<AnimationTimingPair> heavyDamages_BtoLLHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Back", 0, false, 0.275f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 2, false, 0.25f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 4, false, 0.275f, 4.2f, 0),
            new AnimationTimingPair("Impacts.HI Front Back", 3, false, 0.275f, 4.2f, 0),
            new AnimationTimingPair("Impacts.2HRangedBack", 5, false, 0.25f, 4.2f, 0)
        };
        // Same values as the orthagonal overhead swing's knockouts, built as separate list
        // objects, so editing one does not change the other.
        List<KnockoutTimingPair> knockouts_BtoLLHand = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.25f, 1.95f, new List<int>{ 4 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.4f, 3, new List<int>(){4}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 5, false, 0.4f, 3, new List<int>(){4}, true),

            new KnockoutTimingPair("KO.2HMeleeKOBack", 8, false, 0.4f, 3f, new List<int>(){4}, true),
        };
        // Adds a second record named "2HMelee.2HMeleeOverheadSwing", built from the BtoLLHand
        // lists.
        meleeAnimationData.Add(new MeleeAnimation("2HMelee.2HMeleeOverheadSwing", 0.5f, (int)meleeSFXType.TwoHanded, new List<int> { 0 }, evasions_BtoLLHand, weakDamages_BtoLLHand, heavyDamages_BtoLLHand, knockouts_BtoLLHand));

        // Returns the four diagonal two-handed records in Add order.
        return meleeAnimationData;
    }
    /// <summary>
    /// Builds three one-handed records, each with OneHanded (int 2), {0} and the ten-argument form:
    /// "1HMeleeComboAttack" with 1 and false, DownSwing with 1 and true, and 360High with 0 and
    /// false.
    /// </summary>
    public List<MeleeAnimation> LoadOrtagonalOneHandedMeleeAnimationData()
    {
        // Filled by three Add calls and returned as-is.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();
        
        // Seventeen evasion entries. "Mid Back[Gut]" appears in groups 0, 2, 4 and 5 with fourth
        // argument 0.45; its fifth argument is 1.75 in group 0 and 1.0 elsewhere.
        // 2HMeleeDodgeRight passes 0.3 in group 2 and 0.4 in groups 3 and 5.
        List<AnimationTimingPair> evasions_L360HE = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.25f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Mid Back[Gut]", 0, false, 0.45f, 1.75f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.3f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.3f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Mid Back[Gut]", 2, false, 0.45f, 1f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.0f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.4f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.3f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.25f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Mid Back[Gut]", 4, false, 0.45f, 1f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.0f, 1.3f, 0),
            new AnimationTimingPair("Evasions.Mid Back[Gut]", 5, false, 0.45f, 1f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 5, false, 0.4f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.3f, 1.167f, 4),
        };
        
        // Side-right weak impacts written in the order 0, 2, 3, 5, 4. Group 2 uses
        // "1HMeleeImpactRight" with 0.75 and 1.1; the others use 0.4 and 1.25.
        List<AnimationTimingPair> weakDamages_L360HE = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.4f, 1.25f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.75f, 1.1f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, false, 0.4f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, false, 0.4f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.4f, 1.25f, 0)
        };
        // Heavy entries are "HI Side Right" at 0.8 and 3.7 with sixth argument 0, where the
        // two-handed side-right heavy entries pass 2.
        List<AnimationTimingPair> heavyDamages_L360HE = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.8f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.8f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 3, false, 0.8f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.8f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.8f, 3.7f, 0)
        };
        // Five "KO.Stomach LeftTwist" entries at 0.65 and 1.8 with {2}; this list has no group-8
        // entry.
        List<KnockoutTimingPair> knockouts_L360HE = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Stomach LeftTwist", 0, false, 0.65f, 1.8f, new List<int> { 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 2, false, 0.65f, 1.8f, new List<int> { 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 3, false, 0.65f, 1.8f, new List<int> { 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 5, false, 0.65f, 1.8f, new List<int> { 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 4, false, 0.65f, 1.8f, new List<int> { 2 }),
        };
        // Adds "1HMeleeComboAttack" with float 0.5, OneHanded and trailing 1 and false.
        meleeAnimationData.Add(new MeleeAnimation("1HMeleeComboAttack", 0.5f, (int)meleeSFXType.OneHanded, new List<int> { 0 }, evasions_L360HE, weakDamages_L360HE, heavyDamages_L360HE, knockouts_L360HE, 1, false));

        // Sixteen evasion entries. All High and SideStep entries pass 0.25, "Mid Back[Gut]"
        // appears only in group 4, and group 5 uses a "SideStep Right2" clip with 1.6.
        List<AnimationTimingPair> evasions_DownSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Left[Head]", 0, false, 0.25f, 1.15f, 0),
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.25f, 1f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.25f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.25f, 1.6f, 2),
            new AnimationTimingPair("Evasions.High Left[Head]", 2, false, 0.25f, 1.15f, 0),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.25f, 1f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.3f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.3f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right", 4, false, 0.25f, 1.35f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.25f, 1.6f, 2),
            new AnimationTimingPair("Evasions.Mid Back[Gut]", 4, false, 0.45f, 1f, 2),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.25f, 1.6f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Right2", 5, false, 0.25f, 1.6f, 2),
        };
        // Side-right weak impacts at 0.35 and 1.3, with group 2 using "1HMeleeImpactRight" at 0.53
        // and 1.47.
        List<AnimationTimingPair> weakDamages_DownSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Right", 0, false, 0.35f, 1.3f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactRight", 2, false, 0.53f, 1.47f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, false, 0.35f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 5, false, 0.35f, 1.3f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.35f, 1.3f, 0)
        };
        // Heavy entries split by group: 0 and 2 pass 0.54, while 3, 4 and 5 pass 0.7, all with 3.7
        // and sixth argument 0.
        List<AnimationTimingPair> heavyDamages_DownSwing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Right", 0, false, 0.54f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.54f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 3, false, 0.7f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 5, false, 0.7f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.7f, 3.7f, 0)
        };
        // Five "KO.Stomach LeftTwist" entries at 0.5 and 1.8 with {2}, and no group-8 entry.
        List<KnockoutTimingPair> knockouts_DownSwing = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Stomach LeftTwist", 0, false, 0.5f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 2, false, 0.5f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 3, false, 0.5f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 5, false, 0.5f, 1.8f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Stomach LeftTwist", 4, false, 0.5f, 1.8f, new List<int>{ 2 }),
        };
        // Adds "1HMelee.1HMeleeDownSwing" with float 0.4 and trailing 1 and true.
        meleeAnimationData.Add(new MeleeAnimation("1HMelee.1HMeleeDownSwing", 0.4f, (int)meleeSFXType.OneHanded, new List<int> { 0 }, evasions_DownSwing, weakDamages_DownSwing, heavyDamages_DownSwing, knockouts_DownSwing, 1, true));

        // Seventeen evasion entries. Groups 2 and 3 hold the same four 2HMelee entries, and groups
        // 4 and 5 use "SideStep Right2" with 0.4 and 0.3. The same values are repeated later for
        // the BtoFHand record.
        List<AnimationTimingPair> evasions_360High = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.3f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.3f, 1.35f, 2),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.3f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.1f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.1f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right2", 4, false, 0.4f, 1.6f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.4f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right2", 5, false, 0.3f, 1.6f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.1f, 1.167f, 4),
        };
        // Side-left weak impacts written in the order 0, 2, 5, 4, 3, at 0.4 and 1.4; group 2 uses
        // "1HMeleeImpactLeft" with 0.6 and 1.5.
        List<AnimationTimingPair> weakDamages_360High = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.6f, 1.5f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, false, 0.4f, 1.4f, 0)
        };
        // Heavy entries are "HI Side Left" at 0.63 and 3.8 with sixth argument 0.
        List<AnimationTimingPair> heavyDamages_360High = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 5, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 3, false, 0.63f, 3.8f, 0)
        };
        // "KO.Head LeftTwist" entries cover groups 0, 2, 5 and 4, while group 3 and group 8 use
        // seven-argument "2HMeleeKOBack" entries at 0.5 with {6} and true.
        List<KnockoutTimingPair> knockouts_360High = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",  3, false, 0.5f, 3, new List<int>(){6}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack",  8, false, 0.5f, 3, new List<int>(){6}, true),
        };
        // Adds "1HMelee.1HMelee360High" with float 0.55 and trailing 0 and false.
        meleeAnimationData.Add(new MeleeAnimation("1HMelee.1HMelee360High", 0.55f, (int)meleeSFXType.OneHanded, new List<int> { 0 }, evasions_360High, weakDamages_360High, heavyDamages_360High, knockouts_360High, 0, false));
        // Returns the three orthagonal one-handed records in Add order.
        return meleeAnimationData;
    }
    /// <summary>
    /// Builds two diagonal one-handed records, both with OneHanded and {0}: UpwardSwing with
    /// trailing 1 and true, and a record named 1HMelee360High whose arguments and lists hold the
    /// same values as the orthagonal one.
    /// </summary>
    public List<MeleeAnimation> LoadDiagonalOneHandedMeleeAnimationData()
    {
        // Starts empty and receives the two records in Add order.
        List<MeleeAnimation> meleeAnimationData = new List<MeleeAnimation>();
        // Twenty-two evasion entries. Group 0 has five variants, including High Right at 0.3 and
        // High Back at 0.4. Groups 2 and 3 share four 2HMelee entries at 0.2, and groups 4 and 5
        // use "SideStep Right2" at 0.35 and 0.45.
        List<AnimationTimingPair> evasions_Upwardswing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.SideStep Left", 0, false, 0.2f, 1.6f, 2),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.45f, 1.35f, 2),
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.High Right[Head]", 0, false, 0.3f, 0.8f, 0),
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.4f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.2f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.High Right[Head]", 2, false, 0.3f, 0.8f, 0),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.4f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.2f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.2f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.2f, 1.167f, 4),
            new AnimationTimingPair("Evasions.SideStep Left", 4, false, 0.2f, 1.6f, 2),
            new AnimationTimingPair("Evasions.SideStep Right2", 4, false, 0.35f, 1.6f, 2),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Left", 5, false, 0.2f, 1.6f, 2),
            new AnimationTimingPair("Evasions.SideStep Right2", 5, false, 0.45f, 1.6f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.2f, 1.167f, 4),
        };
        // Groups 0, 2 and 5 use "WI Front Up" at 0.6 and 1.4, while groups 3 and 4 use "WI Side
        // Right" at 0.75 and 1.25.
        List<AnimationTimingPair> weakDamages_Upwardswing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Front Up", 0, false, 0.6f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 2, false, 0.6f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Front Up", 5, false, 0.6f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 3, false, 0.75f, 1.25f, 0),
            new AnimationTimingPair("Impacts.WI Side Right", 4, false, 0.75f, 1.25f, 0)
        };
        // Groups 0 and 5 use "HI Front Up" at 0.75 and 4.4. Groups 2, 3 and 4 use "HI Side Right"
        // at 0.95 and 3.7. The split differs from the weak list, where group 2 was a front impact.
        List<AnimationTimingPair> heavyDamages_Upwardswing = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Front Up", 0, false, 0.75f, 4.4f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 2, false, 0.95f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Front Up", 5, false, 0.75f, 4.4f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 3, false, 0.95f, 3.7f, 0),
            new AnimationTimingPair("Impacts.HI Side Right", 4, false, 0.95f, 3.7f, 0)
        };
        // "KO.Head Upward" for groups 0, 2 and 4 and seven-argument "KO.2HMeleeKOBack" for groups
        // 3, 5 and 8; every entry passes {2}.
        List<KnockoutTimingPair> knockouts_Upwardswing = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head Upward", 0, false, 0.5f, 1.95f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head Upward", 2, false, 0.5f, 1.95f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.Head Upward", 4, false, 0.5f, 1.95f, new List<int>{ 2 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 3, false, 0.4f, 3, new List<int>(){2}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 5, false, 0.4f, 3, new List<int>(){2}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack", 8, false, 0.4f, 3, new List<int>(){2}, true),
        };
        // Adds "1HMelee.1HMeleeUpwardSwing" with float 0.6 and trailing 1 and true. The 0.6 equals
        // the fourth argument of its "WI Front Up" weak entries.
        meleeAnimationData.Add(new MeleeAnimation("1HMelee.1HMeleeUpwardSwing", 0.6f, (int)meleeSFXType.OneHanded, new List<int> { 0 }, evasions_Upwardswing, weakDamages_Upwardswing, heavyDamages_Upwardswing, knockouts_Upwardswing, 1, true));

        // Holds the same seventeen entries as the orthagonal 360High evasions, built as new
        // objects, so a change made to only one of them makes the two same-named records diverge.
        List<AnimationTimingPair> evasions_BtoFHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Evasions.High Back[Head]", 0, false, 0.3f, 0.9f, 0),
            new AnimationTimingPair("Evasions.Duck", 0, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right", 0, false, 0.3f, 1.35f, 2),
            new AnimationTimingPair("Evasions.High Back[Head]", 2, false, 0.3f, 0.9f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 2, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 2, false, 0.1f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 2, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 2, false, 0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.2HMeleeDuck", 3, false, 0.1f, 1.167f, 0),
            new AnimationTimingPair("Evasions.2HMeleeDodgeLeft", 3, false, 0.1f, 1.167f, 6),
            new AnimationTimingPair("Evasions.2HMeleeDodgeRight", 3, false, 0.2f, 1.167f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 3, false, 0.1f, 1.167f, 4),
            new AnimationTimingPair("Evasions.Duck", 4, false, 0.1f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right2", 4, false, 0.4f, 1.6f, 2),
            new AnimationTimingPair("Evasions.Duck", 5, false, 0.4f, 1.3f, 0),
            new AnimationTimingPair("Evasions.SideStep Right2", 5, false, 0.3f, 1.6f, 2),
            new AnimationTimingPair("Evasions.2HMeleeDodgeBack", 5, false, 0.1f, 1.167f, 4),
        };
        // Same values as the orthagonal 360High weak impacts, in the same order 0, 2, 5, 4, 3.
        List<AnimationTimingPair> weakDamages_BtoFHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.WI Side Left", 0, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.1HMeleeImpactLeft", 2, false, 0.6f, 1.5f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 5, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 4, false, 0.4f, 1.4f, 0),
            new AnimationTimingPair("Impacts.WI Side Left", 3, false, 0.4f, 1.4f, 0)
        };
        // Same values as the orthagonal 360High heavy impacts: "HI Side Left" at 0.63 and 3.8 with
        // sixth argument 0.
        List<AnimationTimingPair> heavyDamages_BtoFHand = new List<AnimationTimingPair>
        {
            new AnimationTimingPair("Impacts.HI Side Left", 0, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 2, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 5, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 4, false, 0.63f, 3.8f, 0),
            new AnimationTimingPair("Impacts.HI Side Left", 3, false, 0.63f, 3.8f, 0)
        };
        // Same values as the orthagonal 360High knockouts, including the group-3 and group-8
        // "2HMeleeKOBack" entries.
        List<KnockoutTimingPair> knockouts_BtoFHand = new List<KnockoutTimingPair>
        {
            new KnockoutTimingPair("KO.Head LeftTwist", 0, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 2, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 5, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.Head LeftTwist", 4, false, 0.6f, 1.8f, new List<int> { 6 }),
            new KnockoutTimingPair("KO.2HMeleeKOBack",  3, false, 0.5f, 3, new List<int>(){6}, true),
            new KnockoutTimingPair("KO.2HMeleeKOBack",  8, false, 0.5f, 3, new List<int>(){6}, true),
        };
        // Adds a record under the name "1HMelee.1HMelee360High" with float 0.55 and trailing 0 and
        // false, matching the orthagonal record of that name.
        meleeAnimationData.Add(new MeleeAnimation("1HMelee.1HMelee360High", 0.55f, (int)meleeSFXType.OneHanded, new List<int> { 0 }, evasions_BtoFHand, weakDamages_BtoFHand, heavyDamages_BtoFHand, knockouts_BtoFHand, 0, false));

        // Returns the two diagonal one-handed records in Add order.
        return meleeAnimationData;
    }

    /// <summary>
    /// The sound category given to each record, cast to int before it is passed to MeleeAnimation.
    /// punch serves the straight, the uppercut and the round knee, kick serves the five kick
    /// records, and OneHanded and TwoHanded serve the weapon tables.
    /// </summary>
    public enum meleeSFXType
    {
        /// <summary>
        /// Each value is set explicitly, so reordering members keeps the ints passed to
        /// MeleeAnimation unchanged. Renumbering a member would change the int every record of that
        /// category receives.
        /// </summary>
        punch = 0,
        kick = 1,
        OneHanded = 2,
        TwoHanded = 3,
    }
}
