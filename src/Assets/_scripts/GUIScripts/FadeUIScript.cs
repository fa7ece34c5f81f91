using UnityEngine;

//UI sibling of FadeScript and LineRendererFadeScript. Fades the CanvasGroup of a UI object (fade canvas, covers, notifications).
//Fade in = the canvas group becomes opaque, fade out = it becomes clear. Once faded out the object is switched off, so it stops blocking clicks,
//or destroyed where destroyAfterFade is set (a notification spawned for one message), as FadeScript does.
//Callers pass the duration first and the delay second: SetupFadeIn(fadeDuration, timeUntilFadeStarts).
public class FadeUIScript : MonoBehaviour {

	public CanvasGroup canvasGroup;

	public float alpha = 0;
	public bool isFadingIn = false;
	public bool isFadingOut = false;

	public float fadeDuration = 0.0f;

	public bool destroyAfterFade = false;

	void Update()
	{
		if (isFadingIn) 
		{
			FadeAlphaIn ();
		} 
		else if (isFadingOut) 
		{
			FadeAlphaOut ();
		}
	}

	//Switches the fade object on and sets the alpha it shows (or fades from)
	public void ActivateFadeCanvasAndSetStartAlpha (float startAlphaIn)
	{
		gameObject.SetActive (true);

		alpha = startAlphaIn;
		canvasGroup.alpha = alpha;
	}

	public void SetupFadeIn (float fadeDurationIn, float timeUntilFadeStartsIn)
	{
		//object must be on for the fade to run and be seen, and a fade out still running must not switch it off again
		gameObject.SetActive (true);
		isFadingOut = false;

		fadeDuration = fadeDurationIn;

		Invoke ("StartFadeIn", timeUntilFadeStartsIn);
	}

	public void StartFadeIn()
	{
		isFadingOut = false;
		isFadingIn = true;

		alpha = canvasGroup.alpha;
	}

	public void SetupFadeOut (float fadeDurationIn, float timeUntilFadeStartsIn)
	{
		fadeDuration = fadeDurationIn;

		Invoke ("StartFadeOut", timeUntilFadeStartsIn);
	}

	public void StartFadeOut()
	{
		isFadingOut = true;
		isFadingIn = false;

		alpha = canvasGroup.alpha;
	}

	public void FadeAlphaIn ()
	{
		//increase the opacity of the canvas group. A duration of 0 fades at once
		if (fadeDuration > 0) 
		{
			alpha += Time.deltaTime / fadeDuration;
		} 
		else 
		{
			alpha = 1;
		}

		alpha = Mathf.Clamp01 (alpha);
		canvasGroup.alpha = alpha;

		if (isFadingIn && alpha >= 1) 
		{
			isFadingIn = false;
			Debug.Log ("FadeUIScript.FadeAlphaIn. Fade In complete.");
		}
	}

	public void FadeAlphaOut ()
	{
		//decrease the opacity of the canvas group. A duration of 0 fades at once
		if (fadeDuration > 0) 
		{
			alpha -= Time.deltaTime / fadeDuration;
		} 
		else 
		{
			alpha = 0;
		}

		alpha = Mathf.Clamp01 (alpha);
		canvasGroup.alpha = alpha;

		if (isFadingOut && alpha <= 0) 
		{
			isFadingOut = false;

			Debug.Log ("FadeUIScript.FadeAlphaOut. Fade Out complete.");

			gameObject.SetActive (false);

			if (destroyAfterFade) 
			{
				Destroy (gameObject);
			}
		}
	}
}
