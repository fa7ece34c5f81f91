/*
 * Keeps one persistent set of five music sources across scene loads and drives them by slot
 * number. Awake builds two parallel lists in the same order, so index 0 is combat, 1 dialogue, 2
 * home, 3 cutscene music and 4 cutscene voice-over in both the AudioSource list and the
 * MusicSourceScript list. Clips come from Resources by name; volumes are the options value times
 * the static multiplier, which MusicSourceScript also reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour
{
    /// <summary>
    /// Static and shared: MusicSourceScript.LerpVolume scales its target by this, so a music volume
    /// of 1.0 plays at 0.7.
    /// </summary>
    public static float musicVolumeMultiplier = 0.7f;
    public List<AudioSource> musicAudioSourceList;
    public AudioSource combatMusicAudioSource;
    public AudioSource dialogueMusicAudioSource;
    public AudioSource homeMusicAudioSource;
    public AudioSource cutSceneMusicAudioSource;
    public AudioSource cutSceneVoiceOverSource;

    public List<MusicSourceScript> musicSourceScriptList;
    public MusicSourceScript combatMusicSourceScript;
    public MusicSourceScript dialogueMusicSourceScript;
    public MusicSourceScript homeMusicSourceScript;
    public MusicSourceScript cutSceneMusicSourceScript;
    public MusicSourceScript cutSceneVoiceSourceScript;

    private void Awake()
    {
        // Keeps this object, and its sources, alive when scenes change so music continues.
        DontDestroyOnLoad(this);

        AddAudioSourcesToList();
        AddAudioSourceScriptsToList();
    }

    public void AddAudioSourcesToList()
    {
        musicAudioSourceList = new List<AudioSource>();

        musicAudioSourceList.Add(combatMusicAudioSource);
        musicAudioSourceList.Add(dialogueMusicAudioSource);
        musicAudioSourceList.Add(homeMusicAudioSource);
        musicAudioSourceList.Add(cutSceneMusicAudioSource);
        musicAudioSourceList.Add(cutSceneVoiceOverSource);
    }

    public void AddAudioSourceScriptsToList()
    {
        musicSourceScriptList = new List<MusicSourceScript>();

        musicSourceScriptList.Add(combatMusicSourceScript);
        musicSourceScriptList.Add(dialogueMusicSourceScript);
        musicSourceScriptList.Add(homeMusicSourceScript);
        musicSourceScriptList.Add(cutSceneMusicSourceScript);
        musicSourceScriptList.Add(cutSceneVoiceSourceScript);
    }

    public void PlayDialogueMusic()
    {
        // Loading through SetAudioClip stops slot 1, so the Play call below restarts the track
        // from its beginning.
        LoadMusicIntoSource("lurkingLoop", 1);

        musicAudioSourceList[1].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;
        Debug.Log("MusicManager.PlayDialogueMusic. Volume is: " + musicAudioSourceList[1].volume);
        musicAudioSourceList[1].Play();
    }

    /// <summary>
    /// Plays whatever clip is already in slot 0 after the delay; nothing is loaded here.
    /// </summary>
    public IEnumerator PlayCombatMusic(float delayTimeIn)
    {
        yield return new WaitForSeconds(delayTimeIn);

        musicAudioSourceList[0].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;
        Debug.Log("MusicManager.PlayCombatMusic. Volume is: " + musicAudioSourceList[0].volume);
        musicAudioSourceList[0].Play();
    }

    public IEnumerator FadeSourceAStartSourceB(int fadeSourceNo, int startSourceNo, float startDelayIn, float sourceBPlayDelayIn)
    {
        yield return new WaitForSeconds(startDelayIn);

        Debug.Log("MusicManager,FadeSourceAStartSourceB. Method called. Fade source: " + fadeSourceNo + " start source: " + startSourceNo);
        // The one-second fade to silence runs as its own coroutine, so sourceBPlayDelayIn counts
        // from the start of the fade, not its end.
        StartCoroutine(musicSourceScriptList[fadeSourceNo].LerpVolume(0, 1, 0));

        yield return new WaitForSeconds(sourceBPlayDelayIn);

        musicAudioSourceList[startSourceNo].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;
        musicAudioSourceList[startSourceNo].Play();

    }

    public void StartAudioSource(int destinationSource)
    {
        musicSourceScriptList[destinationSource].Play(GameOptionsScript.musicVolume * musicVolumeMultiplier);
    }

    public void LoadMusicIntoSource(string musicToBeLoadedIn, int destinationSourceIn)
    {
        Debug.Log("MusicManager.LoadMusicIntoSource. Music name: " + musicToBeLoadedIn + " destination audio source: " + destinationSourceIn);
        AudioClip clipToLoad = RetrieveMusicTrackFromResources(musicToBeLoadedIn);
        musicSourceScriptList[destinationSourceIn].SetAudioClip(clipToLoad);

    }

    public AudioClip RetrieveMusicTrackFromResources(string musicToBeLoadedIn)
    {
        // Resources.Load returns null when no clip exists at that path, and that null is then set
        // as the source's clip.
        AudioClip newAudioClip = Resources.Load<AudioClip>("Music/" + musicToBeLoadedIn);

        return newAudioClip;
    }

    /// <summary>
    /// Reapplies the scaled options volume to all five sources; call it after the music volume
    /// option changes.
    /// </summary>
    public void SetMusicVolume()
    {
        Debug.Log("MusicManager.SetMusicVolume. Method called. Number of music sources to set: " + musicAudioSourceList.Count + " requested volume: " + GameOptionsScript.musicVolume);

        for (int i = 0; i < musicAudioSourceList.Count; i++)
        {
            musicAudioSourceList[i].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;
        }
    }

}
