// The battle jobs (jobs.md §3 E), from the prologue battle that the prologue cutscene hands over to. The
// player's orders go through the game's own input methods: a tile is ordered as MouseTrackerScript reports
// the mouse over it and two right clicks (select, confirm) to BattleControlScript.ReportPlayerInput.
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static bool PlayerCanAct(BattleControlScript battle)
    {
        return battle.isPlayerTurn && battle.userGameInputAccepted;
    }

    static void RunUntil(System.Func<bool> done, int frames = 2000)
    {
        for (int i = 0; i < frames && !done(); i++) Engine.RunFrames(1);
    }

    static void Order(BattleControlScript battle, Vector2 tile)
    {
        battle.ReportPlayerInput(tile, false, true, true, false);
        Engine.RunFrames(2);
        battle.ReportPlayerInput(tile, true, false, true, false);
        Engine.RunFrames(2);
        battle.ReportPlayerInput(tile, true, false, true, false);
        Engine.RunFrames(2);
        RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
    }

    // The end turn button: the enemy's turns run until the player's next character can act.
    static void EndTurn(BattleControlScript battle)
    {
        RunUntil(() => battle.canEndTurn, 200);
        battle.uiManagerScript.HandleEndTurnButtonPress();
        RunUntil(() => !battle.isPlayerTurn || !battle.isInCombat, 100);
        RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
    }

    // Reads a dialogue to its end, taking the given response at each choice (F1 is the first).
    static void Talk(BattleControlScript battle, int choice = 0)
    {
        DialogueManager dialogue = battle.dialogueManager;
        RunUntil(() => battle.isInDialogue, 200);
        for (int i = 0; i < 50 && battle.isInDialogue; i++)
        {
            if (dialogue.currentDialogueNode.isPlayerChoiceNode) dialogue.HandleKeyPressChoice(choice);
            else dialogue.AdvanceDialogue();
            Engine.RunFrames(5);
        }
    }

    // After the opening dialogue: no tactical repositioning, the first turn begins.
    static void BeginCombat(BattleControlScript battle)
    {
        Talk(battle);
        Game.Click("TacticalRepositionManager", "TacticalRepositionManager.HandleTacticalRepositionChoice", "false");
        RunUntil(() => PlayerCanAct(battle));
    }

    // The player's turns: each character goes for the nearest enemy (moving in, then attacking) and ends
    // the turn when an order no longer spends AP, until the enemy is down.
    static void Fight(BattleControlScript battle, int turns = 30)
    {
        for (int turn = 0; turn < turns && battle.isInCombat; turn++)
        {
            RunUntil(() => PlayerCanAct(battle) || !battle.isInCombat);
            if (!battle.isInCombat) break;
            CharacterMainScript fighter = battle.currentCharacterScript;
            CharacterMainScript target = battle.criminalTeamList.Where(c => c.isCombatCapable)
                .OrderBy(c => Mathf.Abs(c.currentTilePosition.x - fighter.currentTilePosition.x) + Mathf.Abs(c.currentTilePosition.y - fighter.currentTilePosition.y)).First();
            int ap = fighter.charContainer.actionPointsCurrent;
            Order(battle, target.currentTilePosition);
            if (battle.isInCombat && PlayerCanAct(battle) && fighter.charContainer.actionPointsCurrent == ap) EndTurn(battle);
        }
    }

    [Fact]
    public void ThePrologueFightIsWonTurnByTurnAgainstTheEnemysMoves()
    {
        BattleControlScript battle = Game.Prologue();
        BeginCombat(battle);
        CharacterMainScript hero = battle.playerTeamList.Single();
        Assert.Equal(hero, battle.currentCharacterScript);
        Assert.Equal(2, battle.criminalTeamList.Count);
        Vector2 start = hero.currentTilePosition;
        int ap = hero.charContainer.actionPointsCurrent;

        // a move of four tiles along the diagonal costs AP and leaves the start tile free
        Vector2 destination = start + new Vector2(4, -4);
        Order(battle, destination);
        Assert.Equal(destination, hero.currentTilePosition);
        Assert.True(hero.charContainer.actionPointsCurrent < ap);
        Assert.False(battle.mapDataScript.tileDataArray[(int)start.x, (int)start.y].isOccupied);
        Assert.Equal(hero, battle.mapDataScript.tileDataArray[(int)destination.x, (int)destination.y].occupantScript);

        // the end of the turn hands over to the enemy, who comes closer
        Vector2[] enemyTiles = battle.criminalTeamList.Select(c => c.currentTilePosition).ToArray();
        EndTurn(battle);
        Assert.Equal(hero, battle.currentCharacterScript);
        Assert.NotEqual(enemyTiles, battle.criminalTeamList.Select(c => c.currentTilePosition).ToArray());

        Fight(battle);
        Assert.All(battle.criminalTeamList, c => Assert.False(c.isCombatCapable));
        Assert.All(battle.criminalTeamList, c => Assert.True(c.charContainer.hitPointsCurrent <= 0));
        Assert.True(hero.isCombatCapable);
        Assert.True(battle.uiManagerScript.victoryDefeatConditionManager.levelWon);
        Engine.RunFrames(30);
        Assert.Contains("victoryOutcomeText: Victory!", Program.Show("VictoryDefeatConditionManager"));
    }
}
