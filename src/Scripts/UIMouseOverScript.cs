using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Holds a reference to the main menu UI script. Start and Update are empty, so it does no work
/// each frame.
/// </summary>
public class UIMouseOverScript : MonoBehaviour {

	//A script to handle the highlight when you mouse over the menu option.

	//Script reference for the maine menu UI script.
	public MainMenuUIScript mmUIScript;

	//START: Functions-------------------------------------------------------------------------

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//END: Functions---------------------------------------------------------------------------
}
