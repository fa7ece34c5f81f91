using UnityEngine;

/// <summary>
/// Removes its own game object, either on request or once timeUntilDestroy seconds pass after Start
/// when isTimedDestory is set. Start overwrites thisGameObject with the owning object, so any
/// inspector value is ignored. The timer uses Invoke by method name, so renaming
/// TimedDestroyGameObject silently stops timed removal.
/// </summary>
public class DestroyThisObjectScript : MonoBehaviour {

	//A script attached to a game object that is used to detroy itself after a passed in time, or on trigger call.

	//This game object.
	public GameObject thisGameObject;

	//Bool for whether the game object will destroy itself after a set duration.
	public bool isTimedDestory;

	//Float for the amount of time until the destorying method is called.
	public float timeUntilDestroy;

	//START: MONODEVELOP FUNCTIONS-------------------------------------------------------------------

	// Use this for initialization
	void Start () {

		//Sets the this game object value to be the current game object.
		thisGameObject = this.gameObject;

		//Checks if this game object is a timed destroy.
		if (isTimedDestory) {

			//Calls the method to destroy this game object.
			Invoke ("TimedDestroyGameObject", timeUntilDestroy);

		}
		
	}

	//END: MONODEVELOP FUNCTIONS--------------------------------------------------------------------

	//START: CUSTOM FUNCTIONS-----------------------------------------------------------------------

	//A method that destroys this game object.
	public void DestroyThisObject() {

		//Destroys this object.
		Destroy (this.gameObject);

	}

	//A method that destroys this game object after the amount of time declared in Start.
	public void TimedDestroyGameObject() {

		//Destroys the object.
		Destroy(thisGameObject);

	}

	//END: CUSTOM FUNCTIONS-------------------------------------------------------------------------
}
