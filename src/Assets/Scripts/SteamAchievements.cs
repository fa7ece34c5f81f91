using System.Collections.Generic;
using UnityEngine;

// The game's wrapper of the Steam achievements and stats. Sits on the SteamManager object (tag "SteamManager"),
// which is kept between scenes and destroyed by ReturnToMainButton. Steam itself is not part of this build:
// unlocked achievements and stat totals are kept here.
public class SteamAchievements : MonoBehaviour
{
    public static SteamAchievements instance;

    public enum Achievement
    {
        ACH_9,
        ACH_10,
        ACH_11,
        ACH_12,
        ACH_13,
        ACH_14,
        ACH_15,
        ACH_16,
        ACH_17,
        ACH_18,
        ACH_19,
        ACH_20,
        ACH_21,
        ACH_22,
        ACH_23,
        ACH_24,
        ACH_25,
        ACH_26,
        ACH_27,
        ACH_28,
        ACH_29,
        ACH_30,
        ACH_31,
        ACH_32,
        ACH_33,
        ACH_37,
        ACH_38,
        ACH_39,
        ACH_40,
        ACH_41,
        ACH_42,
        ACH_46
    }

    public List<Achievement> unlockedAchievements = new List<Achievement>();
    public Dictionary<string, int> statTotals = new Dictionary<string, int>();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void UnlockAchievement(Achievement achievementIn)
    {
        if (!unlockedAchievements.Contains(achievementIn))
        {
            unlockedAchievements.Add(achievementIn);
            Debug.Log("SteamAchievements.UnlockAchievement. Achievement unlocked: " + achievementIn);
        }
    }

    public void AddToStat(string statNameIn, int amountIn)
    {
        if (!statTotals.ContainsKey(statNameIn))
        {
            statTotals.Add(statNameIn, 0);
        }
        statTotals[statNameIn] += amountIn;
        Debug.Log("SteamAchievements.AddToStat. Stat: " + statNameIn + " increased by: " + amountIn + " total: " + statTotals[statNameIn]);
    }
}
