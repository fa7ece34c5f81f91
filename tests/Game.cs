// Shared start for the tests: the host's registration, a fresh engine and save folder, then the
// player's clicks through the host's own click.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "gang-city-tests-" + Environment.ProcessId);

    // Boots as the host does (QualitySettingsScene, splash, main menu) with an empty save folder.
    public static void Boot()
    {
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(Scenes.firstScene);
        Engine.RunFrames(Scenes.startFrames);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    // From the main menu into character creation of a new campaign.
    public static GameDataScript NewCampaign()
    {
        Boot();
        Click("MainMenuUI", "MainMenuUIScript.ShowDifficultyPanel"); // the first difficulty and length are chosen
        Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "0");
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
        for (int mission = 0; mission < 2; mission++)
        {
            Click("UIManager", "UIManagerScript.SwitchToCityUI");
            BattleTests.RunUntil(() => GameObject.FindGameObjectWithTag("BattleControlObject") != null, 200);
            WinAndGoHome(GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>());
        }
        Assert.Equal(3, game.numberOfPatrols);
        return game;
    }

    // A new campaign (melee build) begun: the prologue cutscene, skipped with Escape, hands over to the prologue battle
    // (CutsceneManager.ExitCutscene: GameDataScript.StartFirstMission(0) loads SlumMed3).
    public static BattleControlScript Prologue()
    {
        NewCampaign();
        Click("UIManager", "UIManagerScript.SetMeleeBuild");
        Click("UIManager", "UIManagerScript.BeginGame");
        SkipCutscene("SlumMed3");
        Engine.RunFrames(60);
        return GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
    }

    // A scripted mission played as the battle tests play it: the opening dialogue, no repositioning, the fight won turn
    // by turn; then the closing dialogue read, the loot screen left and the cutscene that the mission's exit plays
    // skipped to HomeScene.
    public static GameDataScript WinAndGoHome(BattleControlScript battle)
    {
        BattleTests.BeginCombat(battle);
        BattleTests.Fight(battle);
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
        BattleTests.Talk(battle);
        BattleTests.RunUntil(() => battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf, 200);
        Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
        SkipCutscene("HomeScene");
        Engine.RunFrames(10);
        return GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
    }

    // Escape in a cutscene once its slides show (the opening quotes can't be skipped), then frames until the scene it
    // hands over to.
    public static void SkipCutscene(string next)
    {
        BattleTests.RunUntil(() => Engine.FindAny("CutsceneManager")?.GetComponent<CutsceneManager>().currentCutSceneData != null, 400);
        Engine.PressKey(KeyCode.Escape);
        BattleTests.RunUntil(() => Application.loadedLevelName == next, 200);
        Assert.Equal(next, Application.loadedLevelName);
    }

    public static void Click(string obj, string target, string arg = null)
    {
        Program.Click(obj, target, arg);
        Engine.RunFrames(1);
    }
}
