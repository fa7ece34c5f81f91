// The home base's jobs (HomeScene's panels and the city map), from a new campaign played to HomeScene (Game.Home, Game.City).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds its own game with Game.Home() or Game.City() and then presses UI buttons
/// through Game.Click. Each click names the object that owns the button, a "Type.Method" string
/// and, when the method needs one, its argument as a string. The test then checks GameDataScript
/// fields, UI text components, or the "element: text" lines that Program.Show returns for a named
/// object.
/// </summary>
public class HomeTests
{
    /// <summary>
    /// Keeps only the NotificationManager lines that come from its notificationText element. Each
    /// kept line reads "notificationText: message", so a test can look for a whole notice with
    /// Assert.Contains.
    /// </summary>
    static string[] Notices()
    {
        return Program.Show("NotificationManager").Where(line => line.StartsWith("notificationText")).ToArray();
    }

    /// <summary>
    /// The true argument makes GetComponentsInChildren include inactive children, so hidden slots
    /// and panels are returned too. Results come in hierarchy order, which the callers rely on when
    /// they take [0], First or Single. Counts taken with this helper include components on objects
    /// that are switched off.
    /// </summary>
    static T[] Shown<T>(string parent) where T : Component
    {
        return Engine.FindAny(parent).GetComponentsInChildren<T>(true);
    }

    static List<string> Items(List<List<Item>> inventory)
    {
        return inventory.SelectMany(list => list).Select(item => item.name + " x" + item.numberOfItems).ToList();
    }

