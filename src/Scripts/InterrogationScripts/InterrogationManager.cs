/*
 * Runs the intel phase after a battle. A racket mission gets a random search for intel. Otherwise
 * a live enemy is interrogated in steps: pick the interrogator, pick the gang, soften them up,
 * optionally dose them, then roll. If no live enemy is found, the best body is searched instead.
 * The chance to break a subject is the ratio of the interrogator's rating to the subject's rating,
 * times 50, plus flat percentage bonuses; it is recomputed after every choice and shown as dotted
 * rows. Intel comes in tiers picked by the subject's quality: tile facts, then lieutenant or
 * racket facts, then boss facts, and each tier falls back to a lower one when it has nothing new.
 * Shared fields set early, such as the chosen subject, the gang to report on and the intel
 * quality, are read by every later reveal and text builder.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TextFx;


/// <summary>
/// All phases share state through these public fields, and the UI buttons call the public methods
/// in scene order: setup, begin, choose interrogator, choose gang, soften up, thiopental, complete,
/// exit. Calling a later step before an earlier one leaves it reading fields that were never
/// filled.
/// </summary>
public class InterrogationManager : MonoBehaviour {

    /// <summary>
    /// Intel categories stored as ints on the choice buttons and in directedInterrogationIntelType.
    /// HandleDirectedInterrogationChoice tests only for racketIntel, so every other value,
    /// lieutenant or boss, goes down the gang leader path.
    /// </summary>
    public enum IntelType
    {
        tileIntel = 0,
        lieutenantIntel = 1,
        racketIntel = 2,
        bossIntel = 3,

    }

    public enum gangLeaderIntelType
    {
        leaderName = 0,
        leaderDescription = 1,
        leaderLocation = 2,
    }

    public enum intelGatheringMethods
    {
        Interrogation = 0,
        SearchBody = 1,
        SearchRacket = 2,
        AllyOperation = 3,

    }


    /// <summary>
    /// The order of these values matches the literal sprite indices the setup methods pass to
    /// SetBackgroundImageAndEnableCanvase: 0 when everyone was killed, 1 when no subject was found,
    /// 2 when one was, and 3 for a racket search.
    /// </summary>
    public enum interrogationOutcome
    {
        dead = 0,
        noSubject = 1,
        foundSubject = 2,
        racketIntel = 3,
    }

    /// <summary>
    /// Tile facts in the priority order SearchGangTilesForUnrevealedIntelOfLevel reveals them. The
    /// occupying gang comes first on any tile; danger level, crime rate and wealth are searched
    /// only once every tile already knows the facts before them.
    /// </summary>
    public enum tileIntelType
    {
        foundOccupyingGang = 0,
        foundDangerLevel = 1,
        foundCrimeRate = 2,
        foundTileWealth = 3,

    }

    public UIManagerScript uiManagerScript;
    public GameObject chooseInterrogatorPrefab;
    public GameObject instantiatedInterrogationChoicePrefabButton;

    /// <summary>
    /// Choice buttons made for a directed interrogation. ClearExistingInterrogationChoiceButtons
    /// destroys them and swaps in a fresh list before new buttons are added.
    /// </summary>
    public List<GameObject> instantiatedChoiceButtonObjects;

    public GameObject interrogationCanvas;
    public Image interrogationBGImage;
    /// <summary>
    /// Indexed by the outcome number passed to SetBackgroundImageAndEnableCanvase, so it needs at
    /// least four sprites for the indices 0 to 3 used below.
    /// </summary>
    public List<Sprite> backgroundSpriteList;

    public Transform attackerScorePanel;
    public Transform defenderScorePanel;
    public TextFxUGUI outcomeText;
    public GameObject skipIntelGatheringPanel;

    public GameObject infoPanel;
    public Image interrogatorPortrait;
    public Image interrogatedPortrait;

    public GameObject actionPanel;
    public Text actionPanelText;
    public Transform choicePanel;

    public GameObject chooseInterrogatorMainPanel;
    public GameObject chooseInterrogatorButtonPanel;
    public GameObject adminPentothalButton;
    public GameObject doNotAdminPentothalButton;
    public GameObject playRussianRouletteButton;
    public GameObject roughThemUpButton;
    public GameObject getMafiaIntelButton;
    public GameObject getSurvivalistIntelButton;
    public GameObject getChurchIntelButton;
    public GameObject exitButton;    
    public GameObject interrogateButton;

    public GameObject continueButton;
    public GameObject skipInterrogationButton;
    public GameObject skipIntelGatheringButton;

    public Text textAttackerLevel;
    public Text textAttackerPresence;
    public Text textAttackerRoulette;
    public Text textAttackerRoughedUp;
    public Text textAttackerTotal;
    public Text textAttackerPentothal;
    public Text textAttackerPerk;

    public Text textDefenderLevel;
    public Text textDefenderPresence;
    public Text textDefenderLeadership;
    public Text textDefenderOtherGang;
    public Text textDefenderTotal;
    public Text chanceToBreakText;
    /// <summary>
    /// Percentage fed to the roll in CompleteInterrogation. It is the rating ratio times 50 plus
    /// flat percentage bonuses, so it can go above 100; the text display caps it at 100% but the
    /// stored value is not capped.
    /// </summary>
    public float chanceToBreak;

    /// <summary>
    /// Colors chosen by UpdateChanceToBreakSubjectText for the bands up to 25, up to 50, up to 75
    /// and above 75 percent.
    /// </summary>
    public Color less25ChanceColor;
    public Color less50ChanceColor;
    public Color less75ChanceColor;
    public Color greater75ChanceColor;

    /// <summary>
    /// Set once per gathering by SetupInterrogationOrRacketIntelGathering. Every intel text builder
    /// reads it to choose between the racket search prefix and the body search prefix with the
    /// subject's name.
    /// </summary>
    public bool isRacketAttack;
    /// <summary>
    /// Set true whenever one of the random intel methods writes a result to the action panel. The
    /// racket search reads it to decide whether to try another gang or fall back to tile intel.
    /// </summary>
    public bool randomIntelFound;
    /// <summary>
    /// The last directed choice, its intel type and list position, written by
    /// HandleDirectedInterrogationChoice; -1 means no choice has been made yet.
    /// </summary>
    public int directedInterrogationIntelType = -1;
    public int directedInterrogationIntelPosition = -1;
    /// <summary>
    /// Result of the roll in SetupInterrogation. BeginInterrogationOrIntelGathering uses it to
    /// choose between the interrogation steps and a body search.
    /// </summary>
    public bool hasFoundLiveInterrogationSubject;
    public bool allEnemiesKilled;


    public float noEnemiesKilled;
    public float noEnemiesFled;
    public float noEnemiesIncapacitated;

    /// <summary>
    /// Target width in characters of every dotted rating row built by AddDots, counting the label,
    /// the dots and the number.
    /// </summary>
    int totalStringLength = 30;

    /// <summary>
    /// Divisor for the close combat or firearms skill when roughing up or playing Russian roulette.
    /// Integer division means a skill of 47 gives 9.
    /// </summary>
    public int attackerCombatSkillDividier = 5;
    /// <summary>
    /// List positions of non-boss leaders whose detection progress is strictly between 0 and 1.
    /// SearchForUnknownPartiallyDetectedGangLieutenants fills it in descending index order.
    /// </summary>
    public List<int> partiallyDetectedLieutenantPositionList;
    /// <summary>
    /// Highest list position of a non-boss leader with no detection progress, or -1 when there is
    /// none. It becomes the extra 'Undetected Lieutenant' button.
    /// </summary>
    public int nextRevealedLieutenantPosition;

    /// <summary>
    /// Positions of every racket that is not a main base and that the player is not aware of,
    /// filled by SearchForUnknownAndPartiallyDetectedRackets. nextRevealedRacketPosition is the
    /// first of these, or -1.
    /// </summary>
    public List<int> partiallyDetectedRacketPositionList;
    public int nextRevealedRacketPosition;

    string bodySearchString = "A body search of ";
    string racketSearchString = "Tossing the racket ";

    /// <summary>
    /// Rebuilt by AddCombatCapableInterrogators. Both the interrogator panels and
    /// ChooseInterrogator index into this list, not into the full player team list.
    /// </summary>
    public List<CharacterContainer> combatCapableInterrogatorList;
    public CharacterContainer attackerContainer;
    public float attackerFinalRating;
    public int attackerLevel;
    public int attackerRatingFromLevel;
    public int attackerRatingFromPresence;
    public int attackerRatingFromRoughedUp;
    public int attackerRatingFromRussianRoulette;
    /// <summary>
    /// These two bonuses are percentage points added after the rating ratio, not rating points.
    /// They move the chance by the same amount whatever the two ratings are.
    /// </summary>
    public int attackerPercentageBonusFromPerks;
    public int attackerPercentageBonusFromSodiumPentothal;


    public CharacterContainer defenderContainer;
    /// <summary>
    /// A value of 0, 1, or 2 and above picks the intel tier: tile facts, lieutenant or racket
    /// intel, or boss intel. It starts as the subject's leadership level; a skill roll can raise it
    /// and a tier with nothing left to reveal can lower it.
    /// </summary>
    public int defenderIntelQuality;
    public int defenderGangNo;
    public float defenderFinalRating;
    public int defenderLevel;

    /// <summary>
    /// Gang index shared by every search and reveal method. A body search sets it from the chosen
    /// body, an interrogation from the player's gang choice, and a racket search from the mission's
    /// gang and then the other gangs.
    /// </summary>
    public int gangToGetIntelOn;
    public int defenderRatingFromLevel;
    public int defenderRatingFromPresence;

    public int defenderRatingFromLeadershipLevel;
    /// <summary>
    /// Set to 10 by ChooseGangToGetIntelOn when asking about the subject's own gang. It is added to
    /// the subject's total, which lowers the chance to break.
    /// </summary>
    public int defenderRatingFromOwnGang;

    public int ratingPerCharacterLevel = 3;
    public int ratingPerPresencePoint = 1;
    /// <summary>
    /// Indexed by a character's leadership level, so only levels 0 to 3 are valid. Every subject
    /// gets at least 10 from here, which keeps the subject total, the divisor of the break chance,
    /// above zero while level and presence are not negative.
    /// </summary>
    public List<int> ratingFromGangLeaderShipLevel = new List<int>() { 10, 20, 30, 40 };

    /// <summary>
    /// The inventory list and item found by CheckIfPlayerHasSodiumThiopental. They are kept so
    /// AdministerSodiumPentothal can take one from that same character's equipment.
    /// </summary>
    public List<Item> mk1ThiopentalInventory;
    public Item mk1ThiopentalItem;
    public bool foundMk1Thiopental;



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Entry point for the phase. It stores the racket flag first because every later text builder
    /// reads it, then starts the matching setup.
    /// </summary>
    public void SetupInterrogationOrRacketIntelGathering(bool isRacketAttackIn)
    {
        isRacketAttack = isRacketAttackIn;

        if(isRacketAttack == false)
        {
            SetupInterrogation();
        }
        else
        {
            SetupRacketIntelGathering();
        }


    }

    /// <summary>
    /// A racket search needs no subject. It hides the info and interrogator panels, uses background
    /// 3, and looks for intel on the mission's gang, falling back to other gangs and then to tile
    /// intel when nothing new is found.
    /// </summary>
    public void SetupRacketIntelGathering()
    {
        infoPanel.SetActive(false);
        actionPanel.SetActive(true);
        chooseInterrogatorMainPanel.SetActive(false);
        randomIntelFound = false;
        SetBackgroundImageAndEnableCanvase(3);

        // Gang and boss candidates by index. Gang numbers must be 0 to 2; since nothing has been
        // removed yet, the index passed to RemoveAt equals the gang number.
        List<int> gangsToSearch = new List<int>() { 0, 1, 2, };
        List<int> bossesToSearch = new List<int>() { 0, 1, 2 };

        gangToGetIntelOn = uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber;
        gangsToSearch.RemoveAt(gangToGetIntelOn);

        // The integer form of Range excludes its upper bound, so this gives 0 to 3. The boss tier
        // is tried in one case in four; the other three start at the lieutenant and racket tier.
        int maxLevelOfIntelFound = UnityEngine.Random.Range(0, 4);


        if (maxLevelOfIntelFound == 0)
        {
            Debug.Log("InterrogationManager.SetupRacketIntelGathering. Getting Level 2 intel. ");
            // With the continue flag set and no boss intel, GetLevel2RandomIntel moves on to
            // GetLevel1RandomIntel with its default fallback, which can end in tile intel.
            GetLevel2RandomIntel(false, true);

        }
        else 
        {

            // Passing false blocks the drop to tile intel. If this gang has nothing at this tier,
            // randomIntelFound stays false and the steps below can try elsewhere.
            GetLevel1RandomIntel(false);
            Debug.Log("InterrogationManager.SetupRacketIntelGathering. Getting Level 1 intel. ");
            

            
                // The flag is false on entry, so the loop's first pass takes the highest-index
                // remaining gang, tries it once and breaks. Example: mission gang 1 leaves {0, 2},
                // so gang 2 is tried.
                if(randomIntelFound == false)
                {
                    for (int i = gangsToSearch.Count - 1; i > -1; i--)
                    {
                        gangToGetIntelOn = gangsToSearch[i];
                        if(randomIntelFound == false)
                        {
                            gangsToSearch.RemoveAt(i);
                            GetLevel1RandomIntel(false);
                            break;
                        }
                    }
                }


                // Still nothing, so fall back to tile intel on the mission's gang.
                // GetLevel0RandomIntel always sets randomIntelFound and writes text, even when
                // that text says nothing new was found.
                if (randomIntelFound == false)
                {
                    gangToGetIntelOn = uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber;
                    bossesToSearch.RemoveAt(gangToGetIntelOn);
                    GetLevel0RandomIntel();

                    for (int i = bossesToSearch.Count - 1; i > -1; i--)
                    {
                        gangToGetIntelOn = bossesToSearch[i];

                        if (randomIntelFound == false)
                        {
                            bossesToSearch.RemoveAt(i);
                            GetLevel0RandomIntel();
                            break;
                        }
                    }
                }
            
            
        }

    }

    /// <summary>
    /// Reads the battle's killed and disabled counts and rolls whether a live subject was found. It
    /// then shows one of three messages with its background; the continue button leads on to
    /// BeginInterrogationOrIntelGathering.
    /// </summary>
    public void SetupInterrogation()
    {
        infoPanel.SetActive(false);
        actionPanel.SetActive(true);
        chooseInterrogatorMainPanel.SetActive(false);

        noEnemiesIncapacitated = uiManagerScript.battleControlScript.noEnemiesDisabled;
        noEnemiesKilled = uiManagerScript.battleControlScript.noEnemiesKilled;
        noEnemiesFled = uiManagerScript.battleControlScript.fledEnemiesCount;

        float noEnemies = noEnemiesIncapacitated + noEnemiesKilled;

        // The chance is the share of downed enemies that were only disabled. Example: 2 disabled
        // and 3 killed gives 2 / 5 * 100 = 40 percent.
        float chanceToFindLiveSubject = (noEnemiesIncapacitated / noEnemies) * 100;
        // The count test comes first, so with no disabled enemies the roll is skipped and the
        // result is false.
        hasFoundLiveInterrogationSubject = noEnemiesIncapacitated > 0 && uiManagerScript.battleControlScript.CheckIfRollSucceedsFloat(chanceToFindLiveSubject);

        Debug.Log("InterrogationManager.SetupInterrogation. Total Enemies: " + noEnemies + " incapacitated enemies: " + noEnemiesIncapacitated + " killed: " + noEnemiesKilled + " chance to find conscious enemy: " + chanceToFindLiveSubject +" has found conscious enemy: " + hasFoundLiveInterrogationSubject);

        // Both sides are sums of whole counts, so the float comparison is exact. It also holds
        // when both are zero, which shows the all-killed message.
        if (noEnemies == noEnemiesKilled)
        {
            Debug.Log("InterrogationManager.SetupInterrogation. All enemies has been killed");
            actionPanelText.text = "A requisite for an interrogation is a living subject, and you've given everyone the big adios. Dead men tell no tales, but a text message, phone number, or slip of paper tucked away in a wallet might...";
            exitButton.SetActive(false);
            skipIntelGatheringButton.SetActive(false);
            skipInterrogationButton.SetActive(false);
            continueButton.SetActive(true);
            SetBackgroundImageAndEnableCanvase(0);


        }
        else if(hasFoundLiveInterrogationSubject == true)
        {
            Debug.Log("InterrogationManager.SetupInterrogation. Found Interrogation subject");
            actionPanelText.text = "You've located an enemy with the right balance of broken bones and consciousness to work over. Time to get stuck in.";
            continueButton.gameObject.SetActive(true);
            skipInterrogationButton.SetActive(false);
            skipIntelGatheringButton.SetActive(false);

            SetBackgroundImageAndEnableCanvase(2);

        }
        else
        {
            Debug.Log("InterrogationManager.SetupInterrogation. Did not find interrogation subject");
            actionPanelText.text = "A quick round of your fallen enemies reveals none in a fit state to interrogate. Even so, a quick search may reveal useful intel...";
            exitButton.SetActive(false);
            skipIntelGatheringButton.SetActive(false);
            skipInterrogationButton.SetActive(false);
            continueButton.SetActive(true);
            SetBackgroundImageAndEnableCanvase(1);

        }
    }



    /// <summary>
    /// Fills the candidate list in team order with each member who is not a temporary character and
    /// is marked combat capable. The list is rebuilt from scratch on every call.
    /// </summary>
    public void AddCombatCapableInterrogators()
    {
        combatCapableInterrogatorList = new List<CharacterContainer>();
        Debug.Log("InterrogationManager.AddCombatCapableInterrogators. Method called. Player team count: " + uiManagerScript.battleControlScript.playerTeamList.Count);
        for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
        {
            if (uiManagerScript.battleControlScript.playerTeamList[i].charContainer.isTemporaryCharacter == false)
            {
                Debug.Log("InterrogationManager.AddCombatCapableInterrogators. " + uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " is not temp character.");
                if(uiManagerScript.battleControlScript.playerTeamList[i].isCombatCapable == true)
                {
                    combatCapableInterrogatorList.Add(uiManagerScript.battleControlScript.playerTeamList[i].charContainer);
                    Debug.Log("InterrogationManager.AddCombatCapableInterrogators. " + uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " is combat capable.");
                }
                else
                {
                    Debug.Log("InterrogationManager.AddCombatCapableInterrogators. " + uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " is not combat capable.");
                }
            }
            else
            {
                Debug.Log("InterrogationManager.AddCombatCapableInterrogators. " + uiManagerScript.battleControlScript.playerTeamList[i].charContainer.characterName + " is temp character.");
            }
        }


        Debug.Log("InterrogationManager.AddCombatCapableInterrogators. Potential interrogators: " + combatCapableInterrogatorList.Count);
    }

    /// <summary>
    /// Sets the sprite before enabling the canvas. The index must be valid for
    /// backgroundSpriteList.
    /// </summary>
    public void SetBackgroundImageAndEnableCanvase(int outcomeIn)
    {
        interrogationBGImage.sprite = backgroundSpriteList[outcomeIn];
        interrogationCanvas.gameObject.SetActive(true);
    }


    /// <summary>
    /// Called by the continue button after setup. With a subject, it picks and rates the subject
    /// and opens the interrogator choice. Without one, it searches bodies, unless no enemy was
    /// killed or disabled at all, in which case it only reports that nothing was found.
    /// </summary>
    public void BeginInterrogationOrIntelGathering()
    {
        Debug.Log("InterrogationManager.BeginInterrogationOrIntelGathering. Method called. Has living subject: " + hasFoundLiveInterrogationSubject);
        if(hasFoundLiveInterrogationSubject == true)
        {    
            // The order matters: the subject must be chosen before its ratings are read, and the
            // subject's ratings are computed so that column can be drawn before an interrogator is
            // picked.
            FindHighestLeadershipLevelConsciousInterrogationSubject();            
            GetDefenderRatings();
            CalculateDefenderRating();
            skipInterrogationButton.SetActive(false);

            SwitchToChooseInterrogatorPhase();
        }
        else
        {
            continueButton.SetActive(false);
            if (noEnemiesIncapacitated + noEnemiesKilled == 0)
            {
                actionPanelText.text = "You search as extensively as time allows, but don't find any useful intel.";
                exitButton.SetActive(true);
                return;
            }
            // Choosing the body sets defenderContainer, the intel quality and gangToGetIntelOn.
            // SearchBodiesForIntel and the text builders read all three.
            FindHighestLeadershipLevelUnconsciousDeadSubject();
            SearchBodiesForIntel();
        }
    }

    /// <summary>
    /// Rolls to find anything, using the party's best value in skill index 8, then picks an intel
    /// tier from the body's quality. A success also gives experience in that skill.
    /// </summary>
    public void SearchBodiesForIntel()
    {
        // The returned vector holds the best skill value in x and that character's position in y;
        // only the value feeds the roll.
        Vector2 skillCheckValueAndPosition = uiManagerScript.battleControlScript.ReturnValueAndPositionOfPlayerCharacterWithHighestSkill(8);
        int skillValue = (int)skillCheckValueAndPosition.x;
        int charPosition = (int)skillCheckValueAndPosition.y;
        Debug.Log("InterrogationManager.SearchBodiesForIntel. Highest party surveillance skill is " + skillValue + " position: " + charPosition);

        // Example: a best skill of 60 gives 25 + 20 = 45 percent. From a skill of 213 upward the
        // result passes 95 and is capped there.
        int chanceToFind = 25 + skillValue/3;

        if(chanceToFind > 95)
        {
            chanceToFind = 95;
        }

        bool successFulSearch = uiManagerScript.battleControlScript.CheckIfRollSucceedsFloat(chanceToFind);
        Debug.Log("InterrogationManager.SearchBodiesForIntel. Chance to find: " + chanceToFind + " /has found intel: " + successFulSearch);
    
        ShowSearchOutcomeText(successFulSearch);

        if (successFulSearch == true)
        {
            uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(8, Enums.intelGatheringSkillGain);

            // A quality 0 body gets one more roll to be treated as quality 1, at 5 + skill / 4
            // percent; a skill of 40 gives 15 percent.
            if (defenderIntelQuality == 0)
            {
                int chanceToUpgradeIntelQuallty = 5 + skillValue / 4;

                if (uiManagerScript.battleControlScript.CheckIfRollSucceedsFloat(chanceToUpgradeIntelQuallty) == true)
                {
                    defenderIntelQuality = 1;
                    Debug.Log("InterrogationManager.SetupInterrogation. Intel quality upgraded to: " + defenderIntelQuality);
                }
            }

            // Quality 2 and higher both land on the boss tier, which falls back to lower tiers
            // when nothing new remains.
            if (defenderIntelQuality == 0)
            {
                Debug.Log("InterrogationManager.SetupInterrogation. Level 0 intel");
                GetLevel0RandomIntel();
            }
            else if (defenderIntelQuality == 1)
            {
                GetLevel1RandomIntel();
            }
            else
            {
                GetLevel2RandomIntel(false, true);
            }

        }
        else
        {
            actionPanelText.text = "You search as extensively as time allows, but don't find any useful intel.";
            exitButton.SetActive(true);
        }

    }


    /// <summary>
    /// Reveals the next boss fact when the gang's boss is not yet detected. Otherwise, and only
    /// when continueIntelSearchIn is true, it drops to tile intel if the lieutenant tier has
    /// already failed, or else to the lieutenant and racket tier, setting the quality to match.
    /// </summary>
    public void GetLevel2RandomIntel(bool hasFailedSearchForLevel1Intel, bool continueIntelSearchIn)
    {
        bool hasBossIntelToReveal = CheckIfAnyBossIntelCanBeRevealed(gangToGetIntelOn);
        Debug.Log("InterrogationManager.GetLevel2RandomIntel. Method called. Has failed search for level 1 intel: " + hasFailedSearchForLevel1Intel + " can reveal boss intel: " + hasBossIntelToReveal);

        if (hasBossIntelToReveal == true)
        {
            string actionPanelString = string.Empty;
            if (isRacketAttack == true)
            {
                actionPanelString += racketSearchString;
            }
            else
            {
                actionPanelString += bodySearchString + defenderContainer.characterName + " ";
            }

            actionPanelString += RevealNextPieceOfIntelOnBoss(gangToGetIntelOn);
            actionPanelText.text = actionPanelString;
            randomIntelFound = true;
            exitButton.SetActive(true);
        }
        else if (continueIntelSearchIn == true)
        {
            if (hasFailedSearchForLevel1Intel == true)
            {
                Debug.Log("InterrogationManager.GetLevel2RandomIntel. No Boss intel to reveal. Has failed to find level 1 intel. Downgrading to level 0 intel");
                defenderIntelQuality = 0;
                GetLevel0RandomIntel();

            }
            else
            {
                Debug.Log("InterrogationManager.GetLevel2RandomIntel. No Boss intel to reveal. Has NOT failed to find level 1 intel. Starting search for level 1 intel");
                defenderIntelQuality = 1;
                GetLevel1RandomIntel();
            }

        }

    }


    /// <summary>
    /// The lieutenant and racket tier. With no lieutenants left it chooses between boss and racket
    /// intel; otherwise it chooses between lieutenant and racket intel. When both kinds are
    /// available one is picked with even odds; when neither is, it drops to tile intel only if the
    /// parameter allows it.
    /// </summary>
    public void GetLevel1RandomIntel(bool searchForLowerLevelIntelIfNotFound = true)
    {
        Debug.Log("InterrogationManager.GetLevel1IntelRandomIntel. Gang: " + gangToGetIntelOn + " /search for lower level intel: " + searchForLowerLevelIntelIfNotFound);

        // CountRemainingLieutenants decides which pair of intel kinds is offered. gangToGetIntelOn
        // must be a valid index into gangList.
        if (uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].CountRemainingLieutenants() == 0)
        {

            Debug.Log("InterrogationManager.GetLevel1RandomIntel. There are no lieutenants remaining");

            bool bossIntelFound = CheckIfAnyBossIntelCanBeRevealed(gangToGetIntelOn);
            bool racketInfoFound = CheckIfAnyRacketIntelCanBeRevealed(gangToGetIntelOn);

            // Nothing new at this tier. With the parameter false, nothing is written and
            // randomIntelFound keeps its earlier value, which the racket search depends on.
            if (bossIntelFound == false && racketInfoFound == false)
            {
                if (searchForLowerLevelIntelIfNotFound == true)
                {
                    defenderIntelQuality = 0;
                    Debug.Log("InterrogationManager.SearchBodiesForIntel. No racket or boss intel. Downgrading intel quality to: " + defenderIntelQuality);
                    GetLevel0RandomIntel();
                }
            }
            else
            {
                randomIntelFound = true;
                string actionPanelString = string.Empty;
                if (isRacketAttack == true)
                {
                    actionPanelString += racketSearchString;
                }
                else
                {
                    actionPanelString += bodySearchString + defenderContainer.characterName + " ";
                }

                if (bossIntelFound == true && racketInfoFound == true)
                {
                    Debug.Log("InterrogationManager.GetLevel1RandomIntel. Either Boss or racket information can be revealed.");

                    // The integer form of Range excludes its upper bound, so this returns 0 or 1,
                    // an even split between boss and racket intel.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        actionPanelString += RevealNextPieceOfIntelOnBoss(gangToGetIntelOn);
                        actionPanelText.text = actionPanelString;

                    }
                    else
                    {
                        actionPanelString += RevealOnePieceOfIntelOnAnyRacketAndReturnIntelString(gangToGetIntelOn);
                        actionPanelText.text = actionPanelString;
                    }
                }
                else if (racketInfoFound == true)
                {
                    actionPanelString += RevealOnePieceOfIntelOnAnyRacketAndReturnIntelString(gangToGetIntelOn);
                    actionPanelText.text = actionPanelString;

                }
                else
                {
                    actionPanelString += RevealNextPieceOfIntelOnBoss(gangToGetIntelOn);
                    actionPanelText.text = actionPanelString;
                }
                exitButton.SetActive(true);
            }
        }
        else
        {
            bool racketInfoFound = CheckIfAnyRacketIntelCanBeRevealed(gangToGetIntelOn);
            bool lieutenantIntelFound = CheckIfAnyLieutenantIntelCanBeRevealed(gangToGetIntelOn);

            Debug.Log("InterrogationManager.GetLevel1RandomIntel. Can racket intel be revealed: " + racketInfoFound + " / Can lieutenant intel be revealed: " + lieutenantIntelFound);

            // The same fallback rule as the no-lieutenant branch, with lieutenant intel in place
            // of boss intel.
            if (lieutenantIntelFound == false && racketInfoFound == false)
            {
                if (searchForLowerLevelIntelIfNotFound == true)
                {
                    defenderIntelQuality = 0;
                    Debug.Log("InterrogationManager.SearchBodiesForIntel. No racket or lietenant intel. Downgrading intel quality to: " + defenderIntelQuality);
                    GetLevel0RandomIntel();
                }
            }
            else
            {

                randomIntelFound = true;
                string actionPanelString = string.Empty;
                if (isRacketAttack == true)
                {
                    actionPanelString += racketSearchString;
                }
                else
                {
                    actionPanelString += bodySearchString + defenderContainer.characterName + " ";
                }


                if (lieutenantIntelFound == true && racketInfoFound == true)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        // Lieutenant intel goes to the highest-index lieutenant that cannot yet be
                        // found, one fact per reveal.
                        actionPanelString += RevealOnePieceOfIntelOnAnyGangLeaderAndReturnIntelString(gangToGetIntelOn);
                        actionPanelText.text = actionPanelString;

                    }
                    else
                    {
                        actionPanelString += RevealOnePieceOfIntelOnAnyRacketAndReturnIntelString(gangToGetIntelOn);
                        actionPanelText.text = actionPanelString;
                    }
                }
                else if (racketInfoFound == true)
                {
                    actionPanelString += RevealOnePieceOfIntelOnAnyRacketAndReturnIntelString(gangToGetIntelOn);
                    actionPanelText.text = actionPanelString;

                }
                else
                {
                    actionPanelString += RevealOnePieceOfIntelOnAnyGangLeaderAndReturnIntelString(gangToGetIntelOn);
                    actionPanelText.text = actionPanelString;
                }

                exitButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The lowest tier. It always counts as found and enables exit, so any fallback chain that
    /// reaches it ends with text on the panel and a way out.
    /// </summary>
    public void GetLevel0RandomIntel()
    {
        Debug.Log("InterrogationManager.GetLevel0RandomIntel. Method called.");
        string actionPanelString = string.Empty;
        randomIntelFound = true;
        if(isRacketAttack == true)
        {
            actionPanelString += racketSearchString;
        }
        else
        {
            // The search form of the tile text starts with a space, because it is appended after
            // this prefix and the name.
            actionPanelString += bodySearchString + defenderContainer.characterName + " ";
        }
        actionPanelString += SearchGangTilesForUnrevealedIntelOfLevel(gangToGetIntelOn, false);
        actionPanelText.text = actionPanelString;
        exitButton.SetActive(true);
    }



    /// <summary>
    /// Chooses the body to search: among criminals who did not flee, killed or not, the one with
    /// the highest leadership level, the first in list order on a tie. It also sets the gang to
    /// search to that body's gang.
    /// </summary>
    public void FindHighestLeadershipLevelUnconsciousDeadSubject()
    {
        Debug.Log("InterrogationManager.RiflePocketsForIntel. Method called.");
        int posOfHighestLeadershipSkill = -1;
        int lastValue = -1;

        for (int i = 0; i < uiManagerScript.battleControlScript.criminalTeamList.Count; i++)
        {
            CharacterMainScript crim = uiManagerScript.battleControlScript.criminalTeamList[i];

            if (crim.characterAIScript.hasFled == false)
            {
                // defenderContainer is overwritten for every candidate here and set again after
                // the loop, so only the final assignment matters.
                defenderContainer = crim.charContainer;

                if (defenderContainer.leadershipLevel > lastValue)
                {
                    posOfHighestLeadershipSkill = i;
                    lastValue = defenderContainer.leadershipLevel;
                }
            }
        }


        // Needs the loop to have found at least one criminal who did not flee. The leadership
        // level copied into the intel quality then picks the search tier.
        defenderContainer = uiManagerScript.battleControlScript.criminalTeamList[posOfHighestLeadershipSkill].charContainer;
        defenderLevel = defenderContainer.characterLevel;
        defenderGangNo = defenderContainer.gangNo;
        defenderIntelQuality = defenderContainer.leadershipLevel;
        gangToGetIntelOn = defenderContainer.gangNo;


        Debug.Log("InterrogationManager.RiflePocketsForIntel. Highest Level enemy is at pos: " + posOfHighestLeadershipSkill +" intel quality: " +defenderIntelQuality);
    }

    /// <summary>
    /// Opens the interrogator choice. It builds the candidate list and panels, shows the subject's
    /// portrait and preselects the first candidate, so at least one combat capable member is
    /// needed. The two rating calls after it redraw both dotted columns.
    /// </summary>
    public void SwitchToChooseInterrogatorPhase()
    {
        Debug.Log("InterrogationManager.SwitchToChooseInterrogatorPhase. Method called");
        actionPanel.SetActive(false);
        chooseInterrogatorMainPanel.SetActive(true);
        infoPanel.SetActive(true);
        AddCombatCapableInterrogators();
        InstantiateInterrogatorPanels();
        interrogatedPortrait.sprite = defenderContainer.smallPortait;
        ChooseInterrogator(0);
        CalculateAttackerRating();
        CalculateDefenderRating();
    }


    /// <summary>
    /// Picks the interrogation subject: the criminal with the highest leadership level among those
    /// neither killed nor fled, the first in list order on a tie. Unlike the body search it leaves
    /// gangToGetIntelOn alone, because the player picks the gang later.
    /// </summary>
    public void FindHighestLeadershipLevelConsciousInterrogationSubject()
    {
        Debug.Log("InterrogationManager.GetEnemyToBeInterrogated. Method called.");
        int posOfHighestLeadershipSkill = -1;
        int lastValue = -1;

        for(int i = 0; i < uiManagerScript.battleControlScript.criminalTeamList.Count; i++)
        {
            CharacterMainScript crim = uiManagerScript.battleControlScript.criminalTeamList[i];

            if(crim.charContainer.hasBeenKilled == true || crim.characterAIScript.hasFled == true)
            {
                continue;
            }

            defenderContainer = crim.charContainer;

            if(defenderContainer.leadershipLevel > lastValue)
            {
                posOfHighestLeadershipSkill = i;
                lastValue = defenderContainer.leadershipLevel;
            }
        }


        defenderContainer = uiManagerScript.battleControlScript.criminalTeamList[posOfHighestLeadershipSkill].charContainer;
        defenderLevel = defenderContainer.characterLevel;
        defenderGangNo = defenderContainer.gangNo;
        defenderIntelQuality = defenderContainer.leadershipLevel;

        // A quality 0 subject may be raised to 1 by a roll of 5 + skill / 4 percent on the party's
        // best value in skill index 7; a best skill of 40 gives 15 percent.
        if(defenderIntelQuality == 0)
        {
            //chance to upgrade the intel quality of a low level subject
            Vector2 skillCheckValueAndPosition = uiManagerScript.battleControlScript.ReturnValueAndPositionOfPlayerCharacterWithHighestSkill(7);
            int skillValue = (int)skillCheckValueAndPosition.x;
            int charPosition = (int)skillCheckValueAndPosition.y;
            Debug.Log("InterrogationManager.SearchBodiesForIntel. Highest party surveillance skill is " + skillValue + " position: " + charPosition);

            int chanceToBreakUpPhysicsFaculty = 5 + skillValue/4;

            if (uiManagerScript.battleControlScript.CheckIfRollSucceedsFloat(chanceToBreakUpPhysicsFaculty) == true)
            {
                defenderIntelQuality = 1;
                Debug.Log("InterrogationManager.SetupInterrogation. Intel quality upgraded to: " +defenderIntelQuality);
            }

        }


        Debug.Log("InterrogationManager.GetEnemyToBeInterrogated. Will interrogate enemy at pos: " + posOfHighestLeadershipSkill + " name: " + defenderContainer.characterName);
    }


    /// <summary>
    /// Called with 0 on entry, and with a panel's stored position when the player picks someone
    /// else. It swaps the interrogator and recomputes the whole break chance.
    /// </summary>
    public void ChooseInterrogator(int interrogatorPositionIn)
    {
        attackerContainer = combatCapableInterrogatorList[interrogatorPositionIn];
        Debug.Log("InterrogationManager.ChooseInterrogator. Method called. Interrogator position is: " + interrogatorPositionIn + " attacker name: " + attackerContainer.characterName);

        interrogatorPortrait.sprite = attackerContainer.smallPortait;
        attackerLevel = attackerContainer.characterLevel;

        CalculateChanceToBreakSubject();
    }

    /// <summary>
    /// After the interrogator is locked in, this shows the three gang buttons, which lead to
    /// ChooseGangToGetIntelOn.
    /// </summary>
    public void LockInInterrogatorMoveToChooseGangPhase()
    {
        chooseInterrogatorMainPanel.SetActive(false);
        actionPanelText.text = "Time to choose which gang you would like intel on. Going to be harder to make them spill about their own organisation.";
        actionPanel.gameObject.SetActive(true);
        continueButton.SetActive(false);
        getMafiaIntelButton.SetActive(true);
        getSurvivalistIntelButton.SetActive(true);
        getChurchIntelButton.SetActive(true);
    }

    /// <summary>
    /// Stores the chosen gang and moves on to the softening step. Asking about the subject's own
    /// gang adds 10 to the subject side. Example: totals of 35 against 32 give 54.7 percent, which
    /// becomes 35 / 42 * 50 = 41.7.
    /// </summary>
    public void ChooseGangToGetIntelOn(int gangNoIn)
    {
        Debug.Log("InterrogationManager.ChooseGangToGetIntelOn. Asked for intel on gang: " + gangNoIn + " this criminal belongs to gang: " +defenderGangNo);

        if(gangNoIn == defenderGangNo)
        {
            Debug.Log("InterrogationManager.ChooseGangToGetIntelOn. Asking for intel on the gang this criminal belongs to");
            // CalculateAttackerRating is called so its display pass shows the 'Own Gang' row. The
            // full recomputation below then adds the 10 to the subject's total.
            defenderRatingFromOwnGang = 10;
            CalculateAttackerRating();
        }
        
        
        gangToGetIntelOn = gangNoIn;

        getMafiaIntelButton.SetActive(false);
        getSurvivalistIntelButton.SetActive(false);
        getChurchIntelButton.SetActive(false);

        actionPanelText.text = "Time to soften them up. Hmmm... russian roulette or some good, old fashioned rough housing?";
        roughThemUpButton.SetActive(true);
        playRussianRouletteButton.SetActive(true);

        CalculateChanceToBreakSubject();
    }

    /// <summary>
    /// Russian roulette adds firearms skill (index 1) divided by the divisor to the interrogator
    /// side. Both softening buttons are hidden in the next step, so only one of the two methods
    /// applies per interrogation.
    /// </summary>
    public void PlayRussianRoulette()
    {
        attackerRatingFromRussianRoulette = attackerContainer.charSkillList[1].finalSkillValue / attackerCombatSkillDividier;

        Debug.Log("Interrogation.PlayRussianRoulette. Method called. Firearms skil: " + attackerContainer.charSkillList[1].finalSkillValue + " divider: " + attackerCombatSkillDividier + " defender penalty: " + attackerRatingFromRussianRoulette);

        CalculateChanceToBreakSubject();
        // The thiopental check must run before AdvanceToSodiumPentothalPhase, which reads
        // foundMk1Thiopental to decide whether to offer a dose.
        CheckIfPlayerHasSodiumThiopental();
        AdvanceToSodiumPentothalPhase();
    }


    public void RoughDefenderUp()
    {
        // Close combat skill (index 0) divided by the divisor; example: 23 / 5 = 4 after integer
        // division.
        attackerRatingFromRoughedUp = attackerContainer.charSkillList[0].finalSkillValue / attackerCombatSkillDividier;

        Debug.Log("Interrogation.RoughDefenderUp. Method called. Close combat skil: " + attackerContainer.charSkillList[0].finalSkillValue + " divider: " + attackerCombatSkillDividier + " defender penalty: " + attackerRatingFromRoughedUp);

        CalculateChanceToBreakSubject();
        CheckIfPlayerHasSodiumThiopental();
        AdvanceToSodiumPentothalPhase();
    }

    /// <summary>
    /// Hides the softening buttons and offers thiopental. The decline button is shown in both
    /// cases, so the flow can always reach the interrogate button.
    /// </summary>
    public void AdvanceToSodiumPentothalPhase()
    {
        roughThemUpButton.SetActive(false);
        playRussianRouletteButton.SetActive(false);

        if (foundMk1Thiopental == true)
        {
            actionPanelText.text = "Sodium Thiopental will undermine the subject's resolve, reducing their resistance to questioning.";
            doNotAdminPentothalButton.gameObject.SetActive(true);
            adminPentothalButton.gameObject.SetActive(true);
        }
        else
        {
            actionPanelText.text = "You don't have any Sodium Thiopental. Going to have to do it the old fashioned way.";
            doNotAdminPentothalButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds 6 percentage points to the final chance and uses one item from the stored inventory,
    /// removing emptied items from that same list. It then enables the interrogate button.
    /// </summary>
    public void AdministerSodiumPentothal()
    {
        doNotAdminPentothalButton.gameObject.SetActive(false);
        adminPentothalButton.gameObject.SetActive(false);

        attackerPercentageBonusFromSodiumPentothal = 6;
        // This call only redraws the subject column, where the thiopental row appears once the
        // bonus is above zero. The chance itself is recomputed at the end.
        CalculateDefenderRating();

        mk1ThiopentalItem.numberOfItems--;

        if(mk1ThiopentalItem.numberOfItems == 0)
        {
            uiManagerScript.gameDataScript.ClearZeroCountItemsFromPassedList(mk1ThiopentalInventory);
        }

        // The stat is counted only when an achievements instance exists, so the dose still works
        // without one.
        if(SteamAchievements.instance != null)
        {
            SteamAchievements.instance.AddToStat("STAT_SODIUM", 1);
        }
        
        interrogateButton.gameObject.SetActive(true);
        actionPanelText.text = "You've done all you can to soften up the subject. Hopefully, it's enough.";
        CalculateChanceToBreakSubject();
    }

    public void DoNotAdministerSodiumPentothal()
    {
        doNotAdminPentothalButton.gameObject.SetActive(false);
        adminPentothalButton.gameObject.SetActive(false);

        interrogateButton.gameObject.SetActive(true);
        actionPanelText.text = "You've done all you can to soften up the subject. Hopefully, it's enough.";

    }

    /// <summary>
    /// The final roll. The chance is recomputed first so every earlier choice is included. A
    /// success gives intel of the subject's tier and a larger gain in skill index 7; a failure
    /// gives a smaller gain and ends the scene.
    /// </summary>
    public void CompleteInterrogation()
    {
        interrogateButton.SetActive(false);
        CalculateChanceToBreakSubject();
        Debug.Log("InterrogationManager.CompleteInterrogation. Attacker Rating: " + attackerFinalRating + " defender rating " + defenderFinalRating + " chance to break: " + chanceToBreak);

        bool subjectHasBroken = uiManagerScript.battleControlScript.CheckIfRollSucceedsFloat(chanceToBreak);

        ShowOutcomeText(subjectHasBroken);

        if (subjectHasBroken == true)
        {
            // do reward logic

            //get 0, 1 or 2 level intel
            if (defenderIntelQuality == 0)
            {
                GetLevel0InterrogationIntel();
            }
            else if (defenderIntelQuality == 1)
            {
                GetLevel1InterrogationIntel();
            }
            else
            {

                GetLevel2InterrogationIntel();
            }

            // The gain grows with the tier: quality 0 gives 1.8 times the base per use, 1 gives
            // 3.6 times and 2 gives 5.4 times. It reads the quality after the intel methods ran,
            // so a fallback to tile intel lowers the gain.
            uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(7, (Enums.skillGainPerUse * 1.8f) * (defenderIntelQuality + 1));

        }
        else
        {
            //do fail logic
            uiManagerScript.gameDataScript.IncreaseSkillAmountToNextLevel(7, (Enums.skillGainPerUse * 0.9f));
            actionPanelText.text = "You could keep at it until hell freezes over, but you aren't going to break them. A sucker punch renders them unconscious. You cable tie their arms and legs and leave them for the police";

            exitButton.SetActive(true);

        }
    }

    /// <summary>
    /// The boss tier for a broken subject: the next boss fact while the boss is not yet detected,
    /// otherwise the directed lieutenant and racket step.
    /// </summary>
    public void GetLevel2InterrogationIntel()
    {
        bool bossIntelFound = CheckIfAnyBossIntelCanBeRevealed(gangToGetIntelOn);

        if (bossIntelFound == true)
        {
            string actionPanelString = "After a little chat, " + defenderContainer.characterName + " ";
            actionPanelString += RevealNextPieceOfIntelOnBoss(gangToGetIntelOn);
            actionPanelText.text = actionPanelString;
            exitButton.SetActive(true);
        }
        else
        {
            //get level 1 intel
            GetLevel1InterrogationIntel();
        }
    }

    /// <summary>
    /// Sets up a directed choice instead of revealing intel at once. With no lieutenants left the
    /// options are the boss and rackets; otherwise they are lieutenants and rackets. If there is
    /// nothing to offer, the quality drops to 0 and tile intel is given.
    /// </summary>
    public void GetLevel1InterrogationIntel()
    {
        Debug.Log("InterrogationManager.GetLevel1InterrogationIntel. Number of lieutenants: " + uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].CountRemainingLieutenants());
        if (uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].CountRemainingLieutenants() == 0)
        {

            Debug.Log("InterrogationManager.GetLevel1InterrogationIntel. There are NO lieutenants remaining.");
            defenderIntelQuality = 1;
            //pass to method to find unrevealed boss or racket intel, fall back to level 0 intel on failure
            bool canAdvanceToSecondPhase = CheckIfDirectedInterrogationPossibleAndStoreOptions(false);
            
            if(canAdvanceToSecondPhase == true)
            {
                OfferDirectedInterrogationChoices(true);
            }
            else
            {
                defenderIntelQuality = 0;
                GetLevel0InterrogationIntel();
            }
            
        }
        else
        {
            Debug.Log("InterrogationManager.GetLevel1InterrogationIntel. There are lieutenants remaining.");
            defenderIntelQuality = 1;
            bool canAdvanceToSecondPhase = CheckIfDirectedInterrogationPossibleAndStoreOptions(true);

            if (canAdvanceToSecondPhase == true)
            {
                OfferDirectedInterrogationChoices(false);
            }
            else
            {
                defenderIntelQuality = 0;
                GetLevel0InterrogationIntel();
            }
        }
    }

    /// <summary>
    /// The tile tier for a broken subject. The interrogation form of the tile text already carries
    /// the subject's name, so no name is added here.
    /// </summary>
    public void GetLevel0InterrogationIntel()
    {
        string actionPanelString = "Pressure, pain and nerves conspire to break the subject. ";
        actionPanelString += SearchGangTilesForUnrevealedIntelOfLevel(gangToGetIntelOn, true);
        actionPanelText.text = actionPanelString;
        exitButton.SetActive(true);
    }

    /// <summary>
    /// Fills the racket lists, and the lieutenant lists when lieutenants remain, then reports
    /// whether any option exists. It also recomputes the break chance as a side effect.
    /// </summary>
    public bool CheckIfDirectedInterrogationPossibleAndStoreOptions(bool areThereLieutenantsRemaining)
    {
        Debug.Log("InterrogationManager.ChooseGangToGetIntelOn. Gang to get intel on is: " +gangToGetIntelOn + " /are there lieutenants remaining: " +areThereLieutenantsRemaining);

        CalculateChanceToBreakSubject();
        SearchForUnknownAndPartiallyDetectedRackets(gangToGetIntelOn);

        if (areThereLieutenantsRemaining == true)
        {
            SearchForUnknownPartiallyDetectedGangLieutenants(gangToGetIntelOn);

            // nextRevealedRacketPosition is the first entry of the racket list, so the two are
            // empty together. The test passes when any lieutenant or racket option is present.
            if (partiallyDetectedLieutenantPositionList.Count == 0 && partiallyDetectedRacketPositionList.Count == 0 && nextRevealedLieutenantPosition == -1 && nextRevealedRacketPosition == -1)
            {
                return false;
            }
            else
            {
                return true;
            }


        }
        else
        {
            // Without lieutenants, the boss counts only while not yet detected. The boss button
            // itself is built from the first leader marked as boss.
            bool bossIntelFound = CheckIfAnyBossIntelCanBeRevealed(gangToGetIntelOn);
            if (bossIntelFound == false && partiallyDetectedRacketPositionList.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }


    }

    /// <summary>
    /// Replaces any earlier buttons with the leader options followed by the racket options, all
    /// placed under choicePanel.
    /// </summary>
    public void OfferDirectedInterrogationChoices(bool showBossIntelIn)
    {
        actionPanelText.text = "Your new friend is well enough connected to know a thing or two about the workings of the " + Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + ". It's a good chance to get intel on the gang's leadership or rackets.";
        ClearExistingInterrogationChoiceButtons();

        if (showBossIntelIn == false)
        {
            InstantiateLieutenantInterrogationChoiceButtons();
        }
        else
        {
            InstantiateBossInterrogationChoiceButton();
        }

        InstantiateRacketInterrogationChoiceButtons();
    }

    /// <summary>
    /// Receives a chosen button's type and position. Rackets are revealed by their position in
    /// gangRackets and leaders by their position in gangLeaderList, with the boss wording taken
    /// from the leader's own flag. The subject's name starts the text.
    /// </summary>
    public void HandleDirectedInterrogationChoice(int intelTypeIn, int positionIn)
    {
        directedInterrogationIntelPosition = positionIn;
        directedInterrogationIntelType = intelTypeIn;
        
        ClearExistingInterrogationChoiceButtons();

        if(intelTypeIn == (int)IntelType.racketIntel)
        {
            // positionIn indexes gangRackets directly, as stored on the racket buttons for the
            // same gang.
            Racket thisRacket = uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].gangRackets[positionIn];
            actionPanelText.text = defenderContainer.characterName +" " +RevealInfoOnSpecificRacketAndReturnIntelString(thisRacket);
            exitButton.SetActive(true);
        }
        else
        {
            GangLeader thisLeader = uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].gangLeaderList[positionIn];
            actionPanelText.text = defenderContainer.characterName + " " + RevealOnePieceOfIntelOnPassedGangLeader(thisLeader, thisLeader.isBoss);
            exitButton.SetActive(true);
        }
    }



    /// <summary>
    /// Destroys from the end and then swaps in a new list, so no destroyed object stays listed.
    /// Unity's Destroy removes the objects at the end of the frame.
    /// </summary>
    public void ClearExistingInterrogationChoiceButtons()
    {
        for (int i = instantiatedChoiceButtonObjects.Count - 1; i > -1; i--)
        {
            Destroy(instantiatedChoiceButtonObjects[i]);
        }

        instantiatedChoiceButtonObjects = new List<GameObject>();
    }

    /// <summary>
    /// One button per partially detected lieutenant, showing detection progress as a whole percent
    /// (0.5 shows 50). One more 'Undetected Lieutenant' button at 0 is added when an undetected
    /// lieutenant exists.
    /// </summary>
    public void InstantiateLieutenantInterrogationChoiceButtons()
    {
        for (int i = 0; i < partiallyDetectedLieutenantPositionList.Count; i++)
        {
            GameObject instantiatedButtonObject = Instantiate(instantiatedInterrogationChoicePrefabButton) as GameObject;
            // Passing false to SetParent keeps the prefab's local layout instead of its world
            // position, so the panel's layout places the button.
            instantiatedButtonObject.transform.SetParent(choicePanel, false);
            instantiatedChoiceButtonObjects.Add(instantiatedButtonObject);
            InterrogationChoiceButtonScript instantiatedButtonScript = instantiatedButtonObject.GetComponent<InterrogationChoiceButtonScript>();
            instantiatedButtonScript.intelType = (int)IntelType.lieutenantIntel;
            instantiatedButtonScript.intelListPosition = partiallyDetectedLieutenantPositionList[i];
            instantiatedButtonScript.interrogationManager = this;

            GangLeader thisGangLeader = uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].gangLeaderList[partiallyDetectedLieutenantPositionList[i]];

            instantiatedButtonScript.SetButtonText(thisGangLeader.leaderName, (int)(thisGangLeader.detectionProgress * 100));

        }

        if (nextRevealedLieutenantPosition != -1)
        {
            GameObject instantiatedButtonObject = Instantiate(instantiatedInterrogationChoicePrefabButton) as GameObject;
            instantiatedButtonObject.transform.SetParent(choicePanel, false);
            instantiatedChoiceButtonObjects.Add(instantiatedButtonObject);
            InterrogationChoiceButtonScript instantiatedButtonScript = instantiatedButtonObject.GetComponent<InterrogationChoiceButtonScript>();
            instantiatedButtonScript.intelType = (int)IntelType.lieutenantIntel;
            instantiatedButtonScript.intelListPosition = nextRevealedLieutenantPosition;
            instantiatedButtonScript.interrogationManager = this;

            instantiatedButtonScript.SetButtonText("Undetected Lieutenant", 0);

        }

       
    }

    /// <summary>
    /// A single boss button bound to the first leader marked as boss. Its stored position lets
    /// HandleDirectedInterrogationChoice find that leader again.
    /// </summary>
    public void InstantiateBossInterrogationChoiceButton()
    {
        GameObject instantiatedButtonObject = Instantiate(instantiatedInterrogationChoicePrefabButton) as GameObject;
        instantiatedButtonObject.transform.SetParent(choicePanel, false);
        instantiatedChoiceButtonObjects.Add(instantiatedButtonObject);
        InterrogationChoiceButtonScript instantiatedButtonScript = instantiatedButtonObject.GetComponent<InterrogationChoiceButtonScript>();
        instantiatedButtonScript.intelType = (int)IntelType.bossIntel;
        instantiatedButtonScript.interrogationManager = this;

        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].gangLeaderList;

        for (int i = 0; i < gangLeadersPassed.Count; i++)
        {

            if (gangLeadersPassed[i].isBoss == true)
            {
                GangLeader thisGangLeader = gangLeadersPassed[i];
                instantiatedButtonScript.SetButtonText(thisGangLeader.leaderName, (int)(thisGangLeader.detectionProgress * 100));
                instantiatedButtonScript.intelListPosition = i;
                break;

            }
        }
    }

    /// <summary>
    /// One button per racket in the list, labelled by ReturnRacketDisplayString, with progress
    /// shown as a whole percent.
    /// </summary>
    public void InstantiateRacketInterrogationChoiceButtons()
    {
        Debug.Log("InstantiateRacketInterrogationChoiceButtons. Method called. Number of partially detected rackets: " + partiallyDetectedRacketPositionList.Count + " next unrevealed pos: " + nextRevealedRacketPosition);
        for (int i = 0; i < partiallyDetectedRacketPositionList.Count; i++)
        {
            GameObject instantiatedButtonObject = Instantiate(instantiatedInterrogationChoicePrefabButton) as GameObject;
            instantiatedButtonObject.transform.SetParent(choicePanel, false);
            instantiatedChoiceButtonObjects.Add(instantiatedButtonObject);
            InterrogationChoiceButtonScript instantiatedButtonScript = instantiatedButtonObject.GetComponent<InterrogationChoiceButtonScript>();
            instantiatedButtonScript.intelType = (int)IntelType.racketIntel;
            instantiatedButtonScript.intelListPosition = partiallyDetectedRacketPositionList[i];
            instantiatedButtonScript.interrogationManager = this;

            Racket thisRacket = uiManagerScript.gameDataScript.gangDataScript.gangList[gangToGetIntelOn].gangRackets[partiallyDetectedRacketPositionList[i]];

            instantiatedButtonScript.SetButtonText(ReturnRacketDisplayString(thisRacket), (int)(thisRacket.detectionProgress * 100));

        }
    }

    /// <summary>
    /// The label uses the racket owner's gang name. Every racket offered here is one the player is
    /// not aware of, so it shows 'Undetected'.
    /// </summary>
    public string ReturnRacketDisplayString(Racket racketIn)
    {
        string gangName = Enums.abrvGangNameSingularStrings[racketIn.racketOwner];

        if(racketIn.isPlayerAwareOfRacket == true)
        {
            return "Unknown " + gangName + " Racket";
        }
        else
        {
            return "Undetected " + gangName + " Racket";
        }
    }


    /// <summary>
    /// Each panel shows the candidate's firearms and close combat values and stores the candidate's
    /// index in combatCapableInterrogatorList, which ChooseInterrogator reads, whatever the field's
    /// name says.
    /// </summary>
    public void InstantiateInterrogatorPanels()
    {
        for (int i = 0; i < combatCapableInterrogatorList.Count; i++)
        {
            CharacterContainer charContainerRef = combatCapableInterrogatorList[i];

            GameObject instantiatedPrefabObject = Instantiate(chooseInterrogatorPrefab) as GameObject;
            instantiatedPrefabObject.transform.SetParent(chooseInterrogatorButtonPanel.transform, false);

            ChooseInterrogatorUIScript instantiatedPrefabScript = instantiatedPrefabObject.GetComponent<ChooseInterrogatorUIScript>();
            instantiatedPrefabScript.firearmsSkillAmountText.text = charContainerRef.charSkillList[1].finalSkillValue.ToString();
            instantiatedPrefabScript.closeCombatSkillAmountText.text = charContainerRef.charSkillList[0].finalSkillValue.ToString();
            instantiatedPrefabScript.posInPlayerTeamList = i;
            instantiatedPrefabScript.interrogatorImage.sprite = charContainerRef.smallPortait;
            instantiatedPrefabScript.interrogationManager = this;
        }
    }

    /// <summary>
    /// Values above 100 show as 100%, and the rest round to no decimals (54.7 shows 55%). The color
    /// bands use strict comparisons, so exactly 75 gets the up-to-75 color.
    /// </summary>
    public void UpdateChanceToBreakSubjectText()
    {
        Debug.Log("InterrogationManager.UpdateChanceToBreakText. Method called");
        if(chanceToBreak > 100)
        {
            chanceToBreakText.text = "100%";
        }
        else
        {
            chanceToBreakText.text = chanceToBreak.ToString("f0") + "%";
        }

        if(chanceToBreak > 75f)
        {
            chanceToBreakText.color = greater75ChanceColor;
        }
        else if(chanceToBreak > 50f)
        {
            chanceToBreakText.color = less75ChanceColor;
        }
        else if(chanceToBreak > 25f)
        {
            chanceToBreakText.color = less50ChanceColor;
        }
        else
        {
            chanceToBreakText.color = less25ChanceColor;
        }

    }

    /// <summary>
    /// Only failure sets a color; success leaves the text's current color as it is. The text
    /// effect's first animation then plays.
    /// </summary>
    public void ShowOutcomeText(bool successIn)
    {
        if(successIn == true)
        {
            outcomeText.text = "SUCCESS: SUBJECT BROKEN!";
        }
        else
        {
            outcomeText.text = "FAILURE: SUBJECT RESISTED!";
            outcomeText.color = Color.red;
        }

        outcomeText.AnimationManager.PlayAnimation(0, 0);
    }

    public void ShowSearchOutcomeText(bool successIn)
    {
        if (successIn == true)
        {
            outcomeText.text = "SUCCESS: INTEL FOUND!";
        }
        else
        {
            outcomeText.text = "FAILURE: NO INTEL FOUND!";
            outcomeText.color = Color.red;
        }

        outcomeText.AnimationManager.PlayAnimation(0, 0);
    }

    /// <summary>
    /// Showing the skip panel hides the continue button and both skip buttons; hiding it brings
    /// back only the continue button.
    /// </summary>
    public void SetEnabledStateOfSkipInterrogationPanel(bool requiredStateIn)
    {
        skipIntelGatheringPanel.SetActive(requiredStateIn);
        if (requiredStateIn == false)
        {
            continueButton.SetActive(true);
        }
        else
        {
            continueButton.SetActive(false);
            skipInterrogationButton.SetActive(false);
            skipIntelGatheringButton.SetActive(false);
        }
        
    }

    public void HandleCancelSkipRequest()
    {
        SetEnabledStateOfSkipInterrogationPanel(false);
    }

    /// <summary>
    /// Hides the canvas, then either opens the loot screen when the loot level is not 0, or goes
    /// straight to the mission exit logic.
    /// </summary>
    public void ExitInterrogation()
    {
        interrogationCanvas.gameObject.SetActive(false);
        Debug.Log("InterrogationManager.ExitInterrogation. Method called. Loot level: " + uiManagerScript.victoryDefeatConditionManager.lootLevel +" value to skip loot: "+ 0);

        if (uiManagerScript.victoryDefeatConditionManager.lootLevel != 0)
        {
            // here is where we handle the creation of the loot pane if there is to be one
            bool isRacketMissionIn = false;
            int racketLevelIn = -1;
            int racketTypeIn = -1;

            // Mission type 1 is the racket case here. Only then are the racket level and type
            // passed; otherwise both stay -1.
            if(uiManagerScript.battleControlScript.currentLevelMissionData.missionType == 1)
            {
                isRacketMissionIn = true;
                racketLevelIn = uiManagerScript.battleControlScript.currentLevelMissionData.racketLevel;
                racketTypeIn = uiManagerScript.battleControlScript.currentLevelMissionData.racketType;
            }


            // The loot level comes from the first entry in currentLevelAllyList, so that list must
            // not be empty.
            uiManagerScript.postMissionLootManager.HandlePostMissionLootObjectCreation(
                uiManagerScript.battleControlScript.unfoundDroppedItems, //droppedItemsIn
                uiManagerScript.battleControlScript.unfoundDroppedCash, //droppedCashIn
                uiManagerScript.battleControlScript.currentLevelMissionData.gangNumber, //gangIndividualMemberNoIn
                uiManagerScript.battleControlScript.gameDataScript.currentLevelAllyList[0].characterLevel, //levelIn
                isRacketMissionIn, //isRacketMissionIn
                racketLevelIn, //racketlevelIn
                racketTypeIn);// racketTypeIn
                                                    
            uiManagerScript.postMissionLootingCanvas.gameObject.SetActive(true);
        }
        else // there is no loot due, go straight to main menu
        {
            uiManagerScript.battleControlScript.HandleMissionExitLogic();
        }

    }

    /// <summary>
    /// Reveals at most one tile fact on the gang's tiles and returns the sentence for it. A fact is
    /// searched only once every tile already knows the facts before it, and the tile's surveillance
    /// level is set 2 above the threshold for the fact revealed. The interrogation text starts with
    /// the subject's name; the search text starts with a space so it can follow the caller's
    /// prefix.
    /// </summary>
    public string SearchGangTilesForUnrevealedIntelOfLevel(int gangNoRequestedIn, bool isInterrogationIn)
    {
        Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Method called. Gang no: " + gangNoRequestedIn);
        List<CityMapTileScript> gangTiles = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNoRequestedIn].gangTiles;
        bool unrevealedIntelFoundBoolean = false;

        //Tile revealed
        int posOfTileRevealed = -1;
        //tiletype revealed
        int tileTypeRevealed = -1;

        //check for gang presence
        for (int i = 0; i < gangTiles.Count; i++)
        {
            CityMapTileScript thisTile = gangTiles[i];

            if (thisTile.isOccupyingGangKnown == false)
            {

                thisTile.isOccupyingGangKnown = true;
                //indicate that a tile has been revealed 
                posOfTileRevealed = i;
                //the type of tile has been revealed is low level enemy presence
                tileTypeRevealed = (int)tileIntelType.foundOccupyingGang;
                //this is for the disclosure string
                Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. Tile " + thisTile.cityTileGridPosition + " has revealed occupying gang");
                // Lifts the tile's surveillance level 2 above the gang's reveal threshold from
                // Enums, the same +2 offset used for the other three facts.
                thisTile.surveillanceLevel = Enums.minSurveillanceToRevealGang[gangNoRequestedIn] + 2;
                //indicate that intelname has been revealed at pos so don't continue to search for intel at this level
                unrevealedIntelFoundBoolean = true;
                break;
            }
        }

        //check for tile danger level
        if (unrevealedIntelFoundBoolean == false)
        {
            Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed occupying gang. Checking for unrevealed danger level");
            //check for danger level
            for (int i = 0; i < gangTiles.Count; i++)
            {
                CityMapTileScript thisTile = gangTiles[i];

                if (thisTile.tileDangerLevelKnown == false)
                {
                    Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Danger level revealed at tile: " + thisTile.cityTileGridPosition);
                    thisTile.tileDangerLevelKnown = true;
                    //indicate that a tile has been revealed 
                    posOfTileRevealed = i;
                    //the type of tile has been revealed is danger level
                    tileTypeRevealed = (int)tileIntelType.foundDangerLevel;
                    thisTile.surveillanceLevel = thisTile.tileDangerLevelDiscoveredAt + 2;
                    //indicate that intelname has been revealed at pos so don't continue to search for intel at this level
                    unrevealedIntelFoundBoolean = true;
                    break;
                }
            }

            //check for crime rate
            if (unrevealedIntelFoundBoolean == false)
            {
                Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed danger level, checking for unrevealed crime rate");
                for (int i = 0; i < gangTiles.Count; i++)
                {
                    CityMapTileScript thisTile = gangTiles[i];

                    if (thisTile.crimeRateKnown == false)
                    {
                        Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Crime Rate revealed at tile: " + thisTile.cityTileGridPosition);
                        thisTile.crimeRateKnown = true;
                        //indicate that a tile has been revealed 
                        posOfTileRevealed = i;
                        tileTypeRevealed = (int)tileIntelType.foundCrimeRate;
                        thisTile.surveillanceLevel = thisTile.crimeRateDiscoveredAt + 2;
                        //indicate that intelname has been revealed at pos so don't continue to search for intel at this level
                        unrevealedIntelFoundBoolean = true;
                        break;
                    }
                }

                //check wealth
                if (unrevealedIntelFoundBoolean == false)
                {
                    Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntelOfLevel. No tiles with unrevealed danger level, checking for unrevealed tile wealth");
                    for (int i = 0; i < gangTiles.Count; i++)
                    {
                        CityMapTileScript thisTile = gangTiles[i];

                        if (thisTile.tileWealthKnown == false)
                        {
                            Debug.Log("InterrogationManager.SearchGangTilesForUnrevealedIntel. Tile wealth revealed in : " + thisTile.cityTileGridPosition);
                            thisTile.tileWealthKnown = true;
                            //indicate that a tile has been revealed 
                            posOfTileRevealed = i;
                            tileTypeRevealed = (int)tileIntelType.foundTileWealth;
                            thisTile.surveillanceLevel = thisTile.tileWealthDiscoveredAt + 2;
                            //indicate that intelname has been revealed at pos so don't continue to search for intel at this level
                            unrevealedIntelFoundBoolean = true;
                            break;
                        }
                    }
                }
            }
        }

        string disclosureString = string.Empty;

        // When every tile already knows all four facts, or the gang has no tiles, the nothing-new
        // sentence is returned and no tile changes.
        if (unrevealedIntelFoundBoolean == true)
        {
            if (isInterrogationIn == true)
            {
                if (tileTypeRevealed == (int)tileIntelType.foundOccupyingGang)
                {
                    disclosureString = defenderContainer.characterName + " reveals a " + Enums.gangNameStrings[gangNoRequestedIn] + " presence in " + gangTiles[posOfTileRevealed].cityTileName;
                }
                else if (tileTypeRevealed == (int)tileIntelType.foundDangerLevel)
                {
                    disclosureString = defenderContainer.characterName + " reveals the danger level of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
                }
                else if (tileTypeRevealed == (int)tileIntelType.foundCrimeRate)
                {
                    disclosureString = defenderContainer.characterName + " reveals the crime rate of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
                }
                else if (tileTypeRevealed == (int)tileIntelType.foundTileWealth)
                {
                    disclosureString = defenderContainer.characterName + " reveals the wealth of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
                }
                else
                {
                    disclosureString = "Oops, something went wrong.";
                }
            }
            else if (tileTypeRevealed == (int)tileIntelType.foundOccupyingGang)
            {
                disclosureString = " reveals a " + Enums.gangNameStrings[gangNoRequestedIn] + " presence in " + gangTiles[posOfTileRevealed].cityTileName;
            }
            else if (tileTypeRevealed == (int)tileIntelType.foundDangerLevel)
            {
                disclosureString = " reveals the danger level of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
            }
            else if (tileTypeRevealed == (int)tileIntelType.foundCrimeRate)
            {
                disclosureString = " reveals the crime of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
            }
            else if (tileTypeRevealed == (int)tileIntelType.foundTileWealth)
            {
                disclosureString = " reveals the wealth of the " + Enums.gangNameStrings[gangNoRequestedIn] + " held district, " + gangTiles[posOfTileRevealed].cityTileName;
            }
            else
            {
                disclosureString = "Oops, something went wrong.";
            }
        }
        else if (isInterrogationIn == true)
        {
            disclosureString = "Despite a willingness to provide you with intel, " +defenderContainer.characterName +" is unable to tell you anything you don't already know.";

        }
        else
        {
            disclosureString = " has revealed nothing you don't already know.";
        }



        return disclosureString;
    }


    /// <summary>
    /// True when the gang has a boss not yet marked detected. A gang with no boss entry gives
    /// false.
    /// </summary>
    public bool CheckIfAnyBossIntelCanBeRevealed(int gangNumberIn)
    {
        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangLeaderList;

        for (int i = 0; i < gangLeadersPassed.Count; i++)
        {

            if (gangLeadersPassed[i].isBoss == true && gangLeadersPassed[i].hasBeenDetected == false)
            {
                Debug.Log("InterrogationManager.CheckIfAnyBossIntelCanBeRevealed. New Boss info can be revealed");
                return true;
            }
        }

        Debug.Log("InterrogationManager.CheckIfAnyBossIntelCanBeRevealed. No New Boss info can be revealed");
        return false;
    }

    /// <summary>
    /// Reveals a fact on the first leader marked as boss, whether or not it is already detected.
    /// Every caller checks CheckIfAnyBossIntelCanBeRevealed first.
    /// </summary>
    public string RevealNextPieceOfIntelOnBoss(int gangNumberIn)
    {
        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangLeaderList;

        for (int i = 0; i < gangLeadersPassed.Count; i++)
        {

            if (gangLeadersPassed[i].isBoss == true)
            {
                return RevealOnePieceOfIntelOnPassedGangLeader(gangLeadersPassed[i], true);

            }
        }
        return "No Intel on Boss";
    }


    /// <summary>
    /// Resets both lieutenant outputs, then makes two passes from the end of the list. The first
    /// records the highest-index lieutenant with no progress; the second collects those strictly
    /// between 0 and 1, so fully detected lieutenants are left out.
    /// </summary>
    public void SearchForUnknownPartiallyDetectedGangLieutenants(int gangNoRequestedIn)
    {
        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNoRequestedIn].gangLeaderList;

        partiallyDetectedLieutenantPositionList = new List<int>();
        nextRevealedLieutenantPosition = -1;

        for (int i = gangLeadersPassed.Count - 1; i > -1; i--)
        {
            GangLeader thisLeader = gangLeadersPassed[i];

            if (thisLeader.isBoss == false && thisLeader.detectionProgress == 0)
            {
                nextRevealedLieutenantPosition = i;
                Debug.Log("InterrogationManager.SearchForUnknownPartiallyDetectedGangLieutenants. Next revealed gang leader for " + Enums.abrvGangNameSingularStrings[thisLeader.gangNumber] + " is ID:" + thisLeader.leaderID + " pos: " + nextRevealedLieutenantPosition);
                break;
            }
        }

        for (int i = gangLeadersPassed.Count - 1; i > -1; i--)
        {
            GangLeader thisLeader = gangLeadersPassed[i];

            if (thisLeader.isBoss == false && thisLeader.detectionProgress > 0 && thisLeader.detectionProgress < 1)
            {
                partiallyDetectedLieutenantPositionList.Add(i);
            }
        }

        Debug.Log("InterrogationManager.SearchForUnknownPartiallyDetectedGangLieutenants. Number of partially revealed lieutenants " + partiallyDetectedLieutenantPositionList.Count);
    }

    /// <summary>
    /// Lieutenants are judged by canBeFound, not by detection progress. Any non-boss leader that
    /// cannot yet be found counts.
    /// </summary>
    public bool CheckIfAnyLieutenantIntelCanBeRevealed(int gangNumberIn)
    {
        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangLeaderList;

        for (int i = 0; i < gangLeadersPassed.Count; i++)
        {

            if (gangLeadersPassed[i].isBoss == false && gangLeadersPassed[i].canBeFound == false) 
            {
                Debug.Log("InterrogationManager.CheckIfAnyLieutenantIntelCanBeRevealed. New Lieutenant info can be revealed");
                return true;
            }
        }

        Debug.Log("InterrogationManager.CheckIfAnyLieutenantIntelCanBeRevealed. No New Lieutenant info can be revealed");
        return false;
    }

    /// <summary>
    /// Picks the highest-index lieutenant that cannot yet be found, using the same test as
    /// CheckIfAnyLieutenantIntelCanBeRevealed, and reveals its next fact.
    /// </summary>
    public string RevealOnePieceOfIntelOnAnyGangLeaderAndReturnIntelString(int gangNoRequestedIn)
    {
        List<GangLeader> gangLeadersPassed = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNoRequestedIn].gangLeaderList;


        for (int i = gangLeadersPassed.Count - 1; i > -1; i--)
        {
            GangLeader thisLeader = gangLeadersPassed[i];

            if (thisLeader.isBoss == false && thisLeader.canBeFound == false)
            {
                return RevealOnePieceOfIntelOnPassedGangLeader(thisLeader, false);
            }
        }
        return "Couldn't find any intel";
    }

    /// <summary>
    /// Reveals facts in a fixed order, one per call: name, then physical description, then general
    /// location, recalculating detection progress after each. The gang name in the text comes from
    /// gangToGetIntelOn, so that field must match the leader's gang.
    /// </summary>
    public string RevealOnePieceOfIntelOnPassedGangLeader(GangLeader thisGangLeaderIn, bool isBossIn)
    {
        Debug.Log("InterrogationManager.RevealOnePieceOfIntelOnPassedGangLeader. Method called. Name: " + thisGangLeaderIn.leaderName);

        if (thisGangLeaderIn.isNameKnown == false)
        {

            thisGangLeaderIn.isNameKnown = true;
            thisGangLeaderIn.CalculateDetectionProgress();

            Debug.Log("InterrogationManager.RevealOnePieceOfIntelOnPassedGangLeader. Revealed name for: " + thisGangLeaderIn.leaderName);

            if (isBossIn == false)
            {
                return "reveals the name of a " +Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " lieutenant, " + thisGangLeaderIn.leaderName +". Taking them down will remove a dangerous adversary from play and undermine "+Enums.gangNameStrings[gangToGetIntelOn] +" operations in Reiker.";
                
            }
            else
            {
                return "reveals the name of the "+ Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " boss, " + thisGangLeaderIn.leaderName +". It's not enough to find them, but it's the first step in ending "+  Enums.gangNameStrings[gangToGetIntelOn] + " operations in Reiker.";

            }


        }
        else if (thisGangLeaderIn.isPhysicalDescriptionKnown == false)
        {
            thisGangLeaderIn.isPhysicalDescriptionKnown = true;
            thisGangLeaderIn.CalculateDetectionProgress();


            Debug.Log("InterrogationManager.RevealOnePieceOfIntelOnPassedGangLeader. Revealed phy description for: " + thisGangLeaderIn.leaderName);

            if (isBossIn == false)
            {
                return "reveals a physical description of " + thisGangLeaderIn.leaderName + ", a " + Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " lieutenant. One step closer to getting a dangerous criminal off the streets";

            }
            else
            {
                return "reveals the physical description of "+thisGangLeaderIn.leaderName +", the " + Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " boss. Now if you can just narrow down the search area...";

            }
        }
        else
        {
            
            // Reached whenever the name and description are both known. It sets the location even
            // if it is already known and returns the location text again.
            thisGangLeaderIn.isGeneralLocationKnown = true;
            thisGangLeaderIn.CalculateDetectionProgress();

            Debug.Log("InterrogationManager.RevealOnePieceOfIntelOnPassedGangLeader. location for: " + thisGangLeaderIn.leaderName);
            

            if (isBossIn == false)
            {
                return "reveals the city district " + thisGangLeaderIn.leaderName + ", a " + Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " lieutenant operates from. You can now confront this adversary.";

            }
            else
            {
                return "reveals key intel on a number of known hangouts for the " + Enums.abrvGangNameSingularStrings[gangToGetIntelOn] + " boss. Defeating "+thisGangLeaderIn.leaderName+" will effectively put the " + Enums.abrvGangNamePluralStrings[gangToGetIntelOn] + " out of commission.";

            }

        }
    }
       
    /// <summary>
    /// Resets the racket outputs and scans twice with the same test: not a main base and not known
    /// to the player. The next position is therefore the list's first entry, or -1 when the list is
    /// empty.
    /// </summary>
    public void SearchForUnknownAndPartiallyDetectedRackets(int gangNumberIn)
    {
        List<Racket> gangRackets = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangRackets;

        Debug.Log("InterrogationManager.SearchForUnknownAndPartiallyDetectedRackets. Number of rackets: " +gangRackets.Count +" gang number: " +gangNumberIn);
        partiallyDetectedRacketPositionList = new List<int>();
        nextRevealedRacketPosition = -1;

        for (int i = 0; i < gangRackets.Count; i++)
        {
            Racket thisRacket = gangRackets[i];

            if (thisRacket.isMainBase == false && thisRacket.isPlayerAwareOfRacket == false)
            {

                nextRevealedRacketPosition = i;
                Debug.Log("InterrogationManager.SearchForUnknownAndPartiallyDetectedRackets. Next unrevealed racket: " + i +" type: " +gangRackets[i].racketType);
                break;
            }
        }

        for (int i = 0; i < gangRackets.Count; i++)
        {
            Racket thisRacket = gangRackets[i];

            if (thisRacket.isMainBase == false && thisRacket.isPlayerAwareOfRacket == false)
            {
                partiallyDetectedRacketPositionList.Add(i);
            }
        }

        Debug.Log("InterrogationManager.SearchForUnknownAndPartiallyDetectedRackets. Method called. pos of next revealed: " + nextRevealedRacketPosition +" / number of partially reveald: " +partiallyDetectedRacketPositionList.Count);
    }

    /// <summary>
    /// Uses the same test as the racket search, so main base rackets are never offered as racket
    /// intel.
    /// </summary>
    public bool CheckIfAnyRacketIntelCanBeRevealed(int gangNumberIn)
    {
        List<Racket> gangRackets = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].gangRackets;

        for (int i = 0; i < gangRackets.Count; i++)
        {

            if (gangRackets[i].isMainBase == false && gangRackets[i].isPlayerAwareOfRacket == false)
            {
                Debug.Log("InterrogationManager.CheckIfAnyRacketIntelCanBeRevealed. New Racket info can be revealed");
                return true;
            }
        }

        Debug.Log("InterrogationManager.CheckIfAnyRacketIntelCanBeRevealed. No New Racket info can be revealed");
        return false;
    }

    /// <summary>
    /// Reveals the first racket in list order that passes the test and returns the specific
    /// reveal's sentence unchanged.
    /// </summary>
    public string RevealOnePieceOfIntelOnAnyRacketAndReturnIntelString(int gangNoRequestedIn)
    {
		List<Racket> gangRackets = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNoRequestedIn].gangRackets;

        Debug.Log("InterrogationManager.GetRacketIntelStringAndSetIntelBoolRevealed. Method called for " + Enums.gangNameStrings[gangNoRequestedIn] +" / elements in list: " +gangRackets.Count);

        for (int i = 0; i < gangRackets.Count; i++)
		{
            Racket thisRacket = gangRackets[i];

            if(thisRacket.isMainBase == false && thisRacket.isPlayerAwareOfRacket == false)
            {
                return RevealInfoOnSpecificRacketAndReturnIntelString(thisRacket);
            }
        }
        return "No racket found";
        
    }

    /// <summary>
    /// Builds the sentence first, taking the gang name from gangToGetIntelOn and using the racket
    /// type as an index into RacketDataScript.racketStrings. It then marks the racket known and
    /// found and recalculates its detection progress.
    /// </summary>
    public string RevealInfoOnSpecificRacketAndReturnIntelString(Racket thisRacketIn)
    {
        Debug.Log("InterrogationManager.RevealInfoOnSpecificRacketAndReturnIntelString. Method called. Racket belongs to " +thisRacketIn.racketOwner +" ID is: " + thisRacketIn.racketID);
        int gangNumberIn = thisRacketIn.racketOwner;

        string returnString = string.Empty;

        returnString = "reveals the presence of a " +Enums.abrvGangNameSingularStrings[gangToGetIntelOn] +" " + RacketDataScript.racketStrings[thisRacketIn.racketType] + ". If you can put this place out of action it will put a significant dent in "+ Enums.abrvGangNameSingularStrings[gangToGetIntelOn] +" operations in Reiker.";

		Debug.Log("Interrogation.RevealInfoOnSpecificRacketAndReturnIntelString. Revealing presence of " +Enums.gangIndividualMemberName[gangNumberIn] + " racket id: " +thisRacketIn.racketID);
		thisRacketIn.isPlayerAwareOfRacket = true;
		thisRacketIn.racketHasBeenFound = true;
        thisRacketIn.racketCanBeFound = true;
		thisRacketIn.CalculateAndReturnDetectionProgress();

        return returnString;
    }

    /// <summary>
    /// Recomputes every rating from the current interrogator and subject before the chance. The
    /// sums must come after the ratings they add up, and CalculateAttackerRating must run before
    /// the formula because its display pass is where the perk bonus is set.
    /// </summary>
    public void CalculateChanceToBreakSubject()
    {
        GetAttackerRatings();
        CalculateAttackerRating();
        GetDefenderRatings();
        CalculateDefenderRating();

        // Example: level 5 and presence 20 give 15 + 20 = 35; a subject of level 4, presence 10
        // and leadership 0 gives 12 + 10 + 10 = 32. The chance is 35 / 32 * 50 = 54.7, or 60.7
        // with the 6 from thiopental.
        chanceToBreak = (attackerFinalRating / defenderFinalRating * 50) + attackerPercentageBonusFromPerks + attackerPercentageBonusFromSodiumPentothal;

        Debug.Log("InterrogationManager.CalculateChanceToBreak. Attacker: " + attackerFinalRating + " Defender: " + defenderFinalRating +"Chance: " +chanceToBreak);   

        UpdateChanceToBreakSubjectText();
    }

    public void GetAttackerRatings()
    {
        attackerRatingFromLevel = GetCharacterLevelRating(attackerContainer.characterLevel);
        attackerRatingFromPresence = GetPresenceSkillRating(attackerContainer);

    }

    /// <summary>
    /// The softening bonuses keep whatever value the last softening step set, since
    /// GetAttackerRatings refreshes only level and presence.
    /// </summary>
    public void CalculateAttackerRating()
    {
        attackerFinalRating = attackerRatingFromLevel + attackerRatingFromPresence + attackerRatingFromRoughedUp + attackerRatingFromRussianRoulette;
        DisplayAttackerRating();
    }

    public void GetDefenderRatings()
    {
        defenderRatingFromLevel = GetCharacterLevelRating(defenderContainer.characterLevel);
        defenderRatingFromPresence = GetPresenceSkillRating(defenderContainer);

        defenderRatingFromLeadershipLevel = GetRatingFromLeadershipLevel(defenderContainer);

    }

    /// <summary>
    /// The own-gang penalty is read as stored; ChooseGangToGetIntelOn is the only place that sets
    /// it.
    /// </summary>
    public void CalculateDefenderRating()
    {
        defenderFinalRating = defenderRatingFromLevel + defenderRatingFromPresence + defenderRatingFromLeadershipLevel + defenderRatingFromOwnGang;
        DisplayDefenderRating();


    }

    /// <summary>
    /// Three points per level by default, so level 4 gives 12.
    /// </summary>
    public int GetCharacterLevelRating(int characterLevelIn)
    {

        return characterLevelIn * ratingPerCharacterLevel;

    }

    /// <summary>
    /// Uses the value in skill index 7 one for one as the presence rating.
    /// </summary>
    public int GetPresenceSkillRating(CharacterContainer charContainerIn)
    {
        return charContainerIn.charSkillList[7].finalSkillValue * 1;
    }

    /// <summary>
    /// The leadership level is used as an index, so it must be 0 to 3 for the default four entries.
    /// </summary>
    public int GetRatingFromLeadershipLevel(CharacterContainer charContainerIn)
    {
        return ratingFromGangLeaderShipLevel[charContainerIn.leadershipLevel];
    }

    /// <summary>
    /// Besides drawing rows, this sets the perk bonus: the perk at index 42 gives
    /// Enums.mindCrackerInterrogationBonus percentage points, and otherwise the bonus is 0. It also
    /// shows the subject's own-gang row once that penalty is set.
    /// </summary>
    public void DisplayAttackerRating()
    {
        textAttackerLevel.text = GetRatingStringFromCharacterLevel(attackerLevel, attackerRatingFromLevel, true);
        textAttackerLevel.gameObject.SetActive(true);
        textAttackerPresence.text = GetRatingStringFromPresence(attackerRatingFromPresence, attackerRatingFromPresence);
        textAttackerPresence.gameObject.SetActive(true);

        if (attackerContainer.charPerkList[42] == true)
        {
            attackerPercentageBonusFromPerks = Enums.mindCrackerInterrogationBonus;
            textAttackerPerk.text = GetRatingStringFromPerks(attackerPercentageBonusFromPerks);
            textAttackerPerk.gameObject.SetActive(true);
        }
        else
        {
            attackerPercentageBonusFromPerks = 0;
            textAttackerPerk.gameObject.SetActive(false);
        }

        if (defenderRatingFromOwnGang != 0)
        {
            textDefenderOtherGang.text = GetRatingStringFromGangChoice();
            textDefenderOtherGang.gameObject.SetActive(true);
        }

        textAttackerTotal.text = GetRatingTotalString((int)attackerFinalRating);
        textAttackerTotal.gameObject.SetActive(true);

    }

    /// <summary>
    /// Draws the subject column, plus the roulette, roughed-up and thiopental rows once their
    /// values are above zero. Those rows are only ever switched on here, never hidden.
    /// </summary>
    public void DisplayDefenderRating()
    {
        textDefenderLevel.text = GetRatingStringFromCharacterLevel(defenderLevel, defenderRatingFromLevel, false);
        textDefenderLevel.gameObject.SetActive(true);
        textDefenderPresence.text = GetRatingStringFromPresence(defenderRatingFromPresence, defenderRatingFromPresence);
        textDefenderPresence.gameObject.SetActive(true);
        textDefenderLeadership.text = GetRatingStringForLeadership();
        textDefenderLeadership.gameObject.SetActive(true);

        if (attackerRatingFromRussianRoulette > 0)
        {
            textAttackerRoulette.text = GetRatingStringForRoulettePenalty();
            textAttackerRoulette.gameObject.SetActive(true);
        }

        if (attackerRatingFromRoughedUp > 0)
        {
            textAttackerRoughedUp.text = GetRatingStringForRoughedUpPenalty();
            textAttackerRoughedUp.gameObject.SetActive(true);
        }

        if(attackerPercentageBonusFromSodiumPentothal > 0)
        {
            textAttackerPentothal.text = GetRatingStringForSodiumPentothalPenalty();
            textAttackerPentothal.gameObject.SetActive(true);
        }

        textDefenderTotal.text = GetRatingTotalString((int)defenderFinalRating);
        textDefenderTotal.gameObject.SetActive(true);
    }

    /// <summary>
    /// Example: 'Level 5' is 7 characters and a rating of 15 takes 2, so AddDots adds 21 dots and
    /// the row is 30 characters long.
    /// </summary>
    public string GetRatingStringFromCharacterLevel(int levelIn, int ratingIn, bool isAttackerIn)
    {
        int numberOfCharacters = GetPassedNumberStringLength(ratingIn);

        string ratingString = "Level " + levelIn;

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += ratingIn;

        return ratingString;
    }

    public string GetRatingStringFromPresence(int presenceSkillIn, int ratingIn)
    {
        int numberOfCharacters = GetPassedNumberStringLength(ratingIn);

        string ratingString = "Presence " + presenceSkillIn;

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += ratingIn;

        return ratingString;
    }

    public string GetRatingTotalString(int ratingIn)
    {
        int numberOfCharacters = GetPassedNumberStringLength(ratingIn);

        string ratingString = "Total";

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += ratingIn;

        return ratingString;
    }


	/// <summary>
	/// Two extra characters are reserved for the '+' and '%' around the number, so the row still
	/// reaches the target width.
	/// </summary>
	public string GetRatingStringFromPerks(int perkScoreIn)
	{
        int numberOfCharacters = GetPassedNumberStringLength(perkScoreIn);

        string ratingString = "MindCracker";

        ratingString = AddDots(ratingString, numberOfCharacters + 2);

        ratingString += "+" + perkScoreIn + "%";

        return ratingString;
	}

    public string GetRatingStringFromGangChoice()
    {
        int numberOfCharacters = GetPassedNumberStringLength(defenderRatingFromOwnGang);

        string ratingString = "Own Gang";

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += defenderRatingFromOwnGang;
        return ratingString;
    }

    public string GetRatingStringForLeadership()
    {
        int numberOfCharacters = GetPassedNumberStringLength(defenderRatingFromLeadershipLevel);

        string ratingString = Enums.gangLeadershipLevelStrings[defenderContainer.leadershipLevel];

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += defenderRatingFromLeadershipLevel;

        return ratingString;
    }

    public string GetRatingStringForRoulettePenalty()
    {
        int numberOfCharacters = GetPassedNumberStringLength(attackerRatingFromRussianRoulette);

        string ratingString = "Russian roulette";

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += attackerRatingFromRussianRoulette;
        return ratingString;
    }

    public string GetRatingStringForRoughedUpPenalty()
    {
        int numberOfCharacters = GetPassedNumberStringLength(attackerRatingFromRoughedUp);

        string ratingString = "Roughed up";

        ratingString = AddDots(ratingString, numberOfCharacters);

        ratingString += attackerRatingFromRoughedUp;
        return ratingString;
    }

    /// <summary>
    /// Example: 'Sodium thiopental' is 17 characters and 6 takes 1 + 2, so 10 dots are added and
    /// the row ends in '+6%' at 30 characters.
    /// </summary>
    public string GetRatingStringForSodiumPentothalPenalty()
    {
        int numberOfCharacters = GetPassedNumberStringLength(attackerPercentageBonusFromSodiumPentothal);

        string ratingString = "Sodium thiopental";

        ratingString = AddDots(ratingString, numberOfCharacters + 2);

        ratingString += "+" + attackerPercentageBonusFromSodiumPentothal + "%";

        return ratingString;
    }

    /// <summary>
    /// Scans the team in order and stops at the first equipment entry of subtype 3, storing that
    /// list and item for AdministerSodiumPentothal. The flag is only ever set to true here, and its
    /// value is returned.
    /// </summary>
    public bool CheckIfPlayerHasSodiumThiopental()
    {
        Debug.Log("InterrogationManager.CheckIfPlayerHasSodiumThiopental. Method called");
        for (int i = 0; i < uiManagerScript.battleControlScript.playerTeamList.Count; i++)
        {
            CharacterMainScript thisChar = uiManagerScript.battleControlScript.playerTeamList[i];

            for(int j = 0; j < thisChar.charContainer.charEquipmentList.Count; j++)
            {
                if(thisChar.charContainer.charEquipmentList[j].equipmentSubType == 3)
                {
                    Debug.Log("InterrogationManager.CheckIfPlayerHasSodiumThiopental. Found thiopental on character " +i + " at pos: " + j);
                    mk1ThiopentalInventory = thisChar.charContainer.charEquipmentList;
                    mk1ThiopentalItem = thisChar.charContainer.charEquipmentList[j];
                    foundMk1Thiopental = true;
                    break;
                }
            }

            if(foundMk1Thiopental == true)
            {
                break;
            }
        }

        return foundMk1Thiopental;
    }

    /// <summary>
    /// Pads with dots so the label, dots and number reach totalStringLength. If the label and
    /// number are already that long, no dots are added.
    /// </summary>
    public string AddDots(string thisStringIn, int numberOfCharactersToAddIn)
    {

        int numberOfChar = thisStringIn.Length;
        int charactersToAdd = totalStringLength - (numberOfChar + numberOfCharactersToAddIn);

        for(int i = 0; i < charactersToAdd; i++)
        {
            thisStringIn += ".";
        }

        return thisStringIn;
    }


    /// <summary>
    /// Gives the printed width of a rating: 1, plus 1 when the value is 10 or more or -10 or less,
    /// plus 1 for a minus sign. Example: -15 gives 3 and 7 gives 1.
    /// </summary>
    public int GetPassedNumberStringLength(int numberToCheckIn)
    {
        int returnNumber = 1;

        if(numberToCheckIn/10 >= 1)
        {
            returnNumber += 1;
        }
        else if(numberToCheckIn/10 <= -1)
        {
            returnNumber += 1;
        }

        if(numberToCheckIn < 0)
        {
            returnNumber += 1;
        }

        return returnNumber;
        
    }
}
