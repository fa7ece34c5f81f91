/*
 * Plays UI confirm and reject beeps, when the options allow them, and a reload sound as one-shots
 * on one source at the effects volume.
 */
using UnityEngine;

public class UIInputAudioScript : MonoBehaviour
{
    public AudioSource uiAudioSource;
    public AudioClip uiPositive;
    public AudioClip uiNegative;
    public AudioClip reloadAmmoSFX;

    public GameOptionsScript gameOptionScript;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayUIPositive()
    {
        // The on/off switch is read from the options instance, while the volume comes from the
        // static field.
        if (gameOptionScript.playUIBeeps == true)
        {
            uiAudioSource.volume = GameOptionsScript.sfxVolume;
            uiAudioSource.PlayOneShot(uiPositive);
        }
    }

    public void PlayUINegative()
    {
        if (gameOptionScript.playUIBeeps == true)
        {
            uiAudioSource.volume = GameOptionsScript.sfxVolume;
            uiAudioSource.PlayOneShot(uiNegative);
        }
    }

    /// <summary>
    /// Unlike the beeps, this plays whatever the beep setting is.
    /// </summary>
    public void PlayReloadSoundEffect()
    {
        uiAudioSource.volume = GameOptionsScript.sfxVolume;
        uiAudioSource.PlayOneShot(reloadAmmoSFX);
    }
}
