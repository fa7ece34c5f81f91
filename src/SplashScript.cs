/*
 * Starts the splash track through the music manager's PlayTrack coroutine when the object starts.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour
{
    public MusicManagerSingle musicManager;

    void Start()
    {
        StartCoroutine(musicManager.PlayTrack("ForHireComposerLU", 0, 0.85f, true, -1f));
    }
}
