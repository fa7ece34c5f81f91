using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every per-difficulty list has four entries in gameDifficultyEnum order and is indexed by
/// gameDifficulty. A new difficulty needs an entry in each list.
/// </summary>
public class DifficultyManager : MonoBehaviour
{
    public enum CampaignLengthEnum  { Regular, Extended};
    public static int campaignLength = (int)CampaignLengthEnum.Regular;
    public static int shortCampaignLeaderLevelPenalty = 2; //Extended campaign player characters will have this level bonus at the start of the game

    public enum gameDifficultyEnum { Softboiled, Vigilante, Hardboiled, Hero };
    public static int gameDifficulty = (int)gameDifficultyEnum.Softboiled;
    public static List<float> enemySkillMultiplier = new List<float>() { 0.8f, 1f, 1.22f, 1.35f }; //Enemy AP = this * 50, initial skills  (ie. CTH see below) = this * 25
    public static List<float> enemyMeleeOnlySkillMultiplier = new List<float>() { 0.9f, 1f, 1.2f, 1.25f }; //Enemy AP = this * 50, initial skills  (ie. CTH see below) = this * 25
    public static List<float> enemyHPMultiplier = new List<float>() { 0.8f, 0.9f, 1.05f, 1.2f };
    public static List<float> enemyDamageMultiplier = new List<float>() { 0.8f, 0.9f, 1.05f, 1.25f };
    public static List<float> enemyIncomeMultiplier = new List<float>() { 1f, 1.2f, 1.3f, 1.4f };
    /// <summary>
    /// For example, on Hardboiled there is a 1 in 7 chance.
    /// </summary>
    public static List<int> enemyTraitChance = new List<int>() { 0, 1, 7, 10 }; //(N in "1 in N" chance of a custom trait being generated)
    public static List<int> enemyStartingLevelBonus = new List<int>() { 0, 0, 1, 2 }; //The starting level of enemies on this difficult
    public static List<int> chanceToUpgradeToSpecialist = new List<int>() { 1, 1, 3, 5 };
    public static List<int> playerStartingCash = new List<int>() { 1000, 750, 600, 300 }; //Player starts with this much money to spend at the start of the campaign

    public static List<int> playerCTHBonus = new List<int>() { 8, 4, -1, -1 };
    public static List<int> enemyAPBonus = new List<int>() { 0, 0, 1, 1 };
    public static List<int> enemyInitiativeBonus = new List<int>() { 0, 0, 2, 3 };

    /// <summary>
    /// Higher difficulties level enemies sooner: 2400 minutes on Hero against 5800 on Softboiled.
    /// </summary>
    public static List<int> minutesPerTimeBasedEnemyLevelUp = new List<int>() { 5800, 4100, 3200, 2400 };

    /// <summary>
    /// Expects 0 to 3, because the difficulty lists are indexed with this value.
    /// </summary>
    public void SetDifficultyLevel (int newDifficultyLevelIn)
    {
        Debug.Log ("DifficultyManager.SetDifficultyLevel. Old Difficulty: " + gameDifficulty + " new difficulty: " + newDifficultyLevelIn);
        gameDifficulty = newDifficultyLevelIn;
    }
}
