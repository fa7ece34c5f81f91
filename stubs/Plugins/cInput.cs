// Stands in for cInput 2 (Asset Store input manager): named actions bound to keys, read through UnityEngine.Input.
// Key names are KeyCode names ("W", "LeftShift", "Alpha1", "Mouse0"); a name that is no KeyCode
// ("Mouse Wheel Up") is kept and shown but never reads as pressed. Changed keys are kept in the save folder
// (Application.persistentDataPath/cInput.json), so the next start has them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class cInput
{
    class Binding
    {
        public string action;
        public string[] keys;        // primary, secondary
        public string[] defaultKeys;
    }

    static List<Binding> bindings = new List<Binding>();
    static List<string> forbiddenKeys = new List<string>();
    static int keyBeingChanged = -1; // index of the action whose next pressed key becomes its primary key

    // an action's default keys; it takes the keys kept from an earlier change where there are any
    public static void SetKey(string action, string primary, string secondary = "None")
    {
        Binding binding = Find(action);
        if (binding == null)
            bindings.Add(binding = new Binding { action = action });
        binding.defaultKeys = new[] { primary, secondary };
        binding.keys = Kept().TryGetValue(action, out string[] keys) ? keys : new[] { primary, secondary };
    }

    public static void ForbidKey(string key)
    {
        forbiddenKeys.Add(key);
    }

    public static bool GetKey(string action)
    {
        return Read(action, Input.GetKey);
    }

    public static bool GetKeyDown(string action)
    {
        return Read(action, Input.GetKeyDown);
    }

    public static bool GetKeyUp(string action)
    {
        return Read(action, Input.GetKeyUp);
    }

    public static bool anyKey
    {
        get
        {
            CheckKeyBeingChanged();
            return Enum.GetValues<KeyCode>().Any(Input.GetKey);
        }
    }

    // the primary key's name
    public static string GetText(string action)
    {
        CheckKeyBeingChanged();
        Binding binding = Find(action);
        return binding == null ? string.Empty : binding.keys[0];
    }

    // input 0: the action's name, 1: its primary key, 2: its secondary key; "..." while the key waits for a new one
    public static string GetText(int index, int input)
    {
        CheckKeyBeingChanged();
        if (index < 0 || index >= bindings.Count)
            return string.Empty;
        if (input == 0)
            return bindings[index].action;
        return index == keyBeingChanged && input == 1 ? "..." : bindings[index].keys[input - 1];
    }

    public static void ChangeKey(int index)
    {
        keyBeingChanged = index;
    }

    public static void ResetInputs()
    {
        keyBeingChanged = -1;
        foreach (Binding binding in bindings)
            binding.keys = (string[])binding.defaultKeys.Clone();
        Keep();
    }

    static string KeptFile { get { return Path.Combine(Application.persistentDataPath, "cInput.json"); } }

    static Dictionary<string, string[]> Kept()
    {
        return File.Exists(KeptFile) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(KeptFile)) : new Dictionary<string, string[]>();
    }

    static void Keep()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(KeptFile, JsonSerializer.Serialize(bindings.ToDictionary(b => b.action, b => b.keys)));
    }

    static Binding Find(string action)
    {
        return bindings.FirstOrDefault(b => b.action == action);
    }

    static bool Read(string action, Func<KeyCode, bool> isPressed)
    {
        CheckKeyBeingChanged();
        Binding binding = Find(action);
        if (binding == null)
            return false;
        foreach (string key in binding.keys)
            if (Enum.TryParse(key, out KeyCode keyCode) && isPressed(keyCode))
                return true;
        return false;
    }

    // the first key pressed after ChangeKey becomes the primary key; a forbidden key (Escape) leaves the old one
    static void CheckKeyBeingChanged()
    {
        if (keyBeingChanged < 0 || keyBeingChanged >= bindings.Count)
            return;
        foreach (KeyCode keyCode in Enum.GetValues<KeyCode>())
        {
            if (Input.GetKeyDown(keyCode))
            {
                if (!forbiddenKeys.Contains(keyCode.ToString()))
                {
                    bindings[keyBeingChanged].keys[0] = keyCode.ToString();
                    Keep();
                }
                keyBeingChanged = -1;
                return;
            }
        }
    }
}
