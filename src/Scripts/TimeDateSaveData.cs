/*
 * Holds six time and date values as public ints, set either field by field after the empty
 * constructor or all together by the six-argument constructor.
 */
using System;

// Save record of the TimeManagerScript's current time and date
[Serializable]
public class TimeDateSaveData {
    public int minutes;
    public int hours;
    public int dayInt;
    public int month;
    public int year;
    public int daysPlayed;

    public TimeDateSaveData()
    {

    }

    public TimeDateSaveData(int minutesIn, int hoursIn, int dayIntIn, int monthIn, int yearIn, int daysPlayedIn)
    {
        minutes = minutesIn;
        hours = hoursIn;
        dayInt = dayIntIn;
        month = monthIn;
        year = yearIn;
        daysPlayed = daysPlayedIn;
    }
}
