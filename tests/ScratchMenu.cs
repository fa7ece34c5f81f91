using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
public class ScratchMenu
{
    [Fact]
    public void Scratch()
    {
        var w = new StreamWriter("/tmp/menuscratch/log3") { AutoFlush = true };
        System.Console.SetOut(w); System.Console.SetError(w);
        GameDataScript game = Game.Home();
        GameOptionsScript.playerLogEnabled = true; Debug.logger.logEnabled = true;
        ConsoleScript console = Engine.FindAny("ConsoleScript").GetComponent<ConsoleScript>();
        System.Console.WriteLine("=== active " + console.consoleObject.activeSelf);
        Engine.PressKey(KeyCode.Insert); Engine.RunFrames(2);
        System.Console.WriteLine("=== active " + console.consoleObject.activeSelf);
        game.numberOfPatrols = 3;
        Game.Click("UIManager", "UIManagerScript.SwitchToCityUI");
        console.consoleInput.text = "3";
        Game.Click("ConsoleScript", "ConsoleScript.HandleConsoleRequest");
        Engine.RunFrames(100);
        System.Console.WriteLine("=== scene " + Application.loadedLevelName + " " + game.currentLevelMissionData.ibPrefabLocation);
    }
}
