// The battle jobs (jobs.md §3 E), from the prologue battle that the prologue cutscene hands over to, and a patrol
// launched from the city map. The player's orders go through the game's own input methods (Game's steps: a tile is
// ordered as MouseTrackerScript reports the mouse over it and two right clicks, select and confirm, to
// BattleControlScript.ReportPlayerInput).
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class BattleTests
{
    [Fact]
    public void ThePrologueFightIsWonTurnByTurnAgainstTheEnemysMoves()
    {
        // The prologue opens in dialogue, so BeginCombat has to run before the hero can take
        // orders.
        BattleControlScript battle = Game.Prologue();
        BeginCombat(battle);
        CharacterMainScript hero = battle.playerTeamList.Single();
        Assert.Equal(hero, battle.currentCharacterScript);
        Assert.Equal(2, battle.criminalTeamList.Count);
        // Toggle opens the use-mode panel so its text can be read; the second click closes it
        // again before any move is ordered.
        Game.Click("UIManager", "UIManagerScript.ToggleWeaponUseModeInformation");   // the pistol's two use modes
        Assert.StartsWith("useModeDescriptionText:  Normal / AP:5", Program.Show("useModeButton1").Single());
        Game.Click("UIManager", "UIManagerScript.ToggleWeaponUseModeInformation");
        // Start tile and AP are taken before the order so the move's effects can be measured
        // against them.
        Vector2 start = hero.currentTilePosition;
        int ap = hero.charContainer.actionPointsCurrent;

        // a move of four tiles along the diagonal costs AP and leaves the start tile free
        Vector2 destination = start + new Vector2(4, -4);
        Order(battle, destination);
        Assert.Equal(destination, hero.currentTilePosition);
        Assert.True(hero.charContainer.actionPointsCurrent < ap);
        // The tile grid is indexed by whole tile coordinates, so the Vector2 components are cast
        // to int.
        Assert.False(battle.mapDataScript.tileDataArray[(int)start.x, (int)start.y].isOccupied);
        Assert.Equal(hero, battle.mapDataScript.tileDataArray[(int)destination.x, (int)destination.y].occupantScript);

        // the end of the turn hands over to the enemy, who comes closer
        Vector2[] enemyTiles = battle.criminalTeamList.Select(c => c.currentTilePosition).ToArray();
        EndTurn(battle);
        // EndTurn returns with the hero current again, so the enemy's whole turn has already been
        // played by then.
        Assert.Equal(hero, battle.currentCharacterScript);
        Assert.NotEqual(enemyTiles, battle.criminalTeamList.Select(c => c.currentTilePosition).ToArray());

        Fight(battle);
        Assert.All(battle.criminalTeamList, c => Assert.False(c.isCombatCapable));
        Assert.All(battle.criminalTeamList, c => Assert.True(c.charContainer.hitPointsCurrent <= 0));
        Assert.True(hero.isCombatCapable);
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
        // levelWon is set before the victory panel's text is shown, so frames run before the text
        // is read.
        Engine.RunFrames(30);
        Assert.Contains("victoryOutcomeText: Victory!", Program.Show("VictoryDefeatConditionManager"));
    }

    // Tactical repositioning before the first turn: a tile beyond the hero's reach and an occupied one are refused, each
    // with its combat notice (the first gone once faded, so the second shows); a tile in reach takes the hero there.
    [Fact]
    public void RepositioningRefusesFarAndOccupiedTilesWithANoticeEach()
    {
        BattleControlScript battle = Game.Prologue();
        // Talking the opening dialogue through is what brings up the repositioning offer; "true"
        // accepts it.
        Talk(battle);
        Game.Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "true");
        Engine.RunFrames(20);
        CharacterMainScript hero = battle.playerTeamList.Single();
        Vector2 start = hero.currentTilePosition;
        // Tile 20,0 lies beyond the hero's reach.
        Program.Tile(20, 0);
        Assert.Equal(new[] { "notificationText: You can't reposition this far away." }, Program.Show("combatNotificationParentPanel"));
        // These frames let the first notice fade, so the next check sees exactly one notice.
        Engine.RunFrames(60);
        // The start tile counts as occupied because the hero stands on it.
        Program.Tile((int)start.x, (int)start.y);
        Assert.Equal(new[] { "notificationText: You can't reposition to an occupied tile." }, Program.Show("combatNotificationParentPanel"));

        Program.Tile((int)start.x + 1, (int)start.y);
        RunUntil(() => PlayerCanAct(battle));
        Assert.Equal(start + new Vector2(1, 0), hero.currentTilePosition);
    }

    // Mid-fight, the hero steps onto a fallen enemy's tile, opens the inventory (the ground beside the
    // backpack) and takes what was dropped: it moves to the backpack, the cash is found, and it costs 1 AP.
    [Fact]
    public void ADownedEnemysDropIsPickedUpFromTheGroundForAnAP()
    {
        BattleControlScript battle = Game.Prologue();
        GameDataScript game = battle.gameDataScript;
        // The seed must be set before BeginCombat, because the combat's dice come from this state;
        // seeding later changes the rolls.
        Random.InitState(1); // dice under which the first enemy down leaves something on the ground
        BeginCombat(battle);
        // Fight stops as soon as any enemy is down instead of playing the battle out.
        Fight(battle, true, () => battle.criminalTeamList.Any(c => !c.isCombatCapable));
        Assert.Contains(battle.uiManagerScript.barkManager.barkDisplayScriptList, b => !string.IsNullOrEmpty(b.barkText.text));   // a fighter's bark
        CharacterMainScript hero = battle.playerTeamList[0];
        TileScript drop = battle.criminalTeamList.First(c => !c.isCombatCapable).currentTile;
        // The loot container can appear some frames after the enemy falls; the wait allows at most
        // 40.
        RunUntil(() => drop.tileLootContainerScript != null, 40);
        LootContainerScript container = drop.tileLootContainerScript;
        Assert.NotNull(container);
        // The fallen enemy's tile counts as free, so the hero can step onto it.
        Assert.False(drop.isOccupied);
        int dropped = container.lootList.Count, cash = container.cash;
        Assert.True(dropped > 0);
        // At most five orders to reach the drop; ending the turn below 2 AP gives the next order
        // points to spend.
        for (int i = 0; i < 5 && hero.currentTile != drop; i++)
        {
            if (hero.charContainer.actionPointsCurrent < 2) EndTurn(battle);
            Order(battle, drop.tileGridPosition);
        }
        Assert.Equal(drop, hero.currentTile);

        int ap = hero.charContainer.actionPointsCurrent, carried = hero.charContainer.charInventoryList.Sum(l => l.Count), money = game.cash;
        // Panel 1 is the inventory. With the hero on the drop tile, the home side shows the
        // ground.
        battle.uiManagerScript.SwitchToMainUICombatSceneAndSetActivePanel(1);
        Engine.RunFrames(2);
        Assert.Equal("GROUND", battle.uiManagerScript.homeInventoryHeaderText.text);
        Assert.Equal(dropped, battle.uiManagerScript.homeInventoryDisplayScript.activeItemList.Count);
        // The ground's cash is added as soon as the inventory opens, before any item is taken.
        Assert.Equal(money + cash, game.cash);
        InventoryDisplayScript ground = battle.uiManagerScript.homeInventoryDisplayScript, backpack = battle.uiManagerScript.personalInventoryDisplayScript;
        ground.GetComponentsInChildren<ItemDisplayObjectScript>().First().HandleClickOnDisplayObject();
        Engine.RunFrames(2);
        Assert.Equal(carried + 1, hero.charContainer.charInventoryList.Sum(l => l.Count));
        Assert.Equal(dropped - 1, ground.activeItemList.Count);
        Assert.Equal(ap - 1, hero.charContainer.actionPointsCurrent);

        // each move between the ground and the backpack costs 1 AP; with none left the item stays put
        int id = hero.charContainer.charInventoryList.SelectMany(l => l).Last().itemID;
        // The item is looked up in both panels before each click, since every click moves it to
        // the other side.
        System.Func<ItemDisplayObjectScript> shown = () => ground.GetComponentsInChildren<ItemDisplayObjectScript>().Concat(backpack.GetComponentsInChildren<ItemDisplayObjectScript>()).First(d => d.thisItem.itemID == id);
        // Items move back and forth until the AP run out; the cap of 20 clicks ends the loop if
        // they never do.
        for (int i = 0; i < 20 && hero.charContainer.actionPointsCurrent > 0; i++)
        {
            shown().HandleClickOnDisplayObject();
            Engine.RunFrames(2);
        }
        int onGround = ground.activeItemList.Count;
        // With 0 AP, this last click must leave the ground's count unchanged.
        shown().HandleClickOnDisplayObject();
        Engine.RunFrames(2);
        Assert.Equal(0, hero.charContainer.actionPointsCurrent);
        Assert.Equal(onGround, ground.activeItemList.Count);
    }

    // The prologue's dialogues and loot: the opening dialogue shows its lines and its first choice, whose answer leads
    // into the fight; after the victory Doc's dialogue plays, and its end marks the mission's dialogue encounters as
    // played and leads out of the area to the loot screen's locked containers: a bypass opens one (cash and items to
    // the home inventory), and leaving goes on to the cutscene (the first mission has no debriefing).
    [Fact]
    public void ThePrologueOpensAndClosesWithItsDialoguesAndLoot()
    {
        BattleControlScript battle = Game.Prologue();
        GameDataScript game = battle.gameDataScript;
        DialogueManager dialogue = battle.dialogueManager;
        Assert.True(battle.isInDialogue);
        Assert.Contains(Program.Show("dialogueCanvas"), line => line.Contains("The hoods turn to face you"));
        // Lines are advanced, at most ten, until the node that asks the player to choose.
        for (int i = 0; i < 10 && !dialogue.currentDialogueNode.isPlayerChoiceNode; i++) dialogue.AdvanceDialogue();
        Assert.Equal(dialogue.currentDialogueNode.dialogueLinks.Count, dialogue.playerChoiceButtonList.Count);
        // The first link's destination is recorded so the key press can be checked against it.
        int answer = dialogue.currentDialogueNode.dialogueLinks[0].destinationNodeID;
        Engine.PressKey(KeyCode.Alpha1); // "Activate Perk 1": the first response
        Engine.RunFrames(2);
        Assert.Equal(answer, dialogue.currentNodePosition);
        // Talk plays the rest of the dialogue; the fight only follows once it has ended.
        Talk(battle);
        Assert.False(battle.isInDialogue);
        Assert.Empty(Program.Show("dialogueText"));   // the ended dialogue's last line is no longer shown
        Assert.True(battle.uiManagerScript.tacticalRepositionManager.tacticalRepositionCanvas.activeSelf);

        // "false" declines repositioning, so combat starts straight away.
        Game.Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "false");
        RunUntil(() => PlayerCanAct(battle));
        Fight(battle);
        Assert.Contains(Talk(battle), line => line.Contains("Name's Doc"));
        Assert.False(battle.isInDialogue);
        Assert.All(battle.currentLevelMissionData.missionDialogueIDs, id => Assert.True(game.dialogueEncounterBools[id]));
        PostMissionLootManager loot = battle.uiManagerScript.postMissionLootManager;
        // The canvas can be shown before its containers are filled, so both are awaited.
        RunUntil(() => battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf && loot.lootContainerScriptList.Count > 0, 200);
        Assert.True(battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf);
        Assert.NotEmpty(loot.lootContainerScriptList);
        // gained is the mission's cash before any bypass; a bypass adds to both it and game.cash.
        int cash = game.cash, gained = battle.cashGainedFromMission, items = game.homeInventoryAll.Sum(l => l.Count);
        // Every container is tried, since a bypass need not succeed; the checks then use one that
        // did.
        foreach (LootContainerUIScript container in loot.lootContainerScriptList)
        {
            container.AttemptBypass();
            Engine.RunFrames(20);
        }
        LootContainerUIScript opened = loot.lootContainerScriptList.First(c => c.topCoverBypassOutcomeText.text == "Items Retrieved!");
        Assert.Contains(opened.thisContainerLoot[0].itemID, battle.missionLootIds);
        Assert.True(game.homeInventoryAll.Sum(l => l.Count) > items);
        Assert.Equal(cash + battle.cashGainedFromMission - gained, game.cash);
        Assert.Equal("€" + battle.cashGainedFromMission, loot.cashLabel.text);

        Game.Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
        // The wait ends only once the mission scene has been left.
        RunUntil(() => Application.loadedLevelName != "SlumMed3", 200);
        Assert.Equal("CutScene", Application.loadedLevelName);
        Assert.Equal(2, game.cutsceneType);
    }

    // A patrol launched from the city map once the scripted first missions are done: a district of the first gang (no
    // contractor or leader there), the gang found there by the team's surveillance, the district's patrol button.
    static BattleControlScript Patrol(GameDataScript game)
    {
        // The first gang's district with members, no contractor and no leader.
        CityMapTileScript district = game.gangDataScript.gangList[0].gangTiles.First(t => t.tileGangMemberDataList.Count > 0 && t.contractorID == -1 && !t.hasGangLeader);
        Select(game, district);
        // Each click is one surveillance attempt, repeated up to five times until the district's
        // gang is known.
        for (int i = 0; i < 5 && !district.isOccupyingGangKnown; i++) Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");
        return Launch(game, district, game.uiManagerScript.cityUIScript.patrolButton, 0);
    }

    // The patrol won with bare hands: the enemy knocked out; or, in lethal mode (each ally's combat mode toggle at their
    // first turn), killed.
    static BattleControlScript WonPatrol(bool lethal = false)
    {
        BattleControlScript battle = Patrol(Game.City());
        // This text marks the repositioning offer as ready to be answered.
        RunUntil(() => battle.uiManagerScript.tacticalRepositionManager.tacticalRepositionText.text.StartsWith("Based on your highest party Bypass Skill"), 200);
        Game.Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "false");
        RunUntil(() => PlayerCanAct(battle));
        for (int i = 0; i < 40 && battle.isInCombat; i++)
        {
            // The mode is toggled only while it is off, so a second toggle in the same turn cannot
            // switch it back.
            if (lethal && !battle.currentCharacterScript.combatModeIsLethal) Game.Click("UIManager", "UIManagerScript.ToggleCombatMode");
            // One order per Fight call, so every turn's current character gets its mode check
            // before acting.
            Fight(battle, true, orders: 1);
        }
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
        // The interrogation panel's text is filled some frames after the victory. Callers read it,
        // so the wait comes first.
        RunUntil(() => battle.uiManagerScript.interrogationManager.actionPanelText.text != "", 200);
        return battle;
    }

    // With the patrol's enemies knocked out, the most senior captive is interrogated: the hero roughs them up and asks
    // about the Church; broken, they are connected enough to offer what they know of the Church's leaders and rackets,
    // and the one the player picks is revealed; the hero's presence grows. Leaving goes on to the loot screen.
    [Fact]
    public void AKnockedOutCaptiveIsInterrogatedForIntelOnAGang()
    {
        BattleControlScript battle = WonPatrol();
        GameDataScript game = battle.gameDataScript;
        InterrogationManager interrogation = battle.uiManagerScript.interrogationManager;
        Assert.StartsWith("You've located an enemy", interrogation.actionPanelText.text);
        // The skill's progress before the interrogation, compared once it is complete.
        float presence = game.allAlliesContainerList[0].charSkillList[7].skillToNextLevelAmount;

        Game.Click("InterrogationManager", "InterrogationManager.BeginInterrogationOrIntelGathering");
        Assert.Equal(game.allAlliesContainerList[0], interrogation.attackerContainer);
        Assert.Contains(interrogation.defenderContainer, battle.criminalTeamList.Select(c => c.charContainer));
        Game.Click("InterrogationManager", "InterrogationManager.LockInInterrogatorMoveToChooseGangPhase");
        // Gang "1" here is the same gangList[1] whose lieutenant is checked below.
        Game.Click("InterrogationManager", "InterrogationManager.ChooseGangToGetIntelOn", "1");
        Game.Click("InterrogationManager", "InterrogationManager.RoughDefenderUp");
        Assert.True(interrogation.attackerRatingFromRoughedUp > 0);
        Game.Click("InterrogationManager", "InterrogationManager.DoNotAdministerSodiumPentothal");
        // The seed is set just before CompleteInterrogation, because that step rolls the dice.
        Random.InitState(1);   // dice under which the subject breaks (an even chance)
        Game.Click("InterrogationManager", "InterrogationManager.CompleteInterrogation");
        Assert.StartsWith("Your new friend is well enough connected to know a thing or two about the workings of the Church", interrogation.actionPanelText.text);
        Assert.True(game.allAlliesContainerList[0].charSkillList[7].skillToNextLevelAmount > presence);
        InterrogationChoiceButtonScript choice = Engine.FindAny("instantiatedInterrogationChoicePrefabButton(Clone)").GetComponent<InterrogationChoiceButtonScript>();
        GangLeader lieutenant = game.gangDataScript.gangList[1].gangLeaderList[choice.intelListPosition];
        Assert.Equal(lieutenant.leaderName + " - 33% detected", choice.buttonText.text);   // the name already known
        choice.HandleButtonPress();
        Assert.Equal(interrogation.defenderContainer.characterName + " reveals a physical description of " + lieutenant.leaderName + ", a Churcher lieutenant. One step closer to getting a dangerous criminal off the streets", interrogation.actionPanelText.text);
        Assert.True(lieutenant.isPhysicalDescriptionKnown);

        Game.Click("InterrogationManager", "InterrogationManager.ExitInterrogation");
        Assert.False(interrogation.interrogationCanvas.activeSelf);
        Assert.True(battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf);
    }

    // After the patrol (no interrogation, no loot taken) the debriefing sums the fight up, the district's
    // crime falls with its knocked-out gang members, and its exit goes home.
    [Fact]
    public void APatrolIsDebriefedAndTheTeamReturnsHome()
    {
        BattleControlScript battle = WonPatrol();
        GameDataScript game = battle.gameDataScript;
        // The district is found from the mission's grid position on the city map.
        CityMapTileScript district = game.ReturnCityTile((int)battle.currentLevelMissionData.cityTileGridPos.x, (int)battle.currentLevelMissionData.cityTileGridPos.y);
        // Crime, patrol count and members are read before the exits, because the debriefing's
        // effects come with them.
        float crime = district.crimeRateActual;
        int patrols = game.numberOfPatrols, members = district.tileGangMemberDataList.Count;
        // With no interrogation and no loot taken, the two exits lead to the debriefing.
        Game.Click("InterrogationManager", "InterrogationManager.ExitInterrogation");
        Game.Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
        string[] debriefing = Program.Show("DebriefingManager");
        Assert.Contains("tacOutcomeText: Victory!", debriefing);
        Assert.Contains("tacEnemyKnockoutsText: 4 x Incapacitated", debriefing);
        Assert.Contains("tacEnemiesFledText: 0 x Fled", debriefing);
        Assert.Contains("tacEnemyKillsText: 0 x Killed", debriefing);
        Assert.Contains("tacAlliesKOText: 0 x Incapacitated", debriefing);
        Assert.Equal(patrols + 1, game.numberOfPatrols);
        Assert.True(district.tileGangMemberDataList.Count < members);
        Assert.True(district.crimeRateActual < crime);

        Game.Click("DebriefingManager", "DebriefingManager.ExitDebriefingHelperMethod");
        RunUntil(() => Application.loadedLevelName == "HomeScene", 100);
        Assert.Equal("HomeScene", Application.loadedLevelName);
        // The same game data object is carried over into the home scene.
        Assert.Same(game, GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>());
        Assert.False(game.uiManagerScript.isLoadedGame);
    }

    // The prologue lost (the hero, already hurt, is beaten while waiting): the failure panel says why and
    // offers a retry, which starts the campaign over from character creation with fresh game data.
    [Fact]
    public void ThePrologueLostIsRetriedFromANewCampaign()
    {
        BattleControlScript battle = Game.Prologue();
        GameDataScript game = battle.gameDataScript;
        BeginCombat(battle);
        CharacterMainScript hero = battle.playerTeamList[0];
        // 3 HP leaves the hero low enough for the enemy's turns to beat him while he only waits.
        hero.charContainer.hitPointsCurrent = 3;
        // Turns are ended, at most 20, until combat is over.
        for (int i = 0; i < 20 && battle.isInCombat; i++) EndTurn(battle);
        Assert.False(hero.isCombatCapable);
        VictoryDefeatConditionManager outcome = battle.uiManagerScript.victoryDefeatConditionManager;
        Assert.True(outcome.missionFailed);
        Engine.RunFrames(5);
        Assert.Contains("missionFailedReasonText: All allies have been incapacitated!", Program.Show("VictoryDefeatConditionManager"));
        Assert.True(outcome.retryButton.activeSelf);
        // A lost prologue offers only the retry, not the continue.
        Assert.False(outcome.continueButton.activeSelf);

        Game.Click("UIManager", "UIManagerScript.RetryMission");
        Engine.RunFrames(10);
        Assert.Equal("NewCampaignScene", Application.loadedLevelName);
        GameDataScript fresh = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        // The retry replaces the game data rather than reusing it, so the patrol count starts
        // again at 0.
        Assert.NotSame(game, fresh);
        Assert.Equal(0, fresh.numberOfPatrols);
    }

    // Killing instead of knocking out (the lethal mode): the dead are counted as kills and leave no one
    // to interrogate, only bodies to search.
    [Fact]
    public void KilledEnemiesLeaveNoOneToInterrogate()
    {
        BattleControlScript battle = WonPatrol(true);
        InterrogationManager interrogation = battle.uiManagerScript.interrogationManager;
        // With lethal mode on for every ally, each enemy ends killed, not knocked out.
        Assert.All(battle.criminalTeamList, c => Assert.True(c.charContainer.hasBeenKilled));
        Assert.StartsWith("A requisite for an interrogation is a living subject", interrogation.actionPanelText.text);
        Assert.False(interrogation.hasFoundLiveInterrogationSubject);

        // With no living subject, the same button searches the bodies and finds no one to
        // question.
        Game.Click("InterrogationManager", "InterrogationManager.BeginInterrogationOrIntelGathering"); // searching the bodies
        Assert.False(interrogation.hasFoundLiveInterrogationSubject);
        Game.Click("InterrogationManager", "InterrogationManager.ExitInterrogation");
        Game.Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
        Assert.Contains("tacEnemyKillsText: 4 x Killed", Program.Show("DebriefingManager"));
        Assert.Contains("tacEnemyKnockoutsText: 0 x Incapacitated", Program.Show("DebriefingManager"));
    }

    // An experienced hero's patrol can meet a dialogue encounter instead of a fight: the talk is read
    // through, marked as played, and its end goes straight home.
    [Fact]
    public void ANonCombatEncounterIsTalkedThroughAndEndsAtHome()
    {
        GameDataScript game = Game.City();
        // Level 10 makes the hero experienced enough to meet a dialogue encounter on patrol.
        game.allAlliesContainerList[0].characterLevel = 10;
        BattleControlScript battle = Patrol(game);
        Assert.Equal(6, battle.currentLevelMissionData.missionType);
        Assert.Empty(battle.criminalTeamList);
        Assert.False(battle.dialogueManager.isCombatSceneDialogue);
        // Talk runs until the home scene is loaded, because the encounter's end leads straight
        // home.
        Talk(battle, 0, () => Application.loadedLevelName == "HomeScene");
        Assert.Equal("HomeScene", Application.loadedLevelName);
        Assert.All(battle.currentLevelMissionData.missionDialogueIDs, id => Assert.True(game.dialogueEncounterBools[id]));
    }
}
