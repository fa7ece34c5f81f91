/*
 * Keeps the in-game clock and calendar and projects future times from them. TimeManagerScript
 * holds minutes into the day plus day, month and year. IncrementMinutes advances these, rolling
 * each whole day through IncrementDay and the game data's end-of-day logic, and IncrementDay in
 * turn rolls months and years. Display fields are rebuilt from currentDayMinutes, and
 * TimeDateObject is the plain minute, day, month and year record that the projection and snapshot
 * methods return. InitialiseDaysPerMonth, called through SetupTimeDateDisplay at Start, must run
 * before any code indexes daysPerMonth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TimeDateObject {
    public int endYear;
    public int endMonth;
    public int endDay;
    public int endMinute;

    /// <summary>
    /// Arguments run minute, day, month, year, the reverse of the field declaration order.
    /// </summary>
    public TimeDateObject(int endMinuteIn, int endDayIn, int endMonthIn, int endYearIn)
    {
        endYear = endYearIn;
        endMonth = endMonthIn;
        endDay = endDayIn;
        endMinute = endMinuteIn;
    }


    public TimeDateObject () {

    }

    public void PrintTimeDate () {
        Debug.Log ("TimeDateObject.PrintTimeDate. minutes: " + endMinute + " date: " + endDay + " month: " + endMonth + " year: " + endYear);
    }
}

public class TimeManagerScript : MonoBehaviour {

    public GameDataScript gameDataScript;

    public int displayHours;
    public int displayMinutes;

    public int displayDayDate = 1;
    public string displayDayName;
    public int displayYear = 2018;

    /// <summary>
    /// Minutes since midnight, 0 to 1439 once IncrementMinutes has folded any overflow into whole
    /// days.
    /// </summary>
    public int currentDayMinutes;


    int minutesPerDay = 1440;


    /// <summary>
    /// Offset added to days played before the weekday index is taken modulo 7, so on day 0 the
    /// index is 3.
    /// </summary>
    int gameStartDayInt = 3;
    
    /// <summary>
    /// One-based month; code subtracts 1 to index daysPerMonth and the month name list.
    /// </summary>
    public int currentMonthInt = 1;


    public string displayMonthName;
    List<int> daysPerMonth;

    public int numberOfDaysPlayed;



    // Use this for initialization
    void Start () {
        SetupTimeDateDisplay();
    }

    public void SetupTimeDateDisplay () {
       GetDisplayTime();
       GetDisplayMonthName();
        InitialiseDaysPerMonth ();
        UpdateTimeFields ();
    }

    /// <summary>
    /// Restores saved values, clamps negative hours and minutes to 0, and rebuilds
    /// currentDayMinutes from them, so 13 hours 5 minutes becomes 785. UpdateTimeFields then
    /// derives hours and minutes back out of that total.
    /// </summary>
    public void OverwriteRetrievedTimeDateData (TimeDateSaveData retrievedTDDataIn) {
        displayMinutes = retrievedTDDataIn.minutes;
        displayHours = retrievedTDDataIn.hours;
        displayDayDate = retrievedTDDataIn.dayInt;
        currentMonthInt = retrievedTDDataIn.month;
        displayYear = retrievedTDDataIn.year;
        numberOfDaysPlayed = retrievedTDDataIn.daysPlayed;
        
        Debug.Log ("TimeManagerScript.OverwriteRetrievedTimeDateData. Method called. Mins: " + displayMinutes + " hours: " + displayHours + " day date: " + retrievedTDDataIn + " current month: " + currentMonthInt + " year: " + displayYear );

        if (displayHours < 0) {
            displayHours = 0;
        }

        if (displayMinutes < 0) {
            displayMinutes = 0;
        }


        CalculateCurrentDayMinutes();
        UpdateTimeFields();
    }

    public void CalculateCurrentDayMinutes () {
        currentDayMinutes = displayMinutes + (displayHours * 60);
    }

    /// <summary>
    /// Formats the clock time after adding minutes, wrapping at most one day. From 1400, adding 100
    /// gives 1500, which wraps to 60 and shows as 01:00.
    /// </summary>
    public string GetTimeAfterPassedMinutes (int minutesIn) {
        int passedMinutes = currentDayMinutes + minutesIn;

        if (passedMinutes >= minutesPerDay) {
            passedMinutes -= minutesPerDay;
        }

        int passedHours = passedMinutes / 60;
        int remainingMinutes = passedMinutes % 60;

        string timeString = passedHours.ToString("D2") + ":" + remainingMinutes.ToString ("D2");
        return timeString;
    }

    /// <summary>
    /// Projects a date without changing any state. Each whole day wrapped moves the day forward,
    /// then at most one month rollover is applied, using the starting month's length. From 31
    /// January at 600 minutes, adding 1000 gives 1600, which leaves 160 minutes on day 32, which
    /// becomes day 1 of month 2. From 31 December the same step reaches month 13, which becomes 1
    /// January of the next year.
    /// </summary>
    public TimeDateObject GetDateTimeObjectAfterPassedMinutes (int minutesToPassIn) {
        int projectedMinutes = currentDayMinutes + minutesToPassIn;
        int projectedDayDate = displayDayDate;
        int projectedMonth = currentMonthInt;
        int projectedYear = displayYear;

        bool monthIncrement = false;
        bool yearIncrement = false;

        // If it flows over a day, move the day date to tomorrow.
        while (projectedMinutes >= minutesPerDay) {
            projectedMinutes -= minutesPerDay;
            projectedDayDate++;
            monthIncrement = true;
        }


        // Do monthly logic here.
        Debug.Log ("TimeManagerScript.GetDateTimeObjectAfterPassedMinutes. Minutes to pass: " + minutesToPassIn + " / month needs to be incremented: " + monthIncrement);

        if (monthIncrement) {
            if (projectedDayDate > daysPerMonth[projectedMonth - 1]) {
                projectedDayDate -= daysPerMonth[projectedMonth - 1];
                projectedMonth++;
                yearIncrement = true;
            }

            if (yearIncrement) {
                if (projectedMonth > 12) {
                    projectedYear++;
                    projectedMonth = 1;
                }

            }
        }

        Debug.Log ("TimeManagerScript.GetDateTimeObjectAfterPassedMinutes. Minutes: " + projectedMinutes + " end day: " + projectedDayDate + " month: " + projectedMonth);
        TimeDateObject tdObject = new TimeDateObject ( projectedMinutes, projectedDayDate, projectedMonth, projectedYear );
        return tdObject;
    }

    /// <summary>
    /// displayHourBeforeIncrement ends at 1 when the current hour is even and at 0 when it is odd.
    /// The weather check runs when the hour after advancing is at or above that value.
    /// </summary>
    public void IncrementMinutes (int minutesIn) {
        Debug.Log ("TimeManagerScript.IncrementMinutes. Method called. Minutes: " + minutesIn + " current minutes: " + currentDayMinutes);

        int checkDisplayHours = currentDayMinutes / 60;

        int displayHourBeforeIncrement = -1;

        bool hasNewDayStarted = false;

        if (checkDisplayHours % 2 == 0) {
            displayHourBeforeIncrement += 2;
            if (displayHourBeforeIncrement >= 24) {
                displayHourBeforeIncrement = displayHourBeforeIncrement - 24;

            }
        }
        else {
            displayHourBeforeIncrement += 1;
            if (displayHourBeforeIncrement >= 24) {
                displayHourBeforeIncrement = displayHourBeforeIncrement - 24;

            }
        }


        Debug.Log ("TimeManagerScript.IncrementMinutes. Method called. ");
        currentDayMinutes += minutesIn;

        // If it flows over a day, move the day date to tomorrow.
        while (currentDayMinutes >= minutesPerDay) {
            hasNewDayStarted = true;
            currentDayMinutes -= minutesPerDay;
            IncrementDay ();
            gameDataScript.RunEndOfDayLogic ();
            
        }


        if (currentDayMinutes < 0) {
            Debug.LogError ("TimeManagerScript.IncrementMinutes. Current minutes is: " + currentDayMinutes);
        }

        int projectedDisplayHours = currentDayMinutes / 60;

		if (projectedDisplayHours >= displayHourBeforeIncrement) {
			gameDataScript.weatherControlScript.CheckForWeatherChange (projectedDisplayHours);
        }


        GetDisplayTime();
    }

    /// <summary>
    /// Also advances the days-played counter, which drives the weekday name and the unlocks on days
    /// 2 and 4, then rolls the month when the date passes its length.
    /// </summary>
    public void IncrementDay() {
        displayDayDate += 1;
        numberOfDaysPlayed += 1;

        GetDayName();

        gameDataScript.cityMapDataScript.RevealAlly(true);

        // Unlock journalist note in Newspaper.
        if (numberOfDaysPlayed == 2) {       
            gameDataScript.diaryNewsDatabase.UnlockNewspaperEntry((int)DiaryAndNewspaperDatabase.NewpaperArticleEnums.GangInfightingNewspaper);
        }

        if (numberOfDaysPlayed == 4) {
            gameDataScript.diaryNewsDatabase.UnlockDiaryEntry((int)DiaryAndNewspaperDatabase.DiaryEntryEnum.FirstWeekComplete);
        }

        // Check if we should move to the next month.
        if (displayDayDate > daysPerMonth[currentMonthInt-1]) {
            IncrementMonth ();
        }
    }

    /// <summary>
    /// Month 13 becomes month 1 of the next year, and the day resets to 1.
    /// </summary>
    public void IncrementMonth() {
        currentMonthInt += 1;
        displayDayDate = 1;

        if (currentMonthInt > 12) {
            displayYear += 1;
            currentMonthInt = 1;
        }

    }

    public void PrintCurrentTimeDate () {
        Debug.Log ("TimeManagerScript.PrintCurrentTimeDate. minutes: " + currentDayMinutes + " date: " + displayDayDate + " month: " + currentMonthInt + " year: " + displayYear);
    }

    public void UpdateTimeFields() {
        GetDayName ();
        GetDisplayMonthName ();
        GetDisplayTime ();
        GetDayName ();
    }

    public TimeDateObject GetCurrentTimeDateObject() {
        TimeDateObject timeDateRecord = new TimeDateObject (currentDayMinutes, displayDayDate, currentMonthInt, displayYear);
        return timeDateRecord;
    }

    /// <summary>
    /// With 5 days played, (3 + 5) % 7 = 1 picks the second weekday name.
    /// </summary>
    public void GetDayName() {
        int displayDayNameInt = (gameStartDayInt + numberOfDaysPlayed) % 7;

        displayDayName = Enums.DaysOfWeekList [displayDayNameInt];
    }

    public void GetDisplayMonthName(){
        displayMonthName = Enums.MonthOfYearList[currentMonthInt-1];
    }

    /// <summary>
    /// Splits currentDayMinutes into clock fields: 785 gives 13 hours and 5 minutes.
    /// </summary>
    public void GetDisplayTime () {
        displayHours = currentDayMinutes / 60;
        displayMinutes = currentDayMinutes - (displayHours * 60);
    }

    public int GetDisplayMinutes(){
        return displayMinutes;
    }

    public int GetDisplayHours(){
        return displayHours;
    }

    /// <summary>
    /// Twelve month lengths, January first, indexed by month minus 1.
    /// </summary>
    public void InitialiseDaysPerMonth () {
        daysPerMonth = new List<int> ();
        daysPerMonth.Add (31);
        daysPerMonth.Add (28);
        daysPerMonth.Add (31);
        daysPerMonth.Add (30);
        daysPerMonth.Add (31);
        daysPerMonth.Add (30);
        daysPerMonth.Add (31);
        daysPerMonth.Add (31);
        daysPerMonth.Add (30);
        daysPerMonth.Add (31);
        daysPerMonth.Add (30);
        daysPerMonth.Add (31);
    }
}
