using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests
{
    static GameDataScript LogHome()
    {
        var w = new System.IO.StreamWriter("/tmp/home-scratch.log") { AutoFlush = true };
        System.Console.SetOut(w); System.Console.SetError(w);
        GameDataScript game = Game.NewCampaign();
        ES2.Save(true, "Options/playerLog");
        GameOptionsScript.playerLogEnabled = true; Debug.logger.logEnabled = true;
        Game.Click("UIManager", "UIManagerScript.SetMeleeBuild");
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
        return game;
    }

    static void Mark(string m) { System.Console.WriteLine("=== " + m); }

    static void Inv(GameDataScript g, string w) {
        var v = g.allAlliesContainerList[0];
        Mark(w + " home " + string.Join(",", g.GetInventory(0).SelectMany(l => l).Select(x => x.name + "x" + x.numberOfItems))
           + " | personal " + string.Join(",", v.charInventoryList.SelectMany(l => l).Select(x => x.name + "x" + x.numberOfItems))
           + " | selected " + string.Join(",", v.charSelectedItemsList.Select(x => x.name))
           + " | equipment " + string.Join(",", v.charEquipmentList.Select(x => x.name)));
    }
    static void Shop(GameDataScript g, string w) {
        Mark(w + " cash " + g.cash + " shop " + string.Join(",", g.GetInventory(2).SelectMany(l => l).Select(x => x.name + "x" + x.numberOfItems + "$" + x.baseCost))
           + " | cart " + string.Join(",", g.GetInventory(3).SelectMany(l => l).Select(x => x.name + "x" + x.numberOfItems))
           + " | home " + string.Join(",", g.GetInventory(0).SelectMany(l => l).Select(x => x.name + "x" + x.numberOfItems)));
    }
    [Fact]
    public void Scratch()
    {
        GameDataScript game = LogHome();
        var t = game.timeManagerScript;
        Mark("time " + t.currentDayMinutes + " day " + t.numberOfDaysPlayed + " gangs " + string.Join(",", game.gangDataScript.gangList.Select(g => g.currentCash)) + " hp " + game.allAlliesContainerList[0].hitPointsCurrent + "/" + game.allAlliesContainerList[0].hitPointsMax);
        Game.Click("UIManager", "UIManagerScript.ChangeActivePanel", "7");
        foreach (var l in Program.Show("UIManager")) System.Console.WriteLine(l);
        game.uiManagerScript.restSlider.maxValue = 24; game.uiManagerScript.restSlider.value = 8;
        Game.Click("UIManager", "UIManagerScript.UpdateRestTrainDuration");
        Game.Click("UIManager", "UIManagerScript.HandleRestTrainButtonPress");
        Mark("time " + t.currentDayMinutes + " day " + t.numberOfDaysPlayed + " gangs " + string.Join(",", game.gangDataScript.gangList.Select(g => g.currentCash)));
        foreach (var l in Program.Show("UIManager")) System.Console.WriteLine(l);
        foreach (var l in Program.Show("NotificationManager")) System.Console.WriteLine(l);
        var rt = game.uiManagerScript.restDurationText; Mark("rest text '" + rt.text + "' parent " + rt.transform.parent?.name + " name " + rt.name + " time " + game.uiManagerScript.timeDisplayText?.text);
        Mark("uim children " + game.uiManagerScript.transform.childCount + " objs named UIManager: " + Object.FindObjectsOfType<UIManagerScript>().Length);
    }
}
public class Probe { [Fact] public void P() {
  GameDataScript game = Game.Home();
  var all = Object.FindObjectsOfType<Transform>().Where(t => t.name == "UIManager").ToList();
  System.IO.File.WriteAllText("/tmp/probe.txt", string.Join("\n", all.Select(t => t.name + " parent=" + t.parent?.name + " comps=" + string.Join(",", t.GetComponents<Component>().Select(c => c.GetType().Name)))));
} }
