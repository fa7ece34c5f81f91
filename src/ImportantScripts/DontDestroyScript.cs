using UnityEngine;

/// <summary>
/// Keeps its object alive across scene loads.
/// </summary>
public class DontDestroyScript : MonoBehaviour {

	//A script attached to objects that want to persist between scenes, as opposed to being destroyed and recreated in
	//with each scene.

	//START: MONODEVELOP BUILT-IN FUNCTIONS--------------------------------------------------------

	//Calls the DontDestroyOnLoad method for this object.
	void Awake () {
		// Called in Awake so the object is marked before any load; only root objects persist.
		DontDestroyOnLoad (this.gameObject);
	}

	//END: MONODEVELOP BUILT-IN FUNCTIONS----------------------------------------------------------

}
