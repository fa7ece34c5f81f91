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

    // A new campaign (melee build) handed over to HomeScene as the cutscene after the prologue battle
    // does, with what that battle's exit (BattleControlScript.HandleMissionExitLogic, first patrol) leaves.
    public static GameDataScript Home()
    {
        GameDataScript game = NewCampaign();
        Click("UIManager", "UIManagerScript.SetMeleeBuild");
        CharacterContainer protagonist = game.allAlliesContainerList[0];
        protagonist.hitPointsCurrent = protagonist.hitPointsMax;
        game.numberOfPatrols++;
        game.hasMetDoc = true;
        protagonist.charEquipmentList.Add(game.itemDataBase.CopyAndReturnItem(3, 3));
        game.SetCutsceneDetails(2, 0);
        game.uiManagerScript.PassTime(60, 0);
        game.diaryNewsDatabase.UnlockDiaryEntry(0);
        SceneManager.LoadScene("HomeScene");
        Engine.RunFrames(10);
        Assert.Equal("HomeScene", Application.loadedLevelName);
        return game;
    }

    // A new campaign (melee build) handed over to the prologue battle as the prologue cutscene's exit
    // (CutsceneManager.ExitCutscene) does: GameDataScript.StartFirstMission(0) loads SlumMed3.
    public static BattleControlScript Prologue()
    {
        GameDataScript game = NewCampaign();
        Click("UIManager", "UIManagerScript.SetMeleeBuild");
        game.StartFirstMission(0);
        Engine.RunFrames(60);
        Assert.Equal("SlumMed3", Application.loadedLevelName);
        return GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
    }

    public static void Click(string obj, string target, string arg = null)
    {
        Program.Click(obj, target, arg);
        Engine.RunFrames(1);
    }
}
