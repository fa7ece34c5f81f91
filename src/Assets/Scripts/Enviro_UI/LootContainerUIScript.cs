/*
 * Drives one loot container card on the post-mission loot screen. It turns a difficulty level and
 * a character level into the skill needed for a 95% bypass, then turns the party's best bypass
 * skill into a capped percentage and rolls against it. On success it hands the container's cash
 * and items to postMissionLootManager. Both outcomes play TextFx animations and fade in the cover
 * panel, and half a second later they swap the top message and the locked or unlocked sprite.
 * Callers must set highestPartyBypassSkill and call SetBypassDifficultyRating before SetTextFields
 * or AttemptBypass, because both read the stored 95% threshold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using TextFx;

public class LootContainerUIScript : MonoBehaviour
{
    public PostMissionLootManager postMissionLootManager;
    public FadeUIScript coverFadeUIScript;

    public GameObject parentGameobject;
    public Image lootImage;
    public Text lootNameHeaderText;
    public Text containerDifficultyText;
    public Text difficultyText;
    public Text successChanceText;
    public Text attemptRemainingText;
    public TextFxUGUI bypassOutcomePositiveText;
    public TextFxUGUI bypassOutcomeNegativeText;

    public GameObject coverPanel;
    public GameObject bypassButton;
    public TextFxUGUI surveillanceOutcomePositiveText;
    public TextFxUGUI surveillanceOutcomeNegativeText;
    public TextFxUGUI topCoverBypassOutcomeText;
    public Image bypassOutcomeImage;
    public Sprite containerUnlocked;
    public Sprite containerLocked;

    /// <summary>
    /// Passed whole to postMissionLootManager.AddLootItems when a bypass succeeds, together with
    /// thisContainerCash.
    /// </summary>
    public List<Item> thisContainerLoot;
    public int thisContainerCash;
    
    public int thisContainerBypassDifficultyLevel;
    public int thisContainerSurveillanceDifficultyLevel;
    /// <summary>
    /// Skill value at which GetBypassChance reaches its 95% cap; it is the divisor in the chance
    /// formula.
    /// </summary>
    public int thisContainerBypassSkillFor95Success;
    public int thisContainerSurveillanceSkillFor95Success;

    public int numberOfAttemptsLeft;
    public bool hasBeenBypassed;

    /// <summary>
    /// Best bypass skill in the party; GetBypassChance reads it, so it must be set before the text
    /// fields are filled or a bypass is attempted.
    /// </summary>
    public int highestPartyBypassSkill;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetBypassDifficultyRating(int containerBypassDifficultyLevelIn, int characterLevelIn)
    {
        thisContainerBypassDifficultyLevel = containerBypassDifficultyLevelIn;
        // The threshold is 24 plus this difficulty's per-level scaling entry times the character
        // level, truncated by the int cast; with a scaling entry of 1.5 and level 5 that is 24 +
        // (int)7.5 = 31. The difficulty level must be a valid index into
        // surveillanceScalingPerPlayerLevel.
        thisContainerBypassSkillFor95Success = 24 + (int)(PostMissionLootManager.surveillanceScalingPerPlayerLevel[containerBypassDifficultyLevelIn] * characterLevelIn);
        Debug.Log("LootContainerUIScript.SetbypassDifficultyRating. Difficulty level : " + thisContainerBypassSkillFor95Success);
    }

    public void SetTextFields()
    {
        // The stored difficulty level also indexes the display-name array, so it must be in range
        // for both tables.
        difficultyText.text = "Difficulty: " + Enums.lootContainerBypassSurveillanceDifficultyString[thisContainerBypassDifficultyLevel];
        attemptRemainingText.text = "Attempts: " + numberOfAttemptsLeft.ToString();
        int successChance = GetBypassChance();
        successChanceText.text = "Success: " + successChance + "%";
        Debug.Log("LootContainerUIScript.SetTextFields. Bypass chance is: " + successChance);
    }

    public int GetBypassChance()
    {
        // Integer percentage of skill over threshold, truncated; a skill of 30 against a threshold
        // of 40 gives 3000 / 40 = 75.
        int temp = highestPartyBypassSkill * 100 / thisContainerBypassSkillFor95Success;

        Debug.Log("LootContainer.GetBypassChance. Highest party bypass: " + highestPartyBypassSkill + " this container 95% " + thisContainerBypassSkillFor95Success + " temp Bypass: " + temp);
        // Clamps to 0–95, so a skill above the threshold (50 against 40 gives 125) still shows and
        // rolls as 95.
        if (temp > 95)
        {
            temp = 95;
        }
        else if (temp < 0)
        {
            temp = 0;
        }
        
        return temp;
    }

    public void AttemptBypass()
    {
        // Hides the button before the roll so it cannot be pressed again while the outcome plays.
        bypassButton.SetActive(false);

        int successChance = GetBypassChance();

        if (successChance < 0)
        {
            successChance = 0;
        }
        else if (successChance > 100)
        {
            successChance = 100;
        }

        // The roll happens once, and a success pays out the loot and grants skill progress before
        // the outcome visuals start.
        bool bypassSucceeds = CheckSuccessOfBypassSurveillance(successChance);

        if (bypassSucceeds)
        {
            AddLootFromContainer();
            postMissionLootManager.uiManagerScript.uiInputAudioScript.PlayUIPositive();

            // The skill gain depends on who holds the best bypass: position 0 uses
            // Enums.skillGainPerUse and any other position uses Enums.contractorSkillGainPerUse.
            if(postMissionLootManager.posOfCharacterWithHighestBypass == 0)
            {
                postMissionLootManager.uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(3, Enums.skillGainPerUse);
            }
            else
            {
                postMissionLootManager.uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(3, Enums.contractorSkillGainPerUse);
            }

            HandleBypassOutcome(true);
            
        }
        else
        {
            HandleBypassOutcome(false);
            postMissionLootManager.uiManagerScript.uiInputAudioScript.PlayUINegative();
        }
    }

    public bool CheckSuccessOfBypassSurveillance(int chanceOfSuccessIn)
    {
        // Unity's integer Random.Range excludes the upper bound, so the roll is 1–100; a chance of
        // 75 succeeds on 75 of the 100 values, and a chance of 0 never succeeds.
        int temp = Random.Range(1, 101);

        if (temp <= chanceOfSuccessIn)
        {
            return true;
        }
        return false;
    }

    public void AddLootFromContainer()
    {
        Debug.Log("LootContainerUIScript.AddLootFromContainer. This container has been bypassed. Cash: " + thisContainerCash + " number of items: " + thisContainerLoot.Count);
        postMissionLootManager.AddCash(thisContainerCash);
        postMissionLootManager.AddLootItems(thisContainerLoot);

    }

    /// <summary>
    /// Same formula as SetBypassDifficultyRating, but it stores the surveillance threshold that
    /// GetSurveillanceFindChance uses.
    /// </summary>
    public void SetSurveillanceDifficultyRating(int containerSurveillanceDifficultyLevelIn, int characterLevelIn)
    {
        thisContainerSurveillanceDifficultyLevel = containerSurveillanceDifficultyLevelIn;
        thisContainerSurveillanceSkillFor95Success = 24 + (int)(PostMissionLootManager.surveillanceScalingPerPlayerLevel[containerSurveillanceDifficultyLevelIn] * characterLevelIn);
        Debug.Log("LootContainerUIScript.SetbypassDifficultyRating. Difficulty level : " + thisContainerBypassSkillFor95Success);
    }

    public int GetSurveillanceFindChance(int highestPartySurveillanceSkillIn)
    {
        // Same truncated percentage as the bypass chance but without the 0–95 clamp, so a skill of
        // 50 against a threshold of 40 returns 125.
        int temp = highestPartySurveillanceSkillIn * 100 / thisContainerSurveillanceSkillFor95Success;

        return temp;
    }

    public void HandleSurveillanceOutcome(bool surveillanceSucceedsIn)
    {
        Debug.Log("LootContainerUIScript.HandleSurveillanceOutcome. Method called");

        // Each branch hides the other outcome text so that only one message shows.
        if (surveillanceSucceedsIn)
        {
            surveillanceOutcomeNegativeText.gameObject.SetActive(false);
            surveillanceOutcomePositiveText.text = "Item Cache Found!";
            surveillanceOutcomePositiveText.AnimationManager.PlayAnimation(0, 0);
            // After a find the cover fades out to reveal the container, and both texts are cleared
            // 1.5 s later.
            coverFadeUIScript.SetupFadeOut(0.5f, 1.25f);
            // Invoke looks the method up by name, so renaming ClearSurveillanceOutcomeText would
            // silently stop the clearing.
            Invoke("ClearSurveillanceOutcomeText", 1.5f);
        }
        else
        {
            surveillanceOutcomePositiveText.gameObject.SetActive(false);

            surveillanceOutcomeNegativeText.text = "Item Cache Not Found!";
            surveillanceOutcomeNegativeText.AnimationManager.PlayAnimation(0, 0);
        }
    }

    public void ClearSurveillanceOutcomeText()
    {
        surveillanceOutcomePositiveText.text = string.Empty;
        surveillanceOutcomeNegativeText.text = string.Empty;

    }

    public void HandleBypassOutcome(bool bypassSucceedsIn)
    {
        if(bypassSucceedsIn)
        {
            bypassOutcomeNegativeText.gameObject.SetActive(false);

            bypassOutcomePositiveText.text = "Success!";
            bypassOutcomePositiveText.AnimationManager.PlayAnimation(0, 0);
            
        }
        else
        {
            bypassOutcomePositiveText.gameObject.SetActive(false);

            bypassOutcomeNegativeText.text = "Failure!";
            bypassOutcomeNegativeText.AnimationManager.PlayAnimation(0, 0);
        }

        // The cover panel is activated before its fade-in so the fade has a visible object to act
        // on.
        coverPanel.gameObject.SetActive(true);
        coverFadeUIScript.SetupFadeIn(0.5f, 1.25f);

        // The top message is set in a coroutine so it appears 0.5 s after the outcome text.
        StartCoroutine(HandleBypassOutcomeTopMessage(bypassSucceedsIn));
    }

    IEnumerator HandleBypassOutcomeTopMessage(bool bypassOutcomeIn)
    {

        yield return new WaitForSeconds(0.5f);

        surveillanceOutcomePositiveText.text = string.Empty;

        if(bypassOutcomeIn)
        {
            surveillanceOutcomeNegativeText.gameObject.SetActive(false);
            surveillanceOutcomePositiveText.gameObject.SetActive(false);
            topCoverBypassOutcomeText.gameObject.SetActive(true);

            topCoverBypassOutcomeText.text = "Items Retrieved!";
            topCoverBypassOutcomeText.AnimationManager.PlayAnimation(0, 0);
            // The sprite follows the outcome: unlocked on success, locked on failure.
            bypassOutcomeImage.sprite = containerUnlocked;
        }
        else
        {
            // Failure reuses surveillanceOutcomeNegativeText for the top message, and it is
            // reactivated here because a successful surveillance outcome hides it.
            surveillanceOutcomePositiveText.gameObject.SetActive(false);
            surveillanceOutcomeNegativeText.text = string.Empty;
            surveillanceOutcomeNegativeText.gameObject.SetActive(true);

            surveillanceOutcomeNegativeText.text = "Bypass Failed!";
            surveillanceOutcomeNegativeText.AnimationManager.PlayAnimation(0, 0);

            bypassOutcomeImage.sprite = containerLocked;
        }
    }

}
