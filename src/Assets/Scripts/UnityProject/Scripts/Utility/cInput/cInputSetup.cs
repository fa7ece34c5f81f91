/*
 * Registers the game's keyboard and mouse bindings with cInput by pairing each action name with a
 * key name, then passes three keys to cInput.ForbidKey. Awake runs the public setup method once,
 * and other code can call it again.
 */
using UnityEngine;

public class cInputSetup : MonoBehaviour
{
    /// <summary>
    /// Awake runs before any Start method in the loaded scene, so these bindings are set up before
    /// that point.
    /// </summary>
    void Awake()
    {
        SetupCInputKeys();
    }

    public void SetupCInputKeys()
    {
        // Action names are literal strings, so renaming one here changes the name registered with
        // cInput.
        cInput.SetKey("Character Screen", "C" );
        cInput.SetKey("Inventory", "I");
        cInput.SetKey("End Turn", "LeftControl");
        cInput.SetKey("Next Item", "Tab");
        cInput.SetKey("Reload", "R");
        cInput.SetKey("Target Body Part", "LeftShift");
        cInput.SetKey("Attack Mode", "M");
        cInput.SetKey("Attack Lethality", "L");
        cInput.SetKey("Delay Turn", "T");
        cInput.SetKey("Overwatch", "O");
        cInput.SetKey("Change Stance", "X");
        cInput.SetKey("Toggle Move/Throw", "N");
        // Alpha1 to Alpha5 are Unity's KeyCode names for the top-row digit keys, mapped in order
        // to perk slots 1 to 5.
        cInput.SetKey("Activate Perk 1", "Alpha1");
		cInput.SetKey("Activate Perk 2", "Alpha2");
		cInput.SetKey("Activate Perk 3", "Alpha3");
		cInput.SetKey("Activate Perk 4", "Alpha4");
		cInput.SetKey("Activate Perk 5", "Alpha5");
		cInput.SetKey("Flee", "F");
		cInput.SetKey("Show Status Effects", "Z" );

        cInput.SetKey("Camera Forward", "W");
        cInput.SetKey("Camera Back", "S");
        cInput.SetKey("Camera Left", "A");
        cInput.SetKey("Camera Right", "D");
        cInput.SetKey("Camera Clockwise", "E");
        cInput.SetKey("Camera Anti Clockwise", "Q");
        cInput.SetKey("Zoom In", "Mouse Wheel Up");
        cInput.SetKey("Zoom Out", "Mouse Wheel Down");
        cInput.SetKey("Toggle Grid", "G" );
		cInput.SetKey("Toggle Movement Grid", "H" );
		cInput.SetKey("Focus Active Unit", "F1");
		cInput.SetKey("Focus Next Unit", "F2");
		cInput.SetKey("Focus Next Unit +1", "F3");
		cInput.SetKey("Focus Next Unit +2", "F4");
		cInput.SetKey("Focus Next Unit +3", "F5");
		cInput.SetKey("Focus Next Unit +4", "F6");
		cInput.SetKey("Focus Next Unit +5", "F7");
		cInput.SetKey("Toggle Mouse Scrolling", "End");

        // Forbidding runs after all SetKey calls.
        cInput.ForbidKey("Mouse0");
        cInput.ForbidKey("Mouse1");
        cInput.ForbidKey("Escape");


        // Logs once per call, so repeated setup calls each appear in the console.
        Debug.Log("CInputSetup.SetupCInputKeys. Method complete");

    }	
}
