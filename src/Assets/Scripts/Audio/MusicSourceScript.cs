/*
 * Wraps one AudioSource for the music managers: it swaps clips, starts playback and moves volume
 * over time in a per-frame coroutine. exitVolumeLerpWhileLoop is shared between any running
 * LerpVolume and StopLerpingVolume, which sets it to end the fade before its next volume write.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicSourceScript : MonoBehaviour
{
    public AudioSource musicAudioSource;
    public float currentLerpTime;
    public bool exitVolumeLerpWhileLoop;

    public float targetVolume { get; private set; }

    public void SetAudioClip(AudioClip clipIn)
    {
        musicAudioSource.clip = clipIn;
        // Stopping here means a newly set clip only sounds once Play is called.
        musicAudioSource.Stop();
    }

    public void Play(float targetVolumeIn)
    {
        Debug.Log("MusicSourceScript.Play. Method called. volume: " + targetVolumeIn + " is playing " + musicAudioSource.isPlaying);

        if (musicAudioSource.isPlaying == false)
        {
            musicAudioSource.volume = 0;
            musicAudioSource.Play();
        }

        targetVolume = targetVolumeIn;
    }

    public void Stop()
    {
        targetVolume = 0f;
    }

    public void Update()
    {

    }

    public IEnumerator LerpVolume(float lerpToVolumeIn, float lerpDurationIn, float lerpDelayIn)
    {
        yield return new WaitForSeconds(lerpDelayIn);

        // The target is scaled by the shared static multiplier, so 1 becomes 0.7 while 0 stays 0.
        lerpToVolumeIn = lerpToVolumeIn * MusicManager.musicVolumeMultiplier;

        float startAudioSourceVolume = musicAudioSource.volume;


        float lerpDurationElapsed = 0;

        exitVolumeLerpWhileLoop = false;

        while (exitVolumeLerpWhileLoop == false)
        {
            lerpDurationElapsed = lerpDurationElapsed + Time.deltaTime;

            if (lerpDurationElapsed >= lerpDurationIn)
            {
                lerpDurationElapsed = lerpDurationIn;
                exitVolumeLerpWhileLoop = true;
            }

            // Example: start 0.7, target 0, duration 2; after 1 second of frames the percent is
            // 0.5 and the volume 0.35. The last step clamps elapsed to the duration, so the fade
            // ends exactly on the target.
            float lerpPercent = lerpDurationElapsed / lerpDurationIn;

            float requiredVolume = Mathf.Lerp(startAudioSourceVolume, lerpToVolumeIn, lerpPercent);

            musicAudioSource.volume = requiredVolume;

            yield return new WaitForEndOfFrame();
        }

    }

    public void SetAudioVolume(float volumeIn, int audioTypeIn)
    {
        switch (audioTypeIn)
        {
            case 0:
                musicAudioSource.volume = volumeIn * MusicManager.musicVolumeMultiplier;
                break;
        }

    }

    public void StopLerpingVolume()
    {
        exitVolumeLerpWhileLoop = true;
    }
}
