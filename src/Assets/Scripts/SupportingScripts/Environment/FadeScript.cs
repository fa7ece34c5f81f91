using UnityEngine;

public class FadeScript : MonoBehaviour {

	public GameObject fadeObject;
	public Renderer objectRenderer;

	public float alpha = 0;
	public bool isFadingIn = false;
	public bool isFadingOut = false;

	public float maxFade;
	public float timeUntilFadeStarts = 0.0f;
	public float fadeDuration = 0.0f;

	public bool destroyAfterFade = false;
	public bool startFadingOutOnInitialisation = false;
	public bool startFadingInOnInitialisation = false;

	// Use this for initialization
	void Start () 
	{
		//i ran into problems with trying to start the fade in a method. there was a race condition as the coroutine wouldnt start in time. rather than fiddling about with that, i just use an update loop to manage the fade
		if (startFadingInOnInitialisation) 
		{
			SetupFadeIn (timeUntilFadeStarts, fadeDuration);
		}

		if (startFadingOutOnInitialisation) 
		{
			SetupFadeOut (timeUntilFadeStarts, fadeDuration);
		}
	}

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

	public void SetupFadeIn (float timeUntilFadeStartsIn, float fadeDurationIn)
	{
		fadeDuration = fadeDurationIn;

		// Invoke finds the method by name, so renaming StartFadeIn silently stops the fade from
		// starting.
		Invoke ("StartFadeIn", timeUntilFadeStartsIn);
	}

	public void StartFadeIn()
	{
		isFadingOut = false;
		isFadingIn = true;

		// Starting from the material's current alpha lets a fade reverse partway through without a
		// jump.
		alpha = objectRenderer.material.color.a;
	}

	public void SetupFadeOut (float timeUntilFadeStartsIn, float fadeDurationIn)
	{
		fadeDuration = fadeDurationIn;

		Invoke ("StartFadeOut", timeUntilFadeStartsIn);
	}

	public void StartFadeOut()
	{
		isFadingOut = true;
		isFadingIn = false;

		alpha = objectRenderer.material.color.a;
	}

	/// <summary>
	/// Alpha rises by 1/fadeDuration per second. For example, a fadeDuration of 2 gives 0.5 per
	/// second.
	/// </summary>
	public void FadeAlphaIn ()
	{
		//increase the opacity of the target colour
		alpha += Time.deltaTime / fadeDuration;

		Color currentColour = objectRenderer.material.color;
		currentColour.a = alpha;

		objectRenderer.material.color = currentColour;

		// The last step can overshoot maxFade by up to one frame's increment.
		if (isFadingIn && alpha >= maxFade) 
		{
			isFadingIn = false;
			Debug.Log ("FadeScript.LerpAlplaIn. Fade In complete.");
		}
	}

	public void FadeAlphaOut ()
	{
		//decrease the opacity of the target colour

		alpha -= Time.deltaTime / fadeDuration;

		Color currentColour = objectRenderer.material.color;
		currentColour.a = alpha;

		objectRenderer.material.color = currentColour;

		if (isFadingOut && alpha <= 0) 
		{
			isFadingOut = false;

			Debug.Log ("FadeScript.LerpAlplaIn. Fade In complete.");

			// The object is removed only after alpha has reached 0.
			if (destroyAfterFade) 
			{
				Destroy (gameObject);
			}
		}
	}
	 
}
