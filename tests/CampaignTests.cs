using System.Linq;
using UnityEngine;
using Xunit;

public class CampaignTests
{
    // A new campaign through the host's registration, on the difficulty and length the player picks on the main menu's
    // difficulty panel: the city map, the gangs with their leaders and rackets, and the shop are ready.
    [Fact]
    public void NewCampaignMakesTheCityGangsAndShopOnTheChosenDifficultyAndLength()
    {
        GameDataScript game = Game.NewCampaign(() =>
        {
            // The arguments are the difficulty and length indexes the player picks, 2 and 1,
            // matching the asserts below.
            Game.Click("MainMenuUI", "MainMenuUIScript.ShowDifficultyInfoOnMouseOver", "2");
            Game.Click("MainMenuUI", "MainMenuUIScript.SetDifficultyLevel", "2");
            Game.Click("MainMenuUI", "MainMenuUIScript.ShowCampaignLengthSummary", "1");
            Game.Click("MainMenuUI", "MainMenuUIScript.SetCampaignLength", "1");
            Assert.Contains(Program.Show("MainMenuUI"), s => s.StartsWith("difficultySummaryText: For players who enjoy combat") && s.Contains("12 stronger lieutenants"));
            // each harder level shows one "+" less starting cash
            MainMenuUIScript menu = Engine.FindAny("MainMenuUI").GetComponent<MainMenuUIScript>();
            // Levels 0 to 3 show 4 - level pluses: level 0 shows "++++", level 3 shows "+".
            for (int level = 0; level < 4; level++)
            {
                Game.Click("MainMenuUI", "MainMenuUIScript.ShowDifficultyInfoOnMouseOver", level.ToString());
                Assert.StartsWith("<color=#31c9fbff>Starting Cash " + new string('+', 4 - level) + "<", menu.difficultyModifiersText.text);
            }
        });
        Assert.Equal(2, DifficultyManager.gameDifficulty);
        Assert.Equal(1, DifficultyManager.campaignLength);
        Assert.Equal(600, game.cash);

        CityMapTileScript[] tiles = game.cityMapDataScript.tileDataArray.Cast<CityMapTileScript>().ToArray();
        Assert.All(tiles, Assert.NotNull);
        Assert.Equal(3, game.gangDataScript.gangList.Count);
        // Tiles below NoCriminalActivity belong to a gang. Each belongs to one, so the sum over
        // gangs equals their count.
        Assert.Equal(tiles.Count(t => t.occupyingGang < (int)Enums.cityTileOccupier.NoCriminalActivity), game.gangDataScript.gangList.Sum(g => g.gangTiles.Count));
        foreach (Gang gang in game.gangDataScript.gangList)
        {
            Assert.Equal(5, gang.gangLeaderList.Count);   // the extended campaign: a boss and four lieutenants
            Assert.NotEmpty(gang.gangTiles);
            Assert.NotEmpty(gang.gangRackets);
            Assert.All(gang.gangTiles, t => Assert.Equal(gang.gangId, t.occupyingGang));
            Assert.All(gang.gangRackets, r => Assert.Equal(gang.gangId, r.racketOwner));
        }
        // the shop is ready; its first stock comes when time first passes (minutesUntilShopRegenerates is 0)
        Assert.Equal(5, game.shopInventoryAll.Count);
        // The character screen starts on the protagonist, the first ally.
        Assert.Equal(game.allAlliesContainerList[0], game.uiManagerScript.thisCharacterContainer);
    }
}
