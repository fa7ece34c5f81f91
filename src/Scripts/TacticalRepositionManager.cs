/*
 * Runs the optional repositioning step for the player's team before combat.
 * PresentOptionForTacticalReposition weighs the team's best Bypass skill against an enemy
 * detection score and shows the chance in a dialogue. HandleTacticalRepositionChoice then either
 * rolls the attempt or ends the phase. On success, one icon per player character is queued, and
 * characters are stepped through in team-list order; each is moved to a clicked free tile within
 * its tile allowance or skipped. currentBypassCharacterPosition, the icon list and
 * currentRepositionCharacterScript advance together as a shared cursor, and EndRepositioningPhase
 * finishes by calling combat setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TextFx;

public class TacticalRepositionManager : MonoBehaviour {
    public UIManagerScript uiManagerScript;

    public GameObject tacticalRepositionCanvas;
    public GameObject tacticalRepositionPanel;
    public GameObject tacticalRepositionDialogue;
    public Text tacticalRepositionText;
    public TextFxUGUI repositionOutcomeText;
    public FadeUIScript repositionOutcomeFadeScript;

    public GameObject tacticalRepositionTeamIconListGameObject;
    public Transform tacticalRepositionTeamIconListTransform;
    public List<GameObject> bypassIconDisplayObjectList;

    public GameObject tacticalRepositionTopPanel;
    public GameObject currentCombatantIconParent;
    public GameObject bypassCharacterIconPrefab;
    public GameObject repositionBackgroundPanel;

    /// <summary>
    /// Index in the battle control's player team list of the character whose Bypass value set the
    /// chance. Only index 0 earns the full skill gain.
    /// </summary>
    public int highestBypassCharacterPosition;
    public float highestBypassValue;
    public float bypassRequiredFor95PercentChanceOfSuccess;
    /// <summary>
    /// A percentage held between 5 and 95. It is truncated to an int when the attempt is rolled.
    /// </summary>
    public float bypassSuccessChance;
    /// <summary>
    /// Cursor into the player team list during repositioning. -1 means no character has started
    /// yet, so the first advance lands on 0.
    /// </summary>
    public int currentBypassCharacterPosition;
    public bool isRepositioning;
    public CharacterMainScript currentRepositionCharacterScript;
    /// <summary>
    /// Tile allowance of the character now being moved; requests farther than this are refused.
    /// </summary>
    public int numberOfRepositionTiles;

    /// <summary>
    /// Base detection value per gang, indexed by the gang number of the first criminal team member,
    /// so that number has to be 0, 1 or 2.
    /// </summary>
    List<int> gangRepositionDetectionChance;
    int repositionDetectionChancePerEnemyCharacterLevel;
    int repositionDetectionChancePerEnemyTier;

    public bool isGuaranteedReposition;
    public bool blockRepositioning;
    /// <summary>
    /// Added to every character's tile allowance when the icons are built.
    /// </summary>
    public int bonusRepositionTiles;
    /// <summary>
    /// Set by CheckIfPlayerTeamHasFanOut before the icons are built, then added to every
    /// character's allowance.
    /// </summary>
    public int bonusRepositionTilesFromFanOut;







    /// <summary>
    /// Sets the starting values: an empty icon queue, the cursor before the first character, three
    /// per-gang base values, and the per-tier and per-level detection weights.
    /// </summary>
    public TacticalRepositionManager()
    {
        bypassIconDisplayObjectList = new List<GameObject>();
        currentBypassCharacterPosition = -1;

        List<int> gangRepositionDetectionChance = new List<int>();
        gangRepositionDetectionChance.Add(35);
        gangRepositionDetectionChance.Add(30);
        gangRepositionDetectionChance.Add(35);
        this.gangRepositionDetectionChance = gangRepositionDetectionChance;

        repositionDetectionChancePerEnemyCharacterLevel = 2;
        repositionDetectionChancePerEnemyTier = 4;
    }



    public IEnumerator PresentOptionForTacticalReposition(float delayIn)
    {
        yield return new WaitForSeconds(delayIn);

        tacticalRepositionCanvas.SetActive(true);
        

        // Argument 3 is the skill index, the same index HandleTacticalRepositionAttempt uses for
        // skill gain. x carries the skill value and y the team-list position.
        Vector2 highestBypassValueAndCharPosInPlayerTeamList = uiManagerScript.battleControlScript.ReturnValueAndPositionOfPlayerCharacterWithHighestSkill(3);
        highestBypassValue = (int)highestBypassValueAndCharPosInPlayerTeamList.x;
        highestBypassCharacterPosition = (int)highestBypassValueAndCharPosInPlayerTeamList.y;

        

        Vector2 highestEnemyTroopTierAndLevel = uiManagerScript.battleControlScript.ReturnTierAndLevelOfRepositionDetectionEnemy();
        int highestEnemyTroopTier = (int)highestEnemyTroopTierAndLevel.x;
        int enemyLevel = (int)highestEnemyTroopTierAndLevel.y;

        int gangNo = uiManagerScript.battleControlScript.criminalTeamList[0].charContainer.gangNo;

        // Worked example: gang 0 gives 35, a tier 2 enemy adds 2 × 4 = 8, and a level 5 enemy adds
        // 2 × 5 = 10, for 53.
        int repositionDetectionScore = gangRepositionDetectionChance[gangNo] + (highestEnemyTroopTier * repositionDetectionChancePerEnemyTier) + (repositionDetectionChancePerEnemyCharacterLevel * enemyLevel);

        // We want to make the chance of detection slightly higher based on the top level character of the party. This means the chance of detection floats upwards depending on the skill level of the player.
        float charLevelMultiplier = 1 + ((uiManagerScript.gameDataScript.allAlliesContainerList[0].characterLevel) * 0.005f);

        // Continuing the example: a lead ally at level 10 gives a multiplier of 1 + 10 × 0.005 =
        // 1.05, and 53 × 1.05 = 55.65 truncates to 55.
        repositionDetectionScore = (int)(repositionDetectionScore * charLevelMultiplier);

        // A best Bypass value of 40 then gives 4000 / 55 ≈ 72.7 percent, shown as 73. The next two
        // lines clamp the result to the 5 to 95 band.
        bypassSuccessChance = (highestBypassValue * 100) / repositionDetectionScore;

        if (bypassSuccessChance > 95) { bypassSuccessChance = 95f; }
        if (bypassSuccessChance < 5) { bypassSuccessChance = 5f; }

        // Runs here, before the success branch builds icons, because each character's tile
        // allowance takes in the fan-out bonus at that point.
        CheckIfPlayerTeamHasFanOut();

        string bypassString = "Based on your highest party Bypass Skill, you have a " + bypassSuccessChance.ToString("F0") + "% chance of repositioning. Should you fail, your initiative will be reduced by 1 for this encounter.";

        ShowTacticalRepositionPanelAndSetString(bypassString);



    }

    public void ShowTacticalRepositionPanelAndSetString(string tacticalReposChanceIn)
    {
        Debug.Log("TacticalRepositionUIHelper.ShowTacticalRepositionPanelAndSetString. Method called");

        tacticalRepositionPanel.SetActive(true);
        tacticalRepositionDialogue.SetActive(true);

        tacticalRepositionText.text = tacticalReposChanceIn;
    }

    /// <summary>
    /// Opting in rolls the attempt and hides only the question dialogue. The canvas stays up for
    /// the outcome text and the repositioning UI. Declining closes the phase straight away.
    /// </summary>
    public void HandleTacticalRepositionChoice(bool playerHasOptedToRepositionIn)
    {
        Debug.Log("TacticalRepositionUIHelper.HandleTacticalRepositionChoice. Method called. Has opted to reposition: " + playerHasOptedToRepositionIn);

        uiManagerScript.notificationManager.DisableDeploymentOutcomeText();

        if (playerHasOptedToRepositionIn == true)
        {
            HandleTacticalRepositionAttempt();

            tacticalRepositionDialogue.SetActive(false);
        }

        else
        {
            EndRepositioningPhase();
        }
    }

    public void HandleTacticalRepositionAttempt()
    {
        // The chance is truncated before the roll, so 72.7 is rolled as 72.
        bool repositionSucceeds = uiManagerScript.battleControlScript.DetermineIfAttackSuccessful((int)bypassSuccessChance);

        // Skill gain is 0.16 when the best Bypass belonged to team-list position 0 and 0.08
        // otherwise. A failure halves it again, to 0.08 or 0.04.
        float skillTickAmountModifier = 0.16f;

        if (highestBypassCharacterPosition != 0)
        {
            skillTickAmountModifier = 0.08f;

            Debug.Log("TacticalRepositionScript.HandleTacticalRepositionAttempt. Reposition check not made against main character. Reducing skill gain to: " + skillTickAmountModifier);
        }

        if (repositionSucceeds == true)
        {
            uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(3, skillTickAmountModifier);

            StartCoroutine(ShowRepositionAttemptOutcomeText(true));

        }

        else
        {
            skillTickAmountModifier = skillTickAmountModifier / 2;
            uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(3, skillTickAmountModifier);
            uiManagerScript.battleControlScript.ReducePlayerTeamInitiative(1);

            StartCoroutine(ShowRepositionAttemptOutcomeText(false));

            // The delay lets the failure text play before the canvas is hidden. Invoke finds the
            // method by its name string, so renaming EndRepositioningPhase breaks this call.
            Invoke("EndRepositioningPhase", 1.5f);
        }
    }

    public IEnumerator ShowRepositionAttemptOutcomeText(bool repositionSucceedsIn)
    {
        Debug.Log("TacticalRepositionUIHelper.ShowRepositionAttemptOutcomeText. Method called. Success: " + repositionSucceedsIn);

        if (repositionSucceedsIn == true)
        {
            // Icons are built before the first character starts, because building them writes each
            // character's numberOfBypassTiles, which StartRepositionLogicForNextCharacter reads.
            // Mouse input is switched on before that first character is made current.
            repositionOutcomeText.gameObject.SetActive(true);
            repositionOutcomeText.text = "Success!";

            tacticalRepositionTopPanel.SetActive(true);

            GenerateRepositionTeamIcons();
            isRepositioning = true;

            uiManagerScript.battleControlScript.mouseTrackerScript.InitialiseMouseTracker();
            uiManagerScript.battleControlScript.cthDisplayObjectScript.EnableSelectionTileParticleEffects();

            uiManagerScript.battleControlScript.mouseTrackerScript.SetCheckingForInput(true);

            StartRepositionLogicForNextCharacter();

        }
        else
        {
            repositionOutcomeText.gameObject.SetActive(true);
            repositionOutcomeText.text = "Failure!";
            repositionOutcomeText.color = Color.red;
        }

        yield return new WaitForSeconds(0.1f);
        repositionOutcomeText.AnimationManager.PlayAnimation(0, 0);
    }

    /// <summary>
    /// Looks for any ally in currentLevelAllyList whose perk flag at the FanOut index is set. A
    /// match adds 2 to the stored bonus, once per call however many allies have the perk. No match
    /// resets the bonus to 0.
    /// </summary>
    public void CheckIfPlayerTeamHasFanOut()
    {
        bool hasFanOut = false;

        // These null checks only write log lines, and only while the player log option is on; the
        // loop below runs either way.
        if (GameOptionsScript.playerLogEnabled == true)
        {
            if (uiManagerScript == null)
            {
                Debug.Log("TacticalRepositionManager.CheckIfPlayerTeamHasFanOut. UIManager Script is null.");
            }
            if (uiManagerScript.gameDataScript == null)
            {
                Debug.Log("TacticalRepositionManager.CheckIfPlayerTeamHasFanOut. GameDataScript is null.");
            }
            if (uiManagerScript.gameDataScript.currentLevelAllyList == null)
            {
                Debug.Log("TacticalRepositionManager.CheckIfPlayerTeamHasFanOut. CurrentLevelAllyList is null.");
            }
        }

        for (int i = 0; i < uiManagerScript.gameDataScript.currentLevelAllyList.Count; i++)
        {
            if (uiManagerScript.gameDataScript.currentLevelAllyList[i].charPerkList[(int)Enums.PerkList.FanOut] == true)
            {
                hasFanOut = true;
            }
        }

        if (hasFanOut == true)
        {
            bonusRepositionTilesFromFanOut += 2;
        }
        else
        {
            bonusRepositionTilesFromFanOut = 0;
        }
    }

    /// <summary>
    /// Leaves the current character where it stands, drops the head icon from the queue and moves
    /// on to the next character.
    /// </summary>
    public void SkipRepositioningForCurrentCharacter()
    {
        Debug.Log("TacticalRepositionManager.SkipRepositioningForCurrentCharacter. Method called.");
        currentRepositionCharacterScript.ShowCharacterInactive();
        RemoveFirstIconFromRepositionQueue();

        StartRepositionLogicForNextCharacter();

    }

    /// <summary>
    /// Clears the previous character's highlight and advances the cursor. Once the cursor passes
    /// the last team-list index, the phase ends; otherwise the next character becomes current and
    /// its reachable area is shown. With three team members, successive calls move the cursor to 0,
    /// 1, 2 and then 3, which ends the phase.
    /// </summary>
    public void StartRepositionLogicForNextCharacter()
    {
        if (currentRepositionCharacterScript != null)
        {
            currentRepositionCharacterScript.ShowCharacterInactive();
        }

        currentBypassCharacterPosition++;

        if (currentBypassCharacterPosition > uiManagerScript.battleControlScript.playerTeamList.Count -1)
        {
            EndRepositioningPhase();
            Debug.Log("TacticalRepositionManager.StartRepositionLogicForNextCharacter. Repos position: " + currentBypassCharacterPosition + ". Have reached end of reposition list.");
        }

        else
        {


            currentRepositionCharacterScript = uiManagerScript.battleControlScript.playerTeamList[currentBypassCharacterPosition];

            currentRepositionCharacterScript.ShowCharacterActive();

            numberOfRepositionTiles = currentRepositionCharacterScript.charContainer.numberOfBypassTiles;
            Debug.Log("TacticalRepositionManager.StartRepositionLogicForNextCharacter. Repos position: " + currentBypassCharacterPosition + " Char name " + currentRepositionCharacterScript.name + " tiles: " + numberOfRepositionTiles);

            // The area is centred on the character's current grid position, with its tile
            // allowance as the radius.
            uiManagerScript.battleControlScript.reachableTileScript.CreateRepositionAreaDisplay(uiManagerScript.battleControlScript.playerTeamList[currentBypassCharacterPosition].currentTile.tileGridPosition, numberOfRepositionTiles);
        }
    }

    /// <summary>
    /// Checks run in order: distance, then walkability, then occupancy. Only the distance check
    /// runs before the grid is indexed. Any failure shows a notification, plays the negative sound
    /// and keeps the same character current, so another click can be tried.
    /// </summary>
    public void HandleRepositionInputAndChecks(Vector2 mouseInputPosition)
    {
        Debug.Log("TacticalRepositionManager.HandleRepositionInputAndChecks. Reposition input detected. Requested position is: " + mouseInputPosition);

        //This is for blocking repositioning if there are errors detected.
        bool repositionRequestValid = true;

        Vector2 currentPosition = currentRepositionCharacterScript.currentTilePosition;

        if (uiManagerScript.battleControlScript.GetTileDistance(currentPosition, mouseInputPosition) > numberOfRepositionTiles)
        {
            repositionRequestValid = false;
            uiManagerScript.notificationManager.InstantiateCombatNotification("You can't reposition this far away.");
            uiManagerScript.uiInputAudioScript.PlayUINegative();
        }

        else
        {
            // The mouse grid position is truncated to integer indices into tileDataArray.
            int xPosition = (int)mouseInputPosition.x;
            int yPosition = (int)mouseInputPosition.y;

            if (uiManagerScript.battleControlScript.mapDataScript.tileDataArray[xPosition, yPosition].isWalkable == false)
            {
                repositionRequestValid = false;
                uiManagerScript.notificationManager.InstantiateCombatNotification("You can't reposition to an obstructed tile.");
                uiManagerScript.uiInputAudioScript.PlayUINegative();
            }

            else if (uiManagerScript.battleControlScript.mapDataScript.tileDataArray[xPosition, yPosition].isOccupied == true)
            {
                repositionRequestValid = false;
                uiManagerScript.notificationManager.InstantiateCombatNotification("You can't reposition to an occupied tile.");
                uiManagerScript.uiInputAudioScript.PlayUINegative();
            }

            else
            {
                RepositionCharacter(xPosition, yPosition, mouseInputPosition);
            }
        }

        
    }

    /// <summary>
    /// The steps run in a set order. The old tile is freed before the move, and currentTile is
    /// replaced before cover is recalculated, so GetCoverLevel and the opportunity-tile lookup see
    /// the new tile. The new tile is marked occupied with this character as occupant before the
    /// cursor advances.
    /// </summary>
    public void RepositionCharacter(int newXPosIn, int newYPosIn, Vector2 newCharacterMoveVectorIn)
    {
        Debug.Log("TacticalRepositionManager.RepositionCharacter. Method called. Character is: " + currentRepositionCharacterScript.name + " requested tile: " + newXPosIn + "/" + newYPosIn);

        // Sets the old tile to unoccupied
        currentRepositionCharacterScript.currentTile.SetTileUnoccupied();

        // Move the character to the new tile.
        Vector3 newCharacterPosition = uiManagerScript.battleControlScript.mapDataScript.tileDataArray[newXPosIn, newYPosIn].tilePhysicalPosition;
        currentRepositionCharacterScript.transform.position = newCharacterPosition;

        // Set the current tile character is on to point to the new tile.
        currentRepositionCharacterScript.currentTilePosition = newCharacterMoveVectorIn;
        currentRepositionCharacterScript.currentTile = uiManagerScript.battleControlScript.mapDataScript.tileDataArray[newXPosIn, newYPosIn];
        currentRepositionCharacterScript.GetCoverLevel(true);
        currentRepositionCharacterScript.GetFullCoverMovementOpportunityTiles();

        // Set the new tile to occupied
        uiManagerScript.battleControlScript.mapDataScript.tileDataArray[newXPosIn, newYPosIn].isOccupied = true;
        uiManagerScript.battleControlScript.mapDataScript.tileDataArray[newXPosIn, newYPosIn].occupantScript = currentRepositionCharacterScript;

        // Icons were created in team-list order, so the head of the queue belongs to the character
        // just moved.
        RemoveFirstIconFromRepositionQueue();

        StartRepositionLogicForNextCharacter();       
    }

    /// <summary>
    /// Reached on declining, 1.5 seconds after a failed attempt, or once the cursor passes the last
    /// character. Closes the canvas, stops mouse input, clears the highlight and the grid, then
    /// starts combat setup.
    /// </summary>
    public void EndRepositioningPhase()
    {

        tacticalRepositionCanvas.SetActive(false);

      
        uiManagerScript.battleControlScript.mouseTrackerScript.SetCheckingForInput(false);
        
        isRepositioning = false;
        if (currentRepositionCharacterScript != null)
        {
            currentRepositionCharacterScript.ShowCharacterInactive();
        }

        uiManagerScript.battleControlScript.reachableTileScript.HideGrid();

        uiManagerScript.battleControlScript.SetupCombat(true);
    }


    public void GenerateRepositionTeamIcons()
    {
        Debug.Log("TacticalRepositionUIHelper.GenerateRepositionTeamIcons. Method called");
        for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
        {
            GenerateRepositionCharacterIcon(i);
        }

        repositionBackgroundPanel.SetActive(true);
    }

    public void GenerateRepositionCharacterIcon(int posInCharListIn)
    {
        CharacterMainScript characterScript = uiManagerScript.battleControlScript.playerTeamList[posInCharListIn];
        CharacterContainer charContainer = characterScript.charContainer;

        GameObject repositionIconObject = Instantiate<GameObject>(bypassCharacterIconPrefab);
        bypassIconDisplayObjectList.Add(repositionIconObject);

        BypassIconScript bypassIconScript = repositionIconObject.GetComponent<BypassIconScript>();

        // Integer division truncates toward zero. Bypass 50 gives 1 + 30/12 = 3, Bypass 10 gives 1
        // + (-10/12) = 1, and Bypass 0 gives 1 + (-20/12) = 0, which the next line raises to 1.
        int bypassTiles = 1 + ((charContainer.charSkillList[(int)Enums.charSkillsEnum.Bypass].finalSkillValue - 20) / 12);
        if (bypassTiles < 1) { bypassTiles = 1; }
        // With a fan-out bonus of 2, the Bypass 50 character ends with 5 tiles. This stored total
        // drives both the reachable-area display and the distance check.
        charContainer.numberOfBypassTiles = bypassTiles + bonusRepositionTiles + bonusRepositionTilesFromFanOut;

        bypassIconScript.SetupBypassIcon(characterScript.charContainer.smallPortait, charContainer.numberOfBypassTiles);

        // Passing false keeps the icon's local layout values rather than its world position when
        // it moves under the panel.
        repositionIconObject.transform.SetParent(repositionBackgroundPanel.transform, false);
    }



    /// <summary>
    /// Expects at least one queued icon; on an empty list the index access throws.
    /// </summary>
    public void RemoveFirstIconFromRepositionQueue()
    {
        Debug.Log("TacticalRepositionManager.RemoveFirstIconFromReposition. Method called.");

        Destroy(bypassIconDisplayObjectList[0]);

        bypassIconDisplayObjectList.RemoveAt(0);
    }
}
