// Stands in for cInput 2 (Asset Store input manager): named actions bound to keys, read through UnityEngine.Input.
// Key names are KeyCode names ("W", "LeftShift", "Alpha1", "Mouse0"); a name that is no KeyCode
// ("Mouse Wheel Up") is kept and shown but never reads as pressed.
using System;
using System.Collections.Generic;
using System.Linq;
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

    // the first call for an action makes its keys and defaults; later calls (the setup script in the next scene) keep them
    public static void SetKey(string action, string primary, string secondary = "None")
    {
        if (Find(action) == null)
            bindings.Add(new Binding { action = action, keys = new[] { primary, secondary }, defaultKeys = new[] { primary, secondary } });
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
                    bindings[keyBeingChanged].keys[0] = keyCode.ToString();
                keyBeingChanged = -1;
                return;
            }
        }
    }
}
