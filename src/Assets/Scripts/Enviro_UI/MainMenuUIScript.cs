/*
 * Runs the main menu. Numbered button presses map to new game, load, options, quit, credits and
 * leaving the credits. A difficulty panel writes the chosen difficulty and campaign length into
 * DifficultyManager's static fields, while hover handlers preview their descriptions. Starting a
 * new game resets LoadSaveManager.criminalID, fades the screen to cover and only then loads the
 * campaign-setup scene. Background art is swapped through a recorded index, which FlickerLights
 * restores after briefly showing list entry 0; a countdown in Update drives the flicker, but only
 * while its flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MainMenuUIScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public FadeUIScript fadeUIScript;
    public CreditsScript creditsScript;
    public FadeUIScript creditsBGFadeScript;
    public CameraFilterPack_Atmosphere_Rain_Pro rainScript;

    public GameObject mainMenuCanvas;

    public GameObject uiManagerObject;

    public GameObject bgPanel;
    public GameObject creditsBGPanel;
    public Image bgImage;

    public GameObject aboutPanel;

    public GameObject difficultyPanel;
    public FadeUIScript difficultyPanelFadeUI;

    public List<Button> difficultyButtonList;
    public List<Text> difficultyTextList;
    public Text difficultyModifiersText;
    public Text difficultySummaryText;

    public List<Button> campaignLengthList;
    public List<Text> campaignLengthTextList;

    public List<Sprite> mainMenuBGImageList;

    /// <summary>
    /// Last background chosen through RecordAndSwitchBackground; FlickerLights returns to this
    /// image after each flicker.
    /// </summary>
    public int currentImageNo;

    public bool isReducingTimeUntilFlicker;
    /// <summary>
    /// Seconds left before the next flicker. It counts down only while isReducingTimeUntilFlicker
    /// is true and is reset to a random 2.5–4 s after each flicker.
    /// </summary>
    public float timeUntilFlicker = 4f;

    public AudioSource audioSource;
    public AudioClip lightHum;
    public AudioClip buttonPress;

    public Color selectedTextColour;
    public Color unselectedTextColour;

    // Use this for initialization
    void Start()
    {

        // Fades the cover out over one second when the menu starts.
        fadeUIScript.SetupFadeOut(1f, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(isReducingTimeUntilFlicker)
        {
            ReduceTimeUntilLightFlicker();
        }
    }

    /// <summary>
    /// Button numbers 0–5 select new game, load, options, quit, credits and leave credits; any
    /// other number only plays the click sound.
    /// </summary>
    public void HandleMainMenuButtonPress(int buttonNoIn)
    {

        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        if (buttonNoIn == 0)
        {
            Debug.Log("MaunMenuUIScript.HandleMainMenuButtonPress. Method called for new game");
            StartCoroutine(StartNewGame());


        }
        else if (buttonNoIn == 1)
        {
            LoadGame();
        }
        else if (buttonNoIn == 2)
        {
            ShowMainMenuOptions();
        }
        else if (buttonNoIn == 3)
        {
            QuitToDesktop();
        }
        else if (buttonNoIn == 4)
        {
            ShowCredits();
        }
        else if (buttonNoIn == 5)
        {
            StartCoroutine(ExitCredits());
        }
    }

    public void CallStartGameCoroutine()
    {
        StartCoroutine(StartNewGame());
    }

    public IEnumerator StartNewGame()
    {

        Debug.Log("MainMenuUIScript.StartNewGame. Method called.");

        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        // Resets the static criminal ID to 0 before the new campaign scene loads.
        LoadSaveManager.criminalID = 0;

        fadeUIScript.SetupFadeIn(0.5f, 0);

        // Waits out the half-second fade-in so the scene switch happens behind the covered screen.
        yield return new WaitForSeconds(0.5f);

        // Unity loads a scene by name only if that scene is in the build's scene list.
        SceneManager.LoadScene("NewCampaignScene");

        yield return null;
    }

    public void LoadGame()
    {
        Debug.Log("MainMenuScript.LoadGame. Method called");
        // Load and options both switch on the UI manager's menu and differ only in which
        // gameOptionsScript panel they open afterwards.
        uiManagerScript.SwitchOnMenu();
        uiManagerScript.gameOptionsScript.GoToLoadPanel();
    }

    public void ShowMainMenuOptions()
    {
        Debug.Log("MainMenuScript.ShowMainMenuOptions. Method called");
        uiManagerScript.SwitchOnMenu();
        uiManagerScript.gameOptionsScript.GoToGameOptionsPanel();
    }

    public void QuitToDesktop()
    {
        // Application.Quit closes the player in a build and has no effect in the editor.
        Application.Quit();
    }

    public void ShowCredits()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        creditsBGPanel.SetActive(true);
        creditsBGFadeScript.SetupFadeIn(1f, 0f);
        // Credit objects are initialised before RollCredits starts so the roll has its objects in
        // place.
        creditsScript.InitialiseCreditObjects();
        StartCoroutine(creditsScript.RollCredits());
    }

    public void ShowAboutPage()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        // The rain camera filter is off while the about panel is open and is turned back on when
        // the panel closes.
        rainScript.enabled = false;
        aboutPanel.SetActive(true);
    }

    public void HideAboutPage()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        aboutPanel.SetActive(false);
        rainScript.enabled = true;
    }

    public IEnumerator ExitCredits()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
        creditsBGFadeScript.SetupFadeOut(1f, 0f);

        // Clears the credits script's rolling flag, then deactivates the panel only after a
        // one-second wait, the same length passed to the fade-out.
        creditsScript.isRollingCredits = false;

        yield return new WaitForSeconds(1f);
        creditsBGPanel.SetActive(false);
    }

    /// <summary>
    /// Use this rather than SwitchBGImage for lasting changes, because only this method records the
    /// index that FlickerLights restores.
    /// </summary>
    public void RecordAndSwitchBackground(int imageNo)
    {
        currentImageNo = imageNo;

        SwitchBGImage(imageNo);
    }

    public void SwitchBGImage(int imageNo)
    {
        // imageNo must be a valid index into mainMenuBGImageList.
        bgImage.sprite = mainMenuBGImageList[imageNo];
    }

    public void StartReducingTimeUntilLightFlicker()
    {
        isReducingTimeUntilFlicker = true;
    }

    public void StopReducingTimeUntilLightFlicker()
    {
        isReducingTimeUntilFlicker = false;
    }

    public void ReduceTimeUntilLightFlicker()
    {
        // The countdown is frame-rate independent; at 60 fps about 0.0167 s comes off each frame,
        // so the initial 4 s runs out after roughly 240 frames.
        timeUntilFlicker = timeUntilFlicker - Time.deltaTime;

        if(timeUntilFlicker <= 0f)
        {
            // The float Random.Range includes both ends, so the next wait is between 2.5 and 4 s.
            timeUntilFlicker = Random.Range(2.5f, 4f);
            // The coroutine is started by name, so renaming FlickerLights breaks this call without
            // a compile error.
            StartCoroutine("FlickerLights");
        }
    }

    IEnumerator FlickerLights()
    {
        // Shows entry 0 with the hum for a tenth of a second, then restores the recorded image.
        SwitchBGImage(0);
        audioSource.PlayOneShot(lightHum);
        yield return new WaitForSeconds(0.1f);
        SwitchBGImage(currentImageNo);
    }

    public void ShowDifficultyPanel()
    {
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        difficultyPanel.SetActive(true);
        difficultyPanelFadeUI.ActivateFadeCanvasAndSetStartAlpha(0.7f);

        // Both static choices are reset to 0 each time the panel opens, so a new campaign starts
        // from the first difficulty and length unless the player changes them.
        DifficultyManager.campaignLength = 0;
        DifficultyManager.gameDifficulty = 0;


        // Refreshes the modifiers text for the reset difficulty 0 and clears any old summary.
        HandleMouseOffDifficultyButton();

        // Sends synthetic pointer-down events to the first difficulty button and the first
        // campaign-length button so they respond as if pressed, matching the reset values.
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        ExecuteEvents.Execute(difficultyButtonList[0].gameObject, pointer, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(campaignLengthList[0].gameObject, pointer, ExecuteEvents.pointerDownHandler);
    }

    public void SetDifficultyLevel(int difficultLevelIn)
    {
        Debug.Log("MainMenuUIScript.SetDifficultyLevel. Method called. Old difficult level is: " + DifficultyManager.gameDifficulty);

        // Keeps the clicked button as the EventSystem's selected object; difficultLevelIn must
        // index difficultyButtonList.
        EventSystem.current.SetSelectedGameObject(difficultyButtonList[difficultLevelIn].gameObject);

        DifficultyManager.gameDifficulty = difficultLevelIn;
        uiManagerScript.uiInputAudioScript.PlayUIPositive();

        Debug.Log("MainMenuUIScript.SetDifficultyLevel. Method called. New difficult level is: " + DifficultyManager.gameDifficulty);

        // Text colours follow list position: entry i is highlighted only when it equals the chosen
        // level.
        for(int i = 0; i < difficultyTextList.Count; i++)
        {
            if(difficultLevelIn == i)
            {
                difficultyTextList[i].color = selectedTextColour;
            }
            else
            {
                difficultyTextList[i].color = unselectedTextColour;
            }
        }
    }

    /// <summary>
    /// Makes the modifiers text fall back from the hovered level to the committed
    /// DifficultyManager.gameDifficulty.
    /// </summary>
    public void HandleMouseOffDifficultyButton()
    {
        SetDifficultyModifiersText(DifficultyManager.gameDifficulty);
        difficultySummaryText.text = string.Empty;
    }

    public void ShowDifficultyInfoOnMouseOver(int difficultyLevelIn)
    {
        SetDifficultySummaryText(difficultyLevelIn);
        SetDifficultyModifiersText(difficultyLevelIn);
    }

    public void SetDifficultyModifiersText(int difficultyLevelIn)
    {

        // Levels 0–2 each get their own text, and any other value, including 3 or a negative
        // number, gets the last tier. Starting cash drops by one plus as every other modifier
        // rises by one. The text uses rich-text color tags, so the Text component needs rich text
        // enabled.
        if(difficultyLevelIn == 0)
        {
            difficultyModifiersText.text = "<color=#31c9fbff>Starting Cash ++++</color>\n" +
                "<color=#f08636ff>Enemy Level Up Speed +\n" +
                "Combat Difficulty +\n" +
                "Gang Income Bonus +</color>\n";
        }
        else if(difficultyLevelIn == 1)
        {
            difficultyModifiersText.text = "<color=#31c9fbff>Starting Cash +++</color>\n" +
                "<color=#f08636ff>Enemy Level Up Speed ++\n" +
                "Combat Difficulty ++\n" +
                "Gang Income Bonus ++</color>\n";
        }
        else if(difficultyLevelIn == 2)
        {
            difficultyModifiersText.text = "<color=#31c9fbff>Starting Cash ++</color>\n" +
                "<color=#f08636ff>Enemy Level Up Speed +++\n" +
                "Combat Difficulty +++\n" +
                "Gang Income Bonus +++</color>\n";
        }
        else
        {
            difficultyModifiersText.text = "<color=#31c9fbff>Starting Cash +</color>\n" +
                "<color=#f08636ff>Enemy Level Up Speed ++++\n" +
                "Combat Difficulty ++++\n" +
                "Gang Income Bonus ++++</color>\n";
        }
    }

    public void SetDifficultySummaryText(int difficultyLevelIn)
    {
        // Same 0, 1, 2 and other mapping as SetDifficultyModifiersText.
        if(difficultyLevelIn == 0)
        {
            difficultySummaryText.text = "Recommended for first time players who are unfamiliar with turn based games.";  
        }
        else if(difficultyLevelIn == 1)
        {
            difficultySummaryText.text = "Recommended difficulty for first time, turn based players who are familiar with the genre.";
        }
        else if(difficultyLevelIn == 2)
        {
            difficultySummaryText.text = "Recommended for veteran turn based players who are familiar with Vigilantes, and want a serious challenge.";
        }
        else
        {
            difficultySummaryText.text = "Not recommended. Brutally difficult. Complete hard boiled before even considering Hero difficulty.";
        }
    }

    public void SetCampaignLength(int gameLengthIn)
    {
        // Only the static value and the label colours change here; campaignLengthTextList entries
        // line up with length values by index.
        DifficultyManager.campaignLength = gameLengthIn;

        for(int i = 0; i < campaignLengthTextList.Count; i ++)
        {
            if(gameLengthIn == i)
            {
                campaignLengthTextList[i].color = selectedTextColour;
            }
            else
            {
                campaignLengthTextList[i].color = unselectedTextColour;
            }
        }
    }

    public void ShowCampaignLengthSummary(int campaignLengthIn)
    {

        // Value 0 gets the shorter campaign text and any other value gets the longer one; both
        // write to the same summary field the difficulty hover uses.
        if(campaignLengthIn == 0)
        {
            difficultySummaryText.text = "Recommended. You will face 9 lieutenants. Less intel is required to find each gang's boss. No notable content will be missed. Play time: 15-25 hours";
        }
        else
        {
            difficultySummaryText.text = "For players who enjoy combat and level grinding. More intel is required to find bosses and you will face 12 stronger lieutenants. Play time: 25+ hours";
        }
    }

    /// <summary>
    /// Each Open method hands an external page address to Application.OpenURL, which opens it in
    /// the system browser.
    /// </summary>
    public void OpenFacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenWebsite()
    {
        Application.OpenURL("http://studio.example/vigilantes");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenForums()
    {
        Application.OpenURL("http://www.studio.example/forum/");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenBuyPage()
    {
        Application.OpenURL("http://studio.example/buy-vigilantes");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenIndieDBPage()
    {
        Application.OpenURL("http://www.indiedb.com/games/vigilantes/");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenTutorials()
    {
        Application.OpenURL("https://www.youtube.com/playlist?list=PLACEHOLDER_PLAYLIST_ID");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenGreenlight()
    {
        Application.OpenURL("http://studio.example/greenlight-vigilantes");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenOtherGames()
    {
        Application.OpenURL("http://store.steampowered.com/search/?developer=Example%20Studio");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenWhiteListPage()
    {
        Application.OpenURL("http://vigilantes.machinimasound.com/");
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    public void OpenMailingListPage()
    {
        Application.OpenURL("http://eepurl.com/example");
    }

    public void OpenGameGuide()
    {
        Application.OpenURL("https://steamcommunity.com/sharedfiles/filedetails/?id=1000000000");
    }

    /// <summary>
    /// Plays on this menu's own audioSource rather than through the UI manager's audio script.
    /// </summary>
    public void PlayButtonPress()
    {
        audioSource.PlayOneShot(buttonPress);
    }
}
