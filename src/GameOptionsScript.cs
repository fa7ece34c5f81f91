/*
 * Runs the options menu. Each setting is read from ES2 storage, with a default used when its key
 * is missing, and is then applied to Unity's Screen and QualitySettings or to other game scripts,
 * with its button label kept in step. Each setting is written back when options are saved.
 * Top-level panels and option sub-panels are shown by index into lists that RunOptionsUISetup
 * builds, so that setup has to run before any panel switch. The load/save panel builds one
 * SaveSlotScript button per save folder, newest first. Those buttons call the Set... methods to
 * store the chosen folder names, save type and slot position, and SaveGame, LoadGame and
 * DeleteActiveSaveSlot then act on that shared state. Loaded in QualitySettingsScene, the script
 * reads and rewrites every option and then moves on to CompanySplash. Most label updates are
 * skipped in that scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;

/// <summary>
/// Label updates write to the assigned Text fields with no null checks, so every label and panel
/// reference used outside QualitySettingsScene has to be set in the inspector.
/// </summary>
public class GameOptionsScript : MonoBehaviour
{

     
	/// <summary>
	/// Gates most of this script's Debug.Log calls. Once RetrieveGameOptionsData or TogglePlayerLog
	/// runs, it also drives Debug.logger.logEnabled, which mutes Unity logging for the whole game.
	/// Being static, it is shared by every instance and survives scene loads.
	/// </summary>
	public static bool playerLogEnabled = true;




	[Header("System References")]
	public UIManagerScript uiManagerScript; 

	/// <summary>
	/// Each instance must carry a SaveSlotScript, because both slot builders call
	/// GetComponent&lt;SaveSlotScript&gt;() on it and configure the result without a null check.
	/// </summary>
	public GameObject saveSlotPrefab;


    #region Top Level Ui
    [Header("Top Level UI")]
	public GameObject menuCanvas;
	public GameObject menuContainerPanel;
	public GameObject menuBackGroundPanel;
	public GameObject exitOrMMPanel;
	public GameObject restartPanel;

	/// <summary>
	/// Set by ShowReturnToMainMenuOrExitConfirmation. HandleExitOrReturnToMainMenu reads it later:
	/// true goes back to the main menu and false quits.
	/// </summary>
	public bool returnToMainMenu = true;
	/// <summary>
	/// The order is fixed by AddTopLevelPanelsToList: 0 is the button panel, 1 the options parent
	/// and 2 the load/save parent. ChangeActiveTopLevelMenuPanel uses these indices.
	/// </summary>
	public List<GameObject> topLevelPanelList;
	public GameObject menuButtonPanel;
	public GameObject gameOptionsParentPanel;
	public GameObject loadSaveParentPanel; 

	public GameObject notificationPanel;
	public Text notificationText; 
    #endregion




    #region Load Save panel variables
    [Header("Load Save Panel Static Data")]
	public GameObject loadPanelHeader;
	public GameObject savePanelHeader;
	public Transform saveSlotDisplayPanel; 

	[Header("Load Save Panel Active References")]
	public List<GameObject> saveSlotObjectList; 
	public List<SaveSlotScript> saveSlotScriptList; 


	[Header("Load and Save panel Canvases")]
	public Button loadSaveBackButton;
	public Button saveButton;
	public Button loadButton;
	public Button deleteSaveButton;
	public Button topLevelMenuSaveButton; 

	[Header("Variables")]
	public int activeSlotPosition;
	/// <summary>
	/// Chooses save mode or load mode for the load/save panel. In save mode a "New Save" slot is
	/// added first and pressing Enter triggers SaveGame. SwitchOffMenuCanvas clears it.
	/// </summary>
	public bool isSaving;
	/// <summary>
	/// Set by the slots through SetSaveType. 0 means the "New Save" slot, which cannot be deleted
	/// and saves fresh. 1 means an existing slot, which is overwritten by deleting first and then
	/// saving.
	/// </summary>
	public int saveType; 

	/// <summary>
	/// Holds the target folder for a save and also the folder to load, since
	/// SetLoadFileLocationString writes the same field.
	/// </summary>
	public string newSaveFileLocationString = string.Empty;
	/// <summary>
	/// The folder deleted by DeleteActiveSaveSlot, and by SaveGame before an overwrite. An empty
	/// string means nothing is selected.
	/// </summary>
	public string deleteSaveFileLocationString = string.Empty;
	/// <summary>
	/// Counts the slots created since the last refresh and gives each slot its slotPositionInList.
	/// That keeps each slot's position equal to its index in saveSlotScriptList.
	/// </summary>
	public int loadSaveSlotCounter;  
	#endregion

	#region Game Options panel
	[Header("Game Options Panel")]
	public List<GameObject> gameOptionPanelList;
	public GameObject gameOptionsPanel;
	public GameObject graphicsOptionsPanel;
	public GameObject audioOptionsPanel;
	public GameObject keybindingsPanel; 
	/// <summary>
	/// Outline is 0 and Dot is 1. Both the toggle and the loader wrap any value above Dot back to
	/// Outline.
	/// </summary>
	public enum ReachableTileDisplayTypes {Outline, Dot }
	#endregion

	#region Graphics Options Panel
	[Header("Graphics Options Panel")]
	public string sceneName;


	public bool isFullscreen;
	public Text displayWindowText;

	/// <summary>
	/// Filled from Screen.resolutions by GetResolutions. currentResolutionPosition indexes into it,
	/// so it has to be filled before any resolution is set or shown.
	/// </summary>
	public Resolution[] resolutions;
	/// <summary>
	/// An index into resolutions. ShowNextResolution and ShowLastResolution wrap it at both ends.
	/// It is applied only when SaveGraphicsOptions or CheckForAndSetDefaultResolution calls
	/// SetResolution.
	/// </summary>
	public int currentResolutionPosition;
	public Text resolutionText;

	/// <summary>
	/// Ranges from 0 to 2. It indexes textureQualityStrings and becomes
	/// QualitySettings.masterTextureLimit, so 0 ("High") keeps full-size textures and each step
	/// halves them.
	/// </summary>
	public int textureQuality = 0;
	/// <summary>
	/// Compared against textureQuality in CheckForTextureChange.
	/// </summary>
	public int tempTextureQuality = 0;

	public List<string> textureQualityStrings = new List<string>(new string[] { "High", "Medium", "Low" });
	public Text textureQualityText;

	/// <summary>
	/// Ranges from 1 to 2 and goes straight into QualitySettings.vSyncCount. The label lookup
	/// subtracts one, so 1 shows "60FPS" and 2 shows "30FPS".
	/// </summary>
	public int vSyncCount;
	public Text vSyncText;
	public List<string> vsyncCountStrings = new List<string>(new string[] { "60FPS", "30FPS" });

	/// <summary>
	/// The lighting quality last applied. SaveGraphicsOptions compares it with lightingQuality to
	/// decide whether lightmaps must be refreshed.
	/// </summary>
	public int oldLightingQuality = 0;
    public int lightingQuality = 0;
	public Text lightingQualityText;
  
	public Text antiAliasingText;
	/// <summary>
	/// Ranges from 0 to 3 and indexes both antiAliasingValues and antiAliasingStrings, so those two
	/// lists must stay the same length and in the same order.
	/// </summary>
	public int antiAliasingSettingListPosition;
	public List<int> antiAliasingValues = new List<int>(new int[] { 0, 2, 4, 8 });
	public List<string> antiAliasingStrings = new List<string>(new string[] { "Off", "2x", "4x", "8x" });

    public Text filmGrainText;
    /// <summary>
    /// 0 means off and any other value means on. The toggle flips between 0 and 1, and the default
    /// is 1.
    /// </summary>
    public int filmGrainSetting; 

	public Text bloomText;
	public bool bloomActive;
    public bool showCityBG;
    public Text showCityBGText;

    /// <summary>
    /// 0 means no filter and 1 means the paint filter. HandleFilters applies it in combat scenes.
    /// </summary>
    public int cameraFilterType;
	public Text cameraFilterTypeText;

	/// <summary>
	/// Ranges from 0 to 2 and indexes shadowTypsStrings (Off, Hard, Soft). spotShadowTypeInt uses
	/// the same scheme.
	/// </summary>
	public int sunShadowTypeInt;
	public Text sunShadowTypeText;
	public List<string> shadowTypsStrings = new List<string>(new string[] {"Off", "Hard", "Soft" });

	public int spotShadowTypeInt;
	public Text spotShadowTypeText;


	public bool volumetricSpots;
	public Text volumetricSpotText;

	public bool fog = true;
	public Text fogText;

	public bool reflections = true;
	public Text reflectionText;

    /// <summary>
    /// Ranges from 1 to 3. The label lookup subtracts one, so 3 shows "High".
    /// </summary>
    public int maxRainIntensityInt;
	public Text maxRainIntensityText;
	public List<string> maxRainIntensityStringList = new List<string> (new string[] {"Low", "Medium", "High"});

	public bool wallVisionSetting;
	public Text wallVisionText;

	public bool hbaoSetting;
	public Text hbaoText; 
	#endregion

	#region Camera And Player Control Options Panel
	[Header("Camera and Player Control Panel")]

	[Header("Camera Control Setting")]
    public int cameraControlType;
    public Text cameraControlButtonText;

    [Header("Camera Rotation Setting")]
    public int cameraRotationType = 0;
    public Text cameraRotationTypeText;

    [Header("Move Speed Setting")]
    public Text cameraMoveSpeedText;
    /// <summary>
    /// Stepped in 0.25 increments from 1.0 up to 2.0 by ToggleCamerMoveSpeed, then pushed to the
    /// camera script in combat scenes.
    /// </summary>
    public float cameraMoveSpeedMultiplier;

    [Header("Misc. Game Settings")]
    public bool autoEndTurnBool;
    public Text autoEndTurnText; 

    public bool showBloodBool;
    public Text showBloodButtonText;

    public bool showFPS;
    public Text showFPSButtonText;

    public Text uiBeepsText;
    public bool playUIBeeps;
    public Text rainText;
    public bool playRainSFX;

    public Text fontSizeText;
    /// <summary>
    /// 0 is normal and 1 is large.
    /// </summary>
    public int fontSizeInt;
    public List<string> fontSizeStringList = new List<string> (new string[] { "Normal", "Large" });

    public bool showSubtitles;
    public Text showSubtitlesButtonText;

    public bool showReachableTiles;
    public Text showReachableTilesText;

    /// <summary>
    /// Holds a ReachableTileDisplayTypes value stored as an int so ES2 can save it directly.
    /// </summary>
    public int reachableTilesDisplayType;
    public Text minimalReachableTilesText;

    public Text tutorialsText;
    public bool tutorialsBool;

    public Text disableMouseScrollingText;
    public bool disableMouseScrolling;

    public Text playerLogText; 

	#endregion

	#region Audio Options Panel
	public Slider musicVolumeSlider;
	public Slider sfxVolumeSlider;

	/// <summary>
	/// Static, so the volumes are shared and outlive scene changes. RetrieveAudioOptionsData
	/// overwrites these starting values with stored values or with its own defaults of 0.4 and 0.7.
	/// </summary>
	public static float musicVolume = 0.5f;
    public static float sfxVolume = 0.4f;

	/// <summary>
	/// Copies of the volumes, refreshed on every retrieve and every slider update.
	/// </summary>
	public float tempMusicVolume;
    public float tempSFXVolume; 
	#endregion


	#region Key Binding Panel
	/// <summary>
	/// A parallel list to keyBindingActionNameList. Index i in both is cInput entry i, so both
	/// lists need the same length in the same order.
	/// </summary>
	public List<Text> keyBindingKeyList;
	public List<Text> keyBindingActionNameList; 
	/// <summary>
	/// Set by ChangeKey or StartCheckingForInput. Update clears it on the first key cInput reports
	/// and refreshes all key labels.
	/// </summary>
	public bool isCheckingForKeyInput = false; 
	#endregion

    #region Tooltip Panel
    public Text gameOptionsTooltipText;
    public Text graphicOptionsTooltipText; 
    /// <summary>
    /// Filled in Start by InitialiseGameOptionsTooltips. ShowGameOptionsTooltip indexes it directly
    /// with the tooltip number.
    /// </summary>
    public List<string> gameOptionsTooltipList = new List<string>(); 
    #endregion


	/// <summary>
	/// Reads every stored option as soon as the object exists, so the values are ready before any
	/// other script's Start asks for them.
	/// </summary>
	private void Awake()
	{
		sceneName = Application.loadedLevelName;
		RetrieveOptionsData();

		//if this script is instantiated while in the quality setting scene,
		// save the settings off and return to the game. 
        if(sceneName == "QualitySettingsScene")
		{
			// Saving straight after retrieving writes every option that had no stored key with its
			// default, so later scenes find stored values for all of them.
			SaveOptionsData(); 
			SceneManager.LoadScene("CompanySplash");
		}
	}

	public void Start()
	{
        // The tooltip list is only built here, so a tooltip requested before Start would index an
        // empty list.
        InitialiseGameOptionsTooltips();
	}

	void OnEnable()
	{
	}

	void Update()
	{
		// In save mode, pressing Enter calls SaveGame directly. SaveGame itself still requires
		// HomeScene and a non-empty folder name.
		if(isSaving == true)
		{
			if(Input.GetKeyUp(KeyCode.Return))
			{
				Debug.Log("GameOptionsScript.Update. Enter key pressed");
				SaveGame(); 	
			}	
		}

		// Waits for the key cInput captures after ChangeKey. The flag is cleared after the refresh
		// so the labels are rebuilt once per rebind.
		if (isCheckingForKeyInput)
		{
			if (cInput.anyKey)
			{
				Debug.Log("GameOptionsScript.Update. A key has been pressed. " + Input.inputString); 
				UpdateKeyBindingText();
				isCheckingForKeyInput = false;
			}
		}
	}

	/// <summary>
	/// Builds the panel lists that ChangeActiveTopLevelMenuPanel and
	/// ChangeActiveGameOptionsMenuPanel loop over. Each call replaces the old lists.
	/// </summary>
	public void RunOptionsUISetup()
	{
		AddTopLevelPanelsToList();
		AddGameOptionsPanelsToList();
	}

	/// <summary>
	/// Re-reads stored options, then rebuilds the panel lists.
	/// </summary>
	public void SetupOptions()
	{
		RetrieveOptionsData();
		RunOptionsUISetup();
	}



	public void AddTopLevelPanelsToList()
	{
		// A new list on each call, so calling this again does not duplicate entries.
		topLevelPanelList = new List<GameObject>();
		topLevelPanelList.Add(menuButtonPanel);
		topLevelPanelList.Add(gameOptionsParentPanel); 
		topLevelPanelList.Add(loadSaveParentPanel);
	}

	public void AddGameOptionsPanelsToList()
	{
		// Indices 0 to 3 here must match the cases ChangeActiveGameOptionsMenuPanel handles: 0
		// refreshes game options, 1 refreshes graphics and 3 refreshes key bindings.
		gameOptionPanelList = new List<GameObject>(); 
		gameOptionPanelList.Add(gameOptionsPanel);
		gameOptionPanelList.Add(graphicsOptionsPanel);
		gameOptionPanelList.Add(audioOptionsPanel); 
		gameOptionPanelList.Add(keybindingsPanel); 
	}

	/// <summary>
	/// Graphics and audio are read before game options. Their playerLogEnabled checks therefore see
	/// the previous value (true on first run), and only after RetrieveGameOptionsData does the
	/// stored log setting apply.
	/// </summary>
	public void RetrieveOptionsData()
	{
		RetrieveGraphicsOptionsData();
		RetrieveAudioOptionsData();
		RetrieveGameOptionsData();
	}

    /// <summary>
    /// Writes the audio, game and graphics settings. The graphics save also reapplies resolution,
    /// window mode, vsync and antialiasing, and in combat scenes it refreshes lighting and the
    /// camera.
    /// </summary>
    public void SaveOptionsData()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionScript.SaveOptionsData. Method called.");
        }


		SaveAudioOptionsData();
		SaveGameOptionsData(); 
		SaveGraphicsOptions(); 
	}

    /// <summary>
    /// Each key here must match the one RetrieveGameOptionsData reads, or the setting falls back to
    /// its default on the next load.
    /// </summary>
    public void SaveGameOptionsData()
    {
        ES2.Save(cameraControlType, "Options/CameraControl");
        ES2.Save(cameraRotationType, "Options/CameraRotation");
        ES2.Save(cameraMoveSpeedMultiplier, "Options/CameraMoveSpeedMultiplier");
        ES2.Save(showFPS, "Options/ShowFPS");
        ES2.Save(showBloodBool, "Options/ShowBlood");
        ES2.Save(autoEndTurnBool, "Options/AutoEndTurn");
        ES2.Save(showSubtitles, "Options/ShowSubtitles");
        ES2.Save(fontSizeInt, "Options/FontSizeInt");
        ES2.Save(playUIBeeps, "Options/uiBeeps");
        ES2.Save(playRainSFX, "Options/rainSFX");
        ES2.Save(tutorialsBool, "Options/Tutorials");
        ES2.Save(disableMouseScrolling, "Options/disableMouseScrolling");
        ES2.Save(playerLogEnabled, "Options/playerLog");
        ES2.Save(reachableTilesDisplayType, "Options/ReachableTileStyle"); 
    }

    public void RetrieveGameOptionsData()
    {
        // Every setting below follows the same pattern: load the stored value if its key exists,
        // otherwise use a fixed default. A missing key is never written here; that happens only on
        // the next save.
        if (ES2.Exists("Options/CameraControl"))
        {
            cameraControlType = ES2.Load<int>("Options/CameraControl");

        }
        else
        {
            // With no stored value, the camera control starts in Focus mode (1).
            cameraControlType = 1;
        }

        if (ES2.Exists("Options/CameraRotation"))
        {
            cameraRotationType = ES2.Load<int>("Options/CameraRotation");
        }
        else
        {
            cameraRotationType = 0;
        }

        if (ES2.Exists("Options/CameraMoveSpeedMultiplier"))
        {
            cameraMoveSpeedMultiplier = ES2.Load<float>("Options/CameraMoveSpeedMultiplier");
        }
        else
        {
            cameraMoveSpeedMultiplier = 1.0f;
        }

        if (ES2.Exists("Options/ShowFPS"))
        {
            showFPS = ES2.Load<bool>("Options/ShowFPS");
        }
        else
        {
            showFPS = false;
        }

        if (ES2.Exists("Options/ShowBlood"))
        {
            showBloodBool = ES2.Load<bool>("Options/ShowBlood");
        }
        else
        {
            showBloodBool = false;
        }

        if (ES2.Exists("Options/AutoEndTurn"))
        {
            autoEndTurnBool = ES2.Load<bool>("Options/AutoEndTurn");
        }
        else
        {
            autoEndTurnBool = true;
        }

        if (ES2.Exists("Options/FontSizeInt"))
        {
            fontSizeInt = ES2.Load<int>("Options/FontSizeInt");
        }
        else
        {
            fontSizeInt = 0;
        }

        if (ES2.Exists("Options/uiBeeps"))
        {
            playUIBeeps = ES2.Load<bool>("Options/uiBeeps");
        }
        else
        {
            playUIBeeps = true;
        }

        if (ES2.Exists("Options/rainSFX"))
        {
            playRainSFX = ES2.Load<bool>("Options/rainSFX");
        }
        else
        {
            playRainSFX = true; 
        }

        if (ES2.Exists("Options/ShowSubtitles"))
        {
            showSubtitles = ES2.Load<bool>("Options/ShowSubtitles");
        }
        else
        {
            showSubtitles = false;
        }

        if (ES2.Exists("Options/ReachableTileStyle"))
        {
            reachableTilesDisplayType = ES2.Load<int>("Options/ReachableTileStyle");
            // Only values above Dot are reset. A stored negative value is kept and shows as
            // "Filled Outline" in UpdateReachableTileDisplayTypeText.
            if (reachableTilesDisplayType > (int)ReachableTileDisplayTypes.Dot)
            {
                reachableTilesDisplayType = (int)ReachableTileDisplayTypes.Outline; 
            }
        }
        else
        {
            reachableTilesDisplayType = (int)ReachableTileDisplayTypes.Outline;
        }




         
        if (ES2.Exists("Options/Tutorials"))
        {
            tutorialsBool = ES2.Load<bool>("Options/Tutorials"); 
        }
        else
        {
            tutorialsBool = true; 
        }

        // Uses a helper that returns false when the key is missing.
        disableMouseScrolling = RetrieveMouseScrollingSetting();

        // Besides updating the flag, both branches set Unity's global logger, so turning the log
        // off silences every Debug.Log in the game. A missing key turns logging off.
        if (ES2.Exists("Options/playerLog"))
        {
            playerLogEnabled = ES2.Load<bool>("Options/playerLog");
            Debug.logger.logEnabled = playerLogEnabled;
        }
        else
        {
            playerLogEnabled = false;
            Debug.logger.logEnabled = playerLogEnabled; 
        }


		//update the UI if in an actual game/menu scene - the quality settings display is slightly different. 
		if (sceneName != "QualitySettingsScene")
		{
			// QualitySettingsScene skips all of these because they write to Text fields and HUD
			// objects.
			UpdateCameraControlButtonText();
			UpdateCameraRotationButtonText();
			UpdateCameraMoveSpeedText();
			HandleHUDFPSActiveState();
			UpdateShowFPSButtonText();
			UpdateShowBloodButtonText();
			UpdateAutoEndTurnText();
			UpdateShowSubtitlesButtonText();
			UpdateUIBeepsText(); 
			UpdateUIRainSFXText(); 
			UpdateFontSizeText(); 
			UpdateReachableTileDisplayTypeText(); 
			UpdateTutorialText();
			UpdateDisableScrollingText();
			UpdatePlayerLogText(); 
		}
    }

	/// <summary>
	/// Returns the stored flag, or false when nothing is stored.
	/// </summary>
	public bool RetrieveMouseScrollingSetting()
	{
		if(ES2.Exists("Options/disableMouseScrolling"))
		{
			return ES2.Load<bool>("Options/disableMouseScrolling");    
		}
		else
		{
			return false;
		}
	}

    #region OPTIONS METHODS

    /// <summary>
    /// Cycles 0, 1, 2, then back to 0. The new value is shown right away but is only stored by
    /// SaveGameOptionsData.
    /// </summary>
    public void ToggleCameraControlSetting()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
        cameraControlType++;

        if (cameraControlType > 2)
        {
            cameraControlType = 0;
        }

        UpdateCameraControlButtonText(); 
    }

    /// <summary>
    /// Values outside 0 to 2 leave the label unchanged.
    /// </summary>
    public void UpdateCameraControlButtonText()
    {
        if (cameraControlType == 2)
        {
            cameraControlButtonText.text = "Computer Camera Control: Off";
        }   
        else if (cameraControlType == 0)
        {
            cameraControlButtonText.text = "Computer Camera Control: On";
        }
		else if (cameraControlType == 1)
		{
			cameraControlButtonText.text = "Computer Camera Control: Focus"; 
		}
    }

    /// <summary>
    /// Cycles between 0 and 1.
    /// </summary>
    public void ToggleCameraRotationSetting()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
        cameraRotationType++;
        
        if (cameraRotationType > 1)
        {
            cameraRotationType = 0;
        }
        
        UpdateCameraRotationButtonText();
    }

    public void UpdateCameraRotationButtonText()
    {
        if (cameraRotationType == 0)
        {
            cameraRotationTypeText.text = "Camera Rotation: 90 Degrees";
        }
        else if (cameraRotationType == 1)
        {
            cameraRotationTypeText.text = "Camera Rotation: 45 Degrees";
        }
    }

    /// <summary>
    /// Adds 0.25 and wraps once past 2.0, so the cycle is 1.0, 1.25, 1.5, 1.75, 2.0 and back to
    /// 1.0. Quarters are exact in binary floating point, so the comparison at 2.0 never drifts.
    /// </summary>
    public void ToggleCamerMoveSpeed()
    {
        cameraMoveSpeedMultiplier += 0.25f;

        if (cameraMoveSpeedMultiplier > 2.0f)
        {
            cameraMoveSpeedMultiplier = 1.0f;
        }
        // The label is skipped in QualitySettingsScene, where the speed Text is not updated.
        if (sceneName != "QualitySettingsScene")
        {
            UpdateCameraMoveSpeedText();
        }

		// The camera script lives under battleControlScript, so it is only reached outside
		// HomeScene and MainMenu.
		if( (uiManagerScript.sceneName != "HomeScene") && (uiManagerScript.sceneName != "MainMenu"))
		{
			SetCameraSpeedMultiplier(); 
		}

        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void UpdateCameraMoveSpeedText()
    {
        cameraMoveSpeedText.text = "Camera Speed Multiplier: " + cameraMoveSpeedMultiplier.ToString("f2") + "X";
    }

    /// <summary>
    /// Copies the multiplier to the combat camera if one exists, so a speed change takes effect
    /// without a save.
    /// </summary>
    public void SetCameraSpeedMultiplier()
    {
        if(uiManagerScript.battleControlScript.cameraControlScript != null)
        {

            uiManagerScript.battleControlScript.cameraControlScript.cameraMoveSpeedMultiplier = cameraMoveSpeedMultiplier; 
        }
    }

    /// <summary>
    /// Flips the flag, then updates the HUD counter and the label together so they always agree.
    /// </summary>
    public void ToggleShowFPSState()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (!showFPS)
        {
            showFPS = true;    
        }
        else
        {
            showFPS = false;        
        }

        HandleHUDFPSActiveState();
        UpdateShowFPSButtonText();
    }

    /// <summary>
    /// Enables or disables both the FPS script component and its GameObject together.
    /// </summary>
    public void HandleHUDFPSActiveState()
    {
        if (showFPS)
        {
            uiManagerScript.hudFPSScript.enabled = true;
            uiManagerScript.hudFPSObject.SetActive(true);    
        }
        else
        {
            uiManagerScript.hudFPSScript.enabled = false;
            uiManagerScript.hudFPSObject.SetActive(false);    
        }
    }

    public void UpdateShowFPSButtonText()
    {
        if (showFPS)
        {
            showFPSButtonText.text = "Show FPS: On";
        }
        else
        {
            showFPSButtonText.text = "Show FPS: Off";
        }
    }

    public void ToggleBloodState()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (showBloodBool)
        {
            showBloodBool = false;
        }
        else
        {
            showBloodBool = true; 
        }

        UpdateShowBloodButtonText();
    }

    public void UpdateShowBloodButtonText()
    {
        if (showBloodBool)
        {
            showBloodButtonText.text = "Show Blood: On";
        }
        else
        {
            showBloodButtonText.text = "Show Blood: Off";
        }
    }

    public void ToggleAutoEndTurn()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (autoEndTurnBool)
        {
            autoEndTurnBool = false;
        }
        else
        {
            autoEndTurnBool = true;
        }

        UpdateAutoEndTurnText ();
    }

    public void UpdateAutoEndTurnText()
    {
        if (autoEndTurnBool)
        {
            autoEndTurnText.text = "Auto End Turn: On";
        }
        else
        {
            autoEndTurnText.text = "Auto End Turn: Off";
        }
    }

    public void ToggleSubtitlesState()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (showSubtitles)
        {
            showSubtitles = false;
        }
        else
        {
            showSubtitles = true;
        }
        UpdateShowSubtitlesButtonText();
    }

    public void UpdateShowSubtitlesButtonText()
    {
        if (showSubtitles)
        {
            showSubtitlesButtonText.text = "Subtitles: On";
        }
        else
        {
            showSubtitlesButtonText.text = "Subtitles: Off";
        }
    }

    /// <summary>
    /// Cycles between 0 and 1.
    /// </summary>
    public void ToggleFontSizeState()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        fontSizeInt++;

        if (fontSizeInt > 1)
        {
            fontSizeInt = 0; 
        }

        UpdateFontSizeText(); 
    }

    public void UpdateFontSizeText()
    {
        if (fontSizeInt == 0)
        {
            fontSizeText.text = "Font Size: Normal";
        }
        else
        {
            fontSizeText.text = "Font Size: Large";
        }

    }

    /// <summary>
    /// Only the flag and label change here. The value is stored by SaveGameOptionsData.
    /// </summary>
    public void ToggleUIBeeps()
    {
        if (!playUIBeeps)
        {
            playUIBeeps = true;    
        }
        else
        {
            playUIBeeps = false;    
        }
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        UpdateUIBeepsText(); 
    }

    public void UpdateUIBeepsText()
    {
        if(playUIBeeps)
        {
            uiBeepsText.text = "Confirmation Beeps: On"; 
        }
        else
        {
            uiBeepsText.text = "Confirmation Beeps: Off"; 
        }
    }

    /// <summary>
    /// After flipping the flag, UpdateSFXVolume re-reads the SFX slider and tells the weather
    /// script to refresh its audio, which is how the rain change reaches the sound.
    /// </summary>
    public void ToggleRainSFX()
    {
        if (!playRainSFX)
        {
            playRainSFX = true;  
        }
        else
        {
            playRainSFX = false; 
        }
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        UpdateUIRainSFXText();

        UpdateSFXVolume(); 
    }

    public void UpdateUIRainSFXText()
    {
        if (playRainSFX)
        {
            rainText.text = "Rain SFX: On"; 
        }
        else
        {
            rainText.text = "Rain SFX: Off"; 
        }
    }

    /// <summary>
    /// Steps Outline to Dot and wraps past Dot back to Outline, giving 0, 1, 0.
    /// </summary>
    public void ToggleReachableTileDisplayType()
    {
        reachableTilesDisplayType++;
        if (reachableTilesDisplayType > (int)ReachableTileDisplayTypes.Dot)
        {
            reachableTilesDisplayType = (int)ReachableTileDisplayTypes.Outline; 
        }

        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        UpdateReachableTileDisplayTypeText();
    }

    public void UpdateReachableTileDisplayTypeText()
    {
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.UpdateReachableTileDisplayType. Method called."); 
        }

       if(reachableTilesDisplayType == (int)ReachableTileDisplayTypes.Outline)
        {
            minimalReachableTilesText.text = "Movement Display: Outline"; 
        }
        else if (reachableTilesDisplayType == (int)ReachableTileDisplayTypes.Dot)
        {
            minimalReachableTilesText.text = "Movement Display: Dot"; 
        }
       else //filled outline
        {
            minimalReachableTilesText.text = "Movement Display: Filled Outline";
        }
    }

    public void ToggleTutorialState()
    {
        if (tutorialsBool)
        {
            tutorialsBool = false;    
        }
        else
        {
            tutorialsBool = true;    
        }

        uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
        UpdateTutorialText ();
    }

    public void UpdateTutorialText()
    {
        if (tutorialsBool)
        {
            tutorialsText.text = "Tutorials: On";    
        }
        else
        {
            tutorialsText.text = "Tutorials: Off"; 
        }
    }

	public void ToggleDisableScrolling()
	{
		if(disableMouseScrolling)
		{
			disableMouseScrolling = false;
		}
		else
		{
			disableMouseScrolling = true; 
		}
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
		UpdateDisableScrollingText();
	}

	public void UpdateDisableScrollingText()
	{
		if(disableMouseScrolling)
		{
			disableMouseScrollingText.text = "Disable Mouse Scrolling: On";
		}
		else
		{
			disableMouseScrollingText.text = "Disable Mouse Scrolling: Off";
		}
	}

    /// <summary>
    /// Changes take effect at once, because Unity's logger flag is switched along with
    /// playerLogEnabled.
    /// </summary>
    public void TogglePlayerLog()
    {
        
        if (playerLogEnabled)
        {
            playerLogEnabled = false;
            Debug.logger.logEnabled = false;   
        }
        else
        {
            playerLogEnabled = true;
            Debug.logger.logEnabled = true; 
        }
         
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        UpdatePlayerLogText(); 
    }

    public void UpdatePlayerLogText()
    {
        if (playerLogEnabled)
        {
            playerLogText.text = "Player Log: On";    
        }
        else
        {
            playerLogText.text = "Player Log: Off";    
        }
    }

    #endregion

    #region Graphics options Menu Settings 

    /// <summary>
    /// The order matters. GetResolutions must fill the array before CheckForAndSetDefaultResolution
    /// indexes it, and RetrieveWindowedSetting must load isFullscreen before SetDisplayWindowType
    /// applies it. Several of these calls apply settings to the engine straight away, not just read
    /// them.
    /// </summary>
    public void RetrieveGraphicsOptionsData()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.RetrieveGraphicsOptionsData. Method called.");
        }
        GetResolutions();
		CheckForAndSetDefaultResolution();
		RetrieveWindowedSetting();
		SetDisplayWindowType();
		RetrieveTextureQuality();
		RetrieveVSyncFrequency();
		RetrieveAntiAliasingSettingListPosition();
		RetrieveSunShadowTypeInt();
		RetrieveSpotShadowTypeInt();
		RetrieveLightingQualitySetting();
		RetrieveFogSetting();
		RetrieveReflectionSettings();
		RetrieveBloomSetting();
        RetrieveShowCityBackgroundBool();
		RetrieveCameraFilterSetting();
        RetrieveFilmGrainSetting();
		RetrieveVolumetricSpotLightSetting();
		RetrieveMaxRainIntensity();
		RetrieveWallVisionSetting();
		RetrieveHBAOSetting(); 
    }

	/// <summary>
	/// Saves graphics options only when tempTextureQuality equals textureQuality. Otherwise nothing
	/// is stored or applied.
	/// </summary>
	public void CheckForTextureChange()
	{
		if (tempTextureQuality == textureQuality)
		{
			SaveGraphicsOptions(); 
		}
	}

	/// <summary>
	/// Graphics keys use both bare names and "Options/" prefixes. Each must match the key its
	/// Retrieve... method reads.
	/// </summary>
	public void SaveGraphicsOptions()
	{
        ES2.Save(isFullscreen, "Fullscreen");
        ES2.Save(currentResolutionPosition, "resPosition");
        ES2.Save(textureQuality, "texQuality");
        ES2.Save(vSyncCount, "vSyncCount");
        ES2.Save(antiAliasingSettingListPosition, "AASettingListPosition");
        ES2.Save(bloomActive, "bloomActive");
        ES2.Save(showCityBG, "Options/ShowCityBG");
        ES2.Save(cameraFilterType, "Options/CameraFilterType");
        ES2.Save(filmGrainSetting, "Options/FilmGrain"); 
        ES2.Save(sunShadowTypeInt, "SunShadowTypeInt");
        ES2.Save(spotShadowTypeInt, "SpotShadowTypeInt");
        ES2.Save(fog, "fogBool");
        ES2.Save(reflections, "reflectionsBool");
		ES2.Save(volumetricSpots, "VolumetricSpotsBool");
		ES2.Save(maxRainIntensityInt, "maxRainIntensityInt");
		ES2.Save(wallVisionSetting, "wallVisionSetting");
		ES2.Save(hbaoSetting, "hbaoSetting");
		ES2.Save(lightingQuality, "lightingQuality");

        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.SaveGraphicsOptions. Method called. sun shadow type: " + sunShadowTypeInt + " spot shadow type: " + spotShadowTypeInt); 
        }

		// Resolution is applied before SetDisplayWindowType, so SetResolution passes the
		// fullscreen state Screen had before this save. The window mode is then switched
		// separately.
		SetResolution(resolutions[currentResolutionPosition].width, resolutions[currentResolutionPosition].height);
		SetDisplayWindowType();
		SetVsyncFrequency();
		SetAALevel();


		//update camera and lighting quality if we are in a combat scene. 
		//No point in updating if just in the menu. 
        if ((sceneName != "HomeScene")
            && (sceneName != "MainMenu")
            && (sceneName != "QualitySettingsScene"))
        {

			// Lightmaps are rebuilt only when lighting quality changed since the last apply.
			// Recording the new value means a second save with no change skips the rebuild.
			bool updateLightmapsBool = false;
			if(oldLightingQuality != lightingQuality)
			{
				Debug.Log("GameOptionsScript.SaveGraphicsOptions. Lighting quality has changed!");
				updateLightmapsBool = true;
				oldLightingQuality = lightingQuality;

			} 
				
                // Both refreshes go through battleControlScript, which is why the block is limited
                // to scenes other than HomeScene, MainMenu and QualitySettingsScene.
                uiManagerScript.battleControlScript.timeOfDayWeatherScript.RefreshQualitySettings(updateLightmapsBool);
			uiManagerScript.battleControlScript.cameraControlScript.CheckCameraRelatedQualitySettings();

        }
	}

	/// <summary>
	/// Defaults to fullscreen when nothing is stored.
	/// </summary>
	public void RetrieveWindowedSetting()
	{
		if(ES2.Exists("Fullscreen"))
		{
			isFullscreen = ES2.Load<bool>("Fullscreen");
		}
		else
		{
			isFullscreen = true; 
		}

		//update UI if not quality settings scene
		if (sceneName != "QualitySettingsScene")
		{
			UpdateDisplayWindowText();
		}
	}

	public void SetDisplayWindowType()
	{
		// The local flag is always true, so Screen.fullScreen simply follows isFullscreen.
		bool isAlwaysFullscreenBool = true; 
        
		if(isAlwaysFullscreenBool)
		{
			if (isFullscreen)
			{
				Screen.fullScreen = true;
			}
			else
			{
				Screen.fullScreen = false;
			}
		}
	}

	/// <summary>
	/// Only the flag and label change. The window mode switches on the next SaveGraphicsOptions.
	/// </summary>
	public void ToggleDisplayWindowType()
	{
		if (isFullscreen)
		{
			isFullscreen = false;
		}
		else
		{
			isFullscreen = true;
		}
		UpdateDisplayWindowText();
	}

	public void UpdateDisplayWindowText()
	{
		if (isFullscreen)
		{
			displayWindowText.text = "Display Type: Fullscreen";
		}
		else
		{
			displayWindowText.text = "Display Type: Windowed";
		}
	}

	public void GetResolutions()
	{
		// Takes whatever list of resolutions the display reports at call time, so stored positions
		// index into the current list.
		resolutions = Screen.resolutions;
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.GetResolutions. Method called. Number of resolutions is: " + resolutions.Length);
        }
    }

	/// <summary>
	/// Relies on resolutions holding at least one entry. With no stored position, the last entry in
	/// the list is used.
	/// </summary>
	public void CheckForAndSetDefaultResolution()
	{
		if(ES2.Exists("resPosition"))
		{
			currentResolutionPosition = ES2.Load<int>("resPosition");

			// A stored index past the end is clamped to the last entry. For example, a stored 12
			// with 8 resolutions becomes 7.
			if(currentResolutionPosition > resolutions.Length - 1)
			{
				currentResolutionPosition = resolutions.Length - 1; 
			}
		}
		else
		{
			currentResolutionPosition = resolutions.Length - 1;
		}

		Resolution res = resolutions[currentResolutionPosition];
		SetResolution(res.width, res.height);
	}

	public void SetResolution(int widthIn, int heightIn)
	{
		if (playerLogEnabled)
		{
			Debug.Log("GameOptionsScript.SetResolution. Fullscreen. Width: " + widthIn + " Height: " + heightIn);
		}
		// Keeps the current fullscreen state and changes only the size.
		Screen.SetResolution(widthIn, heightIn, Screen.fullScreen);

		if (sceneName != "QualitySettingsScene")
		{
			DisplayResolution();
		}
	}

	/// <summary>
	/// Only moves the index and the label, wrapping from the last entry back to 0. The size changes
	/// when SaveGraphicsOptions applies it.
	/// </summary>
	public void ShowNextResolution()
	{
		currentResolutionPosition++;
		uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
		if (currentResolutionPosition > resolutions.Length - 1)
		{
			currentResolutionPosition = 0;
		}
		DisplayResolution(); 
	}

	/// <summary>
	/// Wraps from 0 back to the last entry.
	/// </summary>
	public void ShowLastResolution()
	{
		currentResolutionPosition--;
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		if (currentResolutionPosition < 0)
		{
			currentResolutionPosition = resolutions.Length - 1;
		}

		DisplayResolution(); 

	}

	public void DisplayResolution()
	{
		// Shows the entry at currentResolutionPosition, which may not be applied yet.
		resolutionText.text = "Resolution: " + resolutions[currentResolutionPosition].width + " x " + resolutions[currentResolutionPosition].height;
	}

	/// <summary>
	/// Defaults to 0, which is full-size textures, and then applies or labels it.
	/// </summary>
	public void RetrieveTextureQuality()
	{
		if(ES2.Exists("texQuality"))
		{
			textureQuality = ES2.Load<int>("texQuality");
		}
		else
		{
			textureQuality = 0;
		}
		SetTextureQuality(); 
	}

	public void SetTextureQuality()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.SetTextureQuality. Texture quality is: " + textureQuality);
        }


		//handle text for the quality settings screen seperately - calling
		//settexturequality just once would result in a very long delay for the quality scene, as it would set
		//the new texture quality value on every redraw of the quality settings screen
		if (sceneName != "QualitySettingsScene")
		{
            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsScript.SetTextureQuality. Texture quality not changed.");
            }
			UpdateTextureQualityLabel();
		}
		else
		{
            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsScript.SetTextureQuality. Texture quality changed.");
            }
			// The texture limit is only applied to the engine while in QualitySettingsScene.
			// Elsewhere a change takes effect the next time that scene runs this method.
			QualitySettings.masterTextureLimit = textureQuality;
		}
	}

	public void UpdateTextureQualityLabel()
	{
		textureQualityText.text = "Texture Quality: " + textureQualityStrings[textureQuality];
	}

	/// <summary>
	/// Lowers the index, which raises the quality: from High (0) it wraps to Low (2), then goes on
	/// to Medium (1) and High (0).
	/// </summary>
	public void NextTextureQuality()
	{
		textureQuality--;

		uiManagerScript.uiInputAudioScript.PlayUIPositive();

		if (textureQuality < 0)
		{
			textureQuality = 2;
		}
		UpdateTextureQualityLabel();
	}

	/// <summary>
	/// Raises the index and wraps past 2 back to 0, giving High, Medium, Low, High.
	/// </summary>
	public void LastTextureQuality()
	{
		textureQuality++;

		uiManagerScript.uiInputAudioScript.PlayUIPositive();

		if (textureQuality > 2)
		{
			textureQuality = 0;
		}
		UpdateTextureQualityLabel();
	}

	/// <summary>
	/// Defaults to 1, which waits for every vertical blank.
	/// </summary>
	public void RetrieveVSyncFrequency()
	{
		if(ES2.Exists("vSyncCount"))
		{
			vSyncCount = ES2.Load<int>("vSyncCount"); 
		}
		else
		{
			vSyncCount = 1; 
		}

		SetVsyncFrequency();

		if (sceneName != "QualitySettingsScene")
		{
			UpdateVsnycText();
		}
	}

	public void SetVsyncFrequency()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.SetVsyneFrequency. Method called. VSnyc count: " + vSyncCount);
        }
		QualitySettings.vSyncCount = vSyncCount; 
	}

	public void UpdateVsnycText()
	{
		// Subtracts one because vSyncCount runs from 1 to 2. For example, 2 maps to index 1,
		// "30FPS".
		vSyncText.text = "Frame Rate: " + vsyncCountStrings[vSyncCount - 1]; 
	}

	/// <summary>
	/// Cycles between 1 and 2. It is applied to QualitySettings only on the next
	/// SaveGraphicsOptions.
	/// </summary>
	public void NextVSyncSetting()
	{
		vSyncCount++;
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		if (vSyncCount > 2)
		{
			vSyncCount = 1;
		}
			UpdateVsnycText(); 
	}

	public void LastVSnycSetting()
	{
		vSyncCount--;
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		if (vSyncCount < 1)
		{
			vSyncCount = 2;
		}
			UpdateVsnycText(); 
	}

	public void RetrieveAntiAliasingSettingListPosition()
	{
		if(ES2.Exists("AASettingListPosition"))
		{
			antiAliasingSettingListPosition = ES2.Load<int>("AASettingListPosition");      
		}
		else
		{
			// Defaults to 3, which maps to 8x antialiasing.
			antiAliasingSettingListPosition = 3;
		}

		SetAALevel();
	}

	public void SetAALevel()
	{
		// Sets the MSAA sample count from the list. For example, position 2 gives 4 samples.
		QualitySettings.antiAliasing = antiAliasingValues[antiAliasingSettingListPosition]; 
		if (playerLogEnabled)
		{
			Debug.Log("GameOptionsScript.SetAALevel. Method called. AA list pos: " + antiAliasingSettingListPosition);    
		}
		if (playerLogEnabled)
		{
			Debug.Log("GameOptionsScript.SetAALevel. Antialiasing leve: " + QualitySettings.antiAliasing);
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateAALabel ();
		}
	}

	public void UpdateAALabel()
	{
		antiAliasingText.text = "Antialiasing: " + antiAliasingStrings[antiAliasingSettingListPosition];
	}

	/// <summary>
	/// Wraps past 3 back to 0. Only the label changes until the next save applies SetAALevel.
	/// </summary>
	public void NextAASettingListPosition()
	{
		antiAliasingSettingListPosition++;

		uiManagerScript.uiInputAudioScript.PlayUIPositive();

		if (antiAliasingSettingListPosition > 3)
		{
			antiAliasingSettingListPosition = 0;
		}

		UpdateAALabel(); 
	}

	public void LastAASettingListPosition()
	{
		antiAliasingSettingListPosition--;

		uiManagerScript.uiInputAudioScript.PlayUIPositive();

		if(antiAliasingSettingListPosition < 0)
		{
			antiAliasingSettingListPosition = 3; 
		}

		UpdateAALabel(); 
	}

	/// <summary>
	/// The loaded value is copied into oldLightingQuality, so the first save after loading rebuilds
	/// lightmaps only if the value was then changed.
	/// </summary>
	public void RetrieveLightingQualitySetting()
	{
		if(ES2.Exists("lightingQuality"))
		{
			lightingQuality = ES2.Load<int>("lightingQuality");
			oldLightingQuality = lightingQuality; 
		}
		else
		{
			lightingQuality = 0; 
			oldLightingQuality = lightingQuality; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateLightingQualityText(); 
		}
	}

	/// <summary>
	/// Lowers the index, which means higher quality, and wraps below 0 to 2. This mirrors
	/// NextTextureQuality.
	/// </summary>
	public void ShowNextLightLevelSetting()
	{
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		lightingQuality--;

		if(lightingQuality < 0)
		{
			lightingQuality = 2; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateLightingQualityText(); 
		}
	}

	public void ShowLastLightLevelSetting()
	{

		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		lightingQuality++;

		if(lightingQuality > 2)
		{
			lightingQuality = 0; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateLightingQualityText(); 
		}
	}

	public void UpdateLightingQualityText()
	{
		// Lighting uses the texture quality labels, so 0 is "High" and 2 is "Low".
		lightingQualityText.text = "Lighting Quality: " + textureQualityStrings[lightingQuality]; 
	}


	/// <summary>
	/// Defaults to on when nothing is stored.
	/// </summary>
	public void RetrieveBloomSetting()
	{
		if(ES2.Exists("bloomActive"))
		{
			bloomActive = ES2.Load<bool>("bloomActive");
		}
		else
		{
			bloomActive = true; 
		}

		//don't update text when in quality settings scene
		if (sceneName != "QualitySettingsScene")
		{
			UpdateBloomLabelText(); 
		}
	}

	public void UpdateBloomLabelText()
	{
		if (bloomActive)
		{
			bloomText.text = "Bloom: On";
		}
		else
		{
			bloomText.text = "Bloom: Off";
		}
	}

	public void ToggleBloomSetting()
	{
	 uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
		if (bloomActive)
		{
			bloomActive = false;
		}
		else
		{
			bloomActive = true; 
		}

		UpdateBloomLabelText(); 
	}

    /// <summary>
    /// Defaults to on when nothing is stored.
    /// </summary>
    public void RetrieveShowCityBackgroundBool()
    {
        if (ES2.Exists("Options/ShowCityBG"))
        {
            showCityBG = ES2.Load<bool>("Options/ShowCityBG"); 

        }
        else
        {
            showCityBG = true; 
        }
       

        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.RetrieveGameOptionsData. Method called. Show city BG: " + showCityBG); 
        }

        if (sceneName != "QualitySettingsScene")
        {
            UpdateShowCityButtonText(); 
        }
    }

    public void ToggleShowCityBool()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        if (!showCityBG)
        {
            showCityBG = true;    
        }
        else
        {
            showCityBG = false;    
        }
        UpdateShowCityButtonText();
    }

    public void UpdateShowCityButtonText()
    {
        if (showCityBG)
        {
            showCityBGText.text = "Show City Background: On";    
        }
        else
        {
            showCityBGText.text = "Show City Background: Off";    
        }
    }

    /// <summary>
    /// Defaults to 1, which is on, when nothing is stored.
    /// </summary>
    public void RetrieveFilmGrainSetting()
    {
        if (ES2.Exists("Options/FilmGrain"))
        {
            filmGrainSetting = ES2.Load<int>("Options/FilmGrain");
        }
        else
        {
            filmGrainSetting = 1; 
        }

        if (sceneName != "QualitySettingsScene")
        {
            UpdateFilmGrainButtonText(); 
        }
    }

    /// <summary>
    /// Flips between 0 and 1 and applies it to the camera immediately through HandleFilters, unlike
    /// most graphics toggles, which wait for a save.
    /// </summary>
    public void ToggleFilmGrain()
    {
        filmGrainSetting++;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        if(filmGrainSetting > 1)
        {
            filmGrainSetting = 0; 
        }

        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.ToggleFilmGrain: " + filmGrainSetting); 
        }
        HandleFilters(); 
        UpdateFilmGrainButtonText(); 
    }

    public void UpdateFilmGrainButtonText()
    {
        if(filmGrainSetting == 0)
        {
            filmGrainText.text = "Film Grain: Off"; 
        }
        else
        {
            filmGrainText.text = "Film Grain: On"; 
        }
    }

	/// <summary>
	/// Defaults to 0, which is no filter, when nothing is stored.
	/// </summary>
	public void RetrieveCameraFilterSetting()
	{
		if(ES2.Exists("Options/CameraFilterType"))
		{
			cameraFilterType = ES2.Load<int>("Options/CameraFilterType"); 
		}
		else
		{
			cameraFilterType = 0; 
		}

        if(sceneName != "QualitySettingsScene")
        {
		UpdateCameraFilterTypeButtonText(); 
        }
	}

	public void ToggleCameraFilterType()
	{
		cameraFilterType++;
		uiManagerScript.uiInputAudioScript.PlayUIPositive(); 

		if(cameraFilterType > 1)
		{
			cameraFilterType = 0; 
		}

        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.ToggleCameraFilterType. Camera filter change to: " + cameraFilterType); 
        }
        
        HandleFilters(); 
		UpdateCameraFilterTypeButtonText(); 
	}

	/// <summary>
	/// Applies both the camera filter and film grain to the combat camera. It does nothing in
	/// HomeScene and MainMenu, where battleControlScript is not used.
	/// </summary>
	public void HandleFilters()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.HandleFilters. Method called."); 
        }

		if (uiManagerScript.sceneName != "HomeScene" && uiManagerScript.sceneName != "MainMenu") //to avoid null reference exception when quitting game
		{
			//switch on/off camera filter
			if (cameraFilterType == 0)
			{
				uiManagerScript.battleControlScript.cameraControlScript.ImmediatelySwitchOffOilPaintingFilter(); 
			}
			else //turn it back on as appropriate. 
			{
				// The camera script's reducing flag is cleared before the filter is turned back
				// on.
				uiManagerScript.battleControlScript.cameraControlScript.isReducingOilPaintingFilter = false;
				uiManagerScript.battleControlScript.cameraControlScript.TurnOnOilPaintingFilter();
			}

            if (filmGrainSetting == 0)
            {
                uiManagerScript.battleControlScript.cameraControlScript.DisableFilmGrain(); 
            }
            else
            {
                uiManagerScript.battleControlScript.cameraControlScript.EnableFilmGrain(); 
            } 
		}
	}

	public void UpdateCameraFilterTypeButtonText()
	{
		if(cameraFilterType == 0)
		{
			cameraFilterTypeText.text = "Camera Filter: None";
		}
		else
		{
			cameraFilterTypeText.text = "Camera Filter: Paint";
		}
	}





    /// <summary>
    /// Shadow types are stored as ints from 0 to 2 and used directly as indices into
    /// shadowTypsStrings.
    /// </summary>
    public void RetrieveSunShadowTypeInt()
    {
        if (ES2.Exists("SunShadowTypeInt"))
        {
            sunShadowTypeInt = ES2.Load<int>("SunShadowTypeInt"); 

            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsScript.RetrieveSunShadowTypeInt. Sun int: " + sunShadowTypeInt); 
            }
        }
        else
        {
            //default to soft shadows
            sunShadowTypeInt = 2;

			if (playerLogEnabled)
			{
				Debug.Log("GameOptionsScript.RetrieveSunShadowTypeInt. No value found for sun shadow type int");
			}
        }

        if (sceneName != "QualitySettingsScene")
        {
            UpdateSunShadowTypeText(); 
        }
    }

    public void UpdateSunShadowTypeText()
    {
        // An out-of-range stored value would fail here, because the index is not clamped.
        sunShadowTypeText.text = "Sun Shadow Type: " + shadowTypsStrings[sunShadowTypeInt];
    }

    /// <summary>
    /// Cycles 0, 1, 2 and back to 0. Only the label changes until the next save.
    /// </summary>
    public void NextSunShadowType()
    {
        sunShadowTypeInt++;
        uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
        if (sunShadowTypeInt > 2)
        {
            sunShadowTypeInt = 0;
        }

        UpdateSunShadowTypeText();
    }

    public void LastSunShadowType()
    {
        sunShadowTypeInt--;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (sunShadowTypeInt < 0)
        {
            sunShadowTypeInt = 2;
        }

        UpdateSunShadowTypeText();
    }

    /// <summary>
    /// Defaults to soft shadows (2), the same as the sun.
    /// </summary>
    public void RetrieveSpotShadowTypeInt()
    {
        if (ES2.Exists("SpotShadowTypeInt"))
        {
            spotShadowTypeInt = ES2.Load<int>("SpotShadowTypeInt");
        }
        else
        {
            spotShadowTypeInt = 2;
        }

        if (sceneName != "QualitySettingsScene")
        {
            UpdateSpotShadowTypeText(); 
        }
    }

    public void UpdateSpotShadowTypeText()
    {
        spotShadowTypeText.text = "Spot Shadow Type: " + shadowTypsStrings[spotShadowTypeInt];
    }

    public void NextSpotShadowType()
    {
        spotShadowTypeInt++;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (spotShadowTypeInt > 2)
        {
            spotShadowTypeInt = 0;
        }

        UpdateSpotShadowTypeText();
    }

    public void LastSpotShadowType()
    {
        spotShadowTypeInt--;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (spotShadowTypeInt < 0)
        {
            spotShadowTypeInt = 2;
        }

        UpdateSpotShadowTypeText();
    }


	/// <summary>
	/// Defaults to on when nothing is stored.
	/// </summary>
	public void RetrieveVolumetricSpotLightSetting()
	{
		if(ES2.Exists("VolumetricSpotsBool"))
		{
			volumetricSpots = ES2.Load<bool>("VolumetricSpotsBool"); 
		}
		else
		{
			volumetricSpots = true; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateVolumetricSpotsText(); 
		}
	}

	public void UpdateVolumetricSpotsText()
	{
		if(volumetricSpots)
		{
			volumetricSpotText.text = "Volumetric Spotlights: On"; 
		}
		else
		{
			volumetricSpotText.text = "Volumetric Spotlights: Off"; 
		}
	}

	public void ToggleVolumentricSpots()
	{
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		if(volumetricSpots)
		{
			volumetricSpots = false; 
		}
		else
		{
			volumetricSpots = true; 
		}

		UpdateVolumetricSpotsText(); 
	}

	/// <summary>
	/// Defaults to on when nothing is stored.
	/// </summary>
	public void RetrieveFogSetting()
	{
		if(ES2.Exists ("fogBool"))
		{
			fog = ES2.Load<bool>("fogBool"); 
		}
		else
		{
			fog = true; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateFogText(); 
		}
	}

	public void ToggleFog()
	{

		if(fog)
		{
			fog = false; 
		}
		else
		{
			fog = true; 
		}

		UpdateFogText(); 
	}

	public void UpdateFogText()
	{
		if(fog)
		{
			fogText.text = "Fog: On"; 
		}
		else
		{
			fogText.text = "Fog: Off"; 
		}
	}

	public void RetrieveReflectionSettings()
	{
		if(ES2.Exists("reflectionsBool"))
		{
			reflections = ES2.Load<bool>("reflectionsBool"); 
		}
		else
		{
			reflections = true; //turned on by default
		}

		//only show text in this panel if in game or main menu
		if (sceneName != "QualitySettingsScene")
		{
			UpdateReflectionText(); 
		}
	}

	public void UpdateReflectionText()
	{
		if (reflections)
		{
			reflectionText.text = "Reflections: On"; 
		}
		else
		{
			reflectionText.text = "Reflections: Off"; 
		}
	}

	public void ToggleReflections()
	{
		if (reflections)
		{
			reflections = false; 
		}
		else
		{
			reflections = true; 
		}
		UpdateReflectionText(); 
	}

	/// <summary>
	/// Stored in the range 1 to 3.
	/// </summary>
	public void RetrieveMaxRainIntensity()
    {
		if (ES2.Exists("maxRainIntensityInt"))
		{
			maxRainIntensityInt = ES2.Load<int>("maxRainIntensityInt"); 
		}
		else
		{
            maxRainIntensityInt = 3; //use maximam setting
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateMaxRainIntensityText(); 
		}
	}

	public void UpdateMaxRainIntensityText()
	{
		// For example, 3 reads index 2, "High", and 1 reads index 0, "Low".
		maxRainIntensityText.text = "Rain Intensity: " + maxRainIntensityStringList[maxRainIntensityInt - 1];
	}

	/// <summary>
	/// Cycles 1, 2, 3 and back to 1.
	/// </summary>
	public void NextRainIntensitySetting()
	{
		maxRainIntensityInt++;
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (maxRainIntensityInt > 3)
		{
			maxRainIntensityInt = 1;
		}

		UpdateMaxRainIntensityText(); 
	}

	public void LastRainIntensitySetting()
	{
		maxRainIntensityInt--;
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
        if (maxRainIntensityInt < 1)
		{
        //max rain intensity cycles back to high. 
			maxRainIntensityInt = 3;
		}

		UpdateMaxRainIntensityText();
	}

	/// <summary>
	/// Defaults to on when nothing is stored.
	/// </summary>
	public void RetrieveWallVisionSetting()
	{
		if (ES2.Exists("wallVisionSetting"))
		{
			wallVisionSetting = ES2.Load<bool>("wallVisionSetting"); 
		}
		else
		{
			wallVisionSetting = true; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateWallVisionText(); 
		}
	}

	public void UpdateWallVisionText()
	{
		if(wallVisionSetting)
		{
			wallVisionText.text = "Wall Vision: On";
		}
		else
		{
			wallVisionText.text = "Wall Vision: Off"; 
		}
	}

	public void ToggleWallVisionText()
	{
		if(wallVisionSetting)
		{
			wallVisionSetting = false; 
		}
		else
		{
			wallVisionSetting = true;
		}

		UpdateWallVisionText();
	}

	/// <summary>
	/// Defaults to on when nothing is stored.
	/// </summary>
	public void RetrieveHBAOSetting()
	{
		if(ES2.Exists("hbaoSetting"))
		{
			hbaoSetting = ES2.Load<bool>("hbaoSetting"); 
		}
		else
		{
			hbaoSetting = true; 
		}

		if (sceneName != "QualitySettingsScene")
		{
			UpdateHBAOText(); 
		}
        if (playerLogEnabled)
        {
            Debug.Log("RetrieveHBAOSetting. Method called. HBAO: " + hbaoSetting); 
        }
	}

	public void UpdateHBAOText()
	{
		if(hbaoSetting)
		{
			hbaoText.text = "HBAO: On"; 
		}
		else
		{
			hbaoText.text = "HBAO: Off"; 
		}
	}

	public void ToggleHBAOSetting()
	{
		if(hbaoSetting)
		{
			hbaoSetting = false; 
		}
		else
		{
			hbaoSetting = true; 
		}
		UpdateHBAOText(); 
	}

    #endregion

	#region Audio options methods
	/// <summary>
	/// Saves the static volumes under the same keys RetrieveAudioOptionsData reads.
	/// </summary>
	public void SaveAudioOptionsData()
	{
		ES2.Save(sfxVolume, "Options/SFXVolume");
        ES2.Save(musicVolume, "Options/musicVolume");
	}

	/// <summary>
	/// Missing keys fall back to 0.7 for SFX and 0.4 for music. Both values are then copied into
	/// the temp fields.
	/// </summary>
	public void RetrieveAudioOptionsData()
    {
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.RetrieveAudioOptionsData. Method called."); 
        }

		if (ES2.Exists("Options/SFXVolume"))
		{
			sfxVolume = ES2.Load<float>("Options/SFXVolume"); 
            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsData.RetrieveAudioOptionsData. SFX volume save data is: " + sfxVolume);
            }
        }
		else
		{
			sfxVolume = 0.7f;

			if (playerLogEnabled)
			{
				Debug.Log("GameOptionsData.RetrieveAudioOptionsData. Couldn't find SFX volume save data");
			}
		}

		if (ES2.Exists("Options/musicVolume"))
		{
			musicVolume = ES2.Load<float>("Options/musicVolume"); 
            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsData.RetrieveAudioOptionsData. Music volume save data is: " + musicVolume);
            }
        }
		else
		{
			musicVolume = 0.4f;

			if (playerLogEnabled)
			{
				Debug.Log("GameOptionsData.RetrieveAudioOptionsData. Couldn't find music volume save data");
			}
		}

		tempMusicVolume = musicVolume;
		tempSFXVolume = sfxVolume;
    }

	/// <summary>
	/// Moves the sliders to the stored volumes. ChangeActiveGameOptionsMenuPanel calls it through
	/// UpdateGameOptionsUI each time a sub-panel opens.
	/// </summary>
	public void UpdateMusicSliders()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.UpdateMusicSliders. Method called. Music: " + musicVolume + " SFX: " + sfxVolume);
        }
		musicVolumeSlider.value = musicVolume;
		sfxVolumeSlider.value = sfxVolume;
	}

	/// <summary>
	/// Copies the slider value into the static volume and sends it to the music source right away.
	/// It is only stored on the next SaveAudioOptionsData.
	/// </summary>
	public void UpdateMusicVolume()
	{
		musicVolume = musicVolumeSlider.value;
		
        if( playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.UpdateMusicVolume. New music volume is: " + musicVolume);
        }
        

		if (uiManagerScript.musicManager == null)
		{
			Debug.LogWarning("GameOptionsScript.UpdateMusicVolume. UIManager has not reference to music manager");
		}
		uiManagerScript.musicManager.musicSourceScript.SetAudioVolume(musicVolume,0);

		tempMusicVolume = musicVolume;
	}

	/// <summary>
	/// Reads the slider and, outside the quality and home scenes, has the weather script refresh
	/// its audio. Each reference in the chain is null-checked before that call.
	/// </summary>
	public void UpdateSFXVolume()
	{
		sfxVolume = sfxVolumeSlider.value;
		if (playerLogEnabled)
		{
			Debug.Log("GameOptionsScript.UpdateSFXVolume. New sfx volume is: " + sfxVolume);
		}

		tempSFXVolume = sfxVolume; 

		if (sceneName != "QualitySettingsScene" &&
				 sceneName != "HomeScene" &&
				 uiManagerScript != null &&
				 uiManagerScript.battleControlScript != null&&
				 uiManagerScript.battleControlScript.timeOfDayWeatherScript != null)
		{
            uiManagerScript.battleControlScript.timeOfDayWeatherScript.UpdateAudioVolume(); 
		}
	}

	#endregion



    #region Tooltip Methods
    /// <summary>
    /// The number is a direct index into gameOptionsTooltipList. The numbers listed below go to the
    /// game options tooltip Text and all others go to the graphics one.
    /// </summary>
    public void ShowGameOptionsTooltip(int tooltipNumberIn)
    {

		if (playerLogEnabled)
		{
			Debug.Log("GameOptionsScript.ShowGameOptionsTooltip. Method called. Tooltip number is: " + tooltipNumberIn);       
		}



        if ((tooltipNumberIn == 1) //camera control setting
			|| (tooltipNumberIn == 15) //camera rotation setting
			|| (tooltipNumberIn == 16) //show blood
            || (tooltipNumberIn == 19) //font size
            || (tooltipNumberIn == 17) //show subtitles
            || (tooltipNumberIn == 18) //show fps
            || (tooltipNumberIn == 20) //show reachable tiles
			|| (tooltipNumberIn == 22) //move speed multiplier
			|| (tooltipNumberIn == 24) //disable mouse scrolling
			|| (tooltipNumberIn == 25) //player log
			|| (tooltipNumberIn == 28) //tutorials on / off
			|| (tooltipNumberIn == 29) //confirmation beeps
			|| (tooltipNumberIn == 30)//reachable tile display type
			|| (tooltipNumberIn == 31))//auto end turn
        {
            // For example, 1 shows the camera control text, the second entry added in
            // InitialiseGameOptionsTooltips.
            gameOptionsTooltipText.text = gameOptionsTooltipList[tooltipNumberIn]; 
        }
        else
        {
            graphicOptionsTooltipText.text = gameOptionsTooltipList[tooltipNumberIn]; 
        }
    }

    /// <summary>
    /// Clears only the game options tooltip. The graphics tooltip keeps its last text.
    /// </summary>
    public void HideGameOptionsTooltip()
    {
        gameOptionsTooltipText.text = string.Empty; 
    }

    /// <summary>
    /// The numbered comments below count from 1, so each tooltip's list index, and the number
    /// callers pass in, is that comment's number minus 1. Adding, removing or reordering entries
    /// shifts every later index.
    /// </summary>
    public void InitialiseGameOptionsTooltips()
    {
        #region Game Options Tooltips
        // A new list on each call, so running this again does not duplicate entries.
        gameOptionsTooltipList = new List<string>();

		//1
        string cityBgTooltip = "If on, a city background will be created around the bounds of the play area, at a small performance cost. Turning this off during a mission will not destroy the background.";
        gameOptionsTooltipList.Add(cityBgTooltip);

		//2
        string cameraControlToolTip = "On: Computer controls camera during enemy turn.\nFocus: Camera focuses on active character at start of turn.\n" +
            "Off: Player always controls camera." ;
        gameOptionsTooltipList.Add(cameraControlToolTip);

        //3
        string cameraFilterTypeToolTip = "None: Turns off filtering, presenting the game world in a more realistic manner.\n" +
                                            "Paint: Gives the game world a painted look, and has a small performance cost.";
        gameOptionsTooltipList.Add(cameraFilterTypeToolTip); 

        //4
        string resolutionToolTip = "Resolution determines the number of pixels which are being drawn to your screen. " +
            "Reducing resolution lowers graphical fidelity, and the load on your graphics card.";
        gameOptionsTooltipList.Add(resolutionToolTip);

        //5
        string textureQuaityToolTip = "Texture quality determines the size of the textures used in game. " +
            "<color=cyan>Note: This setting will not update until the game is restarted.</color>";
        gameOptionsTooltipList.Add(textureQuaityToolTip);

        //6
        string vSyncToolTip = "This setting determines the frequency of VSYNC, which removes screen tearing. " +
            "This setting also affects Frames Per Second, typically setting it to 30 or 60 frames. " +
            "Setting this to 30FPS is generally a good choice for older hardware, as it increases the amount of time your hardware has to process " +
            "and render each frame, and reduces the frequency and hence performance cost of VSYNC."; 
        gameOptionsTooltipList.Add(vSyncToolTip);

        //7
        string antiAliasingToolTip = "Antialiasing smooths the appearance of the edges of 3D models. Higher levels of antialiasing have a higher GPU performace cost. ";
        gameOptionsTooltipList.Add(antiAliasingToolTip);

        //8
        string bloomToolTip = "Bloom is a post processing effect which diffuses brighter spots of light throughout the surrounding area. " +
            "Bloom has a small GPU cost, and generally makes the game world brighter and more vivid.";
        gameOptionsTooltipList.Add(bloomToolTip);

        //9
        string maxRainIntensityToolTip = "This determines the maximum number of rain particles which can be present in a level. " +
            "A higher number of particles increases the hardware requirements."; 
        gameOptionsTooltipList.Add(maxRainIntensityToolTip);

        //10
        string sunShadowSettingToolTip = "Determines the type of shadow cast by each scene's primary light source. " +
            "Soft shadows are most expensive, followed by hard shadows, and of course, no shadows! " +
            "There is only one primary light source per scene."; 
        gameOptionsTooltipList.Add(sunShadowSettingToolTip);

        //11
        string spotShadowSettingToolTip = "Determines the type of shadow cast by spotlights. Soft shadows are most expensive, followed by hard shadows, and of course, no shadows! " +
            "There are often multiple lights of this type in a scene, so reducing this setting will give a greater performance improvement than reducing sun shadow type."; 
        gameOptionsTooltipList.Add(spotShadowSettingToolTip);

        //12
        string volumetricSpotLightsToolTip = "Switching this setting on makes the beams of light coming from spotlights visible at a moderate performance cost. " +
            "Not recommended for Linux or Mac, as can give rise to visual artifacts."; 
        gameOptionsTooltipList.Add(volumetricSpotLightsToolTip);

        //13
        string wallVisionToolTip = "Switching on wall vision allows you to see the silhouette of characters through structures. " +
            "Has a moderate performance cost. If you are running older hardware and experiencing performance issues, switching this off is a good place to start."; 
        gameOptionsTooltipList.Add(wallVisionToolTip);

        //14
        string hBAOToolTip = "Horizon Based Ambient Occlusion adds shading and accentuates small details to the edges of geometry, at a small performance cost."; 
        gameOptionsTooltipList.Add(hBAOToolTip);

        //15
        string lightingQualityToolTip = "If you experience frame rate drops during night or interior missions, try reducing lighting quality.\n" +
            "High: Main and all additional lights are enabled.\nMedium: Only the main light is enabled.\nLow: A less performance intensive form of lighting is used (Use this as a last resort)."; 
        gameOptionsTooltipList.Add(lightingQualityToolTip);

        //16
        string cameraRotationToolTip = "Determines whether the camera rotates in 45 or 90 degree increments.";
        gameOptionsTooltipList.Add(cameraRotationToolTip);

        //17
        string showBloodToolTip = "Determines whether blood effects are shown."; 
        gameOptionsTooltipList.Add(showBloodToolTip);

        //18
        string showSubtitlesToolTip = "Determines whether subtitles are shown during cut scenes."; 
        gameOptionsTooltipList.Add(showSubtitlesToolTip);

        //19
        string showFPSToolTip = "Determines whether the current frame rate should be displayed.";
        gameOptionsTooltipList.Add(showFPSToolTip);

        //20
        string fontSizeToolTip = "Setting the font size to large increases the font size in a number of key locations, for greater visibility.";
        gameOptionsTooltipList.Add(fontSizeToolTip);

        //21
        string showReachableTilesToolTip = "Toggles the display showing which tiles the current character can reach this turn is displayed."; 
        gameOptionsTooltipList.Add(showReachableTilesToolTip);

        //22
        string filmGrainToolTip = "Shows or disables the film grain effect in combat scenes."; 
        gameOptionsTooltipList.Add(filmGrainToolTip);

        //23
        string cameraMoveSpeedMultiplierToolTip = "Modifies the speed at which the camera moves.";
        gameOptionsTooltipList.Add(cameraMoveSpeedMultiplierToolTip);

        //24
        string fullscreenToolTip = "Switches between full screen and windowed. If using Linux, these changes will not be applied when in the main menu.";
        gameOptionsTooltipList.Add(fullscreenToolTip);

        //25
        string mouseScrollingToolTip = "Disables mouse scrolling during combat. If you are using Linux and are experiencing issues with the camera moving before combat starts, enable this. " +
            "You can resume camera movement with a key press, defined in the key bindings tab.";
        gameOptionsTooltipList.Add(mouseScrollingToolTip);

        //26
        string playerLogToolTip = "The player log writes information on the last game session to your hard drive. This info can be very useful to us for finding bugs, should you encounter any. " +
            "Disabling will improve performance, especially on older CPUs.";
        gameOptionsTooltipList.Add(playerLogToolTip);

        //27
        string fogToolTip = "Toggles fog, which has a minor performance cost.";
        gameOptionsTooltipList.Add(fogToolTip);

        //28
        string reflectionsToolTip = "Toggles reflections, which have a minor performance cost. Some GPUs struggle with rendering reflections, resulting in variations in lighting levels on objects with reflections. Disabling reflections will resolve this issue, if encountered."; gameOptionsTooltipList.Add(reflectionsToolTip); 

        //29
		string tutorialsToolTip = "Toggles tutorials on and off. Individual tutorials can also be disabled by clicking the 'don't show again' tick box in the tutorial.";
		gameOptionsTooltipList.Add(tutorialsToolTip);

		//30
		string uiBeepsText = "Beep. Beep. Beep. Does this fill you with rage and contempt for humanity? If so, disable this setting.";
		gameOptionsTooltipList.Add(uiBeepsText);

		//31
		string minimalReachableTilesText = "Toggle between a minimal and shaded display of the tiles a character can reach";
		gameOptionsTooltipList.Add(minimalReachableTilesText);

        //32
        string autoEndTurnText = "Ends turns automatically, if player is not standing on a flee area.";
        gameOptionsTooltipList.Add(autoEndTurnText);
        #endregion





    }
    #endregion


    #region Load and Save Methods

    /// <summary>
    /// Rebuilds the slot list first, then shows the save controls or the load controls depending on
    /// isSaving.
    /// </summary>
    public void ConfigureLoadSavePanel()
	{
        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.ConfigureLoadSavePanel. Method called"); 
        }
		RefreshLoadSaveGameList();

		// Only save mode offers delete.
		if (isSaving)
		{
			saveButton.gameObject.SetActive(true);
			savePanelHeader.SetActive(true);
			loadButton.gameObject.SetActive(false);
			loadPanelHeader.SetActive(false);
			deleteSaveButton.gameObject.SetActive(true); 
		}
		else
		{
			loadButton.gameObject.SetActive(true);
			loadPanelHeader.SetActive(true);
			saveButton.gameObject.SetActive(false);
			savePanelHeader.SetActive(false);
			deleteSaveButton.gameObject.SetActive(false); 
		}
	}

	/// <summary>
	/// Rebuilds every slot. Old slot objects are destroyed, both lists and the counter are reset, a
	/// "New Save" slot is added in save mode, and then one slot is built per save folder, newest
	/// first.
	/// </summary>
	public void RefreshLoadSaveGameList()
	{
		//destroy all active save slots
		for (int i = saveSlotObjectList.Count - 1; i > -1; i--)
		{
			// Walks backwards over the old slot objects and destroys each one. The list is then
			// replaced, not cleared.
			Destroy(saveSlotObjectList[i]);
		}

		//destroy key objects and variable
		saveSlotObjectList = new List<GameObject>();
        // Clearing the script list and resetting the counter together keeps each new slot's
        // slotPositionInList equal to its index in saveSlotScriptList.
        saveSlotScriptList.Clear();
        loadSaveSlotCounter = 0;

		//configure first button manually as this is the 'new save game' button
		if (isSaving)
		{
			// The new-save slot is added first, so it takes position 0 and saved games start at 1.
			CreateNewSaveSlot(); 
		}


		// The folder is created under Application.persistentDataPath before ES2 is asked to list
		// it.
		if (!Directory.Exists(Application.persistentDataPath + "/SaveData"))
		{
			if (playerLogEnabled)
			{
				Debug.Log("GameOptionsScript.RefreshLoadSaveGameList. Save directory: " + Application.persistentDataPath + "/SaveData: does not exist. Creating");
			}
            Directory.CreateDirectory(Application.persistentDataPath + "/SaveData"); 
		}
        
        

		//	add additional buttons for files which have been found
		string[] saveDirectories = ES2.GetFolders("SaveData/"); 

        if (playerLogEnabled)
        {
            Debug.Log("GameOptionsScript.ConfigureLoadSavePanel. Number of save folders found is: " + saveDirectories.Length);    
        }

		//sort save directories by realworld saved value
		//created a list of saves, and a variable to hold the positon of the save in the overall folder list
		List<SaveSorting> saveList = new List<SaveSorting>();
		// Each entry keeps the folder's index, its rwTime value (0 if missing) and its name. The
		// block after this loop insertion-sorts the list by that value, highest first. It shifts
		// only on strictly smaller values, so equal values keep folder order. For example, values
		// 5, 9 and 7 become 9, 7 and 5, and folders with no rwTime sink to the end.
		for (int i = 0; i < saveDirectories.Length; i++)
		{
            saveList.Add(new SaveSorting(i, GetRealWorldSaveTimeDateLong(saveDirectories[i]), saveDirectories[i]));
		}

		//sort list from highest to least
		int j;
		//Loop through all the items in the list starting from the first
		for (int i = 1; i < saveList.Count; i++)
		{
			//Create a temp variable of the SetInfo at position i
			SaveSorting tempInfo = saveList[i];
			//Set the integer to the position behind the current position
			j = i - 1;
			//Loop through all the positions from the current position behind it to the first position
			while (j >= 0 && saveList[j].realWorldTimeValue < tempInfo.realWorldTimeValue)
			{
				//Move the data up one position to the right
				saveList[j + 1] = saveList[j];
				//Decrement j by one, i.e. j = j - 1
				j--;
			}
			//j + 1 is the position where the data of the temp variable should be moved to
			saveList[j + 1] = tempInfo;
		}

		//now instantiate new save game buttons, and configure. adding to overall list of instantiated save buttons
		for (int i = 0; i < saveList.Count; i++)
		{
			// One slot per sorted save, placed under the display panel in sorted order.
			GameObject saveGameButton = Instantiate(saveSlotPrefab); 
			saveGameButton.transform.SetParent(saveSlotDisplayPanel);

			SaveSlotScript saveGameButtonScript = saveGameButton.GetComponent<SaveSlotScript>();

			//fix scale - for some reason, the transform gets messed up here, 
			saveGameButton.transform.localScale = new Vector3(1f, 1f, 1f); 

			//get save time date string of this save folder
			string saveFileTimeDateString = GetSaveTimeDateString(saveDirectories[saveList[i].positionInSaveFolders]);

			//save specific info into the button for sorting purposes later
			saveGameButtonScript.realWorldTimeValue = GetRealWorldSaveTimeDateLong(saveList[i].saveFolderName); 
            // Blank when the folder has no difficulty entry.
            saveGameButtonScript.difficulty = GetSaveGameDifficultyString(saveList[i].saveFolderName); 

			//register neccesary values and GUI text elements with the save file slot
			saveGameButtonScript.ConfigureLoadSaveDisplayObjects(saveList[i].saveFolderName, saveFileTimeDateString); 

			//tell the script that it is not a new save game but rather a save game, and whether it is a save or load slot, and register the game options script as well
			saveGameButtonScript.isInSavePanel = isSaving;
			// 1 marks an existing save, unlike the new-save slot's 0.
			saveGameButtonScript.slotSaveType = 1;
			saveGameButtonScript.gameOptionsScript = this;
			// The position lets the slot be found again by UnhighlightAllExceptSelectedSaveSlot
			// and checked by HandleSaveButtonPress.
			saveGameButtonScript.slotPositionInList = loadSaveSlotCounter;

			//add save slot script to overall list
			saveSlotScriptList.Add(saveGameButtonScript); 
			// Both lists are appended in the same order, so index i refers to the same slot in
			// each.
			saveSlotObjectList.Add(saveGameButton);

			loadSaveSlotCounter++; 
		}
	}

	/// <summary>
	/// Builds the "New Save" slot with an empty time/date string and slot type 0.
	/// </summary>
	public void CreateNewSaveSlot()
	{
		GameObject newSaveSlot = Instantiate(saveSlotPrefab);
		newSaveSlot.transform.SetParent(saveSlotDisplayPanel);
		SaveSlotScript newSaveScript = newSaveSlot.GetComponent<SaveSlotScript>();

		//fix scale - for some reason, the transform gets messed up here, 
		newSaveSlot.transform.localScale = new Vector3(1f, 1f, 1f); 

		//no console save folder records exist - show 'New save file' and empty time date
		string noSaveFilesFileString = string.Empty; 

		//register neccesary values and GUI text elements with the save file slot
		newSaveScript.ConfigureLoadSaveDisplayObjects("New Save", noSaveFilesFileString);

		//tell the script it is the new save game button, and whether it is a save or load slot, and register the game options script as well
		newSaveScript.isInSavePanel = isSaving;
		// 0 marks the new-save slot. DeleteActiveSaveSlot refuses when saveType is 0, and SaveGame
		// saves fresh instead of overwriting.
		newSaveScript.slotSaveType = 0;
		newSaveScript.gameOptionsScript = this;
		newSaveScript.slotPositionInList = loadSaveSlotCounter;

		//add save slot script to overall list
		saveSlotObjectList.Add(newSaveSlot);
		saveSlotScriptList.Add(newSaveScript);

		loadSaveSlotCounter++; 
	}

	/// <summary>
	/// Deletes the selected folder only when an existing slot (saveType not 0) and a folder name
	/// are both set, then rebuilds the list. Otherwise it shows a notification.
	/// </summary>
	public void DeleteActiveSaveSlot()
	{
        Debug.Log("GameOptionsScript.DeleteActiveSaveSlot. Method called"); 
		if(saveType != 0)
		{
            Debug.Log("GameOptionsScript.DeleteActiveSaveSlot. Save type is not new game"); 
            if(deleteSaveFileLocationString != string.Empty)
			{
                Debug.Log("GameOptionsScript.DeleteActiveSaveSlot. File to be deleted is:" + deleteSaveFileLocationString); 
				// The rebuild after deleting drops the removed folder's slot from the list.
				uiManagerScript.gameDataScript.loadSaveManager.DeleteSaveFolder(deleteSaveFileLocationString);
				RefreshLoadSaveGameList();
			}
			else
			{
                Debug.Log("GameOptionsScript.DeleteActiveSaveSlot. Delete save slot location is empty string. Cancelling"); 
				ShowNotificationPanel("Please select a save slot to delete.");
			}
		}
		else
		{
            Debug.Log("GameOptionsScript.DeleteActiveSaveSlot. This is the new save slot. Cancelling delete operation");
			ShowNotificationPanel("The new save slot can not be deleted."); 
		}

	}

	/// <summary>
	/// Loads only if the chosen folder is still on disk. The folder name is stored under the
	/// current-load key so the next scene can find it, the game data object is removed, and
	/// HomeScene is loaded.
	/// </summary>
	public void LoadGame()
	{
        Debug.Log("GameOptionsScript.LoadGame. Requesting load of file: " + newSaveFileLocationString); 
		//confirm the save folder still exists
		if(CheckIfThisSaveFolderExists(newSaveFileLocationString))
		{
			//fade music
			uiManagerScript.musicManager.FadeCurrentTrackImmediately(1f, 0);
            Debug.Log("GameOptionsScript.LoadGame. Save slot " + newSaveFileLocationString + " has been found"); 
			//save to devices, so game persists between sessions
            ES2.Save(newSaveFileLocationString, Enums.currentLoadFolderFileName); 

			//destroy game data and load next scene  - home scene - based on data of save file

			Destroy(uiManagerScript.gameDataObjectInstance); 
			// Unity's Destroy takes effect at the end of the frame, so the game data object is
			// gone before the new scene runs.
			SceneManager.LoadScene("HomeScene"); 
		}
		else
		{
			Debug.Log("GameOptionsScript.LoadGame. Save slot " + newSaveFileLocationString + " has NOT been found"); 
		}

	}

	/// <summary>
	/// Works only in HomeScene and needs a folder name. saveType 0 saves to a new folder and 1
	/// deletes the old folder first, then saves. After either, the slot list is rebuilt to show the
	/// result.
	/// </summary>
	public void SaveGame()
	{
        Debug.Log("GameOptionsScript.SaveGame. Method called."); 
        if(uiManagerScript.sceneName == "HomeScene") //this button can only be clicked on the homescene. 
        {
            //check that file location string is not empty 
            if(newSaveFileLocationString != string.Empty)
            {
                Debug.Log("GameOptionsScript.SaveGame. Save file location is not an empty string. Save type is: " + saveType); 
                //check what type of save we are doing - a save to a new file, or an overwrite
                //if its a new game, we simply pass the new file location string to load save manager to save it off. 
                if((saveType == 0))
                {
                   // The first argument passes the save type through to the load/save manager.
                   uiManagerScript.gameDataScript.loadSaveManager.SetupSaveGame(0, newSaveFileLocationString); 
                }
                else if((saveType == 1))
                {
                    Debug.Log("GameOptionsScript.SaveGame. Overwrite type. File to delete: " + deleteSaveFileLocationString + " new file to save: " + newSaveFileLocationString); 
                //IMPORTANT.  Delete file first, as the new file naming convention is one hour added before the old naming convention. 
                //meaning the new save save folder could register as linking to one which existed already. ended up with duplicate file paths in the ES2 cache
                //caused huge problems. Only managed to figure it out by checking IO when linking to a new save file 
                        uiManagerScript.gameDataScript.loadSaveManager.DeleteSaveFolder(deleteSaveFileLocationString); 
                        // This runs only after the delete on the line above, following the order
                        // the comment above explains.
                        uiManagerScript.gameDataScript.loadSaveManager.SetupSaveGame(1, newSaveFileLocationString);
                }

                //update game options panel to display new save game
                RefreshLoadSaveGameList(); 
            }
            else
            {
                Debug.Log("GameOptionsScript.SaveGame. Save file location is an empty string. Cancelling save."); 
                ShowNotificationPanel("Please enter a name for this save."); 
            }

        }
		

	}

    /// <summary>
    /// Returns the save's stored time/date text, or an empty string with a warning when it is
    /// missing.
    /// </summary>
    public string GetSaveTimeDateString(string saveFileStringIn)
    {
        string timeDateStringToReturn = string.Empty;
        if (ES2.Exists("SaveData/" + saveFileStringIn + "/timeDate"))
        {
            timeDateStringToReturn = ES2.Load<string>("SaveData/" + saveFileStringIn + "/timeDate"); 
        }
        else
        {
            Debug.LogWarning("GameOptionsScript.RefreshLoadSaveGameList. Could not find save/load data for: SaveData/" + saveFileStringIn + "/timeDate"); 
        }

        return timeDateStringToReturn; 
    }

    /// <summary>
    /// Returns the save's stored rwTime, or 0 when missing, which places it last in the
    /// newest-first sort.
    /// </summary>
    public ulong GetRealWorldSaveTimeDateLong(string saveFileStringIn)
    {
        ulong rwUlong = 0;

        if (ES2.Exists("SaveData/" + saveFileStringIn + "/rwTime"))
        {
            rwUlong = ES2.Load<ulong>("SaveData/" + saveFileStringIn + "/rwTime"); 
        }

        return rwUlong; 
    }

    /// <summary>
    /// Maps 0, 1 and 2 to named difficulties. Every other stored int, negative ones included, shows
    /// as "Hero". A missing entry gives an empty string.
    /// </summary>
    public string GetSaveGameDifficultyString(string saveFileStringIn)
    {
        string diffStringToReturn = string.Empty; 
        
        if(ES2.Exists("SaveData/" + saveFileStringIn + "/diff"))
        {
            int difficultyInt = ES2.Load<int>("SaveData/" + saveFileStringIn + "/diff");
            if(difficultyInt == 0)
            {
                diffStringToReturn = "Soft Boiled"; 
            }
            else if (difficultyInt == 1)
            {
                diffStringToReturn = "Vigilante";
            }
            else if (difficultyInt == 2)
            {
                diffStringToReturn = "Hard Boiled";
            }
            else
            {
                diffStringToReturn = "Hero";
            }
        }
        else
        {
            if (playerLogEnabled)
            {
                Debug.Log("GameOptionsScript.GetSaveGameDifficultyString. Could not find: SaveData/" + saveFileStringIn + "/diff");     
            }
        }

        return diffStringToReturn; 
    }

	/// <summary>
	/// Loops over every slot script. The positions the slots hold match their list indices, so
	/// comparing i with the passed position finds the selected slot.
	/// </summary>
	public void UnhighlightAllExceptSelectedSaveSlot(int selectedSaveSlotIn)
	{
		//unhighlight all but current save load slot - this method is not being called from buttons linked
		//to the save slots, just passing the positon is ok
		for (int i = 0; i < saveSlotScriptList.Count; i++)
		{
			// Only slots other than the selected one are unhighlighted. In save mode their save
			// buttons are shown again.
			if (i != selectedSaveSlotIn)
			{
				saveSlotScriptList[i].UnhighlightLoadSaveSlot();

				//show save buttons again
				if (isSaving)
				{
					saveSlotScriptList[i].saveSlotButton.SetActive(true);
				}
			}
		}
	}
	/*
		<summary>
		This check is neccesary to check that save games have not been deleted since the menu was opened. 
		ifso, player can be directed back to the menu to refresh the list
		</summary>
	 */
	public bool CheckIfThisSaveFolderExists(string saveFolderLocationStringIn)
	{
		// Lists folders again at call time and needs an exact string match, so a folder removed
		// after the panel opened is reported missing.
		string[] existingSaveFolders = ES2.GetFolders("SaveData/"); 

		for(int i = 0; i < existingSaveFolders.Length; i++)
		{
			if(existingSaveFolders[i] == saveFolderLocationStringIn)
			{
				return true; 
			}
		}

		return false; 
	}

	/// <summary>
	/// Saves only when a slot is selected and its position is inside the current slot list.
	/// </summary>
	public void HandleSaveButtonPress()
	{
        Debug.Log("GameOptionsScript.HandleSaveButtonPress. Method called"); 
		if ((activeSlotPosition != -1) && (activeSlotPosition < saveSlotObjectList.Count))
		{
			SaveGame();
		}
		else
		{
            Debug.Log("GameOptionsScript.HandleSaveButtonPress. Save slot position: " + activeSlotPosition + " is not valid"); 
		}
	}

    #region passing information into load save slot methods
    /// <summary>
    /// Only stores the name. Nothing is written until SaveGame runs.
    /// </summary>
    public void SetNewSaveFileStringLocation(string newSaveFileStringIn)
    {
        //save file stored in variable - only saved when save button pressed
        newSaveFileLocationString = newSaveFileStringIn; 
		Debug.Log("GameOptionsScript.SetNewSaveFileStringLocation. Location of file to save is: " + newSaveFileLocationString); 
        //game is confirmed as saving to a new slot when save game is called

    }

	public void SetDeleteFileStringLocation(string deleteFileStringIn)
	{
		deleteSaveFileLocationString = deleteFileStringIn; 
		Debug.Log("GameOptionsScript.SetDeleteFileStringLocation. Location of file to delete is: " + deleteSaveFileLocationString);

	}

	/// <summary>
	/// Writes the same field SaveGame uses, so the last slot picked sets the target for a load or a
	/// save alike.
	/// </summary>
	public void SetLoadFileLocationString(string loadFileStringIn)
	{
		Debug.Log("GameOptionsScript.PassRequestedLoadFileString. Passed string is:" + loadFileStringIn + "/"); 
		newSaveFileLocationString = (loadFileStringIn); 
	}

	/// <summary>
	/// 0 means the new-save slot and 1 means an existing save. The delete and save paths branch on
	/// this.
	/// </summary>
	public void SetSaveType(int saveTypeIn)
	{
		saveType = saveTypeIn;
	}

	/// <summary>
	/// -1 is the value HandleSaveButtonPress treats as no selection.
	/// </summary>
	public void SetActiveSlotPosition(int activeSaveSlotPositinIn)
	{
        Debug.Log("GameOptionsScript.SetActiveSlotPosition. Method called. Active slot position is: " + activeSaveSlotPositinIn); 
		activeSlotPosition = activeSaveSlotPositinIn; 
	}
    #endregion

    #endregion

    #region Game Options Panel Methods
    /// <summary>
    /// In MainMenu, index 0 closes the whole menu canvas. Elsewhere the chosen panel is shown and
    /// the others hidden. Index 1 re-reads all options and opens the game options sub-panel, and
    /// index 2 rebuilds the load/save panel.
    /// </summary>
    public void ChangeActiveTopLevelMenuPanel(int activePanelNoIn)
	{
		Debug.Log("GameOptionsScript.ChangeActiveTopLevelMenuPanel. Method called. Scene name is: " + uiManagerScript.sceneName + " active panel: " + activePanelNoIn); 

		//special case for first menu pane in the mainmenu scene
		if ((uiManagerScript.sceneName == "MainMenu") && (activePanelNoIn == 0))
		{
			//close menu completely in main menu scene
			menuCanvas.SetActive(false); 
		}
		else
		{
			// Activates the panel whose index matches and deactivates the rest, so exactly one
			// listed panel is left active.
			for (int i = 0; i < topLevelPanelList.Count; i++)
			{
				if(i == activePanelNoIn)
				{
					topLevelPanelList[i].SetActive(true); 
				}
				else
				{
					topLevelPanelList[i].SetActive(false); 
				}
			}

			//if the active panel number corresponds to the match options panel, get graphics options as well
			if (activePanelNoIn == 1)
			{
				// Re-reading from storage discards any changes that were shown but never saved.
				RetrieveOptionsData();
				ChangeActiveGameOptionsMenuPanel(0); 
			}

			// isSaving must already be set, as GoToSavePanel and GoToLoadPanel do, because the
			// panel builds itself in that mode.
			if(activePanelNoIn == 2)
			{
				ConfigureLoadSavePanel(); 
			}

		}
	}

	/// <summary>
	/// Shows one sub-panel and refreshes it from storage: game options for 0, graphics for 1 and
	/// key labels for 3. The audio sliders are refreshed for every panel.
	/// </summary>
	public void ChangeActiveGameOptionsMenuPanel(int activePanelNoIn)
    {
        Debug.Log("GameOptionsScript.ChangeActiveGameOptionsMenuPanel. Method called. Scene name is: " + uiManagerScript.sceneName + " active panel: " + activePanelNoIn); 
        for (int i = 0; i < gameOptionPanelList.Count; i++)
        {
            if (i == activePanelNoIn)
            {
                gameOptionPanelList[i].SetActive(true); 
            }
            else
            {
                gameOptionPanelList[i].SetActive(false); 
            }
        }

        //if new active panel is game options menu, update it
        if (activePanelNoIn == 0)
        {
            // Re-reading also refreshes every game option label.
            RetrieveGameOptionsData(); 
        }
        else if (activePanelNoIn == 1)
        {
            RetrieveGraphicsOptionsData(); 
        }
        else if (activePanelNoIn == 3)
        {
            UpdateKeyBindingText(); 
        }

        // This runs for every panel, so the sliders always show the stored volumes.
        UpdateGameOptionsUI(); 
    }

	/// <summary>
	/// Only the volume sliders need refreshing here. The other labels are updated when their values
	/// are read.
	/// </summary>
	public void UpdateGameOptionsUI()
	{
        //update labels to display current values
        UpdateMusicSliders(); 
	}

	#region keybinding methods
	/// <summary>
	/// Resets cInput's bindings and then redraws every key label.
	/// </summary>
	public void ResetKeys()
	{
		cInput.ResetInputs(); 
		UpdateKeyBindingText(); 
	}

	/// <summary>
	/// Fills each label pair from cInput entry i: text 1 is the key and text 0 is the action name.
	/// The loop runs over keyBindingKeyList, so the action list must be at least as long.
	/// </summary>
	public void UpdateKeyBindingText()
	{
		Debug.Log("GameOptionsScript.SetKeyText. Method called. Number of text elements in list: " + keyBindingKeyList.Count + "number of elements in action list: " + keyBindingActionNameList.Count); 
		for (int i = 0; i < keyBindingKeyList.Count; i++)
		{
			keyBindingKeyList[i].text = cInput.GetText(i, 1);
			keyBindingActionNameList[i].text = cInput.GetText(i, 0); 
			Debug.Log("GameOptionsScript.SetKeyBindingText. Key " + i + "action is: " + cInput.GetText(i, 0) + " key is: " + cInput.GetText(i, 1)); 
		}
	}

	/// <summary>
	/// Starts cInput's rebind for that entry. Update refreshes all the labels once the new key
	/// arrives.
	/// </summary>
	public void ChangeKey(int keyPositionIn)
	{
		Debug.Log("GameOptionsScript.ChangeKey. Method called. Position is: " + keyPositionIn); 
		cInput.ChangeKey(keyPositionIn);
		isCheckingForKeyInput = true; 
		UpdateSpecificKeyBindingLabel(keyPositionIn);
	}

	/// <summary>
	/// Arms the key poll in Update without starting a rebind.
	/// </summary>
	public void StartCheckingForInput()
	{
		isCheckingForKeyInput = true;
	}

	/// <summary>
	/// Redraws just one key label, used right after a rebind starts.
	/// </summary>
	public void UpdateSpecificKeyBindingLabel(int keyPosIn)
	{
		Debug.Log("UpdateSpecificKeyBindingLabel. Method called. Key pos is: " + keyPosIn); 
		keyBindingKeyList[keyPosIn].text = cInput.GetText(keyPosIn, 1); 
	}
	#endregion


	/// <summary>
	/// Sets save mode before switching, because the load/save panel builds itself in that mode.
	/// </summary>
	public void GoToSavePanel()
	{
		isSaving = true;
		ChangeActiveTopLevelMenuPanel(2);
	}

	/// <summary>
	/// Sets load mode before switching, because the load/save panel builds itself in that mode.
	/// </summary>
	public void GoToLoadPanel()
	{
		isSaving = false; 
		ChangeActiveTopLevelMenuPanel(2);
	}

	public void GoToGameOptionsPanel()
	{
		ChangeActiveTopLevelMenuPanel(1);
        ChangeActiveGameOptionsMenuPanel(0);
	}
    #endregion

    #region Menu Methods
    /// <summary>
    /// Sets the message text before showing the panel.
    /// </summary>
    public void ShowNotificationPanel(string messageIn)
	{
		notificationText.text = messageIn;
		notificationPanel.SetActive(true); 
	}

	public void HideNotificationPanel()
	{
		notificationPanel.SetActive(false); 
	}

	/// <summary>
	/// Closes the menu, leaves save mode and restores the time scale for the scene. HomeScene also
	/// gets its main UI back. NewCampaignScene leaves the time scale untouched, and any other scene
	/// is treated as combat and told the back button was handled.
	/// </summary>
	public void SwitchOffMenuCanvas()
	{
		menuCanvas.SetActive(false);
		uiManagerScript.isInMenu = false;
		isSaving = false;

		if (uiManagerScript.sceneName == "HomeScene")
		{
			uiManagerScript.SwitchOnMainUI();
			Time.timeScale = 1.0f; 
		}
		else if(uiManagerScript.sceneName == "MainMenu")
		{
			Time.timeScale = 1.0f; 
		}
		else if(uiManagerScript.sceneName == "NewCampaignScene")
		{
			//do nothing 
		}
		else
		{
			Debug.Log("GameOptions.SwitchOffMenuCanvas. (In combat)");
			Time.timeScale = 1.0f; 
			uiManagerScript.HandleBackButtonPressInCombatScene(false); 
		}
	}

	/// <summary>
	/// Opens the menu. MainMenu starts on the options panel and other scenes start on the button
	/// panel. Outside HomeScene and MainMenu the game is paused with a time scale of 0 and saving
	/// is disabled.
	/// </summary>
	public void SwitchOnMenuCanvas()
	{
        Debug.Log("GameOptionsScript.SwitchOnMenuCanvas. Method called. Scene name is: " + uiManagerScript.sceneName); 

        menuCanvas.SetActive(true);
		uiManagerScript.isInMenu = true;

		//special case for the main menu - don't want this menu to default the match options panel - messes with menu alignment
		if (uiManagerScript.sceneName == "MainMenu")
		{
			ChangeActiveTopLevelMenuPanel(1);
		}
		else
		{
			ChangeActiveTopLevelMenuPanel(0);
		}


		// A time scale of 0 freezes scaled time until SwitchOffMenuCanvas or ReturnToMainMenu sets
		// it back to 1.
		if ((uiManagerScript.sceneName != "HomeScene") && (uiManagerScript.sceneName != "MainMenu"))
		{
            Debug.Log("GameOptionsScript.SwitchOnMenuCanvas. Not at home. Making save button not interactable."); 
			topLevelMenuSaveButton.interactable = false;
			Time.timeScale = 0.0f;
		}
		else
		{
			topLevelMenuSaveButton.interactable = true;
		}
	}

	/// <summary>
	/// Does nothing in MainMenu. Elsewhere it records which action was chosen and shows the
	/// confirmation panel.
	/// </summary>
	public void ShowReturnToMainMenuOrExitConfirmation(bool isReturnToMainMenuIn)
	{
        if (uiManagerScript.sceneName != "MainMenu")
        { 
            uiManagerScript.uiInputAudioScript.PlayUIPositive(); 
            returnToMainMenu = isReturnToMainMenuIn; //true - return to main menu. False - Quit game
            exitOrMMPanel.gameObject.SetActive(true); 
        }
	}

	public void HideReturnToMainMenuOrExitConfirmation()
	{
		uiManagerScript.uiInputAudioScript.PlayUIPositive();
		exitOrMMPanel.gameObject.SetActive(false); 
	}

	/// <summary>
	/// Acts on the choice recorded by ShowReturnToMainMenuOrExitConfirmation.
	/// </summary>
	public void HandleExitOrReturnToMainMenu()
	{
		if(returnToMainMenu)
		{
			ReturnToMainMenuHelper();
		}
		else
		{
			QuitApplication();
		}
	}

	/// <summary>
	/// Runs the return as a coroutine so the music can fade during the short wait.
	/// </summary>
	public void ReturnToMainMenuHelper()
	{
        Debug.Log("GameOptionsScript.ReturnToMainMenuHelper. Method called."); 
		StartCoroutine(ReturnToMainMenu()); 
	}

	/// <summary>
	/// Fades the music, waits half a second, removes the game data object and loads MainMenu.
	/// </summary>
	public IEnumerator ReturnToMainMenu()
	{
        Debug.Log("GameOptionsScript.ReturnToMainMenu. Method called"); 
		uiManagerScript.musicManager.FadeCurrentTrackImmediately(1f, 0);
		// WaitForSeconds counts scaled time, so this must come first. Otherwise the 0 time scale
		// set by SwitchOnMenuCanvas in combat would stop the wait from ever ending.
		Time.timeScale = 1.0f; 

		yield return new WaitForSeconds(0.5f);
        Debug.Log("GameOptionsScript.ReturnToMainMenu. Yield Complete"); 
		// The game data object is removed before the load so MainMenu does not start with the old
		// game's data.
		Destroy(uiManagerScript.gameDataScript.gameObject);
		SceneManager.LoadScene("MainMenu");
        Debug.Log("GameOptionsScript.ReturnToMainMenu. Method complete"); 

	}

	/// <summary>
	/// Quits the application through Unity.
	/// </summary>
	public void QuitApplication()
	{
		Application.Quit();
	}
    #endregion
}
