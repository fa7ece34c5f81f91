/*
 * Fades a line renderer's colour, always white, in or out by changing its alpha each frame. A
 * Setup call stores the duration and uses Invoke to schedule the matching Start method after a
 * delay. That Start method resets alpha and sets one direction flag, and Update then moves alpha
 * by deltaTime over the duration until the target is reached. Fading in stops at maxFade; fading
 * out stops at zero and can destroy the object.
 */
using UnityEngine;

public class LineRendererFadeScript : MonoBehaviour
{

    public LineRenderer lineRenderer;
    public float alpha;
    public bool isFadingIn = false;
    public bool isFadingOut = false;
    public float maxFade;
    public float timeUntilFadeStarts;
    public float fadeDuration;
    public bool destroyAfterFade = false;
    public bool startFadingOutOnInitialisation = false;
    public bool startFadingInOnInitialisation = false;



    // Use this for initialization
    void Start()
    {
        // If both start flags are set, both fades are scheduled with the same delay and share one
        // fadeDuration.
        if(startFadingInOnInitialisation)
        {
            SetupFadeIn(timeUntilFadeStarts, fadeDuration);
        }

        if(startFadingOutOnInitialisation)
        {
            SetupFadeOut(timeUntilFadeStarts, fadeDuration);
        }



    }

    // Update is called once per frame
    void Update()
    {
        // Fade-in wins if both flags are set, though each Start method clears the other flag.
        if (isFadingIn)
        {
            FadeAlphaIn();
        }
        else if (isFadingOut)
        {
            FadeAlphaOut();
        }
    }

    public void SetupFadeIn(float timeUntilFadeStartsIn, float fadeDurationIn)
    {
        // fadeDuration is a single shared field, so a later Setup call changes the speed of any
        // pending or running fade.
        fadeDuration = fadeDurationIn;
        Invoke("StartFadeIn", timeUntilFadeStartsIn);
    }

    public void StartFadeIn()
    {
        isFadingOut = false;
        isFadingIn = true;
        alpha = 0f;
    }

    public void SetupFadeOut(float timeUntilFadeStartsIn, float fadeDurationIn)
    {
        fadeDuration = fadeDurationIn;
        Invoke("StartFadeOut", timeUntilFadeStartsIn);
    }

    public void StartFadeOut()
    {
        isFadingOut = true;
        isFadingIn = false;
        alpha = 1f;
    }

    public void FadeAlphaIn()
    {
        // Alpha rises by 1/fadeDuration per second; a 2-second duration at 60 frames per second
        // adds about 0.0083 per frame, and the last step can overshoot maxFade.
        alpha += Time.deltaTime / fadeDuration;
        Color startColor = Color.white;
        Color endColor = Color.white;
        startColor.a = alpha;
        endColor.a = alpha;
        lineRenderer.SetColors(startColor, endColor);

        if (isFadingIn == true)
        {
            if (alpha >= maxFade)
            {
                isFadingIn = false;
                Debug.Log("FadeScript.LerpAlplaIn. Fade In complete.");
            }
        }
    }

    public void FadeAlphaOut()
    {
        // Counts down from 1 at the same per-second rate; the last frame can leave alpha slightly
        // below zero when the fade stops.
        alpha -= Time.deltaTime / fadeDuration;

        Color startColor = Color.white;
        Color endColor = Color.white;
        startColor.a = alpha;
        endColor.a = alpha;
        lineRenderer.SetColors(startColor, endColor);

        if (isFadingOut == true)
        {
            if (alpha <= 0)
            {
                isFadingOut = false;

                Debug.Log("FadeScript.LerpAlplaIn. Fade In complete.");
                if(destroyAfterFade == true)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
