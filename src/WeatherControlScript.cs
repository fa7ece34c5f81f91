/*
 * Rolls a new weather condition and rain intensity from the hour of day and updates the weather
 * icons in the battle and city UI. CheckForWeatherChange picks day or night through
 * GetCurrentDayCycle, rolls against the matching cumulative table, then derives rain intensity;
 * GetAndSetWeatherIcon builds a sprite path from the part of day and the condition index.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeatherControlScript : MonoBehaviour {
	public float currentPartOfDayCycle;
	public int currentWeatherCondition;
	public int rainIntensity;
	public GameDataScript gameDataScript;
	/// <summary>
	/// Cumulative thresholds for a roll of 1 to 100; the index of the first threshold not below the
	/// roll becomes the condition. Day: 1-40 gives 0, 41-50 gives 1, 51-90 gives 2, 91-100 gives 3.
	/// </summary>
	private List<int> dayTimeWeatherConditionFrequency = new List<int>() { 40, 50, 90, 100 };
	/// <summary>
	/// Night: 1-30 gives 0, 31-40 gives 1, 41-85 gives 2, 86-100 gives 3.
	/// </summary>
	private List<int> nightTimeWeatherConditionFrequency = new List<int>() { 30, 40, 85, 100 };

	public void CheckForWeatherChange(int currentTimeInHours) {
		Debug.Log("WeatherControlScript.CheckForWeatherChange. Method called. Current time in hours: " + currentTimeInHours + " current weather condition: " + currentWeatherCondition + " rain intensity: " + rainIntensity);
		currentPartOfDayCycle = GetCurrentDayCycle(currentTimeInHours);
		if(currentPartOfDayCycle == 1f) {
			HandleNightWeatherChange();
		} else {
			HandleDayWeatherChange();
		}

		//Rain intensity
		if(currentWeatherCondition == 3) {
			rainIntensity = 3;
		} else if(currentWeatherCondition == 2) {
			rainIntensity = UnityEngine.Random.Range(1, 4);
		} else {
			rainIntensity = 0;
		}

		Debug.Log("WeatherControlScript.CheckForWeatherChange. Method COMPLETE. new weather condition: " + currentWeatherCondition + " new rain intensity: " + rainIntensity);
	}
		
	public void HandleNightWeatherChange() {
		int randomWeatherNumber = UnityEngine.Random.Range(1, 101); //Note - max value is exclusive
		Debug.Log("WeatherControlScript.HandleNightWeatherChange. Weather change random no: " + randomWeatherNumber);
		for(int i = 0; i < nightTimeWeatherConditionFrequency.Count; i++) {
			if(randomWeatherNumber <= nightTimeWeatherConditionFrequency[i]) {
				currentWeatherCondition = i;
				break;
			}
		}

		GetAndSetWeatherIcon(false);
	}

	public void HandleDayWeatherChange() {
		int randomWeatherNumber = UnityEngine.Random.Range(1, 101); //Note - max value is exclusive
		Debug.Log("WeatherControlScript.HandleDayWeatherChange. Weather change random no: " + randomWeatherNumber);
		for(int i = 0; i < nightTimeWeatherConditionFrequency.Count; i++) {
			if(randomWeatherNumber <= dayTimeWeatherConditionFrequency[i]) {
				currentWeatherCondition = i;
				break;
			}
		}

		GetAndSetWeatherIcon(false);
	}
		
	/// <summary>
	/// Pass true to recompute the part of day from the displayed hours first; otherwise the value
	/// stored by the last weather check is used.
	/// </summary>
	public void GetAndSetWeatherIcon(bool refreshCurrentPartOfDayCycleIn) {
		if(refreshCurrentPartOfDayCycleIn == true) {
			currentPartOfDayCycle = GetCurrentDayCycle(gameDataScript.timeManagerScript.displayHours);
		}
		Debug.Log("WeatherControlScript.GetAndSetWeatherIcon. Method called.");
		string resourceString = string.Empty;
		if(currentPartOfDayCycle == 1f) {
			resourceString = "Night";
		} else {
			resourceString = "Day";
		}

		resourceString += Enums.WeatherConditionStrings[currentWeatherCondition];
		Debug.Log("WeatherControlScript.GetAndSetWeatherIcon. Resource location is: " + resourceString);
		gameDataScript.uiManagerScript.weatherIcon.sprite = Resources.Load<Sprite>("UITextures/" + resourceString);
		gameDataScript.uiManagerScript.cityUIWeatherIcon.sprite = Resources.Load<Sprite>("UITextures/" + resourceString);
	}
		
	public int GetCurrentDayCycle(int timeInHoursIn) {
		// Hours 9 through 19 are day (0); every other hour, including 8 and 20, is night (1).
		if(timeInHoursIn > 8 && timeInHoursIn < 20) {
			return 0;
		} else {
			return 1;
		}
	}
}
