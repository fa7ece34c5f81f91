/*
 * Runs a timed splash screen that ends by loading MainMenu. Start launches HandleSplash, which
 * sets the music volume from the ES2 save key or 0.4. It then fades the canvas group alpha from 1
 * to 0 between about 1 and 2 seconds, and after 5 seconds fades it back to 1 over half a second.
 * Finally it turns off the VCR effect, shows the illustration and loading-text panels and loads
 * MainMenu. Holding Escape skips straight to the load. Both fades run through LerpFadePanel and
 * write the shared ftbDuration field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NonMovieSplashScript : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public GameObject illustrationPanel;
    public CameraFilterPack_TV_Vcr vcrEffect;
    public GameObject fadePanelLoadingText;
    public AudioSource audioSource;

    private float timeUntilNextScene = 6.0f;
    private float timeUntilFadeToBlack = 5.0f;

    /// <summary>
    /// Overwritten by each LerpFadePanel call, so it holds the duration of the most recently
    /// started fade.
    /// </summary>
    private float ftbDuration = 1.0f;

    /// <summary>
    /// Replaced in HandleSplash by the saved value or 0.4 before it reaches the audio source, so
    /// this initial value is not what plays.
    /// </summary>
    private float musicVolume = 0.7f;

    private void Start()
    {
        StartCoroutine(HandleSplash());
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            vcrEffect.enabled = false;
            illustrationPanel.SetActive(true);
            // Stopping the coroutines halts HandleSplash and any fade in progress, so the timed
            // path cannot reach AdvanceToNextScene after this skip.
            StopAllCoroutines();
            AdvanceToNextScene();
        }
    }

    private IEnumerator HandleSplash()
    {
        if (ES2.Exists("Options/musicVolume"))
        {
            musicVolume = ES2.Load<float>("Options/musicVolume");
            Debug.Log("GameOptionsData.RetrieveAudioOptionsData. Music volume save data is: " + musicVolume);
        }
        else
        {
            musicVolume = 0.4f;
            Debug.Log("GameOptionsData.RetrieveAudioOptionsData. Couldn't find music volume save data");
        }

        audioSource.volume = musicVolume;

        // Started as its own coroutine so HandleSplash keeps running: it waits 1 s, then fades 1
        // to 0 over 1 s, finishing near the 2 s mark, before the 5 s wait below ends.
        StartCoroutine(LerpFadePanel(1, 0, 1f, 1.0f));

        Debug.Log("NonMovieSplashScript.HandleSplash. Method called.");

        yield return new WaitForSeconds(timeUntilFadeToBlack);

        Debug.Log("NonMovieSplashScript.HandleSplash. Lerping alpha");

        // No delay and 0.5 s long, so the following 0.5 s wait lets the panel reach roughly full
        // alpha before the panels switch and the scene loads.
        StartCoroutine(LerpFadePanel(0, 1f, 0f, 0.5f));

        yield return new WaitForSeconds(0.5f);

        vcrEffect.enabled = false;
        illustrationPanel.SetActive(true);
        fadePanelLoadingText.SetActive(true);
        AdvanceToNextScene();
    }

    private IEnumerator LerpFadePanel(float startAlpha, float endAlpha, float delayIn, float lerpDurationIn)
    {
        Debug.Log("NonMovieSplash.LerpFadePanel. Method called. Start a: " + startAlpha + " end alpha: " + endAlpha + " delay: " + delayIn);
        yield return new WaitForSeconds(delayIn);

        bool ftbComplete = false;

        ftbDuration = lerpDurationIn;

        float lerpDurationElapsed = 0;
        while (!ftbComplete)
        {
            lerpDurationElapsed += Time.deltaTime;
            // Clamping the elapsed time makes the last step use exactly 1: with duration 0.5,
            // elapsed jumping from 0.48 to 0.51 is cut to 0.5, so alpha lands on endAlpha and the
            // loop ends.
            if (lerpDurationElapsed >= ftbDuration)
            {
                lerpDurationElapsed = ftbDuration;
                ftbComplete = true;
            }

            float lerpPercent = lerpDurationElapsed / ftbDuration;

            float requiredAlpha = Mathf.Lerp(startAlpha, endAlpha, lerpPercent);
            canvasGroup.alpha = requiredAlpha;

            // One alpha step per frame, so the fade's smoothness follows the frame rate while its
            // length follows Time.deltaTime.
            yield return new WaitForEndOfFrame();
        }
    }

    public void AdvanceToNextScene()
    {
        Debug.Log("NonMovieSplashScript. Advance to next scene");
        // Single mode replaces the current scene, so this object and its coroutines go with it.
        SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
    }
}
