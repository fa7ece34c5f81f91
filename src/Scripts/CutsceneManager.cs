/*
 * Plays a narrated slide-show cutscene. On start it reads which cutscene to show from the game
 * data object and may run a timed quote sequence first. It then builds a CutsceneData list of
 * slides and steps through them. Each slide sets the illustration texture, material tint, rain
 * filter, subtitle text and any scripted overlay action, and Update counts down the slide's
 * duration before LoadNextSlide advances. After the last slide, or when Escape is released,
 * ExitCutscene fades music and screen and then either loads the cutscene's exit scene or starts
 * the first mission. currentSlidePosition, currentSlideDuration and isCountingDownDuration tie
 * Update, LoadNextSlide and the exit coroutine together, and currentCutSceneData must be filled by
 * GenerateCutscene before LoadNextSlide or ExitCutscene can act on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Scene controller whose fields are mostly Inspector references used without null checks, so every
/// object a given cutscene path touches must be assigned in the scene.
/// </summary>
public class CutsceneManager : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by a lookup on the GameDataObject tag, so any Inspector value is
    /// overwritten. Start reads cutsceneType and cutsceneToPlay from it, and ExitCutscene calls
    /// StartFirstMission on it.
    /// </summary>
    public GameDataScript gameDataScript;
    /// <summary>
    /// Also replaced in Start, by a lookup on the MusicManager tag. Going by the calls below,
    /// channel 0 carries background music and channel 1 carries the voice-over.
    /// </summary>
    public MusicManagerSingle musicManager;

    /// <summary>
    /// Receives each slide's texture under "_MainTex" in SetSlideImage.
    /// </summary>
    public MeshRenderer illustrationDisplayPlaneRenderer;

    /// <summary>
    /// Shown and hidden by the EnableTransparentPlane and DisableTransparentPlane slide actions.
    /// PutOnSkiMask swaps its renderer's texture, and the RaiseHand action drives its animator.
    /// </summary>
    public GameObject transparentOverlayPlane;
    public MeshRenderer transparentPlaneRenderer;
    public Animator transparentOverlayPlaneAnimator;

    /// <summary>
    /// Toggled on and off by FlickerApocalypticScene while isFlickeringApocalypticScene is true.
    /// </summary>
    public GameObject badEndingOverlayPlane;
    /// <summary>
    /// Left disabled until the AlternateBadEnding action enables it, which starts its animation at
    /// that slide.
    /// </summary>
    public Animator badEndingAnimator;

    /// <summary>
    /// Activated by GenerateGoodEnding before the first good-ending slide is shown.
    /// </summary>
    public GameObject goodEndingOverlayPlane;
    /// <summary>
    /// Enabled by the GoodEndingFadeOutAllies action.
    /// </summary>
    public Animator goodEndingAnimator;

    /// <summary>
    /// Subtitle text. Start hides it when subtitles are off, and LoadNextSlide only writes to it
    /// when they are on.
    /// </summary>
    public Text dialogueDisplay;

    /// <summary>
    /// Full-screen fade. Start runs it as a fade-out so the scene is visible, and ExitCutscene runs
    /// it as a fade-in that covers the scene change.
    /// </summary>
    public FadeUIScript cutSceneFadeScript;
    /// <summary>
    /// Image of the fade canvas. On exits with a non-zero exit type, ExitCutscene puts the loading
    /// sprite on it and sets it to opaque white.
    /// </summary>
    public Image fadeCanvasImage;
    /// <summary>
    /// Shown only on that same non-zero exit path.
    /// </summary>
    public GameObject loadingText;

    /// <summary>
    /// Tinted on every slide by LoadNextSlide: colour entry 0 for normal slides, entry 1 when the
    /// slide's useDarkMaterial is set.
    /// </summary>
    public Material illustrationPlaneMaterial;
    /// <summary>
    /// Must hold at least two entries, because LoadNextSlide reads indexes 0 and 1. Entry 0 is
    /// opaque white and entry 1 is opaque grey at 0.588 on each colour channel.
    /// </summary>
    public List<Color> illustrationPlaneMaterialColours = new List<Color> { new Color(1.0F, 1.0F, 1.0F, 1.0F), new Color(0.588F, 0.588F, 0.588F, 1.0F) };

    /// <summary>
    /// Enabled or disabled on every slide from that slide's rainState.
    /// </summary>
    public CameraFilterPack_Atmosphere_Rain_Pro rainFilter;

    /// <summary>
    /// Scripted effects a slide can request. Slides store the action as an int, and
    /// CarryOutAnyAdditionalCutsceneActions compares it with these members cast to int, so the
    /// values are the declaration positions 0 through 7. Reordering or inserting members changes
    /// which effect a stored number triggers. LoadNextSlide treats -1 as no action.
    /// </summary>
    public enum AdditionalCutSceneActions
    {
        EnableTransparentPlane,
        DisableTransparentPlane,
        /// <summary>
        /// Sets the overlay animator's "raiseMask" bool rather than toggling any object.
        /// </summary>
        RaiseHand,
        PutOnMask,
        /// <summary>
        /// Hides the portrait set and enables the bad-ending animator.
        /// </summary>
        AlternateBadEnding,
        GoodEndingFadeOutAllies,
        /// <summary>
        /// Shows the portrait background, the red backdrop and billPortrait.
        /// </summary>
        BadEndingShowManning,
        /// <summary>
        /// Switches the portrait view to the green backdrop and rookePortrait.
        /// </summary>
        BadEndingShowRooke

    }

    // Slide Data
    public GameObject portraitBackground;
    /// <summary>
    /// Portrait objects changed only by the bad-ending actions. The red and green backdrops are
    /// never both turned on by the same action.
    /// </summary>
    public GameObject redBackground;
    public GameObject greenBackground;
    public GameObject rookePortrait;
    public GameObject billPortrait;


    // Contractor Text
    public List<GameObject> contractorTextList = new List<GameObject>();
    /// <summary>
    /// Same indexing for the non-combat ally branch of GenerateCutscene, whose builders cover
    /// numbers 0 and 1.
    /// </summary>
    public List<GameObject> nonCombatAllyTextList = new List<GameObject>();

    /// <summary>
    /// Stays null until GenerateCutscene runs. On the quote paths that only happens at the end of
    /// the quote coroutine, so ExitCutscene does nothing while the quotes are showing.
    /// </summary>
    public CutsceneData currentCutSceneData;
    /// <summary>
    /// The slide at currentSlidePosition. LoadNextSlide sets it before SetSlideImage, SetSlideText
    /// and PlaySlideVO read from it.
    /// </summary>
    public SlideData currentSlideData;
    int currentSlidePosition = -1;  // -1 states the cutscene has not been started, a full cutscene must end in an exit after final slide
    /// <summary>
    /// Seconds left on the current slide. LoadNextSlide sets it from slideDuration, and Update
    /// subtracts frame time from it.
    /// </summary>
    public float currentSlideDuration;
    /// <summary>
    /// Gate for Update's countdown. Start clears it on the quote paths; without that, Update would
    /// count down from zero and call LoadNextSlide while currentCutSceneData is still null.
    /// </summary>
    bool isCountingDownDuration = true;

    /// <summary>
    /// Set by ExitCutscene once it commits to leaving. StartExitCutscene checks it so a later
    /// Escape does not start another exit.
    /// </summary>
    bool userRequestedSkip = false;
    /// <summary>
    /// Set together with userRequestedSkip. LoadNextSlide checks it so running out of slides during
    /// an exit does not start a second one.
    /// </summary>
    bool isExitingScene = false;

    /// <summary>
    /// Loaded in Start from the saved "Options/ShowSubtitles" key, and false when that key has
    /// never been saved.
    /// </summary>
    public bool showSubtitles = false;

    // Flags
    public float sfxVolume;
    /// <summary>
    /// Music level computed as sfxVolume times the cutscene's cutsceneBGMVolume. For example,
    /// Start's sfxVolume of 0.9 times a cutscene volume of 0.2 gives 0.18.
    /// </summary>
    public float cutsceneMusicVolume;
    /// <summary>
    /// True only while the prelude quotes run. HandlePrelude clears it after building the opening
    /// cutscene.
    /// </summary>
    public bool isInIntro = false;
    /// <summary>
    /// Set to true when HandlePrelude starts.
    /// </summary>
    public bool startFirstMissionAfterCutscene = false;
    /// <summary>
    /// Records which half of the flicker cycle is active, matching whether badEndingOverlayPlane is
    /// currently shown.
    /// </summary>
    public bool isApocalypticSceneShowing = false;
    /// <summary>
    /// While true, Update calls FlickerApocalypticScene on every frame.
    /// </summary>
    public bool isFlickeringApocalypticScene = false; // checked at update
    /// <summary>
    /// Seconds the overlay stays visible in each flicker cycle.
    /// </summary>
    float apocalypticSceneShowTime = 0.15F;
    /// <summary>
    /// Seconds the overlay stays hidden. With 0.15 visible, one full cycle lasts about 2.15
    /// seconds.
    /// </summary>
    float regularSceneShowTime = 2F;
    /// <summary>
    /// Countdown for the current flicker phase. FlickerApocalypticScene refills it from the two
    /// times above each time it reaches zero.
    /// </summary>
    public float timeUntilImageChange;

    // Text Effect Quotes
    public GameObject quotePanel;
    /// <summary>
    /// Text effects played in quote-then-credit pairs through AnimationManager.PlayAnimation(0).
    /// The first four belong to HandlePrelude, the b-prefixed ones to HandleBadEndingQuotes and the
    /// g-prefixed ones to HandleGoodEndingQuotes.
    /// </summary>
    public TextFx.TextFxUGUI gandhiQuote;
    public TextFx.TextFxUGUI gandhiCredit;
    public TextFx.TextFxUGUI malcolmXQuote;
    public TextFx.TextFxUGUI malclomXCredit;
    public TextFx.TextFxUGUI bTacitusQuote;
    public TextFx.TextFxUGUI bTacitusCredit;
    public TextFx.TextFxUGUI bShermanQuote;
    public TextFx.TextFxUGUI bShermanCredit;
    public TextFx.TextFxUGUI gAristotleQuote;
    public TextFx.TextFxUGUI gAristotleCredit;
    public TextFx.TextFxUGUI gMillsQuote;
    public TextFx.TextFxUGUI gMillsCredit;
    /// <summary>
    /// Fades the quote panel out at the end of each of the three quote sequences.
    /// </summary>
    public FadeUIScript quotePanelFadeScript;

    /// <summary>
    /// Put on the fade canvas during an exit with a non-zero exit type.
    /// </summary>
    public Sprite firstMissionLoadingScreen;

    // Cutscene Sprites
    public List<Texture> openingCutsceneSpriteList = new List<Texture>();
    /// <summary>
    /// GenerateBadEnding reads indexes 0, 1 and 2, so at least three textures are needed.
    /// </summary>
    public List<Texture> badEndingCutsceneSpriteList = new List<Texture>();
    /// <summary>
    /// GenerateGoodEnding reads indexes 0, 1 and 2, so at least three textures are needed.
    /// </summary>
    public List<Texture> goodEndingCutsceneSpriteList = new List<Texture>();


    // Scene Initialisation
    void Start()
    {
        // Setup Music
        musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerSingle>();  // get music manager script

        // Runs before any slide so the first image is visible. ExitCutscene later reverses it with
        // SetupFadeIn.
        cutSceneFadeScript.SetupFadeOut(0.75F, 0.0F);   // image should start clear for cut scenes

        // Default level. The direct slide path below overwrites it from the cutscene data.
        cutsceneMusicVolume = 0.2F;

        // Get Data
        gameDataScript = GameObject.FindGameObjectWithTag("GameDataObject").GetComponent<GameDataScript>();


        // Only logs the problem; nothing below branches on it.
        if (gameDataScript == null)
        {
            Debug.LogWarning("CutsceneScript.Start: GameDataScript is null");
        }

        // Starting voice-over level. It is used both for the music product below and by
        // PlaySlideVO.
        sfxVolume = 0.9F;

        // Read in subtitle setting
        if (ES2.Exists("Options/ShowSubtitles"))
        {
            // ES2 reads the saved bool stored under the key checked just above.
            showSubtitles = ES2.Load<bool>("Options/ShowSubtitles");
        }
        else
        {
            showSubtitles = false;
        }

        // Read in subtitle first launch - the show / hide is dependant on the setting
        if (showSubtitles)
        {       // subtitle setting is TRUE
            // Subtitle visibility is set once here from the setting, and LoadNextSlide fills in
            // text only when the setting is on.
            dialogueDisplay.gameObject.SetActive(true);
        }
        else
        {
            dialogueDisplay.gameObject.SetActive(false);
        }


        // get remaining gameObjects based on on cutscene to load

        int cutsceneTypeToLoad = gameDataScript.cutsceneType;
        // GenerateCutscene treats type 0 as prelude and endings (numbers 0 to 2), type 1 as
        // contractors (numbers 0 to 5) and any other type as non-combat allies (numbers 0 and 1).
        // The pair must name one of these cutscenes.
        int cutsceneNumberToLoad = gameDataScript.cutsceneToPlay;


        // If the game is loading the opening cutscene    
        if ((cutsceneTypeToLoad == 0) && (cutsceneNumberToLoad == 0))
        {    // cutscene 0 is the first cutscene
            // Counting is off on all three quote paths because no slide data exists yet. Each
            // quote coroutine ends by calling LoadNextSlide, which turns counting back on.
            isInIntro = true;
            isCountingDownDuration = false;

            StartCoroutine(HandlePrelude());
        }
        else if ((cutsceneTypeToLoad == 0) && (cutsceneNumberToLoad == 2))
        {
            // Number 2 runs the good-ending quotes and number 1 the bad-ending quotes; both build
            // their slides only after the quotes.
            isCountingDownDuration = false;
            StartCoroutine(HandleGoodEndingQuotes());
        }
        else if ((cutsceneTypeToLoad == 0) && (cutsceneNumberToLoad == 1))
        {
            isCountingDownDuration = false;
            StartCoroutine(HandleBadEndingQuotes());
        }

        else
        {
            if (cutsceneTypeToLoad == 1)  // need to check for new contractor
            {
                // Only contractor cutscenes raise this game data flag, and it is raised before the
                // cutscene is built.
                gameDataScript.flashNotificationToReAssignCombatTeam = true;
            }


            // generate the cutscene data
            currentCutSceneData = GenerateCutscene(cutsceneTypeToLoad, cutsceneNumberToLoad);

            // For example, 0.9 times a cutscene volume of 0.12 gives 0.108 for the music started
            // below.
            cutsceneMusicVolume = sfxVolume * currentCutSceneData.cutsceneBGMVolume;


            // start music
            StartCoroutine(musicManager.PlayTrack(currentCutSceneData.cutsceneBGMString, 0, 0.3F, true, cutsceneMusicVolume));

            // The first call moves currentSlidePosition from -1 to 0 and starts the countdown. The
            // quote paths reach the same call at the end of their coroutines.
            LoadNextSlide();

        }

    }

    /// <summary>
    /// Each frame runs three independent jobs: the slide timer, the Escape skip and the flicker
    /// effect.
    /// </summary>
    void Update()
    {

        if (isCountingDownDuration)
        {
            // Frame-time countdown. For example, a 3.4 second slide at 60 frames per second
            // reaches zero after about 204 frames.
            currentSlideDuration -= Time.deltaTime;

            // Fires once per slide, because LoadNextSlide clears isCountingDownDuration first.
            // After the last slide LoadNextSlide leaves it cleared, so this branch stops calling
            // it.
            if (currentSlideDuration <= 0)
            {   // user has elapsed the time of the slide, and no clicked to sip ahead
                LoadNextSlide();
            }

        }

        // GetKeyUp is true only on the release frame, so holding Escape starts one skip rather
        // than one per frame.
        if (Input.GetKeyUp(KeyCode.Escape))
        {   // user wants to skip
            StartExitCutscene(); // we are using the keyup method, so that when the user has clicked space to quickly skip past, the slide is not then forced to the next slide
        }


        if (isFlickeringApocalypticScene)
        {
            // The overlay stays in whatever state it had when the flag was cleared.
            FlickerApocalypticScene();
        }
    }

    // Loading and Exiting
    public void LoadNextSlide()
    {
        // Cleared first so that, when there is no next slide, counting stays off and Update stops
        // calling back into this method every frame.
        isCountingDownDuration = false;

        // With N slides the valid positions are 0 to N-1. For example, with 12 slides, position 11
        // fails this test and goes to the exit branch; starting from -1, the first call loads
        // slide 0.
        if (currentSlidePosition < currentCutSceneData.slideData.Count - 1)
        {
            currentSlidePosition++;

            currentSlideData = currentCutSceneData.slideData[currentSlidePosition]; // instantiate the object with the new our clone of the slide 


            if (currentSlideData.useDarkMaterial)
            {
                // Dark slides get the grey entry; every other slide gets full white.
                illustrationPlaneMaterial.color = illustrationPlaneMaterialColours[1];
            }
            else
            {
                illustrationPlaneMaterial.color = illustrationPlaneMaterialColours[0];
            }

            // A slide with no image leaves the previously set texture on the plane (see
            // SetSlideImage).
            SetSlideImage();



            // do anything necessary
            if (currentSlideData.additionalActionNumber != -1)
            {
                // -1 marks a slide with no action. Any other value is matched against the
                // AdditionalCutSceneActions members.
                CarryOutAnyAdditionalCutsceneActions(currentSlideData.additionalActionNumber); // need to pass the int to the method
            }

            // The filter is set explicitly on every slide, so rain never carries over from the
            // previous slide.
            if (currentSlideData.rainState)
            {
                rainFilter.enabled = true;
            }
            else
            {
                rainFilter.enabled = false;
            }

            // When subtitles are off the text is not updated at all; the display was already
            // hidden by Start.
            if (showSubtitles)
            {
                SetSlideText();
            }

            // Called for every slide, but it only plays something on slide 0 of cutscenes that
            // lack per-slide voice-over.
            PlaySlideVO();


            // The countdown restarts from this slide's full duration; any negative time left over
            // from the previous slide is discarded.
            currentSlideDuration = currentSlideData.slideDuration;


            // Both branches turn counting back on, so the final slide also times out. When it
            // does, the next call finds no further slide and starts the exit.
            if (currentSlidePosition >= currentCutSceneData.slideData.Count - 1)
            {  // this is the final slide

                Debug.Log("CutsceneManager.LoadNextSlide. Not coutnting down until slide change - this is the final slide");
                isCountingDownDuration = true;
            }
            else
            {
                isCountingDownDuration = true;
            }

            Debug.Log("CustsceneManager.LoadNextSlide. This slide duration is: " + currentSlideDuration);
        }
        else
        {

            // Prevents a second exit coroutine once a running exit has set isExitingScene.
            if (!isExitingScene)
            {
                Debug.Log("CustsceneManager.LoadNextSlide. Reached final slide");
                // The extra second lets the final slide linger. With ExitCutscene's own one-second
                // wait, the exit begins two seconds after the last slide times out.
                StartCoroutine(ExitCutscene(1));
            }
        }

    }

    /// <summary>
    /// Skip entry point. Update calls it when Escape is released, and it is public so other code
    /// can call it too.
    /// </summary>
    public void StartExitCutscene()
    {
        // Blocks repeat skips only after ExitCutscene has set userRequestedSkip, which happens
        // after its first one-second wait.
        if (!userRequestedSkip)
        {
            StartCoroutine(ExitCutscene(0F));
        }

    }
    /// <summary>
    /// Timeline from the call: wait timeUntilLeaveIn plus 1 second, fade both audio channels over
    /// 1.25 seconds, wait 1 second, start a 0.5 second screen fade, wait 0.6 seconds, then leave. A
    /// skip (0) therefore changes scene after 2.6 seconds, and the end-of-slides path (1) after
    /// 3.6.
    /// </summary>
    IEnumerator ExitCutscene(float timeUntilLeaveIn)
    {
        yield return new WaitForSeconds(timeUntilLeaveIn + 1F);

        // During the quote sequences the data is still null, so a skip only logs and the quotes
        // keep playing.
        if (currentCutSceneData != null)
        {

            // Set here, after the first wait. From now on both StartExitCutscene and LoadNextSlide
            // ignore further exit requests.
            userRequestedSkip = true;
            Debug.Log("CutsceneManager.ExitCutscene. Method called.");

            isExitingScene = true;
            // Fades channel 0, the music started by Start or a quote coroutine, and, on the next
            // line, channel 1, the voice-over from PlaySlideVO, so neither cuts off abruptly at
            // the scene change.
            musicManager.FadeCurrentTrackImmediately(1.25F, 0);
            musicManager.FadeCurrentTrackImmediately(1.25F, 1);

            yield return new WaitForSeconds(1F);

            // The fade object is activated before SetupFadeIn so the covering canvas is visible
            // while it runs.
            cutSceneFadeScript.gameObject.SetActive(true);
            cutSceneFadeScript.SetupFadeIn(0.5F, 0.0F); // cutscene fade

            // A non-zero exit type leads to a mission start, so the fade covers the screen with
            // the loading sprite in white and shows the loading text.
            if (currentCutSceneData.cutsceneExitType != 0)
            {
                fadeCanvasImage.sprite = firstMissionLoadingScreen;
                fadeCanvasImage.color = Color.white;
                loadingText.gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(0.6F); // when the fade effect has ended *note, not immediately afterwards
            // Exit type 0 loads exitSceneName by name, which requires that scene to be in the
            // build settings. Any other type hands control to gameDataScript.StartFirstMission(0).
            if (currentCutSceneData.cutsceneExitType == 0)
            {
                SceneManager.LoadScene(currentCutSceneData.exitSceneName);
            }
            else
            {

                gameDataScript.StartFirstMission(0);
            }

        }
        else
        {
            Debug.Log("CutsceneManager.ExitCutscene. No cutscene data not skipping");
        }

    }

    /// <summary>
    /// Writes the slide texture into the display renderer's "_MainTex". A null slideImage is
    /// skipped, so the plane keeps the last texture set, which is also what happens when a
    /// Resources.Load path below finds nothing.
    /// </summary>
    public void SetSlideImage()
    {
        if (currentSlideData.slideImage != null)
        {
            illustrationDisplayPlaneRenderer.material.SetTexture("_MainTex", currentSlideData.slideImage);
        }

    }

    /// <summary>
    /// Copies the current slide's text to the subtitle display. LoadNextSlide calls it only when
    /// subtitles are on.
    /// </summary>
    public void SetSlideText()
    {

        dialogueDisplay.text = currentSlideData.slideText;

    }

    /// <summary>
    /// Compares the slide's int against each enum member in turn. A value that matches none falls
    /// through every branch and does nothing.
    /// </summary>
    public void CarryOutAnyAdditionalCutsceneActions(int actionRequiredIn)
    {
        if (actionRequiredIn == (int)AdditionalCutSceneActions.EnableTransparentPlane)
        {
            transparentOverlayPlane.SetActive(true);
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.DisableTransparentPlane)
        {
            transparentOverlayPlane.SetActive(false);
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.RaiseHand)
        {
            AnimateRaisingMask();
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.PutOnMask)
        {
            PutOnSkiMask();
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.AlternateBadEnding)
        {

            // Hides the portrait set that BadEndingShowManning turned on two slides earlier in the
            // bad ending, then starts the animator.
            portraitBackground.SetActive(false);
            redBackground.SetActive(false);
            billPortrait.SetActive(false);


            Debug.Log("CutsceneManager.CarryOutAdditionalCutsceneActions. Method called.");
            AnimateGlimpseOfFuture();
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.GoodEndingFadeOutAllies)
        {
            AnimateAlliesFadingOut();
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.BadEndingShowManning)
        {
            // Turns on the portrait background, the red backdrop and billPortrait.
            portraitBackground.SetActive(true);
            redBackground.SetActive(true);
            billPortrait.SetActive(true);
        }
        else if (actionRequiredIn == (int)AdditionalCutSceneActions.BadEndingShowRooke)
        {
            // Turns the portrait background back on after AlternateBadEnding hid it, and swaps the
            // red backdrop and billPortrait for the green backdrop and rookePortrait.
            portraitBackground.SetActive(true);
            redBackground.SetActive(false);
            greenBackground.SetActive(true);

            billPortrait.SetActive(false);
            rookePortrait.SetActive(true);

        }
    }

    /// <summary>
    /// For cutscenes without individual voice-over, one track is started on channel 1 at sfxVolume
    /// when slide 0 loads, using that slide's slideVoiceLocation. Later slides start nothing here.
    /// When individualVOForEachSlide is true, this method plays nothing.
    /// </summary>
    public void PlaySlideVO()
    {
        if (!currentCutSceneData.individualVOForEachSlide)
        {   // this is for longer VO segments
            if (currentSlidePosition == 0)
            {
                
                StartCoroutine(musicManager.PlayTrack(currentSlideData.slideVoiceLocation, 1, 1F, false, sfxVolume));
            }
        }
    }


    /// <summary>
    /// Raises the voice-over level by 0.1, capped at 1, and applies it straight to channel 1's
    /// AudioSource. For example, 0.95 becomes 1.05 and is clamped to 1.
    /// </summary>
    public void IncreaseVOVolume()
    {
        sfxVolume += 0.1F;
        if (sfxVolume > 1)
        {
            sfxVolume = 1;
        }


        // Requires audioSourceList to hold at least two sources; index 1 is the same channel
        // PlaySlideVO plays on.
        musicManager.audioSourceList[1].volume = sfxVolume;
    }

    /// <summary>
    /// Lowers the level by 0.1 with a floor of 0. For example, 0.05 becomes -0.05 and is clamped to
    /// 0.
    /// </summary>
    public void DecreaseVOVolume()
    {
        sfxVolume -= 0.1F;
        if (sfxVolume < 0)
        {
            sfxVolume = 0;
        }
        musicManager.audioSourceList[1].volume = sfxVolume;
    }

    // Handle Quotes


    public IEnumerator HandlePrelude()  // intro quotes
    {
        // Starts the prelude music on channel 0 before the quote panel appears.
        StartCoroutine(musicManager.PlayTrack("distorted space drone loop", 0, 0.4F, true, 0.5F));

        quotePanel.SetActive(true);
        startFirstMissionAfterCutscene = true;


        // Timeline: first quote at 0 seconds, its credit at 2.4, second quote at 3.4, its credit
        // at 4.9, then the panel fade and volume change at 8.9.
        gandhiQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(2.4F);
        gandhiCredit.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(1F);
        malcolmXQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(1.5F);
        malclomXCredit.AnimationManager.PlayAnimation(0);

        yield return new WaitForSeconds(4F);
        quotePanelFadeScript.SetupFadeOut(1F, 0);
        // The third argument differs between the quote sequences: 0.125 here, 0.175 in the
        // bad-ending quotes and 0.15 in the good-ending quotes.
        StartCoroutine(musicManager.LerpVolume(0, 1F, 0.125F, 0));

        // generate the cutscene data
        currentCutSceneData = GenerateCutscene(0, 0); // this is the intro


        isInIntro = false;
        // With Start's sfxVolume of 0.9 and the opening's 0.2, this gives 0.18.
        cutsceneMusicVolume = sfxVolume * currentCutSceneData.cutsceneBGMVolume;
        // Slides start as soon as the panel fade is set up, without waiting for it to finish.
        LoadNextSlide();
    }


    public IEnumerator HandleBadEndingQuotes()
    {
        Debug.Log("CutsceneManager.HandleBadEndingQuotes.");
        quotePanel.SetActive(true);

        StartCoroutine(musicManager.PlayTrack("BadEndinging2", 0, 0.4F, true, 0.7F));
        // Timeline: first quote at 0 seconds, its credit at 2, second quote at 3, its credit at
        // 5.3, then the fade at 8.3.
        bTacitusQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(2F);
        bTacitusCredit.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(1F);

        bShermanQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(2.3F);
        bShermanCredit.AnimationManager.PlayAnimation(0);


        yield return new WaitForSeconds(3F);
        quotePanelFadeScript.SetupFadeOut(1F, 0);
        StartCoroutine(musicManager.LerpVolume(0, 1F, 0.175F, 0));


        // generate the cutscene data
        currentCutSceneData = GenerateCutscene(0, 1);


        isInIntro = false;

        // sfxVolume is raised to 1 before the product, so the music figure is 1 × 0.2 = 0.2, and
        // the voice-over started by LoadNextSlide plays at full level.
        sfxVolume = 1F;
        cutsceneMusicVolume = sfxVolume * currentCutSceneData.cutsceneBGMVolume;
        LoadNextSlide();
    }

    public IEnumerator HandleGoodEndingQuotes()
    {
        StartCoroutine(musicManager.PlayTrack("GoodEndingMusic", 0, 0.4F, true, 0.5F));
        quotePanel.SetActive(true);

        Debug.Log("CutsceneManager.HandleGoodEndingQuotes.");
        // Timeline: first quote at 0 seconds, its credit at 2.4, second quote at 3.4, its credit
        // at 5.6, then the fade at 9.6.
        gAristotleQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(2.4F);
        gAristotleCredit.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(1F);
        gMillsQuote.AnimationManager.PlayAnimation(0);
        yield return new WaitForSeconds(2.2F);
        gMillsCredit.AnimationManager.PlayAnimation(0);

        yield return new WaitForSeconds(4F);
        quotePanelFadeScript.SetupFadeOut(1F, 0);
        StartCoroutine(musicManager.LerpVolume(0, 1F, 0.15F, 0));


        // generate the cutscene data
        currentCutSceneData = GenerateCutscene(0, 2);


        isInIntro = false;
        // The product still uses Start's 0.9, giving 0.18. sfxVolume becomes 1 only on the next
        // line, which is still in time for the voice-over that LoadNextSlide starts.
        cutsceneMusicVolume = sfxVolume * currentCutSceneData.cutsceneBGMVolume;
        sfxVolume = 1F;
        LoadNextSlide();
    }

    /// <summary>
    /// Direct-call counterpart of the EnableTransparentPlane slide action.
    /// </summary>
    public void EnableTransparentPlane()
    {
        transparentOverlayPlane.SetActive(true);
    }

    /// <summary>
    /// Direct-call counterpart of the DisableTransparentPlane slide action.
    /// </summary>
    public void DisableTransparentPlane()
    {
        transparentOverlayPlane.SetActive(false);
    }


    public void PutOnSkiMask()
    {
        // Puts the fourth opening texture on the overlay plane, so openingCutsceneSpriteList needs
        // at least four entries; the opening builder itself uses indexes 0 to 2.
        transparentPlaneRenderer.material.SetTexture("_MainTex", openingCutsceneSpriteList[3]);
    }



    //  5. animation - glimpse of the future
    public void AnimateGlimpseOfFuture()
    {
        // The animator is enabled rather than sent a parameter, so it starts playing from its
        // entry state at this slide.
        badEndingAnimator.enabled = true;
    }

    /// <summary>
    /// Alternates badEndingOverlayPlane between apocalypticSceneShowTime visible and
    /// regularSceneShowTime hidden. For example, when the timer reaches zero with the overlay
    /// hidden, the overlay is shown and the timer is set to 0.15; once that runs out, the overlay
    /// hides and the timer is set to 2.
    /// </summary>
    public void FlickerApocalypticScene()
    {

        timeUntilImageChange -= Time.deltaTime;

        // Overshoot past zero is discarded when the timer is refilled, so each phase lasts its
        // full length plus at most one frame.
        if (timeUntilImageChange <= 0)
        {
            if (isApocalypticSceneShowing)
            {
                badEndingOverlayPlane.SetActive(false);
                isApocalypticSceneShowing = false;
                timeUntilImageChange = regularSceneShowTime;
            }
            else
            {
                badEndingOverlayPlane.SetActive(true);
                isApocalypticSceneShowing = true;

                timeUntilImageChange = apocalypticSceneShowTime;
            }

        }

    }


    //  6. Animating fading out of all the allies in a burst of light
    public void AnimateAlliesFadingOut()
    {
        // Enabling the animator starts the good-ending overlay animation; the overlay object
        // itself was activated when GenerateGoodEnding ran.
        goodEndingAnimator.enabled = true;
    }


    public void AnimateRaisingMask()
    {
        // Only sets the "raiseMask" parameter; what the overlay then does is up to the animator
        // controller.
        transparentOverlayPlaneAnimator.SetBool("raiseMask", true);
    }

    public void AnimateShakingHand()
    {
        transparentOverlayPlaneAnimator.SetBool("handsShaing", true); ;
    }

    public void EnableGoodEndingOverlayPanel()
    {
        // Called from GenerateGoodEnding, so the overlay is active from the first good-ending
        // slide.
        goodEndingOverlayPlane.SetActive(true);
    }


    // CUTSCENE GENERATION
    public CutsceneData GenerateCutscene(int cutsceneTypeIn, int cutsceneNumberIn)
    {
        Debug.Log("CutsceneManager.GenerateCutscene. Method called. Cut scene is: " + cutsceneNumberIn);


        // Dispatches on type, then number. A number with no builder returns null (type 0 also logs
        // an error), and Start and the quote coroutines read fields of the result without checking
        // it.
        if (cutsceneTypeIn == 0)
        {   // ending / prelude type cutscenes
            if (cutsceneNumberIn == 0)
            {
                return GenerateOpeningCutscene();
            }
            else if (cutsceneNumberIn == 1)
            {
                return GenerateBadEnding();
            }
            else if (cutsceneNumberIn == 2)
            {
                return GenerateGoodEnding();
            }
            else
            {
                Debug.LogError("CutsceneManager.GenerateCutscene. Cutscene " + cutsceneNumberIn + " not found");
                return null;
            }
        }
        else if (cutsceneTypeIn == 1)
        {   // contractor type cutscenes
            // The contractor text is activated before the builder is chosen, so the number must be
            // a valid index into contractorTextList even when no builder matches it.
            contractorTextList[cutsceneNumberIn].SetActive(true);

            if (cutsceneNumberIn == 0)
            {
                return GenerateElenaFureyCutscene();
            }
            else if (cutsceneNumberIn == 1)
            {
                return GenerateEmiliaDeSotoCutscene();
            }
            else if (cutsceneNumberIn == 2)
            {
                return GenerateRayCaseCutscene();
            }
            else if (cutsceneNumberIn == 3)
            {
                return GenerateArcadiCutscene();
            }
            else if (cutsceneNumberIn == 4)
            {
                return GenerateEdgarCutscene();
            }
            else if (cutsceneNumberIn == 5)
            {
                return GenerateCaiaCutscene();
            }
            else
            {
                return null;
            }
        }
        else
        {// non combat type ally cutscenes
            // Every type other than 0 and 1 ends up here.
            nonCombatAllyTextList[cutsceneNumberIn].SetActive(true);
            if (cutsceneNumberIn == 0)
            {
                return GenerateDocCutscene();
            }
            else if (cutsceneNumberIn == 1)
            {
                return GenerateCudaCutscene();
            }
            else
            {
                return null;
            }
        }



    }

    /// <summary>
    /// Builds the twelve-slide opening. LoadNextSlide plays slides in list order, and the durations
    /// add up to about 127.8 seconds before the exit delay.
    /// </summary>
    public CutsceneData GenerateOpeningCutscene()
    {
        List<SlideData> slateDataToLoadIn = new List<SlideData>();


        string scriptLine1 = "It began as a no rabbit holes in sight, Saturday afternoon in Reiker. A final item for a skiing trip I'd never get to take. ";
        float slideTime1 = 10f;
        // Slide 0 matters for voice-over, since PlaySlideVO acts only at position 0 and reads
        // slideVoiceLocation from that slide.
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, openingCutsceneSpriteList[0], "Intro");      // 0 - bathroom 1932 sepia
        slateDataToLoadIn.Add(slide1);

        string scriptLine2 = "An unfamiliar cut through the quiet side of town to slip the bustle. Then came the scream, carried on wings of adrenal edge, lurid as a pulp anthology, and utterly genuine. ";
        float slideTime2 = 15.4f;
        // No texture is passed here, so this slide shows whatever texture SetSlideImage last put
        // on the plane if its slideImage stays null.
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1 - alleyway 
        slateDataToLoadIn.Add(slide2);

        string scriptLine3 = "I took the corner. Walked right into the tail end of a violent mugging. Scald of panic. Something chill uncoiling in my gut. ";
        float slideTime3 = 9.1f;
        SlideData slide3 = new SlideData(scriptLine3, slideTime3, openingCutsceneSpriteList[1]);       // 2 - dark alleyway with mugger
        slateDataToLoadIn.Add(slide3);

        string scriptLine4 = "A detached, ironically inclined part of my brain bugging me about how this would make one hell of a tourism poster. 'Come to Reiker. Bring a bodyguard... and a machine gun...'";
        float slideTime4 = 14f;
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3 - alleyway
        slateDataToLoadIn.Add(slide4);

        string scriptLine5 = "I wanted to walk, keep moving, pretend I hadn't seen. Couldn't. Still don't know why. Maybe sympathy, maybe contempt for the hoods' world of cheap violence. Maybe it was about ideas, and the things we humans owe one other. ";
        float slideTime5 = 17.5f;
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4 - alleyway
        slateDataToLoadIn.Add(slide5);

        string scriptLine6 = "Either way, it amounted to the same: another idealist lining up to have his ticket punched.";
        float slideTime6 = 7.5f;
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 0 bathroom again
        slateDataToLoadIn.Add(slide6);

        string scriptLine7 = "Blood thundering. Hand balling to a fist.";
        float slideTime7 = 3.4f;
        // Slide 7 enables the overlay plane, slide 8 raises its animator's mask bool, and slide 11
        // swaps its texture. They must stay in this order, with the plane enabled first.
        SlideData slide7 = new SlideData(scriptLine7, slideTime7, openingCutsceneSpriteList[2], null, null, -1, false, AdditionalCutSceneActions.EnableTransparentPlane);      // 7 mask nothing in hand
        slateDataToLoadIn.Add(slide7);

        string scriptLine8 = "Not empty, but gripping something pliant, textured. Something unconsciously removed from its wrapping, something bought for a skiing trip I'd never get to take.";
        float slideTime8 = 12.25f;
        SlideData slide8 = new SlideData(scriptLine8, slideTime8, null, null, null, -1, false, AdditionalCutSceneActions.RaiseHand);        // 8 mask nothing in hand
        slateDataToLoadIn.Add(slide8);

        string scriptLine9 = "The more introspective of my friends, the ones who shared the days of carnage and pain, have been known to remark on the synchronicity of the moment, the mask, the man, and the things that came after.";
        float slideTime9 = 15.22f;
        SlideData slide9 = new SlideData(scriptLine9, slideTime9, openingCutsceneSpriteList[1]);       // 2 dark alley lit
        slateDataToLoadIn.Add(slide9);

        string scriptLine10 = "Significant wasn't how it felt at the time.";
        float slideTime10 = 4.42f;
        SlideData slide10 = new SlideData(scriptLine10, slideTime10);       //10 black
        slateDataToLoadIn.Add(slide10);

        string scriptLine11 = "Wool catching stubble, stifling breath that was already hard to come by, as someone else's hand tugged the mask down over my face. ";
        float slideTime11 = 8.817f;
        SlideData slide11 = new SlideData(scriptLine11, slideTime11, null, null, null, -1, false, AdditionalCutSceneActions.PutOnMask);      // 11 black with MASK raised
        slateDataToLoadIn.Add(slide11);

        string scriptLine12 = "Not going to lie: tell you how calm and ready I was, because I'd also have to warn against believing the words of masked strangers.";
        float slideTime12 = 10.185f;
        SlideData slide12 = new SlideData(scriptLine12, slideTime12);       // 12  black with mask
        slateDataToLoadIn.Add(slide12);

        int cutSceneTypeIn = 1;


        // The opening is the only builder in this class that passes 1 as the second argument;
        // every other builder passes 0.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "SlumMed3", 1, 1, "actionBed01", 0.2F);



        return cutsceneToLoadIn;
    }

    /// <summary>
    /// Builds the thirteen-slide bad ending, about 119.7 seconds in total.
    /// </summary>
    public CutsceneData GenerateBadEnding()
    {
        Debug.Log("CutsceneManager.GenerateBadEnding. Method called");
        List<SlideData> slateDataToLoadIn = new List<SlideData>();


        string scriptLine1 = "I've done more damage to organised crime in weeks than the RCPD has in a decade. And they call me a homicidal menace. ";
        float slideTime1 = 11.2f;
        // Slides 1 to 4 use texture 0, slides 5 to 10 use texture 1, and slides 11 to 13 use
        // texture 2.
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, badEndingCutsceneSpriteList[0], "BadEndingVol2");      // 0 - red city skyline
        slateDataToLoadIn.Add(slide1);

        string scriptLine2 = "I'm just getting started. Reiker's just one of a myriad of cities being torn to pieces by jackals.";
        float slideTime2 = 8.35f;
        SlideData slide2 = new SlideData(scriptLine2, slideTime2, badEndingCutsceneSpriteList[0], string.Empty);      // 1 no  alert
        slateDataToLoadIn.Add(slide2);

        string scriptLine3 = "When faced with a problem of scale, the solution is simple: grow. Despite past... differences the choice was obvious. ";
        float slideTime3 = 12.46f;
        SlideData slide3 = new SlideData(scriptLine3, slideTime3, badEndingCutsceneSpriteList[0], string.Empty);       // 2 red city
        slateDataToLoadIn.Add(slide3);

        string scriptLine4 = "Once you understand why a group's ideology appeals to its members, the ideology itself can be changed.";
        float slideTime4 = 8.35f;
        SlideData slide4 = new SlideData(scriptLine4, slideTime4, badEndingCutsceneSpriteList[0], string.Empty);      // 3 red city
        slateDataToLoadIn.Add(slide4);

        string scriptLine5 = "The survivalists are a section of society angry enough at being side-lined to resort to violence as a means of change or retribution.";
        float slideTime5 = 10.46f;
        SlideData slide5 = new SlideData(scriptLine5, slideTime5, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, false);      // 4 manning bar
        slateDataToLoadIn.Add(slide5);

        string scriptLine6 = "If only someone would tell them that the criminal syndicates are the real cause of their problems....";
        float slideTime6 = 6.2f;
        SlideData slide6 = new SlideData(scriptLine6, slideTime6, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, false);       // 5  manning bar
        slateDataToLoadIn.Add(slide6);

        string scriptLine7 = "A few displays of power and violence. A few speeches to rouse the blood.";
        float slideTime7 = 6.1f;
        SlideData slide7 = new SlideData(scriptLine7, slideTime7, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, false);        // 6 manning bar
        slateDataToLoadIn.Add(slide7);

        string scriptLine8 = "That's all it took. Now, with fractious elements...  pacified, we flourish, and extend our reach to other major cities.";
        float slideTime8 = 11.46f;
        SlideData slide8 = new SlideData(scriptLine8, slideTime8, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, false);       // 7 manning bar
        slateDataToLoadIn.Add(slide8);

        string scriptLine9 = "I've received intel that Bill Manning is heading up a national task force charged with taking me down.";
        float slideTime9 = 7.9f;
        // Slide 9 shows the portrait set, slide 11 hides it again and starts the bad-ending
        // animator, and slide 12 brings up the other portrait.
        SlideData slide9 = new SlideData(scriptLine9, slideTime9, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, AdditionalCutSceneActions.BadEndingShowManning, false);       // 8 manning bar with screen content
        slateDataToLoadIn.Add(slide9);

        string scriptLine10 = "I know Bill, and Bill... well... he's going to keep reeling in the line, but he's not going to like what he finds at the end of it.";
        float slideTime10 = 10.4f;
        SlideData slide10 = new SlideData(scriptLine10, slideTime10, badEndingCutsceneSpriteList[1], string.Empty, null, -1, false, false);       // 9 manning bar
        slateDataToLoadIn.Add(slide10);

        string scriptLine11 = "From city to city, the signs of decline grow, looking less like isolated problems, and more like systemic failure.";
        float slideTime11 = 9.49f;
        SlideData slide11 = new SlideData(scriptLine11, slideTime11, badEndingCutsceneSpriteList[2], string.Empty, null, -1, false, AdditionalCutSceneActions.AlternateBadEnding);   // 9 manning bar action to look alt city
        slateDataToLoadIn.Add(slide11);

        string scriptLine12 = "Sometimes, I wonder if Elias Rooke had been right about where it's all headed. If only I could talk to him, seek his guidance, but no.";
        float slideTime12 = 9.7f;
        SlideData slide12 = new SlideData(scriptLine12, slideTime12, badEndingCutsceneSpriteList[2], string.Empty, null, -1, false, AdditionalCutSceneActions.BadEndingShowRooke);       // 10 rooke portrait
        slateDataToLoadIn.Add(slide12);

        string scriptLine13 = "I must look to myself for the answers he seemed so certain I would find.";
        float slideTime13 = 7.65f;
        SlideData slide13 = new SlideData(scriptLine13, slideTime13, badEndingCutsceneSpriteList[2], string.Empty);      // No rooke action
        slateDataToLoadIn.Add(slide13);

        int cutSceneTypeIn = 0;


        // Passes the same scene string, music and volume as the good ending.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "ThankYou", 1, 1, "actionBed01", 0.2F);

        return cutsceneToLoadIn;

    }

    /// <summary>
    /// Builds the twelve-slide good ending, about 122.1 seconds in total.
    /// </summary>
    public CutsceneData GenerateGoodEnding()
    {

        // Activating the overlay inside the builder means it is already on when LoadNextSlide
        // shows the first slide.
        EnableGoodEndingOverlayPanel();
        List<SlideData> slateDataToLoadIn = new List<SlideData>();


        string scriptLine1 = "We'd taken on the worst Reiker had to offer. Beaten them at their own game. The time of carnage was over, and the mood was jubilant...";
        float slideTime1 = 10.4f;
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, goodEndingCutsceneSpriteList[0], "GoodEndingD", null, -1, true);      // 0 - red city skyline
        slateDataToLoadIn.Add(slide1);

        string scriptLine2 = "... at first. Each of us began the return trip to what had been our normal lives. I see less of them as time goes by.";
        float slideTime2 = 10.13f;
        SlideData slide2 = new SlideData(scriptLine2, slideTime2, goodEndingCutsceneSpriteList[0], "Intro", null, -1, true);      // 1  singular man
        slateDataToLoadIn.Add(slide2);

        string scriptLine3 = "Guess we'd all seen things, all done things we wanted to forget, and for that to happen, we first had to forget about one another.";
        float slideTime3 = 11.29f;
        // Slide 3 starts the good-ending animator through GoodEndingFadeOutAllies.
        SlideData slide3 = new SlideData(scriptLine3, slideTime3, goodEndingCutsceneSpriteList[0], "Intro", null, -1, true, AdditionalCutSceneActions.GoodEndingFadeOutAllies);       // 2 red city
        slateDataToLoadIn.Add(slide3);

        string scriptLine4 = "So, the hero doesn't ride into the sunset. There is no sunset, no hero. Just a guy with a lot of ugly pictures in his head.";
        float slideTime4 = 13.7f;
        SlideData slide4 = new SlideData(scriptLine4, slideTime4, goodEndingCutsceneSpriteList[0], "Intro", null, -1, true);      // 3  bill
        slateDataToLoadIn.Add(slide4);

        string scriptLine5 = "Listless weeks collapsing into one another. Days spent watching news, reading papers, listening to talk shows.";
        float slideTime5 = 8.3f;
        // Slides 1 to 4 use texture 0, slides 5 to 8 use texture 1, and slides 9 to 12 use texture
        // 2.
        SlideData slide5 = new SlideData(scriptLine5, slideTime5, goodEndingCutsceneSpriteList[1], "Intro", null, -1, false, false);      // 4  lab
        slateDataToLoadIn.Add(slide5);

        string scriptLine6 = "Searching for answers, and finding little comfort in the general opinion we'd made the city a safer place. Bought Reiker breathing space, paid for it in blood and peace of mind.";
        float slideTime6 = 12.6f;
        SlideData slide6 = new SlideData(scriptLine6, slideTime6, goodEndingCutsceneSpriteList[1], "Intro", null, -1, false, false);       // 5 hill
        slateDataToLoadIn.Add(slide6);

        string scriptLine7 = "My biggest fear is that we might trigger the evolution of a more dangerous breed of criminal months or years down the line.";
        float slideTime7 = 7.53f;
        SlideData slide7 = new SlideData(scriptLine7, slideTime7, goodEndingCutsceneSpriteList[1], "Intro", null, -1, false, false);        // 6  hill
        slateDataToLoadIn.Add(slide7);

        string scriptLine8 = "If it happens, it won't be my problem. This isn't the sort of thing you get to walk away from twice. I won't do it again.";
        float slideTime8 = 10.4f;
        SlideData slide8 = new SlideData(scriptLine8, slideTime8, goodEndingCutsceneSpriteList[1], "Intro", null, -1, false, false);       // 7 hill alone
        slateDataToLoadIn.Add(slide8);

        string scriptLine9 = "Idealism is more dangerous than bullets and bombs. If you don't believe me, think about the 1940s and think about Europe.";
        float slideTime9 = 9.22f;
        SlideData slide9 = new SlideData(scriptLine9, slideTime9, goodEndingCutsceneSpriteList[2], "Intro", null, -1, false, false);   // 8 red city
        slateDataToLoadIn.Add(slide9);

        string scriptLine10 = "Understanding this, understanding the dangers of losing perspective, helped prevent the situation from spiralling out of control.";
        float slideTime10 = 9.03f;
        SlideData slide10 = new SlideData(scriptLine10, slideTime10, goodEndingCutsceneSpriteList[2], "Intro", null, -1, false, false);       // 9 red city
        slateDataToLoadIn.Add(slide10);

        string scriptLine11 = "It makes me sick to think who... or what I would be, had events grown more... extreme.";
        float slideTime11 = 8.5f;
        SlideData slide11 = new SlideData(scriptLine11, slideTime11, goodEndingCutsceneSpriteList[2], "Intro", null, -1, false, false);   // 10  red city
        slateDataToLoadIn.Add(slide11);

        string scriptLine12 = "In time, I'll come to terms with what happened, and the things I did. For now, I have to keep working my way through the damage.";
        float slideTime12 = 11f;
        SlideData slide12 = new SlideData(scriptLine12, slideTime12, goodEndingCutsceneSpriteList[2], "Intro", null, -1, false, false);       // 11  red city
        slateDataToLoadIn.Add(slide12);

        int cutSceneTypeIn = 0;


        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "ThankYou", 1, 1, "actionBed01", 0.2F);

        return cutsceneToLoadIn;

    }


    // Contractor Cutscenes

    public CutsceneData GenerateElenaFureyCutscene()
    {

        // The achievement unlocks when the cutscene data is built, not when the cutscene finishes,
        // and only when an achievements instance exists.
        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_17);
        }

        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        string scriptLine1 = "Cancer took him, then they took her. There's nothing left.";
        float slideTime1 = 7.2f;
        // Resources.Load searches Resources folders by path and returns null when nothing is
        // found, which leaves the plane's previous texture in place.
        Texture loadedSlideImage1 = Resources.Load<Texture>("ContractorIllustrations/ElenaFurey1920");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlideImage1, "ElenaFurey");      // 0    
        slateDataToLoadIn.Add(slide1);

        string scriptLine2 = "A year of days of rage and grief, a constant cycling between gym, firing range, dojo. A year ago a nearly hysterical woman crossed the threshold of the Reiker City Civic Gym for the first time in her life. The same, but a different person walked out those doors this evening.";
        float slideTime2 = 22F;
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);       // 1 - neon. had no audio supplied     
        slateDataToLoadIn.Add(slide2);

        string scriptLine3 = "Every survivalist thug in this city has a boss. One of those bosses gave the order, and he or she is out there right now, living out the violent, end of days, gun nut fantasy that is the survivalist approximation of a normal life.";
        float slideTime3 = 18f;
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);       // 2
        slateDataToLoadIn.Add(slide3);

        string scriptLine4 = "I'm going to keep stepping over corpses until I get a name, and when I do, I'm going to find them, and teach them the true nature of violence.";
        float slideTime4 = 14.5f;
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);        // 3 - girl    
        slateDataToLoadIn.Add(slide4);



        int cutSceneTypeIn = 0;


        // Four slides totalling 61.7 seconds. Every contractor and ally builder passes "HomeScene"
        // here; only the music string and volume differ between them.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "actionBed01", 0.2F);

        return cutsceneToLoadIn;
    }


    /// <summary>
    /// Builds contractor cutscene 1: four slides totalling 75.6 seconds.
    /// </summary>
    public CutsceneData GenerateEmiliaDeSotoCutscene()
    {
        Debug.Log("CutSceneManager.GenerateEmiliaDeSotoCutscene");
        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        // Unlocks a different achievement from the other contractor builders, with the same null
        // guard.
        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_18);
        }

        float slideTime1 = 17.5f;
        string scriptLine1 = "I started out as a paramedic. The wailing sirens, flashing reds, and squeeling wheels were about as close to what I really wanted to do as you can get. But there are only so many mugged pensioners and alleyway cadavers and beaten wives you can look at before you get to thinking.";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/EmiliaDeSoto1920");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "EmiliaDeSoto");      // 0   
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 22.5f;
        string scriptLine2 = "You think about how things might have played out different if someone tougher and smarter than the perp had been around. You think about maybe switching things up: about giving the shitheads the worst day of their lives and letting the decent people get on with it. You think about justice, and you think about it so much that one day it grows a pair of wings and you hang it from your neck.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);       // 1    
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 21.1f;
        string scriptLine3 = "I was pretty sure the Reiker City Police Department wouldn't even look at me, after what happened with Dad and all, but I took the tests and soon after the oath, and eight years later, the rank of lieutenant. I've made a difference, I know that, but most of the time the victories seem so pale in comparison to the defeats.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);       // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 14.5f;
        string scriptLine4 = "Gun nut survivalist shitheads running around with more firepower than we have. Roving packs of brainwashed churchers tearing up the place. Things are heading south in Reiker, and I don't know if there's anything we can do to stop it.";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3     
        slateDataToLoadIn.Add(slide4);



        int cutSceneTypeIn = 0;


        // Music volume 0.2 becomes 0.18 after Start's 0.9 multiplier.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "actionBed03", 0.2F);

        return cutsceneToLoadIn;
    }

    /// <summary>
    /// Builds contractor cutscene 2: nine slides totalling 116.3 seconds.
    /// </summary>
    public CutsceneData GenerateRayCaseCutscene()
    {
        Debug.Log("CutSceneManager.GenerateRayCaseCutscene");
        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_16);
        }


        float slideTime1 = 16.6f;
        string scriptLine1 = "I was relatively sober for 10 in the morning, on a cold gray Reiker City Tuesday, with nothing better to do than nurse a lukewarm 50 cent coffee, and watch slants of hard rain rinse gulleys into the grime of my 8th story office window.";
        // Unlike the other contractor paths, this one has no resolution suffix, but the same null
        // rule applies if the texture is missing.
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/RayCase");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "RayCase");      // 0   
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 10.8f;
        string scriptLine2 = "With the absence of a case in north of a month, stricken by an apocalyptic hangover, the prospects for the day were roughly on a par with the rest of my life.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);       // 1    
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 8.8f;
        string scriptLine3 = "On the upside, I was indoors, had a tipple in my gut, and if the rain kept up, wouldn't have to pay Rami to clean the windows this month.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);       // 2      
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 17.6f;
        string scriptLine4 = "Name's Case. Ray Case. Licensed private investigator for the Greater Reiker Metropolitan area. If you're in the market for a Shamus, look no further. Need a guy to shake a few trees, see if a monkey falls out? I'm in.";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3      
        slateDataToLoadIn.Add(slide4);

        float slideTime5 = 14.4f;
        string scriptLine5 = "Need someone to put the squeeze on a blackmailer for 25 dollars a day plus reasonable expenses? I'm your guy. Remember, the first sap I take to the back of the head is on the house.";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);       // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 14f;
        string scriptLine6 = "Footsteps in the hallway. The snap of tall heels at the conclusion of long legs biting into cheap linoleum. I pushed at the desk drawer exposing the near defeated bottle and hot-loaded 38.";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);       // 5
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 11f;
        string scriptLine7 = "There was no question in my mind as to which of the low-end businesses in the converted tenement she was headed for. If there's one thing I know, it's the sound of a case.";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);        // 6 - girl    
        slateDataToLoadIn.Add(slide7);

        float slideTime8 = 4.6f;
        string scriptLine8 = "Soon as she stepped through the door, I knew she was trouble.";
        SlideData slide8 = new SlideData(scriptLine8, slideTime8);      // 7 - neon       
        slateDataToLoadIn.Add(slide8);

        float slideTime9 = 18.5f;
        string scriptLine9 = "The sort of trouble that has you begging for more as it drags you though the night city's underbelly, through every mean racket on every neon drenched back alley on a smack bang collision course with every tough guy the city can fling your way. My kind of trouble.";
        SlideData slide9 = new SlideData(scriptLine9, slideTime9);       // 8    
        slateDataToLoadIn.Add(slide9);



        int cutSceneTypeIn = 0;


        // Uses its own music string with the usual 0.2 volume.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "actionBed02", 0.2F);

        return cutsceneToLoadIn;
    }


    /// <summary>
    /// Builds contractor cutscene 3: eight slides totalling 91.83 seconds.
    /// </summary>
    public CutsceneData GenerateArcadiCutscene()
    {
        Debug.Log("CutSceneManager.GenerateArcadiCutscene");

        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_20);
        }

        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        float slideTime1 = 9.7f;
        string scriptLine1 = "For country. For justice. For a better tomorrow.";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/Arcadi1920");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "Arcadi");      // 0
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 15.16f;
        string scriptLine2 = "All they had to do was put a gun in my hand, assure me I was fighting for 'big things', and point to those they wanted dead. My men and I would take care of the rest. Naive. So naive.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 18.18f;
        string scriptLine3 = "And while I was out fighting for 'big things', so was Andrei, in his own, different, way. Perhaps the protest march turned ugly, as the news reporters say, but perhaps it did not. Either way, I know that my brother did not lower himself to violence.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);      // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 5.4f;
        string scriptLine4 = "Had I been there, the blow from the riot policeman's baton would not have landed. ";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3    
        slateDataToLoadIn.Add(slide4);


        float slideTime5 = 9.97f;
        string scriptLine5 = "I would not be here, standing over his motionless form, in a small, windowless room with a bulky, rasping machine pushing air into his lungs.";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 8.91f;
        string scriptLine6 = "Today they will switch his life off. A life younger, less hard, yet so much brighter than mine.";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 5   
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 11.51f;
        string scriptLine7 = "After the funeral, I found this policeman. He pleaded to striking out blindly, in fear. He pleaded non lethal intent, and then he pleaded for his life. ";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);       // 6  
        slateDataToLoadIn.Add(slide7);

        float slideTime8 = 13f;
        string scriptLine8 = "I now understand something more of violence: how it takes, and takes, and gives nothing back. But I heard not his pleas, and so I gave away another part of myself.";
        SlideData slide8 = new SlideData(scriptLine8, slideTime8);       // 7    
        slateDataToLoadIn.Add(slide8);


        int cutSceneTypeIn = 0;

        // Music volume 0.12 becomes 0.108 after Start's 0.9 multiplier.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "darkOrchestra7L1", 0.12F);

        return cutsceneToLoadIn;
    }


    /// <summary>
    /// Builds contractor cutscene 4: eleven slides totalling 86.3 seconds, several of them only 2
    /// to 3 seconds long.
    /// </summary>
    public CutsceneData GenerateEdgarCutscene()
    {
        Debug.Log("CutSceneManager.GenerateEdgarCutscene");

        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_19);
        }

        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        float slideTime1 = 12.3f;
        string scriptLine1 = "Nervous? What, with the low, spectral moon watching me through the unfinished roof's wooden ribs, and the jerry can juddering in my grip, and the scent of gasoline in the air?";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/Edgar");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "EgdarK");      // 0
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 3F;
        string scriptLine2 = "Yes, very nervous.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 11F;
        string scriptLine3 = "I stopped. Or maybe something stopped me. I chuckled. Chuckled deliberately. Deliberately, though at what, I can no longer remember.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);      // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 4.7f;
        string scriptLine4 = "Set about splashing petrol onto wood and waist high masonry.";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3    
        slateDataToLoadIn.Add(slide4);


        float slideTime5 = 7.1f;
        string scriptLine5 = "A match snagged the abrasive patch, and before I could set it to task, my fingers gave way. ";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 9.3f;
        string scriptLine6 = "I watched, mesmerised, as the twisting devouring thing I had created swept toward the derelict house.";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 5   
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 2.4f;
        string scriptLine7 = "Still and nervous.";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);       // 6  
        slateDataToLoadIn.Add(slide7);

        float slideTime8 = 6.8f;
        string scriptLine8 = "I remained still and nervous as I took in the blaze, probing myself for the tingle of pleasure that would damn me.";
        SlideData slide8 = new SlideData(scriptLine8, slideTime8);       // 7    
        slateDataToLoadIn.Add(slide8);

        float slideTime9 = 14.5f;
        string scriptLine9 = "While I noted that fire has an aesthetic all of its own, my appreciation was purely intellectual, like that of a connoisseur for a pretty painting, not visceral, not emotional...";
        SlideData slide9 = new SlideData(scriptLine9, slideTime9);       // 8    
        slateDataToLoadIn.Add(slide9);

        float slideTime10 = 2.6f;
        string scriptLine10 = "and thus I was saved. ";
        SlideData slide10 = new SlideData(scriptLine10, slideTime10);       // 9    
        slateDataToLoadIn.Add(slide10);

        float slideTime11 = 12.6f;
        string scriptLine11 = "I chuckled again, more heartily this time, for I had once more proved, through rigorous and scientific experimentation that I was not a pyromaniac.";
        SlideData slide11 = new SlideData(scriptLine11, slideTime11);       // 10    
        slateDataToLoadIn.Add(slide11);

        int cutSceneTypeIn = 0;


        // Music volume 0.08 becomes 0.072 after Start's 0.9 multiplier, the quietest level among
        // these builders.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "EdgarBG1", 0.08F);

        return cutsceneToLoadIn;
    }


    /// <summary>
    /// Builds contractor cutscene 5: twelve slides totalling 85.4 seconds.
    /// </summary>
    public CutsceneData GenerateCaiaCutscene()
    {
        Debug.Log("CutSceneManager.GenerateCaiaCutscene");

        if (SteamAchievements.instance != null)
        {
            SteamAchievements.instance.UnlockAchievement(SteamAchievements.Achievement.ACH_21);
        }

        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        float slideTime1 = 8.5f;
        string scriptLine1 = "Know how much paperwork you get to ink for drawing your gun on a criminal trying punch your ticket with a barrel full of buckshot?";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/Caia");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "Caia");      // 0
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 4.1f;
        string scriptLine2 = "Enough to make you move to narcotics division, that's how much.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 8.01f;
        string scriptLine3 = "Narco, where the leash is longer and the hand more lax, but still holding you back.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);      // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 3.8f;
        string scriptLine4 = "As criminals go, these cultists are a new kind..";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3    
        slateDataToLoadIn.Add(slide4);

        float slideTime5 = 4.5f;
        string scriptLine5 = "We bag some in a sting operation, and they clam up like nothing you've ever seen.";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 8.75f;
        string scriptLine6 = "The stick fuels their sense of religious persecution and the carrot doesn't work, because they're as happy in a jail cell as on the deck of a cruise ship. ";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 5   
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 12.7f;
        string scriptLine7 = "A few Elysium free days later and they arrive at the comatose punchline of withdrawl. Complete zone out. Have to be drip fed and if they come to, it's with retrograde amnesia.";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);       // 6  
        slateDataToLoadIn.Add(slide7);

        float slideTime8 = 6.4f;
        string scriptLine8 = "Working on a theory that they're connected to that whacked out Church of The Final Exodus.";
        SlideData slide8 = new SlideData(scriptLine8, slideTime8);       // 7    
        slateDataToLoadIn.Add(slide8);

        float slideTime9 = 8.34f;
        string scriptLine9 = "Based on what little we can get cultists to tell us, there appear to be ideological parallels between the organisations.";
        SlideData slide9 = new SlideData(scriptLine9, slideTime9);       // 8    
        slateDataToLoadIn.Add(slide9);

        float slideTime10 = 5.4f;
        string scriptLine10 = "Maybe the cultists are an under the rug militant wing?";
        SlideData slide10 = new SlideData(scriptLine10, slideTime10);       // 9    
        slateDataToLoadIn.Add(slide10);

        float slideTime11 = 11.1f;
        string scriptLine11 = "I've requested admission records for the Church's rehab facilities to cross check with arrests, but their formidable legal team is stone-walling.";
        SlideData slide11 = new SlideData(scriptLine11, slideTime11);       // 10    
        slateDataToLoadIn.Add(slide11);

        float slideTime12 = 3.8f;
        string scriptLine12 = "Gotta be a better way to blow a hole in their organisation....";
        SlideData slide12 = new SlideData(scriptLine12, slideTime12);       // 11    
        slateDataToLoadIn.Add(slide12);

        int cutSceneTypeIn = 0;


        // Music volume 0.11 becomes 0.099 after Start's 0.9 multiplier.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "caia3", 0.11F);

        return cutsceneToLoadIn;
    }


    // Non Combat Ally Cutscenes
    public CutsceneData GenerateDocCutscene()
    {
        // Non-combat ally cutscenes unlock no achievement. This one has thirteen slides totalling
        // 78.4 seconds.
        Debug.Log("CutSceneManager.GenerateDocCutscene");
        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        float slideTime1 = 7.7f;
        string scriptLine1 = "Criminal: Shit. Shit. Can't feel anything. Tell me it ain't bad, Doc!";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/Doc");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "Doc");      // 0
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 5.3f;
        string scriptLine2 = "Doc: I already told you. Gutshot. About a dozen pieces of buck lodged in your abdomen.";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 4.9f;
        string scriptLine3 = "Criminal: Aww shit that's bad. Right? Right?";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);      // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 2.7f;
        string scriptLine4 = "Doc: It ain't a week in the sun with margaritas.";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3    
        slateDataToLoadIn.Add(slide4);

        float slideTime5 = 7.2f;
        string scriptLine5 = "Criminal: Aww shit. Shit. Gotta give me something for the pain, man.";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 8.3f;
        string scriptLine6 = "Doc: You can't feel anything, remember? That's because you are dosed to the damn eyeballs on nitrous. Quit fighting it and let me work. Ain't got all day.";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 5   
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 8.1f;
        string scriptLine7 = "Criminal: You're ... you're drunk. Aw man, you're drunk. I'm gonna die!";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);       // 6  
        slateDataToLoadIn.Add(slide7);

        float slideTime8 = 2.9f;
        string scriptLine8 = "Doc: Sober or steady hands. Pick one.";
        SlideData slide8 = new SlideData(scriptLine8, slideTime8);       // 7    
        slateDataToLoadIn.Add(slide8);

        float slideTime9 = 9f;
        string scriptLine9 = "Criminal: Okay. But what if the juice wears off the minute I pass out. I'll feel every cut of the scalpel. You gotta give me something stronger, man.";
        SlideData slide9 = new SlideData(scriptLine9, slideTime9);       // 8    
        slateDataToLoadIn.Add(slide9);

        float slideTime10 = 10.6f;
        string scriptLine10 = "Doc: Oh sure, anything for a pal. Let me just hook you up with a redneck anaesthetic. The deluxe of the deluxe. Don't you worry... it's on the house.";
        SlideData slide10 = new SlideData(scriptLine10, slideTime10);       // 9    
        slateDataToLoadIn.Add(slide10);

        float slideTime11 = 4.8f;
        string scriptLine11 = "Criminal: Thanks Doc. You're the best.";
        SlideData slide11 = new SlideData(scriptLine11, slideTime11);       // 10    
        slateDataToLoadIn.Add(slide11);

        float slideTime12 = 4.8f;
        string scriptLine12 = "Criminal: Umm... wa... wait... that looks like a mallet to me.";
        SlideData slide12 = new SlideData(scriptLine12, slideTime12);       // 11    
        slateDataToLoadIn.Add(slide12);

        float slideTime13 = 2.1f;
        string scriptLine13 = "Doc: Uh huh.";
        SlideData slide13 = new SlideData(scriptLine13, slideTime13);       // 12    
        slateDataToLoadIn.Add(slide13);

        int cutSceneTypeIn = 0;


        // Non-combat ally cutscenes take the else branch in Start with type 2 or above, so the
        // contractor reassignment flag is not raised for them.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "DocLoop", 0.2F);

        return cutsceneToLoadIn;
    }


    /// <summary>
    /// Builds non-combat ally cutscene 1: seven slides totalling 90.9 seconds, with no achievement
    /// unlock.
    /// </summary>
    public CutsceneData GenerateCudaCutscene()
    {
        Debug.Log("CutSceneManager.GenerateCudaCutscene");
        List<SlideData> slateDataToLoadIn = new List<SlideData>();

        float slideTime1 = 9.4f;
        string scriptLine1 = "28th September 2016. Agent John Street. Report ID ZX9-422.";
        Texture loadedSlide1 = Resources.Load<Texture>("ContractorIllustrations/Cuda");
        SlideData slide1 = new SlideData(scriptLine1, slideTime1, loadedSlide1, "Cuda");      // 0
        slateDataToLoadIn.Add(slide1);

        float slideTime2 = 23.2f;
        string scriptLine2 = "We busted up the biggest cigarette smuggling ring in existence. The payoff? A name: Cuda.  An organisation grunt revealed, under... duress, that it's an abbreviation of “Barracuda”. Alias aside, all we know is he's male, caucasian, north of 55, and has the sort of smile people disappear around. ";
        SlideData slide2 = new SlideData(scriptLine2, slideTime2);      // 1
        slateDataToLoadIn.Add(slide2);

        float slideTime3 = 19.4f;
        string scriptLine3 = "Following the disintegration of the ring, Cuda went underground for nearly a decade, before turning up at the head of a medium scale opium production operation near the northern border of Myanmar. He disappeared again, status unknown, after what appears to have been an...industrial dispute with a competitor.";
        SlideData slide3 = new SlideData(scriptLine3, slideTime3);      // 2
        slateDataToLoadIn.Add(slide3);

        float slideTime4 = 16.2f;
        string scriptLine4 = "Cuda surfaced again three months ago, this time at the helm of a black market operation smuggling low quality firearms to conflict hotspots around the globe. Damn things were almost as dangerous to the tin pot militiamen wielding them as the unforunates they were pointed at.";
        SlideData slide4 = new SlideData(scriptLine4, slideTime4);      // 3    
        slateDataToLoadIn.Add(slide4);


        float slideTime5 = 10f;
        string scriptLine5 = "Intel suggests he's operating out of Reiker. Been on this guy's tail for almost 20 years. We're close. I can feel it.";
        SlideData slide5 = new SlideData(scriptLine5, slideTime5);      // 4    
        slateDataToLoadIn.Add(slide5);

        float slideTime6 = 5f;
        string scriptLine6 = "[Coughing... giving way to laughter]";
        SlideData slide6 = new SlideData(scriptLine6, slideTime6);      // 5   
        slateDataToLoadIn.Add(slide6);

        float slideTime7 = 7.7f;
        string scriptLine7 = "And that's what agent Street would have to say about me, were he still around to say it.";
        SlideData slide7 = new SlideData(scriptLine7, slideTime7);       // 6  
        slateDataToLoadIn.Add(slide7);



        int cutSceneTypeIn = 0;


        // Music volume 0.2 becomes 0.18 after Start's 0.9 multiplier; when the last slide times
        // out, ExitCutscene loads "HomeScene" because the exit type is 0.
        CutsceneData cutsceneToLoadIn = new CutsceneData(slateDataToLoadIn, cutSceneTypeIn, "HomeScene", 1, 1, "CudaLoop", 0.2F);

        return cutsceneToLoadIn;
    }

}
