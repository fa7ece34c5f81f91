using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brightens the light to intensity 7 over 0.25 seconds, then fades it to 0 over 0.1 seconds. The
/// fade's 0.3 second delay means the two coroutines never run at the same time.
/// </summary>
public class ExplosionLightScript : MonoBehaviour {

	public Light lightSource;

	// Use this for initialization
	void Start ()
    {
        // Light up
        StartCoroutine(LerpLight(0, 7.0f, 0.25f));

		// Fade out
		StartCoroutine(LerpLight(0.3f, 0.0f, 0.1f));
	}

    /// <summary>
    /// pass in the amount of secondes after code execution to start the lerp, the desired light value and the desired time the lerp is to take
    /// </summary>
    private IEnumerator LerpLight(float delayIn, float desiredLightValueIn, float lightLevelChangeDurationIn)
    {
        yield return new WaitForSeconds(delayIn);

        // This is read after the delay, so the fade-out starts from whatever intensity the
        // light-up reached.
        float currentLightLevel = lightSource.intensity;
        Debug.Log("ExplosionLightScript.LerpLight. Start intensity is: " + currentLightLevel);
        float currentLerpDuration = 0.0f;

        bool lerpComplete = false;

        while (!lerpComplete)
        {
            currentLerpDuration += Time.deltaTime;

            // Clamping makes the last step land exactly on the target value.
            if (currentLerpDuration > lightLevelChangeDurationIn)
            {
                currentLerpDuration = lightLevelChangeDurationIn;
                lerpComplete = true;
            }

            float lerpPercent = currentLerpDuration / lightLevelChangeDurationIn;

            lightSource.intensity = Mathf.Lerp(currentLightLevel, desiredLightValueIn, lerpPercent);

            if (GameOptionsScript.playerLogEnabled)
            {
                Debug.Log("ExplosionLightScript.LerpLight. Lerp percent " + lerpPercent + " light intensity: " + lightSource.intensity + " lerp time: " +  currentLerpDuration);
            }

            yield return new WaitForEndOfFrame();
        }
    }
}
