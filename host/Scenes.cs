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
            menu.mainMenuBGImageList = Icons(3);
            // the backers page's five columns, the same Texts as backerCreditColumn1-5
            CreditsScript credits = Make("Credits", null, typeof(CreditsScript)).GetComponent<CreditsScript>();
            credits.backerCreditList = new List<Text>();
            for (int i = 1; i <= 5; i++) credits.backerCreditList.Add(Child(credits.gameObject, "backerCreditColumn" + i, typeof(Text)).GetComponent<Text>());
            Faders("fadeUIScript", "creditsBGFadeScript", "difficultyPanelFadeUI", "creditsFadeScript");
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
        // an item shown in an inventory or a slot, which the player clicks or drags
        // (an upgrade-level badge for 0-15 weapon upgrades, the most a weapon takes, and for 0-3 armour upgrades)
        Engine.prefabs["itemPrefab"] = go =>
        {
            go.AddComponent<CanvasGroup>();
            go.AddComponent<DragHandler>();
            go.AddComponent<ItemDynamicTooltipScript>();
            ItemDisplayObjectScript item = go.AddComponent<ItemDisplayObjectScript>();
            Overlay(go, "damageOverlayImage");
            for (int i = 0; i < 16; i++) item.upgradeLevelImages.Add(new Sprite());
            for (int i = 0; i < 4; i++) item.armourUpgradeLevelImages.Add(new Sprite());
        };
        // NotificationManager's notices: a text and icon that fade out and are gone
        foreach (string notice in new[] { "notificationPrefab", "combatNotificationPrefab" })
            Engine.prefabs[notice] = go => { go.AddComponent<CanvasGroup>(); go.AddComponent<FadeUIScript>().destroyAfterFade = true; go.AddComponent<UINotificationScript>(); };
        // a load/save slot: its name is the text of the input field the player types a new save's name into
        Engine.prefabs["saveSlotPrefab"] = go =>
        {
            go.AddComponent<SaveSlotScript>();
            Child(Child(go, "inputField", typeof(InputField)), "saveNameDisplayText", typeof(Text));
        };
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
        // each character's default weapon (melee) and lethality, by contractor id (0-5, the protagonist's -1 at 6)
        GameDataScript game = go.GetComponent<GameDataScript>();
        game.defaultToMeleeList = new List<bool>(new bool[7]);
        game.defaultToLethal = new List<bool>(new bool[7]);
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
        // what each inventory shows (set in the editor): the inventory screen's home store (the ground in battle) and the
        // character's own (inventory type 1), the shop's stock and its cart
        InventoryDisplayScript[] shown = Array.ConvertAll(new[] { "homeInventoryDisplayScript", "personalInventoryDisplayScript",
            "shopMainAreaDisplayScript", "shopBuySellCartDisplayScript" }, name =>
        {
            DropHandler drop = Make(name, "Inventory", typeof(InventoryDisplayScript), typeof(DropHandler)).GetComponent<DropHandler>();
            drop.thisHandlerDisplayTransform = drop.transform;
            return drop.GetComponent<InventoryDisplayScript>();
        });
        shown[0].isHomeInventory = shown[0].isInventoryScreen = true;
        shown[1].isPersonalInventory = shown[1].isInventoryScreen = true;
        shown[1].thisInventoryType = 1;
        shown[2].isShopMainInventory = shown[2].isShop = true;
        shown[3].isShopBuySellArea = shown[3].isShop = true;
        // the inventory screen's four equipped-item slots, armour slot and five utility slots
        for (int i = 1; i <= 4; i++)
        {
            ItemSlot slot = Make("equippedSlot" + i, "Slot", typeof(ItemSlot)).GetComponent<ItemSlot>();
            slot.isEquippedItemSlot = true;
            slot.slotNumber = i;
        }
        Make("armourSlot", "Slot", typeof(ItemSlot)).GetComponent<ItemSlot>().isArmourSlot = true;
        UIManagerScript uiManager = Engine.FindAny("UIManager").GetComponent<UIManagerScript>();
        uiManager.utilitySlotScriptList = List<ItemSlot>(uiManager.gameObject, "utilitySlot", 5);
        uiManager.utilitySlotsGameObjectList = uiManager.utilitySlotScriptList.ConvertAll(slot => slot.gameObject);
        uiManager.utilitySlotScriptList.ForEach(slot => { slot.isUtilitySlot = true; slot.gameObject.tag = "Slot"; });
        // the notices' icons: skills at 6-14, level-up at 15, facilities among them; one per gang
        uiManager.skillNotificationImages = Icons(16);
        Engine.FindAny("NotificationManager").GetComponent<NotificationManager>().gangInfoSprites = Icons(3);
        Make("MainCanvas", "MainCanvas");   // where a dragged item is carried
        // the tooltips' three breaker lines between their sections
        TooltipManagerScript tooltips = Engine.FindAny("TooltipManagerScript").GetComponent<TooltipManagerScript>();
        tooltips.breakerList = List<Text>(tooltips.gameObject, "tooltipBreaker", 3);
        // an item tooltip's lines: ten standard ones (an armour's 0-9); per use mode (a weapon has at most 4) its name and AP,
        // damage per AP and effect, and one line more for an explosive's added effect after its use modes
        tooltips.standardItemTextList = List<Text>(tooltips.gameObject, "standardItemText", 10);
        tooltips.attackTypeAndAP = List<Text>(tooltips.gameObject, "attackTypeAndAP", 5);
        tooltips.attackDPAP = List<Text>(tooltips.gameObject, "attackDPAP", 5);
        tooltips.attackEffect = List<Text>(tooltips.gameObject, "attackEffect", 5);
        // the crafting list's item image (only the first, a bullet's, is read) and the level-up plus buttons, one per stat and skill
        uiManager.itemDetailAndLevelSprites = Icons(1);
        uiManager.statButtonPlus = List<Button>(uiManager.gameObject, "statButtonPlus", 6).ConvertAll(b => b.gameObject);
        uiManager.skillPlusButtons = List<Button>(uiManager.gameObject, "skillPlusButton", 9).ConvertAll(b => b.gameObject);
        Faders("fadeCanvasUIScript", "combatImageFadeScript");
        // the dialogue: a main panel for each font size (StartDialogue switches one on) with the speaker, the line and the answers
        GameObject dialogue = Child(uiManager.gameObject, "dialogueCanvas", typeof(Canvas));
        foreach (string size in new[] { "", "Large" })
        {
            GameObject panel = Child(dialogue, "dialogueMainPanel" + size);
            Child(panel, "dialoguePortraitText" + size, typeof(Text));
            Child(Child(panel, "dialogueTextPanel" + size), "dialogueText" + size, typeof(Text));
            Child(panel, "dialogueResponsePanel" + size);
            panel.SetActive(false);
        }
        // the key binding panel: an action and a key label for each of the 38 actions cInputSetup registers
        GameOptionsScript options = Engine.FindAny("GameOptionsScript").GetComponent<GameOptionsScript>();
        options.keyBindingActionNameList = List<Text>(options.gameObject, "keyBindingActionName", 38);
        options.keyBindingKeyList = List<Text>(options.gameObject, "keyBindingKey", 38);
        // no combat notice is on screen at first: the scene leaves the field empty (a destroyed object reads as empty)
        NotificationManager notices = Engine.FindAny("NotificationManager").GetComponent<NotificationManager>();
        UnityEngine.Object.Destroy(notices.activeCombatNotification = new GameObject("activeCombatNotification"));
    }

    // The district icons of the city map and the debriefing: per occupier (three gangs, none, unknown), danger level 0-4,
    // crime level 0-3, wealth level 0-3; and the injuries' icon for each of the six stats an injury lowers.
    static void DistrictIcons(UIManagerScript ui)
    {
        ui.gangSpriteList = Icons(5);
        ui.dangerLevelSprites = Icons(5);
        ui.crimeRateSprites = Icons(4);
        ui.wealthLevelSprites = Icons(4);
        Make("commonSpriteReferences", null, typeof(CommonSpriteReferences)).GetComponent<CommonSpriteReferences>().charStatSprites = Icons(6);
    }

    // Blank art for a list the scene fills in the editor: n sprites, textures or sound clips.
    static List<Sprite> Icons(int n)
    {
        List<Sprite> icons = new List<Sprite>();
        for (int i = 0; i < n; i++) icons.Add(new Sprite());
        return icons;
    }

    static List<Texture2D> Pictures(int n)
    {
        List<Texture2D> pictures = new List<Texture2D>();
        for (int i = 0; i < n; i++) pictures.Add(new Texture2D(0, 0));
        return pictures;
    }

    static List<AudioClip> Clips(int n)
    {
        List<AudioClip> clips = new List<AudioClip>();
        for (int i = 0; i < n; i++) clips.Add(new AudioClip());
        return clips;
    }

    // a broken, jammed or damaged item's overlay, off until the game shows it, and the text on it that says which
    static void Overlay(GameObject item, string name)
    {
        GameObject overlay = Child(item, name, typeof(Image));
        Child(overlay, "damageOverlayText", typeof(Text));
        overlay.SetActive(false);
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
