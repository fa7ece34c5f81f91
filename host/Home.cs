// The host's registration of HomeScene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterHome()
    {
    }
}
