using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests
{
    // runs frames until the scene changes (at most n), noting each subtitle shown on the way
    static List<string> WatchUntilSceneChanges(int n)
    {
        string scene = Application.loadedLevelName;
        List<string> shown = new List<string>();
        // Stops after n frames even if the scene never changes.
        for (int i = 0; i < n && Application.loadedLevelName == scene; i++)
        {
            // Between slides the display can be missing, hence the null check.
            Text subtitle = Engine.FindAny("dialogueDisplay")?.GetComponent<Text>();
            // A subtitle is noted only when it differs from the last one noted, so one held over
            // many frames counts once; empty text is skipped.
            if (subtitle != null && subtitle.text != "" && (shown.Count == 0 || shown[shown.Count - 1] != subtitle.text)) shown.Add(subtitle.text);
            Engine.RunFrames(1);
        }
        return shown;
    }

    // The options menu's subtitles button, then its save: the cutscenes show subtitles.
    static void Subtitles()
    {
        Game.Click("GameOptionsScript", "GameOptionsScript.ToggleSubtitlesState");
        Game.Click("GameOptionsScript", "GameOptionsScript.SaveOptionsData");
    }

    [Fact]
    public void TheProtagonistIsMadeFromTheSpentPointsAndBeginsThePrologue()
    {
        GameDataScript game = Game.NewCampaign();
        Game.Click("UIManager", "UIManagerScript.UpdateCharacterNameInput", "Vic");
        Game.Click("UIManager", "UIManagerScript.DecreaseStat", "0");
        // Seven points into stat 1 take it from 3 to 10.
        for (int i = 0; i < 7; i++) Game.Click("UIManager", "UIManagerScript.IncreaseStat", "1");
        // 14 points into skill 0 and, below, one into skill 1 give skills 14 and 1.
        for (int i = 0; i < 14; i++) Game.Click("UIManager", "UIManagerScript.IncreaseGainedSkill", "0");
        Game.Click("UIManager", "UIManagerScript.BeginGame");
        // BeginGame is refused while a single skill point is left unspent.
        Assert.Contains(Program.Show("NotificationManager"), s => s.EndsWith("Spend all Stat and Skill points to proceed!"));
        // The last skill point is spent, so the second BeginGame goes ahead.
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
        Game.NewCampaign(() =>
        {
            // Index 2 opens the options, where the subtitles setting is switched on and saved.
            Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "2");   // the options
            Subtitles();
        });
        Game.Click("UIManager", "UIManagerScript.SetMeleeBuild");
        Game.Click("UIManager", "UIManagerScript.BeginGame");
        Engine.RunFrames(40);
        CutsceneManager cutscene = Engine.FindAny("CutsceneManager").GetComponent<CutsceneManager>();

        Engine.RunFrames(190); // the quotes
        Assert.Contains(Program.Show("CutsceneManager"), s => s.StartsWith("dialogueDisplay: It began as a no rabbit holes in sight"));
        Assert.Same(cutscene.openingCutsceneSpriteList[0], cutscene.illustrationDisplayPlaneRenderer.material.mainTexture);
        Engine.RunFrames(200); // the first slide's 10 seconds
        Assert.Contains(Program.Show("CutsceneManager"), s => s.StartsWith("dialogueDisplay: An unfamiliar cut through the quiet side of town"));

        // Skipping the cutscene loads the first mission's scene.
        Game.SkipCutscene("SlumMed3");
    }

    // Arcadi's encounter (the second mission after the prologue, Game.City's route) won and left: the battle's exit plays
    // the cutscene of meeting him (contractor 3), every slide in turn, then goes home.
    [Fact]
    public void AnAllyCutscenePlaysEverySlideInTurnThenGoesHome()
    {
        Game.Home();
        Engine.PressKey(KeyCode.Escape);   // the options
        Engine.RunFrames(2);
        Subtitles();
        Game.Click("GameOptionsScript", "GameOptionsScript.SwitchOffMenuCanvas");
        // Game.City's route: the first mission is won, then the second, Arcadi's encounter, is
        // won.
        Game.WinAndGoHome(Game.NextMission());
        Game.Win(Game.NextMission());
        Game.RunUntil(() => Application.loadedLevelName == "CutScene", 200);
        Engine.RunFrames(2);
        GameDataScript game = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        CutsceneManager cutscene = Engine.FindAny("CutsceneManager").GetComponent<CutsceneManager>();
        Assert.Equal((1, 3), (game.cutsceneType, game.cutsceneToPlay));
        Assert.True(game.flashNotificationToReAssignCombatTeam);
        // Contractor 3's text is shown for this cutscene.
        Assert.True(cutscene.contractorTextList[3].activeSelf);

        // 10000 frames is only a cap; the loop stops when the scene changes.
        List<string> shown = WatchUntilSceneChanges(10000);

        // Each slide's text must show once, in order. Since repeats are collapsed, two equal slide
        // texts in a row would fail here.
        Assert.Equal(cutscene.currentCutSceneData.slideData.Select(s => s.slideText), shown);
        Assert.Equal("HomeScene", Application.loadedLevelName);
    }

    // The three bosses taken down (each as a won boss mission does: Gang.RemoveGangLeader, then
    // CityMapDataScript.HandleLeaderRemoval on their district), the next mission's exit (here the prologue's) plays
    // the ending, which goes to ThankYou, and from there back to the start.
    [Fact]
    public void TheEndingGoesToThankYouAndFromThereBackToTheStart()
    {
        BattleControlScript battle = Game.Prologue();
        GameDataScript game = battle.gameDataScript;
        foreach (Gang gang in game.gangDataScript.gangList)
        {
            GangLeader boss = gang.gangLeaderList.Single(l => l.isBoss);
            // Each boss is removed from its gang and then from their home district, in that order.
            gang.RemoveGangLeader(boss.leaderID);
            game.cityMapDataScript.HandleLeaderRemoval(boss.homeLocationTile);
        }
        Game.Win(battle);
        Game.RunUntil(() => Application.loadedLevelName == "CutScene", 200);
        Assert.Equal((0, 1), (game.cutsceneType, game.cutsceneToPlay));   // the ending of a hero without the reputation
        WatchUntilSceneChanges(10000);
        Assert.Equal("ThankYou", Application.loadedLevelName);

        Game.Click("ReturnToMainButton", "ReturnToMainButton.ReturnToMain");
        // Returning to the main menu destroys the game data object before the menu loads.
        Assert.Null(GameObject.FindGameObjectWithTag("GameDataObject"));
        // The start scene needs its frames before the main menu is loaded.
        Engine.RunFrames(Scenes.startFrames);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
