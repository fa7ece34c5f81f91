// The host's registration of Cutscene, CutScene and ThankYou.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterCutscenes()
    {
    }
}
