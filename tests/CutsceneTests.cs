using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests
{
    // runs frames until the scene changes (at most n), noting each subtitle shown on the way
    static List<string> WatchUntilSceneChanges(int n)
    {
        string scene = Application.loadedLevelName;
        List<string> shown = new List<string>();
        for (int i = 0; i < n && Application.loadedLevelName == scene; i++)
        {
            Text subtitle = Engine.FindAny("dialogueDisplay")?.GetComponent<Text>();
            if (subtitle != null && subtitle.text != "" && (shown.Count == 0 || shown[shown.Count - 1] != subtitle.text)) shown.Add(subtitle.text);
            Engine.RunFrames(1);
        }
        return shown;
    }

    [Fact]
    public void TheProtagonistIsMadeFromTheSpentPointsAndBeginsThePrologue()
    {
        GameDataScript game = Game.NewCampaign();
        Game.Click("UIManager", "UIManagerScript.UpdateCharacterNameInput", "Vic");
        Game.Click("UIManager", "UIManagerScript.DecreaseStat", "0");
        for (int i = 0; i < 7; i++) Game.Click("UIManager", "UIManagerScript.IncreaseStat", "1");
        for (int i = 0; i < 14; i++) Game.Click("UIManager", "UIManagerScript.IncreaseGainedSkill", "0");
        Game.Click("UIManager", "UIManagerScript.BeginGame");
        Assert.Contains(Program.Show("NotificationManager"), s => s.EndsWith("Spend all Stat and Skill points to proceed!"));
        Game.Click("UIManager", "UIManagerScript.IncreaseGainedSkill", "1");
        Assert.Contains("availablePrimaryStatsText: 0", Program.Show("UIManager"));
        Game.Click("UIManager", "UIManagerScript.BeginGame");
        Engine.RunFrames(40);

        Assert.Equal("Cutscene", Application.loadedLevelName);
        CharacterContainer protagonist = game.allAlliesContainerList[0];
        Assert.Equal("Vic", protagonist.characterName);
        // stats start at 3, the lowest a new character may have
        Assert.Equal(new[] { 3, 10, 3, 3, 3, 3 }, protagonist.charStatsList.Select(s => s.baseStatValue));
        Assert.Equal(new[] { 14, 1, 0, 0, 0, 0, 0, 0, 0 }, protagonist.charSkillList.Select(s => s.gainedSkillValue));
        Assert.Equal(protagonist.hitPointsMax, protagonist.hitPointsCurrent);
        Assert.Equal(0, game.cutsceneType);
        Assert.Equal(0, game.cutsceneToPlay);
    }

    [Fact]
    public void ThePrologueShowsItsSlidesAndEscapeStartsTheFirstMission()
    {
        GameDataScript game = Game.NewCampaign();
        ES2.Save(true, "Options/ShowSubtitles");
        Game.Click("UIManager", "UIManagerScript.SetMeleeBuild");
        Game.Click("UIManager", "UIManagerScript.BeginGame");
        Engine.RunFrames(40);
        CutsceneManager cutscene = Engine.FindAny("CutsceneManager").GetComponent<CutsceneManager>();

        Engine.RunFrames(190); // the quotes
        Assert.Contains(Program.Show("CutsceneManager"), s => s.StartsWith("dialogueDisplay: It began as a no rabbit holes in sight"));
        Assert.Equal("openingCutscene0", cutscene.illustrationDisplayPlaneRenderer.material.mainTexture.name);
        Engine.RunFrames(200); // the first slide's 10 seconds
        Assert.Contains(Program.Show("CutsceneManager"), s => s.StartsWith("dialogueDisplay: An unfamiliar cut through the quiet side of town"));

        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(60);

        Assert.Equal("SlumMed3", Application.loadedLevelName);
        Assert.Equal("SlumMed3", game.currentLevelMissionData.ibPrefabLocation);
        Assert.Equal(2, game.currentLevelCriminalContainerList.Count);
    }

    [Fact]
    public void AnAllyCutscenePlaysEverySlideInTurnThenGoesHome()
    {
        GameDataScript game = Game.NewCampaign();
        ES2.Save(true, "Options/ShowSubtitles");
        Game.Click("UIManager", "UIManagerScript.SetMeleeBuild");
        // what the battle's exit does after meeting Elena Furey
        game.SetCutsceneDetails(1, 0);
        SceneManager.LoadScene("CutScene");
        Engine.RunFrames(2);
        CutsceneManager cutscene = Engine.FindAny("CutsceneManager").GetComponent<CutsceneManager>();
        Assert.True(game.flashNotificationToReAssignCombatTeam);
        Assert.True(cutscene.contractorTextList[0].activeSelf);

        List<string> shown = WatchUntilSceneChanges(10000);

        Assert.Equal(cutscene.currentCutSceneData.slideData.Select(s => s.slideText), shown);
        Assert.Equal("HomeScene", Application.loadedLevelName);
    }

    [Fact]
    public void TheEndingGoesToThankYouAndFromThereBackToTheStart()
    {
        GameDataScript game = Game.NewCampaign();
        game.SetCutsceneDetails(0, 1);
        SceneManager.LoadScene("CutScene");
        Engine.RunFrames(1);
        WatchUntilSceneChanges(10000);
        Assert.Equal("ThankYou", Application.loadedLevelName);

        Game.Click("ReturnToMainButton", "ReturnToMainButton.ReturnToMain");
        Assert.Null(GameObject.FindGameObjectWithTag("GameDataObject"));
        Engine.RunFrames(Scenes.startFrames);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
