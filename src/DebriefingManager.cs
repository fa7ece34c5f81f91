/*
 * Fills the post-mission debriefing screens from a DebriefingData value and handles leaving them.
 * DisplaySurveillanceDebriefing and DisplayTacticalMissionDebriefing each write their panel's
 * texts, then call the Handle helpers to set sprites, and finally switch on the shared debriefing
 * canvas. In the surveillance panel, each fact image sits under a cover. A newly discovered fact
 * has its cover faded out through FadeImage, a fact known from before has its cover hidden at
 * once, and anything else stays covered. Leaving either resets the covers in HomeScene or fades
 * out and loads HomeScene from any other scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebriefingManager : MonoBehaviour {
    public UIManagerScript uiManagerScript;
    public GameObject surveillancePanel;
    public GameObject tacticalDebriefingPanel;

    //Intel Debriefing
    public Text intelTotalAmountText;
    public Image intelBarImage;
    public Text districtNameText;
    public Text durationText;
    public Text gangText;
    public Text dangerLevelText;
    public Text wealthLevelText;
    public Text crimeRateText;
    public Text leaderText;
    public Text facilitiesText;
    public Text outComeText;

    public Image gangImage;
    public Image dangerLevelImage;
    public Image wealthLevelImage;
    public Image crimeLevelImage;
    public Image leaderImage;
    public Image facilityImage;

    /// <summary>
    /// Overlays on the matching surveillance images. An active cover hides the fact underneath
    /// until that fact is known.
    /// </summary>
    public Image gangImageCover;
    public Image dangerLevelImageCover;
    public Image wealthLevelImageCover;
    public Image crimeLevelImageCover;
    public Image leaderImageCover;
    public Image facilityImageCover;

    //Tactical Debriefing
    public Text tacOutcomeText;
    public Text tacDistrictNameText;
    public Text tacDurationText;
    public Text tacCrimeRateText;
    public Image tacCrimeRateBarImage;
    public Text tacReputationText;
    public Text tacEnemyKnockoutsText;
    public Text tacEnemyKillsText;
    public Text tacEnemiesFledText;
    public Text tacAlliesKOText;
    public Text tacAlliesFledText;
    public Text tacDamageDealtText;
    public Text tacDamageTakenText;
    public Text tacGangLeaderEliminatedText;
    public Text tacFacilityDestroyedText;

    public GameObject tacLeaderHeader; //Cover that hides the leader info until needed
    public GameObject tacLeaderMainPanel;

    public Image tacGangImage;
    public Image tacDangerLevelImage;
    public Image tacLeaderImage;
    public Image tacFacilityImage;

    //Strategic Objectives
    public GameObject strategicObjectivesHeaderText;
    public GameObject escortMissionPanel;
    public Image escortMissionIcon;
    public Text escortMissionOutcomeText;
    public Text escortMissionBonusText;

    public GameObject preventEnemiesFleeingMissionPanel;
    public Image preventEnemiesFleeingIcon;
    public Text preventEnemiesFleeingOutcomeText;
    public Text escapedVsTotalEnemiesText;
    public Text preventEnemiesFleeingBonusCashText;

    public Image escortCharacterImage;
    public Sprite escortFailedSprite;
    public Sprite escortSuccessSprite;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reads the district from the tile referenced by the debriefing data. Each fact's text comes
    /// from the tile, while each image and cover comes from the matching discovered flag plus the
    /// tile's known state.
    /// </summary>
    public void DisplaySurveillanceDebriefing(DebriefingData debriefingDataIn)
    {
        Debug.Log("DebriefingManager.DisplaySurveillanceDebriefing. Method called.");

        CityMapTileScript thisTileScript = debriefingDataIn.cityMapTileScript;

        surveillancePanel.SetActive(true);

        //Conduct Intel mission
        //Outcome text
        outComeText.text = debriefingDataIn.outcomeType;

        //Surveillance level
        intelBarImage.fillAmount = thisTileScript.surveillanceLevel / 100.0f;
        Debug.Log("DebriefingManager.DisplaySurveillanceDebriefing. Fill amount: " + thisTileScript.surveillanceLevel);

        //District name
        districtNameText.text = thisTileScript.cityTileName;

        //Total Intel Gained
        intelTotalAmountText.text = "<color=cyan>+" + debriefingDataIn.intelGained.ToString("F1") + "</color> (" + thisTileScript.surveillanceLevel.ToString("F0") + "%)";

        //Duration
        //Mission Duration
        durationText.text = Enums.missionTypeDurationInMinutes[(int)Enums.MissionTypeEnums.Surveillance] + " minutes";

        //Gang Text
        HandleGangImage(thisTileScript, true, debriefingDataIn.gangDiscovered);
        gangText.text = thisTileScript.GetOccupyingGangNameString();

        //Danger Level Text
        HandleDangerLevelImage(thisTileScript, true, debriefingDataIn.dangerLevelDiscovered);
        dangerLevelText.text = thisTileScript.GetTileDangerLevelShortString();

        //Wealth Level Text
        HandleWealthImage(thisTileScript, true, debriefingDataIn.tileWealthDiscovered);
        wealthLevelText.text = thisTileScript.GetTileWealthLevelStringShort();

        //Crime Rate Text
        HandleCrimeRateImage(thisTileScript, true, debriefingDataIn.crimeRateDiscovered);
        crimeRateText.text = thisTileScript.GetDistrictCrimeRateShortString();

        //Lieutenant / Boss text
        HandleGangLeaderImageForSurveillance(thisTileScript, debriefingDataIn.leaderDiscovered);
        leaderText.text = thisTileScript.GetGangLeaderStringShort();

        //Facilities text
        HandleRacketImageForSurveillance(thisTileScript, debriefingDataIn.racketDiscovered);
        facilitiesText.text = thisTileScript.GetRacketStringShort();

        uiManagerScript.debriefingCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// Advances game time by the mission duration before building the tactical panel. The panel
    /// then shows outcome counts and the crime and reputation changes. The leader, facility and
    /// bonus objective sections are revealed only when the data reports those events.
    /// </summary>
    public void DisplayTacticalMissionDebriefing(DebriefingData debriefingDataIn)
    {
        Debug.Log("DebriefingManager.DisplayTacticalMissionDebriefing. Method called.");

        uiManagerScript.PassTime(debriefingDataIn.missionDuration, 0);

        CityMapTileScript thisTileScript = debriefingDataIn.cityMapTileScript;

        tacticalDebriefingPanel.SetActive(true);

        //Outcome text
        tacOutcomeText.text = debriefingDataIn.outcomeType;

        //District name
        tacDistrictNameText.text = thisTileScript.cityTileName;

        //Duration
        tacDurationText.text = debriefingDataIn.missionDuration + " minutes";

        //Crime Rate must be known to the player to see the crime rate bar
        if (thisTileScript.crimeRateKnown)
        {
            //Crime Rate
            tacCrimeRateBarImage.fillAmount = thisTileScript.crimeRateActual / 100.0f;
            Debug.Log("DebriefingManager.DisplayTacticalMissionDebriefing. Fill amount: " + thisTileScript.crimeRateActual);

            Debug.Log("DebriefingManager.DisplayTacticalMissionDebriefing. Crime rate is known and is: " + thisTileScript.crimeRateActual);
            // Shows the reduction, then the current rate in brackets. For example, a reduction of
            // 3.2 at a current rate of 41 gives "3.2% (41.0%)".
            tacCrimeRateText.text = debriefingDataIn.crimeRateReduction.ToString("F1") + "% (" + debriefingDataIn.currentCrimeRate.ToString("F1") + "%)";
        }
        else
        {
            tacCrimeRateBarImage.gameObject.SetActive(false);
            tacCrimeRateText.text = "???";
            Debug.Log("DebriefingManager.DisplayTacticalMissionDebriefing. Crime rate is not known");
        }

        //Reputation change
        if (debriefingDataIn.reputationChange >= 0.0f)
        {
            tacReputationText.text = "+" + debriefingDataIn.reputationChange.ToString("F1") + "(" + uiManagerScript.gameDataScript.GetReputation().ToString("f1") + ")";
        }
        else
        {
            tacReputationText.text = debriefingDataIn.reputationChange.ToString("F1") + "(" + uiManagerScript.gameDataScript.GetReputation().ToString("f1") + ")";
        }

        //Enemy knock outs
        tacEnemyKnockoutsText.text = debriefingDataIn.criminalsDisabled + " x Incapacitated";

        //Enemy kills
        tacEnemyKillsText.text = debriefingDataIn.criminalsKilled + " x Killed";

        //Enemies fled
        tacEnemiesFledText.text = debriefingDataIn.criminalsFled + " x Fled";

        //Allies KO
        tacAlliesKOText.text = debriefingDataIn.alliesKO + " x Incapacitated";

        //Allies fled
        tacAlliesFledText.text = debriefingDataIn.alliesFled + " x Withdrawn";

        //Damage dealt
        tacDamageDealtText.text = debriefingDataIn.damageDealt.ToString();

        //Damage taken
        tacDamageTakenText.text = debriefingDataIn.damageTaken.ToString();

        // The tactical branches ignore the discovered flags, so these calls leave them at their
        // defaults.
        HandleGangImage(thisTileScript, false);
        HandleDangerLevelImage(thisTileScript, false);
        HandleGangLeaderImageForTacticalMission(thisTileScript, debriefingDataIn);
        HandleRacketImageForTacticalMission(debriefingDataIn);
        HandleBonusObjectiveDisplay(debriefingDataIn);

        uiManagerScript.debriefingCanvas.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both paths end the debriefing. In HomeScene the covers are reset and the canvas is switched
    /// off in place. Elsewhere the coroutine returns the player to HomeScene.
    /// </summary>
    public void ExitDebriefingHelperMethod()
    {
        Debug.Log("UIManagerScript.ExitDebriefing. Method called.");

        //This is messy but works. It was established in a playtest that it was confusing to have the gangMemberPanel being disabled directly after a debriefing has ended
        //in the headquarters scene. A cleaner solution would maybe be to disable the panels from inside the debriefing scene before returning
        if (uiManagerScript.sceneName == "HomeScene")
        {
            // The covers are made opaque again before the canvas closes, so the next surveillance
            // debriefing starts with every fact hidden.
            ActivateDebriefingCovers();
            uiManagerScript.SwitchOffDebriefingCanvas();
        }
        else
        {
            StartCoroutine(ExitDebriefingCoroutine());
        }

    }

    /// <summary>
    /// Starts the screen fade and the music fade together, then waits 0.5 seconds, the same length
    /// as the screen fade, before loading HomeScene. Without the wait, the scene would switch
    /// before the fade is seen.
    /// </summary>
    public IEnumerator ExitDebriefingCoroutine()
    {
        uiManagerScript.fadeCanvasUIScript.SetupFadeIn(0.5f, 0.0f);
        uiManagerScript.musicManager.FadeCurrentTrackImmediately(1.0f, Enums.MissionType.None);

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene("HomeScene");
    }

    /// <summary>
    /// Each cover is both activated and given a CanvasGroup alpha of 1. Activation alone would keep
    /// whatever alpha the cover was left at. Each cover therefore needs a CanvasGroup component.
    /// </summary>
    public void ActivateDebriefingCovers()
    {
        gangImageCover.gameObject.SetActive(true);
        gangImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;

        dangerLevelImageCover.gameObject.SetActive(true);
        dangerLevelImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;

        wealthLevelImageCover.gameObject.SetActive(true);
        wealthLevelImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;

        crimeLevelImageCover.gameObject.SetActive(true);
        crimeLevelImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;

        facilityImageCover.gameObject.SetActive(true);
        facilityImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;

        leaderImageCover.gameObject.SetActive(true);
        leaderImageCover.GetComponent<CanvasGroup>().alpha = 1.0f;
    }

    /// <summary>
    /// The gang sprite is looked up by the tile's occupyingGang, which must be a valid index into
    /// gangSpriteList. In the surveillance case with neither a discovery nor prior knowledge,
    /// nothing is changed and the cover keeps its current state.
    /// </summary>
    public void HandleGangImage(CityMapTileScript cmtsIn, bool isSurveillanceDebriefingIn, bool discoveredGangIn = true)
    {
        if (isSurveillanceDebriefingIn) //Intel debriefing
        {
            // A fresh discovery fades the cover away, while earlier knowledge hides it instantly
            // without an animation.
            if (discoveredGangIn)
            {
                gangImage.sprite = uiManagerScript.gangSpriteList[cmtsIn.occupyingGang];
                FadeImage(gangImageCover);
            }
            else if (cmtsIn.isOccupyingGangKnown)
            {
                gangImage.sprite = uiManagerScript.gangSpriteList[cmtsIn.occupyingGang];
                gangImageCover.gameObject.SetActive(false);
            }
        }
        else //Tactical debriefing
        {
            Debug.Log("DebriefingManager.HandleGangImage. Is tactical debriefing. ");
            tacGangImage.sprite = uiManagerScript.gangSpriteList[cmtsIn.occupyingGang];
        }
    }

    /// <summary>
    /// Follows the same rule as HandleGangImage, but the discovered flag defaults to false and the
    /// sprite comes from the UI manager's danger level lookup.
    /// </summary>
    public void HandleDangerLevelImage(CityMapTileScript cmtsIn, bool isSurveillanceDebriefingIn, bool discoveredDangerLevelIn = false)
    {
        if (isSurveillanceDebriefingIn) //Intel debriefing
        {
            if (discoveredDangerLevelIn)
            {
                dangerLevelImage.sprite = uiManagerScript.ReturnDangerLevelSprite(cmtsIn);
                FadeImage(dangerLevelImageCover);
            }
            else if (cmtsIn.tileDangerLevelKnown)
            {
                dangerLevelImage.sprite = uiManagerScript.ReturnDangerLevelSprite(cmtsIn);
                dangerLevelImageCover.gameObject.SetActive(false);
            }
        }
        else //Tactical debriefing
        {
            tacDangerLevelImage.sprite = uiManagerScript.ReturnDangerLevelSprite(cmtsIn);
        }
    }

    /// <summary>
    /// Surveillance only. A tactical call falls through without touching anything.
    /// </summary>
    public void HandleWealthImage(CityMapTileScript cmtsIn, bool isSurveillanceDebriefingIn, bool discoveredWealthLevelIn = false)
    {
        if (isSurveillanceDebriefingIn) //Intel debriefing
        {
            if (discoveredWealthLevelIn)
            {
                wealthLevelImage.sprite = uiManagerScript.ReturnWealthLevelSprite(cmtsIn);
                FadeImage(wealthLevelImageCover);
            }
            else if (cmtsIn.tileWealthKnown)
            {
                wealthLevelImage.sprite = uiManagerScript.ReturnWealthLevelSprite(cmtsIn);
                wealthLevelImageCover.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Surveillance only, like HandleWealthImage. It keys prior knowledge off the tile's
    /// crimeRateKnown.
    /// </summary>
    public void HandleCrimeRateImage(CityMapTileScript cmtsIn, bool isSurveillanceDebriefingIn, bool discoveredCrimeLevelIn = false)
    {
        if (isSurveillanceDebriefingIn) //Intel debriefing
        {
            if (discoveredCrimeLevelIn)
            {
                crimeLevelImage.sprite = uiManagerScript.ReturnCrimeRateSprite(cmtsIn);
                FadeImage(crimeLevelImageCover);
            }
            else if (cmtsIn.crimeRateKnown)
            {
                crimeLevelImage.sprite = uiManagerScript.ReturnCrimeRateSprite(cmtsIn);
                crimeLevelImageCover.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A fresh discovery loads the leader's portrait from Resources by its stored path. A leader
    /// detected earlier shows the gang sprite for that leader's gangNumber instead. With no
    /// detected leader, or no leader at all, the cover stays on.
    /// </summary>
    public void HandleGangLeaderImageForSurveillance(CityMapTileScript cmtsIn, bool discoveredGangLeaderIn )
    {
        Debug.Log("DebriefingManager.HandleGangLeaderImageForSurveillance. Method called. Gang leader found: " + discoveredGangLeaderIn);

        if (discoveredGangLeaderIn)
        {
            // This branch reads thisTileGangLeader without a null check, so a true flag assumes
            // the tile has a leader.
            leaderImage.sprite = Resources.Load<Sprite>(cmtsIn.thisTileGangLeader.portraitLocation);
            FadeImage(leaderImageCover);
        }
        else if (cmtsIn.thisTileGangLeader != null)
        {
            if (cmtsIn.thisTileGangLeader.hasBeenDetected)
            {
                Debug.Log("DebriefingManager.HandleGangLeaderImageForSurveillance. Location: " + cmtsIn.thisTileGangLeader.portraitLocation);
                leaderImage.sprite = uiManagerScript.gangSpriteList[cmtsIn.thisTileGangLeader.gangNumber];
                leaderImageCover.gameObject.SetActive(false);
            }
            else
            {
                leaderImageCover.gameObject.SetActive(true);
            }
        }
        else
        {
            leaderImageCover.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// An eliminated lieutenant or leader, or an assassinated lieutenant, all reveal the same
    /// portrait, text and panels using the portrait carried in the debriefing data. When none of
    /// these happened, the leader objects are left in whatever state they already had.
    /// </summary>
    public void HandleGangLeaderImageForTacticalMission(CityMapTileScript cmtsIn, DebriefingData debriefingDataIn)
    {
        Debug.Log("DebriefingManager.HandleGangLeaderImageForTacticalMission. Method called. Assassinated: " + debriefingDataIn.gangLieutenantAssassinated + " /eliminated: " + debriefingDataIn.gangLieutentantEliminated);

        if (debriefingDataIn.gangLieutentantEliminated || debriefingDataIn.gangLeaderEliminated)
        {
            tacLeaderImage.sprite = debriefingDataIn.gangLeaderPortrait;
            tacLeaderImage.gameObject.SetActive(true);
            tacGangLeaderEliminatedText.gameObject.SetActive(true);
            tacLeaderHeader.SetActive(true);
            tacLeaderMainPanel.SetActive(true);
        }
        else if (debriefingDataIn.gangLieutenantAssassinated)
        {
            Debug.Log("DebriefingManager.HandleGangLeaderImageForTacticalMission. This gang lieutenant has been assassinated.");
            tacLeaderImage.sprite = debriefingDataIn.gangLeaderPortrait;
            tacLeaderImage.gameObject.SetActive(true);
            tacGangLeaderEliminatedText.gameObject.SetActive(true);
            tacLeaderHeader.SetActive(true);
            tacLeaderMainPanel.SetActive(true);
        }


    }

    /// <summary>
    /// Follows the same three-way rule as the leader cover: fade on discovery, hide at once if the
    /// racket was found earlier, otherwise keep it covered. No sprite is assigned.
    /// </summary>
    public void HandleRacketImageForSurveillance(CityMapTileScript cmtsIn, bool discoveredRacketIn)
    {
        Debug.Log("DebriefingManager.HandleGangLeaderImageForSurveillance. Method called. Gang racket found: " + discoveredRacketIn);

        if (discoveredRacketIn)
        {
            FadeImage(facilityImageCover);
        }
        else if (cmtsIn.tileRacket != null)
        {
            if (cmtsIn.tileRacket.racketHasBeenFound)
            {
                facilityImageCover.gameObject.SetActive(false);
            }
            else
            {
                facilityImageCover.gameObject.SetActive(true);
            }
        }
        else
        {
            facilityImageCover.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This only switches the facility image and text on. It never hides them.
    /// </summary>
    public void HandleRacketImageForTacticalMission(DebriefingData debriefingDataIn)
    {
        if (debriefingDataIn.racketDestroyed)
        {
            tacFacilityImage.gameObject.SetActive(true);
            tacFacilityDestroyedText.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Shows at most one strategic objective panel, chosen by the bonus type. Any other type leaves
    /// both panels as they were.
    /// </summary>
    public void HandleBonusObjectiveDisplay(DebriefingData debriefingDataIn)
    {
        DebriefingBonusObjective debriefingBonusObjective = debriefingDataIn.debriefingBonusObjective;

        if (debriefingDataIn.debriefingBonusObjective.bonusDebriefingType == (int)DebriefingBonusObjective.bonusDebriefingTypeEnum.Escort)
        {
            strategicObjectivesHeaderText.gameObject.SetActive(true);
            escortMissionPanel.SetActive(true);

            if (debriefingBonusObjective.escortCharacterEscaped)
            {
                escortMissionOutcomeText.text = "Civilian Escaped!";
                escortMissionBonusText.text = "Cash Reward: €" + debriefingBonusObjective.bonusCash;

                escortCharacterImage.sprite = escortSuccessSprite;
            }
            else
            {
                escortMissionOutcomeText.text = "Civilian Killed!";
                escortMissionOutcomeText.color = Color.red;
                escortMissionBonusText.text = "Cash Reward: €0";

                escortCharacterImage.sprite = escortFailedSprite;
            }
        }
        else if (debriefingDataIn.debriefingBonusObjective.bonusDebriefingType == (int)DebriefingBonusObjective.bonusDebriefingTypeEnum.PreventEnemiesFleeing)
        {
            strategicObjectivesHeaderText.gameObject.SetActive(true);
            preventEnemiesFleeingMissionPanel.SetActive(true);

            // The number that got away is the total minus those stopped. For example, 6 escaping
            // with 4 stopped leaves 2 fled.
            int totalFleedEnemies = debriefingBonusObjective.totalEscapingEnemies - debriefingBonusObjective.escapingEnemiesStopped;

            // Only exceeding the limit counts as a failure. With a limit of 2, 2 fled is still a
            // success and 3 fled turns the text red. Both branches show the same outcome string
            // and cash, so only the colour differs.
            if (totalFleedEnemies > debriefingBonusObjective.maxEscapingEnemiesForStrategicVictory)
            {
                preventEnemiesFleeingOutcomeText.text = debriefingBonusObjective.escapingEnemiesOutcomeString;
                preventEnemiesFleeingOutcomeText.color = Color.red;
                escapedVsTotalEnemiesText.text = debriefingBonusObjective.escapingEnemiesStopped + "/" + debriefingBonusObjective.totalEscapingEnemies + " enemies stopped";
                preventEnemiesFleeingBonusCashText.text = "Cash Reward: €" + debriefingBonusObjective.bonusCash.ToString();
            }
            else
            {
                preventEnemiesFleeingOutcomeText.text = debriefingBonusObjective.escapingEnemiesOutcomeString;
                escapedVsTotalEnemiesText.text = debriefingBonusObjective.escapingEnemiesStopped + "/" + debriefingBonusObjective.totalEscapingEnemies + " enemies stopped";
                preventEnemiesFleeingBonusCashText.text = "Cash Reward: €" + debriefingBonusObjective.bonusCash.ToString();
            }
        }
    }

    /// <summary>
    /// Requires a FadeUIScript on the cover. Every cover uses the same fade-out arguments, so all
    /// newly discovered facts are revealed in step.
    /// </summary>
    public void FadeImage(Image imageToFadeIn)
    {
        FadeUIScript thisFadeScript = imageToFadeIn.GetComponent<FadeUIScript>();

        thisFadeScript.SetupFadeOut(0.5f, 0.5f);
    }
}
