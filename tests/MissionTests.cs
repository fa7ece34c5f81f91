// The missions launched from the city map beyond the patrol (racket 1, leader 2, raid 7; jobs.md §3 D 23, §2 steps 6-7),
// the contractor encounter's intervention, grenades, fleeing, reinforcements and a duel in battle (24, 26), and the
// restart from home after a defeat (30), from a campaign played to the city map (Game.City) or into the prologue battle
// (Game.Prologue). The player's orders go through Game's steps.
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    // The city map after the scripted missions (Arcadi on the team), with Elena Furey and Emilia De Soto (contractors 0
    // and 1) joined as their encounters' exits add them (GameDataScript.AddContractorToAllAlliesList) and taken onto
    // the assault team on the team screen (panel 10): a team of four, as the raid asks for at least three.
    static GameDataScript Team()
    {
        GameDataScript game = Game.City();
        game.AddContractorToAllAlliesList(0);
        game.AddContractorToAllAlliesList(1);
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "10");
        foreach (ContractorPanelScript panel in game.uiManagerScript.contractorPanelScriptList.Where(p => !p.thisCharContainer.isOnCurrentTeam))
            panel.AddOrRemoveCharactersToCurrentTeam();
        Assert.Equal(4, game.currentLevelAllyList.Count);
        return game;
    }

    // What an interrogation or an ally's intel operation reveals on a gang leader, piece by piece (name, description,
    // district) until the district is known (InterrogationManager.RevealOnePieceOfIntelOnPassedGangLeader).
    static void Locate(GameDataScript game, GangLeader leader)
    {
        for (int i = 0; i < 3 && !leader.isGeneralLocationKnown; i++)
            game.uiManagerScript.interrogationManager.RevealOnePieceOfIntelOnPassedGangLeader(leader, leader.isBoss);
    }

    // The firearms assault: the fight as Game.Fight plays it from where the team stands, the enemies brought to 1 HP at
    // each round, until it is won.
    static void Assault(BattleControlScript battle)
    {
        Game.BeginCombat(battle);
        Game.Fight(battle, orders: 200, weaken: true);
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
    }

    // Out of the won battle as a player leaves it: the interrogation (or the search of the racket) and the loot screen
    // left; the debriefing's texts.
    static string[] Leave(BattleControlScript battle)
    {
        InterrogationManager interrogation = battle.uiManagerScript.interrogationManager;
        Game.RunUntil(() => interrogation.interrogationCanvas.activeSelf || battle.uiManagerScript.postMissionLootingCanvas.gameObject.activeSelf, 200);
        if (interrogation.interrogationCanvas.activeSelf) Game.Click("InterrogationManager", "InterrogationManager.ExitInterrogation");
        Game.Click("PostMissionLootManager", "PostMissionLootManager.ExitPostMissionLooting");
        Assert.True(battle.uiManagerScript.debriefingManager.tacticalDebriefingPanel.activeSelf);
        return Program.Show("DebriefingManager");
    }

    // A racket the gangs build while the team rests, once found (what an interrogation reveals of it), is raided from the
    // city map's racket button: its defenders down, the debriefing shows it destroyed and it is gone from the map and
    // from its gang (CityMapDataScript.HandleRacketRemoval).
    [Fact]
    public void ARacketRaidedAndWonIsRemovedFromItsGangAndTheMap()
    {
        GameDataScript game = Team();
        Game.Rest(game, 24);
        Racket racket = game.gangDataScript.gangList.SelectMany(g => g.gangRackets).First(r => !r.isMainBase);
        Gang owner = game.gangDataScript.gangList[racket.racketOwner];
        CityMapTileScript district = game.ReturnCityTile((int)racket.racketGridPos.x, (int)racket.racketGridPos.y);
        game.uiManagerScript.interrogationManager.RevealInfoOnSpecificRacketAndReturnIntelString(racket);

        BattleControlScript battle = Game.Launch(game, district, game.uiManagerScript.cityUIScript.targetRacketButton, 1);
        Assert.Equal(1, battle.currentLevelMissionData.missionType);
        Assert.Equal(racket.racketType, battle.currentLevelMissionData.racketType);
        Assert.All(battle.criminalTeamList, c => Assert.Equal(racket.racketOwner, c.charContainer.gangNo));
        Assault(battle);
        Assert.True(battle.racketDestroyed);
        Assert.Contains(racket, owner.gangRackets);   // removed once the team leaves

        string[] debriefing = Leave(battle);
        Assert.Contains("tacOutcomeText: Victory!", debriefing);
        Assert.True(battle.uiManagerScript.debriefingManager.tacFacilityDestroyedText.gameObject.activeSelf);
        Assert.Null(district.tileRacket);
        Assert.DoesNotContain(racket, owner.gangRackets);
    }

    // A gang lieutenant, once located (as an ally's intel operation finds them), is hit at home from the city map's
    // leader button: the map holds as many of the retinue as the mission allows, the rest arrive as reinforcements at
    // the ends of the turns; with the lieutenant and the retinue down, the lieutenant leaves the gang and the district
    // (CityMapDataScript.HandleLeaderRemoval) and the debriefing shows them eliminated.
    [Fact]
    public void AGangLieutenantTakenDownLeavesTheGangAndTheDistrict()
    {
        GameDataScript game = Team();
        Gang survivalists = game.gangDataScript.gangList[2];
        GangLeader lieutenant = survivalists.gangLeaderList.Single(l => l.leaderName == "Ken Reiner");
        CityMapTileScript district = game.ReturnCityTile((int)lieutenant.homeLocationTile.x, (int)lieutenant.homeLocationTile.y);
        Locate(game, lieutenant);

        BattleControlScript battle = Game.Launch(game, district, game.uiManagerScript.cityUIScript.targetGangLeaderButton, 2);
        Assert.Equal(2, battle.currentLevelMissionData.missionType);
        Assert.Equal(lieutenant.leaderID, battle.currentLevelMissionData.leaderID);
        Assert.Contains(battle.criminalTeamList, c => c.charContainer.characterName == "Ken Reiner");
        int deployed = battle.criminalTeamList.Count;
        Assert.Equal(battle.currentLevelMissionData.maxInstantiatedEnemies, deployed);
        Assert.True(game.currentLevelCriminalContainerList.Count > deployed);
        Assault(battle);
        Assert.True(battle.criminalTeamList.Count > deployed);
        Assert.True(battle.gangLieutenantEliminated);
        Assert.DoesNotContain(lieutenant, survivalists.gangLeaderList);
        Assert.False(district.hasGangLeader);
        Assert.Null(district.thisTileGangLeader);

        string[] debriefing = Leave(battle);
        Assert.Contains("tacOutcomeText: Victory!", debriefing);
        Assert.True(battle.uiManagerScript.debriefingManager.tacGangLeaderEliminatedText.gameObject.activeSelf);
    }

    // From the fifth day a gang plans a raid on one of its districts; the team intervenes from the city map's raid
    // button: the raiders (half of them running for the map's edge) are stopped, the raid ends and the next one will
    // be another gang's and more dangerous, and the debriefing pays for the goods recovered.
    [Fact]
    public void ARaidStoppedEndsTheRaidAndPaysForTheGoods()
    {
        GameDataScript game = Team();
        for (int day = 0; day < 10 && !game.isRaidActive; day++) Game.Rest(game, 24);
        Assert.True(game.isRaidActive);
        CityMapTileScript district = game.ReturnCityTile((int)game.raidVector.x, (int)game.raidVector.y);
        Assert.True(district.isRaidActiveInThisTile);
        int raiders = game.raidGang, danger = game.raidDangerLevel;

        BattleControlScript battle = Game.Launch(game, district, game.uiManagerScript.cityUIScript.raidButton, 7);
        Assert.Equal(7, battle.currentLevelMissionData.missionType);
        Assert.All(battle.criminalTeamList, c => Assert.Equal(raiders, c.charContainer.gangNo));
        Assert.True(battle.totalEscapingEnemies > 0);
        Assert.Contains(battle.criminalTeamList, c => c.characterAIScript.isEscaping);
        Assault(battle);
        Assert.False(game.isRaidActive);
        Assert.False(district.isRaidActiveInThisTile);
        Assert.Equal((raiders + 1) % 3, game.raidGang);
        Assert.Equal(danger + 1, game.raidDangerLevel);

        int cash = game.cash;
        string[] debriefing = Leave(battle);
        Assert.Contains("preventEnemiesFleeingOutcomeText: Victory!", debriefing);
        Assert.Contains("escapedVsTotalEnemiesText: " + battle.escapingEnemiesStopped + "/" + battle.totalEscapingEnemies + " enemies stopped", debriefing);
        int reward = 100 + game.allAlliesContainerList[0].characterLevel * 10 + battle.escapingEnemiesStopped * 100;
        Assert.Contains("preventEnemiesFleeingBonusCashText: Cash Reward: €" + reward, debriefing);
        Assert.Equal(cash + reward, game.cash);
    }

    // A raid left alone expires after a day: the district is no longer raided.
    [Fact]
    public void ARaidLeftAloneExpires()
    {
        GameDataScript game = Team();
        for (int day = 0; day < 10 && !game.isRaidActive; day++) Game.Rest(game, 24);
        CityMapTileScript district = game.ReturnCityTile((int)game.raidVector.x, (int)game.raidVector.y);
        Assert.True(district.isRaidActiveInThisTile);
        Game.Rest(game, 24);
        Assert.False(game.isRaidActive);
        Assert.False(district.isRaidActiveInThisTile);
    }

    // The hero, carrying an IED, a smoke and an incendiary grenade, throws one a turn in the prologue battle with the
    // throw mode on (UIManagerScript.HandleGrenadeMoveThrowToggleButtonPress): the IED, landing beside the nearest
    // enemy, knocks them out in its blast; the smoke and the incendiary grenade cover 3x3 tiles in smoke and fire.
    [Fact]
    public void ThrownGrenadesHurtInTheirBlastAndSetSmokeAndFire()
    {
        BattleControlScript battle = Game.Prologue();
        GameDataScript game = battle.gameDataScript;
        CharacterContainer hero = game.allAlliesContainerList[0];
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(12, 2));   // IED MK I
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(22, 1));   // Smoke Grenade MK I
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(2, 1));    // Incendiary Grenade MK I
        Game.BeginCombat(battle);
        CharacterMainScript thrower = battle.playerTeamList.Single();
        MapDataScript map = battle.mapDataScript;
        System.Func<CharacterMainScript> nearest = () => battle.criminalTeamList.Where(c => c.isCombatCapable)
            .OrderBy(c => battle.GetTileDistance(c.currentTilePosition, thrower.currentTilePosition)).First();
        for (int turn = 0; turn < 6 && battle.GetTileDistance(nearest().currentTilePosition, thrower.currentTilePosition) > hero.maxThrowRange; turn++)
            Game.EndTurn(battle);

        System.Action<string, Vector2> Throw = (grenade, tile) =>
        {
            Game.Click("UIManager", "UIManagerScript.SwitchToItemAtPos", hero.charSelectedItemsList.FindIndex(i => i.name == grenade).ToString());
            Game.RunUntil(() => !thrower.isChangingWeapons && Game.PlayerCanAct(battle), 100);
            if (!hero.isInGrenadeThrowMode) Game.Click("UIManager", "UIManagerScript.HandleGrenadeMoveThrowToggleButtonPress");
            Game.Order(battle, tile);
            Assert.NotNull(Engine.FindAny("grenadePrefab(Clone)").GetComponent<ThrownWeaponScript>());
            Game.RunUntil(() => Engine.FindAny("grenadePrefab(Clone)") == null, 100);
        };

        CharacterMainScript target = nearest();
        Vector2 beside = target.currentTilePosition + new Vector2(-1, 0);
        float heroHP = hero.hitPointsCurrent;
        int ap = hero.actionPointsCurrent;
        Throw("IED MK I", beside);
        Assert.Equal(ap - thrower.ReturnAPNeededForPassedItemUseMode(hero.charSelectedItemsList.Find(i => i.name == "IED MK I"), 0), hero.actionPointsCurrent);
        Assert.Equal(1, hero.charSelectedItemsList.Find(i => i.name == "IED MK I").numberOfItems);
        Assert.True(target.charContainer.hitPointsCurrent <= 0);
        Assert.False(target.isCombatCapable);
        Assert.Equal(heroHP, hero.hitPointsCurrent);
        Assert.Empty(map.tilesOnSmokeList);
        Assert.Empty(map.tilesOnFireList);

        Game.EndTurn(battle);
        Throw("Smoke Grenade MK I", thrower.currentTilePosition + new Vector2(3, -3));
        Assert.Equal(9, map.tilesOnSmokeList.Count);
        Assert.All(map.tilesOnSmokeList, t => Assert.True(map.tileDataArray[(int)t.x, (int)t.y].isOnSmoke));
        Assert.DoesNotContain(hero.charSelectedItemsList, i => i.name == "Smoke Grenade MK I");   // the last one thrown

        Game.EndTurn(battle);
        Throw("Incendiary Grenade MK I", thrower.currentTilePosition + new Vector2(0, -4));
        Assert.Equal(9, map.tilesOnFireList.Count);
        Assert.All(map.tilesOnFireList, t => Assert.True(map.tileDataArray[(int)t.x, (int)t.y].isOnFire));
        Assert.Single(map.activeFireEffectsPrefabScriptList);
        Assert.Equal(9, map.activeFireEffectsPrefabScriptList[0].numberOfFireParticlesActive);

        // a second one a row nearer, then a third one a column to the side, each aimed from the first fire's centre (its
        // tiles are listed row by row, the centre fifth): only an outer row or column of each is not yet burning, and
        // their glow and embers keep to it
        Game.EndTurn(battle);
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(2, 1));
        Throw("Incendiary Grenade MK I", map.tilesOnFireList[4] + new Vector2(0, 1));
        TileFireEffectsScript second = map.activeFireEffectsPrefabScriptList[1];
        Assert.Equal(3, second.numberOfFireParticlesActive);
        Assert.Equal(new Vector3(-1, 0, -1), second.flameGlowParticles.sourceScatterMin);
        Assert.Equal(new Vector3(1, 0, -1), second.flameGlowParticles.sourceScatterMax);
        Game.EndTurn(battle);
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(2, 1));
        Throw("Incendiary Grenade MK I", map.tilesOnFireList[4] + new Vector2(-1, 1));
        TileFireEffectsScript third = map.activeFireEffectsPrefabScriptList[2];
        Assert.Equal(3, third.numberOfFireParticlesActive);
        Assert.Equal(new Vector3(-1, 0, -1), third.flameGlowParticles.sourceScatterMin);
        Assert.Equal(new Vector3(-1, 0, 1), third.flameGlowParticles.sourceScatterMax);

        Game.EndTurn(battle);
        hero.charSelectedItemsList.Add(game.itemDataBase.CopyAndReturnItem(22, 1));
        Vector2 edge = new Vector2(0, thrower.currentTilePosition.y);   // its cloud half off the map
        Throw("Smoke Grenade MK I", edge);
        Assert.Contains(edge, map.tilesOnSmokeList);
        Assert.True(Game.PlayerCanAct(battle));
    }

    // A contractor met on the city map (a surveillance on their district brings up the intervention popup): the team
    // intervenes, the contractor joins for the encounter (an autosave first); the encounter lost with the hero down, the
    // mission-failed panel offers only the restart, which reloads the autosave into HomeScene: the game as it was
    // before the encounter, the contractor still waiting in the district.
    [Fact]
    public void AContractorEncounterLostIsRestartedFromTheAutosave()
    {
        GameDataScript game = Game.City();
        CityMapTileScript district = game.cityMapDataScript.tileDataArray.Cast<CityMapTileScript>().First(t => t.contractorID != -1);
        int contractor = district.contractorID, allies = game.allAlliesContainerList.Count, patrols = game.numberOfPatrols;
        CityUIScript city = Game.Select(game, district);
        Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");
        Assert.True(game.uiManagerScript.contractorEncounterUI.gameObject.activeSelf);
        Assert.Equal(0, district.surveillanceLevel);   // no surveillance while the popup waits

        Game.Click("UIManager", "UIManagerScript.InterveneInContractorEncounter");
        Assert.False(game.uiManagerScript.contractorEncounterUI.gameObject.activeSelf);
        BattleControlScript battle = Game.Battle();
        Assert.Equal(4, battle.currentLevelMissionData.missionType);
        Assert.Equal(new[] { 0, contractor }, battle.playerTeamList.Select(c => c.charContainer.contractorID == -1 ? 0 : c.charContainer.contractorID));
        Game.BeginCombat(battle);
        game.allAlliesContainerList[0].hitPointsCurrent = 3;
        for (int i = 0; i < 20 && battle.isInCombat; i++) Game.EndTurn(battle);
        Engine.RunFrames(5);
        VictoryDefeatConditionManager outcome = battle.uiManagerScript.victoryDefeatConditionManager;
        Assert.True(outcome.missionFailed);
        Assert.Contains("missionFailedReasonText: Sam has been killed!", Program.Show("VictoryDefeatConditionManager"));
        Assert.True(outcome.restartButton.activeSelf);
        Assert.False(outcome.continueButton.activeSelf);

        Game.Click("UIManager", "UIManagerScript.RestartFromHome");
        Game.RunUntil(() => Application.loadedLevelName == "HomeScene", 200);
        Engine.RunFrames(10);
        Assert.Equal("Autosave/", ES2.Load<string>(Enums.currentLoadFolderFileName));
        GameDataScript loaded = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        Assert.NotSame(game, loaded);
        Assert.True(loaded.uiManagerScript.isLoadedGame);
        Assert.Equal(allies, loaded.allAlliesContainerList.Count);
        Assert.DoesNotContain(loaded.allAlliesContainerList, c => c.contractorID == contractor);
        Assert.Equal(patrols, loaded.numberOfPatrols);
        Assert.Equal(contractor, loaded.cityMapDataScript.tileDataArray[city.selectedCityTileX, city.selectedCityTileY].contractorID);
    }

    // A patrol the team walks away from: each ally steps onto the map's south edge, where the flee button shows, and
    // flees (UIManagerScript.FleePlayerCharacter); with all gone the patrol ends in a withdrawal, whose continue
    // leads to the debriefing.
    [Fact]
    public void AlliesFleeingAPatrolEndItInAWithdrawal()
    {
        GameDataScript game = Game.City();
        CityMapTileScript district = game.cityMapDataScript.tileDataArray.Cast<CityMapTileScript>()
            .First(t => t.occupyingGang < 3 && t.tileGangMemberDataList.Count > 0 && t.contractorID == -1 && !t.hasGangLeader);
        Game.Select(game, district);
        Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");   // the district's gang, for the patrol
        BattleControlScript battle = Game.Launch(game, district, game.uiManagerScript.cityUIScript.patrolButton, 0);
        Assert.Equal(0, battle.currentLevelMissionData.missionType);
        Game.BeginCombat(battle);
        VictoryDefeatConditionManager outcome = battle.uiManagerScript.victoryDefeatConditionManager;
        GameObject fleeButton = battle.uiManagerScript.leftSidePanelButtonList[10];
        for (int i = 0; i < 2; i++)
        {
            Game.RunUntil(() => Game.PlayerCanAct(battle));
            CharacterMainScript ally = battle.currentCharacterScript;
            Assert.False(fleeButton.activeSelf);
            Game.Order(battle, new Vector2(ally.currentTilePosition.x, Scenes.mapSize - 2));
            Assert.True(ally.currentTile.isPlayerFleeTile);
            Assert.True(fleeButton.activeSelf);
            Game.Click("UIManager", "UIManagerScript.FleePlayerCharacter");
            Assert.True(ally.playerCharacterHasFled);
            Assert.False(ally.currentTile.isOccupied);
            Assert.Equal(i + 1, outcome.playersFledIDs.Count);
        }
        Game.RunUntil(() => outcome.missionFailed, 100);
        Engine.RunFrames(5);
        Assert.Equal("Withdrawl!", outcome.mainOutcomeString);
        Assert.Contains("missionFailedReasonText: All allies have fled!", Program.Show("VictoryDefeatConditionManager"));
        Assert.True(outcome.continueButton.activeSelf);

        int patrols = game.numberOfPatrols;
        Game.Click("UIManager", "UIManagerScript.StartHandleLeaveAreaCoroutine");   // the continue button
        Game.RunUntil(() => game.numberOfPatrols != patrols, 300);
        string[] debriefing = Program.Show("DebriefingManager");
        Assert.Contains("tacOutcomeText: Withdrawl!", debriefing);
        Assert.Contains("tacAlliesFledText: 2 x Withdrawn", debriefing);
        Assert.Contains("tacEnemyKnockoutsText: 0 x Incapacitated", debriefing);
    }

    // Arnan Tate's rally (the leader mission on his home district): the team mingles with the crowd, then someone with
    // the presence for it challenges Tate to a duel and the hero steps up (the dialogue's effect, BattleControlScript.
    // SetupDuel): only the two fight, the rest stand aside. The hero fights with bare hands; Tate down (brought to 1 HP
    // by the debug button first), the duel ends and the others return to the fight, Tate's followers shaken (Ronin).
    [Fact]
    public void ADuelWithTateLeavesOnlyTheTwoFightingUntilHeIsDown()
    {
        GameDataScript game = Team();
        GangLeader tate = game.gangDataScript.gangList[2].gangLeaderList.Single(l => l.leaderName == "Arnan Tate");
        Locate(game, tate);
        CityMapTileScript district = game.ReturnCityTile((int)tate.homeLocationTile.x, (int)tate.homeLocationTile.y);
        BattleControlScript battle = Game.Launch(game, district, game.uiManagerScript.cityUIScript.targetGangLeaderButton, 2);
        DialogueManager dialogue = battle.dialogueManager;
        foreach (string answer in new[] { "Pretend you're attending", "Wait", "[Presence] Challenge Tate to a duel", game.allAlliesContainerList[0].characterName })
        {
            Game.RunUntil(() => battle.isInDialogue && dialogue.currentDialogueNode.isPlayerChoiceNode, 200);
            for (int i = 0; i < 10 && !dialogue.currentDialogueNode.isPlayerChoiceNode; i++) dialogue.AdvanceDialogue();
            dialogue.HandleKeyPressChoice(dialogue.playerChoiceButtonList.FindIndex(b => b.GetComponent<PlayerResponseButtonScript>().linkText.text.EndsWith(answer)));
            Engine.RunFrames(5);
        }
        Assert.True(battle.isDuel);
        CharacterMainScript hero = battle.playerTeamList[0], rival = battle.criminalTeamList.Single(c => c.charContainer.characterName == "Arnan Tate");
        Assert.Equal(new[] { hero, rival }, battle.characterScriptList.Where(c => c.isCombatCapable));

        Game.Talk(battle);
        Game.Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "false");
        Game.RunUntil(() => Game.PlayerCanAct(battle));
        Game.Click("UIManager", "UIManagerScript.TestReduceEnemyHealthToOne");
        Game.Fight(battle, true, () => !battle.isDuel, 20);
        Assert.False(battle.isDuel);
        Assert.False(rival.isCombatCapable);
        Assert.Empty(hero.adjacentEnemiesList);
        Assert.False(hero.characterMovementScript.animator.GetBool("hasAdjacentMeleeOpponent"));   // no longer squared up to Tate
        Assert.All(battle.playerTeamList, c => Assert.True(c.isCombatCapable));
        Assert.All(battle.criminalTeamList.Where(c => c != rival), c => Assert.True(c.isCombatCapable && c.charContainer.hasRonin));
    }
}
