using UnityEngine;

public class AudioPlayDelay : MonoBehaviour
{
    public AudioSource thisAudioSource;
    public float playDelay;
    public bool alreadyActivated = false;

    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds the method by its name string, so renaming PlayAudioSource stops the
        // delayed play without any compile error.
        Invoke("PlayAudioSource", playDelay);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayAudioSource()
    {
        // Guards against a second play if PlayAudioSource is also called directly before or after
        // the delayed call.
        if (alreadyActivated == false)
        {
            thisAudioSource.Play();
        }

        alreadyActivated = true;

    }
}
