/*
 * Plays firearm firing, reload and dry-fire sounds on one battle AudioSource, fetching each clip
 * by index from the battle control's audio component through the character's references.
 */
using UnityEngine;

public class BattleSceneSFXScript : MonoBehaviour
{
    public CharacterMainScript characterMainScript;
    public AudioSource battleSoundSource;

    void Start()
    {

    }

    public void PlayShootingSound(int soundPosIn)
    {
        // -1 means the weapon has no sound for this action; otherwise the volume is refreshed from
        // the static options value before each shot, so option changes apply at once.
        if (soundPosIn != -1)
        {
            battleSoundSource.volume = GameOptionsScript.sfxVolume;
            battleSoundSource.PlayOneShot(characterMainScript.battleControlScript.battleControlAudio.GetFirearmFiringSFX(soundPosIn));
        }
    }

    public void PlayReloadSound(int soundPosIn)
    {
        if (soundPosIn != -1)
        {
            battleSoundSource.volume = GameOptionsScript.sfxVolume;
            battleSoundSource.PlayOneShot(characterMainScript.battleControlScript.battleControlAudio.GetFirearmReloadSFX(soundPosIn));
        }
    }

    public void PlayEmptyFireSound(int soundPosIn)
    {
        if (soundPosIn != -1)
        {
            battleSoundSource.volume = GameOptionsScript.sfxVolume;
            battleSoundSource.PlayOneShot(characterMainScript.battleControlScript.battleControlAudio.GetFirearmEmptySFX(soundPosIn));
        }
    }
}
