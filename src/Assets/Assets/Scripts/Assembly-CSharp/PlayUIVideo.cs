/*
 * Plays a movie texture on this object's RawImage at start, then loads the scene named
 * nextSceneName after timeUntilNextScene seconds or as soon as Escape is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayUIVideo : MonoBehaviour
{

    public MovieTexture movie;
    public float timeUntilNextScene;
    public string nextSceneName;

    // Use this for initialization
    private void Start()
    {
        GetComponent<RawImage>().texture = movie as MovieTexture;
        movie.Play();

        // Invoke finds the method by this name string, so renaming ProceedToNextScene means
        // updating it here.
        Invoke("ProceedToNextScene", timeUntilNextScene);
    }

    // Update is called once per frame
    private void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            ProceedToNextScene();
        }
    }

    public void ProceedToNextScene()
    {
        Application.LoadLevel(nextSceneName);
    }
}
