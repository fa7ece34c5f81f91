using System.Linq;
using Xunit;

public class CampaignTests
{
    [Fact]
    public void NewCampaignMakesTheCityGangsAndShop()
    {
        GameDataScript game = Game.NewCampaign();

        CityMapDataScript map = game.cityMapDataScript;
        Assert.Equal(map.mapWidth, map.tileDataArray.GetLength(0));
        Assert.Equal(map.mapHeight, map.tileDataArray.GetLength(1));
        Assert.Equal(3, game.gangDataScript.gangList.Count);
        foreach (Gang gang in game.gangDataScript.gangList)
        {
            Assert.NotEmpty(gang.gangTiles);
            Assert.NotEmpty(gang.gangLeaderList);
            Assert.NotEmpty(gang.gangRackets);
            Assert.All(gang.gangTiles, t => Assert.Equal(gang.gangId, t.occupyingGang));
            Assert.All(gang.gangRackets, r => Assert.Equal(gang.gangId, r.racketOwner));
        }
        // the shop is ready; its first stock comes when time first passes (minutesUntilShopRegenerates is 0)
        Assert.Equal(5, game.shopInventoryAll.Count);
        Assert.NotEmpty(game.shopItemManagerScript.firearmsGeneratedPerRefreshByShopLevel);
        Assert.Equal(0, game.minutesUntilShopRegenerates);
        Assert.Equal(game.allAlliesContainerList[0], game.uiManagerScript.thisCharacterContainer);
    }
}
