using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a notification text and icon, then fades it. Start passes the fade duration first and the
/// delay second, so both values must be set before the object starts. fadeUIScript must also be
/// assigned by then.
/// </summary>
public class UINotificationScript : MonoBehaviour {

	//A script to handle UI notifications appearing then disappearing on the screen.

	//Text UI component that displays the notification.
	public Text notificationText;

	//Image UI component that displays the notification.
	public Image notificationImage;

	//Floating point value for the amount of time until the notification starts to fade.
	public float timeUntilFadeStarts;

	//Floating point value for the amount of time it takes for the notification to fade.
	public float fadeDuration;

	//Script reference for the fade UI script that will fade the notification (not the background image).
	public FadeUIScript fadeUIScript;

	//START: Functions-------------------------------------------------------------------------

	// Use this for initialization
	void Start () {
			
		//Calls the method that sets up fading the object, called on page load.
		fadeUIScript.SetupFadeOut (fadeDuration, timeUntilFadeStarts);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Sets the passed in string value as the notification text.
	public void SetNotificationText(string notificationTextIn) {

		//Sets the text of the notification to the passed in string.
		notificationText.text = notificationTextIn;

	}

	//Sets the passed in sprite as the sprite for the notification icon.
	public void SetNotificationImage(Sprite notificationSpriteIn) {
		
		//Sets the sprite of the notification image UI component to the passed in sprite.
		notificationImage.sprite = notificationSpriteIn;

	}

	//END: Functions---------------------------------------------------------------------------

}
