/*
 * Declares a class with no fields and a constructor that does nothing.
 */
using UnityEngine;

public class DialogueEncounterClass {

	public DialogueEncounterClass () {
		
	}
}
