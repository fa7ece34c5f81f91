using UnityEngine;

/// <summary>
/// Plays the movie set as the renderer material's main texture when the object starts.
/// </summary>
public class SplashMovieScript : MonoBehaviour
{
    public MovieTexture splashMovie;

    // Use this for initialization
    void Start()
    {
        (GetComponent<Renderer>().material.mainTexture as MovieTexture).Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
