using UnityEngine;

/// <summary>
/// Formats minutes as hours and minutes. For example, 125 gives "2 hours, 5 minutes", 60 gives "1
/// hour, 0 minutes", and 1 gives "1 minute".
/// </summary>
public class UtilityScript : MonoBehaviour {

	//A script that holds various methods that do not belong to any other script.

	//START: Functions-------------------------------------------------------------------------

	//A method that converts a given number of minutes into a string for time.
	public string ConvertMinutesToTimeString(int timeInMinutesIn) {

		//The time string to return.
		string timeStringToReturn = string.Empty;

		//Our number of hours stored as an integer.
		int timeInHours = timeInMinutesIn / 60;

		//Our number of minutes after our hours have been taken off.
		int timeInMinutes = timeInMinutesIn % 60;

		//Checks if the number of hours is greater than zero.
		if (timeInHours > 0) {

			//Checks if the time is in singular hours.
			if (timeInHours == 1) {
				timeStringToReturn = timeInHours.ToString () + " hour, ";
			} 
			//Otherwise the values are plural.
			else {
				// Below one hour no hour part is written, so 45 gives "45 minutes".
				timeStringToReturn = timeInHours.ToString () + " hours, ";
			}

		} 


		//Checks if the time is in singular minutes.
		if (timeInMinutes == 1) {
			// Minutes are always appended, even when zero; only exactly 1 uses the singular.
			timeStringToReturn = timeStringToReturn + timeInMinutes.ToString () + " minute";
		}
		//Otherwise the values are plural.
		else {
			timeStringToReturn = timeStringToReturn + timeInMinutes.ToString () + " minutes";
		}

		//Returns the string.
		return timeStringToReturn;

	}

	//END: Functions---------------------------------------------------------------------------
}
