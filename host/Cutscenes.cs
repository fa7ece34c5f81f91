// The host's registration of Cutscene, CutScene and ThankYou.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterCutscenes()
    {
        // UIManagerScript.BeginGame loads "Cutscene", BattleControlScript "CutScene" and "Cutscene": one scene
        Engine.scenes["Cutscene"] = Engine.scenes["CutScene"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera), typeof(CameraFilterPack_Atmosphere_Rain_Pro));
            CutsceneManager cutscene = Make("CutsceneManager", null, typeof(CutsceneManager)).GetComponent<CutsceneManager>();
            // the slide art the scene holds (PutOnSkiMask uses the fourth opening slide)
            cutscene.openingCutsceneSpriteList = new List<Texture>(Pictures(4));
            cutscene.badEndingCutsceneSpriteList = new List<Texture>(Pictures(3));
            cutscene.goodEndingCutsceneSpriteList = new List<Texture>(Pictures(3));
            // one name panel per contractor (GenerateCutscene type 1: 0-5) and non-combat ally (type 2: 0-1)
            cutscene.contractorTextList = List<RectTransform>(cutscene.gameObject, "contractorText", 6).ConvertAll(t => t.gameObject);
            cutscene.nonCombatAllyTextList = List<RectTransform>(cutscene.gameObject, "nonCombatAllyText", 2).ConvertAll(t => t.gameObject);
            Faders("cutSceneFadeScript", "quotePanelFadeScript");
        };
        // the endings' exit; its button is ReturnToMainButton.ReturnToMain
        Engine.scenes["ThankYou"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera));
            Make("ReturnToMainButton", null, typeof(ReturnToMainButton));
        };
    }
}
