// The host's registration of the battle scenes that missions load by name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ParticlePlayground;

public static partial class Scenes
{
    // The battle maps that MissionData.ibPrefabLocation names (MissionDataManager).
    public static readonly string[] battleScenes = {
        "SlumMed1", "SlumMed2", "SlumMed3", "SlumMed4", "SlumConstruction1", "SlumGarage", "SlumGraveyard",
        "Alleys1", "Alleys2", "Alleys3", "Alleys4",
        "DowntownMed1", "DowntownMed2", "DowntownMed3", "DowntownMed4", "DowntownMed5", "DowntownPark1", "DowntownPark2",
        "DowntownConstruction1", "DowntownGraveyard1", "ChinaTown1", "ChinaTown2", "Chinatown3", "ChinaTownGraveyard1",
        "Industrial1", "OldIndustrial1", "OldIndustrial2", "OldIndustrial3", "OldIndustrial4", "Warehouse1",
        "Outskirts1", "Outskirts2", "Outskirts3", "Outskirts4", "Suburbs1", "Suburbs2", "Suburbs3", "SuburbsGraveyard1",
        "Underground1", "Underground2", "Bunker1", "ChopShop", "Nightclub", "MafiaBase", "ChurcherBase", "TrainingFacility",
        "PrecipeEncounterMap", "DirtyApartmentA1" };

    // An open field of mapSize x mapSize walkable tiles (no structures).
    public const int mapSize = 24;

    static void RegisterBattles()
    {
        foreach (string name in battleScenes) Engine.scenes[name] = Battle;
        // the prefabs that BattleControlScript's fields hold and SpawnCharacter passes on
        Engine.prefabs["activeAlliedCharacterParticleDisplay"] = go => go.AddComponent<PlaygroundParticlesC>();
        Engine.prefabs["activeEnemyCharacterParticleDisplay"] = go => go.AddComponent<PlaygroundParticlesC>();
        Engine.prefabs["charOnFireParticles"] = go => go.AddComponent<PlaygroundParticlesC>();
        Engine.prefabs["additionalTargetCTHDisplayPrefab"] = go => go.AddComponent<AdditionalTargetCTH>();
        Engine.prefabs["combatDialoguePrefab"] = go => go.AddComponent<CombatDialogueScript>();
        Engine.prefabs["OtherPrefabs/BattleSFX"] = go => go.AddComponent<BattleSceneSFXScript>();
        Engine.prefabs["grenadePrefab"] = go => go.AddComponent<ThrownWeaponScript>();
        // the plane that shows the reachable tiles: its material (made when first read), whose texture is redrawn
        Engine.prefabs["reachableTileDisplayPlanePrefab"] = go => _ = go.AddComponent<MeshRenderer>().material;
        Engine.prefabs["bulletPrefab"] = go => go.AddComponent<BulletScript>();
        Engine.prefabs["strafeLocationMarker"] = go => go.AddComponent<StrafeMarkerScript>();
        Engine.prefabs["standardFloatingTextPrefab"] = go => go.AddComponent<FloatingTextScript>();
        Engine.prefabs["oilPaintFloatingTextPrefab"] = go => go.AddComponent<FloatingTextScript>();
        // the fire of a 3x3 area: a flame for each of its tiles (MapDataScript.SetTilesOnFire numbers them row by row)
        Engine.prefabs["firePrefab3x3"] = go => go.AddComponent<TileFireEffectsScript>().flameParticleList = List<PlaygroundParticlesC>(go, "flameParticles", 9);
        Engine.prefabs["smokePrefab3x3"] = go => go.AddComponent<TileSmokePrefabScript>();
        Engine.prefabs["lootContainerPrefab"] = go => go.AddComponent<LootContainerScript>();
        Engine.prefabs["fixedLootContainerPrefab"] = go => go.AddComponent<LootContainerScript>();
        // the battle UI's icons and buttons
        Engine.prefabs["apIconPrefab"] = go => go.AddComponent<APIconScript>();
        Engine.prefabs["combatantIconPrefab"] = go => go.AddComponent<CombatantIconScript>();
        Engine.prefabs["activePerkDisplayObjectPrefab"] = go => go.AddComponent<ActivePerkDisplayIconScript>();
        Engine.prefabs["combatSelectedItemPrefab"] = go => { go.AddComponent<CombatSelectedItemScript>(); Overlay(go, "damageOverlay"); };
        Engine.prefabs["chooseInterrogatorPrefab"] = go => go.AddComponent<ChooseInterrogatorUIScript>();
        Engine.prefabs["instantiatedInterrogationChoicePrefabButton"] = go => go.AddComponent<InterrogationChoiceButtonScript>();
        Engine.prefabs["lootContainerUIPrefab"] = go =>
        {
            go.AddComponent<LootContainerUIScript>();
            Child(go, "coverPanel", typeof(CanvasGroup), typeof(FadeUIScript));
        };
        Engine.prefabs["lootObjectPrefab"] = go => go.AddComponent<PostMissionLootObjectScript>();
        Engine.prefabs["bypassCharacterIconPrefab"] = go => go.AddComponent<BypassIconScript>();   // a repositioning character's icon
        // DialogueManager's response buttons
        Engine.prefabs["playerChoiceButtonPrefab"] = go => go.AddComponent<PlayerResponseButtonScript>();
        Engine.prefabs["playerChoiceLargeButtonPrefab"] = go => go.AddComponent<PlayerResponseButtonScript>();
        Engine.prefabs["charHandWeaponObject"] = go =>
        {
            // the weapon models in Enums.weaponListPositions order, and the muzzle effects of each firearm class
            WeaponListObjectScript weapons = go.AddComponent<WeaponListObjectScript>();
            weapons.weaponList = new List<GameObject>();
            foreach (string weapon in Enum.GetNames(typeof(Enums.weaponListPositions))) weapons.weaponList.Add(Child(go, weapon));
            weapons.gunEffectScriptList = List<GunScript>(go, "gunEffect", 6);
            weapons.gunEffectTransformList = weapons.gunEffectScriptList.ConvertAll(g => g.transform);
        };
    }

