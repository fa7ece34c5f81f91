// The host's part of Unity: for each scene and prefab, the objects that the game's code looks up by
// tag or name and the game scripts they carry (no layout, no art). Unwired fields are filled by the
// engine stand-in as described in its Engine.cs.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public const string firstScene = "QualitySettingsScene";
    public const int startFrames = 200;

    public static void Register()
    {
        Engine.scenes["QualitySettingsScene"] = () =>
        {
            Make("GameOptions", null, typeof(GameOptionsScript));
            Make("SteamManager", "SteamManager", typeof(SteamAchievements));
        };
        Engine.scenes["CompanySplash"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera), typeof(CameraFilterPack_TV_Vcr));
            Make("CInput", "CInput", typeof(cInputSetup), typeof(DontDestroyScript));
            Make("Splash", null, typeof(NonMovieSplashScript), typeof(CanvasGroup), typeof(AudioSource));
        };
        Engine.scenes["MainMenu"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera), typeof(CameraFilterPack_Atmosphere_Rain_Pro));
            UI();
            MainMenuUIScript menu = Make("MainMenuUI", "MainMenuObject", typeof(MainMenuUIScript), typeof(AudioSource)).GetComponent<MainMenuUIScript>();
            menu.difficultyButtonList = List<Button>(menu.gameObject, "difficultyButton", 4);
            menu.difficultyTextList = List<Text>(menu.gameObject, "difficultyText", 4);
            menu.campaignLengthList = List<Button>(menu.gameObject, "campaignLengthButton", 3);
            menu.campaignLengthTextList = List<Text>(menu.gameObject, "campaignLengthText", 3);
            menu.mainMenuBGImageList = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
            Make("Credits", null, typeof(CreditsScript));
            Faders("fadeUIScript", "creditsBGFadeScript", "difficultyPanelFadeUI");
        };
        Engine.scenes["NewCampaignScene"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera));
            GameData(Make("GameData", "GameDataObject"));
            UI();
        };
        RegisterCutscenes();
        RegisterHome();
        RegisterBattles();
        Engine.prefabs["gameDataObjectPrefab"] = go => { go.tag = "GameDataObject"; GameData(go); };
        Engine.prefabs["musicManagerPrefab"] = go =>
        {
            go.tag = "MusicManager";
            MusicManagerSingle music = go.AddComponent<MusicManagerSingle>();
            music.musicSourceScript = Child(go, "musicAudioSource", typeof(AudioSource), typeof(MusicSourceScript)).GetComponent<MusicSourceScript>();
            music.voiceOverSourceScript = Child(go, "voiceOverAudioSource", typeof(AudioSource), typeof(MusicSourceScript)).GetComponent<MusicSourceScript>();
            music.musicAudioSource = music.musicSourceScript.GetComponent<AudioSource>();
            music.voiceOverAudioSource = music.voiceOverSourceScript.GetComponent<AudioSource>();
        };
    }

    // The game-data object: GameDataScript and the data components its GetReferences and fields expect.
    static void GameData(GameObject go)
    {
        foreach (Type t in new[] { typeof(GameDataScript), typeof(ItemDataBase), typeof(FacilityDataScript), typeof(AllyDataHolder),
            typeof(CityMapDataScript), typeof(GangDataScript), typeof(TimeManagerScript), typeof(LoadSaveManager),
            typeof(ShopItemManagerScript), typeof(CharacterNameGenerator), typeof(PerkDataScript), typeof(InjuryDataScript),
            typeof(MissionDataManager), typeof(MissionDialogueDatabase), typeof(DialogueManager), typeof(WeatherControlScript),
            typeof(RacketDataScript), typeof(AlphaMissionHandler), typeof(EnemyTraitDataScript), typeof(WeaponUpgradeDataScript),
            typeof(AllyOperationsDataScript), typeof(EncounterManager), typeof(DiaryAndNewspaperDatabase) })
            go.AddComponent(t);
    }

    // The UI of the menu, base and battle scenes: the UIManager and the managers it and they call.
    static void UI()
    {
        Make("UIManager", "UIManagerObject", typeof(UIManagerScript));
        foreach (Type t in new[] { typeof(GameOptionsScript), typeof(TutorialManager), typeof(ShoppingCartScript), typeof(TooltipManagerScript),
            typeof(CraftAndRepairManager), typeof(UtilityScript), typeof(APDisplayScript), typeof(UIInputAudioScript),
            typeof(NotificationManager), typeof(CombatQueueManager), typeof(CharacterInfoPanelScript), typeof(TacticalRepositionManager),
            typeof(PostMissionLootManager), typeof(DebriefingManager), typeof(CityUIScript), typeof(BodyPartTargettingUIScript),
            typeof(ActivePerkManager), typeof(VictoryDefeatConditionManager), typeof(InterrogationManager), typeof(GangIntelManager),
            typeof(FacilityManager), typeof(InjuryUIManager), typeof(BarkManager), typeof(StatusEffectInfoManager),
            typeof(AllyOperationsManager), typeof(HelpPanelScript), typeof(DiaryNewspaperManager), typeof(ItemStackTransferScript) })
            Make(t.Name, null, t);
        foreach (string name in new[] { "homeInventoryDisplayScript", "personalInventoryDisplayScript", "shopMainAreaDisplayScript", "shopBuySellCartDisplayScript" })
            Make(name, null, typeof(InventoryDisplayScript));
        Faders("fadeCanvasUIScript", "combatImageFadeScript");
    }

    static void Faders(params string[] names)
    {
        foreach (string name in names) Make(name, null, typeof(FadeUIScript), typeof(CanvasGroup));
    }

    static GameObject Child(GameObject parent, string name, params Type[] scripts)
    {
        GameObject child = Make(name, null, scripts);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static GameObject Make(string name, string tag, params Type[] scripts)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    // A list that the scene fills in the editor: n children of parent, each carrying a T.
    static List<T> List<T>(GameObject parent, string name, int n) where T : Component
    {
        List<T> list = new List<T>();
        for (int i = 0; i < n; i++)
        {
            GameObject child = new GameObject(name + i);
            child.transform.SetParent(parent.transform);
            list.Add(child.AddComponent<T>());
        }
        return list;
    }
}
