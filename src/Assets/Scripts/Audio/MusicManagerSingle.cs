/*
 * Persistent music player with two slots, 0 for music and 1 for voice-over, kept in matching order
 * in an AudioSource list and a MusicSourceScript list built in Awake. PlayTrack is the central
 * coroutine: the combat picker, the fade-and-replace routine and the menu music all end in it, and
 * it loads a clip from Resources, sets looping and volume and starts the source. Fades are handed
 * to the slot's MusicSourceScript.LerpVolume, and PlayTrack cuts any running fade short so it
 * cannot overwrite the new track's volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManagerSingle : MonoBehaviour
{
    public List<AudioSource> audioSourceList;
    public AudioSource musicAudioSource;
    public AudioSource voiceOverAudioSource;

    public List<MusicSourceScript> audioSourceScriptList;
    public MusicSourceScript musicSourceScript;
    public MusicSourceScript voiceOverSourceScript;

    /// <summary>
    /// Outer index is the gang number passed to PlayCombatMusic (0 to 2); each inner list holds
    /// track names under Resources/Music.
    /// </summary>
    public List<List<string>> combatMusicByGang;

    /// <summary>
    /// Instance value used only for starting volumes here; fades in MusicSourceScript scale by
    /// MusicManager's static multiplier instead.
    /// </summary>
    public float musicVolumeMultiplier = 0.7f;

    private void Awake()
    {
        DontDestroyOnLoad(this);

        AddAudioSourcesToList();
        AddAudioScriptsToList();
        AddCombatMusicByGangToList();
    }

    public void AddAudioSourcesToList()
    {
        audioSourceList = new List<AudioSource>();
        audioSourceList.Add(musicAudioSource);
        audioSourceList.Add(voiceOverAudioSource);
    }

    public void AddAudioScriptsToList()
    {
        audioSourceScriptList = new List<MusicSourceScript>();
        audioSourceScriptList.Add(musicSourceScript);
        audioSourceScriptList.Add(voiceOverSourceScript);

    }

    public void AddCombatMusicByGangToList()
    {
        Debug.Log("MusicManagerSingleAddCombatMusicByGangToList. Method called.");
        combatMusicByGang = new List<List<string>>();

        List<string> gang1 = new List<string>();
        gang1.Add("LockAndLoad");
        gang1.Add("KillingFields");
        gang1.Add("IndustrialBreakBeatLoop");


        combatMusicByGang.Add(gang1);

        List<string> gang2 = new List<string>();
        gang2.Add("TheWicked");
        gang2.Add("EpiTrailer");
        combatMusicByGang.Add(gang2);

        List<string> gang3 = new List<string>();
        gang3.Add("orchSynth");
        gang3.Add("UndeadRising");
        gang3.Add("Anthropocene");

        combatMusicByGang.Add(gang3);
    }

    /// <summary>
    /// Patrol 0 and 1 get fixed tracks; any other patrol picks a random track from the gang's list,
    /// except at night, where Random.Range(0, 2) gives a one-in-two chance of the night track
    /// instead. Example: patrol 3, gang 1, daytime picks one of that gang's two tracks. When the
    /// gang list is used, gangNoIn outside 0 to 2 throws. The track always goes to slot 0.
    /// </summary>
    public void PlayCombatMusic(int gangNoIn, float delayIn, bool loopIn, bool isNightIn, int patrolNumberIn)
    {
        Debug.Log("PlayCombatMusic. Gang No: " + gangNoIn + " is night: " + isNightIn);

        string combatTrackIn = string.Empty;

        bool pickedZCS = false;

        if (patrolNumberIn == 0)
        {
            combatTrackIn = "UndeadRising";

        }
        else if (patrolNumberIn == 1)
        {
            combatTrackIn = "ZetaCitySlasher";
        }
        else
        {

            if (isNightIn == true)
            {
                int randomNo = Random.Range(0, 2);

                Debug.Log("MusicManagerSingle.PlayCombatMusic. Night. Play ZCS: " + randomNo);

                if (randomNo == 1)
                {
                    combatTrackIn = "ZetaCitySlasher";
                    pickedZCS = true;
                }
            }

            if (pickedZCS == false)
            {
                int randomListPos = Random.Range(0, combatMusicByGang[gangNoIn].Count);

                combatTrackIn = combatMusicByGang[gangNoIn][randomListPos];
            }
        }


        StartCoroutine(PlayTrack(combatTrackIn, 0, delayIn, loopIn));
    }

    public IEnumerator PlayTrack(string trackName, int sourceNo = 0, float delayIn = 0f, bool loopIn = true, float audioVolume = -1)
    {

        yield return new WaitForSeconds(delayIn);

        audioSourceList[sourceNo].loop = loopIn;

        // Stops a fade still running on this slot; otherwise its next frame would overwrite the
        // volume set below.
        audioSourceScriptList[sourceNo].StopLerpingVolume();
        LoadMusicIntoSource(trackName, sourceNo);

        // -1 is the sentinel for the options volume times the multiplier; any other value is
        // applied as given, without the multiplier.
        if (audioVolume == -1)
        {
            audioSourceList[sourceNo].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;
        }
        else
        {
            audioSourceList[sourceNo].volume = audioVolume;
        }

        audioSourceList[sourceNo].Play();
    }

    public IEnumerator FadeCurrentAndPlayNewTrack(float startFadeDelayIn, float fadeDurationIn, float newTrackDelayDuration, int audioSourceNoIn, string newTrackIn, bool loopTrackIn)
    {
        yield return new WaitForSeconds(startFadeDelayIn);

        Debug.Log("MusicManager.FadeSourceAStartSourceB. Method called. Time until fade: " + startFadeDelayIn + " fade duration: " + fadeDurationIn + " time until new track plays: " + newTrackDelayDuration + " source number: " + audioSourceNoIn);



        // The fade runs as its own coroutine, so newTrackDelayDuration counts from the fade's
        // start; if it is shorter than fadeDurationIn, PlayTrack stops the fade part way.
        StartCoroutine(audioSourceScriptList[audioSourceNoIn].LerpVolume(0, fadeDurationIn, 0));

        yield return new WaitForSeconds(newTrackDelayDuration);

        audioSourceList[audioSourceNoIn].volume = GameOptionsScript.musicVolume * musicVolumeMultiplier;

        StartCoroutine(PlayTrack(newTrackIn, audioSourceNoIn, 0, loopTrackIn));
    }

    public IEnumerator LerpVolume(float startFadeDelayIn, float lerpDurationIn, float newVolumeIn, int audioSourceNoIn)
    {
        yield return new WaitForSeconds(startFadeDelayIn);

        Debug.Log("MusicManager.FadeSourceAStartSourceB. Method called. Time until fade: " + startFadeDelayIn + " lerp duration: " + lerpDurationIn + " source number: " + audioSourceNoIn);

        // newVolumeIn is scaled again by MusicManager's static multiplier inside LerpVolume, so 1
        // ends at 0.7.
        StartCoroutine(audioSourceScriptList[audioSourceNoIn].LerpVolume(newVolumeIn, lerpDurationIn, 0));
    }

    public IEnumerator DelayedFadeCurrentTrack(float startFadeDelayIn, float fadeDurationIn, int audioSourceNoIn)
    {
        Debug.Log("MusicManager.FadeExistingTrack. Method called. Time until fade: " + startFadeDelayIn + " fade duration: " + fadeDurationIn + " source number: " + audioSourceNoIn);

        yield return new WaitForSeconds(startFadeDelayIn);

        Debug.Log("MusicManager.FadeExistingTrack. Resuming after yield. Time until fade: " + startFadeDelayIn + " fade duration: " + fadeDurationIn + " source number: " + audioSourceNoIn);

        // Fades the slot to silence through its MusicSourceScript once the delay has passed.
        StartCoroutine(audioSourceScriptList[audioSourceNoIn].LerpVolume(0, 1, 0));
    }

    public void FadeCurrentTrackImmediately(float fadeDurationIn, int audioSourceNoIn)
    {
        StartCoroutine(audioSourceScriptList[audioSourceNoIn].LerpVolume(0, fadeDurationIn, 0));
    }

    public void PlayMusicForNonCombatScene(string sceneNameIn)
    {
        Debug.Log("MusicManagerSingle.PlayMusicForNonCombatScene. Method called. Scene name is: " + sceneNameIn);

        if (sceneNameIn == "HomeScene")
        {

        }

        if (sceneNameIn == "MainMenu")
        {
            // Skips the restart when anything is already playing on slot 0, so returning to the
            // menu keeps the music going.
            if (musicAudioSource.isPlaying == false)
            {
                StartCoroutine(PlayTrack("ForHireTrackLoop", 0, 0.5f, true));
            }
        }
    }

    public void LoadMusicIntoSource(string musicToBeLoadedIn, int destinationSourceIn)
    {
        AudioClip clipToLoad;

        // Slot 0 loads from Resources/Music, any other slot from Resources/Voiceover.
        if (destinationSourceIn == 0)
        {
            clipToLoad = RetrieveMusicTrackFromResources(musicToBeLoadedIn);
        }
        else
        {
            clipToLoad = RetrieveVOTrackFromResources(musicToBeLoadedIn);

        }



        audioSourceScriptList[destinationSourceIn].SetAudioClip(clipToLoad);
    }

    /// <summary>
    /// Returns null when no clip exists at that Resources path.
    /// </summary>
    public AudioClip RetrieveMusicTrackFromResources(string musicToBeLoadedIn)
    {
        AudioClip newAudioClip = Resources.Load<AudioClip>("Music/" + musicToBeLoadedIn);

        return newAudioClip;
    }

    public AudioClip RetrieveVOTrackFromResources(string voiceoverStringToBeLoadedIn)
    {
        AudioClip newAudioClip = Resources.Load<AudioClip>("Voiceover/" + voiceoverStringToBeLoadedIn);

        Debug.Log("MusicManagerSingle.RetrieveVOTrack. Track is: Voiceover/" + voiceoverStringToBeLoadedIn);
        return newAudioClip;
    }    
}
