// The host's registration of HomeScene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterHome()
    {
        Engine.scenes["HomeScene"] = () =>
        {
            Make("Main Camera", "MainCamera", typeof(Camera));
            UI();
            UIManagerScript ui = GameObject.FindGameObjectWithTag("UIManagerObject").GetComponent<UIManagerScript>();
            ui.homeUITopButtons = List<Button>(ui.gameObject, "homeUITopButton", 13).ConvertAll(b => b.gameObject);
            // the rest screen's slider: whole hours, 1 to a day (UpdateRestDuration's end time wraps one midnight)
            ui.restSlider = Child(ui.gameObject, "restSlider", typeof(Slider)).GetComponent<Slider>();
            ui.restSlider.maxValue = 24;
            ui.restSlider.minValue = 1;
            DistrictIcons(ui);
            // the character and inventory screens' ally switch buttons: one per contractor (ids 0-5) and the protagonist's (-1) at 6,
            // as every member of the team has its button in EnableAllyButtonsFor...Screen
            ui.charScreenCharacterSwitcherButtons = List<AllySwitcherButton>(ui.gameObject, "charScreenSwitcherButton", 7);
            ui.invScreenCharacterSwitcherButtons = List<AllySwitcherButton>(ui.gameObject, "invScreenSwitcherButton", 7);
            for (int i = 0; i < 7; i++) ui.charScreenCharacterSwitcherButtons[i].thisCharacterID = ui.invScreenCharacterSwitcherButtons[i].thisCharacterID = i < 6 ? i : -1;
            // the facility screen: ten benefit lines (the most a facility shows: a firing range level 3 -> 4) and two builder slots
            FacilityManager facilities = Engine.FindAny("FacilityManager").GetComponent<FacilityManager>();
            facilities.facilityBenefitsTextList = List<Text>(facilities.gameObject, "facilityBenefitsText", 10);
            facilities.facilityBuilderPanelScriptList = List<FacilityBuilderAllyPanel>(facilities.gameObject, "facilityBuilderPanel", 2);
            for (int i = 0; i < 2; i++) facilities.facilityBuilderPanelScriptList[i].thisSlotPosition = i;
            // the operations screen: six operatives, a button per operation (AllyOperationsDataScript's five, numbered from 1)
            // and a target button per gang (with its greyed-out copy)
            AllyOperationsManager operations = Engine.FindAny("AllyOperationsManager").GetComponent<AllyOperationsManager>();
            operations.operativeButtonScriptList = List<OperativeButtonScript>(operations.gameObject, "operativeButton", 6);
            operations.operationTypeButtonScriptList = List<OperatiionTypeButtonScript>(operations.gameObject, "operationTypeButton", 5);
            for (int i = 0; i < 5; i++) operations.operationTypeButtonScriptList[i].operationType = i + 1;
            operations.operationTargetButtonScriptList = List<OperationTargetButtonScript>(operations.gameObject, "operationTargetButton", 6);
            for (int i = 0; i < 6; i++) operations.operationTargetButtonScriptList[i].gangNumber = i % 3;
            // the gang intel screen: the boss, four lieutenants and three rackets (a gang's rackets besides its main base)
            GangIntelManager intel = Engine.FindAny("GangIntelManager").GetComponent<GangIntelManager>();
            Make("bossPanelScript", null, typeof(GangLeaderPanelScript));
            intel.gangLieutenantScriptList = List<GangLeaderPanelScript>(intel.gameObject, "gangLieutenantPanel", 4);
            intel.racketPanelScriptList = List<RacketDisplayScript>(intel.gameObject, "racketPanel", 3);
            intel.unknownGangLeaderSprites = Icons(3);
            intel.knownGangLeaderSprites = Icons(3);
            // the crafting screen's picture of the item a recipe makes, and a panel per upgrade type (Enums.upgradeTypeStrings' 16)
            Make("craftedItemImagePanel", null, typeof(Image));
            CraftAndRepairManager craft = Engine.FindAny("CraftAndRepairManager").GetComponent<CraftAndRepairManager>();
            craft.weaponUpgradeUIComponentList = List<WeaponUpgradeUIComponent>(craft.gameObject, "weaponUpgradePanel", 16);
            for (int i = 0; i < 16; i++) craft.weaponUpgradeUIComponentList[i].upgradeID = i;
            // the newspaper page's three articles: a headline, a body and a "no article" picture each
            DiaryNewspaperManager diary = Engine.FindAny("DiaryNewspaperManager").GetComponent<DiaryNewspaperManager>();
            diary.articleHeaderTextList = List<Text>(diary.gameObject, "articleHeader", 3);
            diary.articleBodyTextList = List<Text>(diary.gameObject, "articleText", 3);
            diary.noArticleImagesList = List<Image>(diary.gameObject, "noArticleImage", 3).ConvertAll(i => i.gameObject);
            // the city map: the mouse map (tag MouseMap) of the city's 10 x 10 districts and its info-graphic layers
            GameObject mouseMap = Make("MouseMap", "MouseMap", typeof(MeshRenderer), typeof(MeshFilter), typeof(MeshCollider), typeof(MouseMapScript), typeof(MouseTrackerScript));
            MouseMapScript map = mouseMap.GetComponent<MouseMapScript>();
            map.mapXSize = 10;
            map.mapZSize = 10;
            _ = mouseMap.GetComponent<MeshRenderer>().material;   // a material (made when first read) whose texture is redrawn, as the overlays' below
            mouseMap.GetComponent<MouseTrackerScript>().selectionCubeParentTransfrom = Make("tileSelectionIndicatorHome", null, typeof(CTHDisplayObjectScript)).transform;
            Make("cityMapInputHandler", null, typeof(CityMapInputHandler));
            CityMapInfoGraphicScript info = Make("cityMapInfoGraphicScript", null, typeof(MeshRenderer), typeof(MeshFilter), typeof(MeshCollider), typeof(CityMapInfoGraphicScript)).GetComponent<CityMapInfoGraphicScript>();
            info.mapXSize = 10;
            info.mapZSize = 10;
            info.tileOwnershipInfoMeshRenderer = Child(info.gameObject, "tileOwnershipInfoMesh", typeof(MeshRenderer), typeof(MeshFilter)).GetComponent<MeshRenderer>();
            info.allOtherInfoMeshRenderer = Child(info.gameObject, "allOtherInfoMesh", typeof(MeshRenderer), typeof(MeshFilter)).GetComponent<MeshRenderer>();
            info.tileOwnershipMeshFilter = info.tileOwnershipInfoMeshRenderer.GetComponent<MeshFilter>();
            info.allOtherInfoMeshFilter = info.allOtherInfoMeshRenderer.GetComponent<MeshFilter>();
            _ = info.tileOwnershipInfoMeshRenderer.material;
            _ = info.allOtherInfoMeshRenderer.material;
            // the overlays' art: fog, then a picture per value each overlay marks a district with
            info.infoGraphicTextures = Pictures(1);
            info.tileOwnershipInfoGraphics = Pictures(5);
            info.dangerLevelInfoGraphics = Pictures(7);
            info.crimeRateInfoGraphics = Pictures(6);
            info.tileWealthInfoGraphics = Pictures(4);
            info.gangAssetsInfoGraphics = Pictures(3);
            info.racketInfoGraphics = Pictures(2);
            // the help screen: a blank page per help button, one per topic the tutorials cover (TutorialManager.tutorialEnums'
            // 19; the code doesn't say how many pages the scene has)
            HelpPanelScript help = Engine.FindAny("HelpPanelScript").GetComponent<HelpPanelScript>();
            help.helpPanelList = List<Image>(help.gameObject, "helpPage", 19).ConvertAll(i => i.gameObject);
            // the base's developer console: a hidden input line that Insert shows
            GameObject console = Child(Make("ConsoleScript", null, typeof(ConsoleScript)), "consoleObject");
            Child(console, "consoleInput", typeof(InputField));
            console.SetActive(false);
        };
        // the rows and buttons the home screens make, one per character, perk, recipe, component, injury, entry or operation
        foreach (var prefab in new Dictionary<string, Type> {
            ["selectFacilityBuilderPrefab"] = typeof(SelectFacilityBuilderPanel), ["contractorPanelPrefab"] = typeof(ContractorPanelScript),
            ["availablePerkDisplayButtonPrefab"] = typeof(PerkDisplayButtonScript), ["teamMemberIconPrefab"] = typeof(AllyCityMapIconScript),
            ["floatingTextPrefab"] = typeof(IntelGainedScriptText), ["receipeListButtonPrefab"] = typeof(ReceipeDisplayButtonScript),
            ["craftingComponentPanelPrefab"] = typeof(CraftingComponentDisplayScript), ["injuryDisplayPrefab"] = typeof(InjuryDisplayButtonScript),
            ["entryPrefab"] = typeof(DiaryNewspaperListEntry), ["contractorOperationInfoPanelPrefab"] = typeof(AllyOperationInfoPanelUIScript) })
            Engine.prefabs[prefab.Key] = go => go.AddComponent(prefab.Value);
        // the weapon upgrade screen's button for an upgrade level that can be bought
        Engine.prefabs["availableUpgradePrefab"] = go => { go.AddComponent<CanvasGroup>(); go.AddComponent<WeaponUpgradeButtonScript>(); };
    }
}
