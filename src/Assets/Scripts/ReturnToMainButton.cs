/*
 * Clears the objects found by the input, Steam manager, game data and music tags, each only if one
 * exists, then loads the quality settings scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnToMainButton : MonoBehaviour
{
    public void ReturnToMain()
    {
        // FindGameObjectWithTag returns null when no active object has the tag, and only one match
        // is destroyed per tag.
        GameObject foundObject = GameObject.FindGameObjectWithTag("CInput");

        if (foundObject != null)
        {
            Destroy(foundObject);
        }

        GameObject foundSteamManager = GameObject.FindGameObjectWithTag("SteamManager");

        if (foundSteamManager != null)
        {
            Destroy(foundSteamManager);
        }

        GameObject foundGameDataManager = GameObject.FindGameObjectWithTag("GameDataObject");

        if (foundGameDataManager != null)
        {
            Destroy(foundGameDataManager);
        }

        GameObject musicManager = GameObject.FindGameObjectWithTag("MusicManager");

        if(musicManager != null)
        {
            Destroy(musicManager);
        }

        // LoadScene in its default single mode unloads the current scene anyway, so the Destroy
        // calls above matter only for objects kept across scene loads.
        SceneManager.LoadScene("QualitySettingsScene");
    }
}
