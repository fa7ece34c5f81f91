// Shared start for the tests: the host's registration, a fresh engine and save folder, then the
// player's clicks through the host's own click; and the player's shared steps on the base, the city map
// and the battle map.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>
    /// One save folder per test process, under the system temp folder. Tests in this assembly never
    /// run in parallel, so all of a process's tests share it in turn, and Boot wipes it unless a
    /// test asks to keep the last start's saves.
    /// </summary>
    public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "gang-city-tests-" + Environment.ProcessId);

    // Boots as the host does (QualitySettingsScene, splash, main menu) with an empty save folder, or with the one the
    // last start left (the program started again); the start runs the given frames (by default to the main menu).
    public static void Boot(bool keepSaves = false, int frames = Scenes.startFrames)
    {
        // The folder is deleted before the variable is set and the engine reset, so a fresh boot
        // never sees saves from an earlier test.
        if (!keepSaves && Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        // Set before Engine.Reset and the first scene load, so everything the boot reads or writes
        // goes to this folder.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Engine.Reset();
        Scenes.Register();
        // Scenes are registered first, since loading the first scene needs them.
        SceneManager.LoadScene(Scenes.firstScene);
        Engine.RunFrames(frames);
    }

    // From the main menu into character creation of a new campaign: the difficulty panel shown, where the first
    // difficulty and length are chosen unless the player picks others or opens the options first (choose).
    public static GameDataScript NewCampaign(Action choose = null)
    {
        Boot();
        // The panel is opened before choose runs, so a chooser acts on the difficulty panel the
        // player sees.
        Click("MainMenuUI", "MainMenuUIScript.ShowDifficultyPanel");
        choose?.Invoke();
        Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "0");
        // The button press only starts the scene change, so frames must pass before the loaded
        // level is checked.
        Engine.RunFrames(40);
        Assert.Equal("NewCampaignScene", Application.loadedLevelName);
        return GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
    }

    // A new campaign (melee build) played to HomeScene: the prologue battle won and left (its exit,
    // BattleControlScript.HandleMissionExitLogic, first patrol: the pistol, Doc met, the diary's first entry, an hour passed).
    public static GameDataScript Home()
    {
        return WinAndGoHome(Prologue());
    }

    // From HomeScene, the city map's button (UIManagerScript.SwitchToCityUI) starts the scripted second mission (Alleys2),
    // then the first ally encounter (GameDataScript.SetupFirstAllyEncounter: Arcadi, contractor 3, in OldIndustrial1): both
    // won and left as the prologue is. Home again with Arcadi on the team and the third patrol ahead, from which on the
    // city map and the ally screens open.
    public static GameDataScript City()
    {
        GameDataScript game = Home();
        // The two scripted missions run in this order: Alleys2, then the first ally encounter.
        // Both start from the same city map button.
        WinAndGoHome(NextMission());
        WinAndGoHome(NextMission());
        // Three patrols are expected after the prologue and the two scripted missions.
        Assert.Equal(3, game.numberOfPatrols);
        return game;
    }

    // The city map's button in HomeScene while the scripted missions last: the next one's battle.
    public static BattleControlScript NextMission()
    {
        Click("UIManager", "UIManagerScript.SwitchToCityUI");
        return Battle();
    }

    // A new campaign (melee build) begun: the prologue cutscene, skipped with Escape, hands over to the prologue battle
    // (CutsceneManager.ExitCutscene: GameDataScript.StartFirstMission(0) loads SlumMed3).
    public static BattleControlScript Prologue()
    {
        NewCampaign();
        Click("UIManager", "UIManagerScript.SetMeleeBuild");
        Click("UIManager", "UIManagerScript.BeginGame");
        // The prologue cutscene hands over to SlumMed3, not HomeScene.
        SkipCutscene("SlumMed3");
        // Frames for the battle scene to set up before its control object is looked up.
        Engine.RunFrames(60);
        return GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
    }

    // A scripted mission played as the battle tests play it: the opening dialogue, no repositioning, the fight won turn
    // by turn; then the closing dialogue read and the loot screen left, for the mission's exit.
    public static void Win(BattleControlScript battle)
    {
        BeginCombat(battle);
        Fight(battle);
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
        Talk(battle);
        // The loot screen opens only after the closing dialogue.
        RunUntil(() => battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf, 200);
        Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
    }

    // The mission won and left, and the cutscene that its exit plays skipped to HomeScene.
    public static GameDataScript WinAndGoHome(BattleControlScript battle)
    {
        Win(battle);
        // A mission's exit plays a cutscene, which must be skipped to reach the base.
        SkipCutscene("HomeScene");
        Engine.RunFrames(10);
        return GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
    }

    // Escape in a cutscene once its slides show (the opening quotes can't be skipped), then frames until the scene it
    // hands over to.
    public static void SkipCutscene(string next)
    {
        // The `?.` short-circuits the whole chain while no CutsceneManager exists, so the wait
        // keeps going instead of throwing. Escape only works once slide data is set.
        RunUntil(() => Engine.FindAny("CutsceneManager")?.GetComponent<CutsceneManager>().currentCutSceneData != null, 400);
        Engine.PressKey(KeyCode.Escape);
        RunUntil(() => Application.loadedLevelName == next, 200);
        // RunUntil never fails on its own, so a missed scene change is caught here.
        Assert.Equal(next, Application.loadedLevelName);
    }

    public static void Click(string obj, string target, string arg = null)
    {
        Program.Click(obj, target, arg);
        // Every click is followed by one update, so the next step reads state after that frame.
        Engine.RunFrames(1);
    }

    public static void RunUntil(Func<bool> done, int frames = 2000)
    {
        // done is checked before each frame, so nothing runs if it already holds. Reaching the cap
        // just returns, and callers must check the state themselves.
        for (int i = 0; i < frames && !done(); i++) Engine.RunFrames(1);
    }

    // The rest screen: the player drags the rest slider to the hours, then presses rest.
    public static void Rest(GameDataScript game, int hours)
    {
        game.uiManagerScript.restSlider.value = hours;
        Click("UIManager", "UIManagerScript.HandleRestTrainButtonPress");
    }

    // The city map opened and a district picked on it (the mouse over it and a right click, as MouseTrackerScript reports them).
    public static CityUIScript Select(GameDataScript game, CityMapTileScript district)
    {
        Click("UIManager", "UIManagerScript.SwitchToCityUI");
        // The district's grid coordinates are truncated to ints for the picked tile.
        Program.District((int)district.cityTileGridPosition.x, (int)district.cityTileGridPosition.y);
        return game.uiManagerScript.cityUIScript;
    }

    // The district picked, its mission button shown, the mission launched into its battle.
    public static BattleControlScript Launch(GameDataScript game, CityMapTileScript district, GameObject button, int type)
    {
        Select(game, district);
        // The mission button must be shown before its mission can be set up.
        Assert.True(button.activeSelf);
        Click("UIManager", "UIManagerScript.SetupNextMission", type.ToString());
        BattleControlScript battle = Battle();
        Assert.Equal(game.currentLevelMissionData.ibPrefabLocation, Application.loadedLevelName);
        return battle;
    }

    // Frames until the battle scene that a mission loads is set up.
    public static BattleControlScript Battle()
    {
        RunUntil(() => GameObject.FindGameObjectWithTag("BattleControlObject") != null, 200);
        // Two more frames after the control object appears, since it exists before the battle has
        // finished setting up.
        Engine.RunFrames(2);
        return GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
    }

    public static bool PlayerCanAct(BattleControlScript battle)
    {
        return battle.isPlayerTurn && battle.userGameInputAccepted;
    }

    // A battle map tile ordered (Program.Tile: select and confirm), then frames until the player can act again.
    public static void Order(BattleControlScript battle, Vector2 tile)
    {
        Program.Tile((int)tile.x, (int)tile.y);
        // Also stops when combat ends, so a finishing blow doesn't leave the wait running to its
        // cap.
        RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
    }

    // The end turn button: the current character's turn ends; the enemy's turns run until the player's next character
    // can act.
    public static void EndTurn(BattleControlScript battle)
    {
        // Captured before the press, so the wait below can tell that the turn has moved on.
        CharacterMainScript ending = battle.currentCharacterScript;
        RunUntil(() => battle.canEndTurn, 200);
        battle.uiManagerScript.HandleEndTurnButtonPress();
        // Any of these three shows the press took effect: another character, the enemy's turn, or
        // the fight over.
        RunUntil(() => battle.currentCharacterScript != ending || !battle.isPlayerTurn || !battle.isInCombat, 100);
        RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
    }

    // Reads a dialogue to its end, or dialogues until the given end holds, taking the given response at each choice;
    // returns the lines shown on screen.
    public static List<string> Talk(BattleControlScript battle, int choice = 0, Func<bool> end = null)
    {
        DialogueManager dialogue = battle.dialogueManager;
        // on screen once the dialogue that the battle set up has started (a closing one starts a second later)
        Func<bool> showing = () => battle.isInDialogue && dialogue.currentLevelDialogue.dialogueNodes.Contains(dialogue.currentDialogueNode);
        end = end ?? (() => !battle.isInDialogue);
        List<string> shown = new List<string>();
        RunUntil(showing, 200);
        // At most 50 lines, so a dialogue that never reaches the end can't loop forever.
        for (int i = 0; i < 50 && !end(); i++)
        {
            RunUntil(() => showing() || end(), 100);
            // Break before reading, so no text is recorded once the end holds.
            if (end()) break;
            shown.Add(battle.uiManagerScript.dialogueText.text);
            // The same response index is taken at every choice node.
            if (dialogue.currentDialogueNode.isPlayerChoiceNode) dialogue.HandleKeyPressChoice(choice);
            else dialogue.AdvanceDialogue();
            Engine.RunFrames(5);
        }
        return shown;
    }

    // After the opening dialogue: no tactical repositioning, the first turn begins.
    public static void BeginCombat(BattleControlScript battle)
    {
        Talk(battle);
        // "false" declines the repositioning offered before the first turn.
        Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "false");
        RunUntil(() => PlayerCanAct(battle));
    }

    // The player's turns: each character goes for the nearest enemy (moving in, then attacking, with bare hands if asked:
    // item 0), reloads an empty firearm (UIManagerScript.AttemptReload), and ends the turn when an order no longer spends
    // AP (or no enemy is on the map, until more arrive), until the enemy is down or the given condition holds. weaken: at
    // each round the developer's debug button (UIManagerScript.TestReduceEnemyHealthToOne) brings the enemies,
    // reinforcements too, to 1 HP, so that any hit downs them.
    public static void Fight(BattleControlScript battle, bool bareHands = false, Func<bool> until = null, int orders = 40, bool weaken = false)
    {
        // -1 makes the first order's round count as new when weaken is set.
        int round = -1;
        // orders caps the loop. A fight that outlasts it just returns, and Win's assert on
        // levelWon reports it.
        for (int i = 0; i < orders && battle.isInCombat && (until == null || !until()); i++)
        {
            RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
            if (!battle.isInCombat) break;
            if (weaken && battle.turnNumber != round)
            {
                round = battle.turnNumber;
                Click("UIManager", "UIManagerScript.TestReduceEnemyHealthToOne");
            }
            CharacterMainScript fighter = battle.currentCharacterScript;
            if (bareHands && fighter.selectedEquippedItemPos != 0)
            {
                battle.uiManagerScript.SwitchToItemAtPos(0);
                // Switching weapons takes frames, and an order given meanwhile could use the old
                // item.
                RunUntil(() => !fighter.isChangingWeapons, 100);
            }
            // The nearest enemy still able to fight. This is null when none is on the map, and
            // then no order is given.
            CharacterMainScript target = battle.criminalTeamList.Where(c => c.isCombatCapable)
                .OrderBy(c => battle.GetTileDistance(c.currentTilePosition, fighter.currentTilePosition)).FirstOrDefault();
            // AP before the order. Unchanged AP afterwards means the order did nothing, and the
            // turn is ended instead of repeating it.
            int ap = fighter.charContainer.actionPointsCurrent;
            // itemType 1 with an empty clip is reloaded instead of ordered to attack.
            if (fighter.selectedItem.itemType == 1 && fighter.selectedItem.currentClip == 0)
            {
                Click("UIManager", "UIManagerScript.AttemptReload");
                RunUntil(() => !fighter.isReloading, 200);
            }
            else if (target != null) Order(battle, target.currentTilePosition);
            // Checked only when the player can still act, so a turn the order already ended is not
            // ended twice.
            if (battle.isInCombat && PlayerCanAct(battle) && fighter.charContainer.actionPointsCurrent == ap) EndTurn(battle);
        }
    }
}
