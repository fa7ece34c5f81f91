// The host's registration of the battle scenes that missions load by name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterBattles()
    {
    }
}
