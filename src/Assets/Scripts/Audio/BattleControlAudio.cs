/*
 * Picks combat sound clips from inspector-filled lists: firearm clips by direct index, melee hit
 * and evade clips at random by attack and damage type, and running footsteps by alternating
 * between two fixed positions. Callers such as the battle scene sound script fetch a clip here and
 * play it on their own AudioSource; this component plays nothing itself. The footstep counter is
 * the only state that changes between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleControlAudio : MonoBehaviour
{
    public List<AudioClip> regularPunchClips;
    public List<AudioClip> criticalPunchClips;
    public List<AudioClip> punchEvades;
    public List<AudioClip> regularKickClips;
    public List<AudioClip> criticalKickClips;
    public List<AudioClip> kickEvades;

    public List<AudioClip> oneHandedBladedWeaponEvades;
    public List<AudioClip> oneHandedBluntWeaponEvades;
    public List<AudioClip> oneHandedBladedWeaponHits;
    public List<AudioClip> oneHandedBluntWeaponHits;

    public List<AudioClip> concreteRunFootsteps;
    public List<int> runFootstepPositions;

    /// <summary>
    /// Index into runFootstepPositions, toggled between 0 and 1 by each running footstep request.
    /// </summary>
    public int currentFootstepListPos = 0;

    public AudioClip grenadePinPull;
    public AudioClip grenadeThrow;


    public List<AudioClip> firearmFiringClips;
    public List<AudioClip> firearmReloadClips;
    public List<AudioClip> firearmDryFireClips;

    public enum surfaceTypeEnum
    {
        Concrete
    }

    public enum movementTypeEnum
    {
        Running,
        Walking
    }

    void Awake()
    {
        // Fixed positions within concreteRunFootsteps used for alternating steps, so that list
        // needs at least seven clips.
        runFootstepPositions = new List<int>();
        runFootstepPositions.Add(0);
        runFootstepPositions.Add(6);
    }

    /// <summary>
    /// Indexes straight into the list; the battle scene sound script filters out -1, and any other
    /// out-of-range value throws.
    /// </summary>
    public AudioClip GetFirearmFiringSFX(int firearmFiringSFXIn)
    {
        return firearmFiringClips[firearmFiringSFXIn];
    }

    public AudioClip GetFirearmReloadSFX(int firearmReloadSFXIn)
    {
        return firearmReloadClips[firearmReloadSFXIn];
    }

    public AudioClip GetFirearmEmptySFX(int firearmEmptySFXIn)
    {
        return firearmDryFireClips[firearmEmptySFXIn];
    }

    /// <summary>
    /// attackTypeIn 0 is a punch, 1 a kick and any other value a weapon; for weapons damageTypeIn 1
    /// picks the bladed lists and every other value the blunt ones. isHitIn chooses hit over evade,
    /// so for example (2, 0, false, x) returns a random blunt-weapon evade clip.
    /// </summary>
    public AudioClip GetFightSFX(int attackTypeIn, int damageTypeIn, bool isHitIn, bool isCriticalIn)
    {
        //Hit is true, evade is false        

        switch (attackTypeIn)
        {
            //Punch
            case 0:
                if (isHitIn == true)
                {
                    return ReturnRandomSoundEffectFromList(regularPunchClips);
                }
                else
                {
                    return ReturnRandomSoundEffectFromList(punchEvades);
                }

            //Kick
            case 1:
                if (isHitIn == true)
                {
                    return ReturnRandomSoundEffectFromList(regularKickClips);
                }
                else
                {
                    return ReturnRandomSoundEffectFromList(kickEvades);
                }

            //Weapon attack
            default:
                if (isHitIn == true)
                {
                    switch (damageTypeIn)
                    {
                        case 1:
                            return ReturnRandomSoundEffectFromList(oneHandedBladedWeaponHits);

                        default:
                            return ReturnRandomSoundEffectFromList(oneHandedBluntWeaponHits);
                    }
                }
                else
                {
                    switch (damageTypeIn)
                    {
                        case 1:
                            return ReturnRandomSoundEffectFromList(oneHandedBladedWeaponEvades);

                        default:
                            return ReturnRandomSoundEffectFromList(oneHandedBluntWeaponEvades);
                    }
                }
        }
    }

    public AudioClip GetFootstepSFX(int surfaceTypeIn, int movementTypeIn)
    {
        switch (surfaceTypeIn)
        {
            case 0:
                switch (movementTypeIn)
                {
                    case 0:

                        // Trace: position 0 becomes 1 and returns clip 6; the next call makes 2,
                        // wraps to 0 and returns clip 0, so steps alternate.
                        currentFootstepListPos = currentFootstepListPos + 1;
                        if (currentFootstepListPos > 1)
                        {
                            currentFootstepListPos = 0;
                        }

                        return concreteRunFootsteps[runFootstepPositions[currentFootstepListPos]];
                    // Only running (0) on concrete (0) has clips; other combinations log an error
                    // and return null.
                    default:
                        Debug.LogError("BattleControlAudio.GetFootsteps. No clips for this movement type: " + movementTypeIn);
                        return null;
                }

            default:


                Debug.LogError("BattleControlAudio.GetFootsteps. No clips for this surface type: " + surfaceTypeIn);
                return null;
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the index runs from 0 to Count-1; an
    /// empty list gives index 0 and the indexer throws.
    /// </summary>
    public AudioClip ReturnRandomSoundEffectFromList(List<AudioClip> selectedListIn)
    {

        int listSize = selectedListIn.Count;

        int randomInt = Random.Range(0, listSize);

        return selectedListIn[randomInt];
    }
}