    // A character model (CharacterModels/<prefabName>): the character's scripts on the root, the animated model below it.
    static void Character(GameObject go)
    {
        Child(go, "characterModel", typeof(SkinnedMeshRenderer), typeof(Animator), typeof(IKScript));
        foreach (Type t in new[] { typeof(CharacterMainScript), typeof(CharacterMovementScript), typeof(CharacterAIScript),
            typeof(CharacterVoiceScript), typeof(CapsuleCollider) })
            go.AddComponent(t);
        Child(go, "commandRadius", typeof(CommandRadiusScript));
        GameObject cone = Child(go, "coneOfFireObject");
        Child(cone, "coneOfFire", typeof(ConeOfFireScript)).GetComponent<ConeOfFireScript>().parentGameObject = cone;
    }

    static void Battle()
    {
        // the models of the characters the mission spawns
        GameDataScript game = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();
        foreach (List<CharacterContainer> list in new[] { game.currentLevelAllyList, game.currentLevelCriminalContainerList, game.currentLevelMissionData.additionalCharacterSpawns })
            if (list != null) foreach (CharacterContainer character in list) Engine.prefabs["CharacterModels/" + character.prefabName] = Character;
        // the script reference object sets the battle up before the UI manager's Start (its script execution order)
        Make("ScriptReference", null, typeof(ScriptReferenceScript));
        Make("Main Camera", "MainCamera", typeof(Camera), typeof(CameraControlScript));
        UI();
        // the battle panels' lists that the UI fills in the editor: environment effects (0 none, 1 night, 2 interior,
        // 3 reinforcements), an icon for each status effect, the current character's status effect icons
        StatusEffectInfoManager effects = Engine.FindAny("StatusEffectInfoManager").GetComponent<StatusEffectInfoManager>();
        effects.environmentEffectsInfoScriptList = List<StatusEffectInfoScript>(effects.gameObject, "environmentEffectsInfo", 4);
        effects.spriteList = Icons((int)Enums.statusEffects.NumberOfStatusEffects);
        // the combat UI's left-side buttons (13)
        UIManagerScript ui = Engine.FindAny("UIManager").GetComponent<UIManagerScript>();
        ui.leftSidePanelButtonList = List<Button>(ui.gameObject, "leftSidePanelButton", 13).ConvertAll(b => b.gameObject);
        ui.playerStatusEffectIconList = List<StatusEffectInfoScript>(ui.gameObject, "playerStatusEffectIcon", 16);
        // the inspected character's status effects in the status panel and the character info panel: as many as the current
        // character's icons (the code shows no more than the list holds)
        effects.statusEffectInfoScriptList = List<StatusEffectInfoScript>(effects.gameObject, "statusEffectInfo", 16);
        CharacterInfoPanelScript info = Engine.FindAny("CharacterInfoPanelScript").GetComponent<CharacterInfoPanelScript>();
        info.charInfoPanelStatusEffectIcons = List<StatusEffectInfoScript>(info.gameObject, "charInfoPanelStatusEffectIcon", 16);
        // the use-mode information's buttons (a weapon has at most 4 use modes) and an icon per ActivePerkManager.activePerkListPositions entry
        ui.useModeButtonList = List<UseModeSelectorButton>(ui.gameObject, "useModeButton", 4);
        Engine.FindAny("ActivePerkManager").GetComponent<ActivePerkManager>().activePerksSpriteList = Icons(11);
        // the speech bubbles, hidden until used: a bark stays 4 s and an attack barks for its attacker and its defender, so four
        // hold two exchanges (or a blast's several defenders) at once; a bark that finds none free is skipped, as BarkManager does
        BarkManager barks = Engine.FindAny("BarkManager").GetComponent<BarkManager>();
        barks.barkDisplayScriptList = List<BarkDisplayScript>(barks.gameObject, "barkDisplay", 4);
        barks.barkDisplayScriptList.ForEach(b => b.gameObject.AddComponent<CanvasGroup>().alpha = 0);
        // the interrogation's background of each outcome (InterrogationManager.interrogationOutcome: dead, no subject, subject, racket)
        Engine.FindAny("InterrogationManager").GetComponent<InterrogationManager>().backgroundSpriteList = Icons(4);
        // the debriefing's district icons, as on the city map, and the injuries' stat icons
        DistrictIcons(ui);
        // the mission-failed panel's buttons, hidden until the outcome shows the ones that apply
        foreach (string button in new[] { "restartButton", "continueButton", "retryButton" })
            Child(Engine.FindAny("VictoryDefeatConditionManager"), button, typeof(Button)).SetActive(false);
        Overlay(Make("selectedItemScript", null, typeof(CombatSelectedItemScript)), "damageOverlay");
        Make("thrownWeaponFreeAimCTHPanelScript", null, typeof(CharacterInfoPanelScript));
        GameObject control = Make("BattleControlObject", "BattleControlObject", typeof(BattleControlScript), typeof(MapDataScript),
            typeof(PathFindingScript), typeof(ReachableTilesScript), typeof(MeleeAnimationData), typeof(BattleControlAudio),
            typeof(OverwatchManager), typeof(DrawPathScript), typeof(BattleDialogueScript), typeof(InteractableEnvironmentObjectManager));
        // the battle's sound clips: the firearms' by their sound numbers (Item.weaponAttackSoundInt 0-7, reload and dry fire 0),
        // running footsteps (BattleControlAudio.runFootstepPositions 0 and 6), one of each hit and evade the rest pick at random
        BattleControlAudio audio = control.GetComponent<BattleControlAudio>();
        audio.firearmFiringClips = Clips(8);
        audio.firearmReloadClips = Clips(1);
        audio.firearmDryFireClips = Clips(1);
        audio.concreteRunFootsteps = Clips(7);
        audio.regularPunchClips = Clips(1);
        audio.criticalPunchClips = Clips(1);
        audio.punchEvades = Clips(1);
        audio.regularKickClips = Clips(1);
        audio.criticalKickClips = Clips(1);
        audio.kickEvades = Clips(1);
        audio.oneHandedBladedWeaponEvades = Clips(1);
        audio.oneHandedBluntWeaponEvades = Clips(1);
        audio.oneHandedBladedWeaponHits = Clips(1);
        audio.oneHandedBluntWeaponHits = Clips(1);
        MouseMapScript mouseMap = Make("MouseMap", "MouseMap", typeof(MouseMapScript), typeof(MouseTrackerScript)).GetComponent<MouseMapScript>();
        mouseMap.mapXSize = mapSize;
        mouseMap.mapZSize = mapSize;
        // the tile cursor: its chance-to-hit display and the cover icons on its four sides
        GameObject cursor = Make("CursorSelectionCube", "CursorSelectionCube", typeof(CTHDisplayObjectScript), typeof(CoverLevelDisplayManager));
        foreach (string side in new[] { "north", "east", "south", "west" })
            Child(cursor, side + "CoverObjectScript", typeof(MeshRenderer), typeof(CoverDisplayObjectScript));
        Make("timeOfDayWeatherObject", "TimeOfDayWeatherObject", typeof(TimeOfDayWeatherScript));
        Make("IBG", "IBG", typeof(ConfigurationProps));
        // the mission areas of every scene configuration (-1 special, 0-4): players start in the south-west, criminals in the
        // north-east (speakers on their own tiles), reinforcements spawn in the north-west, the players' exit is the south edge
        // and the criminals' (where the fleeing and the raiders escape) the east edge below their start; a dialogue that
        // moves the team (DialogueManager.MovePlayerTeamToAlternateStartPoint) puts it in front of the speakers
        for (int config = -1; config <= 4; config++)
        {
            Area(config, 2, 1, mapSize - 2, 8, 2, mapSize - 10);
            Area(config, 3, 0, mapSize - 8, 11, 4, 2);
            Area(config, 0, 0, 2, mapSize - 6, 4, 4);
            Area(config, 0, 1, mapSize - 6, 2, 4, 4);
            Area(config, 0, 5, mapSize - 10, 2, 2, 2);
            Area(config, 0, 4, 8, mapSize - 4, 2, 2);
            Area(config, 1, 1, 2, 2, 4, 2);
            Area(config, 2, 0, 0, mapSize - 2, mapSize, 2);
            for (int speaker = 0; speaker < 6; speaker++) Area(config, 0, 1, mapSize - 8 + speaker, 8, 1, 1).speakerPosition = speaker;
        }
    }

    // A MissionAreaScript covering w x h tiles from tile (x, y): BattleControlScript.GetTilesCoveredByMissionArea reads the
    // object's position and scale in world units (Enums.tileSize a tile, rows running towards -z).
    static MissionAreaScript Area(int config, int type, int faction, int x, int y, int w, int h)
    {
        GameObject go = Make("MissionArea", "MissionArea", typeof(MissionAreaScript));
        go.transform.position = new Vector3((x + w / 2f) * Enums.tileSize, 0, (1f - y - h / 2f) * Enums.tileSize);
        go.transform.localScale = new Vector3(w * Enums.tileSize, 1, h * Enums.tileSize);
        MissionAreaScript area = go.GetComponent<MissionAreaScript>();
        area.sceneConfiguration = config;
        area.missionAreaType = type;
        area.missionAreaFaction = faction;
        return area;
    }
}