    // The workshop paid for on the facility screen (panel 4) and built by Edgar (contractor 4, who joins first) in
    // the 12 hours the player rests.
    static void Workshop(GameDataScript game)
    {
        // The ally has to join first, because the builder panel picks its builder from the allies
        // list.
        game.AddContractorToAllAlliesList(4);
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "4");
        Game.Click("FacilityManager", "FacilityManager.SetFacilityToDisplay", "0");
        Game.Click("FacilityManager", "FacilityManager.HandleUpgradeFacilityButtonPress");
        // The builder request opens a SelectFacilityBuilderPanel. Single() on the next line fails
        // unless exactly one candidate panel exists.
        Game.Click("facilityBuilderPanel0", "FacilityBuilderAllyPanel.HandleRequestForFacilityBuilder");
        Shown<SelectFacilityBuilderPanel>("FacilityManager").Single().SetAllyAsFacilityBuilder();
        // Twelve hours is the build time the facility screen reports with this builder, so the
        // workshop stands at level 1 after the rest.
        Game.Rest(game, 12);
    }

    [Fact]
    public void LevelUpPointsAreSpentAndCommitted()
    {
        GameDataScript game = Game.Home();
        CharacterContainer hero = game.allAlliesContainerList[0];
        // Each call grants one level's points, so three calls take the hero from level 1 to level
        // 4.
        for (int i = 0; i < 3; i++) game.LevelUpCharacter(hero);   // levels 2-4, as skill gains in battle bring them
        Assert.Equal((1, 4, 1), (hero.availableStatPoints, hero.availableSkillPoints, hero.availablePerkPoints));
        // Both starting values are recorded so the checks below test a gain of exactly one rather
        // than a fixed number.
        int prowess = hero.charStatsList[1].baseStatValue, crafting = hero.charSkillList[4].gainedSkillValue;

        // Increase, decrease, increase leaves one stat point pending on stat 1. That is why only
        // +1 is expected after the commit.
        Game.Click("UIManager", "UIManagerScript.IncreaseStat", "1");
        Game.Click("UIManager", "UIManagerScript.DecreaseStat", "1");   // taken back before it is committed
        Game.Click("UIManager", "UIManagerScript.IncreaseStat", "1");
        Game.Click("UIManager", "UIManagerScript.IncreaseGainedSkill", "4");
        // Panel 9 is the perk screen, as the next test shows. Switching away from the character
        // screen commits the pending stat and skill changes.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "9");   // leaving the screen commits them
        // This decrease comes after the commit, so it must not undo anything: stat 1 still shows
        // the +1 below.
        Game.Click("UIManager", "UIManagerScript.DecreaseStat", "1");
        Assert.Equal(prowess + 1, hero.charStatsList[1].baseStatValue);
        Assert.Equal(crafting + 1, hero.charSkillList[4].gainedSkillValue);
        // One stat point and one skill point were spent from (1, 4), which leaves (0, 3).
        Assert.Equal((0, 3), (hero.availableStatPoints, hero.availableSkillPoints));

        int perk = game.uiManagerScript.selectedPerkNumber;   // the perk screen shows the first available perk
        // The hero's single perk point buys the selected perk, so the counter text drops to 0.
        Game.Click("UIManager", "UIManagerScript.AddPerkToCharacter");
        Assert.True(hero.charPerkList[perk]);
        Assert.Equal("PERK POINTS: 0", game.uiManagerScript.perkScreenAvailablePerkPointsText.text);

        game.AddContractorToAllAlliesList(4);   // Edgar joins: the character screen offers his switch button
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "0");
        // Switcher button 4 belongs to contractor 4. He is the second ally to join, so he sits at
        // index 1 of allAlliesContainerList.
        Game.Click("charScreenSwitcherButton4", "AllySwitcherButton.HandleCharacterButtonPress");
        Assert.Equal(game.allAlliesContainerList[1], game.uiManagerScript.thisCharacterContainer);
    }

    [Fact]
    public void ThePerkScreenSwitchesToAnAllyWithNoPerkAvailable()
    {
        GameDataScript game = Game.Home();
        // The contractor is appended after the hero, which puts her at index 1.
        game.AddContractorToAllAlliesList(1);   // De Soto joins, with no perk available to her yet
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "9");
        // From the hero at index 0, switching to the next character lands on index 1. The points
        // text is then compared with her own count rather than a fixed number.
        Game.Click("UIManager", "UIManagerScript.SwitchToNextCharacter");
        Assert.Equal(game.allAlliesContainerList[1], game.uiManagerScript.thisCharacterContainer);
        Assert.Equal("PERK POINTS: " + game.allAlliesContainerList[1].availablePerkPoints, game.uiManagerScript.perkScreenAvailablePerkPointsText.text);
    }

    [Fact]
    public void InventoryMovesBetweenBackpackAndHomeStore()
    {
        GameDataScript game = Game.Home();
        CharacterContainer hero = game.allAlliesContainerList[0];
        // Panel 1 is the inventory screen. The equipped slots and the home store display are read
        // from it below.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "1");
        // The weight text is kept so the test can check it changes once the backpack is emptied.
        string loaded = game.uiManagerScript.weightAmountText.text;
        List<string> carried = Items(hero.charInventoryList);
        Assert.Contains("Trauma Kit MK I x3", carried);
        // The "4" argument selects tooltip panel 4, the one the shop test later checks is active.
        Game.Click("Eurocorp Hades", "ItemDynamicTooltipScript.StartTooltipCountdown", "4");   // the mouse rests on the pistol
        // Twenty frames let the tooltip countdown run out before its text is read.
        Engine.RunFrames(20);
        Assert.Contains("standardItemText0: 10.4 Damage", Program.Show("TooltipManagerScript"));
        // The mouse leaves the pistol before hovering the trauma kit. The check below then
        // confirms that the pistol's range line does not remain in the kit's tooltip.
        Game.Click("Eurocorp Hades", "ItemDynamicTooltipScript.HandleMouseOffTooltip", "4");
        Game.Click("Trauma Kit MK I", "ItemDynamicTooltipScript.StartTooltipCountdown", "4");   // then on a trauma kit, which hides the pistol's lines
        Engine.RunFrames(20);
        Assert.DoesNotContain("standardItemText1: 1-9m (tiles) Effective Range", Program.Show("TooltipManagerScript"));

        // Moves every backpack stack into the home store, inventory 0. The equality check after it
        // also shows the store held nothing before.
        Game.Click("UIManager", "UIManagerScript.TransferAllItemsFromPersonalInventory");
        Assert.Empty(Items(hero.charInventoryList));
        // Both sides are sorted because the store may list the stacks in a different order from
        // the backpack.
        Assert.Equal(carried.OrderBy(s => s), Items(game.GetInventory(0)).OrderBy(s => s));
        Assert.NotEqual(loaded, game.uiManagerScript.weightAmountText.text);

        // a click on a stack in the home store takes one item back into the backpack
        Shown<ItemDisplayObjectScript>("homeInventoryDisplayScript").First(d => d.thisItem.name == "Trauma Kit MK I").HandleClickOnDisplayObject();
        // One click moves a single item from the stack, so x3 in the store becomes x1 in the
        // backpack and x2 in the store.
        Assert.Equal(new[] { "Trauma Kit MK I x1" }, Items(hero.charInventoryList));
        Assert.Contains("Trauma Kit MK I x2", Items(game.GetInventory(0)));

        // Each toggle flips one setting. One press each switches the default weapon to unarmed and
        // the default to lethal.
        Game.Click("UIManager", "UIManagerScript.ToggleDefaultWeapon");
        Game.Click("UIManager", "UIManagerScript.ToggleDefaultLethality");
        Assert.Equal("Default: Unarmed", game.uiManagerScript.defaultWeaponText.text);
        Assert.True(game.defaultToMeleeList[6] && game.defaultToLethal[6]);   // the protagonist's place in the lists
    }

    [Fact]
    public void DraggingAWeaponUnequipsAndEquipsIt()
    {
        GameDataScript game = Game.Home();
        CharacterContainer hero = game.allAlliesContainerList[0];
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "1");
        // Index 1 of the selected items is the item shown in equippedSlot1, as the slot check
        // below confirms.
        Item pistol = hero.charSelectedItemsList[1];
        // Program.Run takes a console-style command. The item name is quoted because it contains
        // spaces.
        Program.Run("drag \"" + pistol.name + "\" homeInventoryDisplayScript");
        Assert.DoesNotContain(pistol, hero.charSelectedItemsList);
        Assert.Contains(pistol, game.GetInventory(0).SelectMany(list => list));
        // With the weapon gone, the slot shows an "Unarmed" item instead of being left empty.
        Assert.Equal("Unarmed", Shown<ItemDisplayObjectScript>("equippedSlot1").Single().thisItem.name);   // the slot falls back to fists

        // Dragging the pistol back onto the slot equips it again and takes it out of the home
        // store.
        Program.Run("drag \"" + pistol.name + "\" equippedSlot1");
        Assert.Contains(pistol, hero.charSelectedItemsList);
        Assert.DoesNotContain(pistol, game.GetInventory(0).SelectMany(list => list));
    }

    [Fact]
    public void ShopBuysAtTheBuyPriceAndPaysTheSaleValue()
    {
        GameDataScript game = Game.Home();
        ShoppingCartScript cart = game.uiManagerScript.shoppingCartScript;
        // Panel 5 is the shop screen.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "5");
        Game.Click("Weapon Parts", "ItemDynamicTooltipScript.HandleMouseOffTooltip", "4");   // no item tooltip shown, then the
        Game.Click("Weapon Parts", "ItemDynamicTooltipScript.StartTooltipCountdown", "4");   // mouse rests on a component
        Engine.RunFrames(20);
        // The countdown started with "4" opens tooltip panel 4, the item tooltip.
        Assert.True(game.uiManagerScript.tooltipManagerScript.tooltipPanelList[4].activeSelf);
        Assert.Contains("itemTypeText: Component", Program.Show("TooltipManagerScript"));
        // The first display object in the shop's stock area. A single click puts one of that item
        // into the cart.
        ItemDisplayObjectScript onSale = Shown<ItemDisplayObjectScript>("shopMainAreaDisplayScript")[0];
        Item bought = onSale.thisItem;
        onSale.HandleClickOnDisplayObject();
        // The buy price is the base cost times the buy multiplier, cut down to a whole number by
        // the int cast. For example, a base cost of 99 with a multiplier of 1.25 gives 123.75,
        // which becomes 123. The cart's order text must show exactly "€123".
        int cash = game.cash, price = (int)(bought.baseCost * game.buyValueMultiplier);
        Assert.Equal("€" + price, cart.orderValueText.text);

        // Completing the order takes the price from cash and puts the item into the home store as
        // one stack.
        Game.Click("ShoppingCartScript", "ShoppingCartScript.CompleteOrder");
        Assert.Equal(cash - price, game.cash);
        Assert.Equal(new[] { bought.name + " x1" }, Items(game.GetInventory(0)));
        // Equality with the price shows the shop-level counter started at zero and grows by what
        // the player spends.
        Assert.Equal(price, game.cashTowardsNextShopLevel);

        // In sell mode, the same transfer button moves the home store's stock into the cart. The
        // value then uses the sell multiplier with the same truncation.
        Game.Click("UIManager", "UIManagerScript.SwitchShopBetweenBuyAndSell");
        Game.Click("UIManager", "UIManagerScript.TransferAllItemsFromHomeToShop");
        int value = (int)(bought.baseCost * game.sellValueMultiplier);
        Assert.Equal("€" + value, cart.orderValueText.text);
        Game.Click("ShoppingCartScript", "ShoppingCartScript.CompleteOrder");
        // The net cash change is the sale value minus the purchase price. The home store is empty
        // again afterwards.
        Assert.Equal(cash - price + value, game.cash);
        Assert.Empty(Items(game.GetInventory(0)));
    }

    [Fact]
    public void AnOrderBeyondTheCashIsRefused()
    {
        GameDataScript game = Game.Home();
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "5");
        // In buy mode this button fills the cart from the shop's stock.
        Game.Click("UIManager", "UIManagerScript.TransferAllItemsFromHomeToShop");   // the whole stock into the cart
        ShoppingCartScript cart = game.uiManagerScript.shoppingCartScript;
        int cash = game.cash;
        // A cart costing more than the player has shows its value in red.
        Assert.True(cart.orderCost > cash);
        Assert.StartsWith("<color=Red>", cart.orderValueText.text);

        // The refused order changes nothing: cash stays the same, nothing reaches home, the cart
        // keeps its goods, and a notice explains why.
        Game.Click("ShoppingCartScript", "ShoppingCartScript.CompleteOrder");
        Assert.Equal(cash, game.cash);
        Assert.Empty(Items(game.GetInventory(0)));
        // The cart is a sub-inventory of the shoppingCartInventory type. Index 0 is the one this
        // shop uses.
        Assert.NotEmpty(game.GetSubInventory((int)Enums.inventoryMainTypeEnum.shoppingCartInventory, 0));
        Assert.Contains("notificationText: Not enough cash to complete the order.", Notices());
    }

    [Fact]
    public void CraftingNeedsItsComponentsAndUsesThemUp()
    {
        GameDataScript game = Game.Home();
        Workshop(game);   // Edgar (crafting 31) builds it
        // Panel 2 is the crafting screen. Its recipe list only means something once the workshop
        // from the helper is built.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "2");
        CraftAndRepairManager crafting = game.uiManagerScript.craftAndRepairManager;
        ReceipeDisplayButtonScript armour = Shown<ReceipeDisplayButtonScript>("CraftAndRepairManager").First(r => r.thisReceipe.craftedItemName == "Personal Armour MK I");
        // The clock is read first to show that a refused craft costs no time and a successful one
        // does.
        int minutes = game.timeManagerScript.currentDayMinutes;
        // Without the components the recipe shows no craft button. CraftItem is pressed anyway,
        // and it must neither produce an item nor advance the clock.
        armour.SetActiveReceipe();
        Assert.False(crafting.craftButton.activeSelf);
        Game.Click("CraftAndRepairManager", "CraftAndRepairManager.CraftItem");
        Assert.Empty(Items(game.GetInventory(0)));
        Assert.Equal(minutes, game.timeManagerScript.currentDayMinutes);

        // Each pair is an item id and a stack size, copied from the item database into the home
        // store.
        foreach ((int id, int count) in new[] { (56, 2), (116, 4), (126, 4) })   // components brought home as loot
            game.AddItemToCorrectInventory(game.itemDataBase.CopyAndReturnItem(id, count), 0);
        armour.SetActiveReceipe();
        Assert.True(crafting.craftButton.activeSelf);
        Game.Click("CraftAndRepairManager", "CraftAndRepairManager.CraftItem");
        Assert.Contains("Personal Armour MK I x1", Items(game.GetInventory(0)));
        // All three component types are used up completely, so this recipe needs every item just
        // added.
        Assert.All(new[] { 56, 116, 126 }, id => Assert.Equal(0, game.GetNumberOfItemTypeInInventory(0, id)));
        Assert.Equal("Item Crafted!", crafting.craftSuccessText.text);
        Assert.NotEqual(minutes, game.timeManagerScript.currentDayMinutes);
        // The "false" argument switches the list to recipes that cannot be crafted yet. Every
        // button component under the manager, including inactive ones, must then match that list's
        // length.
        Game.Click("CraftAndRepairManager", "CraftAndRepairManager.SwitchReceipeAvailabilityType", "false");   // hot-loaded rounds among them
        Assert.Equal(game.unavailableCraftingReceipes.Count, Shown<ReceipeDisplayButtonScript>("CraftAndRepairManager").Length);
    }

    [Fact]
    public void WeaponUpgradeUsesWeaponParts()
    {
        GameDataScript game = Game.Home();
        Workshop(game);
        // Five weapon parts, item 6, go into the home store. The upgrade's cost is drawn from
        // there.
        game.AddItemToCorrectInventory(game.itemDataBase.CopyAndReturnItem(6, 5), 0);   // weapon parts
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "1");
        ItemDisplayObjectScript pistol = Engine.FindAny("equippedSlot1").GetComponentInChildren<ItemDisplayObjectScript>();
        // Sends the item in the first equipped slot, the pistol, to the upgrade screen.
        pistol.PassItemForUpgrade();
        // Entry 0 of the upgrade components is the damage line. Its first button buys the next
        // level.
        WeaponUpgradeUIComponent damage = game.uiManagerScript.craftAndRepairManager.weaponUpgradeUIComponentList[0];
        WeaponUpgradeButtonScript nextLevel = damage.GetComponentsInChildren<WeaponUpgradeButtonScript>(true)[0];
        nextLevel.ShowUpgradeResultTooltip();   // the mouse over the button
        // The tooltip shows the current value and the value after the upgrade. The current value,
        // 10.4, matches the pistol's damage line in the inventory tooltip.
        Assert.Equal("10.4 > 11.3", damage.weaponUpgradeTooltip.text);
        nextLevel.AttemptToPurchaseUpgrade();
        Assert.Equal(1, pistol.thisItem.weaponUpgrades[0]);
        // Buying the level records upgrade level 1 in weaponUpgrades[0] and spends one part, so 5
        // becomes 4.
        Assert.Equal(4, game.GetNumberOfItemTypeInInventory(0, 6));
    }

    [Fact]
    public void RepairRestoresEquippedItems()
    {
        GameDataScript game = Game.Home();
        Item weapon = game.allAlliesContainerList[0].charSelectedItemsList[1];
        // A condition of 0 makes the equipped slot show a "Broken" damage overlay.
        weapon.itemCondition = 0;   // worn out in battle
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "1");
        Assert.Contains("damageOverlayText: Broken", Program.Show("equippedSlot1"));
        int minutes = game.timeManagerScript.currentDayMinutes;
        // Repair brings every equipped item back to its maximum condition. The overlay line
        // disappears and the clock moves on.
        Game.Click("UIManager", "UIManagerScript.RepairAllCharactersEquippedItems");
        Assert.Equal(weapon.itemMaxCondition, weapon.itemCondition);
        Assert.DoesNotContain(Program.Show("equippedSlot1"), line => line.StartsWith("damageOverlayText"));
        Assert.NotEqual(minutes, game.timeManagerScript.currentDayMinutes);
    }

    [Fact]
    public void WorkshopIsPaidForAndBuiltFasterWithABuilder()
    {
        GameDataScript game = Game.Home();
        game.AddContractorToAllAlliesList(4);
        CharacterContainer edgar = game.allAlliesContainerList[1];
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "4");
        Game.Click("FacilityManager", "FacilityManager.SetFacilityToDisplay", "0");
        // The facility screen shows the level 1 cost of facility 0 before anything is paid.
        Assert.Equal("Cost €600", game.uiManagerScript.facilityManager.selectedFacilityUpgradeCostText.text);
        int cash = game.cash;
        // The cost is paid when the upgrade is pressed, not when the build finishes, and the
        // button text changes to "BUILDING".
        Game.Click("FacilityManager", "FacilityManager.HandleUpgradeFacilityButtonPress");
        Assert.Equal(cash - 600, game.cash);
        Assert.Equal("BUILDING", game.uiManagerScript.facilityManager.upgradeButtonText.text);

        Game.Click("facilityBuilderPanel0", "FacilityBuilderAllyPanel.HandleRequestForFacilityBuilder");
        // Choosing the builder takes them off combat duty while the build runs. The build time
        // shown with this builder is twelve hours.
        Shown<SelectFacilityBuilderPanel>("FacilityManager").Single().SetAllyAsFacilityBuilder();
        Assert.False(edgar.isAvailableForCombatMissions);
        Assert.Equal("COMPLETED IN 12 HOURS 0 MINUTES", game.uiManagerScript.facilityManager.facilityBuildTimeText.text);

        // Once twelve hours of rest pass, facility 0 reaches level 1, the builder is free again,
        // and a notice announces the build.
        Game.Rest(game, 12);
        Assert.Equal(1, game.facilityDataScript.facilityLevels[0]);
        Assert.True(edgar.isAvailableForCombatMissions);
        Assert.Contains("notificationText: The Workshop has been built.", Notices());

        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "4");
        // The press is refused: cash stays where it was after the first payment and no build entry
        // is added.
        Game.Click("FacilityManager", "FacilityManager.HandleUpgradeFacilityButtonPress");   // level 2 costs 1200
        Assert.Equal(cash - 600, game.cash);
        Assert.Empty(game.facilityDataScript.facilityBuildData);
    }

    [Fact]
    public void RestingThroughMidnightRunsTheEndOfDay()
    {
        GameDataScript game = Game.Home();
        // A new campaign starts at 20:15 with no gang income for the day yet.
        Assert.Equal("20:15", game.uiManagerScript.timeDisplayText.text);
        Assert.All(game.gangDataScript.gangList, gang => Assert.Equal(0, gang.incomeToday));
        int restockIn = game.minutesUntilShopRegenerates;
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "7");
        // Eight hours from 20:15 passes midnight and ends at 04:15. That crossing counts one day
        // played and pays each gang the day's income.
        Game.Rest(game, 8);
        Assert.Equal("04:15", game.uiManagerScript.timeDisplayText.text);
        Assert.Equal(1, game.timeManagerScript.numberOfDaysPlayed);
        Assert.All(game.gangDataScript.gangList, gang => Assert.True(gang.incomeToday > 0));   // the day's takings
        // The shop restock timer counts down by the 480 minutes rested.
        Assert.Equal(restockIn - 8 * 60, game.minutesUntilShopRegenerates);
    }

    [Fact]
    public void DocTreatsForCashAndSelfTreatmentUsesSupplies()
    {
        GameDataScript game = Game.Home();
        CharacterContainer hero = game.allAlliesContainerList[0];
        // Adds one injury to the hero's list. The injury screen then shows a single injury button.
        game.injuryDataScript.AddInjuryToCharacter(hero.charInjuries);   // as a knock-down in battle does
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "8");
        Shown<InjuryDisplayButtonScript>("InjuryUIManager").Single().HandleInjuryButtonClick();
        int cash = game.cash;
        // The doctor costs 200 in cash and removes the injury outright.
        Game.Click("InjuryUIManager", "InjuryUIManager.HandleGetMedicalAssistanceButtonPress");
        Assert.Equal(cash - 200, game.cash);
        Assert.Empty(hero.charInjuries);
        Assert.Equal("INJURY TREATED", game.uiManagerScript.injuryUIManager.outcomeHeaderText.text);
        Assert.Equal("NO INJURIES", game.uiManagerScript.injuryUIManager.injuriesHeader.text);

        game.injuryDataScript.AddInjuryToCharacter(hero.charInjuries);
        // Two medical supplies, item 46, are added to the home store for the self-treatment below.
        game.AddItemToCorrectInventory(game.itemDataBase.CopyAndReturnItem(46, 2), 0);   // medical supplies
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "8");
        Shown<InjuryDisplayButtonScript>("InjuryUIManager").Single().HandleInjuryButtonClick();
        // Self-treatment uses one supply, so 2 becomes 1, and costs no cash. The cash check below
        // still expects only the doctor's 200 to be gone.
        Game.Click("InjuryUIManager", "InjuryUIManager.HandDIYHealthcareButtonPress");
        Assert.Equal(1, game.GetNumberOfItemTypeInInventory(0, 46));
        Assert.Equal("INJURY STABILISED", game.uiManagerScript.injuryUIManager.outcomeHeaderText.text);   // under these dice
        Assert.StartsWith("Not bad. Not bad at all.", game.uiManagerScript.injuryUIManager.outcomeInfoText.text);
        Assert.Empty(hero.charInjuries);
        Assert.Equal(cash - 200, game.cash);
    }

    [Fact]
    public void AssaultTeamTakesAndReleasesAnAlly()
    {
        GameDataScript game = Game.City();
        // In the Game.City campaign, Arcadi is the second ally, at index 1.
        CharacterContainer arcadi = game.allAlliesContainerList[1];
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "10");
        // The team screen shows exactly one contractor panel here, which is Arcadi's.
        ContractorPanelScript panel = Shown<ContractorPanelScript>("UIManager").Single();
        // Each call toggles team membership. Arcadi starts on the team, so the first call removes
        // him from currentLevelAllyList and the second adds him back.
        panel.AddOrRemoveCharactersToCurrentTeam();
        Assert.False(arcadi.isOnCurrentTeam);
        Assert.DoesNotContain(arcadi, game.currentLevelAllyList);
        panel.AddOrRemoveCharactersToCurrentTeam();
        Assert.True(arcadi.isOnCurrentTeam);
        Assert.Contains(arcadi, game.currentLevelAllyList);
        // Pressing the rest button sets the ally to resting.
        panel.HandllePressOnActiveRestButton();
        Assert.True(arcadi.isResting);
    }

    [Fact]
    public void AllyIntelOperationRevealsAGangDistrict()
    {
        GameDataScript game = Game.City();
        CharacterContainer arcadi = game.allAlliesContainerList[1];
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "10");
        // Selecting operative 0 makes operation type button 0 interactable, which the next check
        // confirms.
        Game.Click("operativeButton0", "OperativeButtonScript.HandleButtonPress");
        Assert.True(game.uiManagerScript.allyOperationsManager.operationTypeButtonScriptList[0].thisOperationButton.interactable);
        Game.Click("operationTypeButton0", "OperatiionTypeButtonScript.HandleButtonPress");   // district intel, 12 hours
        Game.Click("operationTargetButton1", "OperationTargetButtonScript.HandleButtonPress");   // on the Church
        // The surveillance levels of gang 1's tiles are copied so the test can check that starting
        // the operation reveals nothing by itself.
        float[] surveillance = game.gangDataScript.gangList[1].gangTiles.Select(tile => tile.surveillanceLevel).ToArray();
        // Starting the operation records one entry in contractorOperations and takes Arcadi off
        // combat duty and out of the current team.
        Game.Click("AllyOperationsManager", "AllyOperationsManager.StartOperation");
        Assert.Single(game.contractorOperations);
        Assert.Equal(surveillance, game.gangDataScript.gangList[1].gangTiles.Select(tile => tile.surveillanceLevel));   // nothing found yet
        Assert.False(arcadi.isAvailableForCombatMissions);
        Assert.DoesNotContain(arcadi, game.currentLevelAllyList);
        Assert.DoesNotContain(game.gangDataScript.gangList[1].gangTiles, tile => tile.isOccupyingGangKnown);

        // Twenty-four hours of rest cover the operation. The entry is cleared, Arcadi is available
        // again, and exactly one gang 1 tile now has its occupying gang known.
        Game.Rest(game, 24);
        Assert.Empty(game.contractorOperations);
        Assert.True(arcadi.isAvailableForCombatMissions);
        CityMapTileScript found = game.gangDataScript.gangList[1].gangTiles.Single(tile => tile.isOccupyingGangKnown);
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "10");
        // The team screen's operations panel reports the find with the discovered tile's name.
        Assert.Contains("panelText: Arcadi has discovered a Churcher presence in district " + found.cityTileName, Program.Show("AllyOperationsManager"));
    }

    [Fact]
    public void GangIntelShowsLeadersAndTheGangsStanding()
    {
        GameDataScript game = Game.Home();
        // Panel 11 is gang intel. The "1" argument selects gang 1.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "11");
        Game.Click("GangIntelManager", "GangIntelManager.HandleGangSelection", "1");
        GangLeaderPanelScript boss = Engine.FindAny("bossPanelScript").GetComponent<GangLeaderPanelScript>();
        // Leader 0 of the gang fills the boss panel. Its name is known but its description is not,
        // so the physical text reads "Unknown".
        GangLeader ceo = game.gangDataScript.gangList[1].gangLeaderList[0];
        Assert.True(ceo.isNameKnown && !ceo.isPhysicalDescriptionKnown);
        Assert.Equal(ceo.leaderName, boss.gangLeaderNameText.text);
        // Trim() drops any padding the rank text carries before it is compared.
        Assert.Equal("CEO", boss.gangLeaderRankText.text.Trim());
        Assert.Equal("Unknown", boss.physicalText.text);

        Game.Click("GangIntelManager", "GangIntelManager.ShowRacketIntel");
        GangIntelManager intel = game.uiManagerScript.gangIntelManager;
        Gang church = game.gangDataScript.gangList[1];
        Assert.Equal(Enums.gangNameStringsPlural[1], intel.gangHeader.text);
        Assert.Equal("Character Level: <color=White>" + church.finalGangCharacterLevel + "</color>", intel.charLevelText.text);
        // The wealth text is expected with nested colour tags exactly as written.
        Assert.Equal("Wealth: <color=White><color=White>Medium</color></color>", intel.disposableIncomeText.text);
    }

    [Fact]
    public void DiaryAndNewspaperShowUnlockedEntries()
    {
        GameDataScript game = Game.Home();
        DiaryNewspaperManager diary = game.uiManagerScript.diaryNewspaperManager;
        // Panel 13 is the diary and newspaper screen. At the start it lists one entry.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "13");
        Assert.Single(Shown<DiaryNewspaperListEntry>("DiaryNewspaperManager"));   // the prologue's entry
        Game.Click("DiaryNewspaperManager", "DiaryNewspaperManager.LoadDiaryEntry", "0");
        // Loading diary entry 0 shows the same text that the database returns for that entry.
        Assert.Equal(game.diaryNewsDatabase.RetrieveDiaryEntry(0), diary.diaryText.text);
        Assert.NotEmpty(diary.diaryText.text);

        Game.Rest(game, 24);
        // After two days of rest, a second list entry is shown.
        Game.Rest(game, 24);   // the second day's paper reports the gangs' infighting
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "13");
        Assert.Equal(2, Shown<DiaryNewspaperListEntry>("DiaryNewspaperManager").Length);
        Game.Click("DiaryNewspaperManager", "DiaryNewspaperManager.LoadNewspaperEntry", "5");
        Assert.Equal("Unholy Gang\nTrinity Infighting?", diary.articleHeaderTextList[0].text);
        // Only the first article body is visible. The second one stays hidden.
        Assert.True(diary.articleBodyTextList[0].gameObject.activeSelf);
        Assert.False(diary.articleBodyTextList[1].gameObject.activeSelf);
    }

    [Fact]
    public void TutorialPagesThroughAndCanBeTurnedOff()
    {
        GameDataScript game = Game.Home();
        TutorialManager tutorial = game.uiManagerScript.tutorialManager;
        // The first visit to the shop opens its tutorial on page 1 of 8. ShowNextTutorialString
        // moves it to page 2.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "5");   // the shop's tutorial
        Assert.True(tutorial.tutorialPanel.activeSelf);
        Assert.Equal("1/8", tutorial.tutorialProgressText.text);
        Game.Click("TutorialManager", "TutorialManager.ShowNextTutorialString");
        Assert.Equal("2/8", tutorial.tutorialProgressText.text);
        Assert.StartsWith("Here, you can buy and sell items.", tutorial.tutorialText.text);

        // Setting the toggle by itself changes nothing. The handler press that follows turns off
        // the shop's tutorial flag.
        tutorial.showTutorialToggle.isOn = true;   // "don't show again"
        Game.Click("TutorialManager", "TutorialManager.HandleDisableEnableIndividualTutorial");
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "0");
        // Leaving to panel 0 and coming back to panel 5 reopens the shop without its tutorial
        // panel.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "5");
        Assert.False(tutorial.tutorialPanel.activeSelf);
        Assert.False(tutorial.showTutorialBoolList[(int)TutorialManager.tutorialEnums.Shop]);

        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "12");   // the help screen
        Game.Click("HelpPanelScript", "HelpPanelScript.EnableHelpPanel", "3");
        List<GameObject> pages = game.uiManagerScript.helpPanelScript.helpPanelList;
        // Enabling help page 3 leaves that page as the only active one in the list.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, pages.Count).Where(i => pages[i].activeSelf));
    }

    [Fact]
    public void CityMapShowsDistrictsAndOverlays()
    {
        GameDataScript game = Game.City();
        // The city UI is switched on. The first district shown is A0, with environment type 4.
        Game.Click("UIManager", "UIManagerScript.SwitchToCityUI");
        CityUIScript city = game.uiManagerScript.cityUIScript;
        Assert.True(game.uiManagerScript.cityUI.gameObject.activeSelf);
        Assert.Equal("DISTRICT: A0 [" + Enums.environmentTypeStrings[4] + "]", city.districtNameText.text);

        // Selecting tile (4, 2) shows "E2". The column index picks the letter (0 is A, so 4 is E)
        // and the row gives the number.
        Program.District(4, 2);
        Assert.Equal("DISTRICT: E2 [" + Enums.environmentTypeStrings[0] + "]", city.districtNameText.text);
        Assert.Equal("<color=cyan>Insufficient intel</color> to determine if a gang occupies this district.", city.districtGangNameText.text);

        CityMapInfoGraphicScript overlays = city.cityMapInfoGraphicScript;
        // Argument 2 is the danger-level overlay. It becomes lastShownInfoGraphic, and every mark
        // is 6 while nothing is known.
        Game.Click("cityMapInfoGraphicScript", "CityMapInfoGraphicScript.HandleInfoGraphicGeneration", "2");   // danger levels
        Assert.Equal(2, overlays.lastShownInfoGraphic);
        Assert.All(overlays.infoGraphicTexturePositions.SelectMany(row => row), mark => Assert.Equal(6, mark));   // nothing known yet
        // Asking again for the overlay already shown turns it off: lastShownInfoGraphic goes back
        // to -1 and the renderer is disabled.
        Game.Click("cityMapInfoGraphicScript", "CityMapInfoGraphicScript.HandleInfoGraphicGeneration", "2");
        Assert.Equal(-1, overlays.lastShownInfoGraphic);
        Assert.False(overlays.allOtherInfoMeshRenderer.enabled);
        // Going back to panel 0 hides the city UI.
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "0");   // back to the base
        Assert.False(game.uiManagerScript.cityUI.gameObject.activeSelf);
    }

    [Fact]
    public void SurveillanceRevealsADistrictsGang()
    {
        GameDataScript game = Game.City();
        Game.Click("UIManager", "UIManagerScript.SwitchToCityUI");
        CityUIScript city = game.uiManagerScript.cityUIScript;
        CityMapTileScript district = game.cityMapDataScript.tileDataArray[4, 2];   // a Mafia district
        Program.District(4, 2);
        // Skill 8 is the hero's surveillance skill. Its progress is checked after the operation.
        Skill surveillance = game.allAlliesContainerList[0].charSkillList[8];
        int minutes = game.timeManagerScript.currentDayMinutes;

        // One surveillance operation takes 90 minutes of game time, raises the district's intel,
        // and trains the skill.
        Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");
        // The third argument compares the level to three decimal places, so float rounding does
        // not fail the check.
        Assert.Equal(4.8f, district.surveillanceLevel, 3);   // 90 minutes x surveillance 24 / 5
        Assert.False(district.isOccupyingGangKnown);   // the Mafia show at 8
        Assert.Equal(minutes + 90, game.timeManagerScript.currentDayMinutes);
        Assert.True(surveillance.skillToNextLevelAmount > 0);

        // A second operation on the same district reveals its gang. The district texts then name
        // the Mafia and show the tile's intel level string.
        Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");
        Assert.True(district.isOccupyingGangKnown);
        Assert.Equal("This district is occupied by the <color=cyan>Mafia</color>", city.districtGangNameText.text);
        Assert.Equal("Intel Level for this district is: <color=cyan>" + district.GetDistrictSurveillanceLevelString() + "</color>", city.districtSurveillanceLevelText.text);
    }

    [Fact]
    public void PatrolMissionAutosavesAndLoadsItsBattle()
    {
        GameDataScript game = Game.City();
        Game.Click("UIManager", "UIManagerScript.SwitchToCityUI");
        CityMapTileScript district = game.cityMapDataScript.tileDataArray[0, 0];   // Survivalists, shown at 4
        // A single operation on tile (0, 0) reveals its gang, which makes the patrol button
        // appear.
        Game.Click("CityUIScript", "CityUIScript.SetupPlayerSurveillanceOperation");
        Assert.True(game.uiManagerScript.cityUIScript.patrolButton.activeSelf);

        // Argument 0 sets up a patrol, mission type 0, on the selected tile against gang 2.
        Game.Click("UIManager", "UIManagerScript.SetupNextMission", "0");
        Assert.Equal(0, game.currentLevelMissionData.missionType);
        Assert.Equal(district.cityTileGridPosition, game.currentLevelMissionData.cityTileGridPos);
        Assert.All(game.currentLevelCriminalContainerList, criminal => Assert.Equal(2, criminal.gangNo));
        // ES2 reads the patrol count written by the autosave that starting the mission makes.
        Assert.Equal(3, ES2.Load<int>("SaveData/Autosave/noPatrols"));   // the last autosave, before the encounter, had 2
        Engine.RunFrames(60);
        // Sixty frames let the battle scene load. Its name must match the mission's
        // ibPrefabLocation.
        Assert.Equal(game.currentLevelMissionData.ibPrefabLocation, Application.loadedLevelName);
    }
}
