// The start: loads the first scene as Unity would, runs frames, and plays the player's part from
// standard input: key NAME, click OBJECT COMPONENT.METHOD [ARG], type OBJECT TEXT, drag ITEM TARGET, tile X Y,
// district X Y, frames N, show OBJECT, quit. OBJECT is a name, or NAME#N for the Nth object of that name (from 1);
// a name or an argument with spaces goes in double quotes.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(Scenes.firstScene);
        Engine.RunFrames(Scenes.startFrames);
        string scene = Application.loadedLevelName;
        Console.WriteLine("> scene " + scene);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("> " + e.GetBaseException().Message); }
            if (Application.loadedLevelName != scene) Console.WriteLine("> scene " + (scene = Application.loadedLevelName));
        }
    }

    public static void Run(string line)
    {
        MatchCollection matches = Regex.Matches(line, "\"[^\"]*\"|\\S+");
        string[] words = matches.Select(m => m.Value.Trim('"')).ToArray();
        if (words.Length == 0) return;
        Console.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                Engine.RunFrames(2);
                break;
            case "click":
                Click(words[1], words[2], words.Length > 3 ? words[3] : null);
                Engine.RunFrames(1);
                break;
            case "type":
                Find(words[1]).GetComponentInChildren<InputField>(true).text = line.Substring(matches[1].Index + matches[1].Length).Trim();
                Engine.RunFrames(1);
                break;
            case "drag":
                Drag(words[1], words[2]);
                break;
            case "tile":
                Tile(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "district":
                District(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "frames":
                Engine.RunFrames(int.Parse(words[1]));
                break;
            case "show":
                foreach (string shown in Show(words[1])) Console.WriteLine(shown);
                break;
            default:
                Console.WriteLine("> commands: key NAME, click OBJECT COMPONENT.METHOD [ARG], type OBJECT TEXT, drag ITEM TARGET, tile X Y, district X Y, frames N, show OBJECT, quit");
                break;
        }
    }

    // What a button wired to COMPONENT.METHOD on OBJECT does when it is clicked.
    public static object Click(string objectName, string target, string arg)
    {
        GameObject go = Find(objectName);
        string[] parts = target.Split('.');
        Component component = go.GetComponent(parts[0]);
        if (component == null) throw new Exception("no " + parts[0] + " on " + objectName);
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
            .First(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        object[] args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType) };
        return method.Invoke(component, args);
    }

    // The player's drag of an item onto an inventory or a slot, as the event system delivers it: begin on the item's
    // DragHandler, drop on the target's drop handler, end on the item.
    public static void Drag(string itemName, string targetName)
    {
        DragHandler item = Find(itemName).GetComponent<DragHandler>();
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        item.OnBeginDrag(pointer);
        Find(targetName).GetComponent<IDropHandler>().OnDrop(pointer);
        item.OnEndDrag(pointer);
        Engine.RunFrames(1);
    }

    // A city map district as MouseTrackerScript's city branch reports it: while the city map takes input, a right click
    // frees a locked selection, the mouse over district X,Y shows its information, and a right click locks the selection there.
    public static void District(int x, int y)
    {
        MouseTrackerScript tracker = GameObject.FindGameObjectWithTag("MouseMap").GetComponent<MouseTrackerScript>();
        if (!tracker.uiManagerScript.cityMapInputAccepted) throw new Exception("the city map is not shown");
        if (tracker.selectionCubeLockedInPosition) tracker.UnlockCityMapSelectionCube();
        tracker.selectionCubeParentTransfrom.position = new Vector3(x * tracker.tileSize, 0, -y * tracker.tileSize);
        tracker.selectionGridPosition = tracker.oldCityMapWorldPos = new Vector2(x, y);
        tracker.uiManagerScript.cityUIScript.GetDistrictInformation(tracker.selectionGridPosition);
        tracker.LockCityMapSelectionCube();
        Engine.RunFrames(1);
    }

    // A battle map tile ordered as MouseTrackerScript reports it: the mouse over the tile, then a right click to select
    // (a firearm fires at an enemy on it at once) and another to confirm (a move or an attack).
    public static void Tile(int x, int y)
    {
        BattleControlScript battle = GameObject.FindGameObjectWithTag("BattleControlObject").GetComponent<BattleControlScript>();
        Vector2 tile = new Vector2(x, y);
        battle.ReportPlayerInput(tile, false, true, true, false, false);
        Engine.RunFrames(2);
        for (int click = 0; click < 2; click++)
        {
            battle.ReportPlayerInput(tile, true, false, true, false, false);
            Engine.RunFrames(2);
        }
    }

    // The Text values under an object, as a player would read them, and the items shown there (the pictures a player
    // sees, by the item's name that their objects carry).
    public static string[] Show(string objectName)
    {
        GameObject shown = Find(objectName);
        return shown.GetComponentsInChildren<Text>()
            .Where(t => !string.IsNullOrEmpty(t.text))
            .Select(t => t.gameObject.name + ": " + t.text)
            .Concat(shown.GetComponentsInChildren<ItemDisplayObjectScript>(true).Select(i => "item: " + i.name)).ToArray();
    }

    static GameObject Find(string objectName)
    {
        string[] nth = objectName.Split('#');
        GameObject go = nth.Length == 1 ? Engine.FindAny(objectName)
            : Engine.FindAll(nth[0]).Skip(int.Parse(nth[1]) - 1).FirstOrDefault();
        if (go == null) throw new Exception("no object " + objectName + " in " + Application.loadedLevelName);
        return go;
    }
}
