/*
 * Tests of the main menu and the in-game menu: the start through the splash, options and key
 * bindings that survive a restart, the credits and quit, saves made, overwritten and deleted,
 * loading from both menus, and the developer console. Each test starts from Game.Boot or
 * Game.Home, which empty the save folder first. Game.Boot(true) keeps that folder and so plays a
 * restart of the program. The helpers drive the menus as a player would: Options and InGameMenu
 * reach the options script, SaveAs fills a slot, SaveFolders lists what is on disk, and Kept turns
 * a campaign into one string to compare before saving and after loading.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// On the main menu the test holds no reference to the options script, so it is looked up by
    /// object name through Engine.FindAny.
    /// </summary>
    static GameOptionsScript Options()
    {
        return Engine.FindAny("GameOptionsScript").GetComponent<GameOptionsScript>();
    }

    [Fact]
    public void BootSavesTheOptionsAndGoesThroughTheSplashToTheMainMenu()
    {
        Game.Boot();

        // The default start ends on the main menu, having already written the options and texture
        // quality, and with Inventory bound to I.
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(ES2.Exists("Options/musicVolume"));
        Assert.True(ES2.Exists("texQuality"));
        Assert.Equal("I", cInput.GetText("Inventory"));
        UIManagerScript ui = GameObject.FindGameObjectWithTag("UIManagerObject").GetComponent<UIManagerScript>();
        Assert.Same(Engine.FindAny("MainMenuUI"), ui.mainMenuUIObject);   // SetupMainMenu's look-up by tag
        Assert.NotNull(GameObject.FindGameObjectWithTag("MusicManager"));

        // Escape skips the splash
        Game.Boot(true, 3);
        // This start runs only three frames, so the splash is still up; two frames after Escape
        // the main menu is loaded.
        Assert.Equal("CompanySplash", Application.loadedLevelName);
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsAndKeyBindingsAreSavedAndReadBackAtTheNextStart()
    {
        Game.Boot();
        // Main menu button 2 opens the options menu, as the next assertion checks.
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "2");
        GameOptionsScript options = Options();
        Assert.True(options.menuCanvas.activeSelf);
        Game.Click("GameOptionsScript", "GameOptionsScript.ToggleBloodState");
        Game.Click("GameOptionsScript", "GameOptionsScript.NextTextureQuality");
        // The slider's value is set directly, and UpdateMusicVolume is then clicked on its own.
        options.musicVolumeSlider.value = 0.25f;
        Game.Click("GameOptionsScript", "GameOptionsScript.UpdateMusicVolume");
        // Panel 3 holds the key bindings; entry 1 is Inventory.
        Game.Click("GameOptionsScript", "GameOptionsScript.ChangeActiveGameOptionsMenuPanel", "3");
        Assert.Equal("Inventory", options.keyBindingActionNameList[1].text);
        // ChangeKey makes entry 1 wait for a key, shown as "..." until one is pressed.
        Game.Click("GameOptionsScript", "GameOptionsScript.ChangeKey", "1");
        Assert.Equal("...", options.keyBindingKeyList[1].text);
        Engine.PressKey(KeyCode.J);
        Engine.RunFrames(2);
        Assert.Equal("J", options.keyBindingKeyList[1].text);
        Assert.Equal("J", cInput.GetText("Inventory"));
        // ResetKeys brings back the default I. The key is then rebound to U, so the saved binding
        // differs from both the default and the earlier J.
        Game.Click("GameOptionsScript", "GameOptionsScript.ResetKeys");
        Assert.Equal("I", options.keyBindingKeyList[1].text);
        Game.Click("GameOptionsScript", "GameOptionsScript.ChangeKey", "1");
        Engine.PressKey(KeyCode.U);
        Engine.RunFrames(2);
        Game.Click("GameOptionsScript", "GameOptionsScript.SaveOptionsData");

        Game.Boot(true);   // the program started again

        Assert.Equal("MainMenu", Application.loadedLevelName);
        // After the restart the saved values are back without the options being opened: texture
        // limit 2 and music volume 0.25. The blood toggle, texture text and key U are read from
        // the reopened menu.
        Assert.Equal(2, QualitySettings.masterTextureLimit);
        Assert.Equal(0.25f, GameOptionsScript.musicVolume);
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "2");
        // Program.Show gives the object's texts as "name: text" lines, which these assertions
        // match.
        Assert.Contains("showBloodButtonText: Show Blood: On", Program.Show("GameOptionsScript"));
        Assert.Contains("textureQualityText: Texture Quality: Low", Program.Show("GameOptionsScript"));
        Game.Click("GameOptionsScript", "GameOptionsScript.ChangeActiveGameOptionsMenuPanel", "3");
        Assert.Contains("keyBindingKey1: U", Program.Show("GameOptionsScript"));
    }

    [Fact]
    public void CreditsRollAndStopAndQuitEndsTheProgram()
    {
        Game.Boot();
        // Button 4 rolls the credits, whose pages change with frames: the first page after 30, the
        // art page after 150, the backers' last page after 800.
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "4");
        Engine.RunFrames(30);
        Assert.Contains("creditsHeading: DESIGN / DEVELOPMENT / STORY", Program.Show("Credits"));
        Engine.RunFrames(120);
        Assert.Contains("creditsHeading: ART DIRECTOR", Program.Show("Credits"));
        Engine.RunFrames(650);   // on to the last page, the backers in five columns
        Assert.Contains(Program.Show("Credits"), line => line.StartsWith("backerCreditColumn5: Ciara Brennan"));
        // Button 5 stops the credits and hides their panel.
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "5");
        Engine.RunFrames(30);
        Assert.False(Engine.FindAny("creditsBGPanel").activeSelf);
        Engine.RunFrames(150);
        Assert.Contains("creditsHeading: KICKSTARTER BACKERS", Program.Show("Credits"));

        // Button 3 quits, which the engine records in quitRequested.
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "3");
        Assert.True(Engine.quitRequested);
    }

    // in the in-game save panel: picks a slot, types a name, presses Save
    static void SaveAs(GameOptionsScript options, int slot, string name)
    {
        SaveSlotScript slotScript = options.saveSlotScriptList[slot];
        slotScript.HandleSaveSlotButtonPress();
        slotScript.inputField.text = name;
        // The typed name reaches the slot through UpdateSaveString, called after the field's text
        // is set.
        slotScript.UpdateSaveString();
        Game.Click("GameOptionsScript", "GameOptionsScript.HandleSaveButtonPress");
    }

    static GameOptionsScript InGameMenu(GameDataScript game)
    {
        // Escape in HomeScene opens the in-game options canvas; two frames let the key be read.
        Engine.PressKey(KeyCode.Escape);
        Engine.RunFrames(2);
        Assert.True(game.uiManagerScript.gameOptionsScript.menuCanvas.activeSelf);
        return game.uiManagerScript.gameOptionsScript;
    }

    static string[] SaveFolders()
    {
        // Sorted names of the folders under SaveData. Directory.GetDirectories throws if SaveData
        // does not exist, so this is only called once a save or an autosave has been made.
        return Directory.GetDirectories(Path.Combine(Game.dataPath, "SaveData")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
    }

    // what a save keeps of a campaign
    static string Kept(GameDataScript g)
    {
        // Only the first ally, the hero, is read. Joining everything with " | " lets one
        // Assert.Equal compare it all, and a failure shows which part differs.
        CharacterContainer p = g.allAlliesContainerList[0];
        TimeManagerScript t = g.timeManagerScript;
        CityMapTileScript[,] map = g.cityMapDataScript.tileDataArray;
        return string.Join(" | ", new object[] { p.characterName, p.characterLevel, p.hitPointsCurrent,
            string.Join(",", p.charStatsList.Select(s => s.baseStatValue)), string.Join(",", p.charSkillList.Select(s => s.gainedSkillValue)),
            string.Join(",", p.charEquipmentList.Concat(p.charWeaponsList).Select(i => i.name)), p.equippedArmor.name,
            string.Join(",", p.charInventoryList.Select(l => l.Count)), g.cash, g.numberOfPatrols, g.hasMetDoc,
            string.Join(",", g.defaultToMeleeList), string.Join(",", g.defaultToLethal), g.autoRepairTeamEquipped,
            t.currentDayMinutes, t.displayDayDate, t.currentMonthInt, DifficultyManager.gameDifficulty, DifficultyManager.campaignLength,
            string.Join(",", g.homeInventoryAll.Select(l => l.Count)), string.Join(",", g.shopInventoryAll.Select(l => l.Count)),
            string.Join(",", g.diaryNewsDatabase.unlockedDiaryEntries),
            string.Join(",", g.gangDataScript.gangList.Select(x => x.gangName + ":" + x.currentCash + ":" + x.gangTiles.Count + ":"
                + x.gangRackets.Count + ":" + string.Join("/", x.gangLeaderList.Select(l => l.leaderName)))),
            string.Join("", map.Cast<CityMapTileScript>().Select(c => c.occupyingGang)) });
    }

    [Fact]
    public void SavesAreMadeOverwrittenAndDeletedInTheInGameMenuAndBeforeAMission()
    {
        GameDataScript game = Game.Home();
        GameOptionsScript options = InGameMenu(game);
        Game.Click("GameOptionsScript", "GameOptionsScript.GoToSavePanel");
        // A blank name is refused with a notice, and no folder is made; after the next save, Vic
        // is the only folder.
        SaveAs(options, 0, "");
        Assert.Equal("Please enter a name for this save.", options.notificationText.text);
        // A save writes its folder under SaveData and records it, with a trailing slash, as the
        // folder to load. In the slot list "New Save" stays first, ahead of the saves.
        SaveAs(options, 0, "Vic");
        Assert.Equal(new[] { "Vic" }, SaveFolders());
        Assert.Equal("Sam Contino", ES2.Load<string>("SaveData/Vic/mcName"));
        Assert.Equal("Vic/", ES2.Load<string>("currentLoadFolderFileName"));
        Assert.Equal(new[] { "New Save", "Vic" }, options.saveSlotScriptList.Select(s => s.thisSaveName));

        // overwriting a slot under a new name replaces its folder
        SaveAs(options, 1, "Vic2");
        Assert.Equal(new[] { "Vic2" }, SaveFolders());
        Assert.Equal(new[] { "New Save", "Vic2" }, options.saveSlotScriptList.Select(s => s.thisSaveName));

        // Slot 0 is the "New Save" slot, which deletion refuses.
        options.saveSlotScriptList[0].HandleSaveSlotButtonPress();
        Game.Click("GameOptionsScript", "GameOptionsScript.DeleteActiveSaveSlot");
        Assert.Equal("The new save slot can not be deleted.", options.notificationText.text);
        options.saveSlotScriptList[1].HandleSaveSlotButtonPress();
        Game.Click("GameOptionsScript", "GameOptionsScript.DeleteActiveSaveSlot");
        Assert.Empty(SaveFolders());
        Assert.Empty(Directory.GetFileSystemEntries(Game.dataPath, "*Vic*", SearchOption.AllDirectories));   // nothing of it left
        Assert.Equal(new[] { "New Save" }, options.saveSlotScriptList.Select(s => s.thisSaveName));

        // the second mission, like every mission, starts with an autosave
        Game.Click("GameOptionsScript", "GameOptionsScript.SwitchOffMenuCanvas");
        // In HomeScene the city map button starts the scripted second mission, which first
        // autosaves a patrol count of 1.
        Game.Click("UIManager", "UIManagerScript.SwitchToCityUI");
        Assert.Equal(new[] { "Autosave" }, SaveFolders());
        Assert.Equal("Autosave/", ES2.Load<string>("currentLoadFolderFileName"));
        Assert.Equal(1, ES2.Load<int>("SaveData/Autosave/noPatrols"));
    }

    [Fact]
    public void LoadingASaveFromTheMainMenuRestoresItsCampaign()
    {
        GameDataScript game = Game.Home();
        // Flipping the three toggles puts non-default values into what Kept compares.
        foreach (string toggle in new[] { "ToggleDefaultWeapon", "ToggleDefaultLethality", "ToggleTeamAutoRepair" })
            Game.Click("UIManager", "UIManagerScript." + toggle);
        GameOptionsScript options = InGameMenu(game);
        Game.Click("GameOptionsScript", "GameOptionsScript.GoToSavePanel");
        SaveAs(options, 0, "Old");
        // Each Kept is taken right after its save. The 90 passed between the two saves makes Vic
        // differ from Old, so loading the wrong save would fail the check.
        string keptOld = Kept(game);
        game.uiManagerScript.PassTime(90, 0);
        SaveAs(options, 0, "Vic");
        string kept = Kept(game);
        Game.Click("GameOptionsScript", "GameOptionsScript.ShowReturnToMainMenuOrExitConfirmation", "True");
        Game.Click("GameOptionsScript", "GameOptionsScript.HandleExitOrReturnToMainMenu");
        Engine.RunFrames(20);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // The campaign's object is gone on the main menu, so whatever is found after loading was
        // built from the save.
        Assert.Null(GameObject.FindGameObjectWithTag("GameDataObject"));

        // Button 1 opens the saves to load.
        Game.Click("MainMenuUI", "MainMenuUIScript.HandleMainMenuButtonPress", "1");
        options = Options();
        // the newest save first, with its difficulty
        Assert.Equal(new[] { "Vic", "Old" }, options.saveSlotScriptList.Select(s => s.thisSaveName));
        // The difficulty shown is the one NewCampaign leaves chosen by default.
        Assert.Equal("Soft Boiled", options.saveSlotScriptList[0].difficultyLevelText.text);
        options.saveSlotScriptList[0].HandleSaveSlotButtonPress();
        Game.Click("GameOptionsScript", "GameOptionsScript.LoadGame");
        Engine.RunFrames(20);

        Assert.Equal("HomeScene", Application.loadedLevelName);
        GameDataScript loaded = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        // A new GameDataScript, so matching Kept strings can only come from the save.
        Assert.NotSame(game, loaded);
        Assert.True(loaded.uiManagerScript.isLoadedGame);
        Assert.Equal(kept, Kept(loaded));

        // the base's own menu loads too
        options = InGameMenu(loaded);
        Game.Click("GameOptionsScript", "GameOptionsScript.GoToLoadPanel");
        // In newest-first order, index 1 here is Old.
        options.saveSlotScriptList[1].HandleSaveSlotButtonPress();
        Game.Click("GameOptionsScript", "GameOptionsScript.LoadGame");
        Engine.RunFrames(20);
        GameDataScript old = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        Assert.NotSame(loaded, old);
        Assert.Equal(keptOld, Kept(old));
    }

    [Fact]
    public void TheDeveloperConsoleOpensWithInsertAndRunsTypedCommands()
    {
        GameDataScript game = Game.Home();
        ConsoleScript console = Engine.FindAny("ConsoleScript").GetComponent<ConsoleScript>();
        Assert.False(console.consoleObject.activeSelf);
        // Insert toggles the console, both open and closed; two frames let the key be read.
        Engine.PressKey(KeyCode.Insert);
        Engine.RunFrames(2);
        Assert.True(console.consoleObject.activeSelf);
        int cash = game.cash;
        foreach (string command in new[] { "ca", "st", "ef" })
        {
            console.consoleInput.text = command;
            // Each command is submitted as the console's input, one after another. Their effects
            // are checked together after the loop: 1000 more cash, one stat point for the hero,
            // and Elena Furey as the second ally.
            Game.Click("ConsoleScript", "ConsoleScript.HandleConsoleRequest");
        }
        Assert.Equal(cash + 1000, game.cash);
        Assert.Equal(1, game.allAlliesContainerList[0].availableStatPoints);
        Assert.Equal("Elena Furey", game.allAlliesContainerList[1].characterName);
        Engine.PressKey(KeyCode.Insert);
        Engine.RunFrames(2);
        Assert.False(console.consoleObject.activeSelf);
    }
}
